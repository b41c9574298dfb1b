/*
 * Checks the cross-field rules of a CZB or CZY tender package, given its flat list of XML data
 * items. Each rule finds items by their 数据项代码 attribute. Depending on a "是" switch item and the
 * package's data version, a rule either records the failing item code in listColumNames or writes
 * a scoring-table message straight into a shared StringBuilder. After the branches, each recorded
 * code is looked up through CheckHelper against the matching validation config and its text is
 * appended. The method returns all messages as one string.
 */
using Selrivik.EbidFile.Dict;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessSg : Business.ICheckOther
    {
        /// <summary>
        /// Only the CZB and CZY branches run checks, so CTB, CYS and any other package type return
        /// "". packInfo and its verInfo are read without null checks. When dataVersion is empty,
        /// every version-gated rule is skipped, and in the CZB branch only the switch-driven
        /// CZ01020059 check can still run.
        /// </summary>
        public static string CheckOtherForV119(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf,
            PackageInfo packInfo)
        {
            // sb gathers all output: scoring-table messages go in during the branches, while codes
            // in listColumNames become text only in the closing loop.
            StringBuilder sb = new StringBuilder();

            Data d = null;

            XElement tempX = null;


            //需要自动取得的列明
            List<string> listColumNames = new List<string>();

            // Fixed notice text; for the items checked against it, a filled-in value must contain
            // it as a substring or the item's code is recorded.
            string tsnr = "上海市建设工程交易服务中心电子招标投标交易服务平台（上海市建设工程交易服务中心官网：http://www.shcpe.cn）";
            // Set when the package's switch item (CZ01010168 or CY01010099) equals "是". It decides
            // which items must be filled or left empty, and whether an empty parent/subsidiary
            // code is tolerated.
            bool xgjt = false;

            #region 施工

            if (packInfo.PackageType == WjType.CZB)//施工-招标
            {
                #region 2019修改的逻辑校验
                // Count(...) > 0 only asks whether any matching item exists, so repeated items
                // with the same code do not change the outcome.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010168" && c.Value == "是") > 0)
                {
                    xgjt = true;
                }
                else
                {
                    // Only when the switch is not "是" and the version compares below the lower
                    // threshold must CZ01020064 be filled; an empty item records its code.
                    if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_20_2019") < 0)
                    {
                        //{CZ01010168}不为“是”，{CZ01020064}为空时报错
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020064" && string.IsNullOrEmpty(c.Value)) > 0) listColumNames.Add("CZ01020064");
                    }
                }

                //2019根据CZ01010168保存规则为是\否 改变必填项校验 是必填 否 不填
                if (xgjt || (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_30_2019") >= 0))
                {
                    //{CZ01010168}为“是”，值有误时报错为{CZ01020059}
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020059" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains(tsnr))
                        > 0)
                    {
                        // Reached when the switch is "是" or the version is at or above the higher
                        // threshold. A filled CZ01020059 without the notice text is recorded,
                        // while an empty one passes here.
                        listColumNames.Add("CZ01020059");
                    }
                }

                //2019修改CZ01010169为必填只有为CZ01010169的值是CZ01010168的时候才校验
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_30_2019") < 0)
                {
                    // Runs only for versions below the higher threshold. CZ01020170 must hold the
                    // opposite of CZ01010169: "上级公司" requires "下级公司" and the reverse. If
                    // CZ01010169 holds neither value, nothing is checked.
                    tempX = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020170");
                    //招标单位 是上级公司  校验上级公司平台招标项目编码 （下级公司平台招标项目编码） 此处不做必填校验 只校验值【下级公司】‘
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010169" && c.Value == "上级公司") > 0)
                    {
                        // Example: switch on, CZ01010169 = "上级公司". If CZ01020170 = "", the check
                        // is skipped; if CZ01020170 = "上级公司", the code is recorded.
                        if (xgjt && !string.IsNullOrEmpty(tempX.Value))
                        {
                            if (tempX.Value != "下级公司") listColumNames.Add("CZ01020170");
                        }

                        // With the switch off, an empty CZ01020170 also fails. The two conditions
                        // split on xgjt, so the code is recorded at most once.
                        if (!xgjt && tempX.Value != "下级公司")
                        {
                            listColumNames.Add("CZ01020170");
                        }
                    }
                    else if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010169" && c.Value == "下级公司") > 0)
                    {
                        if (xgjt && !string.IsNullOrEmpty(tempX.Value))
                        {
                            if (tempX.Value != "上级公司") listColumNames.Add("CZ01020170");
                        }

                        if (!xgjt && tempX.Value != "上级公司")
                        {
                            listColumNames.Add("CZ01020170");
                        }
                    }
                }

                #endregion 2019修改的逻辑校验
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                // The whole CZY rule set, including the scoring-table check, applies only when a
                // data version is present and below the higher threshold.
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_30_2019") < 0)
                {
                    #region 2019修改的逻辑校验
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010099" && c.Value == "是") > 0)
                    {
                        xgjt = true;
                        // With CY01010099 set to "是", CY01010046 and CY01020060 may be empty, but
                        // if filled they must contain the notice text. CY01020059 must be left
                        // empty.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010046" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains(tsnr)) > 0)
                        {
                            listColumNames.Add("CY01010046");
                        }
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020060" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains(tsnr)) > 0)
                        {
                            listColumNames.Add("CY01020060");
                        }
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020059" && !string.IsNullOrEmpty(c.Value)) > 0) listColumNames.Add("CY01020059");
                    }
                    else
                    {
                        // With the switch off, CY01020059 becomes required, and CY01020058 is
                        // required too for versions below the lower threshold.
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_20_2019") < 0)
                        {
                            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020058" && string.IsNullOrEmpty(c.Value)) > 0) listColumNames.Add("CY01020058");
                        }
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020059" && string.IsNullOrEmpty(c.Value)) > 0) listColumNames.Add("CY01020059");
                    }

                    // Applies the same parent/subsidiary pairing as the CZB branch, between
                    // CY01010101 and CY01020102, and also tolerates an empty value only when the
                    // switch is on.
                    tempX = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020102");
                    //招标单位 是上级公司  校验上级公司平台招标项目编码 （下级公司平台招标项目编码） 此处不做必填校验 只校验值【下级公司】‘
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010101" && c.Value == "上级公司") > 0)
                    {
                        if (xgjt && !string.IsNullOrEmpty(tempX.Value))
                        {
                            if (tempX.Value != "下级公司") listColumNames.Add("CY01020102");
                        }

                        if (!xgjt && tempX.Value != "下级公司")
                        {
                            listColumNames.Add("CY01020102");
                        }
                    }
                    else if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010101" && c.Value == "下级公司") > 0)
                    {
                        if (xgjt && !string.IsNullOrEmpty(tempX.Value))
                        {
                            if (tempX.Value != "上级公司") listColumNames.Add("CY01020102");
                        }

                        if (!xgjt && tempX.Value != "上级公司")
                        {
                            listColumNames.Add("CY01020102");
                        }
                    }
                    #endregion 2019修改的逻辑校验

                    #region SHGCJY0465

                    // The scoring table CY01030081 is examined only when CY01020061 equals
                    // "有限数量制".
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020061" && c.Value == "有限数量制") > 0)
                    {
                        //CY01030081

                        List<XElement> xeList2 = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY01030081").ToList();
                        List<ScoringStandardInfo> pfbzInfoList = new List<ScoringStandardInfo>();
                        ScoringStandardInfo pfbzInfoTemp = null;
                        // The helper is built for packInfo.zyType. The text CheckPfbz returns for
                        // each row is concatenated into pfbzStr, and only a non-empty total
                        // produces the table header message.
                        ScoringStandardHelper fzHelper = new ScoringStandardHelper(packInfo.zyType);
                        string pfbzStr = "";
                        //投标评分
                        Dictionary<string, decimal> tbfs = new Dictionary<string, decimal>();
                        foreach (XElement sjbh in xeList2)
                        {
                            foreach (XElement sjhh in sjbh.Elements("数据行子目"))
                            {
                                //获取行的信息
                                pfbzInfoTemp = new ScoringStandardInfo();
                                // Each row needs all nine column codes: First throws when one is
                                // absent, and Convert.ToDecimal throws on non-numeric or empty
                                // text. In those cases the method ends with an exception instead
                                // of adding a message.
                                pfbzInfoTemp.SequenceNo = sjhh.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0103008101").Value;
                                pfbzInfoTemp.ReviewFactor = sjhh.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0103008102").Value;
                                pfbzInfoTemp.FactorWeight = Convert.ToDecimal(sjhh.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0103008103").Value);
                                pfbzInfoTemp.StandardClauseNo = sjhh.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0103008104").Value;
                                pfbzInfoTemp.ScoringStandard = sjhh.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0103008105").Value;
                                pfbzInfoTemp.ScoreMax = Convert.ToDecimal(sjhh.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0103008106").Value);
                                pfbzInfoTemp.ScoreMin = Convert.ToDecimal(sjhh.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0103008107").Value);
                                pfbzInfoTemp.PrequalificationSection = sjhh.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0103008108").Value;
                                pfbzInfoTemp.FactorSubItem = sjhh.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0103008109").Value;
                                // tbfs keeps one weight per distinct review factor, taken from
                                // that factor's first row; later rows of the same factor add
                                // nothing to the total.
                                if (!tbfs.Keys.Contains(pfbzInfoTemp.ReviewFactor)) tbfs.Add(pfbzInfoTemp.ReviewFactor, pfbzInfoTemp.FactorWeight);
                                //行的值有效
                                pfbzStr += fzHelper.CheckPfbz(pfbzInfoTemp);
                                // Only rows under clauses 5.1 and 5.2 take part in the score-range
                                // pattern check below.
                                if (pfbzInfoTemp.StandardClauseNo == "5.1" || pfbzInfoTemp.StandardClauseNo == "5.2") pfbzInfoList.Add(pfbzInfoTemp);
                            }
                        }

                        if (!string.IsNullOrEmpty(pfbzStr))
                        {
                            sb.AppendLine("数据表【评分标准（CY01030081）】下的数据校验不通过：");
                            sb.Append(pfbzStr);
                        }
                        // Example: rows (A,40), (A,40), (B,60) give 40 + 60 = 100 and pass. Rows
                        // (A,40), (B,50) give 90 and add the message. A table with no rows sums to
                        // 0 and also adds it.
                        if (tbfs.Sum(c => c.Value) != 100)
                        {
                            sb.AppendLine("数据表【评分标准（CY01030081）】下的数据列【评审因素权重（CY0103008103）】校验不通过：此表中该项值总和应为100。");
                        }

                        // hasError is set to true when the 5.1/5.2 rows match an accepted pattern;
                        // the range message is appended only while it stays false.
                        bool hasError = false;

                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_20_2019") < 0)
                        {
                            //当招标人勾选“情况一”时，CY0103008109”列中无“初步施工组织设计”；“科研开发和技术创新能力”对应的分值下限为10，分值上限为20。
                            //当招标人勾选“情况二”时，CY0103008109”列中有“初步施工组织设计”；“科研开发和技术创新能力”对应的分值下限为5，分值上限为10；“初步施工组织设计” 对应的分值下限为5，分值上限为10。

                            if (pfbzInfoList.Count > 0)
                            {
                                // Below the lower threshold, either pattern is accepted. One
                                // pattern is exactly one row, under 5.1, with ScoreMin 10 and
                                // ScoreMax 20. The other is exactly two rows, where the first 5.1
                                // row has ScoreMin 5 and ScoreMax 10 and some row is 5.2. Example:
                                // two 5.1 rows scored 5–10 match neither. If there are no 5.1/5.2
                                // rows, no message is added.
                                if (pfbzInfoList.Count == 1 && pfbzInfoList[0].StandardClauseNo == "5.1" && pfbzInfoList[0].ScoreMax == 20 && pfbzInfoList[0].ScoreMin == 10)
                                {
                                    hasError = true;
                                }
                                if (pfbzInfoList.Count == 2)
                                {
                                    ScoringStandardInfo p1 = pfbzInfoList.FirstOrDefault(c => c.StandardClauseNo == "5.1");
                                    if (p1 != null && p1.ScoreMax == 10 && p1.ScoreMin == 5)
                                    {
                                        if (pfbzInfoList.Any(c => c.StandardClauseNo == "5.2"))
                                        {
                                            hasError = true;
                                        }
                                    }
                                }
                                if (!hasError)
                                    sb.AppendLine("数据表【评分标准（CY01030081）】下的数据列【评审因素细分项（CY0103008109）】校验不通过：当招标人勾选“情况一”时，此列中无“初步施工组织设计”；“科研开发和技术创新能力”对应的分值下限为10，分值上限为20。当招标人勾选“情况二”时，此列中有“初步施工组织设计”；“科研开发和技术创新能力”对应的分值下限为5，分值上限为10；“初步施工组织设计” 对应的分值下限为5，分值上限为10。");
                            }
                        }
                        else if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_30_2019") < 0)
                        {
                            //当{CY01030106 "施工措施评标因素： 9.1初步施工组织设计评标标准： 5.2（30分）"的值}的值为“否”时，CY0103008109”列中无“初步施工组织设计”；“科研开发和技术创新能力”对应的分值下限为10，分值上限为20。
                            //当{CY01030106 "施工措施评标因素： 9.1初步施工组织设计评标标准： 5.2（30分）"的值}的值为“是”时，CY0103008109”列中有“初步施工组织设计”；“科研开发和技术创新能力”对应的分值下限为5，分值上限为10；“初步施工组织设计” 对应的分值下限为5，分值上限为10。

                            tempX = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01030106");
                            // Between the two thresholds, CY01030106 selects a single pattern. "是"
                            // demands the two-row 5.1/5.2 pattern, and any other non-empty value
                            // demands the one-row 5.1 pattern with 10–20. An empty CY01030106
                            // skips the check entirely.
                            if (!string.IsNullOrEmpty(tempX.Value))
                            {
                                if (pfbzInfoList.Count > 0)
                                {
                                    if (tempX.Value == "是")
                                    {
                                        if (pfbzInfoList.Count == 2)
                                        {
                                            ScoringStandardInfo p1 = pfbzInfoList.FirstOrDefault(c => c.StandardClauseNo == "5.1");
                                            if (p1 != null && p1.ScoreMax == 10 && p1.ScoreMin == 5)
                                            {
                                                if (pfbzInfoList.Any(c => c.StandardClauseNo == "5.2"))
                                                {
                                                    hasError = true;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (pfbzInfoList.Count == 1 && pfbzInfoList[0].StandardClauseNo == "5.1" && pfbzInfoList[0].ScoreMax == 20 && pfbzInfoList[0].ScoreMin == 10)
                                        {
                                            hasError = true;
                                        }
                                    }
                                }


                                // Unlike the lower-version branch, this message is added even when
                                // no 5.1 or 5.2 rows exist, as long as CY01030106 is filled,
                                // because hasError stays false.
                                if (!hasError)
                                    sb.AppendLine("数据表【评分标准（CY01030081）】下的数据列【评审因素细分项（CY0103008109）】校验不通过：当{CY01030106}的值为“否”时，此列中无“初步施工组织设计”；“科研开发和技术创新能力”对应的分值下限为10，分值上限为20。当{CY01030106}的值为“是”时，此列中有“初步施工组织设计”；“科研开发和技术创新能力”对应的分值下限为5，分值上限为10；“初步施工组织设计” 对应的分值下限为5，分值上限为10。");

                            }
                        }
                    }

                    #endregion SHGCJY0465
                }
            }
            else if (packInfo.PackageType == WjType.CTB)//施工-投标
            {
            }
            else if (packInfo.PackageType == WjType.CYS)//施工-异议
            {
            }

            #endregion 施工

            // Each recorded code becomes text here. Codes starting with "CP" use
            // validateConfig_Pbbf, and all others use validateConfig.
            var v = validateConfig;
            foreach (string s in listColumNames)
            {
                if (!string.IsNullOrEmpty(s) && s.StartsWith("CP")) v = validateConfig_Pbbf; else v = validateConfig;
                string errorString = "";
                // GetColumnValidateData reports a lookup problem through errorString and returns
                // the column's Data. Either or both are appended. d is reassigned on every pass,
                // so a null result never reuses the previous column's data.
                d = CheckHelper.GetColumnValidateData(s, v, out errorString);

                if (!string.IsNullOrEmpty(errorString))
                {
                    sb.AppendLine(errorString);
                }
                if (d != null) sb.AppendLine(CheckHelper.GetCheckDataInfo(d, v.EnumDataList, "2", true, null));
            }

            // Messages are separated by line breaks. With no recorded code and no table message,
            // the result is an empty string.
            return sb.ToString();
        }
    }
}
