/*
 * Implements version-specific extra validation rules for bid package XML. Each CheckOtherForV…
 * method takes a flat list of data-item and data-table elements, branches on the package type and
 * returns accumulated error text, which is empty when nothing fails. V120 and V123 collect
 * offending item codes in a list and turn each into a message through CheckHelper; V120 also
 * writes one table message directly. V122 hands its work to CheckHelper.CheckZzbb, and V126 writes
 * its messages itself. Items are found by element name plus the code attribute, and the methods
 * share no state, so they can be called in any order.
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
    /// 其他校验
    /// </summary>
    public partial class CheckOtherBussinessSg : Business.ICheckOther
    {
        #region 特殊规定校验
        /// <summary>
        /// Applies the V120 rules. For tender files it checks the platform-name item, a conditional
        /// item and the publication-to-deadline gap. For CZY files it checks two date gaps and, for
        /// older data versions, the review-standard choice and its table. Every 数据项子目 element is
        /// expected to carry the 数据项代码 attribute, since the lookups read its Value directly.
        /// </summary>
        public static string CheckOtherForV120(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sb = new StringBuilder();
            Data columnData = null; //结果类
            XElement _dataItemE = null; //数据项
            string tips = ""; //结果类提示
            List<string> checkColumnList = new List<string>();
            // CZ01020017 must contain this fixed platform name. An empty CZ01020017 is not
            // flagged; only a filled value lacking this text is.
            string zkwz = "上海市建设工程交易服务中心电子招标投标交易服务平台";
            if (packInfo.PackageType == WjType.CZB)
            {
                //招标文件
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020017" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains(zkwz)) > 0)
                {
                    checkColumnList.Add("CZ01020017");
                }
                // CZ01020032 is flagged when it is filled while CZ01020159 is 是. When 159 holds
                // anything else, 032 is not examined.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020159" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020032" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        checkColumnList.Add("CZ01020032");
                    }
                }
                // The deadline check only runs when both the publication and deadline items exist
                // and hold readable dates. Otherwise nothing is reported.
                DateTime time1, time2;
                // FirstOrDefault uses only the first element with the code, so later duplicates of
                // the same code are ignored.
                _dataItemE = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020037");
                if (_dataItemE != null && DateTime.TryParse(_dataItemE.Value, out time1))//招标文件公开发布时间（数据项代码：CZ01020037）
                {
                    _dataItemE = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020038");
                    if (_dataItemE != null && DateTime.TryParse(_dataItemE.Value, out time2))// CZ01020038	投标截止时间（数据项代码：CZ01020038）的值至少应晚于	招标文件公开发布时间（数据项代码：CZ01020037）的值4日以上
                    {
                        // Only calendar days count. With publication on day 10, day 10 plus 4
                        // gives day 14, so a deadline on day 13 is flagged and one on day 14
                        // passes, whatever the times of day.
                        if (time1.Date.AddDays(4) > time2.Date)
                        {
                            checkColumnList.Add("CZ01020038");
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                // Applies the same four-day rule as the tender branch to two date pairs,
                // CY01010037 to CY01010038 and CY01010044 to CY01010045; each pair flags only its
                // later item.
                DateTime time1, time2;
                _dataItemE = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010037");
                if (_dataItemE != null && DateTime.TryParse(_dataItemE.Value, out time1))
                {
                    _dataItemE = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010038");
                    if (_dataItemE != null && DateTime.TryParse(_dataItemE.Value, out time2))
                    {
                        if (time1.Date.AddDays(4) > time2.Date)
                        {
                            checkColumnList.Add("CY01010038");
                        }
                    }
                }
                _dataItemE = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010044");
                // time1 and time2 are reused here. TryParse overwrites them, so values from the
                // first pair cannot reach the second comparison.
                if (_dataItemE != null && DateTime.TryParse(_dataItemE.Value, out time1))
                {
                    _dataItemE = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010045");
                    if (_dataItemE != null && DateTime.TryParse(_dataItemE.Value, out time2))
                    {
                        if (time1.Date.AddDays(4) > time2.Date)
                        {
                            checkColumnList.Add("CY01010045");
                        }
                    }
                }

                // This rule runs only when a data version is present and CheckHelper.FileVersionDb
                // returns a negative result against C_Ver1_30_2019.
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_30_2019") < 0)
                {
                    _dataItemE = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020061");
                    if (_dataItemE != null)
                    {
                        string tableCode = "";
                        string tableName = "";
                        // Only the exact text 有限数量制 selects the limited-number rules, where
                        // CY01030106 must be filled. Any other value, empty included, selects the
                        // pass/fail rules, where CY01030106 must be empty. A missing CY01020061
                        // skips both this check and the table check.
                        if (_dataItemE.Value == "有限数量制")
                        {
                            tableCode = "CY01020088";
                            tableName = "审查标准表-资格评审标准（有限数量制）";
                            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01030106" && (string.IsNullOrEmpty(c.Value))) > 0)
                                checkColumnList.Add("CY01030106");
                        }
                        else
                        {
                            tableCode = "CY01020087";
                            tableName = "审查标准表（合格制）";
                            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01030106" && (!string.IsNullOrEmpty(c.Value))) > 0)
                                checkColumnList.Add("CY01030106");
                        }
                        // The chosen table must exist as a 数据表子目 element with at least one 数据行子目
                        // child. This failure is written straight into the result rather than
                        // going through the code list.
                        _dataItemE = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode);
                        if (_dataItemE == null || _dataItemE.Elements().Count(c => c.Name == "数据行子目") == 0)
                        {
                            sb.AppendLine(string.Format("数据表【{0}（{1}）】下数据不能为空", tableName, tableCode));
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
            }
            ValidateConfig _validate;

            // Each collected code becomes a message. Codes beginning with CP are looked up in the
            // evaluation-method config and all others in the main config. Any tip from the lookup
            // is appended first, then the formatted check text if data came back, so one code can
            // yield zero, one or two lines.
            foreach (string checkColumn in checkColumnList)
            {
                if (!string.IsNullOrEmpty(checkColumn) && checkColumn.StartsWith("CP"))
                    _validate = validateConfig_Pbbf;
                else
                    _validate = validateConfig;

                columnData = CheckHelper.GetColumnValidateData(checkColumn, _validate, out tips);
                if (!string.IsNullOrEmpty(tips))
                {
                    sb.AppendLine(tips);
                }
                if (columnData != null)
                    sb.AppendLine(CheckHelper.GetCheckDataInfo(columnData, _validate.EnumDataList, "2", true, null));
            }

            // An empty string means no rule failed.
            return sb.ToString();
        }

        /// <summary>
        /// Passes both the tender item CZ01020144 and the CZY item CY01020082 to
        /// CheckHelper.CheckZzbb with the same rule reference B.5.23; that method writes into this
        /// builder. Other package types return an empty string.
        /// </summary>
        public static string CheckOtherForV122(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sb = new StringBuilder();
            if (packInfo.PackageType == WjType.CZB)
            {
                //招标文件
                CheckHelper.CheckZzbb(dataList, sb, "CZ01020144", "B.5.23");
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                CheckHelper.CheckZzbb(dataList, sb, "CY01020082", "B.5.23");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Applies the V123 consortium rules as a chain in which each answer decides whether the
        /// next item must be filled or must be empty. Tender files use CZ01010173/187, 174, 175 and
        /// 176, and CZY files with older data versions use CY01010109 to 112.
        /// </summary>
        public static string CheckOtherForV123(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sb = new StringBuilder();
            Data columnData = null; //结果类
            XElement _dataItemE = null; //数据项
            string tips = ""; //结果类提示
            List<string> checkColumnList = new List<string>();

            if (packInfo.PackageType == WjType.CZB)
            {
                //招标文件
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010173" && c.Value == "是") > 0 ||
                    dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010187" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010174" && string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        //CZ01010174	是否允许联合体投标   与是否允许中小企业以联合体形式参与投标（数据项代码：CZ01010173） 或 数据项代码：CZ01010187 
                        //任一选择“是”时，是否允许联合体投标CZ01010174）字段的值不应为空
                        checkColumnList.Add("CZ01010174");
                    }
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010174" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        //CZ01010174	是否允许联合体投标则 与是否允许中小企业以联合体形式参与投标（数据项代码：CZ01010173） 及
                        //数据项代码：CZ01010187 均选择“否”时，是否允许联合体投标（CZ01010174）字段的值应为空
                        checkColumnList.Add("CZ01010174");
                    }
                }
                // CZ01010174 is read as stored, even if it was just flagged above, so one bad
                // answer can flag both 174 and 175.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010174" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010175" && string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        //是否允许联合体投标（CZ01010174）的值选择“是”时，联合体类型数据项代码：CZ01010175 的值不应为空
                        checkColumnList.Add("CZ01010175");
                    }
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010175" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        //.是否允许联合体投标（CZ01010174）的值选择“否”时，联合体类型数据项代码：CZ01010175 的值应为空
                        checkColumnList.Add("CZ01010175");
                    }
                }
                // Only the exact text 联合体/分包预留 requires a ratio. Any other value, or a missing
                // 175, requires CZ01010176 to be empty.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010175" && c.Value == "联合体/分包预留") > 0)
                {
                    //.联合体类型数据项代码：CZ01010175 选择联合体/分包预留时， 设置联合体参与投标预留比例（数据项代码：CZ01010176）的值不能空，比例不能少于40%且不能大于100%
                    _dataItemE = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010176");
                    if (string.IsNullOrEmpty(_dataItemE.Value))
                    {
                        checkColumnList.Add("CZ01010176");
                    }
                    else
                    {
                        // The value is read as a bare number in percent, with no "%" sign; text
                        // that is not a number is reported like one out of range.
                        decimal num;
                        bool isNumber = decimal.TryParse(_dataItemE.Value, out num);
                        if (!isNumber)
                            checkColumnList.Add("CZ01010176");
                        else if (DateTime.Now < DateTime.Parse("2024-1-1"))
                        {
                            // The accepted range depends on the clock when the check runs: before
                            // the coded cutoff it is 40 to 100 inclusive, and after it 30 to 100.
                            // For example, 35 fails before the cutoff and passes after it, while
                            // 100.5 always fails.
                            if (num < 40 || num > 100)
                                checkColumnList.Add("CZ01010176");
                        }
                        else
                        {
                            if (num < 30 || num > 100)
                                checkColumnList.Add("CZ01010176");
                        }
                    }
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010176" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        //.联合体类型数据项代码：CZ01010175 未选择联合体/分包预留时， 设置联合体参与投标预留比例（数据项代码：CZ01010176）的值应该为空
                        checkColumnList.Add("CZ01010176");
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                //投标文件
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_30_2019") < 0)
                {
                    // The version gate is the same as in V120. CY01010109 decides whether 110 must
                    // be filled, 110 decides whether 111 must be filled, and 111 decides whether
                    // 112 holds a ratio.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010109" && c.Value == "是") > 0)
                    {
                        //若数据项CY01010109选是”，数据项CY01010110不能为空
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010110" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            checkColumnList.Add("CY01010110");
                        }
                    }
                    else
                    {
                        //若数据项CY01010109选择否”，
                        //则 数据项CY01010110应为空
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010110" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            checkColumnList.Add("CY01010110");
                        }
                    }

                    // CY01010110 is read as stored, so a value of 是 still makes CY01010111
                    // required even if 110 was just flagged.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010110" && c.Value == "是") > 0)
                    {
                        //.若数据项CY01010110选择”，数据项CY01010111不能为空
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010111" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            checkColumnList.Add("CY01010111");
                        }
                    }
                    else
                    {
                        //.若数据项CY01010110选择否”，
                        //则 数据项CY01010111应为空
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010111" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            checkColumnList.Add("CY01010111");
                        }
                    }

                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010111" && c.Value == "联合体/分包预留") > 0)
                    {
                        //.数据项CY01010111 选择联合体/分包预留时， 数据项CY01010112的值不能空，比例不能少于40%且不能大于100%
                        _dataItemE = dataList.First(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010112");
                        // As in the tender branch, First requires CY01010112 to exist when 111
                        // holds the reservation value.
                        if (string.IsNullOrEmpty(_dataItemE.Value))
                        {
                            checkColumnList.Add("CY01010112");
                        }
                        else
                        {
                            // decimal.Parse raises a FormatException for text that is not a
                            // number, so such input leaves this method with an exception instead
                            // of a report line. The bounds match the tender rule.
                            decimal num = decimal.Parse(_dataItemE.Value);
                            if (DateTime.Now < DateTime.Parse("2024-1-1"))
                            {
                                if (num < 40 || num > 100)
                                    checkColumnList.Add("CY01010112");
                            }
                            else
                            {
                                if (num < 30 || num > 100)
                                    checkColumnList.Add("CY01010112");
                            }
                        }
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01010112" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            checkColumnList.Add("CY01010112");
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
            }
            ValidateConfig _validate;

            // This is the same reporting loop as in V120: the CP prefix picks the
            // evaluation-method config, and tips come before the formatted text.
            foreach (string checkColumn in checkColumnList)
            {
                if (!string.IsNullOrEmpty(checkColumn) && checkColumn.StartsWith("CP"))
                    _validate = validateConfig_Pbbf;
                else
                    _validate = validateConfig;

                columnData = CheckHelper.GetColumnValidateData(checkColumn, _validate, out tips);
                if (!string.IsNullOrEmpty(tips))
                {
                    sb.AppendLine(tips);
                }
                if (columnData != null)
                    sb.AppendLine(CheckHelper.GetCheckDataInfo(columnData, _validate.EnumDataList, "2", true, null));
            }

            return sb.ToString();
        }

        /// <summary>
        /// For tender files only, checks that the evaluation-method number, the method name and the
        /// method item agree with whichever evaluation-method item is present. Messages are written
        /// directly rather than through item codes.
        /// </summary>
        public static string CheckOtherForV126(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sb = new StringBuilder();
            XElement _dataItemE = null; //数据项
            if (packInfo.PackageType == WjType.CZB)
            {
                string evalmethodNo = "";//评标方法编号
                string evalMethodName = "";//评标办法名称

                // Each CPxx0001 item marks one evaluation method, and its value is taken as the
                // method name.
                XElement item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP050001");
                XElement item1 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP060001");
                XElement item2 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP070001");
                XElement item3 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP080001");
                XElement item4 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP250001");
                XElement item5 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP270001");
                XElement item6 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP280001");

                // The first item found in the order CP05, CP06, CP07, CP08, CP25, CP27, CP28 wins,
                // and its four-character prefix becomes the expected number. If none is present,
                // both expected values stay empty, so any filled CZ01020178 or CZ01020180 is
                // reported.
                if (item != null)
                {
                    evalmethodNo = "CP05";
                    evalMethodName = item.Value;
                }
                else if (item1 != null)
                {
                    evalmethodNo = "CP06";
                    evalMethodName = item1.Value;
                }
                else if (item2 != null)
                {
                    evalmethodNo = "CP07";
                    evalMethodName = item2.Value;
                }
                else if (item3 != null)
                {
                    evalmethodNo = "CP08";
                    evalMethodName = item3.Value;
                }
                else if (item4 != null)
                {
                    evalmethodNo = "CP25";
                    evalMethodName = item4.Value;
                }
                else if (item5 != null)
                {
                    evalmethodNo = "CP27";
                    evalMethodName = item5.Value;
                }
                else if (item6 != null)
                {
                    evalmethodNo = "CP28";
                    evalMethodName = item6.Value;
                }

                _dataItemE = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020178");//"评标办法编号（CZ01020178）
                if (_dataItemE != null && _dataItemE.Value != evalmethodNo)
                {
                    // The message is built by concatenation, so the braces around CZ01020142
                    // appear literally in the output.
                    sb.AppendLine("数据项【评标办法编号（CZ01020178）】的值（" + _dataItemE.Value + "）应与{CZ01020142}中定义的评标办法保持一致（" + evalmethodNo + "）。");
                }
                _dataItemE = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020180");//"评标办法名称（CZ01020180）"
                // The CZ01010190 check runs only when CZ01020180 exists and matches the expected
                // name; a mismatch or a missing name skips it.
                if (_dataItemE != null && _dataItemE.Value != evalMethodName)
                {
                    sb.AppendLine("数据项【评标办法名称（CZ01020180）】的值（" + _dataItemE.Value + "）应与{CZ01020142}中定义的评标办法保持一致（" + evalMethodName + "）。");
                }
                else if (_dataItemE != null)
                {
                    evalMethodName = _dataItemE.Value;
                    _dataItemE = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010190");//"评标办法（CZ01010190）"
                    // The text 采用暗标评审 in full-width brackets is removed from the method item
                    // before the prefix test. For example, A（采用暗标评审） becomes A, which passes when
                    // the name is A or starts with A.
                    if (_dataItemE != null && !evalMethodName.StartsWith(_dataItemE.Value.Replace("（采用暗标评审）", "")))
                    {
                        sb.AppendLine("数据项【评标办法（CZ01010190）】的值（" + _dataItemE.Value + "）应与{CZ01020180}对应（" + evalMethodName + "）。");
                    }
                }
            }
            // Packages other than tender files always return an empty string.
            return sb.ToString();
        }
        #endregion
    }
}
