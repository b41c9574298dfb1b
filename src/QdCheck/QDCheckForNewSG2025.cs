/*
 * Validates a bill-of-quantities XML stream against a set of consistency rules and collects
 * Chinese user messages in one StringBuilder. CheckZtbFile is the entry point. It rewinds the
 * stream and runs the checks in a fixed order, stopping at the first one that returns false. The
 * checks are: comparison with a reference file after both are cleaned into temporary files,
 * recomputation of the totals declared on 工程量清单, per-item arithmetic, provisional-material
 * quantities, and unit-price composition against resource details. CheckTotal streams the XML with
 * a forward-only reader and passes each measure item or bill item subtree as a string to a helper.
 * The helpers only append messages, so CheckTotal fails whenever the shared builder is non-empty
 * afterwards.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Selrivik.EbidFile.QdCheck
{
    /// <summary>
    /// Overrides the QDCheckBase entry points. The same instance serves both the tender side (isZb
    /// true) and the bid side (isZb false); which checks run depends on that flag.
    /// </summary>
    public class QDCheckForNewSG2025 : QDCheckBase
    {
        /// <summary>
        /// 验算zbqd.xml 与 tbqd.xml文件
        /// </summary>
        /// <param name="stream">tbqd文件</param>
        /// <param name="zbqdPath">zbqd路径</param>
        /// <param name="isZb">tbqd是否为招标文件</param>
        /// <param name="tempPath">临时存储文件路径</param>
        /// <param name="errMsg">错误段消息</param>
        /// <returns></returns>
        public override bool CheckZtbFile(Stream stream, string zbqdPath, bool isZb, string tempPath, out string errMsg)
        {
            // One builder is shared by every check, so errMsg can contain text from several
            // checks. CheckTotal also treats any text already present as a failure.
            StringBuilder sb = new StringBuilder();
            bool blnResult = true;
            try
            {
                // Runs only for a bid-side file, and only when a reference file path was supplied.
                // Without a path the comparison is skipped and the chain continues with
                // CheckTotal.
                if (blnResult && !isZb && !string.IsNullOrEmpty(zbqdPath) && null != zbqdPath)
                {
                    // Each check builds its own reader starting at the stream's current position,
                    // and the previous check has read to the end. Without this rewind the next
                    // check would see no nodes and pass trivially. The stream must therefore be
                    // seekable.
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    blnResult = CheckZBVsTB(zbqdPath, stream, sb, tempPath);
                }

                // Totals are recomputed only for bid-side files, and only if the reference
                // comparison did not already fail.
                if (blnResult && !isZb)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    blnResult = CheckTotal(stream, sb);
                }

                if (blnResult)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    // CheckSameGUID runs for both tender and bid files, provided every earlier
                    // check passed.
                    blnResult = CheckSameGUID(stream, sb);
                }

                if (blnResult & isZb)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    // Provisional-material quantities are checked only for tender files. On the
                    // bid side this step is replaced by the unit-price composition check below.
                    blnResult = CheckZGCL(stream, sb);
                }

                if (blnResult && !isZb)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    // Final bid-side step: each composition sub-item's labour, material and
                    // machine totals must match its resource detail totals.
                    blnResult = CheckQdZhdj(stream, sb);
                }
            }
            finally
            {
                // Assigning errMsg in finally means the caller receives the messages gathered so
                // far even when a check throws. The exception itself still propagates.
                errMsg = sb.ToString();
            }
            return blnResult;
        }

        /// <summary>
        /// 获取招标人投招标文件之间不符合的行
        /// </summary>
        /// <param name="zb">招标文件路径</param>
        /// <param name="tbStream">投标文件流</param>
        /// <param name="sb">错误日志</param>
        /// <returns>返回true证明目前两文件一致</returns>
        public override bool CheckZBVsTB(string zb, Stream tbStream, StringBuilder sb, string tempPath)
        {
            bool blnResult = true;
            // Names handed to BidderFileOpr.FileClean together with attrs for both files. Several
            // of them (综合单价, 合价, 人工费单价 and so on) are price fields that a bid fills in.
            string[] wzs = new string[] {   "清单文件编制属性信息",
                                            "数字签名信息",
                                            "综合单价",
                                            "材料暂估价单价",
                                            "合价",             
                                            "备注",             
                                            "人工费单价",      
                                            "材料费单价",       
                                            "施工机具机械使用费单价",   
                                            "企业管理费和利润单价",   
                                            "清单综合单价分析表",
                                            "措施项目清单构成明细子目-计算基础",
                                            "措施项目清单构成明细子目-费率",
                                            "措施项目清单构成明细子目-单价",
                                            "措施项目清单构成明细子目-人工费",
                                            "措施项目清单构成明细子目-材料费",
                                            "措施项目清单构成明细子目-施工机具使用费",
                                            "措施项目清单构成明细子目-企业管理费和利润",
                                            "措施项目清单构成明细子目-金额",
                                            "措施项目清单构成明细子目-备注",
                                            "措施项目费用分析",
                                            "大型机械进出场及安拆费用组成明细",
                                            "计日工表明细项-综合单价",
                                            "计日工表明细项-合价",
                                            "总承包服务费明细项-费率",
                                            "总承包服务费明细项-计算基础",
                                            "总承包服务费明细项-金额",
                                            "总承包服务费明细项-备注",
                                            "增值税项目明细项-计算基础",
                                            "增值税项目明细项-费率",
                                            "增值税项目明细项-金额",
                                            "材料暂估价明细项-备注",
                                            "材料暂估价明细项-数量",
                                            "材料暂估价明细项-合价",
                                            "主要人材机调价一览表"
                                        };

            // These match the attribute names that CheckTotal reads from the 工程量清单 element, plus
            // 文件类型 and 版本号.
            string[] attrs = new string[] { "文件类型", "分部分项合计", "措施项目合计", "措施项目中安全文明施工措施合计", "其他项目合计", "增值税项目合计", "总合计", "版本号" };
            // Paths are joined with a backslash, so the cleaned files are read from
            // tempPath\temp\ZB.xml and tempPath\temp\TB.xml. Both calls write into this same
            // folder.
            string tempFile = tempPath + "\\temp";
            string dataPath = tempPath + "\\data";
            string[] zbs, tbs;
            string[] strDif;
            // The reference file is opened read-only with FileShare.ReadWrite, so it can be read
            // while another handle has it open. It is disposed as soon as cleaning finishes.
            using (FileStream fs = new FileStream(zb, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                BidderFileOpr.FileClean(fs, "ZB.xml", tempFile, wzs, attrs);
            }

            // The bid stream belongs to the caller and is not disposed here. CheckZtbFile rewinds
            // it before this call.
            BidderFileOpr.FileClean(tbStream, "TB.xml", tempFile, wzs, attrs);
            //清理后的文件转为字符串数组。
            zbs = File.ReadAllLines(tempFile + "\\ZB.xml");
            tbs = File.ReadAllLines(tempFile + "\\TB.xml");
            // The cleaned reference lines and bid lines are passed to Common.GetNewItems. Any
            // non-empty result counts as a mismatch.
            strDif = Common.GetNewItems(zbs, tbs);
            long lngCount = strDif.LongCount();
            if (lngCount > 0)
            {
                sb.AppendLine("提示：该文件中以下内容与招标工程量清单文件不一致，请修正。");
                // Only the first entry of the difference is reported, trimmed, even if several
                // lines differ.
                sb.AppendLine(strDif[0].Trim());
                blnResult = false;
            }

            return blnResult;
        }

        /// <summary>
        /// 判断投标报价如果为报价的话，投标报价的总价是否准确
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="sb"></param>
        /// <returns></returns>
        public override bool CheckTotal(Stream stream, StringBuilder sb)
        {
            // Holds the totals as declared in the file. 投标总价 comes from a separate element, the
            // others from attributes of 工程量清单. Every key here is later compared with dicCalcTotal.
            IDictionary<string, double> dicTotal = new Dictionary<string, double>();
            dicTotal.Add("分部分项合计", 0);
            dicTotal.Add("措施项目合计", 0);
            dicTotal.Add("措施项目中安全文明施工措施合计", 0);
            dicTotal.Add("其他项目合计", 0);
            dicTotal.Add("增值税项目合计", 0);
            dicTotal.Add("总合计", 0);
            dicTotal.Add("投标总价", 0);
            // Accumulates totals recomputed from the detail elements. 投标总价 is added after the read
            // loop, so that every key of dicTotal exists here before comparison.
            IDictionary<string, double> dicCalcTotal = new Dictionary<string, double>();
            dicCalcTotal.Add("分部分项合计", 0);
            dicCalcTotal.Add("措施项目合计", 0);
            dicCalcTotal.Add("措施项目中安全文明施工措施合计", 0);
            dicCalcTotal.Add("其他项目合计", 0);
            dicCalcTotal.Add("增值税项目合计", 0);
            dicCalcTotal.Add("总合计", 0);

            // blnFBFX marks that the reader is inside a non-empty 分部分项 element. Only bill items
            // seen while it is set count toward 分部分项合计.
            bool blnFBFX = false;
            bool blnSingEng = false;
            bool blnPrjEng = false;
            string prjEngIdx = "";
            string sigEngIdx = "";

            // XmlResolver is set to null so the reader does not fetch external DTDs or entities
            // referenced by the document.
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            try
            {
                // XNode.ReadFrom and ReadOuterXml leave the reader already positioned on the node
                // after the consumed element. Setting this flag makes the loop process that node
                // instead of calling Read again, which would silently skip a sibling such as the
                // next 清单项子目.
                bool blnSkipRead = false;
                reader.ResetState();
                while (blnSkipRead || reader.Read())
                {
                    blnSkipRead = false;
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // A tender file carries 最高投标限价 and a bid file carries 投标总价. Both feed
                            // the same key, so whichever appears last in the document is the value
                            // compared.
                            if (reader.LocalName == "投标-投标总价")
                            {
                                dicTotal["投标总价"] = ConvertType.Convert2Double(reader.ReadString());
                            }
                            else if (reader.LocalName == "最高投标限价-最高投标限价")
                            {
                                dicTotal["投标总价"] = ConvertType.Convert2Double(reader.ReadString());
                            }
                            else if (reader.LocalName == "工程量清单")
                            {
                                // All six declared subtotals are read from attributes of the one
                                // 工程量清单 element. If several such elements appear, the last one
                                // wins.
                                dicTotal["分部分项合计"] = ConvertType.Convert2Double(reader.GetAttribute("分部分项合计"));
                                dicTotal["措施项目合计"] = ConvertType.Convert2Double(reader.GetAttribute("措施项目合计"));
                                dicTotal["措施项目中安全文明施工措施合计"] = ConvertType.Convert2Double(reader.GetAttribute("措施项目中安全文明施工措施合计"));
                                dicTotal["其他项目合计"] = ConvertType.Convert2Double(reader.GetAttribute("其他项目合计"));
                                dicTotal["增值税项目合计"] = ConvertType.Convert2Double(reader.GetAttribute("增值税项目合计"));
                                dicTotal["总合计"] = ConvertType.Convert2Double(reader.GetAttribute("总合计"));
                            }
                            else if (reader.LocalName == "单项工程")
                            {
                                blnSingEng = true;
                            }
                            else if (reader.LocalName == "单位工程")
                            {
                                blnPrjEng = true;
                            }
                            else if (blnSingEng && reader.LocalName == "单项工程名称")
                            {
                                sigEngIdx = reader.ReadString();
                            }
                            else if (blnPrjEng && reader.LocalName == "单位工程名称")
                            {
                                prjEngIdx = reader.ReadString();
                            }
                            else if (reader.LocalName == "分部分项")
                            {
                                // Empty elements produce no EndElement node, so setting the flag
                                // on an empty 分部分项 would leave it set for the rest of the
                                // document.
                                if (!reader.IsEmptyElement) blnFBFX = true;
                            }
                            else if (reader.LocalName == "措施项目清单子目")
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    double dblCSHJ = 0;//措施项目添加安文措施合计
                                    double dblMoney = 0;
                                    // Consumes the whole measure item, including its end tag. Only
                                    // direct children are searched below.
                                    XElement step = XNode.ReadFrom(reader) as XElement;
                                    blnSkipRead = true;
                                    string strXML = step.ToString();
                                    var subSteps = step.Elements();
                                    // Only the first 金额 child directly under the item counts.
                                    // Deeper elements with that name do not contribute to the
                                    // recomputed totals.
                                    var amountElement = subSteps.FirstOrDefault(c => c.Name == "措施项目清单构成明细子目-金额");
                                    if (amountElement != null)
                                    {
                                        // The safety-measure flag must be the exact text "true".
                                        // Any other value leaves the amount out of
                                        // 措施项目中安全文明施工措施合计, although it still counts in 措施项目合计.
                                        if (subSteps.Any(c => c.Name == "措施项目清单构成明细子目-是否安全文明施工项目" && c.Value == "true"))
                                            dblCSHJ = ConvertType.Convert2Double(amountElement.Value);
                                        dblMoney = ConvertType.Convert2Double(amountElement.Value);
                                    }
                                    dicCalcTotal["措施项目中安全文明施工措施合计"] += dblCSHJ;
                                    dicCalcTotal["措施项目合计"] += dblMoney;
                                    // The serialised item is re-parsed to check each amount
                                    // against base × rate and quantity × unit price. Mismatches
                                    // only add messages, which CheckTotal detects later through
                                    // sb.Length.
                                    CalcZJCSAndCheck(strXML, sb);
                                }
                            }
                            else if (reader.LocalName == "暂列金额明细")
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    XElement step = XNode.ReadFrom(reader) as XElement;
                                    blnSkipRead = true;
                                    // 暂列金额明细, 专业工程暂估价, 计日工 and 总承包服务费明细 all add into 其他项目合计. Two
                                    // of them read the amount from the direct child; the other two
                                    // read it from a grandchild under each row.
                                    foreach (XElement line in step.Elements())
                                    {
                                        if (line.Name == "暂列金额明细项-暂定金额")
                                        {
                                            dicCalcTotal["其他项目合计"] += ConvertType.Convert2Double(line.Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "专业工程暂估价")
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    XElement step = XNode.ReadFrom(reader) as XElement;
                                    blnSkipRead = true;
                                    foreach (XElement line in step.Elements())
                                    {
                                        // Here each direct child is a row, and the price is that
                                        // row's 含税价格 child. A row without one contributes nothing.
                                        if (line.Element("专业工程暂估价明细项-含税价格") != null)
                                        {
                                            dicCalcTotal["其他项目合计"] += ConvertType.Convert2Double(line.Element("专业工程暂估价明细项-含税价格").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "计日工")
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    XElement step = XNode.ReadFrom(reader) as XElement;
                                    blnSkipRead = true;
                                    foreach (XElement line in step.Elements())
                                    {
                                        if (line.Element("计日工表明细项-合价") != null)
                                        {
                                            dicCalcTotal["其他项目合计"] += ConvertType.Convert2Double(line.Element("计日工表明细项-合价").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "总承包服务费明细")
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    XElement step = XNode.ReadFrom(reader) as XElement;
                                    blnSkipRead = true;
                                    foreach (XElement line in step.Elements())
                                    {
                                        if (line.Name == "总承包服务费明细项-金额")
                                        {
                                            dicCalcTotal["其他项目合计"] += ConvertType.Convert2Double(line.Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "单位工程-增值税项目" || reader.LocalName == "单项工程-增值税项目" || reader.LocalName == "工程项目-增值税项目")
                            {
                                // Value-added-tax rows at unit, single-project and whole-project
                                // level are all summed into one 增值税项目合计.
                                if (!reader.IsEmptyElement)
                                {
                                    XElement step = XNode.ReadFrom(reader) as XElement;
                                    blnSkipRead = true;
                                    foreach (XElement line in step.Elements())
                                    {
                                        if (line.Element("增值税项目明细项-金额") != null)
                                        {
                                            //增值税时将单位工程的节点也加上去
                                            dicCalcTotal["增值税项目合计"] += ConvertType.Convert2Double(line.Element("增值税项目明细项-金额").Value);
                                        }

                                    }
                                }
                            }
                            else if (reader.LocalName == "清单项子目")
                            {
                                // ReadOuterXml consumes the bill item, so blnSkipRead must be set.
                                // The helper returns 工程量 × 综合单价 when that matches 合价 and 合价 itself
                                // otherwise, so the declared 合价 is what gets summed.
                                double dblQDXHJ = CalcQDXHJAndCheck(reader.ReadOuterXml(), sb);
                                blnSkipRead = true;
                                // A bill item outside any non-empty 分部分项 is still checked and may
                                // add messages, but it is not added to 分部分项合计.
                                if (blnFBFX) dicCalcTotal["分部分项合计"] += dblQDXHJ;
                            }
                            break;
                        // Only element starts and element ends change state; all other node kinds
                        // are passed over.
                        case XmlNodeType.Attribute:
                            break;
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
                        case XmlNodeType.EndEntity:
                            break;
                        case XmlNodeType.Whitespace:
                            break;
                        case XmlNodeType.SignificantWhitespace:
                            break;
                        case XmlNodeType.EndElement:
                            // Leaving a 单项工程 or 单位工程 clears its flag and the name captured for it,
                            // so a following sibling starts fresh.
                            if (reader.LocalName == "单项工程")
                            {
                                blnSingEng = false;
                                sigEngIdx = "";
                            }
                            else if (reader.LocalName == "单位工程")
                            {
                                blnPrjEng = false;
                                prjEngIdx = "";
                            }
                            if (reader.LocalName == "分部分项") blnFBFX = false;
                            break;
                    }
                }

                // 安全文明 is part of 措施项目合计, so it is not added again here. Example: 1000.00 + 200.00
                // + 50.00 + 112.50 gives 1362.50, which must match both the 总合计 attribute and the
                // 投标总价 element.
                dicCalcTotal["总合计"] = dicCalcTotal["分部分项合计"] + dicCalcTotal["措施项目合计"]
                            + dicCalcTotal["其他项目合计"]
                            + dicCalcTotal["增值税项目合计"];
                dicCalcTotal["投标总价"] = dicCalcTotal["总合计"];
                bool llRetFlag = true;

                // Keys come from dicTotal, which contains 投标总价, so that computed value is
                // normalised through CalcHlp.Dot2 as well. Only the computed side is normalised;
                // declared values are compared as parsed.
                foreach (string key in dicTotal.Keys)
                {
                    dicCalcTotal[key] = CalcHlp.Dot2(dicCalcTotal[key]);

                }

                foreach (string key in dicTotal.Keys)
                {
                    // Exact double equality, so the declared value must equal the Dot2 result
                    // exactly. Every mismatching key gets its own line.
                    if (dicCalcTotal[key] != dicTotal[key])
                    {
                        sb.AppendLine("提示：报价验算不通过，【" + key + "】验算不通过。");
                        llRetFlag = false;
                    }
                }
                if (!llRetFlag)
                {
                    // On a total mismatch both dictionaries are printed for comparison, and the
                    // method returns before the sb.Length test.
                    PrintTotal(dicCalcTotal, dicTotal, sb);
                    return false;
                }
                // Catches messages appended by CalcZJCSAndCheck or CalcQDXHJAndCheck even when all
                // totals match. Text already in sb from earlier checks also causes failure here.
                if (sb.Length > 0) return false;
            }
            finally
            {
                dicTotal.Clear();
                dicCalcTotal.Clear();
            }
            return true;
        }

        /// <summary>
        /// 判断材料暂估价明细的数量是否均大于0
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="sb"></param>
        /// <returns></returns>
        public override bool CheckZGCL(Stream stream, StringBuilder sb)
        {
            // One entry is collected per non-empty 材料暂估价明细. The fields are filled from its
            // children as the reader meets them.
            List<ProvisionalMaterial> lst = new List<ProvisionalMaterial>();
            ProvisionalMaterial zgcl = null;
            string key = "序号GUID";
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            reader.ResetState();
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            if (reader.LocalName == "材料暂估价明细")
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    // Blank strings are set first, so an entry lacking a 序号
                                    // element still prints without a null placeholder in the
                                    // message.
                                    zgcl = new ProvisionalMaterial();
                                    zgcl.BillGuid = "";
                                    zgcl.BillIdx = "";
                                    zgcl.BillCode = "";
                                    lst.Add(zgcl);
                                }
                            }
                            else if (zgcl != null && reader.LocalName == "材料暂估价明细项序号")
                            {
                                // The GUID comes from the 序号GUID attribute of the 序号 element, and
                                // the displayed number from its content.
                                zgcl.BillGuid = reader.GetAttribute(key);//材料暂估价明细GUID
                                zgcl.BillIdx = GetCurrElementValue(reader);//材料暂估价明细序号
                            }
                            else if (zgcl != null && reader.LocalName == "材料暂估价明细项-材料名称")
                            {
                                zgcl.RCJName = GetCurrElementValue(reader);
                            }
                            else if (zgcl != null && reader.LocalName == "材料暂估价明细项-数量")
                                zgcl.RCJAmount = ConvertType.Convert2Double(GetCurrElementValue(reader));
                        }
                        break;
                    case XmlNodeType.EndElement:
                        // Clearing the current entry at the end tag stops children elsewhere in
                        // the document from being attributed to it.
                        if (reader.LocalName == "材料暂估价明细") zgcl = null;
                        break;
                }
            }

            // Quantities of 0 or below fail. For example, "0" or "-2" are reported, while "0.001"
            // passes. Every failing entry gets its own message.
            var v = lst.Where(c => c.RCJAmount <= 0).ToList();
            if (v.Count > 0)
            {
                foreach (ProvisionalMaterial line in v)
                {
                    sb.AppendLine(string.Format("提示：该文件中【材料暂估价明细（序号：{0}，序号GUID：{1}，名称：{2}）】下【材料暂估价明细项-数量】值需大于0，请修正。", line.BillIdx, line.BillGuid, line.RCJName));
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断是否存在清单无材料的情况
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="sb"></param>
        /// <returns></returns>
        public override bool CheckQDCL(Stream stream, StringBuilder sb)
        {
            // Each non-empty 清单项子目 becomes an entry that starts with haveRCJ false. Meeting any
            // 人材机明细-名称 inside it marks the entry as having resource details.
            List<ProvisionalMaterial> lst = new List<ProvisionalMaterial>();
            ProvisionalMaterial zgcl = null;
            bool blnStartQD = false;
            string curQDBillIdx = "";
            string curQDGuid = "";
            string curCode = "";
            string key = "序号GUID";
            string category = "清单项子目";
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            try
            {
                reader.ResetState();
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            {
                                if (reader.LocalName == category)
                                {
                                    if (!reader.IsEmptyElement)
                                    {
                                        // blnStartQD limits the field captures below to elements
                                        // inside the current bill item.
                                        blnStartQD = true;
                                        zgcl = new ProvisionalMaterial();
                                        zgcl.haveRCJ = false;
                                        lst.Add(zgcl);
                                    }
                                }
                                else if (blnStartQD && reader.LocalName == "清单项子目序号")
                                {
                                    curQDGuid = reader.GetAttribute(key);
                                    curQDBillIdx = GetCurrElementValue(reader);
                                    zgcl.BillIdx = curQDBillIdx;
                                    zgcl.BillGuid = curQDGuid;
                                }
                                else if (blnStartQD && reader.LocalName == "项目编码")
                                {
                                    curCode = GetCurrElementValue(reader);
                                    zgcl.BillCode = curCode;
                                }
                                else if (blnStartQD && reader.LocalName == "项目名称")
                                {
                                    zgcl.BillName = GetCurrElementValue(reader);
                                }
                                else if (blnStartQD && zgcl != null && reader.LocalName == "人材机明细-名称")
                                {
                                    zgcl.RCJName = GetCurrElementValue(reader);
                                    // A single resource-detail name is enough, even if it is empty
                                    // text, because only the element's presence sets the flag.
                                    zgcl.haveRCJ = true;
                                }
                            }
                            break;
                        case XmlNodeType.EndElement:
                            // Resets all per-item state so the next bill item starts clean.
                            if (reader.LocalName == category)
                            {
                                zgcl = null;
                                curQDBillIdx = "";
                                curQDGuid = "";
                                curCode = "";
                                blnStartQD = false;
                            }
                            break;
                    }
                }
            }
            finally
            {
            }

            var v = lst.Where(p => !p.haveRCJ).ToList();
            if (v.Count > 0)
            {
                sb.AppendLine("提示：该文件中以下清单子目中缺失清单人材机分析明细，请修正。");
                // The heading line is always written. Per-item lines are added only when
                // Common.SpecEdition is set.
                if (Common.SpecEdition)
                {
                    foreach (ProvisionalMaterial line in v)
                    {
                        sb.AppendLine(string.Format("清单序号：{0}，清单编码：{1}，清单名称：{2}", line.BillIdx, line.BillCode, line.BillName));
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 计算措施项目费用的合价与 计算基础*费率的积 是否相等
        /// </summary>
        /// <param name="strXML"></param>
        /// <param name="sb"></param>
        public void CalcZJCSAndCheck(string strXML, StringBuilder sb)
        {
            // Values are collected in document order and checked when a 金额 element is reached. The
            // base, rate, quantity and unit price must therefore precede 金额 to be paired with it.
            double dblHJ = 0;//合价
            double dblJsJC = 0;//计算基础
            double dblFL = 0;//费率
            double dblSL = 0;//数量
            double dblDJ = 0;//单价
            // These flags stay true unless a non-empty base or unit price has been seen. A check
            // runs only when its flag is false, so a row with no base skips the base × rate
            // comparison.
            bool blnEmptyJSJC = true;//计算基础是否空没有
            bool blnEmptyDJ = true;//单价是否为空值
            string csGuid = "";
            string csName = "";
            XmlTextReader reader = new XmlTextReader(new StringReader(strXML));
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "措施项目清单构成明细子目序号")
                {
                    // The GUID and name are not reset after each 金额, so they carry over to later
                    // rows that lack their own.
                    csGuid = reader.GetAttribute("序号GUID");
                }
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "措施项目清单构成明细子目-措施项目名称"
                    && !reader.IsEmptyElement) csName = GetCurrElementValue(reader);
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "措施项目清单构成明细子目-计算基础")
                {
                    if (reader.IsEmptyElement)
                    {
                        blnEmptyJSJC = true;
                        dblJsJC = 0;
                    }
                    else
                    {
                        blnEmptyJSJC = false;
                        dblJsJC = ConvertType.Convert2Double(GetCurrElementValue(reader));//计算基础不为空
                    }
                }
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "措施项目清单构成明细子目-费率"
                    && !reader.IsEmptyElement) dblFL = ConvertType.Convert2Double(GetCurrElementValue(reader));
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "措施项目清单构成明细子目-数量"
                    && !reader.IsEmptyElement) dblSL = ConvertType.Convert2Double(GetCurrElementValue(reader));
                // Because of the outer !IsEmptyElement test, an empty 单价 never enters this block.
                // blnEmptyDJ then stays true and the quantity × unit price check is skipped.
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "措施项目清单构成明细子目-单价"
                    && !reader.IsEmptyElement)
                {
                    if (reader.IsEmptyElement)
                    {
                        blnEmptyDJ = true;
                        dblDJ = 0;
                    }
                    else
                    {
                        blnEmptyDJ = false;
                        dblDJ = ConvertType.Convert2Double(GetCurrElementValue(reader));//单价不为空
                    }
                }
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "措施项目清单构成明细子目-金额")
                {
                    if (!reader.IsEmptyElement) dblHJ = ConvertType.Convert2Double(GetCurrElementValue(reader));
                    else dblHJ = 0;
                    // 费率 is a percentage. Example: a base of 10000 and a rate of 2.5 give 250,
                    // which must equal 金额 after CalcHlp.Dot2.
                    double calcVar = CalcHlp.Dot2(dblJsJC * dblFL / 100);
                    if (!blnEmptyJSJC && calcVar != dblHJ)
                    {
                        sb.AppendLine(string.Format("措施项目清单子目（序号GUID：{0}，措施项目名称：{1}）的" +
                            "【措施项目清单构成明细子目-金额（{2}）】与【措施项目清单构成明细子目-计算基础】和【措施项目清单构成明细子目-费率】的积（{3}）不一致，请修正。"
                            , csGuid, csName, dblHJ, calcVar));
                    }
                    // Example: a 数量 of 3 and a 单价 of 150.5 give 451.5. The check is skipped when
                    // no non-empty 单价 appeared since the last reset.
                    calcVar = CalcHlp.Dot2(dblDJ * dblSL);
                    if (!blnEmptyDJ && calcVar != dblHJ)
                    {
                        sb.AppendLine(string.Format("措施项目清单子目（序号GUID：{0}，措施项目名称：{1}）的" +
                            "【措施项目清单构成明细子目-金额（{2}）】与【措施项目清单构成明细子目-数量】和【措施项目清单构成明细子目-单价】的积（{3}）不一致，请修正。"
                            , csGuid, csName, dblHJ, calcVar));
                    }
                    // Resetting after each amount lets several rows inside one measure item be
                    // checked independently.
                    dblHJ = 0;
                    dblJsJC = 0;
                    dblFL = 0;
                    dblSL = 0;
                    dblDJ = 0;

                    blnEmptyJSJC = true;
                    blnEmptyDJ = true;
                }
            }
        }

        /// <summary>
        /// 清单综合单价组成子目明细的人工费、材料费、施工机具机械使用费合价之和与人材机明细合价之和是否相等
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="sb"></param>
        public bool CheckQdZhdj(Stream stream, StringBuilder sb)
        {
            // Builds one UnitPriceComposition per non-empty 清单综合单价组成子目明细, tagged with the
            // enclosing bill item's number, code and name. Each one sums two figures to be
            // compared.
            List<UnitPriceComposition> lst = new List<UnitPriceComposition>();
            UnitPriceComposition zgcl = null;
            bool blnStartQD = false;
            bool blnStartZMMX = false;
            string kzmxx = "清单项子目";
            string kzm = "清单综合单价组成子目明细";
            string curQDIdx = "";
            string curCode = "";
            string curQDName = "";
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            try
            {
                reader.ResetState();
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (reader.LocalName == kzmxx)
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    blnStartQD = true;
                                    curQDIdx = "";
                                    curQDName = "";
                                    curCode = "";
                                }
                            }
                            else if (blnStartQD && reader.LocalName == "清单项子目序号")
                            {
                                curQDIdx = GetCurrElementValue(reader);
                            }
                            else if (blnStartQD && reader.LocalName == "项目编码")
                            {
                                curCode = GetCurrElementValue(reader);
                            }
                            else if (blnStartQD && reader.LocalName == "项目名称")
                            {
                                curQDName = GetCurrElementValue(reader);
                            }

                            // This is a separate if rather than an else-if, so the composition
                            // tests still run for an element that matched none of the field names
                            // above.
                            if (blnStartQD && reader.LocalName == kzm)
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    blnStartZMMX = true;
                                    zgcl = new UnitPriceComposition();
                                    zgcl.BillIdx = curQDIdx;
                                    zgcl.BillCode = curCode;
                                    zgcl.BillName = curQDName;
                                    lst.Add(zgcl);
                                }
                            }
                            else if (blnStartQD & blnStartZMMX && reader.LocalName == "组成子目序号")
                            {
                                zgcl.ZmIdx = GetCurrElementValue(reader);
                            }
                            else if (blnStartQD & blnStartZMMX && reader.LocalName == "组成子目编号")
                            {
                                zgcl.ZmCode = GetCurrElementValue(reader);
                            }
                            else if (blnStartQD & blnStartZMMX && zgcl != null &&
                                (reader.LocalName == "组成子目人工费合价" || reader.LocalName == "组成子目材料费合价"
                                || reader.LocalName == "组成子目施工机具机械使用费合价"))
                            {
                                // Labour, material and machine totals are summed as decimal, so
                                // the equality test below compares exact decimal sums rather than
                                // binary doubles.
                                zgcl.ZCJsTotal += ConvertType.Convert2Decimal(GetCurrElementValue(reader));
                            }
                            else if (blnStartQD && zgcl != null && reader.LocalName == "人材机明细-合价")
                            {
                                zgcl.RCJTotal += ConvertType.Convert2Decimal(GetCurrElementValue(reader));
                            }
                            break;
                        case XmlNodeType.EndElement:
                            // Ending a bill item drops the current composition. Ending a
                            // composition clears both the composition and its flag, so the next
                            // one starts its sums from zero.
                            if (reader.LocalName == kzmxx)
                            {
                                zgcl = null;
                                blnStartQD = false;
                            }
                            if (reader.LocalName == kzm)
                            {
                                zgcl = null;
                                blnStartZMMX = false;
                            }
                            break;
                    }
                }
            }
            finally
            {
            }

            // Any inequality fails, with no tolerance. The detail lines appear only when
            // Common.SpecEdition is set.
            var v = lst.Where(c => c.ZCJsTotal != c.RCJTotal).ToList();
            if (v.Count > 0)
            {
                sb.AppendLine("提示：该文件中以下清单综合单价组成子目明细的组成子目人工费合价、组成子目材料费合价、组成子目施工机具机械使用费合价之和（A）与清单人材机分析明细的人材机明细-合价之和（B）不一致一致，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (UnitPriceComposition line in v)
                    {
                        sb.AppendLine(string.Format("   清单（编码：{0}，名称：{1}）下的清单综合单价组成子目明细（编号：{2})的价格A（{3}）与B（{4}）不一致", line.BillCode, line.BillName, line.ZmCode, line.ZCJsTotal, line.RCJTotal));
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 验算清单中 综合单价与工程量 与 合价 是否相等
        /// </summary>
        /// <param name="strXML"></param>
        /// <param name="sb"></param>
        /// <returns></returns>
        public double CalcQDXHJAndCheck(string strXML, StringBuilder sb)
        {
            // Scans one bill item, remembering the most recent element name so that each text node
            // is assigned to that element. Repeated fields overwrite each other, except 组成子目合价,
            // which accumulates.
            double dblHj = 0;//合价
            double dblDJ = 0;//单价
            double dblGCL = 0;//工程量
            double dblZMHJ = 0;//组目合价
            string LocalName = "";
            string billName = "";
            string billCode = "";
            XmlTextReader reader = new XmlTextReader(new StringReader(strXML));
            while (reader.Read())
            {
                // The name is not cleared at end tags, but whitespace between elements is not a
                // Text node, so values are still attributed to the right element.
                if (reader.NodeType == XmlNodeType.Element) LocalName = reader.LocalName;
                if (reader.NodeType == XmlNodeType.Text && LocalName == "综合单价") dblDJ = ConvertType.Convert2Double(reader.Value);
                if (reader.NodeType == XmlNodeType.Text && LocalName == "工程量") dblGCL = ConvertType.Convert2Double(reader.Value);
                if (reader.NodeType == XmlNodeType.Text && LocalName == "合价") dblHj = ConvertType.Convert2Double(reader.Value);
                if (reader.NodeType == XmlNodeType.Text && LocalName == "项目编码") billCode = reader.Value;
                if (reader.NodeType == XmlNodeType.Text && LocalName == "项目名称") billName = reader.Value;
                if (reader.NodeType == XmlNodeType.Text && LocalName == "组成子目合价") dblZMHJ += ConvertType.Convert2Double(reader.Value);
            }

            // Example: 工程量 12.5 × 综合单价 80 gives 1000, which must equal 合价 after CalcHlp.Dot2.
            double retValue = CalcHlp.Dot2(dblGCL * dblDJ);
            dblZMHJ = CalcHlp.Dot2(dblZMHJ);
            // The unit price must equal the Dot2-normalised sum of the composition totals. Only a
            // message is added; the return value does not depend on this test.
            if (dblDJ != dblZMHJ)
            {
                sb.AppendLine(string.Format("清单项子目（项目编码：{0}，项目名称：{1}）的【综合单价（{2}）】与【清单综合单价组成子目明细】下【组成子目合价】之和（{3}）不一致，请修正。"
                    , billCode, billName, dblDJ, dblZMHJ));
            }
            if (retValue != dblHj)
            {
                sb.AppendLine(string.Format("清单项子目（项目编码：{0}，项目名称：{1}）的【综合单价】与【工程量】的积（{2}）不等于【合价（{3}）】，请修正。"
                    , billCode, billName, retValue, dblHj));
                // On a mismatch the declared 合价 is returned so that CheckTotal sums the file's own
                // figure. The message makes CheckTotal fail through sb.Length.
                return dblHj;
            }
            return retValue;
        }
    }
}
