/*
 * Checks a construction bid package's bid XML against the tender file that was loaded with it, and
 * returns "000" when every rule passes or "B002" when any fails. CheckXmyzx first reads several
 * values from the tender XML under the package folder, but only for CTB packages. It then streams
 * the bid XML, checks it against those tender values, and compares version numbers, report code
 * and section number. Every failure is added as one line to a shared message buffer and clears the
 * shared err flag, so all problems are reported together rather than stopping at the first.
 */
using Selrivik.EbidFile;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Selrivik.EbidFile.Config;
using Selrivik.EbidFile.Business;
using System.Xml;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessSgForTY: ICheckOther
    {
        /// <summary>
        /// Gathers every failure into msg, one line each, and sets err to false if there was any.
        /// err starts true and is only ever set to false, so the returned "000" or "B002" reflects
        /// the whole run. For CZB packages only the bid's version, code and section fields are
        /// read, and no rule is applied.
        /// </summary>
        public static string CheckXmyzx(Stream xmlStream, PackageInfo packInfo, string packPath, out bool err, out string msg)
        {
            err = true;
            msg = "";
           
            StringBuilder stb = new StringBuilder();

            #region 交易平台下载的招标文件数据获取

            // Rewinds the stream so that the XmlReader below starts at the root, even if a caller
            // has already read part of it.
            xmlStream.Seek(0, SeekOrigin.Begin);
            xmlStream.Position = 0;


            XElement xe = null;
            XmxxInfo xminfo_tb = new XmxxInfo();
            XmxxInfo xminfo_zb = new XmxxInfo();
            string jyptBjbh = "";
            string jyptBdh = "";
            string zbBzwbbh = "";
            string zbYywbbh = "";

            // The defaults apply when the tender XML is not read or lacks the item. Consortium is
            // then treated as accepted, and no bid guarantee is treated as required.
            bool isSftzzbj = true;
            bool zbSftzzbj = false;
            string zbTbbjxs = "";

            //获取招标文件数据
            if (packInfo.PackageType == WjType.CTB)
            {
                // The tender XML is looked for in a fixed subfolder of the package, and the first
                // file whose lower-cased name ends in "zb.xml" is used.
                var zbPath = packPath + "\\zbwj\\施工电子招标正文";
                var zbArr = Directory.Exists(zbPath) ? Directory.GetFiles(zbPath) : new string[0];
                var zbxml = zbArr.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));
                // An empty folder records an error but does not skip the try. zbxml is then null,
                // so XElement.Load throws and the catch adds a second message. The same happens
                // when the folder has files but none ends in zb.xml.
                if (zbArr.Length == 0)
                {
                    stb.AppendLine("施工招标电子文件中施工电子招标XML数据文件不存在");
                    err = false;
                }
                try
                {
                    //获取招标文件zbxml文件的基本信息
                    var zbXe = XElement.Load(zbxml);
                    // A missing attribute or "正文" element raises NullReferenceException here. The
                    // catch below turns that into a reported error rather than letting it escape.
                    zbBzwbbh = zbXe.Attribute("标准文本版本号").Value;
                    zbYywbbh = zbXe.Attribute("应用文本版本号").Value;
                    xe = zbXe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ05000001");
                    if (xe != null) jyptBjbh = xe.Value;
                    xe = zbXe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ05000002");
                    if (xe != null) jyptBdh = xe.Value;

                    xe = zbXe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ05010033");
                    if (xe != null) isSftzzbj = xe.Value == "是";

                    // Which tender item holds the guarantee form depends on the package's
                    // dataVersion. Empty or below C_Ver5_2_2021 reads CZ05020079 and compares it
                    // with "是". From C_Ver5_2_2021 up to, but not including, C_Ver5_9_2021 it
                    // reads CZ05020080. From C_Ver5_9_2021 on it reads CZ05020168, and both of
                    // these compare with "投标保函".
                    if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_2_2021") >= 0)
                    {
                        if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_9_2021") < 0)
                        {
                            xe = zbXe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ05020080");
                            if (xe != null) zbSftzzbj = xe.Value == "投标保函";
                        }
                        else
                        {
                            xe = zbXe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ05020168");
                            if (xe != null) zbSftzzbj = xe.Value == "投标保函";
                        }
                    }
                    else
                    {
                        xe = zbXe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ05020079");
                        if (xe != null) zbSftzzbj = xe.Value == "是";
                    }

                    xe = zbXe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ05010158");
                    if (xe != null) zbTbbjxs = xe.Value;
                }
                catch (Exception ex)
                {
                    stb.AppendLine("读取施工招标电子文件中施工电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message);
                    err = false;
                }
            }

            using (var xr = XmlReader.Create(xmlStream))
            {
                // The load is outside the try, and the try has no catch. Malformed bid XML, or a
                // missing attribute read inside the try, propagates to the caller instead of
                // becoming a message.
                var tbXe = XElement.Load(xr);
                try
                {
                    xminfo_tb.version = new VerInfo();
                    xminfo_tb.version.dataVersion = tbXe.Attribute("标准文本版本号").Value;
                    xminfo_tb.version.fileVersion = tbXe.Attribute("应用文本版本号").Value;

                    // CZB packages store report code and section number under CZ-prefixed codes,
                    // and all other types under CT-prefixed codes.
                    string code = packInfo.PackageType == WjType.CZB ? "CZ05000001" : "CT05000001";
                    xe = tbXe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (xe != null) xminfo_tb.ReportCode = xe.Value;

                    code = packInfo.PackageType == WjType.CZB ? "CZ05000002" : "CT05000002";
                    xe = tbXe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (xe != null) xminfo_tb.BidSectionNo = xe.Value;

                    if (packInfo.PackageType == WjType.CZB)
                    {

                    }
                    else
                    {
                        //施工的投标文件下CT05010017是否联合体,是接受联合体 CZ05010033值为是。否则为不可选状态。
                        xe = tbXe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT05010017");
                        // When the bid has no CT05010017 item at all, the consortium rule is not
                        // checked.
                        if (xe != null)
                        {
                            if (isSftzzbj)
                            {
                                if (string.IsNullOrEmpty(xe.Value))
                                {
                                    stb.AppendLine("当招标文件【是否接受联合体（CZ05010033）】的值为“是”时，数据项【是否联合体（CT05010017）】必填，否则不填。");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(xe.Value))
                                {
                                    stb.AppendLine("当招标文件【是否接受联合体（CZ05010033）】的值为“否”时，数据项【是否联合体（CT05010017）】不填。");
                                    err = false;
                                }
                            }
                        }

                        //施工投标文件CT05010041是否为投标保函，须与招标文件的投标保证金形式对应
                        bool hasTbbhItem = false;
                        // CT05010041 is checked only from C_Ver5_13_2021. A missing item gives
                        // null, which counts as "not 是". So when the tender requires a guarantee,
                        // a bid without the item fails.
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_13_2021") >= 0)
                        {
                            hasTbbhItem = true;
                            xe = tbXe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT05010041");
                            string tbbhValue = xe != null ? xe.Value : null;
                            if (zbSftzzbj)
                            {
                                if (tbbhValue != "是")
                                {
                                    stb.AppendLine("当招标文件【投标保证金的形式（CZ05020168）】的值为“投标保函”时，数据项【是否为投标保函（CT05010041）】的值为“是”。");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (tbbhValue == "是")
                                {
                                    stb.AppendLine("当招标文件【投标保证金的形式（CZ05020168）】的值不为“投标保函”时，数据项【是否为投标保函（CT05010041）】的值为“否”。");
                                    err = false;
                                }
                            }
                        }

                        if (zbSftzzbj)
                        {
                            //投标文件附件（CT05040037）中必须包含对应保函名称的 PDF 文件

                            bool bReturn = false;

                            // The attachment name that must appear depends on the version. The
                            // overrides below apply in order, so the last one that matches wins.
                            // For example, dataVersion at C_Ver5_9_2021 passes the 5_2 and 5_6
                            // checks but not 5_13, so it ends as "投标保函及其基本账户证明" with code
                            // CZ05020080.
                            string _TbbxForm = "银行保函";
                            string _TbbzjCode = "CZ05020080";

                            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_2_2021") >= 0)
                            {
                                _TbbxForm = "投标保函";
                            }
                            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_6_2021") >= 0)
                            {
                                _TbbxForm = "投标保函及其基本账户证明";
                            }

                            // hasTbbhItem is true only for C_Ver5_13_2021 and later. It resets the
                            // name to "投标保函" and names CZ05020168 in the message.
                            if (hasTbbhItem)
                            {
                                _TbbxForm = "投标保函";
                                _TbbzjCode = "CZ05020168";
                            }

                            List<XElement> bjInfo = (from c in tbXe.Element("正文").Elements("数据表子目") where c.Attribute("数据表代码").Value == "CT05040037" select c).ToList();

                            foreach (var item in bjInfo)
                            {
                                if (item.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (XElement item1 in item.Elements("数据行子目"))
                                    {
                                        // Column CT0504003702 of each attachment row holds the
                                        // attachment name. This is compared exactly with the
                                        // expected name.
                                        XElement xedx = item1.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0504003702");
                                        if (xedx != null)
                                        {
                                            if (xedx.Value == _TbbxForm)
                                            {
                                                bReturn = true;
                                                // The break leaves only the inner row loop. Any
                                                // further CT05040037 tables are still scanned, but
                                                // bReturn stays true.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            if (!bReturn)
                            {
                                if (_TbbxForm == "银行保函")
                                {
                                    stb.AppendLine("当招标文件【是否设置投标保证金（CZ05020079）】的值为“是”时，数据表【投标文件附件（CT05040037）】件中必须包含附件名称为“银行保函”的 PDF 文件。");
                                }
                                else
                                {
                                    stb.AppendLine("当招标文件【投标保证金形式（" + _TbbzjCode + "）】的值为“投标保函”时，数据表【投标文件附件（CT05040037）】件中必须包含附件名称为“" + _TbbxForm + "”的 PDF 文件。");
                                }
                                err = false;
                            }
                        }

                        //中小企业检查
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_6_2021") >= 0)
                        {
                            #region 中小企业检查
                            // Counts the bidder-table rows by whether CT0502001810 is filled.
                            // Empty or missing values are counted under key "0", and filled ones
                            // under "1". For example, three rows with two filled and one empty
                            // give {"1": 2, "0": 1}.
                            Dictionary<string, int> dicZhxqk = new Dictionary<string, int>();
                            List<XElement> tbrqkBs = (from c in tbXe.Element("正文").Elements("数据表子目") where c.Attribute("数据表代码").Value == "CT05020018" select c).ToList();
                            foreach (XElement li in tbrqkBs)
                            {
                                if (li.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (XElement hang in li.Elements("数据行子目"))
                                    {
                                        XElement lie = hang.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0502001810");
                                        if (lie == null || string.IsNullOrEmpty(lie.Value))
                                        {
                                            if (dicZhxqk.Keys.Contains("0")) dicZhxqk["0"] += 1;
                                            else dicZhxqk.Add("0", 1);
                                        }
                                        else
                                        {
                                            if (dicZhxqk.Keys.Contains("1")) dicZhxqk["1"] += 1;
                                            else dicZhxqk.Add("1", 1);
                                        }
                                    }
                                }
                            }

                            // With reservation mode "项目整体/标段预留", a single unfilled row fails. With
                            // any other mode, including an empty one, a single filled row fails. A
                            // table with no rows passes both.
                            if (zbTbbjxs == "项目整体/标段预留")
                            {
                                if (dicZhxqk.Keys.Contains("0"))
                                {
                                    stb.AppendLine("当招标文件数据项【中小企业份额预留方式（CZ05010158）】的值为“项目整体/标段预留”时，数据表【投标人情况表（CT05020018）】下数据列【是否为中小企业（CT0502001810）】的值必填，否则不填。");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (dicZhxqk.Keys.Contains("1"))
                                {
                                    stb.AppendLine("当招标文件数据项【中小企业份额预留方式（CZ05010158）】的值为“项目整体/标段预留”时，数据表【投标人情况表（CT05020018）】下数据列【是否为中小企业（CT0502001810）】的值必填，否则不填。");
                                    err = false;
                                }
                            }
                            #endregion
                        }
                    }

                }
                finally
                {
                    // Clears the loaded bid tree whether or not the checks above threw.
                    tbXe.RemoveAll();
                    tbXe = null;
                }
            }

            #endregion

            if (packInfo.PackageType == WjType.CZB)
            {

            }
            else
            {
                // Version agreement is checked only when both the tender's standard version and
                // the bid's dataVersion are known. A non-CTB package never reads the tender, so it
                // always skips this block.
                if (!string.IsNullOrEmpty(zbBzwbbh) && !string.IsNullOrEmpty(xminfo_tb.version.dataVersion))
                {

                    // The list returned for the bid's versions selects the rule. Null requires
                    // both version numbers to match exactly. An empty list only requires the bid's
                    // standard version to be no lower than the tender's. A non-empty list requires
                    // the tender's standard version to be one of its entries.
                    List<string> bzwbbhArr = VerConfigSg.GetFileVersionForCheckTbwjAndZbwjAgreement(
                                                    new VerInfo 
                                                    {
                                                        dataVersion = xminfo_tb.version.dataVersion,
                                                        fileVersion = xminfo_tb.version.fileVersion
                                                    });

                    if (bzwbbhArr == null)
                    {
                        if (zbBzwbbh != xminfo_tb.version.dataVersion)
                        {
                            stb.AppendLine(string.Format("投标文件的标准文本版本号（{0}）与选入的招标文件的标准文本版本号（{1}）需保持一致", xminfo_tb.version.dataVersion, zbBzwbbh));
                            err = false;
                        }
                        if (zbYywbbh != xminfo_tb.version.fileVersion)
                        {
                            stb.AppendLine(string.Format("投标文件的应用文本版本号（{0}）与选入的招标文件的应用文本版本号（{1}）需保持一致", xminfo_tb.version.fileVersion, zbYywbbh));
                            err = false;
                        }
                    }
                    else if (bzwbbhArr.Count == 0)
                    {
                        if (CheckHelper.FileVersionDbForYs(xminfo_tb.version.dataVersion, zbBzwbbh) < 0)
                        {
                            stb.AppendLine(string.Format("投标文件的标准文本版本号（{0}）不能低于选入的招标文件的标准文本版本号（{1}）", xminfo_tb.version.dataVersion, zbBzwbbh));
                            err = false;
                        }
                    }
                    else
                    {
                        if (!bzwbbhArr.Contains(zbBzwbbh))
                        {
                            stb.AppendLine(string.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", zbBzwbbh, xminfo_tb.version.dataVersion, string.Join("、", bzwbbhArr)));
                            err = false;
                        }
                    }
                }
                // Ordinal string comparison with the tender's CZ05000001 and CZ05000002 values. If
                // the tender was not read, those stay empty, so any non-empty bid value is
                // reported as a mismatch.
                if (xminfo_tb.ReportCode != jyptBjbh)
                {
                    stb.AppendLine(string.Format("数据项【报建编号CT05000001（{0}）】 与选入的招标文件下数据项【报建编号CZ05000001（{1}）】不一致", xminfo_tb.ReportCode, jyptBjbh));
                    err = false;
                }
                if (xminfo_tb.BidSectionNo != jyptBdh)
                {
                    stb.AppendLine(string.Format("数据项【标段号CT05000002（{0}）】 与选入的招标文件下数据项【标段号CZ05000002（{1}）】不一致", xminfo_tb.BidSectionNo, jyptBdh));
                    err = false;
                }
            }

            msg = stb.ToString();
            // "000" signals that every check passed, and "B002" that at least one failed. The
            // details are in msg.
            return err ? "000" : "B002";
        }
       

        
        /// <summary>
        /// Parses with decimal.TryParse under the current culture and returns zero for null, empty
        /// or unparsable text. For example, "12.5" gives 12.5, and "abc" gives 0, which cannot be
        /// told apart from a real "0".
        /// </summary>
        public static decimal ToDecimal(string s)
        {
            decimal d;
            if (decimal.TryParse(s, out d))
                return d;
            else
                return decimal.Zero;
        }
    }
}
