/*
 * Applies cross-field consistency rules to one package's flattened XML elements, chosen by
 * packInfo.PackageType (CZB, CTB or CZY) and, for some rules, by the data version in
 * packInfo.verInfo. CheckOtherForV319 scans the elements with LINQ and collects the codes of data
 * items that break a rule in a list. It appends whole-table findings straight into a
 * StringBuilder, and hands the table checks for two scoring-method codes to SGPbbfHelper. At the
 * end, each collected code becomes a message through CheckHelper, using validateConfig, or
 * validateConfig_Pbbf for codes starting with CP. The private helpers test table rows, numeric
 * bounds and blank items using the same element names.
 */
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using System.Collections.Generic;
using System;
using System.Text;
using System.Xml.Linq;
using System.Data;
using Selrivik.EbidFile.Business;
using System.Linq;
using Selrivik.EbidFile.Dict;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// 园林工程施工企业数据其他业务检验
    /// </summary>
    public partial class CheckOtherBussinessSgForYL : ICheckOther
    {
        /// <summary>
        /// 3.19版本
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <param name="validateConfig_Pbbf"></param>
        /// <param name="packInfo"></param>
        /// <returns></returns>
        public string CheckOtherForV319(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // Table-level findings go straight into sb. Item-level failures are first gathered as
            // codes in lst and are only turned into text in the loop at the end, so their messages
            // always follow the table messages.
            StringBuilder sb = new StringBuilder();
            Data data = null;
            XElement xe = null;
            string msg = "";
            List<string> lst = new List<string>();
            // The extra rules gated by yzeqx apply only when the package has a data version and
            // CheckHelper.FileVersionDb ranks it at or above the "C_Ver3_21_2021" tag. An empty
            // dataVersion turns them off.
            bool yzeqx = (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_21_2021") >= 0);
            List<XElement> bList = null;

            // Every query below reads the 数据项代码 or 数据表代码 attribute with .Value, so each element
            // named 数据项子目 or 数据表子目 must carry that attribute. A missing one throws
            // NullReferenceException instead of being reported.
            if (packInfo.PackageType == WjType.CZB)
            {
                #region 勾选了电子招投标公共服务平台项下的远程异地评标的或暗标的，根据开标一览表的标书评审的规则描述“经评审的合理低价法+标书电子文件上传”/“综合评估法（采用暗标评审）+标书电子文件上传”这样的组合情景，则需要标书电子文件上传项下各个子项有数据

                // The two codes below are flagged only when CZ03010036 is "是". CZ03030100 is
                // flagged if it holds exactly the concealed-bid method text, and CZ03010191 is
                // flagged if it holds any value at all.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010036" && c.Value == "是") > 0)
                {
                    //暗标上传
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03030100" && c.Value == "综合评估法（采用暗标评审）") > 0)
                    {
                        lst.Add("CZ03030100");
                    }

                    //标书文件上传
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010191" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        lst.Add("CZ03010191");
                    }
                }

                // CZ03010192 must be filled exactly when CZ03010191 is "是". If CZ03010191 is
                // missing or has any other value, the else branch requires CZ03010192 to be empty.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010191" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010192" && string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        lst.Add("CZ03010192");
                    }
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010192" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        lst.Add("CZ03010192");
                    }
                }

                // Either of the two method texts in CZ03030100 makes CZ03010193 required.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03030100" && (c.Value == "经评审的合理低价法" || c.Value == "综合评估法（采用暗标评审）")) > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010193" && string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        lst.Add("CZ03010193");
                    }
                }
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03020194" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03020195" && string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        lst.Add("CZ03020195");
                    }
                }

                if (yzeqx)
                {
                    //CZ03010193为“是”时，CZ03020082应为“定标方式二”
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010193" && c.Value == "是") > 0)
                    {
                        // Flags CZ03020082 when it holds any value other than "定标方式二". A missing
                        // CZ03020082 element is not flagged.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03020082" && c.Value != "定标方式二") > 0)
                        {
                            lst.Add("CZ03020082");
                        }
                    }

                    //CZ03010034为“是”时，CZ03010193应为“否”
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010034" && c.Value == "是") > 0)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010193" && c.Value != "否") > 0)
                        {
                            // This can add CZ03010193 a second time after the check above. Nothing
                            // removes duplicates from lst, so its message is then written twice.
                            lst.Add("CZ03010193");
                        }
                    }

                    // These two CP codes are checked whatever scoring method CZ03030183 names.
                    // Because they start with CP, the final loop reports them against
                    // validateConfig_Pbbf.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010026" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP290021" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            lst.Add("CP290021");
                        }

                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP300032" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            lst.Add("CP300032");
                        }
                    }
                }

                // The four table codes stay empty unless CZ03030183 is CP29 or CP30, and an empty
                // code skips its table check further down. For CP26, or any other value, none of
                // the SGPbbfHelper checks run.
                bool cp26 = false;
                decimal decMustValue = 0;
                decimal decValue = 0;
                string strZbfsCode = "";
                string jsbcbpsCode = "";
                string swbcbpsCode = "";
                string jsbxxpsCode = "";
                string ycdjsbcsCode = "";

                // Only the first matching element is read. If CZ03030183 is absent, strZbfsCode
                // stays "" and no method-specific rule applies.
                xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03030183");
                if (xe != null)
                {
                    strZbfsCode = xe.Value;
                }

                if (strZbfsCode == "CP29")
                {
                    jsbcbpsCode = "CP290002";
                    swbcbpsCode = "CP290003";
                    jsbxxpsCode = "CP290010";
                    ycdjsbcsCode = "CP290022";

                    xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP290016");
                    if (xe != null && !string.IsNullOrEmpty(xe.Value))
                    {
                        // decimal.Parse throws on text that is not a number in the current
                        // culture. Such input ends the whole check with an exception instead of a
                        // message.
                        decMustValue = decimal.Parse(xe.Value);
                    }

                    xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP290018");
                    if (xe != null && !string.IsNullOrEmpty(xe.Value))
                    {
                        decValue = decimal.Parse(xe.Value);
                    }

                    // The required value is half of CP290016, rounded to one decimal with halves
                    // away from zero. For example, 37.5 gives 18.75, which rounds to 18.8, so
                    // CP290018 must equal 18.8; decimal equality also accepts 18.80. If both items
                    // are absent, 0 equals 0 and nothing is flagged. If only CP290018 is missing,
                    // it counts as 0 and is flagged.
                    decMustValue = decimal.Round(decMustValue * 0.5M, 1, MidpointRounding.AwayFromZero);
                    if (decValue != decMustValue)
                    {
                        lst.Add("CP290018");
                    }
                }

                if (strZbfsCode == "CP30")
                {
                    jsbcbpsCode = "CP300001";
                    swbcbpsCode = "CP300006";
                    jsbxxpsCode = "CP300005";
                    ycdjsbcsCode = "CP300033";

                    xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP300012");
                    if (xe != null && !string.IsNullOrEmpty(xe.Value))
                    {
                        decMustValue = decimal.Parse(xe.Value);
                    }

                    xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP300029");
                    if (xe != null && !string.IsNullOrEmpty(xe.Value))
                    {
                        decValue = decimal.Parse(xe.Value);
                    }

                    // Same halving and rounding rule as for CP29, applied to CP300012 and
                    // CP300029. decMustValue and decValue cannot carry over from the CP29 block,
                    // because strZbfsCode matches at most one of the two.
                    decMustValue = decimal.Round(decMustValue * 0.5M, 1, MidpointRounding.AwayFromZero);
                    if (decValue != decMustValue)
                    {
                        lst.Add("CP300029");
                    }
                }

                if (strZbfsCode == "CP26")
                {
                    cp26 = true;
                }

                #region 字典转换 
                // The helper is built from the package and the method code even when no table
                // check below uses it.
                var dict = new SGPbbfHelper(packInfo, strZbfsCode);
               
                if (!String.IsNullOrEmpty(jsbcbpsCode))
                {
                    // bList holds every table element with the chosen code, and may be empty. The
                    // helper's message is appended under a header that names the table, and only
                    // when the message is non-empty.
                    bList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == jsbcbpsCode).ToList();
                    msg = dict.CheckJsbCbps(bList, jsbcbpsCode);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        sb.AppendLine("数据表【技术标否决投标评审表（" + jsbcbpsCode + "）】下的数据校验不通过：");
                        sb.AppendLine(msg);
                    }
                }

                if (!String.IsNullOrEmpty(swbcbpsCode))
                {
                    bList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == swbcbpsCode).ToList();
                    msg = dict.CheckSwbCbps(bList, swbcbpsCode);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        sb.AppendLine("数据表【商务标否决投标评审表（" + swbcbpsCode + "）】下的数据校验不通过：");
                        sb.AppendLine(msg);
                    }
                }

                if (!String.IsNullOrEmpty(jsbxxpsCode))
                {
                    bList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == jsbxxpsCode).ToList();
                    msg = dict.CheckJsbXxps(bList, jsbxxpsCode);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        sb.AppendLine("数据表【适用于打分制的技术标详细评审表（" + jsbxxpsCode + "）】下的数据校验不通过：");
                        sb.AppendLine(msg);
                    }
                }

                if (!String.IsNullOrEmpty(ycdjsbcsCode))
                {
                    var isYcdj = false;
                    //放在这里判断一次，再传入，减少函数内部业务操作
                    xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03010193");
                    if (xe != null) isYcdj = (xe.Value == "是");
                    bList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == ycdjsbcsCode).ToList();
                    msg = dict.CheckYcdjsbcs(bList, ycdjsbcsCode, isYcdj, "CZ03010193");
                    if (!string.IsNullOrEmpty(msg))
                    {
                        sb.AppendLine("数据表【潜在异常低价识别参数表（" + ycdjsbcsCode + "）】下的数据校验不通过：");
                        sb.AppendLine(msg);
                    }
                }
                #endregion

                // For CP26, and only from data version "C_Ver3_23_2021" onward, at least one
                // CZ03020099 table must contain a row. The check fails both when such tables exist
                // but are all empty and when there is no such table at all.
                if (cp26)
                {
                    bool isHqsp = (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_23_2021") >= 0);
                    if (isHqsp)
                    {
                        bool fleg = false;
                        bList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CZ03020099").ToList();
                        foreach (XElement xe1 in bList)
                        {
                            if (xe1.Elements("数据行子目").Count() > 0)
                            {
                                fleg = true;
                            }
                        }

                        if (!fleg)
                        {
                            sb.AppendLine("数据表【技术标澄清重点事项（CZ03020099）】内容不可为空。");
                        }
                    }
                }
                #endregion
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                // CT03010055 must be filled when CT03010017 is "是". Other values, or a missing
                // CT03010017, leave it unchecked.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010017" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010055" && string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        lst.Add("CT03010055");
                    }
                }

                if (yzeqx)
                {
                    // Accepts an optional minus sign, then digits, then optionally a dot with one
                    // or two digits. For example, "12.5" and "-3" pass, while "12.345", ".5" and
                    // "5%" fail.
                    string regex = "^-?[0-9]+([.][0-9]{1,2})?$";
                    bList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT03010012").ToList();
                    foreach (XElement xeTbl in bList)
                    {
                        foreach (XElement xeRow in xeTbl.Elements("数据行子目"))
                        {
                            // Only rows whose CT0301001201 column is exactly "15" are checked. A
                            // row that lacks a CT0301001204 column produces no message.
                            if (xeRow.Elements("数据列子目").Any(p => p.Attribute("数据列代码").Value == "CT0301001201" && p.Value == "15"))
                            {
                                xe = xeRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0301001204");
                                if (xe != null && !CheckHelper.IsMatch(xe.Value, regex))
                                {
                                    sb.AppendLine("数据表【投标函附录（CT03010012）】下数据列【约定内容（CT0301001204）】检验失败：序号15约定内容，数据类型为数值型decimal，必填，长度为(.2)，且该项应为百分数。");
                                    // The break leaves only the row loop of the current table, so
                                    // each CT03010012 table adds at most one message, and any
                                    // later tables are still checked.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                // CY03010053 is flagged when any element with that code is empty or does not begin
                // with the fixed notice text.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03010053" && (string.IsNullOrEmpty(c.Value) || !c.Value.StartsWith("园林绿化施工企业项目负责人需在上海市绿化和市容（林业）工程管理信息服务平台完成施工企业现场管理人员信息报送"))) > 0)
                {
                    lst.Add("CY03010053");
                }

                // CY03020139 must be filled exactly when CY03020138 is "是". Unlike the CZB rule
                // for CZ03010192, a missing CY03020138 skips the check entirely.
                xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03020138");
                if (xe != null)
                {
                    if (xe.Value == "是")
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03020139" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            lst.Add("CY03020139");
                        }
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03020139" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            lst.Add("CY03020139");
                        }
                    }
                }
            }

            var cfg = validateConfig;
            foreach (string code in lst)
            {
                // cfg is chosen again for every code, so a CP code does not leave
                // validateConfig_Pbbf in place for the codes that follow it.
                if (!string.IsNullOrEmpty(code) && code.StartsWith("CP")) cfg = validateConfig_Pbbf;
                else cfg = validateConfig;

                // GetColumnValidateData reports through msg, through a returned Data, or both.
                // Each is appended independently, so a single code can add two lines.
                data = CheckHelper.GetColumnValidateData(code, cfg, out msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    sb.AppendLine(msg);
                }
                if (data != null) sb.AppendLine(CheckHelper.GetCheckDataInfo(data, cfg.EnumDataList, "2", true));
            }

            // Returns an empty string when no rule fired for the package type.
            return sb.ToString();
        }

        /// <summary>
        /// 指定单位工程数据验证
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="codeList"></param>
        /// <returns></returns>
        private bool CheckZydwgc(List<XElement> dataList, List<string> codeList) //按 对应表格代码集合 验证数据
        {
            // Returns true as soon as any table whose code is in codeList has at least one 数据行子目
            // row, and stops searching at that point. An empty codeList, or no matching non-empty
            // table, gives false.
            bool flag = false;
            List<XElement> xelist;
            foreach (var code in codeList)
            {
                xelist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == code).ToList();
                foreach (XElement xe in xelist)
                {
                    if (xe.Elements("数据行子目").Count() > 0
                        && xe.Elements("数据行子目").Count() > 0)
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag)
                {
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// 数值约束检验
        /// </summary>
        /// <param name="sxCode">数值上限值字段代码</param>
        /// <param name="xxCode">数值下限值字段代码</param>
        /// <param name="rowElment">要检查的数据行代码</param>
        /// <param name="sfdy">是否等于,true等于,false为不等于</param>
        /// <returns></returns>
        private bool CheckFzSxx(string sxCode, string xxCode, XElement rowElment, bool sfdy = true)//按上线限值检验
        {
            // Either bound stays null when its column is missing or empty. In that case the row
            // passes, since the comparison below needs both values.
            decimal? sx = null;
            decimal? xx = null;

            XElement myxe = rowElment.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == sxCode);
            if (myxe != null && !string.IsNullOrEmpty(myxe.Value))
            {
                // decimal.Parse throws on non-numeric column text instead of making the row fail.
                sx = decimal.Parse(myxe.Value);
            }

            myxe = rowElment.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == xxCode);
            if (myxe != null && !string.IsNullOrEmpty(myxe.Value))
            {
                xx = decimal.Parse(myxe.Value);
            }

            // The row fails only when both bounds are present and the lower value exceeds the
            // upper, or also equals it when sfdy is false. For example, upper 10 and lower 10 pass
            // with sfdy true but fail with sfdy false.
            if (sx != null && xx != null && (sfdy ? ((xx > sx) && (sx != null) && (xx != null)) : ((xx >= sx) && (sx != null) && (xx != null))))//xx>sx
                return false;
            else
                return true;
        }

        /// <summary>
        /// 必须检验空白格
        /// </summary>
        /// <param name="xzx">项值</param>
        /// <param name="code"></param>
        /// <param name="sxtjList"></param>
        /// <param name="dataList">数据项集合</param>
        /// <param name="validateConfig"></param>
        /// <param name="errMsg"></param>
        /// <param name="err"></param>
        private void CheckXzx(string xzx, string code, List<string> sxtjList, List<XElement> dataList, ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)//必须列项值为true检验空白
        {
            // xzx must match an entry of sxtjList exactly, since List.Contains uses default string
            // equality. Otherwise code is not checked at all.
            if (sxtjList.Contains(xzx))
            {
                CheckSjxBwk(code, dataList, validateConfig, ref errMsg, ref err);
            }
        }

        /// <summary>
        /// 数据项必须检验空白格
        /// </summary>
        /// <param name="code"></param>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <param name="errMsg"></param>
        /// <param name="err"></param>
        private void CheckSjxBwk(string code, List<XElement> dataList, ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)//数据项必须检验空白格
        {
            // The item counts as blank when no 数据项子目 with this code has a non-empty value, which
            // covers both an absent item and items that are all empty.
            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code && !string.IsNullOrEmpty(c.Value)) == 0)
            {
                string msg = "";
                Data data = CheckHelper.GetColumnValidateData(code, validateConfig, out msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine(msg);
                    err = false;
                }
                // Like the final loop of CheckOtherForV319, the message and the Data description
                // are appended independently.
                if (data != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                // err is only ever set to false here, never back to true, so a caller can pass one
                // flag through several checks and read it once at the end.
                err = false;
            }
        }
    }
}
