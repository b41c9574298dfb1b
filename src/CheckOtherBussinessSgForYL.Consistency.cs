/*
 * Cross-checks a construction tender or bid XML document against its bill-of-quantities stream.
 * For bid packages it also checks the document against the tender file stored under the package
 * folder. CheckXmyzx rewinds both streams, then reads the tender's zb.xml first when the package
 * is a bid. It then loads the document under check into tbObj, applying the bid-only rules as it
 * goes, fills zbObj from the bill stream, and compares the two field by field. Each failed rule
 * appends one line to a shared StringBuilder and sets err to false. The method returns "000" when
 * err stayed true, otherwise "B002", and hands back all collected lines in msg.
 */
namespace Selrivik.EbidFile;
using Business;
using Config;
using Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Security.Policy;
using System.Security.Principal;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using ValidateData;

/// <summary>
/// 施工流程业务处理 - 其他校验
/// </summary>
public partial class CheckOtherBussinessSgForYL : ICheckOther
{
    /// <summary>
    /// err means success here: it starts true and each failed rule sets it false, so the out flag
    /// and the returned code always agree. Failures are collected rather than returned early, so a
    /// caller sees every mismatch in one pass.
    /// </summary>
    public static string CheckXmyzx(Stream xmlStream, Stream qdwjStream, PackageInfo packInfo, string packPath, out bool err, out string msg)
    {
        err = true;
        msg = "";
        var bl = new StringBuilder();
        // Both streams are rewound so the reads below start at the first byte even if the caller
        // has already read them; the bill stream is then handed to the estimate readers and to
        // GetXmxxFromQdwj.
        xmlStream.Seek(0, SeekOrigin.Begin);
        xmlStream.Position = 0;

        qdwjStream.Seek(0, SeekOrigin.Begin);
        qdwjStream.Position = 0;

        XElement xe = null;
        // tbObj receives values from the XML document under check and zbObj receives values from
        // the bill stream; the checks near the end compare these two objects property by property.
        XmxxInfo tbObj = new XmxxInfo();
        XmxxInfo zbObj = new XmxxInfo();

        string code = "";

        // These tender values are filled only for bid packages; for any other package type they
        // keep these defaults, such as an empty report code and section number.
        string z_bjbh = "";
        string z_bdh = "";
        string z_dataVersion = "";
        string z_fileVersion = "";
        string faFlag = "";

        // When the tender is not read or lacks the item, the defaults apply: consortium bids count
        // as accepted, while the bid guarantee and the clarification method count as not required.
        bool z_bdsfyrtbr = true;//是否接受联合体投标
        bool z_sftyzw = false;//是否要求投标保函

        var z_CTB_ztbfzqj = "";

        bool z_sfcylchj = false;//是否采用澄清低价法

        var z_CTB_bjfsbc = "";

        //-----------------------------------------------------------	
        bool isNewVer = false;

        // A data version at or above C_Ver3_21_2021 selects the newer layout, which reads two
        // extra tax columns per estimate row and compares rows in the longer text format; an empty
        // data version keeps the older layout.
        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
        {
            if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_21_2021") >= 0)
            {
                isNewVer = true;
            }
        }

        //-----------------------------------------------------------		

        if (packInfo.PackageType == WjType.CTB)
        {
            // Bid packages keep the selected tender under packPath\zbwj\施工电子招标正文; a missing folder
            // gives an empty file list, and the next check reports it.
            var files = Directory.Exists(packPath + "\\zbwj\\施工电子招标正文") ? Directory.GetFiles(packPath + "\\zbwj\\施工电子招标正文") : new string[0];
            var zb = files.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));
            // This check does not stop the method: when no file ends in zb.xml, zb is null,
            // XmlReader.Create throws inside the try, and the catch adds a second message.
            if (files.Length == 0)
            {
                bl.AppendLine("施工招标电子文件中施工电子招标XML数据文件不存在");
                err = false;
            }
            try
            {
                XElement dc;
                // The reader ignores DTDs and has no resolver, so no external resources are
                // fetched while the tender loads; the using block closes the file before any
                // values are read from the tree.
                using (var zbReader = XmlReader.Create(zb, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null, IgnoreWhitespace = true }))
                {
                    dc = XElement.Load(zbReader);
                }
                // Both tender version attributes are kept for the version agreement check on bids;
                // Attribute(...).Value throws if either is absent, and the catch turns that into a
                // message.
                z_dataVersion = dc.Attribute("标准文本版本号").Value;
                z_fileVersion = dc.Attribute("应用文本版本号").Value;

