/*
 * Runs cross-field checks that depend on the package type over a flat list of XML data-item and
 * data-table elements, and returns the problems found as newline-separated text. Most rules pair a
 * trigger item with dependent items: the dependents must be filled when the trigger holds and left
 * empty when it does not. Each method collects the codes of failing items in a list. A shared loop
 * then resolves each code against one of two validation configurations, using the second one for
 * codes that start with "CP", and appends the resulting messages. The result is empty when no rule
 * appends anything.
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.ValidateData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Selrivik.EbidFile.Helper;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessSgForTY : ICheckOther
    {
        /// <summary>
        /// For a CZB package, hands the checking to CheckHelper.CheckZzbb with the shared builder,
        /// a fixed item code and a fixed label. That helper writes its findings straight into sb.
        /// For every other package type the result is an empty string.
        /// </summary>
        public static string CheckOtherForV53(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sb = new StringBuilder();

            if (packInfo.PackageType == WjType.CZB)
            {
                CheckHelper.CheckZzbb(dataList, sb, "CZ05010027", "F.3.21");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Applies a chain of three paired rules to CZB packages, one after another. Each rule's
        /// dependent item is the trigger of the next, so each code is added at most once. Other
        /// package types skip straight to the reporting loop with an empty list and return "".
        /// </summary>
        public static string CheckOtherForV56(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sb = new StringBuilder();
            Data checkResult = null;
            XElement tempEle = null;
            string message = "";
            List<string> checkColumn = new List<string>();
            List<XElement> tbEles = null;
            ValidateConfig currentValidateConfig;
            if (packInfo.PackageType == WjType.CZB)
            {
                // Every element named 数据项子目 must carry a 数据项代码 attribute, or the lambda throws a
                // NullReferenceException. When CZ05010156 is "是", an empty CZ05010157 is flagged;
                // otherwise a filled CZ05010157 is flagged.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010156" && c.Value == "是") > 0)//CZ05010156 主体标段后附表“单位工程一览表”中的工程要求
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010157" && string.IsNullOrEmpty(c.Value)) > 0) //砼体开工前样板要求进行预留；
                    {
                        checkColumn.Add("CZ05010157");
                    }
                }
                else {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010157" && !string.IsNullOrEmpty(c.Value)) > 0) //砼体开工前样板要求进行预留；
                    {
                        checkColumn.Add("CZ05010157");
                    }
                }


                //【数据项：砼体开工前样板要求进行预留；（CZ05010157）值为“是”时，“留存时间”必填】
               
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010157" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010158" && string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        checkColumn.Add("CZ05010158");
                    }
                }
                else {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010158" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        checkColumn.Add("CZ05010158");
                    }
                }

                // CZ05010159 is checked only when CZ05010158 holds this exact option. First()
                // throws when no CZ05010159 item is in the list, so that item must be present
                // whenever the option is chosen.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010158" && c.Value== "联合体/分包预留") > 0)
                {
                    tempEle = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010159");
                    if (string.IsNullOrEmpty(tempEle.Value))
                    {
                        checkColumn.Add("CZ05010159");
                    }
                    else
                    {
                        // A value that is not a number is reported like one out of range; an
                        // empty value was already turned into a required-field message above.
                        decimal zgzdpp;
                        bool isNumber = decimal.TryParse(tempEle.Value, out zgzdpp);

                        if (!isNumber)
                            checkColumn.Add("CZ05010159");
                        else if (DateTime.Now < DateTime.Parse("2024-1-1"))
                        {
                            if (zgzdpp < 40 || zgzdpp > 100)
                                checkColumn.Add("CZ05010159");
                        }
                        else
                        {
                            if (zgzdpp < 30 || zgzdpp > 100)
                                checkColumn.Add("CZ05010159");
                        }
                    }
                }
                else
                {
                    // For any other CZ05010158 value, including an empty one, CZ05010159 must stay
                    // empty.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010159" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        checkColumn.Add("CZ05010159");
                    }
                }
            }

            // The value set here is always overwritten inside the loop, because every code picks
            // its configuration on each pass.
            currentValidateConfig = validateConfig;
            foreach (var item in checkColumn)
            {
                // Codes with the "CP" prefix are defined in validateConfig_Pbbf; all others are
                // looked up in validateConfig. A message and a formatted description can both be
                // appended for the same code.
                if (!string.IsNullOrEmpty(item) && item.StartsWith("CP"))
                    currentValidateConfig = validateConfig_Pbbf;
                else
                    currentValidateConfig = validateConfig;
                checkResult = CheckHelper.GetColumnValidateData(item, currentValidateConfig, out message);
                if (!string.IsNullOrEmpty(message))
                {
                    sb.AppendLine(message);
                }
                if (checkResult != null)
                    sb.AppendLine(CheckHelper.GetCheckDataInfo(checkResult, currentValidateConfig.EnumDataList, "2", true));
            }
            return sb.ToString();
        }


        /// <summary>
        /// Checks CZB packages against the evaluation method chosen in CZ05030105. Each method
        /// requires its own procedure table and its own set of items. It also checks one paired
        /// item for CZY packages. The CTB and CYS branches add nothing, so those packages return
        /// "".
        /// </summary>
        public static string CheckOtherForV510(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sb = new StringBuilder();
            Data checkResult = null;
            XElement tempEle = null;
            string message = "";
            List<string> checkColumn = new List<string>();
            List<XElement> tbEles = null;
            ValidateConfig currentValidateConfig;
            if (packInfo.PackageType == WjType.CZB)
            {
                //如果 CZ05030105 = 经评审的合理低价法/最低价中标法，
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05030105" && c.Value == "经评审的合理低价法/最低价中标法") > 0)
                {
                    // The flag is derived before the required-item checks. A CP180015 item that is
                    // missing or holds any other value leaves the scoring items CP180018 to
                    // CP180020 unchecked.
                    bool isScoringType = false;

                   

                    tempEle = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180015");
                    if (tempEle != null)
                    {
                        if (tempEle.Value == "打分制")
                        {
                            isScoringType = true;
                        }
                    }


                    //CP180017 投标报价预估（选填项）
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180017" && !string.IsNullOrEmpty(c.Value)) > 0)
                        checkColumn.Add("CP180017");
                    
                    //CP180015 投标报价评审赋分方式
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180015" && string.IsNullOrEmpty(c.Value)) > 0)
                        checkColumn.Add("CP180015");

                    //如果CP180015 投标报价评审赋分方式=“打分制”
                    if (isScoringType)
                    {
                        //CP180018 投标报价基准价
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180018" && string.IsNullOrEmpty(c.Value)) > 0)
                            checkColumn.Add("CP180018");
                        //CP180019 投标报价赋分值上限
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180019" && string.IsNullOrEmpty(c.Value)) > 0)
                            checkColumn.Add("CP180019");


                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180020" && string.IsNullOrEmpty(c.Value)) > 0)
                            checkColumn.Add("CP180020");                       
                    }



                    // A table counts as filled when its 数据表子目 element has at least one 数据行子目
                    // child. A FirstOrDefault result of null makes the Elements call throw, so the
                    // CP180021 table element must exist. The message for an empty table is
                    // appended directly, without a config lookup.
                    tempEle = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP180021");
                    if (tempEle.Elements("数据行子目").Count() == 0)
                    {
                        sb.AppendLine("数据表【经评审的合理低价法/最低价中标法评审程序（CP180021）】 当{CZ05030105}的值为“经评审的合理低价法/最低价中标法”时，该表必填。");
                    }

                }
                else
                {

                    //CP180017 投标报价预估（选填项）
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180017" && string.IsNullOrEmpty(c.Value)) > 0)
                        checkColumn.Add("CP180017");



                    //如果 CZ05030105 = 综合评估法（一）
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05030105" && c.Value == "综合评估法（一）") > 0)
                    {
                        // The CP180022 table element must exist for the same reason, and an empty
                        // table is reported with a fixed message.
                        tempEle = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP180022");
                        if (tempEle.Elements("数据行子目").Count() == 0)
                        {
                            sb.AppendLine("数据表【综合评估法（一）评审程序（CP180022）】 当{CZ05030105}的值为“综合评估法（一）”时，该表必填。");
                        }
                    }
                    else if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05030105" && c.Value == "综合评估法（二）") > 0)//如果 CZ05030105 = 综合评估法（二）
                    {

                        // Under 综合评估法（二）, CP180024 is required. As a "CP" code, it is later
                        // resolved against validateConfig_Pbbf.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP180024" && string.IsNullOrEmpty(c.Value)) > 0)
                            checkColumn.Add("CP180024");



                        // The CP180023 table element must be present, or the Elements call throws
                        // on null.
                        tempEle = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP180023");
                        if (tempEle.Elements("数据行子目").Count() == 0)
                        {
                            sb.AppendLine("数据表【综合评估法（二）（CP180023）】 当{CZ05030105}的值为“综合评估法（二）”时，该表必填。");
                        }
                    }

                }
            }
            else if (packInfo.PackageType == WjType.CTB)//招标文件封装《建设工程施工合同（示范文本）》
            {

            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                
                // For CZY packages, CY05020059 is required when CY05020058 is "是" and must be
                // empty otherwise.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY05020058" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY05020059" && string.IsNullOrEmpty(c.Value)) > 0)
                        checkColumn.Add("CY05020059");
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY05020059" && !string.IsNullOrEmpty(c.Value)) > 0)
                        checkColumn.Add("CY05020059");
                }

            }
            else if (packInfo.PackageType == WjType.CYS)
            {

            }

            currentValidateConfig = validateConfig;
            // Each collected code yields up to two appended lines: the lookup message, if any, and
            // the formatted field description, if the lookup found a Data entry.
            foreach (var item in checkColumn)
            {
                if (!string.IsNullOrEmpty(item) && item.StartsWith("CP"))
                    currentValidateConfig = validateConfig_Pbbf;
                else
                    currentValidateConfig = validateConfig;
                checkResult = CheckHelper.GetColumnValidateData(item, currentValidateConfig, out message);
                if (!string.IsNullOrEmpty(message))
                {
                    sb.AppendLine(message);
                }
                if (checkResult != null)
                    sb.AppendLine(CheckHelper.GetCheckDataInfo(checkResult, currentValidateConfig.EnumDataList, "2", true));
            }
            return sb.ToString();

        }

        /// <summary>
        /// Compares two numeric CZB items and applies one-sided and paired required-item rules for
        /// CZB and CTB packages. The failing codes are then reported through the same configuration
        /// lookup as the other checks. Other package types return "".
        /// </summary>
        public string CheckOtherForV513(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sb = new StringBuilder();
            Data checkResult = null;
            XElement tempEle = null;
            string message = "";
            List<string> checkColumn = new List<string>();
            List<XElement> tbEles = null;
            ValidateConfig currentValidateConfig;
            if (packInfo.PackageType == WjType.CZB)
            {
                //数据项CZ05010055—投标截止日期前施工图预算文件的最迟提供时间，数据填写值必须≤【数据项CZ05010023—投标截止时间】*0.02

                tempEle = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010055");
                // decimal.Parse throws a FormatException when either item holds text that is not a
                // number. Such a value is not turned into a message, so both items must already be
                // numeric or empty.
                if (tempEle != null && !string.IsNullOrEmpty(tempEle.Value))
                {
                    decimal qxksrq = decimal.Parse(tempEle.Value);//CZ05010055 投标截止日期前施工图预算文件的最迟提供时间
                    tempEle = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05010023"); //投标截止日期

                    if (tempEle != null && !string.IsNullOrEmpty(tempEle.Value))
                    { 
                        decimal tbjzrq = decimal.Parse(tempEle.Value);//投标截止日期

                        // The limit is rounded to six decimals, with midpoint values rounded away
                        // from zero. For example, a CZ05010023 value of 123.45 gives a limit of
                        // 2.469, so a CZ05010055 value of 2.47 is flagged and 2.469 passes. If
                        // CZ05010023 is missing or empty, no comparison is made.
                        if (qxksrq > Math.Round(tbjzrq * 0.02m, 6, MidpointRounding.AwayFromZero))
                        {
                            checkColumn.Add("CZ05010055");
                            

                        }
                    }
                }
                //CZ05020079 为“是”时，CZ05020168 必填
                
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05020079" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05020168" && string.IsNullOrEmpty(c.Value)) > 0)
                        checkColumn.Add("CZ05020168");
                }
                
                
                


            }
            else if (packInfo.PackageType == WjType.CTB)//招标文件封装《建设工程施工合同（示范文本）》
            {
                // One trigger controls two dependents. When CT05010041 is "是", each of CT05010039
                // and CT05010040 is flagged separately if empty; otherwise each is flagged if
                // filled.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05010041" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05010039" && string.IsNullOrEmpty(c.Value)) > 0)
                        checkColumn.Add("CT05010039");

                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05010040" && string.IsNullOrEmpty(c.Value)) > 0)
                        checkColumn.Add("CT05010040");
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05010039" && !string.IsNullOrEmpty(c.Value)) > 0)
                        checkColumn.Add("CT05010039");

                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT05010040" && !string.IsNullOrEmpty(c.Value)) > 0)
                        checkColumn.Add("CT05010040");

                }


               

            }

            currentValidateConfig = validateConfig;
            // None of this method's codes start with "CP", so in practice every lookup here uses
            // validateConfig. The prefix test keeps the loop the same as in the other methods.
            foreach (var item in checkColumn)
            {
                if (!string.IsNullOrEmpty(item) && item.StartsWith("CP"))
                    currentValidateConfig = validateConfig_Pbbf;
                else
                    currentValidateConfig = validateConfig;
                checkResult = CheckHelper.GetColumnValidateData(item, currentValidateConfig, out message);
                if (!string.IsNullOrEmpty(message))
                {
                    sb.AppendLine(message);
                }
                if (checkResult != null)
                    sb.AppendLine(CheckHelper.GetCheckDataInfo(checkResult, currentValidateConfig.EnumDataList, "2", true));
            }
            return sb.ToString();

        }
    }
}
