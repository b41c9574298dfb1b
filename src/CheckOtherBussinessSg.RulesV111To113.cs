/*
 * Runs cross-item business checks on the data items of a bid file package and returns the problems
 * found as newline-separated message text. Each item is an XElement named 数据项子目 whose 数据项代码
 * attribute holds its code, and rules find items by that code with FirstOrDefault, Any or Count
 * over dataList. CheckOtherForV111To123 calls the per-rule methods in a fixed order and joins
 * their output, so an empty string means no rule reported anything. Each rule branches on
 * packInfo.PackageType; the V112 and V113 rules first gather the codes of failing items, then turn
 * each code into a message through CheckHelper and a validation config.
 */
using Selrivik.EbidFile;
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
    public partial class CheckOtherBussinessSg: ICheckOther
    {
        /// <summary>
        /// Messages appear in the order of the calls below, and each callee's result is appended as
        /// is, so a callee that returns an empty string adds nothing.
        /// </summary>
        public static string CheckOtherForV111To123(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            string str = "";
            str += CheckOtherForV111(dataList, validateConfig, validateConfig_Pbbf, packInfo);
            str += CheckOtherForV112(dataList, validateConfig, validateConfig_Pbbf, packInfo);
            str += CheckOtherForV113(dataList, validateConfig, validateConfig_Pbbf, packInfo);
            str += CheckOtherForV114(dataList, validateConfig, validateConfig_Pbbf, packInfo);
            str += CheckOtherForV115(dataList, validateConfig, validateConfig_Pbbf, packInfo);
            str += CheckOtherForV117(dataList, validateConfig, validateConfig_Pbbf, packInfo);
            str += CheckOtherForV118(dataList, validateConfig, validateConfig_Pbbf, packInfo);
            str += CheckOtherForV119(dataList, validateConfig, validateConfig_Pbbf, packInfo);
            str += CheckOtherForV120(dataList, validateConfig, validateConfig_Pbbf, packInfo);
            str += CheckOtherForV122(dataList, validateConfig, validateConfig_Pbbf, packInfo);
            str += CheckOtherForV123(dataList, validateConfig, validateConfig_Pbbf, packInfo);
            // V111 to V113 end every message with AppendLine, so their output joins line by line
            // without extra separators.
            return str;
        }

        //CZB:处理数据项代码功能在一对多情况下的校验
        public static string CheckOtherForV111(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // Builds messages directly instead of collecting codes. The tenderer names and their
            // credit codes are both comma-separated lists, and the rule checks that they line up
            // one to one and that each code is 18 characters long or is a PDY code that
            // CheckOtherBussiness.CheckJGDMIsValid accepts.
            StringBuilder sb = new StringBuilder();
            Data validateData = null;
            List<XElement> filterList = null;
            XElement xElement = null;
            string warningMsg = "";

            decimal ccd;
            if (packInfo.PackageType == WjType.CZB)
            {
                // Only the first item with this code is used; when no name item exists the CZB
                // part reports nothing, even if a credit-code item is present.
                xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020002");
                if (xElement != null)
                {
                    // Split keeps empty entries, so "A,,B" gives three names and a trailing comma
                    // adds an empty one. A name list "A,B" against a code list holding one
                    // 18-character code gives counts 2 and 1 and so the count message.
                    var list1 = xElement.Value.Split(',').ToList();
                    // The credit-code item is read after the name item. A missing item is read as
                    // an empty value.
                    xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020003");
                    // A missing code item becomes [""], a list with one empty entry: with a single
                    // name the counts still match, and the empty entry is then caught by the
                    // format check below.
                    var list2 = (xElement == null ? "" : xElement.Value).Split(',').ToList();
                    if (list1.Count != list2.Count)
                    {
                        sb.AppendLine("数据项【招标人（CZ01020002）】与数据项【招标人统一社会信用代码（CZ01020003）】的招标人数量不一致");
                    }

                    foreach (var item in list2)
                    {
                        // An empty entry, or one that is neither 18 characters long nor
                        // PDY-prefixed, adds the general format message once and ends the loop, so
                        // later entries are not checked at all, PDY ones included.
                        if (string.IsNullOrEmpty(item) || (item.Length != 18 && !item.StartsWith("PDY")))
                        {
                            sb.AppendLine("数据项【招标人统一社会信用代码（CZ01020003）】：若有两个及以上招标人，将招标人统一社会信用代码以逗号(ASCII逗号)为分隔符存入该数据项，形如“A,B”，顺序应与{CZ01020002}保持一致且每个招标人的统一社会信用代码长度都应为18。");
                            break;
                        }
                        // Only PDY codes whose length is not 18 go to CheckJGDMIsValid; an
                        // 18-character code passes whatever its prefix. A failed PDY check does
                        // not stop the loop, so each bad PDY code adds its own line carrying the
                        // returned text.
                        if (item.Length != 18 && item.StartsWith("PDY"))
                        {
                            var msg2 = CheckOtherBussiness.CheckJGDMIsValid(item);
                            if(!string.IsNullOrEmpty(msg2)) {
                                sb.AppendLine("数据项【招标人统一社会信用代码（CZ01020003）】：以PDY开头的机构代码验证不通过："+ msg2);
                            }
                        }
                    } 
                }
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                // The CZY branch repeats the CZB name and credit-code checks with the CY01020001
                // and CY01020002 codes, including the single format message and the per-code PDY
                // messages.
                xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020001");
                if (xElement != null)
                {
                    var list1 = xElement.Value.Split(',').ToList();
                    xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020002");
                    var list2 = (xElement == null ? "" : xElement.Value).Split(',').ToList();

                    if (list1.Count != list2.Count)
                    {
                        sb.AppendLine("数据项【招标人（CY01020001）】与数据项【招标人统一社会信用代码（CY01020002）】的招标人数量不一致");
                    }

                    foreach (var item in list2)
                    {
                        if (string.IsNullOrEmpty(item) || (item.Length != 18 && !item.StartsWith("PDY")))
                        {
                            sb.AppendLine("数据项【招标人统一社会信用代码（CY01020002）】：若有两个及以上招标人，将招标人统一社会信用代码以逗号(ASCII逗号)为分隔符存入该数据项，形如“A,B”，顺序应与{CY01020001}保持一致且每个招标人的统一社会信用代码长度都应为18。");
                            break;
                        }
                        if (item.Length != 18 && item.StartsWith("PDY"))
                        {
                            var msg2 = CheckOtherBussiness.CheckJGDMIsValid(item);
                            if (!string.IsNullOrEmpty(msg2))
                            {
                                sb.AppendLine("数据项【招标人统一社会信用代码（CY01020002）】：以PDY开头的机构代码验证不通过：" + msg2);
                            }
                        }
                    }
                }

                // Runs whether or not a name item exists: when any CY01020061 item equals
                // 合格制（方法二）, both count items must exist with a non-empty value, and each missing
                // one adds its own message.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020061" && c.Value == "合格制（方法二）") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01030063" && !string.IsNullOrEmpty(c.Value)) == 0)
                        sb.AppendLine("当数据项【资格审查办法（CY01020061）】的值为“合格制（方法二）”时，数据项【通过资格预审的申请人家数（CY01030063）】需必填。");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01030064" && !string.IsNullOrEmpty(c.Value)) == 0)
                        sb.AppendLine("当数据项【资格审查办法（CY01020061）】的值为“合格制（方法二）”时，数据项【选取家数（CY01030064）】需必填。");
                }
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
            }
            // CTB and CYS packages, and CZB packages without a name item, return an empty string.
            return sb.ToString();
        }

        /// <summary>
        /// Checks score-weight ranges for CZB packages only. One of four rule sets runs, picked by
        /// the first of CP050001, CP060001, CP070001 and CP080001 found in dataList in that order.
        /// Failing item codes are gathered without duplicates and each is then reported through
        /// validateConfig_Pbbf.
        /// </summary>
        public static string CheckOtherForV112(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sb = new StringBuilder();
            Data validateData = null;
            List<XElement> filterList = null;
            XElement xElement = null;
            string warningMsg = "";

            List<string> lstColunmCode = new List<string>();

            // g, im and wcc hold whole-number item values and l1 to l3 decimal ones; only one
            // branch fills them, and an item that is missing or empty leaves its variable at 0,
            // which then fails the range checks below.
            int g = 0;
            int im = 0;
            int wcc = 0;
            decimal l1 = 0;
            decimal l2 = 0;
            decimal l3 = 0;

            bool isVer = false;
            // isVer is true when CheckHelper.FileVersionDb returns zero or more against
            // C_Ver1_26_2019; it selects which l1 range and which sum rule the CP060 and CP070
            // sets apply.
            if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_26_2019") >= 0)
                isVer = true;

            if (packInfo.PackageType == WjType.CZB)
            {
                if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP050001"))
                {
                    xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP050007");
                    if (xElement != null && !string.IsNullOrEmpty(xElement.Value))
                    {
                        // Int32.Parse throws on a non-integer value such as "65.5" instead of
                        // flagging the item; an integer outside 60 to 75 inclusive, such as 76,
                        // flags CP050007.
                        wcc = Int32.Parse(xElement.Value);
                        if (wcc < 60 || wcc > 75)
                        {
                            if (!lstColunmCode.Contains("CP050007"))
                                lstColunmCode.Add("CP050007");
                        }
                    }
                }
                else if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP060001"))
                {
                    //2019-12-31 条件由1.3.0.0以后就不需要校验
                    if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_30_2019") < 0)
                    {
                        // This set runs only when dataVersion is non-empty and compares below
                        // C_Ver1_30_2019; otherwise a CP060 package gets no checks from this
                        // method.
                        xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP060024");
                        if (xElement != null && !string.IsNullOrEmpty(xElement.Value)) g = Int32.Parse(xElement.Value);
                        xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP060025");
                        if (xElement != null && !string.IsNullOrEmpty(xElement.Value)) im = Int32.Parse(xElement.Value);
                        xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP060007");
                        if (xElement != null && !string.IsNullOrEmpty(xElement.Value)) wcc = Int32.Parse(xElement.Value);
                        if (wcc < 60 || wcc > 75)
                        {
                            if (!lstColunmCode.Contains("CP060007"))
                                lstColunmCode.Add("CP060007");
                        }
                        // The lower bound depends on the exact version string: for C_Ver1_12_2019
                        // g must be 86 to 100, so 85 fails, and for any other version 85 to 100.
                        // The im test below follows the same pattern, giving 76 to 85 or 75 to 85.
                        if ((packInfo.verInfo.dataVersion == "C_Ver1_12_2019" && g <= 85) ||
                        (packInfo.verInfo.dataVersion != "C_Ver1_12_2019" && g < 85) || g > 100)
                        {
                            if (!lstColunmCode.Contains("CP060024"))
                                lstColunmCode.Add("CP060024");
                        }
                        if ((packInfo.verInfo.dataVersion == "C_Ver1_12_2019" && im <= 75) ||
                            (packInfo.verInfo.dataVersion != "C_Ver1_12_2019" && im < 75) || im > 85)
                        {
                            if (!lstColunmCode.Contains("CP060025"))
                                lstColunmCode.Add("CP060025");
                        }
                        // The three values must be strictly decreasing, g > im > wcc. For g = 90,
                        // im = 80, wcc = 70 nothing is added; with wcc = 80 the im > wcc test
                        // fails and all three codes are flagged, even though each is in range on
                        // its own.
                        if (!(g > im) || !(im > wcc))
                        {
                            if (!lstColunmCode.Contains("CP060007"))
                                lstColunmCode.Add("CP060007");
                            if (!lstColunmCode.Contains("CP060024"))
                                lstColunmCode.Add("CP060024");
                            if (!lstColunmCode.Contains("CP060025"))
                                lstColunmCode.Add("CP060025");
                        }

                        // l1 to l3 come from CP060011, CP060021 and CP060022 and are parsed as
                        // decimals, so a value like 62.5 is accepted; l3 only matters in the sum
                        // used when isVer is false.
                        xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP060011");
                        if (xElement != null && !string.IsNullOrEmpty(xElement.Value)) l1 = Decimal.Parse(xElement.Value);
                        xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP060021");
                        if (xElement != null && !string.IsNullOrEmpty(xElement.Value)) l2 = Decimal.Parse(xElement.Value);
                        xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP060022");
                        if (xElement != null && !string.IsNullOrEmpty(xElement.Value)) l3 = Decimal.Parse(xElement.Value);

                        // l2 must lie in 30 to 40 inclusive whatever the version.
                        if (l2 < 30 || l2 > 40)
                        {
                            if (!lstColunmCode.Contains("CP060021"))
                                lstColunmCode.Add("CP060021");
                        }

                        // For isVer versions only l1 and l2 count: l1 must be 60 to 70 and l1 + l2
                        // exactly 100, so 65 and 35 pass while 60 and 30 (sum 90) flag both codes.
                        // Other versions use 55 to 65 and add l3 to the sum, yet a bad sum still
                        // flags only CP060011 and CP060021.
                        if (isVer)
                        {
                            if (l1 < 60 || l1 > 70)
                            {
                                if (!lstColunmCode.Contains("CP060011"))
                                    lstColunmCode.Add("CP060011");
                            }

                            if (l1 + l2 != 100)
                            {
                                if (!lstColunmCode.Contains("CP060011"))
                                    lstColunmCode.Add("CP060011");
                                if (!lstColunmCode.Contains("CP060021"))
                                    lstColunmCode.Add("CP060021");
                            }
                        }
                        else
                        {
                            if (l1 < 55 || l1 > 65)
                            {
                                if (!lstColunmCode.Contains("CP060011"))
                                    lstColunmCode.Add("CP060011");
                            }

                            if (l1 + l2 + l3 != 100)
                            {
                                if (!lstColunmCode.Contains("CP060011"))
                                    lstColunmCode.Add("CP060011");
                                if (!lstColunmCode.Contains("CP060021"))
                                    lstColunmCode.Add("CP060021");
                            }
                        }
                    }
                }
                else if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP070001"))
                {
                    //2019-12-31 条件由1.3.0.0以后就不需要校验
                    if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_30_2019") < 0)
                    {
                        // Same rules and version gate as the CP060 set, read from the CP070 codes:
                        // CP070025 as g, CP070026 as im, CP070006 as wcc, and CP070011, CP070022
                        // and CP070023 as l1 to l3.
                        xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP070025");
                        if (xElement != null && !string.IsNullOrEmpty(xElement.Value)) g = Int32.Parse(xElement.Value);
                        xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP070026");
                        if (xElement != null && !string.IsNullOrEmpty(xElement.Value)) im = Int32.Parse(xElement.Value);
                        xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP070006");
                        if (xElement != null && !string.IsNullOrEmpty(xElement.Value)) wcc = Int32.Parse(xElement.Value);
                        if (wcc < 60 || wcc > 75)
                        {
                            if (!lstColunmCode.Contains("CP070006"))
                                lstColunmCode.Add("CP070006");
                        }
                        if ((packInfo.verInfo.dataVersion == "C_Ver1_12_2019" && g <= 85) ||
                        (packInfo.verInfo.dataVersion != "C_Ver1_12_2019" && g < 85) || g > 100)
                        {
                            if (!lstColunmCode.Contains("CP070025"))
                                lstColunmCode.Add("CP070025");
                        }
                        if ((packInfo.verInfo.dataVersion == "C_Ver1_12_2019" && im <= 75) ||
                        (packInfo.verInfo.dataVersion != "C_Ver1_12_2019" && im < 75) || im > 85)
                        {
                            if (!lstColunmCode.Contains("CP070026"))
                                lstColunmCode.Add("CP070026");
                        }
                        if (!(g > im) || !(im > wcc))
                        {
                            if (!lstColunmCode.Contains("CP070006"))
                                lstColunmCode.Add("CP070006");
                            if (!lstColunmCode.Contains("CP070025"))
                                lstColunmCode.Add("CP070025");
                            if (!lstColunmCode.Contains("CP070026"))
                                lstColunmCode.Add("CP070026");
                        }

                        xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP070011");
                        if (xElement != null && !string.IsNullOrEmpty(xElement.Value)) l1 = Decimal.Parse(xElement.Value);
                        xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP070022");
                        if (xElement != null && !string.IsNullOrEmpty(xElement.Value)) l2 = Decimal.Parse(xElement.Value);
                        xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP070023");
                        if (xElement != null && !string.IsNullOrEmpty(xElement.Value)) l3 = Decimal.Parse(xElement.Value);
                        if (l2 < 30 || l2 > 40)
                        {
                            if (!lstColunmCode.Contains("CP070022"))
                                lstColunmCode.Add("CP070022");
                        }

                        if (isVer)
                        {
                            if (l1 < 60 || l1 > 70)
                            {
                                if (!lstColunmCode.Contains("CP070011"))
                                    lstColunmCode.Add("CP070011");
                            }

                            if (l1 + l2 != 100)
                            {
                                if (!lstColunmCode.Contains("CP070011"))
                                    lstColunmCode.Add("CP070011");
                                if (!lstColunmCode.Contains("CP070022"))
                                    lstColunmCode.Add("CP070022");
                            }
                        }
                        else
                        {
                            if (l1 < 55 || l1 > 65)
                            {
                                if (!lstColunmCode.Contains("CP070011"))
                                    lstColunmCode.Add("CP070011");
                            }

                            if (l1 + l2 + l3 != 100)
                            {
                                if (!lstColunmCode.Contains("CP070011"))
                                    lstColunmCode.Add("CP070011");
                                if (!lstColunmCode.Contains("CP070022"))
                                    lstColunmCode.Add("CP070022");
                            }
                        }
                    }
                }
                else if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP080001"))
                {
                    // When CP080007 names either 2020 scoring method, CP080009 must be present and
                    // non-empty. This add skips the Contains test; the range check below only runs
                    // for a non-empty value, so the code cannot be added twice.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP080007" && (c.Value == "打分制2020版" || c.Value == "打分制（方式二）2020版")) > 0)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP080009" && !string.IsNullOrEmpty(c.Value)) == 0)
                            lstColunmCode.Add("CP080009");
                    }
                    // The item is read again whether or not the method rule above ran, so a
                    // non-empty CP080009 is range-checked for every CP080 package.
                    xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP080009");
                    if (xElement != null && !string.IsNullOrEmpty(xElement.Value))
                    {
                        wcc = Int32.Parse(xElement.Value);
                        // Unlike the CP050 rule the upper bound here is 100, so any integer from
                        // 60 to 100 inclusive passes.
                        if (wcc < 60 || wcc > 100)
                        {
                            if (!lstColunmCode.Contains("CP080009"))
                                lstColunmCode.Add("CP080009");
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
            }

            // Each flagged code is looked up in validateConfig_Pbbf. A lookup warning is appended
            // as is, and when a Data entry comes back, GetCheckDataInfo formats its message with
            // that config's EnumDataList and the "2" argument, so one code can yield a warning, a
            // message, both or neither.
            foreach (var item in lstColunmCode)
            {
                validateData = CheckHelper.GetColumnValidateData(item, validateConfig_Pbbf, out warningMsg);
                if (!string.IsNullOrEmpty(warningMsg))
                {
                    sb.AppendLine(warningMsg);
                }
                if (validateData != null)
                    sb.AppendLine(CheckHelper.GetCheckDataInfo(validateData, validateConfig_Pbbf.EnumDataList, "2"));
            }

            // Returns an empty string when no code was flagged, for any non-CZB package, and for
            // CP060 or CP070 packages at or above C_Ver1_30_2019.
            return sb.ToString();
        }

        /// <summary>
        /// For CTB packages only, checks that the text in CT01030041 matches one of the strings
        /// CheckHelper.GetUpperFromDecimal returns for the amount in CT01010038, and reports
        /// CT01030041 through validateConfig rather than the _Pbbf config used by V112.
        /// </summary>
        public static string CheckOtherForV113(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sb = new StringBuilder();
            Data validateData = null;
            List<XElement> filterList = null;
            XElement xElement = null;
            string warningMsg = "";

            List<string> lstColunmCode = new List<string>();

            decimal l1;
            string upperStr;
            List<string> lstUpper;
            if (packInfo.PackageType == WjType.CZB)
            {
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                l1 = 0;
                upperStr = "";

                xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010038");
                // A missing or empty amount leaves l1 at 0 and a missing text item leaves upperStr
                // empty, so the comparison still runs; Decimal.Parse throws on a value that is not
                // a number.
                if (xElement != null && !string.IsNullOrEmpty(xElement.Value)) l1 = Decimal.Parse(xElement.Value);
                xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01030041");
                if (xElement != null && !string.IsNullOrEmpty(xElement.Value)) upperStr = xElement.Value;
                lstUpper = CheckHelper.GetUpperFromDecimal(l1);
                // List membership is an exact, case-sensitive string match, so the text must equal
                // one returned form character for character, spaces included.
                if (!lstUpper.Contains(upperStr))
                {
                    if (!lstColunmCode.Contains("CT01030041"))
                        lstColunmCode.Add("CT01030041");
                }

            }
            else if (packInfo.PackageType == WjType.CZY)
            {
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
            }

            // Same reporting loop as in V112, but lookups and enum data come from validateConfig.
            foreach (var item in lstColunmCode)
            {
                validateData = CheckHelper.GetColumnValidateData(item, validateConfig, out warningMsg);
                if (!string.IsNullOrEmpty(warningMsg))
                {
                    sb.AppendLine(warningMsg);
                }
                if (validateData != null)
                    sb.AppendLine(CheckHelper.GetCheckDataInfo(validateData, validateConfig.EnumDataList, "2"));
            }

            // An empty result means the text matched a form of the amount, or the package is not
            // CTB.
            return sb.ToString();
        }
    }
}
