/*
 * Runs extra region-specific checks over a parsed bid-package XML list for two data-format
 * generations. Which rules run depends on the package type and the data version. Both methods
 * branch on packInfo.PackageType and read "数据项子目" items and "数据表子目" tables from dataList. A failed
 * check either appends a ready-made message to a StringBuilder or records the failing item code in
 * columnCodeList. After the branch, each recorded code is turned into a message through
 * CheckHelper.GetColumnValidateData and GetCheckDataInfo, and the joined text is returned, empty
 * when nothing fails.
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
    /// 广东深圳个性化业务逻辑校验
    /// </summary>
    public partial class CheckOtherBussinessSg : Business.ICheckOther
    {
        /// <summary>
        /// 广东深圳1.28版本数据校验
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <returns></returns>
        public static string CheckOtherForV128(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // Collects every message in order; the caller gets its text as the single result.
            StringBuilder sb = new StringBuilder();
            Data data = null;
            XElement el = null;
            string errInfo = "";
            // Failing item codes, in the order the rules find them; nothing removes repeats, so a
            // code added twice is reported twice by the closing loop.
            List<string> columnCodeList = new List<string>();
            //招标文件
            if (packInfo.PackageType == WjType.CZB)
            {
                #region 招评标

                #endregion
            }
            //答疑澄清文件
            else if (packInfo.PackageType == WjType.CTB)
            {
                #region 答疑澄清
                #endregion
            }
            // 资格预审文件
            else if (packInfo.PackageType == WjType.CZY)
            {
                #region 资格预审
                // The rule runs only when a version is present and FileVersionDb rates it below
                // C_Ver1_30_2019 (a negative result); with an empty version the whole rule is
                // skipped.
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_30_2019") < 0)
                {
                    //合格评审方式 合格制（方法一）——比较与选择要素数据【CY01030114】值为“资格预审评审委员会根据评审结果确定”；
                    //合格评审方式 合格制（方法二）——比较与选择要素数据【CY01030114】值为“招标人根据评审结果，通过单位集体决策机制确定”；
                    //合格评审方式非以上两种情况——比较与选择要素数据【CY01030114】不能选择；
                    el = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020061");
                    // If no CY01020061 item exists, CY01030114 is not checked at all.
                    if (el != null)
                    {
                        if (el.Value == "合格制（方法一）")
                        {
                            // The count is zero when no CY01030114 item holds exactly the required
                            // text, so a different value, an empty value or a missing item all
                            // flag the code.
                            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01030114" && c.Value == "资格预审评审委员会根据评审结果确定") == 0) columnCodeList.Add("CY01030114");
                        }
                        else if (el.Value == "合格制（方法二）")
                        {
                            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01030114" && c.Value == "招标人根据评审结果，通过单位集体决策机制确定") == 0) columnCodeList.Add("CY01030114");
                        }
                        else
                        {
                            // For any other method, a single non-empty CY01030114 is enough to
                            // flag it.
                            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01030114" && !string.IsNullOrEmpty(c.Value)) > 0) columnCodeList.Add("CY01030114");
                        }
                    }
                }
                #endregion
            }
            //投标文件
            else if (packInfo.PackageType == WjType.CYS)
            {
                #region 投标                
                #endregion
            }

            // Turns each flagged code into its configured rule and message; codes without a rule
            // contribute only errInfo.
            foreach (var bz in columnCodeList)
            {
                // errInfo is an out argument, so it is reassigned on every call and a previous
                // code's error is not repeated.
                data = CheckHelper.GetColumnValidateData(bz, validateConfig, out errInfo);
                if (!string.IsNullOrEmpty(errInfo))
                {
                    sb.AppendLine(errInfo);
                }
                // The per-item path passes "2" to GetCheckDataInfo, while the table-column checks
                // in CheckOtherForV130 pass "1".
                if (data != null) sb.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// 广东深圳1.3X版本数据校验
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <returns></returns>
        public static string CheckOtherForV130(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // Same structure as CheckOtherForV128, with more rules and some messages written
            // directly to sb.
            StringBuilder sb = new StringBuilder();
            Data data = null;
            XElement el = null;
            string errInfo = "";
            List<string> columnCodeList = new List<string>();

            // Reused for each table query below; it is reassigned before every use.
            List<XElement> tableList = null;
            //招标文件
            if (packInfo.PackageType == WjType.CZB)
            {
                #region 招评标
                // 附件证书评标办法部分内容
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010185" && c.Value == "是") > 0)
                {
                    // Runs only when CZ01010185 is "是"; any empty CZ01010186 item flags it.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010186" && string.IsNullOrEmpty(c.Value)) > 0) columnCodeList.Add("CZ01010186");
                    //是否采用费率报价（降造价下沉给企业让利） CZ01020053
                    if (packInfo.verInfo.dataVersion != "C_Ver1_30_2019")
                    {
                        // Flags CZ01020053 unless at least one item holds exactly "总价合同"; an
                        // absent item is flagged as well.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020053" && c.Value == "总价合同") == 0) columnCodeList.Add("CZ01020053");  //是否采用费率报价（降造价下沉给企业让利）
                    }
                    else
                    {
                        // 增加 “采用方式”
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010187" && string.IsNullOrEmpty(c.Value)) > 0) columnCodeList.Add("CZ01010187");
                        // 增加 “采用组合方式”
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010188" && string.IsNullOrEmpty(c.Value)) > 0) columnCodeList.Add("CZ01010188");
                    }
                }
                else
                {
                    //5.2.18等额包干劳务合同需要填【CZ01020058】
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020058" && string.IsNullOrEmpty(c.Value)) > 0) columnCodeList.Add("CZ01020058");
                }

                // 【CZ01010188】的日期需比【CZ01010187】的日期晚至少4天。
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_35_2019") < 0)
                {
                    // Only the first CZ01010187 item is compared, even if several exist.
                    el = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010187");
                    if (el != null && !string.IsNullOrEmpty(el.Value))
                    {
                        // DateTime.Parse throws FormatException on a value it cannot read, which
                        // aborts the whole check.
                        var _kssj = DateTime.Parse(el.Value);
                        el = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010188");
                        if (el != null && !string.IsNullOrEmpty(el.Value))
                        {
                            var _lzyq_jssj = DateTime.Parse(el.Value);
                            // Only the date parts are compared: start on the 1st and end on the
                            // 4th gives 1+4 = the 5th, later than the 4th, so it is flagged; an
                            // end on the 5th passes.
                            if (_kssj.Date.AddDays(4) > _lzyq_jssj.Date)
                            {
                                // The error is reported against the start-date code CZ01010187,
                                // not the end date.
                                columnCodeList.Add("CZ01010187");
                            }
                        }
                    }
                }

                // 施工要求-施工 项目规模类别（大、中、小型）值应为小型项目。
                if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP050001"))
                {
                    // The fee rule applies only when a CP050001 item is present; a missing or
                    // empty CP050022 skips it.
                    el = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP050022");
                    if (el != null && !string.IsNullOrEmpty(el.Value))
                    {
                        // decimal.Parse throws on a non-numeric value. The limit is strict, so 80
                        // passes and 80.5 is flagged.
                        var _gcfei = decimal.Parse(el.Value);  //工程费（万元）
                        if (_gcfei > 80)
                        {
                            // The Contains guard keeps CP050022 from appearing twice in the list.
                            if (!columnCodeList.Contains("CP050022")) columnCodeList.Add("CP050022");
                        }
                    }
                }
                #endregion
            }
            //答疑澄清文件
            else if (packInfo.PackageType == WjType.CTB)
            {
                #region 答疑澄清                
                #endregion
            }
            // 资格预审文件
            else if (packInfo.PackageType == WjType.CZY)
            {
                #region 资格预审
                // As with the other version gates, an empty data version skips this rule entirely.
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_36_2019") < 0)
                {
                    //数据项【CY01010122】为“是”时，数据项【CY01010042】【CY01020084】必填。
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010122" && c.Value == "是") > 0)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010042" && string.IsNullOrEmpty(c.Value)) > 0) columnCodeList.Add("CY01010042");
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020084" && string.IsNullOrEmpty(c.Value)) > 0) columnCodeList.Add("CY01020084");
                    }
                }

                //【CY01020061】为“有限数量制”时【CY01030143】必填，否则不能填写
                el = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020061");
                // When CY01020061 is missing, CY01030143 is neither required nor forbidden.
                if (el != null)
                {
                    if (el.Value == "有限数量制")
                    {
                        // The required case flags any empty CY01030143 item.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01030143" && string.IsNullOrEmpty(c.Value)) > 0) columnCodeList.Add("CY01030143");
                    }
                    else
                    {
                        // The forbidden case flags any CY01030143 item that has a value.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01030143" && !string.IsNullOrEmpty(c.Value)) > 0) columnCodeList.Add("CY01030143");
                    }
                }

                //资格预审标准评分标准（CY01030139）表

                decimal _sxSum = 0;   //资格预审标准评分标准评分上限合计
                // Both sums add up every row of every CY01030139 table, so several tables share
                // one total.
                decimal _xxSum = 0;   //资格预审标准评分标准评分下限合计
                string sxCode = "CY0103013904";
                string xxCode = "CY0103013905";
                // When no CY01030139 table exists, both sums stay 0, which triggers both total
                // messages below.
                tableList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY01030139").ToList();
                foreach (var cbl in tableList)
                {
                    if (cbl.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var hbl in cbl.Elements("数据行子目"))
                        {
                            // Each row is also checked by CheckFzSxx, and every failing row adds
                            // the same message without naming the row.
                            if (!CheckFzSxx(sxCode, xxCode, hbl))
                            {
                                sb.AppendLine("数据表【详细审查标准（CY01030139）】下的数据列【分值下限（" + xxCode + "）】的值不能大于【分值上限（" + sxCode + "）】");
                            }

                            el = hbl.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == sxCode);
                            // Empty or missing cells add nothing; a non-numeric cell makes
                            // decimal.Parse throw.
                            if (el != null && !string.IsNullOrEmpty(el.Value)) _sxSum += decimal.Parse(el.Value);
                            el = hbl.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == xxCode);
                            if (el != null && !string.IsNullOrEmpty(el.Value)) _xxSum += decimal.Parse(el.Value);
                        }
                    }
                }
                //资格预审标准评分标准评分上限合计
                if (_sxSum != 100) sb.AppendLine("数据表【评分标准（CY01030139）】中数据列【分值上限（" + sxCode + "）】该项值总和应为100，当前总和为：" + _sxSum);
                //资格预审标准评分标准评分下限合计
                decimal _xxMustSum = 0m;  //下限合计必须值 
                // FileVersionDb is called here without the empty-version guard used elsewhere. A
                // negative result means the lower-bound sum must be 27; otherwise it must be 36.
                // For example, 9+9+9 = 27 passes below C_Ver1_33_2019.
                if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_33_2019") < 0)
                    _xxMustSum = 27m;
                else
                    _xxMustSum = 36m;
                // Exact equality is required. For example, upper limits of 40, 30 and 20 give 90
                // and produce the "should be 100" message.
                if (_xxSum != _xxMustSum) sb.AppendLine("数据表【评分标准（CY01030139）】中数据列【分值下限（" + xxCode + "）】该项值总和应为" + _xxMustSum + "，当前总和为：" + _xxSum);

                //【CY01020128】为“是”时【CY01020129】必填，否则不能填写
                if (packInfo.verInfo.dataVersion != "C_Ver1_30_2019")
                {
                    // Skipped entirely when the version is exactly C_Ver1_30_2019. Otherwise
                    // CY01020129 is required after a "是" and forbidden in every other case,
                    // including a missing CY01020128.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020128" && c.Value == "是") > 0)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020129" && string.IsNullOrEmpty(c.Value)) > 0) columnCodeList.Add("CY01020129");
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020129" && !string.IsNullOrEmpty(c.Value)) > 0) columnCodeList.Add("CY01020129");
                    }
                }
                #endregion
            }
            //投标文件
            else if (packInfo.PackageType == WjType.CYS)
            {
                #region 投标

                List<XElement> tables;
                // Maps ID numbers from CS0104003604 to names from CS0104003601 in the CS01040036
                // tables; the certificate and performance checks below look up its keys.
                Dictionary<string, string> xmfzrList = new Dictionary<string, string>();
                // Maps ID numbers to names, taken only from CS01040035 rows whose CS0104003502 is
                // "项目负责人".
                Dictionary<string, string> zywyry = new Dictionary<string, string>();

                // 拟委任的主要人员汇总表（CS01040035）
                tableList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS01040035").ToList();
                // The Data returned here is replaced at the next lookup before it is used; only
                // the errInfo output is reported.
                data = CheckHelper.GetTableColumnValidateData("CS01040035", "CS0104003511", validateConfig, out errInfo);
                if (!string.IsNullOrEmpty(errInfo))
                {
                    sb.AppendLine(errInfo);
                }
                // 数据表【拟委任的主要人员汇总表（CS01040035）】下的数据列【证件号码（CS0104003511）】不能重复
                foreach (var xmrybl in tableList)
                {
                    foreach (var hbl in xmrybl.Elements("数据行子目"))
                    {
                        el = hbl.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0104003502");
                        if (el != null)
                        {
                            // Rows for any other role are skipped, so their ID numbers are neither
                            // stored nor checked for repeats.
                            if (el.Value == "项目负责人")
                            {
                                el = hbl.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0104003511");
                                if (el != null)
                                {
                                    var zjbh = el.Value;
                                    // A repeated ID number is reported with its value, and only
                                    // the first row's name is kept.
                                    if (zywyry.Keys.Contains(zjbh))
                                    {
                                        sb.AppendLine("数据表【拟委任的主要人员汇总表（CS01040035）】下的数据列【证件号码（CS0104003511）】不能重复，存在重复的值：" + zjbh);
                                    }
                                    else
                                    {
                                        el = hbl.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0104003503");
                                        // A row lacking the name column records nothing, so a
                                        // later row with the same ID is not reported as a repeat.
                                        if (el != null) zywyry.Add(zjbh, el.Value);
                                    }
                                }
                            }
                        }
                    }
                }

                //项目负责人基本情况表（CS01040036）                                
                tables = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS01040036").ToList();
                foreach (var xmfzrbl in tables)
                {
                    foreach (var hbl in xmfzrbl.Elements("数据行子目"))
                    {
                        el = hbl.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0104003604");
                        if (el != null)
                        {
                            var zjbh = el.Value;
                            // Repeats are detected the same way, keyed by ID number; rows without
                            // an ID column are ignored.
                            if (xmfzrList.Keys.Contains(zjbh))
                            {
                                sb.AppendLine("数据表【项目负责人基本情况表（CS01040036）】下的数据列【项目负责人证件号码（CS0104003604）】不能重复，存在重复的值：" + zjbh);
                            }
                            else
                            {
                                el = hbl.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0104003601");
                                if (el != null) xmfzrList.Add(zjbh, el.Value);
                            }
                        }
                    }
                }

                // 数据表【拟委任的主要人员汇总表（CS01040035）】下职务为“项目负责人”的姓名和证件号码应必须在数据表【项目负责人基本情况表（CS01040036）】。
                var xma = zywyry.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();
                // xma holds the name/ID pairs of the leader rows in CS01040035 that Except does
                // not match in CS01040036. Matching follows NameIdPair's equality, and every
                // unmatched pair is joined with "、" into one message.
                if (xma.Count > 0)
                {
                    sb.AppendLine("数据表【拟委任的主要人员汇总表（CS01040035）】下职务为“项目负责人”的姓名和证件号码在数据表【项目负责人基本情况表（CS01040036）】中未查到，姓名和证件号码信息：" + string.Join("、", xma.Select(c => c.xm + c.sfz).ToList()));
                }

                // 数据表【项目负责人基本情况表（CS01040036）】下项目负责人的姓名和证件号码应必须在数据表【拟委任的主要人员汇总表（CS01040035）】下职务为“项目负责人”
                var xmb = xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(zywyry.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();
                // The reverse direction: pairs in CS01040036 that have no matching leader row in
                // CS01040035. Together the two checks require both sets to agree.
                if (xmb.Count > 0)
                {
                    sb.AppendLine("数据表【项目负责人基本情况表（CS01040036）】下项目负责人的姓名和证件号码在数据表【拟委任的主要人员汇总表（CS01040035）】下职务为“项目负责人”中未查到，姓名和证件号码信息：" + string.Join("、", xmb.Select(c => c.xm + c.sfz).ToList()));
                }

                //项目负责人相关证书（CS01040037）

                tables = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS01040037").ToList();
                // This Data supplies the message for every certificate row that fails the check
                // below; if it is null, failures are dropped silently.
                data = CheckHelper.GetTableColumnValidateData("CS01040037", "CS0104003704", validateConfig, out errInfo);
                if (!string.IsNullOrEmpty(errInfo))
                {
                    sb.AppendLine(errInfo);
                }
                foreach (var table in tables)
                {
                    foreach (var row in table.Elements("数据行子目"))
                    {
                        // 数据表【项目负责人相关证书（CS01040037）】下数据列【证件号码（CS0104003704）】的值应必须在数据表【项目负责人基本情况表（CS01040036）】下的数据列【项目负责人证件号码（CS0104003604）】存在
                        if (row.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CS0104003704" && !xmfzrList.Keys.Contains(p.Value)) > 0)
                        {
                            // One message per row whose CS0104003704 value is not a key of
                            // xmfzrList; only the ID is compared, not the name.
                            if (data != null) sb.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1"));
                        }
                    }
                }

                //项目负责人相关业绩表（CS01040038）

                tables = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS01040038").ToList();
                // Same pattern as the certificate table, for the CS0104003807 column of
                // CS01040038.
                data = CheckHelper.GetTableColumnValidateData("CS01040038", "CS0104003807", validateConfig, out errInfo);
                if (!string.IsNullOrEmpty(errInfo))
                {
                    sb.AppendLine(errInfo);
                }
                foreach (var table in tables)
                {
                    foreach (var row in table.Elements("数据行子目"))
                    {
                        // 数据表【项目负责人相关业绩表（CS01040038）】下数据列【证件号码（CS0104003807）】的值应必须在数据表【项目负责人基本情况表（CS01040036）】下的数据列【项目负责人证件号码（CS0104003604）】存在
                        if (row.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CS0104003807" && !xmfzrList.Keys.Contains(p.Value)) > 0)
                        {
                            // Each failing row appends the same configured message, so three bad
                            // rows give three identical lines.
                            if (data != null) sb.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1"));
                        }
                    }
                }
                #endregion
            }

            // Codes starting with "CP" are resolved against validateConfig_Pbbf and all others
            // against validateConfig, so CP050022 takes its rule and enum list from the second
            // configuration.
            ValidateConfig vc = validateConfig;
            foreach (var dm in columnCodeList)
            {
                if (!string.IsNullOrEmpty(dm) && dm.StartsWith("CP"))
                    vc = validateConfig_Pbbf;
                else
                    vc = validateConfig;


                data = CheckHelper.GetColumnValidateData(dm, vc, out errInfo);
                if (!string.IsNullOrEmpty(errInfo))
                {
                    sb.AppendLine(errInfo);
                }
                // The enum list passed must come from the same configuration that produced data,
                // which is why vc is used here too.
                if (data != null) sb.AppendLine(CheckHelper.GetCheckDataInfo(data, vc.EnumDataList, "2"));
            }            

            // Holds the direct table messages first, followed by the per-code messages, in the
            // order they were found.
            return sb.ToString();
        }
    }
}
