/*
 * Runs cross-field consistency checks on the "数据项子目" elements of a package and returns the
 * resulting error text. Which rules run depends on packInfo.PackageType (RZB or RTB). Each rule
 * adds the code of an offending item to zbList. Each collected code is then looked up through
 * CheckHelper.GetColumnValidateData against one of the two configs. The found data is formatted by
 * CheckHelper.GetCheckDataInfo, and every message becomes a line of the returned string.
 */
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
    /// 其他项目数据校验业务
    /// </summary>
    public partial class CheckOtherBussinessCLSB : Business.ICheckOther
    {
        /// <summary>
        /// 2018年版本
        /// </summary>
        public static string CheckOtherForV13(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // Collects lookup messages and formatted item errors, one line each.
            StringBuilder msgStr = new StringBuilder();
            Data data = null;
            String stepMsg = "";
            // Holds codes of items that broke a rule; each rule below adds a given code at most
            // once.
            List<string> zbList = new List<string>();
            //当规模是大致均衡时判断生活性水平是否为null 200510
            if (packInfo.PackageType == WjType.RZB)
            {
                // When RZ01010098 is "是", items RZ01010099 to RZ01010102 must be filled and
                // RZ01020103 must be "是"; an empty item or a 0103 value other than "是" is flagged.
                // An item with no element at all matches nothing and is not flagged.
                if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010098" && c.Value == "是").Count() > 0)
                {
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010099" && string.IsNullOrEmpty(c.Value)).Count() > 0) zbList.Add("RZ01010099");
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010100" && string.IsNullOrEmpty(c.Value)).Count() > 0) zbList.Add("RZ01010100");
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010101" && string.IsNullOrEmpty(c.Value)).Count() > 0) zbList.Add("RZ01010101");
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010102" && string.IsNullOrEmpty(c.Value)).Count() > 0) zbList.Add("RZ01010102");
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01020103" && c.Value != "是").Count() > 0) zbList.Add("RZ01020103");
                }
                else
                {
                    // When RZ01010098 is absent or not "是", the same four items must be empty and
                    // RZ01020103 must be "否". For example, 0098 = "否" with 0099 = "10" flags
                    // RZ01010099.
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010099" && !string.IsNullOrEmpty(c.Value)).Count() > 0) zbList.Add("RZ01010099");
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010100" && !string.IsNullOrEmpty(c.Value)).Count() > 0) zbList.Add("RZ01010100");
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010101" && !string.IsNullOrEmpty(c.Value)).Count() > 0) zbList.Add("RZ01010101");
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010102" && !string.IsNullOrEmpty(c.Value)).Count() > 0) zbList.Add("RZ01010102");
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01020103" && c.Value != "否").Count() > 0) zbList.Add("RZ01020103");
                }
            }
            else if (packInfo.PackageType == WjType.RTB)
            {
            }

            ValidateConfig vc = validateConfig;
            foreach (var dm in zbList)
            {
                // Codes starting with "RP" are resolved against validateConfig_Pbbf and all others
                // against validateConfig; vc is reassigned on every pass so one choice does not
                // carry over.
                if (!string.IsNullOrEmpty(dm) && dm.StartsWith("RP")) vc = validateConfig_Pbbf;
                else vc = validateConfig;
                data = CheckHelper.GetColumnValidateData(dm, vc, out stepMsg);
                // A lookup message and the item's data are written independently, so one code can
                // add two lines.
                if (!string.IsNullOrEmpty(stepMsg))
                {
                    msgStr.AppendLine(stepMsg);
                }
                if (data != null)
                    msgStr.AppendLine(CheckHelper.GetCheckDataInfo(data, vc.EnumDataList, "2", true, null));
            }
            // Returns an empty string when no rule fired and no lookup produced a message.
            return msgStr.ToString();
        }


        /// <summary>
        /// 2019——2020年的复查
        /// </summary>
        /// <returns></returns>
        public string CheckOtherForV15(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder msgStr = new StringBuilder();
            Data data = null;
            XElement element = null;
            String stepMsg = "";
            List<string> zbList = new List<string>();
            if (packInfo.PackageType == WjType.RZB)
            {
                //保证金大于项目总投资百分之二，校验错误
                //RZ01010043
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010043");
                // An empty or missing deposit skips the check. A non-numeric deposit or
                // investment is reported as a message for its own item.
                if (element != null && !string.IsNullOrEmpty(element.Value))
                {
                    decimal bzj;
                    // decimal.TryParse uses the current culture, so separators must match it; a
                    // non-numeric deposit is flagged under its own code and skips the comparison.
                    bool bzjOk = decimal.TryParse(element.Value, out bzj);
                    if (!bzjOk) zbList.Add("RZ01010043");
                    // The element variable is reused here to hold the investment item RZ01010023.
                    element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010023");
                    // With no investment value, no comparison is made and the deposit passes.
                    if (element != null && !string.IsNullOrEmpty(element.Value))
                    {
                        decimal xmtz;
                        bool xmtzOk = decimal.TryParse(element.Value, out xmtz);
                        if (!xmtzOk) zbList.Add("RZ01010023");
                        else if (bzjOk && bzj > Math.Round(xmtz * 0.02M, 6, MidpointRounding.AwayFromZero))
                        {
                            zbList.Add("RZ01010043");
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.RTB)
            {
                // For RTB, when RT01050031 is "是", RT01050029 and RT01050030 must be filled;
                // otherwise they must be empty.
                if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01050031" && c.Value == "是").Count() > 0)
                {
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01050029" && string.IsNullOrEmpty(c.Value)).Count() > 0) zbList.Add("RT01050029");
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01050030" && string.IsNullOrEmpty(c.Value)).Count() > 0) zbList.Add("RT01050030");
                }
                else
                {
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01050029" && !string.IsNullOrEmpty(c.Value)).Count() > 0) zbList.Add("RT01050029");
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01050030" && !string.IsNullOrEmpty(c.Value)).Count() > 0) zbList.Add("RT01050030");
                }
            }

            ValidateConfig vc = validateConfig;
            foreach (var dm in zbList)
            {
                // In this version the "CP" prefix selects validateConfig_Pbbf.
                if (!string.IsNullOrEmpty(dm) && dm.StartsWith("CP")) vc = validateConfig_Pbbf;
                else vc = validateConfig;
                // stepMsg is overwritten by each lookup, so only the current code's message is
                // appended.
                data = CheckHelper.GetColumnValidateData(dm, vc, out stepMsg);
                if (!string.IsNullOrEmpty(stepMsg))
                {
                    msgStr.AppendLine(stepMsg);
                }
                if (data != null)
                    msgStr.AppendLine(CheckHelper.GetCheckDataInfo(data, vc.EnumDataList, "2", true, null));
            }
            return msgStr.ToString();
        }
    }
}
