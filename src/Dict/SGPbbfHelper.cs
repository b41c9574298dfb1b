/*
 * Checks evaluation tables parsed from XML against built-in reference rows. The package's zyType
 * and an evaluation-method code choose which reference rows are loaded. The constructor fills five
 * reference lists once. Each public Check method then walks the 数据行子目 rows of the given elements,
 * reads the columns whose 数据列代码 is tableCode plus a two-digit suffix, looks each row up in one
 * list and appends one indented line per mismatch. A row with no reference match ends that check
 * early, and the lines collected so far are returned. The checks raise MatchCount on the shared
 * reference entries, and the repeated-row and missing-row reports depend on those counts, so
 * results depend on earlier calls on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using System.Linq;
using Selrivik.EbidFile.Helper;

namespace Selrivik.EbidFile.Dict
{
    /// <summary>
    /// One instance holds one set of reference lists, fixed by the PackageInfo and the code given
    /// to the constructor. The public lists can be read or replaced by callers, and every Check
    /// method reads them at call time. An empty returned string means no problem was found.
    /// </summary>
    public class SGPbbfHelper
    {
        /// <summary>
        /// Copied from packInfo.zyType in the constructor. CheckJsbXxps branches on it to apply the
        /// 水利 minimum-share rule. The Init methods receive the same value as a parameter instead of
        /// reading this field.
        /// </summary>
        EnumClass.ZyType _sgZyType;
        /// <summary>
        /// Kept for its verInfo.dataVersion, which InitJsbXxps reads to choose between two sub-item
        /// texts. It must be assigned before the Init calls run, because InitJsbXxps dereferences
        /// it for 房建市政.
        /// </summary>
        PackageInfo _packInfo;
        /// <summary>
        /// Reference entries for the technical rejection table. Check methods increment their
        /// MatchCount, so a list reflects every check run since construction.
        /// </summary>
        public List<SGPstkInfo> TechRejectionItems = null;
        /// <summary>
        /// Commercial rejection reference, keyed by ClauseNo in CheckSwbCbps. Its MatchCount values
        /// are separate from TechRejectionItems, so the same clause number in both tables never
        /// counts as a repeat across them.
        /// </summary>
        public List<SGPstkInfo> _SwbfjList = null;
        /// <summary>
        /// Technical scoring reference, keyed by ClauseNo in CheckJsbXxps. For 水利 its rows depend
        /// on pbbfbh, and the list stays empty for any code other than CP31, CP32 or CP33.
        /// </summary>
        public List<SGPstkInfo> TechScoreItems = null;
        /// <summary>
        /// Abnormal-price parameter bands. The exact band text in ReviewFactor is the lookup key,
        /// and the band's weight is stored in LowerLimit, not in a weight field of its own.
        /// </summary>
        public List<SGPstkInfo> _YcdjcsList = null;
        /// <summary>
        /// Review methods accepted in the tenderer preliminary analysis table. CheckZbrcbfx only
        /// tests membership in this list and never changes MatchCount.
        /// </summary>
        public List<SGPstkInfo> TendererAnalysisMethods = null;


        /// <summary>
        /// pbbfbh switches optional rows: CP28, CP32 or CP30 add the 暗标 clause 1.4 for 房建市政, 水利 or
        /// 园林绿化 respectively. For 水利, CP31/CP32 versus CP33 also selects the scoring table. A
        /// zyType outside the three handled values leaves every list empty, so any later check that
        /// has at least one row fails on its first row.
        /// </summary>
        public SGPbbfHelper(PackageInfo packInfo, string pbbfbh)
        {
            // Both fields are set before the Init calls. If this assignment came after them,
            // InitJsbXxps would read verInfo from a null _packInfo in the 房建市政 branch and throw
            // NullReferenceException.
            _packInfo = packInfo;
            _sgZyType = packInfo.zyType;

            // Each Init method adds rows to its own list and first creates the list if it is null.
            // The fields are still null when the constructor runs, so every list starts with only
            // the rows for this zyType and pbbfbh.
            InitJsbCbps(_sgZyType, pbbfbh);
            InitSwbCbps(_sgZyType, pbbfbh);
            InitJsbXxps(_sgZyType, pbbfbh);
            InitYcdjsbcs(_sgZyType, pbbfbh);
            InitZbrcbfx(_sgZyType, pbbfbh);
        }

        /// <summary>
        /// Checks the technical rejection table. Columns tableCode+01 to +06 are clause number,
        /// category, factor, standard, chapter and method. Each row is found in TechRejectionItems
        /// by exact ClauseNo. Its five text fields are then compared after trailing ';', '；' and
        /// '。' are trimmed from both sides. Reference clauses that no row mentions are not
        /// reported. Only extra or repeated input clauses and differing texts produce lines.
        /// </summary>
        public string CheckJsbCbps(List<XElement> xElmentList, string tableCode)
        {
            // Collects one line per problem, each indented by four spaces. AppendLine adds
            // Environment.NewLine after every line, so the caller gets a ready-to-show block, or
            // an empty string.
            StringBuilder result = new StringBuilder();
            SGPstkInfo pfbzInfo = null;
            SGPstkInfo check = null;

            // xElmentList may hold several table elements. Rows from all of them are checked as
            // one table, so a clause that appears once in each of two elements is reported as
            // repeated.
            foreach (XElement xEle in xElmentList)
            {
                // Only direct children named 数据行子目 count as rows. Other children of the table
                // element are ignored, and nested rows are not searched.
                foreach (XElement xrow in xEle.Elements("数据行子目"))
                {
                    pfbzInfo = new SGPstkInfo();
                    // First throws InvalidOperationException when no column carries the wanted
                    // code. Attribute(...).Value throws NullReferenceException for a column
                    // element without 数据列代码. In both cases a malformed row aborts the whole check
                    // instead of adding a message. With tableCode "T", this line reads the column
                    // coded "T01".
                    pfbzInfo.ClauseNo = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "01").Value;
                    pfbzInfo.ClauseCategory = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "02").Value;
                    pfbzInfo.ReviewFactor = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "03").Value;
                    pfbzInfo.ReviewStandard = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "04").Value;
                    pfbzInfo.BidDocumentChapter = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "05").Value;
                    pfbzInfo.ReviewMethod = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "06").Value;

                    // FirstOrDefault returns the first reference whose ClauseNo is equal, using an
                    // untrimmed ordinal comparison. So "2.1 " with a trailing space, or "1.5(1)"
                    // with ASCII parentheses, does not find "2.1" or "1.5（1）". The lambda reads
                    // pfbzInfo while the query runs, and at that moment it is this row's object.
                    check = TechRejectionItems.FirstOrDefault(c => c.ClauseNo == pfbzInfo.ClauseNo);
                    // An unknown clause ends the check at once. Later rows are not compared and
                    // the repeated-clause scan is skipped, but lines already added for earlier
                    // rows stay in the returned text. The message names the technical rejection
                    // table whichever zyType is loaded.
                    if (check == null)
                    {
                        result.AppendLine(string.Format("    在技术标否决投标评审表中未找到条款号为“{0}”的评审标准", pfbzInfo.ClauseNo));
                        return result.ToString();
                    }
                    else
                    {
                        // TrimEnd removes any trailing run of the three characters in any order
                        // and mix. So "技术标初步评审；。" equals "技术标初步评审". A space after the punctuation
                        // stops the trim, so "技术标初步评审； " keeps its '；' and is reported as
                        // different.
                        if (pfbzInfo.ClauseCategory.TrimEnd(';', '；', '。') != check.ClauseCategory.TrimEnd(';', '；', '。'))
                            result.AppendLine(string.Format("    条款号为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致",
                                pfbzInfo.ClauseNo, pfbzInfo.ClauseCategory, check.ClauseCategory));
                        // Each field is compared separately, so one row can add up to five lines,
                        // one for each differing field. The clause number is repeated in each line
                        // to tie it back to the row.
                        if (pfbzInfo.ReviewFactor.TrimEnd(';', '；', '。') != check.ReviewFactor.TrimEnd(';', '；', '。'))
                            result.AppendLine(string.Format("    条款号为“{0}”的评审标准的评审因素“{1}”与应用文本中对应评审标准的评审因素“{2}”不一致",
                                pfbzInfo.ClauseNo, pfbzInfo.ReviewFactor, check.ReviewFactor));
                        // Entries flagged NoCheckPsbz leave ReviewStandard unset, and the flag
                        // short-circuits before TrimEnd is reached. Any reference entry without
                        // the flag must have ReviewStandard filled, otherwise the comparison
                        // throws.
                        if (!check.NoCheckPsbz && pfbzInfo.ReviewStandard.TrimEnd(';', '；', '。') != check.ReviewStandard.TrimEnd(';', '；', '。'))
                            result.AppendLine(string.Format("    条款号为“{0}”的评审标准“{1}”与应用文本中对应评审标准“{2}”不一致",
                                pfbzInfo.ClauseNo, pfbzInfo.ReviewStandard, check.ReviewStandard));
                        // A null input note is treated as empty. Reference entries with no chapter
                        // use "", so an empty input column matches them. Every rejection reference
                        // entry sets BidDocumentChapter, which the right-hand TrimEnd depends
                        // on.
                        if ((pfbzInfo.BidDocumentChapter ?? "").TrimEnd(';', '；', '。') != check.BidDocumentChapter.TrimEnd(';', '；', '。'))
                            result.AppendLine(string.Format("    条款号为“{0}”的评审标准的投标文件对应章节“{1}”与应用文本中对应评审标准的投标文件对应章节“{2}”不一致",
                                pfbzInfo.ClauseNo, pfbzInfo.BidDocumentChapter, check.BidDocumentChapter));
                        // Column 06 holds the review method, such as 形式性评审. It is compared against
                        // ReviewMethod in the reference entry.
                        if (pfbzInfo.ReviewMethod.TrimEnd(';', '；', '。') != check.ReviewMethod.TrimEnd(';', '；', '。'))
                            result.AppendLine(string.Format("    条款号为“{0}”的评审标准的评审方法“{1}”与应用文本中对应评审标准的评审方法“{2}”不一致",
                                pfbzInfo.ClauseNo, pfbzInfo.ReviewMethod, check.ReviewMethod));

                        // The count rises for every row that found a reference, whether or not its
                        // fields matched. A clause listed twice with different texts is therefore
                        // reported both for the differing fields and as repeated.
                        check.MatchCount++;
                    }
                }
            }

            // This scan runs only when every row found a reference. The counts are never reset
            // here. A clause matched once in each of two calls on the same instance reaches 2, so
            // the second call reports it as repeated.
            foreach (SGPstkInfo item in TechRejectionItems)
            {
                // One line per clause, however many copies there are. For example, rows 1.1, 1.2,
                // 1.1, 1.1 give 1.1 a count of 3 and add a single repeated line for it.
                if (item.MatchCount > 1) { result.AppendLine(string.Format("    条款号为“{0}”的评审标准重复", item.ClauseNo)); }
            }
            return result.ToString();
        }

        /// <summary>
        /// Uses the same row layout, lookup and early return as CheckJsbCbps, but against
        /// _SwbfjList. The one difference is the category column. It is compared exactly, without
        /// the trailing-punctuation trim, so "初步评审；" in the input differs from the reference
        /// "初步评审". The other four text fields are trimmed as in the technical check.
        /// </summary>
        public string CheckSwbCbps(List<XElement> xElmentList, string tableCode)
        {
            StringBuilder result = new StringBuilder();
            SGPstkInfo pfbzInfo = null;
            SGPstkInfo check = null;

            foreach (XElement xEle in xElmentList)
            {
                foreach (XElement xrow in xEle.Elements("数据行子目"))
                {
                    pfbzInfo = new SGPstkInfo();
                    // Columns 01 to 06 are in the same order as in the technical rejection table:
                    // clause number, category, factor, standard, chapter, method.
                    pfbzInfo.ClauseNo = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "01").Value;
                    pfbzInfo.ClauseCategory = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "02").Value;
                    pfbzInfo.ReviewFactor = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "03").Value;
                    pfbzInfo.ReviewStandard = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "04").Value;
                    pfbzInfo.BidDocumentChapter = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "05").Value;
                    pfbzInfo.ReviewMethod = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "06").Value;

                    // Commercial clause numbers differ by zyType. 水利 uses keys such as "1.2（1）"
                    // with full-width parentheses, while the other two types use plain "2.1"-style
                    // numbers. A table written for one type therefore stops at its first clause
                    // that the other type lacks.
                    check = _SwbfjList.FirstOrDefault(c => c.ClauseNo == pfbzInfo.ClauseNo);
                    // As in the technical check, the first unknown clause returns immediately with
                    // the lines gathered so far and skips the repeated-clause report.
                    if (check == null)
                    {
                        result.AppendLine(string.Format("    在商务标否决投标评审表中未找到条款号为“{0}”的评审标准", pfbzInfo.ClauseNo));
                        return result.ToString();
                    }
                    else
                    {
                        // An exact ordinal comparison. Any extra character, including trailing
                        // punctuation or a space, adds a category line for that clause.
                        if (pfbzInfo.ClauseCategory != check.ClauseCategory) result.AppendLine(string.Format("    条款号为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致",
                                pfbzInfo.ClauseNo, pfbzInfo.ClauseCategory, check.ClauseCategory));
                        // Factor, standard, chapter and method use the same trailing trim of ';',
                        // '；' and '。' as the technical rejection check.
                        if (pfbzInfo.ReviewFactor.TrimEnd(';', '；', '。') != check.ReviewFactor.TrimEnd(';', '；', '。'))
                            result.AppendLine(string.Format("    条款号为“{0}”的评审标准的评审因素“{1}”与应用文本中对应评审标准的评审因素“{2}”不一致",
                                pfbzInfo.ClauseNo, pfbzInfo.ReviewFactor, check.ReviewFactor));
                        // NoCheckPsbz is never set in the commercial reference lists, so every
                        // entry there must carry ReviewStandard.
                        if (!check.NoCheckPsbz && pfbzInfo.ReviewStandard.TrimEnd(';', '；', '。') != check.ReviewStandard.TrimEnd(';', '；', '。'))
                            result.AppendLine(string.Format("    条款号为“{0}”的评审标准“{1}”与应用文本中对应评审标准“{2}”不一致",
                                pfbzInfo.ClauseNo, pfbzInfo.ReviewStandard, check.ReviewStandard));
                        // Every commercial reference entry sets BidDocumentChapter, either to ""
                        // or to a chapter text, so the right-hand trim always has a string. An
                        // input chapter made only of the three trimmed characters matches "".
                        if ((pfbzInfo.BidDocumentChapter ?? "").TrimEnd(';', '；', '。') != check.BidDocumentChapter.TrimEnd(';', '；', '。'))
                            result.AppendLine(string.Format("    条款号为“{0}”的评审标准的投标文件对应章节“{1}”与应用文本中对应评审标准的投标文件对应章节“{2}”不一致",
                                pfbzInfo.ClauseNo, pfbzInfo.BidDocumentChapter, check.BidDocumentChapter));
                        if (pfbzInfo.ReviewMethod.TrimEnd(';', '；', '。') != check.ReviewMethod.TrimEnd(';', '；', '。'))
                            result.AppendLine(string.Format("    条款号为“{0}”的评审标准的评审方法“{1}”与应用文本中对应评审标准的评审方法“{2}”不一致",
                                pfbzInfo.ClauseNo, pfbzInfo.ReviewMethod, check.ReviewMethod));

                        // Same counting rule as the technical check: any row that found its clause
                        // adds one, whether its fields matched or not.
                        check.MatchCount++;
                    }
                }
            }
            // Repeated clauses are reported once each, after all rows have found a reference.
            // Counts left by earlier calls on this instance take part.
            foreach (SGPstkInfo item in _SwbfjList)
            {
                if (item.MatchCount > 1) { result.AppendLine(string.Format("    条款号为“{0}”的评审标准重复", item.ClauseNo)); }
            }
            return result.ToString();
        }

        /// <summary>
        /// Checks the technical scoring table. Columns 02 to 09 are factor, clause number,
        /// sub-item, sub-item upper score, sub-item lower score, chapter, factor maximum and factor
        /// minimum. Rows are found by ClauseNo in TechScoreItems. Only the sub-item upper score and
        /// the factor maximum are compared to the reference. 水利 adds a minimum-share rule, and the
        /// sub-item upper scores of all rows must total exactly 100.
        /// </summary>
        public string CheckJsbXxps(List<XElement> xElmentList, string tableCode)
        {
            StringBuilder result = new StringBuilder();
            SGPstkInfo pfbzInfo = null;
            // Totals the sub-item upper scores of every row read. Each row adds its value before
            // its reference lookup.
            decimal sumFzsx = 0;
            decimal sumFzxx = 0;

            bool isJznw2019 = false;
            if (_packInfo.zyType == EnumClass.ZyType.房建市政)
                isJznw2019 = !string.IsNullOrEmpty(_packInfo.verInfo.dataVersion)
                    && CheckHelper.FileVersionDb(_packInfo.verInfo.dataVersion, "C_Ver1_45_2019") >= 0;

            // Rows of all given elements are scored as one table, so the 100-point total spans
            // every element in xElmentList.
            foreach (XElement xEle in xElmentList)
            {
                foreach (XElement xrow in xEle.Elements("数据行子目"))
                {
                    pfbzInfo = new SGPstkInfo();
                    // The column order differs from the rejection tables. Here 02 is the factor
                    // and 03 the clause number, and column 01 is not read.
                    pfbzInfo.ReviewFactor = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "02").Value;
                    pfbzInfo.ClauseNo = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "03").Value;
                    pfbzInfo.SubItemContent = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "04").Value;
                    // decimal.Parse uses the current culture and throws FormatException on an
                    // empty or non-numeric cell. All four score columns must therefore hold
                    // numbers in every row, or the check ends with an exception rather than a
                    // message.
                    pfbzInfo.UpperLimit = decimal.Parse(xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "05").Value);
                    pfbzInfo.LowerLimit = decimal.Parse(xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "06").Value);
                    pfbzInfo.BidDocumentChapter = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "07").Value;
                    // The factor maximum and minimum repeat on each sub-item row of a factor. For
                    // example, rows 5.1 and 5.2 both carry 15 in column 08, and each is compared
                    // against its own reference entry.
                    pfbzInfo.ReviewFactorScoreMax = decimal.Parse(xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "08").Value);
                    pfbzInfo.ReviewFactorScoreMin = decimal.Parse(xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "09").Value);

                    // A row whose clause turns out to be unknown is still added here. The early
                    // return then means the total is never tested for that call.
                    sumFzsx += pfbzInfo.UpperLimit;
                    sumFzxx += pfbzInfo.LowerLimit;

                    // Found by exact, untrimmed ClauseNo. "11.1" and "11.10" are different keys,
                    // and a clause number with surrounding spaces is not found.
                    SGPstkInfo check = TechScoreItems.FirstOrDefault(c => c.ClauseNo == pfbzInfo.ClauseNo);
                    if (check == null)
                    {
                        // The first unknown clause ends the check, skipping both the 100-point
                        // total and the repeated-clause report.
                        result.AppendLine(string.Format("    在技术标评审因素细分表中未找到评审因素细分条款号为“{0}”的评审标准", pfbzInfo.ClauseNo));
                        return result.ToString();
                    }
                    else
                    {
                        // decimal equality ignores scale, so a cell "15.0" equals the reference
                        // 15. The message prints the parsed input with its own scale, such as
                        // 15.0.
                        if (pfbzInfo.UpperLimit != check.UpperLimit)
                            result.AppendLine(string.Format("    评审因素细分条款号为“{0}”的评审标准的分值上限“{1}”与应用文本中对应评审标准的分值上限“{2}”不一致",
                                pfbzInfo.ClauseNo, pfbzInfo.UpperLimit, check.UpperLimit));
                        // Sub-item lower scores, factor minimums, factor and sub-item texts and
                        // chapters are not compared with the reference. Only the two values tested
                        // here, plus the 水利 rule below, can produce a per-row line.
                        if (pfbzInfo.ReviewFactorScoreMax != check.ReviewFactorScoreMax)
                            result.AppendLine(string.Format("    评审因素细分条款号为“{0}”的评审标准的评审因素分值上限“{1}”与应用文本中对应评审标准的评审因素分值上限“{2}”不一致",
                                pfbzInfo.ClauseNo, pfbzInfo.ReviewFactorScoreMax, check.ReviewFactorScoreMax));

                        // For 水利 the factor minimum must reach a share of the factor maximum, and
                        // the reference ReviewFactorScoreMin is not consulted. Other types skip
                        // this block entirely.
                        if (_sgZyType == EnumClass.ZyType.水利)
                        {
                            // The share is 70% when tableCode starts with CP33 and 50% otherwise.
                            // It is chosen from tableCode alone, independently of the pbbfbh that
                            // loaded the reference rows.
                            decimal pfbz = tableCode.StartsWith("CP33") ? 0.7m : 0.5m;
                            // Multiplies the row's own factor maximum, which has just been
                            // compared with the reference. Example: a maximum of 15 with CP33
                            // gives 15 × 0.7 = 10.5, and with 50% it gives 7.5. decimal.Round to
                            // three places uses banker's rounding, which only matters if the
                            // product has more than three decimals.
                            decimal pfxx = decimal.Round(pfbzInfo.ReviewFactorScoreMax * pfbz, 3);
                            // A minimum equal to the bound passes, and only strictly lower values
                            // are reported. With the CP33 bound of 10.5, a minimum of 10 adds a
                            // line showing "70" and 10.5.
                            if (pfbzInfo.ReviewFactorScoreMin < pfxx)
                                result.AppendLine(string.Format("    评审因素细分条款号为“{0}”的评审标准的评审因素分值下限“{1}”得低于评审因素分值上限的{2}%“{3}”",
                                    pfbzInfo.ClauseNo, pfbzInfo.ReviewFactorScoreMin, (tableCode.StartsWith("CP33") ? "70" : "50"), pfxx));
                        }
                        // Counted only after all per-row comparisons, and counted whether or not
                        // they passed.
                        check.MatchCount++;
                    }
                }
            }
            // An exact decimal comparison, so 99.5 or 100.5 fails. With no rows at all the total
            // is 0 and this line is still added. The sub-item upper scores of each loaded scoring
            // list add up to 100, for example 房建市政 2+4+4+15+1+4+5+8+7+5+10+10+5+5+5+6+4. A table
            // whose upper scores all match its reference therefore passes here.
            if (sumFzsx != 100)
            {
                result.AppendLine(string.Format("    评审标准的分值上限总和需等于100（实际总分：{0}）", sumFzsx));
            }

            // Each sub-item has its own clause number, so a factor with several sub-items is not
            // counted as repeated. Only the same clause number on two rows, in this or an earlier
            // call on the instance, is.
            foreach (SGPstkInfo item in TechScoreItems)
            {
                if (item.MatchCount > 1)
                {
                    result.AppendLine(string.Format("    评审因素细分条款号为“{0}”的评审标准重复", item.ClauseNo));
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Checks the 潜在异常低价识别参数表. Column 02 is the ratio band text and column 03 its weight. Rows
        /// are found in _YcdjcsList by exact band text. Unlike the rejection checks, this one also
        /// reports bands missing from a non-empty table. isYcdjcl marks the table as required, and
        /// ycdjCode is only inserted into that message.
        /// </summary>
        public string CheckYcdjsbcs(List<XElement> xElmentList, string tableCode, bool isYcdjcl, string ycdjCode)
        {
            StringBuilder result = new StringBuilder();
            SGPstkInfo pfbzInfo = null;
            // Turns true on the first row of any element. It separates an absent table from a
            // present one for both the required-table rule and the missing-band report.
            bool hasData = false;
            foreach (XElement xEle in xElmentList)
            {
                foreach (XElement xrow in xEle.Elements("数据行子目"))
                {
                    hasData = true;
                    pfbzInfo = new SGPstkInfo();
                    // The band text is matched exactly, so the full-width '＜' and the '≥' must be
                    // the same characters as in the reference. "数值<75%" with a half-width '<' is
                    // not found and ends the check.
                    pfbzInfo.ReviewFactor = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "02").Value;
                    // The weight goes into LowerLimit, the field the reference uses for it. A
                    // blank or non-numeric cell throws FormatException.
                    pfbzInfo.LowerLimit = decimal.Parse(xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "03").Value);

                    // Looked up by ReviewFactor rather than ClauseNo, because these rows carry no
                    // clause number. The first matching band is used.
                    SGPstkInfo check = _YcdjcsList.FirstOrDefault(c => c.ReviewFactor == pfbzInfo.ReviewFactor);
                    if (check == null)
                    {
                        result.AppendLine(string.Format("    在潜在异常低价识别参数表中未找到投标人报价/最高投标限价为“{0}”的参数", pfbzInfo.ReviewFactor));
                        return result.ToString();
                    }
                    else
                    {
                        // Example: a row for 85%≤数值＜93% with weight 2, against reference 2.5, adds
                        // one line. A weight of 2.50 passes, since decimal equality ignores
                        // trailing zeros.
                        if (pfbzInfo.LowerLimit != check.LowerLimit)
                            result.AppendLine(string.Format("    投标人报价/最高投标限价为“{0}”的参数的权重“{1}”与应用文本中对应参数的权重“{2}”不一致",
                                pfbzInfo.ReviewFactor, pfbzInfo.LowerLimit, check.LowerLimit));
                        // Counted whether or not the weight matched, so a band given twice is
                        // reported as repeated even if both weights are right.
                        check.MatchCount++;
                    }
                }
            }
            // Only an empty table triggers this rule. A table with rows is validated in full
            // whatever isYcdjcl says, and an empty table with isYcdjcl false adds nothing here.
            if (isYcdjcl && !hasData)
            {
                result.AppendLine("    当【是否采用异常低价处理（" + ycdjCode + "）】为“是”，该表必填。");
            }
            // Walks every reference band once, so each band adds at most one missing line and one
            // repeated line.
            foreach (SGPstkInfo item in _YcdjcsList)
            {
                // Missing bands are reported only when some rows exist, and an empty table is left
                // to the isYcdjcl rule. Example: a table giving four of the five bands adds one
                // missing line for the fifth.
                if (hasData && item.MatchCount == 0)
                {
                    result.AppendLine(string.Format("    缺失投标人报价/最高投标限价为“{0}”的参数", item.ReviewFactor));
                }
                // A count above 1 means two or more rows named this band, in this call or together
                // with earlier calls on this instance.
                if (item.MatchCount > 1)
                {
                    result.AppendLine(string.Format("    投标人报价/最高投标限价为“{0}”的参数重复", item.ReviewFactor));
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Checks only that the review method in column 06 of each row is one of
        /// TendererAnalysisMethods, by exact text. No other column is read, and neither repeated
        /// nor absent methods are reported. Empty input returns an empty string.
        /// </summary>
        public string CheckZbrcbfx(List<XElement> xElmentList, string tableCode)
        {
            StringBuilder result = new StringBuilder();
            SGPstkInfo pfbzInfo = null;

            foreach (XElement xEle in xElmentList)
            {
                foreach (XElement xrow in xEle.Elements("数据行子目"))
                {
                    pfbzInfo = new SGPstkInfo();
                    // Only column 06 is read. A row without it makes First throw
                    // InvalidOperationException.
                    pfbzInfo.ReviewMethod = xrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == tableCode + "06").Value;

                    // Any stops at the first equal entry. The value is not trimmed here, so
                    // "形式性评审；" with trailing punctuation is rejected. The first unknown method
                    // returns at once with a single line.
                    if (!TendererAnalysisMethods.Any(c => c.ReviewMethod == pfbzInfo.ReviewMethod))
                    {
                        result.AppendLine(string.Format("    在招标人初步分析表中未找到评审方法为“{0}”的评审标准", pfbzInfo.ReviewMethod));
                        return result.ToString();
                    }
                }
            }
            return result.ToString();
        }




        /// <summary>
        /// Fills TechRejectionItems for the three handled zyType values, and other values add
        /// nothing. pbbfbh only decides whether the 暗标 clause 1.4 is inserted, and each branch
        /// tests its own code for it. Rows are added in clause order, while the checks look them up
        /// by number, so the order only affects the order of repeated-clause lines.
        /// </summary>
        private void InitJsbCbps(EnumClass.ZyType sgZyType, string pbbfbh)
        {
            // The field is still null when the constructor calls this, so a new list is created
            // before any row is added.
            if (TechRejectionItems == null)
                TechRejectionItems = new List<SGPstkInfo>();

            SGPstkInfo pfbzInfo = null;
            // 房建市政 uses the category 技术标初步评审. Clauses 1.x use 形式性评审, 2.x use 资格性评审, and 3.x and
            // 4.1 use 响应性评审.
            if (sgZyType == EnumClass.ZyType.房建市政)
            {
                // Every entry sets clause, category, method, factor and chapter. The standard is
                // set except where NoCheckPsbz is used.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.1";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "形式性评审";
                pfbzInfo.ReviewFactor = "投标文件签字盖章";
                pfbzInfo.ReviewStandard = "投标文件未经投标人盖章和法定代表人签字或盖章。";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.2";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "形式性评审";
                pfbzInfo.ReviewFactor = "联合体投标人";
                pfbzInfo.ReviewStandard = "投标联合体没有提交共同投标协议。即共同投标协议未按招标文件规定的格式、提交，未明确联合体牵头人和各方拟承担的工作和责任。";
                // A chapter text joins chapter, section and sub-section with ##. The whole string
                // is compared after the trailing trim, so the input must use the same wording and
                // separators.
                pfbzInfo.BidDocumentChapter = "第一章投标公函##第五节共同投标协议";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.3";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "形式性评审";
                pfbzInfo.ReviewFactor = "投标文件格式";
                pfbzInfo.ReviewStandard = "投标承诺书或投标函内容缺失。";
                // Alternative paths are joined with ';'. The check compares the joined string, not
                // a set of paths, so their order matters.
                pfbzInfo.BidDocumentChapter = "第一章投标公函##第一节投标承诺书;第一章投标公函##第二节投标函及投标函附录";
                TechRejectionItems.Add(pfbzInfo);

                // Only CP28 inserts 1.4 here. For any other pbbfbh, an input row numbered 1.4 is
                // reported as not found and ends the technical rejection check.
                if (pbbfbh == "CP28")
                {
                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "1.4";
                    pfbzInfo.ClauseCategory = "技术标初步评审";
                    pfbzInfo.ReviewMethod = "形式性评审";
                    pfbzInfo.ReviewFactor = "暗标要求";
                    pfbzInfo.ReviewStandard = "采用综合评估法的项目，投标文件的暗标处理不满足招标文件要求（暗标部分对应的投标文件章节中图片不为黑白图片，或图片中带有单位、人员等任何可辩识的名称、水印、标志、标记的）。";
                    pfbzInfo.BidDocumentChapter = "第二章商务和技术##第二节工程概况及重难点分析;第二章商务和技术##第三节施工总体部署##二、施工区段划分及施工总流程;第二章商务和技术##第四节主要施工方案及技术措施至第十二节投标人认为需要补充的其他内容";
                    TechRejectionItems.Add(pfbzInfo);
                }

                // Clause numbers are fixed strings, not positions, so 2.1 keeps its number whether
                // or not 1.4 was added.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.1";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "中小企业投标人资格";
                pfbzInfo.ReviewStandard = "如为政府投资项目采用整体/标段预留给中小企业，投标人未提交《中小企业声明函》或《中小企业声明函》填写不完整（投标人未填全声明信息：“投标人企业名称”、“营业收入”、“资产总额”、“中小企业类型”）或《中小企业声明函》中投标人提供的企业数据达不到中小企业范围。";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##二、投标人基本情况";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.2";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "证照要求";
                pfbzInfo.ReviewStandard = "营业执照、资质证书、安全生产许可证不一致，或前述证照无效；（投标文件中无需提供营业执照、资质证书、安全生产许可证等证明材料。）";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.3";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "资质要求";
                pfbzInfo.ReviewStandard = "投标人资质条件不符合招标文件要求；";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##二、投标人基本情况";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.4";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "项目负责人要求";
                // The review-standard text of this clause is not compared, so ReviewStandard is
                // left unset on purpose. Setting it alone would not enable a comparison unless
                // NoCheckPsbz is also cleared.
                pfbzInfo.NoCheckPsbz = true;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##三、项目组织管理机构##表1-4项目负责人简历表";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.5";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标人相关专业注册建造师要求";
                // Same unchecked-standard pattern as 2.4. The category, factor, chapter and method
                // of this clause are still compared.
                pfbzInfo.NoCheckPsbz = true;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.6";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "人员社保缴纳要求";
                pfbzInfo.ReviewStandard = "项目负责人、技术负责人、质量负责人、安全负责人的社保非本单位缴纳（已退休的人员除外）；或社保在单位分支机构（非独立法人）缴纳的视同本单位缴纳(社保缴纳由投标人在《投标承诺书》中承诺)。";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##三、项目组织管理机构";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.7";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "采用资格预审的项目要求";
                pfbzInfo.ReviewStandard = "采用资格预审的项目，投标文件与资格预审申请文件的项目负责人不一致（离职、重病、死亡的除外）;";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##三、项目组织管理机构";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.8";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "业绩要求";
                pfbzInfo.ReviewStandard = "企业类似项目业绩不符合招标文件的要求。";
                // The trailing ';' in this chapter is removed by the check's trim, so an input
                // chapter with or without it matches.
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##二、投标人基本情况;";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.9";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人为招标人不具有独立法人资格的附属机构（单位）；";
                // An empty chapter means the input column must be empty or consist only of ';',
                // '；' and '。', which all trim away.
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.10";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人与招标人存在利害关系且可能影响招标公正性；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.11";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人与本招标标段的其他投标人为同一个单位负责人；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.12";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人与本招标标段的其他投标人存在控股、管理关系；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.13";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人为本招标项目的代建单位，招标代理机构，承担设计、造价咨询、监理业务的单位；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.14";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人与本招标项目的代建单位、招标代理机构、设计单位、造价咨询机构、监理单位为同一法定代表人；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.15";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人与本招标项目的代建单位、招标代理机构、造价咨询机构、监理单位存在管理关系、相互控股或参股关系；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.16";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人被依法暂停或取消投标资格；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.17";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人被责令停业，暂扣或者吊销执照，或吊销资质证书；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.18";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人进入清算程序，或被宣告破产，或其他丧失履约能力的情形；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.19";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人在近三年内发生重大或特别重大施工质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.20";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人被市场监督机关在国家企业信用信息公示系统中列入严重违法失信企业名单；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.21";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人或其法定代表人、拟委任的项目负责人被最高人民法院在“信用中国”网站列入失信被执行人名单；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.22";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "在近三年内投标人或其法定代表人、拟委任的项目负责人有行贿犯罪行为；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.23";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人拖欠工人工资，情节严重被本市建设行政管理部门向社会公布且在公布的期限内；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.24";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标。";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                // From here to 4.1 the method is 响应性评审. The rejection lists use exactly the three
                // methods that CheckZbrcbfx accepts.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "3.1";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "投标保证金";
                pfbzInfo.ReviewStandard = "未按招标文件要求提交投标保证金（投标保函采用电子验证，以电子验证结果为准）；";
                pfbzInfo.BidDocumentChapter = "第一章投标公函##第四节投标保证金/投标保函";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "3.2";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "工期";
                pfbzInfo.ReviewStandard = "总工期超过招标文件规定（节点工期不作为否决内容）；";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第六节施工进度计划及保障措施";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "3.3";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "质量标准";
                pfbzInfo.ReviewStandard = "质量不满足招标文件规定；";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第八节质量保证体系及措施";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "3.4";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "技术方案要求";
                pfbzInfo.ReviewStandard = "采用经评审合理低价法的项目，投标人编制的技术方案与招标项目类别完全无关的（例：投标人在房建项目中递交了关于市政道路的技术方案；投标人在新建房建项目中递交了关于装修的技术方案等）。";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第二节工程概况及重难点分析至第十二节投标人认为需要补充的其他内容";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "3.5";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "分包要求";
                pfbzInfo.ReviewStandard = "投标人拟分包的专业工程不符合招标文件要求，专业工程拟分包单位数量大于招标文件规定上限，专业工程暂估价除外。";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第三节施工总体部署##一、拟分包计划";
                TechRejectionItems.Add(pfbzInfo);

                // 4.1 is the last 房建市政 row, and its chapter is empty.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "4.1";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "违法行为";
                pfbzInfo.ReviewStandard = "投标人在本标段中有串通投标、弄虚作假、行贿等违法行为。";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);
            }
            else if (sgZyType == EnumClass.ZyType.水利)
            {
                // 水利 uses the category 技术标否决投标评审 and nests items as "1.5（1）" with full-width
                // parentheses. These are distinct string keys, so "1.5(1)" with ASCII parentheses
                // is not found.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.1";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "形式性评审";
                pfbzInfo.ReviewFactor = "投标文件签字盖章";
                pfbzInfo.ReviewStandard = "投标文件未经投标人盖章和法定代表人签字或盖章。";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.2";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "形式性评审";
                pfbzInfo.ReviewFactor = "联合体投标人";
                // Standard texts differ slightly between types: this one reads 格式签署、提交, the 房建市政
                // one 格式、提交. A table copied from another type therefore reports a standard
                // mismatch.
                pfbzInfo.ReviewStandard = "投标联合体没有提交共同投标协议。即共同投标协议未按招标文件规定的格式签署、提交，未明确联合体牵头人和各方拟承担的工作和责任。";
                pfbzInfo.BidDocumentChapter = "第一章投标公函##第五节共同投标协议";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.3";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "形式性评审";
                pfbzInfo.ReviewFactor = "投标文件格式";
                pfbzInfo.ReviewStandard = "投标承诺书或投标函内容缺失。";
                pfbzInfo.BidDocumentChapter = "第一章投标公函##第一节投标承诺书;第一章投标公函##第二节投标函及投标函附录";
                TechRejectionItems.Add(pfbzInfo);

                // The 水利 暗标 clause depends on CP32, so CP31 and CP33 tables must not contain a 1.4
                // row.
                if (pbbfbh == "CP32")
                {
                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "1.4";
                    pfbzInfo.ClauseCategory = "技术标否决投标评审";
                    pfbzInfo.ReviewMethod = "形式性评审";
                    pfbzInfo.ReviewFactor = "暗标要求";
                    pfbzInfo.ReviewStandard = "采用综合评估法方法A的项目，投标文件的暗标处理不满足招标文件要求（暗标部分对应的投标文件章节中图片不为黑白图片，或图片中带有单位、人员等任何可辩识的名称、水印、标志、标记的）。";
                    pfbzInfo.BidDocumentChapter = "第二章商务和技术##第二节工程概况及重难点分析;第二章商务和技术##第三节施工总体部署##二、施工区段划分及施工总流程;第二章商务和技术##第四节主要施工方案及技术措施至第十二节投标人认为需要补充的其他内容";
                    TechRejectionItems.Add(pfbzInfo);
                }

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.5（1）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标人资格条件";
                pfbzInfo.ReviewStandard = "投标人不符合国家或招标文件规定的资格条件。（如为政府采购采用整体/标段预留给中小企业的项目，投标人未提交《中小企业声明函》。）";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##二、投标人基本情况";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.5（2）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "证照要求";
                pfbzInfo.ReviewStandard = "营业执照、资质证书、安全生产许可证不一致，或前述证照无效；（投标文件中无需提供营业执照、资质证书、安全生产许可证，以上海市建设市场管理信息平台统一生成的《投标企业基本情况表》和《投标企业法定代表人基本情况表》进行评审，如系统未成功生成上述表格的，则以评标当日由系统查询的信息进行评审。）";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                // 1.6 and 1.6（1） to 1.6（5） are separate keys. The parent 1.6 holds its own
                // standard and is matched like any other clause.
                pfbzInfo.ClauseNo = "1.6";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "资质要求";
                pfbzInfo.ReviewStandard = "投标人资质条件不符合招标文件要求；";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##二、投标人基本情况";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.6（1）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "项目负责人要求";
                // In this list the unchecked standards are 1.6（1） and 1.6（2）. Every other 水利
                // rejection row sets a standard that must match.
                pfbzInfo.NoCheckPsbz = true;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##三、项目组织管理机构##表1-4项目负责人简历表";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.6（2）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标人相关专业注册建造师要求";
                pfbzInfo.NoCheckPsbz = true;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.6（3）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "人员社保缴纳要求";
                pfbzInfo.ReviewStandard = "项目负责人、技术负责人、质量负责人、安全负责人的社保非本单位缴纳（已退休的人员除外）。社保在单位分支机构（非独立法人）缴纳的视同本单位缴纳。（社保缴纳由投标人在《投标承诺书》中承诺）。";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##三、项目组织管理机构";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.6（4）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "采用资格预审的项目要求";
                pfbzInfo.ReviewStandard = "采用资格预审的项目，投标文件与资格预审申请文件的项目负责人不一致（离职、重病、死亡的除外）；";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##三、项目组织管理机构";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.6（5）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "业绩要求";
                pfbzInfo.ReviewStandard = "企业、项目负责人类似项目业绩不符合招标文件的要求。";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##二、投标人基本情况";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                // The rows 1.7（1） to 1.7（16） share factor, method and an empty chapter. Only the
                // clause number and standard tell them apart.
                pfbzInfo.ClauseNo = "1.7（1）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人为招标人不具有独立法人资格的附属机构（单位）；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.7（2）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人与招标人存在利害关系且可能影响招标公正性；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.7（3）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人与本招标项目的其他投标人为同一个单位负责人；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.7（4）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人与本招标项目的其他投标人存在控股、管理关系；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.7（5）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人为本招标项目的代建单位，招标代理机构，承担设计、造价咨询、监理业务的单位；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.7（6）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人与本招标项目的代建单位、招标代理机构、设计单位、造价咨询机构、监理单位为同一法定代表人；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.7（7）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人与本招标项目的代建单位、招标代理机构、造价咨询机构、监理单位存在管理关系、相互控股或参股关系；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.7（8）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人被依法暂停或取消投标资格；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.7（9）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人被责令停业，暂扣或者吊销执照，或吊销资质证书；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.7（10）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人进入清算程序，或被宣告破产，或其他丧失履约能力的情形；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.7（11）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人在近三年内发生重大或特别重大施工质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.7（12）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人被市场监督机关在国家企业信用信息公示系统中列入严重违法失信企业名单；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.7（13）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人或其法定代表人、拟委任的项目负责人被最高人民法院在“信用中国”网站列入失信被执行人名单；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.7（14）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "在近三年内投标人或其法定代表人、拟委任的项目负责人有行贿犯罪行为；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.7（15）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人拖欠工人工资，情节严重被本市建设行政管理部门向社会公布且在公布的期限内；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.7（16）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标。";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                // 1.8 has the same standard text as the 水利 commercial clause 1.1, but it sits here
                // under 资格性评审. The two tables count it separately.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.8";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标备选方案";
                pfbzInfo.ReviewStandard = "同一投标人提交两个以上不同的投标文件或投标报价，但招标文件要求提交备选投标的除外。";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                // 1.9 is a heading row whose standard ends in 以下情形的 with no final punctuation. Its
                // sub-items 1.9（1） and 1.9（2） are separate rows.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.9";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "实质性要求";
                pfbzInfo.ReviewStandard = "投标文件没有对招标文件的实质性要求和条件作出响应，具体包括以下情形的";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.9（1）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "投标保证金";
                pfbzInfo.ReviewStandard = "未按招标文件要求提交投标保证金（投标保函采用电子验证，以电子验证结果为准）；";
                pfbzInfo.BidDocumentChapter = "第一章投标公函##第四节投标保证金/投标保函";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.9（2）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "工期";
                pfbzInfo.ReviewStandard = "总工期超过招标文件规定（节点工期不作为否决内容）；";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第六节施工进度计划及保障措施";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                // Unlike 1.9, the 1.10 group has no parent row, so an input row numbered plainly
                // 1.10 is reported as not found.
                pfbzInfo.ClauseNo = "1.10（1）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "质量标准";
                pfbzInfo.ReviewStandard = "质量不满足招标文件规定；";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第八节质量保证体系及措施";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.10（2）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "技术方案要求";
                pfbzInfo.ReviewStandard = "采用经评审合理低价法的项目，投标人编制的技术方案与招标项目类别完全无关的（例：投标人在水利项目中递交了关于市政道路的技术方案；投标人在新建项目中递交了关于维修的技术方案等）。";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第二节工程概况及重难点分析至第十二节投标人认为需要补充的其他内容";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.10（3）";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "分包要求";
                pfbzInfo.ReviewStandard = "投标人拟分包的专业工程不符合招标文件要求，专业工程拟分包单位数量大于招标文件规定上限，专业工程暂估价除外。";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第三节施工总体部署##一、拟分包计划";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.11";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "澄清和说明";
                pfbzInfo.ReviewStandard = "投标人不按评标委员会要求澄清、说明或补正；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.12";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "违法行为";
                pfbzInfo.ReviewStandard = "投标人在本标段中有串通投标、弄虚作假、行贿等违法行为。";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);
            }
            else if (sgZyType == EnumClass.ZyType.园林绿化)
            {
                // 园林绿化 follows the 房建市政 numbering with the category 技术标否决投标评审. Its 2.5 is a
                // site-staff clause, which moves the following 2.x items up by one, ending at
                // 2.25.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.1";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "形式性评审";
                pfbzInfo.ReviewFactor = "投标文件签字盖章";
                pfbzInfo.ReviewStandard = "投标文件未经投标人盖章和法定代表人签字或盖章。";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.2";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "形式性评审";
                pfbzInfo.ReviewFactor = "联合体投标人";
                // This standard reads 本项指 where the other types say 即, so the texts are not
                // interchangeable across types.
                pfbzInfo.ReviewStandard = "投标联合体没有提交共同投标协议。本项指共同投标协议未按招标文件规定的格式签署、提交，未明确联合体牵头人和各方拟承担的工作和责任。";
                pfbzInfo.BidDocumentChapter = "第一章投标公函##第五节共同投标协议";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.3";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "形式性评审";
                pfbzInfo.ReviewFactor = "投标文件格式";
                pfbzInfo.ReviewStandard = "投标承诺书或投标函内容缺失。";
                pfbzInfo.BidDocumentChapter = "第一章投标公函##第一节投标承诺书;第一章投标公函##第二节投标函及投标函附录";
                TechRejectionItems.Add(pfbzInfo);

                // CP30 enables the 园林绿化 暗标 clause, with the same chapter text as the other types'
                // 1.4.
                if (pbbfbh == "CP30")
                {
                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "1.4";
                    pfbzInfo.ClauseCategory = "技术标否决投标评审";
                    pfbzInfo.ReviewMethod = "形式性评审";
                    pfbzInfo.ReviewFactor = "暗标要求";
                    pfbzInfo.ReviewStandard = "采用综合评估法的项目，投标文件的暗标处理不满足招标文件要求（暗标部分对应的投标文件章节中图片不为黑白图片，或图片中带有单位、人员等任何可辩识的名称、水印、标志、标记的）。";
                    pfbzInfo.BidDocumentChapter = "第二章商务和技术##第二节工程概况及重难点分析;第二章商务和技术##第三节施工总体部署##二、施工区段划分及施工总流程;第二章商务和技术##第四节主要施工方案及技术措施至第十二节投标人认为需要补充的其他内容";
                    TechRejectionItems.Add(pfbzInfo);
                }

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.1";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "中小企业投标人资格";
                pfbzInfo.ReviewStandard = "如为政府投资项目采用整体/标段预留给中小企业，投标人未提交《中小企业声明函》或《中小企业声明函》填写不完整（投标人未填全声明信息：“投标人企业名称”、“营业收入”、“资产总额”、“中小企业类型”）或《中小企业声明函》中投标人提供的企业数据达不到中小企业范围。";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##二、投标人基本情况";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.2";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "证照要求";
                // Compared with 房建市政, this licence note adds that 园林绿化 firms need no 安全生产许可证, so
                // the two standards differ.
                pfbzInfo.ReviewStandard = "营业执照、资质证书、安全生产许可证不一致，或前述证照无效；（投标文件中无需提供营业执照、资质证书、安全生产许可证等证明材料，园林绿化施工企业无需安全生产许可证）";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.3";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "资质要求";
                pfbzInfo.ReviewStandard = "投标人资质条件不符合招标文件要求；";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##二、投标人基本情况";
                TechRejectionItems.Add(pfbzInfo);

                // Here the unchecked standards are 2.4 and 2.6. Clause 2.5 carries a standard that
                // must match.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.4";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "项目负责人要求";
                pfbzInfo.NoCheckPsbz = true;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##三、项目组织管理机构##表1-4项目负责人简历表";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.5";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "施工现场管理机构人员要求";
                // This chapter is 第二节项目组织管理机构 directly under the second chapter, unlike the
                // 三、项目组织管理机构 sub-section the other staff clauses use.
                pfbzInfo.ReviewStandard = "施工现场管理机构人员不符合招标文件要求。（园林绿化施工现场管理机构人员符合性情况需查询《投标单位拟派施工现场项目管理机构名单比对情况》。）";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第二节项目组织管理机构";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.6";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "投标人相关专业注册建造师要求";
                pfbzInfo.NoCheckPsbz = true;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.7";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "人员社保缴纳要求";
                pfbzInfo.ReviewStandard = "项目负责人、技术负责人、质量负责人、安全负责人等施工现场管理机构人员的社保非本单位缴纳（已退休的人员除外）；或社保在单位分支机构（非独立法人）缴纳的视同本单位缴纳(社保缴纳由投标人在《投标承诺书》中承诺)。";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##三、项目组织管理机构";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.8";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "采用资格预审的项目要求";
                pfbzInfo.ReviewStandard = "采用资格预审的项目，投标文件与资格预审申请文件的项目负责人及其他管理机构人员不一致（离职、重病、死亡的除外）；";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##三、项目组织管理机构";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.9";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "业绩要求";
                pfbzInfo.ReviewStandard = "企业、项目负责人类似项目业绩不符合招标文件的要求。";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##二、投标人基本情况;";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.10";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人为招标人不具有独立法人资格的附属机构（单位）；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.11";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人与招标人存在利害关系且可能影响招标公正性；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.12";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人与本招标标段的其他投标人为同一个单位负责人；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.13";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人与本招标标段的其他投标人存在控股、管理关系；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.14";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人为本招标项目的代建单位，招标代理机构，承担设计、造价咨询、监理业务的单位；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.15";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人与本招标项目的代建单位、招标代理机构、设计单位、造价咨询机构、监理单位为同一法定代表人；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.16";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人与本招标项目的代建单位、招标代理机构、造价咨询机构、监理单位存在管理关系、相互控股或参股关系；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.17";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人被依法暂停或取消投标资格；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.18";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人被责令停业，暂扣或者吊销执照，或吊销资质证书；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.19";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人进入清算程序，或被宣告破产，或其他丧失履约能力的情形；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.20";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人在近三年内发生重大或特别重大施工质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.21";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人被市场监督机关在国家企业信用信息公示系统中列入严重违法失信企业名单；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.22";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人或其法定代表人、拟委任的项目负责人被最高人民法院在“信用中国”网站列入失信被执行人名单；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.23";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "在近三年内投标人或其法定代表人、拟委任的项目负责人有行贿犯罪行为；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.24";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人拖欠工人工资，情节严重被本市建设行政管理部门向社会公布且在公布的期限内；";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                // 2.25 exists only for 园林绿化. 房建市政 has a similar standard as 2.24 with a different
                // ending, so the texts are not interchangeable.
                pfbzInfo.ClauseNo = "2.25";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "资格性评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewStandard = "投标人违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标的投标人。";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "3.1";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "投标保证金";
                pfbzInfo.ReviewStandard = "未按招标文件要求提交投标保证金（投标保函采用电子验证，以电子验证结果为准）；";
                pfbzInfo.BidDocumentChapter = "第一章投标公函##第四节投标保证金/投标保函";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "3.2";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "工期";
                pfbzInfo.ReviewStandard = "总工期超过招标文件规定（节点工期不作为否决内容）；";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第六节施工进度计划及保障措施";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "3.3";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "质量标准";
                pfbzInfo.ReviewStandard = "质量不满足招标文件规定；";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第八节质量保证体系及措施";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "3.4";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "技术方案要求";
                pfbzInfo.ReviewStandard = "采用经评审合理低价法的项目，投标人编制的技术方案与招标项目类别完全无关的（例：投标人在房建项目中递交了关于市政道路的技术方案；投标人在新建房建项目中递交了关于装修的技术方案等）。";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第二节工程概况及重难点分析至第十二节投标人认为需要补充的其他内容";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "3.5";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "分包要求";
                pfbzInfo.ReviewStandard = "投标人拟分包的专业工程不符合招标文件要求，专业工程拟分包单位数量大于招标文件规定上限，专业工程暂估价除外。";
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第三节施工总体部署##一、拟分包计划";
                TechRejectionItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "4.1";
                pfbzInfo.ClauseCategory = "技术标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "违法行为";
                pfbzInfo.ReviewStandard = "投标人在本标段中有串通投标、弄虚作假、行贿等违法行为。";
                pfbzInfo.BidDocumentChapter = "";
                TechRejectionItems.Add(pfbzInfo);
            }
        }

        /// <summary>
        /// Fills _SwbfjList. 房建市政 and 园林绿化 get identical rows with the category 初步评审 and clauses
        /// 1.1, 2.1 to 2.5 and 3.1. 水利 gets 商务标否决投标评审 with 1.1, 1.2（1） to 1.2（3） and 1.3. Other
        /// zyType values add nothing.
        /// </summary>
        private void InitSwbCbps(EnumClass.ZyType sgZyType, string pbbfbh)
        {
            // The field is null when the constructor calls this, so the list is created fresh.
            if (_SwbfjList == null)
                _SwbfjList = new List<SGPstkInfo>();

            SGPstkInfo pfbzInfo = null;

            // In the 房建市政 commercial rows, 1.1 is 形式性评审 and the rest are 响应性评审.
            if (sgZyType == EnumClass.ZyType.房建市政)
            {
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.1";
                // The category is compared untrimmed in CheckSwbCbps, so the input must carry 初步评审
                // exactly.
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "形式性评审";
                pfbzInfo.ReviewFactor = "提交备选投标方案";
                pfbzInfo.ReviewStandard = "同一投标人提交两个以上不同的投标文件或投标报价，但招标文件要求提交备选投标的除外。";
                pfbzInfo.BidDocumentChapter = "";
                _SwbfjList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.1";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "投标报价";
                // This standard ends with '。' while the 水利 1.2（1） version ends with '；'. The trim
                // accepts either ending, but the rest of the text must agree.
                pfbzInfo.ReviewStandard = "投标报价低于成本或高于招标文件设定的最高投标限价。";
                pfbzInfo.BidDocumentChapter = "第三章报价文件";
                _SwbfjList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.2";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "比对与澄清";
                pfbzInfo.ReviewStandard = "改变专业工程暂估价、材料（设备）暂估单价、暂列金额或者工程量（招标文件允许工程量改变的除外）；";
                pfbzInfo.BidDocumentChapter = "第三章报价文件";
                _SwbfjList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.3";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "比对与澄清";
                pfbzInfo.ReviewStandard = "增值税未按照招标文件规定费率计取（中小企业按相关规定计取费率的除外）；";
                pfbzInfo.BidDocumentChapter = "第三章报价文件";
                _SwbfjList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.4";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "比对与澄清";
                pfbzInfo.ReviewStandard = "投标文件投标函附录填报的人工费拨付比例低于招标文件前附表规定要求的；";
                pfbzInfo.BidDocumentChapter = "第一章投标公函##第二节投标函及投标函附录";
                _SwbfjList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.5";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "违法行为";
                pfbzInfo.ReviewStandard = "投标人在本标段中有串通投标、弄虚作假、行贿等违法行为的。";
                pfbzInfo.BidDocumentChapter = "";
                _SwbfjList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "3.1";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "澄清和说明";
                pfbzInfo.ReviewStandard = "投标人不按评标委员会要求澄清、说明或补正；";
                pfbzInfo.BidDocumentChapter = "";
                _SwbfjList.Add(pfbzInfo);
            }
            else if (sgZyType == EnumClass.ZyType.水利)
            {
                // 水利 splits the 投标报价 factor into 1.2（1） to 1.2（3）. All three share the factor
                // text, and lookup by clause number keeps them apart.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.1";
                // The category here is 商务标否决投标评审, not 初步评审, and CheckSwbCbps compares it without
                // trimming.
                pfbzInfo.ClauseCategory = "商务标否决投标评审";
                pfbzInfo.ReviewMethod = "形式性评审";
                pfbzInfo.ReviewFactor = "提交备选投标方案";
                pfbzInfo.ReviewStandard = "同一投标人提交两个以上不同的投标文件或投标报价，但招标文件要求提交备选投标的除外。";
                pfbzInfo.BidDocumentChapter = "";
                _SwbfjList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                // The full-width parentheses are part of the key, and the input must use the same
                // characters.
                pfbzInfo.ClauseNo = "1.2（1）";
                pfbzInfo.ClauseCategory = "商务标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "投标报价";
                pfbzInfo.ReviewStandard = "投标报价低于成本或高于招标文件设定的最高投标限价；";
                pfbzInfo.BidDocumentChapter = "第三章报价文件";
                _SwbfjList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.2（2）";
                pfbzInfo.ClauseCategory = "商务标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "投标报价";
                pfbzInfo.ReviewStandard = "改变专业工程暂估价、材料（设备）暂估单价、暂列金额或工程量（招标文件允许工程量改变的除外）；";
                pfbzInfo.BidDocumentChapter = "第三章报价文件";
                _SwbfjList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.2（3）";
                pfbzInfo.ClauseCategory = "商务标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "投标报价";
                pfbzInfo.ReviewStandard = "增值税未按照招标文件规定费率计取（中小企业按相关规定计取费率的除外）；";
                pfbzInfo.BidDocumentChapter = "第三章报价文件";
                _SwbfjList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.3";
                pfbzInfo.ClauseCategory = "商务标否决投标评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "违法行为";
                pfbzInfo.ReviewStandard = "投标人在本标段中有串通投标、弄虚作假、行贿等违法行为的。";
                pfbzInfo.BidDocumentChapter = "";
                _SwbfjList.Add(pfbzInfo);
            }
            else if (sgZyType == EnumClass.ZyType.园林绿化)
            {
                // Entry for entry the same rows as 房建市政, so one commercial table fits both types.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "1.1";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "形式性评审";
                pfbzInfo.ReviewFactor = "提交备选投标方案";
                pfbzInfo.ReviewStandard = "同一投标人提交两个以上不同的投标文件或投标报价，但招标文件要求提交备选投标的除外。";
                pfbzInfo.BidDocumentChapter = "";
                _SwbfjList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.1";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "投标报价";
                pfbzInfo.ReviewStandard = "投标报价低于成本或高于招标文件设定的最高投标限价。";
                pfbzInfo.BidDocumentChapter = "第三章报价文件";
                _SwbfjList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.2";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "比对与澄清";
                pfbzInfo.ReviewStandard = "改变专业工程暂估价、材料（设备）暂估单价、暂列金额或者工程量（招标文件允许工程量改变的除外）；";
                pfbzInfo.BidDocumentChapter = "第三章报价文件";
                _SwbfjList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.3";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "比对与澄清";
                pfbzInfo.ReviewStandard = "增值税未按照招标文件规定费率计取（中小企业按相关规定计取费率的除外）；";
                pfbzInfo.BidDocumentChapter = "第三章报价文件";
                _SwbfjList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.4";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "比对与澄清";
                pfbzInfo.ReviewStandard = "投标文件投标函附录填报的人工费拨付比例低于招标文件前附表规定要求的；";
                pfbzInfo.BidDocumentChapter = "第一章投标公函##第二节投标函及投标函附录";
                _SwbfjList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "2.5";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "违法行为";
                pfbzInfo.ReviewStandard = "投标人在本标段中有串通投标、弄虚作假、行贿等违法行为的。";
                pfbzInfo.BidDocumentChapter = "";
                _SwbfjList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ClauseNo = "3.1";
                pfbzInfo.ClauseCategory = "初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "澄清和说明";
                pfbzInfo.ReviewStandard = "投标人不按评标委员会要求澄清、说明或补正；";
                pfbzInfo.BidDocumentChapter = "";
                _SwbfjList.Add(pfbzInfo);
            }
        }

        /// <summary>
        /// Builds the technical scoring reference. LowerLimit and UpperLimit are the sub-item score
        /// range; ReviewFactorScoreMin and ReviewFactorScoreMax are the range of the whole factor,
        /// repeated on each of its sub-items.
        /// </summary>
        private void InitJsbXxps(EnumClass.ZyType sgZyType, string pbbfbh)
        {
            // The field is null when the constructor calls this, so a new list is created.
            if (TechScoreItems == null)
                TechScoreItems = new List<SGPstkInfo>();

            SGPstkInfo pfbzInfo = null;

            // 房建市政 and 园林绿化 carry full texts, with 17 sub-items in 11 factors. Within each factor
            // the sub-item upper scores add up to its ReviewFactorScoreMax, and the lower scores
            // add up to its ReviewFactorScoreMin. Example: factor 1 has uppers 2+4+4 = 10 and
            // lowers 1+2+2 = 5.
            if (sgZyType == EnumClass.ZyType.房建市政)
            {
                bool isJznw2019 = false;
                // True only when dataVersion is non-empty and FileVersionDb returns zero or more
                // for it against the fixed string. It switches the SubItemContent of 2.1 and 4.1
                // to the longer texts.
                isJznw2019 = !string.IsNullOrEmpty(_packInfo.verInfo.dataVersion)
                    && CheckHelper.FileVersionDb(_packInfo.verInfo.dataVersion, "C_Ver1_45_2019") >= 0;

                #region
                // The factor text, including its score range, is repeated on each sub-item of the
                // factor, as are the factor minimum and maximum.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "投标人情况及技术标编制说明（5-10分）";
                pfbzInfo.ClauseNo = "1.1";
                pfbzInfo.SubItemContent = "技术标编制说明";
                pfbzInfo.LowerLimit = 1;
                pfbzInfo.UpperLimit = 2;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术标##第一节投标人情况及技术标编制说明##一、技术标编制说明";
                pfbzInfo.ReviewFactorScoreMin = 5;
                pfbzInfo.ReviewFactorScoreMax = 10;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "投标人情况及技术标编制说明（5-10分）";
                pfbzInfo.ClauseNo = "1.2";
                pfbzInfo.SubItemContent = "投标人拟派的项目负责人及项目团队情况、项目管理组织架构、项目负责人答辩情况（如有，参加答辩的项目负责人未到场的。技术标详细评审不合格）";
                pfbzInfo.LowerLimit = 2;
                pfbzInfo.UpperLimit = 4;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##二、投标人基本情况；三、项目管理组织架构";
                pfbzInfo.ReviewFactorScoreMin = 5;
                pfbzInfo.ReviewFactorScoreMax = 10;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "投标人情况及技术标编制说明（5-10分）";
                pfbzInfo.ClauseNo = "1.3";
                pfbzInfo.SubItemContent = "企业及项目负责人类似业绩";
                pfbzInfo.LowerLimit = 2;
                pfbzInfo.UpperLimit = 4;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##一、投标人基本情况;二、项目组织管理机构";
                pfbzInfo.ReviewFactorScoreMin = 5;
                pfbzInfo.ReviewFactorScoreMax = 10;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "工程概况及重难点分析（7.5-15分）";
                pfbzInfo.ClauseNo = "2.1";
                // The version flag only changes this text. The limits of 2.1 stay 7.5 to 15 either
                // way.
                if (isJznw2019) pfbzInfo.SubItemContent = "建设条件分析、工程重难点分析。对绿色建筑设计专篇内容的响应程度、绿色施工方案的合理性及落地性、绿色建筑关键指标、施工工艺与选材的合理性进行评审。";
                else pfbzInfo.SubItemContent = "建设条件分析、工程重难点分析";
                pfbzInfo.LowerLimit = 7.5M;
                pfbzInfo.UpperLimit = 15;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第二节工程概况及重难点分析";
                pfbzInfo.ReviewFactorScoreMin = 7.5M;
                pfbzInfo.ReviewFactorScoreMax = 15;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "施工总体部署（2.5-5分）";
                pfbzInfo.ClauseNo = "3.1";
                pfbzInfo.SubItemContent = "拟分包计划";
                // 3.1 has the smallest range, 0.5 to 1. Its factor maximum 5 equals 1 + 4 from 3.1
                // and 3.2.
                pfbzInfo.LowerLimit = 0.5M;
                pfbzInfo.UpperLimit = 1;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第三节施工总体部署##一、拟分包计划";
                pfbzInfo.ReviewFactorScoreMin = 2.5M;
                pfbzInfo.ReviewFactorScoreMax = 5;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "施工总体部署（2.5-5分）";
                pfbzInfo.ClauseNo = "3.2";
                pfbzInfo.SubItemContent = "施工区段划分、施工总流程";
                pfbzInfo.LowerLimit = 2;
                pfbzInfo.UpperLimit = 4;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第三节施工总体部署##二、施工区段划分及施工总流程";
                pfbzInfo.ReviewFactorScoreMin = 2.5M;
                pfbzInfo.ReviewFactorScoreMax = 5;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "主要施工方案及技术措施（2.5-5分）";
                pfbzInfo.ClauseNo = "4.1";
                if (isJznw2019) pfbzInfo.SubItemContent = "分部分项工程施工方案、专项技术方案、季节性施工保障。施工碳排放目标清晰，绿色施工措施可行。采用智能建造专项技术，智能建造技术应用方案与各施工工序有效融合、人机协同程度高，配备智能化专业技术人员。";
                else pfbzInfo.SubItemContent = "分部分项工程施工方案、专项技术方案、季节性施工保障";
                pfbzInfo.LowerLimit = 2.5M;
                pfbzInfo.UpperLimit = 5;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第四节主要施工方案及技术措施";
                pfbzInfo.ReviewFactorScoreMin = 2.5M;
                pfbzInfo.ReviewFactorScoreMax = 5;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "施工现场平面布置（7.5-15分）";
                pfbzInfo.ClauseNo = "5.1";
                pfbzInfo.SubItemContent = "总平面布置图";
                pfbzInfo.LowerLimit = 3;
                pfbzInfo.UpperLimit = 8;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第五节施工现场平面布置##一、施工总平面图";
                pfbzInfo.ReviewFactorScoreMin = 7.5M;
                pfbzInfo.ReviewFactorScoreMax = 15;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "施工现场平面布置（7.5-15分）";
                pfbzInfo.ClauseNo = "5.2";
                pfbzInfo.SubItemContent = "临时设施规划";
                pfbzInfo.LowerLimit = 4.5M;
                pfbzInfo.UpperLimit = 7;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第五节施工现场平面布置##二、临时实施规划";
                pfbzInfo.ReviewFactorScoreMin = 7.5M;
                pfbzInfo.ReviewFactorScoreMax = 15;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "施工进度计划及保障措施（7.5-15分）";
                pfbzInfo.ClauseNo = "6.1";
                pfbzInfo.SubItemContent = "工期目标及进度保障措施";
                pfbzInfo.LowerLimit = 3.5M;
                pfbzInfo.UpperLimit = 5;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第六节施工进度计划及保障措施##一、工期目标及进度保障措施";
                pfbzInfo.ReviewFactorScoreMin = 7.5M;
                pfbzInfo.ReviewFactorScoreMax = 15;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "施工进度计划及保障措施（7.5-15分）";
                pfbzInfo.ClauseNo = "6.2";
                pfbzInfo.SubItemContent = "施工进度计划图表";
                pfbzInfo.LowerLimit = 4;
                pfbzInfo.UpperLimit = 10;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第六节施工进度计划及保障措施##二、施工进度计划图表";
                pfbzInfo.ReviewFactorScoreMin = 7.5M;
                pfbzInfo.ReviewFactorScoreMax = 15;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "资源配置方案（5-10分）";
                pfbzInfo.ClauseNo = "7.1";
                pfbzInfo.SubItemContent = "劳动力、材料供应、机械设备配置";
                pfbzInfo.LowerLimit = 5;
                pfbzInfo.UpperLimit = 10;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第七节资源配置方案";
                pfbzInfo.ReviewFactorScoreMin = 5;
                pfbzInfo.ReviewFactorScoreMax = 10;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "质量保证体系及措施（2.5-5分）";
                pfbzInfo.ClauseNo = "8.1";
                pfbzInfo.SubItemContent = "质量管理体系、质量控制要点、成品计划保护、创优计划";
                pfbzInfo.LowerLimit = 2.5M;
                pfbzInfo.UpperLimit = 5;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第八节质量保证体系及措施";
                pfbzInfo.ReviewFactorScoreMin = 2.5M;
                pfbzInfo.ReviewFactorScoreMax = 5;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "安全文明施工与环保措施（2.5-5分）";
                pfbzInfo.ClauseNo = "9.1";
                pfbzInfo.SubItemContent = "安全管理体系、安全技术措施、文明施工与环保、绿色施工";
                pfbzInfo.LowerLimit = 2.5M;
                pfbzInfo.UpperLimit = 5;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第九节##安全文明施工与环保措施";
                pfbzInfo.ReviewFactorScoreMin = 2.5M;
                pfbzInfo.ReviewFactorScoreMax = 5;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "新技术应用与创新（2.5-5分）";
                pfbzInfo.ClauseNo = "10.1";
                pfbzInfo.SubItemContent = "四新技术应用、技术创新点";
                pfbzInfo.LowerLimit = 2.5M;
                pfbzInfo.UpperLimit = 5;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第十节新技术应用与创新";
                pfbzInfo.ReviewFactorScoreMin = 2.5M;
                pfbzInfo.ReviewFactorScoreMax = 5;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "应急预案与风险管理（5-10分）";
                pfbzInfo.ClauseNo = "11.1";
                pfbzInfo.SubItemContent = "风险识别、应急预案、风险控制";
                pfbzInfo.LowerLimit = 3;
                pfbzInfo.UpperLimit = 6;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第十一节应急预案与风险管理";
                pfbzInfo.ReviewFactorScoreMin = 5;
                pfbzInfo.ReviewFactorScoreMax = 10;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "应急预案与风险管理（5-10分）";
                pfbzInfo.ClauseNo = "11.2";
                pfbzInfo.SubItemContent = "危大工程识别和风险管理措施";
                pfbzInfo.LowerLimit = 2;
                pfbzInfo.UpperLimit = 4;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第十一节应急预案与风险管理";
                pfbzInfo.ReviewFactorScoreMin = 5;
                pfbzInfo.ReviewFactorScoreMax = 10;
                TechScoreItems.Add(pfbzInfo);
                #endregion
            }
            else if (sgZyType == EnumClass.ZyType.水利)
            {
                // Water-conservancy entries hold only the number and limits, since only the upper
                // scores are compared. ReviewFactorScoreMin stays 0, because the lower bound is
                // derived as a percentage in the check instead.
                if (pbbfbh == "CP31" || pbbfbh == "CP32")
                {
                    #region
                    // CP31 and CP32 share one table of 16 sub-items. There is no 11.2, and 11.1
                    // alone takes the factor's full 10 points. Within each factor the lower scores
                    // add up to half the maximum, for example 1+2+2 = 5 of 10, which matches the
                    // 50% rule for non-CP33 tables.
                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "1.1";
                    pfbzInfo.LowerLimit = 1;
                    pfbzInfo.UpperLimit = 2;
                    // The input's factor maximum must equal this value. The input's own maximum is
                    // then what the 50% or 70% rule multiplies.
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "1.2";
                    pfbzInfo.LowerLimit = 2;
                    pfbzInfo.UpperLimit = 4;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "1.3";
                    pfbzInfo.LowerLimit = 2;
                    pfbzInfo.UpperLimit = 4;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "2.1";
                    pfbzInfo.LowerLimit = 7.5M;
                    pfbzInfo.UpperLimit = 15;
                    pfbzInfo.ReviewFactorScoreMax = 15;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "3.1";
                    pfbzInfo.LowerLimit = 0.5M;
                    pfbzInfo.UpperLimit = 1;
                    pfbzInfo.ReviewFactorScoreMax = 5;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "3.2";
                    pfbzInfo.LowerLimit = 2;
                    pfbzInfo.UpperLimit = 4;
                    pfbzInfo.ReviewFactorScoreMax = 5;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "4.1";
                    pfbzInfo.LowerLimit = 2.5M;
                    pfbzInfo.UpperLimit = 5;
                    pfbzInfo.ReviewFactorScoreMax = 5;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "5.1";
                    pfbzInfo.LowerLimit = 3;
                    pfbzInfo.UpperLimit = 8;
                    pfbzInfo.ReviewFactorScoreMax = 15;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "5.2";
                    pfbzInfo.LowerLimit = 4.5M;
                    pfbzInfo.UpperLimit = 7;
                    pfbzInfo.ReviewFactorScoreMax = 15;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "6.1";
                    pfbzInfo.LowerLimit = 3.5M;
                    pfbzInfo.UpperLimit = 5;
                    pfbzInfo.ReviewFactorScoreMax = 15;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "6.2";
                    pfbzInfo.LowerLimit = 4;
                    pfbzInfo.UpperLimit = 10;
                    pfbzInfo.ReviewFactorScoreMax = 15;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "7.1";
                    pfbzInfo.LowerLimit = 5;
                    pfbzInfo.UpperLimit = 10;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "8.1";
                    pfbzInfo.LowerLimit = 2.5M;
                    pfbzInfo.UpperLimit = 5;
                    pfbzInfo.ReviewFactorScoreMax = 5;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "9.1";
                    pfbzInfo.LowerLimit = 2.5M;
                    pfbzInfo.UpperLimit = 5;
                    pfbzInfo.ReviewFactorScoreMax = 5;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "10.1";
                    pfbzInfo.LowerLimit = 2.5M;
                    pfbzInfo.UpperLimit = 5;
                    pfbzInfo.ReviewFactorScoreMax = 5;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "11.1";
                    pfbzInfo.LowerLimit = 5;
                    pfbzInfo.UpperLimit = 10;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    TechScoreItems.Add(pfbzInfo);
                    #endregion
                }
                else if (pbbfbh == "CP33")
                {
                    #region
                    // CP33 keeps the upper scores and maxima of CP31/CP32 but raises the lower
                    // scores. Per factor they add up to 70% of the maximum, for example 1+3+3 = 7
                    // of 10, in line with the 70% rule for tables whose code starts with CP33.
                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "1.1";
                    pfbzInfo.LowerLimit = 1;
                    pfbzInfo.UpperLimit = 2;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "1.2";
                    pfbzInfo.LowerLimit = 3;
                    pfbzInfo.UpperLimit = 4;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "1.3";
                    pfbzInfo.LowerLimit = 3;
                    pfbzInfo.UpperLimit = 4;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "2.1";
                    // 10.5 is 0.7 × 15, the whole minimum for a single-sub-item factor.
                    pfbzInfo.LowerLimit = 10.5M;
                    pfbzInfo.UpperLimit = 15;
                    pfbzInfo.ReviewFactorScoreMax = 15;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "3.1";
                    pfbzInfo.LowerLimit = 0.5M;
                    pfbzInfo.UpperLimit = 1;
                    pfbzInfo.ReviewFactorScoreMax = 5;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "3.2";
                    pfbzInfo.LowerLimit = 3;
                    pfbzInfo.UpperLimit = 4;
                    pfbzInfo.ReviewFactorScoreMax = 5;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "4.1";
                    pfbzInfo.LowerLimit = 3.5M;
                    pfbzInfo.UpperLimit = 5;
                    pfbzInfo.ReviewFactorScoreMax = 5;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "5.1";
                    pfbzInfo.LowerLimit = 5;
                    pfbzInfo.UpperLimit = 8;
                    pfbzInfo.ReviewFactorScoreMax = 15;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "5.2";
                    pfbzInfo.LowerLimit = 5.5M;
                    pfbzInfo.UpperLimit = 7;
                    pfbzInfo.ReviewFactorScoreMax = 15;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "6.1";
                    pfbzInfo.LowerLimit = 4;
                    pfbzInfo.UpperLimit = 5;
                    pfbzInfo.ReviewFactorScoreMax = 15;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "6.2";
                    pfbzInfo.LowerLimit = 6.5M;
                    pfbzInfo.UpperLimit = 10;
                    pfbzInfo.ReviewFactorScoreMax = 15;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "7.1";
                    pfbzInfo.LowerLimit = 7;
                    pfbzInfo.UpperLimit = 10;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "8.1";
                    pfbzInfo.LowerLimit = 3.5M;
                    pfbzInfo.UpperLimit = 5;
                    pfbzInfo.ReviewFactorScoreMax = 5;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "9.1";
                    pfbzInfo.LowerLimit = 3.5M;
                    pfbzInfo.UpperLimit = 5;
                    pfbzInfo.ReviewFactorScoreMax = 5;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "10.1";
                    pfbzInfo.LowerLimit = 3.5M;
                    pfbzInfo.UpperLimit = 5;
                    pfbzInfo.ReviewFactorScoreMax = 5;
                    TechScoreItems.Add(pfbzInfo);

                    pfbzInfo = new SGPstkInfo();
                    pfbzInfo.ClauseNo = "11.1";
                    pfbzInfo.LowerLimit = 7;
                    pfbzInfo.UpperLimit = 10;
                    pfbzInfo.ReviewFactorScoreMax = 10;
                    TechScoreItems.Add(pfbzInfo);
                    #endregion
                }
            }
            else if (sgZyType == EnumClass.ZyType.园林绿化)
            {
                #region
                // 园林绿化 repeats the 房建市政 scores without the version switch. Only some sub-item
                // texts differ, for example 8.1, which names 绿化养护.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "投标人情况及技术标编制说明（5-10分）";
                pfbzInfo.ClauseNo = "1.1";
                pfbzInfo.SubItemContent = "技术标编制说明";
                pfbzInfo.LowerLimit = 1;
                pfbzInfo.UpperLimit = 2;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术标##第一节投标人情况及技术标编制说明##一、技术标编制说明";
                pfbzInfo.ReviewFactorScoreMin = 5;
                pfbzInfo.ReviewFactorScoreMax = 10;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "投标人情况及技术标编制说明（5-10分）";
                pfbzInfo.ClauseNo = "1.2";
                pfbzInfo.SubItemContent = "投标人拟派的项目负责人及项目团队情况、项目管理组织架构、项目负责人答辩情况（如有，参加答辩的项目负责人未到场的。技术标详细评审不合格）";
                pfbzInfo.LowerLimit = 2;
                pfbzInfo.UpperLimit = 4;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##二、投标人基本情况；三、项目管理组织架构";
                pfbzInfo.ReviewFactorScoreMin = 5;
                pfbzInfo.ReviewFactorScoreMax = 10;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "投标人情况及技术标编制说明（5-10分）";
                pfbzInfo.ClauseNo = "1.3";
                pfbzInfo.SubItemContent = "企业及项目负责人类似业绩";
                pfbzInfo.LowerLimit = 2;
                pfbzInfo.UpperLimit = 4;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第一节投标人情况及技术标编制说明##一、投标人基本情况;二、项目组织管理机构";
                pfbzInfo.ReviewFactorScoreMin = 5;
                pfbzInfo.ReviewFactorScoreMax = 10;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "工程概况及重难点分析（7.5-15分）";
                pfbzInfo.ClauseNo = "2.1";
                pfbzInfo.SubItemContent = "建设条件分析、工程重难点分析";
                pfbzInfo.LowerLimit = 7.5M;
                pfbzInfo.UpperLimit = 15;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第二节工程概况及重难点分析";
                pfbzInfo.ReviewFactorScoreMin = 7.5M;
                pfbzInfo.ReviewFactorScoreMax = 15;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "施工总体部署（2.5-5分）";
                pfbzInfo.ClauseNo = "3.1";
                pfbzInfo.SubItemContent = "拟分包计划";
                pfbzInfo.LowerLimit = 0.5M;
                pfbzInfo.UpperLimit = 1;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第三节施工总体部署##一、拟分包计划";
                pfbzInfo.ReviewFactorScoreMin = 2.5M;
                pfbzInfo.ReviewFactorScoreMax = 5;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "施工总体部署（2.5-5分）";
                pfbzInfo.ClauseNo = "3.2";
                pfbzInfo.SubItemContent = "施工区段划分、施工总流程";
                pfbzInfo.LowerLimit = 2;
                pfbzInfo.UpperLimit = 4;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第三节施工总体部署##二、施工区段划分及施工总流程";
                pfbzInfo.ReviewFactorScoreMin = 2.5M;
                pfbzInfo.ReviewFactorScoreMax = 5;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "主要施工方案及技术措施（2.5-5分）";
                pfbzInfo.ClauseNo = "4.1";
                pfbzInfo.SubItemContent = "分部分项工程施工方案、专项技术方案、季节性施工保障";
                pfbzInfo.LowerLimit = 2.5M;
                pfbzInfo.UpperLimit = 5;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第四节主要施工方案及技术措施";
                pfbzInfo.ReviewFactorScoreMin = 2.5M;
                pfbzInfo.ReviewFactorScoreMax = 5;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "施工现场平面布置（7.5-15分）";
                pfbzInfo.ClauseNo = "5.1";
                pfbzInfo.SubItemContent = "总平面布置图";
                pfbzInfo.LowerLimit = 3;
                pfbzInfo.UpperLimit = 8;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第五节施工现场平面布置##一、施工总平面图";
                pfbzInfo.ReviewFactorScoreMin = 7.5M;
                pfbzInfo.ReviewFactorScoreMax = 15;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "施工现场平面布置（7.5-15分）";
                pfbzInfo.ClauseNo = "5.2";
                pfbzInfo.SubItemContent = "临时设施规划";
                pfbzInfo.LowerLimit = 4.5M;
                pfbzInfo.UpperLimit = 7;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第五节施工现场平面布置##二、临时实施规划";
                pfbzInfo.ReviewFactorScoreMin = 7.5M;
                pfbzInfo.ReviewFactorScoreMax = 15;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "施工进度计划及保障措施（7.5-15分）";
                pfbzInfo.ClauseNo = "6.1";
                pfbzInfo.SubItemContent = "工期目标及进度保障措施";
                pfbzInfo.LowerLimit = 3.5M;
                pfbzInfo.UpperLimit = 5;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第六节施工进度计划及保障措施##一、工期目标及进度保障措施";
                pfbzInfo.ReviewFactorScoreMin = 7.5M;
                pfbzInfo.ReviewFactorScoreMax = 15;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "施工进度计划及保障措施（7.5-15分）";
                pfbzInfo.ClauseNo = "6.2";
                pfbzInfo.SubItemContent = "施工进度计划图表";
                pfbzInfo.LowerLimit = 4;
                pfbzInfo.UpperLimit = 10;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第六节施工进度计划及保障措施##二、施工进度计划图表";
                pfbzInfo.ReviewFactorScoreMin = 7.5M;
                pfbzInfo.ReviewFactorScoreMax = 15;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "资源配置方案（5-10分）";
                pfbzInfo.ClauseNo = "7.1";
                pfbzInfo.SubItemContent = "劳动力、材料供应、机械设备配置";
                pfbzInfo.LowerLimit = 5;
                pfbzInfo.UpperLimit = 10;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第七节资源配置方案";
                pfbzInfo.ReviewFactorScoreMin = 5;
                pfbzInfo.ReviewFactorScoreMax = 10;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "质量保证体系及措施（2.5-5分）";
                pfbzInfo.ClauseNo = "8.1";
                pfbzInfo.SubItemContent = "质量管理体系、质量控制要点、成品保护（绿化养护）计划、创优计划";
                pfbzInfo.LowerLimit = 2.5M;
                pfbzInfo.UpperLimit = 5;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第八节质量保证体系及措施";
                pfbzInfo.ReviewFactorScoreMin = 2.5M;
                pfbzInfo.ReviewFactorScoreMax = 5;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "安全文明施工与环保措施（2.5-5分）";
                pfbzInfo.ClauseNo = "9.1";
                pfbzInfo.SubItemContent = "安全管理体系、安全技术措施、文明施工与环保、绿色施工";
                pfbzInfo.LowerLimit = 2.5M;
                pfbzInfo.UpperLimit = 5;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第九节##安全文明施工与环保措施";
                pfbzInfo.ReviewFactorScoreMin = 2.5M;
                pfbzInfo.ReviewFactorScoreMax = 5;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "新技术应用与创新（2.5-5分）";
                pfbzInfo.ClauseNo = "10.1";
                pfbzInfo.SubItemContent = "四新技术应用、技术创新点";
                pfbzInfo.LowerLimit = 2.5M;
                pfbzInfo.UpperLimit = 5;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第十节新技术应用与创新";
                pfbzInfo.ReviewFactorScoreMin = 2.5M;
                pfbzInfo.ReviewFactorScoreMax = 5;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "应急预案与风险管理（5-10分）";
                pfbzInfo.ClauseNo = "11.1";
                pfbzInfo.SubItemContent = "风险识别、应急预案、风险控制";
                pfbzInfo.LowerLimit = 3;
                pfbzInfo.UpperLimit = 6;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第十一节应急预案与风险管理";
                pfbzInfo.ReviewFactorScoreMin = 5;
                pfbzInfo.ReviewFactorScoreMax = 10;
                TechScoreItems.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "应急预案与风险管理（5-10分）";
                pfbzInfo.ClauseNo = "11.2";
                pfbzInfo.SubItemContent = "危大工程识别和风险管理措施 ";
                pfbzInfo.LowerLimit = 2;
                pfbzInfo.UpperLimit = 4;
                pfbzInfo.BidDocumentChapter = "第二章商务和技术##第十一节应急预案与风险管理";
                pfbzInfo.ReviewFactorScoreMin = 5;
                pfbzInfo.ReviewFactorScoreMax = 10;
                TechScoreItems.Add(pfbzInfo);
                #endregion
            }
        }

        /// <summary>
        /// Fills _YcdjcsList with the same five bands and weights for each of the three handled
        /// types. The bands split the ratio into ≥93%, 85% to 93%, 80% to 85%, 75% to 80% and under
        /// 75%, each lower bound included and with no gap. Other zyType values leave the list
        /// empty.
        /// </summary>
        private void InitYcdjsbcs(EnumClass.ZyType sgZyType, string pbbfbh)
        {
            // The field is null when the constructor calls this, so the list is created fresh.
            if (_YcdjcsList == null)
                _YcdjcsList = new List<SGPstkInfo>();
            SGPstkInfo pfbzInfo = null;

            if (sgZyType == EnumClass.ZyType.房建市政)
            {
                // Only ReviewFactor and LowerLimit are set, because CheckYcdjsbcs reads nothing
                // else from these entries.
                pfbzInfo = new SGPstkInfo();
                // This text is the lookup key and must be reproduced character for character,
                // including the full-width '＜' in the other bands. The weights, in LowerLimit, are
                // 1.5, 2.5, 1.5, 1 and 0.5 in band order.
                pfbzInfo.ReviewFactor = "数值≥93%";
                pfbzInfo.LowerLimit = 1.5M;
                _YcdjcsList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "85%≤数值＜93%";
                pfbzInfo.LowerLimit = 2.5M;
                _YcdjcsList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "80%≤数值＜85%";
                pfbzInfo.LowerLimit = 1.5M;
                _YcdjcsList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "75%≤数值＜80%";
                pfbzInfo.LowerLimit = 1M;
                _YcdjcsList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "数值＜75%";
                pfbzInfo.LowerLimit = 0.5M;
                _YcdjcsList.Add(pfbzInfo);
            }
            else if (sgZyType == EnumClass.ZyType.水利)
            {
                // Same bands and weights as 房建市政, so one parameter table fits every handled type.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "数值≥93%";
                pfbzInfo.LowerLimit = 1.5M;
                _YcdjcsList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "85%≤数值＜93%";
                pfbzInfo.LowerLimit = 2.5M;
                _YcdjcsList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "80%≤数值＜85%";
                pfbzInfo.LowerLimit = 1.5M;
                _YcdjcsList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "75%≤数值＜80%";
                pfbzInfo.LowerLimit = 1M;
                _YcdjcsList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "数值＜75%";
                pfbzInfo.LowerLimit = 0.5M;
                _YcdjcsList.Add(pfbzInfo);
            }
            else if (sgZyType == EnumClass.ZyType.园林绿化)
            {
                // Same bands and weights again, keeping the three handled types interchangeable
                // for this table.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "数值≥93%";
                pfbzInfo.LowerLimit = 1.5M;
                _YcdjcsList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "85%≤数值＜93%";
                pfbzInfo.LowerLimit = 2.5M;
                _YcdjcsList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "80%≤数值＜85%";
                pfbzInfo.LowerLimit = 1.5M;
                _YcdjcsList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "75%≤数值＜80%";
                pfbzInfo.LowerLimit = 1M;
                _YcdjcsList.Add(pfbzInfo);

                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewFactor = "数值＜75%";
                pfbzInfo.LowerLimit = 0.5M;
                _YcdjcsList.Add(pfbzInfo);
            }
        }

        /// <summary>
        /// The three review methods accepted in the tenderer preliminary analysis table. Only
        /// ReviewMethod is set, because nothing else is compared.
        /// </summary>
        private void InitZbrcbfx(EnumClass.ZyType sgZyType, string pbbfbh)
        {
            if (TendererAnalysisMethods == null)
                TendererAnalysisMethods = new List<SGPstkInfo>();
            SGPstkInfo pfbzInfo = null;


            // Each handled type allows the same three methods: 形式性评审, 资格性评审 and 响应性评审. These are
            // the ReviewMethod values used in the rejection lists.
            if (sgZyType == EnumClass.ZyType.房建市政)
            {
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewMethod = "形式性评审";
                TendererAnalysisMethods.Add(pfbzInfo);
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewMethod = "资格性评审";
                TendererAnalysisMethods.Add(pfbzInfo);
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewMethod = "响应性评审";
                TendererAnalysisMethods.Add(pfbzInfo);
            }
            else if (sgZyType == EnumClass.ZyType.水利)
            {
                // 水利 accepts the same three methods as 房建市政.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewMethod = "形式性评审";
                TendererAnalysisMethods.Add(pfbzInfo);
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewMethod = "资格性评审";
                TendererAnalysisMethods.Add(pfbzInfo);
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewMethod = "响应性评审";
                TendererAnalysisMethods.Add(pfbzInfo);
            }
            else if (sgZyType == EnumClass.ZyType.园林绿化)
            {
                // 园林绿化 also accepts the same three methods. Any other zyType leaves the list
                // empty, so the first row of a non-empty table is rejected.
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewMethod = "形式性评审";
                TendererAnalysisMethods.Add(pfbzInfo);
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewMethod = "资格性评审";
                TendererAnalysisMethods.Add(pfbzInfo);
                pfbzInfo = new SGPstkInfo();
                pfbzInfo.ReviewMethod = "响应性评审";
                TendererAnalysisMethods.Add(pfbzInfo);
            }
        }
    }
}
