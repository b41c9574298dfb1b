/*
 * Runs the extra, data-version-specific checks for a package, with one static method per version.
 * Each method takes the package's flattened XML elements and returns every error line it collected
 * in a StringBuilder, or an empty string when nothing failed. Each method branches on
 * packInfo.PackageType, and checks live only in the CZB and CZY branches; the CTB and CYS branches
 * are empty. A check either appends a fixed message directly or queues an item code in colList. A
 * closing loop then turns each queued code into a message through
 * CheckHelper.GetColumnValidateData and CheckHelper.GetCheckDataInfo.
 */
using Selrivik.EbidFile.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Selrivik.EbidFile.Business;
using System.Xml.Linq;
using Selrivik.EbidFile.ValidateData;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// 上海—sg
    /// </summary>
    public partial class CheckOtherBussinessSg:ICheckOther
    {
        /// <summary>
        /// v115其他特殊校验
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <returns></returns>
        public static string CheckOtherForV115(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder l_sbError = new StringBuilder();

            Data l_Data = null;
            List<XElement> tableList = null;
            XElement column = null;
            string l_errinfo = "";
            // Item codes queued here get their messages from the validation config in the loop at
            // the end, not from fixed text.
            List<string> colList = new List<string>();
            ValidateConfig l_ValidateConfig = null;

            #region 更易逻辑
            // Tender-file branch: checks the batch-tender section list and then the minimum of the
            // maximum bid price.
            if (packInfo.PackageType == WjType.CZB)
            {
                #region 招标文件特殊验证

                #region 验证批量招标项目标段清单
                bool isdataTable = false; //批量招标项目标段清单是否有数据
                // Collects every CZ01010163 table element. Each 数据表子目 element in dataList must
                // carry a 数据表代码 attribute, or .Value on the missing attribute throws before any
                // check runs.
                tableList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CZ01010163").ToList();

                // Sets isdataTable as soon as any row in any of these tables has at least one
                // column. The inner break leaves the row loop and the check below leaves the table
                // loop, so the scan stops at the first filled row.
                foreach (XElement xbf in tableList)
                {
                    foreach (XElement xhhang in xbf.Elements("数据行子目"))
                    {
                        if (xhhang.Elements("数据列子目").Any())
                        {
                            isdataTable = true;
                            break;
                        }
                    }
                    if (isdataTable)
                    {
                        break;
                    }
                }

                // Batch tendering counts as on only when a CZ01010162 item exists with the value
                // "是". Any other value, or no such item, falls to the else branch, which requires
                // the table to be empty.
                if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010162" && c.Value == "是"))
                {
                    if (!isdataTable)
                    {
                        l_sbError.AppendLine("当【是否采用批量招标（CZ01010162）】值为“是”时，数据表【批量招标项目标段清单（CZ01010163）】必填");
                    }
                    else
                    {
                        // Maps report number plus section number to section name, built from the
                        // table rows. The later checks use it for duplicate detection, the row
                        // count and the cross-check against the file's own section.
                        Dictionary<string, string> sgInfo = new Dictionary<string, string>();
                        int mainCountYes = 0;
                        foreach (XElement xbf in tableList)
                        {
                            foreach (XElement xhhang in xbf.Elements("数据行子目"))
                            {
                                //统计是否主标段为是的数量
                                if (xhhang.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CZ0101016304" && p.Value == "是") > 0)
                                {
                                    mainCountYes++;
                                }

                                // Rows without a CZ0101016301 column still add to the main-section
                                // count but are left out of sgInfo and the duplicate check.
                                column = xhhang.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0101016301");

                                if (column != null)
                                {
                                    // The key is plain string concatenation, for example "A1" +
                                    // "01" gives "A101". A row holding CZ0101016301 must also hold
                                    // CZ0101016302 and, for a new key, CZ0101016303, because First
                                    // throws when no column matches.
                                    string bdKey = column.Value + xhhang.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CZ0101016302").Value;
                                    // A repeated key reports an error and keeps the name from the
                                    // first row with that key. Later rows with the same key never
                                    // overwrite it.
                                    if (sgInfo.Keys.Contains(bdKey))
                                    {
                                        l_sbError.AppendLine("数据表【批量招标项目标段清单（CZ01010163）】下的数据列【报建编号（CZ0101016301）】、【标段号（CZ0101016302）】存在重复的值：" + bdKey);
                                    }
                                    else
                                    {
                                        //添加一个报建编号+标段号的字典，值为标段名称，方便后续校验
                                        sgInfo.Add(bdKey, xhhang.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CZ0101016303").Value);
                                    }
                                }
                            }
                        }

                        // Exactly one main-section row is required, so two "是" rows and zero "是"
                        // rows each produce their own message.
                        if (mainCountYes > 1)
                        {
                            l_sbError.AppendLine("数据表【批量招标项目标段清单（CZ01010163）】下只能有一条【是否主标段（CZ0101016304）】值为“是”的数据");
                        }
                        else if (mainCountYes == 0)
                        {
                            l_sbError.AppendLine("数据表【批量招标项目标段清单（CZ01010163）】下需有一条【是否主标段（CZ0101016304）】值为“是”的数据");
                        }

                        // Counts distinct keys, not rows. Two rows sharing one key give a count of
                        // 1, so they raise both the duplicate error and this minimum-rows error.
                        if (sgInfo.Count < 2)
                        {
                            l_sbError.AppendLine("数据表【批量招标项目标段清单（CZ01010163）】下需有2条或以上的数据");
                        }

                        // Builds this file's own key from items CZ01010073 and CZ01010074 in the
                        // same order as the table key. Both items must exist, or First throws.
                        string bjbhBdh = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010073").Value + dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010074").Value;
                        if (!sgInfo.Keys.Contains(bjbhBdh))
                        {
                            l_sbError.AppendLine("数据项【报建编号（CZ01010073）】、【标段号（CZ01010074）】的值（" + bjbhBdh + "）不在数据表【批量招标项目标段清单（CZ01010163）】下的数据列【报建编号（CZ0101016301）】、【标段号（CZ0101016302）】中");
                        }
                        else
                        {
                            // Runs only when the key is present, so sgInfo[bjbhBdh] cannot throw
                            // here. The file's section name CZ01020008 must equal the stored name
                            // exactly, as a case-sensitive ordinal string comparison.
                            string bdmc = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020008").Value;
                            if (bdmc != sgInfo[bjbhBdh])
                            {
                                l_sbError.AppendLine("数据项【标段名称（CZ01020008）】的值（" + bdmc + "）与数据表【批量招标项目标段清单（CZ01010163）】下对应行的数据列【标段名称（CZ0101016303）】的值（" + sgInfo[bjbhBdh] + "）不一致");
                            }
                        }
                    }
                }
                else
                {
                    if (isdataTable)
                    {
                        l_sbError.AppendLine("当【是否采用批量招标（CZ01010162）】值为“否”时，数据表【批量招标项目标段清单（CZ01010163）】不能有数据");
                    }
                }
                #endregion

                #region 校验最高投标限价最小值

                //招标文件
                decimal maxAmount = 0;
                column = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020052");
                // An absent or empty CZ01020052 skips the price check entirely. A non-empty value
                // must parse as a decimal in the current culture, or Decimal.Parse throws.
                if (column != null && !string.IsNullOrEmpty(column.Value))
                {
                    maxAmount = Decimal.Parse(column.Value);
                    // An empty dataVersion skips the version comparison and falls to the later
                    // rule. A comparison result of zero or below selects the rule the region marks
                    // as 1.17 and earlier.
                    if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_17_2019") <= 0)
                    {
                        #region 1.17及之前的验证逻辑
                        // In the earlier rule the value is in yuan, so 9999 fails and 10000
                        // passes.
                        if (maxAmount < 10000)
                        {
                            l_sbError.AppendLine("当【最高投标限价（元）（CZ01020052）】值不能小于10000");
                        }
                        #endregion
                    }
                    else
                    {
                        #region 1.17之后的验证逻辑
                        // In the later rule the value is in ten-thousand-yuan units per the
                        // message, so 0.5 fails and 1 passes.
                        if (maxAmount < 1)
                        {
                            l_sbError.AppendLine("当【最高投标限价（万元）（CZ01020052）】值不能小于1");
                        }
                        #endregion
                    }
                }

                #endregion
                #endregion
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                #region 资格预审特殊验证
                #region 验证批量资格预审项目标段清单
                // Prequalification branch: the same table checks as the tender branch, using the
                // CY01010094 table and the CY01010093 switch.
                bool isdataTable = false; //批量招资格预审项目标段清单是否有数据
                tableList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY01010094").ToList();

                foreach (XElement xbf in tableList)
                {
                    foreach (XElement xhhang in xbf.Elements("数据行子目"))
                    {
                        if (xhhang.Elements("数据列子目").Any())
                        {
                            isdataTable = true;
                            break;
                        }
                    }
                    if (isdataTable)
                    {
                        break;
                    }
                }

                // As in the tender branch, only the value "是" turns batch prequalification on, and
                // the table must be empty otherwise.
                if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010093" && c.Value == "是"))
                {
                    if (!isdataTable)
                    {
                        l_sbError.AppendLine("当【是否批量资格预审（CY01010093）】值为“是”时，数据表【批量资格预审项目标段清单（CY01010094）】必填");
                    }
                    else
                    {
                        Dictionary<string, string> sgInfo = new Dictionary<string, string>();
                        int mainCountYes = 0;
                        foreach (XElement xbf in tableList)
                        {
                            foreach (XElement xhhang in xbf.Elements("数据行子目"))
                            {
                                //统计是否主标段为是的数量
                                if (xhhang.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CY0101009404" && p.Value == "是") > 0)
                                {
                                    mainCountYes++;
                                }

                                column = xhhang.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0101009401");

                                if (column != null)
                                {
                                    // Rows that hold CY0101009401 must also hold CY0101009402 and,
                                    // for a new key, CY0101009403, or First throws.
                                    string bdKey = column.Value + xhhang.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0101009402").Value;
                                    if (sgInfo.Keys.Contains(bdKey))
                                    {
                                        l_sbError.AppendLine("数据表【批量资格预审项目标段清单（CY01010094）】下的数据列【报建编号（CY0101009401）】、【标段号（CY0101009402）】存在重复的值：" + bdKey);
                                    }
                                    else
                                    {
                                        //添加一个报建编号+标段号的字典，值为标段名称，方便后续校验
                                        sgInfo.Add(bdKey, xhhang.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0101009403").Value);
                                    }
                                }
                            }
                        }

                        // Only more than one main-section row is reported in this branch; zero
                        // such rows produces no message.
                        if (mainCountYes > 1)
                        {
                            l_sbError.AppendLine("数据表【批量资格预审项目标段清单（CY01010094）】下只能有一条【是否主标段（CY0101009404）】值为“是”的数据");
                        }

                        if (sgInfo.Count < 2)
                        {
                            l_sbError.AppendLine("数据表【批量资格预审项目标段清单（CY01010094）】下需有2条或以上的数据");
                        }

                        // The file's key comes from items CY01000024 and CY01000025, which must
                        // both exist. Its section name CY01000027 is compared with the stored name
                        // exactly.
                        string bjbhBdh = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01000024").Value + dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01000025").Value;
                        if (!sgInfo.Keys.Contains(bjbhBdh))
                        {
                            l_sbError.AppendLine("数据项【报建编号（CY01000024）】、【标段号（CY01000025）】的值（" + bjbhBdh + "）不在数据表【批量资格预审项目标段清单（CY01010094）】下的数据列【报建编号（CY0101009401）】、【标段号（CY0101009402）】中");
                        }
                        else
                        {
                            string bdmc = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01000027").Value;
                            if (bdmc != sgInfo[bjbhBdh])
                            {
                                l_sbError.AppendLine("数据项【标段名称（CY01000027）】的值（" + bdmc + "）与数据表【批量资格预审项目标段清单（CY01010094）】下对应行的数据列【标段名称（CY0101009403）】的值（" + sgInfo[bjbhBdh] + "）不一致");
                            }
                        }
                    }
                }
                else
                {
                    if (isdataTable)
                    {
                        l_sbError.AppendLine("当【是否批量资格预审（CY01010093）】值为“否”时，数据表【批量资格预审项目标段清单（CY01010094）】不能有数据");
                    }
                }
                #endregion

                #region 校验最高投标限价最小值

                //资格预审文件
                decimal maxAmount = 0;
                // Price check on CY01010035 with the same version split, thresholds and parse
                // requirement as the tender branch.
                column = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010035");
                if (column != null && !string.IsNullOrEmpty(column.Value))
                {
                    maxAmount = Decimal.Parse(column.Value);
                    if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_17_2019") <= 0)
                    {
                        #region 1.17及之前的验证逻辑
                        if (maxAmount < 10000)
                        {
                            l_sbError.AppendLine("当【本标段最高投标限价（元）（CY01010035）】值不能小于10000");
                        }
                        #endregion
                    }
                    else
                    {
                        #region 1.17之后的验证逻辑
                        if (maxAmount < 1)
                        {
                            l_sbError.AppendLine("当【本标段最高投标限价（万元）（CY01010035）】值不能小于1");
                        }
                        #endregion
                    }
                }

                #endregion
                #endregion

            }
            else if (packInfo.PackageType == WjType.CYS)
            {
            }
            #endregion

            l_ValidateConfig = validateConfig;
            // Items starting with "CP" are resolved against validateConfig_Pbbf and all others
            // against validateConfig. l_ValidateConfig is reset for every item, so one CP item
            // does not affect the next.
            foreach (string l_item in colList)
            {
                if (!string.IsNullOrEmpty(l_item) && l_item.StartsWith("CP"))
                    l_ValidateConfig = validateConfig_Pbbf;
                else
                    l_ValidateConfig = validateConfig;

                // Any error text from the lookup is appended first. A returned Data is then
                // formatted with the chosen config's EnumDataList into a further line.
                l_Data = CheckHelper.GetColumnValidateData(l_item, l_ValidateConfig, out l_errinfo);
                if (!string.IsNullOrEmpty(l_errinfo))
                {
                    l_sbError.AppendLine(l_errinfo);
                }
                if (l_Data != null)
                    l_sbError.AppendLine(CheckHelper.GetCheckDataInfo(l_Data, l_ValidateConfig.EnumDataList, "2", true));
            }
            return l_sbError.ToString();
        }

        /// <summary>
        /// v117其他特殊校验
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <returns></returns>
        public static string CheckOtherForV117(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder l_sbError = new StringBuilder();

            Data l_Data = null;
            List<XElement> tableList = null;
            XElement column = null;
            string l_errinfo = "";
            List<string> colList = new List<string>();
            ValidateConfig l_ValidateConfig = null;

            //项目负责人必须完成个人身份采集，外省市投标人的项目负责人，必须完成进沪信息报送
            string ggbz1 = "项目负责人必须完成个人身份采集";
            string ggbz2 = "外省市投标人的项目负责人";
            string ggbz2_zgys = "外省市申请人的项目负责人";
            string ggbz3 = "必须完成进沪信息报送";

            #region 更易逻辑
            if (packInfo.PackageType == WjType.CZB)
            {
                #region 招标文件特殊验证
                string hxrsPbbfCode = "";
                string dbfsCode = "";
                // Picks the candidate-count and award-method item codes from the first CP group
                // whose 01 item exists, checked in the order written. When no group matches, both
                // codes stay empty.
                if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP050001"))
                {
                    hxrsPbbfCode = "CP050009";
                    dbfsCode = "CP050016";
                }
                else if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP060001"))
                {
                    hxrsPbbfCode = "CP060014";
                    dbfsCode = "CP060023";
                }
                else if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP070001"))
                {
                    hxrsPbbfCode = "CP070015";
                    dbfsCode = "CP070024";
                }
                else if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP080001"))
                {
                    hxrsPbbfCode = "CP080010";
                    dbfsCode = "CP080018";
                }
                else if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP250001"))
                {
                    hxrsPbbfCode = "CP250003";
                    dbfsCode = "CP250005";
                }
                else if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP270001"))
                {
                    hxrsPbbfCode = "CP270009";
                    dbfsCode = "CP270016";
                }
                else if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP280001"))
                {
                    hxrsPbbfCode = "CP280015";
                    dbfsCode = "CP280024";
                }

                // When the award method is "直接确定中标人", the candidate count must be exactly "1". If
                // it is not, the candidate-count code is queued and later resolved against
                // validateConfig_Pbbf because it starts with "CP".
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == dbfsCode && c.Value == "直接确定中标人") > 0)
                {
                    // The validateConfig_Pbbf null check stops a CP code being queued when there
                    // is no config to resolve it against.
                    if (validateConfig_Pbbf != null && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == hxrsPbbfCode && c.Value == "1") == 0)
                    {
                        colList.Add(hxrsPbbfCode);
                    }
                }

                // A non-empty dataVersion below 1.20 uses the fragment rule; an empty version
                // takes the else branch.
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_20_2019") < 0)
                {
                    //公告备注包含文本
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010080" && !string.IsNullOrEmpty(c.Value) && c.Value.Contains(ggbz1) && c.Value.Contains(ggbz2) && c.Value.Contains(ggbz3)) == 0)
                    {
                        l_sbError.AppendLine("数据项【公告备注（CZ01010080）】的值需包含“项目负责人必须完成个人身份采集，外省市投标人的项目负责人，必须完成进沪信息报送”");
                    }
                }
                else
                {
                    string tsnr = "项目负责人必须完成个人身份采集，外省市投标人的项目负责人，必须完成进沪信息报送";
                    // From 1.20 on, the whole sentence must appear verbatim. Only CZ01010080 items
                    // that exist and fail are counted, so a missing item queues nothing. A failure
                    // queues the code so the message comes from the config.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010080" && (string.IsNullOrEmpty(c.Value) || !c.Value.Contains(tsnr))) > 0)
                    {
                        colList.Add("CZ01010080");
                    }
                }

                #endregion
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                #region 资格预审文件特殊验证
                // Same split as the tender branch, on CY01010049 and with the applicant wording
                // ggbz2_zgys in place of ggbz2.
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_20_2019") < 0)
                {
                    //公告备注包含文本
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010049" && !string.IsNullOrEmpty(c.Value) && c.Value.Contains(ggbz1) && c.Value.Contains(ggbz2_zgys) && c.Value.Contains(ggbz3)) == 0)
                    {
                        l_sbError.AppendLine("数据项【公告备注（CY01010049）】的值需包含“项目负责人必须完成个人身份采集，外省市申请人的项目负责人，必须完成进沪信息报送”");
                    }
                }
                else
                {
                    string tsnr = "项目负责人必须完成个人身份采集，外省市申请人的项目负责人，必须完成进沪信息报送";
                    // Queues CY01010049 when any such item is empty or lacks the full applicant
                    // sentence.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010049" && (string.IsNullOrEmpty(c.Value) || !c.Value.Contains(tsnr))) > 0)
                    {
                        colList.Add("CY01010049");
                    }
                }
                #endregion
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
            }
            #endregion

            l_ValidateConfig = validateConfig;
            // Same resolution loop as in CheckOtherForV115: CP codes go to validateConfig_Pbbf,
            // others to validateConfig.
            foreach (string l_item in colList)
            {
                if (!string.IsNullOrEmpty(l_item) && l_item.StartsWith("CP"))
                    l_ValidateConfig = validateConfig_Pbbf;
                else
                    l_ValidateConfig = validateConfig;

                l_Data = CheckHelper.GetColumnValidateData(l_item, l_ValidateConfig, out l_errinfo);
                if (!string.IsNullOrEmpty(l_errinfo))
                {
                    l_sbError.AppendLine(l_errinfo);
                }
                if (l_Data != null)
                    l_sbError.AppendLine(CheckHelper.GetCheckDataInfo(l_Data, l_ValidateConfig.EnumDataList, "2", true));
            }
            return l_sbError.ToString();
        }

        /// <summary>
        /// v118其他特殊校验
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <returns></returns>
        public static string CheckOtherForV118(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder l_sbError = new StringBuilder();

            Data l_Data = null;
            XElement column = null;
            string l_errinfo = "";
            List<string> colList = new List<string>();
            #region 更易逻辑
            if (packInfo.PackageType == WjType.CZB)
            {
                #region 招标文件特殊验证

                #endregion
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                #region 资格预审文件特殊验证
                // Runs only when dataVersion is non-empty and below 1.30; an empty version skips
                // this check entirely.
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_30_2019") < 0)
                {
                    // The qualification method CY01020061 decides which follow-up items must be
                    // filled in. Values outside the three listed ones, or a missing item, require
                    // nothing.
                    column = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020061");

                    if (column != null)
                    {
                        if (column.Value == "合格制（方法一）" || column.Value == "合格制（方法二）")
                        {
                            // Each follow-up item is queued when no item with that code has a
                            // non-empty value, whether the item is missing or blank.
                            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01030091" && !string.IsNullOrEmpty(c.Value)) == 0)
                                colList.Add("CY01030091");
                        }
                        else if (column.Value == "有限数量制")
                        {
                            // For "有限数量制" two items are checked independently, so one, both or
                            // neither may be queued.
                            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01030089" && !string.IsNullOrEmpty(c.Value)) == 0)
                                colList.Add("CY01030089");
                            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01030090" && !string.IsNullOrEmpty(c.Value)) == 0)
                                colList.Add("CY01030090");
                        }
                    }
                }
                #endregion
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
            }
            #endregion

            // Unlike the earlier versions, every queued code is resolved against validateConfig
            // alone.
            foreach (string l_item in colList)
            {
                l_Data = CheckHelper.GetColumnValidateData(l_item, validateConfig, out l_errinfo);
                if (!string.IsNullOrEmpty(l_errinfo))
                {
                    l_sbError.AppendLine(l_errinfo);
                }
                if (l_Data != null)
                    l_sbError.AppendLine(CheckHelper.GetCheckDataInfo(l_Data, validateConfig.EnumDataList, "2", true));
            }

            return l_sbError.ToString();
        }
    }
}
