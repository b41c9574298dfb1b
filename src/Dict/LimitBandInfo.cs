namespace Selrivik.EbidFile.Dict
{
    /// <summary>
    /// 评分标准选项
    /// </summary>
    public class LimitBandInfo
    {
        public string BandCode { get; set; }

        public string BandCategory { get; set; }


        /// <summary>
        /// 评审因素
        /// </summary>
        public string SystemCode { get; set; }
        public string SystemRemark { get; set; }
        public string BasisDocumentNo { get; set; }
        /// <summary>
        /// Nothing here checks that SystemLowerLimit stays at or below SystemUpperLimit; callers
        /// must keep that order themselves.
        /// </summary>
        public decimal SystemLowerLimit { get; set; }
        public decimal SystemUpperLimit { get; set; }

        /// <summary>
        /// Secondary limits are separate from the System pair and are never derived from it.
        /// </summary>
        public decimal SecondaryLowerLimit { get; set; }
        public decimal SecondaryUpperLimit { get; set; }


    }
}
