/*
 * Runs extra cross-item checks over the XML items of a bid file and returns any problems as text,
 * one per line, or an empty string when nothing is found. Each method branches on the package type
 * in packInfo. CheckOtherForV38 hands its whole check to CheckHelper.CheckZzbb. CheckOtherForV39
 * and CheckOtherForV314 first collect the codes of items that break a conditional-fill rule in
 * dmList, then turn each code into a message through CheckHelper.GetColumnValidateData and
 * GetCheckDataInfo. For CYS packages, CheckOtherForV314 also compares ID numbers and names across
 * personnel tables and appends those messages directly.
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
        /// Only CZB and CZY packages get a check here, each with its own item code and the same
        /// "D.5.28" label; every other package type returns an empty string, and neither config is
        /// read.
        /// </summary>
        public static string CheckOtherForV38(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sb = new StringBuilder();
            if (packInfo.PackageType == WjType.CZB)
            {
                // CheckZzbb writes its findings straight into sb, so the returned text is exactly
                // what that helper appended.
                CheckHelper.CheckZzbb(dataList, sb, "CZ03010027", "D.5.28");
            }
            else if(packInfo.PackageType == WjType.CZY)
            {
                CheckHelper.CheckZzbb(dataList, sb, "CY03010025", "D.5.28");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Enforces a chain of dependent items, where each item must be filled when the one before
        /// it answers 是 and left empty otherwise. The last item is a numeric share that is required
        /// only when the previous answer is 联合体/分包预留. CTB and CYS add nothing, and CZY runs only
        /// for older data versions.
        /// </summary>
        public static string CheckOtherForV39(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            
            StringBuilder sb = new StringBuilder();
            Data data = null;
            XElement data_Temp = null;
            string errorInfo = "";
            List<string> dmList = new List<string>();
            List<XElement> listTable = null;
            if (packInfo.PackageType == WjType.CZB)
            {
                // Where finds no match when CZ03010179 is absent, so neither branch reports a
                // missing item. For example, 178 = "否" with 179 = "是" adds CZ03010179, and 178 =
                // "是" with 179 = "" also adds it.
                if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010178" && c.Value == "是").Count() > 0)
                {
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010179" && string.IsNullOrEmpty(c.Value)).Count() > 0)
                    {
                        dmList.Add("CZ03010179");
                    }
                }
                else
                {
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010179" && !string.IsNullOrEmpty(c.Value)).Count() > 0)
                    {
                        dmList.Add("CZ03010179");
                    }
                }

                // This is the same rule one step down the chain, with 179 governing 180. The steps
                // are checked independently, so one wrong answer can add both 179 and 180.
                if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010179" && c.Value == "是").Count() > 0)
                {
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010180" && string.IsNullOrEmpty(c.Value)).Count() > 0)
                    {
                        dmList.Add("CZ03010180");
                    }
                }
                else
                {
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010180" && !string.IsNullOrEmpty(c.Value)).Count() > 0)
                    {
                        dmList.Add("CZ03010180");
                    }

                }

                // Only this exact text in CZ03010180 makes CZ03010181 required; any other answer,
                // including an empty one, falls to the else branch, which requires 181 to be
                // empty.
                if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010180" && c.Value == "联合体/分包预留").Count() > 0)
                {
                    // A missing CZ03010181 item is reported like an empty one, since the answer
                    // above asked for it.
                    data_Temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010181");
                    if (data_Temp == null || string.IsNullOrEmpty(data_Temp.Value))
                    {
                        dmList.Add("CZ03010181");
                    }
                    else
                    {
                        // decimal.TryParse uses the current culture; a share that is not a number
                        // is reported like one out of range.
                        decimal zb;
                        bool isNumber = decimal.TryParse(data_Temp.Value, out zb);

                        if (!isNumber)
                            dmList.Add("CZ03010181");
                        else if (DateTime.Now < DateTime.Parse("2024-1-1"))
                        {
                            // Worked bounds: 40 and 100 pass, while 39.5 and 100.1 add CZ03010181.
                            if (zb < 40 || zb > 100)
                                dmList.Add("CZ03010181");
                        }
                        else
                        {
                            if (zb < 30 || zb > 100)
                                dmList.Add("CZ03010181");
                        }
                    }
                }
                else
                {
                    // When no share was asked for, any non-empty CZ03010181 is reported.
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010181" && !string.IsNullOrEmpty(c.Value)).Count() > 0)
                    {
                        dmList.Add("CZ03010181");
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                // CZY runs the chain only when a data version is present and FileVersionDb ranks
                // it below C_Ver3_14_2021. An empty version skips every CZY check in this method.
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_14_2021") < 0)
                {
                    // This repeats the CZB chain with CY codes: 106 governs 107 and 107 governs
                    // 108. An absent item is never reported.
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03010106" && c.Value == "是").Count() > 0)
                    {
                        if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03010107" && string.IsNullOrEmpty(c.Value)).Count() > 0)
                        {
                            dmList.Add("CY03010107");
                        }

                    }
                    else
                    {
                        if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03010107" && !string.IsNullOrEmpty(c.Value)).Count() > 0)
                        {
                            dmList.Add("CY03010107");
                        }
                    }

                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03010107" && c.Value == "是").Count() > 0)
                    {
                        if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03010108" && string.IsNullOrEmpty(c.Value)).Count() > 0)
                        {
                            dmList.Add("CY03010108");
                        }
                    }
                    else
                    {
                        if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03010108" && !string.IsNullOrEmpty(c.Value)).Count() > 0)
                        {
                            dmList.Add("CY03010108");
                        }
                    }


                    // Unlike the CZB branch, an absent CY03010109 adds nothing here.
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03010108" && c.Value == "联合体/分包预留").Count() > 0)
                    {
                        // FirstOrDefault returns null when CY03010109 is absent, and the null test
                        // below then skips the item.
                        data_Temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03010109");
                        if (data_Temp != null)
                        {
                            if (string.IsNullOrEmpty(data_Temp.Value))
                            {
                                dmList.Add("CY03010109");
                            }
                            else
                            {
                                // A value such as "35" passes after 2024-1-1 and fails before it;
                                // text that is not a number is reported.
                                decimal zb;
                                bool isNumber = decimal.TryParse(data_Temp.Value, out zb);

                                if (!isNumber)
                                    dmList.Add("CY03010109");
                                else if (DateTime.Now < DateTime.Parse("2024-1-1"))
                                {
                                    if (zb < 40 || zb > 100)
                                        dmList.Add("CY03010109");
                                }
                                else
                                {
                                    if (zb < 30 || zb > 100)
                                        dmList.Add("CY03010109");
                                }
                            }
                        }

                       
                    }
                    else
                    {
                        // With any other 108 answer, a filled CY03010109 is reported.
                        if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03010109" && !string.IsNullOrEmpty(c.Value)).Count() > 0)
                        {
                            dmList.Add("CY03010109");
                        }
                    }

                   
                }
             
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
               
            }


            // thisConfig is chosen again for every code, so a CP code never leaks its config into
            // the next iteration.
            ValidateConfig thisConfig = validateConfig;

            // Codes starting with CP are looked up in validateConfig_Pbbf and all others in
            // validateConfig. Each code is added at most once per branch above, so no item is
            // reported twice from this list.
            foreach (var code in dmList)
            {
                if (!string.IsNullOrEmpty(code) && code.StartsWith("CP"))
                    thisConfig = validateConfig_Pbbf;
                else
                    thisConfig = validateConfig;

                // A lookup error is appended first, and if data still came back, the formatted
                // check for that item follows. One code can therefore yield two lines.
                data = CheckHelper.GetColumnValidateData(code, thisConfig, out errorInfo);
                if (!string.IsNullOrEmpty(errorInfo))
                {
                    sb.AppendLine(errorInfo);
                }

                if (data != null)
                    sb.AppendLine(CheckHelper.GetCheckDataInfo(data, thisConfig.EnumDataList, "2", checkZhh:true));
            }

            // An empty string means no rule in this method fired.
            return sb.ToString(); 
        }

        /// <summary>
        /// CZB and CTB have no checks in this version. CZY checks two conditional-fill rules, and
        /// CYS cross-checks several personnel tables by ID number.
        /// </summary>
        public static string CheckOtherForV314(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sb = new StringBuilder();
            Data data = null;
            XElement data_Temp = null;
            string errorInfo = "";

          
            List<string> dmList = new List<string>();
            List<XElement> listTable = null;

            if (packInfo.PackageType == WjType.CZB)
            {
                
            }
            else if (packInfo.PackageType == WjType.CTB)
            {

            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                // When CY03010116 is 是, both CY03010044 and CY03010045 must be filled. With any
                // other answer they are not checked at all, so, unlike the chain in
                // CheckOtherForV39, filled values are not reported.
                if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03010116" && c.Value == "是").Count() > 0)
                {
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03010044" && string.IsNullOrEmpty(c.Value)).Count() > 0)
                        dmList.Add("CY03010044");

                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03010045" && string.IsNullOrEmpty(c.Value)).Count() > 0)
                        dmList.Add("CY03010045");
                }

                // Only the first CY03020061 item is read, and when it is absent CY03030132 is not
                // checked. If the value is 有限数量制, 132 must be filled; any other value, empty
                // included, requires 132 to be empty.
                data_Temp = dataList.FirstOrDefault<XElement>(c=>c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03020061");
                if (data_Temp != null)
                {
                    if (!string.IsNullOrEmpty(data_Temp.Value) && data_Temp.Value == "有限数量制")
                    {
                        if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03030132" && string.IsNullOrEmpty(c.Value)).Count() > 0)
                            dmList.Add("CY03030132");
                    }
                    else
                    {
                        if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03030132" && !string.IsNullOrEmpty(c.Value)).Count() > 0)
                            dmList.Add("CY03030132");
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
                // 拟委任的主要人员表和项目负责人汇总表
                Dictionary<string, string> xmfzrList = new Dictionary<string, string>();
                // zypry maps ID number (CS0304002711) to name (CS0304002703) for summary-table
                // rows whose CS0304002702 is 项目负责人. xmfzrList maps ID (CS0304002804) to name
                // (CS0304002801) for every row of table CS03040028.
                Dictionary<string, string> zypry = new Dictionary<string, string>();


                // Every table element with this code is merged, so rows in separate copies of the
                // table share one dictionary and a repeat across copies counts as a duplicate.
                listTable = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS03040027").ToList<XElement>();

                data = CheckHelper.GetTableColumnValidateData("CS03040027", "CS0304002711", validateConfig, out errorInfo);
                if (!string.IsNullOrEmpty(errorInfo))
                {
                    sb.AppendLine(errorInfo);
                }

                foreach (var item in listTable)
                {
                    foreach (var item_Row in item.Elements("数据行子目"))
                    {
                        // Rows with no CS0304002702 column, or with any other value in it, are
                        // ignored by the cross-checks below.
                        data_Temp = item_Row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0304002702");
                        if (data_Temp != null)
                        {
                            if (data_Temp.Value == "项目负责人")
                            {
                                data_Temp = item_Row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0304002711");
                                if (data_Temp != null)
                                {
                                    string sfz = data_Temp.Value;
                                    // The first row with an ID keeps its name, and each later row
                                    // with the same ID adds one duplicate line. For example, IDs
                                    // A, A, A give two messages. A row lacking CS0304002703 is not
                                    // stored, so a later row with that ID is taken without a
                                    // message.
                                    if (zypry.Keys.Contains(sfz))
                                    {
                                        sb.AppendLine("数据表【拟委任的主要人员汇总表（CS03040027）】下的数据列【证件号码（CS0304002711）】不能重复，存在重复的值：" + sfz);
                                    }
                                    else
                                    {
                                        data_Temp = item_Row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0304002703");
                                        if (data_Temp != null)
                                            zypry.Add(sfz, data_Temp.Value);
                                    }
                                }
                            }
                        }
                    }
                }

                listTable = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS03040028").ToList<XElement>();

                foreach (var item in listTable)
                {
                    foreach (var item_Row in item.Elements("数据行子目"))
                    {
                        // Here every row counts, whatever its role; a row without an ID column is
                        // skipped.
                        data_Temp = item_Row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0304002804");
                        if (data_Temp != null)
                        {
                            string sfz = data_Temp.Value;
                            // This follows the same duplicate rule as the summary table: the first
                            // name wins and each repeat adds one line.
                            if (xmfzrList.Keys.Contains(sfz))
                            {
                                sb.AppendLine("数据表【项目负责人基本情况表（CS03040028）】下的数据列【项目负责人证件号码（CS0304002804）】不能重复，存在重复的值：" + sfz);
                            }
                            else
                            {
                                data_Temp = item_Row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0304002801");
                                if (data_Temp != null)
                                    xmfzrList.Add(sfz, data_Temp.Value);
                            }
                        }
                    }
                }

                // 判断数据表【拟委任的主要人员汇总表数据表（CS03040027）】下职务为“项目负责人”的姓名和证件号码是否存在于数据表【项目负责人基本情况表（CS03040028）】中
                List<NameIdPair<string, string>> listinfo = zypry.Select<KeyValuePair<string, string>, NameIdPair<string, string>>(d => { return new NameIdPair<string, string>(d.Value, d.Key); }).Except(xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList<NameIdPair<string, string>>();

                // listinfo holds the (name, ID) pairs from the summary table that Except, using
                // NameIdPair's own equality, finds missing from the basic-info table. Each pair
                // prints as name followed directly by ID with no separator, and pairs are joined
                // by 、, so name N with ID 7 prints as "N7".
                if (listinfo.Count > 0)
                {
                    sb.AppendLine("数据表【拟委任的主要人员汇总表（CS03040027）】下职务为“项目负责人”的姓名和证件号码在数据表【项目负责人基本情况表（CS03040028）】中未查到，姓名和证件号码信息：" + string.Join("、", listinfo.Select<NameIdPair<string, string>,string>(c=>c.xm + c.sfz).ToList<string>()));
                }

                // 判断数据表【项目负责人基本情况表（CS03040028）】下项目负责人的姓名和证件号码是否存在于数据表【拟委任的主要人员汇总表（CS03040027）】中职务为“项目负责人”
                listinfo = xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(zypry.Select<KeyValuePair<string, string>, NameIdPair<string, string>>(d => { return new NameIdPair<string, string>(d.Value, d.Key); })).ToList<NameIdPair<string, string>>();

                // This is the reverse comparison: basic-info pairs not found among the summary
                // table's 项目负责人 rows. Running both directions reports mismatches on either side.
                if (listinfo.Count > 0)
                {
                    sb.AppendLine("数据表【项目负责人基本情况表（CS03040028）】下项目负责人的姓名和证件号码在数据表【拟委任的主要人员汇总表（CS03040027）】下职务为“项目负责人”中未查到，姓名和证件号码信息：" + string.Join("、", listinfo.Select<NameIdPair<string, string>, string>(c => c.xm + c.sfz).ToList<string>()));
                }


                // Every CS0304002904 value in table CS03040029 must be an ID from the basic-info
                // table (the xmfzrList keys). Because xmfzrList is filled above, these checks must
                // run after it.
                listTable = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS03040029").ToList<XElement>();
                data = CheckHelper.GetTableColumnValidateData("CS03040029", "CS0304002904", validateConfig, out errorInfo);
                if (!string.IsNullOrEmpty(errorInfo))
                {
                    sb.AppendLine(errorInfo);
                }

                foreach (var item in listTable)
                {
                    foreach (var item_Row in item.Elements("数据行子目"))
                    {
                        // A row is reported once even if it holds several offending columns. The
                        // message comes from the column's config rather than the row, so each
                        // offending row repeats the same text, and when data is null nothing is
                        // reported beyond the lookup error.
                        if (item_Row.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CS0304002904" && !xmfzrList.Keys.Contains(p.Value)).Count() > 0)
                        {
                            if (data != null)
                                sb.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", checkZhh: true));
                        }

                    }
                }

                // This applies the same ID rule to column CS0304003007 of table CS03040030.
                listTable = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS03040030").ToList<XElement>();
                data = CheckHelper.GetTableColumnValidateData("CS03040030", "CS0304003007", validateConfig, out errorInfo);
                if (!string.IsNullOrEmpty(errorInfo))
                {
                    sb.AppendLine(errorInfo);
                }

                foreach (var item in listTable)
                {
                    foreach (var item_Row in item.Elements("数据行子目"))
                    {
                        if (item_Row.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CS0304003007" && !xmfzrList.Keys.Contains(p.Value)).Count() > 0)
                        {
                            if (data != null)
                                sb.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", checkZhh: true));
                        }

                    }
                }
            }

            ValidateConfig thisConfig = validateConfig;

            // Only CY codes reach dmList in this method, so validateConfig is the one used. The
            // loop then behaves like the one in CheckOtherForV39, where a lookup error and the
            // item check may each add a line.
            foreach (var code in dmList)
            {
                if (!string.IsNullOrEmpty(code) && code.StartsWith("CP"))
                    thisConfig = validateConfig_Pbbf;
                else
                    thisConfig = validateConfig;

                data = CheckHelper.GetColumnValidateData(code, thisConfig, out errorInfo);
                if (!string.IsNullOrEmpty(errorInfo))
                {
                    sb.AppendLine(errorInfo);
                }

                if (data != null)
                    sb.AppendLine(CheckHelper.GetCheckDataInfo(data, thisConfig.EnumDataList, "2", checkZhh: true));
            }

            // For CZB and CTB this is always an empty string, since nothing is appended for them.
            return sb.ToString();
        }
    }
}
