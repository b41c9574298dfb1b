/*
 * Holds a fixed list of reference scoring-standard rows and checks an incoming row against the
 * reference row with the same clause number, returning the differences as text. The constructor
 * fills the list once through InitPfbz, where the ZyType only changes the wording of the first
 * review factor. CheckPfbz looks up the reference row by StandardClauseNo and appends one message
 * line per mismatched field to a StringBuilder; an empty result means the row agrees. Clause 5.1
 * is handled separately because the list holds two reference rows for it with different score
 * ranges.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Selrivik.EbidFile.Dict
{
    /// <summary>
    /// 施工评分标准字段解释类
    /// </summary>
    public class ScoringStandardHelper
    {
        /// <summary>
        /// Reference rows in insertion order; filled by the constructor and only read afterwards by
        /// CheckPfbz.
        /// </summary>
        private List<ScoringStandardInfo> _PfbzList = null;

        /// <summary>
        /// 带参构造
        /// </summary>
        /// <param name="sgZyType"></param>
        public ScoringStandardHelper(EnumClass.ZyType sgZyType)
        {
            // The type passed here decides the ReviewFactor text of the two sequence-1 rows, so
            // those rows only pass CheckPfbz when their factor text matches the wording chosen for
            // this type.
            InitPfbz(sgZyType);
        }

        /// <summary>
        /// 检查评分标准
        /// </summary>
        /// <param name="pfbzInfo"></param>
        /// <returns></returns>
        public string CheckPfbz(ScoringStandardInfo pfbzInfo)
        {
            // Messages are added with AppendLine, so each mismatch ends in a line break; a row
            // with three mismatches yields three lines.
            StringBuilder errMsg = new StringBuilder();
            // A null row returns one message at once and no field checks run.
            if (pfbzInfo == null)
            {
                errMsg.AppendLine("评分标准行对象为空");
                return errMsg.ToString();
            }

            // FirstOrDefault takes the first reference row with this clause number; for 5.1 that
            // is the 10 to 20 row, which is why the 5.1 score limits are checked below against
            // both allowed pairs instead of this row.
            var sgPfbzInfo = _PfbzList.FirstOrDefault(p => p.StandardClauseNo == pfbzInfo.StandardClauseNo);

            // An unknown clause number, including null, stops here with one message because there
            // is nothing to compare against.
            if (sgPfbzInfo == null)
            {
                errMsg.AppendLine(string.Format("在评分标准中未找到评分标准条款号为“{0}”的评审因素", pfbzInfo.StandardClauseNo));
                return errMsg.ToString();
            }
            // Strings are compared with ordinal equality, so a trailing space, or null where the
            // reference has text, counts as a mismatch. The checks run in a fixed order (sequence,
            // factor, weight, standard, limits, section, sub-item), each adding its own line.
            if (pfbzInfo.SequenceNo != sgPfbzInfo.SequenceNo) errMsg.AppendLine(string.Format("评分标准条款号为“{0}”的评审因素的序号“{1}”与应用文本中对应评审因素的序号“{2}”不一致", pfbzInfo.StandardClauseNo, pfbzInfo.SequenceNo, sgPfbzInfo.SequenceNo));
            if (pfbzInfo.ReviewFactor != sgPfbzInfo.ReviewFactor) errMsg.AppendLine(string.Format("评分标准条款号为“{0}”的评审因素“{1}”与应用文本中对应评审因素“{2}”不一致", pfbzInfo.StandardClauseNo, pfbzInfo.ReviewFactor, sgPfbzInfo.ReviewFactor));
            // Decimal equality compares value, not scale, so a weight of 30.0 matches 30.
            if (pfbzInfo.FactorWeight != sgPfbzInfo.FactorWeight) errMsg.AppendLine(string.Format("评分标准条款号为“{0}”的评审因素的评审因素权重“{1}”与应用文本中对应评审因素的评审因素权重“{2}”不一致", pfbzInfo.StandardClauseNo, pfbzInfo.FactorWeight, sgPfbzInfo.FactorWeight));
            // The scoring-standard text is compared only for the 财务状况 factor; every other
            // reference row has an empty ScoringStandard, so their text is not checked. The test
            // reads the incoming ReviewFactor, so a 4.1 row with another factor name skips this
            // check but is already reported by the factor comparison.
            if (pfbzInfo.ReviewFactor == "财务状况" && pfbzInfo.ScoringStandard != sgPfbzInfo.ScoringStandard) errMsg.AppendLine(string.Format("评分标准条款号为“{0}”的评审因素的评分标准“{1}”与应用文本中对应评审因素的评分标准“{2}”不一致", pfbzInfo.StandardClauseNo, pfbzInfo.ScoringStandard, sgPfbzInfo.ScoringStandard));
            if (pfbzInfo.StandardClauseNo == "5.1")
            {
                // Only the pairs (10, 20) and (5, 10) pass; for example (10, 10) or (5, 20)
                // produce one message naming both limits.
                if (!(pfbzInfo.ScoreMin == 10 && pfbzInfo.ScoreMax == 20) && !(pfbzInfo.ScoreMin == 5 && pfbzInfo.ScoreMax == 10)) errMsg.AppendLine(string.Format("评分标准条款号为“{0}”的评审因素的分值下限“{1}”与分值上限“{2}”的组合只能为10,20或5,10", pfbzInfo.StandardClauseNo, pfbzInfo.ScoreMin, pfbzInfo.ScoreMax));
            }
            else
            {
                // For every other clause both limits must equal the reference, with ScoreMax
                // reported before ScoreMin. Example: clause 1.1 with ScoreMin 5 and ScoreMax 15
                // gives one line, since 5 differs from 7.5.
                if (pfbzInfo.ScoreMax != sgPfbzInfo.ScoreMax) errMsg.AppendLine(string.Format("评分标准条款号为“{0}”的评审因素的分值上限“{1}”与应用文本中对应评审因素的分值上限“{2}”不一致", pfbzInfo.StandardClauseNo, pfbzInfo.ScoreMax, sgPfbzInfo.ScoreMax));
                if (pfbzInfo.ScoreMin != sgPfbzInfo.ScoreMin) errMsg.AppendLine(string.Format("评分标准条款号为“{0}”的评审因素的分值下限“{1}”与应用文本中对应评审因素的分值下限“{2}”不一致", pfbzInfo.StandardClauseNo, pfbzInfo.ScoreMin, sgPfbzInfo.ScoreMin));
            }
            // For 5.1 both reference rows share this section and sub-item, so taking the first row
            // does not affect these two checks.
            if (pfbzInfo.PrequalificationSection != sgPfbzInfo.PrequalificationSection) errMsg.AppendLine(string.Format("评分标准条款号为“{0}”的评审因素的资格预审申请文件节点“{1}”与应用文本中对应评审因素的资格预审申请文件节点“{2}”不一致", pfbzInfo.StandardClauseNo, pfbzInfo.PrequalificationSection, sgPfbzInfo.PrequalificationSection));
            if (pfbzInfo.FactorSubItem != sgPfbzInfo.FactorSubItem) errMsg.AppendLine(string.Format("评分标准条款号为“{0}”的评审因素的评审因素细分项“{1}”与应用文本中对应评审因素的评审因素细分项“{2}”不一致", pfbzInfo.StandardClauseNo, pfbzInfo.FactorSubItem, sgPfbzInfo.FactorSubItem));
            // An empty string means every checked field matched.
            return errMsg.ToString();
        }

        #region 初始化字典

        /// <summary>
        /// 初始化评分标准
        /// </summary>
        private void InitPfbz(EnumClass.ZyType sgZyType)
        {

            // Appends to an existing list; called once from the constructor on a null field, it
            // leaves eleven rows covering ten clause numbers.
            if (_PfbzList == null)
                _PfbzList = new List<ScoringStandardInfo>();
            ScoringStandardInfo sgPfbzInfo = null;
            // Factor name shared by rows 1.1 and 1.2; the two ZyType values below switch to the
            // 项目负责人 wording, and every other type keeps this one.
            string pstydzjl = "拟投入本标段的项目经理和项目团队人员情况";
            if (sgZyType == EnumClass.ZyType.园林绿化 || sgZyType == EnumClass.ZyType.水利)
            {
                pstydzjl = "拟投入本标段的项目负责人和项目团队人员情况";
            }
            // Rows sharing a SequenceNo form one review factor and repeat its ReviewFactor and
            // FactorWeight; for factor 1 the two ScoreMax values add up to the weight, 15 + 15 =
            // 30.
            sgPfbzInfo = new ScoringStandardInfo();
            sgPfbzInfo.SequenceNo = "1";
            sgPfbzInfo.ReviewFactor = pstydzjl;
            sgPfbzInfo.FactorWeight = 30;
            sgPfbzInfo.StandardClauseNo = "1.1";
            sgPfbzInfo.FactorSubItem = "项目负责人类似项目业绩";
            sgPfbzInfo.ScoringStandard = "";
            sgPfbzInfo.ScoreMin = 7.5M;
            sgPfbzInfo.ScoreMax = 15;
            sgPfbzInfo.PrequalificationSection = "第四章申请人基本情况";
            _PfbzList.Add(sgPfbzInfo);

            sgPfbzInfo = new ScoringStandardInfo();
            sgPfbzInfo.SequenceNo = "1";
            sgPfbzInfo.ReviewFactor = pstydzjl;
            sgPfbzInfo.FactorWeight = 30;
            sgPfbzInfo.StandardClauseNo = "1.2";
            sgPfbzInfo.FactorSubItem = @"拟派项目主要管理人员及技术人员的构成和资历（申请人无需提供项目团队其他人员的个人身份证、毕业证、执业资格证书、职称证明等证明材料，以项目现场管理团队成员名单中填写的信息进行评审）";
            sgPfbzInfo.ScoringStandard = "";
            sgPfbzInfo.ScoreMin = 7.5M;
            sgPfbzInfo.ScoreMax = 15;
            sgPfbzInfo.PrequalificationSection = "第四章申请人基本情况";
            _PfbzList.Add(sgPfbzInfo);

            sgPfbzInfo = new ScoringStandardInfo();
            sgPfbzInfo.SequenceNo = "2";
            sgPfbzInfo.ReviewFactor = "企业类似项目业绩";
            sgPfbzInfo.FactorWeight = 20;
            sgPfbzInfo.StandardClauseNo = "2.1";
            sgPfbzInfo.FactorSubItem = "项目数量要求";
            sgPfbzInfo.ScoringStandard = "";
            sgPfbzInfo.ScoreMin = 5;
            sgPfbzInfo.ScoreMax = 20;
            sgPfbzInfo.PrequalificationSection = "第四章申请人基本情况";
            _PfbzList.Add(sgPfbzInfo);

            // The three 信誉 rows each allow 2 to 5, so their maxima add up to the factor weight, 5
            // + 5 + 5 = 15.
            sgPfbzInfo = new ScoringStandardInfo();
            sgPfbzInfo.SequenceNo = "3";
            sgPfbzInfo.ReviewFactor = "信誉";
            sgPfbzInfo.FactorWeight = 15;
            sgPfbzInfo.StandardClauseNo = "3.1";
            sgPfbzInfo.FactorSubItem = "企业信誉要求";
            sgPfbzInfo.ScoringStandard = "";
            sgPfbzInfo.ScoreMin = 2;
            sgPfbzInfo.ScoreMax = 5;
            sgPfbzInfo.PrequalificationSection = "第五章近三年信誉情况";
            _PfbzList.Add(sgPfbzInfo);

            sgPfbzInfo = new ScoringStandardInfo();
            sgPfbzInfo.SequenceNo = "3";
            sgPfbzInfo.ReviewFactor = "信誉";
            sgPfbzInfo.FactorWeight = 15;
            sgPfbzInfo.StandardClauseNo = "3.2";
            sgPfbzInfo.FactorSubItem = "认证体系";
            sgPfbzInfo.ScoringStandard = "";
            sgPfbzInfo.ScoreMin = 2;
            sgPfbzInfo.ScoreMax = 5;
            sgPfbzInfo.PrequalificationSection = "第五章近三年信誉情况";
            _PfbzList.Add(sgPfbzInfo);

            sgPfbzInfo = new ScoringStandardInfo();
            sgPfbzInfo.SequenceNo = "3";
            sgPfbzInfo.ReviewFactor = "信誉";
            sgPfbzInfo.FactorWeight = 15;
            sgPfbzInfo.StandardClauseNo = "3.3";
            sgPfbzInfo.FactorSubItem = "近年发生诉讼及仲裁情况";
            sgPfbzInfo.ScoringStandard = "";
            sgPfbzInfo.ScoreMin = 2;
            sgPfbzInfo.ScoreMax = 5;
            sgPfbzInfo.PrequalificationSection = "第五章近三年信誉情况";
            _PfbzList.Add(sgPfbzInfo);

            // The only row with a non-empty ScoringStandard, which is the text CheckPfbz compares
            // for 财务状况.
            sgPfbzInfo = new ScoringStandardInfo();
            sgPfbzInfo.SequenceNo = "4";
            sgPfbzInfo.ReviewFactor = "财务状况";
            sgPfbzInfo.FactorWeight = 10;
            sgPfbzInfo.StandardClauseNo = "4.1";
            sgPfbzInfo.FactorSubItem = "财务状况";
            sgPfbzInfo.ScoringStandard = "综合考虑平均营业收入、流动比率、资产负债率、净资产、净利润、银行信贷证明等因素";
            sgPfbzInfo.ScoreMin = 4;
            sgPfbzInfo.ScoreMax = 10;
            sgPfbzInfo.PrequalificationSection = "第六章近三年财务状况表";
            _PfbzList.Add(sgPfbzInfo);

            sgPfbzInfo = new ScoringStandardInfo();
            sgPfbzInfo.SequenceNo = "5";
            sgPfbzInfo.ReviewFactor = "技术能力";
            sgPfbzInfo.FactorWeight = 25;
            sgPfbzInfo.StandardClauseNo = "5.1";
            sgPfbzInfo.FactorSubItem = "科研开发和技术创新能力";
            sgPfbzInfo.ScoringStandard = "";
            sgPfbzInfo.ScoreMin = 10;
            sgPfbzInfo.ScoreMax = 20;
            sgPfbzInfo.PrequalificationSection = "第七章技术能力";
            _PfbzList.Add(sgPfbzInfo);

            // Second row for clause 5.1, with limits 5 to 10; the lookup in CheckPfbz returns the
            // earlier 5.1 row, and this range appears there as the second allowed pair. With this
            // range the three 技术能力 maxima add up to 10 + 10 + 5 = 25, the factor weight.
            sgPfbzInfo = new ScoringStandardInfo();
            sgPfbzInfo.SequenceNo = "5";
            sgPfbzInfo.ReviewFactor = "技术能力";
            sgPfbzInfo.FactorWeight = 25;
            sgPfbzInfo.StandardClauseNo = "5.1";
            sgPfbzInfo.FactorSubItem = "科研开发和技术创新能力";
            sgPfbzInfo.ScoringStandard = "";
            sgPfbzInfo.ScoreMin = 5;
            sgPfbzInfo.ScoreMax = 10;
            sgPfbzInfo.PrequalificationSection = "第七章技术能力";
            _PfbzList.Add(sgPfbzInfo);

            sgPfbzInfo = new ScoringStandardInfo();
            sgPfbzInfo.SequenceNo = "5";
            sgPfbzInfo.ReviewFactor = "技术能力";
            sgPfbzInfo.FactorWeight = 25;
            sgPfbzInfo.StandardClauseNo = "5.2";
            sgPfbzInfo.FactorSubItem = "初步施工组织设计";
            sgPfbzInfo.ScoringStandard = "";
            sgPfbzInfo.ScoreMin = 5;
            sgPfbzInfo.ScoreMax = 10;
            sgPfbzInfo.PrequalificationSection = "第七章技术能力";
            _PfbzList.Add(sgPfbzInfo);

            sgPfbzInfo = new ScoringStandardInfo();
            sgPfbzInfo.SequenceNo = "5";
            sgPfbzInfo.ReviewFactor = "技术能力";
            sgPfbzInfo.FactorWeight = 25;
            sgPfbzInfo.StandardClauseNo = "5.3";
            sgPfbzInfo.FactorSubItem = "拟投入主要施工机械设备";
            sgPfbzInfo.ScoringStandard = "";
            sgPfbzInfo.ScoreMin = 2;
            sgPfbzInfo.ScoreMax = 5;
            sgPfbzInfo.PrequalificationSection = "第七章技术能力";
            _PfbzList.Add(sgPfbzInfo);

        }

        #endregion
    }

    /// <summary>
    /// 施工评分标准
    /// </summary>
    public class ScoringStandardInfo
    {
        /// <summary>
        /// 序号
        /// </summary>
        public string SequenceNo { get; set; }
        /// <summary>
        /// 评审因素
        /// </summary>
        public string ReviewFactor { get; set; }

        /// <summary>
        /// 评审因素权重
        /// </summary>
        public decimal FactorWeight { get; set; }

        /// <summary>
        /// 评分标准条款号
        /// </summary>
        public string StandardClauseNo { get; set; }
       
        /// <summary>
        /// 评分标准
        /// </summary>
        public string ScoringStandard { get; set; }

        /// <summary>
        /// 分值上限
        /// </summary>
        public decimal ScoreMax { get; set; }

        /// <summary>
        /// 分值下限
        /// </summary>
        public decimal ScoreMin { get; set; }

        /// <summary>
        /// 资格预审申请文件节点
        /// </summary>
        public string PrequalificationSection { get; set; }

        /// <summary>
        /// 评审因素细分项
        /// </summary>
        public string FactorSubItem { get; set; }
    }
}
