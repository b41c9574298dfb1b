/*
 * Compares the evaluation-standard rows of a bid file, given as XML elements, against fixed
 * reference tables and returns the differences as text, one message per line. The constructor
 * fills six reference lists for one data version. Each public Check method walks the 数据行子目
 * children of every element it receives and reads each row's cells, chosen by their 数据列代码
 * attribute, into a new EvaluationItemInfo. It finds the matching reference entry by clause number
 * or review factor and appends a line for each differing field. Several methods also test score
 * totals against fixed values, and an empty result means no difference was found.
 */
using System;
using System.Text;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using Selrivik.EbidFile.Helper;

namespace Selrivik.EbidFile.Dict
{
    /// <summary>
    /// 勘察评标办法比对帮助类
    /// </summary>
    public class BidScoringHelper
    {
        /// <summary>
        /// Reference rows for CheckTechnicalRejection, looked up by ClauseNo. InitJsbFjtb builds
        /// them in the constructor and they are only read afterwards, so their contents follow the
        /// dataVersion given to the constructor, not the one later passed to a Check method.
        /// </summary>
        private List<EvaluationItemInfo> _JsbFjtbList = null;
        /// <summary>
        /// Reference rows for CheckTechnicalScoringSmallBidders, looked up by ClauseNo. There are
        /// four entries, and their score limits depend on the constructor's dataVersion (see
        /// InitJsbPfxzXy).
        /// </summary>
        private List<EvaluationItemInfo> _JsbPfxzXyList = null;
        /// <summary>
        /// Reference rows for CheckTechnicalScoringLargeBidders. The entries carry no ClauseNo and
        /// are looked up by ReviewFactor. Each entry is also the target of the per-factor sub-item
        /// total check at the end of that method.
        /// </summary>
        private List<EvaluationItemInfo> _JsbPfxzDyList = null;
        /// <summary>
        /// Reference rows for CheckCommercialRejection, looked up by ClauseNo. InitSwbFjtb adds 28
        /// entries in both of its branches.
        /// </summary>
        private List<EvaluationItemInfo> _SwbFjtbList = null;
        /// <summary>
        /// Reference rows for CheckCommercialScoring, looked up by ReviewFactor. Three entries
        /// share the factor 企业与个人业绩, so a lookup by that factor returns the first of them, clause
        /// 1.1.
        /// </summary>
        private List<EvaluationItemInfo> _SwbPfxzList = null;
        /// <summary>
        /// Reference rows for CheckCreditScoring: a single entry for the factor 信用分, the same for
        /// every data version.
        /// </summary>
        private List<EvaluationItemInfo> _XybPfxzList = null;

        /// <summary>
        /// Builds every reference list up front from one dataVersion. The Check methods that take a
        /// dataVersion derive their branch flags from that argument but read the lists built here.
        /// Passing them a different version than the one given here combines the thresholds of one
        /// version with the reference values of another.
        /// </summary>
        public BidScoringHelper(string dataVersion)
        {
            InitJsbFjtb(dataVersion);
            InitJsbPfxzXy(dataVersion);
            InitJsbPfxzDy(dataVersion);
            InitSwbFjtb(dataVersion);
            InitSwbPfxz(dataVersion);
            // InitXybPfxz takes no version because its single entry is fixed. CheckCreditScoring
            // decides from its own dataVersion argument whether to run at all.
            InitXybPfxz();
        }

