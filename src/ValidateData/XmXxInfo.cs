using System.Collections.Generic;

namespace Selrivik.EbidFile.ValidateData
{
    /// <summary>
    /// 项目信息
    /// </summary>
    public class XmxxInfo
    {
        /// <summary>
        /// The type comes from the Selrivik.EbidFile.Config namespace, not from ValidateData.
        /// </summary>
        public Selrivik.EbidFile.Config.VerInfo version { set; get; }

        public string ReportCode { set; get; }

        public string BidSectionNo { set; get; }

        public string ProjectName { set; get; }

        public string Tenderer { set; get; }

        public string Bidder { set; get; }

        public string CostEngineer { set; get; }

        public string AgentName { set; get; }

        /// <summary>
        /// The list is not created by the class, so it stays null until assigned.
        /// </summary>
        public List<string> sqdlrList { set; get; }

        public List<string> tbrList { set; get; }

        /// <summary>
        /// The cost fields are nullable, so null (a value not present in the bid) can be told apart
        /// from an actual 0.
        /// </summary>
        public decimal? DivisionalWorkCost { set; get; }

        /// <summary>
        /// 措施费用
        /// </summary>
        public decimal? MeasureCost { set; get; }

        /// <summary>
        /// 其他费用
        /// </summary>
        public decimal? OtherCost { set; get; }

        #region 费用组成

        /// <summary>
        /// 规费
        /// </summary>
        public decimal? RegulatoryFee { set; get; }

        /// <summary>
        /// 税金
        /// </summary>
        public decimal? Tax { set; get; }

        /// <summary>
        ///  增值税
        /// </summary>
        public decimal? ValueAddedTax { set; get; }

        /// <summary>
        /// 投标总价
        /// </summary>
        public decimal? BidTotal { set; get; }

        /// <summary>
        /// 工期
        /// </summary>
        public decimal? Duration { set; get; }

        /// <summary>
        /// 暂估工程及设备
        /// </summary>
        public List<MaterialEstimateInfo> MaterialEstimateList { set; get; }

        #endregion
    }

    /// <summary>
    /// 暂估工程及设备信息
    /// </summary>
    public class MaterialEstimateInfo
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { set; get; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal? Amount { set; get; }

        /// <summary>
        /// This is kept next to Amount and Vat. Each one is nullable, so any of them can be missing
        /// on its own without affecting the others.
        /// </summary>
        public decimal? AmountExclTax { set; get; }

        /// <summary>
        /// 税额
        /// </summary>
        public decimal? Vat { set; get; }
    }
}
