/*
 * Checks the scoring-criteria tables of a bid file, given as XML rows, against fixed reference
 * tables and score-total rules, and reports each problem as one line of text. The constructor
 * fills four in-memory reference lists from the project category. The two technical-bid lists are
 * filled only for the category values 其他试点项目 and 浦东新区项目, and the two business-bid lists are filled
 * for any value. Each of the four public Validate methods reads 数据行子目 rows, pulls columns by their
 * 数据列代码 code, tries to match each row to one reference entry and compares its clause fields. Row
 * sums are then checked against limits only when the evaluation-method string given to the
 * constructor names that method's scheme, and an empty return string means no problem was found.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Selrivik.EbidFile.Dict
{
    /// <summary>
    /// 试点项目-设计评定标准-建筑师团队综合评估法评估法helper
    /// </summary>
    public class BidScoringRuleHelper
    {
        /// <summary>
        /// Reference technical-bid entries for the architect-team method, matched by clause number
        /// for 4.2 and by review factor otherwise in ValidateArchitectTechCriteria; empty when
        /// _gclb is neither of the two recognised category values.
        /// </summary>
        List<LimitBandInfo> _JsbPfxzJzsList = null;
        /// <summary>
        /// Reference technical-bid entries for the design-plan method: the same five entries plus
        /// clause 5, used by ValidateDesignPlanTechCriteria.
        /// </summary>
        List<LimitBandInfo> _JsbPfxzJsList = null;
        /// <summary>
        /// Reference business-bid entries for the architect-team method: four clauses under two
        /// review factors, matched by clause number.
        /// </summary>
        List<LimitBandInfo> _SwbPfxzJzsList = null;
        /// <summary>
        /// Business-bid reference entries for the design-plan method; they have the same clauses
        /// and factors as the architect list, with 15 instead of 20 as ReviewFactorScoreMax.
        /// </summary>
        List<LimitBandInfo> _SwbPfxzJsList = null;
        /// <summary>
        /// Project category; only the exact strings 其他试点项目 and 浦东新区项目 fill the technical reference
        /// lists.
        /// </summary>
        string _gclb = "";
        string _dataVersion = "";

        /// <summary>
        /// Evaluation-method name that gates the score-total checks: each Validate method runs its
        /// totals only when this equals its own method name, and otherwise checks row matching
        /// alone.
        /// </summary>
        string _xxpsbf = "";
        /// <summary>
        /// Stores the category and method name, then builds all four reference lists once; the Init
        /// methods are private and called only here, so the lists keep the category given at
        /// construction.
        /// </summary>
        public BidScoringRuleHelper(string gclb,string xxpsbf, string dataVersion)
        {
            _gclb = gclb;
            _xxpsbf = xxpsbf;
            _dataVersion = dataVersion;
            // The Init calls must come after the field assignments because InitJsbPfxzJzs and
            // InitJsbPfxzSj branch on _gclb.
            InitJsbPfxzJzs();
            InitJsbPfxzSj();
            InitSwbPfxzJzs();
            InitSwbPfxzJs();
        }

        #region 检查建筑师-技术标评分细则信息
        /// <summary>
        /// 检查建筑师-技术标评分细则信息
        /// </summary>
        public string ValidateArchitectTechCriteria(List<XElement> xElmentList)
        {
            // Collects problem messages in sb. The method returns early with the messages gathered
            // so far when a row has no reference entry, so later rows and the totals are then
            // never checked. psysfzxxSum and psysfzsxSum accumulate the lower and upper score
            // limits of all rows.
            StringBuilder sb = new StringBuilder();
            LimitBandInfo pfbzInfo = null;
            decimal psysfzxxSum = 0;
            decimal psysfzsxSum = 0;

            LimitBandInfo org_PfbzInfo = null;

            // Rows of every given element are validated as one table, so the sums run across all
            // elements; with no rows the sums stay 0, and when the method name matches, the
            // upper-total check reports 0.
            foreach (XElement xElment in xElmentList)
            {
                foreach (XElement xe_dataRow in xElment.Elements("数据行子目"))
                {
                    pfbzInfo = new LimitBandInfo();
                    // Each column is found by its 数据列代码 attribute; First throws
                    // InvalidOperationException when a row lacks the code, and reading Value
                    // throws if a 数据列子目 element has no such attribute at all.
                    pfbzInfo.ClauseNo = xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02000901").Value;
                    pfbzInfo.ClauseCategory = xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02000902").Value;
                    pfbzInfo.ReviewFactor = xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02000903").Value;
                    // decimal.Parse uses the current culture and throws FormatException on empty
                    // or non-numeric text; negative values are accepted.
                    pfbzInfo.ReviewFactorScoreMin = decimal.Parse(xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02000904").Value);
                    pfbzInfo.ReviewFactorScoreMax = decimal.Parse(xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02000905").Value);

                    // Sums are added before the row is matched, so rows with a category or
                    // clause-number mismatch still count in the totals.
                    psysfzxxSum += pfbzInfo.ReviewFactorScoreMin;
                    psysfzsxSum += pfbzInfo.ReviewFactorScoreMax;

                    org_PfbzInfo = null;

                    //设计方案评审
                    if (pfbzInfo.ClauseNo == "4.2")
                    {
                        // Clause 4.2 is looked up by clause number and only its category is
                        // compared, so its review-factor text is not checked; every other row is
                        // looked up by review-factor text and must then also carry the reference
                        // clause number.
                        org_PfbzInfo = _JsbPfxzJzsList.FirstOrDefault(c => c.ClauseNo == pfbzInfo.ClauseNo);
                        if (org_PfbzInfo == null)
                        {
                            // With an unrecognised _gclb the reference list is empty, so the first
                            // row of any kind ends up here and the method returns at once.
                            sb.AppendLine(string.Format("    在建筑师团队综合评估法技术标评分细则表中未找到条款号为“{0}”的评审标准", pfbzInfo.ClauseNo));
                            return sb.ToString();
                        }

                        if (pfbzInfo.ClauseCategory != org_PfbzInfo.ClauseCategory)
                            sb.AppendLine(string.Format("    条款号为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ClauseCategory, org_PfbzInfo.ClauseCategory));
                    }
                    else
                    {
                        // FirstOrDefault takes the first reference entry with the same factor
                        // text; the five factor texts in this list are distinct, so at most one
                        // entry can match.
                        org_PfbzInfo = _JsbPfxzJzsList.FirstOrDefault(c => c.ReviewFactor == pfbzInfo.ReviewFactor);
                        if (org_PfbzInfo == null)
                        {
                            sb.AppendLine(string.Format("    在建筑师团队综合评估法技术标评分细则表中未找到评审因素为“{0}”的评审标准", pfbzInfo.ReviewFactor));
                            return sb.ToString();
                        }

                        if (pfbzInfo.ClauseCategory != org_PfbzInfo.ClauseCategory)
                            sb.AppendLine(string.Format("    评审因素为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ClauseCategory, org_PfbzInfo.ClauseCategory));

                        if (pfbzInfo.ClauseNo != org_PfbzInfo.ClauseNo)
                            sb.AppendLine(string.Format("    评审因素为“{0}”的评审标准的条款号“{1}”与应用文本中对应评审标准的条款号“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ClauseNo, org_PfbzInfo.ClauseNo));
                    }
                }
            }

            if (_xxpsbf == "建筑师团队综合评估法")
            {
                // Upper limits must total between 40 and 50 inclusive; for example, maxima of 10,
                // 10, 10, 10 and 5 give 45, which passes.
                if (psysfzsxSum < 40 || psysfzsxSum > 50)
                {
                    // Concatenation rather than string.Format keeps {BP02000905} as literal text
                    // in the message.
                    sb.AppendLine("所有评审因素分值上限{BP02000905}之和（" + psysfzsxSum + "）应大于等于40，小于等于50");
                }

                // The lower-limit total must reach half the upper total, rounded to one decimal
                // with decimal.Round's default banker's rounding. For an upper total of 45 the
                // threshold is 22.5, so a lower total of 22 is reported; an upper total of 45.3
                // gives 22.65, which rounds to 22.6.
                if (psysfzxxSum < (decimal.Round(psysfzsxSum * 0.5m, 1)))
                {
                    sb.AppendLine("所有评审因素分值下限{BP02000904}之和（" + psysfzxxSum + "）应不低于分值上限的50%");
                }
            }

            // Empty when every row matched and every applicable total passed.
            return sb.ToString();
        }
        #endregion

        #region 检查设计方案-技术标评分细则信息
        /// <summary>
        /// 检查设计方案-技术标评分细则信息
        /// </summary>
        public string ValidateDesignPlanTechCriteria(List<XElement> xElmentList)
        {
            // Works like ValidateArchitectTechCriteria but reads the BP020011 column codes and
            // matches against _JsbPfxzJsList, so it also accepts clause 5.
            StringBuilder sb = new StringBuilder();
            LimitBandInfo pfbzInfo = null;
            decimal psysfzxxSum = 0;
            decimal psysfzsxSum = 0;

            LimitBandInfo org_PfbzInfo = null;

            foreach (XElement xElment in xElmentList)
            {
                foreach (XElement xe_dataRow in xElment.Elements("数据行子目"))
                {
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02001101").Value;
                    pfbzInfo.ClauseCategory = xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02001102").Value;
                    pfbzInfo.ReviewFactor = xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02001103").Value;
                    pfbzInfo.ReviewFactorScoreMin = decimal.Parse(xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02001104").Value);
                    pfbzInfo.ReviewFactorScoreMax = decimal.Parse(xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02001105").Value);

                    psysfzxxSum += pfbzInfo.ReviewFactorScoreMin;
                    psysfzsxSum += pfbzInfo.ReviewFactorScoreMax;

                    org_PfbzInfo = null;

                    //设计方案评审
                    if (pfbzInfo.ClauseNo == "4.2" || pfbzInfo.ClauseNo == "5")
                    {
                        // Clauses 4.2 and 5 are found by number and only their category is
                        // compared; other rows are found by review factor and must also match the
                        // clause number.
                        org_PfbzInfo = _JsbPfxzJsList.FirstOrDefault(c => c.ClauseNo == pfbzInfo.ClauseNo);
                        if (org_PfbzInfo == null)
                        {
                            // Returns with the messages so far; an unrecognised _gclb empties the
                            // reference list and leads here on the first row.
                            sb.AppendLine(string.Format("    在设计方案综合评估法技术标评分细则表中未找到条款号为“{0}”的评审标准", pfbzInfo.ClauseNo));
                            return sb.ToString();
                        }

                        if (pfbzInfo.ClauseCategory != org_PfbzInfo.ClauseCategory)
                            sb.AppendLine(string.Format("    条款号为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ClauseCategory, org_PfbzInfo.ClauseCategory));
                    }
                    else
                    {
                        org_PfbzInfo = _JsbPfxzJsList.FirstOrDefault(c => c.ReviewFactor == pfbzInfo.ReviewFactor);
                        if (org_PfbzInfo == null)
                        {
                            sb.AppendLine(string.Format("    在设计方案综合评估法技术标评分细则表中未找到评审因素为“{0}”的评审标准", pfbzInfo.ReviewFactor));
                            return sb.ToString();
                        }

                        if (pfbzInfo.ClauseCategory != org_PfbzInfo.ClauseCategory)
                            sb.AppendLine(string.Format("    评审因素为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ClauseCategory, org_PfbzInfo.ClauseCategory));

                        if (pfbzInfo.ClauseNo != org_PfbzInfo.ClauseNo)
                            sb.AppendLine(string.Format("    评审因素为“{0}”的评审标准的条款号“{1}”与应用文本中对应评审标准的条款号“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ClauseNo, org_PfbzInfo.ClauseNo));
                    }
                }
            }

            if (_xxpsbf == "设计方案综合评估法")
            {
                // Upper limits must total exactly 70 for this method, unlike the 40 to 50 range of
                // the architect method.
                if (psysfzsxSum != 70)
                {
                    sb.AppendLine("所有评审因素分值上限{BP02001105}之和（" + psysfzsxSum + "）应为70");
                }

                // Same half-of-upper rule as the architect method; with an upper total of 70 the
                // lower total must be at least 35.
                if (psysfzxxSum < (decimal.Round(psysfzsxSum * 0.5m, 1)))
                {
                    sb.AppendLine("所有评审因素分值下限{BP02001104}之和（" + psysfzxxSum + "）应不低于分值上限的50%");
                }
            }
            return sb.ToString();
        }
        #endregion

        #region 检查建筑师-商务标评分细则信息
        /// <summary>
        /// 检查建筑师-商务标评分细则信息
        /// </summary>
        public string ValidateArchitectBusinessCriteria(List<XElement> xElmentList)
        {
            // Matches every row by clause number alone, then checks its category and review factor
            // against the reference entry. Besides the grand totals, it groups rows by review
            // factor in psysFzsxSumList, where index 0 holds the summed lower limits and index 1
            // the summed upper limits.
            StringBuilder sb = new StringBuilder();
            LimitBandInfo pfbzInfo = null;
            decimal xfxfzxxSum = 0;
            decimal xfxfzsxSum = 0;
            Dictionary<string, List<decimal>> psysFzsxSumList = new Dictionary<string, List<decimal>>();

            LimitBandInfo org_PfbzInfo = null;

            foreach (XElement xElment in xElmentList)
            {
                foreach (XElement xe_dataRow in xElment.Elements("数据行子目"))
                {
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02001001").Value;
                    pfbzInfo.ClauseCategory = xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02001002").Value;
                    pfbzInfo.ReviewFactor = xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02001003").Value;
                    // Columns BP02001005 and BP02001006 give the row's lower and upper limits;
                    // they go into SubItemScoreMin and SubItemScoreMax, not the ReviewFactorScore
                    // fields used by the technical checks.
                    pfbzInfo.SubItemScoreMin = decimal.Parse(xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02001005").Value);
                    pfbzInfo.SubItemScoreMax = decimal.Parse(xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02001006").Value);

                    // Clause numbers are unique in _SwbPfxzJzsList, so at most one entry matches;
                    // this list is filled for every _gclb value.
                    org_PfbzInfo = _SwbPfxzJzsList.FirstOrDefault(c => c.ClauseNo == pfbzInfo.ClauseNo);
                    if (org_PfbzInfo == null)
                    {
                        sb.AppendLine(string.Format("    在商务标评分细则表中未找到条款号为“{0}”的评审标准", pfbzInfo.ClauseNo));
                        return sb.ToString();
                    }

                    if (pfbzInfo.ClauseCategory != org_PfbzInfo.ClauseCategory)
                        sb.AppendLine(string.Format("    条款号为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ClauseCategory, org_PfbzInfo.ClauseCategory));

                    // A mismatched factor is reported, but the row is still grouped under its own
                    // factor text below, so it forms a separate group that is checked on its own
                    // against 20.
                    if (pfbzInfo.ReviewFactor != org_PfbzInfo.ReviewFactor)
                        sb.AppendLine(string.Format("    条款号为“{0}”的评审标准的评审因素“{1}”与应用文本中对应评审标准的评审因素“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ReviewFactor, org_PfbzInfo.ReviewFactor));

                    xfxfzxxSum += pfbzInfo.SubItemScoreMin;
                    xfxfzsxSum += pfbzInfo.SubItemScoreMax;

                    // A new factor starts as [lower limit, 0], and the next block adds the upper
                    // limit to index 1 in both cases. For example, clauses 1 and 2 under
                    // 责任建筑师及其团队成员 with upper limits 12 and 8 leave index 1 at 20.
                    if (psysFzsxSumList.Keys.Contains(pfbzInfo.ReviewFactor))
                    {
                        psysFzsxSumList[pfbzInfo.ReviewFactor][0] += pfbzInfo.SubItemScoreMin;
                    }
                    else
                    {
                        psysFzsxSumList.Add(pfbzInfo.ReviewFactor, new List<decimal> { pfbzInfo.SubItemScoreMin, 0 });
                    }

                    if (psysFzsxSumList.Keys.Contains(pfbzInfo.ReviewFactor))
                    {
                        psysFzsxSumList[pfbzInfo.ReviewFactor][1] += pfbzInfo.SubItemScoreMax;
                    }
                }
            }

            if (_xxpsbf == "建筑师团队综合评估法")
            {
                // The lower-limit total must be at least 0 and below 40; negative parsed limits
                // can push it under zero.
                if (xfxfzxxSum < 0 || xfxfzxxSum >= 40)
                    sb.AppendLine("    所有评审因素分值下限{BP02001005}之和（" + xfxfzxxSum + "）应大于等于0，小于40");

                // The upper total must be exactly 40, which agrees with two reference factors each
                // required to sum to 20 below.
                if (xfxfzsxSum != 40)
                {
                    sb.AppendLine("    所有评审因素分值上限{BP02001006}之和（" + xfxfzsxSum + "）应为40");
                }

                // Every review factor seen in the rows must have upper limits summing to 20; this
                // literal equals the ReviewFactorScoreMax set in InitSwbPfxzJzs but is not read
                // from it, so both must be changed together.
                foreach (var kv in psysFzsxSumList)
                {
                    if (kv.Value[1] != 20)
                    {
                        sb.AppendLine(string.Format("    评审因素为“{0}”的的所有评审因素分值上限之和（{1}）应等于20", kv.Key, kv.Value[1]));
                    }
                }
            }
            return sb.ToString();
        }
        #endregion

        #region 检查设计方案-商务标评分细则信息
        /// <summary>
        /// 检查设计方案-商务标评分细则信息
        /// </summary>
        public string ValidateDesignPlanBusinessCriteria(List<XElement> xElmentList)
        {
            // Same steps as ValidateArchitectBusinessCriteria, using the BP020012 column codes,
            // _SwbPfxzJsList as reference, and limits of 30 in total and 15 per review factor.
            StringBuilder sb = new StringBuilder();
            LimitBandInfo pfbzInfo = null;
            decimal xfxfzxxSum = 0;
            decimal xfxfzsxSum = 0;
            Dictionary<string, List<decimal>> psysFzsxSumList = new Dictionary<string, List<decimal>>();

            LimitBandInfo org_PfbzInfo = null;

            foreach (XElement xElment in xElmentList)
            {
                foreach (XElement xe_dataRow in xElment.Elements("数据行子目"))
                {
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02001201").Value;
                    pfbzInfo.ClauseCategory = xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02001202").Value;
                    pfbzInfo.ReviewFactor = xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02001203").Value;
                    pfbzInfo.SubItemScoreMin = decimal.Parse(xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02001204").Value);
                    pfbzInfo.SubItemScoreMax = decimal.Parse(xe_dataRow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP02001205").Value);

                    // Lookup by clause number only; a row whose clause is not 1 to 4 stops
                    // validation here.
                    org_PfbzInfo = _SwbPfxzJsList.FirstOrDefault(c => c.ClauseNo == pfbzInfo.ClauseNo);
                    if (org_PfbzInfo == null)
                    {
                        sb.AppendLine(string.Format("    在设计方案综合评估法商务标评分细则表中未找到条款号为“{0}”的评审标准", pfbzInfo.ClauseNo));
                        return sb.ToString();
                    }

                    if (pfbzInfo.ClauseCategory != org_PfbzInfo.ClauseCategory)
                        sb.AppendLine(string.Format("    条款号为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ClauseCategory, org_PfbzInfo.ClauseCategory));

                    if (pfbzInfo.ReviewFactor != org_PfbzInfo.ReviewFactor)
                        sb.AppendLine(string.Format("    条款号为“{0}”的评审标准的评审因素“{1}”与应用文本中对应评审标准的评审因素“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ReviewFactor, org_PfbzInfo.ReviewFactor));

                    xfxfzxxSum += pfbzInfo.SubItemScoreMin;
                    xfxfzsxSum += pfbzInfo.SubItemScoreMax;

                    if (psysFzsxSumList.Keys.Contains(pfbzInfo.ReviewFactor))
                    {
                        psysFzsxSumList[pfbzInfo.ReviewFactor][0] += pfbzInfo.SubItemScoreMin;
                    }
                    else
                    {
                        psysFzsxSumList.Add(pfbzInfo.ReviewFactor, new List<decimal> { pfbzInfo.SubItemScoreMin, 0 });
                    }

                    if (psysFzsxSumList.Keys.Contains(pfbzInfo.ReviewFactor))
                    {
                        psysFzsxSumList[pfbzInfo.ReviewFactor][1] += pfbzInfo.SubItemScoreMax;
                    }
                }
            }

            if (_xxpsbf == "设计方案综合评估法")
            {
                // The lower total must be at least 0 and below 30, and the upper total must be
                // exactly 30.
                if (xfxfzxxSum < 0 || xfxfzxxSum >= 30)
                    sb.AppendLine("    所有评审因素分值下限{BP02001204}之和（" + xfxfzxxSum + "）应大于等于0，小于30");

                if (xfxfzsxSum != 30)
                {
                    sb.AppendLine("    所有评审因素分值上限{BP02001205}之和（" + xfxfzsxSum + "）应为30");
                }

                foreach (var kv in psysFzsxSumList)
                {
                    // Each factor's upper limits must sum to 15, the value also stored as
                    // ReviewFactorScoreMax in InitSwbPfxzJs but not read from there; the two
                    // reference factors at 15 each give the grand total of 30.
                    if (kv.Value[1] != 15)
                    {
                        sb.AppendLine(string.Format("    评审因素为“{0}”的的所有评审因素分值上限之和（{1}）应等于15", kv.Key, kv.Value[1]));
                    }
                }
            }
            return sb.ToString();
        }
        #endregion

        #region 初始化 建筑师-技术标评审-评审细则
        /// <summary>
        /// 初始化 建筑师-技术标评审-评审细则
        /// </summary>
        void InitJsbPfxzJzs()
        {
            // Builds the architect-method technical reference entries: the 其他试点项目 and 浦东新区项目
            // branches add the same clauses 1, 2, 3, 4.1 and 4.2, and any other _gclb leaves the
            // list empty. Only ClauseNo, ClauseCategory and ReviewFactor are set, as those are the
            // fields the technical validator compares.
            _JsbPfxzJzsList = new List<LimitBandInfo>();

            LimitBandInfo pfbzInfo = null;

            if (_gclb == "其他试点项目")
            {
                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "1";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "对项目的理解和项目重点难点分析";
                _JsbPfxzJzsList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "2";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "责任建筑师团队组成方案";
                _JsbPfxzJzsList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "3";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "类似项目服务工作及效果介绍";
                _JsbPfxzJzsList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "4.1";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "建筑师责任制管理服务方案（含责任建筑师确保能投入充足驻场时间和精力履行项目管理职责等）";
                _JsbPfxzJzsList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "4.2";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "专项服务方案";
                _JsbPfxzJzsList.Add(pfbzInfo);
            }
            else if (_gclb == "浦东新区项目")
            {
                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "1";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "对项目的理解和项目重点难点分析";
                _JsbPfxzJzsList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "2";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "责任建筑师团队组成方案";
                _JsbPfxzJzsList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "3";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "类似项目服务工作及效果介绍";
                _JsbPfxzJzsList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "4.1";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "建筑师责任制管理服务方案（含责任建筑师确保能投入充足驻场时间和精力履行项目管理职责等）";
                _JsbPfxzJzsList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "4.2";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "专项服务方案";
                _JsbPfxzJzsList.Add(pfbzInfo);
            }
        }
        #endregion

        #region 初始化 建筑师-技术标评审-设计评审-评审细则

        /// <summary>
        ///  初始化 建筑师-技术标评审-设计评审-评审细则
        /// </summary>
        void InitJsbPfxzSj()
        {
            // Same entries as InitJsbPfxzJzs for the same two _gclb values, plus clause 5, which
            // ValidateDesignPlanTechCriteria finds by clause number.
            _JsbPfxzJsList = new List<LimitBandInfo>();

            LimitBandInfo pfbzInfo = null;

            if (_gclb == "其他试点项目")
            {
                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "1";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "对项目的理解和项目重点难点分析";
                _JsbPfxzJsList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "2";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "责任建筑师团队组成方案";
                _JsbPfxzJsList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "3";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "类似项目服务工作及效果介绍";
                _JsbPfxzJsList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "4.1";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "建筑师责任制管理服务方案（含责任建筑师确保能投入充足驻场时间和精力履行项目管理职责等）";
                _JsbPfxzJsList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "4.2";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "专项服务方案";
                _JsbPfxzJsList.Add(pfbzInfo);

                //设计方案评审
                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "5";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "设计方案评审";
                _JsbPfxzJsList.Add(pfbzInfo);
            }
            else if (_gclb == "浦东新区项目")
            {
                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "1";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "对项目的理解和项目重点难点分析";
                _JsbPfxzJsList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "2";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "责任建筑师团队组成方案";
                _JsbPfxzJsList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "3";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "类似项目服务工作及效果介绍";
                _JsbPfxzJsList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "4.1";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "建筑师责任制管理服务方案（含责任建筑师确保能投入充足驻场时间和精力履行项目管理职责等）";
                _JsbPfxzJsList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "4.2";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "专项服务方案";
                _JsbPfxzJsList.Add(pfbzInfo);

                //设计方案评审
                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "5";
                pfbzInfo.ClauseCategory = "技术标详细评审";
                pfbzInfo.ReviewFactor = "设计方案评审";
                _JsbPfxzJsList.Add(pfbzInfo);
            }
        }
        #endregion

        #region 初始化 建筑师-商务标评审-评审细则
        /// <summary>
        /// 初始化 建筑师-商务标评审-评审细则
        /// </summary>
        void InitSwbPfxzJzs()
        {
            // Fills four business entries regardless of _gclb: clauses 1 and 2 share one review
            // factor and clauses 3 and 4 share another, which is why the validator groups rows by
            // factor text and checks each group's total.
            _SwbPfxzJzsList = new List<LimitBandInfo>();

            LimitBandInfo pfbzInfo = null;

            pfbzInfo = new LimitBandInfo();
            pfbzInfo.ClauseNo = "1";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "责任建筑师及其团队成员";
            pfbzInfo.ReviewFactorScoreMax = 20;
            _SwbPfxzJzsList.Add(pfbzInfo);

            pfbzInfo = new LimitBandInfo();
            pfbzInfo.ClauseNo = "2";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "责任建筑师及其团队成员";
            pfbzInfo.ReviewFactorScoreMax = 20;
            _SwbPfxzJzsList.Add(pfbzInfo);

            pfbzInfo = new LimitBandInfo();
            pfbzInfo.ClauseNo = "3";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "责任建筑师及其团队所依托的设计企业";
            pfbzInfo.ReviewFactorScoreMax = 20;
            _SwbPfxzJzsList.Add(pfbzInfo);

            pfbzInfo = new LimitBandInfo();
            pfbzInfo.ClauseNo = "4";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "责任建筑师及其团队所依托的设计企业";
            pfbzInfo.ReviewFactorScoreMax = 20;
            _SwbPfxzJzsList.Add(pfbzInfo);
        }
        #endregion

        #region 初始化 建筑师-商务标评审-设计评审-评审细则

        /// <summary>
        ///  初始化 建筑师-商务标评审-设计评审-评审细则
        /// </summary>
        void InitSwbPfxzJs()
        {
            // Mirrors InitSwbPfxzJzs with 15 as each ReviewFactorScoreMax, matching the per-factor
            // limit in ValidateDesignPlanBusinessCriteria.
            _SwbPfxzJsList = new List<LimitBandInfo>();
            LimitBandInfo pfbzInfo = null;

            pfbzInfo = new LimitBandInfo();
            pfbzInfo.ClauseNo = "1";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "责任建筑师及其团队成员";
            pfbzInfo.ReviewFactorScoreMax = 15;
            _SwbPfxzJsList.Add(pfbzInfo);

            pfbzInfo = new LimitBandInfo();
            pfbzInfo.ClauseNo = "2";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "责任建筑师及其团队成员";
            pfbzInfo.ReviewFactorScoreMax = 15;
            _SwbPfxzJsList.Add(pfbzInfo);

            pfbzInfo = new LimitBandInfo();
            pfbzInfo.ClauseNo = "3";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "责任建筑师及其团队所依托的设计企业";
            pfbzInfo.ReviewFactorScoreMax = 15;
            _SwbPfxzJsList.Add(pfbzInfo);

            pfbzInfo = new LimitBandInfo();
            pfbzInfo.ClauseNo = "4";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "责任建筑师及其团队所依托的设计企业";
            pfbzInfo.ReviewFactorScoreMax = 15;
            _SwbPfxzJsList.Add(pfbzInfo);
        }
        #endregion
    }
}
