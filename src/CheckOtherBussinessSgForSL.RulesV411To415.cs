/*
 * Runs extra cross-field checks on decrypted bid-file data for two format versions and returns the
 * findings as one string of lines, which is empty when nothing is found. Each method branches on
 * the package type. It reads flat 数据项子目 elements by their 数据项代码 and 数据表子目 tables by their rows and
 * columns, and either appends a message at once or queues a data code in notBlankList. A closing
 * loop then looks up each queued code's validation data in the general config, or in the 评标办法
 * config for codes starting with CP, and appends the text CheckHelper builds for it. Each call
 * keeps its own builder and list, so nothing is shared between calls.
 */
using Selrivik.EbidFile;
using Selrivik.EbidFile.Business;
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
    /// 水利类
    /// </summary>
    public partial class CheckOtherBussinessSgForSL : ICheckOther
    {
        /// <summary>
        /// V4.11其他验证
        /// </summary>
        /// <param name="dataList">解密后的数据集</param>
        /// <param name="validateConfig">验证配置</param>
        /// <param name="validateConfig_Pbbf">评标办法验证配置</param>
        /// <param name="packInfo">包信息</param>
        public string CheckOtherForV411(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // sbResult collects messages in the order they are found. notBlankList holds data
            // codes whose conditional rule failed, and these become messages only in the loop at
            // the end, so a code must be queued before that loop runs.
            StringBuilder sbResult = new StringBuilder();
            Selrivik.EbidFile.ValidateData.Data _data = null;
            XElement _xeltemp = null;
            string strMsg = "";
            List<string> notBlankList = new List<string>();

            // CZB and CTB packages get no extra checks in this version, so for them the result is
            // empty.
            if (packInfo.PackageType == WjType.CZB)
            {
                //暂时没有其他验证
            }
            else if (packInfo.PackageType == WjType.CTB)
            {

            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                //CY04010105选“是”时，CY04010042、CY04010043必填
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010105" && c.Value == "是") > 0)
                {
                    // Runs only when some CY04010105 item is exactly 是. The Name test comes first
                    // in each lambda, so only 数据项子目 elements need the 数据项代码 attribute; one of them
                    // without it throws a NullReferenceException.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010042" && string.IsNullOrEmpty(c.Value)) > 0) notBlankList.Add("CY04010042");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04010043" && string.IsNullOrEmpty(c.Value)) > 0) notBlankList.Add("CY04010043");
                }

                //CY04020061选了有限数量制时，CY04030121必填，否则不应填写
                _xeltemp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04020061");
                // When CY04020061 is absent, neither branch runs and CY04030121 is not checked.
                // The same code is queued when it is empty under 有限数量制 and when it is filled under
                // any other choice, so both cases end in one lookup of its validation data.
                if (_xeltemp != null)
                {
                    if (_xeltemp.Value == "有限数量制")
                    {
                        //验证有限数量制金额下限（CY04030121） 必填
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04030121" && string.IsNullOrEmpty(c.Value)) > 0) notBlankList.Add("CY04030121");
                    }
                    else
                    {
                        //验证不是选有限数量制金额下限（CY04030121）在非必填验证里
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04030121" && !string.IsNullOrEmpty(c.Value)) > 0) notBlankList.Add("CY04030121");
                    }
                }

                // The guarantee pair is checked for every version string other than exactly
                // C_Ver4_11_2021; this is plain string equality, not a version comparison.
                if (packInfo.verInfo.dataVersion != "C_Ver4_11_2021")
                {
                    //是否允许履约担保（CY04020109）选择否时，则履约保证金（CY04020110）为非必填
                    //选择是时，则履约保证金数额（CY04020110）为必填
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04020109" && c.Value == "是") > 0)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04020110" && string.IsNullOrEmpty(c.Value)) > 0) notBlankList.Add("CY04020110");
                    }
                    else
                    {
                        // Reached when no CY04020109 item equals 是, which includes the item being
                        // missing, so a filled CY04020110 is then queued.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY04020110" && !string.IsNullOrEmpty(c.Value)) > 0) notBlankList.Add("CY04020110");
                    }

                }

                //评分标准（CY04030123）
                //分值上限（CY0403012304）总和应为100，分值下限（CY0403012305）总和按版本验证

                decimal _num_sx_total = 0;
                // Running sums over every row of every CY04030123 table; missing or empty cells
                // add nothing.
                decimal _num_xx_total = 0;
                string _strSxCode = "CY0403012304";
                string _strXxCode = "CY0403012305";

                List<XElement> dataTableList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY04030123").ToList();
                foreach (XElement xmdataTable in dataTableList)
                {
                    if (xmdataTable.Elements("数据行子目").Count() > 0)
                    {
                        foreach (XElement xmdataRow in xmdataTable.Elements("数据行子目"))
                        {
                            //验证上下限  下限不能超过上限
                            if (!CheckFzSxx(_strSxCode, _strXxCode, xmdataRow, true))
                            {
                                // Reported once for each row where CheckFzSxx returns false; that
                                // row's values are still added to the totals below.
                                sbResult.AppendLine("数据表【详细审查标准（CY04030123）】下的数据列【分值下限（" + _strXxCode + "）】的值不能大于【分值上限（" + _strSxCode + "）】");
                            }

                            _xeltemp = xmdataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == _strSxCode);
                            // decimal.Parse uses the current culture and throws on text that is
                            // not a number, and the exception leaves this method with no result.
                            if (_xeltemp != null && !string.IsNullOrEmpty(_xeltemp.Value)) _num_sx_total += decimal.Parse(_xeltemp.Value);

                            _xeltemp = xmdataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == _strXxCode);
                            if (_xeltemp != null && !string.IsNullOrEmpty(_xeltemp.Value)) _num_xx_total += decimal.Parse(_xeltemp.Value);

                        }
                    }
                }

                // Exact decimal comparison: upper limits of 40, 35 and 25 pass, while 40, 35 and
                // 24.5 sum to 99.5 and add a message. With no rows the sum stays 0 and is reported
                // too.
                if (_num_sx_total != 100)
                {
                    sbResult.AppendLine("数据表【评分标准（CY04030123）】中数据列【分值上限（" + _strSxCode + "）】该项值总和应为100，当前总和为：" + _num_sx_total);
                }

                decimal _num_xx_xzbyhddy = 27;
                // The required lower-limit sum is 27 unless CheckHelper.FileVersionDb returns zero
                // or more for this data version against C_Ver4_14_2021, in which case it is 36.
                if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_14_2021") >= 0) _num_xx_xzbyhddy = 36;

                if (_num_xx_total != _num_xx_xzbyhddy)
                {
                    sbResult.AppendLine("数据表【评分标准（CY04030123）】中数据列【分值下限（" + _strXxCode + "）】该项值总和应为" + _num_xx_xzbyhddy + "，当前总和为：" + _num_xx_total);
                }

            }
            else if (packInfo.PackageType == WjType.CYS)
            {
                // Both maps are keyed by a 证件号码 value. zyrysList maps to the CS0404002703 cell of
                // CS04040027 rows whose role is 项目负责人, and xmfzrList maps to the CS0404002801 cell
                // of CS04040028 rows. Their keys drive the repeat checks here and the membership
                // checks for CS04040029 and CS04040030 below.
                Dictionary<string, string> xmfzrList = new Dictionary<string, string>();
                Dictionary<string, string> zyrysList = new Dictionary<string, string>();

                List<XElement> dataTableList_Temp = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS04040027").ToList();

                _data = CheckHelper.GetTableColumnValidateData("CS04040027", "CS0404002711", validateConfig, out strMsg);
                // Any message from the column lookup is added to the result as it is.
                if (!string.IsNullOrEmpty(strMsg))
                {
                    sbResult.AppendLine(strMsg);
                }

                //验证数据表(CS04040027)/数据列(CS0404002702选项值是 项目负责人的证件号码CS0404002711字段内容有重复)
                foreach (XElement xmdataTable in dataTableList_Temp)
                {
                    foreach (XElement xmdataRow in xmdataTable.Elements("数据行子目"))
                    {
                        _xeltemp = xmdataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0404002702");
                        if (_xeltemp != null)
                        {
                            // _xeltemp is reused: after the role test passes, it is pointed at the
                            // row's CS0404002711 cell.
                            if (_xeltemp.Value == "项目负责人")
                            {
                                _xeltemp = xmdataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0404002711");
                                if (_xeltemp != null)
                                {
                                    string _strCode = _xeltemp.Value;
                                    // The first row with a given number is kept, and every later
                                    // row with the same number adds its own repeat message.
                                    if (zyrysList.Keys.Contains(_strCode))
                                    {
                                        sbResult.AppendLine("数据表【拟委任的主要人员汇总表（CS04040027）】下的数据列【证件号码（CS0404002711）】不能重复，存在重复的值：" + _strCode);
                                    }
                                    else
                                    {
                                        _xeltemp = xmdataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0404002703");
                                        // A row without a CS0404002703 cell is not recorded, so a
                                        // later row with the same number is not reported as a
                                        // repeat.
                                        if (_xeltemp != null) zyrysList.Add(_strCode, _xeltemp.Value);
                                    }
                                }
                            }
                        }
                    }
                }

                //验证数据表(CS04040028)/项目负责人证件号码(CS0404002804)不能重复
                dataTableList_Temp = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS04040028").ToList();
                foreach (XElement xmdataTable in dataTableList_Temp)
                {
                    foreach (XElement xmdataRow in xmdataTable.Elements("数据行子目"))
                    {
                        _xeltemp = xmdataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0404002804");
                        if (_xeltemp != null)
                        {
                            string _strCode = _xeltemp.Value;
                            // Same first-wins rule for CS04040028. Rows lacking CS0404002801 are
                            // not recorded, and rows lacking CS0404002804 are skipped entirely.
                            if (xmfzrList.Keys.Contains(_strCode))
                            {
                                sbResult.AppendLine("数据表【项目负责人基本情况表（CS04040028）】下的数据列【项目负责人证件号码（CS0404002804）】不能重复，存在重复的值：" + _strCode);
                            }
                            else
                            {
                                _xeltemp = xmdataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0404002801");
                                if (_xeltemp != null) xmfzrList.Add(_strCode, _xeltemp.Value);
                            }
                        }
                    }
                }

                List<NameIdPair<string, string>> difflist;

                //找出在zyrysList中有，而在xmfzrList中所没有的对象列表
                difflist = zyrysList.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();
                if (difflist.Count > 0)
                {
                    // Each listed entry is the pair's xm followed directly by its sfz, and entries
                    // are joined with 、.
                    sbResult.AppendLine("数据表【拟委任的主要人员汇总表（CS04040027）】下职务为“项目负责人”的姓名和证件号码在数据表【项目负责人基本情况表（CS04040028）】中未查到，姓名和证件号码信息：" + string.Join("、", difflist.Select(c => c.xm + c.sfz).ToList()));
                }

                //找出在xmfzrList中有，而在zyrysList中所没有的对象列表
                difflist = xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(zyrysList.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();
                // The reverse difference: pairs from CS04040028 that have no equal among the 项目负责人
                // rows of CS04040027.
                if (difflist.Count > 0)
                {
                    sbResult.AppendLine("数据表【项目负责人基本情况表（CS04040028）】下项目负责人的姓名和证件号码在数据表【拟委任的主要人员汇总表（CS04040027）】下职务为“项目负责人”中未查到，姓名和证件号码信息：" + string.Join("、", difflist.Select(c => c.xm + c.sfz).ToList()));
                }



                dataTableList_Temp = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS04040029").ToList();

                // _data now describes column CS0404002904 and is used by the loop below; if it is
                // null, mismatches in that table add no text.
                _data = CheckHelper.GetTableColumnValidateData("CS04040029", "CS0404002904", validateConfig, out strMsg);
                if (!string.IsNullOrEmpty(strMsg))
                {
                    sbResult.AppendLine(strMsg);
                }

                //数据表(CS04040029)下证件号码(CS0404002904)的值须在项目负责人基本情况表的证件号码列表内
                foreach (XElement xmdataTable in dataTableList_Temp)
                {
                    foreach (XElement xmdataRow in xmdataTable.Elements("数据行子目"))
                    {
                        // A row fails when any CS0404002904 cell holds a value that is not a key
                        // of xmfzrList; a row without that cell passes. Every failing row appends
                        // the same text from GetCheckDataInfo called with "1".
                        if (xmdataRow.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CS0404002904" && !xmfzrList.Keys.Contains(p.Value)) > 0)
                        {
                            if (_data != null) sbResult.AppendLine(CheckHelper.GetCheckDataInfo(_data, validateConfig.EnumDataList, "1", true));
                        }
                    }
                }


                dataTableList_Temp = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS04040030").ToList();

                _data = CheckHelper.GetTableColumnValidateData("CS04040030", "CS0404003007", validateConfig, out strMsg);
                if (!string.IsNullOrEmpty(strMsg))
                {
                    sbResult.AppendLine(strMsg);
                }
                //数据表(CS04040030)下证件号码(CS0404003007)的值须在项目负责人基本情况表的证件号码列表内
                foreach (XElement xmdataTable in dataTableList_Temp)
                {
                    foreach (XElement xmdataRow in xmdataTable.Elements("数据行子目"))
                    {
                        // Same membership rule as for CS04040029, applied to column CS0404003007
                        // with the _data just loaded for it.
                        if (xmdataRow.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CS0404003007" && !xmfzrList.Keys.Contains(p.Value)) > 0)
                        {
                            if (_data != null) sbResult.AppendLine(CheckHelper.GetCheckDataInfo(_data, validateConfig.EnumDataList, "1", true));
                        }
                    }
                }


            }

            ////验证是否在非必填验证通过后，再验证内容
            foreach (string _code in notBlankList)
            {
                ValidateConfig _config = validateConfig;
                // Codes starting with CP are looked up in validateConfig_Pbbf and all others in
                // validateConfig; the chosen config's EnumDataList is also passed to
                // GetCheckDataInfo.
                if (!string.IsNullOrEmpty(_code) && _code.StartsWith("CP")) _config = validateConfig_Pbbf;

                // One code can append both a lookup message and the check text; when _data is
                // null, only the message, if any, is added.
                _data = CheckHelper.GetColumnValidateData(_code, _config, out strMsg);
                if (!string.IsNullOrEmpty(strMsg))
                {
                    sbResult.AppendLine(strMsg);
                }

                //_data可能为空
                if (_data != null) sbResult.AppendLine(CheckHelper.GetCheckDataInfo(_data, _config.EnumDataList, "2", true));

            }



            // Each finding ends with the newline from AppendLine, so an empty string means every
            // check passed.
            return sbResult.ToString();
        }

        /// <summary>
        /// V4.15其他验证
        /// </summary>
        /// <param name="dataList">解密后的数据集</param>
        /// <param name="validateConfig">验证配置</param>
        /// <param name="validateConfig_Pbbf">评标办法验证配置</param>
        /// <param name="packInfo">包信息</param>
        public string CheckOtherForV415(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // Same layout as CheckOtherForV411: immediate findings go to sbResult, and failed
            // conditional codes go to notBlankList for the closing loop.
            StringBuilder sbResult = new StringBuilder();
            Selrivik.EbidFile.ValidateData.Data _data = null;
            XElement _xeltemp = null;
            string strMsg = "";
            List<string> notBlankList = new List<string>();

            if (packInfo.PackageType == WjType.CZB)
            {
                //投标报价和招标控制价大小关系验证（CZ04010055）
                _xeltemp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010055");
                if (_xeltemp != null)
                {
                    if (!string.IsNullOrEmpty(_xeltemp.Value))
                    {
                        // CZ04010055 is queued when it exceeds 2% of CZ04010023, rounded to six
                        // places with midpoints away from zero. Example: 1234.56789 × 0.02 =
                        // 24.6913578, which rounds to 24.691358, so a value of 24.7 is queued and
                        // 24.691358 is not. If either item is missing or empty, the check is
                        // skipped.
                        decimal _num_Zb = decimal.Parse(_xeltemp.Value);
                        _xeltemp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04010023");
                        if (_xeltemp != null)
                        {
                            if (!string.IsNullOrEmpty(_xeltemp.Value))
                            {
                                decimal _num_zk = decimal.Parse(_xeltemp.Value);
                                if (_num_Zb > decimal.Round(_num_zk * 0.02m, 6, MidpointRounding.AwayFromZero))
                                {
                                    notBlankList.Add("CZ04010055");
                                }
                            }
                        }
                    }
                }

                //技术标评审办法采用打分制的经评审的合理低价法下【评审等级（CP15000908）】的值必填。
                _xeltemp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ04030147");
                if (_xeltemp != null)
                {
                    // Applies only when CZ04030147 is exactly CP15 and some CP150006 item is
                    // exactly 打分制（一）.
                    if (_xeltemp.Value == "CP15")//复合制 经评审的合理低价法
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP150006" && c.Value == "打分制（一）") > 0)
                        {
                            //数据表(CP150009)中任一行的数据列(CP15000908)为空时报错
                            bool isIsNull = true;
                            // isIsNull starts true and turns false at the first row whose
                            // CP15000908 cell is empty. The break leaves only that table's row
                            // loop; later tables are still scanned but cannot set the flag back.
                            List<XElement> dataTableList_Tem = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CP150009").ToList();
                            foreach (XElement xmdataTable in dataTableList_Tem)
                            {
                                foreach (XElement xmdataRow in xmdataTable.Elements("数据行子目"))
                                {
                                    if (xmdataRow.Elements("数据列子目").Any(p => p.Attribute("数据列代码").Value == "CP15000908" && string.IsNullOrEmpty(p.Value)))
                                    {
                                        isIsNull = false;
                                        break;
                                    }
                                }
                            }

                            // One message is written however many rows are empty. Tables with no
                            // rows or no CP15000908 cells leave the flag true, so nothing is
                            // reported.
                            if (!isIsNull)
                            {
                                sbResult.AppendLine("技术标评审办法采用打分制的经评审的合理低价法下数据列【评审等级（CP15000908）】的值必填。");
                            }
                        }
                    }
                }

                
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                //CT04010046选择是时，CT04010044、CT04010045为必填
                //选择否时，CT04010044、CT04010045不应填写
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010046" && c.Value == "是") > 0)
                {
                    // With CT04010046 equal to 是, any empty CT04010044 or CT04010045 item is
                    // queued.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010044" && string.IsNullOrEmpty(c.Value)) > 0) notBlankList.Add("CT04010044");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010045" && string.IsNullOrEmpty(c.Value)) > 0) notBlankList.Add("CT04010045");

                }
                else
                {
                    // Reached whenever no CT04010046 item equals 是, including when it is missing,
                    // so filled CT04010044 or CT04010045 items are queued.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010044" && !string.IsNullOrEmpty(c.Value)) > 0) notBlankList.Add("CT04010044");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010045" && !string.IsNullOrEmpty(c.Value)) > 0) notBlankList.Add("CT04010045");
                }

            }


            ////验证是否在非必填验证通过后，再验证内容
            foreach (string _code in notBlankList)
            {
                ValidateConfig _config = validateConfig;
                // Same closing loop as in CheckOtherForV411: CP-prefixed codes use the 评标办法 config
                // and other codes use the general one.
                if (!string.IsNullOrEmpty(_code) && _code.StartsWith("CP")) _config = validateConfig_Pbbf;

                _data = CheckHelper.GetColumnValidateData(_code, _config, out strMsg);
                if (!string.IsNullOrEmpty(strMsg))
                {
                    sbResult.AppendLine(strMsg);
                }

                //_data可能为空
                if (_data != null) sbResult.AppendLine(CheckHelper.GetCheckDataInfo(_data, _config.EnumDataList, "2", true));

            }



            return sbResult.ToString();
        }

    }


}
