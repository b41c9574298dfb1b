/*
 * Runs extra cross-field checks on a flat list of bid-file XML elements, with one pass per
 * standard version (1.3.5 and 1.3.6), each branching on the package type (CZB or CTB). Each pass
 * finds data items by their 数据项代码 attribute and tables by 数据表代码. It either adds the code of an
 * offending item to columnCodeList or appends a fixed message to sbText at once. Each collected
 * code is then turned into error text through CheckHelper, using the config chosen for it. The
 * returned string is empty when no rule fires and no collected code yields text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Selrivik.EbidFile.ValidateData;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.Business;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessSg : ICheckOther
    {
        /// <summary>
        /// 根据v1.3.5标准版进行的额外校验
        /// </summary>
        /// <param name="dataList"></param>
        /// <returns></returns>
        public static string CheckOtherForV135(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sbText = new StringBuilder();
            Data errorData = null;
            XElement xElement = null;
            string columnCodeDetail = "";
            List<string> columnCodeList = new List<string>();

            List<XElement> xTableList = null;
            ValidateConfig valConfig;
            if (packInfo.PackageType == WjType.CZB)
            {
                // Items CZ01010173 and CZ01010187 must hold the same value, and the second one is
                // the one flagged. If either item is missing, nothing is compared.
                xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010173");
                XElement xElementTemp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010187");

                if (xElement != null && xElementTemp != null)
                {
                    if (xElement.Value != xElementTemp.Value)
                    {
                        columnCodeList.Add("CZ01010187");
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                // Count(...) > 0 means at least one matching item exists. When CT01010011 is "是",
                // CT01020047 is flagged if any occurrence of it is empty; in every other case
                // (another value, empty, or missing) it is flagged if filled. Every 数据项子目 element
                // must carry 数据项代码, because the attribute's Value is read without a null check.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010011" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01020047" && string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        columnCodeList.Add("CT01020047");
                    }
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01020047" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        columnCodeList.Add("CT01020047");
                    }
                }


                ///投标人成员名单 ：
                ///只有当都为'是'时，数据表【中小企业信息表（CT01020046）】才需填写；否则不填。
                bool chk = true;
                // chk starts true and turns false at the first row of any CT01020018 table whose
                // CT0102001810 cell is not "是". The break leaves only the row loop, but chk can
                // never turn true again. With no such tables or rows, chk stays true.
                xTableList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020018").ToList();
                foreach (var xTable in xTableList)
                {
                    foreach (var xRow in xTable.Elements("数据行子目"))
                    {
                        if (xRow.Elements("数据列子目").Any(p => p.Attribute("数据列代码").Value == "CT0102001810"
                            && (p.Value != "是" || string.IsNullOrEmpty(p.Value))))
                        {
                            chk = false;
                            break;
                        }
                    }
                }

                // chk1 turns true as soon as any CT01020046 table has at least one row.
                bool chk1 = false;
                xTableList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020046").ToList();
                foreach (var xTable in xTableList)
                {
                    if (xTable.Elements("数据行子目").Count() > 0)
                    {
                        chk1 = true;
                        break;
                    }
                }

                // The condition amounts to chk != chk1. Example: three members with one "否" gives
                // chk false; if the SME table still has rows, chk1 is true and the message is
                // added. All "是" with an empty table also triggers it.
                if ((chk && !chk1) || (!chk && chk1)) sbText.AppendLine("当数据表【投标人成员名单（CT01020018）】下数据列【是否为中小企业（CT0102001810）】的值都为“是”时，数据表【中小企业信息表（CT01020046）】需填写；否则不填。");
            }

            //校验数据项必填
            valConfig = validateConfig;
            // Each collected code is looked up separately, so one pass can add several blocks of
            // text.
            foreach (var xItem in columnCodeList)
            {
                // Codes starting with "CP" use the Pbbf config. This pass only ever collects CZ or
                // CT codes, so here validateConfig is always the one used.
                if (!string.IsNullOrEmpty(xItem) && xItem.StartsWith("CP")) valConfig = validateConfig_Pbbf;
                else valConfig = validateConfig;

                // The returned Data and the out detail text are handled independently: either one,
                // both or neither may be appended.
                errorData = CheckHelper.GetColumnValidateData(xItem
                    , valConfig, out columnCodeDetail);

                if (!string.IsNullOrEmpty(columnCodeDetail))
                {
                    sbText.AppendLine(columnCodeDetail);
                }
                if (errorData != null) sbText.AppendLine(CheckHelper.GetCheckDataInfo(
                    errorData
                    , valConfig.EnumDataList
                    , "2"
                    , true));
            }
            // Returns the messages added directly plus the per-code texts, in the order they were
            // produced.
            return sbText.ToString();
        }

        /// <summary>
        /// 根据v1.3.6标准版进行的额外校验
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <param name="validateConfig_Pbbf"></param>
        /// <param name="packInfo"></param>
        /// <returns></returns>
        public string CheckOtherForV136(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sbText = new StringBuilder();
            Data errorData = null;
            XElement xElement = null;
            string columnCodeDetail = "";
            List<string> columnCodeList = new List<string>();

            List<XElement> xTableList = null;
            ValidateConfig valConfig;
            if (packInfo.PackageType == WjType.CZB)
            {
                xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020057");
                // CZ01020057 may not exceed 2% of CZ01020052, rounded to 6 places away from zero.
                // Example: z = 1000000 gives a limit of 20000, so j = 20000.5 is flagged and j =
                // 20000 is not. decimal.Parse throws on text that does not parse in the current
                // culture.
                if (xElement != null && !string.IsNullOrEmpty(xElement.Value))
                {
                    decimal j = decimal.Parse(xElement.Value);
                    xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020052");
                    if (xElement != null && !string.IsNullOrEmpty(xElement.Value))
                    {
                        decimal z = decimal.Parse(xElement.Value);
                        if ( j > Math.Round(z * 0.02m, 6, MidpointRounding.AwayFromZero))
                        {
                            columnCodeList.Add("CZ01020057");
                        }
                    }
                }


                //产品技术标（009）
                xElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020178");
                // This applies only when CZ01020178 is "CP05" and CP050006 names the 2024 scoring
                // method three.
                if (xElement != null && xElement.Value == "CP05")
                //打分制的方式3时须必填
                {

                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP050006" && c.Value == "打分制（方式三）2024版") > 0)
                    {
                        // isMustFill stays true unless some CP05001508 cell is empty. If the
                        // CP050015 tables have no rows, no message is produced.
                        bool isMustFill = true;

                        xTableList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP050015").ToList();
                        foreach (var xTable in xTableList)
                        {
                            foreach (var xRow in xTable.Elements("数据行子目"))
                            {
                                if (xRow.Elements("数据列子目").Any(p => p.Attribute("数据列代码").Value == "CP05001508"
                                    && string.IsNullOrEmpty(p.Value)))
                                {
                                    isMustFill = false;
                                    break;
                                }
                            }
                        }

                        if (!isMustFill)
                        {
                             // The message is appended directly rather than through
                             // columnCodeList, so it bypasses the config lookup and is added once
                             // however many cells are empty.
                             sbText.AppendLine("技术标评审办法采用打分制的经评审的合理低价法下数据列【评审等级（CP05001508）】的值必填。");
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                //只有当【是否接受不合格联合体（CT01010050）】为‘是’时须填，为 否/空  时不填
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010050" && c.Value == "是") > 0)
                {
                    // When CT01010050 is "是", CT01010048 and CT01010049 are each flagged if empty.
                    // Otherwise they are flagged if filled. Each code is added at most once.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010048" && string.IsNullOrEmpty(c.Value)) > 0) columnCodeList.Add("CT01010048");

                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010049" && string.IsNullOrEmpty(c.Value)) > 0) columnCodeList.Add("CT01010049");
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010048" && !string.IsNullOrEmpty(c.Value)) > 0) columnCodeList.Add("CT01010048");

                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010049" && !string.IsNullOrEmpty(c.Value)) > 0) columnCodeList.Add("CT01010049");
                }
            }

            //校验数据项必填
            valConfig = validateConfig;
            // The same resolution as the 1.3.5 pass applies. Only CZ or CT codes reach this loop,
            // so validateConfig_Pbbf is not selected here either.
            foreach (var xItem in columnCodeList)
            {
                if (!string.IsNullOrEmpty(xItem) && xItem.StartsWith("CP")) valConfig = validateConfig_Pbbf;
                else valConfig = validateConfig;

                errorData = CheckHelper.GetColumnValidateData(xItem
                    , valConfig, out columnCodeDetail);

                if (!string.IsNullOrEmpty(columnCodeDetail))
                {
                    sbText.AppendLine(columnCodeDetail);
                }
                if (errorData != null) sbText.AppendLine(CheckHelper.GetCheckDataInfo(errorData, valConfig.EnumDataList, "2", true));
            }
            // The result is empty when neither a direct message nor any per-code text was
            // produced.
            return sbText.ToString();
        }

    }
}
