/*
 * Validates cross-field business rules over a flat list of parsed XML elements, where single
 * values are "数据项子目" elements keyed by the 数据项代码 attribute and tables are "数据表子目" elements holding
 * "数据行子目" rows of "数据列子目" columns. The method picks one rule set by package type (CZB, CTB, CZY or
 * CYS) and then runs version-specific extra checks chosen by the data version string. Every failed
 * rule appends text to the shared errMsg builder and sets err to false. Nothing resets err, so a
 * single failure anywhere makes the method return "B002" instead of "000". The scratch locals one,
 * data and msg are reused by every check, so each value must be read right after the call that set
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Dict;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// 其他步骤
    /// </summary>
    public partial class CheckOtherBussinessSgForTY : ICheckOther
    {
        /// <summary>
        /// Entry point for the rule checks. err starts as true and can only move to false. errMsg
        /// is always a fresh builder, so callers never see text from an earlier run. isNotZbr is
        /// set to true only in the CZB branch, and only when CZ05020087 holds the delegation
        /// phrase. validateConfig supplies column definitions for the package's own codes, while
        /// validateConfig_Pbbf is used only for the CP18xxxx evaluation-method codes.
        /// </summary>
        public string CheckOther(
            List<XElement> dataList,
            ValidateConfig validateConfig,
            ValidateConfig validateConfig_Pbbf,
            PackageInfo packInfo,
            out bool err,
            out StringBuilder errMsg,
            out bool isNotZbr
            )
        {
            isNotZbr = false; ;
            // The result is pessimistic: each rule below can only clear this flag. The return code
            // at the end is derived from it alone, not from whether errMsg has any text.
            err = true;
            errMsg = new StringBuilder();
            // Shared scratch state. data holds the column definition found by the latest
            // GetColumnValidateData or GetTableColumnValidateData call, and msg holds that
            // lookup's message. Both are overwritten by the next lookup, so every block reads them
            // immediately after its own call.
            ValidateData.Data data = null;
            List<XElement> dataItem = null;
            XElement one = null;
            string msg = "";
            // items holds the comma-split options of the current CZ05010038 value. It is reset to
            // null before that loop and reassigned for each element.
            List<string> items = null;
            //建筑施工专业 包括 建筑工程  公路工程 市政公用工程
            string zyzz_zj = @"^(建筑工程|公路工程|铁路工程|民航机场工程|港口与航道工程|水利水电工程|市政公用工程|通信与广电工程|矿业工程|机电工程)$";
            //当项目负责人专业为办法四枚举项【建筑工程、市政公用工程】的情况下 施工总承包专业类别为 【建筑工程、公路工程、市政公用工程】 三种情况
            bool isZjzz = false;
            // Starts empty and is rebuilt as an anchored alternation of category names from
            // SGZZHelper before the qualification tables are checked, in both the CZB and the CZY
            // branch.
            string zzlb_zj = "";//施工总承包 类别
            //施工总承包 等级
            string strZzlb = @"^(特级|一级|二级|三级|不分级)$";
            //是否采用电子化开标
            bool isDzhkb = false;
            // Reused for two separate checks in the CZB branch: first for the related-company
            // pairing, then for the shareholding limit. Each check sets its own starting value
            // before use.
            bool isPass = false;
            //总包 非住建部暂估价
            string strFzjb = "非住建部";
            // True for versions at or after C_Ver5_9_2021. An empty version string gives false, so
            // version-gated checks that use is59 behave as for older files.
            bool is59 = (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_9_2021") >= 0);
            // is58 narrows the allowed CZ05010038 options, skips the option "1" lead-unit check,
            // and changes the technical and commercial score bounds in the composite-evaluation
            // branch.
            bool is58 = false; if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_8_2021") >= 0) is58 = true;
            // Example: dataVersion "C_Ver5_3_2021" compares below C_Ver5_4_2021, so strFzjb
            // becomes "其他非本部门资质". An empty version skips the comparison and keeps "非住建部".
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_4_2021") < 0)
            {
                strFzjb = "其他非本部门资质";
            }

            // Tender-document branch. This is the largest rule set. It covers clarifications,
            // objections, disclosure phrases, electronic opening, related companies, consortium
            // filing, batch tendering, qualification tables and evaluation scoring.
            if (packInfo.PackageType == WjType.CZB)
            {
                #region 资格预审
                // isZjzz becomes true only when CZ05000002 exists and its value is exactly 8
                // characters long. A missing element, an empty value or any other length leaves it
                // false. It then decides which publisher values and which categories the
                // qualification table accepts.
                one = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05000002");
                if (one != null && !string.IsNullOrEmpty(one.Value) && one.Value.Length == 8) isZjzz = true;
                #endregion

                #region 测试实例质疑
                bool checkTest = true;
                //招标下的 CZ05000011 授权委托人姓名 CZ05000012 证件类型 CZ05000013证件号码
                checkTest = CheckOtherBussiness.CheckSfzCdForSjx("CZ05000011", "CZ05000012", dataList, validateConfig, errMsg);
                if (!checkTest) err = false;

                //招标下的  CZ05000014 投标人名称 CZ05000015 证件类型  CZ05000016证件号码
                checkTest = CheckOtherBussiness.CheckSfzCdForSjx("CZ05000014", "CZ05000015", dataList, validateConfig, errMsg);
                if (!checkTest) err = false;
                #endregion

                #region 发出的补遗书
                // When CZ05000008 has any value, the three dependent items are each passed to
                // CheckSjxBwk. That method receives errMsg and err by ref, so its outcome feeds
                // the same accumulated result.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05000008" && !string.IsNullOrEmpty(c.Value)) > 0)
                {
                    CheckSjxBwk("CZ05000009", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("CZ05010049", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("CZ05010050", dataList, validateConfig, ref errMsg, ref err);
                }
                #endregion

                #region  质疑函异常处理
                // A "是" in CZ05020075 makes CZ05010023 subject to the same dependent-item check.
                // Any other value, or a missing element, skips it.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05020075" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("CZ05010023", dataList, validateConfig, ref errMsg, ref err);
                }

                // CZ05010034 depends on CZ05010033. When the flag is "是", the dependent-item check
                // runs. Otherwise a non-empty CZ05010034 is itself the error, reported with the
                // column's definition text.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010033" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("CZ05010034", dataList, validateConfig, ref errMsg, ref err);
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010034" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        // This is the recurring reporting pattern. Look up the column definition
                        // for the code, append any lookup message, append the text
                        // GetCheckDataInfo builds from the definition when one was found, and then
                        // clear err. err is cleared even when the lookup fails.
                        data = CheckHelper.GetColumnValidateData("CZ05010034", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg)) 
                            errMsg.AppendLine(msg);

                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }
                }
                #endregion

                #region 投标人须知质疑-质疑档
                bool isBwdbz = false;
                // isBwdbz here means "CZ05010038 must be filled", driven by CZ05010037 being "是".
                // The same variable is reused much later with a different meaning for the
                // batch-tender table.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010037" && c.Value == "是") > 0)
                {
                    isBwdbz = true;
                }

                items = null; ;
                
                // Allowed option codes for CZ05010038. From C_Ver5_8_2021 the code "1" is removed.
                // Example: under is58 the value "1,2" fails on "1", while "2,3,4" passes.
                List<string> cdData = new List<string> { "1","2", "3", "4" };
                if (is58)
                {
                    cdData = new List<string> { "2", "3", "4" };
                }
                // Every CZ05010038 element is collected and checked. Each one is validated on its
                // own against the same allowed set.
                dataItem = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010038").ToList();

                #region 检验数据列
                // The definition lookup happens once before the loop. A lookup message fails the
                // package even when every CZ05010038 value is valid or no element exists.
                data = CheckHelper.GetColumnValidateData("CZ05010038", validateConfig, out msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine(msg);
                    err = false;
                }
                #endregion

                foreach (var item in dataItem)
                {
                    // An empty value is an error only when CZ05010037 made the field mandatory.
                    // Either way, continue skips the option checks, because there is nothing to
                    // split.
                    if (string.IsNullOrEmpty(item.Value))
                    {
                        if (isBwdbz)
                        {
                            if (data != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                            err = false;
                        }
                        continue;
                    }
                    // The split does no trimming. Example: "2, 3" yields "2" and " 3", and " 3" is
                    // not in cdData, so it fails the range check.
                    items = item.Value.Split(',').ToList();

                    //值的范围不符合
                    foreach (var itt in items)
                    {
                        // The inner break stops after the first out-of-range option, so one bad
                        // element adds at most one range message.
                        if (!cdData.Contains(itt))
                        {
                            if (data != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                            err = false;
                            break;
                        }
                    }

                    //重复
                    if (items.GroupBy(c => c).Count(c => c.Count() > 1) > 0)
                    {
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                        err = false;
                        break;
                    }

                    #region 牵头单位 与投标单位
                    //牵头单位
                    if (!is58)
                    {
                        CheckXzx("1", "CZ05010039", items, dataList, validateConfig, ref errMsg, ref err);
                    }
                    //投标单位
                    CheckXzx("2", "CZ05010040", items, dataList, validateConfig, ref errMsg, ref err);
                    CheckXzx("3", "CZ05010041", items, dataList, validateConfig, ref errMsg, ref err);
                    // Option "4" requires rows in table CZ05010042. FirstOrDefault returns null if
                    // that table element is absent, and that counts as having no rows.
                    if (items.Contains("4"))
                    {
                        one = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CZ05010042"); ;
                        if (one == null || one.Elements("数据行子目").Count() == 0)
                        {
                            errMsg.AppendLine("数据表【履约评价不合格单位名单（CZ05010042）】 当{CZ05010037}的值中有“4”时，此数据表必填。");
                            err = false;
                        }
                    }
                    #endregion
                }

                #region 互联网信息公示的专属规则检验
                // A non-empty CZ05010045 must contain the fixed platform phrase. An empty value is
                // not an error here, and any extra surrounding text is allowed because only
                // Contains is tested.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010045" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains("上海市建设工程交易服务中心电子招标投标交易服务平台")) > 0)
                {
                    data = CheckHelper.GetColumnValidateData("CZ05010045", validateConfig, out msg);
                    if (!string.IsNullOrEmpty(msg)) 
                        errMsg.AppendLine(msg);
                    if (data != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                    err = false;
                }
                // Same containment rule for CZ05010046, with a different required phrase. An empty
                // value again passes this check.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010046" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains("通过上海市建设工程交易服务中心电子招标投标交易服务平台下载招标文件")) > 0)
                {
                    data = CheckHelper.GetColumnValidateData("CZ05010046", validateConfig, out msg);
                    if (!string.IsNullOrEmpty(msg))
                        errMsg.AppendLine(msg);

                    if (data != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                    err = false;
                }

                // An empty or badly formatted date skips this comparison.
                one = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010047"); ;
                // The start date is read from CZ05010047 and the end date from CZ05010048. Both
                // are parsed with DateTime.TryParse, so the current culture decides which text
                // formats are accepted.
                if (one != null && DateTime.TryParse(one.Value, out DateTime startTime))
                {
                    one = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010048"); ;
                    if (one != null && DateTime.TryParse(one.Value, out DateTime endTime))
                    {
                        //前不少于4日以公告的方式向社会公示
                        if (startTime.Date.AddDays(4) > endTime.Date)
                        {
                            data = CheckHelper.GetColumnValidateData("CZ05010048", validateConfig, out msg);
                            if (!string.IsNullOrEmpty(msg))
                                errMsg.AppendLine(msg);
                            if (data != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                            err = false;
                        }
                    }
                }
                #endregion

                #endregion
                #region 投标人须知质疑-投标档
                // The bid-submission item CZ05010051 follows the same pattern. When filled, it
                // must contain the fixed submission phrase.
                if (dataList.Count(c =>c.Name== "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010051" && !string.IsNullOrEmpty(c.Value)
                && !c.Value.Contains("将电子投标文件递交至上海市建设工程交易服务中心电子招标投标交易服务平台" )) > 0)
                {
                    data = CheckHelper.GetColumnValidateData("CZ05010051", validateConfig, out msg);
                    if (!string.IsNullOrEmpty(msg))
                        errMsg.AppendLine(msg);
                    if (data != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                    err = false;
                    
                }
                //是否采用电子化开标。当标识位为“是”时，以下标识位均为必填项
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010053" && c.Value == "是") > 0)
                {
                    // isDzhkb records that electronic opening was chosen. The related-company
                    // check below uses it to decide whether an empty CZ05020081 is tolerated.
                    isDzhkb = true;
                    // With electronic opening, a filled CZ05010054 must contain the fixed
                    // remote-opening phrase. An empty value is accepted here.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010054" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains("上海市建设工程交易服务中心电子招标投标交易服务平台远程开标（上海市建设工程交易服务中心官网：http://www.shcpe.cn）")) > 0)
                    {
                        data = CheckHelper.GetColumnValidateData("CZ05010054", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg)) 
                            errMsg.AppendLine(msg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                        err = false;
                        
                    }
                }
                else//不采用电子化开标
                {
                    // Without electronic opening, CZ05020081 goes through the dependent-item
                    // check, but only for versions below C_Ver5_9_2021.
                    if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_9_2021") < 0)
                    {
                        CheckSjxBwk("CZ05020081", dataList, validateConfig, ref errMsg, ref err);
                    }
                }
                #endregion
                //定标异常处理 
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05020079" && c.Value == "是") > 0)
                {
                    // CZ05010055 is checked whenever CZ05020079 is "是". CZ05020080 is checked only
                    // for versions below C_Ver5_9_2021.
                    CheckSjxBwk("CZ05010055", dataList, validateConfig, ref errMsg, ref err);
                    if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_9_2021") < 0)
                    {
                        CheckSjxBwk("CZ05020080", dataList, validateConfig, ref errMsg, ref err);
                    }
                }
                //标识位 
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05020072" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("CZ05020073", dataList, validateConfig, ref errMsg, ref err);
                }
                //标识位 
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05020076" && c.Value == "其他") > 0)
                {
                    CheckSjxBwk("CZ05020077", dataList, validateConfig, ref errMsg, ref err);
                }

                //合同关联双方公司
                isPass = true;
                //明确合同关联方是上级公司还是下级公司
                one = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05020081");
                // The related-company check needs CZ05020081 to exist. If it is absent, the whole
                // block is skipped and nothing is reported.
                if(one != null)
                {


                    // CZ05010031 and CZ05020081 must name opposite sides. "上级公司" must pair with
                    // "下级公司", and "下级公司" must pair with "上级公司". With electronic opening an empty
                    // CZ05020081 is accepted. Without it, an empty value counts as a mismatch. Any
                    // other CZ05010031 value leaves isPass true.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010031" && c.Value == "上级公司") > 0)
                    {
                        if (isDzhkb && !string.IsNullOrEmpty(one.Value) && one.Value != "下级公司")
                        {
                            isPass = false;
                        }
                        if (!isDzhkb && one.Value != "下级公司")
                        {
                            isPass = false;
                        }
                    }
                    else if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010031" && c.Value == "下级公司") > 0)
                    {
                        if (isDzhkb && !string.IsNullOrEmpty(one.Value) && one.Value != "上级公司")
                        {
                            isPass = false;
                        }
                        if (!isDzhkb && one.Value != "上级公司")
                        {
                            isPass = false;
                        }
                    }
                    // A mismatch is reported only for versions below C_Ver5_9_2021. From that
                    // version on, isPass is still computed but adds no message.
                    if (!isPass)
                    {
                        if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_9_2021") < 0)
                        {
                            data = CheckHelper.GetColumnValidateData("CZ05020081", validateConfig, out msg);
                            if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);
                            if (data != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                            err = false;
                        }
                    }
                }
                //总承包单位定标方式 02 03
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05020082" && (c.Value == "定标方式二" || c.Value == "定标方式三")) > 0)
                {
                    CheckSjxBwk("CZ05020083", dataList, validateConfig, ref errMsg, ref err);
                }
                //是否存在联合体备案的情况
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05020084" && c.Value == "是") > 0)
                {
                    // When consortium filing is "是", CZ05020085 is checked and the shareholding in
                    // CZ05020086 must parse as a decimal no greater than 10. Example: "10" passes;
                    // "10.5", empty or non-numeric text fails.
                    CheckSjxBwk("CZ05020085", dataList, validateConfig, ref errMsg, ref err);


                    //检验 中标单位持股比例是否不大于10
                    isPass = false;
                    one = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05020086");
                    if (one != null && !string.IsNullOrEmpty(one.Value))
                    {
                        decimal ccd = 0;
                        if (decimal.TryParse(one.Value, out ccd) && ccd <= 10)
                            isPass = true;
                    }

                    if (!isPass)
                    {
                        data = CheckHelper.GetColumnValidateData("CZ05020086", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", null));
                        err = false;
                    }


                }
                else
                {
                    // When consortium filing is not "是", both CZ05020085 and CZ05020086 must be
                    // empty. Each filled one is reported separately.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05020085" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        data = CheckHelper.GetColumnValidateData("CZ05020085", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", null));
                        err = false;
                    }

                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05020086" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        data = CheckHelper.GetColumnValidateData("CZ05020086", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", null));
                        err = false;
                    }
                }
                //是否采用批量招标
                isBwdbz = false;

                // isBwdbz is reset and now means "the batch-tender table CZ05010036 has at least
                // one row with at least one column". Both loops break as soon as such a row is
                // found.
                dataItem = dataList.Where(c =>c.Name== "数据表子目" && c.Attribute("数据表代码").Value == "CZ05010036").ToList();
                foreach (var iii in dataItem)
                {
                    foreach (var rr in iii.Elements("数据行子目"))
                    {
                        if (rr.Elements("数据列子目").Any())
                        {
                            isBwdbz = true;
                            break;
                        }
                    }
                    if (isBwdbz)
                    {
                        break;
                    }
                }
                 // The batch flag CZ05010035 decides whether the table is required. "是" requires
                 // data. Any other value, including a missing element, forbids data.
                 if (dataList.Any(c=>c.Name== "数据项子目" && c.Attribute("数据项代码").Value== "CZ05010035" && c.Value =="是"))
                {
                    if (!isBwdbz)
                    {
                        errMsg.AppendLine( "当【是否采用批量招标（CZ05010035）】值为“是”时，数据表【批量招标项目标段清单（CZ05010036）】必填");
                        err = false;
                    }
                    else
                    {
                        // Maps the key formed by 报建编号 plus 标段号, joined with no separator, to that
                        // row's section name. Example: "B100" and "01" give the key "B10001". A
                        // repeated key is reported, and the first row's name is kept.
                        Dictionary<string, string> dicData = new Dictionary<string, string>();//标段号名称
                        int count1 = 0;

                        foreach (var iii in dataItem)
                        {
                            foreach (var rr in iii.Elements("数据行子目"))
                            {
                                // Counts rows whose CZ0501003604 is "是". After the loop the count
                                // must be exactly 1. Two or more, and zero, each produce their own
                                // message.
                                if (rr.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CZ0501003604" && p.Value == "是") > 0)
                                {
                                    count1 = count1 + 1;
                                }
                                one = rr.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0501003601");
                                if (one != null)
                                {
                                    // Each row that has CZ0501003601 must also have CZ0501003602
                                    // and CZ0501003603, because First throws
                                    // InvalidOperationException when no matching column exists.
                                    var ccK = one.Value + rr.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CZ0501003602").Value;
                                    if (dicData.Keys.Contains(ccK))
                                    {
                                        errMsg.AppendLine("数据表【批量招标项目标段清单（CZ05010035）】下的数据列【报建编号（CZ0501003601）】、【标段号（CZ0501003602）】存在重复的值：" + ccK);
                                        err = false;
                                    }
                                    else
                                    {
                                        dicData.Add(ccK, rr.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CZ0501003603").Value);
                                    }

                                }
                            }
                        }
                        if (count1 > 1)
                        {
                            errMsg.AppendLine("数据表【批量招标项目标段清单（CZ05010035）】下只能有一条【是否主标段（CZ0501003604）】值为“是”的数据");
                            err = false;
                        }
                        else if (count1 == 0)
                        {
                            errMsg.AppendLine("数据表【批量招标项目标段清单（CZ05010035）】下需有一条【是否主标段（CZ0501003604）】值为“是”的数据");
                            err = false;
                        }

                        // Counts distinct keys, not rows. Rows without CZ0501003601 add nothing.
                        // Example: three rows where two share a key give 2, which passes the
                        // minimum of two.
                        if (dicData.Count < 2)
                        {
                            errMsg.AppendLine("数据表【批量招标项目标段清单（CZ05010035）】下需有2条或以上的数据");
                            err = false;
                        }

                        //报建编号名称=  报建编号  标段号
                        var cc = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05000001").Value + dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05000002").Value;
                        if (!dicData.Keys.Contains(cc))
                        {
                            errMsg.AppendLine("数据项【报建编号（CZ05000001）】、【标段号（CZ05000002）】的值（" + cc + "）不在数据表【批量招标项目标段清单（CZ05010035）】下的数据列【报建编号（CZ0501003601）】、【标段号（CZ0501003602）】中");
                            err = false;
                        }
                        else
                        {
                            //标段名称
                            var cc1 = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05000005").Value;
                            if (cc1 != dicData[cc])
                            {
                                errMsg.AppendLine("数据项【标段名称（CZ05000005）】的值（" + cc1 + "）与数据表【批量招标项目标段清单（CZ05010035）】下对应行的数据列【标段名称（CZ0501003603）】的值（" + dicData[cc] + "）不一致");
                                err = false;
                            }
                        }


                    }

                }
                else
                {
                    // When batch tendering is not "是", any populated row in CZ05010036 is an
                    // error.
                    if (isBwdbz)
                    {
                        errMsg.AppendLine("当【是否采用批量招标（CZ05010035）】值为“否”时，数据表【批量招标项目标段清单（CZ05010035）】不能有数据");
                        err = false;
                    }
                }

                //分包记录表
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05020070" && c.Value == "是") > 0)
                {
                    // FirstOrDefault returns null if the CZ05020071 table element is absent, and
                    // that counts as having no rows.
                    one = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CZ05020071");
                    
                    if (one == null || one.Elements("数据行子目").Count() == 0)
                    {
                        errMsg.AppendLine("数据表【中标人自行施工范围内不得分包的非主体非关键工作（CZ05020071）】 当{CZ05020070}的值为“是”时，该表必填。");
                        err = false;
                    }

                }
                // SGZZHelper is built for this data version. It supplies the qualification tree
                // used to build the category list and the FindZZ combination lookup used for every
                // row below.
                var sgzz = new SGZZHelper(packInfo.verInfo.dataVersion);
                
                //发包建造师专业验证
                dataItem = dataList.Where(c => c.Name== "数据表子目" && c.Attribute("数据表代码").Value == "CZ05010027").ToList(); ;
                var dslx = "";
                var cErLx = "";
                var gzLx = "";
                // Takes the first ZZType 1 node. Its ZZType 2 children give zG, the full category
                // list, and the children with ZZGroup "zycb" give zgDw. First throws if the helper
                // has no ZZType 1 node.
                var mm = sgzz.SgZZList.First(c => c.ZZType == 1);
                //施工总承包专业类别 施工总承包资质类别
                 var zG = mm.ChildItems.Where(c => c.ZZType == 2).Select(c => c.ZZName).ToList(); ;
                var zgDw = mm.ChildItems.Where(c => c.ZZType==2&& c.ZZGroup=="zycb").Select(c => c.ZZName).ToList(); ;
                
                // Builds an anchored alternation from the category names. Example: names "A" and
                // "B" give "^(A|B)$", so only an exact whole-value match passes.
                zzlb_zj = "^(" + string.Join("|", zG) + ")$";
                foreach (var itt in dataItem)//发包的第一级的下级
                {
                    // Tables with no rows are skipped. The braces that follow only form a block
                    // for the row loop.
                    if (itt.Elements("数据行子目").Count() <= 0) continue;
                    {
                        foreach (var gg in itt.Elements("数据行子目"))
                        {
                            // The three values are reset for each row, so a row missing a column
                            // is validated with an empty string rather than the previous row's
                            // value.
                            dslx = "";
                            cErLx = "";
                            gzLx = "";
                            #region 投标企业资质要求-资质要求
                            one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0501002702");
                            if (one != null)
                            {
                                dslx = one.Value;
                                // Publisher rules for each row. When isZjzz is false, the value
                                // must be exactly the ministry name, and the placeholder triggers
                                // both messages. When isZjzz is true, either the placeholder or
                                // the ministry name is accepted.
                                if (!isZjzz && dslx == strFzjb)
                                {
                                    errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CZ05010027）】下的数据列【企业资质和人员资格标准发布机构名称（CZ0501002702）】验证不通过：总包项目本值不能为“" + strFzjb + "”");
                                    err = false;
                                }
                                if ((!isZjzz || (isZjzz && dslx != strFzjb)) && dslx != "中华人民共和国住房和城乡建设部")
                                {
                                    errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CZ05010027）】下的数据列【企业资质和人员资格标准发布机构名称（CZ0501002702）】验证不通过：数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（中华人民共和国住房和城乡建设部） 枚举值参见：F.3.4 企业资质和人员资格标准发布机构名称定义。若为暂估价项目，且企业资质和人员资格标准发布机构不是住建部，则该项的值填为“" + strFzjb + "”。");
                                    err = false;
                                }

                            }

                            one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0501002703");
                            if (one != null)
                            {
                                cErLx = one.Value;
                                // Rows whose publisher is the placeholder skip the category, level
                                // and combination checks entirely.
                                if (dslx != strFzjb)
                                {
                                    //施工总承包专业 类别
                                    if (!CheckHelper.IsMatch(cErLx, zzlb_zj) || (isZjzz && !zgDw.Contains(cErLx)))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CZ05010027）】下数据列【类别（CZ0501002703）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（"+ string.Join("、", zG) + "） 枚举值参见：F.3.5 施工企业资质类别定义；若为暂估价工程项目，且{CZ0501002702}的值为“中华人民共和国住房和城乡建设部”，则该数据项的值仅能为专业承包资质。");
                                        err = false;
                                    }
                                }
                            }

                            one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0501002704");
                            if (one != null)
                            {
                                gzLx = one.Value;
                                if (dslx != strFzjb)
                                {
                                    //施工总承包专业 资质等级
                                    if (!CheckHelper.IsMatch(gzLx, strZzlb))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CZ05010027）】下数据列【等级（CZ0501002704）】检验失败，数据格式：需必填 数据类型（string） 数据长度（10） 枚举：（特级、一级、二级、三级、不分级） 枚举值参见：F.3.6 施工企业资质等级定义。");
                                        err = false;
                                    }
                                }
                            }

                            if (dslx != strFzjb)
                            {//检验建设工程施工企业资质是否存在

                                // The publisher, category and level must form a combination that
                                // FindZZ finds in the version's tree. This runs even if an earlier
                                // check on the same row already failed, so one row can add several
                                // messages.
                                if (!sgzz.FindZZ(dslx, cErLx, gzLx, true))
                                {
                                    errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CZ05010027）】下的数据列【企业资质和人员资格标准发布机构名称（CZ0501002702）】、【类别（CZ0501002703）】、【等级（CZ0501002704）】对应关系不符合企业资质标准");
                                    err = false;
                                }
                            }
                            #endregion
                        }
                    }
                }
                //项目负责人资格
                dataItem = dataList.Where(c =>c.Name== "数据表子目" && c.Attribute("数据表代码").Value == "CZ05010029").ToList(); ;
                // The project-lead table uses the same row reset and skips empty tables. It calls
                // FindZZ with false as the last argument instead of true.
                foreach (var itt in dataItem)//发包的第一级的下级
                {
                    if (itt.Elements("数据行子目").Count() <= 0) continue;
                    {
                        foreach (var gg in itt.Elements("数据行子目"))
                        {
                            dslx = "";
                            cErLx = "";
                            gzLx = "";
                            #region 项目负责人资格-资格条件
                            one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0501002902");
                            if (one != null) dslx = one.Value;

                            one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0501002903");
                            if (one != null)
                                cErLx = one.Value;

                            one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0501002904");
                            if (one != null)
                                gzLx = one.Value;
                            if (cErLx != "其他证书")//其他证书专业可以自填
                            {
                                // Apart from "其他证书", the specialty must exactly match one of the
                                // ten entries in zyzz_zj. The publisher, category and specialty
                                // must also be found by FindZZ.
                                if (!CheckHelper.IsMatch(gzLx, zyzz_zj))
                                {
                                    errMsg.AppendLine("数据表【项目负责人资格-资格条件（CZ05010029）】下数据列【专业（CZ0501002904）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（建筑工程、公路工程、铁路工程、民航机场工程、港口与航道工程、水利水电工程、市政公用工程、通信与广电工程、矿业工程、机电工程） 枚举值参见：F.3.8 注册建造师注册专业定义。当{CZ0501002903}的值为“中华人民共和国一级建造师执业资格证书”时，该项枚举值参见“一级注册建造师专业定义”；当{CZ0501002903}的值为“中华人民共和国二级建造师执业资格证书”时，该项枚举值参见“二级注册建造师专业定义”；当{CZ0501002903}为其他值时，该项的值可以自行填写，无枚举项。");
                                    err = false;
                                }
                                if (!sgzz.FindZZ(dslx, cErLx, gzLx, false))
                                {
                                    //检验项目负责人资格是否存在
                                    errMsg.AppendLine("数据表【项目负责人资格-资格条件（CZ05010029）】下的数据列【资格标准发布机构名称（CZ0501002902）】、【类别（CZ0501002903）】、【专业（CZ0501002904）】对应关系不符合项目负责人资格标准");
                                    err = false;
                                }
                            }
                            #endregion
                        }
                    }
                }
                // Holds the technical score read from CP180002. It is used only in the
                // composite-evaluation scoring check.
                decimal total = 0;

                //定标详细审查标准--综合评估法才开启校验
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05030105" && c.Value.Contains("综合评估法")) > 0)
                {
                    // In this branch the evaluation items are checked against validateConfig_Pbbf,
                    // the evaluation-method configuration, not the package's own configuration.
                    CheckSjxBwk("CP180002", dataList, validateConfig_Pbbf, ref errMsg, ref err);
                    CheckSjxBwk("CP180003", dataList, validateConfig_Pbbf, ref errMsg, ref err);

                    //是否施工总承包项目
                    bool isZj = true;
                    decimal totalScore = 0;
                    one = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180017");
                    if (one != null)
                    {
                        if (one.Value == "否") isZj = false;
                    }

                    // Required total of technical plus commercial score. From C_Ver5_8_2021 it is
                    // always 100. Before that it is 95 for general contracting and 100 otherwise.
                    if (is58)
                    {
                        totalScore = 100;
                    }
                    else
                    {
                        totalScore = isZj ? 95 : 100;
                    }

                    //技术标评分不能为空
                    one = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180002");
                    if (!string.IsNullOrEmpty(one.Value))
                    {
                        // decimal.Parse uses the current culture and throws FormatException on
                        // non-numeric text. CP180002 and CP180003 must therefore be numeric when
                        // filled.
                        total = decimal.Parse(one.Value);
                        one = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180003");
                        if (!string.IsNullOrEmpty(one.Value))
                        {
                            //如果两者相加不满足总分
                            bool r = true;
                            var c2 = decimal.Parse(one.Value);
                            
                            // Worked example: before C_Ver5_8_2021 with isZj true, 35 + 60 = 95
                            // and 60 lies in 55–65, so it passes; 29 + 66 = 95 fails the range.
                            // From C_Ver5_8_2021, 30 + 70 = 100 with 70 in 20–70 passes.
                            if ((c2 + total) != totalScore)
                            {
                                r = false;
                            }
                            if (is58)
                            {
                                if (!(c2 >= 20 && c2 <= 70))
                                {
                                    r = false;
                                }
                            }
                            else
                            {
                                if (isZj)
                                {
                                    if (!(c2 >= 55 && c2 <= 65))
                                    {
                                        r = false;
                                    }
                                }
                                else
                                {
                                    if (!(c2 >= 60 && c2 <= 70))
                                    {
                                        r = false;
                                    }
                                }
                            }

                            // The sum and the range failures share one message, reported against
                            // CP180003 rather than CP180002.
                            if (!r)
                            {
                                data = CheckHelper.GetColumnValidateData("CP180003", validateConfig_Pbbf, out msg);
                                if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);

                                if (data != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig_Pbbf.EnumDataList, "2", true));
                                err = false;
                            }
                        }
                    }

                    //什么情况下取信用档
                    one = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180009");
                    if (one != null)
                    {
                        if (!string.IsNullOrEmpty(one.Value))
                        {
                            //信用档不为是的值
                            if (one.Value != "信用标评审办法二")
                            {
                                data = CheckHelper.GetColumnValidateData("CP180009", validateConfig_Pbbf, out msg);
                                if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);
                                if (data != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig_Pbbf.EnumDataList, "2", true));
                                err = false;
                            }
                        }
                    }

                    CheckSjxBwk("CP180011", dataList, validateConfig_Pbbf, ref errMsg, ref err);

                    // CP180014 is required for general contracting and must be empty otherwise.
                    // This follows the isZj value worked out above.
                    if (isZj)
                    {
                        CheckSjxBwk("CP180014", dataList, validateConfig_Pbbf, ref errMsg, ref err);
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180014" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            data = CheckHelper.GetColumnValidateData("CP180014", validateConfig_Pbbf, out msg);
                            if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);

                            if (data != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig_Pbbf.EnumDataList, "2", true));
                            err = false;
                        }
                    }

                    CheckSjxBwk("CP180017", dataList, validateConfig_Pbbf, ref errMsg, ref err);
                }
                else
                {
                    //技术标 不等于综合评估法
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180002" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        data = CheckHelper.GetColumnValidateData("CP180002", validateConfig_Pbbf, out msg);
                        if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig_Pbbf.EnumDataList, "2", true));
                        err = false;
                    }
                    //技术标 不等于综合评估法
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180003" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        data = CheckHelper.GetColumnValidateData("CP180003", validateConfig_Pbbf, out msg);
                        if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig_Pbbf.EnumDataList, "2", true));
                        err = false;
                    }
                    //什么情况下取信用档
                    one = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180009");
                    if (one != null)
                    {
                        if (!string.IsNullOrEmpty(one.Value))
                        {
                            //信用档不为是的值
                            if (one.Value != "信用标评审办法一")
                            {
                                data = CheckHelper.GetColumnValidateData("CP180009", validateConfig_Pbbf, out msg);
                                if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);
                                if (data != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig_Pbbf.EnumDataList, "2", true));
                                err = false;
                            }
                        }
                    }
                    //数据项评审方式
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180011" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        data = CheckHelper.GetColumnValidateData("CP180011", validateConfig_Pbbf, out msg);
                        if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig_Pbbf.EnumDataList, "2", true));
                        err = false;
                    }
                    //CP180014

                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180014" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        data = CheckHelper.GetColumnValidateData("CP180014", validateConfig_Pbbf, out msg);
                        if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig_Pbbf.EnumDataList, "2", true));
                        err = false;
                    }


                    // Before C_Ver5_9_2021, "打分制" is rejected as the technical review mode outside
                    // composite evaluation. From that version on, this branch accepts it.
                    if (!is59 && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180015" && c.Value == "打分制") > 0)
                    {
                        errMsg.AppendLine("当【拟采用评标办法（CZ05030105）】的值为“经评审的合理低价法”时，【技术标评审方式（CP180015）】只能为“票决制”");
                        err = false;
                    }
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180017" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        data = CheckHelper.GetColumnValidateData("CP180017", validateConfig_Pbbf, out msg);
                        if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig_Pbbf.EnumDataList, "2", true));
                        err = false;
                    }
                }
                // Exactly one of the two detail tables may have rows. Voting (票决制) needs CP180010
                // and an empty CP180016. Any other value, including empty, needs the reverse.
                // A missing table element counts as one with no rows.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180015" && c.Value == "票决制") > 0)
                {
                    //CP180010 必填 ，CP180016 不填
                    one = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP180010");
                    
                    // Under voting, CP180010 needs rows and CP180016 must have none. The two
                    // tables are checked separately, so both messages can appear together.
                    if (one == null || one.Elements("数据行子目").Count() == 0)
                    {
                        errMsg.AppendLine("数据表【技术标详细评审表（票决制）（CP180010）】 当{CP180015}的值为“票决制”时，该表必填，否则不填。");
                        err = false;
                    }

                    one = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP180016");
                    
                    if (one != null && one.Elements("数据行子目").Count() > 0)
                    {
                        errMsg.AppendLine("数据表【技术标详细评审表（打分制）（CP180016）】 当{CP180015}的值为“打分制”时，该表必填，否则不填。");
                        err = false;
                    }
                }
                else
                {
                    //CP180010 不填 ，CP180016 必填
                    one = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP180010");
                    
                    // For every value except "票决制", including an empty or missing CP180015, the
                    // requirement is reversed: CP180010 must be empty and CP180016 must have rows.
                    if (one != null && one.Elements("数据行子目").Count() > 0)
                    {
                        errMsg.AppendLine("数据表【技术标详细评审表（票决制）（CP180010）】 当{CP180015}的值为“票决制”时，该表必填，否则不填。");
                        err = false;
                    }

                    one = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP180016");
                    
                    if (one == null || one.Elements("数据行子目").Count() == 0)
                    {
                        errMsg.AppendLine("数据表【技术标详细评审表（打分制）（CP180016）】 当{CP180015}的值为“打分制”时，该表必填，否则不填。");
                        err = false;
                    }
                }

                //CZ05020087 招标人委托招标代理机构发布补充招标文件及后续招投标活动
                one = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05020087");
                // isNotZbr is set only here, when CZ05020087 contains the delegation phrase. In
                // every other case it keeps the false set at the start.
                if (one != null && !string.IsNullOrEmpty(one.Value) && one.Value.Contains("招标人委托招标代理机构发布补充招标文件及后续招投标活动"))
                {
                    isNotZbr = true;
                }
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                #region 测试实例质疑
                bool checkTest = true;
                checkTest = CheckOtherBussiness.CheckSfzCdForSjx("CT05010015","CT05010016", dataList, validateConfig, errMsg);
                if (!checkTest) err = false;
                // The table-level identity-document helper takes a table code plus two column
                // codes, and its false result clears err as above.
                checkTest = CheckOtherBussiness.CheckSfzCdForSjb("CT05020018", "CT0502001808", "CT0502001809", dataList, validateConfig, errMsg);
                if (!checkTest) err = false;
                checkTest = CheckOtherBussiness.CheckSfzCdForSjb("CT05020023", "CT0502002303", "CT0502002304", dataList, validateConfig, errMsg);
                if (!checkTest) err = false;
                checkTest = CheckOtherBussiness.CheckSfzCdForSjb("CT05020024", "CT0502002404", "CT0502002405", dataList, validateConfig, errMsg);
                if (!checkTest) err = false;
                #endregion

                #region 授权委托人
                // The agent fields are all-or-none. When none of the four has a value the block
                // does nothing. Otherwise an element that exists with an empty value is an error.
                // CT05010038 joins the group only from C_Ver5_11_2021.
                if (dataList.Count(c =>c.Name== "数据项子目" && c.Attribute("数据项代码").Value == "CT05010014" && !string.IsNullOrEmpty(c.Value)) <= 0
                    && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05010016" && !string.IsNullOrEmpty(c.Value)) <= 0
                    && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05010015" && !string.IsNullOrEmpty(c.Value)) <= 0
                    && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05010038" && !string.IsNullOrEmpty(c.Value)) <= 0)
                { }
                else
                {
                    if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_11_2021") >= 0)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05010014" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05010016" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05010015" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05010038" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            errMsg.AppendLine("当数据项【授权代理人姓名（CT05010014）】、【授权代理人身份证（CT05010016）】、【授权代理人证件类型（CT05010015）】、【代理人联系方式（CT05010038）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                        
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05010014" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05010016" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05010015" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            errMsg.AppendLine("当数据项【授权代理人姓名（CT05010014）】、【授权代理人身份证（CT05010016）】、【授权代理人证件类型（CT05010015）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                }


                #endregion

                #region 投标报价
                var biaoduan = 0m;
                string danweic = "";
                one = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05030035");
                
                // The amount must parse as a decimal when filled. An empty or missing amount
                // leaves biaoduan at 0.
                if (one != null && !string.IsNullOrEmpty(one.Value)) biaoduan = decimal.Parse(one.Value);

                one = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05030036");
                
                if (one != null && !string.IsNullOrEmpty(one.Value)) danweic = one.Value;
                var ccka = CheckHelper.GetUpperFromDecimal(biaoduan);
                // The unit text in CT05030036 must appear inside the string GetUpperFromDecimal
                // returns for the amount. An empty or missing CT05030036 leaves danweic empty, and
                // Contains("") is true, so the check passes.
                if (!ccka.Contains(danweic))
                {
                    data = CheckHelper.GetColumnValidateData("CT05030036", validateConfig, out msg);
                    if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);
                    if (data != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                    err = false;
                }
                #endregion

                #region 投标人成员名单
                // Exactly one CT05020018 table element is required. Zero or several are both
                // reported with the same message, and the member checks below then do not run.
                if (dataList.Count(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT05020018") != 1)
                {
                    errMsg.AppendLine("数据表【投标人成员名单（CT05020018）】 需必填 且唯一");
                    err = false;
                }
                else
                {
                    one = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT05020018");
                    if (one.Elements("数据行子目").Count() == 0)
                    {
                        errMsg.AppendLine("数据表【投标人成员名单（CT05020018）】 需必填");
                        err = false;
                    }
                    else
                    {
                        List<string> tbdwList = new List<string>();
                        int ccd = 0;
                        // Collects every credit code in the CT0502001803 columns and counts rows
                        // marked as lead unit. A repeated code is reported each time it reappears
                        // and is still added to the list.
                        foreach (var ccv in one.Elements("数据行子目").ToList())
                        {
                            if (ccv.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0502001805" && p.Value == "是") > 0) ccd++;
                            foreach (var ccvv in ccv.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0502001803").ToList())
                            {
                                if (tbdwList.Contains(ccvv.Value))
                                {
                                    errMsg.AppendLine("数据表【投标人成员名单（CT05020018）】下的数据列【统一社会信用代码（CT0502001803）】存在重复的值");
                                    err = false;
                                }
                                tbdwList.Add(ccvv.Value);
                            }
                        }

                        // For a consortium the list needs at least two codes and at least one
                        // lead. Without one, more than one code is an error. Example: two rows
                        // sharing a code still count as 2.
                        if(dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05010017" && c.Value == "是") > 0)
                        {
                            //可联合时 家数要大于1家
                            if (tbdwList.Count < 2)
                            {
                                errMsg.AppendLine("当【是否联合体】（CT05010017）的值为是时,数据表【投标人成员名单（CT05020018）】下的数据数需大于一条");
                                err = false;
                            }
                            //牵头单位
                            if (ccd == 0)
                            {
                                errMsg.AppendLine("当【是否联合体】（CT05010017）的值为是时,数据表【投标人成员名单（CT05020018）】下需有牵头单位");
                                err = false;
                            }
                        }
                        else
                        {
                            //不能超过一家
                            if (tbdwList.Count > 1)
                            {
                                errMsg.AppendLine("当【是否联合体】（CT05010017）的值为否时,数据表【投标人成员名单（CT05020018）】下的数据数只能有一条");
                                err = false;
                            }
                        }
                        // More than one lead unit is an error whatever the consortium flag says.
                        if (ccd > 1)
                        {
                            errMsg.AppendLine("数据表【投标人成员名单（CT05020018）】下的数据列【是否牵头单位（CT0502001805）】牵头单位不能超过一家");
                            err = false;
                        }

                        dataItem = dataList.Where(c =>c.Name== "数据表子目" && c.Attribute("数据表代码").Value == "CT05020019").ToList();
                        // Each member-reference table is checked the same way. Its first column
                        // must hold a credit code from tbdwList. A failed definition lookup clears
                        // err, and every bad row repeats the definition message, formatted with
                        // type "1".
                        data = CheckHelper.GetTableColumnValidateData("CT05020019", "CT0502001901", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            errMsg.AppendLine(msg);
                            err = false;
                        }
                        foreach (var itt in dataItem)
                        {
                            foreach (var gg in itt.Elements("数据行子目"))
                            {
                                if (gg.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0502001901" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (data != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }
                            }
                        }

                        dataItem = dataList.Where(c =>c.Name== "数据表子目" && c.Attribute("数据表代码").Value == "CT05020020").ToList();
                        data = CheckHelper.GetTableColumnValidateData("CT05020020", "CT0502002001", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            errMsg.AppendLine(msg);
                            err = false;
                        }
                        foreach (var itt in dataItem)
                        {
                            foreach (var gg in itt.Elements("数据行子目"))
                            {
                                if (gg.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0502002001" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (data != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }
                            }
                        }

                        dataItem = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT05020021").ToList();
                        data = CheckHelper.GetTableColumnValidateData("CT05020021", "CT0502002101", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            errMsg.AppendLine(msg);
                            err = false;
                        }
                        foreach (var itt in dataItem)
                        {
                            foreach (var gg in itt.Elements("数据行子目"))
                            {
                                if (gg.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0502002101" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (data != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }
                            }
                        }
                        dataItem = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT05020022").ToList();
                        data = CheckHelper.GetTableColumnValidateData("CT05020022", "CT0502002201", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            errMsg.AppendLine(msg);
                            err = false;
                        }
                        foreach (var itt in dataItem)
                        {
                            foreach (var gg in itt.Elements("数据行子目"))
                            {
                                if (gg.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0502002201" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (data != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }
                            }
                        }
                    }
                }
                #endregion

                #region 项目人员
                //项目负责人证件
                Dictionary<string, string> xmfzrList = new Dictionary<string, string>();
                //证件职务
                Dictionary<string, string> zjList = new Dictionary<string, string>();
                List<string> zws = new List<string>();
                dataItem = dataList.Where(c =>c.Name== "数据表子目" && c.Attribute("数据表代码").Value == "CT05020023").ToList();
                data = CheckHelper.GetTableColumnValidateData("CT05020023", "CT0502002304", validateConfig, out msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine(msg);
                }
                foreach (var itt in dataItem)
                {
                    foreach (var gg in itt.Elements("数据行子目"))
                    {
                        one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0502002301");
                        if (one != null)
                        {
                            // The role is recorded before the project-lead test, so zws holds all
                            // roles from every row. These are used for the required-role check
                            // below.
                            zws.Add(one.Value);
                            if (one.Value == "项目负责人")
                            {
                                one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0502002304");
                                if (one != null)
                                {
                                    var kk = one.Value;
                                    // Duplicate IDs among project-lead rows are reported, and only
                                    // the first row's name is kept for the cross-check.
                                    if (zjList.Keys.Contains(kk))
                                    {
                                        errMsg.AppendLine("数据表【项目管理机构人员组成表（CT05020023）】下的数据列【证件号码（CT0502002304）】不能重复，存在重复的值：" + kk);
                                    }
                                    else
                                    {
                                        one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0502002302");
                                        if (one != null) zjList.Add(kk, one.Value);
                                    }
                                }
                            }
                        }
                    }
                }

                dataItem = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT05020024").ToList();
                data = CheckHelper.GetTableColumnValidateData("CT05020024", "CT0502002405", validateConfig, out msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine(msg);
                }
                foreach (var itt in dataItem)
                {
                    foreach (var gg in itt.Elements("数据行子目"))
                    {
                        one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0502002405");
                        if (one != null)
                        {
                            var cc = one.Value;
                            // A repeated ID in the résumé table is reported and clears err. The
                            // first name seen for that ID stays in xmfzrList.
                            if (xmfzrList.Keys.Contains(cc))
                            {
                                errMsg.AppendLine("数据表【项目负责人简历表（CT05020024）】下的数据列【项目负责人证件号码（CT0502002405）】不能重复，存在重复的值：" + cc);
                                err = false;
                            }
                            else
                            {
                                one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0502002401");
                                if (one != null) xmfzrList.Add(cc, one.Value);
                            }
                        }
                        one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0502002408");
                        if (one != null)
                        {
                            // The résumé table's intended-role column must be exactly "项目负责人". Any
                            // other text, including empty, fails.
                            if (one.Value != "项目负责人")
                            {
                                errMsg.AppendLine("数据表【项目负责人简历表（CT05020024）】下的数据列【拟在本工程任职（CT0502002408）】的值默认为“项目负责人”");
                                err = false;
                            }
                        }
                    }
                }
                //项目管理机构人员组成表中职务为项目负责人的姓名和证件号码必须在项目负责人简历表中
                var UnionAll = zjList.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();

                if (UnionAll.Count > 0)
                {
                    errMsg.AppendLine("数据表【项目管理机构人员组成表（CT05020023）】下职务为“项目负责人”的姓名和证件号码在数据表【项目负责人简历表（CT05020024）】中未查到，姓名和证件号码信息：" + string.Join("、", UnionAll.Select(c => c.xm + c.sfz).ToList()));
                    err = false;
                }

                //项目负责人简历表中的姓名和证件号码必须在项目管理机构人员组成表职务为项目负责人的数据中
                UnionAll = xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(zjList.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();

                if (UnionAll.Count > 0)
                {
                    errMsg.AppendLine("数据表【项目负责人简历表（CT05020024）】下项目负责人的姓名和证件号码在数据表【项目管理机构人员组成表（CT05020023）】下职务为“项目负责人”中未查到，姓名和证件号码信息：" + string.Join("、", UnionAll.Select(c => c.xm + c.sfz).ToList()));
                    err = false;
                }

                // The personnel table must name four roles: 项目负责人, 技术负责人, a quality lead under
                // either wording, and a safety lead under either wording. The failure is reported
                // against column CT0502002301.
                if (!(zws.Any(c => c == "项目负责人") && zws.Any(c => c == "技术负责人") &&
                    (zws.Any(c => c == "质量负责人") || zws.Any(c => c == "工程质量负责人")) &&
                    (zws.Any(c => c == "安全负责人") || zws.Any(c => c == "施工安全负责人"))))
                {
                    data = CheckHelper.GetTableColumnValidateData("CT05020023", "CT0502002301", validateConfig, out msg);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        errMsg.AppendLine(msg);
                    }
                    if (data != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                    err = false;
                }
                #endregion

                #region 企业信誉

                dataItem = dataList.Where(c =>c.Name== "数据表子目" && c.Attribute("数据表代码").Value == "CT05020025").ToList(); ;
                data = CheckHelper.GetTableColumnValidateData("CT05020025", "CT0502002508", validateConfig, out msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine(msg);
                    err = false;
                }
                foreach (var itt in dataItem)
                {
                    foreach (var gg in itt.Elements("数据行子目"))
                    {
                        // Credit-table rows in CT05020025 and CT05020026 must reference an ID that
                        // appears as a key in xmfzrList. Each non-matching row repeats the column
                        // definition message.
                        if (gg.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0502002508" && !xmfzrList.Keys.Contains(p.Value)) > 0)
                        {
                            if (data != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                            err = false;
                        }
                    }
                }
                dataItem = dataList.Where(c =>c.Name== "数据表子目" && c.Attribute("数据表代码").Value == "CT05020026").ToList(); ;
                data = CheckHelper.GetTableColumnValidateData("CT05020026", "CT0502002606", validateConfig, out msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine(msg);
                    err = false;
                }
                foreach (var itt in dataItem)
                {
                    foreach (var gg in itt.Elements("数据行子目"))
                    {
                        if (gg.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0502002606" && !xmfzrList.Keys.Contains(p.Value)) > 0)
                        {
                            if (data != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                            err = false;
                        }
                    }
                }
                #endregion
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                #region 质疑函
                // CY05030083 is required only under "有限数量制" and must be empty for any other value.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY05020064" && c.Value == "有限数量制") > 0)
                {
                    CheckSjxBwk("CY05030083", dataList, validateConfig, ref errMsg, ref err);
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY05030083" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        data = CheckHelper.GetColumnValidateData("CY05030083", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", null));
                        err = false;
                    }
                }

                //测试实例质疑
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY05010044" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("CY05010045", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("CY05010086", dataList, validateConfig, ref errMsg, ref err);
                }
                one = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY05010086");
                if (one != null)
                {
                    if (one.Value == "是")
                    {
                        CheckSjxBwk("CY05010087", dataList, validateConfig, ref errMsg, ref err);
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY05010087" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            data = CheckHelper.GetColumnValidateData("CY05010087", validateConfig, out msg);
                            if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);
                            if (data != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                            err = false;
                        }
                    }
                }
                var sgzz = new SGZZHelper(packInfo.verInfo.dataVersion);
                //发包建造师专业验证
                dataItem = dataList.Where(c =>c.Name== "数据表子目" && c.Attribute("数据表代码").Value == "CY05010025").ToList(); ;
                var dslx25 = "";
                var cErLx25 = "";
                var gzLx25 = "";
                var mm1 = sgzz.SgZZList.First(c => c.ZZType == 1);
                //施工总承包专业类别 施工总承包资质类别
                 var zG = mm1.ChildItems.Where(c => c.ZZType == 2).Select(c => c.ZZName).ToList(); ;
                var zgDw = mm1.ChildItems.Where(c => c.ZZType == 2 && c.ZZGroup == "zycb").Select(c => c.ZZName).ToList(); ;
                
                zzlb_zj = "^(" + string.Join("|", zG) + ")$";
                foreach (var itt in dataItem)//发包的第一级的下级
                {
                    if (itt.Elements("数据行子目").Count() <= 0) continue;
                    {
                        foreach (var gg in itt.Elements("数据行子目"))
                        {
                            dslx25 = "";
                            cErLx25 = "";
                            gzLx25 = "";
                            #region 投标企业资质要求-资质要求
                            one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0501002502");
                            if (one != null)
                            {
                                dslx25 = one.Value;
                                // isZjzz is never set in this branch, so it stays false. The
                                // publisher must therefore be exactly the ministry name, and the
                                // placeholder always fails.
                                if (!isZjzz && dslx25 == strFzjb)
                                {
                                    errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CY05010025）】下的数据列【企业资质和人员资格标准发布机构名称（CY0501002502）】验证不通过：总包项目本值不能为“" + strFzjb + "”");
                                    err = false;
                                }
                                if ((!isZjzz || (isZjzz && dslx25 != strFzjb)) && dslx25 != "中华人民共和国住房和城乡建设部")
                                {
                                    errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CY05010025）】下的数据列【企业资质和人员资格标准发布机构名称（CY0501002502）】验证不通过：数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（中华人民共和国住房和城乡建设部） 枚举值参见：F.3.4 企业资质和人员资格标准发布机构名称定义。若为暂估价项目，且企业资质和人员资格标准发布机构不是住建部，则该项的值填为“" + strFzjb + "”。");
                                    err = false;
                                }

                            }

                            one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0501002503");
                            if (one != null)
                            {
                                cErLx25 = one.Value;
                                if (dslx25 != strFzjb)
                                {
                                    //施工总承包专业 类别
                                    if (!CheckHelper.IsMatch(cErLx25, zzlb_zj) || (isZjzz && !zgDw.Contains(cErLx25)))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CY05010025）】下数据列【类别（CY0501002503）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（" + string.Join("、", zG) + "） 枚举值参见：F.3.5 施工企业资质类别定义；若为暂估价工程项目，且{CZ0501002702}的值为“中华人民共和国住房和城乡建设部”，则该数据项的值仅能为专业承包资质。");
                                        err = false;
                                    }
                                }
                            }

                            one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0501002504");
                            if (one != null)
                            {
                                gzLx25 = one.Value;
                                if (dslx25 != strFzjb)
                                {
                                    //施工总承包专业 资质等级
                                    if (!CheckHelper.IsMatch(gzLx25, strZzlb))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CY05010025）】下数据列【等级（CY0501002504）】检验失败，数据格式：需必填 数据类型（string） 数据长度（10） 枚举：（特级、一级、二级、三级、不分级） 枚举值参见：F.3.6 施工企业资质等级定义。");
                                        err = false;
                                    }
                                }
                            }

                            if (dslx25 != strFzjb)
                            {//检验建设工程施工企业资质是否存在

                                if (!sgzz.FindZZ(dslx25, cErLx25, gzLx25, true))
                                {
                                    errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CY05010025）】下的数据列【企业资质和人员资格标准发布机构名称（CY0501002502）】、【类别（CY0501002503）】、【等级（CY0501002504）】对应关系不符合企业资质标准");
                                    err = false;
                                }
                            }
                            #endregion
                        }
                    }
                }

                //项目负责人资格
                dataItem = dataList.Where(c =>c.Name== "数据表子目" && c.Attribute("数据表代码").Value == "CY05010027").ToList(); ;
                foreach (var itt in dataItem)//发包的第一级的下级
                {
                    if (itt.Elements("数据行子目").Count() <= 0) continue;
                    {
                        foreach (var gg in itt.Elements("数据行子目"))
                        {
                            dslx25 = "";
                            cErLx25 = "";
                            gzLx25 = "";
                            #region 项目负责人资格-资格条件
                            one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0501002702");
                            if (one != null) dslx25 = one.Value;

                            one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0501002703");
                            if (one != null)
                                cErLx25 = one.Value;

                            one = gg.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0501002704");
                            if (one != null)
                                gzLx25 = one.Value;

                            if (cErLx25 != "其他证书")
                            {
                                if (!CheckHelper.IsMatch(gzLx25, zyzz_zj))
                                {
                                    errMsg.AppendLine("数据表【项目负责人资格-资格条件（CY05010027）】下数据列【专业（CY0501002704）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（建筑工程、公路工程、铁路工程、民航机场工程、港口与航道工程、水利水电工程、市政公用工程、通信与广电工程、矿业工程、机电工程） 枚举值参见：F.3.8 注册建造师注册专业定义。当{CY0501002703}的值为“中华人民共和国一级建造师执业资格证书”时，该项枚举值参见“一级注册建造师专业定义”；当{CY0501002703}的值为“中华人民共和国二级建造师执业资格证书”时，该项枚举值参见“二级注册建造师专业定义”；当{CY0501002703}为其他值时，该项的值可以自行填写，无枚举项。");
                                    err = false;
                                }
                                if (!sgzz.FindZZ(dslx25, cErLx25, gzLx25, false))
                                {
                                    //检验项目负责人资格是否存在
                                    errMsg.AppendLine("数据表【项目负责人资格-资格条件（CY05010027）】下的数据列【资格标准发布机构名称（CY0501002702）】、【类别（CY0501002703）】、【专业（CY0501002704）】对应关系不符合项目负责人资格标准");
                                    err = false;
                                }
                            }
                            #endregion
                        }
                    }
                }

                #region 详细审查标准分值校验
                decimal total1 = 0m;
                decimal total = 0m;
                string sxCode = "CY0503008504";
                string xxCode = "CY0503008505";
                // Sums the upper limits and lower limits across all rows of CY05030085.
                // Non-numeric limit text makes decimal.Parse throw. CheckFzSxx is called for each
                // row with the upper and lower codes.
                dataItem = dataList.Where(c =>c.Name== "数据表子目" && c.Attribute("数据表代码").Value == "CY05030085").ToList(); ;
                foreach (var itt in dataItem)
                {
                    if (itt.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var ggd in itt.Elements("数据行子目"))
                        {
                            if (!CheckFzSxx(sxCode, xxCode, ggd, true))
                            {
                                errMsg.AppendLine("数据表【详细审查标准（CY05030085）】下的数据列【分值下限（" + xxCode + "）】的值不能大于【分值上限（" + sxCode + "）】");
                            }

                            one = ggd.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == sxCode);
                            if (one != null && !string.IsNullOrEmpty(one.Value)) total1 += decimal.Parse(one.Value);
                            one = ggd.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == xxCode);
                            if (one != null && !string.IsNullOrEmpty(one.Value)) total += decimal.Parse(one.Value);
                        }
                    }
                }

                // Upper limits must total exactly 100. Example: three rows with 40, 30 and 30 give
                // 100 and pass.
                if (total1 != 100)
                {
                    errMsg.AppendLine("数据表【详细审查标准（CY05030085）】中数据列【分值上限（" + sxCode + "）】该项值总和应为100，当前总和为：" + total1);
                }
                // Lower limits must total 27, or 36 from C_Ver5_12_2021. Example: rows with 12, 12
                // and 12 give 36, which passes only on or after that version.
                var fxXsx = 27m;
                if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_12_2021") >= 0) fxXsx = 36;
                if (total != fxXsx)
                {
                    errMsg.AppendLine("数据表【详细审查标准（CY05030085）】中数据列【分值下限（" + xxCode + "）】该项值总和应为" + fxXsx + "，当前总和为：" + total);
                }
                #endregion

                #endregion
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
                //当CS05030009、CS05030010、CS05030011、CS05030027其中有一个标识位有值时，其他标识项均需填写。
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS05030009" && !string.IsNullOrEmpty(c.Value)) <= 0
                    && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS05030010" && !string.IsNullOrEmpty(c.Value)) <= 0
                    && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS05030011" && !string.IsNullOrEmpty(c.Value)) <= 0
                    && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS05030027" && !string.IsNullOrEmpty(c.Value)) <= 0)
                { }
                else
                {
                    if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_11_2021") >= 0)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS05030009" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS05030010" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS05030011" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS05030027" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            errMsg.AppendLine("当数据项【被授权委托人姓名（CS05030009）】、【被授权委托人证件类型（CS05030010）】、【被授权委托人证件号码（CS05030011）】、【代理人联系方式（CS05030027）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS05030009" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS05030010" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS05030011" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            errMsg.AppendLine("当数据项【被授权委托人姓名（CS05030009）】、【被授权委托人证件类型（CS05030010）】、【被授权委托人证件号码（CS05030011）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                }
            }


            // Extra version checks run after the package rules. The cases are cumulative: a later
            // version group runs every earlier group's checks too. A version string not listed, or
            // an empty one, runs none of them.
            if(!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
            {

                string strV = "";
                switch (packInfo.verInfo.dataVersion)
                {
                    case "C_Ver5_3_2021":
                    case "C_Ver5_4_2021":
                        {
                            strV += CheckOtherForV53(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                            break;
                        }
                    case "C_Ver5_6_2021":
                    case "C_Ver5_7_2021":
                    case "C_Ver5_8_2021":
                    case "C_Ver5_9_2021":
                        {
                            strV += CheckOtherForV53(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                            strV += CheckOtherForV56(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                            break;
                        }
                    case "C_Ver5_10_2021":
                    case "C_Ver5_11_2021":
                    case "C_Ver5_12_2021":
                        {
                            strV += CheckOtherForV53(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                            strV += CheckOtherForV56(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                            strV += CheckOtherForV510(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                            break;
                        }
                    case "C_Ver5_13_2021":
                    case "C_Ver5_14_2021":
                    case "C_Ver5_15_2021":
                    case "C_Ver5_16_2021":
                        {
                            strV += CheckOtherForV53(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                            strV += CheckOtherForV56(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                            strV += CheckOtherForV510(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                            strV += CheckOtherForV513(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                            break;
                        }
                    default:
                        break;
                }
                // Each version check returns a string, and the pieces are concatenated. Any
                // non-empty result is appended as one block and fails the package.
                if (!string.IsNullOrEmpty(strV))
                {
                    errMsg.AppendLine(strV);
                    err = false;
                }
            }

            string msg1;
            // "B002" signals that at least one rule failed and "000" that all passed. The messages
            // themselves are returned through errMsg.
            if (!err) msg1 = "B002"; else msg1 = "000";
            return msg1;
        }
    }
}
