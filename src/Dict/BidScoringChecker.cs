/*
 * Checks the evaluation tables of a bid file against fixed template entries chosen by project
 * category and data version. The constructor fills seven template lists once. Each public Check
 * method walks the 数据行子目 rows of the given XML elements and reads each row's 数据列子目 columns by
 * their 数据列代码 attribute. It finds the matching template entry by clause number or review factor,
 * and adds one Chinese message line for each field that differs. The scoring checks also total the
 * sub-item score bounds and compare those totals with fixed numbers and with each template
 * factor's bounds. Each method returns its messages as one string, which is empty when nothing
 * differs.
 */
using Selrivik.EbidFile.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml.Linq;

namespace Selrivik.EbidFile.Dict
{
    /// <summary>
    /// 勘察设计评审条款帮助类
    /// </summary>
    public class BidScoringChecker
    {
        /// <summary>
        /// Template for the technical reject-item table. InitJsbFjtb builds it and
        /// CheckTechnicalRejectItems searches it by ClauseNo. It holds the same three clause
        /// numbers in every version.
        /// </summary>
        private List<EvaluationItemInfo> _JsbFjtbList = null;
        /// <summary>
        /// Template for the design technical scoring table. InitJsbPfxzXy builds it from both the
        /// category and the version, and it is searched by ReviewFactor. It stays empty for any
        /// category string other than the three the builder tests.
        /// </summary>
        private List<LimitBandInfo> _JsbPfxzXyList = null;
        /// <summary>
        /// Template for the survey technical scoring table, searched by ReviewFactor. Its four
        /// factors are the same in every version; only some of their bounds change from
        /// U_Ver1_6_2022.
        /// </summary>
        private List<EvaluationItemInfo> _KcJsbPfxzXyList = null;
        /// <summary>
        /// Template for the commercial reject-item table, searched by ClauseNo. Within each version
        /// branch of InitSwbFjtb every clause number is distinct, so the first match found is the
        /// only match.
        /// </summary>
        private List<EvaluationItemInfo> _SwbFjtbList = null;
        /// <summary>
        /// Template for the design commercial scoring table, searched by ReviewFactor. From
        /// U_Ver1_3_2022 it ends with a 信用得分 entry, whatever the category.
        /// </summary>
        private List<LimitBandInfo> _SwbPfxzList = null;
        /// <summary>
        /// Template for the survey commercial scoring table. Three of its entries share the factor
        /// 企业与个人业绩, so a lookup by factor always returns the first of those three.
        /// </summary>
        private List<EvaluationItemInfo> _KcSwbPfxzList = null;
        /// <summary>
        /// Template for the credit scoring table. It holds one entry that does not depend on the
        /// version or the category.
        /// </summary>
        private List<EvaluationItemInfo> _XypjPfxzList = null;

        /// <summary>
        /// Project category. The two design scoring checks read it and compare it with the literal
        /// "其他工程". The builders do not read this field; they receive the category as a parameter.
        /// </summary>
        private string _gclb = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="gclb"></param>
        public BidScoringChecker(string gclb, string dataVersion)
        {
            // Each builder creates and fills only its own list and reads neither the other lists
            // nor _gclb, so their order among themselves does not matter. All of them must run
            // here because every list field starts as null and the Check methods use the lists
            // without testing them.
            InitJsbFjtb(dataVersion);
            InitJsbPfxzXy(gclb, dataVersion);
            InitKcJsbPfxzXy(dataVersion);
            InitSwbFjtb(dataVersion);
            InitSwbPfxz(gclb, dataVersion);
            InitKcSwbPfxz(dataVersion);
            InitXypjPfxz();

            // Stored after the builders have run, since they take the category from the parameter;
            // only the Check methods read this field.
            _gclb = gclb;
        }

        /// <summary>
        /// 技术标否决投标评审表
        /// </summary>
        /// <param name="xElmentList"></param>
        public string CheckTechnicalRejectItems(List<XElement> xElmentList)
        {
            // Rows are the 数据行子目 children of each element, and columns are a row's 数据列子目 children,
            // picked by their 数据列代码 attribute. First throws InvalidOperationException when a
            // required column is absent, so a malformed row ends the whole call with an exception
            // rather than a message line.
            StringBuilder sb = new StringBuilder();
            EvaluationItemInfo pfbzInfo = null;
            foreach (var element in xElmentList)
            {
                foreach (var element2 in element.Elements("数据行子目"))
                {
                    pfbzInfo = new EvaluationItemInfo();
                    pfbzInfo.ClauseNo = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000301").Value;
                    pfbzInfo.ClauseCategory = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000302").Value;
                    pfbzInfo.ReviewFactor = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000303").Value;
                    // Values come from XElement.Value, which joins the element's text content, so
                    // an empty column yields an empty string rather than null.
                    pfbzInfo.ReviewFactorRemark = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000304").Value;
                    // The method column UP01000306 is optional. FirstOrDefault tests whether it
                    // exists; when it is absent, ReviewMethod is null and that null is what gets
                    // compared with the template below.
                    pfbzInfo.ReviewMethod = element2.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UP01000306") == null ? null : element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000306").Value;
                    // Matching uses plain ordinal string equality, so the full-width parentheses
                    // of the template clause numbers must appear in the file too. For example,
                    // "1(1)" written with ASCII parentheses does not find "1（1）" and is reported
                    // as not found.
                    var pfbzInfoJsb = _JsbFjtbList.FirstOrDefault(c => c.ClauseNo == pfbzInfo.ClauseNo);
                    if (pfbzInfoJsb == null)
                    {
                        sb.AppendLine(string.Format("    在技术标否决投标评审表中未找到条款号为“{0}”的评审标准", pfbzInfo.ClauseNo));
                        // A clause that is not in the template ends the whole check here. Rows
                        // after it, including those in later elements, are not compared; the
                        // messages already gathered are returned, with the not-found line last.
                        return sb.ToString();
                    }
                    // The four fields are compared independently and each difference adds its own
                    // line, so one row can produce up to four messages.
                    if (pfbzInfo.ClauseCategory != pfbzInfoJsb.ClauseCategory)
                        sb.AppendLine(string.Format("    条款号为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致",
                            pfbzInfo.ClauseNo, pfbzInfo.ClauseCategory, pfbzInfoJsb.ClauseCategory));
                    if (pfbzInfo.ReviewFactor != pfbzInfoJsb.ReviewFactor)
                        sb.AppendLine(string.Format("    条款号为“{0}”的评审标准的评审因素“{1}”与应用文本中对应评审标准的评审因素“{2}”不一致",
                            pfbzInfo.ClauseNo, pfbzInfo.ReviewFactor, pfbzInfoJsb.ReviewFactor));
                    if (pfbzInfo.ReviewMethod != pfbzInfoJsb.ReviewMethod)
                        sb.AppendLine(string.Format("    条款号为“{0}”的评审标准的评审方式“{1}”与应用文本中对应评审标准的评审方式“{2}”不一致",
                            pfbzInfo.ClauseNo, pfbzInfo.ReviewMethod, pfbzInfoJsb.ReviewMethod));
                    // The remark must match the template text character for character, including
                    // the trailing full-width "。".
                    if (pfbzInfo.ReviewFactorRemark != pfbzInfoJsb.ReviewFactorRemark)
                        sb.AppendLine(string.Format("    条款号为“{0}”的评审标准“{1}”与应用文本中对应评审标准“{2}”不一致",
                            pfbzInfo.ClauseNo, pfbzInfo.ReviewFactorRemark, pfbzInfoJsb.ReviewFactorRemark));
                }
            }

            // An empty result means every row was found and matched on all four fields.
            return sb.ToString();
        }

