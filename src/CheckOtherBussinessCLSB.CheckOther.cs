/*
 * Runs cross-field validation rules over a parsed data file and collects every failure, not just
 * the first. Items are found in dataList as "数据项子目" elements keyed by the "数据项代码" attribute.
 * Tables are "数据表子目" elements keyed by "数据表代码", with "数据行子目" rows and "数据列子目" columns keyed by
 * "数据列代码". RZB packages get conditional-required, fixed-wording, date, batch-tender, qualification
 * and review-table rules, and RTB packages get agent, amount-in-words, member-list and line-total
 * rules. Version-specific checks then run cumulatively by data version, and the method returns
 * "000" or "B002".
 */
using Selrivik.EbidFile.Business;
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
    /// <summary>
    /// 材料设备
    /// </summary>
    public partial class CheckOtherBussinessCLSB : ICheckOther
    {
        /// <summary>
        /// 执行其他校验
        /// </summary>
        /// <param name="dataList">完整数据</param>
        /// <param name="validateConfig">校验数据(包含Table和Item)</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>校验结果代码</returns>
        public string CheckOther(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo, out bool err, out StringBuilder errMsg, out bool isNotZbr)
        {
            // err starts true and is only ever set to false afterwards, so a single failing rule
            // anywhere decides the returned code; messages keep accumulating in errMsg because no
            // rule returns early.
            isNotZbr = false;
            err = true;
            errMsg = new StringBuilder();

            // Scratch variables shared by many rules below; each rule assigns data, str, xEle or
            // xEleList before reading them, so a value left by an earlier rule is not relied on.
            Data data = null;
            List<XElement> xEleList = null;
            XElement xEle = null;
            string strTemp = "";
            string str = "";
            decimal dTemp;
            List<string> lstTemp = null;
            // Anchored alternation, so the whole grade value must equal one of the five listed
            // words; for example "一级" matches while "一级资质" or an empty string does not.
            var zbzDj = "^(特级|一级|二级|三级|不分级)$";
            // Marker value in the publisher column RZ0101009002 of table RZ01010090; rows carrying
            // it skip the category, grade and combination checks further down.
            var noSjbFl = "非住建部";

            // Becomes true only when item RZ01000002 exists and its value is exactly eight
            // characters long; it then switches which publisher and category values the
            // qualification table accepts.
            var zbrZZXX = false;
            // Package type selects one rule set; a type that is neither RZB nor RTB skips straight
            // to the version-specific block at the end.
            if (packInfo.PackageType == WjType.RZB)
            {
                var xEleSfcyzjbsgdwzz = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000002");
                if (xEleSfcyzjbsgdwzz != null && !string.IsNullOrEmpty(xEleSfcyzjbsgdwzz.Value) && xEleSfcyzjbsgdwzz.Value.Length == 8)
                    zbrZZXX = true;
                var checkFlag = true;
                // The pair of item codes goes to CheckSfzCdForSjx together with errMsg, and a
                // false result is folded into err here rather than inside the helper.
                checkFlag = CheckSfzCdForSjx("RZ01000012", "RZ01000013", dataList, validateConfig, errMsg);
                if (!checkFlag) err = false;

                // Count(...) > 0 is used as an existence test throughout; here any non-empty
                // RZ01000009 makes three dependent items go through CheckSjxBwk, which receives
                // errMsg and err by ref and so can add messages and clear the flag itself.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000009" && !string.IsNullOrEmpty(c.Value)) > 0)
                {
                    CheckSjxBwk("RZ01000010", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("RZ01010038", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("RZ01010039", dataList, validateConfig, ref errMsg, ref err);
                }

                // The trigger value must equal "是" exactly; an absent item or any other text
                // leaves RZ01010023 unchecked.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01020062" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("RZ01010023", dataList, validateConfig, ref errMsg, ref err);
                }
                // Two-way rule: with RZ01010030 equal to "是", RZ01010031 goes through CheckSjxBwk;
                // otherwise RZ01010031 must be empty, and a non-empty value reports the configured
                // format of that item.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010030" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("RZ01010031", dataList, validateConfig, ref errMsg, ref err);
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010031" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        // The message is assembled from validateConfig: GetColumnValidateData
                        // looks up the item's entry and may return extra text through str, which
                        // is appended first; when an entry is found, GetCheckDataInfo formats its
                        // description together with the enum list.
                        data = CheckHelper.GetColumnValidateData("RZ01010031", validateConfig, out str);
                        if (!string.IsNullOrEmpty(str))
                            errMsg.AppendLine(str);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList));
                        err = false;
                    }
                }
                // Fixed-wording rule: a non-empty value must contain the required phrase as a
                // substring, so surrounding text is allowed, while an empty or absent value passes
                // this check.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010034" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains("上海市建设工程交易服务中心电子招标投标交易服务平台")) > 0)
                {
                    data = CheckHelper.GetColumnValidateData("RZ01010034", validateConfig, out str);
                    if (!string.IsNullOrEmpty(str))
                        errMsg.AppendLine(str);
                    if (data != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                    err = false;
                }
                // Same substring rule as above, applied to RZ01010035 with its own required
                // phrase.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010035" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains("通过上海市建设工程交易服务中心电子招标投标交易服务平台下载招标文件")) > 0)
                {
                    data = CheckHelper.GetColumnValidateData("RZ01010035", validateConfig, out str);
                    if (!string.IsNullOrEmpty(str))
                        errMsg.AppendLine(str);
                    if (data != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                    err = false;
                }
                xEle = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010036");
                if (xEle != null && DateTime.TryParse(xEle.Value, out DateTime dt))
                {
                    xEle = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010037");
                    if (xEle != null && DateTime.TryParse(xEle.Value, out DateTime dt2))
                    {
                        // The deadline date RZ01010037 must fall at least four calendar days after
                        // RZ01010036, and the time of day is ignored. For example, a start on the
                        // 10th allows a deadline on the 14th or later, while the 13th fails.
                        // A date that cannot be read skips this comparison.
                        if (dt.Date.AddDays(4) > dt2.Date)
                        {
                            data = CheckHelper.GetColumnValidateData("RZ01010037", validateConfig, out str);
                            if (!string.IsNullOrEmpty(str))
                                errMsg.AppendLine(str);
                            if (data != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                            err = false;
                        }
                    }
                }
                // Same substring rule for RZ01010040; the extra "2", true arguments to
                // GetCheckDataInfo are passed for every fixed-wording item in this branch.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010040" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains("将电子投标文件递交至上海市建设工程交易服务中心电子招标投标交易服务平台")) > 0)
                {
                    data = CheckHelper.GetColumnValidateData("RZ01010040", validateConfig, out str);
                    if (!string.IsNullOrEmpty(str))
                        errMsg.AppendLine(str);
                    if (data != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                    err = false;
                }
                // Required phrase for RZ01010042, held in a variable because of its length; the
                // contains test below works like the other fixed-wording rules.
                var tsnr = "上海市建设工程交易服务中心电子招标投标交易服务平台远程开标（上海市建设工程交易服务中心官网：http://www.shcpe.cn）";
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010042" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains(tsnr)) > 0)
                {
                    data = CheckHelper.GetColumnValidateData("RZ01010042", validateConfig, out str);
                    if (!string.IsNullOrEmpty(str))
                        errMsg.AppendLine(str);
                    if (data != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                    err = false;
                }

                // Each of the following "是" triggers makes one dependent item go through
                // CheckSjxBwk; with any other value the dependent item is not examined here.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01020059" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("RZ01020060", dataList, validateConfig, ref errMsg, ref err);
                }

                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01020065" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("RZ01020066", dataList, validateConfig, ref errMsg, ref err);
                }
                else
                {
                    // When RZ01020065 is not "是", RZ01010043 must read exactly "0"; a present but
                    // empty RZ01010043 also fails because "" differs from "0", while an absent
                    // item passes.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010043" && c.Value != "0") > 0)
                    {
                        data = CheckHelper.GetColumnValidateData("RZ01010043", validateConfig, out str);
                        if (!string.IsNullOrEmpty(str))
                            errMsg.AppendLine(str);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList));
                        err = false;
                    }
                }


                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01020073" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("RZ01020074", dataList, validateConfig, ref errMsg, ref err);
                }

                // Either of the two listed method values triggers the check on RZ01020076; any
                // other value, including an empty one, does not.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01020075" && (c.Value == "定标方式二" || c.Value == "定标方式三")) > 0)
                {
                    CheckSjxBwk("RZ01020076", dataList, validateConfig, ref errMsg, ref err);
                }

                // With RZ01020077 equal to "是", RZ01020079 must parse as a decimal no greater than
                // 10; for example "10" and "-3" pass, while "10.5", "abc", an empty value or a
                // missing item all fail.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01020077" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("RZ01020078", dataList, validateConfig, ref errMsg, ref err);

                    var flag = false;
                    xEle = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01020079");
                    if (xEle != null && !string.IsNullOrEmpty(xEle.Value))
                    {
                        if (decimal.TryParse(xEle.Value, out dTemp) && dTemp <= 10)
                            flag = true;
                    }
                    if (!flag)
                    {
                        data = CheckHelper.GetColumnValidateData("RZ01020079", validateConfig, out str);
                        if (!string.IsNullOrEmpty(str))
                            errMsg.AppendLine(str);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList));
                        err = false;
                    }
                }
                else
                {
                    // With RZ01020077 not "是", both RZ01020078 and RZ01020079 must be empty, and
                    // each non-empty one adds its own message.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01020078" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        data = CheckHelper.GetColumnValidateData("RZ01020078", validateConfig, out str);
                        if (!string.IsNullOrEmpty(str))
                            errMsg.AppendLine(str);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList));
                        err = false;
                    }
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01020079" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        data = CheckHelper.GetColumnValidateData("RZ01020079", validateConfig, out str);
                        if (!string.IsNullOrEmpty(str))
                            errMsg.AppendLine(str);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList));
                        err = false;
                    }
                }

                // Fetched once because it is used twice: for the category wording rule just below
                // and, as a has-value flag, in the initial-review check near the end of this
                // branch.
                var xEleZblbCompare = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010093");
                // Category consistency: for "设备", RZ01010093 must not hold the materials wording,
                // and for "材料" it must not hold the equipment wording; an empty RZ01010093 passes
                // both, and RZ01010089 is required for "设备" only under data version R_Ver1_0_2021.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010088" && c.Value == "设备") > 0)
                {
                    if (packInfo.verInfo.dataVersion == "R_Ver1_0_2021")
                    {
                        CheckSjxBwk("RZ01010089", dataList, validateConfig, ref errMsg, ref err);
                    }
                    if (xEleZblbCompare != null && xEleZblbCompare.Value == "一个制造商对同一品牌同一型号的材料，仅能委托一个代理商参加投标")
                    {
                        errMsg.AppendLine("当【招标类别（RZ01010088）】值为“设备”时，数据项【同一品牌同一型号材料设备代理商的投标要求（RZ01010093）】值为空或为“一个制造商对同一品牌同一型号的设备，仅能委托一个代理商参加投标”");
                        err = false;
                    }
                }
                else if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010088" && c.Value == "材料") > 0)
                {
                    if (xEleZblbCompare != null && xEleZblbCompare.Value == "一个制造商对同一品牌同一型号的设备，仅能委托一个代理商参加投标")
                    {
                        errMsg.AppendLine("当【招标类别（RZ01010088）】值为“材料”时，数据项【同一品牌同一型号材料设备代理商的投标要求（RZ01010093）】值为空或为“一个制造商对同一品牌同一型号的材料，仅能委托一个代理商参加投标”");
                        err = false;
                    }
                }

                // Table-has-data scan: the flag turns true once any row of any RZ01010033 table
                // has at least one column, and the two breaks leave both loops at that point;
                // tables with only column-less rows count as empty.
                var checkFlag_Pldfbjltb = false; 
                xEleList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "RZ01010033").ToList();
                foreach (var xe1 in xEleList)
                {
                    foreach (var xe2 in xe1.Elements("数据行子目"))
                    {
                        if (xe2.Elements("数据列子目").Any())
                        {
                            checkFlag_Pldfbjltb = true;
                            break;
                        }
                    }
                    if (checkFlag_Pldfbjltb)
                    {
                        break;
                    }
                }
                var checkFlag_sfcypldfb = false;
                checkFlag_sfcypldfb = dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010032" && c.Value == "是");
                // Batch-tender rules apply only when FileVersionDb returns a negative value
                // against R_Ver1_6_2021; otherwise neither the required nor the must-be-empty
                // direction is checked.
                if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "R_Ver1_6_2021") < 0)
                {
                    if (checkFlag_sfcypldfb)
                    {
                        if (!checkFlag_Pldfbjltb)
                        {
                            errMsg.AppendLine("当【是否采用批量招标（RZ01010032）】值为“是”时，数据表【批量招标项目标段清单（RZ01010033）】必填");
                            err = false;
                        }
                        else
                        {
                            // dic_Temp maps the concatenated RZ0101003301 and RZ0101003302 values
                            // to the row's RZ0101003303 name; a repeated key adds a message and
                            // keeps the first row's name, and a row without RZ0101003301 adds no
                            // key but is still counted for the main-segment rule.
                            var dic_Temp = new Dictionary<string, string>();
                            var count_sfzbd = 0;
                            foreach (var xe1 in xEleList)
                            {
                                foreach (var xe2 in xe1.Elements("数据行子目"))
                                {
                                    if (xe2.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "RZ0101003304" && p.Value == "是") > 0)
                                    {
                                        count_sfzbd++;
                                    }
                                    xEle = xe2.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RZ0101003301");
                                    if (xEle != null)
                                    {
                                        strTemp = xEle.Value + xe2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "RZ0101003302").Value;
                                        if (dic_Temp.Keys.Contains(strTemp))
                                        {
                                            errMsg.AppendLine("数据表【批量招标项目标段清单（RZ01010033）】下的数据列【报建编号（RZ0101003301）】、【标段号（RZ0101003302）】存在重复的值：" + strTemp);
                                            err = false;
                                        }
                                        else
                                        {
                                            dic_Temp.Add(strTemp, xe2.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "RZ0101003303").Value);
                                        }
                                    }
                                }
                            }
                            // Exactly one row may mark "是" in RZ0101003304; zero and more than one
                            // produce different messages, and both clear err.
                            if (count_sfzbd > 1)
                            {
                                errMsg.AppendLine("数据表【批量招标项目标段清单（RZ01010033）】下只能有一条【是否主标段（RZ0101003304）】值为“是”的数据");
                                err = false;
                            }
                            else if (count_sfzbd == 0)
                            {
                                errMsg.AppendLine("数据表【批量招标项目标段清单（RZ01010033）】下需有一条【是否主标段（RZ0101003304）】值为“是”的数据");
                                err = false;
                            }

                            // The minimum counts distinct keys, not rows: two rows that both build
                            // the key "X1"+"01" give a Count of 1, so they fail both the duplicate
                            // rule and this two-entry rule.
                            if (dic_Temp.Count < 2)
                            {
                                errMsg.AppendLine("数据表【批量招标项目标段清单（RZ01010033）】下需有2条或以上的数据");
                                err = false;
                            }

                            // The package's own key is built the same way from RZ01000001 followed
                            // by RZ01000002, so it must equal one row key exactly; when it is
                            // found, the name in RZ01000006 must match that row's name character
                            // for character.
                            var pldbm = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000001").Value +
                                dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000002").Value;
                            if (!dic_Temp.Keys.Contains(pldbm))
                            {
                                errMsg.AppendLine("数据项【报建编号（RZ01000001）】、【标段号（RZ01000002）】的值（" + pldbm + "）不在数据表【批量招标项目标段清单（RZ01010033）】下的数据列【报建编号（RZ0101003301）】、【标段号（RZ0101003302）】中");
                                err = false;
                            }
                            else
                            {
                                var gxzbdmc = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000006").Value;
                                if (gxzbdmc != dic_Temp[pldbm])
                                {
                                    errMsg.AppendLine("数据项【材料设备标段名称（RZ01000006）】的值（" + gxzbdmc + "）与数据表【批量招标项目标段清单（RZ01010033）】下对应行的数据列【标段名称（RZ0101003303）】的值（" + dic_Temp[pldbm] + "）不一致");
                                    err = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any value other than "是", or an absent RZ01010032, falls here and
                        // requires the batch table to be empty under the same column-based scan.
                        if (checkFlag_Pldfbjltb)
                        {
                            errMsg.AppendLine("当【是否采用批量招标（RZ01010032）】值为“否”时，数据表【批量招标项目标段清单（RZ01010033）】不能有数据");
                            err = false;
                        }
                    }
                }

                // Same column-based scan for the RZ01020058 table, followed by a two-way rule:
                // required when RZ01020057 is "是", and empty otherwise.
                var checkFlag_Jbclshdzgczq = false;
                xEleList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "RZ01020058").ToList();
                foreach (var xe1 in xEleList)
                {
                    foreach (var xe2 in xe1.Elements("数据行子目"))
                    {
                        if (xe2.Elements("数据列子目").Any())
                        {
                            checkFlag_Jbclshdzgczq = true;
                            break;
                        }
                    }
                    if (checkFlag_Jbclshdzgczq)
                    {
                        break;
                    }
                }
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01020057" && c.Value == "是") > 0)
                {
                    if (!checkFlag_Jbclshdzgczq)
                    {
                        errMsg.AppendLine("当【是否允许分包（RZ01020057）】值为“是”时，数据表【中标人可分包的非主要材料/设备及相关要求（RZ01020058）】必填");
                        err = false;
                    }
                }
                else
                {
                    if (checkFlag_Jbclshdzgczq)
                    {
                        errMsg.AppendLine("当【是否允许分包（RZ01020057）】值为“否”时，数据表【中标人可分包的非主要材料/设备及相关要求（RZ01020058）】不能有数据");
                        err = false;
                    }
                }

                #region 投标企业资质要求-资质要求（RZ01010090）

                // The qualification table rules run only for the exact data version R_Ver1_0_2021,
                // not for later ones.
                if (packInfo.verInfo.dataVersion == "R_Ver1_0_2021")
                {
                    var checkFlag_Tbqyzzyqzzyq = false;
                    // SGZZHelper supplies the qualification tree for the version; the first ZZType
                    // 1 group provides the allowed category names (its ZZType 2 children) and the
                    // subset whose ZZGroup is "zycb".
                    var info = new SGZZHelper(packInfo.verInfo.dataVersion);
                    xEleList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "RZ01010090").ToList();

                    var zfl = ""; //企业资质和人员资格标准发布机构名称
                    var zlb = ""; //类别
                    var zdj = ""; //等级

                    var zzxxList = info.SgZZList.First(c => c.ZZType == 1);
                    var zbzShengjian = zzxxList.ChildItems.Where(c => c.ZZType == 2).Select(c => c.ZZName).ToList();
                    var zbzZyzj = zzxxList.ChildItems.Where(c => c.ZZType == 2 && c.ZZGroup == "zycb").Select(c => c.ZZName).ToList();
                    // Category names are joined into one anchored alternation, so a category is
                    // accepted only when it equals a whole listed name.
                    var zlbRegex =  @"^(" + string.Join("|", zbzShengjian) + ")$";
                    foreach (var xe1 in xEleList)
                    {
                        // Unlike the column-based scans above, this flag turns true as soon as any
                        // RZ01010090 table has a row, even a row with no columns.
                        if (xe1.Elements("数据行子目").Count() > 0)
                        {
                            checkFlag_Tbqyzzyqzzyq = true;
                            foreach (var xe2 in xe1.Elements("数据行子目"))
                            {
                                // Reset per row so a missing column in one row never inherits the
                                // previous row's value; a missing column leaves "" and that empty
                                // string reaches FindZZ.
                                zfl = "";
                                zlb = "";
                                zdj = "";
                                xEle = xe2.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RZ0101009002");
                                if (xEle != null)
                                {
                                    zfl = xEle.Value;
                                    // Publisher rules: with zbrZZXX false, only the ministry name
                                    // is accepted, and the marker value fails both tests,
                                    // producing two messages; with zbrZZXX true, either the marker
                                    // or the ministry name is accepted.
                                    if (!zbrZZXX && zfl == noSjbFl)
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质要求-资质要求（RZ01010090）】下的数据列【企业资质和人员资格标准发布机构名称（RZ0101009002）】验证不通过：总包项目本值不能为“" + noSjbFl + "”");
                                        err = false;
                                    }
                                    if ((!zbrZZXX || (zbrZZXX && zfl != noSjbFl)) && zfl != "中华人民共和国住房和城乡建设部")
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质要求-资质要求（RZ01010090）】下的数据列【企业资质和人员资格标准发布机构名称（RZ0101009002）】验证不通过：数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（中华人民共和国住房和城乡建设部） 枚举值参见：B.3.9 企业资质和人员资格标准发布机构名称定义。若为暂估价项目，且企业资质和人员资格标准发布机构不是住建部，则该项的值填为“" + noSjbFl + "”。");
                                        err = false;
                                    }
                                }
                                
                                xEle = xe2.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RZ0101009003");
                                if (xEle != null)
                                {
                                    zlb = xEle.Value;
                                    // Category must match zlbRegex; when zbrZZXX is true it must
                                    // also belong to the "zycb" subset, so a listed category
                                    // outside that subset still fails. Rows carrying the marker
                                    // skip this.
                                    if (zfl != noSjbFl)
                                    {
                                        if (!CheckHelper.IsMatch(zlb, zlbRegex) || (zbrZZXX && !zbzZyzj.Contains(zlb)))
                                        {
                                            errMsg.AppendLine("数据表【投标企业资质要求-资质要求（RZ01010090）】下数据列【类别（RZ0101009003）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（" + string.Join("、", zbzShengjian) + "） 枚举值参见：B.3.10 施工企业资质类别定义；若为暂估价工程项目，且{RZ0101009002}的值为“中华人民共和国住房和城乡建设部”，则该数据项的值仅能为专业承包资质。");
                                            err = false;
                                        }
                                    }
                                }

                                xEle = xe2.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RZ0101009004");
                                if (xEle != null)
                                {
                                    zdj = xEle.Value;
                                    if (zfl != noSjbFl)
                                    {
                                        if (!CheckHelper.IsMatch(zdj, zbzDj))
                                        {
                                            errMsg.AppendLine("数据表【投标企业资质要求-资质要求（RZ01010090）】下数据列【等级（RZ0101009004）】检验失败，数据格式：需必填 数据类型（string） 数据长度（10） 枚举：（特级、一级、二级、三级、不分级） 枚举值参见：B.3.11 施工企业资质等级定义。");
                                            err = false;
                                        }
                                    }
                                }

                                // After the single-column checks, FindZZ tests the publisher,
                                // category and grade combination as a whole, so each value may be
                                // valid alone while the triple still fails.
                                if (zfl != noSjbFl)
                                {
                                    if (!info.FindZZ(zfl, zlb, zdj, true))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质要求-资质要求（RZ01010090）】下的数据列【企业资质和人员资格标准发布机构名称（RZ0101009002）】、【类别（RZ0101009003）】、【等级（RZ0101009004）】对应关系不符合企业资质标准");
                                        err = false;
                                    }
                                }
                            }
                        }
                    }

                    // With RZ01010089 equal to "是", the table needs at least one row under the
                    // row-based flag set above.
                    if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010089" && c.Value == "是"))
                    {
                        if (!checkFlag_Tbqyzzyqzzyq)
                        {
                            errMsg.AppendLine("当【是否采用住建部施工单位资质（RZ01010089）】值为“是”时，数据表【投标企业资质要求-资质要求（RZ01010090）】必填");
                            err = false;
                        }
                    }
                }
                #endregion

                // Column-based scans for the materials and equipment demand tables; each one is
                // required only when RZ01010088 names its category.
                var checkFlag_Clxqyl = false;
                xEleList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "RZ01050091").ToList();
                foreach (var xe1 in xEleList)
                {
                    foreach (var xe2 in xe1.Elements("数据行子目"))
                    {
                        if (xe2.Elements("数据列子目").Any())
                        {
                            checkFlag_Clxqyl = true;
                            break;
                        }
                    }
                    if (checkFlag_Clxqyl)
                    {
                        break;
                    }
                }
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010088" && c.Value == "材料") > 0)
                {
                    if (!checkFlag_Clxqyl)
                    {
                        errMsg.AppendLine("当【招标类别（RZ01010088）】值为“材料”时，数据表【材料需求一览表（RZ01050091）】必填");
                        err = false;
                    }
                }

                var checkFlag_Clxqyl2 = false;
                xEleList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "RZ01050092").ToList();
                foreach (var xe1 in xEleList)
                {
                    foreach (var xe2 in xe1.Elements("数据行子目"))
                    {
                        if (xe2.Elements("数据列子目").Any())
                        {
                            checkFlag_Clxqyl2 = true;
                            break;
                        }
                    }
                    if (checkFlag_Clxqyl2)
                    {
                        break;
                    }
                }
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010088" && c.Value == "设备") > 0)
                {
                     if (!checkFlag_Clxqyl2)
                    {
                        errMsg.AppendLine("当【招标类别（RZ01010088）】值为“设备”时，数据表【设备需求一览表（RZ01050092）】必填");
                        err = false;
                    }
                }

                // Review tables are checked only when FileVersionDb returns a negative value
                // against R_Ver1_7_2021; BidReviewChecker is created for the version with "RP01".
                if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "R_Ver1_7_2021") < 0)
                {
                    var pbbfhelper = new BidReviewChecker(packInfo.verInfo.dataVersion, "RP01");
                    //获取招标类别
                    xEle = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010088");
                    //RP010002 初步评审
                    xEleList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "RP010002").ToList();
                    // CheckCbps receives the category value ("" when RZ01010088 is absent) and
                    // whether RZ01010093 has a non-empty value; non-empty returned text counts as
                    // failure and is appended after a header line without an extra line break.
                    str = pbbfhelper.CheckCbps(xEleList, xEle != null ? xEle.Value : "", xEleZblbCompare != null && !string.IsNullOrEmpty(xEleZblbCompare.Value), "RP010002");
                    if (!string.IsNullOrEmpty(str))
                    {
                        errMsg.AppendLine("数据表【初步评审（RP010002）】下的数据校验不通过：");
                        errMsg.Append(str);
                        err = false;
                    }
                    //RP010004 详细评审
                    xEleList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "RP010004").ToList();
                    // Detail review uses the same pattern: the returned text is appended as is
                    // after its header, and err is cleared.
                    str = pbbfhelper.CheckXxps(xEleList, "RP010004", false);
                    if (!string.IsNullOrEmpty(str))
                    {
                        errMsg.AppendLine("数据表【详细评审（RP010004）】下的数据校验不通过：");
                        errMsg.Append(str);
                        err = false;
                    }
                }
            }
            else if (packInfo.PackageType == WjType.RTB)
            {
                // Two item pairs and one table-column pair go through the shared helpers, and each
                // false result clears err.
                var checkFlag = true;
                checkFlag = CheckSfzCdForSjx("RT01030013", "RT01030014", dataList, validateConfig, errMsg);
                if (!checkFlag) err = false;

                checkFlag = CheckSfzCdForSjx("RT01030016", "RT01030017", dataList, validateConfig, errMsg);
                if (!checkFlag) err = false;

                checkFlag = CheckOtherBussiness.CheckSfzCdForSjb("RT01080027", "RT0108002708", "RT0108002709", dataList, validateConfig, errMsg);
                if (!checkFlag) err = false;

                // All-or-none agent rule: if any of the four items is non-empty, any of them
                // present with an empty value fails; an item that is absent altogether neither
                // triggers nor fails the rule.
                var flag2 = false;
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01030015" && !string.IsNullOrEmpty(c.Value)) > 0 ||
                    dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01030016" && !string.IsNullOrEmpty(c.Value)) > 0 ||
                    dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01030017" && !string.IsNullOrEmpty(c.Value)) > 0 ||
                    dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01030028" && !string.IsNullOrEmpty(c.Value)) > 0)
                    flag2 = true;
                if (flag2)
                {
                    // From R_Ver1_4_2021 on, the contact RT01030028 is also required; in older
                    // versions it can still trigger the rule but is not itself required.
                    if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "R_Ver1_4_2021") >= 0)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01030015" && string.IsNullOrEmpty(c.Value)) > 0 ||
                        dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01030016" && string.IsNullOrEmpty(c.Value)) > 0 ||
                        dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01030017" && string.IsNullOrEmpty(c.Value)) > 0 ||
                        dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01030028" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            errMsg.AppendLine("当数据项【委托代理人姓名（RT01030015）】、【委托代理人证件类型（RT01030016）】、【委托代理人证件号码（RT01030017）】、【代理人联系方式（RT01030028）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01030015" && string.IsNullOrEmpty(c.Value)) > 0 ||
                        dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01030016" && string.IsNullOrEmpty(c.Value)) > 0 ||
                        dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01030017" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            errMsg.AppendLine("当数据项【委托代理人姓名（RT01030015）】、【委托代理人证件类型（RT01030016）】、【委托代理人证件号码（RT01030017）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                }


                // Amount-in-words check: a missing or empty RT01020010 counts as 0;
                // GetUpperFromDecimal supplies the accepted spellings, and a non-empty RT01020011
                // must equal one of them, while an empty one is not checked.
                var dTemp1 = 0m;
                xEle = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01020010");
                if (xEle != null && !string.IsNullOrEmpty(xEle.Value))
                    dTemp1 = decimal.Parse(xEle.Value);
                var xEle2 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01020011");
                if (xEle2 != null && !string.IsNullOrEmpty(xEle2.Value))
                {
                    lstTemp = CheckHelper.GetUpperFromDecimal(dTemp1);
                    if (!lstTemp.Contains(xEle2.Value))
                    {
                        data = CheckHelper.GetColumnValidateData("RT01020011", validateConfig, out str);
                        if (!string.IsNullOrEmpty(str))
                            errMsg.AppendLine(str);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }
                }
                // Reset so the second pair, RT01020025 and RT01020026, never reuses the first
                // amount when its own number is missing.
                dTemp1 = 0m;
                xEle = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01020025");
                if (xEle != null && !string.IsNullOrEmpty(xEle.Value))
                    dTemp1 = decimal.Parse(xEle.Value);
                xEle2 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01020026");
                if (xEle2 != null && !string.IsNullOrEmpty(xEle2.Value))
                {
                    lstTemp = CheckHelper.GetUpperFromDecimal(dTemp1);
                    if (!lstTemp.Contains(xEle2.Value))
                    {
                        data = CheckHelper.GetColumnValidateData("RT01020026", validateConfig, out str);
                        if (!string.IsNullOrEmpty(str))
                            errMsg.AppendLine(str);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }
                }

                // Exactly one member-list table is required; zero tables and two or more tables
                // give the same message.
                if (dataList.Count(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "RT01080027") != 1)
                {
                    errMsg.AppendLine("数据表【投标人成员名单（RT01080027）】 需必填 且唯一");
                    err = false;
                }
                else
                {
                    var xEle3 = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "RT01080027");
                    if (xEle3.Elements("数据行子目").Count() == 0)
                    {
                        errMsg.AppendLine("数据表【投标人成员名单（RT01080027）】 需必填");
                        err = false;
                    }
                    else
                    {
                        // bz counts rows whose RT0108002705 is "是"; lstbh collects every
                        // RT0108002703 value, repeats included, so its count is the number of code
                        // values rather than rows, and a row without that column adds nothing.
                        var lstbh = new List<string>();
                        int bz = 0;
                        foreach (var xe1 in xEle3.Elements("数据行子目").ToList())
                        {
                            if (xe1.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "RT0108002705" && p.Value == "是") > 0)
                            {
                                bz++;
                            }
                            foreach (var xe2 in xe1.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "RT0108002703").ToList())
                            {
                                // Each repeat of a code reports separately; for codes A, B, A one
                                // message is added and lstbh ends with three entries.
                                if (lstbh.Contains(xe2.Value))
                                {
                                    errMsg.AppendLine("数据表【投标人成员名单（RT01080027）】下的数据列【统一社会信用代码（RT0108002703）】存在重复的值");
                                    err = false;
                                }
                                lstbh.Add(xe2.Value);
                            }
                        }
                        // For a consortium ("是"), at least two code values and a lead row are
                        // required; otherwise at most one code value is allowed, and more than one
                        // lead row fails in both cases.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01040018" && c.Value == "是") > 0)
                        {
                            if (lstbh.Count < 2)
                            {
                                errMsg.AppendLine("当【是否联合体】（RT01040018）的值为是时,数据表【投标人成员名单（RT01080027）】下的数据数需大于一条");
                                err = false;
                            }
                            if (bz == 0)
                            {
                                errMsg.AppendLine("当【是否联合体】（RT01040018）的值为是时,数据表【投标人成员名单（RT01080027）】下需有牵头单位");
                                err = false;
                            }
                        }
                        else
                        {
                            if (lstbh.Count > 1)
                            {
                                errMsg.AppendLine("当【是否联合体】（RT01040018）的值为否时,数据表【投标人成员名单（RT01080027）】下的数据数只能有一条");
                                err = false;
                            }
                        }
                        if (bz > 1)
                        {
                            errMsg.AppendLine("数据表【投标人成员名单（RT01080027）】下的数据列【是否牵头单位（RT0108002705）】牵头单位不能超过一家");
                            err = false;
                        }
                    }
                }
                // 3.6.3 分项报价表（RT01070020）
                checkFlag = true;
                xEleList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "RT01070020").ToList();
                foreach (var xe1 in xEleList)
                {
                    if (xe1.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var xe2 in xe1.Elements("数据行子目"))
                        {
                            // Reset per row; a missing quantity leaves 0, a missing price leaves
                            // the unrounded quantity as the value compared with the total, and a
                            // missing total skips the comparison.
                            dTemp = 0;
                            decimal dPrice, dTotal;
                            xEle = xe2.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002004");
                            if (xEle != null && !decimal.TryParse(xEle.Value, out dTemp))
                            {
                                // Each break leaves only the row loop; later tables are still
                                // scanned, but the flag stays false and a single message is
                                // written after the loops.
                                checkFlag = false;
                                break;
                            }
                            xEle = xe2.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002005");
                            if (xEle != null)
                            {
                                if (!decimal.TryParse(xEle.Value, out dPrice))
                                {
                                    checkFlag = false;
                                    break;
                                }
                                dTemp = decimal.Round(dTemp * dPrice, 2, MidpointRounding.AwayFromZero);
                            }
                            xEle = xe2.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002006");
                            if (xEle != null && (!decimal.TryParse(xEle.Value, out dTotal) || dTemp != dTotal))
                            {
                                checkFlag = false;
                                break;
                            }
                        }
                    }
                }
                if (!checkFlag)
                {
                    errMsg.AppendLine("数据表【分项报价表（RT01070020）】下，数据项【数量（RT0107002004）】、【单价（RT0107002005）】之积与【总价（RT0107002006）】不一致。");
                    err = false;
                }
            }

            // Version checks are cumulative: each listed version runs its own helper and every
            // earlier one, while versions 1.3 and 1.4 share one helper and an unlisted version
            // runs none of them.
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
            {
                str = "";
                switch (packInfo.verInfo.dataVersion)
                {
                    case "R_Ver1_3_2021":
                    case "R_Ver1_4_2021":
                        str += CheckOtherForV13(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "R_Ver1_5_2021":
                        str += CheckOtherForV13(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        str += CheckOtherForV15(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "R_Ver1_6_2021":
                        str += CheckOtherForV13(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        str += CheckOtherForV15(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        str += CheckOtherForV16(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "R_Ver1_7_2021":
                        str += CheckOtherForV13(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        str += CheckOtherForV15(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        str += CheckOtherForV16(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        str += CheckOtherForV17(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                }
                // The helpers' combined text is appended once, and any non-empty result clears
                // err.
                if (!string.IsNullOrEmpty(str))
                {
                    errMsg.AppendLine(str);
                    err = false;
                }
            }
            // "000" means no rule cleared err; every failure, whatever its source, yields "B002",
            // and the details are in errMsg.
            return err ? "000" : "B002";
        }


    }
}
