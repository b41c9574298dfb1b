namespace Selrivik.EbidFile.Dict
{
    /// <summary>
    /// 评分标准选项
    /// </summary>
    public class LimitBandInfo
    {
        public string ClauseNo { get; set; }

        public string ClauseCategory { get; set; }


        /// <summary>
        /// 评审因素
        /// </summary>
        public string ReviewFactor { get; set; }
        public string ReviewFactorRemark { get; set; }
        public string BasisDocumentNo { get; set; }
        /// <summary>
        /// Nothing here checks that ReviewFactorScoreMin stays at or below ReviewFactorScoreMax; callers
        /// must keep that order themselves.
        /// </summary>
        public decimal ReviewFactorScoreMin { get; set; }
        public decimal ReviewFactorScoreMax { get; set; }

        /// <summary>
        /// The sub-item limits are separate from the review factor's and are never derived from them.
        /// </summary>
        public decimal SubItemScoreMin { get; set; }
        public decimal SubItemScoreMax { get; set; }


    }
}