        /// <summary>
        /// 技术标评审细则表
        /// </summary>
        /// <param name="xElmentList"></param>
        /// <param name="dataVersion"></param>
        public string CheckTechnicalDesignScores(List<XElement> xElmentList, string dataVersion)
        {
            // The two flags split the versions into three ranges. Before U_Ver1_4_2022 only the
            // template comparison runs. From U_Ver1_4_2022 up to, but not including, U_Ver1_6_2022
            // only the sub-item totals are checked. From U_Ver1_6_2022 both run, and per-factor
            // totals are checked as well. A result of zero or more from FileVersionDb is taken as
            // "at or after" the named version.
            bool isTable1_3 = Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_4_2022") >= 0;
            bool isTable1_5 = Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_6_2022") >= 0;

            // For 其他工程 before U_Ver1_4_2022 nothing is checked at all. The builder's branch for
            // versions before U_Ver1_6_2022 has no 其他工程 entries either.
            if (_gclb == "其他工程" && !isTable1_3) return "";

            StringBuilder sb = new StringBuilder();
            LimitBandInfo pfbzInfo = null;
            // Maps a factor name to a two-item list. Index 0 is the sum of the sub-item lower
            // bounds of that factor's rows, and index 1 is the sum of their upper bounds. It is
            // filled only when isTable1_5 holds and the category is not 其他工程.
            Dictionary<string, List<decimal>> tkfzps = new Dictionary<string, List<decimal>>();
            // Running totals of the sub-item lower and upper bounds over every counted row. After
            // the rows are read, they are compared with 40 and 80 and then reused as per-factor
            // scratch values.
            decimal xfxxtkfzps = 0, xfxstkfzps = 0;
            foreach (var element in xElmentList)
            {
                foreach (var element2 in element.Elements("数据行子目"))
                {
                    // True before U_Ver1_4_2022 and from U_Ver1_6_2022 on. In the range between,
                    // rows are not compared with the template at all and only their sub-item
                    // bounds are used.
                    if (!isTable1_3 || isTable1_5)
                    {
                        pfbzInfo = new LimitBandInfo();
                        pfbzInfo.ClauseCategory = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000402").Value;
                        // From U_Ver1_6_2022, the "其他工程" template holds a single entry with only
                        // the category set. Only ClauseCategory is compared here, and ReviewFactor is
                        // never read, so the message prints it as empty.
                        if (isTable1_5 && _gclb == "其他工程")
                        {
                            if (pfbzInfo.ClauseCategory != "详细评审")
                                sb.AppendLine(string.Format("    评审因素为“{0}”的评审标准的条款分类“{1}”与应用文本中的条款分类“详细评审”不一致",
                                pfbzInfo.ReviewFactor, pfbzInfo.ClauseCategory));
                        }
                        else
                        {
                            pfbzInfo.ReviewFactor = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000403").Value;
                            // decimal.Parse uses the current culture and throws FormatException on
                            // empty or non-numeric text, so both factor bound columns must hold
                            // numbers whenever this branch runs.
                            pfbzInfo.ReviewFactorScoreMin = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000404").Value);
                            pfbzInfo.ReviewFactorScoreMax = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000405").Value);
                            // Rows are matched to the template by factor name (ReviewFactor). When
                            // several rows share a factor, each of them is compared against the
                            // same template entry.
                            var pfbzInfoJsb = _JsbPfxzXyList.FirstOrDefault(c => c.ReviewFactor == pfbzInfo.ReviewFactor);
                            if (pfbzInfoJsb == null)
                            {
                                sb.AppendLine(string.Format("    设计技术标评分细则表中未找到评审因素为“{0}”的评审标准", pfbzInfo.ReviewFactor));
                                // The continue also skips the sub-item block below. A row with an
                                // unknown factor therefore adds nothing to the 40/80 totals or to
                                // tkfzps. For example, a row for factor "X" with sub-item bounds 3
                                // and 6 is reported once, and its 3 and 6 are left out of every
                                // sum.
                                continue;
                            }
                            if (pfbzInfo.ClauseCategory != pfbzInfoJsb.ClauseCategory)
                                sb.AppendLine(string.Format("    评审因素为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致",
                                    pfbzInfo.ReviewFactor, pfbzInfo.ClauseCategory, pfbzInfoJsb.ClauseCategory));
                            // Decimal equality compares values and ignores scale, so a file value
                            // of "5.0" equals the template's 5 and produces no message.
                            if (pfbzInfo.ReviewFactorScoreMin != pfbzInfoJsb.ReviewFactorScoreMin)
                                sb.AppendLine(string.Format("    评审因素为“{0}”的评审标准的评审因素分值下限“{1}”与应用文本中对应评审标准的评审因素分值下限“{2}”不一致",
                                    pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMin, pfbzInfoJsb.ReviewFactorScoreMin));
                            if (pfbzInfo.ReviewFactorScoreMax != pfbzInfoJsb.ReviewFactorScoreMax)
                                sb.AppendLine(string.Format("    评审因素为“{0}”的评审标准的评审因素分值上限“{1}”与应用文本中对应评审标准的评审因素分值上限“{2}”不一致",
                                    pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMax, pfbzInfoJsb.ReviewFactorScoreMax));
                        }
                    }
                    // When the comparison block above did not run, pfbzInfo is still whatever the
                    // previous row left, or null for the first row. A new object is created only
                    // in the null case. ReviewFactor may therefore carry over from the row before.
                    if (isTable1_3)
                    {
                        if (pfbzInfo == null)
                            pfbzInfo = new LimitBandInfo();
                        // UP01000407 and UP01000408 hold the row's sub-item lower and upper
                        // bounds. Both are read with First and decimal.Parse, so from
                        // U_Ver1_4_2022 every row must carry them as numbers.
                        pfbzInfo.SubItemScoreMin = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000407").Value);
                        pfbzInfo.SubItemScoreMax = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000408").Value);
                        // Every row that reaches here counts toward the overall totals. That
                        // includes 其他工程 rows from U_Ver1_6_2022, which are left out only of the
                        // per-factor sums.
                        xfxxtkfzps += pfbzInfo.SubItemScoreMin;
                        xfxstkfzps += pfbzInfo.SubItemScoreMax;
                        if (isTable1_5 && _gclb != "其他工程")
                        {
                            // Adds to an existing pair, or creates one holding the lower bound and
                            // 0. Either way the key exists afterwards, so the test before the
                            // upper-bound addition always passes. Two rows for 规划设计 with bounds
                            // (2, 4) and (3, 6) leave the pair [5, 10].
                            if (tkfzps.Keys.Contains(pfbzInfo.ReviewFactor))
                            {
                                tkfzps[pfbzInfo.ReviewFactor][0] += pfbzInfo.SubItemScoreMin;
                            }
                            else
                            {
                                tkfzps.Add(pfbzInfo.ReviewFactor, new List<decimal>() { pfbzInfo.SubItemScoreMin, 0 });
                            }
                            if (tkfzps.Keys.Contains(pfbzInfo.ReviewFactor))
                            {
                                tkfzps[pfbzInfo.ReviewFactor][1] += pfbzInfo.SubItemScoreMax;
                            }
                        }
                    }
                }
            }
            if (isTable1_3)
            {
                // The U_Ver1_6_2022 templates add up to exactly these numbers. For 建筑工程 the factor
                // lower bounds give 5+13+8+4+4+5+1=40 and the upper bounds give
                // 10+26+16+8+8+10+2=80. The text {AP01000504} appears literally in the message,
                // because the line is built by concatenation, not string.Format.
                if (xfxxtkfzps != 40)
                {
                    sb.AppendLine("所有评审因素分值下限{AP01000504}之和（" + xfxxtkfzps + "）应为40");
                }
                if (xfxstkfzps != 80)
                {
                    sb.AppendLine("所有评审因素分值上限{AP01000505}之和（" + xfxstkfzps + "）应为80");
                }
            }
            // Runs over the template, not over the rows, so a template factor with no rows is
            // compared with sums of 0. For 建筑工程, having no 规划设计 rows yields two messages, showing
            // 0 against 5 and 0 against 10.
            if (isTable1_5 && _gclb != "其他工程")
            {
                foreach (var item in _JsbPfxzXyList)
                {
                    // Both totals are reset for each factor. A factor absent from tkfzps is then
                    // checked against 0 instead of against the previous factor's sums.
                    xfxxtkfzps = xfxstkfzps = 0;
                    if (tkfzps.Keys.Contains(item.ReviewFactor))
                    {
                        xfxxtkfzps = tkfzps[item.ReviewFactor][0];
                        xfxstkfzps = tkfzps[item.ReviewFactor][1];
                    }
                    if (item.ReviewFactorScoreMin != xfxxtkfzps)
                    {
                        sb.AppendLine(string.Format("    评审因素为“{0}”的下所有评审因素细分项的分值下限之和（{1}）应等于应用文本中该类评审因素的分值下限（{2}）",
                            item.ReviewFactor, xfxxtkfzps, item.ReviewFactorScoreMin));
                    }
                    if (item.ReviewFactorScoreMax != xfxstkfzps)
                    {
                        sb.AppendLine(string.Format("    评审因素为“{0}”的下所有评审因素细分项的分值上限之和（{1}）应等于应用文本中该类评审因素的分值上限（{2}）",
                            item.ReviewFactor, xfxstkfzps, item.ReviewFactorScoreMax));
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 勘察技术标评审标准
        /// </summary>
        /// <param name="xElmentList"></param>
        /// <param name="dataVersion"></param>
        public string CheckSurveyTechnicalScores(List<XElement> xElmentList, string dataVersion)
        {
            // Uses the same three version ranges as CheckTechnicalDesignScores. There is no
            // category test, so every category is checked in all three ranges.
            bool isTable1_3 = Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_4_2022") >= 0;
            bool isTable1_5 = Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_6_2022") >= 0;

            StringBuilder sb = new StringBuilder();
            EvaluationItemInfo pfbzInfo = null;
            // Maps a factor name to [sum of sub-item lower bounds, sum of upper bounds]. It is
            // filled only from U_Ver1_6_2022.
            Dictionary<string, List<decimal>> tkfzps = new Dictionary<string, List<decimal>>();
            decimal xfxxtkfzps = 0, xfxstkfzps = 0;
            foreach (var element in xElmentList)
            {
                foreach (var element2 in element.Elements("数据行子目"))
                {
                    if (!isTable1_3 || isTable1_5)
                    {
                        // A fresh object is created only when the template comparison runs.
                        // Between U_Ver1_4_2022 and U_Ver1_6_2022, the sub-item block below reuses
                        // the object from the row before, or a new one for the first row, as in
                        // the design check.
                        pfbzInfo = new EvaluationItemInfo();
                        pfbzInfo.ClauseCategory = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000502").Value;
                        pfbzInfo.ReviewFactor = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000503").Value;
                        pfbzInfo.ReviewFactorScoreMin = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000504").Value);
                        pfbzInfo.ReviewFactorScoreMax = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000505").Value);
                        // Looked up by factor name. The four template factors are distinct, so a
                        // match is unique; a factor with different spacing or punctuation is not
                        // found.
                        var pfbzInfoJsb = _KcJsbPfxzXyList.FirstOrDefault(c => c.ReviewFactor == pfbzInfo.ReviewFactor);
                        if (pfbzInfoJsb == null)
                        {
                            sb.AppendLine(string.Format("在勘察技术标评分细则表中未找到评审因素为“{0}”的评审标准", pfbzInfo.ReviewFactor));
                            // Skips the sub-item block as well, so rows with an unknown factor are
                            // left out of the overall totals and the per-factor sums.
                            continue;
                        }
                        if (pfbzInfo.ClauseCategory != pfbzInfoJsb.ClauseCategory)
                            sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致",
                                pfbzInfo.ReviewFactor, pfbzInfo.ClauseCategory, pfbzInfoJsb.ClauseCategory));
                        if (pfbzInfo.ReviewFactorScoreMin != pfbzInfoJsb.ReviewFactorScoreMin)
                            sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素分值下限“{1}”与应用文本中对应评审标准的评审因素分值下限“{2}”不一致",
                                pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMin, pfbzInfoJsb.ReviewFactorScoreMin));
                        if (pfbzInfo.ReviewFactorScoreMax != pfbzInfoJsb.ReviewFactorScoreMax)
                            sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素分值上限“{1}”与应用文本中对应评审标准的评审因素分值上限“{2}”不一致",
                                pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMax, pfbzInfoJsb.ReviewFactorScoreMax));
                    }
                    if (isTable1_3)
                    {
                        if (pfbzInfo == null)
                            pfbzInfo = new EvaluationItemInfo();
                        pfbzInfo.SubItemScoreMin = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000507").Value);
                        pfbzInfo.SubItemScoreMax = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000508").Value);
                        // Every counted row adds to the overall totals, whatever its factor.
                        xfxxtkfzps += pfbzInfo.SubItemScoreMin;
                        xfxstkfzps += pfbzInfo.SubItemScoreMax;
                        if (isTable1_5)
                        {
                            // Same add-or-create pattern as the design check. After the first
                            // branch the pair exists, so the upper bound is always added to index
                            // 1.
                            if (tkfzps.Keys.Contains(pfbzInfo.ReviewFactor))
                            {
                                tkfzps[pfbzInfo.ReviewFactor][0] += pfbzInfo.SubItemScoreMin;
                            }
                            else
                            {
                                tkfzps.Add(pfbzInfo.ReviewFactor, new List<decimal>() { pfbzInfo.SubItemScoreMin, 0 });
                            }
                            if (tkfzps.Keys.Contains(pfbzInfo.ReviewFactor))
                            {
                                tkfzps[pfbzInfo.ReviewFactor][1] += pfbzInfo.SubItemScoreMax;
                            }
                        }
                    }
                }
            }
            if (isTable1_3)
            {
                // From U_Ver1_6_2022 the template bounds sum to these numbers: 14+24+1+1=40 and
                // 28+48+2+2=80. Before that version the template gives 35 and 75, but in the range
                // where this test runs the rows are not compared with the template.
                if (xfxxtkfzps != 40)
                {
                    sb.AppendLine("所有评审因素分值下限{AP01000504}之和（" + xfxxtkfzps + "）应为40");
                }
                if (xfxstkfzps != 80)
                {
                    sb.AppendLine("所有评审因素分值上限{AP01000505}之和（" + xfxstkfzps + "）应为80");
                }
            }
            if (isTable1_5)
            {
                // Compares each template factor with the summed sub-item bounds of its rows. Two
                // 勘察报告书的完整度 rows with bounds (0.5, 1) each sum to 1 and 2, which match the
                // template's 1 and 2 from U_Ver1_6_2022.
                foreach (var item in _KcJsbPfxzXyList)
                {
                    xfxxtkfzps = xfxstkfzps = 0;
                    if (tkfzps.Keys.Contains(item.ReviewFactor))
                    {
                        xfxxtkfzps = tkfzps[item.ReviewFactor][0];
                        xfxstkfzps = tkfzps[item.ReviewFactor][1];
                    }
                    if (item.ReviewFactorScoreMin != xfxxtkfzps)
                    {
                        sb.AppendLine(string.Format("    评审因素为“{0}”的下所有评审因素细分项的分值下限之和（{1}）应等于应用文本中该类评审因素的分值下限（{2}）",
                            item.ReviewFactor, xfxxtkfzps, item.ReviewFactorScoreMin));
                    }
                    if (item.ReviewFactorScoreMax != xfxstkfzps)
                    {
                        sb.AppendLine(string.Format("    评审因素为“{0}”的下所有评审因素细分项的分值上限之和（{1}）应等于应用文本中该类评审因素的分值上限（{2}）",
                            item.ReviewFactor, xfxstkfzps, item.ReviewFactorScoreMax));
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 商务标否决投标
        /// </summary>
        /// <param name="xElmentList"></param>
        public string CheckCommercialRejectItems(List<XElement> xElmentList)
        {
            // Reads the same row and column layout as the technical reject check, plus one more
            // required column, UP01000605, which holds the chapter.
            StringBuilder sb = new StringBuilder();
            EvaluationItemInfo pfbzInfo = null;
            foreach (var element in xElmentList)
            {
                foreach (var element2 in element.Elements("数据行子目"))
                {
                    pfbzInfo = new EvaluationItemInfo();
                    pfbzInfo.ClauseNo = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000601").Value;
                    pfbzInfo.ClauseCategory = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000602").Value;
                    pfbzInfo.ReviewFactor = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000603").Value;
                    pfbzInfo.ReviewFactorRemark = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000604").Value;
                    pfbzInfo.BidDocumentChapter = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000605").Value;
                    // The optional method column is handled as in CheckTechnicalRejectItems:
                    // ReviewMethod is null when the column is absent.
                    pfbzInfo.ReviewMethod = element2.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UP01000606") == null ? null : element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000606").Value;
                    // Exact clause-number match against the list InitSwbFjtb chose by version. A
                    // file using clause "1" matches only the older list; the newer list starts at
                    // "1（1）" instead.
                    var pfbzInfoJsb = _SwbFjtbList.FirstOrDefault(c => c.ClauseNo == pfbzInfo.ClauseNo);
                    if (pfbzInfoJsb == null)
                    {
                        sb.AppendLine(string.Format("    在商务标否决投标评审表中未找到条款号为“{0}”的评审标准", pfbzInfo.ClauseNo));
                        // Unlike the technical reject check, an unknown clause skips only this
                        // row, and checking goes on with the next one.
                        continue;
                    }
                    if (pfbzInfo.ClauseCategory != pfbzInfoJsb.ClauseCategory)
                        sb.AppendLine(string.Format("    条款号为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致",
                        pfbzInfo.ClauseNo, pfbzInfo.ClauseCategory, pfbzInfoJsb.ClauseCategory));
                    if (pfbzInfo.ReviewFactor != pfbzInfoJsb.ReviewFactor)
                        sb.AppendLine(string.Format("    条款号为“{0}”的评审标准的评审因素“{1}”与应用文本中对应评审标准的评审因素“{2}”不一致",
                            pfbzInfo.ClauseNo, pfbzInfo.ReviewFactor, pfbzInfoJsb.ReviewFactor));
                    if (pfbzInfo.ReviewMethod != pfbzInfoJsb.ReviewMethod)
                        sb.AppendLine(string.Format("    条款号为“{0}”的评审标准的评审方法“{1}”与应用文本中对应评审标准的评审方法“{2}”不一致",
                            pfbzInfo.ClauseNo, pfbzInfo.ReviewMethod, pfbzInfoJsb.ReviewMethod));
                    if (pfbzInfo.ReviewFactorRemark != pfbzInfoJsb.ReviewFactorRemark)
                        sb.AppendLine(string.Format("    条款号为“{0}”的评审标准“{1}”与应用文本中对应评审标准“{2}”不一致",
                            pfbzInfo.ClauseNo, pfbzInfo.ReviewFactorRemark, pfbzInfoJsb.ReviewFactorRemark));
                    // The chapter is compared only when the template gives one. Template entries
                    // with an empty chapter, such as 3（7） in the newer list, accept any chapter
                    // value in the file.
                    if (!string.IsNullOrEmpty(pfbzInfoJsb.BidDocumentChapter) && pfbzInfo.BidDocumentChapter != pfbzInfoJsb.BidDocumentChapter)
                        sb.AppendLine(string.Format("    条款号为“{0}”的评审标准的投标文件对应章节“{1}”与应用文本中对应评审标准的投标文件对应章节“{2}”不一致",
                            pfbzInfo.ClauseNo, pfbzInfo.BidDocumentChapter, pfbzInfoJsb.BidDocumentChapter));
                }
            }

            // The result holds one line per unknown clause and one per differing field: category,
            // factor, method, remark or chapter.
            return sb.ToString();
        }

        /// <summary>
        /// 设计商务标评分细则表
        /// </summary>
        /// <param name="xElmentList"></param>
        /// <param name="dataVersion"></param>
        public string CheckCommercialDesignScores(List<XElement> xElmentList, string dataVersion)
        {
            StringBuilder sb = new StringBuilder();
            LimitBandInfo pfbzInfo = null;
            decimal xfxxtkfzps = 0, xfxstkfzps = 0;
            Dictionary<string, List<decimal>> tkfzps = new Dictionary<string, List<decimal>>();
            // True only for the exact string U_Ver1_3_2022. It raises the expected upper total
            // from 20 to 25, and before U_Ver1_4_2022 it lets 其他工程 rows for 信用得分 be compared with
            // the template.
            bool isNoExistCredit = false;

            if (dataVersion == "U_Ver1_3_2022")
                isNoExistCredit = true;

            bool isTable1_3 = Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_4_2022") >= 0;
            bool isTable1_5 = Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_6_2022") >= 0;

            foreach (var element in xElmentList)
            {
                foreach (var element2 in element.Elements("数据行子目"))
                {
                    // A new object is created for every row, so unlike the technical checks
                    // nothing carries over from one row to the next.
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000702").Value;
                    pfbzInfo.ReviewFactor = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000703").Value;
                    // Stays null when the comparison below is skipped. The 信用得分 detail check
                    // further down tests it, so that check runs only for rows that were found
                    // here.
                    LimitBandInfo pfbzInfoJsb = null;
                    // The comparison runs in two cases. From U_Ver1_6_2022 it runs only for 信用得分
                    // rows. Before U_Ver1_4_2022 it runs for every row, except that for 其他工程 only
                    // 信用得分 rows of U_Ver1_3_2022 qualify. A 建筑工程 row for 设计业绩 at U_Ver1_6_2022
                    // fails both cases and is only added to the totals.
                    if ((isTable1_5 && pfbzInfo.ReviewFactor == "信用得分") ||
                        (!isTable1_3 && ((_gclb != "其他工程") || (isNoExistCredit && _gclb == "其他工程" && pfbzInfo.ReviewFactor == "信用得分"))))
                    {
                        // The factor bounds are read only inside this branch, so UP01000704 and
                        // UP01000705 need to hold numbers only in rows that are compared.
                        pfbzInfo.ReviewFactorScoreMin = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000704").Value);
                        pfbzInfo.ReviewFactorScoreMax = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000705").Value);
                        pfbzInfoJsb = _SwbPfxzList.FirstOrDefault(c => c.ReviewFactor == pfbzInfo.ReviewFactor);
                        if (pfbzInfoJsb == null)
                        {
                            sb.AppendLine(string.Format("    在设计商务标评分细则中未找到评审因素为“{0}”的评审标准", pfbzInfo.ReviewFactor));
                            // The continue also skips the sub-item bounds and totals below, so a
                            // row with an unknown factor counts toward no sum.
                            continue;
                        }
                        if (pfbzInfo.ClauseCategory != pfbzInfoJsb.ClauseCategory)
                            sb.AppendLine(string.Format("    评审因素为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致",
                                pfbzInfo.ReviewFactor, pfbzInfo.ClauseCategory, pfbzInfoJsb.ClauseCategory));
                        if (pfbzInfo.ReviewFactorScoreMin != pfbzInfoJsb.ReviewFactorScoreMin)
                            sb.AppendLine(string.Format("    评审因素为“{0}”的评审标准的评审因素分值下限“{1}”与应用文本中对应评审标准的评审因素分值下限“{2}”不一致",
                                pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMin, pfbzInfoJsb.ReviewFactorScoreMin));
                        if (pfbzInfo.ReviewFactorScoreMax != pfbzInfoJsb.ReviewFactorScoreMax)
                            sb.AppendLine(string.Format("    评审因素为“{0}”的评审标准的评审因素分值上限“{1}”与应用文本中对应评审标准的评审因素分值上限“{2}”不一致",
                                pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMax, pfbzInfoJsb.ReviewFactorScoreMax));
                    }

                    // Sub-item bounds are read for every row that reaches this point, in every
                    // version, so both columns must always hold numbers.
                    pfbzInfo.SubItemScoreMin = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000707").Value);
                    pfbzInfo.SubItemScoreMax = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000708").Value);
                    // From U_Ver1_6_2022 a matched 信用得分 row is also checked on its remark and its
                    // sub-item bounds. The template entry carries 0 and 5 as those bounds.
                    if (isTable1_5 && pfbzInfo.ReviewFactor == "信用得分" && pfbzInfoJsb != null)
                    {
                        pfbzInfo.ReviewFactorRemark = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000706").Value;
                        if (pfbzInfo.ReviewFactorRemark != pfbzInfoJsb.ReviewFactorRemark)
                            sb.AppendLine(string.Format("    评审因素为“{0}”的评审标准的评审因素细分项“{1}”与应用文本中对应评审标准的评审因素细分项“{2}”不一致",
                                pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorRemark, pfbzInfoJsb.ReviewFactorRemark));
                        if (pfbzInfo.SubItemScoreMin != pfbzInfoJsb.SubItemScoreMin)
                            sb.AppendLine(string.Format("    评审因素为“{0}”的评审标准的细分项分值下限“{1}”与应用文本中对应评审标准的细分项分值下限“{2}”不一致",
                                pfbzInfo.ReviewFactor, pfbzInfo.SubItemScoreMin, pfbzInfoJsb.SubItemScoreMin));
                        if (pfbzInfo.SubItemScoreMax != pfbzInfoJsb.SubItemScoreMax)
                            sb.AppendLine(string.Format("    评审因素为“{0}”的评审标准的细分项分值上限“{1}”与应用文本中对应评审标准的细分项分值上限“{2}”不一致",
                                pfbzInfo.ReviewFactor, pfbzInfo.SubItemScoreMax, pfbzInfoJsb.SubItemScoreMax));
                    }
                    // Every row that got past the template lookup, or skipped it, adds to the
                    // overall totals.
                    xfxxtkfzps += pfbzInfo.SubItemScoreMin;
                    xfxstkfzps += pfbzInfo.SubItemScoreMax;
                    // Same test as the second case of the comparison above, so per-factor sums are
                    // gathered only before U_Ver1_4_2022.
                    if (!isTable1_3 && ((_gclb != "其他工程") || (isNoExistCredit && _gclb == "其他工程" && pfbzInfo.ReviewFactor == "信用得分")))
                    {
                        // Add-or-create as in the other scoring checks. After the first branch the
                        // key exists, so the upper bound is always added.
                        if (tkfzps.Keys.Contains(pfbzInfo.ReviewFactor))
                        {
                            tkfzps[pfbzInfo.ReviewFactor][0] += pfbzInfo.SubItemScoreMin;
                        }
                        else
                        {
                            tkfzps.Add(pfbzInfo.ReviewFactor, new List<decimal>() { pfbzInfo.SubItemScoreMin, 0 });
                        }
                        if (tkfzps.Keys.Contains(pfbzInfo.ReviewFactor))
                        {
                            tkfzps[pfbzInfo.ReviewFactor][1] += pfbzInfo.SubItemScoreMax;
                        }
                    }
                }
            }
            // The lower total is expected to be 5 in every version. The 建筑工程 factor lower bounds
            // give 0+1+0+2+2=5, the 市政公用工程 ones give 1+1+1+2=5, and the 信用得分 entry adds 0.
            if (xfxxtkfzps != 5)
            {
                sb.AppendLine("    所有细分项分值下限{UP01000707}之和（" + xfxxtkfzps + "）应为5");
            }
            // With 信用得分 included, the upper bounds reach 25: 建筑工程 gives 2+4+2+4+8=20, plus 5 for
            // 信用得分. Every version other than U_Ver1_3_2022 expects 20.
            if (isNoExistCredit)
            {
                if (xfxstkfzps != 25)
                {
                    sb.AppendLine("    所有细分项分值上限{UP01000708}之和（" + xfxstkfzps + "）应为25");
                }
            }
            else
            {
                if (xfxstkfzps != 20)
                {
                    sb.AppendLine("    所有细分项分值上限{UP01000708}之和（" + xfxstkfzps + "）应为20");
                }
            }
            // Repeats the test from the accumulation step, with pfbzInfo now holding the last row
            // read.
            if (!isTable1_3 && ((_gclb != "其他工程") || (isNoExistCredit && _gclb == "其他工程" && pfbzInfo.ReviewFactor == "信用得分")))
            {
                // The loop covers the 信用得分 entry whenever the builder added it. A file with no
                // 信用得分 rows then gets 0 against its 0 and 5, so only the upper-bound message
                // appears.
                foreach (var item in _SwbPfxzList)
                {
                    xfxxtkfzps = xfxstkfzps = 0;
                    if (tkfzps.Keys.Contains(item.ReviewFactor))
                    {
                        xfxxtkfzps = tkfzps[item.ReviewFactor][0];
                        xfxstkfzps = tkfzps[item.ReviewFactor][1];
                    }
                    if (item.ReviewFactorScoreMin != xfxxtkfzps)
                    {
                        sb.AppendLine(string.Format("    评审因素为“{0}”的下所有评审因素细分项的分值下限之和（{1}）应等于应用文本中该类评审因素的分值下限（{2}）",
                            item.ReviewFactor, xfxxtkfzps, item.ReviewFactorScoreMin));
                    }
                    if (item.ReviewFactorScoreMax != xfxstkfzps)
                    {
                        sb.AppendLine(string.Format("    评审因素为“{0}”的下所有评审因素细分项的分值上限之和（{1}）应等于应用文本中该类评审因素的分值上限（{2}）",
                            item.ReviewFactor, xfxstkfzps, item.ReviewFactorScoreMax));
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 勘察商务标评审标准
        /// </summary>
        /// <param name="xElmentList"></param>
        /// <returns></returns>
        public string CheckSurveyCommercialScores(List<XElement> xElmentList, string dataVersion)
        {
            // From U_Ver1_4_2022 on nothing is checked. A null or empty dataVersion is not caught
            // by this test and is checked in full.
            if (!string.IsNullOrEmpty(dataVersion) && Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_4_2022") >= 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            EvaluationItemInfo pfbzInfo = null;
            // Overall totals and per-factor [lower, upper] sums. Both are filled for every row
            // found in the template, with no version gate.
            decimal xfxxtkfzps = 0, xfxstkfzps = 0;
            Dictionary<string, List<decimal>> tkfzps = new Dictionary<string, List<decimal>>();
            foreach (var element in xElmentList)
            {
                foreach (var element2 in element.Elements("数据行子目"))
                {
                    pfbzInfo = new EvaluationItemInfo();
                    pfbzInfo.ClauseCategory = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000802").Value;
                    pfbzInfo.ReviewFactor = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000803").Value;
                    pfbzInfo.ReviewFactorScoreMin = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000804").Value);
                    pfbzInfo.ReviewFactorScoreMax = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000805").Value);
                    // Three template entries share 企业与个人业绩, so every row of that factor is
                    // compared with clause 1.1. Their factor bounds are all 2 and 10, so the
                    // outcome does not depend on which of the three is found.
                    var pfbzInfoJsb = _KcSwbPfxzList.FirstOrDefault(c => c.ReviewFactor == pfbzInfo.ReviewFactor);
                    if (pfbzInfoJsb == null)
                    {
                        sb.AppendLine(string.Format("在勘察商务标评分细则中未找到评审因素为“{0}”的评审标准", pfbzInfo.ReviewFactor));
                        // Skipping here leaves the row's sub-item bounds out of both the overall
                        // and the per-factor sums.
                        continue;
                    }
                    if (pfbzInfo.ClauseCategory != pfbzInfoJsb.ClauseCategory)
                        sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致",
                            pfbzInfo.ReviewFactor, pfbzInfo.ClauseCategory, pfbzInfoJsb.ClauseCategory));
                    if (pfbzInfo.ReviewFactorScoreMin != pfbzInfoJsb.ReviewFactorScoreMin)
                        sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素分值下限“{1}”与应用文本中对应评审标准的评审因素分值下限“{2}”不一致",
                            pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMin, pfbzInfoJsb.ReviewFactorScoreMin));
                    if (pfbzInfo.ReviewFactorScoreMax != pfbzInfoJsb.ReviewFactorScoreMax)
                        sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素分值上限“{1}”与应用文本中对应评审标准的评审因素分值上限“{2}”不一致",
                            pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMax, pfbzInfoJsb.ReviewFactorScoreMax));

                    // Sub-item bounds are read for every found row, but they are compared with the
                    // template only for 勘察费用 below.
                    pfbzInfo.SubItemScoreMin = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000807").Value);
                    pfbzInfo.SubItemScoreMax = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000808").Value);
                    // Only 勘察费用 has a single template entry with its own clause number, remark and
                    // sub-item bounds, so only its rows are checked on those fields. UP01000801
                    // and UP01000806 are read only here.
                    if (pfbzInfo.ReviewFactor == "勘察费用")
                    {
                        pfbzInfo.ClauseNo = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000801").Value;
                        pfbzInfo.ReviewFactorRemark = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01000806").Value;
                        if (pfbzInfo.ClauseNo != pfbzInfoJsb.ClauseNo)
                            sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的条款号“{1}”与应用文本中对应评审标准的条款号“{2}”不一致",
                                pfbzInfo.ReviewFactor, pfbzInfo.ClauseNo, pfbzInfoJsb.ClauseNo));
                        if (pfbzInfo.ReviewFactorRemark != pfbzInfoJsb.ReviewFactorRemark)
                            sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素细分项“{1}”与应用文本中对应评审标准的评审因素细分项“{2}”不一致",
                                pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorRemark, pfbzInfoJsb.ReviewFactorRemark));
                        if (pfbzInfo.SubItemScoreMin != pfbzInfoJsb.SubItemScoreMin)
                            sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的细分项分值下限“{1}”与应用文本中对应评审标准的细分项分值下限“{2}”不一致",
                                pfbzInfo.ReviewFactor, pfbzInfo.SubItemScoreMin, pfbzInfoJsb.SubItemScoreMin));
                        if (pfbzInfo.SubItemScoreMax != pfbzInfoJsb.SubItemScoreMax)
                            sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的细分项分值上限“{1}”与应用文本中对应评审标准的细分项分值上限“{2}”不一致",
                                pfbzInfo.ReviewFactor, pfbzInfo.SubItemScoreMax, pfbzInfoJsb.SubItemScoreMax));
                    }

                    // Overall and per-factor sums are built together. After the add-or-create step
                    // the key exists, so the upper bound is always added to index 1.
                    xfxxtkfzps += pfbzInfo.SubItemScoreMin;
                    if (tkfzps.Keys.Contains(pfbzInfo.ReviewFactor))
                    {
                        tkfzps[pfbzInfo.ReviewFactor][0] += pfbzInfo.SubItemScoreMin;
                    }
                    else
                    {
                        tkfzps.Add(pfbzInfo.ReviewFactor, new List<decimal>() { pfbzInfo.SubItemScoreMin, 0 });
                    }
                    xfxstkfzps += pfbzInfo.SubItemScoreMax;
                    if (tkfzps.Keys.Contains(pfbzInfo.ReviewFactor))
                    {
                        tkfzps[pfbzInfo.ReviewFactor][1] += pfbzInfo.SubItemScoreMax;
                    }
                }
            }
            // The template sub-item lower bounds add to 0+1+1+1+2=5, and the 信用得分 entry adds 0, so
            // 5 holds with or without credit.
            if (xfxxtkfzps != 5)
            {
                sb.AppendLine("所有细分项分值下限{UP01000807}之和（" + xfxxtkfzps + "）应为5");
            }
            // The three early versions expect 20, which is the sum 2+4+4+2+8 of the base entries'
            // sub-item upper bounds. Any other string that got past the first test expects 25,
            // which adds the 0-to-5 of the 信用得分 entry the builder adds from U_Ver1_3_2022.
            if (dataVersion == "U_Ver1_0_2022" || dataVersion == "U_Ver1_1_2022" || dataVersion == "U_Ver1_2_2022")
            {
                if (xfxstkfzps != 20)
                {
                    sb.AppendLine("所有细分项分值上限{UP01000808}之和（" + xfxstkfzps + "）应为20");
                }
            }
            else
            {
                if (xfxstkfzps != 25)
                {
                    sb.AppendLine("所有细分项分值上限{UP01000808}之和（" + xfxstkfzps + "）应为25");
                }
            }
            // The template has three entries for 企业与个人业绩, so that factor is checked three times
            // against the same sums, and a mismatch is reported three times. Rows with sub-item
            // bounds (0, 2), (1, 4) and (1, 4) sum to 2 and 10, which match its 2 and 10.
            foreach (var item in _KcSwbPfxzList)
            {
                xfxxtkfzps = xfxstkfzps = 0;
                if (tkfzps.Keys.Contains(item.ReviewFactor))
                {
                    xfxxtkfzps = tkfzps[item.ReviewFactor][0];
                    xfxstkfzps = tkfzps[item.ReviewFactor][1];
                }
                if (item.ReviewFactorScoreMin != xfxxtkfzps)
                {
                    sb.AppendLine(string.Format("评审因素为“{0}”的下所有评审因素细分项的分值下限之和（{1}）应等于应用文本中该类评审因素的分值下限（{2}）",
                        item.ReviewFactor, xfxxtkfzps, item.ReviewFactorScoreMin));
                }
                if (item.ReviewFactorScoreMax != xfxstkfzps)
                {
                    sb.AppendLine(string.Format("评审因素为“{0}”的下所有评审因素细分项的分值上限之和（{1}）应等于应用文本中该类评审因素的分值上限（{2}）",
                        item.ReviewFactor, xfxstkfzps, item.ReviewFactorScoreMax));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Compares each credit table row with the single credit template entry, field by field. It
        /// computes no totals.
        /// </summary>
        public string CheckCreditScores(List<XElement> xElmentList, string dataVersion)
        {
            // Exact string test: only these three strings continue. Any other value, including
            // null or empty, returns an empty result.
            if (dataVersion != "U_Ver1_0_2022" && dataVersion != "U_Ver1_1_2022" && dataVersion != "U_Ver1_2_2022")
                return string.Empty;

            StringBuilder sb = new StringBuilder();
            EvaluationItemInfo pfbzInfo = null;
            foreach (var element in xElmentList)
            {
                foreach (var element2 in element.Elements("数据行子目"))
                {
                    // All seven columns are required. A missing one throws from First, and a
                    // non-numeric bound throws from decimal.Parse.
                    pfbzInfo = new EvaluationItemInfo();
                    pfbzInfo.ClauseCategory = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01001001").Value;
                    pfbzInfo.ReviewFactor = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01001002").Value;
                    pfbzInfo.ReviewFactorScoreMin = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01001003").Value);
                    pfbzInfo.ReviewFactorScoreMax = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01001004").Value);
                    pfbzInfo.ReviewFactorRemark = element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01001005").Value;
                    pfbzInfo.SubItemScoreMin = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01001006").Value);
                    pfbzInfo.SubItemScoreMax = decimal.Parse(element2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UP01001007").Value);

                    // The template holds only the factor 信用分, so a row with any other factor gets
                    // a not-found line and is skipped.
                    var pfbzInfoJsb = _XypjPfxzList.FirstOrDefault(c => c.ReviewFactor == pfbzInfo.ReviewFactor);
                    if (pfbzInfoJsb == null)
                    {
                        sb.AppendLine(string.Format("在信用评价评分细则中未找到评审因素为“{0}”的评审标准", pfbzInfo.ReviewFactor));
                        continue;
                    }
                    // Six fields are compared: category, both factor bounds, remark and both
                    // sub-item bounds. ClauseNo is neither read nor compared.
                    if (pfbzInfo.ClauseCategory != pfbzInfoJsb.ClauseCategory)
                        sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致",
                            pfbzInfo.ReviewFactor, pfbzInfo.ClauseCategory, pfbzInfoJsb.ClauseCategory));
                    if (pfbzInfo.ReviewFactorScoreMin != pfbzInfoJsb.ReviewFactorScoreMin)
                        sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素分值下限“{1}”与应用文本中对应评审标准的评审因素分值下限“{2}”不一致",
                            pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMin, pfbzInfoJsb.ReviewFactorScoreMin));
                    if (pfbzInfo.ReviewFactorScoreMax != pfbzInfoJsb.ReviewFactorScoreMax)
                        sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素分值上限“{1}”与应用文本中对应评审标准的评审因素分值上限“{2}”不一致",
                            pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMax, pfbzInfoJsb.ReviewFactorScoreMax));
                    // The remark must equal the template text exactly, including its ≤ and ＜ signs
                    // and full-width punctuation.
                    if (pfbzInfo.ReviewFactorRemark != pfbzInfoJsb.ReviewFactorRemark)
                        sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素细分项“{1}”与应用文本中对应评审标准的评审因素细分项“{2}”不一致",
                            pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorRemark, pfbzInfoJsb.ReviewFactorRemark));
                    if (pfbzInfo.SubItemScoreMin != pfbzInfoJsb.SubItemScoreMin)
                        sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的细分项分值下限“{1}”与应用文本中对应评审标准的细分项分值下限“{2}”不一致",
                            pfbzInfo.ReviewFactor, pfbzInfo.SubItemScoreMin, pfbzInfoJsb.SubItemScoreMin));
                    if (pfbzInfo.SubItemScoreMax != pfbzInfoJsb.SubItemScoreMax)
                        sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的细分项分值上限“{1}”与应用文本中对应评审标准的细分项分值上限“{2}”不一致",
                            pfbzInfo.ReviewFactor, pfbzInfo.SubItemScoreMax, pfbzInfoJsb.SubItemScoreMax));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 技术标否决投标评审表
        /// </summary>
        private void InitJsbFjtb(string dataVersion)
        {
            // Both branches build clauses 1（1）, 1（2） and 1（3）, all with category 技术标初步评审 and the
            // same three remarks. They differ in their factor names and in ReviewMethod, which
            // only the newer branch sets.
            _JsbFjtbList = new List<EvaluationItemInfo>();
            EvaluationItemInfo pfbzInfo = null;
            // From U_Ver1_4_2022 each clause gets its own factor and review method, which
            // CheckTechnicalRejectItems compares with the row's UP01000303 and UP01000306 values.
            if (Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_4_2022") >= 0)
            {
                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（1）";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewFactor = "投标文件格式";
                pfbzInfo.ReviewMethod = "形式性评审";
                pfbzInfo.ReviewFactorRemark = "暗标的投标文件采用图签具名或带有单位、人员等任何可辩识名称、标志、标记的。";
                _JsbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（2）";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewFactor = "设计方案";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactorRemark = "投标文件的方案有明显错误，且无法实质性响应招标文件的要求。";
                _JsbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（3）";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewFactor = "设计方案";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactorRemark = "投标人不按评标委员会要求澄清、说明或补正的。";
                _JsbFjtbList.Add(pfbzInfo);
            }
            else
            {
                // Before U_Ver1_4_2022 all three clauses share one factor name, and ReviewMethod
                // is left unassigned.
                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（1）";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "暗标的投标文件采用图签具名或带有单位、人员等任何可辩识名称、标志、标记的。";
                _JsbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（2）";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "投标文件的方案有明显错误，且无法实质性响应招标文件的要求。";
                _JsbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（3）";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "投标人不按评标委员会要求澄清、说明或补正的。";
                _JsbFjtbList.Add(pfbzInfo);
            }
        }

        /// <summary>
        /// 设计技术标评分细则表
        /// </summary>
        /// <param name="gclb"></param>
        private void InitJsbPfxzXy(string gclb, string dataVersion)
        {
            // Entries are chosen first by version and then by category. A category other than
            // 建筑工程, 市政公用工程 or 其他工程 leaves the list empty, and so does 其他工程 before U_Ver1_6_2022.
            _JsbPfxzXyList = new List<LimitBandInfo>();
            LimitBandInfo pfbzInfo = null;
            // The newer entries carry no ClauseNo. For 市政公用工程 their bounds add to 6+14+5+5+9+1=40
            // and 12+28+10+10+18+2=80, which equal the fixed overall totals of the design check.
            if (Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_6_2022") >= 0)
            {
                if (gclb == "建筑工程")
                {
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "规划设计";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "建筑总体设计";
                    pfbzInfo.ReviewFactorScoreMin = 13;
                    pfbzInfo.ReviewFactorScoreMax = 26;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "建筑单体设计";
                    pfbzInfo.ReviewFactorScoreMin = 8;
                    pfbzInfo.ReviewFactorScoreMax = 16;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "立面设计";
                    pfbzInfo.ReviewFactorScoreMin = 4;
                    pfbzInfo.ReviewFactorScoreMax = 8;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "结构和机电说明";
                    pfbzInfo.ReviewFactorScoreMin = 4;
                    pfbzInfo.ReviewFactorScoreMax = 8;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    // The factor names include full-width parentheses and separators, and a row
                    // must carry the whole name exactly to be found.
                    pfbzInfo.ReviewFactor = "其他（绿化景观、消防安全、给排水设计等）";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "投资估算";
                    pfbzInfo.ReviewFactorScoreMin = 1;
                    pfbzInfo.ReviewFactorScoreMax = 2;
                    _JsbPfxzXyList.Add(pfbzInfo);
                }
                else if (gclb == "市政公用工程")
                {
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "规划设计";
                    pfbzInfo.ReviewFactorScoreMin = 6;
                    pfbzInfo.ReviewFactorScoreMax = 12;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "道路总体方案";
                    pfbzInfo.ReviewFactorScoreMin = 14;
                    pfbzInfo.ReviewFactorScoreMax = 28;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "排水工程";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "管线和附属工程";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "其他（桥梁工程、标识标牌设计等）";
                    pfbzInfo.ReviewFactorScoreMin = 9;
                    pfbzInfo.ReviewFactorScoreMax = 18;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "投资估算";
                    pfbzInfo.ReviewFactorScoreMin = 1;
                    pfbzInfo.ReviewFactorScoreMax = 2;
                    _JsbPfxzXyList.Add(pfbzInfo);
                }
                else if (gclb == "其他工程")
                {
                    // A placeholder holding only the category. It is not looked up by ReviewFactor,
                    // because the "其他工程" path in CheckTechnicalDesignScores checks only the
                    // category.
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    _JsbPfxzXyList.Add(pfbzInfo);
                }
            }
            else
            {
                // The older entries carry ClauseNo values, which the design check never compares.
                // They are used only before U_Ver1_4_2022, when the 40/80 test does not run, so
                // their sums 5+9+7+5+4+4+1=35 and 10+22+15+10+8+8+2=75 are never tested against
                // it.
                if (gclb == "建筑工程")
                {
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "1";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "规划设计";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "2";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "总平面布局";
                    pfbzInfo.ReviewFactorScoreMin = 9;
                    pfbzInfo.ReviewFactorScoreMax = 22;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "3";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "单体布局";
                    pfbzInfo.ReviewFactorScoreMin = 7;
                    pfbzInfo.ReviewFactorScoreMax = 15;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "4";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "建筑造型";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "5";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "结构和机电说明";
                    pfbzInfo.ReviewFactorScoreMin = 4;
                    pfbzInfo.ReviewFactorScoreMax = 8;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "6";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "其他";
                    pfbzInfo.ReviewFactorScoreMin = 4;
                    pfbzInfo.ReviewFactorScoreMax = 8;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "7";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "投资估算";
                    pfbzInfo.ReviewFactorScoreMin = 1;
                    pfbzInfo.ReviewFactorScoreMax = 2;
                    _JsbPfxzXyList.Add(pfbzInfo);
                }
                else if (gclb == "市政公用工程")
                {
                    // Older 市政公用工程 bounds add to 6+10+5+5+5+3+1=35 and 14+20+10+10+10+8+3=75.
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "1";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "规划设计";
                    pfbzInfo.ReviewFactorScoreMin = 6;
                    pfbzInfo.ReviewFactorScoreMax = 14;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "2";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "道路总体方案";
                    pfbzInfo.ReviewFactorScoreMin = 10;
                    pfbzInfo.ReviewFactorScoreMax = 20;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "3";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "桥梁工程";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "4";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "排水工程";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "5";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "管线和附属工程";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "6";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "其他";
                    pfbzInfo.ReviewFactorScoreMin = 3;
                    pfbzInfo.ReviewFactorScoreMax = 8;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "7";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "投资估算";
                    pfbzInfo.ReviewFactorScoreMin = 1;
                    pfbzInfo.ReviewFactorScoreMax = 3;
                    _JsbPfxzXyList.Add(pfbzInfo);
                }
            }
        }

        /// <summary>
        /// 勘察技术标评审标准
        /// </summary>
        private void InitKcJsbPfxzXy(string dataVersion)
        {
            // Four factors in every version. The flag changes the bounds of the first three
            // entries, and the fourth keeps 1 and 2 in all versions.
            _KcJsbPfxzXyList = new List<EvaluationItemInfo>();
            bool isTable1_5 = Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_6_2022") >= 0;
            EvaluationItemInfo pfbzInfo = null;
            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "1";
            pfbzInfo.ClauseCategory = "技术标详细评审";
            pfbzInfo.ReviewFactor = "综合说明书编制质量";
            // At U_Ver1_6_2022 or later this entry has bounds 14 and 28; earlier it has 13 and 25.
            pfbzInfo.ReviewFactorScoreMin = isTable1_5 ? 14 : 13;
            pfbzInfo.ReviewFactorScoreMax = isTable1_5 ? 28 : 25;
            _KcJsbPfxzXyList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "2";
            pfbzInfo.ClauseCategory = "技术标详细评审";
            pfbzInfo.ReviewFactor = "勘察方案图纸编制质量";
            pfbzInfo.ReviewFactorScoreMin = isTable1_5 ? 24 : 20;
            pfbzInfo.ReviewFactorScoreMax = isTable1_5 ? 48 : 45;
            _KcJsbPfxzXyList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "3";
            pfbzInfo.ClauseCategory = "技术标详细评审";
            pfbzInfo.ReviewFactor = "勘察报告书的完整度";
            pfbzInfo.ReviewFactorScoreMin = 1;
            pfbzInfo.ReviewFactorScoreMax = isTable1_5 ? 2 : 3;
            _KcJsbPfxzXyList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "4";
            pfbzInfo.ClauseCategory = "技术标详细评审";
            pfbzInfo.ReviewFactor = "质保措施和技术措施完整性和可操作性";
            pfbzInfo.ReviewFactorScoreMin = 1;
            pfbzInfo.ReviewFactorScoreMax = 2;
            _KcJsbPfxzXyList.Add(pfbzInfo);
        }

        /// <summary>
        /// 商务标否决投标
        /// </summary>
        private void InitSwbFjtb(string dataVersion)
        {
            // Builds the commercial reject template. The branch from U_Ver1_4_2022 sets
            // ReviewMethod on every clause, and the older branch never sets it. Each branch holds
            // 27 clauses.
            _SwbFjtbList = new List<EvaluationItemInfo>();
            EvaluationItemInfo pfbzInfo = null;
            // isVer1_7 is true from U_Ver1_7_2022 on. It changes only the text and chapter of
            // clause 3（6）.
            bool isVer1_7 = Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_7_2022") >= 0;
            // Newer clause numbers run 1（1）–1（2）, 2（1）–2（18） and 3（1）–3（7）, all with full-width
            // parentheses.
            if (Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_4_2022") >= 0)
            {
                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（1）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "形式性评审";
                pfbzInfo.ReviewFactor = "联合体投标人要求";
                pfbzInfo.ReviewFactorRemark = "投标联合体没有提交共同投标协议，即共同投标协议未按招标文件规定的格式签署、提交，未明确联合体牵头人和各方拟承担的工作和责任。";
                pfbzInfo.BidDocumentChapter = "第四章联合体共同投标协议书";
                _SwbFjtbList.Add(pfbzInfo);

                // Only clause 1（2） changes at U_Ver1_6_2022: its factor, remark and chapter are
                // replaced. The empty chapter means the chapter of that clause is no longer
                // compared.
                if (Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_6_2022") >= 0)
                {
                    pfbzInfo = new EvaluationItemInfo();
                    pfbzInfo.ClauseNo = "1（2）";
                    pfbzInfo.ClauseCategory = "初步评审";
                    pfbzInfo.ReviewMethod = "形式性评审";
                    pfbzInfo.ReviewFactor = "投标文件签字盖章";
                    pfbzInfo.ReviewFactorRemark = "投标文件未经投标人盖章和法定代表人签字或盖章。";
                    pfbzInfo.BidDocumentChapter = "";
                    _SwbFjtbList.Add(pfbzInfo);

                }
                else
                {
                    pfbzInfo = new EvaluationItemInfo();
                    pfbzInfo.ClauseNo = "1（2）";
                    pfbzInfo.ClauseCategory = "初步评审";
                    pfbzInfo.ReviewMethod = "形式性评审";
                    pfbzInfo.ReviewFactor = "投标人名称";
                    pfbzInfo.ReviewFactorRemark = "递交投标文件的投标人与获取招标文件的投标人在名称和组织结构上存在不一致的。";
                    pfbzInfo.BidDocumentChapter = "第二章投标函";
                    _SwbFjtbList.Add(pfbzInfo);
                }


                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（1）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "资质要求";
                pfbzInfo.ReviewFactorRemark = "投标人资质条件不符合要求。";
                // Chapter strings containing "##" are compared as whole strings, so the file must
                // carry the same text, separator included.
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（2）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "项目负责人资格不符合专业等级要求。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（3）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "投标人为招标人不具有独立法人资格的附属机构（单位）。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（4）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "投标人与招标人存在利害关系且可能影响招标公正性。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（5）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的其他投标人为同一个单位负责人。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（6）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的其他投标人存在控股、管理关系。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（7）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "投标人为本招标项目的代建人或招标代理机构。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（8）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的代建人或招标代理机构为同一法定代表人。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（9）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的代建人或招标代理机构存在管理关系、相互控股或参股关系。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（10）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "投标人被依法暂停或取消投标资格。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（11）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "投标人被责令停业，暂扣或者吊销执照，或吊销资质证书。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（12）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "投标人进入清算程序，或被宣告破产，或其他丧失履约能力的情形。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（13）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "投标人在近三年内发生重大质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（14）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "投标人被市场监督机关在国家企业信用信息公示系统中列入严重违法失信企业名单（移除的除外）。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（15）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "投标人或其法定代表人、拟委任的项目负责人被最高人民法院在“信用中国”网站列入失信被执行人名单。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（16）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "在近三年内投标人或其法定代表人、拟委任的项目负责人有行贿犯罪行为。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（17）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "投标人违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标的投标人。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（18）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标资格要求";
                pfbzInfo.ReviewFactorRemark = "投标人在本标段有串通投标、弄虚作假、行贿等违法行为的；";
                // An empty chapter here means any chapter value in the file is accepted for clause
                // 2（18）.
                pfbzInfo.BidDocumentChapter = "";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（1）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "投标报价低于成本或者高于招标文件设定的最高投标限价。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（2）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "投标报价存在串通涨价、价格欺诈行为的。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（3）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "备选投标方案";
                pfbzInfo.ReviewFactorRemark = "同一投标人不得递交两个以上不同的投标文件或者投标报价，但招标文件要求递交备选投标的除外。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（4）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "评标委员会发现投标人的报价明显低于其他投标报价，使得其投标报价可能低于其个别成本的，该投标人不能作出书面合理说明并提供相应的证明材料的。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（5）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "服务周期要求";
                pfbzInfo.ReviewFactorRemark = "服务周期不符合招标文件要求的。";
                pfbzInfo.BidDocumentChapter = "第二章投标函";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（6）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "投标保证金";
                if (isVer1_7)
                {
                    // From U_Ver1_7_2022 clause 3（6） expects the longer remark, and its empty
                    // chapter turns off the chapter comparison for that clause.
                    pfbzInfo.ReviewFactorRemark = "未按招标文件要求提交投标保证金的（投标保函采用电子验证，以开标当天银行查询结果为准）。";
                    pfbzInfo.BidDocumentChapter = "";
                }
                else
                {
                    pfbzInfo.ReviewFactorRemark = "未按招标文件要求提交投标保证金的。";
                    pfbzInfo.BidDocumentChapter = "第五章投标保证金/投标保函";
                }
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（7）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "其他要求";
                pfbzInfo.ReviewFactorRemark = "未按评标委员会要求澄清、说明或补正的。";
                pfbzInfo.BidDocumentChapter = "";
                _SwbFjtbList.Add(pfbzInfo);
            }
            else
            {
                // Older numbering runs 1, 2（1）–2（17）, 3（1）–3（4）, 4（1）–4（4） and 5. Several remarks
                // reappear in the newer list under other numbers; for example, the service-period
                // remark is 4（2） here and 3（5） there.
                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "联合体投标人要求";
                pfbzInfo.ReviewFactorRemark = "投标联合体没有提交共同投标协议，即共同投标协议未按招标文件规定的格式签署、提交，未明确联合体牵头人和各方拟承担的工作和责任。";
                pfbzInfo.BidDocumentChapter = "第四章联合体共同投标协议书";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（1）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人资质条件不符合要求。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（2）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "项目负责人资格不符合专业等级要求。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（3）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人为招标人不具有独立法人资格的附属机构（单位）。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（4）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人与招标人存在利害关系且可能影响招标公正性。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（5）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的其他投标人为同一个单位负责人。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（6）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的其他投标人存在控股、管理关系。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（7）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人为本招标项目的代建人或招标代理机构。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（8）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的代建人或招标代理机构为同一法定代表人。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（9）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的代建人或招标代理机构存在管理关系、相互控股或参股关系。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（10）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人被依法暂停或取消投标资格。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（11）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人被责令停业，暂扣或者吊销执照，或吊销资质证书。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（12）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人进入清算程序，或被宣告破产，或其他丧失履约能力的情形。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（13）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人在近三年内发生重大质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（14）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人被市场监督机关在国家企业信用信息公示系统中列入严重违法失信企业名单（移除的除外）。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（15）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人或其法定代表人、拟委任的项目负责人被最高人民法院在“信用中国”网站列入失信被执行人名单。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（16）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "在近三年内投标人或其法定代表人、拟委任的项目负责人有行贿犯罪行为。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（17）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标的投标人。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（1）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "投标报价低于成本或者高于招标文件设定的最高投标限价。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（2）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "投标报价存在串通涨价、价格欺诈行为的。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（3）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "同一投标人不得递交两个以上不同的投标文件或者投标报价，但招标文件要求递交备选投标的除外。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（4）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "评标委员会发现投标人的报价明显低于其他投标报价，使得其投标报价可能低于其个别成本的，该投标人不能作出书面合理说明并提供相应的证明材料的。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "4（1）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "递交投标文件的投标人与获取招标文件的投标人在名称和组织结构上存在不一致的。";
                pfbzInfo.BidDocumentChapter = "第二章投标函";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "4（2）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "服务周期不符合招标文件要求的。";
                pfbzInfo.BidDocumentChapter = "第二章投标函";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "4（3）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "未按招标文件要求提交投标保证金的。";
                pfbzInfo.BidDocumentChapter = "第五章投标保证金/投标保函";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "4（4）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "未按评标委员会要求澄清、说明或补正的。";
                pfbzInfo.BidDocumentChapter = "";
                _SwbFjtbList.Add(pfbzInfo);

                // The same remark is 2（18） in the newer list. Here it is clause 5 with its own
                // factor name.
                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "5";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "其他违法行为";
                pfbzInfo.ReviewFactorRemark = "投标人在本标段有串通投标、弄虚作假、行贿等违法行为的；";
                pfbzInfo.BidDocumentChapter = "";
                _SwbFjtbList.Add(pfbzInfo);
            }
        }

        /// <summary>
        /// 设计商务标评分细则表
        /// </summary>
        private void InitSwbPfxz(string gclb, string dataVersion)
        {
            // The base entries depend only on the category, so 其他工程, or any other category, gets
            // none of them.
            _SwbPfxzList = new List<LimitBandInfo>();
            LimitBandInfo pfbzInfo = null;
            if (gclb == "建筑工程")
            {
                pfbzInfo = new LimitBandInfo();
                // The base entries set no sub-item bounds. CheckCommercialDesignScores compares
                // only their category and factor bounds, and only in the version cases its
                // condition allows.
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "设计业绩";
                pfbzInfo.ReviewFactorScoreMin = 0;
                pfbzInfo.ReviewFactorScoreMax = 2;
                _SwbPfxzList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "项目设计组人员及业绩";
                pfbzInfo.ReviewFactorScoreMin = 1;
                pfbzInfo.ReviewFactorScoreMax = 4;
                _SwbPfxzList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "BIM业绩及人员业绩";
                pfbzInfo.ReviewFactorScoreMin = 0;
                pfbzInfo.ReviewFactorScoreMax = 2;
                _SwbPfxzList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "投标人的服务承诺";
                pfbzInfo.ReviewFactorScoreMin = 2;
                pfbzInfo.ReviewFactorScoreMax = 4;
                _SwbPfxzList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "设计费报价";
                pfbzInfo.ReviewFactorScoreMin = 2;
                pfbzInfo.ReviewFactorScoreMax = 8;
                _SwbPfxzList.Add(pfbzInfo);
            }
            else if (gclb == "市政公用工程")
            {
                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "设计业绩";
                pfbzInfo.ReviewFactorScoreMin = 1;
                pfbzInfo.ReviewFactorScoreMax = 3;
                _SwbPfxzList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "项目设计组人员及业绩";
                pfbzInfo.ReviewFactorScoreMin = 1;
                pfbzInfo.ReviewFactorScoreMax = 5;
                _SwbPfxzList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "投标人的服务承诺";
                pfbzInfo.ReviewFactorScoreMin = 1;
                pfbzInfo.ReviewFactorScoreMax = 4;
                _SwbPfxzList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "设计费报价";
                pfbzInfo.ReviewFactorScoreMin = 2;
                pfbzInfo.ReviewFactorScoreMax = 8;
                _SwbPfxzList.Add(pfbzInfo);
            }

            // The 信用得分 entry is added for every category, so for 其他工程 it is the only entry. A null
            // or empty version skips it.
            if (!string.IsNullOrEmpty(dataVersion) && Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_3_2022") >= 0)
            {
                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "信用得分";
                pfbzInfo.ReviewFactorScoreMin = 0;
                pfbzInfo.ReviewFactorScoreMax = 5;
                // The remark text is chosen by version. CheckCommercialDesignScores compares this
                // remark with the file only from U_Ver1_6_2022.
                if (Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_6_2022") >= 0)
                    pfbzInfo.ReviewFactorRemark = "信用得分=信用分*5%。（信用分计取以“递交投标文件截止之日”的信用分为准，联合体投标人信用分=各境内单位信用分的算术平均值）评分分值计算保留小数点后两位，小数点后第三位“四舍五入”。";
                else
                    pfbzInfo.ReviewFactorRemark = "信用得分=信用分*5%。（联合体投标人信用分=各境内单位信用分的算术平均值）评分分值计算保留小数点后两位，小数点后第三位“四舍五入”。";
                // These sub-item bounds are compared with the row's UP01000707 and UP01000708
                // values for matched 信用得分 rows from U_Ver1_6_2022.
                pfbzInfo.SubItemScoreMin = 0;
                pfbzInfo.SubItemScoreMax = 5;
                _SwbPfxzList.Add(pfbzInfo);
            }
        }

        /// <summary>
        /// 勘察商务标评审标准
        /// </summary>
        private void InitKcSwbPfxz(string dataVersion)
        {
            // Five base entries in every version, plus a 信用得分 entry from U_Ver1_3_2022. Clause
            // numbers 1.1 to 1.3 split one factor into three sub-items.
            _KcSwbPfxzList = new List<EvaluationItemInfo>();
            EvaluationItemInfo pfbzInfo = null;
            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "1.1";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "企业与个人业绩";
            // The factor bounds 2 and 10 equal the sums of the three sub-items, 0+1+1=2 and
            // 2+4+4=10, which is exactly what the per-factor check tests.
            pfbzInfo.ReviewFactorScoreMin = 2;
            pfbzInfo.ReviewFactorScoreMax = 10;
            pfbzInfo.ReviewFactorRemark = "企业有完善的质保体系，通过ISO质量认证";
            pfbzInfo.SubItemScoreMin = 0;
            pfbzInfo.SubItemScoreMax = 2;
            _KcSwbPfxzList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "1.2";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "企业与个人业绩";
            pfbzInfo.ReviewFactorScoreMin = 2;
            pfbzInfo.ReviewFactorScoreMax = 10;
            pfbzInfo.ReviewFactorRemark = "近年有类似工程业绩（满三项满分）";
            pfbzInfo.SubItemScoreMin = 1;
            pfbzInfo.SubItemScoreMax = 4;
            _KcSwbPfxzList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "1.3";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "企业与个人业绩";
            pfbzInfo.ReviewFactorScoreMin = 2;
            pfbzInfo.ReviewFactorScoreMax = 10;
            pfbzInfo.ReviewFactorRemark = "工程负责人有类似工程业绩";
            pfbzInfo.SubItemScoreMin = 1;
            pfbzInfo.SubItemScoreMax = 4;
            _KcSwbPfxzList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "2";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "勘察工期";
            pfbzInfo.ReviewFactorScoreMin = 1;
            pfbzInfo.ReviewFactorScoreMax = 2;
            pfbzInfo.ReviewFactorRemark = "工期安排是否合理";
            pfbzInfo.SubItemScoreMin = 1;
            pfbzInfo.SubItemScoreMax = 2;
            _KcSwbPfxzList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "3";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "勘察费用";
            pfbzInfo.ReviewFactorScoreMin = 2;
            pfbzInfo.ReviewFactorScoreMax = 8;
            // This is the only entry whose clause number, remark and sub-item bounds
            // CheckSurveyCommercialScores compares, so the remark must match the file text
            // exactly.
            pfbzInfo.ReviewFactorRemark = "按经评审的有效报价作算术平均，将该平均值作为基准价5分，各投标人报价与基准价相比，每上浮1%扣0.5分（最多扣至2分），每下浮1%加0.5分（最多加至8分）。";
            pfbzInfo.SubItemScoreMin = 2;
            pfbzInfo.SubItemScoreMax = 8;
            _KcSwbPfxzList.Add(pfbzInfo);

            // Adds clause 4 with sub-item bounds 0 and 5, which move the expected upper total from
            // 20 to 25 in the survey commercial check.
            if (!string.IsNullOrEmpty(dataVersion) && Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_3_2022") >= 0)
            {
                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "4";
                pfbzInfo.ClauseCategory = "商务标详细评审";
                pfbzInfo.ReviewFactor = "信用得分";
                pfbzInfo.ReviewFactorScoreMin = 0;
                pfbzInfo.ReviewFactorScoreMax = 5;
                if (Helper.CheckHelper.FileVersionDb(dataVersion, "U_Ver1_6_2022") >= 0)
                    pfbzInfo.ReviewFactorRemark = "信用得分=信用分*5%。（信用分计取以“递交投标文件截止之日”的信用分为准，联合体投标人信用分=各单位信用分的算术平均值）评分分值计算保留小数点后两位，小数点后第三位“四舍五入”。";
                else
                    pfbzInfo.ReviewFactorRemark = "信用得分=信用分*5%。（信用分分值为获取招标文件开始时间当日分值，联合体投标人信用分=各单位信用分的算术平均值）评分分值计算保留小数点后两位，小数点后第三位“四舍五入”。"; 
                pfbzInfo.SubItemScoreMin = 0;
                pfbzInfo.SubItemScoreMax = 5;
                _KcSwbPfxzList.Add(pfbzInfo);
            }
        }

        /// <summary>
        /// Takes no version or category. The single 信用分 entry is the same in every case, and only
        /// CheckCreditScores reads it.
        /// </summary>
        private void InitXypjPfxz()
        {
            _XypjPfxzList = new List<EvaluationItemInfo>();
            EvaluationItemInfo pfbzInfo = null;
            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseCategory = "信用评价评审";
            pfbzInfo.ReviewFactor = "信用分";
            pfbzInfo.ReviewFactorScoreMin = 3;
            pfbzInfo.ReviewFactorScoreMax = 5;
            // Every field of this entry, the remark included, is compared exactly with the file's
            // row, so a change here changes what counts as a match.
            pfbzInfo.ReviewFactorRemark = "在沪勘察设计企业信用分满分为100分，信用评价得分满分为5分。85≤信用分≤100的得5分，75≤信用分＜85的得4分，65≤信用分＜75的得3分";
            pfbzInfo.SubItemScoreMin = 3;
            pfbzInfo.SubItemScoreMax = 5;
            _XypjPfxzList.Add(pfbzInfo);
        }
    }
}
