/*
 * Checks a bid file's evaluation-standard tables against fixed standard tables built in memory,
 * one public check per table, each returning the text of every mismatch it finds. The constructor
 * fills six lists from a project category and a data version. Each Check method then walks the
 * rows of the XElement list it is given and reads each row's columns by their 数据列代码 attribute. It
 * looks the row up in the matching list and appends a line for every field that differs. The score
 * checks also add up lower and upper limits across rows and hold the totals to fixed sums; two of
 * them also compare per-factor sums with the standard limits. Version tests go through
 * CheckHelper.FileVersionDb, and a non-negative result is read as at or past the named version. An
 * empty string comes back both when nothing differs and when a check is skipped for the version.
 */
using Selrivik.EbidFile.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Selrivik.EbidFile.Dict
{
    /// <summary>
    /// 设计评分标准辅助类
    /// </summary>
    public class BidEvaluationChecker
    {
        /// <summary>
        /// Standard rows for the technical veto table, looked up by ClauseNo in CheckTechnicalVeto;
        /// written by InitJsbFjtb during construction and not changed afterwards.
        /// </summary>
        private List<EvaluationItemInfo> _JsbFjtbList = null;//技术标初步评审附件表评审标准
        /// <summary>
        /// Standard factor limits for the at-most-five-bidders table, looked up by ReviewFactor;
        /// the list stays empty for 其他工程 and for any category other than 建筑工程 and 市政公用工程.
        /// </summary>
        private List<LimitBandInfo> _JsbPfxzXyList = null;//技术标评审评分细则字典-详细评审（有效投标人小于等于5家）
        /// <summary>
        /// Standard factor limits for the more-than-five-bidders table; besides the per-row lookup,
        /// its entries are the targets that per-factor sub-item sums must equal.
        /// </summary>
        private List<LimitBandInfo> _JsbPfxzDyList = null;//技术标评审评分细则字典-详细评审（有效投标人大于5家）
        /// <summary>
        /// Standard rows for the business veto table, looked up by ClauseNo; only CheckBusinessVeto
        /// reads it, and only for versions before B_Ver1_10_2020.
        /// </summary>
        private List<EvaluationItemInfo> _SwbFjtbList = null;//商务标初步评审附件表评审标准
        /// <summary>
        /// Standard business score factors, looked up by ReviewFactor; which entries exist depends
        /// on category and version, so it can be empty, for example for 其他工程 before B_Ver1_9_2020.
        /// </summary>
        private List<LimitBandInfo> _SwbPfxzList = null;//商务标评分细则字典
        /// <summary>
        /// Holds a single 信用分 entry, built without regard to category or version.
        /// </summary>
        private List<LimitBandInfo> _XybPfxzList = null;//信用评价评分细则字典
        /// <summary>
        /// Category given to the constructor; the Check methods test it against the literal 其他工程 by
        /// exact string equality to pick their branches.
        /// </summary>
        private string _gclb = "";//工程类别

        /// <summary>
        /// 说明：构造函数初始化所有评审评分标准
        /// </summary>
        public BidEvaluationChecker(string gclb, string dataVersion)
        {
            // Each Init call creates its list afresh from the arguments given here, and none reads
            // another's list, so their order does not matter; gclb is passed directly because
            // _gclb is set only at the end.
            InitJsbFjtb(dataVersion);
            InitJsbPfxzXy(gclb, dataVersion);
            InitJsbPfxzDy(gclb, dataVersion);
            InitSwbFjtb(dataVersion);
            InitSwbPfxz(gclb, dataVersion);
            // The credit table is the same for every category and version, so this call takes no
            // arguments.
            InitXybPfxz();
            // Set after the lists are built; only the Check methods read it.
            _gclb = gclb;
        }

        #region 检查技术标初步评审附件表
        /// <summary>
        /// Compares each row of the technical veto table with the standard row that has the same
        /// ClauseNo: category, factor, remark and review method must match exactly. A ClauseNo
        /// missing from the standard stops the check at once and returns the messages gathered so
        /// far plus one line naming it. Standard rows absent from the file are not reported, and
        /// duplicate rows are each compared with the same entry.
        /// </summary>
        public string CheckTechnicalVeto(List<XElement> xElmentList)
        {
            // Collects one line per mismatch; AppendLine ends each line with a newline, so an
            // empty result means every compared field matched.
            StringBuilder ecMsg = new StringBuilder();
            EvaluationItemInfo pfbzInfo = null;
            EvaluationItemInfo pfbzB = null;
            // Each list element is a table whose 数据行子目 children are the rows; tables are processed
            // in list order and their rows are treated alike.
            foreach (var ele in xElmentList)
            {
                foreach (XElement xElement in ele.Elements("数据行子目"))
                {
                    // A new object per row, so a value from the previous row cannot carry over
                    // into this one.
                    pfbzInfo = new EvaluationItemInfo();
                    // First throws InvalidOperationException when no column carries this code, and
                    // .Value fails on a column that lacks the 数据列代码 attribute, so a malformed row
                    // ends the check with an exception rather than a message.
                    pfbzInfo.ClauseNo = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000101").Value;
                    pfbzInfo.ClauseCategory = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000102").Value;
                    pfbzInfo.ReviewFactor = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000103").Value;
                    pfbzInfo.ReviewFactorRemark = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000104").Value;
                    // The review method column is optional: when it is absent, ReviewMethod
                    // becomes null. The older standard rows never assign ReviewMethod, so for
                    // those versions the file value is compared with the property's unassigned
                    // value.
                    pfbzInfo.ReviewMethod = xElement.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "BP01000106") == null ? null : xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000106").Value;

                    // Lookup by ClauseNo only; values such as 1（1） use full-width parentheses and
                    // must match character for character.
                    pfbzB = _JsbFjtbList.FirstOrDefault(c => c.ClauseNo == pfbzInfo.ClauseNo);
                    if (pfbzB == null)
                    {
                        // The four leading spaces are part of the returned text, as in most
                        // messages of this class.
                        ecMsg.AppendLine(string.Format("    在技术标否决投标评审表中未找到条款号为“{0}”的评审标准", pfbzInfo.ClauseNo));
                        // Returning here skips every later row, so only the first unknown ClauseNo
                        // is reported.
                        return ecMsg.ToString();
                    }

                    // The != tests below are ordinal string comparisons, so a difference in
                    // whitespace or in half-width versus full-width punctuation counts as a
                    // mismatch.
                    if (pfbzInfo.ClauseCategory != pfbzB.ClauseCategory)
                        ecMsg.AppendLine(string.Format("    条款号为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ClauseCategory, pfbzB.ClauseCategory));

                    if (pfbzInfo.ReviewFactor != pfbzB.ReviewFactor)
                        ecMsg.AppendLine(string.Format("    条款号为“{0}”的评审标准的评审因素“{1}”与应用文本中对应评审标准的评审因素“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ReviewFactor, pfbzB.ReviewFactor));

                    if (pfbzInfo.ReviewFactorRemark != pfbzB.ReviewFactorRemark)
                        ecMsg.AppendLine(string.Format("    条款号为“{0}”的评审标准“{1}”与应用文本中对应评审标准“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ReviewFactorRemark, pfbzB.ReviewFactorRemark));

                    // Two nulls compare equal here, so a file without the column matches a
                    // standard row whose ReviewMethod is null.
                    if (pfbzInfo.ReviewMethod != pfbzB.ReviewMethod)
                        ecMsg.AppendLine(string.Format("    条款号为“{0}”的评审标准的评审方法“{1}”与应用文本中对应评审标准的评审方法“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ReviewMethod, pfbzB.ReviewMethod));
                }
            }
            // Reached only when every ClauseNo was found; the text still lists every field
            // mismatch from all rows.
            return ecMsg.ToString();
        }
        #endregion


        #region 检查技术标评审评分细则字典-详细评审（有效投标人小于等于5家）
        /// <summary>
        /// Checks the technical score table used when there are at most five valid bidders. Every
        /// row's lower and upper factor limits are summed, and from B_Ver1_10_2020 on the sums must
        /// be 40 and 80. Row-by-row comparison with _JsbPfxzXyList runs before B_Ver1_10_2020, and
        /// from B_Ver1_12_2020 on for categories other than 其他工程; between those two versions only
        /// the sums are checked.
        /// </summary>
        public string CheckTechnicalSmallBidderScore(List<XElement> xElmentList, string dataVersion)
        {
            // For 其他工程 before B_Ver1_10_2020 nothing is read and an empty string comes back, the
            // same result as a file without mismatches.
            if (_gclb == "其他工程" && !(CheckHelper.FileVersionDb(dataVersion, "B_Ver1_10_2020") >= 0))
                return "";

            StringBuilder ecMsg = new StringBuilder();
            LimitBandInfo pfbzInfo = null;
            LimitBandInfo pfbzB = null;
            // Running totals of BP01000504 and BP01000505 over all rows of all tables, whether or
            // not a row is compared with the standard.
            decimal psysfzxx = 0;
            decimal psysfzsx = 0;
            // Computed from the dataVersion argument, so the branches follow this value while
            // _JsbPfxzXyList reflects the version given to the constructor; the two are used as
            // given.
            bool isVer0_10 = CheckHelper.FileVersionDb(dataVersion, "B_Ver1_10_2020") >= 0;
            bool isVer0_12 = CheckHelper.FileVersionDb(dataVersion, "B_Ver1_12_2020") >= 0;
            foreach (var ele in xElmentList)
            {
                foreach (XElement xElement in ele.Elements("数据行子目"))
                {
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000502").Value;
                    pfbzInfo.ReviewFactor = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000503").Value;
                    // decimal.Parse throws on an empty or non-numeric cell and ends the check with
                    // an exception; it parses with the current culture.
                    pfbzInfo.ReviewFactorScoreMin = decimal.Parse(xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000504").Value);
                    pfbzInfo.ReviewFactorScoreMax = decimal.Parse(xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000505").Value);
                    // The totals include rows that are never compared, such as every row of 其他工程
                    // from B_Ver1_10_2020 on, so those files are still checked through the sums.
                    psysfzxx += pfbzInfo.ReviewFactorScoreMin;
                    psysfzsx += pfbzInfo.ReviewFactorScoreMax;

                    //市政公用工程及建筑工程11详细评审版
                    if (!isVer0_10 || (isVer0_12 && _gclb != "其他工程"))
                    {
                        // Factors are matched by ReviewFactor alone, so the order of rows in the
                        // file does not matter. If a name appears twice, both rows are compared
                        // against the same standard entry.
                        pfbzB = _JsbPfxzXyList.FirstOrDefault(c => c.ReviewFactor == pfbzInfo.ReviewFactor);
                        // An unknown factor name ends the check here, before the sums are tested,
                        // so the result holds only earlier mismatches and this line.
                        if (pfbzB == null)
                        {
                            ecMsg.AppendLine(string.Format("    在技术标评分细则（有效投标人小于等于5家）表中未找到评审因素为“{0}”的评审标准", pfbzInfo.ReviewFactor));
                            return ecMsg.ToString();
                        }
                        // Each compared row must repeat its factor's category and both limits;
                        // decimal equality ignores trailing zeros, so a cell of 5.0 equals a limit
                        // of 5.
                        if (pfbzInfo.ClauseCategory != pfbzB.ClauseCategory)
                            ecMsg.AppendLine(string.Format("    评审因素为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ClauseCategory, pfbzB.ClauseCategory));

                        if (pfbzInfo.ReviewFactorScoreMin != pfbzB.ReviewFactorScoreMin)
                            ecMsg.AppendLine(string.Format("    评审因素为“{0}”的评审标准的评审因素分值下限“{1}”与应用文本中对应评审标准的评审因素分值下限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMin, pfbzB.ReviewFactorScoreMin));

                        if (pfbzInfo.ReviewFactorScoreMax != pfbzB.ReviewFactorScoreMax)
                            ecMsg.AppendLine(string.Format("    评审因素为“{0}”的评审标准的评审因素分值上限“{1}”与应用文本中对应评审标准的评审因素分值上限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMax, pfbzB.ReviewFactorScoreMax));
                    }
                }
            }

            // Worked totals: the 建筑工程 standard from B_Ver1_12_2020 has lower limits 5+13+8+4+4+5+1
            // = 40 and upper limits 10+26+16+8+8+10+2 = 80, so a file that copies it passes both
            // tests. Before B_Ver1_10_2020 no total is enforced here.
            if (isVer0_10)
            {
                if (psysfzxx != 40)
                {
                    // Appended even when row mismatches were already reported, so a single file
                    // can receive several lines.
                    ecMsg.AppendLine("所有评审因素分值下限{BP01000504}之和（" + psysfzxx + "）应为40");
                }
                if (psysfzsx != 80)
                {
                    ecMsg.AppendLine("所有评审因素分值上限{BP01000505}之和（" + psysfzsx + "）应为80");
                }
            }

            // Row mismatches come first in the returned text, followed by any total messages.
            return ecMsg.ToString();
        }
        #endregion

        #region 检查技术标评审评分细则字典-详细评审（有效投标人大于5家）
        /// <summary>
        /// Checks the technical score table for more than five valid bidders, in which each row is
        /// a sub-item of a factor. Rows are looked up in _JsbPfxzDyList for categories other than
        /// 其他工程, before B_Ver1_10_2020 and from B_Ver1_12_2020 on. The sub-item limits in
        /// BP01000207 and BP01000208 are summed overall and per factor. The overall sums are held
        /// to fixed totals, and where rows are compared each standard factor's limits must equal
        /// its sub-item sums.
        /// </summary>
        public string CheckTechnicalLargeBidderScore(List<XElement> xElmentList, string dataVersion)
        {
            StringBuilder ecMsg = new StringBuilder();
            LimitBandInfo pfbzInfo = null;
            LimitBandInfo pfbzB = null;
            decimal psysfzxx = 0;
            decimal psysfzsx = 0;
            // Per-row sub-item limits, overwritten on each row; the totals and dic accumulate
            // them.
            decimal xfxfzxx = 0;
            decimal xfxfzsx = 0;

            // Maps a factor name to a two-element list: index 0 is the sum of its sub-item lower
            // limits, index 1 the sum of its upper limits.
            Dictionary<string, List<decimal>> dic = new Dictionary<string, List<decimal>>();
            bool isVer0_10 = CheckHelper.FileVersionDb(dataVersion, "B_Ver1_10_2020") >= 0;
            bool isVer0_12 = CheckHelper.FileVersionDb(dataVersion, "B_Ver1_12_2020") >= 0;

            foreach (var ele in xElmentList)
            {
                foreach (XElement xElement in ele.Elements("数据行子目"))
                {
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000202").Value;
                    pfbzInfo.ReviewFactor = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000203").Value;
                    pfbzInfo.ReviewFactorScoreMin = decimal.Parse(xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000204").Value);
                    pfbzInfo.ReviewFactorScoreMax = decimal.Parse(xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000205").Value);

                    //市政公用工程及建筑工程11详细评审版
                    if ((!isVer0_10 || isVer0_12) && _gclb != "其他工程")
                    {
                        // Lookup by ReviewFactor; all rows of one factor match the same standard
                        // entry, and each must repeat that factor's limits in BP01000204 and
                        // BP01000205.
                        pfbzB = _JsbPfxzDyList.FirstOrDefault(c => c.ReviewFactor == pfbzInfo.ReviewFactor);
                        if (pfbzB == null)
                        {
                            ecMsg.AppendLine(string.Format("    在技术标评分细则（有效投标人大于5家）表中未找到评审因素为“{0}”的评审标准", pfbzInfo.ReviewFactor));
                            // Returns before any sum is checked, so neither the total nor the
                            // per-factor messages appear when a factor name is unknown.
                            return ecMsg.ToString();
                        }
                        if (pfbzInfo.ClauseCategory != pfbzB.ClauseCategory)
                            ecMsg.AppendLine(string.Format("    评审因素为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ClauseCategory, pfbzB.ClauseCategory));

                        if (pfbzInfo.ReviewFactorScoreMin != pfbzB.ReviewFactorScoreMin)
                            ecMsg.AppendLine(string.Format("    评审因素为“{0}”的评审标准的评审因素分值下限“{1}”与应用文本中对应评审标准的评审因素分值下限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMin, pfbzB.ReviewFactorScoreMin));

                        if (pfbzInfo.ReviewFactorScoreMax != pfbzB.ReviewFactorScoreMax)
                            ecMsg.AppendLine(string.Format("    评审因素为“{0}”的评审标准的评审因素分值上限“{1}”与应用文本中对应评审标准的评审因素分值上限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMax, pfbzB.ReviewFactorScoreMax));
                    }

                    // Each row is a sub-item of a factor. Its sub-item limits feed both the grand
                    // total and the per-factor total kept in dic under the factor's ReviewFactor.
                    xfxfzxx = decimal.Parse(xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000207").Value);
                    // The grand total counts every row, 其他工程 included.
                    psysfzxx += xfxfzxx;
                    if (_gclb != "其他工程")
                    {
                        // dic is filled for every category except 其他工程, even in versions where the
                        // per-factor check below does not run.
                        if (dic.Keys.Contains(pfbzInfo.ReviewFactor))
                        {
                            //key相同的情况
                            dic[pfbzInfo.ReviewFactor][0] += xfxfzxx;
                        }
                        else
                        {
                            //key第一次插入的情况
                            dic.Add(pfbzInfo.ReviewFactor, new List<decimal>() { xfxfzxx, 0 });
                        }
                    }

                    // Parsed on its own after the lower limit, so a bad upper cell throws even
                    // when the lower cell was valid.
                    xfxfzsx = decimal.Parse(xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000208").Value);
                    psysfzsx += xfxfzsx;
                    if (_gclb != "其他工程")
                    {
                        // The key always exists here, because the block above adds it under the
                        // same condition, so this only adds the upper limit at index 1.
                        if (dic.Keys.Contains(pfbzInfo.ReviewFactor))
                        {
                            //key相同的情况
                            dic[pfbzInfo.ReviewFactor][1] += xfxfzsx;
                        }
                    }
                }
            }

            // The fixed totals are 40 and 80 from B_Ver1_10_2020 on and before B_Ver1_6_2020, and
            // 35 and 75 in between. They match the standard lists: 建筑工程 with jzgcGhsjFlag 1 gives
            // 5+9+7+5+4+4+1 = 35 and 10+22+15+10+8+8+2 = 75, and with flag 0 gives 40 and 80. This
            // test runs for every category.
            if (isVer0_10 || CheckHelper.FileVersionDb(dataVersion, "B_Ver1_6_2020") < 0)
            {
                if (psysfzxx != 40)
                {
                    ecMsg.AppendLine("    所有细分项分值下限{BP01000207}之和（" + psysfzxx + "）应为40");
                }
                if (psysfzsx != 80)
                {
                    ecMsg.AppendLine("    所有细分项分值上限{BP01000208}之和（" + psysfzsx + "）应为80");
                }
            }
            else
            {
                // Convert.ToDecimal(35) is the decimal 35; the comparison is exact, so a total of
                // 34.99 fails.
                if (psysfzxx != Convert.ToDecimal(35))
                {
                    ecMsg.AppendLine("    所有细分项分值下限{BP01000207}之和（" + psysfzxx + "）应为35");
                }
                if (psysfzsx != Convert.ToDecimal(75))
                {
                    ecMsg.AppendLine("    所有细分项分值上限{BP01000208}之和（" + psysfzsx + "）应为75");
                }
            }

            // Uses the same condition as the row lookup, so this code is reached only after every
            // row's factor was found in the standard list.
            if (_gclb != "其他工程" && (!isVer0_10 || isVer0_12))
            {
                // Iterates the standard list, not dic, so a standard factor without rows gets sums
                // of 0 and is reported, since no entry in these lists has a lower limit of 0.
                // Example: two 规划设计 rows with lower limits 2 and 3 sum to 5, equal to the 建筑工程
                // limit of 5, so no line is added.
                foreach (var item in _JsbPfxzDyList)
                {
                    // The variables that held the overall totals now hold per-factor sums; the
                    // totals were already tested above and are not read again.
                    psysfzxx = 0;
                    psysfzsx = 0;
                    if (dic.Keys.Contains(item.ReviewFactor))
                    {
                        psysfzxx = dic[item.ReviewFactor][0];
                        psysfzsx = dic[item.ReviewFactor][1];
                    }

                    if (item.ReviewFactorScoreMin != psysfzxx)
                    {
                        ecMsg.AppendLine(string.Format("    评审因素为“{0}”的下所有评审因素细分项的分值下限之和（{1}）应等于应用文本中该类评审因素的分值下限（{2}）", item.ReviewFactor, psysfzxx, item.ReviewFactorScoreMin));
                    }
                    if (item.ReviewFactorScoreMax != psysfzsx)
                    {
                        ecMsg.AppendLine(string.Format("    评审因素为“{0}”的下所有评审因素细分项的分值上限之和（{1}）应等于应用文本中该类评审因素的分值上限（{2}）", item.ReviewFactor, psysfzsx, item.ReviewFactorScoreMax));
                    }
                }
            }

            // Messages appear in the order the checks ran: row mismatches, then the two totals,
            // then per-factor sums.
            return ecMsg.ToString();
        }
        #endregion


        #region 检查商务标否决投标评审表
        /// <summary>
        /// Checks the business veto table against _SwbFjtbList by ClauseNo, comparing category,
        /// factor, remark and, where the standard names one, the bid document chapter. Only
        /// versions before B_Ver1_10_2020 are checked; from that version on the method returns an
        /// empty string without reading any rows.
        /// </summary>
        public string CheckBusinessVeto(List<XElement> xElmentList, string dataVersion)
        {
            StringBuilder ecMsg = new StringBuilder();
            EvaluationItemInfo pfbzInfo = null;
            EvaluationItemInfo pfbzB = null;
            // When this test fails the rows are not parsed at all, so malformed rows raise no
            // exception in newer versions.
            if (CheckHelper.FileVersionDb(dataVersion, "B_Ver1_10_2020") < 0)
            {
                foreach (var ele in xElmentList)
                {
                    foreach (XElement xElement in ele.Elements("数据行子目"))
                    {
                        pfbzInfo = new EvaluationItemInfo();
                        pfbzInfo.ClauseNo = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000301").Value;
                        pfbzInfo.ClauseCategory = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000302").Value;
                        pfbzInfo.ReviewFactor = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000303").Value;
                        pfbzInfo.ReviewFactorRemark = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000304").Value;
                        // Unlike the technical veto check, every column here is read with First,
                        // so a row without BP01000305 throws.
                        pfbzInfo.BidDocumentChapter = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000305").Value;

                        // ClauseNo values such as 2（10） must match exactly; the standard has 29
                        // entries, and rows may come in any order.
                        pfbzB = _SwbFjtbList.FirstOrDefault(c => c.ClauseNo == pfbzInfo.ClauseNo);
                        if (pfbzB == null)
                        {
                            ecMsg.AppendLine(string.Format("    在商务标否决投标评审表中未找到条款号为“{0}”的评审标准", pfbzInfo.ClauseNo));
                            // Stops at the first unknown clause, keeping the messages collected
                            // for earlier rows.
                            return ecMsg.ToString();
                        }

                        if (pfbzInfo.ClauseCategory != pfbzB.ClauseCategory)
                            ecMsg.AppendLine(string.Format("    条款号为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ClauseCategory, pfbzB.ClauseCategory));

                        if (pfbzInfo.ReviewFactor != pfbzB.ReviewFactor)
                            ecMsg.AppendLine(string.Format("    条款号为“{0}”的评审标准的评审因素“{1}”与应用文本中对应评审标准的评审因素“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ReviewFactor, pfbzB.ReviewFactor));

                        if (pfbzInfo.ReviewFactorRemark != pfbzB.ReviewFactorRemark)
                            ecMsg.AppendLine(string.Format("    条款号为“{0}”的评审标准“{1}”与应用文本中对应评审标准“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ReviewFactorRemark, pfbzB.ReviewFactorRemark));

                        // A standard entry with an empty chapter, as for 4（4） and 5, accepts any
                        // chapter text; every other chapter must match exactly, including the ##
                        // separator.
                        if (!string.IsNullOrEmpty(pfbzB.BidDocumentChapter) && pfbzInfo.BidDocumentChapter != pfbzB.BidDocumentChapter)
                            ecMsg.AppendLine(string.Format("    条款号为“{0}”的评审标准的投标文件对应章节“{1}”与应用文本中对应评审标准的投标文件对应章节“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.BidDocumentChapter, pfbzB.BidDocumentChapter));
                    }
                }
            }
            // Yields an empty string when the version test skipped the rows.
            return ecMsg.ToString();
        }
        #endregion


        #region 检查商务标评分细则表
        /// <summary>
        /// Checks the business score table. Each row carries its factor's limits (BP01000404,
        /// BP01000405) and its own sub-item limits (BP01000407, BP01000408). Which rows are
        /// compared with _SwbPfxzList depends on category and version. Every row's sub-item limits
        /// are summed and held to fixed totals, and in the older cases per-factor sums must equal
        /// the standard factor limits.
        /// </summary>
        public string CheckBusinessScore(List<XElement> xElmentList, string dataVersion)
        {
            StringBuilder ecMsg = new StringBuilder();
            LimitBandInfo pfbzInfo = null;
            LimitBandInfo pfbzB = null;
            decimal xfxfzxx = 0;
            decimal xfxfzsx = 0;
            // isVer0_9 is true only when the version compares equal to B_Ver1_9_2020, not for
            // later ones, while isVer0_10 covers B_Ver1_10_2020 and every later version; both stay
            // false for a null or empty dataVersion, whereas isVer0_12 is computed without that
            // guard.
            bool isVer0_9 = false;
            bool isVer0_10 = false;
            bool isVer0_12 = CheckHelper.FileVersionDb(dataVersion, "B_Ver1_12_2020") >= 0;

            Dictionary<string, List<decimal>> dic = new Dictionary<string, List<decimal>>();
            if (!string.IsNullOrEmpty(dataVersion) && CheckHelper.FileVersionDb(dataVersion, "B_Ver1_9_2020") == 0)
                isVer0_9 = true;

            if (!string.IsNullOrEmpty(dataVersion) && CheckHelper.FileVersionDb(dataVersion, "B_Ver1_10_2020") >= 0)
                isVer0_10 = true;

            foreach (var ele in xElmentList)
            {
                foreach (XElement xElement in ele.Elements("数据行子目"))
                {
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000402").Value;
                    pfbzInfo.ReviewFactor = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000403").Value;
                    pfbzInfo.ReviewFactorScoreMin = decimal.Parse(xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000404").Value);
                    pfbzInfo.ReviewFactorScoreMax = decimal.Parse(xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000405").Value);
                    pfbzInfo.SubItemScoreMin = decimal.Parse(xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000407").Value);
                    pfbzInfo.SubItemScoreMax = decimal.Parse(xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000408").Value);

                    // && binds tighter than ||, so a row is compared in three cases: the 信用得分 row
                    // from B_Ver1_10_2020 on; every row for categories other than 其他工程 before
                    // B_Ver1_10_2020; and the 信用得分 row of 其他工程 in exactly B_Ver1_9_2020. Other
                    // rows only feed the totals.
                    if (pfbzInfo.ReviewFactor == "信用得分" && isVer0_10 || _gclb != "其他工程" && !isVer0_10 || isVer0_9 && _gclb == "其他工程" && pfbzInfo.ReviewFactor == "信用得分")
                    {
                        // A row that reaches this lookup with a factor missing from the standard
                        // ends the check; for example, a 建筑工程 file before B_Ver1_9_2020 that has a
                        // 信用得分 row, because that entry is only added from B_Ver1_9_2020 on.
                        pfbzB = _SwbPfxzList.FirstOrDefault(c => c.ReviewFactor == pfbzInfo.ReviewFactor);
                        if (pfbzB == null)
                        {
                            ecMsg.AppendLine(string.Format("    在商务标评分细则表中未找到评审因素为“{0}”的评审标准", pfbzInfo.ReviewFactor));
                            return ecMsg.ToString();
                        }

                        if (pfbzInfo.ClauseCategory != pfbzB.ClauseCategory)
                            ecMsg.AppendLine(string.Format("    评审因素为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ClauseCategory, pfbzB.ClauseCategory));

                        // The factor limits are compared on every compared row, so each sub-item
                        // row of a factor must repeat the same two values.
                        if (pfbzInfo.ReviewFactorScoreMin != pfbzB.ReviewFactorScoreMin)
                            ecMsg.AppendLine(string.Format("    评审因素为“{0}”的评审标准的评审因素分值下限“{1}”与应用文本中对应评审标准的评审因素分值下限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMin, pfbzB.ReviewFactorScoreMin));

                        if (pfbzInfo.ReviewFactorScoreMax != pfbzB.ReviewFactorScoreMax)
                            ecMsg.AppendLine(string.Format("    评审因素为“{0}”的评审标准的评审因素分值上限“{1}”与应用文本中对应评审标准的评审因素分值上限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMax, pfbzB.ReviewFactorScoreMax));

                        //11版应用文本新增信用得分细分项
                        if (isVer0_12 && pfbzInfo.ReviewFactor == "信用得分")
                        {
                            // Sub-item limits are compared only for 信用得分 from B_Ver1_12_2020 on;
                            // the standard sets them to 0 and 5, so every 信用得分 row must carry
                            // exactly those values.
                            if (pfbzInfo.SubItemScoreMin != pfbzB.SubItemScoreMin)
                                ecMsg.AppendLine(string.Format("    评审因素为“{0}”的评审标准的细分项分值下限“{1}”与应用文本中对应评审标准的细分项分值下限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.SubItemScoreMin, pfbzB.SubItemScoreMin));

                            if (pfbzInfo.SubItemScoreMax != pfbzB.SubItemScoreMax)
                                ecMsg.AppendLine(string.Format("    评审因素为“{0}”的评审标准的细分项分值上限“{1}”与应用文本中对应评审标准的细分项分值上限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.SubItemScoreMax, pfbzB.SubItemScoreMax));
                        }
                    }

                    // Every row's sub-item limits go into the totals, whether or not the row was
                    // compared.
                    xfxfzxx += pfbzInfo.SubItemScoreMin;
                    xfxfzsx += pfbzInfo.SubItemScoreMax;
                    // This is the compare condition without its first case, so from B_Ver1_10_2020
                    // on dic stays empty.
                    if (_gclb != "其他工程" && !isVer0_10 || isVer0_9 && _gclb == "其他工程" && pfbzInfo.ReviewFactor == "信用得分")
                    {
                        if (dic.Keys.Contains(pfbzInfo.ReviewFactor))
                        {
                            //key相同的情况
                            dic[pfbzInfo.ReviewFactor][0] += pfbzInfo.SubItemScoreMin;
                        }
                        else
                        {
                            //key第一次插入的情况
                            dic.Add(pfbzInfo.ReviewFactor, new List<decimal>() { pfbzInfo.SubItemScoreMin, 0 });
                        }
                        // Always true after the branch above, so this adds the upper limit under
                        // the same factor.
                        if (dic.Keys.Contains(pfbzInfo.ReviewFactor))
                        {
                            //key相同的情况
                            dic[pfbzInfo.ReviewFactor][1] += pfbzInfo.SubItemScoreMax;
                        }
                    }
                }
            }

            // The lower total must be 5 from B_Ver1_10_2020 on and 6 before. Example: 建筑工程 before
            // B_Ver1_9_2020 has factor lower limits 0+2+0+2+2 = 6, and 市政公用工程 has 1+2+1+2 = 6, so
            // sub-items that add up to each factor's limit also reach this total.
            if (isVer0_10 && xfxfzxx != 5)
                ecMsg.AppendLine("    所有细分项分值下限{BP01000407}之和（" + xfxfzxx + "）应为5");
            else if (!isVer0_10 && xfxfzxx != Convert.ToDecimal(6))
            {
                ecMsg.AppendLine("    所有细分项分值下限{BP01000407}之和（" + xfxfzxx + "）应为6");
            }

            // The upper total is 25 for exactly B_Ver1_9_2020 and 20 otherwise. 建筑工程 upper limits
            // 2+4+2+4+8 = 20 and 市政公用工程 3+5+4+8 = 20, and the 信用得分 entry added from B_Ver1_9_2020
            // raises each to 25.
            if (isVer0_9)
            {
                if (xfxfzsx != 25)
                {
                    ecMsg.AppendLine("    所有细分项分值上限{BP01000408}之和（" + xfxfzsx + "）应为25");
                }
            }
            else if (xfxfzsx != 20)
            {
                ecMsg.AppendLine("    所有细分项分值上限{BP01000408}之和（" + xfxfzsx + "）应为20");
            }

            // This follows the collection condition so that dic is read only when it may be filled.
            // The third case applies to 其他工程 in exactly B_Ver1_9_2020, whatever rows were read.
            if (_gclb != "其他工程" && !isVer0_10 || isVer0_9 && _gclb == "其他工程")
            {
                // In exactly B_Ver1_9_2020 for 其他工程 the only entry is 信用得分 with limits 0 and 5, so
                // the sub-item limits of its rows must add up to 0 and 5.
                foreach (var item in _SwbPfxzList)
                {
                    // These variables held the totals, which were already tested; from here on
                    // they hold per-factor sums and are not read after the loop.
                    xfxfzxx = 0;
                    xfxfzsx = 0;
                    if (dic.Keys.Contains(item.ReviewFactor))
                    {
                        xfxfzxx = dic[item.ReviewFactor][0];
                        xfxfzsx = dic[item.ReviewFactor][1];
                    }

                    if (item.ReviewFactorScoreMin != xfxfzxx)
                    {
                        ecMsg.AppendLine(string.Format("    评审因素为“{0}”的下所有评审因素细分项的分值下限之和（{1}）应等于应用文本中该类评审因素的分值下限（{2}）", item.ReviewFactor, xfxfzxx, item.ReviewFactorScoreMin));
                    }
                    if (item.ReviewFactorScoreMax != xfxfzsx)
                    {
                        ecMsg.AppendLine(string.Format("    评审因素为“{0}”的下所有评审因素细分项的分值上限之和（{1}）应等于应用文本中该类评审因素的分值上限（{2}）", item.ReviewFactor, xfxfzsx, item.ReviewFactorScoreMax));
                    }
                }
            }
            return ecMsg.ToString();
        }
        #endregion


        #region 检查信用评价评分细则表
        /// <summary>
        /// Checks the credit table for versions from B_Ver1_6_2020 up to but not including
        /// B_Ver1_9_2020; outside that range it returns an empty string without reading any rows.
        /// Every row is compared field by field with the single standard entry, including the long
        /// remark text, which must match exactly.
        /// </summary>
        public string CheckCreditScore(List<XElement> xElmentList, string dataVersion)
        {
            //9版是空的
            if (CheckHelper.FileVersionDb(dataVersion, "B_Ver1_9_2020") >= 0
                || CheckHelper.FileVersionDb(dataVersion, "B_Ver1_6_2020") < 0)
                return string.Empty;

            StringBuilder ecMsg = new StringBuilder();
            // File rows go into an EvaluationItemInfo while the standard entry is a LimitBandInfo;
            // the comparisons use properties that both types carry.
            EvaluationItemInfo pfbzInfo = null;
            LimitBandInfo pfbzB = null;

            foreach (var ele in xElmentList)
            {
                foreach (XElement xElement in ele.Elements("数据行子目"))
                {
                    pfbzInfo = new EvaluationItemInfo();
                    pfbzInfo.ClauseCategory = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000602").Value;
                    pfbzInfo.ReviewFactor = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000603").Value;
                    // Limits are parsed as decimals, so a cell of 3.0 equals the standard's 3.
                    pfbzInfo.ReviewFactorScoreMin = decimal.Parse(xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000604").Value);
                    pfbzInfo.ReviewFactorScoreMax = decimal.Parse(xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000605").Value);
                    pfbzInfo.ReviewFactorRemark = xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000606").Value;
                    pfbzInfo.SubItemScoreMin = decimal.Parse(xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000607").Value);
                    pfbzInfo.SubItemScoreMax = decimal.Parse(xElement.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "BP01000608").Value);

                    // The file's review factor is looked up against the standard's ReviewFactor, and
                    // the file's clause category against ClauseCategory. The standard table has only
                    // the single factor 信用分.
                    pfbzB = _XybPfxzList.FirstOrDefault(c => c.ReviewFactor == pfbzInfo.ReviewFactor);
                    // The standard holds only 信用分, so any other factor name ends the check with
                    // one message.
                    if (pfbzB == null)
                    {
                        ecMsg.AppendLine(string.Format("在信用评价评分细则表中未找到评审因素为“{0}”的评审标准", pfbzInfo.ReviewFactor));
                        return ecMsg.ToString();
                    }
                    if (pfbzInfo.ClauseCategory != pfbzB.ClauseCategory)
                        ecMsg.AppendLine(string.Format("评审因素为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ClauseCategory, pfbzB.ClauseCategory));

                    if (pfbzInfo.ReviewFactorScoreMin != pfbzB.ReviewFactorScoreMin)
                        ecMsg.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素分值下限“{1}”与应用文本中对应评审标准的评审因素分值下限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMin, pfbzB.ReviewFactorScoreMin));

                    if (pfbzInfo.ReviewFactorScoreMax != pfbzB.ReviewFactorScoreMax)
                        ecMsg.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素分值上限“{1}”与应用文本中对应评审标准的评审因素分值上限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMax, pfbzB.ReviewFactorScoreMax));

                    // The remark is compared as a whole string, so any difference in wording or
                    // punctuation, including the comparison signs of the standard text, is
                    // reported.
                    if (pfbzInfo.ReviewFactorRemark != pfbzB.ReviewFactorRemark)
                        ecMsg.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素细分项“{1}”与应用文本中对应评审标准的评审因素细分项“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorRemark, pfbzB.ReviewFactorRemark));

                    if (pfbzInfo.SubItemScoreMin != pfbzB.SubItemScoreMin)
                        ecMsg.AppendLine(string.Format("评审因素为“{0}”的评审标准的细分项分值下限“{1}”与应用文本中对应评审标准的细分项分值下限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.SubItemScoreMin, pfbzB.SubItemScoreMin));

                    if (pfbzInfo.SubItemScoreMax != pfbzB.SubItemScoreMax)
                        ecMsg.AppendLine(string.Format("评审因素为“{0}”的评审标准的细分项分值上限“{1}”与应用文本中对应评审标准的细分项分值上限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.SubItemScoreMax, pfbzB.SubItemScoreMax));
                }
            }
            return ecMsg.ToString();
        }
        #endregion


        #region 获取技术标初步评审附件表默认的评审标准List
        /// <summary>
        /// Builds the technical veto standard: three rows numbered 1（1） to 1（3）. From
        /// B_Ver1_10_2020 on each row has its own factor and a ReviewMethod; before that all three
        /// share the factor 实质性要求和条件的响应 and carry no ReviewMethod.
        /// </summary>
        private void InitJsbFjtb(string dataVersion)
        {
            _JsbFjtbList = new List<EvaluationItemInfo>();
            EvaluationItemInfo pfbzInfo = null;

            if (CheckHelper.FileVersionDb(dataVersion, "B_Ver1_10_2020") >= 0)
            {
                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（1）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "投标文件格式";
                pfbzInfo.ReviewMethod = "形式性评审";
                pfbzInfo.ReviewFactorRemark = "投标文件中技术标书为暗标，但采用图签具名或带有单位、人员、业绩等任何可辩识名称、标志、标记的。";
                _JsbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（2）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "设计方案";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactorRemark = "投标文件的方案有明显错误，且无法实质性响应招标文件的要求。";
                _JsbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（3）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "其他要求";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactorRemark = "投标人不按评标委员会要求澄清、说明或补正的。";
                _JsbFjtbList.Add(pfbzInfo);
            }
            else
            {
                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（1）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                // Exact string equality rather than FileVersionDb, so only the literal
                // B_Ver1_3_2020 gets this wording; every other older version gets the text in the
                // else branch.
                if (dataVersion == "B_Ver1_3_2020")
                    pfbzInfo.ReviewFactorRemark = "投标文件采用图签具名或带有单位、人员等任何可辩识名称、标志、标记的。";
                else
                    pfbzInfo.ReviewFactorRemark = "投标文件中技术标书为暗标，但采用图签具名或带有单位、人员、业绩等任何可辩识名称、标志、标记的。";
                _JsbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（2）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "投标文件的方案有明显错误，且无法实质性响应招标文件的要求。";
                _JsbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（3）";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "投标人不按评标委员会要求澄清、说明或补正的。";
                _JsbFjtbList.Add(pfbzInfo);
            }
        }
        #endregion


        #region 获取技术标评审评分细则字典-详细评审（有效投标人小于等于5家）默认的评审标准List
        /// <summary>
        /// Builds the at-most-five-bidders standard for 建筑工程 and 市政公用工程; 其他工程 and any other
        /// category get an empty list. jzgcGhsjFlag is 0 before B_Ver1_6_2020 and 1 from then on,
        /// and it picks the older or newer limits for several factors. isNewCompressVersion selects
        /// the factor set used from B_Ver1_12_2020 on.
        /// </summary>
        private void InitJsbPfxzXy(string gclb, string dataVersion)
        {
            _JsbPfxzXyList = new List<LimitBandInfo>();
            // Holds only 0 or 1 and is used as a boolean by the != 0 tests below.
            int jzgcGhsjFlag = CheckHelper.FileVersionDb(dataVersion, "B_Ver1_6_2020") < 0 ? 0 : 1;
            bool isNewCompressVersion = CheckHelper.FileVersionDb(dataVersion, "B_Ver1_12_2020") >= 0;

            LimitBandInfo pfbzInfo = null;
            // Only the at-most-five-bidders table sets ClauseNo. It is never compared by the
            // checks, so the numbering does not affect results.
            if (gclb == "建筑工程")
            {
                // 11详细评审版
                if (isNewCompressVersion)
                {
                    // These seven limits sum to 40 and 80, the totals
                    // CheckTechnicalSmallBidderScore requires from B_Ver1_10_2020 on.
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "1";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "规划设计";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzXyList.Add(pfbzInfo);


                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "1";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "建筑总体设计";
                    pfbzInfo.ReviewFactorScoreMin = 13;
                    pfbzInfo.ReviewFactorScoreMax = 26;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "1";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "建筑单体设计";
                    pfbzInfo.ReviewFactorScoreMin = 8;
                    pfbzInfo.ReviewFactorScoreMax = 16;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "1";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "立面设计";
                    pfbzInfo.ReviewFactorScoreMin = 4;
                    pfbzInfo.ReviewFactorScoreMax = 8;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "1";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "结构和机电说明";
                    pfbzInfo.ReviewFactorScoreMin = 4;
                    pfbzInfo.ReviewFactorScoreMax = 8;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "1";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "其他（绿化景观、消防安全、给排水设计等）";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "1";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "投资估算";
                    pfbzInfo.ReviewFactorScoreMin = 1;
                    pfbzInfo.ReviewFactorScoreMax = 2;
                    _JsbPfxzXyList.Add(pfbzInfo);
                }
                else
                {
                    // Older 建筑工程 set: with jzgcGhsjFlag 1 the lower limits sum to 5+9+7+5+4+4+1 =
                    // 35 and the upper limits to 75; with flag 0 they sum to 40 and 80.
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
                    // Only 总平面布局, 单体布局 and the lower limit of 其他 change with the flag in this set.
                    if (jzgcGhsjFlag != 0)
                    {
                        pfbzInfo.ReviewFactorScoreMin = 9;
                        pfbzInfo.ReviewFactorScoreMax = 22;
                    }
                    else
                    {
                        pfbzInfo.ReviewFactorScoreMin = 13;
                        pfbzInfo.ReviewFactorScoreMax = 24;
                    }
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "3";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "单体布局";
                    if (jzgcGhsjFlag != 0)
                    {
                        pfbzInfo.ReviewFactorScoreMin = 7;
                        pfbzInfo.ReviewFactorScoreMax = 15;
                    }
                    else
                    {
                        pfbzInfo.ReviewFactorScoreMin = 10;
                        pfbzInfo.ReviewFactorScoreMax = 18;
                    }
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
                    if (jzgcGhsjFlag != 0)
                        pfbzInfo.ReviewFactorScoreMin = 4;
                    else
                        pfbzInfo.ReviewFactorScoreMin = 2;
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
            }
            else if (gclb == "市政公用工程")
            {
                if (isNewCompressVersion)
                {
                    // Newer 市政公用工程 set: lower limits 6+14+5+5+9+1 = 40 and upper limits
                    // 12+28+10+10+18+2 = 80.
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "1";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "规划设计";
                    pfbzInfo.ReviewFactorScoreMin = 6;
                    pfbzInfo.ReviewFactorScoreMax = 12;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "1";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "道路总体方案";
                    pfbzInfo.ReviewFactorScoreMin = 14;
                    pfbzInfo.ReviewFactorScoreMax = 28;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "1";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "排水工程";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "1";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "管线和附属工程";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "1";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "其他（桥梁工程、标识标牌设计等）";
                    pfbzInfo.ReviewFactorScoreMin = 9;
                    pfbzInfo.ReviewFactorScoreMax = 18;
                    _JsbPfxzXyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseNo = "1";
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "投资估算";
                    pfbzInfo.ReviewFactorScoreMin = 1;
                    pfbzInfo.ReviewFactorScoreMax = 2;
                    _JsbPfxzXyList.Add(pfbzInfo);
                }
                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "1";
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "规划设计";
                // With jzgcGhsjFlag 1 this set's lower limits sum to 6+10+5+5+5+3+1 = 35 and its
                // upper limits to 14+20+10+10+10+8+3 = 75; with flag 0 they sum to 40 and 80.
                if (jzgcGhsjFlag != 0)
                {
                    pfbzInfo.ReviewFactorScoreMin = 6;
                    pfbzInfo.ReviewFactorScoreMax = 14;
                }
                else
                {
                    pfbzInfo.ReviewFactorScoreMin = 8;
                    pfbzInfo.ReviewFactorScoreMax = 15;
                }
                _JsbPfxzXyList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "2";
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "道路总体方案";
                if (jzgcGhsjFlag != 0)
                {
                    pfbzInfo.ReviewFactorScoreMin = 10;
                    pfbzInfo.ReviewFactorScoreMax = 20;
                }
                else
                {
                    pfbzInfo.ReviewFactorScoreMin = 12;
                    pfbzInfo.ReviewFactorScoreMax = 22;
                }
                _JsbPfxzXyList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseNo = "3";
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "桥梁工程";
                if (jzgcGhsjFlag != 0)
                {
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                }
                else
                {
                    pfbzInfo.ReviewFactorScoreMin = 6;
                    pfbzInfo.ReviewFactorScoreMax = 12;
                }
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
            else if (gclb == "其他工程")
            {

            }
        }
        #endregion


        #region 获取技术标评分细则字典-详细评审（有效投标人大于5家）默认的评审标准List
        /// <summary>
        /// Builds the more-than-five-bidders table. The factors and limits mirror the at-most-five
        /// table, without ClauseNo. Its per-factor limits are the targets the sub-items must add up
        /// to.
        /// </summary>
        private void InitJsbPfxzDy(string gclb, string dataVersion)
        {
            _JsbPfxzDyList = new List<LimitBandInfo>();
            // Uses the same flag and version tests as InitJsbPfxzXy;
            // CheckTechnicalLargeBidderScore treats each entry's limits as the target for the sum
            // of that factor's sub-items.
            int jzgcGhsjFlag = CheckHelper.FileVersionDb(dataVersion, "B_Ver1_6_2020") < 0 ? 0 : 1;
            bool isNewCompressVersion = CheckHelper.FileVersionDb(dataVersion, "B_Ver1_12_2020") >= 0;
            LimitBandInfo pfbzInfo = null;
            if (gclb == "建筑工程")
            {
                // 11详细评审版
                if (isNewCompressVersion)
                {
                    // Per-factor targets: when the per-factor check runs, the sub-items of 建筑总体设计,
                    // for example, must add up to 13 and 26.
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "规划设计";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzDyList.Add(pfbzInfo);


                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "建筑总体设计";
                    pfbzInfo.ReviewFactorScoreMin = 13;
                    pfbzInfo.ReviewFactorScoreMax = 26;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "建筑单体设计";
                    pfbzInfo.ReviewFactorScoreMin = 8;
                    pfbzInfo.ReviewFactorScoreMax = 16;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "立面设计";
                    pfbzInfo.ReviewFactorScoreMin = 4;
                    pfbzInfo.ReviewFactorScoreMax = 8;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "结构和机电说明";
                    pfbzInfo.ReviewFactorScoreMin = 4;
                    pfbzInfo.ReviewFactorScoreMax = 8;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "其他（绿化景观、消防安全、给排水设计等）";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "投资估算";
                    pfbzInfo.ReviewFactorScoreMin = 1;
                    pfbzInfo.ReviewFactorScoreMax = 2;
                    _JsbPfxzDyList.Add(pfbzInfo);
                }
                else
                {
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "规划设计";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "总平面布局";
                    // With jzgcGhsjFlag 1 the lower limits of this set sum to 35 and the upper
                    // limits to 75, matching the totals CheckTechnicalLargeBidderScore requires
                    // between B_Ver1_6_2020 and B_Ver1_10_2020.
                    if (jzgcGhsjFlag != 0)
                    {
                        pfbzInfo.ReviewFactorScoreMin = 9;
                        pfbzInfo.ReviewFactorScoreMax = 22;
                    }
                    else
                    {
                        pfbzInfo.ReviewFactorScoreMin = 13;
                        pfbzInfo.ReviewFactorScoreMax = 24;
                    }
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "单体布局";
                    if (jzgcGhsjFlag != 0)
                    {
                        pfbzInfo.ReviewFactorScoreMin = 7;
                        pfbzInfo.ReviewFactorScoreMax = 15;
                    }
                    else
                    {
                        pfbzInfo.ReviewFactorScoreMin = 10;
                        pfbzInfo.ReviewFactorScoreMax = 18;
                    }
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "建筑造型";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "结构和机电说明";
                    pfbzInfo.ReviewFactorScoreMin = 4;
                    pfbzInfo.ReviewFactorScoreMax = 8;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "其他";
                    if (jzgcGhsjFlag != 0)
                        pfbzInfo.ReviewFactorScoreMin = 4;
                    else
                        pfbzInfo.ReviewFactorScoreMin = 2;
                    pfbzInfo.ReviewFactorScoreMax = 8;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "投资估算";
                    pfbzInfo.ReviewFactorScoreMin = 1;
                    pfbzInfo.ReviewFactorScoreMax = 2;
                    _JsbPfxzDyList.Add(pfbzInfo);
                }
            }
            else if (gclb == "市政公用工程")
            {
                if (isNewCompressVersion)
                {
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "规划设计";
                    pfbzInfo.ReviewFactorScoreMin = 6;
                    pfbzInfo.ReviewFactorScoreMax = 12;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "道路总体方案";
                    pfbzInfo.ReviewFactorScoreMin = 14;
                    pfbzInfo.ReviewFactorScoreMax = 28;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "排水工程";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "管线和附属工程";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "其他（桥梁工程、标识标牌设计等）";
                    pfbzInfo.ReviewFactorScoreMin = 9;
                    pfbzInfo.ReviewFactorScoreMax = 18;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "投资估算";
                    pfbzInfo.ReviewFactorScoreMin = 1;
                    pfbzInfo.ReviewFactorScoreMax = 2;
                    _JsbPfxzDyList.Add(pfbzInfo);
                }
                else
                {
                    // Before B_Ver1_6_2020 (flag 0) this set gives 8+12+6+5+5+3+1 = 40 and
                    // 15+22+12+10+10+8+3 = 80, the totals the check expects for those versions.
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "规划设计";
                    if (jzgcGhsjFlag != 0)
                    {
                        pfbzInfo.ReviewFactorScoreMin = 6;
                        pfbzInfo.ReviewFactorScoreMax = 14;
                    }
                    else
                    {
                        pfbzInfo.ReviewFactorScoreMin = 8;
                        pfbzInfo.ReviewFactorScoreMax = 15;
                    }
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "道路总体方案";
                    if (jzgcGhsjFlag != 0)
                    {
                        pfbzInfo.ReviewFactorScoreMin = 10;
                        pfbzInfo.ReviewFactorScoreMax = 20;
                    }
                    else
                    {
                        pfbzInfo.ReviewFactorScoreMin = 12;
                        pfbzInfo.ReviewFactorScoreMax = 22;
                    }
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "桥梁工程";
                    if (jzgcGhsjFlag != 0)
                    {
                        pfbzInfo.ReviewFactorScoreMin = 5;
                        pfbzInfo.ReviewFactorScoreMax = 10;
                    }
                    else
                    {
                        pfbzInfo.ReviewFactorScoreMin = 6;
                        pfbzInfo.ReviewFactorScoreMax = 12;
                    }
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "排水工程";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "管线和附属工程";
                    pfbzInfo.ReviewFactorScoreMin = 5;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "其他";
                    pfbzInfo.ReviewFactorScoreMin = 3;
                    pfbzInfo.ReviewFactorScoreMax = 8;
                    _JsbPfxzDyList.Add(pfbzInfo);

                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "投资估算";
                    pfbzInfo.ReviewFactorScoreMin = 1;
                    pfbzInfo.ReviewFactorScoreMax = 3;
                    _JsbPfxzDyList.Add(pfbzInfo);
                }
            }
            else if (gclb == "其他工程")
            {

            }
        }
        #endregion


        #region 获取商务标初步评审附件表默认的评审标准List
        /// <summary>
        /// Builds the business veto standard: 29 rows keyed by ClauseNo, numbered 1 through 5 with
        /// sub-clauses, each with a bid document chapter. The category plays no part, and
        /// dataVersion only changes the remarks of 2（7）, 2（8） and 2（9） for the literal
        /// B_Ver1_3_2020.
        /// </summary>
        private void InitSwbFjtb(string dataVersion)
        {
            _SwbFjtbList = new List<EvaluationItemInfo>();
            EvaluationItemInfo pfbzInfo = null;

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "1";
            pfbzInfo.ClauseCategory = "初步评审";
            pfbzInfo.ReviewFactor = "联合体投标人要求";
            pfbzInfo.ReviewFactorRemark = "投标联合体没有提交共同投标协议，即共同投标协议未按招标文件规定的格式签署、提交，未明确联合体牵头人和各方拟承担的工作和责任。";
            // Chapter strings are compared verbatim in CheckBusinessVeto whenever they are not
            // empty.
            pfbzInfo.BidDocumentChapter = "第四章联合体共同投标协议书";
            _SwbFjtbList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "2（1）";
            pfbzInfo.ClauseCategory = "初步评审";
            pfbzInfo.ReviewFactor = "禁止投标的情形";
            pfbzInfo.ReviewFactorRemark = "投标人资质条件不符合要求。";
            // The ## is part of the stored text, so the file's chapter cell must contain the same
            // characters.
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
            // Another exact string test, so versions that FileVersionDb places near B_Ver1_3_2020
            // do not change this text.
            if (dataVersion == "B_Ver1_3_2020")
                pfbzInfo.ReviewFactorRemark = "投标人为本招标项目的代建单位，招标代理机构，承担设计、造价咨询、监理业务的单位。";
            else
                pfbzInfo.ReviewFactorRemark = "投标人为本招标项目的代建人或招标代理机构。";
            pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
            _SwbFjtbList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "2（8）";
            pfbzInfo.ClauseCategory = "初步评审";
            pfbzInfo.ReviewFactor = "禁止投标的情形";
            if (dataVersion == "B_Ver1_3_2020")
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的代建单位、招标代理机构、设计单位、造价咨询机构、监理单位为同一法定代表人。";
            else
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的代建人或招标代理机构为同一法定代表人。";
            pfbzInfo.BidDocumentChapter = "第六章资格审查资料##第一节投标人基本情况";
            _SwbFjtbList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "2（9）";
            pfbzInfo.ClauseCategory = "初步评审";
            pfbzInfo.ReviewFactor = "禁止投标的情形";
            if (dataVersion == "B_Ver1_3_2020")
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的代建单位、招标代理机构、造价咨询机构、监理单位存在管理关系、相互控股或参股关系。";
            else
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
            pfbzInfo.ReviewFactorRemark = "投标人在近三年内发生重大设计质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）。";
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
            pfbzInfo.ReviewFactorRemark = "若设定设计服务收费最高投标限价，设计费报价超过最高投标限价。";
            pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
            _SwbFjtbList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "3（2）";
            pfbzInfo.ClauseCategory = "初步评审";
            pfbzInfo.ReviewFactor = "投标报价要求";
            pfbzInfo.ReviewFactorRemark = "设计费投标报价存在串通涨价、价格欺诈行为的。";
            pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
            _SwbFjtbList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "3（3）";
            pfbzInfo.ClauseCategory = "初步评审";
            pfbzInfo.ReviewFactor = "投标报价要求";
            pfbzInfo.ReviewFactorRemark = "同一投标人不得提交两个以上不同的投标文件或者投标报价，但招标文件要求提交备选投标的除外。";
            pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
            _SwbFjtbList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "3（4）";
            pfbzInfo.ClauseCategory = "初步评审";
            pfbzInfo.ReviewFactor = "投标报价要求";
            pfbzInfo.ReviewFactorRemark = "投标报价低于成本或者高于招标文件设定的最高投标限价。";
            pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
            _SwbFjtbList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "3（5）";
            pfbzInfo.ClauseCategory = "初步评审";
            pfbzInfo.ReviewFactor = "投标报价要求";
            pfbzInfo.ReviewFactorRemark = "评标委员会发现投标人的报价明显低于其他投标报价，使得其投标报价可能低于其个别成本的，该投标人不能作出书面合理说明并提供相应的证明材料的。";
            pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
            _SwbFjtbList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "3（6）";
            pfbzInfo.ClauseCategory = "初步评审";
            pfbzInfo.ReviewFactor = "投标报价要求";
            pfbzInfo.ReviewFactorRemark = "投标报价应当澄清拒绝澄清的。";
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
            pfbzInfo.ReviewFactorRemark = "设计服务周期不符合招标文件要求的。";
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
            // An empty chapter turns off the chapter comparison for this clause.
            pfbzInfo.BidDocumentChapter = "";
            _SwbFjtbList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "5";
            pfbzInfo.ClauseCategory = "初步评审";
            pfbzInfo.ReviewFactor = "其他违法行为";
            pfbzInfo.ReviewFactorRemark = "投标人在本标段有串通投标、弄虚作假、行贿等违法行为的；";
            // Also empty, so the last two clauses accept any chapter text.
            pfbzInfo.BidDocumentChapter = "";
            _SwbFjtbList.Add(pfbzInfo);
        }
        #endregion


        #region 获取商务标评分细则表默认的评审标准List
        /// <summary>
        /// Builds the business score standard per category. 建筑工程 has five factors and 市政公用工程 four,
        /// and each gains 信用得分 from B_Ver1_9_2020 on. 其他工程 has only 信用得分, in one of two forms, and
        /// no entry for a version that is neither exactly B_Ver1_9_2020 nor at or past
        /// B_Ver1_10_2020. SubItemScoreMin and SubItemScoreMax are set only on the 信用得分 entries.
        /// </summary>
        private void InitSwbPfxz(string gclb, string dataVersion)
        {
            _SwbPfxzList = new List<LimitBandInfo>();
            LimitBandInfo pfbzInfo = null;
            if (gclb == "建筑工程")
            {
                // Factor limits here add up to a lower total of 0+2+0+2+2 = 6 and an upper total
                // of 2+4+2+4+8 = 20, the sub-item totals CheckBusinessScore expects before
                // B_Ver1_9_2020.
                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "设计业绩";
                pfbzInfo.ReviewFactorScoreMin = 0;
                pfbzInfo.ReviewFactorScoreMax = 2;
                _SwbPfxzList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "项目设计组人员及业绩";
                pfbzInfo.ReviewFactorScoreMin = 2;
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

                // The null-or-empty test short-circuits, so FileVersionDb is not called without a
                // version and the entry is then left out.
                if (!string.IsNullOrEmpty(dataVersion) && CheckHelper.FileVersionDb(dataVersion, "B_Ver1_9_2020") >= 0)
                {
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    // Adding 0 and 5 raises the upper total to 25, which CheckBusinessScore
                    // requires in exactly B_Ver1_9_2020.
                    pfbzInfo.ReviewFactor = "信用得分";
                    pfbzInfo.ReviewFactorScoreMin = 0;
                    pfbzInfo.ReviewFactorScoreMax = 5;
                    pfbzInfo.SubItemScoreMin = 0;
                    pfbzInfo.SubItemScoreMax = 5;
                    _SwbPfxzList.Add(pfbzInfo);
                }

            }
            else if (gclb == "市政公用工程")
            {
                // Lower limits 1+2+1+2 = 6 and upper limits 3+5+4+8 = 20, the same totals as 建筑工程
                // with one factor fewer.
                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "设计业绩";
                pfbzInfo.ReviewFactorScoreMin = 1;
                pfbzInfo.ReviewFactorScoreMax = 3;
                _SwbPfxzList.Add(pfbzInfo);

                pfbzInfo = new LimitBandInfo();
                pfbzInfo.ClauseCategory = "详细评审";
                pfbzInfo.ReviewFactor = "项目设计组人员及业绩";
                pfbzInfo.ReviewFactorScoreMin = 2;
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

                if (!string.IsNullOrEmpty(dataVersion) && CheckHelper.FileVersionDb(dataVersion, "B_Ver1_9_2020") >= 0)
                {
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "信用得分";
                    pfbzInfo.ReviewFactorScoreMin = 0;
                    pfbzInfo.ReviewFactorScoreMax = 5;
                    pfbzInfo.SubItemScoreMin = 0;
                    pfbzInfo.SubItemScoreMax = 5;
                    _SwbPfxzList.Add(pfbzInfo);
                }
            }
            else if (gclb == "其他工程")
            {
                // For 其他工程, exactly B_Ver1_9_2020 uses ClauseCategory "1" and leaves the secondary
                // limits at the decimal default of 0. Later versions use 详细评审 with 0..5 secondary
                // limits.
                if (dataVersion == "B_Ver1_9_2020")
                {
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "1";
                    pfbzInfo.ReviewFactor = "信用得分";
                    pfbzInfo.ReviewFactorScoreMin = 0;
                    pfbzInfo.ReviewFactorScoreMax = 5;
                    _SwbPfxzList.Add(pfbzInfo);
                }
                else if (!string.IsNullOrEmpty(dataVersion) && CheckHelper.FileVersionDb(dataVersion, "B_Ver1_10_2020") >= 0)
                {
                    pfbzInfo = new LimitBandInfo();
                    pfbzInfo.ClauseCategory = "详细评审";
                    pfbzInfo.ReviewFactor = "信用得分";
                    pfbzInfo.ReviewFactorScoreMin = 0;
                    pfbzInfo.ReviewFactorScoreMax = 5;
                    pfbzInfo.SubItemScoreMin = 0;
                    pfbzInfo.SubItemScoreMax = 5;
                    _SwbPfxzList.Add(pfbzInfo);
                }
            }
        }
        #endregion


        #region 信用评价评分细则表
        /// <summary>
        /// Builds the credit standard: a single 信用分 entry with factor and sub-item limits of 3 and
        /// 5 and a fixed remark, the same for every category and version.
        /// </summary>
        private void InitXybPfxz()
        {
            _XybPfxzList = new List<LimitBandInfo>();
            LimitBandInfo pfbzInfo = null;
            pfbzInfo = new LimitBandInfo();
            pfbzInfo.ClauseCategory = "信用评价评审";
            pfbzInfo.ReviewFactor = "信用分";
            pfbzInfo.ReviewFactorScoreMin = 3;
            pfbzInfo.ReviewFactorScoreMax = 5;
            // Stored verbatim; CheckCreditScore compares it with the file's BP01000606 cell as a
            // whole string.
            pfbzInfo.ReviewFactorRemark = "在沪设计企业信用分满分为100分，信用评价得分满分为5分。85≤信用分≤100的得5分，75≤信用分＜85的得4分，65≤信用分＜75的得3分";
            pfbzInfo.SubItemScoreMin = 3;
            pfbzInfo.SubItemScoreMax = 5;
            _XybPfxzList.Add(pfbzInfo);
        }
        #endregion

    }
}
