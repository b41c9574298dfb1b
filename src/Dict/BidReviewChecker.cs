/*
 * Validates the review tables of a bid file, given as XML row elements, against reference tables
 * written out in this class, and returns the differences as text. The constructor uses the data
 * version to choose which preliminary-review reference list to build. On the branch that sets
 * isDy17 it also builds the review-procedure and review-explanation lists. The Check methods read
 * each 数据行子目 row's 数据列子目 cells by tableCode plus a two-digit suffix, compare them with those
 * lists, and return one four-space-indented line per problem, or an empty string when nothing
 * differs. The reference entries are shared instance state: CheckCbps rewrites the text of some
 * entries, and CheckPscx and CheckPssm add to their MatchCount, so results depend on earlier calls
 * on the same instance.
 */
namespace Selrivik.EbidFile.Dict
{
    using Selrivik.EbidFile.Helper;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;

    /// <summary>
    /// An instance is tied to one data version and one _pbbfbh value, fixed at construction.
    /// Checking a file with other values, or starting again from untouched reference entries, needs
    /// a new instance.
    /// </summary>
    public class BidReviewChecker
    {
        /// <summary>
        /// Kept from the constructor; the reference lists are chosen from it only during
        /// construction.
        /// </summary>
        private string _dataVersion = "";
        /// <summary>
        /// True only when the constructor takes the R_Ver1_7_2021 branch. It makes CheckCbps use
        /// the 2.12 placeholder and containment rules, and makes CheckXxps use the 技术/履约能力/报价评分标准
        /// categories and their totals.
        /// </summary>
        private bool isDy17 = false;
        /// <summary>
        /// Compared with "RP01" and "RP02". It picks the categories CheckXxps accepts, turns on the
        /// 50% lower-bound rule for RP02, and picks the texts built by InitPscx and InitPssm. Under
        /// isDy17, any other value leaves CheckXxps with no accepted category.
        /// </summary>
        private string _pbbfbh = "";

        /// <summary>
        /// Built only on the isDy17 branch, like _PssmList and _LyPssmList; on every other branch
        /// these three stay null. CheckPscx and CheckPssm read them, so those two methods need an
        /// instance built on that branch.
        /// </summary>
        private List<EvaluationStandardInfo> _PscxList = null;//评审程序
        /// <summary>
        /// Reference rows for CheckCbps, looked up by ItemCode. It is always built, by whichever of
        /// the four Init methods the constructor chooses.
        /// </summary>
        private List<EvaluationStandardInfo> _CbpsList = null;//初步评审表
        private List<EvaluationStandardInfo> _PssmList = null;//评审说明1表
        /// <summary>
        /// Used by CheckPssm in place of _PssmList when sfly is true; its content does not depend
        /// on _pbbfbh.
        /// </summary>
        private List<EvaluationStandardInfo> _LyPssmList = null;//履约评审说明1表

        /// <summary>
        /// Builds the reference lists once and nothing rebuilds them later, so edits made by the
        /// Check methods last for the lifetime of the instance.
        /// </summary>
        public BidReviewChecker(string dataVersion, string pbbfbh)
        {
            _dataVersion = dataVersion;
            // Assigned before the Init calls below because InitPscx and InitPssm read it.
            _pbbfbh = pbbfbh;
            // Only these three exact strings select InitCbps, whose entries have no
            // EvaluationMethod. Any other spelling falls through to the helper comparisons, and a
            // version that passes none of the tests gets the InitCbpsFor13 table.
            if (dataVersion == "R_Ver1_0_2021" || dataVersion == "R_Ver1_1_2021" || dataVersion == "R_Ver1_2_2021")
                InitCbps();
            else if (CheckHelper.FileVersionDb(dataVersion, "R_Ver1_6_2021") == 0)
                InitCbpsFor16(dataVersion);
            else if (CheckHelper.FileVersionDb(dataVersion, "R_Ver1_7_2021") >= 0)
            {
                // Reached when FileVersionDb against R_Ver1_7_2021 returns zero or more. It is the
                // only branch that sets isDy17 and builds the procedure and explanation lists used
                // by CheckPscx and CheckPssm.
                isDy17 = true;
                InitCbpsFor17(dataVersion);
                InitPscx();
                InitPssm();
                InitLyPssm();
            }                
            else
                InitCbpsFor13(dataVersion);
        }

