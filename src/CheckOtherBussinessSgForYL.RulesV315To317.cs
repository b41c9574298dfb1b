/*
 * Checks a parsed bid-file package against cross-field rules for three data versions, one method
 * per version. Each method branches on packInfo.PackageType and tests the flat list of XML
 * elements, matched by element name and code attribute. A failed rule either appends a ready-made
 * message to a StringBuilder or adds the item's code to codeList. A shared tail loop then turns
 * each listed code into a message through CheckHelper, using validateConfig_Pbbf for codes
 * starting with "CP" and validateConfig for the rest. Each method returns the collected lines as
 * one string, and the methods share no state.
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessSgForYL : ICheckOther
    {
        /// <summary>
        /// V3.15特殊行业校验(各专业专家评审办法共用)
        /// </summary>
        public static string CheckOtherForV315(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sb = new StringBuilder();
            Data datac = null;
            XElement x = null;
            string errmsg = "";

            List<string> codeList = new List<string>();

            List<XElement> xList = null;

            // isNew is true only when a data version is present and CheckHelper.FileVersionDb
            // returns zero or more against "C_Ver3_18_2021". It is read only in the CZY branch,
            // where it skips the project-scale check.
            bool isNew = !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_18_2021") >= 0;

            if (packInfo.PackageType == WjType.CZB)
            {

                // Only the presence of a CP110006 item is tested, not its value. The CP110014 item
                // is then flagged when it holds a number above 80; for example, 85 is flagged and
                // 80 passes.
                if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP110006"))
                {
                    x = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP110014");
                    if (x != null && !string.IsNullOrEmpty(x.Value))
                    {
                        // decimal.Parse throws on text that is not a number, so a non-numeric
                        // CP110014 value ends the whole check with an exception.
                        decimal code14Value = decimal.Parse(x.Value);
                        if (code14Value > 80)
                        {
                            codeList.Add("CP110014");
                        }
                    }
                }
            }

            if (packInfo.PackageType == WjType.CTB) { }
            else if (packInfo.PackageType == WjType.CZY)
            {
                #region 关键性校验
                //CY03020120 是否涉及通用、专用设备和工艺技术的采购与供应
                // CY03020121 邀请建造前商设备制造商
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03020120" && c.Value == "是") > 0)
                {
                    // When CY03020120 is "是", any empty CY03020121 item is flagged. Otherwise any
                    // non-empty one is flagged. If no CY03020121 item exists, neither branch flags
                    // anything.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03020121" && string.IsNullOrEmpty(c.Value)) > 0)
                        codeList.Add("CY03020121");
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03020121" && !string.IsNullOrEmpty(c.Value)) > 0)
                        codeList.Add("CY03020121");
                }

                // The check of CY03020135 against the total cost runs only for data before the
                // isNew version, and only when CY03010033 is missing or is not "是".
                if (!isNew)
                {
                    x = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03010033");
                    if (x == null || x.Value != "是")
                    {
                        // tzgm stays 0 when CY03010021 is missing or empty, so the expected class
                        // then falls into the first band, "小型工程1".
                        decimal tzgm = 0;
                        x = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03010021");
                        if (x != null && !string.IsNullOrEmpty(x.Value))
                        {
                            tzgm = decimal.Parse(x.Value);//当前值 工程总造价（万元）
                        }
                        //"小型工程1（u≤400万元）,小型工程2（400<u≤800万元）,中型工程（800<u<2000万元）,大型工程（2000万元≤u<5000万元）,特大型工程（u≥5000万元）"
                        x = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03020135");
                        // The bands below match the listed ranges. For example, tzgm 600 expects
                        // "小型工程2", 2000 expects "大型工程" and 5000 expects "特大型工程". If there is no
                        // CY03020135 item, nothing is checked.
                        if (x != null)
                        {
                            if (tzgm <= 400)
                            {
                                //小型工程1
                                if (x.Value != "小型工程1")
                                    codeList.Add("CY03020135");
                            }
                            else if (tzgm > 400 && tzgm <= 800)
                            {
                                //小型工程2
                                if (x.Value != "小型工程2")
                                    codeList.Add("CY03020135");
                            }
                            else if (tzgm > 800 && tzgm < 2000)
                            {
                                //中型工程
                                if (x.Value != "中型工程")
                                    codeList.Add("CY03020135");
                            }
                            else if (tzgm >= 2000 && tzgm < 5000)
                            {
                                //大型工程
                                if (x.Value != "大型工程")
                                    codeList.Add("CY03020135");
                            }
                            else if (tzgm >= 5000)
                            {
                                //特大型工程
                                if (x.Value != "特大型工程")
                                    codeList.Add("CY03020135");
                            }
                        }
                    }
                }

                //另需配备的注册建造师
                if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03020136" && c.Value == "是"))
                {
                    // When CY03020136 is "是", at least one CY03020137 table must have a row. The
                    // loop stops at the first table that has one, and the message is appended
                    // directly instead of going through codeList.
                    bool HasCY03020137 = false;
                    xList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY03020137")
                        .ToList();
                    foreach (var item in xList)
                    {
                        if (item.Elements("数据行子目").Any())
                        {
                            HasCY03020137 = true;
                            break;
                        }
                    }
                    if (!HasCY03020137)
                    {
                        sb.AppendLine("当【是否另需配备注册建造师（CY03020136）】的值为“是”时，数据表【另需配备的注册建造师的要求（CY03020137）】必填。");
                    }
                }

                #endregion
            }
            else if (packInfo.PackageType == WjType.CYS)
            {

            }



            // config is reassigned on every pass below, so this starting value matters only when
            // codeList is empty.
            ValidateConfig config = validateConfig;
            foreach (string key in codeList)
            {
                // Codes beginning with "CP" are resolved against validateConfig_Pbbf, and all
                // other codes against validateConfig.
                if (!string.IsNullOrEmpty(key) && key.StartsWith("CP"))
                    config = validateConfig_Pbbf;
                else
                    config = validateConfig;
                // GetColumnValidateData can report an error message, a Data entry, or both for the
                // same code, and each is appended on its own line.
                datac = CheckHelper.GetColumnValidateData(key, config, out errmsg);
                if (!string.IsNullOrEmpty(errmsg))
                {
                    sb.AppendLine(errmsg);
                }
                if (datac != null)
                    sb.AppendLine(CheckHelper.GetCheckDataInfo(datac, config.EnumDataList, "2", true, null));
            }

            // An empty string means no rule appended anything.
            return sb.ToString();
        }

        /// <summary>
        /// V3.16特殊行业校验(各专业专家评审办法共用)
        /// </summary>
        public static string CheckOtherForV316(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sb = new StringBuilder();
            Data datac = null;
            XElement x = null;
            string errmsg = "";

            List<string> codeList = new List<string>();

            List<XElement> xList = null;
            if (packInfo.PackageType == WjType.CZB)
            {
                // This isNew is local to the CZB branch and uses "C_Ver3_19_2021" as its
                // threshold. It chooses which of the two method names below is expected.
                bool isNew = !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && Selrivik.EbidFile.Helper.CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_19_2021") >= 0;
                string ywpbmc = "澄清低价法";
                string ywpbmc2 = "有担保的澄清低价法";
                // When CZ03010187 is "是", CZ03020073 must have an item equal to "总价合同". A missing
                // item also fails, because the count is then zero. CZ03010185 must not be empty,
                // and the name and number items must match the expected values.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010187" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03020073" && c.Value == "总价合同") == 0)
                        codeList.Add("CZ03020073");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010185" && string.IsNullOrEmpty(c.Value)) > 0)
                        codeList.Add("CZ03010185");
                    // The name and number mismatches are appended as direct messages, not through
                    // codeList. They fire only when the CZ03030100 or CZ03030183 item exists.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03030100" && c.Value != (isNew ? ywpbmc2 : ywpbmc)) > 0)
                        sb.AppendLine("当【是否采用澄清低价法（CZ03010187）】的值为“是”时，数据项【评标办法名称（CZ03030100）】值为“" + (isNew ? ywpbmc2 : ywpbmc) + "”。");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03030183" && c.Value != "CP26") > 0)
                        sb.AppendLine("当【是否采用澄清低价法（CZ03010187）】的值为“是”时，数据项【评标办法编号（CZ03030183）】值为CP26。");
                }
                else
                {
                    // In the "否" case the rules flip: CZ03010052 must not be empty, and the name
                    // and number must not equal the values required in the "是" case.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010052" && string.IsNullOrEmpty(c.Value)) > 0)
                        codeList.Add("CZ03010052");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03030100" && c.Value == (isNew ? ywpbmc2 : ywpbmc)) > 0)
                        sb.AppendLine("当【是否采用澄清低价法（CZ03010187）】的值为“否”时，数据项【评标办法名称（CZ03030100）】值不能为“" + (isNew ? ywpbmc2 : ywpbmc) + "”。");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03030183" && c.Value == "CP26") > 0)
                        sb.AppendLine("当【是否采用澄清低价法（CZ03010187）】的值为“否”时，数据项【评标办法编号（CZ03030183）】值不能为CP26。");
                }

            }
            else if (packInfo.PackageType == WjType.CTB) { }

            else if (packInfo.PackageType == WjType.CZY)
            {
                // Only the first CY03030133 table is checked for rows. A package without that
                // table is not flagged.
                x = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY03030133").FirstOrDefault();
                if (x != null && x.Elements("数据行子目").Count() == 0)
                {
                    sb.AppendLine("数据表【初步审查标准（CY03030133）】下数据不能为空。");
                }
                // Score limits are summed across every row of every CY03030134 table, so duplicate
                // tables add to one total. A table with no rows adds a message but nothing to the
                // sums.
                xList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY03030134").ToList();
                decimal upperScore = 0;//分值上限合计
                decimal lowerScore = 0;//分值下限合计
                foreach (XElement xele in xList)
                {
                    if (xele.Elements("数据行子目").Any())
                    {
                        foreach (XElement ele in xele.Elements("数据行子目"))
                        {
                            // First requires both columns in every row; an empty cell counts as 0
                            // in the sums.
                            string upperText = ele.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0303013404").Value;
                            string lowerText = ele.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0303013405").Value;
                            upperScore += string.IsNullOrEmpty(upperText) ? 0m : Convert.ToDecimal(upperText);//分值上限
                            lowerScore += string.IsNullOrEmpty(lowerText) ? 0m : Convert.ToDecimal(lowerText);//分值下限
                        }
                    }
                    else
                    {
                        sb.AppendLine("数据表【详细审查标准（CY03030134）】下数据不能为空。");
                    }
                }
                // The totals are compared exactly. Upper limits of 60 and 40 sum to 100 and pass,
                // while 60 and 30 give 90 and are reported with the current sum. With no
                // CY03030134 table at all, both sums are 0 and both messages appear.
                if (upperScore != 100)
                {
                    sb.AppendLine("数据表【详细审查标准（CY03030134）】下数据列【分值上限（CY0303013404）】该项值总和应为100，当前值总和为" + upperScore);
                }
                // The lower-limit total must be exactly 36, checked independently of the
                // upper-limit total.
                if (lowerScore != 36)
                {
                    sb.AppendLine("数据表【详细审查标准（CY03030134）】下数据列【分值下限（CY0303013405）】该项值总和应为36，当前值总和为" + lowerScore);
                }
            }
            else if (packInfo.PackageType == WjType.CYS)
            {

            }

            // This tail loop is the same as in CheckOtherForV315: it maps each flagged code to a
            // message using the config chosen by its prefix.
            ValidateConfig config = validateConfig;
            foreach (string key in codeList)
            {
                if (!string.IsNullOrEmpty(key) && key.StartsWith("CP"))
                    config = validateConfig_Pbbf;
                else
                    config = validateConfig;
                datac = CheckHelper.GetColumnValidateData(key, config, out errmsg);
                if (!string.IsNullOrEmpty(errmsg))
                {
                    sb.AppendLine(errmsg);
                }
                if (datac != null)
                    sb.AppendLine(CheckHelper.GetCheckDataInfo(datac, config.EnumDataList, "2", true, null));
            }

            return sb.ToString();
        }

        /// <summary>
        /// V3.17特殊行业校验(各专业专家评审办法共用)
        /// </summary>
        public string CheckOtherForV317(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sb = new StringBuilder();
            Data datac = null;
            XElement x = null;
            string errmsg = "";

            List<string> codeList = new List<string>();

            List<XElement> xList = null;
            if (packInfo.PackageType == WjType.CZB)
            {
                // The maximum bid price CZ03010055 may not exceed 2% of the estimated cost
                // CZ03010024, with the limit rounded to six decimals. For example, a cost of
                // 1234.5 gives a limit of 24.69, so 25 is flagged and 24.69 passes. The check is
                // skipped when either value is missing or empty.
                x = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010055");
                if (x != null && !string.IsNullOrEmpty(x.Value))
                {
                    decimal code55Value = decimal.Parse(x.Value);//最高投标限价
                    x = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010024");
                    if (x != null && !string.IsNullOrEmpty(x.Value))
                    {
                        decimal code24Value = decimal.Parse(x.Value);//概算造价
                        if (code55Value > decimal.Round(code24Value * 2 / 100, 6, MidpointRounding.AwayFromZero))//最高投标限价不大于概算造价的2%
                        {
                            codeList.Add("CZ03010055");
                        }
                    }
                }

                // The CP110010 column check applies only when CZ03030183 is "CP11" and some
                // CP110007 item equals "打分制（三）".
                x = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03030183");
                if (x != null && x.Value == "CP11")
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP110007" && c.Value == "打分制（三）") > 0)
                    {
                        // hasCP11001008 starts true and turns false at the first row whose
                        // CP11001008 cell is empty. The break leaves only the row loop, but the
                        // flag cannot turn back to true. Rows without that column pass.
                        bool hasCP11001008 = true;
                        xList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP110010").ToList();

                        foreach (var xele in xList)
                        {
                            foreach (var item in xele.Elements("数据行子目"))
                            {
                                if (item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CP11001008" && string.IsNullOrEmpty(p.Value)).Any())
                                {
                                    hasCP11001008 = false;
                                    break;
                                }
                            }
                        }
                        if (!hasCP11001008)
                        {
                            sb.AppendLine("技术标评审办法采用打分制的经评审的合理低价法下数据列【评审等级（CP11001008）】的值必填。");
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                // When CT03010046 is "是", CT03010044 and CT03010045 must both be non-empty;
                // otherwise both must be empty. Each violating code is listed separately.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010046" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010044" && string.IsNullOrEmpty(c.Value)) > 0)
                        codeList.Add("CT03010044");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010045" && string.IsNullOrEmpty(c.Value)) > 0)
                        codeList.Add("CT03010045");
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010044" && !string.IsNullOrEmpty(c.Value)) > 0)
                        codeList.Add("CT03010044");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010045" && !string.IsNullOrEmpty(c.Value)) > 0)
                        codeList.Add("CT03010045");
                }
            }


            // Codes flagged in the CZB and CTB branches are turned into messages here, exactly as
            // in the other two methods.
            ValidateConfig config = validateConfig;
            foreach (string key in codeList)
            {
                if (!string.IsNullOrEmpty(key) && key.StartsWith("CP"))
                    config = validateConfig_Pbbf;
                else
                    config = validateConfig;
                datac = CheckHelper.GetColumnValidateData(key, config, out errmsg);
                if (!string.IsNullOrEmpty(errmsg))
                {
                    sb.AppendLine(errmsg);
                }
                if (datac != null)
                    sb.AppendLine(CheckHelper.GetCheckDataInfo(datac, config.EnumDataList, "2", true, null));
            }

            return sb.ToString();

        }

    }
}
