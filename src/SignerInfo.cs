namespace Selrivik.EbidFile
{
    /// <summary>
    /// 签章人信息
    /// </summary>
    public class SignerInfo
    {
        /// <summary>
        /// 签章人
        /// </summary>
        public string SignerName { get; set; }
        /// <summary>
        /// 签章人身份证号
        /// </summary>
        public string SignerCode { get; set; }
        /// <summary>
        /// 关联企业名称
        /// </summary>
        public string AffiliatedCompanyName { get; set; }
        /// <summary>
        /// 关联企业
        /// </summary>
        public string AffiliatedCreditCode { get; set; }
        /// <summary>
        /// 签章人标识
        /// </summary>
        public string SignerIdentifier { get; set; }
        /// <summary>
        /// 签章人类型
        /// </summary>
        public string SignerType { get; set; }
        /// <summary>
        /// 签章位置
        /// </summary>
        public string SignaturePosition { get; set; }
        /// <summary>
        /// 签署时间 2016-07-12 17:23:10.2
        /// </summary>
        public string SigningMethod { get; set; }
    }
}
