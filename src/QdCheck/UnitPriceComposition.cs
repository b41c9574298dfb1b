/*
 * Pairs one bill item's identifiers with one Zm entry's index and code, carrying four decimal
 * totals (ZC, RCJ, FZYQTCL, ZCJs) for that pairing.
 */
namespace Selrivik.EbidFile.QdCheck
{
    public class UnitPriceComposition
    {
        public string BillGuid { get; set; }
        public string BillIdx { get; set; }
        public string BillCode { get; set; }
        public string BillName { get; set; }
        public string ZmIdx { get; set; }
        public string ZmCode { get; set; }
        public decimal ZCTotal { get;  set; }
        public decimal RCJTotal { get;  set; }
        public decimal FZYQTCLTotal { get;  set; }
        public decimal ZCJsTotal { get;  set; }
    }
}
