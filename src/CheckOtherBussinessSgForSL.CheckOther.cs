/*
 * Runs cross-field business rules over one electronic bid package and reports the outcome as a
 * code string plus a list of readable messages. The package arrives as a flat list of XElements,
 * where data items, tables, rows and columns are told apart by element name and a code attribute.
 * CheckOther branches on packInfo.PackageType into four blocks, for CZB, CTB, CZY and CYS
 * packages. Every block appends messages to the same StringBuilder and clears the same success
 * flag whenever a rule fails. Flags computed up front from packInfo.verInfo.dataVersion turn
 * single rules on or off, and a closing switch adds the per-version CheckOtherForV4x results
 * before the final code is chosen.
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Dict;
using Selrivik.EbidFile.ValidateData;
using Selrivik.EbidFile.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// 上海市施工标检查
    /// </summary>
    public partial class CheckOtherBussinessSgForSL : ICheckOther
    {
        /// <param name="dataList">数据XML对象</param>
        /// <param name="validateConfig">数据校验文件对象</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <param name="err">返回true/false 代表成功或者失败</param>
        /// <param name="isNotZbr">返回true/false 代表招标代理</param>
        /// <returns>返回错误码 跟后台返回一致</returns>
        public virtual string CheckOther(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo, out bool err, out StringBuilder errMsg, out bool isNotZbr)
        {
            // The three out values start in their passing state: isNotZbr false, err true and an
            // empty errMsg. No rule below ever sets err back to true; rules only clear it and
            // append text. So a single failure in any section is enough to make the method return
            // B002.
            isNotZbr = false;
            err = true;
            errMsg = new StringBuilder();
            //验证数据
            Data jyData = null;
            // xeList, xeData, jyData, dataName and cs are scratch variables that every section
            // shares. They are overwritten before each use, so a value left over from one rule is
            // not meant to feed the next one.
            List<XElement> xeList = null;
            XElement xeData = null;
            string dataName = "";
            List<string> cs = null;
            // Both patterns are anchored with ^ and $, so CheckHelper.IsMatch only accepts a whole
            // value from the list. For example, 建筑工程 passes, while 建筑 or 建筑工程A fails.
            string cyjzp1 = "^(建筑工程|公路工程|铁路工程|民航机场工程|港口与航道工程|水利水电工程|市政公用工程|通信与广电工程|矿业工程|机电工程)$";
            // xbjg becomes true only when the section number item (CZ04000002 here, CY04000002 in
            // the CZY block) is exactly 8 characters long. It then loosens the issuing-body rule
            // and tightens the category rule in the qualification tables.
            bool xbjg = false;
            //资质验证.
            string zy = "";
            // Allowed qualification levels for the level column. The match is exact, so 一级 passes
            // and 一 fails.
            string qy = "^(特级|一级|二级|三级|不分级)$";
            bool zhzz_chk = false;
            bool xsOpen = false;
            // This literal is the only value other than the ministry name that the qualification
            // tables accept in the issuing-body column, and only when xbjg is true. Rows that
            // carry it skip the category, level and FindZZ checks.
            string zjbfbzzr = "非住建部";
            // Three version flags, each set from FileVersionDb against one label. kqzntb (4.11
            // label) turns off several CZY fixed-text rules and the CY04020061 block. kggd (4.16
            // label) drops CT04030034 from the bid price sum. znyq (4.19 label) turns on the
            // CZ04030162 method-name check.
            bool kqzntb = CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_11_2021") >= 0;
            bool kggd = CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_16_2021") >= 0;
            bool znyq = CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_19_2021") >= 0;
            // For data versions before the 4.6 label, the substitute literal switches to the older
            // wording. An empty version skips this step and keeps the newer literal.
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_6_2021") < 0)
            {
                zjbfbzzr = "其他非本部门资质";
            }
            #region 施工招标.
            // The CZB block runs every tender-side rule in a fixed order, and all of them keep
            // going after a failure. Later rules do not depend on earlier ones passing, apart from
            // the flags xbjg, xsOpen, kqlht and znpfz.
            if (packInfo.PackageType == WjType.CZB)
            {
                // Only the first CZ04000002 item is read. An item with value 12345678 sets xbjg,
                // while 1234567 or an absent item leaves it false.
                xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04000002");
                if (xeData != null && !string.IsNullOrEmpty(xeData.Value))
                {
                    if (xeData.Value.Length == 8)
                        xbjg = true;
                }
                //身份证
                zhzz_chk = true;
                // Each CheckSfzCdForSjx call gets an item pair and errMsg, so it can add its own
                // text. Only its boolean result is folded into err. Because err is never set back
                // to true, a failing first pair still counts when the second pair passes.
                zhzz_chk = CheckOtherBussiness.CheckSfzCdForSjx("CZ04000011", "CZ04000012", dataList, validateConfig, errMsg);
                if (!zhzz_chk)
                    err = false;

                zhzz_chk = CheckOtherBussiness.CheckSfzCdForSjx("CZ04000014", "CZ04000015", dataList, validateConfig, errMsg);
                if (!zhzz_chk)
                    err = false;


                //4.终止代码
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04000008" && !string.IsNullOrEmpty(c.Value)) > 0)
                {
                    // These codes go to CheckSjxBwk only when CZ04000008 has a non-empty value.
                    // CheckSjxBwk takes errMsg and err by reference, so it can append text and
                    // clear the flag itself, just like the inline checks.
                    CheckSjxBwk("CZ04000009", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("CZ04010049", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("CZ04010050", dataList, validateConfig, ref errMsg, ref err);
                }
                //等于否
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04020075" && c.Value == "是") > 0)
                {
                    // CZ04010023 goes to CheckSjxBwk only when CZ04020075 is exactly 是. Any other
                    // value, including an empty or missing item, skips the call.
                    CheckSjxBwk("CZ04010023", dataList, validateConfig, ref errMsg, ref err);
                }

                //1.是否是银团.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010036" && c.Value == "是") > 0)
                {
                    //合作投标人
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010037" && c.Value == "是") > 0)
                    {
                        // This lookup pattern repeats throughout. GetColumnValidateData returns
                        // the validation data for a code and, through dataName, any text, which is
                        // appended as it is. When data comes back, GetCheckDataInfo renders it
                        // with the enum list into a message. err is cleared even if neither
                        // produced text. Here the failure is CZ04010037 being 是 while CZ04010036
                        // is 是.
                        jyData = CheckHelper.GetColumnValidateData("CZ04010037", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));

                        err = false;
                    }

                    //退标信.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04030111" && (c.Value == "经评审的合理低价法" || c.Value == "有担保的澄清低价法")) == 0)
                    {
                        // With CZ04010036 set to 是, CZ04030111 must equal one of the two method
                        // names. The Count(...) == 0 test also fails when the item is absent.
                        jyData = CheckHelper.GetColumnValidateData("CZ04030111", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));

                        err = false;
                    }
                }





                //2.是否是联合体.
                bool kqlht = false;
                // znpfz is true only for a non-empty version at or after the 4.9 label. It removes
                // token 1 from the allowed CZ04010038 values, skips the CheckXzx calls for
                // CZ04010039 and CZ04010040, and turns on the method-consistency region near the
                // end of the CZB block.
                bool znpfz = false;
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_9_2021") >= 0)
                    znpfz = true;

                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010037" && c.Value == "是") > 0)
                {
                    // kqlht makes an empty CZ04010038 value an error. Without it, an empty value
                    // passes silently.
                    kqlht = true;
                }

                cs = null;
                xeList = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010038").ToList();
                jyData = CheckHelper.GetColumnValidateData("CZ04010038", validateConfig, out dataName);
                if (!string.IsNullOrEmpty(dataName))
                {
                    errMsg.AppendLine(dataName);
                    // Any text returned for CZ04010038 clears err here, before a single value has
                    // been looked at.
                    err = false;
                }
                List<string> kxz = new List<string>() { "1", "2", "3", "4" };
                if (znpfz)
                {
                    // Allowed tokens in CZ04010038: 1 to 4 normally, or 2 to 4 from the 4.9 label
                    // onward. For example, 2,4 passes in both cases and 1,2 fails once znpfz is
                    // set.
                    kxz = new List<string>() { "2", "3", "4" };
                }
                foreach (XElement xe in xeList)
                {
                    // An empty value has no tokens, so the membership, duplicate, CheckXzx and
                    // table-4 checks below are all skipped for it.
                    if (string.IsNullOrEmpty(xe.Value))
                    {
                        if (kqlht)
                        {
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));
                            err = false;
                        }
                    }
                    else
                    {
                        // Split(',') does no trimming. 2, 4 yields 2 and " 4", and " 4" is not in
                        // kxz, so the value fails membership.
                        cs = xe.Value.Split(',').ToList();
                        //2.2.1.属组判断;
                        foreach (string val in cs)
                        {
                            if (!kxz.Contains(val))
                            {
                                if (jyData != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));
                                err = false;
                                // This break leaves only the token loop, so a value with several
                                // bad tokens adds one message. The duplicate test and the CheckXzx
                                // calls still run for the same value.
                                break;
                            }
                        }
                        //2.2.2.属重复判断;
                        if (cs.GroupBy(c => c).Count(c => c.Count() > 1) > 0)
                        {
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));
                            err = false;
                            // Unlike the membership break, this one leaves the loop over all
                            // CZ04010038 elements. A value such as 2,2 therefore skips its own
                            // CheckXzx calls and the table-4 check, and no later element is
                            // examined.
                            break;
                        }

                        // CheckXzx gets a token, a related item code and the full token list, and
                        // decides inside how presence or absence matters. Before the 4.9 label,
                        // token 1 is paired with CZ04010039 and CZ04010040. Tokens 2 and 3 are
                        // paired with CZ04010041 and CZ04010042 in every version.
                        if (!znpfz)
                        {
                            //2.2.3.拟投入本工程施工人员数量
                            CheckXzx("1", "CZ04010039", cs, dataList, validateConfig, ref errMsg, ref err);

                            //2.2.4.拟投入本工程施工机械与设备情况
                            CheckXzx("1", "CZ04010040", cs, dataList, validateConfig, ref errMsg, ref err);
                        }

                        //2.2.5.其中施工人员总人数
                        CheckXzx("2", "CZ04010041", cs, dataList, validateConfig, ref errMsg, ref err);

                        //2.2.6.机械设备总台数
                        CheckXzx("3", "CZ04010042", cs, dataList, validateConfig, ref errMsg, ref err);


                        //履约评价不回合格单位
                        if (cs.Contains("4"))
                        {
                            // A missing table CZ04010043 counts as one with no rows.
                            xeData = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CZ04010043");
                            if (xeData == null || xeData.Elements("数据行子目").Count() == 0)
                            {
                                // Rows are counted only on the first CZ04010043 table. The message
                                // text points at {CZ04010037}, but the trigger is token 4 in the
                                // CZ04010038 value.
                                errMsg.AppendLine("数据表【履约评价不合格单位名单（CZ04010043）】 当{CZ04010037}的值中有“4”时，此数据表必填。");
                                err = false;
                            }
                        }
                    }
                }



                //3.其他数据项:
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010045" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains("上海市建设工程交易服务中心电子招标投标交易服务平台")) > 0)
                {
                    // A non-empty CZ04010045 must contain a fixed platform phrase as a substring,
                    // so extra text around it is accepted. An empty or absent item passes this
                    // rule.
                    jyData = CheckHelper.GetColumnValidateData("CZ04010045", validateConfig, out dataName);

                    if (!string.IsNullOrEmpty(dataName))
                        errMsg.AppendLine(dataName);
                    if (jyData != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));

                    err = false;
                }
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010046" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains("通过上海市建设工程交易服务中心电子招标投标交易服务平台下载招标文件")) > 0)
                {
                    // Same substring rule for CZ04010046, with a different required phrase about
                    // how the tender document is downloaded.
                    jyData = CheckHelper.GetColumnValidateData("CZ04010046", validateConfig, out dataName);

                    if (!string.IsNullOrEmpty(dataName))
                        errMsg.AppendLine(dataName);
                    if (jyData != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));

                    err = false;
                }
                xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010047");
                if (xeData != null)
                {
                    // An empty or malformed CZ04010047 value is reported against that item; an
                    // unparsable CZ04010048 value is reported against CZ04010048.
                    DateTime kbT;
                    // DateTime.TryParse reads the text with the current culture's formats, so the
                    // accepted date layouts depend on the machine's culture settings.
                    bool kbOk = DateTime.TryParse(xeData.Value, out kbT);
                    if (!kbOk)
                    {
                        jyData = CheckHelper.GetColumnValidateData("CZ04010047", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010048");
                    if (kbOk && xeData != null)
                    {
                        DateTime jzT;
                        // Only calendar dates are compared; time of day is ignored. If CZ04010047
                        // falls on day 10 of a month, CZ04010048 must fall on day 14 or later. Day
                        // 13 fails because 10 + 4 > 13.
                        if (!DateTime.TryParse(xeData.Value, out jzT) || kbT.Date.AddDays(4) > jzT.Date)
                        {
                            jyData = CheckHelper.GetColumnValidateData("CZ04010048", validateConfig, out dataName);
                            if (!string.IsNullOrEmpty(dataName))
                                errMsg.AppendLine(dataName);
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));
                            err = false;
                        }
                    }
                }
                // Same substring rule for CZ04010051, with a phrase about where the electronic bid
                // is delivered.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010051" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains("将电子投标文件递交至上海市建设工程交易服务中心电子招标投标交易服务平台")) > 0)
                {
                    jyData = CheckHelper.GetColumnValidateData("CZ04010051", validateConfig, out dataName);

                    if (!string.IsNullOrEmpty(dataName))
                        errMsg.AppendLine(dataName);
                    if (jyData != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));

                    err = false;
                }

                //4.是否线上开标.
                List<XElement> xeCZ04010053 = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010053").ToList();
                if (xeCZ04010053.Count > 0)
                {
                    // xsOpen is set only when some CZ04010053 element is exactly 是. It stays false
                    // when the item is absent, and the relationship rule for CZ04020081 below
                    // reads it.
                    if (xeCZ04010053.Count(c => c.Value == "是") > 0)
                    {
                        xsOpen = true;
                        // When opening is online, a non-empty CZ04010054 must contain the fixed
                        // remote-opening phrase. An empty value is accepted.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010054" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains("上海市建设工程交易服务中心电子招标投标交易服务平台远程开标（上海市建设工程交易服务中心官网：http://www.shcpe.cn）")) > 0)
                        {
                            jyData = CheckHelper.GetColumnValidateData("CZ04010054", validateConfig, out dataName);

                            if (!string.IsNullOrEmpty(dataName))
                                errMsg.AppendLine(dataName);
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));

                            err = false;
                        }
                    }
                    else
                    {
                        // When CZ04010053 exists but is not 是, CZ04020081 goes to CheckSjxBwk.
                        // When CZ04010053 is absent, neither branch runs.
                        CheckSjxBwk("CZ04020081", dataList, validateConfig, ref errMsg, ref err);
                    }
                }

                //是否申请场外评标.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04020079" && c.Value == "是") > 0)
                {
                    // A 是 in CZ04020079 sends both CZ04010055 and CZ04020080 to CheckSjxBwk.
                    CheckSjxBwk("CZ04010055", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("CZ04020080", dataList, validateConfig, ref errMsg, ref err);
                }
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04020072" && c.Value == "是") > 0)
                {
                    // The next two rules follow the same trigger pattern: CZ04020072 equal to 是
                    // sends CZ04020073, and CZ04020076 equal to 其他 sends CZ04020077.
                    CheckSjxBwk("CZ04020073", dataList, validateConfig, ref errMsg, ref err);
                }
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04020076" && c.Value == "其他") > 0)
                {
                    CheckSjxBwk("CZ04020077", dataList, validateConfig, ref errMsg, ref err);
                }
                // znpbhg starts true and is reused later for the CZ04020092 rule. The relationship
                // check runs only when a CZ04020081 item exists.
                bool znpbhg = true;
                xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04020081");
                if (xeData != null)
                {
                    // When CZ04010031 is 上级公司, CZ04020081 must be 下级公司, and the reverse holds for
                    // 下级公司. With online opening an empty CZ04020081 is also accepted; offline it
                    // fails. For example, 上级公司 with an empty value passes when xsOpen is true and
                    // fails when it is false.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010031" && c.Value == "上级公司") > 0)
                    {
                        if (xsOpen && !string.IsNullOrEmpty(xeData.Value) && xeData.Value != "下级公司")
                        {
                            znpbhg = false;
                        }
                        if (!xsOpen && xeData.Value != "下级公司")
                        {
                            znpbhg = false;
                        }
                    }
                    else if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010031" && c.Value == "下级公司") > 0)
                    {
                        if (xsOpen && !string.IsNullOrEmpty(xeData.Value) && xeData.Value != "上级公司")
                        {
                            znpbhg = false;
                        }
                        if (!xsOpen && xeData.Value != "上级公司")
                        {
                            znpbhg = false;
                        }
                    }

                    // Any other CZ04010031 value, including an absent item, leaves znpbhg true, so
                    // no error is raised.
                    if (!znpbhg)
                    {
                        jyData = CheckHelper.GetColumnValidateData("CZ04020081", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));

                        err = false;
                    }
                }

                //定标方式
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04020088" && (c.Value == "定标方式二" || c.Value == "定标方式三")) > 0)
                {
                    // CZ04020089 goes to CheckSjxBwk only for 定标方式二 or 定标方式三.
                    CheckSjxBwk("CZ04020089", dataList, validateConfig, ref errMsg, ref err);
                }
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04020090" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("CZ04020091", dataList, validateConfig, ref errMsg, ref err);
                    // znpbhg is reset to false so the CZ04020092 value has to prove itself. It
                    // passes only if it parses as a decimal no greater than 10. For example, 10
                    // and 8.5 pass; 10.5, an empty value or non-numeric text fail.
                    znpbhg = false;
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04020092");
                    if (xeData != null && !string.IsNullOrEmpty(xeData.Value))
                    {
                        decimal k = 0;
                        if (decimal.TryParse(xeData.Value, out k))
                        {
                            if (k <= 10)
                                znpbhg = true;
                        }
                    }
                    if (!znpbhg)
                    {
                        jyData = CheckHelper.GetColumnValidateData("CZ04020092", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }
                else
                {
                    // When CZ04020090 is not 是, including when it is absent, CZ04020091 and
                    // CZ04020092 must both be empty. Each non-empty one is reported on its own.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04020091" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        jyData = CheckHelper.GetColumnValidateData("CZ04020091", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04020092" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        jyData = CheckHelper.GetColumnValidateData("CZ04020092", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }

                // zsqzb records whether any row of any CZ04010035 table holds at least one column
                // element. A table whose rows are all empty shells counts as having no data.
                bool zsqzb = false;
                //批量招标项目标段清单是否有数据
                xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CZ04010035").ToList();
                foreach (XElement xe in xeList)
                {
                    foreach (XElement xechild in xe.Elements("数据行子目"))
                    {
                        if (xechild.Elements("数据列子目").Any())
                        {
                            zsqzb = true;
                            // The two breaks stop the scan at the first row with a column, since
                            // one is enough to set the flag.
                            break;
                        }
                    }
                    if (zsqzb)
                        break;
                }

                // When batch tendering is on (CZ04010034 equal to 是), the CZ04010035 table must
                // have data and pass the row rules below. In every other case, including an absent
                // item, it must have none.
                if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010034" && c.Value == "是"))
                {
                    if (!zsqzb)
                    {
                        errMsg.AppendLine("当【是否采用批量招标（CZ04010034）】值为“是”时，数据表【批量招标项目标段清单（CZ04010035）】必填");
                        err = false;
                    }
                    else
                    {
                        // bds maps each row's key, built from the report number and section number
                        // concatenated, to that row's section name. zbdN counts rows whose
                        // main-section column is 是. For example, CZ0401003501 = A and CZ0401003502
                        // = 01 give the key A01.
                        Dictionary<string, string> bds = new Dictionary<string, string>();
                        int zbdN = 0;
                        foreach (XElement xeOne in xeList)
                        {
                            foreach (XElement xeOnec in xeOne.Elements("数据行子目"))
                            {
                                if (xeOnec.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CZ0401003504" && p.Value == "是") > 0)
                                {
                                    zbdN = zbdN + 1;
                                }
                                xeData = xeOnec.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0401003501");
                                if (xeData != null)
                                {
                                    // Rows without a CZ0401003501 column are skipped for keys. For
                                    // the rest, First expects the 02 and 03 columns to be present.
                                    string key = xeData.Value + xeOnec.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CZ0401003502").Value;
                                    // A repeated key is reported with its text, and the first
                                    // row's section name stays in bds.
                                    if (bds.Keys.Contains(key))
                                    {
                                        errMsg.AppendLine("数据表【批量招标项目标段清单（CZ04010034）】下的数据列【报建编号（CZ0401003501）】、【标段号（CZ0401003502）】存在重复的值：" + key);
                                        err = false;
                                    }
                                    else
                                    {
                                        bds.Add(key, xeOnec.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CZ0401003503").Value);
                                    }
                                }

                            }
                        }
                        // Exactly one main section is required. Two rows marked 是 fail, and so
                        // does zero.
                        if (zbdN > 1)
                        {
                            errMsg.AppendLine("数据表【批量招标项目标段清单（CZ04010034）】下只能有一条【是否主标段（CZ0401003504）】值为“是”的数据");
                            err = false;
                        }
                        else if (zbdN == 0)
                        {
                            errMsg.AppendLine("数据表【批量招标项目标段清单（CZ04010034）】下需有一条【是否主标段（CZ0401003504）】值为“是”的数据");
                            err = false;
                        }
                        // bds holds only distinct keys. Three rows with one duplicated key count
                        // as 2 and pass this test, although the duplicate was already reported.
                        if (bds.Count < 2)
                        {
                            errMsg.AppendLine("数据表【批量招标项目标段清单（CZ04010034）】下需有2条或以上的数据");
                            err = false;
                        }

                        //与基本信息匹配
                        string zhbh = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04000001").Value + dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04000002").Value;
                        if (!bds.Keys.Contains(zhbh))
                        {
                            errMsg.AppendLine("数据项【报建编号（CZ04000001）】、【标段号（CZ04000002）】的值（" + zhbh + "）不在数据表【批量招标项目标段清单（CZ04010034）】下的数据列【报建编号（CZ0401003501）】、【标段号（CZ0401003502）】中");
                            err = false;
                        }
                        else
                        {
                            //名称是否匹配
                            string jbxxbdmc = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04000005").Value;
                            // Only when the key is found is the section name compared, and it must
                            // be identical character for character to CZ04000005.
                            string pldbdmc = bds[zhbh];
                            if (jbxxbdmc != pldbdmc)
                            {
                                errMsg.AppendLine("数据项【标段名称（CZ04000005）】的值（" + jbxxbdmc + "）与数据表【批量招标项目标段清单（CZ04010034）】下对应行的数据列【标段名称（CZ0401003503）】的值（" + pldbdmc + "）不一致");
                                err = false;
                            }
                        }
                    }
                }
                else
                {
                    if (zsqzb)
                    {
                        errMsg.AppendLine("当【是否采用批量招标（CZ04010034）】值为“否”时，数据表【批量招标项目标段清单（CZ04010034）】不能有数据");
                        err = false;
                    }

                }
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04020070" && c.Value == "是") > 0)
                {
                    // A missing table CZ04020071 counts as one with no rows.
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CZ04020071");
                    // The first CZ04020071 table must have at least one row when CZ04020070 is 是.
                    // Nothing is checked when CZ04020070 has any other value.
                    if (xeData == null || xeData.Elements("数据行子目").Count() == 0)
                    {
                        errMsg.AppendLine("数据表【中标人自行施工范围内不得分包的非主体非关键工作（CZ04020071）】 当{CZ04020070}的值为“是”时，该表必填。");
                        err = false;
                    }
                }

                SGZZHelper sgZZHelper = new SGZZHelper(packInfo.verInfo.dataVersion);
                xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CZ04010027").ToList();
                string zhzz = "";
                string zzlb = "";
                string zzdj = "";
                // The qualification catalogue comes from SGZZHelper for this data version. The
                // type-1 entry's type-2 children give the allowed category names, and those in
                // group zycb form the narrower list used when xbjg is set. zy joins all category
                // names into one anchored pattern.
                ZZItem sgzzItem = sgZZHelper.SgZZList.First(c => c.ZZType == 1);
                List<string> zzlbList = sgzzItem.ChildItems.Where(c => c.ZZType == 2).Select(c => c.ZZName).ToList();
                List<string> zycbList = sgzzItem.ChildItems.Where(c => c.ZZType == 2 && c.ZZGroup == "zycb").Select(c => c.ZZName).ToList();
                zy = "^(" + string.Join("|", zzlbList) + ")$";
                //企业.
                foreach (XElement xe in xeList)
                {
                    if (xe.Elements("数据行子目").Count() > 0)
                    {
                        foreach (XElement xechild in xe.Elements("数据行子目"))
                        {
                            // Values are reset for each row, so a missing column reads as an empty
                            // string in the FindZZ call instead of carrying over the previous
                            // row's value.
                            zhzz = "";
                            zzlb = "";
                            zzdj = "";
                            xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0401002702");
                            if (xeData != null)
                            {
                                zhzz = xeData.Value;
                                // The issuing-body rules combined: when xbjg is false, only the
                                // ministry name passes, and the substitute literal gets this extra
                                // message on top of the next one. When xbjg is true, either the
                                // ministry name or the substitute literal passes. For example,
                                // with xbjg false the substitute literal adds two messages.
                                if (!xbjg && zhzz == zjbfbzzr)
                                {
                                    errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CZ04010027）】下的数据列【企业资质和人员资格标准发布机构名称（CZ0401002702）】验证不通过：总包项目本值不能为“" + zjbfbzzr + "”");
                                    err = false;
                                }
                                if ((!xbjg || xbjg && zhzz != zjbfbzzr) && zhzz != "中华人民共和国住房和城乡建设部")
                                {
                                    errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CZ04010027）】下的数据列【企业资质和人员资格标准发布机构名称（CZ0401002702）】验证不通过：数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（中华人民共和国住房和城乡建设部） 枚举值参见：E.5.4 企业资质和人员资格标准发布机构名称定义。若为暂估价项目，且企业资质和人员资格标准发布机构不是住建部，则该项的值填为“" + zjbfbzzr + "”。");
                                    err = false;
                                }
                            }
                            xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0401002703");
                            if (xeData != null)
                            {
                                zzlb = xeData.Value;
                                // Category, level and the FindZZ combination check are all skipped
                                // for rows carrying the substitute literal. The category must
                                // match zy and, when xbjg is set, also be in the zycb list.
                                if (zhzz != zjbfbzzr)
                                {
                                    if (!CheckHelper.IsMatch(zzlb, zy) || (xbjg && !zycbList.Contains(zzlb)))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CZ04010027）】下数据列【类别（CZ0401002703）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（" + string.Join("、", zzlbList) + "） 枚举值参见：E.5.5 施工企业资质类别定义；若为暂估价工程项目，且{CZ0401002702}的值为“中华人民共和国住房和城乡建设部”，则该数据项的值仅能为专业承包资质。");
                                        err = false;
                                    }
                                }
                            }
                            xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0401002704");
                            if (xeData != null)
                            {
                                zzdj = xeData.Value;
                                if (zhzz != zjbfbzzr)
                                {
                                    if (!CheckHelper.IsMatch(zzdj, qy))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CZ04010027）】下数据列【等级（CZ0401002704）】检验失败，数据格式：需必填 数据类型（string） 数据长度（10） 枚举：（特级、一级、二级、三级、不分级） 枚举值参见：E.5.6 施工企业资质等级定义。");
                                        err = false;
                                    }
                                }
                            }
                            if (zhzz != zjbfbzzr)
                            {
                                // FindZZ gets the three row values and true for this company
                                // table; the project-leader table below passes false. A false
                                // result means the combination is reported as not matching the
                                // catalogue.
                                if (!sgZZHelper.FindZZ(zhzz, zzlb, zzdj, true))
                                {
                                    errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CZ04010027）】下的数据列【企业资质和人员资格标准发布机构名称（CZ0401002702）】、【类别（CZ0401002703）】、【等级（CZ0401002704）】对应关系不符合企业资质标准");
                                    err = false;
                                }
                            }
                        }
                    }
                }
                // Project-leader qualification rows: the professional field must match cyjzp1 and
                // the triple must pass FindZZ with false. Both checks are skipped when the
                // category is 其他证书. For example, category 其他证书 with field 园林 passes; any other
                // category with 园林 fails both.
                xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CZ04010029").ToList();
                foreach (XElement xe in xeList)
                {
                    if (xe.Elements("数据行子目").Count() > 0)
                    {
                        foreach (XElement xechild in xe.Elements("数据行子目"))
                        {
                            zhzz = "";
                            zzlb = "";
                            zzdj = "";
                            xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0401002902");
                            if (xeData != null) zhzz = xeData.Value;
                            xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0401002903");
                            if (xeData != null) zzlb = xeData.Value;
                            xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0401002904");
                            if (xeData != null) zzdj = xeData.Value;
                            if (zzlb != "其他证书")
                            {
                                if (!CheckHelper.IsMatch(zzdj, cyjzp1))
                                {
                                    errMsg.AppendLine("数据表【项目负责人资格-资格条件（CZ04010029）】下数据列【专业（CZ0401002904）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（建筑工程、公路工程、铁路工程、民航机场工程、港口与航道工程、水利水电工程、市政公用工程、通信与广电工程、矿业工程、机电工程） 枚举值参见：E.5.8注册建造师注册专业定义。当{CZ0401002903}的值为“中华人民共和国一级建造师执业资格证书”时，该项枚举值参见“一级注册建造师专业定义”；当{CZ0401002903}的值为“中华人民共和国二级建造师执业资格证书”时，该项枚举值参见“二级注册建造师专业定义”；当{CZ0401002903}为其他值时，该项的值可以自行填写，无枚举项。");
                                    err = false;
                                }
                                if (!sgZZHelper.FindZZ(zhzz, zzlb, zzdj, false))
                                {
                                    errMsg.AppendLine("数据表【项目负责人资格-资格条件（CZ04010029）】下的数据列【资格标准发布机构名称（CZ0401002902）】、【类别（CZ0401002903）】、【专业（CZ0401002904）】对应关系不符合项目负责人资格标准");
                                    err = false;
                                }
                            }
                        }
                    }
                }

                //主要单位工程判断.
                if (!CheckZydwgc(dataList, new List<string>() { "CZ04080113", "CZ04080114" }))
                {
                    // CheckZydwgc gets the two table codes CZ04080113 and CZ04080114. A false
                    // result clears err and adds one combined message.
                    errMsg.AppendLine("数据表【主要单位工程一览表（适用河道、水闸、桥梁等工程）（CZ04080113）】、【主要单位工程一览表（适用房建工程）（CZ03080103）】、【主要单位工程一览表（适用其它工程）（CZ04080114）】其中一张表中至少需要一行数据");
                    err = false;
                }
                //河道项目判断.
                decimal hdfs = 0;
                decimal dfs = 0;
                if (dataList.Any(c => c.Name == "数据项子目" && !string.IsNullOrEmpty(c.Attribute("数据项代码").Value) && c.Attribute("数据项代码").Value.StartsWith("CP15")))
                {
                    //是否按打分制二.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP150006" && c.Value == "打分制（一）") > 0)
                    {
                        // Under 打分制（一）, CP150007 goes to CheckSjxBwk against validateConfig_Pbbf,
                        // the evaluation-method config. Under any other value it must be empty.
                        CheckSjxBwk("CP150007", dataList, validateConfig_Pbbf, ref errMsg, ref err);
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP150007" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            jyData = CheckHelper.GetColumnValidateData("CP150007", validateConfig_Pbbf, out dataName);
                            if (!string.IsNullOrEmpty(dataName))
                                errMsg.AppendLine(dataName);
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig_Pbbf.EnumDataList, "2", true));
                            err = false;
                        }
                    }
                }
                else if (dataList.Any(c => c.Name == "数据项子目" && !string.IsNullOrEmpty(c.Attribute("数据项代码").Value) && c.Attribute("数据项代码").Value.StartsWith("CP16")))
                {
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP160011");
                    // For CP16, CP160011 plus CP160007 must equal hdfs. hdfs is 95 before the 4.9
                    // label and 100 from then on. For example, 60 + 40 passes at 4.9 and fails
                    // before it. The values are read with decimal.Parse.
                    dfs = decimal.Parse(xeData.Value);
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP160007");
                    hdfs = 95m;
                    if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_9_2021") >= 0)
                        hdfs = 100m;

                    if (dfs + decimal.Parse(xeData.Value) != hdfs)
                    {
                        jyData = CheckHelper.GetColumnValidateData("CP160011", validateConfig_Pbbf, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig_Pbbf.EnumDataList, "2", true));
                        err = false;
                    }
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP160013");
                    // CP160011 must also exceed CP160013 by at least 10. For example, 60 and 50
                    // pass (difference 10), while 60 and 55 fail (difference 5).
                    if (dfs - decimal.Parse(xeData.Value) < 10)
                    {
                        jyData = CheckHelper.GetColumnValidateData("CP160013", validateConfig_Pbbf, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig_Pbbf.EnumDataList, "2", true));
                        err = false;
                    }
                }
                else if (dataList.Any(c => c.Name == "数据项子目" && !string.IsNullOrEmpty(c.Attribute("数据项代码").Value) && c.Attribute("数据项代码").Value.StartsWith("CP17")))
                {
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP170011");
                    // CP17 follows the same two rules using CP170011, CP170004 and CP170013.
                    dfs = decimal.Parse(xeData.Value);
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP170004");
                    hdfs = 95m;
                    if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_9_2021") >= 0)
                        hdfs = 100m;

                    if (dfs + decimal.Parse(xeData.Value) != hdfs)
                    {
                        jyData = CheckHelper.GetColumnValidateData("CP170011", validateConfig_Pbbf, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig_Pbbf.EnumDataList, "2", true));
                        err = false;
                    }
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP170013");
                    if (dfs - decimal.Parse(xeData.Value) < 10)
                    {
                        jyData = CheckHelper.GetColumnValidateData("CP170013", validateConfig_Pbbf, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig_Pbbf.EnumDataList, "2", true));
                        err = false;
                    }
                }

                xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04020093");
                if (xeData != null && !string.IsNullOrEmpty(xeData.Value) && xeData.Value.Contains("招标人委托招标代理机构发布补充招标文件及后续招投标活动"))
                {
                    // isNotZbr is an output flag only and never affects err. It is set when
                    // CZ04020093 contains the fixed delegation phrase anywhere in its text.
                    isNotZbr = true;
                }

                #region 验证项目专用上海市施工标2019
                if (znpfz)
                {
                    // currMethod is the prefix of the first evaluation-method table found, checked
                    // in the fixed order CP15, CP16, CP17, CP31, CP32, CP33, CP34. If none exists
                    // it stays empty, and then a CZ04030147 value such as CP15 no longer matches.
                    string currMethod = "";
                    if (dataList.Any(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP150001"))
                        currMethod = "CP15";
                    else if (dataList.Any(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP160001"))
                        currMethod = "CP16";
                    else if (dataList.Any(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP170001"))
                        currMethod = "CP17";
                    else if (dataList.Any(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP310001"))
                        currMethod = "CP31";
                    else if (dataList.Any(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP320001"))
                        currMethod = "CP32";
                    else if (dataList.Any(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP330001"))
                        currMethod = "CP33";
                    else if (dataList.Any(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP340001"))
                        currMethod = "CP34";

                    xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04030147");
                    if (xeData != null)
                    {
                        if (xeData.Value != currMethod)
                        {
                            // CZ04030147 is compared with the prefix itself. For example, a CP16
                            // table needs CZ04030147 to be exactly CP16.
                            errMsg.AppendLine("数据项【评标办法编号（CZ04030147）】的值（" + xeData.Value + "）应与{CZ04030110}中定义的评标办法保持一致（" + currMethod + "）。");
                        }
                    }

                    // bfDic maps each method prefix to the name that CZ04030111 must hold. An
                    // empty currMethod finds no entry, so the name comparison is skipped.
                    Dictionary<string, string> bfDic = new Dictionary<string, string>();
                    bfDic.Add("CP15", "经评审的合理低价法");
                    bfDic.Add("CP16", "综合评估法（一）");
                    bfDic.Add("CP17", "综合评估法（二）");
                    bfDic.Add("CP31", "经评审的合理低价法");
                    bfDic.Add("CP32", "综合评估法方法A");
                    bfDic.Add("CP33", "综合评估法方法B");
                    bfDic.Add("CP34", "有担保的澄清低价法");
                    if (bfDic.Keys.Contains(currMethod))
                    {
                        dataName = bfDic[currMethod];
                        xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04030111");
                        if (xeData != null)
                        {
                            if (xeData.Value != dataName)
                            {
                                errMsg.AppendLine("数据项【评标办法名称（CZ04030111）】的值（" + xeData.Value + "）应与{CZ04030110}中定义的评标办法保持一致（" + dataName + "）。");
                            }
                        }
                    }

                    //评标办法（CZ04030162）中CP31对应经评审的合理低价法2025版
                    bfDic["CP31"] = "经评审的合理低价法2025版";
                    // CP31 is remapped to its newer name only after the CZ04030111 comparison, so
                    // that comparison still uses the older name. From the 4.19 label onward,
                    // CZ04030162 is compared using the updated map.
                    if (znyq && bfDic.Keys.Contains(currMethod))
                    {
                        dataName = bfDic[currMethod];
                        xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04030162");
                        if (xeData != null)
                        {
                            if (xeData.Value != dataName)
                            {
                                errMsg.AppendLine("数据项【评标办法（CZ04030162）】的值（" + xeData.Value + "）应与{CZ04030110}中定义的评标办法对应（" + dataName + "）。");
                            }
                        }
                    }
                }
                #endregion

            }
            #endregion

            #region 施工投标
            else if (packInfo.PackageType == WjType.CTB)
            {
                //--------身份证件号码有效性验证start----
                zhzz_chk = true;
                //7)	被授权委托人身份证件号码验证
                zhzz_chk = CheckOtherBussiness.CheckSfzCdForSjx("CT04010014", "CT04010015", dataList, validateConfig, errMsg);
                // In the CTB block, the item-pair check above and the table checks below each
                // report through their own boolean. Each call takes a table code and two column
                // codes for the document type and number, and every failed result clears err.
                if (!zhzz_chk)
                    err = false;

                //附件1：投标人成员名单
                //18)	统一社会信用代码验证
                zhzz_chk = CheckOtherBussiness.CheckSfzCdForSjb("CT04020018", "CT0402001808", "CT0402001809", dataList, validateConfig, errMsg);
                if (!zhzz_chk)
                    err = false;

                //附件3：项目管理机构人员组成表
                //项目负责人证件号码
                zhzz_chk = CheckOtherBussiness.CheckSfzCdForSjb("CT04020023", "CT0402002303", "CT0402002304", dataList, validateConfig, errMsg);
                if (!zhzz_chk)
                    err = false;


                //24)	项目负责人简历表子目_11SJ项目负责人证件号码验证
                zhzz_chk = CheckOtherBussiness.CheckSfzCdForSjb("CT04020024", "CT0402002404", "CT0402002405", dataList, validateConfig, errMsg);
                if (!zhzz_chk)
                    err = false;

                #region "投标人其他附件（1、附件5） 第8条"
                // The authorised-person fields form a group: if any one of them has a value, all
                // of them must. From the 4.13 label the group has four items including CT04010043;
                // before it, three. When none has a value, nothing is checked.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010013" && !string.IsNullOrEmpty(c.Value)) > 0
                    || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010015" && !string.IsNullOrEmpty(c.Value)) > 0
                    || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010014" && !string.IsNullOrEmpty(c.Value)) > 0
                    || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010043" && !string.IsNullOrEmpty(c.Value)) > 0
                    )
                {
                    // This negated test is the same as FileVersionDb returning zero or more, so
                    // the four-item rule covers the 4.13 label and later.
                    if (!(CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_13_2021") < 0))
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010013" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010015" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010014" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010043" && string.IsNullOrEmpty(c.Value)) > 0
                        )
                        {
                            errMsg.AppendLine("当数据项【被授权委托人姓名（CT04010013）】、【被授权委托人证件号码（CT04010015）】、【被授权委托人证件类型（CT04010014）】、【代理人联系方式（CT04010043）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010013" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010015" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010014" && string.IsNullOrEmpty(c.Value)) > 0
                        )
                        {
                            errMsg.AppendLine("当数据项【被授权委托人姓名（CT04010013）】、【被授权委托人证件号码（CT04010015）】、【被授权委托人证件类型（CT04010014）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }





                }
                #endregion
                #region "投标函 第5条"

                // d1 is the total bid price from CT04030036, and v1 is its text form from
                // CT04030037. A missing or empty total leaves d1 at 0, and v1 must still be one of
                // the forms GetUpperFromDecimal returns for that number.
                decimal d1 = 0;
                string v1 = "";
                xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04030036");
                if (xeData != null && !string.IsNullOrEmpty(xeData.Value)) d1 = decimal.Parse(xeData.Value);
                xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04030037");
                if (xeData != null && !string.IsNullOrEmpty(xeData.Value)) v1 = xeData.Value;
                List<string> bfjz = CheckHelper.GetUpperFromDecimal(d1);
                if (!bfjz.Contains(v1))
                {
                    jyData = CheckHelper.GetColumnValidateData("CT04030037", validateConfig, out dataName);
                    if (!string.IsNullOrEmpty(dataName))
                        errMsg.AppendLine(dataName);
                    if (jyData != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));
                    err = false;
                }
                decimal d2 = 0;
                xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04030031");
                // d2 adds up the component amounts that are present and non-empty. CT04030034 is
                // left out from the 4.16 label on. For example, 800 + 150 + 50 = 1000 matches a
                // total of 1000, while a total of 1001 fails.
                if (xeData != null && !string.IsNullOrEmpty(xeData.Value)) d2 = d2 + decimal.Parse(xeData.Value);

                xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04030032");
                if (xeData != null && !string.IsNullOrEmpty(xeData.Value)) d2 = d2 + decimal.Parse(xeData.Value);

                xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04030033");
                if (xeData != null && !string.IsNullOrEmpty(xeData.Value)) d2 = d2 + decimal.Parse(xeData.Value);
                if (!kggd)
                {
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04030034");
                    if (xeData != null && !string.IsNullOrEmpty(xeData.Value)) d2 = d2 + decimal.Parse(xeData.Value);
                }

                xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04030035");
                if (xeData != null && !string.IsNullOrEmpty(xeData.Value)) d2 = d2 + decimal.Parse(xeData.Value);

                xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04030042");
                if (xeData != null && !string.IsNullOrEmpty(xeData.Value)) d2 = d2 + decimal.Parse(xeData.Value);

                if (d1 != d2)
                {
                    jyData = CheckHelper.GetColumnValidateData("CT04030036", validateConfig, out dataName);
                    if (!string.IsNullOrEmpty(dataName))
                        errMsg.AppendLine(dataName);
                    if (jyData != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));
                    err = false;
                }
                #endregion

                #region "投标人成员名单（附件1） 第6条"
                //1.投标人成员是否非空
                if (dataList.Count(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020018") != 1)
                {
                    // The member list must occur as exactly one table element. Zero tables or two
                    // tables both fail, and the row checks below are then skipped.
                    errMsg.AppendLine("数据表【投标人成员名单（CT04020018）】 需必填 且唯一");
                    err = false;
                }
                else
                {
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020018");
                    if (xeData.Elements("数据行子目").Count() == 0)
                    {
                        errMsg.AppendLine("数据表【投标人成员名单（CT04020018）】 需必填");
                        err = false;
                    }
                    else
                    {
                        //2.成员是否有重复的统一社会信用代码
                        List<string> tbdwList = new List<string>();
                        //3.是否牵头单位
                        int tbdwN = 0;
                        // Each row adds its credit-code values to tbdwList, duplicates included.
                        // tbdwN counts rows whose lead-member column is 是.
                        foreach (XElement xeTable in xeData.Elements("数据行子目").ToList())
                        {
                            if (xeTable.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0402001805" && p.Value == "是") > 0)
                            {
                                tbdwN = tbdwN + 1;
                            }
                            foreach (XElement tbdwxe in xeTable.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0402001803").ToList())
                            {
                                // A duplicated code is reported for every repeat but is still
                                // added. Two rows with the same code therefore give a list length
                                // of 2.
                                if (tbdwList.Contains(tbdwxe.Value))
                                {
                                    errMsg.AppendLine("数据表【投标人成员名单（CT04020018）】下的数据列【统一社会信用代码（CT0402001803）】存在重复的值");
                                    err = false;
                                }
                                tbdwList.Add(tbdwxe.Value);
                            }
                        }

                        //4.验证投标人成员个数
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010017" && c.Value == "是") > 0)
                        {
                            // A joint bid (CT04010017 equal to 是) needs at least two entries and
                            // one lead member. Any other value allows at most one entry. More than
                            // one lead member fails in both cases.
                            if (tbdwList.Count < 2)
                            {
                                errMsg.AppendLine("当【是否联合体】（CT04010017）的值为是时,数据表【投标人成员名单（CT04020018）】下的数据数需大于一条");
                                err = false;
                            }
                            if (tbdwN == 0)
                            {
                                errMsg.AppendLine("当【是否联合体】（CT04010017）的值为是时,数据表【投标人成员名单（CT04020018）】下需有牵头单位");
                                err = false;
                            }
                        }
                        else
                        {
                            if (tbdwList.Count > 1)
                            {
                                errMsg.AppendLine("当【是否联合体】（CT04010017）的值为否时,数据表【投标人成员名单（CT04020018）】下的数据数只能有一条");
                                err = false;
                            }
                        }

                        //5.验证牵头单位个数
                        if (tbdwN > 1)
                        {
                            errMsg.AppendLine("数据表【投标人成员名单（CT04020018）】下的数据列【是否牵头单位（CT0402001805）】牵头单位不能超过一家");
                            err = false;
                        }

                        //附件2：拟委任的项目负责人身份信息
                        xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020019").ToList();
                        // The four attachment tables that follow (CT04020019 to CT04020022) share
                        // one rule: the first column of each row must be one of the member credit
                        // codes collected above. GetTableColumnValidateData supplies the message
                        // data for that table column, and the third argument to GetCheckDataInfo
                        // is 1 here instead of 2.
                        jyData = CheckHelper.GetTableColumnValidateData("CT04020019", "CT0402001901", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                        {
                            errMsg.AppendLine(dataName);
                            err = false;
                        }
                        foreach (XElement xe in xeList)
                        {
                            foreach (XElement xechild in xe.Elements("数据行子目"))
                            {
                                // Rows are checked one at a time. A table with three rows holding
                                // unknown codes adds three copies of the same message.
                                if (xechild.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0402001901" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (jyData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }

                            }
                        }

                        xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020020").ToList();
                        jyData = CheckHelper.GetTableColumnValidateData("CT04020020", "CT0402002001", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                        {
                            errMsg.AppendLine(dataName);
                            err = false;
                        }
                        //附件3: 项目管理机构人员组成表
                        foreach (XElement xe in xeList)
                        {
                            foreach (XElement xechild in xe.Elements("数据行子目"))
                            {
                                if (xechild.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0402002001" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (jyData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }

                            }
                        }
                        xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020021").ToList();
                        jyData = CheckHelper.GetTableColumnValidateData("CT04020021", "CT0402002101", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                        {
                            errMsg.AppendLine(dataName);
                            err = false;
                        }
                        foreach (XElement xe in xeList)
                        {
                            foreach (XElement xechild in xe.Elements("数据行子目"))
                            {
                                if (xechild.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0402002101" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (jyData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }

                            }
                        }
                        //附件4: 项目机械设备情况表
                        xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020022").ToList();
                        jyData = CheckHelper.GetTableColumnValidateData("CT04020022", "CT0402002201", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                        {
                            errMsg.AppendLine(dataName);
                            err = false;
                        }
                        foreach (XElement xe in xeList)
                        {
                            foreach (XElement xechild in xe.Elements("数据行子目"))
                            {
                                if (xechild.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0402002201" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (jyData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }

                            }
                        }
                    }
                }
                #endregion

                #region "项目管理机构人员组成表（附件3：）"
                // xmfzrList_ry maps ID number to name for the project leaders in the staffing
                // table. xmfzrList does the same for the leader resume table. xmfzrzyList gathers
                // every role value from the staffing table for the required-roles check.
                Dictionary<string, string> xmfzrList = new Dictionary<string, string>();
                Dictionary<string, string> xmfzrList_ry = new Dictionary<string, string>();
                List<string> xmfzrzyList = new List<string>();
                xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020023").ToList();
                jyData = CheckHelper.GetTableColumnValidateData("CT04020023", "CT0402002304", validateConfig, out dataName);
                if (!string.IsNullOrEmpty(dataName))
                {
                    errMsg.AppendLine(dataName);
                }
                foreach (XElement xe in xeList)
                {
                    foreach (XElement xechild in xe.Elements("数据行子目"))
                    {
                        xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0402002301");
                        if (xeData != null)
                        {
                            xmfzrzyList.Add(xeData.Value);
                            // Only rows whose role is 项目负责人 enter xmfzrList_ry. A row without the
                            // name column CT0402002302 is left out, so the cross-check below
                            // reports that person as missing from the resume side.
                            if (xeData.Value == "项目负责人")
                            {
                                xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0402002304");
                                if (xeData != null)
                                {
                                    string sfzhm = xeData.Value;
                                    // The same ID number twice in project-leader rows is reported,
                                    // and the first row's name is kept.
                                    if (xmfzrList_ry.Keys.Contains(sfzhm))
                                    {
                                        errMsg.AppendLine("数据表【项目管理机构人员组成表（CT04020023）】下的数据列【证件号码（CT0402002304）】不能重复，存在重复的值：" + sfzhm);
                                        err = false;
                                    }
                                    else
                                    {
                                        xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0402002302");
                                        if (xeData != null)
                                            xmfzrList_ry.Add(sfzhm, xeData.Value);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                #region "项目负责人简历表（附件4：）"
                xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020024").ToList();
                jyData = CheckHelper.GetTableColumnValidateData("CT04020024", "CT0402002405", validateConfig, out dataName);
                if (!string.IsNullOrEmpty(dataName))
                {
                    errMsg.AppendLine(dataName);
                }
                foreach (XElement xe in xeList)
                {
                    foreach (XElement xechild in xe.Elements("数据行子目"))
                    {
                        xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0402002405");
                        if (xeData != null)
                        {
                            string sfzhm = xeData.Value;
                            // Resume rows are keyed the same way by CT0402002405, with the name
                            // taken from CT0402002401. Duplicate ID numbers are reported and the
                            // first name is kept.
                            if (xmfzrList.Keys.Contains(sfzhm))
                            {
                                errMsg.AppendLine("数据表【项目负责人简历表（CT04020024）】下的数据列【项目负责人证件号码（CT0402002405）】不能重复，存在重复的值：" + sfzhm);
                                err = false;
                            }
                            else
                            {
                                xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0402002401");
                                if (xeData != null)
                                    xmfzrList.Add(sfzhm, xeData.Value);
                            }
                        }

                        xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0402002408");
                        if (xeData != null)
                        {
                            // Every resume row must give exactly 项目负责人 in its role column. An
                            // absent column passes.
                            if (xeData.Value != "项目负责人")
                            {
                                errMsg.AppendLine("数据表【项目负责人简历表（CT04020024）】下的数据列【拟在本工程任职（CT0402002408）】的值默认为“项目负责人”");
                                err = false;
                            }
                        }
                    }
                }

                // Except compares the name and ID pairs in each direction using NameIdPair's
                // equality. For example, staffing holding (A, 1) and resume holding (A, 2) fail
                // both directions and list A1 and A2. The messages join name and ID with no
                // separator.
                List<NameIdPair<string, string>> excList = xmfzrList_ry.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();
                if (excList.Count > 0)
                {
                    errMsg.AppendLine("数据表【项目管理机构人员组成表（CT04020023）】下职务为“项目负责人”的姓名和证件号码在数据表【项目负责人简历表（CT04020024）】中未查到，姓名和证件号码信息：" + string.Join("、", excList.Select(c => c.xm + c.sfz).ToList()));
                    err = false;
                }
                excList = xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(xmfzrList_ry.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();
                if (excList.Count > 0)
                {
                    errMsg.AppendLine("数据表【项目负责人简历表（CT04020024）】下项目负责人的姓名和证件号码在数据表【项目管理机构人员组成表（CT04020023）】下职务为“项目负责人”中未查到，姓名和证件号码信息：" + string.Join("、", excList.Select(c => c.xm + c.sfz).ToList()));
                    err = false;
                }


                //项目负责人、技术负责人、质量负责人、安全负责人都必须存在
                if (!xmfzrzyList.Any(c => c == "项目负责人")
                    || !xmfzrzyList.Any(c => c == "技术负责人")
                    || !(xmfzrzyList.Any(c => c == "质量负责人") || xmfzrzyList.Any(c => c == "工程质量负责人"))
                    || !(xmfzrzyList.Any(c => c == "安全负责人") || xmfzrzyList.Any(c => c == "施工安全负责人")))
                {
                    // The staffing table must include 项目负责人 and 技术负责人, plus one of the two
                    // quality-role names and one of the two safety-role names. For example,
                    // 工程质量负责人 satisfies the quality role.
                    jyData = CheckHelper.GetTableColumnValidateData("CT04020023", "CT0402002301", validateConfig, out dataName);
                    if (!string.IsNullOrEmpty(dataName))
                    {
                        errMsg.AppendLine(dataName);
                    }
                    if (jyData != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "1", true));

                    err = false;
                }
                #endregion

                #region "主要单位工程一览表（附件5：）"
                xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020025").ToList();
                //附件5主要单位工程一览表
                jyData = CheckHelper.GetTableColumnValidateData("CT04020025", "CT0402002508", validateConfig, out dataName);
                if (!string.IsNullOrEmpty(dataName))
                {
                    errMsg.AppendLine(dataName);
                    err = false;
                }
                foreach (XElement xe in xeList)
                {
                    foreach (XElement xechild in xe.Elements("数据行子目"))
                    {
                        // The CT0402002508 column of the unit-works table must hold an ID number
                        // that appears in the resume table, that is, a key of xmfzrList. Rows
                        // whose ID is found only in the staffing table still fail.
                        if (xechild.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0402002508" && !xmfzrList.Keys.Contains(p.Value)) > 0)
                        {
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "1", true));
                            err = false;
                        }

                    }
                }
                #endregion

                #region "项目拟投入资源一览表（附件6）"
                xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020026").ToList();
                jyData = CheckHelper.GetTableColumnValidateData("CT04020026", "CT0402002606", validateConfig, out dataName);
                if (!string.IsNullOrEmpty(dataName))
                {
                    errMsg.AppendLine(dataName);
                    err = false;
                }
                foreach (XElement xe in xeList)
                {
                    foreach (XElement xechild in xe.Elements("数据行子目"))
                    {
                        // The resources table follows the same rule through its CT0402002606
                        // column.
                        if (xechild.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0402002606" && !xmfzrList.Keys.Contains(p.Value)) > 0)
                        {
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "1", true));
                            err = false;
                        }

                    }
                }
                #endregion

            }
            #endregion

            #region 施工资审
            else if (packInfo.PackageType == WjType.CZY)
            {


                // In the CZY block, xbjg is derived the same way from a CY04000002 value of length
                // 8 and drives the same issuing-body and category rules in the CY04010024 table.
                xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04000002");
                if (xeData != null && !string.IsNullOrEmpty(xeData.Value))
                {
                    if (xeData.Value.Length == 8)
                        xbjg = true;
                }

                //身份证
                zhzz_chk = true;
                // Only one item-level ID check runs in this block, for the pair CY04000011 and
                // CY04000012.
                zhzz_chk = CheckOtherBussiness.CheckSfzCdForSjx("CY04000011", "CY04000012", dataList, validateConfig, errMsg);
                if (!zhzz_chk)
                    err = false;

                //4.终止代码
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04000008" && !string.IsNullOrEmpty(c.Value)) > 0)
                {
                    // A non-empty CY04000008 sends three codes to CheckSjxBwk, just as the CZB
                    // block does with its own codes.
                    CheckSjxBwk("CY04000009", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("CY04010036", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("CY04010037", dataList, validateConfig, ref errMsg, ref err);
                }

                if (!kqzntb)
                {
                    // Before the 4.11 label, a non-empty CY04010033 must contain the download
                    // phrase for the prequalification document. From the 4.11 label this rule is
                    // skipped.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010033" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains("通过上海市建设工程交易服务中心电子招标投标交易服务平台下载资格预审文件")) > 0)
                    {
                        jyData = CheckHelper.GetColumnValidateData("CY04010033", validateConfig, out dataName);

                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));

                        err = false;
                    }
                }
                xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010034");
                if (xeData != null)
                {
                    // An empty or malformed CY04010034 value is reported against that item; an
                    // unparsable CY04010035 value is reported against CY04010035.
                    DateTime kbT;
                    bool kbOk = DateTime.TryParse(xeData.Value, out kbT);
                    if (!kbOk)
                    {
                        jyData = CheckHelper.GetColumnValidateData("CY04010034", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010035");
                    if (kbOk && xeData != null)
                    {
                        DateTime jzT;
                        // As in the CZB block, the CY04010035 date must be at least four calendar
                        // days after CY04010034.
                        if (!DateTime.TryParse(xeData.Value, out jzT) || kbT.Date.AddDays(4) > jzT.Date)
                        {
                            jyData = CheckHelper.GetColumnValidateData("CY04010035", validateConfig, out dataName);
                            if (!string.IsNullOrEmpty(dataName))
                                errMsg.AppendLine(dataName);
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));
                            err = false;
                        }
                    }
                }
                xeList = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010040").ToList();
                //是否线上开标
                if (xeList.Count > 0)
                {
                    if (xeList.Count(c => c.Value == "是") > 0)
                    {
                        xsOpen = true;
                        // With online opening, non-empty CY04010041 and CY04010049 must each
                        // contain their fixed phrase, and CY04020058 must be empty. For example,
                        // any text in CY04020058 fails.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010041" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains("上海市建设工程交易服务中心电子招标投标交易服务平台远程开启")) > 0)
                        {
                            jyData = CheckHelper.GetColumnValidateData("CY04010041", validateConfig, out dataName);

                            if (!string.IsNullOrEmpty(dataName))
                                errMsg.AppendLine(dataName);
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));

                            err = false;
                        }
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010049" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains("上海市建设工程交易服务中心电子招标投标交易服务平台远程开标（上海市建设工程交易服务中心官网：http://www.shcpe.cn）")) > 0)
                        {
                            jyData = CheckHelper.GetColumnValidateData("CY04010049", validateConfig, out dataName);

                            if (!string.IsNullOrEmpty(dataName))
                                errMsg.AppendLine(dataName);
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));

                            err = false;
                        }
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04020058" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            jyData = CheckHelper.GetColumnValidateData("CY04020058", validateConfig, out dataName);

                            if (!string.IsNullOrEmpty(dataName))
                                errMsg.AppendLine(dataName);
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));

                            err = false;
                        }
                    }
                    else
                    {
                        // With offline opening, CY04020059 goes to CheckSjxBwk only before the
                        // 4.11 label.
                        if (!kqzntb)
                        {
                            CheckSjxBwk("CY04020059", dataList, validateConfig, ref errMsg, ref err);
                        }
                    }
                }
                if (!kqzntb)
                {
                    // The next two fixed-phrase rules, for CY04010044 and CY04010048, also apply
                    // only before the 4.11 label.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010044" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains("通过上海市建设工程交易服务中心电子招标投标交易服务平台下载招标文件")) > 0)
                    {
                        jyData = CheckHelper.GetColumnValidateData("CY04010044", validateConfig, out dataName);

                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));

                        err = false;
                    }
                }
                xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010045");
                if (xeData != null)
                {
                    // An empty or malformed CY04010045 value is reported against that item; an
                    // unparsable CY04010046 value is reported against CY04010046.
                    DateTime kbT;
                    bool kbOk = DateTime.TryParse(xeData.Value, out kbT);
                    if (!kbOk)
                    {
                        jyData = CheckHelper.GetColumnValidateData("CY04010045", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010046");
                    if (kbOk && xeData != null)
                    {
                        DateTime jzT;
                        // The CY04010046 date must likewise be at least four calendar days after
                        // CY04010045.
                        if (!DateTime.TryParse(xeData.Value, out jzT) || kbT.Date.AddDays(4) > jzT.Date)
                        {
                            jyData = CheckHelper.GetColumnValidateData("CY04010046", validateConfig, out dataName);
                            if (!string.IsNullOrEmpty(dataName))
                                errMsg.AppendLine(dataName);
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));
                            err = false;
                        }
                    }
                }
                if (!kqzntb)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010048" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains("投标人应在投标截止时间前将已完成数字签名的电子投标文件加密上传至上海市建设工程交易服务中心电子招标投标交易服务平台")) > 0)
                    {
                        jyData = CheckHelper.GetColumnValidateData("CY04010048", validateConfig, out dataName);

                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));

                        err = false;
                    }
                }

                bool znpbhg = true;

                // The superior and subordinate pairing between CY04010028 and CY04020059 works as
                // in the CZB block. An empty CY04020059 is accepted only with online opening.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010028" && c.Value == "上级公司") > 0)
                {
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04020059");
                    if (xeData != null)
                    {
                        if (xsOpen && !string.IsNullOrEmpty(xeData.Value) && xeData.Value != "下级公司")
                        {
                            znpbhg = false;
                        }
                        if (!xsOpen && xeData.Value != "下级公司")
                        {
                            znpbhg = false;
                        }
                    }
                }
                else if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010028" && c.Value == "下级公司") > 0)
                {

                    xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04020059");
                    if (xeData != null)
                    {
                        if (xsOpen && !string.IsNullOrEmpty(xeData.Value) && xeData.Value != "上级公司")
                        {
                            znpbhg = false;
                        }
                        if (!xsOpen && xeData.Value != "上级公司")
                        {
                            znpbhg = false;
                        }
                    }
                }

                // The failure is reported only if CY04020059 exists. znpbhg can only be false when
                // that item was found, so this re-lookup always succeeds on that path.
                if (!znpbhg)
                {
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04020059");
                    if (xeData != null)
                    {
                        jyData = CheckHelper.GetColumnValidateData("CY04020059", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                            errMsg.AppendLine(dataName);
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));

                        err = false;
                    }
                }
                if (!kqzntb)
                {
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04020061");
                    // The CY04020061 method decides which follow-up items are required and which
                    // must stay empty. This whole section runs only before the 4.11 label.
                    if (xeData.Value == "有限数量制")
                    {
                        // Under 有限数量制, CY04030074 must be empty. Under the other methods it goes
                        // to CheckSjxBwk.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04030074" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            jyData = CheckHelper.GetColumnValidateData("CY04030074", validateConfig, out dataName);
                            if (!string.IsNullOrEmpty(dataName))
                                errMsg.AppendLine(dataName);
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2"));
                            err = false;
                        }
                    }
                    else
                    {
                        CheckSjxBwk("CY04030074", dataList, validateConfig, ref errMsg, ref err);
                    }
                    // CY04030075 goes to CheckSjxBwk for 合格制（方法二） and 有限数量制 and must be empty
                    // otherwise. CY04030076 goes to CheckSjxBwk only for 合格制（方法二） and must be
                    // empty otherwise.
                    if (xeData.Value == "合格制（方法二）" || xeData.Value == "有限数量制")
                    {
                        CheckSjxBwk("CY04030075", dataList, validateConfig, ref errMsg, ref err);
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04030075" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            jyData = CheckHelper.GetColumnValidateData("CY04030075", validateConfig, out dataName);
                            if (!string.IsNullOrEmpty(dataName))
                                errMsg.AppendLine(dataName);
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2"));
                            err = false;
                        }
                    }
                    if (xeData.Value == "合格制（方法二）")
                    {
                        CheckSjxBwk("CY04030076", dataList, validateConfig, ref errMsg, ref err);
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04030076" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            jyData = CheckHelper.GetColumnValidateData("CY04030076", validateConfig, out dataName);
                            if (!string.IsNullOrEmpty(dataName))
                                errMsg.AppendLine(dataName);
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2"));
                            err = false;
                        }
                    }
                    if (xeData.Value == "合格制（方法一）" || xeData.Value == "合格制（方法二）")
                    {
                        // Both 合格制 methods send CY04030078, CY04030080 and CY04030082 to
                        // CheckSjxBwk. From the 4.10 label, CY04030082 must also equal a fixed
                        // sentence that depends on the method. 有限数量制 and any other value require
                        // all three to be empty.
                        CheckSjxBwk("CY04030078", dataList, validateConfig, ref errMsg, ref err);
                        CheckSjxBwk("CY04030080", dataList, validateConfig, ref errMsg, ref err);
                        CheckSjxBwk("CY04030082", dataList, validateConfig, ref errMsg, ref err);
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_10_2021") >= 0)
                        {
                            string jcjz = "";
                            if (xeData.Value == "合格制（方法一）")
                                jcjz = "资格预审评审委员会根据结果确定。";
                            else
                                jcjz = "招标人根据评审结果，通过单位集体决策机制确定。";
                            // The comparison is exact, so the method-one sentence entered under
                            // 合格制（方法二） fails.
                            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04030082" && c.Value == jcjz) == 0)
                            {
                                jyData = CheckHelper.GetColumnValidateData("CY04030082", validateConfig, out dataName);
                                if (!string.IsNullOrEmpty(dataName))
                                    errMsg.AppendLine(dataName);
                                if (jyData != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2"));
                                err = false;
                            }
                        }
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04030078" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            jyData = CheckHelper.GetColumnValidateData("CY04030078", validateConfig, out dataName);
                            if (!string.IsNullOrEmpty(dataName))
                                errMsg.AppendLine(dataName);
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2"));
                            err = false;
                        }
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04030080" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            jyData = CheckHelper.GetColumnValidateData("CY04030080", validateConfig, out dataName);
                            if (!string.IsNullOrEmpty(dataName))
                                errMsg.AppendLine(dataName);
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2"));
                            err = false;
                        }
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04030082" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            jyData = CheckHelper.GetColumnValidateData("CY04030082", validateConfig, out dataName);
                            if (!string.IsNullOrEmpty(dataName))
                                errMsg.AppendLine(dataName);
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2"));
                            err = false;
                        }

                    }
                    if (xeData.Value == "有限数量制")
                    {
                        // 有限数量制 sends CY04030083 to CheckSjxBwk and requires rows in the first
                        // CY04030084 scoring table.
                        CheckSjxBwk("CY04030083", dataList, validateConfig, ref errMsg, ref err);
                        XElement xeDatagrid = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY04030084");
                        if (xeDatagrid.Elements("数据行子目").Count() == 0)
                        {
                            errMsg.AppendLine("数据表【评分标准（CY04030084）】 当{CY04020061}的值为“有限数量制”时，该表必填，否则该表不填。");
                            err = false;
                        }
                    }
                    else
                    {
                        // Under the other methods, every CY04030083 item must be 否, so an empty
                        // value also fails. The scoring table, if present, must have no rows.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04030083" && c.Value != "否") > 0)
                        {
                            jyData = CheckHelper.GetColumnValidateData("CY04030083", validateConfig, out dataName);
                            if (!string.IsNullOrEmpty(dataName))
                                errMsg.AppendLine(dataName);
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2"));
                            err = false;
                        }
                        XElement xeDatagrid = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY04030084");
                        if (xeDatagrid != null)
                        {
                            if (xeDatagrid.Elements("数据行子目").Count() > 0)
                            {
                                errMsg.AppendLine("数据表【评分标准（CY04030084）】 当{CY04020061}的值为“有限数量制”时，该表必填，否则该表不填。");
                                err = false;
                            }
                        }
                    }
                }



                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04030083" && c.Value == "是") > 0)
                {
                    // CY04050093 goes to CheckSjxBwk whenever CY04030083 is 是, whatever the
                    // version.
                    CheckSjxBwk("CY04050093", dataList, validateConfig, ref errMsg, ref err);
                }

                #region 批量资格预审项目清单
                // The batch prequalification list follows the same rules as the CZB batch tender
                // list, using CY04010031, the CY04010032 table and the CY04000001, CY04000002 and
                // CY04000005 items. Exactly one main section, at least two distinct keys, and a
                // key and name matching the package are required.
                bool zsqzb = false;
                //批量资格预审项目标段清单是否有数据
                xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY04010032").ToList();
                foreach (XElement xe in xeList)
                {
                    foreach (XElement xechild in xe.Elements("数据行子目"))
                    {
                        if (xechild.Elements("数据列子目").Any())
                        {
                            zsqzb = true;
                            break;
                        }
                    }
                    if (zsqzb)
                        break;
                }

                if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010031" && c.Value == "是"))
                {
                    if (!zsqzb)
                    {
                        errMsg.AppendLine("当【是否批量资格预审（CY04010031）】值为“是”时，数据表【批量资格预审项目标段清单（CY04010032）】必填");
                        err = false;
                    }
                    else
                    {
                        Dictionary<string, string> bds = new Dictionary<string, string>();
                        int zbdN = 0;
                        foreach (XElement xeOne in xeList)
                        {
                            foreach (XElement xeOnec in xeOne.Elements("数据行子目"))
                            {
                                if (xeOnec.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CY0401003204" && p.Value == "是") > 0)
                                {
                                    zbdN = zbdN + 1;
                                }
                                xeData = xeOnec.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0401003201");
                                if (xeData != null)
                                {
                                    // Keys are again the report number and section number
                                    // concatenated, so B with 02 gives the key B02.
                                    string key = xeData.Value + xeOnec.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0401003202").Value;
                                    if (bds.Keys.Contains(key))
                                    {
                                        errMsg.AppendLine("数据表【批量资格预审项目标段清单（CY04010032）】下的数据列【报建编号（CY0401003201）】、【标段号（CY0401003202）】存在重复的值：" + key);
                                        err = false;
                                    }
                                    else
                                    {
                                        bds.Add(key, xeOnec.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0401003203").Value);
                                    }
                                }

                            }
                        }
                        if (zbdN > 1)
                        {
                            errMsg.AppendLine("数据表【批量资格预审项目标段清单（CY04010032）】下只能有一条【是否主标段（CY0401003204）】值为“是”的数据");
                            err = false;
                        }
                        else if (zbdN == 0)
                        {
                            errMsg.AppendLine("数据表【批量资格预审项目标段清单（CY04010032）】下需有一条【是否主标段（CY0401003204）】值为“是”的数据");
                            err = false;
                        }
                        if (bds.Count < 2)
                        {
                            errMsg.AppendLine("数据表【批量资格预审项目标段清单（CY04010032）】下需有2条或以上的数据");
                            err = false;
                        }

                        //与资格条件匹配
                        string zhbh = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04000001").Value + dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04000002").Value;
                        if (!bds.Keys.Contains(zhbh))
                        {
                            errMsg.AppendLine("数据项【报建编号（CY04000001）】、【标段号（CY04000002）】的值（" + zhbh + "）不在数据表【批量资格预审项目标段清单（CY04010032）】下的数据列【报建编号（CY0401003201）】、【标段号（CY0401003202）】中");
                            err = false;
                        }
                        else
                        {
                            //名称是否匹配
                            string jbxxbdmc = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04000005").Value;
                            string pldbdmc = bds[zhbh];
                            if (jbxxbdmc != pldbdmc)
                            {
                                errMsg.AppendLine("数据项【标段名称（CY04000005）】的值（" + jbxxbdmc + "）与数据表【批量资格预审项目标段清单（CY04010032）】下对应行的数据列【标段名称（CY0401003203）】的值（" + pldbdmc + "）不一致");
                                err = false;
                            }
                        }
                    }
                }
                else
                {
                    if (zsqzb)
                    {
                        errMsg.AppendLine("当【是否批量资格预审（CY04010031）】值为“否”时，数据表【批量资格预审项目标段清单（CY04010032）】不能有数据");
                        err = false;
                    }

                }
                #endregion

                #region 验证投标人资质要求
                // The company-qualification table CY04010024 is checked with the same catalogue,
                // patterns and FindZZ flag as the CZB table CZ04010027.
                SGZZHelper sgZZHelper = new SGZZHelper(packInfo.verInfo.dataVersion);
                xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY04010024").ToList();
                string zhzz = "";
                string zzlb = "";
                string zzdj = "";
                ZZItem sgzzItem = sgZZHelper.SgZZList.First(c => c.ZZType == 1);
                List<string> zzlbList = sgzzItem.ChildItems.Where(c => c.ZZType == 2).Select(c => c.ZZName).ToList();
                List<string> zycbList = sgzzItem.ChildItems.Where(c => c.ZZType == 2 && c.ZZGroup == "zycb").Select(c => c.ZZName).ToList();
                zy = "^(" + string.Join("|", zzlbList) + ")$";
                foreach (XElement xe in xeList)
                {
                    if (xe.Elements("数据行子目").Count() > 0)
                    {
                        foreach (XElement xechild in xe.Elements("数据行子目"))
                        {
                            zhzz = "";
                            zzlb = "";
                            zzdj = "";
                            xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0401002402");
                            if (xeData != null)
                            {
                                zhzz = xeData.Value;
                                if (!xbjg && zhzz == zjbfbzzr)
                                {
                                    errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CY04010024）】下的数据列【企业资质和人员资格标准发布机构名称（CY0401002402）】验证不通过：总包项目本值不能为“" + zjbfbzzr + "”");
                                    err = false;
                                }
                                if ((!xbjg || xbjg && zhzz != zjbfbzzr) && zhzz != "中华人民共和国住房和城乡建设部")
                                {
                                    errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CY04010024）】下的数据列【企业资质和人员资格标准发布机构名称（CY0401002402）】验证不通过：数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（中华人民共和国住房和城乡建设部） 枚举值参见：E.5.4 企业资质和人员资格标准发布机构名称定义。若为暂估价项目，且企业资质和人员资格标准发布机构不是住建部，则该项的值填为“" + zjbfbzzr + "”。");
                                    err = false;
                                }
                            }
                            xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0401002403");
                            if (xeData != null)
                            {
                                zzlb = xeData.Value;
                                if (zhzz != zjbfbzzr)
                                {
                                    if (!CheckHelper.IsMatch(zzlb, zy) || (xbjg && !zycbList.Contains(zzlb)))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CY04010024）】下数据列【类别（CY0401002403）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（" + string.Join("、", zzlbList) + "） 枚举值参见：枚举值参见：E.5.5 施工企业资质类别定义；若为暂估价工程项目，且{CY0401002402}的值为“中华人民共和国住房和城乡建设部”，则该数据项的值仅能为专业承包资质。");
                                        err = false;
                                    }
                                }
                            }
                            xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0401002404");
                            if (xeData != null)
                            {
                                zzdj = xeData.Value;
                                if (zhzz != zjbfbzzr)
                                {
                                    if (!CheckHelper.IsMatch(zzdj, qy))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CY04010024）】下数据列【等级（CY0401002404）】检验失败，数据格式：需必填 数据类型（string） 数据长度（10） 枚举：（特级、一级、二级、三级、不分级） 枚举值参见：E.5.6 施工企业资质等级定义。");
                                        err = false;
                                    }
                                }
                            }
                            if (zhzz != zjbfbzzr)
                            {
                                if (!sgZZHelper.FindZZ(zhzz, zzlb, zzdj, true))
                                {
                                    errMsg.AppendLine("数据表【投标企业资质要求-资质要求（CY04010024）】下的数据列【企业资质和人员资格标准发布机构名称（CY0401002402）】、【类别（CY0401002403）】、【等级（CY0401002404）】对应关系不符合企业资质标准");
                                    err = false;
                                }
                            }
                        }
                    }
                }
                #endregion





                #region 验证项目负责人资格条件
                xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY04010026").ToList();

                foreach (XElement xe in xeList)
                {
                    if (xe.Elements("数据行子目").Count() > 0)
                    {
                        foreach (XElement xechild in xe.Elements("数据行子目"))
                        {
                            zhzz = "";
                            zzlb = "";
                            zzdj = "";
                            // Project-leader rows in CY04010026 follow the same rule as
                            // CZ04010029: when the category is not 其他证书, the field must be in
                            // cyjzp1 and the triple must pass FindZZ with false.
                            xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0401002602");
                            if (xeData != null) zhzz = xeData.Value;
                            xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0401002603");
                            if (xeData != null) zzlb = xeData.Value;
                            xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0401002604");
                            if (xeData != null) zzdj = xeData.Value;
                            if (zzlb != "其他证书")
                            {
                                if (!CheckHelper.IsMatch(zzdj, cyjzp1))
                                {
                                    errMsg.AppendLine("数据表【项目负责人资格-资格条件（CY04010026）】下数据列【专业（CY0401002604）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（建筑工程、公路工程、铁路工程、民航机场工程、港口与航道工程、水利水电工程、市政公用工程、通信与广电工程、矿业工程、机电工程） 枚举值参见：E.5.8注册建造师注册专业定义。当{CY0401002603}的值为“中华人民共和国一级建造师执业资格证书”时，该项枚举值参见“一级注册建造师专业定义”；当{CY0401002603}的值为“中华人民共和国二级建造师执业资格证书”时，该项枚举值参见“二级注册建造师专业定义”；当{CY0401002603}为其他值时，该项的值可以自行填写，无枚举项。");
                                    err = false;
                                }
                                if (!sgZZHelper.FindZZ(zhzz, zzlb, zzdj, false))
                                {
                                    errMsg.AppendLine("数据表【项目负责人资格-资格条件（CY04010026）】下的数据列【资格标准发布机构名称（CY0401002602）】、【类别（CY0401002603）】、【专业（CY0401002604）】对应关系不符合项目负责人资格标准");
                                    err = false;
                                }
                            }
                        }
                    }
                }
                #endregion            

                // Before the 4.11 label, the CY04030077 table must have rows.
                if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_11_2021") < 0)
                {
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY04030077");
                    if (xeData.Elements("数据行子目").Count() == 0)
                    {
                        errMsg.AppendLine("数据表【审查标准（CY04030077）】下数据不能为空。");
                        err = false;
                    }
                }
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04020061" && c.Value == "有限数量制") > 0)
                {
                    // The detailed scoring-table checks run only for 有限数量制 and only before the
                    // 4.11 label.
                    if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_11_2021") < 0)
                    {
                        #region 验证评分标准
                        var xeListpf = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY04030084");
                        List<ScoringStandardInfo> hhtbljList = new List<ScoringStandardInfo>();
                        ScoringStandardInfo sgPfbzObj = null;
                        ScoringStandardHelper sgPfbzHelper = new ScoringStandardHelper(packInfo.zyType);
                        StringBuilder csbSb = new StringBuilder();
                        Dictionary<string, decimal> qzFsDic = new Dictionary<string, decimal>();

                        foreach (XElement xe in xeListpf)
                        {
                            foreach (XElement xdr in xe.Elements("数据行子目"))
                            {
                                sgPfbzObj = new ScoringStandardInfo();
                                // Every row must carry all nine columns. First requires each
                                // column to be present, and the weight and score columns go
                                // through Convert.ToDecimal.
                                sgPfbzObj.SequenceNo = xdr.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0403008401").Value;
                                sgPfbzObj.ReviewFactor = xdr.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0403008402").Value;
                                sgPfbzObj.FactorWeight = Convert.ToDecimal(xdr.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0403008403").Value);
                                sgPfbzObj.StandardClauseNo = xdr.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0403008404").Value;
                                sgPfbzObj.ScoringStandard = xdr.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0403008406").Value;
                                sgPfbzObj.ScoreMax = Convert.ToDecimal(xdr.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0403008408").Value);
                                sgPfbzObj.ScoreMin = Convert.ToDecimal(xdr.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0403008407").Value);
                                sgPfbzObj.PrequalificationSection = xdr.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0403008409").Value;
                                sgPfbzObj.FactorSubItem = xdr.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "CY0403008405").Value;

                                // The weight is taken from the first row of each review factor
                                // only. For example, two rows for factor A at 40 and one row for B
                                // at 60 sum to 100 and pass, even if A's second row says 50.
                                if (!qzFsDic.Keys.Contains(sgPfbzObj.ReviewFactor)) qzFsDic.Add(sgPfbzObj.ReviewFactor, sgPfbzObj.FactorWeight);
                                // CheckPfbz returns text for each row. Any non-empty text
                                // collected across all rows clears err once, under a single
                                // heading.
                                csbSb.Append(sgPfbzHelper.CheckPfbz(sgPfbzObj));
                                // Rows whose clause number is 5.1 or 5.2 are gathered for the
                                // design and innovation score rule.
                                if (sgPfbzObj.StandardClauseNo == "5.1" || sgPfbzObj.StandardClauseNo == "5.2") hhtbljList.Add(sgPfbzObj);
                            }
                        }
                        if (!string.IsNullOrEmpty(csbSb.ToString()))
                        {
                            errMsg.AppendLine("数据表【评分标准（CY04030084）】下的数据校验不通过：");
                            errMsg.Append(csbSb.ToString());
                            err = false;
                        }

                        if (qzFsDic.Sum(c => c.Value) != 100m)
                        {
                            errMsg.AppendLine("数据表【评分标准（CY04030084）】下的数据列【评审因素权重（CY0303008003）】校验不通过：此表中该项值总和应为100。");
                            err = false;
                        }

                        //初步施工组织设计和科研开发和技术创新能力的验证
                        bool zjh_chk = false;
                        xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04030083");
                        // The score-range rule runs only when CY04030083 has a value. 是 requires
                        // exactly two gathered rows, one 5.1 row with max 10 and min 5, and one
                        // 5.2 row. Any other value requires a single 5.1 row with max 20 and min
                        // 10. With no gathered rows, either case fails.
                        if (!string.IsNullOrEmpty(xeData.Value))
                        {
                            if (hhtbljList.Count > 0)
                            {
                                if (xeData.Value == "是")
                                {
                                    if (hhtbljList.Count == 2)
                                    {
                                        sgPfbzObj = hhtbljList.FirstOrDefault(c => c.StandardClauseNo == "5.1");
                                        if (sgPfbzObj != null && sgPfbzObj.ScoreMax == 10 && sgPfbzObj.ScoreMin == 5)
                                        {
                                            if (hhtbljList.Any(c => c.StandardClauseNo == "5.2"))
                                                zjh_chk = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // For example, one 5.1 row with max 20 and min 10 passes when
                                    // CY04030083 is 否, and the same row fails when it is 是.
                                    if (hhtbljList.Count == 1 && hhtbljList[0].StandardClauseNo == "5.1" && hhtbljList[0].ScoreMax == 20 && hhtbljList[0].ScoreMin == 10)
                                    {
                                        zjh_chk = true;
                                    }
                                }
                            }
                            if (!zjh_chk)
                            {
                                errMsg.AppendLine("数据表【评分标准（CY04030084）】下的数据列【评审因素细分项（CY0403008405）】校验不通过：当{CY04030083}的值为“否”时，此列中无“初步施工组织设计”；“科研开发和技术创新能力”对应的分值下限为10，分值上限为20。当{CY04030083}的值为“是”时，此列中有“初步施工组织设计”；“科研开发和技术创新能力”对应的分值下限为5，分值上限为10；“初步施工组织设计” 对应的分值下限为5，分值上限为10。");
                                err = false;
                            }
                        }
                        #endregion
                    }
                }

                if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_11_2021") < 0)
                {
                    // Before the 4.11 label, CheckZydwgc gets the two CY tables CY04050085 and
                    // CY04050086, and a false result clears err.
                    if (!(CheckZydwgc(dataList, new List<string>() { "CY04050085", "CY04050086" })))
                    {
                        errMsg.AppendLine("数据表【主要单位工程一览表（适用河道、水闸、桥梁等工程）（CY04050085）】、【主要单位工程一览表（适用房建工程）（CY04050086）】、【主要单位工程一览表（适用其它工程）（CZ04080114）】其中一张表中至少需要一行数据");
                        err = false;
                    }
                }

                xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010124");
                if (xeData != null)
                {
                    // A CY04010124 value of 是 sends CY04010125 to CheckSjxBwk. Any other value
                    // requires it to be empty. Nothing is checked when CY04010124 is absent.
                    if (xeData.Value == "是")
                    {
                        CheckSjxBwk("CY04010125", dataList, validateConfig, ref errMsg, ref err);
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010125" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            jyData = CheckHelper.GetColumnValidateData("CY04010125", validateConfig, out dataName);
                            if (!string.IsNullOrEmpty(dataName))
                                errMsg.AppendLine(dataName);
                            if (jyData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "2", true));
                            err = false;
                        }
                    }
                }
                xeData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04020063");
                if (xeData != null && !string.IsNullOrEmpty(xeData.Value) && xeData.Value.Contains("招标人委托招标代理机构发布补充招标文件及后续招投标活动"))
                {
                    // isNotZbr is set from CY04020063 using the same delegation phrase as the CZB
                    // block.
                    isNotZbr = true;
                }
            }
            #endregion

            #region 小市政
            else if (packInfo.PackageType == WjType.CYS)
            {
                //被授权委托人信息
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS04030009" && !string.IsNullOrEmpty(c.Value)) > 0
                  || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS04030011" && !string.IsNullOrEmpty(c.Value)) > 0
                  || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS04030010" && !string.IsNullOrEmpty(c.Value)) > 0
                  || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS04030033" && !string.IsNullOrEmpty(c.Value)) > 0
                  )
                {
                    // In the CYS block, the authorised-person group uses CS04030009, CS04030011,
                    // CS04030010 and, from the 4.13 label, CS04030033. The rule is the same: one
                    // value present means all are required.
                    if (!(CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_13_2021") < 0))
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS04030009" && string.IsNullOrEmpty(c.Value)) > 0
                          || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS04030011" && string.IsNullOrEmpty(c.Value)) > 0
                          || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS04030010" && string.IsNullOrEmpty(c.Value)) > 0
                          || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS04030033" && string.IsNullOrEmpty(c.Value)) > 0
                      )
                        {
                            errMsg.AppendLine("当数据项【被授权委托人姓名（CS04030009）】、【被授权委托人证件号码（CS04030011）】、【被授权委托人证件类型（CS04030010）】、【代理人联系方式（CS04030033）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS04030009" && string.IsNullOrEmpty(c.Value)) > 0
                          || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS04030011" && string.IsNullOrEmpty(c.Value)) > 0
                          || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS04030010" && string.IsNullOrEmpty(c.Value)) > 0
                      )
                        {
                            errMsg.AppendLine("当数据项【被授权委托人姓名（CS04030009）】、【被授权委托人证件号码（CS04030011）】、【被授权委托人证件类型（CS04030010）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                }



                //附件3：投标人成员名单
                if (!(dataList.Count(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS04040013") == 1))
                {
                    // The applicant list must be a single CS04040013 table with at least one row.
                    errMsg.AppendLine("数据表【申请人成员名单（CS04040013）】 需必填 且唯一");
                    err = false;
                }
                else
                {
                    xeData = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS04040013");
                    if (xeData.Elements("数据行子目").Count() == 0)
                    {
                        errMsg.AppendLine("数据表【申请人成员名单（CS04040013）】 需必填");
                        err = false;
                    }
                    else
                    {
                        //2.成员是否有重复的统一社会信用代码
                        List<string> cycyList = new List<string>();
                        //3.是否牵头单位
                        int cyN = 0;
                        // Credit codes from CS0404001303 are collected with duplicates kept and
                        // reported. cyN counts rows whose lead column is 是.
                        foreach (XElement xeTable in xeData.Elements("数据行子目").ToList())
                        {
                            if (xeTable.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CS0404001307" && p.Value == "是") > 0)
                            {
                                cyN = cyN + 1;
                            }
                            foreach (XElement cyxe in xeTable.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CS0404001303").ToList())
                            {
                                if (cycyList.Contains(cyxe.Value))
                                {
                                    errMsg.AppendLine("数据表【申请人成员名单（CS04040013）】下的数据列【统一社会信用代码（CS0404001303）】存在重复的值");
                                    err = false;
                                }
                                cycyList.Add(cyxe.Value);
                            }
                        }

                        //4.验证投标人成员个数
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS04020008" && c.Value == "是") > 0)
                        {
                            // A joint application (CS04020008 equal to 是) needs at least two
                            // entries and one lead member. More than one lead member fails whether
                            // the application is joint or not.
                            if (cycyList.Count < 2)
                            {
                                errMsg.AppendLine("当【是否联合体】（CS04020008）的值为是时,数据表【申请人成员名单（CS04040013）】下的数据数需大于一条");
                                err = false;
                            }
                            if (cyN == 0)
                            {
                                errMsg.AppendLine("当【是否联合体】（CS04020008）的值为是时,数据表【申请人成员名单（CS04040013）】下需有牵头单位");
                                err = false;
                            }
                        }

                        //5.验证牵头单位个数
                        if (cyN > 1)
                        {
                            errMsg.AppendLine("数据表【申请人成员名单（CS04040013）】下的数据列【是否牵头单位（CS0404001307）】牵头单位不能超过一家");
                            err = false;
                        }

                        //附件4：拟派项目现场管理团队机构组成表名单
                        xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS04040014").ToList();
                        // The four attachment tables CS04040014 to CS04040017 each require their
                        // first column to be one of the collected applicant credit codes, reported
                        // once per row.
                        jyData = CheckHelper.GetTableColumnValidateData("CS04040014", "CS0404001401", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                        {
                            errMsg.AppendLine(dataName);
                            err = false;
                        }
                        foreach (XElement xe in xeList)
                        {
                            foreach (XElement xechild in xe.Elements("数据行子目"))
                            {
                                if (xechild.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CS0404001401" && !cycyList.Contains(p.Value)) > 0)
                                {
                                    if (jyData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }

                            }
                        }
                        //附件5：项目负责人简表历
                        xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS04040015").ToList();
                        jyData = CheckHelper.GetTableColumnValidateData("CS04040015", "CS0404001501", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                        {
                            errMsg.AppendLine(dataName);
                            err = false;
                        }
                        foreach (XElement xe in xeList)
                        {
                            foreach (XElement xechild in xe.Elements("数据行子目"))
                            {
                                if (xechild.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CS0404001501" && !cycyList.Contains(p.Value)) > 0)
                                {
                                    if (jyData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }

                            }
                        }
                        //附件6：项目管理机构人员组成表
                        xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS04040016").ToList();
                        jyData = CheckHelper.GetTableColumnValidateData("CS04040016", "CS0404001601", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                        {
                            errMsg.AppendLine(dataName);
                            err = false;
                        }
                        foreach (XElement xe in xeList)
                        {
                            foreach (XElement xechild in xe.Elements("数据行子目"))
                            {
                                if (xechild.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CS0404001601" && !cycyList.Contains(p.Value)) > 0)
                                {
                                    if (jyData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }

                            }
                        }
                        //附件7:项目拟投入资源一览表
                        xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS04040017").ToList();
                        jyData = CheckHelper.GetTableColumnValidateData("CS04040017", "CS0404001701", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                        {
                            errMsg.AppendLine(dataName);
                            err = false;
                        }
                        foreach (XElement xe in xeList)
                        {
                            foreach (XElement xechild in xe.Elements("数据行子目"))
                            {
                                if (xechild.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CS0404001701" && !cycyList.Contains(p.Value)) > 0)
                                {
                                    if (jyData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }

                            }
                        }
                    }
                }

                //身份证验证
                zhzz_chk = true;
                // ID checks for this block: the item pair CS04030010 and CS04030011, then the ID
                // columns of the CS04040013 and CS04040018 tables. Each failing result clears err.
                zhzz_chk = CheckOtherBussiness.CheckSfzCdForSjx("CS04030010", "CS04030011", dataList, validateConfig, errMsg);
                if (!zhzz_chk)
                    err = false;

                zhzz_chk = true;
                zhzz_chk = CheckOtherBussiness.CheckSfzCdForSjb("CS04040013", "CS0404001305", "CS0404001306", dataList, validateConfig, errMsg);
                if (!zhzz_chk)
                    err = false;

                zhzz_chk = true;
                zhzz_chk = CheckOtherBussiness.CheckSfzCdForSjb("CS04040018", "CS0404001804", "CS0404001805", dataList, validateConfig, errMsg);
                if (!zhzz_chk)
                    err = false;

                //投标人资格条件满足情况审查表.项目负责人证件号应证件类型 的验证			

                Dictionary<string, string> xmfzrList = new Dictionary<string, string>();
                Dictionary<string, string> xmfzrList_ry = new Dictionary<string, string>();

                List<string> xmfzrzyList = new List<string>();


                // The CYS leader cross-check runs only before the 4.11 label. It pairs project
                // leaders from CS04040020 with the CS04040018 resume table using the same
                // dictionaries and Except comparison as the CTB block.
                if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_11_2021") < 0)
                {
                    xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS04040020").ToList();

                    jyData = CheckHelper.GetTableColumnValidateData("CS04040020", "CS0404002004", validateConfig, out dataName);
                    if (!string.IsNullOrEmpty(dataName))
                    {
                        errMsg.AppendLine(dataName);
                    }

                    foreach (XElement xe in xeList)
                    {
                        foreach (XElement xechild in xe.Elements("数据行子目"))
                        {
                            xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0404002001");
                            if (xeData != null)
                            {
                                xmfzrzyList.Add(xeData.Value);
                                if (xeData.Value == "项目负责人")
                                {
                                    xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0404002004");
                                    if (xeData != null)
                                    {
                                        string sfzhm = xeData.Value;
                                        if (xmfzrList_ry.Keys.Contains(sfzhm))
                                        {
                                            errMsg.AppendLine("数据表【拟派项目现场管理团队成员名单（CS04040020）】下的数据列【证件号码（CS0404002004）】不能重复，存在重复的值：" + sfzhm);
                                        }
                                        else
                                        {
                                            xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0404002002");
                                            if (xeData != null)
                                                xmfzrList_ry.Add(sfzhm, xeData.Value);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //项目负责人简历表CS04040018

                    xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS04040018").ToList();
                    jyData = CheckHelper.GetTableColumnValidateData("CS04040018", "CS0404001805", validateConfig, out dataName);
                    if (!string.IsNullOrEmpty(dataName))
                    {
                        errMsg.AppendLine(dataName);
                    }

                    foreach (XElement xe in xeList)
                    {
                        foreach (XElement xechild in xe.Elements("数据行子目"))
                        {
                            // Resume rows are keyed by CS0404001805, with the name taken from
                            // CS0404001801. Duplicate ID numbers are reported and the first name
                            // is kept.
                            xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0404001805");
                            if (xeData != null)
                            {
                                string sfzhm = xeData.Value;
                                if (xmfzrList.Keys.Contains(sfzhm))
                                {
                                    errMsg.AppendLine("数据表【拟担任项目负责人简历表（CS04040018）】下的数据列【项目负责人证件号码（CS0404001805）】不能重复，存在重复的值：" + sfzhm);
                                    err = false;
                                }
                                else
                                {
                                    xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0404001801");
                                    if (xeData != null)
                                        xmfzrList.Add(sfzhm, xeData.Value);
                                }
                            }

                            xeData = xechild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0404001808");
                            if (xeData != null)
                            {
                                // The role column CS0404001808 must be exactly 项目负责人.
                                if (xeData.Value != "项目负责人")
                                {
                                    errMsg.AppendLine("数据表【项目负责人简历表（CT04020024）】下的数据列【拟在本工程任职（CS0404001808）】的值默认为“项目负责人”");
                                    err = false;
                                }
                            }
                        }
                    }

                    // For example, a staffing leader (B, 7) with resume entry (B, 8) is listed in
                    // both messages, as B7 and B8.
                    List<NameIdPair<string, string>> excList = xmfzrList_ry.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();
                    if (excList.Count > 0)
                    {
                        errMsg.AppendLine("数据表【拟派项目现场管理团队成员名单（CS04040020）】下职务为“项目负责人”的姓名和证件号码在数据表【拟担任项目负责人简历表（CS04040018）】中未查到，姓名和证件号码信息：" + string.Join("、", excList.Select(c => c.xm + c.sfz).ToList()));
                        err = false;
                    }
                    excList = xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(xmfzrList_ry.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();
                    if (excList.Count > 0)
                    {
                        errMsg.AppendLine("数据表【拟担任项目负责人简历表（CS04040018）】下项目负责人的姓名和证件号码在数据表【拟派项目现场管理团队成员名单（CS04040020）】下职务为“项目负责人”中未查到，姓名和证件号码信息：" + string.Join("、", excList.Select(c => c.xm + c.sfz).ToList()));
                        err = false;
                    }

                    //“项目负责人”、“技术负责人”、”质量负责人”、“安全负责人”都必须存在
                    if (!xmfzrzyList.Any(c => c == "项目负责人") || !xmfzrzyList.Any(c => c == "技术负责人") || !xmfzrzyList.Any(c => c == "质量负责人") || !xmfzrzyList.Any(c => c == "安全负责人"))
                    {
                        // Here the four roles must appear with exactly these names. 工程质量负责人 and
                        // 施工安全负责人 do not count, unlike in the CTB block.
                        jyData = CheckHelper.GetTableColumnValidateData("CS04040020", "CS0404002001", validateConfig, out dataName);
                        if (!string.IsNullOrEmpty(dataName))
                        {
                            errMsg.AppendLine(dataName);
                        }
                        if (jyData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jyData, validateConfig.EnumDataList, "1", true));

                        err = false;
                    }

                }
            }
            #endregion

            // Per-version checks add up: each version label runs the checks of every earlier group
            // plus its own. For example, the 4.16 label runs V46, V47, V411 and V415. The labels
            // are matched exactly, so any label not in the switch adds nothing here.
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
            {
                string version = "";
                switch (packInfo.verInfo.dataVersion)
                {
                    case "C_Ver4_6_2021":
                        version += CheckOtherForV46(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "C_Ver4_7_2021":
                    case "C_Ver4_8_2021":
                    case "C_Ver4_9_2021":
                    case "C_Ver4_10_2021":
                        version += CheckOtherForV46(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV47(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;

                    case "C_Ver4_11_2021":
                    case "C_Ver4_12_2021":
                    case "C_Ver4_13_2021":
                    case "C_Ver4_14_2021":
                        version += CheckOtherForV46(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV47(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV411(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;

                    case "C_Ver4_15_2021":
                    case "C_Ver4_16_2021":
                    case "C_Ver4_17_2021":
                    case "C_Ver4_18_2021":
                        version += CheckOtherForV46(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV47(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV411(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV415(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;

                    case "C_Ver4_19_2021":
                    case "C_Ver4_20_2021":
                    case "C_Ver4_21_2021":
                        version += CheckOtherForV46(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV47(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV411(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV415(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        version += CheckOtherForV419(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                }
                // All returned texts are joined into one block. Any non-empty result is appended
                // once and clears err.
                if (!string.IsNullOrEmpty(version))
                {
                    errMsg.AppendLine(version);
                    err = false;
                }

            }


            string jyjgCode = "";
            // The return value depends only on err: B002 after any failure, 000 otherwise. The
            // messages come back through errMsg.
            if (!err) jyjgCode = "B002"; else jyjgCode = "000";
            return jyjgCode;

        }
    }
}
