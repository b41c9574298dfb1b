/*
 * Verifies an XML pricing document supplied as a stream by running a chain of checks that each
 * rewind the stream and append their messages to one shared StringBuilder. The isZb flag decides
 * which checks run, and the chain stops at the first check that returns false. Most checks walk
 * the document once with an XmlTextReader. They keep a few flags for the section currently open,
 * and either add amounts to running totals or collect one record per bill item to compare at the
 * end. Comparing against a second document is done on cleaned copies written to a temporary folder
 * and read back line by line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Xml.Linq;

namespace Selrivik.EbidFile.QdCheck
{
    /// <summary>
    /// Concrete checker whose overrides, together with CheckQdZhdj, are called in order by
    /// CheckZtbFile; it holds no fields, so each check builds its own readers and collections.
    /// </summary>
    public class QDCheckForNewSG : QDCheckBase
    {
        /// <summary>
        /// Returns true only if every check selected by isZb passes. With isZb false the order is:
        /// comparison with the file at zbqdPath (skipped when that path is null or empty), totals,
        /// CheckSameGUID, CheckQDCL, CheckQdZhdj. With isZb true it is CheckSameGUID, then
        /// CheckZGCL. The stream must be seekable because it is rewound before each check.
        /// </summary>
        public override bool CheckZtbFile(Stream stream, string zbqdPath, bool isZb, string tempPath, out string errMsg)
        {
            StringBuilder sb = new StringBuilder();
            bool result = true;
            try
            {
                if (result && !isZb && !string.IsNullOrEmpty(zbqdPath))
                {
                    // Each check reads the stream to its end, so the position goes back to the
                    // start before every one; without this the next reader would find nothing left
                    // to read.
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    result = CheckZBVsTB(zbqdPath, stream, sb, tempPath);
                }

                if (result && !isZb)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    result = CheckTotal(stream, sb);
                }

                if (result)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    result = CheckSameGUID(stream, sb);
                }

                if (result && isZb)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    result = CheckZGCL(stream, sb);
                }

                if (result && !isZb)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    result = CheckQDCL(stream, sb);
                }

                if (result && !isZb)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    result = CheckQdZhdj(stream, sb);
                }
            }
            finally
            {
                // Assigned in finally so that errMsg carries whatever messages were appended, even
                // when a check throws and the exception propagates to the caller.
                errMsg = sb.ToString();
            }
            return result;
        }

        /// <summary>
        /// Writes cleaned copies of both documents into tempPath\temp as ZB.xml and TB.xml, reads
        /// them back as line arrays and passes both arrays to Common.GetNewItems. Any entry it
        /// returns fails the check, and only the first entry is reported, trimmed.
        /// </summary>
        public override bool CheckZBVsTB(string zb, System.IO.Stream tbStream, StringBuilder sb, string tempPath)
        {
            bool result = true;
            // Element names here and attribute names below are passed unchanged to both FileClean
            // calls, so the two documents go through identical lists before their lines are
            // compared.
            string[] enScapeNames = new string[] {
                "清单文件编制属性信息"
                , "数字签名信息"
                , "综合单价"
                , "合价"
                , "综合单价分析明细"
                , "总价措施项目计算基础"
                , "总价措施项目费率"
                , "总价措施项目合计金额"
                , "计日工表明细项-综合单价"
                , "计日工表明细项-合价"
                , "总承包服务费明细项-费率"
                , "总承包服务费明细项-项目价值"
                , "总承包服务费明细项-服务内容"
                , "总承包服务费明细项-金额"
                , "增值税项目明细项费率"
                , "增值税项目明细项金额"
                , "材料暂估价明细项-数量"
                , "材料暂估价明细项-合价"
            };
            string[] enScapeAttNames = new string[]
            {
                "文件类型"
                , "分部分项合计"
                , "措施项目合计"
                , "措施项目中安全文明施工措施合计"
                , "其他项目合计"
                , "增值税项目合计"
                , "总合计"
                , "版本号"
            };

            // Both cleaned files are written to and read back from this folder; the reads below
            // rely on FileClean having created ZB.xml and TB.xml there.
            string tempPath1 = tempPath + "\\temp";
            string tempPath2 = tempPath + "\\data";

            #region 比对招标清单与投标清单

            // FileShare.ReadWrite lets the comparison file open even while another handle has it
            // open for writing; the file stream is disposed as soon as its cleaned copy has been
            // written.
            using (FileStream fs = new FileStream(zb, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                BidderFileOpr.FileClean(fs, "ZB.xml", tempPath1, enScapeNames, enScapeAttNames);
            }
            // tbStream is passed as it is; CheckZtbFile has already rewound it to the start before
            // calling this method.
            BidderFileOpr.FileClean(tbStream, "TB.xml", tempPath1, enScapeNames, enScapeAttNames);
            string[] zbs = System.IO.File.ReadAllLines(tempPath1 + "\\ZB.xml");
            string[] tbs = System.IO.File.ReadAllLines(tempPath1 + "\\TB.xml");
            string[] diffs = Common.GetNewItems(zbs, tbs);
            // Only diffs[0] is appended, so a document with several mismatching lines shows one
            // mismatch per run.
            if (diffs.LongCount() > 0)
            {
                sb.AppendLine("提示：该文件中以下内容与招标工程量清单文件不一致，请修正。");
                sb.AppendLine(diffs[0].Trim());
                result = false;
            }
            #endregion
            return result;
        }



        /// <summary>
        /// Recomputes the document's totals in one streaming pass and compares them with the
        /// declared ones. Declared values come from the attributes of 工程量清单 and from the price
        /// element. Computed values are summed from bill items, lump-sum measures, other-item
        /// detail rows and tax rows. Every mismatching key is reported, PrintTotal adds its output,
        /// and the method returns false.
        /// </summary>
        public override bool CheckTotal(Stream stream, StringBuilder sb)
        {
            // Declared totals. Every key here must also exist in calcData, because the comparison
            // loop looks each key up there.
            IDictionary<string, double> docData = new Dictionary<string, double>();
            docData.Add("分部分项合计", 0);
            docData.Add("措施项目合计", 0);
            docData.Add("措施项目中安全文明施工措施合计", 0);
            docData.Add("其他项目合计", 0);
            docData.Add("增值税项目合计", 0);
            docData.Add("总合计", 0);

            docData.Add("投标总价", 0);

            // Computed totals. 单价措施合计 and the per-project keys added later are accumulated, but
            // the loop below does not compare them because it iterates over docData's keys only.
            IDictionary<string, double> calcData = new Dictionary<string, double>();
            calcData.Add("分部分项合计", 0);
            calcData.Add("措施项目合计", 0);
            calcData.Add("措施项目中安全文明施工措施合计", 0);
            calcData.Add("单价措施合计", 0);
            calcData.Add("其他项目合计", 0);
            calcData.Add("增值税项目合计", 0);
            calcData.Add("总合计", 0);

            // The flags are plain booleans set on a start tag and cleared on the matching end tag,
            // so they record being inside a section, not its depth. The two names hold the last
            // values read from 单项工程名称 and 单位工程名称 while those sections are open.
            bool checkedEqual = false, inQdz = false, inDjcs = false, inDxgc = false, inDwgc = false;
            string dxgcName = "", dwgcName = "";
            XmlTextReader reader = new XmlTextReader(stream);
            // With no XmlResolver, external DTDs and entities referenced by the document are not
            // fetched.
            reader.XmlResolver = null;
            try
            {
                reader.ResetState();
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            #region 读取各项合计并验算
                            // Either price element sets the declared 投标总价; if both occur, the
                            // later one in the document wins. ReadString moves the reader to the
                            // element's end tag.
                            if (reader.LocalName == "投标-投标总价")
                                docData["投标总价"] = ConvertType.Convert2Double(reader.ReadString());
                            else if (reader.LocalName == "最高投标限价-最高投标限价")
                                docData["投标总价"] = ConvertType.Convert2Double(reader.ReadString());
                            else if (reader.LocalName == "工程量清单")
                            {
                                // Declared section totals are attributes of 工程量清单, so a missing
                                // attribute reaches Convert2Double as null.
                                docData["分部分项合计"] = ConvertType.Convert2Double(reader.GetAttribute("分部分项合计"));
                                docData["措施项目合计"] = ConvertType.Convert2Double(reader.GetAttribute("措施项目合计"));
                                docData["措施项目中安全文明施工措施合计"] = ConvertType.Convert2Double(reader.GetAttribute("措施项目中安全文明施工措施合计"));
                                docData["其他项目合计"] = ConvertType.Convert2Double(reader.GetAttribute("其他项目合计"));
                                docData["增值税项目合计"] = ConvertType.Convert2Double(reader.GetAttribute("增值税项目合计"));
                                docData["总合计"] = ConvertType.Convert2Double(reader.GetAttribute("总合计"));
                            }
                            else if (reader.LocalName == "单项工程")
                            {
                                inDxgc = true;
                            }
                            else if (reader.LocalName == "单位工程")
                            {
                                inDwgc = true;
                            }
                            else if (inDxgc && reader.LocalName == "单项工程名称")
                            {
                                dxgcName = reader.ReadString();
                            }
                            else if (inDwgc && reader.LocalName == "单位工程名称")
                            {
                                dwgcName = reader.ReadString();
                            }
                            else if (reader.LocalName == "分部分项")
                            {
                                // An empty 分部分项 element has no end tag, so setting the flag for it
                                // would leave it set for the rest of the document. The same guard
                                // is used for 单价措施项目 and for the other-item sections.
                                if (!reader.IsEmptyElement)
                                    inQdz = true;
                            }
                            else if (reader.LocalName == "总价措施项目")
                            {
                                // Lump-sum measures are summed from the subtree in one pass.
                                // The subtree reader leaves the main reader on this element's
                                // end tag, which the EndElement case below ignores.
                                double zjcsHJ = 0, zjcsAqhj = 0;
                                using (XmlReader subReader = reader.ReadSubtree())
                                {
                                    subReader.MoveToContent();
                                    // The out arguments match by position: zjcsAqhj receives
                                    // CalcZJCS's full lump-sum total and zjcsHJ receives its
                                    // 安全文明施工措施项目 subset. That is why the two are added to the keys
                                    // below crosswise to their names.
                                    CalcZJCS(subReader.ReadOuterXml(), out zjcsAqhj, out zjcsHJ);
                                }
                                calcData["措施项目中安全文明施工措施合计"] += zjcsHJ;
                                calcData["措施项目合计"] += zjcsAqhj;
                            }
                            else if (reader.LocalName == "单价措施项目")
                            {
                                if (!reader.IsEmptyElement)
                                    inDjcs = true;
                            }
                            else if (reader.LocalName == "暂列金额")
                            {
                                //其他项目.暂列金额明细项.金额
                                if (!reader.IsEmptyElement)
                                {
                                    // The whole element is loaded through a subtree reader, which
                                    // leaves the main reader on its end tag. Only the direct
                                    // children's amount elements are summed.
                                    XElement tmp = XElement.Load(reader.ReadSubtree());
                                    foreach (XElement node in tmp.Elements())
                                    {
                                        if (node.Element("暂列金额明细项金额") != null)
                                        {
                                            calcData["其他项目合计"] += ConvertType.Convert2Double(node.Element("暂列金额明细项金额").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "专业工程暂估价")
                            {
                                //其他项目.专业工程暂估价明细项.合价
                                if (!reader.IsEmptyElement)
                                {
                                    // Same pattern as 暂列金额: only direct children that contain the
                                    // named amount element contribute, and each child adds at most
                                    // one value, because Element returns the first match.
                                    XElement tmp = XElement.Load(reader.ReadSubtree());
                                    foreach (XElement node in tmp.Elements())
                                    {
                                        if (node.Element("专业工程暂估价明细项-合价") != null)
                                        {
                                            calcData["其他项目合计"] += ConvertType.Convert2Double(node.Element("专业工程暂估价明细项-合价").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "计日工")
                            {
                                //其他项目.计日工表明细项.合价
                                if (!reader.IsEmptyElement)
                                {
                                    XElement tmp = XElement.Load(reader.ReadSubtree());
                                    foreach (XElement node in tmp.Elements())
                                    {
                                        if (node.Element("计日工表明细项-合价") != null)
                                        {
                                            calcData["其他项目合计"] += ConvertType.Convert2Double(node.Element("计日工表明细项-合价").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "总承包服务费")
                            {
                                //其他项目.总承包服务费明细项.金额
                                if (!reader.IsEmptyElement)
                                {
                                    XElement tmp = XElement.Load(reader.ReadSubtree());
                                    foreach (XElement node in tmp.Elements())
                                    {
                                        if (node.Element("总承包服务费明细项-金额") != null)
                                        {
                                            calcData["其他项目合计"] += ConvertType.Convert2Double(node.Element("总承包服务费明细项-金额").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "单位工程-增值税项目" ||
                                     reader.LocalName == "单项工程-增值税项目" ||
                                     reader.LocalName == "工程项目-增值税项目")
                            {
                                //增值税项目合计
                                //增值税项目.增值税项目明细项.金额
                                if (!reader.IsEmptyElement)
                                {
                                    // Tax rows at unit, single-project and whole-project level all
                                    // add into one 增值税项目合计, so a tax listed at more than one level
                                    // is counted at each level where it appears.
                                    XElement tmp = XElement.Load(reader.ReadSubtree());
                                    foreach (XElement node in tmp.Elements())
                                    {
                                        if (node.Element("增值税项目明细项金额") != null)
                                        {
                                            calcData["增值税项目合计"] += ConvertType.Convert2Double(node.Element("增值税项目明细项金额").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "清单项子目")
                            {
                                // The bill item is read through a subtree reader, which leaves the
                                // main reader on the item's own end tag. One item is added to
                                // the section totals of every flag currently set: the itemised
                                // section, the unit-price measures, or both.
                                double tmpCalc;
                                using (XmlReader subReader = reader.ReadSubtree())
                                {
                                    subReader.MoveToContent();
                                    tmpCalc = CalcQDXHJ(subReader.ReadOuterXml());
                                }
                                // Example: an item worth 50 inside 分部分项 adds 50 to 分部分项合计 only.
                                // The same item inside 单价措施项目 adds 50 to 单价措施合计 and 50 to 措施项目合计.
                                if (inQdz) calcData["分部分项合计"] += tmpCalc;
                                if (inDjcs)
                                {
                                    calcData["单价措施合计"] += tmpCalc;
                                    calcData["措施项目合计"] += tmpCalc;
                                }
                                // Unit-price measure items are also totalled per 单位工程 name, or per
                                // 单项工程 name when they sit in a 单项工程 outside any 单位工程. Each key is
                                // the name plus a suffix and is created on first use.
                                if (inDwgc && inDjcs)
                                {
                                    if (!calcData.ContainsKey(dwgcName + "-单位")) calcData.Add(dwgcName + "-单位", 0);
                                    calcData[dwgcName + "-单位"] += tmpCalc;
                                }
                                if ((inDxgc && !inDwgc) && inDjcs)
                                {
                                    if (!calcData.ContainsKey(dxgcName + "-单项")) calcData.Add(dxgcName + "-单项", 0);
                                    calcData[dxgcName + "-单项"] += tmpCalc;
                                }
                            }
                            break;
                        #endregion
                        // Text, declarations, comments and the other listed node types carry
                        // nothing this check needs; only start and end tags change state.
                        case XmlNodeType.Text:
                            break;
                        case XmlNodeType.CDATA:
                            break;
                        case XmlNodeType.ProcessingInstruction:
                            break;
                        case XmlNodeType.Comment:
                            break;
                        case XmlNodeType.XmlDeclaration:
                            break;
                        case XmlNodeType.Document:
                            break;
                        case XmlNodeType.DocumentType:
                            break;
                        case XmlNodeType.EntityReference:
                            break;
                        case XmlNodeType.Whitespace:
                            break;
                        case XmlNodeType.EndElement:
                            // Leaving a project section clears its flag and its name, so later
                            // items are not attributed to that section.
                            if (reader.LocalName == "单项工程")
                            {
                                inDxgc = false;
                                dxgcName = "";
                            }
                            else if (reader.LocalName == "单位工程")
                            {
                                inDwgc = false;
                                dwgcName = "";
                            }
                            if (reader.LocalName == "分部分项")
                            {
                                inQdz = false;
                            }
                            else if (reader.LocalName == "单价措施项目") inDjcs = false;
                            break;
                    }
                }
                // The computed grand total is the sum of the four section totals. The 安全文明施工
                // subset is not added again, because it is already inside 措施项目合计. Example: 100 +
                // 20 + 5 + 3 gives 128, which must match both the declared 总合计 and 投标总价.
                calcData["总合计"] = (calcData["分部分项合计"] +
                                      calcData["措施项目合计"] +
                                      calcData["其他项目合计"] +
                                      calcData["增值税项目合计"]);
                calcData["投标总价"] = calcData["总合计"];
                checkedEqual = true;
                // Each declared key is compared after applying CalcHlp.Dot2 to both sides. The
                // loop does not stop at the first mismatch, so every failing key gets its own
                // message.
                foreach (string key in docData.Keys)
                {
                    if (CalcHlp.Dot2(calcData[key]) != CalcHlp.Dot2(docData[key]))
                    {
                        sb.AppendLine("提示：报价验算不通过，【" + key + "】验算不通过。");
                        checkedEqual = false;
                    }
                }
                if (!checkedEqual)
                {
                    PrintTotal(calcData, docData, sb);
                    return false;
                }
            }
            finally
            {
                // Runs on both the failing and the passing path, and also when parsing throws.
                docData.Clear();
                calcData.Clear();
            }
            return true;
        }


        /// <summary>
        /// Collects one ProvisionalMaterial per 主要人材机明细 inside each bill item, scaled by that
        /// item's 工程量, and one per 材料暂估价明细 found elsewhere in the document. It fails in this order:
        /// a bill-item row whose price differs from its provisional price, or whose scaled totals
        /// differ; a record in either list with no ZgclListEquality match in the other; a 材料暂估价明细
        /// quantity of zero or less. The first failure returns.
        /// </summary>
        public override bool CheckZGCL(Stream stream, StringBuilder sb)
        {
            /*
             * 单个清单费用下人材机暂估价格的数据表 在检验的过程中先暂存，然后再进行一致性的比对。
             */
            List<ProvisionalMaterial> items = new List<ProvisionalMaterial>();
            // item and item2 point at the record currently being filled from each source and are
            // null outside it; the null tests in the element chain rely on this.
            List<ProvisionalMaterial> otherItems = new List<ProvisionalMaterial>();
            ProvisionalMaterial item = null, item2 = null;
            

            // begin is true between a non-empty 清单项子目 start tag and its end tag. The bill fields
            // hold that item's identity and quantity so they can be copied into each detail
            // record.
            bool begin = false;
            string billIndx = "", billGuid = "", billCode = "", billName = "";
            double billAmount = 0;

            string guidFlag = "序号GUID", itemName = "清单项子目";

            bool checkedOK = true;
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            reader.ResetState();
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (reader.LocalName == itemName)
                        {
                            if (!reader.IsEmptyElement)
                                begin = true;
                        }
                        else if (begin && reader.LocalName == "清单项子目序号")
                        {
                            // The GUID comes from an attribute of 清单项子目序号, while the index is the
                            // element's value.
                            billGuid = reader.GetAttribute(guidFlag);
                            billIndx = GetCurrElementValue(reader);
                        }
                        else if (begin && reader.LocalName == "项目编码")
                            billCode = GetCurrElementValue(reader);
                        else if (begin && reader.LocalName == "项目名称")
                            billName = GetCurrElementValue(reader);
                        else if (begin && reader.LocalName == "工程量")
                            billAmount = ConvertType.Convert2Double(GetCurrElementValue(reader));
                        else if (begin && reader.LocalName == "主要人材机明细")
                        {
                            if (!reader.IsEmptyElement)
                            {
                                // Bill fields are copied when the detail starts, so 清单项子目序号, 项目编码
                                // and 项目名称 must come before 主要人材机明细 inside the item to be recorded
                                // with it.
                                item2 = new ProvisionalMaterial();
                                item2.BillCode = billCode;
                                item2.BillGuid = billGuid;
                                item2.BillIdx = billIndx;
                                item2.BillName = billName;
                                items.Add(item2);
                            }
                        }
                        else if (begin && item2 != null && reader.LocalName == "人材机明细-名称")
                            item2.RCJName = GetCurrElementValue(reader);
                        else if (begin && item2 != null && reader.LocalName == "人材机明细-规格型号")
                            item2.RCJSpec = GetCurrElementValue(reader);
                        else if (begin && item2 != null && reader.LocalName == "人材机明细-单位")
                            item2.RCJUnit = GetCurrElementValue(reader);
                        else if (begin && item2 != null && reader.LocalName == "人材机明细-单价")
                            item2.RCJPrice = ConvertType.Convert2Double(GetCurrElementValue(reader));
                        else if (begin && item2 != null && reader.LocalName == "人材机明细-数量")
                            item2.RCJAmount = CalcHlp.Dot3(ConvertType.Convert2Double(GetCurrElementValue(reader)) * billAmount);
                        else if (begin && item2 != null && reader.LocalName == "人材机明细-合价")
                        {
                            // Per-unit values stay unscaled in the Ys fields and are scaled by the
                            // bill quantity with CalcHlp.Dot2 for comparison. For example, a 合价 of
                            // 12.345 on a quantity of 10 gives RCJTotal = Dot2(123.45). 工程量 must
                            // appear before these elements; otherwise billAmount still holds its
                            // earlier value.
                            item2.RCJTotalYs = ConvertType.Convert2Double(GetCurrElementValue(reader));
                            item2.RCJTotal = CalcHlp.Dot2(item2.RCJTotalYs * billAmount);
                        }
                        else if (begin && item2 != null && reader.LocalName == "人材机明细-暂估单价")
                            item2.ZGPrice = ConvertType.Convert2Double(GetCurrElementValue(reader));
                        else if (begin && item2 != null && reader.LocalName == "人材机明细-暂估合价")
                        {
                            item2.ZGTotalYs = ConvertType.Convert2Double(GetCurrElementValue(reader));
                            item2.ZGTotal = CalcHlp.Dot2(item2.ZGTotalYs * billAmount);
                        }
                        else if (reader.LocalName == "材料暂估价明细")
                        {
                            // These records start with empty bill fields, which 对应清单项子目序号 and
                            // 项目清单编号 overwrite when present.
                            if (!reader.IsEmptyElement)
                            {
                                item = new ProvisionalMaterial();
                                item.BillGuid = "";
                                item.BillIdx = "";
                                item.BillCode = "";
                                otherItems.Add(item);
                            }
                        }
                        else if (item != null && reader.LocalName == "材料暂估价明细项-名称")
                        {
                            item.RCJName = GetCurrElementValue(reader);
                        }
                        else if (item != null && reader.LocalName == "材料暂估价明细项-规格型号")
                            item.RCJSpec = GetCurrElementValue(reader);
                        else if (item != null && reader.LocalName == "材料暂估价明细项-单位")
                            item.RCJUnit = GetCurrElementValue(reader);
                        else if (item != null && reader.LocalName == "材料暂估价明细项-单价")
                            item.RCJPrice = ConvertType.Convert2Double(GetCurrElementValue(reader));
                        else if (item != null && reader.LocalName == "材料暂估价明细项-数量")
                            item.RCJAmount = ConvertType.Convert2Double(GetCurrElementValue(reader));
                        else if (item != null && reader.LocalName == "材料暂估价明细项-合价")
                            item.RCJTotal = ConvertType.Convert2Double(GetCurrElementValue(reader));
                        else if (item != null && reader.LocalName == "对应清单项子目序号")
                        {
                            item.BillGuid = reader.GetAttribute(guidFlag);
                            item.BillIdx = GetCurrElementValue(reader);
                        }
                        else if (item != null && reader.LocalName == "项目清单编号")
                            item.BillCode = GetCurrElementValue(reader);
                        break;
                    case XmlNodeType.EndElement:
                        if (reader.LocalName == "材料暂估价明细")
                            item = null;
                        else if (reader.LocalName == "主要人材机明细")
                        {
                            // A row is checked at its end tag, after all its values are read. The
                            // flag is only ever cleared, so one failing row fails the whole check
                            // while the pass continues to the end.
                            if (item2 != null && (item2.RCJPrice != item2.ZGPrice ||
                                item2.RCJTotal != item2.ZGTotal))
                                checkedOK = false;
                            item2 = null;
                        }
                        else if (reader.LocalName == itemName)
                        {
                            // Clearing these ends the item's scope; billName and billAmount are
                            // not cleared and keep their last values.
                            billIndx = "";
                            billGuid = "";
                            billCode = "";
                            begin = false;
                        }
                        break;
                }
            }
            if (!checkedOK)
            {
                sb.AppendLine("提示：该文件中以下清单的【主要人材机明细】下的【人材机明细-暂估单价】与【人材机明细-单价】不一致或【人材机明细-暂估合价】与【人材机明细-合价】不一致，请修正。");
                // The per-row listing compares the unscaled ZGTotalYs and RCJTotalYs, while the
                // flag above used totals scaled by quantity.
                if (Common.SpecEdition)
                {
                    foreach (ProvisionalMaterial xItem in items)
                    {
                        if ((xItem.ZGPrice != xItem.RCJPrice) ||
                            (xItem.ZGTotalYs != xItem.RCJTotalYs))
                            sb.AppendLine(string.Format("清单“{0}（{1}）”下人材机“{2}”：清单材料暂估单价：{3}元，材料单价：{4}元，材料暂估合价：{5}元，材料合价：{6}元",
                                xItem.BillName, xItem.BillCode, xItem.RCJName, xItem.ZGPrice, xItem.RCJPrice, xItem.ZGTotalYs,
                                xItem.RCJTotalYs));
                    }
                }
                return false;
            }
            // Except matches records with ZgclListEquality and returns distinct elements, so this
            // finds 材料暂估价明细 entries with no counterpart among bill-item rows; the reverse
            // direction is checked next.
            List<ProvisionalMaterial> diffItems = otherItems.Except(items, new ZgclListEquality()).ToList();
            if (diffItems.Count > 0)
            {
                sb.AppendLine("提示：其他项目中的暂估材料与清单子目中的暂估材料不一致，具体如下，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (ProvisionalMaterial xItem in diffItems)
                    {
                        sb.AppendLine(string.Format("其他暂估材料中的【{0}】暂估材料与【编码{1}（序号{2}）】清单中的暂估材料明细不一致",
                            xItem.RCJName, xItem.BillCode, xItem.BillIdx));
                    }
                }
                return false;
            }
            diffItems = items.Except(otherItems, new ZgclListEquality()).ToList();
            if (diffItems.Count > 0)
            {
                sb.AppendLine("提示：清单子目中的暂估材料与其他项目中的暂估材料不一致，具体如下，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (ProvisionalMaterial xItem in diffItems)
                    {
                        sb.AppendLine(string.Format("【编码{0}（序号{1}）】清单中的【{2}】暂估材料与其他暂估材料明细不一致",
                            xItem.BillCode, xItem.BillIdx, xItem.RCJName));
                    }
                }
                return false;
            }

            // Quantity is checked last, so a bad quantity is reported only when both lists already
            // match.
            if (otherItems.Any(c => c.RCJAmount <= 0))
            {
                sb.AppendLine("提示：该文件中【材料暂估价明细】下【材料暂估价明细项-数量】值需大于0，请修正。");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sums CalcZJCSNode over every 总价措施项目子目 or 总价措施子目 element in the fragment into ZJCSTotal.
        /// Items found inside a non-empty 安全文明施工措施项目 are also added to AQWMCSTotal.
        /// </summary>
        protected override void CalcZJCS(string strXML, out double ZJCSTotal, out double AQWMCSTotal)
        {
            ZJCSTotal = 0; AQWMCSTotal = 0;
            double zjcsHj = 0;
            bool inAQWMCS = false;
            using (XmlTextReader reader = new XmlTextReader(new System.IO.StringReader(strXML)))
            {
                bool advanced = false;
                // ReadOuterXml already leaves the reader on the node after the item, so advanced
                // skips the next Read. Without it, a second item directly after the first would be
                // stepped over. Example: adjacent items valued 3 and 4 give ZJCSTotal 7 only
                // because the second start tag is not skipped.
                while (advanced || reader.Read())
                {
                    advanced = false;
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "安全文明施工措施项目" && !reader.IsEmptyElement)
                        inAQWMCS = true;
                    if (reader.NodeType == XmlNodeType.Element && (reader.LocalName == "总价措施项目子目" || reader.LocalName == "总价措施子目"))
                    {
                        zjcsHj = CalcZJCSNode(reader.ReadOuterXml());
                        advanced = true;
                        ZJCSTotal = ZJCSTotal + zjcsHj;
                        if (inAQWMCS) AQWMCSTotal += zjcsHj;
                    }
                    // Runs on whatever node follows a consumed item in the same pass, so a
                    // 安全文明施工措施项目 end tag right after its last item still clears the flag. On the
                    // next pass the same node is seen again, and clearing it again has no effect.
                    if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "安全文明施工措施项目")
                        inAQWMCS = false;
                }
            }
        }

        /// <summary>
        /// Builds one UnitPriceComposition per non-empty 清单项子目. It checks, by exact decimal
        /// comparison, that the summed 组成子目 labour, material and machinery totals equal the sum of
        /// 人材机明细-合价 plus the 非主要其他材料费 attributes. On failure the message line is added, and the
        /// failing items are listed only when Common.SpecEdition is set.
        /// </summary>
        public bool CheckQdZhdj(Stream stream, StringBuilder sb)
        {

            List<UnitPriceComposition> items = new List<UnitPriceComposition>();
            UnitPriceComposition item = null;

            bool beginQdz = false;
            string guidFlag = "序号GUID", otherCLF = "非主要其他材料费", itemName = "清单项子目";

            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            reader.ResetState();
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (reader.LocalName == itemName)
                        {
                            // The record is created and added to the list at the start tag, so
                            // fields read later in the item are written into the object the list
                            // already holds.
                            if (!reader.IsEmptyElement)
                            {
                                beginQdz = true;
                                item = new UnitPriceComposition();
                                items.Add(item);
                            }

                        }
                        else if (beginQdz && reader.LocalName == "清单项子目序号")
                        {
                            item.BillIdx = GetCurrElementValue(reader);
                            item.BillGuid = reader.GetAttribute(guidFlag);
                        }
                        else if (beginQdz && reader.LocalName == "项目编码")
                        {
                            item.BillCode = GetCurrElementValue(reader);
                        }
                        else if (beginQdz && reader.LocalName == "项目名称")
                        {
                            item.BillName = GetCurrElementValue(reader);
                        }
                        else if (beginQdz && item != null && (reader.LocalName == "组成子目人工费合价"
                            || reader.LocalName == "组成子目材料费合价"
                            || reader.LocalName == "组成子目机械费合价"))
                        {
                            // Every occurrence inside the item accumulates, so an item with
                            // several composing rows sums all of them.
                            item.ZCTotal += ConvertType.Convert2Decimal(GetCurrElementValue(reader));
                        }
                        else if (beginQdz && item != null && reader.LocalName == "人工材料机械明细")
                        {
                            //取出非主要其他材料费
                            item.FZYQTCLTotal += ConvertType.Convert2Decimal(reader.GetAttribute(otherCLF));
                        }
                        else if (beginQdz && item != null && reader.LocalName == "人材机明细-合价")
                        {
                            // Detail totals are summed across every 人材机明细 in the item, the same
                            // way as the composing totals.
                            item.RCJTotal += ConvertType.Convert2Decimal(GetCurrElementValue(reader));
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (reader.LocalName == itemName)
                        {
                            item = null;
                            beginQdz = false;
                        }
                        break;
                }
            }

            // Decimal keeps the comparison exact, with no rounding. Example: composing totals 30 +
            // 50 + 20 = 100 against detail totals 60 + 38 plus other material 2 = 100 passes;
            // 99.99 on either side fails.
            List<UnitPriceComposition> checkItems = items.Where(c => c.ZCTotal != (c.RCJTotal + c.FZYQTCLTotal)).ToList();
            if (checkItems.Count > 0)
            {
                sb.AppendLine("提示：该文件中以下清单子目中的综合单价分析明细一致性不通过，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (UnitPriceComposition xItem in checkItems)
                    {
                        sb.AppendLine(string.Format("清单序号：{0}，清单编码：{1}，清单名称：{2}", xItem.BillIdx, xItem.BillCode, xItem.BillName));
                    }
                }
                return false;
            }

            return true;
        }
    }
}
