/*
 * Defines data items whose GUID and PGUID are computed on each read through virtual hooks. TyItem
 * returns null from both hooks, and a subclass can override them to return one of its own string
 * properties. Qd050019Item, Qd050023Item and Qd050024Item map them onto their first and last
 * properties. Qd050022Item keeps the base hooks, so its GUID and PGUID are always null.
 */
namespace Selrivik.EbidFile.QdCheck
{
    /// <summary>
    /// 数据项基类
    /// </summary>
    public abstract class TyItem
    {
        /// <summary>
        /// 表代码
        /// </summary>
        public string TableCode { get; set; }
        /// <summary>
        /// GUID
        /// </summary>
        public string GUID { get { return GetGuid(); } }

        /// <summary>
        /// 获取Guid
        /// </summary>
        /// <returns></returns>
        protected virtual string GetGuid() { return null; }

        /// <summary>
        /// 父Guid
        /// </summary>
        public string PGUID { get { return GetPGuid(); } }
        /// <summary>
        /// 获取父Guid
        /// </summary>
        /// <returns></returns>
        protected virtual string GetPGuid() { return null; }
    }
    /// <summary>
    /// 措施项目
    /// </summary>
    public class Qd050019Item : TyItem
    {
        /// <summary>
        /// GUID reads QD05001901 and PGUID reads QD05001914, so both are null until those
        /// properties are set.
        /// </summary>
        protected override string GetGuid() { return QD05001901; }

        protected override string GetPGuid() { return QD05001914; }

        public string QD05001901{ get; set; }
        public string QD05001902{ get; set; }
        public string QD05001903{ get; set; }
        public string QD05001904{ get; set; }
        public string QD05001905{ get; set; }
        public string QD05001906{ get; set; }
        public string QD05001907{ get; set; }
        public string QD05001908{ get; set; }
        public string QD05001909{ get; set; }
        public string QD05001910{ get; set; }
        public string QD05001911{ get; set; }
        public string QD05001912{ get; set; }
        public string QD05001913{ get; set; }
        public string QD05001914{ get; set; } 
    }
    /// <summary>
    /// 总价措施项目
    /// </summary>
    public class Qd050022Item : TyItem
    {
        /// <summary>
        /// There is no override here, so the GUID and PGUID of this type stay null whatever these
        /// three properties hold.
        /// </summary>
        public string QD05002201 { get; set; }
        public string QD05002202 { get; set; }
        public string QD05002203 { get; set; }
    }
    /// <summary>
    /// 人材机明细
    /// </summary>
    public class Qd050023Item : TyItem
    {
        /// <summary>
        /// GUID and PGUID follow QD05002301 and QD05002309 on every read; no separate value is
        /// stored.
        /// </summary>
        protected override string GetGuid() { return QD05002301; }

        protected override string GetPGuid() { return QD05002309; }

        public string QD05002301{ get; set; }
        public string QD05002302{ get; set; }
        public string QD05002303{ get; set; }
        public string QD05002304{ get; set; }
        public string QD05002305{ get; set; }
        public string QD05002306{ get; set; }
        public string QD05002307{ get; set; }
        public string QD05002308{ get; set; }
        public string QD05002309{ get; set; }

    }

    /// <summary>
    /// 材料暂估价明细
    /// </summary>
    public class Qd050024Item : TyItem
    {
        /// <summary>
        /// The same pattern applies: GUID is QD05002401 and PGUID is QD05002407.
        /// </summary>
        protected override string GetGuid() { return QD05002401; }

        protected override string GetPGuid() { return QD05002407; }

        public string QD05002401{ get; set; }
        public string QD05002402{ get; set; }
        public string QD05002403{ get; set; }
        public string QD05002404{ get; set; }
        public string QD05002405{ get; set; }
        public string QD05002406{ get; set; }
        public string QD05002407{ get; set; }

    }
}
