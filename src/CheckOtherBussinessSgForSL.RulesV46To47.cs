/*
 * Checks a list of XML data items for rules that link one item to another, chosen by the package
 * type, and returns any error text as a single string. CheckOtherForV46 hands the whole check to
 * CheckHelper.CheckZzbb and passes an item code that depends on the package type. CheckOtherForV47
 * first gathers the codes of items that break chained fill-or-leave-empty rules into lstCode. It
 * then turns each code into message lines through CheckHelper.GetColumnValidateData and
 * CheckHelper.GetCheckDataInfo. Both methods return an empty string when nothing is reported.
 */
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using Selrivik.EbidFile.Business;

using System.Collections.Generic;
using System.Linq;
using System;
using System.Text;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// 工程类后台其他校验类
    /// </summary>
    public partial class CheckOtherBussinessSgForSL : ICheckOther
    {
        /// <summary>
        /// 4.6 其他检验
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <param name="validateConfig_Pbbf"></param>
        /// <param name="packInfo"></param>
        /// <returns></returns>
        public static string CheckOtherForV46(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // Messages go into xh; if the package type is neither CZB nor CZY, nothing is appended
            // and the method returns an empty string.
            StringBuilder xh = new StringBuilder();

            // Both branches pass "E.5.26" and differ only in the item code given to CheckZzbb.
            if (packInfo.PackageType == WjType.CZB)
            {
                //综指标便
                CheckHelper.CheckZzbb(dataList, xh, "CZ04010027", "E.5.26");
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                //综指标评
                CheckHelper.CheckZzbb(dataList, xh, "CY04010024", "E.5.26");
            }
            return xh.ToString();
        }
        /// <summary>
        /// 4.7 其他检验
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <param name="validateConfig_Pbbf"></param>
        /// <param name="packInfo"></param>
        /// <returns></returns>
        public static string CheckOtherForV47(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // Only lstCode and xh carry results; the other locals are scratch values that the
            // code-to-message loop and the range checks reuse.
            StringBuilder xh = new StringBuilder();
            Data data = null;
            XElement x = null;
            string strCheck = "";
            // Each rule group below adds its dependent code at most once, so a code appears in
            // lstCode no more than once per call.
            List<string> lstCode = new List<string>();
            List<XElement> lstSub = null;

            //据综指标表类型联动数据项为空
            if (packInfo.PackageType == WjType.CZB)
            {
                // Holds the parsed number of item CZ04010145 for the range test in rule 3.
                decimal bxpsd = 0;
                //1.是否采用的为耐久性指标：若“8.4.10	是否采用的为耐久性指标”为“是”，那么“8.19	耐久性指标浸氯离子迁移系数平均值”和“8.20	耐久性指标结构系统长度”必填
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010142" && c.Value == "是") > 0)
                {
                    // A dependent item must be filled exactly when its controlling item says "是":
                    // an empty CZ04010143 is an error here, and a filled one is an error in the
                    // else branch. If no element has the code, Count is 0 and no error is added.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010143" && String.IsNullOrEmpty(c.Value)) > 0)
                    {
                        lstCode.Add("CZ04010143");
                    }
                }
                else
                {
                    // The else branch also covers a CZ04010142 that is missing or holds any value
                    // other than "是".
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010143" && !String.IsNullOrEmpty(c.Value)) > 0)
                    {
                        lstCode.Add("CZ04010143");
                    }
                }
                //2.若“8.19	耐久性指标浸氯离子迁移系数平均值”为“是”，那么“8.20	耐久性指标结构系统长度”、“8.21	耐久性指标保护层厚度偏差”必填
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010143" && c.Value == "是") > 0)
                {
                    // This is the same pattern one step further down the chain, where the value of
                    // CZ04010143 controls whether CZ04010144 must be filled.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010144" && String.IsNullOrEmpty(c.Value)) > 0)
                    {
                        lstCode.Add("CZ04010144");
                    }
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010144" && !String.IsNullOrEmpty(c.Value)) > 0)
                    {
                        lstCode.Add("CZ04010144");
                    }
                }
                //3.若“8.20	耐久性指标结构系统长度”为“联合体/分包预留”，则“8.21	耐久性指标保护层厚度偏差”必填且在取值范围内，否则报错
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010144" && c.Value == "联合体/分包预留") > 0)
                {
                    // If several elements share the code, First takes only the earliest one in
                    // dataList.
                    x = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010145");
                    // An empty value gets the same error code as one that fails the range test.
                    if (String.IsNullOrEmpty(x.Value))
                    {
                        lstCode.Add("CZ04010145");
                    }
                    else
                    {
                        // Non-numeric text is reported as an error code for this item.
                        if (!Decimal.TryParse(x.Value, out bxpsd)) lstCode.Add("CZ04010145");
                        else if (DateTime.Now < DateTime.Parse("2024-1-1"))
                        {
                            // Before the fixed cutoff date the accepted range is 40 to 100
                            // inclusive, so a value of 35 is rejected here.
                            if (bxpsd < 40 || bxpsd > 100) lstCode.Add("CZ04010145");
                        }
                        else
                        {
                            // From the cutoff date on the lower bound drops to 30, so the same
                            // value of 35 passes.
                            if (bxpsd < 30 || bxpsd > 100) lstCode.Add("CZ04010145");
                        }
                    }
                }
                else
                {
                    // If CZ04010144 is not "联合体/分包预留", any filled CZ04010145 is itself an error.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010145" && !String.IsNullOrEmpty(c.Value)) > 0)
                    {
                        lstCode.Add("CZ04010145");
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                // This is a separate parse target for item CY04010098, scoped to this branch.
                decimal bxpsd = 0;
                // The CZY rules run only when dataVersion is non-empty and FileVersionDb returns a
                // negative value against "C_Ver4_11_2021"; otherwise no CZY code is added at all.
                if (!String.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_11_2021") < 0)
                {
                    //1.若“4.36	规范要求的耐久性指标是否采用”为“是”，那么“4.38	耐久性指标浸氯离子迁移系数平均值”必填
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010095" && c.Value == "是") > 0)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010096" && String.IsNullOrEmpty(c.Value)) > 0)
                        {
                            lstCode.Add("CY04010096");
                        }
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010096" && !String.IsNullOrEmpty(c.Value)) > 0)
                        {
                            lstCode.Add("CY04010096");
                        }
                    }
                    //2.若“4.38	耐久性指标浸氯离子迁移系数平均值”为“是”，那么“4.39	耐久性指标结构系统长度”必填；
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010096" && c.Value == "是") > 0)
                    {
                        // CY04010096 having the value "是" controls whether CY04010097 must be
                        // filled, which mirrors rule 2 of the CZB branch.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010097" && String.IsNullOrEmpty(c.Value)) > 0)
                        {
                            lstCode.Add("CY04010097");
                        }
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010097" && !String.IsNullOrEmpty(c.Value)) > 0)
                        {
                            lstCode.Add("CY04010097");
                        }
                    }
                    //3.若“4.39	耐久性指标结构系统长度”为“联合体/分包预留”，则“4.40	耐久性指标混凝土保护层厚度偏差”必填且在取值范围内，否则报错
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010097" && c.Value == "联合体/分包预留") > 0)
                    {
                        // The range tests below use the same date-dependent bounds as CZ04010145,
                        // 40 to 100 before the cutoff and 30 to 100 after it.
                        x = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010098");
                        if (String.IsNullOrEmpty(x.Value))
                        {
                            if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_11_2021") < 0)
                            {
                                lstCode.Add("CY04010098");
                            }
                        }
                        else
                        {
                            // Non-numeric text is reported as an error code for this item.
                            if (!Decimal.TryParse(x.Value, out bxpsd)) lstCode.Add("CY04010098");
                            else if (DateTime.Now < DateTime.Parse("2024-1-1"))
                            {
                                if (bxpsd < 40 || bxpsd > 100) lstCode.Add("CY04010098");
                            }
                            else
                            {
                                if (bxpsd < 30 || bxpsd > 100) lstCode.Add("CY04010098");
                            }
                        }
                    }
                    else
                    {
                        // A filled CY04010098 is an error whenever CY04010097 is not "联合体/分包预留".
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010098" && !String.IsNullOrEmpty(c.Value)) > 0)
                        {
                            lstCode.Add("CY04010098");
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
            }
            // The configuration is picked again for each code inside the loop, so this starting
            // value is only a default.
            ValidateConfig v_config = validateConfig;
            foreach (var code in lstCode)
            {
                // Codes that start with "CP" are looked up in validateConfig_Pbbf and all other
                // codes in validateConfig, and the chosen configuration also supplies EnumDataList
                // below.
                if (!string.IsNullOrEmpty(code) && code.StartsWith("CP")) v_config = validateConfig_Pbbf;
                else v_config = validateConfig;
                // A single code can add up to two lines, the strCheck text when it is non-empty
                // and the formatted data when a Data is returned.
                data = CheckHelper.GetColumnValidateData(code, v_config, out strCheck);
                if (!string.IsNullOrEmpty(strCheck))
                {
                    xh.AppendLine(strCheck);
                }
                if (data != null)
                    xh.AppendLine(CheckHelper.GetCheckDataInfo(data, v_config.EnumDataList, "2", true, null));
            }

            // The result has one line per appended message and is empty when lstCode stayed empty.
            return xh.ToString();
        }
    }
}