        /// <summary>
        /// 技术标否决投标
        /// </summary>
        /// <param name="xElmentList"></param>
        /// <returns></returns>
        public string CheckTechnicalRejection(List<XElement> xElmentList)
        {
            // Rows are looked up in _JsbFjtbList by clause number and then compared on category,
            // factor, factor standard, chapter and review method. String != is an ordinal
            // comparison, so any difference in whitespace, punctuation or character width is
            // reported. A reference entry that no input row names produces no message. Two input
            // rows with the same clause number are both compared against the same entry.
            StringBuilder sb = new StringBuilder();
            EvaluationItemInfo pfbzInfo = null;
            foreach (XElement xel1 in xElmentList)
            {
                // Every required cell is read with First. A row lacking one of the codes makes
                // First throw InvalidOperationException. A cell without the 数据列代码 attribute that
                // the search reaches makes the lambda dereference null. Either way the call ends
                // with an exception instead of a message.
                foreach (XElement xel2 in xel1.Elements("数据行子目"))
                {
                    // A new instance per row, so no value carries over from the previous row. The
                    // review-method cell is optional: when its code is absent, ReviewMethod stays
                    // null. Null equals only a reference whose ReviewMethod was never set, which
                    // is the case in the older branch of InitJsbFjtb. An empty cell yields an
                    // empty string, which does not equal null and is reported.
                    pfbzInfo = new EvaluationItemInfo();
                    //条款号
                    pfbzInfo.ClauseNo = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000101").Value;
                    //条款分类
                    pfbzInfo.ClauseCategory = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000102").Value;
                    //评审因素
                    pfbzInfo.ReviewFactor = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000103").Value;
                    //评审因素标准
                    pfbzInfo.ReviewFactorRemark = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000104").Value;
                    //投标文件对应章节
                    pfbzInfo.BidDocumentChapter = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000105").Value;
                    //评审方法
                    pfbzInfo.ReviewMethod = xel2.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "AP01000106") == null ? null : xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000106").Value;

                    // The three reference clause numbers 1（1）, 1（2） and 1（3） are distinct, so at
                    // most one entry can match a row.
                    EvaluationItemInfo checkModel = _JsbFjtbList.FirstOrDefault(c => c.ClauseNo == pfbzInfo.ClauseNo);
                    if (checkModel == null)
                    {
                        // An unknown clause number stops the whole check: the text gathered so
                        // far, plus this line, is returned and later rows are not examined. The
                        // reference numbers use full-width parentheses, so a file writing 1(1)
                        // with ASCII parentheses is treated as unknown.
                        sb.AppendLine(string.Format("在技术标否决投标评审表中未找到条款号为“{0}”的评审标准", pfbzInfo.ClauseNo));
                        return sb.ToString();
                    }
                    //对比条款分类
                    if (pfbzInfo.ClauseCategory != checkModel.ClauseCategory)
                        sb.AppendLine(string.Format("条款号为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ClauseCategory, checkModel.ClauseCategory));
                    //对比评审因素
                    if (pfbzInfo.ReviewFactor != checkModel.ReviewFactor)
                        sb.AppendLine(string.Format("条款号为“{0}”的评审标准的评审因素“{1}”与应用文本中对应评审标准的评审因素“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ReviewFactor, checkModel.ReviewFactor));
                    //对比评审因素标准
                    if (pfbzInfo.ReviewFactorRemark != checkModel.ReviewFactorRemark)
                        sb.AppendLine(string.Format("条款号为“{0}”的评审标准“{1}”与应用文本中对应评审标准“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ReviewFactorRemark, checkModel.ReviewFactorRemark));
                    //对比投标文件对应章节
                    if (pfbzInfo.BidDocumentChapter != checkModel.BidDocumentChapter)
                        sb.AppendLine(string.Format("条款号为“{0}”的评审标准的投标文件对应章节“{1}”与应用文本中对应评审标准的投标文件对应章节“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.BidDocumentChapter, checkModel.BidDocumentChapter));
                    //对比评审方法
                    if (pfbzInfo.ReviewMethod != checkModel.ReviewMethod)
                        sb.AppendLine(string.Format("条款号为“{0}”的评审标准的评审方法“{1}”与应用文本中对应评审标准的评审方法“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ReviewMethod, checkModel.ReviewMethod));
                }
            }

            // Empty string when every row matched its reference entry in all compared fields;
            // otherwise one line per difference, each ended by AppendLine's newline.
            return sb.ToString();
        }

        /// <summary>
        /// 技术标详细评审，有效投标人小于等于5家
        /// </summary>
        /// <param name="xElmentList"></param>
        /// <param name="dataVersion"></param>
        /// <returns></returns>
        public string CheckTechnicalScoringSmallBidders(List<XElement> xElmentList, string dataVersion)
        {
            // Checks the detailed technical scoring rows used when there are five or fewer valid
            // bidders. Rows are looked up in _JsbPfxzXyList by clause number and compared on
            // category, factor and both factor score limits. Separately, the factor minimums and
            // maximums of all rows are summed. For versions where isU70 is set, those sums must be
            // exactly 40 and 80.
            StringBuilder sb = new StringBuilder();
            EvaluationItemInfo pfbzInfo = null;
            // Running sums of ReviewFactorScoreMin and ReviewFactorScoreMax over every row of
            // every element, including rows that are not compared field by field.
            decimal allPsysFzxx = 0;
            decimal allPsysFzsx = 0;
            // isU70 is true when FileVersionDb for dataVersion against A_Ver1_7_2020 returns zero
            // or more; isG1_8 likewise against A_Ver1_9_2020. The per-row comparison runs unless
            // isU70 is set and isG1_8 is not. The totals check runs whenever isU70 is set.
            bool isU70 = Helper.CheckHelper.FileVersionDb(dataVersion, "A_Ver1_7_2020") >= 0;
            bool isG1_8 = Helper.CheckHelper.FileVersionDb(dataVersion, "A_Ver1_9_2020") >= 0;
            foreach (XElement xel1 in xElmentList)
            {
                foreach (XElement xel2 in xel1.Elements("数据行子目"))
                {
                    // A new item per row. Every cell read below is required. The two score cells
                    // go through decimal.Parse, which uses the current culture and throws
                    // FormatException on empty or non-numeric text, so a blank score ends the call
                    // with an exception rather than a message.
                    pfbzInfo = new EvaluationItemInfo();
                    //条款号
                    pfbzInfo.ClauseNo = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000501").Value;
                    //条款分类
                    pfbzInfo.ClauseCategory = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000502").Value;
                    //评审因素
                    pfbzInfo.ReviewFactor = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000503").Value;
                    //评审因素分值下限
                    pfbzInfo.ReviewFactorScoreMin = decimal.Parse(xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000504").Value);
                    //评审因素分值上限
                    pfbzInfo.ReviewFactorScoreMax = decimal.Parse(xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000505").Value);

                    // The scores are summed before the version branch so that the totals check
                    // sees every row, even for versions where rows are not compared one by one.
                    allPsysFzxx += pfbzInfo.ReviewFactorScoreMin;
                    allPsysFzsx += pfbzInfo.ReviewFactorScoreMax;

                    // Skipped only when isU70 is set and isG1_8 is not. For those versions the
                    // file's rows are judged by their totals alone.
                    if (!isU70 || isG1_8)
                    {
                        // The lookup is by clause number in the list 1 to 4. The decimal
                        // comparisons below ignore trailing zeros, so 14.0 in the file equals a
                        // reference value of 14.
                        EvaluationItemInfo checkModel = _JsbPfxzXyList.FirstOrDefault(c => c.ClauseNo == pfbzInfo.ClauseNo);
                        if (checkModel == null)
                        {
                            sb.AppendLine(string.Format("在技术标评分细则（有效投标人小于等于5家）表中未找到条款号为“{0}”的评审标准", pfbzInfo.ClauseNo));
                            // Returning here also skips the totals check, so an unknown clause
                            // number hides any total mismatch.
                            return sb.ToString();
                        }
                        //对比条款分类
                        if (pfbzInfo.ClauseCategory != checkModel.ClauseCategory)
                            sb.AppendLine(string.Format("条款号为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ClauseCategory, checkModel.ClauseCategory));
                        //对比评审因素
                        if (pfbzInfo.ReviewFactor != checkModel.ReviewFactor)
                            sb.AppendLine(string.Format("条款号为“{0}”的评审标准的评审因素“{1}”与应用文本中对应评审标准的评审因素“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ReviewFactor, checkModel.ReviewFactor));
                        //对比评审因素分值下限
                        if (pfbzInfo.ReviewFactorScoreMin != checkModel.ReviewFactorScoreMin)
                            sb.AppendLine(string.Format("条款号为“{0}”的评审标准的评审因素分值下限“{1}”与应用文本中对应评审标准的评审因素分值下限“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ReviewFactorScoreMin, checkModel.ReviewFactorScoreMin));
                        //对比评审因素分值上限
                        if (pfbzInfo.ReviewFactorScoreMax != checkModel.ReviewFactorScoreMax)
                            sb.AppendLine(string.Format("条款号为“{0}”的评审标准的评审因素分值上限“{1}”与应用文本中对应评审标准的评审因素分值上限“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ReviewFactorScoreMax, checkModel.ReviewFactorScoreMax));
                    }
                }
            }
            // Example: where isG1_8 is set, InitJsbPfxzXy gives minimums 14+24+1+1 = 40 and
            // maximums 28+48+2+2 = 80, so a file that copies those rows passes both tests. Where
            // only isU70 is set, no row is compared, and the file's own rows must still add up to
            // 40 and 80.
            if (isU70)
            {
                if (allPsysFzxx != 40)
                {
                    // The message embeds the column code in braces and the actual sum. A file with
                    // no rows gives sums of 0, so both messages appear when isU70 is set.
                    sb.AppendLine("所有评审因素分值下限{AP01000504}之和（" + allPsysFzxx + "）应为40");
                }
                if (allPsysFzsx != 80)
                {
                    sb.AppendLine("所有评审因素分值上限{AP01000505}之和（" + allPsysFzsx + "）应为80");
                }
            }
            // Empty when nothing differed. Total messages always follow the per-row messages.
            return sb.ToString();
        }

        /// <summary>
        /// 技术标详细评审，有效投标人大于5家
        /// </summary>
        /// <param name="xElmentList"></param>
        /// <param name="dataVersion"></param>
        /// <returns></returns>
        public string CheckTechnicalScoringLargeBidders(List<XElement> xElmentList, string dataVersion)
        {
            // Checks the detailed technical scoring rows used when there are more than five valid
            // bidders. Each row carries a review factor with its limits and one sub-item with its
            // own limits. Rows are looked up in _JsbPfxzDyList by factor, and all sub-item limits
            // are totalled against a version-dependent fixed value. For the compared versions, the
            // sub-items of each reference factor must also add up to that factor's limits.
            StringBuilder sb = new StringBuilder();
            EvaluationItemInfo pfbzInfo = null;
            // Holds one parsed sub-item value at a time: first the row's minimum, then, reused,
            // the same row's maximum.
            decimal xfxFz = 0;
            decimal allXfxFzxx = 0;
            decimal allXfxFzsx = 0;
            // Per-factor sub-item totals. The key is the row's ReviewFactor; the value is a
            // two-item list where index 0 accumulates sub-item minimums and index 1 sub-item
            // maximums.
            Dictionary<string, List<decimal>> checkDictDecimal = new Dictionary<string, List<decimal>>();
            bool isU70 = Helper.CheckHelper.FileVersionDb(dataVersion, "A_Ver1_7_2020") >= 0;
            bool isG1_8 = Helper.CheckHelper.FileVersionDb(dataVersion, "A_Ver1_9_2020") >= 0;
            foreach (XElement xel1 in xElmentList)
            {
                foreach (XElement xel2 in xel1.Elements("数据行子目"))
                {
                    pfbzInfo = new EvaluationItemInfo();
                    // When this branch is skipped, nothing sets pfbzInfo.ReviewFactor and it stays
                    // null. The dictionary updates below test the same condition, so null is never
                    // used as a key.
                    if (!isU70 || isG1_8)
                    {
                        //条款分类
                        pfbzInfo.ClauseCategory = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000202").Value;
                        //评审因素
                        pfbzInfo.ReviewFactor = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000203").Value;
                        //评审因素分值下限
                        pfbzInfo.ReviewFactorScoreMin = decimal.Parse(xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000204").Value);
                        //评审因素分值上限
                        pfbzInfo.ReviewFactorScoreMax = decimal.Parse(xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000205").Value);

                        // Rows are looked up by factor, not by clause number. The four reference
                        // factors are distinct, so the first match is the only one. Several rows
                        // normally share a factor, one per sub-item, and each of them is compared
                        // against the same entry.
                        EvaluationItemInfo checkModel = _JsbPfxzDyList.FirstOrDefault(c => c.ReviewFactor == pfbzInfo.ReviewFactor);
                        if (checkModel == null)
                        {
                            sb.AppendLine(string.Format("在技术标评分细则（有效投标人大于5家）表中未找到评审因素为“{0}”的评审标准", pfbzInfo.ReviewFactor));
                            // One unknown factor stops the whole check, including the totals and
                            // per-factor checks that follow the loop.
                            return sb.ToString();
                        }
                        //对比条款分类
                        if (pfbzInfo.ClauseCategory != checkModel.ClauseCategory)
                            sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ClauseCategory, checkModel.ClauseCategory));
                        //对比评审因素分值下限
                        if (pfbzInfo.ReviewFactorScoreMin != checkModel.ReviewFactorScoreMin)
                            sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素分值下限“{1}”与应用文本中对应评审标准的评审因素分值下限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMin, checkModel.ReviewFactorScoreMin));
                        //对比评审因素分值上限
                        if (pfbzInfo.ReviewFactorScoreMax != checkModel.ReviewFactorScoreMax)
                            sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素分值上限“{1}”与应用文本中对应评审标准的评审因素分值上限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMax, checkModel.ReviewFactorScoreMax));
                    }
                    //细分项分值下限
                    xfxFz = decimal.Parse(xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000207").Value);
                    // The sub-item minimum is added to the overall total for every row whatever
                    // the version. The per-factor total is updated only when factor rows are being
                    // read.
                    allXfxFzxx += xfxFz;
                    if (!isU70 || isG1_8)
                    {
                        // The first row of a factor creates its list with the maximum slot at 0,
                        // and later rows add to slot 0. The maximum is added a few steps below.
                        if (checkDictDecimal.Keys.Contains(pfbzInfo.ReviewFactor))
                        {
                            checkDictDecimal[pfbzInfo.ReviewFactor][0] += xfxFz;
                        }
                        else
                        { checkDictDecimal.Add(pfbzInfo.ReviewFactor, new List<decimal>() { xfxFz, 0 }); }
                    }
                    //细分项分值上限
                    xfxFz = decimal.Parse(xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000208").Value);
                    allXfxFzsx += xfxFz;
                    // Within this branch the Contains test always holds, because the minimum step
                    // above has just created the key if it was missing.
                    if ((!isU70 || isG1_8) && checkDictDecimal.Keys.Contains(pfbzInfo.ReviewFactor))
                    {
                        checkDictDecimal[pfbzInfo.ReviewFactor][1] += xfxFz;
                    }
                }
            }
            // The limits are 40 and 80 when isU70 is set or the version is exactly A_Ver1_2_2020
            // or A_Ver1_3_2020, and 35 and 75 otherwise. They match the reference factor limits:
            // for the two named versions 14+24+1+1 = 40 and 25+50+3+2 = 80. When neither hasGje
            // nor isG1_8 holds in InitJsbPfxzDy, the limits are 13+20+1+1 = 35 and 25+45+3+2 = 75.
            if (isU70 || dataVersion == "A_Ver1_2_2020" || dataVersion == "A_Ver1_3_2020")
            {
                if (allXfxFzxx != 40)
                {
                     sb.AppendLine("所有细分项分值下限{AP01000207}之和（" + allXfxFzxx + "）应为40");
                }
                if (allXfxFzsx != 80)
                {
                      sb.AppendLine("所有细分项分值上限{AP01000208}之和（" + allXfxFzsx + "）应为80");
                 }
            }
            else
            {
                 // Example: if the sub-item minimums add up to 34.5, the message states the actual
                 // total (34.5) and says it should be 35. A total written as 35.00 passes, since
                 // decimal equality ignores trailing zeros.
                 if (allXfxFzxx != 35)
                 {
                     sb.AppendLine("所有细分项分值下限{AP01000207}之和（" + allXfxFzxx + "）应为35");
                 }
                 if (allXfxFzsx != 75)
                 {
                      sb.AppendLine("所有细分项分值上限{AP01000208}之和（" + allXfxFzsx + "）应为75");
                 }
            }
            // The per-factor check runs for the same versions as the per-row comparison. It reuses
            // allXfxFzxx and allXfxFzsx, so it must stay after the overall totals check, which
            // reads their grand totals.
            if (!isU70 || isG1_8)
            { 
                foreach (var item in _JsbPfxzDyList)
                {
                    // Both totals are reset for each reference entry, so a factor without rows is
                    // judged as 0 rather than inheriting the previous factor's totals.
                    allXfxFzxx = 0;
                    allXfxFzsx = 0;
                    // A reference factor with no input rows keeps 0 for both totals and is
                    // reported, since every reference factor has a minimum of at least 1.
                    if (checkDictDecimal.Keys.Contains(item.ReviewFactor))
                    { 
                        allXfxFzxx = checkDictDecimal[item.ReviewFactor][0];
                        allXfxFzsx = checkDictDecimal[item.ReviewFactor][1];
                    }
                    // Example where isG1_8 is set: 勘察报告书的完整度 has limits 1 and 2. Two sub-item rows
                    // with minimums 0.5 and 0.5 and maximums 1 and 1 give totals 1 and 2 and pass.
                    // A single row with 1 and 1 fails on the maximum.
                    if (item.ReviewFactorScoreMin != allXfxFzxx)
                    {
                        sb.AppendLine(string.Format("评审因素为“{0}”的下所有评审因素细分项的分值下限之和（{1}）应等于应用文本中该类评审因素的分值下限（{2}）", item.ReviewFactor, allXfxFzxx, item.ReviewFactorScoreMin));
                    }
                    if (item.ReviewFactorScoreMax != allXfxFzsx)
                    {
                        sb.AppendLine(string.Format("评审因素为“{0}”的下所有评审因素细分项的分值上限之和（{1}）应等于应用文本中该类评审因素的分值上限（{2}）", item.ReviewFactor, allXfxFzsx, item.ReviewFactorScoreMax));
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 商务标否决投标
        /// </summary>
        /// <param name="xElmentList"></param>
        /// <param name="dataVersion"></param>
        /// <returns></returns>
        public string CheckCommercialRejection(List<XElement> xElmentList, string dataVersion)
        {
            // Rows are looked up in _SwbFjtbList by clause number. The chapter is compared only
            // when the reference chapter is non-empty, so clauses 4（4） and 5, whose reference
            // chapter is blank, accept any chapter text. Unlike CheckTechnicalRejection, no
            // review-method cell is read.
            StringBuilder sb = new StringBuilder();
            // Runs only when FileVersionDb against A_Ver1_7_2020 returns a negative value.
            // Otherwise the method returns an empty string without reading the rows, so malformed
            // rows cause no exception for those versions.
            if (Helper.CheckHelper.FileVersionDb(dataVersion, "A_Ver1_7_2020") < 0)
            {
                EvaluationItemInfo pfbzInfo = null;
                foreach (XElement xel1 in xElmentList)
                {
                    foreach (XElement xel2 in xel1.Elements("数据行子目"))
                    {
                        // Five required cells per row; a missing code makes First throw.
                        pfbzInfo = new EvaluationItemInfo();
                        //条款号
                        pfbzInfo.ClauseNo = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000301").Value;
                        //条款分类
                        pfbzInfo.ClauseCategory = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000302").Value;
                        //评审因素
                        pfbzInfo.ReviewFactor = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000303").Value;
                        //评审因素标准
                        pfbzInfo.ReviewFactorRemark = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000304").Value;
                        //投标文件对应章节
                        pfbzInfo.BidDocumentChapter = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000305").Value;
                        // The 28 reference clause numbers are distinct, so at most one entry
                        // matches.
                        EvaluationItemInfo checkModel = _SwbFjtbList.FirstOrDefault(c => c.ClauseNo == pfbzInfo.ClauseNo);
                        if (checkModel == null)
                        {
                            sb.AppendLine(string.Format("在商务标否决投标评审表中未找到条款号为“{0}”的评审标准", pfbzInfo.ClauseNo));
                            // Stops at the first unknown clause number and returns the earlier
                            // messages with this one appended.
                            return sb.ToString();
                        }
                        //对比条款分类
                        if (pfbzInfo.ClauseCategory != checkModel.ClauseCategory)
                            sb.AppendLine(string.Format("条款号为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ClauseCategory, checkModel.ClauseCategory));
                        //对比评审因素
                        if (pfbzInfo.ReviewFactor != checkModel.ReviewFactor)
                            sb.AppendLine(string.Format("条款号为“{0}”的评审标准的评审因素“{1}”与应用文本中对应评审标准的评审因素“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ReviewFactor, checkModel.ReviewFactor));
                        //对比评审因素标准
                        if (pfbzInfo.ReviewFactorRemark != checkModel.ReviewFactorRemark)
                            sb.AppendLine(string.Format("条款号为“{0}”的评审标准“{1}”与应用文本中对应评审标准“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.ReviewFactorRemark, checkModel.ReviewFactorRemark));
                        //对比投标文件对应章节
                        if (!string.IsNullOrEmpty(checkModel.BidDocumentChapter) && pfbzInfo.BidDocumentChapter != checkModel.BidDocumentChapter)
                            sb.AppendLine(string.Format("条款号为“{0}”的评审标准的投标文件对应章节“{1}”与应用文本中对应评审标准的投标文件对应章节“{2}”不一致", pfbzInfo.ClauseNo, pfbzInfo.BidDocumentChapter, checkModel.BidDocumentChapter));
                    }
                }
            }

            // Empty for versions where the gate above is not met, and when every row matched.
            return sb.ToString();
        }

        /// <summary>
        /// 商务标评审
        /// </summary>
        /// <param name="xElmentList"></param>
        /// <returns></returns>
        public string CheckCommercialScoring(List<XElement> xElmentList, string dataVersion)
        {
            // Checks the detailed commercial scoring rows, one per sub-item, each carrying its
            // factor's limits and its own sub-item limits. When isU70 is clear, all rows are
            // compared against _SwbPfxzList. When isG1_8 is set, only 信用得分 rows are compared;
            // otherwise no rows are. Sub-item totals are always checked against fixed values. When
            // isU70 is clear, each reference entry's factor limits must also equal that factor's
            // sub-item totals.
            StringBuilder sb = new StringBuilder();
            EvaluationItemInfo pfbzInfo = null;
            decimal allConsdenFzXx = 0;
            decimal allConsdenfzSx = 0;
            // Same layout as in CheckTechnicalScoringLargeBidders: factor name mapped to a
            // two-item list of summed sub-item minimums (index 0) and maximums (index 1). It is
            // filled only when isU70 is clear.
            Dictionary<string, List<decimal>> dictCheck = new Dictionary<string, List<decimal>>();
            bool isU70 = Helper.CheckHelper.FileVersionDb(dataVersion, "A_Ver1_7_2020") >= 0;
            bool isG1_8 = Helper.CheckHelper.FileVersionDb(dataVersion, "A_Ver1_9_2020") >= 0;
            // Set when any row has the factor 信用得分 while isG1_8 is set, and read after the loop to
            // report a missing credit row.
            bool hasXYPsys = false;
            foreach (XElement xel1 in xElmentList)
            {
                foreach (XElement xel2 in xel1.Elements("数据行子目"))
                {
                    // The six cells read below are read for every row, before any version branch,
                    // so every row must carry them. ClauseNo and ReviewFactorRemark are read
                    // later, and only for 勘察费用 rows.
                    pfbzInfo = new EvaluationItemInfo();
                    //细分项分值下限
                    pfbzInfo.SubItemScoreMin = decimal.Parse(xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000407").Value);
                    //细分项分值上限
                    pfbzInfo.SubItemScoreMax = decimal.Parse(xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000408").Value);
                    //条款分类
                    pfbzInfo.ClauseCategory = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000402").Value;
                    //评审因素
                    pfbzInfo.ReviewFactor = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000403").Value;
                    //评审因素分值下限
                    pfbzInfo.ReviewFactorScoreMin = decimal.Parse(xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000404").Value);
                    //评审因素分值上限
                    pfbzInfo.ReviewFactorScoreMax = decimal.Parse(xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000405").Value);

                    // Full comparison for versions where isU70 is clear. Factor-level limits are
                    // compared for every row, but clause number, standard text and sub-item limits
                    // only for 勘察费用 rows. For 企业与个人业绩, the lookup returns clause 1.1 for all three
                    // of its rows, so only factor-level values are compared there.
                    if (!isU70)
                    {
                        // The three 企业与个人业绩 entries share the factor limits 2 and 10, so the
                        // factor-level comparison gives the same result whichever of them is
                        // found.
                        EvaluationItemInfo checkModel = _SwbPfxzList.FirstOrDefault(c => c.ReviewFactor == pfbzInfo.ReviewFactor);
                        if (checkModel == null)
                        {
                            sb.AppendLine(string.Format("在商务标评分细则表中未找到评审因素为“{0}”的评审标准", pfbzInfo.ReviewFactor));
                            // The early return also skips the credit, total and per-factor checks
                            // after the loop.
                            return sb.ToString();
                        }
                        //对比条款分类
                        if (pfbzInfo.ClauseCategory != checkModel.ClauseCategory)
                            sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ClauseCategory, checkModel.ClauseCategory));
                        //对比评审因素分值下限
                        if (pfbzInfo.ReviewFactorScoreMin != checkModel.ReviewFactorScoreMin)
                            sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素分值下限“{1}”与应用文本中对应评审标准的评审因素分值下限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMin, checkModel.ReviewFactorScoreMin));
                        //对比评审因素分值上限
                        if (pfbzInfo.ReviewFactorScoreMax != checkModel.ReviewFactorScoreMax)
                            sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素分值上限“{1}”与应用文本中对应评审标准的评审因素分值上限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMax, checkModel.ReviewFactorScoreMax));

                        //如果是勘察费
                        if (pfbzInfo.ReviewFactor == "勘察费用")
                        {
                            //条款号
                            pfbzInfo.ClauseNo = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000401").Value;
                            //评审因素标准
                            pfbzInfo.ReviewFactorRemark = xel2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000406").Value;
                            //对比条款号
                            if (pfbzInfo.ClauseNo != checkModel.ClauseNo)
                                sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的条款号“{1}”与应用文本中对应评审标准的条款号“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ClauseNo, checkModel.ClauseNo));
                            //对比评审因素标准
                            if (pfbzInfo.ReviewFactorRemark != checkModel.ReviewFactorRemark)
                                sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素细分项“{1}”与应用文本中对应评审标准的评审因素细分项“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorRemark, checkModel.ReviewFactorRemark));
                            //对比细分项分值下限
                            if (pfbzInfo.SubItemScoreMin != checkModel.SubItemScoreMin)
                                sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的细分项分值下限“{1}”与应用文本中对应评审标准的细分项分值下限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.SubItemScoreMin, checkModel.SubItemScoreMin));
                            //对比细分项分值上限
                            if (pfbzInfo.SubItemScoreMax != checkModel.SubItemScoreMax)
                                sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的细分项分值上限“{1}”与应用文本中对应评审标准的细分项分值上限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.SubItemScoreMax, checkModel.SubItemScoreMax));
                        }
                    }
                    else if (isG1_8)
                    {
                        //如果是信用得分
                        if (pfbzInfo.ReviewFactor == "信用得分")
                        {
                            // In this branch only 信用得分 rows are compared. All other rows
                            // contribute to the totals alone.
                            hasXYPsys = true;
                            // InitSwbPfxz adds a 信用得分 entry only for version strings other than
                            // A_Ver1_2_2020 to A_Ver1_5_2020. When it is absent, this lookup finds
                            // nothing and the check ends with a not-found message.
                            EvaluationItemInfo checkModel = _SwbPfxzList.FirstOrDefault(c => c.ReviewFactor == pfbzInfo.ReviewFactor);
                            if (checkModel == null)
                            {
                                sb.AppendLine(string.Format("在商务标评分细则表中未找到评审因素为“{0}”的评审标准", pfbzInfo.ReviewFactor));
                                return sb.ToString();
                            }

                            //对比评审因素分值下限
                            if (pfbzInfo.ReviewFactorScoreMin != checkModel.ReviewFactorScoreMin)
                                sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素分值下限“{1}”与应用文本中对应评审标准的评审因素分值下限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMin, checkModel.ReviewFactorScoreMin));
                            //对比评审因素分值上限
                            if (pfbzInfo.ReviewFactorScoreMax != checkModel.ReviewFactorScoreMax)
                                sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素分值上限“{1}”与应用文本中对应评审标准的评审因素分值上限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMax, checkModel.ReviewFactorScoreMax));
                            //对比细分项分值下限
                            if (pfbzInfo.SubItemScoreMin != checkModel.SubItemScoreMin)
                                sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的细分项分值下限“{1}”与应用文本中对应评审标准的细分项分值下限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.SubItemScoreMin, checkModel.SubItemScoreMin));
                            //对比细分项分值上限
                            if (pfbzInfo.SubItemScoreMax != checkModel.SubItemScoreMax)
                                sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的细分项分值上限“{1}”与应用文本中对应评审标准的细分项分值上限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.SubItemScoreMax, checkModel.SubItemScoreMax));
                        }
                    }
                    // Overall sub-item totals are summed for every row regardless of version,
                    // including rows skipped by both branches above.
                    allConsdenFzXx += pfbzInfo.SubItemScoreMin;
                    if (!isU70)
                    {
                        // Per-factor totals are kept only when isU70 is clear, the same condition
                        // as the per-factor check after the loop.
                        if (dictCheck.Keys.Contains(pfbzInfo.ReviewFactor))
                        {
                            dictCheck[pfbzInfo.ReviewFactor][0] += pfbzInfo.SubItemScoreMin;
                        }
                        else
                        { dictCheck.Add(pfbzInfo.ReviewFactor, new List<decimal>() { pfbzInfo.SubItemScoreMin, 0 }); }
                    }

                    allConsdenfzSx += pfbzInfo.SubItemScoreMax;
                    // Within this condition the key always exists, because the minimum step above
                    // created it.
                    if (!isU70 && dictCheck.Keys.Contains(pfbzInfo.ReviewFactor))
                    {
                        dictCheck[pfbzInfo.ReviewFactor][1] += pfbzInfo.SubItemScoreMax;
                    }
                }
            }
            // For versions where isG1_8 is set, a file without any 信用得分 row gets this message.
            // Several such rows are not reported.
            if (isG1_8)
            {
                if (!hasXYPsys)
                {
                    sb.AppendLine("缺少评审因素为“信用得分”的评审标准");
                }
            }
            // Sub-item minimums must add up to 5 in every version. With the reference values,
            // 0+1+1 for 企业与个人业绩, 1 for 勘察周期, 2 for 勘察费用 and 0 for 信用得分 give 5.
            if (allConsdenFzXx != 5)
            {
                sb.AppendLine("所有细分项分值下限{AP01000407}之和（" + allConsdenFzXx + "）应为5");
            }
            // The maximum depends on an exact version string: 25 only for A_Ver1_6_2020, and 20
            // for every other value. Reference maximums give 2+4+4+2+8 = 20 without the credit
            // entry, and 25 with its 5 added.
            if (dataVersion == "A_Ver1_6_2020")
            {
                if (allConsdenfzSx != 25)
                {
                    sb.AppendLine("所有细分项分值上限{AP01000408}之和（" + allConsdenfzSx + "）应为25");
                }
            }
            else
            {
                if (allConsdenfzSx != 20)
                {
                    sb.AppendLine("所有细分项分值上限{AP01000408}之和（" + allConsdenfzSx + "）应为20");
                }
            }

            // The per-factor check reuses the grand-total variables, so it has to stay after the
            // two total checks above.
            if (!isU70)
            {
                // The three 企业与个人业绩 entries are each checked against the same factor totals, so a
                // mismatch for that factor is reported three times. Example: rows for that factor
                // with sub-item minimums 0, 1, 1 and maximums 2, 4, 4 total 2 and 10, which equal
                // its limits, so it passes.
                foreach (var item in _SwbPfxzList)
                {
                    // Reset per entry, so a factor absent from the file is judged as 0.
                    allConsdenFzXx = 0;
                    allConsdenfzSx = 0;
                    if (dictCheck.Keys.Contains(item.ReviewFactor))
                    {
                        allConsdenFzXx = dictCheck[item.ReviewFactor][0];
                        allConsdenfzSx = dictCheck[item.ReviewFactor][1];
                    }
                    if (item.ReviewFactorScoreMin != allConsdenFzXx)
                    {
                        sb.AppendLine(string.Format("评审因素为“{0}”的下所有评审因素细分项的分值下限之和（{1}）应等于应用文本中该类评审因素的分值下限（{2}）", item.ReviewFactor, allConsdenFzXx, item.ReviewFactorScoreMin));
                    }
                    if (item.ReviewFactorScoreMax != allConsdenfzSx)
                    {
                        sb.AppendLine(string.Format("评审因素为“{0}”的下所有评审因素细分项的分值上限之和（{1}）应等于应用文本中该类评审因素的分值上限（{2}）", item.ReviewFactor, allConsdenfzSx, item.ReviewFactorScoreMax));
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 信用评价评审
        /// </summary>
        /// <param name="xElmentList"></param>
        /// <returns></returns>
        public string CheckCreditScoring(List<XElement> xElmentList, string dataVersion)
        {
            // Runs only for the exact strings A_Ver1_4_2020 and A_Ver1_5_2020. Any other value,
            // including null, returns an empty string without reading the rows.
            if (dataVersion != "A_Ver1_4_2020" && dataVersion != "A_Ver1_5_2020")
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            EvaluationItemInfo pfbzInfo = null;
            // Every row must carry all eight cells. Four of them are parsed as decimals, so a
            // blank or non-numeric score throws FormatException.
            foreach (XElement XEl1 in xElmentList)
            {
                foreach (XElement XEl2 in XEl1.Elements("数据行子目"))
                {
                    pfbzInfo = new EvaluationItemInfo();
                    //条款号
                    pfbzInfo.ClauseNo = XEl2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000601").Value;
                    //条款分类
                    pfbzInfo.ClauseCategory = XEl2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000602").Value;
                    //评审因素
                    pfbzInfo.ReviewFactor = XEl2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000603").Value;
                    //评审因素分值下限
                    pfbzInfo.ReviewFactorScoreMin = decimal.Parse(XEl2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000604").Value);
                    //评审因素分值上限
                    pfbzInfo.ReviewFactorScoreMax = decimal.Parse(XEl2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000605").Value);
                    //评审因素标准
                    pfbzInfo.ReviewFactorRemark = XEl2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000606").Value;
                    //细分项分值下限
                    pfbzInfo.SubItemScoreMin = decimal.Parse(XEl2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000607").Value);
                    //细分项分值上限
                    pfbzInfo.SubItemScoreMax = decimal.Parse(XEl2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AP01000608").Value);

                    // The reference list holds a single 信用分 entry, so a row with any other factor
                    // ends the check with a not-found message. All seven read fields are compared,
                    // including clause number 4 and the sub-item limits 3 and 5.
                    EvaluationItemInfo checkModel = _XybPfxzList.FirstOrDefault(c => c.ReviewFactor == pfbzInfo.ReviewFactor);
                    if (checkModel == null)
                    {
                        sb.AppendLine(string.Format("在信用评价评分细则表中未找到评审因素为“{0}”的评审标准", pfbzInfo.ReviewFactor));
                        return sb.ToString();
                    }
                    //对比条款号
                    if (pfbzInfo.ClauseNo != checkModel.ClauseNo)
                        sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的条款号“{1}”与应用文本中对应评审标准的条款号“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ClauseNo, checkModel.ClauseNo));
                    //对比条款分类
                    if (pfbzInfo.ClauseCategory != checkModel.ClauseCategory)
                        sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的条款分类“{1}”与应用文本中对应评审标准的条款分类“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ClauseCategory, checkModel.ClauseCategory));
                    //对比评审因素分值下限
                    if (pfbzInfo.ReviewFactorScoreMin != checkModel.ReviewFactorScoreMin)
                        sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素分值下限“{1}”与应用文本中对应评审标准的评审因素分值下限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMin, checkModel.ReviewFactorScoreMin));
                    //对比评审因素分值上限
                    if (pfbzInfo.ReviewFactorScoreMax != checkModel.ReviewFactorScoreMax)
                        sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素分值上限“{1}”与应用文本中对应评审标准的评审因素分值上限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorScoreMax, checkModel.ReviewFactorScoreMax));
                    //对比评审因素标准
                    if (pfbzInfo.ReviewFactorRemark != checkModel.ReviewFactorRemark)
                        sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的评审因素细分项“{1}”与应用文本中对应评审标准的评审因素细分项“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.ReviewFactorRemark, checkModel.ReviewFactorRemark));
                    //对比细分项分值下限
                    if (pfbzInfo.SubItemScoreMin != checkModel.SubItemScoreMin)
                        sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的细分项分值下限“{1}”与应用文本中对应评审标准的细分项分值下限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.SubItemScoreMin, checkModel.SubItemScoreMin));
                    //对比细分项分值上限
                    if (pfbzInfo.SubItemScoreMax != checkModel.SubItemScoreMax)
                        sb.AppendLine(string.Format("评审因素为“{0}”的评审标准的细分项分值上限“{1}”与应用文本中对应评审标准的细分项分值上限“{2}”不一致", pfbzInfo.ReviewFactor, pfbzInfo.SubItemScoreMax, checkModel.SubItemScoreMax));
                }
            }

            // Empty when every row matched the single reference entry in all seven fields.
            return sb.ToString();
        }

        /// <summary>
        /// Fills the three technical rejection clauses 1（1） to 1（3）. Clause numbers and standard
        /// texts are the same in both branches; the version decides the factor names, the review
        /// method and the chapter.
        /// </summary>
        private void InitJsbFjtb(string dataVersion)
        {
            _JsbFjtbList = new List<EvaluationItemInfo>();
            EvaluationItemInfo pfbzInfo = null;

            // When FileVersionDb against A_Ver1_7_2020 returns zero or more, each entry gets a
            // ReviewMethod and an empty chapter. A file for such a version must carry the
            // review-method cell and a blank chapter cell to match.
            if (Helper.CheckHelper.FileVersionDb(dataVersion, "A_Ver1_7_2020") >= 0)
            {
                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（1）";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "形式性评审";
                pfbzInfo.ReviewFactor = "投标文件格式";
                pfbzInfo.ReviewFactorRemark = "投标文件采用图签具名或带有单位、人员等任何可辩识名称、标志、标记的。";
                pfbzInfo.BidDocumentChapter = "";
                _JsbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（2）";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "勘察方案";
                pfbzInfo.ReviewFactorRemark = "投标文件的方案有明显错误，且无法实质性响应招标文件的要求。";
                pfbzInfo.BidDocumentChapter = "";
                _JsbFjtbList.Add(pfbzInfo);


                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（3）";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewMethod = "响应性评审";
                pfbzInfo.ReviewFactor = "其他要求";
                pfbzInfo.ReviewFactorRemark = "投标人不按评标委员会要求澄清、说明或补正的。";
                pfbzInfo.BidDocumentChapter = "";
                _JsbFjtbList.Add(pfbzInfo);
            }
            else
            {
                // These entries leave ReviewMethod unset, so it is null, and a row matches only
                // when it has no review-method cell at all. The chapter must equal 第八章技术勘察方案（技术标）
                // character for character.
                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（1）";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "投标文件采用图签具名或带有单位、人员等任何可辩识名称、标志、标记的。";
                pfbzInfo.BidDocumentChapter = "第八章技术勘察方案（技术标）";
                _JsbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（2）";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "投标文件的方案有明显错误，且无法实质性响应招标文件的要求。";
                pfbzInfo.BidDocumentChapter = "第八章技术勘察方案（技术标）";
                _JsbFjtbList.Add(pfbzInfo);


                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1（3）";
                pfbzInfo.ClauseCategory = "技术标初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "投标人不按评标委员会要求澄清、说明或补正的。";
                pfbzInfo.BidDocumentChapter = "第八章技术勘察方案（技术标）";
                _JsbFjtbList.Add(pfbzInfo);
            }
        }

        /// <summary>
        /// Fills the four entries, with clause numbers, for CheckTechnicalScoringSmallBidders.
        /// hasGje covers only the exact strings A_Ver1_2_2020 and A_Ver1_3_2020. isG1_8 uses the
        /// same comparison as the Check methods.
        /// </summary>
        private void InitJsbPfxzXy(string dataVersion)
        {
            _JsbPfxzXyList = new List<EvaluationItemInfo>();
            bool hasGje = dataVersion == "A_Ver1_2_2020" || dataVersion == "A_Ver1_3_2020";
            bool isG1_8 = Helper.CheckHelper.FileVersionDb(dataVersion, "A_Ver1_9_2020") >= 0;
            EvaluationItemInfo pfbzInfo = null;

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "1";
            pfbzInfo.ClauseCategory = "技术标详细评审";
            pfbzInfo.ReviewFactor = "综合说明书编制质量";
            // The minimum is 14 when hasGje or isG1_8 holds, else 13. The maximum is 28 only when
            // isG1_8 holds, else 25.
            pfbzInfo.ReviewFactorScoreMin = hasGje || isG1_8 ? 14 : 13;
            pfbzInfo.ReviewFactorScoreMax = isG1_8 ? 28 : 25;
            _JsbPfxzXyList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "2";
            pfbzInfo.ClauseCategory = "技术标详细评审";
            pfbzInfo.ReviewFactor = "勘察方案图纸编制质量";
            // hasGje is tested first, so the two named versions get 24 and 50 even if isG1_8 were
            // also true. isG1_8 gives 24 and 48, and anything else 20 and 45.
            if (hasGje)
            {
                pfbzInfo.ReviewFactorScoreMin = 24;
                pfbzInfo.ReviewFactorScoreMax = 50;
            }
            else if (isG1_8)
            {
                pfbzInfo.ReviewFactorScoreMin = 24;
                pfbzInfo.ReviewFactorScoreMax = 48;
            }
            else
            {
                pfbzInfo.ReviewFactorScoreMin = 20;
                pfbzInfo.ReviewFactorScoreMax = 45; 
            }
            _JsbPfxzXyList.Add(pfbzInfo);

            // The maximum drops to 2 when isG1_8 holds. With clause 4 the sums are 40 and 80 under
            // hasGje or isG1_8, and 35 and 75 otherwise. These are the figures the Check methods
            // test the file's totals against.
            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "3";
            pfbzInfo.ClauseCategory = "技术标详细评审";
            pfbzInfo.ReviewFactor = "勘察报告书的完整度";
            pfbzInfo.ReviewFactorScoreMin = 1;
            pfbzInfo.ReviewFactorScoreMax = isG1_8 ? 2 : 3;
            _JsbPfxzXyList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "4";
            pfbzInfo.ClauseCategory = "技术标详细评审";
            pfbzInfo.ReviewFactor = "质保措施和技术措施完整性和可操作性";
            pfbzInfo.ReviewFactorScoreMin = 1;
            pfbzInfo.ReviewFactorScoreMax = 2;
            _JsbPfxzXyList.Add(pfbzInfo);
        }

        /// <summary>
        /// Same factors and limits as InitJsbPfxzXy but without clause numbers, since
        /// CheckTechnicalScoringLargeBidders looks entries up by factor. That method also uses
        /// these limits as the required per-factor sub-item totals. The values are written out
        /// twice, not shared, so changing one list leaves the other as it was.
        /// </summary>
        private void InitJsbPfxzDy(string dataVersion)
        {
            _JsbPfxzDyList = new List<EvaluationItemInfo>();
            bool hasGje = dataVersion == "A_Ver1_2_2020" || dataVersion == "A_Ver1_3_2020";
            bool isG1_8 = Helper.CheckHelper.FileVersionDb(dataVersion, "A_Ver1_9_2020") >= 0;
            EvaluationItemInfo pfbzInfo = null;

            // ClauseNo stays null on every entry of this list.
            pfbzInfo = new EvaluationItemInfo(); 
            pfbzInfo.ClauseCategory = "技术标详细评审";
            pfbzInfo.ReviewFactor = "综合说明书编制质量";
            pfbzInfo.ReviewFactorScoreMin = hasGje || isG1_8 ? 14 : 13;
            pfbzInfo.ReviewFactorScoreMax = isG1_8 ? 28 : 25;
            _JsbPfxzDyList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseCategory = "技术标详细评审";
            pfbzInfo.ReviewFactor = "勘察方案图纸编制质量";
            if (hasGje)
            {
                pfbzInfo.ReviewFactorScoreMin = 24;
                pfbzInfo.ReviewFactorScoreMax = 50;
            }
            else if (isG1_8)
            {
                pfbzInfo.ReviewFactorScoreMin = 24;
                pfbzInfo.ReviewFactorScoreMax = 48;
            }
            else
            {
                pfbzInfo.ReviewFactorScoreMin = 20;
                pfbzInfo.ReviewFactorScoreMax = 45;
            }
            _JsbPfxzDyList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseCategory = "技术标详细评审";
            pfbzInfo.ReviewFactor = "勘察报告书的完整度";
            pfbzInfo.ReviewFactorScoreMin = 1;
            pfbzInfo.ReviewFactorScoreMax = isG1_8 ? 2 : 3;
            _JsbPfxzDyList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseCategory = "技术标详细评审";
            pfbzInfo.ReviewFactor = "质保措施和技术措施完整性和可操作性";
            pfbzInfo.ReviewFactorScoreMin = 1;
            pfbzInfo.ReviewFactorScoreMax = 2;
            _JsbPfxzDyList.Add(pfbzInfo);
        }

        /// <summary>
        /// Fills 28 commercial rejection clauses. Both branches have the same clause numbers,
        /// factors and chapters. They differ only in the standard text of clauses 2（7） to 2（9）,
        /// which in the first branch name more related units than in the second.
        /// </summary>
        private void InitSwbFjtb(string dataVersion)
        {
            _SwbFjtbList = new List<EvaluationItemInfo>();
            EvaluationItemInfo pfbzInfo = null;

            // This is an exact string test: every version other than A_Ver1_2_2020, including
            // later ones, takes the else branch.
            if (dataVersion == "A_Ver1_2_2020")
            {
                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "联合体投标人要求";
                pfbzInfo.ReviewFactorRemark = "投标联合体没有提交共同投标协议，即共同投标协议未按招标文件规定的格式签署、提交，未明确联合体牵头人和各方拟承担的工作和责任。";
                pfbzInfo.BidDocumentChapter = "第四章联合体共同投标协议书";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（1）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人资质条件不符合要求。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（2）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "项目负责人资格不符合专业等级要求。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（3）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人为招标人不具有独立法人资格的附属机构（单位）。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（4）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人与招标人存在利害关系且可能影响招标公正性。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（5）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的其他投标人为同一个单位负责人。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（6）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的其他投标人存在控股、管理关系。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（7）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人为本招标项目的代建单位，招标代理机构，承担设计、造价咨询、监理业务的单位。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（8）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的代建单位、招标代理机构、设计单位、造价咨询机构、监理单位为同一法定代表人。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（9）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的代建单位、招标代理机构、造价咨询机构、监理单位存在管理关系、相互控股或参股关系。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（10）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人被依法暂停或取消投标资格。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（11）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人被责令停业，暂扣或者吊销执照，或吊销资质证书。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（12）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人进入清算程序，或被宣告破产，或其他丧失履约能力的情形。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（13）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人在近三年内发生重大勘察质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（14）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人被市场监督机关在国家企业信用信息公示系统中列入严重违法失信企业名单（移除的除外）。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（15）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人或其法定代表人、拟委任的项目负责人被最高人民法院在“信用中国”网站列入失信被执行人名单。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（16）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "在近三年内投标人或其法定代表人、拟委任的项目负责人有行贿犯罪行为。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（17）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标的投标人。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（1）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "若设定勘察服务收费最高投标限价，勘察费报价不应超过最高投标限价。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（2）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "勘察服务收费投标报价不应存在串通涨价、价格欺诈行为。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（3）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "同一投标人不得提交两个以上不同的投标文件或者投标报价，但招标文件要求提交备选投标的除外。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（4）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "评标委员会发现投标人的报价明显低于其他投标报价，使得其投标报价可能低于其个别成本的，该投标人不能作出书面合理说明并提供相应的证明材料的。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（5）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "投标报价应当澄清拒绝澄清的。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "4（1）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "递交投标文件的投标人与获取招标文件的投标人在名称和组织结构上存在不一致的。";
                pfbzInfo.BidDocumentChapter = "第二章投标函";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "4（2）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "勘察服务周期不符合招标文件要求的。";
                pfbzInfo.BidDocumentChapter = "第二章投标函";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "4（3）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "未按招标文件要求提交投标保证金的。";
                pfbzInfo.BidDocumentChapter = "第五章投标保证金/投标保函";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "4（4）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "未按评标委员会要求澄清、说明或补正的。";
                // Blank chapter: CheckCommercialRejection skips the chapter comparison for this
                // entry and for clause 5.
                pfbzInfo.BidDocumentChapter = "";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "5";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "其他违法行为";
                pfbzInfo.ReviewFactorRemark = "投标人在本标段有串通投标、弄虚作假、行贿等违法行为的。";
                pfbzInfo.BidDocumentChapter = "";
                _SwbFjtbList.Add(pfbzInfo);
            }
            else
            {
                // Entry order does not affect the check, which looks entries up by ClauseNo. The
                // remark text is compared character for character with the file's cell.
                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "1";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "联合体投标人要求";
                pfbzInfo.ReviewFactorRemark = "投标联合体没有提交共同投标协议，即共同投标协议未按招标文件规定的格式签署、提交，未明确联合体牵头人和各方拟承担的工作和责任。";
                pfbzInfo.BidDocumentChapter = "第四章联合体共同投标协议书";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（1）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人资质条件不符合要求。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（2）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "项目负责人资格不符合专业等级要求。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（3）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人为招标人不具有独立法人资格的附属机构（单位）。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（4）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人与招标人存在利害关系且可能影响招标公正性。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（5）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的其他投标人为同一个单位负责人。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（6）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的其他投标人存在控股、管理关系。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（7）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                // Narrower wording than clause 2（7） in the A_Ver1_2_2020 branch. Files for all
                // other versions are compared against this text.
                pfbzInfo.ReviewFactorRemark = "投标人为本招标项目的代建人或招标代理机构。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（8）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的代建人或招标代理机构为同一法定代表人。"; 
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（9）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人与本招标项目的代建人或招标代理机构存在管理关系、相互控股或参股关系。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（10）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人被依法暂停或取消投标资格。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（11）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人被责令停业，暂扣或者吊销执照，或吊销资质证书。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（12）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人进入清算程序，或被宣告破产，或其他丧失履约能力的情形。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（13）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人在近三年内发生重大勘察质量问题（以行政主管部门的行政处罚决定或司法机关出具的有关法律文书为准）。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（14）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人被市场监督机关在国家企业信用信息公示系统中列入严重违法失信企业名单（移除的除外）。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（15）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人或其法定代表人、拟委任的项目负责人被最高人民法院在“信用中国”网站列入失信被执行人名单。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（16）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "在近三年内投标人或其法定代表人、拟委任的项目负责人有行贿犯罪行为。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "2（17）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "禁止投标的情形";
                pfbzInfo.ReviewFactorRemark = "投标人违反法律、法规、规章或者无正当理由放弃投标、中标资格，造成招标人重新招标的投标人。";
                pfbzInfo.BidDocumentChapter = "第六章资格审查资料";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（1）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "若设定勘察服务收费最高投标限价，勘察费报价不应超过最高投标限价。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（2）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "勘察服务收费投标报价不应存在串通涨价、价格欺诈行为。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（3）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "同一投标人不得提交两个以上不同的投标文件或者投标报价，但招标文件要求提交备选投标的除外。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（4）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "评标委员会发现投标人的报价明显低于其他投标报价，使得其投标报价可能低于其个别成本的，该投标人不能作出书面合理说明并提供相应的证明材料的。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "3（5）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "投标报价要求";
                pfbzInfo.ReviewFactorRemark = "投标报价应当澄清拒绝澄清的。";
                pfbzInfo.BidDocumentChapter = "第七章投标报价清单";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "4（1）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "递交投标文件的投标人与获取招标文件的投标人在名称和组织结构上存在不一致的。";
                pfbzInfo.BidDocumentChapter = "第二章投标函";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "4（2）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "勘察服务周期不符合招标文件要求的。";
                pfbzInfo.BidDocumentChapter = "第二章投标函";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "4（3）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "未按招标文件要求提交投标保证金的。";
                pfbzInfo.BidDocumentChapter = "第五章投标保证金/投标保函";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "4（4）";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "实质性要求和条件的响应";
                pfbzInfo.ReviewFactorRemark = "未按评标委员会要求澄清、说明或补正的。";
                pfbzInfo.BidDocumentChapter = "";
                _SwbFjtbList.Add(pfbzInfo);

                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "5";
                pfbzInfo.ClauseCategory = "商务标初步评审";
                pfbzInfo.ReviewFactor = "其他违法行为";
                pfbzInfo.ReviewFactorRemark = "投标人在本标段有串通投标、弄虚作假、行贿等违法行为的。";
                pfbzInfo.BidDocumentChapter = "";
                _SwbFjtbList.Add(pfbzInfo);
            }
        }

        /// <summary>
        /// Entries 1.1 to 1.3 share the factor 企业与个人业绩 and its limits 2 and 10. Their separate
        /// sub-item limits add up to those limits: 0+1+1 = 2 and 2+4+4 = 10. Each other factor has
        /// one entry whose sub-item limits equal its factor limits.
        /// </summary>
        private void InitSwbPfxz(string dataVersion)
        {
            _SwbPfxzList = new List<EvaluationItemInfo>();
            EvaluationItemInfo pfbzInfo = null;

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "1.1";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "企业与个人业绩";
            pfbzInfo.ReviewFactorScoreMin = 2;
            pfbzInfo.ReviewFactorScoreMax = 10;
            pfbzInfo.ReviewFactorRemark = "企业有完善的质保体系，通过ISO质量认证";
            pfbzInfo.SubItemScoreMin = 0;
            pfbzInfo.SubItemScoreMax = 2;
            _SwbPfxzList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "1.2";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "企业与个人业绩";
            pfbzInfo.ReviewFactorScoreMin = 2;
            pfbzInfo.ReviewFactorScoreMax = 10;
            pfbzInfo.ReviewFactorRemark = "近年有类似工程业绩（满三项满分）";
            pfbzInfo.SubItemScoreMin = 1;
            pfbzInfo.SubItemScoreMax = 4;
            _SwbPfxzList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "1.3";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "企业与个人业绩";
            pfbzInfo.ReviewFactorScoreMin = 2;
            pfbzInfo.ReviewFactorScoreMax = 10;
            pfbzInfo.ReviewFactorRemark = "工程负责人有类似工程业绩";
            pfbzInfo.SubItemScoreMin = 1;
            pfbzInfo.SubItemScoreMax = 4;
            _SwbPfxzList.Add(pfbzInfo);

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "2";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "勘察周期";
            pfbzInfo.ReviewFactorScoreMin = 1;
            pfbzInfo.ReviewFactorScoreMax = 2;
            pfbzInfo.ReviewFactorRemark = "工期安排是否合理";
            pfbzInfo.SubItemScoreMin = 1;
            pfbzInfo.SubItemScoreMax = 2;
            _SwbPfxzList.Add(pfbzInfo);

            // The only factor whose clause number, standard text and sub-item limits
            // CheckCommercialScoring compares on every row, so the file's text must equal this
            // remark exactly.
            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "3";
            pfbzInfo.ClauseCategory = "商务标详细评审";
            pfbzInfo.ReviewFactor = "勘察费用";
            pfbzInfo.ReviewFactorScoreMin = 2;
            pfbzInfo.ReviewFactorScoreMax = 8;
            pfbzInfo.ReviewFactorRemark = "按经评审的有效报价作算术平均，将该平均值作为基准价5分，各投标人报价与基准价相比，每上浮1%扣0.5分（最多扣至2分），每下浮1%加0.5分（最多加至8分）。";
            pfbzInfo.SubItemScoreMin = 2;
            pfbzInfo.SubItemScoreMax = 8;
            _SwbPfxzList.Add(pfbzInfo);

            // Added for every version string except A_Ver1_2_2020 to A_Ver1_5_2020. When present,
            // the per-factor check in CheckCommercialScoring also expects the 信用得分 sub-items to
            // total 0 and 5.
            if (dataVersion != "A_Ver1_2_2020" && dataVersion != "A_Ver1_3_2020" && dataVersion != "A_Ver1_4_2020" && dataVersion != "A_Ver1_5_2020")
            {
                pfbzInfo = new EvaluationItemInfo();
                pfbzInfo.ClauseNo = "4";
                pfbzInfo.ClauseCategory = "商务标详细评审";
                pfbzInfo.ReviewFactor = "信用得分";
                pfbzInfo.ReviewFactorScoreMin = 0;
                pfbzInfo.ReviewFactorScoreMax = 5;
                pfbzInfo.ReviewFactorRemark = "信用得分=信用分*5%。（联合体投标人信用分=各单位信用分的算术平均值）评分分值计算保留小数点后两位，小数点后第三位“四舍五入”。";
                pfbzInfo.SubItemScoreMin = 0;
                pfbzInfo.SubItemScoreMax = 5;
                _SwbPfxzList.Add(pfbzInfo);
            }
        }

        /// <summary>
        /// 信用评价评分细则
        /// </summary>
        private void InitXybPfxz()
        {
            // A single fixed entry. The version gate is in CheckCreditScoring, not here.
            _XybPfxzList = new List<EvaluationItemInfo>();
            EvaluationItemInfo pfbzInfo = null;

            pfbzInfo = new EvaluationItemInfo();
            pfbzInfo.ClauseNo = "4";
            pfbzInfo.ClauseCategory = "信用评价";
            pfbzInfo.ReviewFactor = "信用分";
            pfbzInfo.ReviewFactorScoreMin = 3;
            pfbzInfo.ReviewFactorScoreMax = 5;
            // This remark is compared exactly with the file's AP01000606 cell, so any change to
            // the text must match the files being checked.
            pfbzInfo.ReviewFactorRemark = "在沪勘察企业信用分满分为100分，信用评价满分为5分。85≤信用分≤100的得5分，75≤信用分＜85的得4分，65≤信用分＜75的得3分。";
            pfbzInfo.SubItemScoreMin = 3;
            pfbzInfo.SubItemScoreMax = 5;
            _XybPfxzList.Add(pfbzInfo);
        }
    }
}
