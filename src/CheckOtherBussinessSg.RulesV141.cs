/*
 * Runs cross-field checks over a bid file held as a flat list of XElement nodes, with the rules
 * chosen by package type and data version. CheckOtherForV141 collects the codes of data items
 * whose filling breaks a conditional rule. It also hands whole tables to SGPbbfHelper for checks
 * specific to each valB value. At the end it turns each collected code into message text through a
 * validate config, using the Pbbf config for codes starting with "CP". All text goes into one
 * StringBuilder, so an empty result means no rule failed. The other methods test whether tables
 * have rows, compare two numeric columns of a row, and report an item that must be filled but is
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.ValidateData;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.Dict;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{

    public partial class CheckOtherBussinessSg : ICheckOther
    {
        /// <summary>
        /// Returns every failure as newline-separated text, and an empty string when the package
        /// passed. A package type other than CZB, CTB or CZY skips every branch and returns "".
        /// </summary>
        public string CheckOtherForV141(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder errMsg = new StringBuilder();
            Data columnData = null;
            XElement targetListItem = null;
            string msg = "";
            // listCode can hold the same code twice, because CZ01010192 may be added by both the
            // 2.5 rule and the V1.4.2 rule. Each entry yields its own message.
            List<string> listCode = new List<string>();
            // isV142 is true only when a data version is present and FileVersionDb returns zero or
            // more for it against the V1.4.2 marker. With no data version, every version-gated
            // rule below is skipped.
            bool isV142 = !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_42_2019") >=0 ? true : false; //投标文件技术部分 V1.4.2 版本添加
            bool isV145 = !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_45_2019") >= 0 ? true : false; //投标文件技术部分 V1.4.5 版本添加
            List<XElement> curDataList = null;
            if (packInfo.PackageType == WjType.CZB)
            {
          
                // sfyqtb stays "" when CZ01010192 is absent, so the later rules treat a missing
                // item the same as an empty one.
                string sfyqtb = "";
                targetListItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010192");
                if (targetListItem != null)
                    sfyqtb = targetListItem.Value;

                
                //若投标文件技术部分的2乙 处理方式（3.1、4.1）选 “邀请招标”，
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020018" && c.Value == "邀请招标")>0)
                {
                       //2.5值为“综合评估法（采用暗标评审）”
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010190" && c.Value == "综合评估法（采用暗标评审）")>0)
                        listCode.Add("CZ01010190");
                }
                //若投标文件技术部分的2.5 值为经评审的最低价法，综合评估法
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010190" && (c.Value == "经评审的合理低价法" || c.Value == "综合评估法（采用暗标评审）")) > 0)
                {
                    if (string.IsNullOrEmpty(sfyqtb))
                        listCode.Add("CZ01010192");
                }

                if (isV142)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010190" && c.Value == "有担保的澄清低价法") > 0
                        || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010162" && c.Value == "是") > 0)
                    {
                        // An empty or missing CZ01010192 is also not "否", so here only the exact
                        // value "否" passes.
                        if (sfyqtb != "否")
                            listCode.Add("CZ01010192");
                    }
                }

                //V1.4.1 投标文件技术部分
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020193" && c.Value == "是") > 0)
                {
                    // Only an item that exists with an empty value is flagged. A missing
                    // CZ01020194 passes.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020194" && string.IsNullOrEmpty( c.Value)) > 0)
                        listCode.Add("CZ01020194");
                }


                //3.2施工进度计划横道图内容
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020159" && c.Value == "是") > 0)
                {
                    // While CZ01020159 is "是", a filled CZ01010198 is flagged and an empty or
                    // missing one passes.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010198" && !string.IsNullOrEmpty(c.Value)) > 0)
                        listCode.Add("CZ01010198");
                }
                //3.2 内容下的值为“Microsoft Office Project 2003横道图”
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010198" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010199" && string.IsNullOrEmpty(c.Value)) > 0)
                        listCode.Add("CZ01010199");
                }
                else
                {
                    // This branch also runs when CZ01010198 is missing, so CZ01010199 must then be
                    // empty.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010199" && !string.IsNullOrEmpty(c.Value)) > 0)
                        listCode.Add("CZ01010199");
                }

                //投标文件技术部分 V1.4.5 版本添加
                if (isV145)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020210" && c.Value == "是") > 0)
                    {
                        // The two checks are independent, so both codes can be added for one file.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020213" && string.IsNullOrEmpty(c.Value)) > 0)
                            listCode.Add("CZ01020213");
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020214" && string.IsNullOrEmpty(c.Value)) > 0)
                            listCode.Add("CZ01020214");
                    }
                }

                // valB, read from CZ01020178, picks the code set. CP27 and CP28 set all five
                // codes, and CP25 sets only dbfsCode and isNeedDb. Any other value leaves the
                // codes empty, so the table checks below are skipped.
                bool isNeedDb = false;
                decimal val1 = 0;
                decimal val2 = 0;
                string valB = "";
                string jsbcbpsCode = "";
                string swbcbpsCode = "";
                string jsbxxpsCode = "";
                string ycdjsbcsCode = "";
                string dbfsCode = "";
                targetListItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020178");
                if (targetListItem != null)
                    valB = targetListItem.Value;

                if (valB == "CP27")
                {
                    jsbcbpsCode = "CP270012";
                    swbcbpsCode = "CP270013";
                    jsbxxpsCode = "CP270015";
                    ycdjsbcsCode = "CP270026";
                    dbfsCode = "CP270016";
                    targetListItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP270024");
                    if (targetListItem != null && !string.IsNullOrEmpty(targetListItem.Value))
                        val1 = decimal.Parse(targetListItem.Value);
                    targetListItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP270025");
                    if (targetListItem != null && !string.IsNullOrEmpty(targetListItem.Value))
                        val2 = decimal.Parse(targetListItem.Value);
                    // CP270025 must equal half of CP270024, rounded to one decimal with halves
                    // away from zero. For example, 7.5 gives 3.75 and then 3.8, so only 3.8
                    // passes. Missing or empty values count as 0, so two missing items pass.
                    // Non-numeric text makes decimal.Parse throw out of this method.
                    val1 = decimal.Round(val1 * 0.5m, 1, MidpointRounding.AwayFromZero);
                    if (val2 != val1)
                        listCode.Add("CP270025");
                }
                if (valB == "CP28")
                {
                    jsbcbpsCode = "CP280018";
                    swbcbpsCode = "CP280019";
                    jsbxxpsCode = "CP280020";
                    ycdjsbcsCode = "CP280037";
                    dbfsCode = "CP280024";
                    targetListItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP280012");
                    if (targetListItem != null && !string.IsNullOrEmpty(targetListItem.Value))
                        val1 = decimal.Parse(targetListItem.Value);
                    targetListItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP280036");
                    if (targetListItem != null && !string.IsNullOrEmpty(targetListItem.Value))
                        val2 = decimal.Parse(targetListItem.Value);
                    // This applies the same half rule as CP27: CP280012 = 5 requires CP280036 =
                    // 2.5.
                    val1 = decimal.Round(val1 * 0.5m, 1, MidpointRounding.AwayFromZero);
                    if (val2 != val1)
                        listCode.Add("CP280036");
                }

                if (valB == "CP25")
                {
                    isNeedDb = true;
                    dbfsCode = "CP250005";
                }

                // From V1.4.2, when CZ01010192 is "是", the dbfsCode item must hold exactly
                // "采用复核澄清方式确定中标人". A missing item is not flagged.
                if (isV142 && sfyqtb == "是" && !string.IsNullOrEmpty(dbfsCode))
                {
                    //投标担保方式的值应该等于“澄清”,如果为其他值，报错：“数据项代码=CP250005，数据填报不正确”
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == dbfsCode && c.Value != "采用复核澄清方式确定中标人") > 0)
                    {
                        //数据项代码=CP250005，数据填报不正确
                        listCode.Add(dbfsCode);  
                    }
                }



                // Each helper call below receives every 数据表子目 whose 数据表代码 matches, and returns
                // error text or an empty string. Non-empty text is appended under a heading that
                // names the table.
                SGPbbfHelper sGPbbfHelper = new SGPbbfHelper(packInfo, valB);

                //技术部分否决投标参考表
                if (!string.IsNullOrEmpty(jsbcbpsCode))
                {
                    curDataList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == jsbcbpsCode).ToList();
                    string res = sGPbbfHelper.CheckJsbCbps(curDataList, jsbcbpsCode);
                    if (!string.IsNullOrEmpty(res))
                    {
                        errMsg.AppendLine("数据表【技术标否决投标评审表（" + jsbcbpsCode + "）】下的数据校验不通过：");
                        errMsg.AppendLine(res);
                    }
                }
                //商务部分否决投标评审表
                if (!string.IsNullOrEmpty(swbcbpsCode))
                {
                    curDataList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == swbcbpsCode).ToList();
                    string res = sGPbbfHelper.CheckSwbCbps(curDataList, swbcbpsCode);
                    if (!string.IsNullOrEmpty(res))
                    {
                        errMsg.AppendLine("数据表【商务标否决投标评审表（" + swbcbpsCode + "）】下的数据校验不通过：");
                        errMsg.AppendLine(res);
                    }
                }
                //技术部分打分类参考表（综合评估法-采用打分法）
                if (!string.IsNullOrEmpty(jsbxxpsCode))
                {
                    curDataList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == jsbxxpsCode).ToList();
                    string res = sGPbbfHelper.CheckJsbXxps(curDataList, jsbxxpsCode);
                    if (!string.IsNullOrEmpty(res))
                    {
                        errMsg.AppendLine("数据表【技术标评审表-打分制（" + jsbxxpsCode + "）】下的数据校验不通过：");
                        errMsg.AppendLine(res);
                    }
                }
                //潜在异常低价识别参数表
                if (!string.IsNullOrEmpty(ycdjsbcsCode))
                {
                    bool sfyxjx = false;
                    // Only the exact value "是" gives true; an empty or missing CZ01010192 gives
                    // false. The item code is passed along with it.
                    sfyxjx = sfyqtb == "是" ? true : false;
                    curDataList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == ycdjsbcsCode).ToList();
                    string res = sGPbbfHelper.CheckYcdjsbcs(curDataList, ycdjsbcsCode, sfyxjx, "CZ01010192");
                    if (!string.IsNullOrEmpty(res))
                    {
                        errMsg.AppendLine("数据表【潜在异常低价识别参数表（" + ycdjsbcsCode + "）】下的数据校验不通过：");
                        errMsg.AppendLine(res);
                    }
                }

                #region V1.4.4 技术标澄清重点事项，修改为必填

                // This is reached only when valB is CP25. From V1.4.4, the CZ01020206 tables
                // together must contain at least one 数据行子目. The same error is reported when no
                // such table exists at all.
                if (isNeedDb)
                {
                    bool isV144 = !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_44_2019") >= 0 ? true : false;
                    if (isV144)
                    {
                        bool isNeedData = false;
                        curDataList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CZ01020206").ToList();
                        foreach(XElement item in curDataList)
                        {
                            if(item.Elements("数据行子目").Count()>0)
                                isNeedData=true;
                        }
                        if (!isNeedData)
                        {
                            errMsg.AppendLine("数据表【技术标澄清重点事项（CZ01020206）】内容不可为空。");
                        }
                    }
                }

                #endregion
            }
            else if (packInfo.PackageType == WjType.CTB)
            {

      

                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010011" && c.Value == "是") > 0)
                {
                    // CT01010060 is flagged only when it is present and empty.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010060" && string.IsNullOrEmpty(c.Value)) > 0)
                        listCode.Add("CT01010060");
                }



                //投标函附录的约定内容 “履约担保金额的比率数值”
                if (isV142)
                {
                    // The pattern accepts an optional minus sign, digits and at most two decimals.
                    // For example, "5" and "-5.25" pass, while "5.255", "5%" and "" fail.
                    string regStrNumber = "^-?[0-9]+([.][0-9]{1,2})?$";//数字正则
                    curDataList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01010017").ToList();
                    foreach (XElement curSon in curDataList)
                    {
                        foreach (XElement item in curSon.Elements("数据行子目"))
                        {
                            // Only rows whose column CT0101001701 equals "13" are checked.
                            if (item.Elements("数据列子目").Any(p => p.Attribute("数据列代码").Value == "CT0101001701" && p.Value == "13"))
                            {

                                targetListItem = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0101001704");
                                if (targetListItem != null)
                                {
                                    if (!CheckHelper.IsMatch(targetListItem.Value, regStrNumber))
                                    {
                                        errMsg.AppendLine("数据表【投标函附录（CT01010017）】下数据列【约定内容（CT0101001704）】检验失败：序号13约定内容，数据类型为数值型decimal，必填，长度为(.2)，且该项应为百分数。");
                                        // break leaves only the row loop of the current table, so
                                        // each matching table adds at most one message.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                targetListItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010144");
                if (targetListItem != null)
                {
                    if (targetListItem.Value == "是")
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010145" && string.IsNullOrEmpty(c.Value)) > 0)
                            listCode.Add("CY01010145");
                    }
                    else
                    {
                        // When CY01010144 is anything other than "是", CY01010145 must be empty.
                        // When CY01010144 is absent, neither rule runs.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010145" && !string.IsNullOrEmpty(c.Value)) > 0)
                            listCode.Add("CY01010145");
                    }
                }
            }

            ValidateConfig configNew = validateConfig;
            foreach (string item in listCode)
            {
                // Codes starting with "CP" are looked up in validateConfig_Pbbf and all others in
                // validateConfig. configNew is reset for every code, so one CP code does not
                // affect the next.
                if (!string.IsNullOrEmpty(item) && item.StartsWith("CP"))
                    configNew = validateConfig_Pbbf;
                else
                    configNew = validateConfig;
                // For the same code, both the lookup message and the formatted rule text can be
                // appended.
                columnData = CheckHelper.GetColumnValidateData(item, configNew, out msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine(msg);
                }
                if (columnData != null)
                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, configNew.EnumDataList, "2", true, null));

            }
            string res2 = errMsg.ToString();

            return res2;
        }

        /// 检查是否实施资源投入管理，实施第三方质量安全管理进行报表编制 (在保证工程进度章节添加表格 HZ010101、HZ010102)
        public bool CheckZydwgc(List<XElement> dataList, List<string> codeList)
        {
            // Returns true as soon as any code in codeList has a matching table with at least one
            // 数据行子目. An empty codeList, or tables without rows, gives false.
            bool hasSzCode = false;
            List<XElement> curDataList = null;
            foreach (string code in codeList)
            {
                curDataList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == code).ToList();
                foreach (XElement curSon in curDataList)
                {
                    if (curSon.Elements("数据行子目").Count() > 0 && curSon.Elements("数据行子目").Count() > 0)
                    {
                        hasSzCode = true;
                        break;
                    }
                }
                // This second break stops the outer code loop once the inner loop has found rows.
                if (hasSzCode)
                {
                    break;
                }
            }
            return hasSzCode;
        }


        /// <summary>
        /// Returns false only when both columns hold numbers and the xxCode value is greater than
        /// the sxCode value, or equal to it when sfdy is false. Missing or empty columns pass. For
        /// example, 10 and 10 pass with sfdy true and fail with sfdy false.
        /// </summary>
        public static bool CheckFzSxx(string sxCode, string xxCode, XElement rowElment, bool sfdy = true)
        {
            decimal? val1 = null;
            decimal? val2 = null;

            //主
            XElement curRow = rowElment.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == sxCode);
            // Non-numeric text in either column makes decimal.Parse throw to the caller.
            if (curRow != null && !string.IsNullOrEmpty(curRow.Value))
                val1 = decimal.Parse(curRow.Value);
            curRow = rowElment.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == xxCode);
            if (curRow != null && !string.IsNullOrEmpty(curRow.Value))
                val2 = decimal.Parse(curRow.Value);
            if (val1.HasValue && val2.HasValue &&
                    ((sfdy && val2 > val1) || (!sfdy && val2 >= val1)))
            {
                return false;
            }

            return true;
        }

        //循环列行检查是否适用
        public void CheckXzx(string xzx, string code, List<string> sxtjList, List<XElement> dataList,
               ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)
        {
            // The fill check runs only when xzx is one of the values in sxtjList. Otherwise errMsg
            // and err are left untouched.
            if (sxtjList.Contains(xzx))
            {
                CheckSjxBwk(code, dataList, validateConfig, ref errMsg, ref err);
            }
        }

        //非适用填不全
        public void CheckSjxBwk(string code, List<XElement> dataList,
            ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)
        {
            // This fires when no item with the code has a value, whether it is absent or every
            // match is empty. err is then set to false even if the lookup produced no text, and
            // the caller sees that through ref.
            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code && !string.IsNullOrEmpty(c.Value)) == 0)
            {
                string msg = "";
                Data columnData = CheckHelper.GetColumnValidateData(code, validateConfig, out msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine(msg); err = false;
                }
                if (columnData != null)
                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true, null));
                err = false;
            }
        }

    }
}