        /// <summary>
        /// Compares each preliminary-review row with the _CbpsList entry that has the same 条款号,
        /// adding one line for each column that differs. zblx fills the {0} placeholder in the
        /// reference text of 2.10, and of 2.12 under isDy17. When sftxTyclTysb is false, those
        /// codes may be skipped if they have no reference entry. Any other code without an entry
        /// makes the method return at once, keeping the lines collected so far but checking no
        /// further rows.
        /// </summary>
        public string CheckCbps(List<XElement> xElmentList, string zblx, bool sftxTyclTysb, string tableCode)
        {
            StringBuilder message = new StringBuilder();
            EvaluationStandardInfo pfbzInfo = null;
            // Only the direct 数据行子目 children of each element in xElmentList are read, so rows
            // nested deeper are ignored.
            foreach (XElement xElement in xElmentList)
            {
                //条款号	条款分类	评审因素	评审标准
                //3	1	1.1	    1	投标人名称	投标人名称与营业执照、资质证书不一致，或前述证照无效；
                //数据行子目
                foreach (var item in xElement.Elements("数据行子目"))
                {
                    pfbzInfo = new EvaluationStandardInfo();
                    // Cells are found by their 数据列代码 attribute; for example, tableCode "X" gives
                    // "X01" for 条款号 and "X04" for 评审标准. First throws InvalidOperationException
                    // when a row lacks any of columns 01 to 04, and a cell without the attribute
                    // throws NullReferenceException.
                    pfbzInfo.ItemCode = item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "01").Value;
                    pfbzInfo.ItemCategory = item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "02").Value;
                    pfbzInfo.ReviewFactor = item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "03").Value;
                    pfbzInfo.ReviewStandard = item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "04").Value;
                    // Column 05 is optional and gives null when absent. Null equals the null
                    // EvaluationMethod of the InitCbps entries, but a present, empty cell gives ""
                    // and is reported as a mismatch against them.
                    pfbzInfo.EvaluationMethod = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == tableCode + "05") == null ? null : item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "05").Value;
                    // Codes match by exact string, so "2.1" and "2.10" are different keys and any
                    // surrounding whitespace prevents a match.
                    var cbpsInfo = _CbpsList.FirstOrDefault(c => c.ItemCode == pfbzInfo.ItemCode);

                    if (cbpsInfo == null)
                    {
                        // When sftxTyclTysb is false, 2.10 (and 2.12 under isDy17) may be missing
                        // from the reference list without error; the row is skipped without any
                        // comparison.
                        if (!sftxTyclTysb&&(pfbzInfo.ItemCode=="2.10"|| (pfbzInfo.ItemCode == "2.12" && isDy17)))
                        {
                            continue;
                        }

                        // Any other unknown code ends the whole check here, so rows after it are
                        // never compared.
                        message.AppendLine($"    在初步评审表中未找到条款号为“{pfbzInfo.ItemCode}”的评审标准");
                        return message.ToString();
                    }

                    // The category, method, factor and standard comparisons are independent, so
                    // one row can add up to four lines.
                    if (pfbzInfo.ItemCategory != cbpsInfo.ItemCategory)
                        message.AppendLine($"    条款号为“{pfbzInfo.ItemCode}”的评审标准的条款分类“{pfbzInfo.ItemCategory}”与应用文本中对应评审标准的条款分类“{cbpsInfo.ItemCategory}”不一致");

                    if (pfbzInfo.EvaluationMethod != cbpsInfo.EvaluationMethod)
                        message.AppendLine($"    条款号为“{pfbzInfo.ItemCode}”的评审标准的评审方法“{pfbzInfo.EvaluationMethod}”与应用文本中对应评审标准的评审方法“{cbpsInfo.EvaluationMethod}”不一致");

                    if (pfbzInfo.ReviewFactor != cbpsInfo.ReviewFactor)
                        message.AppendLine($"    条款号为“{pfbzInfo.ItemCode}”的评审标准的评审因素“{pfbzInfo.ReviewFactor}”与应用文本中对应评审标准的评审因素“{cbpsInfo.ReviewFactor}”不一致");

                    // The 其他否决投标情形 entry has empty reference text, so its 评审标准 is not compared and
                    // any content is accepted.
                    if (cbpsInfo.ReviewFactor != "其他否决投标情形")
                    {
                        // string.Format writes its result back into the shared reference entry.
                        // With zblx "X", the 2.10 text becomes "…同一型号的X投标；". Because the {0} is
                        // then gone, later rows and later calls on this instance compare against
                        // that first result, whatever zblx they pass. In the InitCbpsFor17 table
                        // the placeholder sits in 2.12 and the 2.10 text has none, so formatting
                        // 2.10 leaves it unchanged.
                        if (pfbzInfo.ItemCode == "2.10" || (isDy17 && pfbzInfo.ItemCode == "2.12"))
                            cbpsInfo.ReviewStandard = string.Format(cbpsInfo.ReviewStandard, zblx);

                        bool flag = true;
                        // Under isDy17, 2.11 and 2.12 only need to contain the reference text. For
                        // example, a 2.11 row reading "投标人为代理商，且…" passes against "投标人为代理商". Every
                        // other code must match exactly, punctuation included.
                        if ((pfbzInfo.ItemCode == "2.12" || pfbzInfo.ItemCode == "2.11") && isDy17)
                        {
                            if (!pfbzInfo.ReviewStandard.Contains(cbpsInfo.ReviewStandard))
                                flag = false;
                        }
                        else
                        {
                            if (pfbzInfo.ReviewStandard != cbpsInfo.ReviewStandard)
                                flag = false;
                        }
                        if (!flag)
                            message.AppendLine($"    条款号为“{pfbzInfo.ItemCode}”的评审标准“{pfbzInfo.ReviewStandard}”与应用文本中对应评审标准“{cbpsInfo.ReviewStandard}”不一致");
                    }

                }
            }
            // Empty when every row matched; otherwise each line ends with the newline added by
            // AppendLine.
            return message.ToString();
        }

        /// <summary>
        /// Checks the detailed-review scoring table. Each row's 条款分类 must be one of the categories
        /// allowed for this instance, and the per-category sums of 分值下限 (column 05) and 分值上限
        /// (column 06) are kept. The upper bounds of all rows must add up to 100. sfly selects the
        /// 履约 variant of the RP02 table and switches the 报价评分标准 expectations from 3.1/50 to 2.1/90.
        /// </summary>
        public string CheckXxps(List<XElement> xElmentList, string tableCode, bool sfly = false)
        {
            StringBuilder message = new StringBuilder();
            EvaluationStandardInfo pfbzInfo = null;
            // Sum of every row's upper bound, whatever its category, checked against 100 after the
            // loop.
            decimal totalFzsx = 0;

            // Maps 条款分类 to {sum of lower bounds, sum of upper bounds}; the keys added here also
            // act as the list of allowed categories.
            Dictionary<string, decimal[]> totalDic = new Dictionary<string, decimal[]>();
            if (isDy17)
            {
                // Under isDy17 with a _pbbfbh other than RP01 or RP02, no key is added, so the
                // first row ends the check with a not-found line.
                if (_pbbfbh == "RP01")
                {
                    totalDic.Add("技术评分标准", new decimal[] { 0, 0 });
                    totalDic.Add("履约能力评分标准", new decimal[] { 0, 0 });
                    totalDic.Add("报价评分标准", new decimal[] { 0, 0 });
                }
                else if (_pbbfbh == "RP02")
                {
                    // RP02 splits the table: with sfly the 履约能力 and 报价 categories are allowed,
                    // without it only 技术评分标准.
                    if (sfly)
                    {
                        totalDic.Add("履约能力评分标准", new decimal[] { 0, 0 });
                        totalDic.Add("报价评分标准", new decimal[] { 0, 0 });
                    }else
                        totalDic.Add("技术评分标准", new decimal[] { 0, 0 });
                }
            }
            else
            {
                // Without isDy17, four categories are allowed and their sums are collected, but no
                // per-category limit is checked after the loop.
                totalDic.Add("商务评分", new decimal[] { 0, 0 });
                totalDic.Add("技术评分", new decimal[] { 0, 0 });
                totalDic.Add("投标报价评分", new decimal[] { 0, 0 });
                totalDic.Add("其他因素评分", new decimal[] { 0, 0 });
            }

            foreach (XElement xElement in xElmentList)
            {
                //分值构成	条款分类	评审因素	评审标准	分值范围	分值设置
                //数据行子目
                foreach (var item in xElement.Elements("数据行子目"))
                {
                    pfbzInfo = new EvaluationStandardInfo();

                    // Column 03 is read for every row but used only in the 报价评分标准 checks; columns
                    // 01 and 04 are read only there.
                    pfbzInfo.ItemCategory = item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "02").Value;
                    pfbzInfo.ReviewFactor = item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "03").Value;
                    // decimal.Parse uses the current culture and throws FormatException on empty
                    // or non-numeric text, so a blank bound cell aborts the call with an exception
                    // instead of a message.
                    pfbzInfo.ScoreMinimum = decimal.Parse(item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "05").Value);
                    pfbzInfo.ScoreMaximum = decimal.Parse(item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "06").Value);

                    // Category match is exact. An unknown category returns at once, so the
                    // 100-point and per-category checks after the loop are not reached.
                    if (!totalDic.Keys.Contains(pfbzInfo.ItemCategory))
                    {
                        message.AppendLine($"    在详细评审表中未找到条款分类为“{pfbzInfo.ItemCategory}”的评审标准");
                        return message.ToString();
                    }

                    totalDic[pfbzInfo.ItemCategory][0] += pfbzInfo.ScoreMinimum;
                    totalDic[pfbzInfo.ItemCategory][1] += pfbzInfo.ScoreMaximum;

                    // Applied whenever _pbbfbh is RP02, with or without isDy17. For example, an
                    // upper bound of 15 gives pf 7.5, so a lower bound of 7 is reported and 7.5
                    // passes. An upper bound of 7.001 gives 3.5005, which rounds away from zero to
                    // 3.501.
                    if (_pbbfbh == "RP02")
                    {
                        decimal pf = decimal.Round(pfbzInfo.ScoreMaximum * 0.5m, 3, MidpointRounding.AwayFromZero);
                        if (pfbzInfo.ScoreMinimum < pf)
                        {
                            message.AppendLine($"    条款分类为“{pfbzInfo.ItemCategory}”的评审标准的分值下限（{pfbzInfo.ScoreMinimum}）低于上限（{pfbzInfo.ScoreMaximum}）的50%。");
                        }
                    }


                    // Only the prefix of the 评审标准 is fixed: "基准价得分=90" with sfly or "基准价得分=50"
                    // without, followed by "，投标报价比基准价每高". The rest of the formula text is not
                    // checked.
                    if (pfbzInfo.ItemCategory == "报价评分标准")
                    {
                        if (item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "01").Value != (sfly?"2.1":"3.1"))
                        {
                            message.AppendLine($"    条款分类为“报价评分标准”的条款号“{item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "01").Value}”与应用文本中对应条款号“"+(sfly ? "2.1" : "3.1") + "”不一致");
                        }

                        if (pfbzInfo.ReviewFactor != "偏差率")
                        {
                            message.AppendLine($"    条款分类为“报价评分标准”的评审因素“{pfbzInfo.ReviewFactor}”与应用文本中对应评审因素“偏差率”不一致");
                        }

                        if (!item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "04").Value.StartsWith("基准价得分="+ (sfly ? "90" : "50") + "，投标报价比基准价每高"))
                        {
                            message.AppendLine($"    条款分类为“报价评分标准”的评审标准“{item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "04").Value}”与应用文本中对应评审标准不一致");
                        }
                    }
                    // Added after the category checks, so rows already reported above still count
                    // toward the 100 total.
                    totalFzsx += pfbzInfo.ScoreMaximum;
                }
            }

            // Exact decimal comparison: 99.99 or 100.01 is reported, while 100.00 equals 100m.
            if (totalFzsx != 100m)
            {
                // The braces are built by concatenation so the message shows the column code
                // literally, such as "{X06}", instead of treating it as an interpolation hole.
                message.AppendLine($"    所有分值上限{"{" + tableCode + "06}"}之和（{totalFzsx}）应为100");
            }

            if (isDy17)
            {
                // The three keys were all added for RP01, so these lookups always find an entry.
                // The required upper-bound sums 40 + 50 + 10 agree with the overall 100.
                if (_pbbfbh == "RP01")
                {
                    if (totalDic["技术评分标准"][0] < 24m)
                    {
                        message.AppendLine($"    条款分类为“技术评分标准”，对应所有分值下限的和（{totalDic["技术评分标准"][0]}）不低于24分");
                    }
                    if (totalDic["报价评分标准"][0] > 35m)
                    {
                        message.AppendLine($"    条款分类为“报价评分标准”，对应所有分值下限的和（{totalDic["报价评分标准"][0]}）不高于35分");
                    }
                    // The sums are compared exactly, so 39.5 fails just as 41 does.
                    if (totalDic["技术评分标准"][1] != 40)
                    {
                        message.AppendLine($"    条款分类为“技术评分标准”，对应所有分值上限的和（{totalDic["技术评分标准"][1]}）应等于40分");
                    }
                    if (totalDic["报价评分标准"][1] != 50)
                    {
                        message.AppendLine($"    条款分类为“报价评分标准”，对应所有分值上限的和（{totalDic["报价评分标准"][1]}）应等于50分");
                    }
                    if (totalDic["履约能力评分标准"][1] != 10)
                    {
                        message.AppendLine($"    条款分类为“履约能力评分标准”，对应所有分值上限的和（{totalDic["履约能力评分标准"][1]}）应等于10分");
                    }
                }
                // For RP02 with sfly, the upper bounds must split 90 + 10 = 100 between price and
                // performance. RP02 without sfly has only the technical category and is held only
                // to the overall 100 and the 50% rule.
                if (_pbbfbh == "RP02"&&sfly)
                {
                    if (totalDic["报价评分标准"][0] > 75m)
                    {
                        message.AppendLine($"    条款分类为“报价评分标准”，对应所有分值下限的和（{totalDic["报价评分标准"][0]}）不高于75分");
                    }
                    if (totalDic["报价评分标准"][1] != 90)
                    {
                        message.AppendLine($"    条款分类为“报价评分标准”，对应所有分值上限的和（{totalDic["报价评分标准"][1]}）应等于90分");
                    }
                    if (totalDic["履约能力评分标准"][1] != 10)
                    {
                        message.AppendLine($"    条款分类为“履约能力评分标准”，对应所有分值上限的和（{totalDic["履约能力评分标准"][1]}）应等于10分");
                    }
                }
            }

            return message.ToString();
        }

        /// <summary>
        /// Checks the review-procedure table against _PscxList. Rows are matched by 评审程序 name; each
        /// must have an equal 序号 and a 具体内容 that starts with the reference text. Afterwards each
        /// reference step must have been matched exactly once.
        /// </summary>
        public string CheckPscx(List<XElement> xElmentList, string tableCode)
        {
            StringBuilder message = new StringBuilder();
            EvaluationStandardInfo pfbzInfo = null;
            foreach (XElement xElement in xElmentList)
            {
                //序号	评审程序	具体内容
                //5	1.1	1.1	形式评审和响应性评审
                //数据行子目
                foreach (var item in xElement.Elements("数据行子目"))
                {
                    pfbzInfo = new EvaluationStandardInfo();
                    pfbzInfo.ItemCode = item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "01").Value;
                    pfbzInfo.ItemCategory = item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "02").Value;
                    pfbzInfo.ReviewFactor = item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "03").Value;

                    // CR and LF are removed from the row's name before comparing, so a cell
                    // wrapped as "总得分\n（总分100分）" still finds its entry; any other whitespace is
                    // kept and must match.
                    var pscxInfo = _PscxList.FirstOrDefault(c => c.ItemCategory == pfbzInfo.ItemCategory.Replace("\r", "").Replace("\n", ""));

                    if (pscxInfo == null)
                    {
                        message.AppendLine($"    在评审程序表中未找到评审程序为“{pfbzInfo.ItemCategory}”的评审程序");
                        // Returning here skips the missing/duplicate pass after the loop.
                        return message.ToString();
                    }

                    // A step found by name but given a different 序号 still counts as matched, so it
                    // is reported once as a mismatch and not as missing.
                    if (pfbzInfo.ItemCode != pscxInfo.ItemCode)
                        message.AppendLine($"    评审程序为“{pscxInfo.ItemCategory}”的序号“{pfbzInfo.ItemCode}”与应用文本中对应序号“{pscxInfo.ItemCode}”不一致");

                    // Prefix test: for example, the RP02 reference for 详细评审 is only its first
                    // clause, so any text after it is accepted.
                    if (!pfbzInfo.ReviewFactor.StartsWith(pscxInfo.ReviewFactor))
                        message.AppendLine($"    评审程序为“{pscxInfo.ItemCategory}”的具体内容“{pfbzInfo.ReviewFactor}”与应用文本中对应具体内容不一致");

                    // MatchCount lives on the shared reference entry and is never reset. A second
                    // call on the same instance starts from the first call's counts and reports
                    // steps matched in both calls as repeated.
                    pscxInfo.MatchCount++;
                }
            }
            // Runs after all rows: a step seen in no row is reported missing, and one seen in two
            // or more rows is reported as repeated.
            foreach (var item in _PscxList)
            {
                if (item.MatchCount == 0)
                {
                    message.AppendLine($"    缺失评审程序为“{item.ItemCategory}”的评审程序");
                }
                if (item.MatchCount > 1)
                {
                    message.AppendLine($"    评审程序为“{item.ItemCategory}”的评审程序重复");
                }
            }
            return message.ToString();
        }

        /// <summary>
        /// Checks the explanation table against _PssmList, or against _LyPssmList when sfly is
        /// true, matching rows by 条款号. Each row's 条款内容 must be equal and its 编列内容 must start with
        /// the reference text. Like CheckPscx, it counts matches per reference entry and afterwards
        /// reports entries matched zero or several times. It needs an instance from the isDy17
        /// branch.
        /// </summary>
        public string CheckPssm(List<XElement> xElmentList, string tableCode, bool sfly = false)
        {
            StringBuilder message = new StringBuilder();
            EvaluationStandardInfo pfbzInfo = null;
            foreach (XElement xElement in xElmentList)
            {
                //3	1	1.1	    以随附的形式评审和响应性评审一览表所述内容为准。
                //数据行子目
                foreach (var item in xElement.Elements("数据行子目"))
                {
                    pfbzInfo = new EvaluationStandardInfo();
                    pfbzInfo.ItemCode = item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "01").Value;
                    pfbzInfo.ItemCategory = item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "02").Value;
                    pfbzInfo.ReviewFactor = item.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "03").Value;
                    // Lookup by exact ItemCode, so "1" and "1.0" are different keys.
                    var pscxInfo = sfly ? _LyPssmList.FirstOrDefault(c => c.ItemCode == pfbzInfo.ItemCode) : _PssmList.FirstOrDefault(c => c.ItemCode == pfbzInfo.ItemCode);

                    if (pscxInfo == null)
                    {
                        message.AppendLine($"    在详细评审说明表中未找到条款条款号为“{pfbzInfo.ItemCode}”的评审说明");
                        return message.ToString();
                    }

                    // As in CheckPscx, a row whose content differs is still counted as a match for
                    // its code.
                    if (pfbzInfo.ItemCategory != pscxInfo.ItemCategory)
                        message.AppendLine($"    条款号为“{pscxInfo.ItemCode}”的条款内容“{pfbzInfo.ItemCategory}”与应用文本中对应条款内容“{pscxInfo.ItemCategory}”不一致");

                    // An empty reference text turns off the content check, as for RP02 entry 1
                    // (技术详细评审合格分值), so any 编列内容 is accepted there.
                    if (!string.IsNullOrEmpty(pscxInfo.ReviewFactor) && !pfbzInfo.ReviewFactor.StartsWith(pscxInfo.ReviewFactor))
                        message.AppendLine($"    条款号为“{pscxInfo.ItemCode}”的编列内容“{pfbzInfo.ReviewFactor}”与应用文本中对应评审说明不一致");

                    // Shared counter, never reset: checking the same list twice on one instance
                    // reports its entries as repeated.
                    pscxInfo.MatchCount++;
                }
            }


            // Must pick the same list as the lookup above; otherwise every entry of the other list
            // would be reported missing.
            List<EvaluationStandardInfo> list = sfly ? _LyPssmList : _PssmList;
            foreach (var item in list)
            {
                if (item.MatchCount == 0)
                {
                    message.AppendLine($"    缺失条款号为“{item.ItemCode}”的评审说明");
                }
                if (item.MatchCount > 1)
                {
                    message.AppendLine($"    评审说明条款号为“{item.ItemCode}”的评审说明重复");
                }
            }

            return message.ToString();
        }

        /// <summary>
        /// Reference table for the three exact early versions. It has 40 entries in four groups
        /// (1.x 形式评审, 2.x 资格评审, 3.x 响应性评审, 4.x 其他事项), with the group name in ItemCategory and no
        /// EvaluationMethod, so rows need no column 05 to pass that comparison.
        /// </summary>
        private void InitCbps()
        {
            _CbpsList = new List<EvaluationStandardInfo>();
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "形式评审", ItemCode = "1.1", ReviewFactor = "营业执照", ReviewStandard = "投标人名称与营业执照、资质证书不一致，或前述证照无效；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "形式评审", ItemCode = "1.2", ReviewFactor = "投标文件签字盖章", ReviewStandard = "投标文件未经投标人盖章和法定代表人签字或盖章。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "形式评审", ItemCode = "1.3", ReviewFactor = "联合体投标人", ReviewStandard = "投标联合体没有提交共同投标协议。本项指共同投标协议未按招标文件规定的格式签署、提交，或未明确联合体牵头人和各方拟承担的工作和责任。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "形式评审", ItemCode = "1.4", ReviewFactor = "投标备选方案", ReviewStandard = "同一投标人提交两个以上不同的投标文件或投标报价，但招标文件要求提交备选方案的除外。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.1", ReviewFactor = "投标人资格条件", ReviewStandard = "投标人不符合国家或招标文件规定的资格条件。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.2", ReviewFactor = "营业执照", ReviewStandard = "不符合招标文件“投标人须知”第3.5.1项规定，不具备有效的营业执照或事业单位法人证书。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.3", ReviewFactor = "资质条件、能力、信誉要求", ReviewStandard = "投标人资质条件不符合招标文件投标人须知前附表1.4.1的资质、财务、业绩、信誉、其他要求；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.4", ReviewFactor = "投标材料/设备制造商的资质要求（如有）", ReviewStandard = "不符合招标文件投标人须知前附表1.4.1的资质条件、能力、信誉要求；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.5", ReviewFactor = "投标材料/设备的业绩要求（如有）", ReviewStandard = "不符合招标文件投标人须知前附表1.4.1的资质条件、能力、信誉要求；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.6", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人为招标人不具有独立法人资格的附属机构（单位）；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.7", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与招标人存在利害关系且可能影响招标公正性；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.8", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与本招标项目的其他投标人为同一个单位负责人；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.9", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与本招标项目的其他投标人存在控股、管理关系；" });
            // The only entry in this table with the {0} placeholder; CheckCbps fills it with zblx
            // before comparing.
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.10", ReviewFactor = "禁止投标的情形", ReviewStandard = "与本招标项目其他投标人代理同一个制造商同一品牌同一型号的{0}投标；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.11", ReviewFactor = "禁止投标的情形", ReviewStandard = "为本招标项目提供过设计、编制技术规范和其他文件的咨询服务；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.12", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人为本招标项目的代建单位，招标代理机构，承担设计、造价咨询、监理业务的单位；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.13", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与本招标项目的代建单位、招标代理机构、设计单位、造价咨询机构、监理单位为同一法定代表人；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.14", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与本招标项目的代建单位、招标代理机构、造价咨询机构、监理单位存在管理关系、相互控股或参股关系；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.15", ReviewFactor = "禁止投标的情形", ReviewStandard = "与本工程项目的监理单位存在隶属关系或者其他利害关系；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.16", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人被依法暂停或取消投标资格；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.17", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人被责令停业，暂扣或者吊销执照；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.18", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人进入清算程序，或被宣告破产，或其他丧失履约能力的情形；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.19", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人在近三年内发生重大或特别重大质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.20", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人被市场监督机关在国家企业信用信息公示系统中列入严重违法失信企业名单；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.21", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人或其法定代表人被最高人民法院在“信用中国”网站列入失信被执行人名单；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.22", ReviewFactor = "禁止投标的情形", ReviewStandard = "在近三年内投标人或其法定代表人有行贿犯罪行为；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "资格评审", ItemCode = "2.23", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人为违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标的投标人。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "响应性评审", ItemCode = "3.1", ReviewFactor = "投标报价", ReviewStandard = "投标报价不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "响应性评审", ItemCode = "3.2", ReviewFactor = "投标内容", ReviewStandard = "投标内容不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "响应性评审", ItemCode = "3.3", ReviewFactor = "交货期", ReviewStandard = "交货期不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "响应性评审", ItemCode = "3.4", ReviewFactor = "交货地点", ReviewStandard = "交货地点不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "响应性评审", ItemCode = "3.5", ReviewFactor = "质量", ReviewStandard = "质量不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "响应性评审", ItemCode = "3.6", ReviewFactor = "投标有效期", ReviewStandard = "投标有效期不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "响应性评审", ItemCode = "3.7", ReviewFactor = "投标保证金", ReviewStandard = "未按招标文件要求提交投标保证金；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "响应性评审", ItemCode = "3.8", ReviewFactor = "权利义务", ReviewStandard = "与招标文件中实质性要求和条件不符；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "响应性评审", ItemCode = "3.9", ReviewFactor = "材料/设备及相关服务", ReviewStandard = "不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "响应性评审", ItemCode = "3.10", ReviewFactor = "技术支持资料", ReviewStandard = "不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "其他事项", ItemCode = "4.1", ReviewFactor = "澄清和说明", ReviewStandard = "投标人不按评标委员会要求澄清、说明或补正；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "其他事项", ItemCode = "4.2", ReviewFactor = "违法行为", ReviewStandard = "投标人在本标段中有串通投标、弄虚作假、行贿等违法行为。" });
            // The empty text pairs with the 其他否决投标情形 rule in CheckCbps, which never compares this
            // entry's standard.
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "其他事项", ItemCode = "4.3", ReviewFactor = "其他否决投标情形", ReviewStandard = "" });
        }
        /// <summary>
        /// Same 40 codes as InitCbps, but every entry has ItemCategory 初步评审 and the group name
        /// moves to EvaluationMethod, with 响应性评审 on the 4.x entries. Entry 1.1's factor here is
        /// 投标人名称 rather than 营业执照.
        /// </summary>
        private void InitCbpsFor13(string dataVersion)
        {
            // Chooses between two texts for 3.7 only. When FileVersionDb against R_Ver1_5_2021
            // returns zero or more, the text carries the electronic-guarantee note; every other
            // entry is the same in both cases.
            bool flag = CheckHelper.FileVersionDb(dataVersion, "R_Ver1_5_2021") >= 0;
            _CbpsList = new List<EvaluationStandardInfo>();
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "形式性评审", ItemCode = "1.1", ReviewFactor = "投标人名称", ReviewStandard = "投标人名称与营业执照、资质证书不一致，或前述证照无效；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "形式性评审", ItemCode = "1.2", ReviewFactor = "投标文件签字盖章", ReviewStandard = "投标文件未经投标人盖章和法定代表人签字或盖章。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "形式性评审", ItemCode = "1.3", ReviewFactor = "联合体投标人", ReviewStandard = "投标联合体没有提交共同投标协议。本项指共同投标协议未按招标文件规定的格式签署、提交，或未明确联合体牵头人和各方拟承担的工作和责任。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "形式性评审", ItemCode = "1.4", ReviewFactor = "投标备选方案", ReviewStandard = "同一投标人提交两个以上不同的投标文件或投标报价，但招标文件要求提交备选方案的除外。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.1", ReviewFactor = "投标人资格条件", ReviewStandard = "投标人不符合国家或招标文件规定的资格条件。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.2", ReviewFactor = "营业执照", ReviewStandard = "不符合招标文件“投标人须知”第3.5.1项规定，不具备有效的营业执照或事业单位法人证书。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.3", ReviewFactor = "资质条件、能力、信誉要求", ReviewStandard = "投标人资质条件不符合招标文件投标人须知前附表1.4.1的资质、财务、业绩、信誉、其他要求；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.4", ReviewFactor = "投标材料/设备制造商的资质要求（如有）", ReviewStandard = "不符合招标文件投标人须知前附表1.4.1的资质条件、能力、信誉要求；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.5", ReviewFactor = "投标材料/设备的业绩要求（如有）", ReviewStandard = "不符合招标文件投标人须知前附表1.4.1的资质条件、能力、信誉要求；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.6", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人为招标人不具有独立法人资格的附属机构（单位）；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.7", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与招标人存在利害关系且可能影响招标公正性；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.8", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与本招标项目的其他投标人为同一个单位负责人；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.9", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与本招标项目的其他投标人存在控股、管理关系；" });
            // The {0} placeholder for zblx, in the same position as in InitCbps.
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.10", ReviewFactor = "禁止投标的情形", ReviewStandard = "与本招标项目其他投标人代理同一个制造商同一品牌同一型号的{0}投标；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.11", ReviewFactor = "禁止投标的情形", ReviewStandard = "为本招标项目提供过设计、编制技术规范和其他文件的咨询服务；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.12", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人为本招标项目的代建单位，招标代理机构，承担设计、造价咨询、监理业务的单位；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.13", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与本招标项目的代建单位、招标代理机构、设计单位、造价咨询机构、监理单位为同一法定代表人；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.14", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与本招标项目的代建单位、招标代理机构、造价咨询机构、监理单位存在管理关系、相互控股或参股关系；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.15", ReviewFactor = "禁止投标的情形", ReviewStandard = "与本工程项目的监理单位存在隶属关系或者其他利害关系；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.16", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人被依法暂停或取消投标资格；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.17", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人被责令停业，暂扣或者吊销执照；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.18", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人进入清算程序，或被宣告破产，或其他丧失履约能力的情形；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.19", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人在近三年内发生重大或特别重大质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.20", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人被市场监督机关在国家企业信用信息公示系统中列入严重违法失信企业名单；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.21", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人或其法定代表人被最高人民法院在“信用中国”网站列入失信被执行人名单；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.22", ReviewFactor = "禁止投标的情形", ReviewStandard = "在近三年内投标人或其法定代表人有行贿犯罪行为；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.23", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人为违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标的投标人。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.1", ReviewFactor = "投标报价", ReviewStandard = "投标报价不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.2", ReviewFactor = "投标内容", ReviewStandard = "投标内容不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.3", ReviewFactor = "交货期", ReviewStandard = "交货期不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.4", ReviewFactor = "交货地点", ReviewStandard = "交货地点不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.5", ReviewFactor = "质量", ReviewStandard = "质量不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.6", ReviewFactor = "投标有效期", ReviewStandard = "投标有效期不满足招标文件规定；" });
            if (flag)
                _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.7", ReviewFactor = "投标保证金", ReviewStandard = "未按招标文件要求提交投标保证金（投标保函采用电子验证，以开标当天银行查询结果为准）；" });
            else
                _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.7", ReviewFactor = "投标保证金", ReviewStandard = "未按招标文件要求提交投标保证金；" });

            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.8", ReviewFactor = "权利义务", ReviewStandard = "与招标文件中实质性要求和条件不符；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.9", ReviewFactor = "材料/设备及相关服务", ReviewStandard = "不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.10", ReviewFactor = "技术支持资料", ReviewStandard = "不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "4.1", ReviewFactor = "澄清和说明", ReviewStandard = "投标人不按评标委员会要求澄清、说明或补正；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "4.2", ReviewFactor = "违法行为", ReviewStandard = "投标人在本标段中有串通投标、弄虚作假、行贿等违法行为。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "4.3", ReviewFactor = "其他否决投标情形", ReviewStandard = "" });
        }
        /// <summary>
        /// Used when FileVersionDb against R_Ver1_6_2021 returns zero. It inserts 3.2 单价要求, so the
        /// later 3.x codes move up by one to 3.11, giving 41 entries. Both 投标有效期 (3.7) and 投标保证金
        /// (3.8) carry the electronic-guarantee note.
        /// </summary>
        private void InitCbpsFor16(string dataVersion)
        {
            _CbpsList = new List<EvaluationStandardInfo>();
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "形式性评审", ItemCode = "1.1", ReviewFactor = "投标人名称", ReviewStandard = "投标人名称与营业执照、资质证书不一致，或前述证照无效；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "形式性评审", ItemCode = "1.2", ReviewFactor = "投标文件签字盖章", ReviewStandard = "投标文件未经投标人盖章和法定代表人签字或盖章。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "形式性评审", ItemCode = "1.3", ReviewFactor = "联合体投标人", ReviewStandard = "投标联合体没有提交共同投标协议。本项指共同投标协议未按招标文件规定的格式签署、提交，或未明确联合体牵头人和各方拟承担的工作和责任。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "形式性评审", ItemCode = "1.4", ReviewFactor = "投标备选方案", ReviewStandard = "同一投标人提交两个以上不同的投标文件或投标报价，但招标文件要求提交备选方案的除外。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.1", ReviewFactor = "投标人资格条件", ReviewStandard = "投标人不符合国家或招标文件规定的资格条件。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.2", ReviewFactor = "营业执照", ReviewStandard = "不符合招标文件“投标人须知”第3.5.1项规定，不具备有效的营业执照或事业单位法人证书。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.3", ReviewFactor = "资质条件、能力、信誉要求", ReviewStandard = "投标人资质条件不符合招标文件投标人须知前附表1.4.1的资质、财务、业绩、信誉、其他要求；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.4", ReviewFactor = "投标材料/设备制造商的资质要求（如有）", ReviewStandard = "不符合招标文件投标人须知前附表1.4.1的资质条件、能力、信誉要求；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.5", ReviewFactor = "投标材料/设备的业绩要求（如有）", ReviewStandard = "不符合招标文件投标人须知前附表1.4.1的资质条件、能力、信誉要求；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.6", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人为招标人不具有独立法人资格的附属机构（单位）；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.7", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与招标人存在利害关系且可能影响招标公正性；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.8", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与本招标项目的其他投标人为同一个单位负责人；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.9", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与本招标项目的其他投标人存在控股、管理关系；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.10", ReviewFactor = "禁止投标的情形", ReviewStandard = "与本招标项目其他投标人代理同一个制造商同一品牌同一型号的{0}投标；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.11", ReviewFactor = "禁止投标的情形", ReviewStandard = "为本招标项目提供过设计、编制技术规范和其他文件的咨询服务；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.12", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人为本招标项目的代建单位，招标代理机构，承担设计、造价咨询、监理业务的单位；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.13", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与本招标项目的代建单位、招标代理机构、设计单位、造价咨询机构、监理单位为同一法定代表人；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.14", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与本招标项目的代建单位、招标代理机构、造价咨询机构、监理单位存在管理关系、相互控股或参股关系；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.15", ReviewFactor = "禁止投标的情形", ReviewStandard = "与本工程项目的监理单位存在隶属关系或者其他利害关系；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.16", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人被依法暂停或取消投标资格；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.17", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人被责令停业，暂扣或者吊销执照；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.18", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人进入清算程序，或被宣告破产，或其他丧失履约能力的情形；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.19", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人在近三年内发生重大或特别重大质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.20", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人被市场监督机关在国家企业信用信息公示系统中列入严重违法失信企业名单；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.21", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人或其法定代表人被最高人民法院在“信用中国”网站列入失信被执行人名单；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.22", ReviewFactor = "禁止投标的情形", ReviewStandard = "在近三年内投标人或其法定代表人有行贿犯罪行为；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.23", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人为违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标的投标人。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.1", ReviewFactor = "投标报价", ReviewStandard = "投标报价不满足招标文件规定；" });
            // This inserted entry moves 投标内容 from 3.2 to 3.3 compared with InitCbpsFor13. A row
            // numbered by the older table is therefore compared with the factor now under its
            // code.
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.2", ReviewFactor = "单价要求", ReviewStandard = "如采用集中采购招标项目，投标人在《分项报价表》中填报的相同材料、设备的分项报价的单价没有保持一致；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.3", ReviewFactor = "投标内容", ReviewStandard = "投标内容不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.4", ReviewFactor = "交货期", ReviewStandard = "交货期不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.5", ReviewFactor = "交货地点", ReviewStandard = "交货地点不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.6", ReviewFactor = "质量", ReviewStandard = "质量不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.7", ReviewFactor = "投标有效期", ReviewStandard = "投标有效期不满足招标文件规定（投标保函采用电子验证，以开标当天银行查询结果为准）；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.8", ReviewFactor = "投标保证金", ReviewStandard = "未按招标文件要求提交投标保证金（投标保函采用电子验证，以开标当天银行查询结果为准）；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.9", ReviewFactor = "权利义务", ReviewStandard = "与招标文件中实质性要求和条件不符；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.10", ReviewFactor = "材料/设备及相关服务", ReviewStandard = "不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.11", ReviewFactor = "技术支持资料", ReviewStandard = "不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "4.1", ReviewFactor = "澄清和说明", ReviewStandard = "投标人不按评标委员会要求澄清、说明或补正；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "4.2", ReviewFactor = "违法行为", ReviewStandard = "投标人在本标段中有串通投标、弄虚作假、行贿等违法行为。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "4.3", ReviewFactor = "其他否决投标情形", ReviewStandard = "" });
        }
        /// <summary>
        /// Table for the isDy17 branch, with 42 entries. The 2.x group runs to 2.25 with new 2.6
        /// and 2.11 entries, and the 3.x group runs to 3.13 and takes in the former 4.x entries. No
        /// 4.x code exists here, so a 4.x row ends CheckCbps with a not-found line.
        /// </summary>
        private void InitCbpsFor17(string dataVersion)
        {
            _CbpsList = new List<EvaluationStandardInfo>();
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "形式性评审", ItemCode = "1.1", ReviewFactor = "投标人名称", ReviewStandard = "投标人名称与营业执照、资质证书不一致，或前述证照无效；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "形式性评审", ItemCode = "1.2", ReviewFactor = "投标文件签字盖章", ReviewStandard = "投标文件未经投标人盖章和法定代表人签字或盖章。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "形式性评审", ItemCode = "1.3", ReviewFactor = "联合体投标人", ReviewStandard = "投标联合体没有提交共同投标协议。本项指共同投标协议未按招标文件规定的格式签署、提交，或未明确联合体牵头人和各方拟承担的工作和责任。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "形式性评审", ItemCode = "1.4", ReviewFactor = "投标备选方案", ReviewStandard = "同一投标人提交两个以上不同的投标文件或投标报价，但招标文件要求提交备选方案的除外。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.1", ReviewFactor = "投标人资格条件", ReviewStandard = "投标人不符合国家或招标文件规定的资格条件。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.2", ReviewFactor = "营业执照", ReviewStandard = "不符合招标文件“投标人须知”第3.5.1项规定，不具备有效的营业执照或事业单位法人证书。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.3", ReviewFactor = "资质条件、能力、信誉要求", ReviewStandard = "投标人资质条件不符合招标文件投标人须知前附表1.4.1的资质、财务、业绩、信誉、其他要求；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.4", ReviewFactor = "投标材料/设备制造商的资质要求（如有）", ReviewStandard = "不符合招标文件投标人须知前附表1.4.1的资质条件、能力、信誉要求；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.5", ReviewFactor = "投标材料/设备的业绩要求（如有）", ReviewStandard = "不符合招标文件投标人须知前附表1.4.1的资质条件、能力、信誉要求；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.6", ReviewFactor = "禁止投标的情形", ReviewStandard = "不具有独立法人资格的机构（单位）；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.7", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人为招标人不具有独立法人资格的附属机构（单位）；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.8", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与招标人存在利害关系且可能影响招标公正性；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.9", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与本招标项目的其他投标人为同一个单位负责人；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.10", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与本招标项目的其他投标人存在控股、管理关系；" });
            // Short text because, under isDy17, CheckCbps only requires a 2.11 row's standard to
            // contain it.
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.11", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人为代理商" });
            // In this table the placeholder is at 2.12; CheckCbps formats it with zblx and then
            // applies a containment test.
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.12", ReviewFactor = "禁止投标的情形", ReviewStandard = "与本招标项目其他投标人代理同一个制造商同一品牌同一型号的{0}投标；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.13", ReviewFactor = "禁止投标的情形", ReviewStandard = "为本招标项目提供过设计、编制技术规范和其他文件的咨询服务；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.14", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人为本招标项目的代建单位，招标代理机构，承担设计、造价咨询、监理业务的单位；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.15", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与本招标项目的代建单位、招标代理机构、设计单位、造价咨询机构、监理单位为同一法定代表人；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.16", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人与本招标项目的代建单位、招标代理机构、造价咨询机构、监理单位存在管理关系、相互控股或参股关系；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.17", ReviewFactor = "禁止投标的情形", ReviewStandard = "与本工程项目的监理单位存在隶属关系或者其他利害关系；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.18", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人被依法暂停或取消投标资格；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.19", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人被责令停业，暂扣或者吊销执照；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.20", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人进入清算程序，或被宣告破产，或其他丧失履约能力的情形；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.21", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人在近三年内发生重大产品质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.22", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人被市场监督机关在国家企业信用信息公示系统中列入严重违法失信企业名单；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.23", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人或其法定代表人被最高人民法院在“信用中国”网站列入失信被执行人名单；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.24", ReviewFactor = "禁止投标的情形", ReviewStandard = "在近三年内投标人或其法定代表人有行贿犯罪行为；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "资格性评审", ItemCode = "2.25", ReviewFactor = "禁止投标的情形", ReviewStandard = "投标人为违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标的投标人。" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.1", ReviewFactor = "投标报价", ReviewStandard = "投标报价高于招标文件设定的最高投标限价或低于投标人成本；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.2", ReviewFactor = "供货量", ReviewStandard = "改变招标文件要求供货的数量；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.3", ReviewFactor = "单价要求", ReviewStandard = "投标人在《分项报价表》中填报的相同材料、设备的分项报价的单价没有保持一致（本条适用于集中采购招标项目）；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.4", ReviewFactor = "投标内容", ReviewStandard = "材料、设备技术规格及支持资料不满足招标文件规定（相应的技术规格在招标文件中以星号条款明确）；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.5", ReviewFactor = "交货期", ReviewStandard = "交货期不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.6", ReviewFactor = "交货地点", ReviewStandard = "交货地点不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.7", ReviewFactor = "质量", ReviewStandard = "质量不满足招标文件规定；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.8", ReviewFactor = "投标有效期", ReviewStandard = "投标有效期不满足招标文件规定（投标保函采用电子验证，以开标当天银行查询结果为准）；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.9", ReviewFactor = "投标保证金", ReviewStandard = "未按招标文件要求提交投标保证金（投标保函采用电子验证，以开标当天银行查询结果为准）；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.10", ReviewFactor = "权利义务", ReviewStandard = "不满足招标文件中其他实质性要求和条件（在投标人须知前附表中明确）；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.11", ReviewFactor = "澄清和说明", ReviewStandard = "投标人不按评标委员会要求澄清、说明或补正；" });
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.12", ReviewFactor = "违法行为", ReviewStandard = "投标人在本标段中有串通投标、弄虚作假、行贿等违法行为。" });
            // Empty text, skipped by CheckCbps through its 其他否决投标情形 factor, as in the other
            // tables.
            _CbpsList.Add(new EvaluationStandardInfo { ItemCategory = "初步评审", EvaluationMethod = "响应性评审", ItemCode = "3.13", ReviewFactor = "其他否决投标情形", ReviewStandard = "" });
        }

        /// <summary>
        /// Three procedure steps numbered 1 to 3, matched by name in CheckPscx. RP02 differs only
        /// in the 详细评审 and 总得分 texts; any other _pbbfbh gets the texts that list all three scoring
        /// parts.
        /// </summary>
        private void InitPscx()
        {
            _PscxList = new List<EvaluationStandardInfo>();
            if (_pbbfbh == "RP02")
            {
                // These texts are prefixes: a row's 具体内容 passes if it begins with them, and
                // anything after that is accepted.
                _PscxList.Add(new EvaluationStandardInfo { ItemCategory = "否决评审", ItemCode = "1", ReviewFactor = "形式评审、资格评审、响应性评审（投标人因响应性条款拟被否决,依据本章2.1.1要求,应进行投标人澄清）" });
                _PscxList.Add(new EvaluationStandardInfo { ItemCategory = "详细评审", ItemCode = "2", ReviewFactor = "1、先对通过否决评审的投标人进行技术评审" });
                _PscxList.Add(new EvaluationStandardInfo { ItemCategory = "总得分（总分100分）", ItemCode = "3", ReviewFactor = "履约能力部分+报价部分" });

            }
            else
            {
                _PscxList.Add(new EvaluationStandardInfo { ItemCategory = "否决评审", ItemCode = "1", ReviewFactor = "形式评审、资格评审、响应性评审（投标人因响应性条款拟被否决,依据本章2.1.1要求,应进行投标人澄清）" });
                _PscxList.Add(new EvaluationStandardInfo { ItemCategory = "详细评审", ItemCode = "2", ReviewFactor = "对通过否决评审的投标人进行技术部分评审、履约能力部分评审、报价部分评审" });
                _PscxList.Add(new EvaluationStandardInfo { ItemCategory = "总得分（总分100分）", ItemCode = "3", ReviewFactor = "技术部分+履约能力部分+报价部分" });
            }

        }
        /// <summary>
        /// Reference explanation rows for CheckPssm when sfly is false: two for RP02 and three
        /// otherwise, with ItemCode "1" to "3".
        /// </summary>
        private void InitPssm()
        {
            _PssmList = new List<EvaluationStandardInfo>();
            if (_pbbfbh == "RP02")
            {
                // The empty ReviewFactor makes CheckPssm check only this row's 条款内容.
                _PssmList.Add(new EvaluationStandardInfo { ItemCategory = "技术详细评审合格分值", ItemCode = "1", ReviewFactor = "" });
                _PssmList.Add(new EvaluationStandardInfo { ItemCategory = "评审规则", ItemCode = "2", ReviewFactor = "评审采用打分制" });
            }
            else
            {

                // Prefix only: the 技术部分 line must begin with this text, including the 24-point
                // lower-bound wording that CheckXxps enforces numerically for RP01.
                _PssmList.Add(new EvaluationStandardInfo { ItemCategory = "分值构成(总分100分)", ItemCode = "1", ReviewFactor = "技术部分：40分（1、所设得分“分值下限”合计不低于24分" });
                _PssmList.Add(new EvaluationStandardInfo { ItemCategory = "评标基准价计算方法", ItemCode = "2", ReviewFactor = "进入报价评审的投标报价计算算术平均值为S" });
                _PssmList.Add(new EvaluationStandardInfo { ItemCategory = "投标报价的偏差率计算公式", ItemCode = "3", ReviewFactor = "（投标报价-基准价）/基准价" });
            }
        }
        /// <summary>
        /// Reference explanation rows for CheckPssm when sfly is true, built on the isDy17 branch
        /// whatever _pbbfbh is. Entries 2 and 3 repeat the non-RP02 _PssmList texts, and entry 1
        /// expects the 10-point 履约能力 wording, which matches the limit CheckXxps applies.
        /// </summary>
        private void InitLyPssm()
        {
            _LyPssmList = new List<EvaluationStandardInfo>();
            _LyPssmList.Add(new EvaluationStandardInfo { ItemCategory = "分值构成(总分100分)", ItemCode = "1", ReviewFactor = "履约能力部分：10分" });
            _LyPssmList.Add(new EvaluationStandardInfo { ItemCategory = "评标基准价计算方法", ItemCode = "2", ReviewFactor = "进入报价评审的投标报价计算算术平均值为S" });
            _LyPssmList.Add(new EvaluationStandardInfo { ItemCategory = "投标报价的偏差率计算公式", ItemCode = "3", ReviewFactor = "（投标报价-基准价）/基准价" });
        }
        
    }
}
