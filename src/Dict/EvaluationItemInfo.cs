namespace Selrivik.EbidFile.Dict
{
    /// <summary>
    /// 勘察评分标准
    /// </summary>
    public class EvaluationItemInfo
    {
        /// <summary>
        /// 评分标准条款号
        /// </summary>
        public string ClauseNo { get; set; }

        /// <summary>
        /// 所属分类
        /// </summary>
        public string ClauseCategory { get; set; }

        /// <summary>
        /// 评审与非评审
        /// </summary>
        public string ReviewMethod { get; set; }

        /// <summary>
        /// 评审因素
        /// </summary>
        public string ReviewFactor { get; set; }

        /// <summary>
        /// 评审因素标志，如果1则作为一级因素，如果为空表示二级因素，其他值表示无效
        /// </summary>
        public string ReviewFactorRemark { get; set; }

        /// <summary>
        /// 投标文件对应章节
        /// </summary>
        public string BidDocumentChapter { get; set; }

        /// <summary>
        /// 分值下限险分值限定
        /// 注：当分值下限和上限不一致时，投标人可在该取值范围内自行设定具体分数
        /// </summary>
        public decimal ReviewFactorScoreMin { get; set; }

        /// <summary>
        /// 分值上限险分值限定
        /// </summary>
        public decimal ReviewFactorScoreMax { get; set; }

        /// <summary>
        /// 险项分值下限
        /// </summary>
        public decimal SubItemScoreMin { get; set; }

        /// <summary>
        /// 险项分值上限
        /// </summary>
        public decimal SubItemScoreMax { get; set; }

    }
}
