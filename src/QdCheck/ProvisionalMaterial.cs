/*
 * Holds one bill item's identifiers alongside one RCJ entry's attribute, code, name, spec and
 * unit, three presence flags, and double-valued RCJ and ZG prices, amount and totals; the
 * comparers in ZgclEquality match rows on subsets of these fields.
 */
namespace Selrivik.EbidFile.QdCheck
{
    public class ProvisionalMaterial
    {
        public string BillGuid { get; set; }
        public string BillIdx { get; set; }
        public string BillCode { get; set; }
        public string BillName { get; set; }
        public bool haveRCJ { get; set; }
        public bool haveDE { get; set; }
        public bool haveEcfx { get; set; }
        public string RCJAttr { get; set; }
        public string RCJCode { get; set; }
        public string RCJName { get; set; }
        public string RCJSpec { get;  set; }
        public string RCJUnit { get; set; }
        /// <summary>
        /// Both comparers test RCJPrice with exact double ==, so prices must be bit-identical for
        /// rows to match.
        /// </summary>
        public double RCJPrice { get; set; }
        public double RCJAmount { get; set; }
        public double RCJTotal { get; set; }
        public double RCJTotalYs { get; set; }
        public double ZGPrice { get; set; }
        public double ZGTotal { get; set; }
        public double ZGTotalYs { get; set; }
    }
}
