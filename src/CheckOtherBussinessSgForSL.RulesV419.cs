/*
 * Validates cross-field rules in a bid package's XML data and returns all failures as one text
 * block. CheckOtherForV419 picks its rules by package type: CZB packages get many item rules and
 * table checks, CTB packages get one rule, and CZY packages get none. Codes of failing data items
 * go into a list that is turned into messages at the end, while table failures are appended
 * straight to the message buffer. The private helpers test whether tables have rows, compare lower
 * and upper bound columns in a row, and report a required data item that is empty.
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
    public partial class CheckOtherBussinessSgForSL : ICheckOther
    {
        /// <summary>
        /// Returns the combined error text. Every 数据项子目 element is expected to carry a 数据项代码
        /// attribute, because the filters read .Value without a null check.
        /// </summary>
        public string CheckOtherForV419(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder errMsg = new StringBuilder();
            Data data = null;
            XElement element = null;
            string err = "";

            // Codes can be added more than once. For example, CZ04010153 fails twice when the
            // method rule and the CZ04010034 rule both fail, and each entry produces its own
            // message.
            List<string> clist = new List<string>();

            List<XElement> datatable = null;
            if (packInfo.PackageType == WjType.CZB)
            {

                bool isZzs = false;
                // When CZ04010154 is "是", CZ04020076 must be "总价合同" and CZ04010155 must be filled;
                // otherwise CZ04010052 must be filled. These Count > 0 tests only fail on an item
                // that is present with a bad value, so an absent CZ04010155 passes.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010154" && c.Value == "是") > 0)
                {
                    isZzs = true;
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04020076" && c.Value != "总价合同") > 0) clist.Add("CZ04020076");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010155" && string.IsNullOrEmpty(c.Value)) > 0) clist.Add("CZ04010155");
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010052" && string.IsNullOrEmpty(c.Value)) > 0) clist.Add("CZ04010052");
                }
                // 邀请招标时，CZ04030111 只能为“经评审的合理低价法”或“有担保的澄清低价法”
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04000003" && c.Value == "邀请招标") > 0)
                {
                    // Unlike the tests above, this one uses Count == 0, so a missing CZ04030111
                    // also fails when the procurement method is "邀请招标".
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04030111" && (c.Value == "经评审的合理低价法" || c.Value == "有担保的澄清低价法")) == 0)
                        clist.Add("CZ04030111");
                }



                // When CZ04010036 is "是", CZ04010151 must be left empty.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010036" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010151" && !string.IsNullOrEmpty(c.Value)) > 0) clist.Add("CZ04010151");
                }
                // CZ04010152 is required exactly when CZ04010151 is "是" and must be empty in every
                // other case, including when CZ04010151 is absent.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010151" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010152" && string.IsNullOrEmpty(c.Value)) > 0) clist.Add("CZ04010152");
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010152" && !string.IsNullOrEmpty(c.Value)) > 0) clist.Add("CZ04010152");
                }
                // checkZzs and pbff stay empty when their items are absent, and the rules below
                // compare against that empty value.
                string checkZzs = "";
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010153");
                if (element != null) checkZzs = element.Value;
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04030111");
                string pbff = "";
                if (element != null) pbff = element.Value;
                // The three listed methods only need CZ04010153 to have some value. "有担保的澄清低价法"
                // requires exactly "否". Any other method, or an empty one, adds no rule here.
                if (pbff == "经评审的合理低价法" || pbff == "综合评估法方法A" || pbff == "综合评估法方法B")
                {
                    if (string.IsNullOrEmpty(checkZzs)) clist.Add("CZ04010153");
                }
                else if (pbff == "有担保的澄清低价法")
                {
                    if (checkZzs != "否") clist.Add("CZ04010153");
                }
                // This rule does not depend on the method. It can add CZ04010153 a second time
                // when the guaranteed-clarification rule above has already failed.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010034" && c.Value == "是") > 0)
                {
                    if (checkZzs != "否") clist.Add("CZ04010153");
                }
                // A "是" in CZ04010153 requires CZ04020088 to equal "定标方式二"; a missing CZ04020088
                // also fails.
                if (checkZzs == "是")
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04020088" && c.Value == "定标方式二") == 0) clist.Add("CZ04020088");
                }

                // CZ04020156 选择“是”时，CZ04020157 必须输入

                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04020156" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04020157" && string.IsNullOrEmpty(c.Value)) > 0) clist.Add("CZ04020157");
                }
                if (isZzs)
                {
                    // The table check runs only when isZzs is set and the data version compares at
                    // or above "C_Ver4_21_2021" through CheckHelper.FileVersionDb. An empty
                    // version skips it.
                    bool _ok = !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_21_2021") >= 0;
                    if (_ok)
                    {
                        // 数据表【技术标澄清重点事项（CZ04020166）】必须有数据行

                        bool isCqt = false;
                        // Passes if any table element with this code has at least one row. No
                        // table, or only empty tables, gives the message, which goes straight into
                        // errMsg rather than through clist.
                        List<XElement> cqList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CZ04020166").ToList();
                        foreach (var xh in cqList)
                        {
                            if (xh.Elements("数据行子目").Count() > 0) isCqt = true;
                        }
                        if (!isCqt)
                        {
                            errMsg.AppendLine("数据表【技术标澄清重点事项（CZ04020166）】内容不可为空。");
                        }
                    }
                }

                // Both values stay 0 when their items are missing or empty, so two absent items
                // pass the comparison.
                decimal bzj = 0, scsy = 0;


                string sgltype = "";
                string jsbcbpsCode = "";
                string swbcbpsCode = "";
                string jsbxxpsCode = "";
                string ycdjsbcsCode = "";
                // CZ04030147 selects the four table codes to check. CP31, CP32 and CP33 each set
                // all four. Any other value leaves them empty, which skips those checks below.
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04030147");
                if (element != null) sgltype = element.Value;
                if (sgltype == "CP31")
                {
                    jsbcbpsCode = "CP310001";
                    swbcbpsCode = "CP310002";
                    jsbxxpsCode = "CP310009";
                    ycdjsbcsCode = "CP310020";

                    element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP310011");
                    // decimal.Parse uses the current culture and throws on non-numeric text, which
                    // ends the whole validation with an exception.
                    if (element != null && !string.IsNullOrEmpty(element.Value)) bzj = decimal.Parse(element.Value);

                    element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP310012");
                    if (element != null && !string.IsNullOrEmpty(element.Value)) scsy = decimal.Parse(element.Value);
                    // 应等于履约担保金额×50%
                    bzj = decimal.Round(bzj * 0.5m, 1, MidpointRounding.AwayFromZero);
                    // Worked example: a guarantee of 12.35 halves to 6.175 and rounds to one
                    // decimal, away from zero, to 6.2, so CP310012 must be exactly 6.2.
                    if (scsy != bzj) clist.Add("CP310012");
                }
                else if (sgltype == "CP32")
                {
                    jsbcbpsCode = "CP320001";
                    swbcbpsCode = "CP320002";
                    jsbxxpsCode = "CP320008";
                    ycdjsbcsCode = "CP320034";
                }
                else if (sgltype == "CP33")
                {
                    jsbcbpsCode = "CP330001";
                    swbcbpsCode = "CP330006";
                    jsbxxpsCode = "CP330005";
                    ycdjsbcsCode = "CP330023";
                }

                // The helper is built for every CZB package, even when sgltype is empty. Each
                // Check call returns message text, and an empty string means the table passed.
                SGPbbfHelper helper = new SGPbbfHelper(packInfo, sgltype);

                // 技术标否决投标评审表
                if (!string.IsNullOrEmpty(jsbcbpsCode))
                {
                    // The filtered list may be empty and is passed as it is. datatable is reused
                    // for each table check.
                    datatable = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == jsbcbpsCode).ToList();
                    string checkErr = helper.CheckJsbCbps(datatable, jsbcbpsCode);
                    if (!string.IsNullOrEmpty(checkErr))
                    {
                        errMsg.AppendLine("数据表【技术标否决投标评审表（" + jsbcbpsCode + "）】下的数据校验不通过：");
                        errMsg.AppendLine(checkErr);
                    }
                }
                // 商务标否决投标评审表
                if (!string.IsNullOrEmpty(swbcbpsCode))
                {
                    datatable = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == swbcbpsCode).ToList();
                    string checkErr = helper.CheckSwbCbps(datatable, swbcbpsCode);
                    if (!string.IsNullOrEmpty(checkErr))
                    {
                        errMsg.AppendLine("数据表【商务标否决投标评审表（" + swbcbpsCode + "）】下的数据校验不通过：");
                        errMsg.AppendLine(checkErr);
                    }
                }

                // 技术标详细评审表
                if (!string.IsNullOrEmpty(jsbxxpsCode))
                {
                    datatable = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == jsbxxpsCode).ToList();
                    string checkErr = helper.CheckJsbXxps(datatable, jsbxxpsCode);
                    if (!string.IsNullOrEmpty(checkErr))
                    {
                        // The header names the table differently for CP33 than for the other
                        // types.
                        errMsg.AppendLine("数据表【" + (sgltype == "CP33" ? "适用于采用综合评标法方法B的技术标详细评审表" : "适用于其他评标办法的技术标详细评审表") + "（" + jsbxxpsCode + "）】下的数据校验不通过：");
                        errMsg.AppendLine(checkErr);
                    }
                }

                // 潜在异常低价识别参数表
                if (!string.IsNullOrEmpty(ycdjsbcsCode))
                {
                    bool checkSfzz = false;
                    // Only an exact "是" in CZ04010153 sets the flag. The item code is passed along
                    // with it so the helper can refer to that item.
                    checkSfzz = checkZzs == "是" ? true : false;
                    datatable = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == ycdjsbcsCode).ToList();
                    string checkErr = helper.CheckYcdjsbcs(datatable, ycdjsbcsCode, checkSfzz, "CZ04010153");
                    if (!string.IsNullOrEmpty(checkErr))
                    {
                        errMsg.AppendLine("数据表【潜在异常低价识别参数表（" + ycdjsbcsCode + "）】下的数据校验不通过：");
                        errMsg.AppendLine(checkErr);
                    }

                }
                // CP34 sets none of the four table codes above, so this is the only table check it
                // runs.
                if (sgltype == "CP34")
                {
                    datatable = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP340001").ToList();
                    string checkErr = helper.CheckZbrcbfx(datatable, "CP340001");
                    if (!string.IsNullOrEmpty(checkErr))
                    {
                        errMsg.AppendLine("数据表【招标人初步分析（有担保的澄清低价法采用）（CP340001）】下的数据校验不通过：");
                        errMsg.AppendLine(checkErr);
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                // CT04010017 为“是”时，CT04010057 为必填
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010017" && c.Value == "是") > 0)
                {
                    // An absent CT04010057 passes; only a present but empty item is reported.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010057" && string.IsNullOrEmpty(c.Value)) > 0) clist.Add("CT04010057");
                }
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
            }


            // Codes starting with "CP" are looked up in validateConfig_Pbbf and all others in
            // validateConfig. vstemp is chosen again for each code.
            ValidateConfig vstemp = validateConfig;
            foreach (string mycode in clist)
            {
                if (!string.IsNullOrEmpty(mycode) && mycode.StartsWith("CP")) vstemp = validateConfig_Pbbf;
                else vstemp = validateConfig;
                // A lookup can both set err and return data, and in that case both messages are
                // appended.
                data = CheckHelper.GetColumnValidateData(mycode, vstemp, out err);
                if (!string.IsNullOrEmpty(err))
                {
                    errMsg.AppendLine(err);
                }
                if (data != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, vstemp.EnumDataList, "2", true, null));
            }

            // Returns an empty string when no rule failed.
            return errMsg.ToString();
        }

        /// <summary>
        /// Returns true as soon as any listed table code has a table element with at least one
        /// 数据行子目 row, and breaks out of both loops. An empty codeList returns false.
        /// </summary>
        private bool CheckZydwgc(List<XElement> dataList, List<string> codeList)
        {
            bool isCqt = false;
            List<XElement> cqList;
            foreach (string code in codeList)
            {
                cqList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == code).ToList();
                foreach (var xh in cqList)
                {
                    if (xh.Elements("数据行子目").Count() > 0 && xh.Elements("数据行子目").Count() > 0)
                    {
                        isCqt = true;
                        break;
                    }
                }
                if (isCqt)
                {
                    break;
                }
            }
            return isCqt;
        }

        /// <summary>
        /// Returns false only when both bound columns hold numbers and the lower bound is too high.
        /// With sfdy true, lower must not exceed upper; with sfdy false, lower must stay strictly
        /// below it. Example: 10 and 10 passes with sfdy true and fails with sfdy false. A missing
        /// or empty column passes.
        /// </summary>
        private bool CheckFzSxx(string sxCode, string xxCode, XElement rowElment, bool sfdy = true)
        {
            decimal? _sx = null;
            decimal? _xx = null;

            XElement columnItem = rowElment.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == sxCode);
            if (columnItem != null && !string.IsNullOrEmpty(columnItem.Value)) _sx = decimal.Parse(columnItem.Value);
            columnItem = rowElment.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == xxCode);
            if (columnItem != null && !string.IsNullOrEmpty(columnItem.Value)) _xx = decimal.Parse(columnItem.Value);

            if (_xx != null && _sx != null && ((sfdy && _xx > _sx) || (!sfdy && _xx >= _sx))
                )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断是否存在的数据表，存在的话调用方法去校验，不存在则省略校验
        /// </summary>
        /// <param name="xzx">CT04000090	资格审查方式，有值的话校验，无则不校验</param>
        /// <param name="code">校验的数据表CT04010124</param>
        /// <param name="sxtjList">如果 资格审查方式的数据是  XX或者XX 则判断数据表CT04010124是否存在,手写两个这样的判断</param>
        /// <param name="dataList">电子文件数据表</param>
        /// <param name="validateConfig">校验配置文件</param>
        /// <param name="errMsg">所有数据表的校验错误信息</param>
        /// <param name="err">校验结果</param>
        private void CheckXzx(string xzx, string code, List<string> sxtjList, List<XElement> dataList, ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)
        {
            //xzx有数据
            if (sxtjList.Contains(xzx))
            {
                // Runs only when xzx equals one of the sxtjList values. Otherwise nothing is
                // checked, and err and errMsg are left untouched.
                CheckSjxBwk(code, dataList, validateConfig, ref errMsg, ref err);
            }
        }

        /// <summary>
        /// Fails when no item with this code has a non-empty value, which includes an absent item.
        /// err is only ever set to false here, so a caller that starts it at true can share it
        /// across many calls.
        /// </summary>
        public void CheckSjxBwk(string code, List<XElement> dataList, ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)
        {
            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code && !string.IsNullOrEmpty(c.Value)) == 0)
            {
                //输出错误信息
                string err1 = "";
                var data = CheckHelper.GetColumnValidateData(code, validateConfig, out err1);
                if (!string.IsNullOrEmpty(err1))
                {
                    errMsg.AppendLine(err1);
                    // This assignment is repeated after the data message, so err ends false on
                    // every failure whether or not the lookup succeeded.
                    err = false;
                }
                // The formatted message is added only when the configuration returned data for the
                // code; the lookup error, if any, was appended just above.
                if (data != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true, null));
                err = false;
            }
        }
    }
}
