/*
 * Cross-checks an electronic construction bid package for consistency between its main XML data
 * file, its bill-of-quantities XML stream and, for CTB packages, the tender zb.xml found under the
 * package folder. CheckXmyzx first reads tender values from zb.xml. It then pulls identifiers,
 * names, version numbers and cost figures from the data file into one XmxxInfo, while GetZygczgj
 * and GetXmxxFromQdwj fill a second XmxxInfo from the list stream. Rules tying bid items to tender
 * choices are checked while reading, and the two XmxxInfo objects are compared field by field
 * afterwards. Each failed check appends a line to one shared StringBuilder and clears the shared
 * err flag, so every problem is reported together rather than stopping at the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.IO;
using System.Xml;
using System.IO.Compression;
using System.Windows.Forms;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using Selrivik.EbidFile.Config;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// 【业务逻辑】模块
    /// </summary>
    public partial class CheckOtherBussinessSgForSL : Selrivik.EbidFile.Business.ICheckOther
    {
        /// <summary>
        /// 检查项目一致性
        /// </summary>
        /// <param name="xmlStream">xml文件流</param>
        /// <param name="qdwjStream">清单文件流</param>
        /// <param name="packInfo">包信息</param>
        /// <param name="packPath">包文件夹路径</param>
        /// <param name="err">是否合格</param>
        /// <param name="msg">提示信息</param>
        public static string CheckXmyzx(Stream xmlStream, Stream qdwjStream, PackageInfo packInfo, string packPath, out bool err, out string msg)
        {
            // err starts true and is only ever set to false, so the result is the AND of every
            // check below; msg receives the collected lines in the order the checks ran.
            err = true;
            msg = "";
            StringBuilder sbError = new StringBuilder();
            // Both streams are rewound so reading starts at the first byte, whatever position
            // earlier use left them at.
            xmlStream.Seek(0, SeekOrigin.Begin);
            xmlStream.Position = 0;
            qdwjStream.Seek(0, SeekOrigin.Begin);
            qdwjStream.Position = 0;

            // item is a scratch slot reused by every lookup, so each read tests it for null right
            // after its own FirstOrDefault.
            XElement item = null;
            // model holds what the main data file says; qdxmxx holds what the list file says; the
            // comparisons after the using block pair their fields one by one.
            XmxxInfo model = new XmxxInfo();
            XmxxInfo qdxmxx = new XmxxInfo();

            // code holds the data item code for the current lookup or message and is switched
            // between the CZ and CT code families by package type.
            string code = "";
            //招标文件里的工程报建号
            string zb_bjbh = "";
            //招标文件里的标段号
            string zb_bdh = "";
            // Despite its prefix, this is filled from the bid file's CT04010013 item and is used
            // only to keep that name out of the list printed in the agent mismatch message.
            string zb_zbwjssbbbh = "";
            // These defaults stand for any package that is not CTB, since only the CTB branch
            // reads zb.xml: joint bids count as accepted, a bid bond as not required, and the
            // evaluation method, SME reservation mode and tender versions stay empty.
            bool zb_sfjslhtb = true;
            bool zb_sftbbh = false;
            string zb_yhspfs = "";
            //招标文件里的评标办法名称
            string zb_pbbffl = "";
            // The tender's two version attributes; while zb_bzctbb is empty, the version agreement
            // check near the end is skipped.
            string zb_bzctbb = "";
            string zb_bzwjbb = "";
            //判断当前标准文本版本号是否属于2021年构件标准文本
            bool GjVer = !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_16_2021") >= 0;
            //判断当前标准文本版本号是否属于2021年7月特殊标准文本
            bool Ver_4_19_2021 = !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_19_2021") >= 0;
            // Only CTB packages carry the tender they answer to under packPath\zbwj; its values
            // feed the bid-side rules and comparisons in the else branches below.
            if (packInfo.PackageType == WjType.CTB)
            {
                // A missing folder is treated as an empty file list rather than throwing.
                string[] FilesZhengwen = Directory.Exists(packPath + "\\zbwj\\施工电子招标正文") ? Directory.GetFiles(packPath + "\\zbwj\\施工电子招标正文") : new string[0];
                // ToLower makes the suffix match case-insensitive, so ZB.XML is accepted; the
                // result is null when no file matches.
                string zb_zhengwenXmlSrc = FilesZhengwen.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));
                // The emptiness test covers the whole folder, so a folder holding other files but
                // no zb.xml passes here and fails in the try when XmlReader.Create receives null;
                // an empty folder reports both this line and the read exception.
                if (FilesZhengwen.Length == 0)
                {
                    sbError.AppendLine("施工招标电子文件中施工电子招标XML数据文件不存在");
                    err = false;
                }
                XElement xml;
                try
                {
                    // DTDs are prohibited, so a zb.xml carrying a DOCTYPE throws and is reported
                    // through the catch; whitespace-only nodes are dropped on load.
                    using (var zbReader = XmlReader.Create(zb_zhengwenXmlSrc, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, IgnoreWhitespace = true }))
                    {
                        xml = XElement.Load(zbReader);
                    }
                    // A missing attribute or 正文 element throws NullReferenceException into the
                    // catch; values assigned before that point are kept.
                    zb_bzctbb = xml.Attribute("标准文本版本号").Value;
                    zb_bzwjbb = xml.Attribute("应用文本版本号").Value;
                    // Each lookup scans 正文 from the start and keeps the first matching 数据项子目; a
                    // missing item leaves the variable at its default.
                    item = xml.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04000001");
                    if (item != null) zb_bjbh = item.Value;
                    item = xml.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04000002");
                    if (item != null) zb_bdh = item.Value;
                    item = xml.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04010033");
                    // Any value other than exactly 是, including an empty one, turns joint bidding
                    // off.
                    if (item != null) zb_sfjslhtb = item.Value == "是";

                    // Which tender item decides the bid bond depends on the package data version:
                    // at or above C_Ver4_5_2021 it is CZ04020080 compared with 投标保函, otherwise
                    // CZ04020079 compared with 是.
                    if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_5_2021") >= 0)
                    {
                        item = xml.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04020080");
                        if (item != null) zb_sftbbh = item.Value == "投标保函";
                    }
                    else
                    {
                        item = xml.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04020079");
                        if (item != null) zb_sftbbh = item.Value == "是";
                    }
                    // zb_yhspfs later decides the SME column rule; zb_pbbffl decides the bid file
                    // type rule, where only CP34 requires the item.
                    item = xml.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04010144");
                    if (item != null) zb_yhspfs = item.Value;
                    item = xml.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04030147");
                    if (item != null) zb_pbbffl = item.Value;
                }
                catch (Exception ex)
                {
                    // Any failure in the whole try lands here, not only in the filing and section
                    // numbers; fields not yet read keep their defaults.
                    sbError.AppendLine("读取施工招标电子文件中施工电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message);
                    err = false;
                }
            }
            //提取XML数据文件中的工程报建号、标段号、工程名称
            using (var reader = XmlReader.Create(xmlStream))
            {
                // Load runs before the try, so a malformed data file throws out of the method with
                // no message; exceptions inside the try also leave the method, after the finally
                // runs.
                var root = XElement.Load(reader);
                try
                {
                    model.version = new VerInfo();
                    // This version pair drives the tender and bid version agreement check at the
                    // end.
                    model.version.dataVersion = root.Attribute("标准文本版本号").Value;
                    model.version.fileVersion = root.Attribute("应用文本版本号").Value;
                    // The same three lookups serve both sides: a CZB package reads CZ04000001,
                    // CZ04000002 and CZ04000005, and any other package reads CT04000001,
                    // CT04000002 and CT04000004.
                    code = packInfo.PackageType == WjType.CZB ? "CZ04000001" : "CT04000001";
                    item = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (item != null) model.ReportCode = item.Value;
                    code = packInfo.PackageType == WjType.CZB ? "CZ04000002" : "CT04000002";
                    item = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (item != null) model.BidSectionNo = item.Value;
                    code = packInfo.PackageType == WjType.CZB ? "CZ04000005" : "CT04000004";
                    item = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (item != null) model.ProjectName = item.Value;

                    // Only CZB packages read the tenderer, cost engineer and specialty estimates;
                    // the else branch holds every bid-side rule.
                    if (packInfo.PackageType == WjType.CZB)
                    {
                        code = "CZ04000006";
                        item = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                        if (item != null) model.Tenderer = item.Value;
                        code = "CZ04000013";
                        item = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                        if (item != null) model.CostEngineer = item.Value;
                        //提取工程量清单中的工程专业暂估价
                        GetZygczgj(qdxmxx, qdwjStream);
                        // The list is created even when the table is absent, so the later
                        // comparison sees an empty list rather than null; GetZygczgj, called just
                        // above with qdxmxx and the list stream, supplies the other side.
                        model.MaterialEstimateList = new List<MaterialEstimateInfo>();
                        //提取数据文件中的专业工程暂估价
                        item = root.Element("正文").Elements("数据表子目").FirstOrDefault(c => c.Attribute("数据表代码").Value == "CZ04020102");
                        // Each row adds exactly one entry, with Name left unset when column
                        // CZ0402010202 is absent, so the entry count equals the row count.
                        if (item != null && item.Elements("数据行子目").Count() > 0)
                        {
                            foreach (var subRow in item.Elements("数据行子目").ToList())
                            {
                                MaterialEstimateInfo zyInfo = new MaterialEstimateInfo();
                                var itemData = subRow.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CZ0402010202").FirstOrDefault();
                                if (itemData != null) zyInfo.Name = itemData.Value;
                                itemData = subRow.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CZ0402010206").FirstOrDefault();
                                // An empty or non-numeric amount, like a missing amount column,
                                // leaves Amount at its default.
                                decimal amountDe;
                                if (itemData != null && decimal.TryParse(itemData.Value, out amountDe)) zyInfo.Amount = amountDe;
                                model.MaterialEstimateList.Add(zyInfo);
                            }
                        }
                    }
                    else
                    {
                        //投标文件类型
                        var tbwjlx = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04000058");
                        //当招标文件选择的评标办法为“【有担保的澄清低价法】”时，该项必填
                        if (tbwjlx != null)
                        {
                            // With the tender method CP34, the bid file type must be filled; with
                            // any other method it must be empty. The check runs only when the
                            // CT04000058 item exists at all.
                            if (zb_pbbffl == "CP34")
                            {
                                if (string.IsNullOrEmpty(tbwjlx.Value))
                                {
                                    sbError.AppendLine("当招标文件【评标办法名称（CZ04030111）】的值为“有担保的澄清低价法”时，数据项【投标文件类型（CT04000058）】必填。");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(tbwjlx.Value))
                                {
                                    sbError.AppendLine("当招标文件【评标办法名称（CZ04030111）】的值不为“有担保的澄清低价法”时，数据项【投标文件类型（CT04000058）】不填。");
                                    err = false;
                                }
                            }
                        }
                        //是否联合体
                        var isMultiple = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04010017");
                        // A missing CT04010017 element skips both directions; a present but empty
                        // element fails only when the tender accepts joint bids.
                        if (isMultiple != null)
                        {
                            if (zb_sfjslhtb)
                            {
                                if (string.IsNullOrEmpty(isMultiple.Value))
                                {
                                    sbError.AppendLine("当招标文件【是否接受联合体（CZ04010033）】的值为“是”时，数据项【是否联合体（CT04010017）】必填，否则不填。");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(isMultiple.Value))
                                {
                                    sbError.AppendLine("当招标文件【是否接受联合体（CZ04010033）】的值为“否”时，数据项【是否联合体（CT04010017）】不填。");
                                    err = false;
                                }
                            }
                        }

                        // From C_Ver4_15_2021 on, the bid states its own bond answer. sfwbhth may
                        // be null: when a bond is required, a missing item fails because null is
                        // not 是; when no bond is required, a missing item passes.
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_15_2021") >= 0)
                        {
                            var sfwbhth = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04010046");
                            if (zb_sftbbh)
                            {
                                if (sfwbhth?.Value != "是")
                                {
                                    sbError.AppendLine("当招标文件【投标保证金的形式（CZ04020080）】的值为“投标保函”时，数据项【是否为投标保函（CT04010046）】的值为“是”。");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (sfwbhth?.Value == "是")
                                {
                                    sbError.AppendLine("当招标文件【投标保证金的形式（CZ04020080）】的值不为“投标保函”时，数据项【是否为投标保函（CT04010046）】的值为“否”。");
                                    err = false;
                                }
                            }
                            // Ver_4_19_2021 adds a second answer, CT04030056, which must agree
                            // with the same tender flag in the same way.
                            if (Ver_4_19_2021)
                            {
                                var sfwbhth2 = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04030056");
                                if (zb_sftbbh)
                                {
                                    if (sfwbhth2?.Value != "是")
                                    {
                                        sbError.AppendLine("当招标文件【投标保证金的形式（CZ04020080）】的值为“投标保函”时，数据项【是否为投标保函2（CT04030056）】的值为“是”。");
                                        err = false;
                                    }
                                }
                                else
                                {
                                    if (sfwbhth2?.Value == "是")
                                    {
                                        sbError.AppendLine("当招标文件【投标保证金的形式（CZ04020080）】的值不为“投标保函”时，数据项【是否为投标保函2（CT04030056）】的值为“否”。");
                                        err = false;
                                    }
                                }
                            }
                        }
                        // When a bond is required, an attachment table CT04040038 must hold a row
                        // whose name column equals tbfj_key exactly.
                        if (zb_sftbbh)
                        {
                            var tbfjbhh = false;
                            // The key depends on data version: 银行保函 by default, 投标保函 from
                            // C_Ver4_5_2021, and the longer name from C_Ver4_7_2021 unless
                            // Ver_4_19_2021 is also true. A version passing all three checks
                            // therefore ends with 投标保函.
                            var tbfj_key = "银行保函";

                            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_5_2021") >= 0)
                            {
                                tbfj_key = "投标保函";
                            }
                            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_7_2021") >= 0 && !Ver_4_19_2021)
                            {
                                tbfj_key = "投标保函及其基本账户证明";
                            }

                            // Every table with this code is scanned, not only the first.
                            var mapTables = root.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "CT04040038").ToList();
                            foreach (var table in mapTables)
                            {
                                if (table.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (var subRow in table.Elements("数据行子目"))
                                    {
                                        var itemData = subRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0404003802");
                                        if (itemData != null && itemData.Value == tbfj_key)
                                        {
                                            tbfjbhh = true;
                                            // break leaves only the row loop; the table loop
                                            // continues, but tbfjbhh stays true, so the outcome is
                                            // unchanged.
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!tbfjbhh)
                            {
                                // The default key keeps its own message naming CZ04020079; the two
                                // later keys share a message built from tbfj_key.
                                if (tbfj_key == "银行保函")
                                {
                                    sbError.AppendLine("当招标文件【是否设置投标保证金（CZ04020079）】的值为“是”时，数据表【投标文件附件（CT04040038）】件中必须包含附件名称为“银行保函”的 PDF 文件。");
                                }
                                else
                                {
                                    sbError.AppendLine("当招标文件【投标保证金形式（CZ04020080）】的值为“投标保函”时，数据表【投标文件附件（CT04040038）】件中必须包含附件名称为“" + tbfj_key + "”的 PDF 文件。");
                                }
                                err = false;
                            }
                        }
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_7_2021") >= 0)
                        {
                            //投标文件 投标人情况表 是否为中小企业值（1已填、0未填）
                            var sfwzxqy = new Dictionary<string, int>();
                            // sfwzxqy only records whether any empty (key 0) or filled (key 1) SME
                            // cell was seen, and the counts themselves are never read. A missing
                            // column counts as empty. Example: rows filled, empty, filled give {1:
                            // 2, 0: 1}.
                            var mapTables = root.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "CT04020018").ToList();
                            foreach (var table in mapTables)
                            {
                                if (table.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (var subRow in table.Elements("数据行子目"))
                                    {
                                        var itemData = subRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0402001810");
                                        if (itemData == null || string.IsNullOrEmpty(itemData.Value))
                                        {
                                            if (sfwzxqy.Keys.Contains("0")) sfwzxqy["0"] += 1; else sfwzxqy.Add("0", 1);
                                        }
                                        else
                                        {
                                            if (sfwzxqy.Keys.Contains("1")) sfwzxqy["1"] += 1; else sfwzxqy.Add("1", 1);
                                        }
                                    }
                                }
                            }
                            // With this reservation mode, any empty row fails; with any other
                            // mode, including the empty one a non-CTB package has, any filled row
                            // fails. A table with no rows passes either way.
                            if (zb_yhspfs == "项目整体/标段预留")
                            {
                                if (sfwzxqy.Keys.Contains("0"))
                                {

                                    sbError.AppendLine("当招标文件数据项【中小企业份额预留方式（CZ04010144）】的值为“项目整体/标段预留”时，数据表【投标人情况表（CT04020018）】下数据列【是否为中小企业（CT0402001810）】的值必填，否则不填。");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (sfwzxqy.Keys.Contains("1"))
                                {
                                    sbError.AppendLine("当招标文件数据项【中小企业份额预留方式（CZ04010144）】的值为“项目整体/标段预留”时，数据表【投标人情况表（CT04020018）】下数据列【是否为中小企业（CT0402001810）】的值必填，否则不填。");
                                    err = false;
                                }
                            }
                        }

                        // The agent list starts with the authorized person from CT04010013 and
                        // then gains each bidder row's CT0402001804 value; the list-file agent
                        // only has to equal one of them.
                        model.sqdlrList = new List<string>();
                        code = "CT04010013";
                        item = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                        if (item != null)
                        {
                            model.sqdlrList.Add(item.Value);
                            zb_zbwjssbbbh = item.Value;
                        }

                        // Unit names come from the first CT04020018 table only, unlike the SME
                        // scan above, which walks every table with that code.
                        model.tbrList = new List<string>();
                        item = root.Element("正文").Elements("数据表子目").FirstOrDefault(c => c.Attribute("数据表代码").Value == "CT04020018");
                        if (item != null && item.Elements("数据行子目").Count() > 0)
                        {
                            foreach (var subRow in item.Elements("数据行子目").ToList())
                            {
                                // A row adds one name per matching column, so it can add several
                                // or none.
                                foreach (var itemData in subRow.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0402001802").ToList())
                                {
                                    model.tbrList.Add(itemData.Value);
                                }

                                foreach (var itemData in subRow.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0402001804").ToList())
                                {
                                    model.sqdlrList.Add(itemData.Value);
                                }
                            }
                        }

                        // Cost items are parsed with decimal.TryParse under the current culture; a
                        // missing or unparsable value leaves the field as XmxxInfo set it, and
                        // that value is still compared below.
                        item = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04030031");
                        if (item != null)
                        {
                            decimal tempDe;
                            if (decimal.TryParse(item.Value, out tempDe)) model.DivisionalWorkCost = tempDe;
                        }

                        item = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04030032");
                        if (item != null)
                        {
                            decimal tempDe;
                            if (decimal.TryParse(item.Value, out tempDe)) model.MeasureCost = tempDe;
                        }

                        item = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04030033");
                        if (item != null)
                        {
                            decimal tempDe;
                            if (decimal.TryParse(item.Value, out tempDe)) model.OtherCost = tempDe;
                        }

                        //非2021构件标准文本才读取规费
                        if (!GjVer)
                        {
                            // RegulatoryFee is read only when GjVer is false, which is the only
                            // case in which it is compared later.
                            item = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04030034");
                            if (item != null)
                            {
                                decimal tempDe;
                                if (decimal.TryParse(item.Value, out tempDe)) model.RegulatoryFee = tempDe;
                            }
                        }

                        // Tax is read for both text families, then compared with the list's
                        // ValueAddedTax or its Tax depending on GjVer.
                        item = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04030035");
                        if (item != null)
                        {
                            decimal tempDe;
                            if (decimal.TryParse(item.Value, out tempDe)) model.Tax = tempDe;
                        }

                        item = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04030036");
                        if (item != null)
                        {
                            decimal tempDe;
                            if (decimal.TryParse(item.Value, out tempDe)) model.BidTotal = tempDe;
                        }

                        // Duration is held as a decimal, so 120 and 120.0 compare equal later
                        // because decimal equality ignores scale.
                        item = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04010039");
                        if (item != null)
                        {
                            decimal tempDe;
                            if (decimal.TryParse(item.Value, out tempDe)) model.Duration = tempDe;
                        }
                    }
                }
                finally
                {
                    // RemoveAll clears the loaded tree's children and attributes before the
                    // reference is dropped, whether the try finished or threw.
                    root.RemoveAll();
                    root = null;
                }
            }

            //提取工程量清单中的工程报建号、标段号、工程名称
            GetXmxxFromQdwj(qdwjStream, qdxmxx, packInfo.verInfo.qdVersion);
            // By now both models are filled, the list side by GetXmxxFromQdwj just above using the
            // package's list version. String != is ordinal, so a trailing space, a case difference
            // or null against empty all count as mismatches.
            if (model.ReportCode != qdxmxx.ReportCode)
            {
                code = packInfo.PackageType == WjType.CZB ? "CZ04000001" : "CT04000001";
                // The message shows the data-file code and value first and the list-file value
                // last; CZB packages name the tender list and others name the bid list.
                sbError.AppendLine(string.Format("数据项【报建编号{0}（{1}）】 与【{2}工程量清单XML数据文件】中的【工程报建号（{3}）】不一致", code, model.ReportCode, packInfo.PackageType == WjType.CZB ? "招标" : "投标", qdxmxx.ReportCode));
                err = false;
            }
            if (model.BidSectionNo != qdxmxx.BidSectionNo)
            {
                code = packInfo.PackageType == WjType.CZB ? "CZ04000002" : "CT04000002";
                sbError.AppendLine(string.Format("数据项【标段号{0}（{1}）】 与【{2}工程量清单XML数据文件】中的【标段号（{3}）】不一致", code, model.BidSectionNo, packInfo.PackageType == WjType.CZB ? "招标" : "投标", qdxmxx.BidSectionNo));
                err = false;
            }
            if (model.ProjectName != qdxmxx.ProjectName)
            {
                code = packInfo.PackageType == WjType.CZB ? "CZ04000005" : "CT04000004";
                sbError.AppendLine(string.Format("数据项【标段名称{0}（{1}）】 与【{2}工程量清单XML数据文件】中的【工程名称（{3}）】不一致", code, model.ProjectName, packInfo.PackageType == WjType.CZB ? "招标" : "投标", qdxmxx.ProjectName));
                err = false;
            }

            // Tender packages compare the tenderer and specialty estimates; all other packages run
            // the version, tender and cost checks in the else branch.
            if (packInfo.PackageType == WjType.CZB)
            {
                // Tenderer may hold several names separated by commas, and the list tenderer
                // passes if it equals one part or the whole string. Example: A,B with list value B
                // passes, while A, B with list value B fails because Split keeps the leading
                // space.
                var zbrList = model.Tenderer.Split(',').ToList();
                if (!zbrList.Contains(qdxmxx.Tenderer) && model.Tenderer != qdxmxx.Tenderer)
                {
                    code = "CZ04000006";
                    sbError.AppendLine(string.Format("【{0}工程量清单XML数据文件】中的【招标-招标人（{1}）】不在数据项【招标人{2}（{3}）】中", packInfo.PackageType == WjType.CZB ? "招标" : "投标", qdxmxx.Tenderer, code, model.Tenderer));
                    err = false;
                }
                // The estimate check runs only when both lists exist and at least one has entries;
                // two empty lists pass silently.
                if (model.MaterialEstimateList != null && qdxmxx.MaterialEstimateList != null && (model.MaterialEstimateList.Count > 0 || qdxmxx.MaterialEstimateList.Count > 0))
                {
                    // Entries are compared as formatted name and amount strings, so a decimal's
                    // scale matters: 100 and 100.00 format differently and do not match.
                    var zbList = model.MaterialEstimateList.Select(c => string.Format("名称：{0}，金额：{1}", c.Name, c.Amount)).ToList();
                    var tbList = qdxmxx.MaterialEstimateList.Select(c => string.Format("名称：{0}，金额：{1}", c.Name, c.Amount)).ToList();
                    var hasErr = false;
                    // Except is a set difference, so it lists one side's distinct entries that are
                    // missing from the other and collapses duplicates.
                    var zbExcept = zbList.Except(tbList).ToList();
                    if (zbExcept.Count > 0)
                    {
                        sbError.AppendLine(string.Format("数据表【专业工程暂估价列表（CZ04020102）】 中存在与【招标工程量清单XML数据文件】中的【专业工程暂估价明细项】不一致的项（{0}）", string.Join("、", zbExcept)));
                        err = false;
                        hasErr = true;
                    }
                    var tbExcept = tbList.Except(zbList).ToList();
                    if (tbExcept.Count > 0)
                    {
                        sbError.AppendLine(string.Format("【招标工程量清单XML数据文件】中的【专业工程暂估价明细项】中存在与数据表【专业工程暂估价列表（CZ04020102）】 不一致的项（{0}）", string.Join("、", tbExcept)));
                        err = false;
                        hasErr = true;
                    }
                    // The count check catches what Except cannot: entries A, A against A give
                    // empty differences both ways but counts of 2 and 1.
                    if (!hasErr)
                    {
                        if (model.MaterialEstimateList.Count != qdxmxx.MaterialEstimateList.Count)
                        {
                            sbError.AppendLine("数据表【专业工程暂估价列表（CZ04020102）】与【招标工程量清单XML数据文件】中的【专业工程暂估价明细项】项的数量不一致");
                            err = false;
                            hasErr = true;
                        }
                    }
                }
            }
            else
            {
                //版本号对比，投标文件的版本号必须与招标文件保持一致
                if (!string.IsNullOrEmpty(zb_bzctbb) && !string.IsNullOrEmpty(model.version.dataVersion))
                {
                    //投标文件首先基于数据库取对应版本范围对比，如果没取到范围则再退回使用严格版本号对比
                    //判算范围是根据投标文件的标准文本版本号和数量文本版本号从数据库中取到的版本号范围
                    var bbList = Config.VerConfigSg.GetFileVersionForCheckTbwjAndZbwjAgreement(new Config.VerInfo { dataVersion = model.version.dataVersion, fileVersion = model.version.fileVersion });
                    // The version check is skipped when either data version is empty, which is
                    // always the case for a non-CTB package because zb_bzctbb is set only from
                    // zb.xml.
                    if (bbList == null)
                    {
                        //判算范围为空（为找到投标文件的标准文本版本所对应的版本范围），则退回到严格符合对比
                        if (zb_bzctbb != model.version.dataVersion)
                        {
                            sbError.AppendLine(string.Format("投标文件的标准文本版本号（{0}）与选入的招标文件的标准文本版本号（{1}）需保持一致", model.version.dataVersion, zb_bzctbb));
                            err = false;
                        }
                        if (zb_bzwjbb != model.version.fileVersion)
                        {
                            sbError.AppendLine(string.Format("投标文件的应用文本版本号（{0}）与选入的招标文件的应用文本版本号（{1}）需保持一致", model.version.fileVersion, zb_bzwjbb));
                            err = false;
                        }
                    }
                    else if (bbList.Count == 0)
                    {
                        //如果取到了范围内容，但范围内容为空，则说明当前投标文件的标准文本大于系统中支持版本（例如投标2021文件当前系统最高支持是2021，如果后续系统增加了2022的配置，则投标2021文件是无法校验通过的），则可以退回比较就数字大小
                        if (CheckHelper.FileVersionDbForYs(model.version.dataVersion, zb_bzctbb) < 0)
                        {
                            // The bid version is passed first, so a negative result is reported as
                            // the bid being lower than the tender; equal or higher passes.
                            sbError.AppendLine(string.Format("投标文件的标准文本版本号（{0}）不能低于选入的招标文件的标准文本版本号（{1}）", model.version.dataVersion, zb_bzctbb));
                            err = false;
                        }
                    }
                    else
                    {
                        //如果取到了范围内容，且范围内容不为空，则说明当前招标文件里的标推文本在范围内
                        if (!bbList.Contains(zb_bzctbb))
                        {
                            // The allowed versions are printed joined with 、 so the message shows
                            // every tender version that would have passed.
                            sbError.AppendLine(string.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", zb_bzctbb, model.version.dataVersion, string.Join("、", bbList)));
                            err = false;
                        }
                    }
                }
                // Filing and section numbers are also checked against the list file above, so one
                // wrong value can produce two messages. If zb.xml lacked CZ04000001, zb_bjbh is
                // empty and any non-empty bid value fails.
                if (model.ReportCode != zb_bjbh)
                {
                    sbError.AppendLine(string.Format("数据项【报建编号CT04000001（{0}）】 与选入的招标文件下数据项【报建编号CZ04000001（{1}）】不一致", model.ReportCode, zb_bjbh));
                    err = false;
                }
                if (model.BidSectionNo != zb_bdh)
                {
                    sbError.AppendLine(string.Format("数据项【标段号CT04000002（{0}）】 与选入的招标文件下数据项【标段号CZ04000002（{1}）】不一致", model.BidSectionNo, zb_bdh));
                    err = false;
                }
                // The printed name list drops every entry equal to zb_zbwjssbbbh, which is shown
                // separately, including a bidder row that repeats the same name.
                if (!model.sqdlrList.Contains(qdxmxx.AgentName))
                {
                    sbError.AppendLine(string.Format("数据表【投标人情况表（CT04020018）】下的数据列【法定代表人姓名CT0402001804（{0}）】不包含【投标工程量清单XML数据文件】中的【投标-投标人法定代表人或其授权人（{1}）】或数据项【被授权委托姓名CT04010013（{2}）】 与【投标工程量清单XML数据文件】中的【投标-投标人法定代表人或其授权人（{1}）】不一致", string.Join("、", model.sqdlrList.Where(c => c != zb_zbwjssbbbh).ToList()), qdxmxx.AgentName, zb_zbwjssbbbh));
                    err = false;
                }
                // The list-file bidder only needs to equal one row's unit name in tbrList.
                if (!model.tbrList.Contains(qdxmxx.Bidder))
                {
                    sbError.AppendLine(string.Format("数据表【投标人情况表（CT04020018）】下的数据列【单位名称（CT0402001802）】不包含【投标工程量清单XML数据文件】中的【投标人（{0}）】", qdxmxx.Bidder));
                    err = false;
                }
                // Decimal equality ignores scale, so 120 against 120.00 matches here, unlike the
                // string-based estimate comparison.
                if (model.Duration != qdxmxx.Duration)
                {
                    sbError.AppendLine(string.Format("数据项【工期（日历天）CT04010039（{0}）】 与【投标工程量清单XML数据文件】中的【工期-日历天（{1}）】不一致", model.Duration, qdxmxx.Duration));
                    err = false;
                }
                if (model.DivisionalWorkCost != qdxmxx.DivisionalWorkCost)
                {
                    sbError.AppendLine(string.Format("数据项【分部分项工程费用（元）CT04030031（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-分部分项合计（{1}）】不一致", model.DivisionalWorkCost, qdxmxx.DivisionalWorkCost));
                    err = false;
                }
                if (model.MeasureCost != qdxmxx.MeasureCost)
                {
                    sbError.AppendLine(string.Format("数据项【措施项目费（元）CT04030032（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-措施项目合计（{1}）】不一致", model.MeasureCost, qdxmxx.MeasureCost));
                    err = false;
                }
                if (model.OtherCost != qdxmxx.OtherCost)
                {
                    sbError.AppendLine(string.Format("数据项【其他项目费（元）CT04030033（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-其他项目合计（{1}）】不一致", model.OtherCost, qdxmxx.OtherCost));
                    err = false;
                }
                //2021年构件标准文本引入新的增值税计价方式，所以2021构件版本的计费必须通过对增值税进行比对，非2021构件标准文本则比对规费和税金
                if (GjVer)
                {
                    if (model.Tax != qdxmxx.ValueAddedTax)
                    {
                        sbError.AppendLine(string.Format("数据项【增值税（元）CT04030035（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-增值税项目合计（{1}）】不一致", model.Tax, qdxmxx.ValueAddedTax));
                        err = false;
                    }
                }
                else
                {
                    // model.RegulatoryFee is set only when GjVer is false, which is exactly when
                    // this comparison runs.
                    if (model.RegulatoryFee != qdxmxx.RegulatoryFee)
                    {
                        sbError.AppendLine(string.Format("数据项【规费（元）CT04030034（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-规费项目合计（{1}）】不一致", model.RegulatoryFee, qdxmxx.RegulatoryFee));
                        err = false;
                    }
                    if (model.Tax != qdxmxx.Tax)
                    {
                        sbError.AppendLine(string.Format("数据项【增值税（元）CT04030035（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-税金项目合计（{1}）】不一致", model.Tax, qdxmxx.Tax));
                        err = false;
                    }
                }
                // The total is compared whatever GjVer is.
                if (model.BidTotal != qdxmxx.BidTotal)
                {
                    sbError.AppendLine(string.Format("数据项【合计报价（元）CT04030036（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-总合计（{1}）】不一致", model.BidTotal, qdxmxx.BidTotal));
                    err = false;
                }
            }

            // msg is assigned even when empty; because err is never reset to true, one failure
            // anywhere makes the method return B002.
            msg = sbError.ToString();
            // "000" is returned only when no check cleared err.
            return err ? "000" : "B002";
        }
    }
}