                // Each value is found by its 数据项代码 under 正文; a missing item leaves the default in
                // place instead of failing.
                xe = dc.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ03000001");
                if (xe is not null)
                    z_bjbh = xe.Value;
                xe = dc.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ03000002");
                if (xe is not null)
                    z_bdh = xe.Value;
                xe = dc.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ03010033");
                if (xe is not null)
                    z_bdsfyrtbr = xe.Value == "是";
                // The item that sets the guarantee flag depends on the package data version: from
                // C_Ver3_7_2021 on, CZ03020167 must read 投标保函; below that version, or with no
                // version, CZ03020075 must read 是.
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) &&
                    CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_7_2021") >= 0)
                {
                    xe = dc.Element("正文").Elements("数据项子目").FirstOrDefault(c =>
                        c.Attribute("数据项代码").Value == "CZ03020167");
                    if (xe is not null)
                        z_sftyzw = xe.Value == "投标保函";
                }
                else
                {
                    xe = dc.Element("正文").Elements("数据项子目").FirstOrDefault(c =>
                        c.Attribute("数据项代码").Value == "CZ03020075");
                    if (xe is not null)
                        z_sftyzw = xe.Value == "是";
                }

                // The reservation method read here decides, in the member-list check below,
                // whether the SME column must be filled or left empty.
                xe = dc.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ03010180");
                if (xe is not null)
                    z_CTB_ztbfzqj = xe.Value;

                // Only the exact value 是 turns the clarification flag on; any other text, or a
                // missing item, leaves it off, which then requires CT03000042 to be empty.
                xe = dc.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ03010187");
                if (xe is not null && xe.Value == "是")
                    z_sfcylchj = true;

                xe = dc.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ03030183");
                if (xe is not null)
                    z_CTB_bjfsbc = xe.Value;

            }
            catch (Exception ex) { bl.AppendLine("读取施工招标电子文件中施工电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message); err = false; }
        }

        //读取项目信息
        using (XmlReader reader = XmlReader.Create(xmlStream))
        {
            // The document is parsed outside the try, so a malformed document leaves the method
            // through an exception instead of a message; the finally clears the loaded tree once
            // reading ends.
            var document = XElement.Load(reader);
            try
            {
                tbObj.version = new VerInfo();
                tbObj.version.dataVersion = document.Attribute("标准文本版本号").Value;
                tbObj.version.fileVersion = document.Attribute("应用文本版本号").Value;
                // Tender packages (CZB) use the CZ codes and every other type uses the CT codes,
                // so the same three lookups fill report code, section number and project name for
                // either side.
                code = packInfo.PackageType == WjType.CZB ? "CZ03000001" : "CT03000001";
                xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                if (xe is not null) { tbObj.ReportCode = xe.Value; }
                code = packInfo.PackageType == WjType.CZB ? "CZ03000002" : "CT03000002";
                xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                if (xe is not null) { tbObj.BidSectionNo = xe.Value; }
                code = packInfo.PackageType == WjType.CZB ? "CZ03000005" : "CT03000004";
                xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                if (xe is not null) { tbObj.ProjectName = xe.Value; }

                if (packInfo.PackageType == WjType.CZB)
                {
                    code = "CZ03000006";
                    xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (xe is not null) { tbObj.Tenderer = xe.Value; }
                    code = "CZ03000013";
                    xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (xe is not null) { tbObj.CostEngineer = xe.Value; }

                    // isNewVer picks which estimate reader gets zbObj and the bill stream;
                    // zbObj.MaterialEstimateList is compared with the rows collected below.
                    if (isNewVer)
                        GetZygczgjFor2025(zbObj, qdwjStream);
                    else
                        GetZygczgj(zbObj, qdwjStream);

                    // Each row of table CZ03020088 becomes one entry, so duplicate rows stay as
                    // separate entries; the count check near the end depends on this.
                    tbObj.MaterialEstimateList = new List<MaterialEstimateInfo>();
                    xe = document.Element("正文").Elements("数据表子目").FirstOrDefault(c => c.Attribute("数据表代码").Value == "CZ03020088");
                    if (xe is not null && xe.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var item in xe.Elements("数据行子目").ToList())
                        {
                            var zygczgj = new MaterialEstimateInfo();
                            var xeTmp = item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CZ0302008802").FirstOrDefault();
                            if (xeTmp is not null) zygczgj.Name = xeTmp.Value;
                            xeTmp = item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CZ0302008806").FirstOrDefault();
                            // An amount that is not a number, like a missing column, leaves the
                            // field empty, so the row is reported as differing from the bill.
                            decimal amountDe;
                            if (xeTmp is not null && decimal.TryParse(xeTmp.Value, out amountDe)) zygczgj.Amount = amountDe;
                            // Only the newer layout reads the two extra columns; in the older
                            // layout Vat and AmountExclTax stay unset, and the older comparison
                            // format does not use them.
                            if (isNewVer)
                            {
                                xeTmp = item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CZ0302008807").FirstOrDefault();
                                if (xeTmp is not null && decimal.TryParse(xeTmp.Value, out amountDe)) zygczgj.Vat = amountDe;
                                xeTmp = item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CZ0302008808").FirstOrDefault();
                                if (xeTmp is not null && decimal.TryParse(xeTmp.Value, out amountDe)) zygczgj.AmountExclTax = amountDe;
                            }
                            tbObj.MaterialEstimateList.Add(zygczgj);
                        }
                    }
                }
                else
                {
                    // CT03000042 must be filled exactly when the tender uses the clarification
                    // method; if the item is absent from the bid, the rule is not applied at all.
                    xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03000042");
                    if (xe is not null)
                    {
                        if (z_sfcylchj)
                        {
                            if (string.IsNullOrEmpty(xe.Value))
                            {
                                bl.AppendLine("当招标文件【是否采用澄清低价法（CZ03010187）】的值为“是”时，数据项【投标文件类型（CT03000042）】必填。");
                                err = false;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(xe.Value))
                            {
                                bl.AppendLine("当招标文件【是否采用澄清低价法（CZ03010187）】的值不为“是”时，数据项【投标文件类型（CT03000042）】不填。");
                                err = false;
                            }
                        }
                    }
                    // If the tender accepts consortia, CT03010017 only has to be non-empty;
                    // otherwise it must be exactly 否. A missing CT03010017 item skips the rule, as
                    // above.
                    xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03010017");
                    if (xe is not null)
                    {
                        if (z_bdsfyrtbr)
                        {
                            if (string.IsNullOrEmpty(xe.Value))
                            {
                                bl.AppendLine("当招标文件【是否接受联合体（CZ03010033）】的值为“是”时，数据项【是否联合体（CT03010017）】必填，否则该项的值为“否”。");
                                err = false;
                            }
                        }
                        else
                        {
                            if ((xe?.Value ?? "") != "否")
                            {
                                bl.AppendLine("当招标文件【是否接受联合体（CZ03010033）】的值为“否”时，数据项【是否联合体（CT03010017）】的值为“否”。");
                                err = false;
                            }
                        }
                    }
                    // A data version at or above C_Ver3_19_2021 adds the second guarantee item
                    // CT03030054 to the guarantee check below.
                    var isNewVerHb = false;
                    if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
                    {
                        if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_19_2021") >= 0)
                        {
                            isNewVerHb = true;
                        }
                    }
                    if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) &&
                        CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_17_2021") >= 0)
                    {
                        //投标文件中：数据项【是否为投标保函（CT03010046）】如果根据数据项【投标保证金的形式（招标）（CZ03020167）】来判定，则当招标文件中【投标保证金的形式（CZ03020167）】的值为“投标保函”时，1、投标文件的数据项【是否为投标保函（CT03010046）】的值必须为“是”；
                        //2、否则（即投标保证金的形式的值不等于投标保函的情况下）投标文件的数据项【是否为投标保函（CT03010046）】的值必须为“否”。
                        xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03010046");
                        // A missing CT03010046 counts as "not 是", so when no item is found the
                        // rule fails only if the tender requires a guarantee.
                        if (z_sftyzw)
                        {
                            if (xe?.Value != "是")
                            {
                                bl.AppendLine("当招标文件【投标保证金的形式（CZ03020167）】的值为“投标保函”时，数据项【是否为投标保函（CT03010046）】的值为“是”。");
                                err = false;
                            }
                        }
                        else
                        {
                            if (xe?.Value == "是")
                            {
                                bl.AppendLine("当招标文件【投标保证金的形式（CZ03020167）】的值不为“投标保函”时，数据项【是否为投标保函（CT03010046）】的值为“否”。");
                                err = false;
                            }
                        }
                        if (isNewVerHb)
                        {
                            //{【数据项】投标文件的【是否为投标保函2（CT03030054）】必须和【投标保函（CT03010046）】一致}
                            xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03030054");
                            // CT03030054 follows the same rule as CT03010046, so both guarantee
                            // items must agree with the tender, and with each other.
                            if (z_sftyzw)
                            {
                                if (xe?.Value != "是")
                                {
                                    bl.AppendLine("当招标文件【投标保证金的形式（CZ03020167）】的值为“投标保函”时，数据项【是否为投标保函2（CT03030054）】的值为“是”。");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (xe?.Value == "是")
                                {
                                    bl.AppendLine("当招标文件【投标保证金的形式（CZ03020167）】的值不为“投标保函”时，数据项【是否为投标保函2（CT03030054）】的值为“否”。");
                                    err = false;
                                }
                            }
                        }
                    }
                    //===================== 投标保证金附件上传 投标保函也上传PDF格式 ==============================
                    if (z_sftyzw)
                    {
                        // When a guarantee is required, some row of attachment table CT03040038
                        // must have column CT0304003802 equal to the expected name: 投标保函 from
                        // C_Ver3_7_2021 on, 银行保函 before. The break only leaves the inner loop, but
                        // the flag stays set, so one match in any table is enough.
                        var isTrue2025 = false;
                        var fileName = "银行保函";
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_7_2021") >= 0)
                        {
                            fileName = "投标保函";
                        }
                        var docs = document.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "CT03040038").ToList();
                        foreach (var doc in docs)
                        {
                            if (doc.Elements("数据行子目").Count() > 0)
                            {
                                foreach (var item in doc.Elements("数据行子目"))
                                {
                                    var subitem = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0304003802");
                                    if (subitem == null)
                                    {
                                        continue;
                                    }
                                    if (subitem.Value == fileName)
                                    {
                                        isTrue2025 = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (!isTrue2025)
                        {
                            // The message names the tender item that set the guarantee flag in
                            // each version range.
                            if (fileName == "银行保函")
                            {
                                bl.AppendLine("当招标文件【是否设置投标保证金（CZ03020075）】的值为“是”时，数据表【投标文件附件（CT03040038）】件中必须包含附件名称为“" + fileName + "”的 PDF 文件。");
                            }
                            else
                            {
                                bl.AppendLine("当招标文件【投标保证金形式（CZ03020167）】的值为“投标保函”时，数据表【投标文件附件（CT03040038）】件中必须包含附件名称为“" + fileName + "”的 PDF 文件。");
                            }
                            err = false;
                        }
                    }
                    //========================================================
                    if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_9_2021") >= 0)
                    {
                        // Rows of every CT03020018 table are counted by whether CT0302001810 is
                        // filled: key "0" counts empty or missing cells and key "1" counts filled
                        // ones. For example, three members with two filled give {"1": 2, "0": 1}.
                        var nums = new Dictionary<string, int>();
                        var docs = document.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "CT03020018").ToList();
                        foreach (var doc in docs)
                        {
                            if (doc.Elements("数据行子目").Count() > 0)
                            {
                                foreach (var item in doc.Elements("数据行子目"))
                                {
                                    var subitem = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302001810");
                                    if (subitem == null || string.IsNullOrEmpty(subitem.Value))
                                    {
                                        if (nums.Keys.Contains("0"))
                                            nums["0"]++;
                                        else
                                            nums.Add("0", 1);
                                    }
                                    else
                                    {
                                        if (nums.Keys.Contains("1"))
                                            nums["1"]++;
                                        else
                                            nums.Add("1", 1);
                                    }
                                }
                            }
                        }
                        // With 项目整体/标段预留, any empty row fails; with any other reservation value,
                        // any filled row fails. In the three-member example, either branch
                        // reports, because both keys exist.
                        if (z_CTB_ztbfzqj == "项目整体/标段预留")
                        {
                            if (nums.Keys.Contains("0"))
                            {
                                bl.AppendLine("当招标文件数据项【中小企业份额预留方式（CZ03010180）】的值为“项目整体/标段预留”时，数据表【投标人成员名单（CT03020018）】下数据列【是否为中小企业（CT0302001810）】的值必填，否则不填。");
                                err = false;
                            }
                        }
                        else
                        {
                            if (nums.Keys.Contains("1"))
                            {
                                bl.AppendLine("当招标文件数据项【中小企业份额预留方式（CZ03010180）】的值为“项目整体/标段预留”时，数据表【投标人成员名单（CT03020018）】下数据列【是否为中小企业（CT0302001810）】的值必填，否则不填。");
                                err = false;
                            }
                        }
                    }

                    // sqdlrList gathers the agent name plus every legal representative from
                    // CT03020018, so the bill's agent may match any of them. faFlag keeps the
                    // agent name so the message below can list the representatives separately from
                    // it.
                    tbObj.sqdlrList = new List<string>();

                    code = "CT03010013"; //数据项【授权代理人姓名CT03010013】
                    xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (xe is not null)
                    {
                        tbObj.sqdlrList.Add(xe.Value);
                        faFlag = xe.Value;
                    }
                    //数据表【投标人情况表（CT03020018）】下数据列字段
                    tbObj.tbrList = new List<string>();
                    // Only the first CT03020018 table is read for names, whereas the SME count
                    // above walks every table with that code.
                    xe = document.Element("正文").Elements("数据表子目").FirstOrDefault(c => c.Attribute("数据表代码").Value == "CT03020018");
                    if (xe is not null && xe.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var item in xe.Elements("数据行子目").ToList())
                        {
                            foreach (var p in item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0302001802").ToList())
                            {
                                tbObj.tbrList.Add(p.Value);
                            }
                            //法定代表人姓名（CT0302001804）
                            foreach (var p in item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0302001804").ToList())
                            {
                                tbObj.sqdlrList.Add(p.Value);
                            }
                        }
                    }
                    // Cost and duration items are parsed as decimals; a missing or unparsable
                    // value leaves the property unset, so the bill comparison reports it unless
                    // the bill value matches that unset state.
                    xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03030031");
                    if (xe is not null)
                    {
                        if (decimal.TryParse(xe.Value, out var val))
                            tbObj.DivisionalWorkCost = val;
                    }
                    xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03030032");
                    if (xe is not null)
                    {
                        if (decimal.TryParse(xe.Value, out var val))
                            tbObj.MeasureCost = val;
                    }
                    xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03030033");
                    if (xe is not null)
                    {
                        if (decimal.TryParse(xe.Value, out var val))
                            tbObj.OtherCost = val;
                    }
                    xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03030034");
                    if (xe is not null)
                    {
                        if (decimal.TryParse(xe.Value, out var val))
                            tbObj.RegulatoryFee = val;
                    }
                    xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03030035");
                    if (xe is not null)
                    {
                        if (decimal.TryParse(xe.Value, out var val))
                            tbObj.Tax = val;
                    }
                    xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03030036");
                    if (xe is not null)
                    {
                        if (decimal.TryParse(xe.Value, out var val))
                            tbObj.BidTotal = val;
                    }
                    xe = document.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03010039");
                    if (xe is not null)
                    {
                        if (decimal.TryParse(xe.Value, out var val))
                            tbObj.Duration = val;
                    }

                }
            }
            finally
            {
                // Clearing the tree drops its nodes once the needed values have been copied into
                // tbObj; nothing below reads document.
                document.RemoveAll();
                document = null;
            }
        }

        //读取清单文件
        GetXmxxFromQdwj(qdwjStream, zbObj, packInfo.verInfo.qdVersion);

        //===================== 与工程量清单数据文件一致性检查=========================
        //报建编号（CT03000001）
        if (tbObj.ReportCode != zbObj.ReportCode)
        {
            // These three checks run for both package types; the item code is recomputed for the
            // package side, and 招标 or 投标 in the message names which bill the value came from.
            code = packInfo.PackageType == WjType.CZB ? "CZ03000001" : "CT03000001";
            bl.AppendLine(string.Format("数据项【报建编号{0}（{1}）】 与【{2}工程量清单XML数据文件】中的【工程报建号（{3}）】不一致", code, tbObj.ReportCode, packInfo.PackageType == WjType.CZB ? "招标" : "投标", zbObj.ReportCode));
            err = false;
        }
        //标段编号（CT03000002）
        if (tbObj.BidSectionNo != zbObj.BidSectionNo)
        {
            code = packInfo.PackageType == WjType.CZB ? "CZ03000002" : "CT03000002";
            bl.AppendLine(string.Format("数据项【标段号{0}（{1}）】 与【{2}工程量清单XML数据文件】中的【标段号（{3}）】不一致", code, tbObj.BidSectionNo, packInfo.PackageType == WjType.CZB ? "招标" : "投标", zbObj.BidSectionNo));
            err = false;
        }
        //工程名称（CT03000004）
        if (tbObj.ProjectName != zbObj.ProjectName)
        {
            code = packInfo.PackageType == WjType.CZB ? "CZ03000005" : "CT03000004";
            bl.AppendLine(string.Format("数据项【标段名称{0}（{1}）】 与【{2}工程量清单XML数据文件】中的【工程名称（{3}）】不一致", code, tbObj.ProjectName, packInfo.PackageType == WjType.CZB ? "招标" : "投标", zbObj.ProjectName));
            err = false;
        }

        if (packInfo.PackageType == WjType.CZB)
        {
            //招标文件的数据项【招标人（CZ03000006）】值包含在清单里的招标人
            var list = tbObj.Tenderer.Split(',').ToList();
            // The tender's 招标人 item may hold several names separated by commas; the bill's tender
            // name passes if it equals one piece or the whole string. For example, "A,B" passes
            // with bill value "B" and fails with "C".
            if (!list.Contains(zbObj.Tenderer) && tbObj.Tenderer != zbObj.Tenderer)
            {
                code = "CZ03000006";
                bl.AppendLine(string.Format("【{0}工程量清单XML数据文件】中的【招标-招标人（{1}）】不在数据项【招标人{2}（{3}）】中", packInfo.PackageType == WjType.CZB ? "招标" : "投标", zbObj.Tenderer, code, tbObj.Tenderer));
                err = false;
            }
            //专业工程暂估价的列表
            var isZygczgjError = false;
            // The list comparison runs only when both lists exist and at least one has rows, so
            // two empty lists pass without any message.
            if (tbObj.MaterialEstimateList is not null && zbObj.MaterialEstimateList is not null &&
                (tbObj.MaterialEstimateList.Count > 0 || zbObj.MaterialEstimateList.Count > 0))
            {
                // Each row becomes a text key built from its fields, so rows match only when every
                // field formats identically. For example, amounts parsed from "5" and "5.00" keep
                // different decimal scales and give different keys.
                var tbZygczgjList = tbObj.MaterialEstimateList.Select(c => string.Format("名称：{0}，金额：{1}", c.Name, c.Amount)).ToList();
                var zbZygczgjList = zbObj.MaterialEstimateList.Select(c => string.Format("名称：{0}，金额：{1}", c.Name, c.Amount)).ToList();

                if (isNewVer)
                {
                    tbZygczgjList = tbObj.MaterialEstimateList.Select(c => string.Format("专业工程名称：{0}，不含税价格：{1}，增值税：{2}，含税价格：{3}", c.Name, c.Amount, c.Vat, c.AmountExclTax)).ToList();
                    zbZygczgjList = zbObj.MaterialEstimateList.Select(c => string.Format("专业工程名称：{0}，不含税价格：{1}，增值税：{2}，含税价格：{3}", c.Name, c.Amount, c.Vat, c.AmountExclTax)).ToList(); 
                }

                // Except compares distinct keys in both directions: first rows found only in the
                // document, then rows found only in the bill, each listed in its own message.
                var tbZygczgjList_Except = tbZygczgjList.Except(zbZygczgjList).ToList();
                if (tbZygczgjList_Except.Count > 0)
                {
                    bl.AppendLine(string.Format("数据表【专业工程暂估价列表（CZ03020088）】 中存在与【招标工程量清单XML数据文件】中的【专业工程暂估价明细项】不一致的项（{0}）", string.Join("、", tbZygczgjList_Except)));
                    err = false;
                    isZygczgjError = true;
                }
                var zbZygczgjList_Except = zbZygczgjList.Except(tbZygczgjList).ToList();
                if (zbZygczgjList_Except.Count > 0)
                {
                    bl.AppendLine(string.Format("【招标工程量清单XML数据文件】中的【专业工程暂估价明细项】中存在与数据表【专业工程暂估价列表（CZ03020088）】 不一致的项（{0}）", string.Join("、", zbZygczgjList_Except)));
                    err = false;
                    isZygczgjError = true;
                }

                // Set difference drops duplicates, so counts are compared only after both
                // differences come out empty. For example, if the document has the same row twice
                // and the bill has it once, both differences are empty, the counts are 2 and 1,
                // and the count message is added.
                if (!isZygczgjError && tbObj.MaterialEstimateList.Count != zbObj.MaterialEstimateList.Count)
                {
                    bl.AppendLine("数据表【专业工程暂估价列表（CZ03020088）】与【招标工程量清单XML数据文件】中的【专业工程暂估价明细项】项的数量不一致");
                    err = false;
                    isZygczgjError = true;
                }
            }
        }
        else //投标清单
        {
            //投标文件的数据版本号（指的是标准文本版本号）应大于或等于对应的招标文件的数据版本号，投标文件的应用版本号（指的是应用文本版本号）与选入的招标文件的应用版本号一致
            if (!string.IsNullOrEmpty(z_dataVersion) && !string.IsNullOrEmpty(tbObj.version.dataVersion))
            {
                var tbwjFileVersionList = VerConfigSg.GetFileVersionForCheckTbwjAndZbwjAgreement(
                new VerInfo() { dataVersion = tbObj.version.dataVersion, fileVersion = tbObj.version.fileVersion });

                if (tbwjFileVersionList == null)
                {
                    if (z_dataVersion != tbObj.version.dataVersion)
                    {
                        bl.AppendLine(string.Format("投标文件的标准文本版本号（{0}）与选入的招标文件的标准文本版本号（{1}）需保持一致", tbObj.version.dataVersion, z_dataVersion));
                        err = false;
                    }
                    if (z_fileVersion != tbObj.version.fileVersion)
                    {
                        bl.AppendLine(string.Format("投标文件的应用文本版本号（{0}）与选入的招标文件的应用文本版本号（{1}）需保持一致", tbObj.version.fileVersion, z_fileVersion));
                        err = false;
                    }
                }
                else if (tbwjFileVersionList.Count == 0)
                {
                    if (CheckHelper.FileVersionDbForYs(tbObj.version.dataVersion, z_dataVersion) < 0)
                    {
                        bl.AppendLine(string.Format("投标文件的标准文本版本号（{0}）不能低于选入的招标文件的标准文本版本号（{1}）", tbObj.version.dataVersion, z_dataVersion));
                        err = false;
                    }
                }
                else
                {
                    if (!tbwjFileVersionList.Contains(z_dataVersion))
                    {
                        bl.AppendLine(string.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", z_dataVersion, tbObj.version.dataVersion, string.Join("、", tbwjFileVersionList)));
                        err = false;
                    }
                }
            }

            // Report code and section number are matched against the tender file read at the
            // start; if it could not be read, those stay empty, so a bid with values here fails
            // both checks.
            if (tbObj.ReportCode != z_bjbh)
            {
                bl.AppendLine(string.Format("数据项【报建编号CT03000001（{0}）】 与选入的招标文件下数据项【报建编号CZ03000001（{1}）】不一致", tbObj.ReportCode, z_bjbh));
                err = false;
            }

            if (tbObj.BidSectionNo != z_bdh)
            {
                bl.AppendLine(string.Format("数据项【标段号CT03000002（{0}）】 与选入的招标文件下数据项【标段号CZ03000002（{1}）】不一致", tbObj.BidSectionNo, z_bdh));
                err = false;
            }

            // The bill's agent name must equal one of the names gathered above: the agent name or
            // any legal representative.
            if (!tbObj.sqdlrList.Contains(zbObj.AgentName))
            {
                bl.AppendLine(string.Format("数据表【投标人情况表（CT03020018）】下的数据列【法定代表人姓名CT0302001804（{0}）】不包含【投标工程量清单XML数据文件】中的【投标-投标人法定代表人或其授权人（{1}）】或数据项【授权代理人姓名CT03010013（{2}）】 与【投标工程量清单XML数据文件】中的【投标-投标人法定代表人或其授权人（{1}）】不一致", string.Join("、", tbObj.sqdlrList.Where(c => c != faFlag).ToList()), zbObj.AgentName, faFlag));
                err = false;
            }

            // The bill's bidder must match one of the unit names from the first CT03020018 table.
            if (!tbObj.tbrList.Contains(zbObj.Bidder))
            {
                bl.AppendLine(string.Format("数据表【投标人情况表（CT03020018）】下的数据列【单位名称（CT0302001802）】不包含【投标工程量清单XML数据文件】中的【投标人（{0}）】", zbObj.Bidder));
                err = false;
            }
            //<工期（日历天）CT03010039>
            if (tbObj.Duration != zbObj.Duration)
            {
                bl.AppendLine(string.Format("数据项【工期（日历天）CT03010039（{0}）】 与【投标工程量清单XML数据文件】中的【工期-日历天（{1}）】不一致", tbObj.Duration, zbObj.Duration));
                err = false;
            }
            //<分部分项工程费用（元）CT03030031>
            if (tbObj.DivisionalWorkCost != zbObj.DivisionalWorkCost)
            {
                bl.AppendLine(string.Format("数据项【分部分项工程费用（元）CT03030031（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-分部分项合计（{1}）】不一致", tbObj.DivisionalWorkCost, zbObj.DivisionalWorkCost));
                err = false;
            }
            //<措施项目费（元）CT03030032>
            if (tbObj.MeasureCost != zbObj.MeasureCost)
            {
                bl.AppendLine(string.Format("数据项【措施项目费（元）CT03030032（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-措施项目合计（{1}）】不一致", tbObj.MeasureCost, zbObj.MeasureCost));
                err = false;
            }
            //<其他项目费（元）CT03030033>
            if (tbObj.OtherCost != zbObj.OtherCost)
            {
                bl.AppendLine(string.Format("数据项【其他项目费（元）CT03030033（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-其他项目合计（{1}）】不一致", tbObj.OtherCost, zbObj.OtherCost));
                err = false;
            }
            // For bill versions Ver_1_2_2023 and Ver_2_0_2025, the tax item is compared with the
            // bill's ValueAddedTax and the regulatory fee is not checked; for any other bill
            // version, both the fee and Tax are compared.
            if (packInfo.verInfo.qdVersion == "Ver_1_2_2023" || packInfo.verInfo.qdVersion == "Ver_2_0_2025")
            {
                if (tbObj.Tax != zbObj.ValueAddedTax)
                {
                    bl.AppendLine(string.Format("数据项【增值税（元）CT03030035（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-税金项目合计（{1}）】不一致", tbObj.Tax, zbObj.ValueAddedTax));
                    err = false;
                }
            }
            else {           
                if (tbObj.RegulatoryFee != zbObj.RegulatoryFee)
                {
                    bl.AppendLine(string.Format("数据项【规费（元）CT03030034（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-规费项目合计（{1}）】不一致", tbObj.RegulatoryFee, zbObj.RegulatoryFee));
                    err = false;
                }
                if (tbObj.Tax != zbObj.Tax)
                {
                    bl.AppendLine(string.Format("数据项【增值税（元）CT03030035（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-税金项目合计（{1}）】不一致", tbObj.Tax, zbObj.Tax));
                    err = false;
                }
            }
            // The total is compared on its own, so a total can fail even when every component
            // above matched.
            if (tbObj.BidTotal != zbObj.BidTotal)
            {
                bl.AppendLine(string.Format("数据项【合计报价（元）CT03030036（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-总合计（{1}）】不一致", tbObj.BidTotal, zbObj.BidTotal));
                err = false;
            }
        }

        // msg receives every collected line in order, and the returned code mirrors err: "000"
        // when no rule fired, "B002" otherwise.
        var errmsg = bl.ToString();
        msg = errmsg;
        return err ? "000" : "B002";
    }
}
