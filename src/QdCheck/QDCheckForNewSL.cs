/*
 * Validates a bill-of-quantities XML stream by running a chain of checks over it, each in its own
 * forward-only XmlTextReader pass, and stopping at the first check that fails. CheckZtbFile picks
 * which checks run from isZb and from whether a second file path, zbqdPath, is given. It rewinds
 * the one stream before each check and collects every message in a single StringBuilder.
 * CheckTotal rebuilds the file's summary amounts from its detail elements and hands each lump-sum
 * measure section to CalcZJCS. Two checks also compare the stream against the file at zbqdPath.
 * Per-item detail lines are added to messages only when Common.SpecEdition is set.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml;

namespace Selrivik.EbidFile.QdCheck
{
    /// <summary>
    /// Each check shares the caller's StringBuilder and appends to it only when it fails. Each
    /// leaves the stream wherever its reader stopped, so any caller that reuses the stream must
    /// rewind it first.
    /// </summary>
    public class QDCheckForNewSL : QDCheckBase
    {
        /// <summary>
        /// Each check runs only while result is still true, so the first failing check alone
        /// supplies the message. With isZb true, only CheckSameGUID and CheckZGCL run. Otherwise
        /// CheckTotal, CheckSameGUID, CheckQDCL and CheckQdZhdj run in that order, and CheckZBVsTB
        /// and CheckZBYQGLJ are added at their places only when zbqdPath is non-empty. The stream
        /// must be seekable.
        /// </summary>
        public override bool CheckZtbFile(Stream stream, string zbqdPath, bool isZb, string tempPath, out string errMsg)
        {
            StringBuilder sb = new StringBuilder();
            bool result = true;
            try
            {
                if (result && !isZb && !string.IsNullOrEmpty(zbqdPath))
                {
                    // Every check builds a new reader on the shared stream, and the previous check
                    // may have read to the end, so the stream is put back to the start before each
                    // call.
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

                if (result && !isZb && !string.IsNullOrEmpty(zbqdPath))
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    result = CheckZBYQGLJ(zbqdPath, stream, sb);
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
                // Set in finally so errMsg receives the accumulated messages on every path out of
                // the try block, including one where a check throws.
                errMsg = sb.ToString();
            }
            return result;
        }

        /// <summary>
        /// Both the file at zb and the stream go through BidderFileOpr.FileClean with the same
        /// ignoreElements and rootNames lists. The cleaned temp\ZB.xml and temp\TB.xml under
        /// tempPath are then read back line by line. Common.GetNewItems decides what counts as a
        /// difference, and any difference at all fails the check.
        /// </summary>
        public override bool CheckZBVsTB(string zb, Stream tbStream, StringBuilder sb, string tempPath)
        {
            bool result = true;
            // Both sides are cleaned with these same two lists, so adding or removing a name
            // changes what can cause a mismatch for both files alike.
            string[] ignoreElements = new string[] { "清单文件编制属性信息", "数字签名信息", "综合单价", "合价", "综合单价分析明细", "总价措施项目计算基础", "总价措施项目费率", "总价措施项目合计金额", "计日工表明细项-综合单价", "计日工表明细项-合价", "总承包服务费明细项-费率", "总承包服务费明细项-项目价值", "总承包服务费明细项-服务内容", "总承包服务费明细项-金额", "增值税项目明细项费率", "增值税项目明细项金额", "材料暂估价明细项-数量", "材料暂估价明细项-合价", "单价", "材料综合单价分析", "机械综合单价分析", "品牌", "制造商" };
            string[] rootNames = new string[] { "文件类型", "分部分项合计", "措施项目合计", "措施项目中安全文明施工措施合计", "其他项目合计", "增值税项目合计", "总合计", "工程设备合计" };
            // Each call writes ZB.xml and TB.xml into this fixed subfolder and reads them back, so
            // two calls must not use the same tempPath at the same time.
            string temp = tempPath + "\\temp";
            string[] zbLines; string[] tbLines;
            // The file at zb is opened read-only and closed right after cleaning. The stream
            // argument stays open because later checks still read it.
            using (FileStream fszb = new FileStream(zb, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                BidderFileOpr.FileClean(fszb, "ZB.xml", temp, ignoreElements, rootNames);
            }
            BidderFileOpr.FileClean(tbStream, "TB.xml", temp, ignoreElements, rootNames);
            zbLines = File.ReadAllLines(temp + "\\ZB.xml");
            tbLines = File.ReadAllLines(temp + "\\TB.xml");
            var newItems = Common.GetNewItems(zbLines, tbLines);
            // Only emptiness and the first entry are used, so a file with many differing lines
            // still produces a single reported line.
            if (newItems.LongCount() > 0)
            {
                sb.AppendLine("提示：该文件中以下内容与招标工程量清单文件不一致，请修正。");
                sb.AppendLine(newItems[0]);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Creates one ProvisionalMaterial record for each non-empty 清单项子目 or 独立报价明细 element.
        /// haveRCJ is set if any 人材机明细-名称 appears inside the record, and haveDE if any 组成子目定额名称
        /// does. Records missing 人材机明细-名称 are reported first and end the check, so the 组成子目定额名称
        /// rule is tested only once every record has a name.
        /// </summary>
        public override bool CheckQDCL(Stream stream, StringBuilder sb)
        {
            List<ProvisionalMaterial> dycl = new List<ProvisionalMaterial>();
            ProvisionalMaterial zycl = null;
            bool inQDNode = false;
            string BillIdx = "";
            string BillGuid = "";
            string BillCode = "";
            string xhGuid = "序号GUID";
            string QDName = "清单项子目";
            XmlTextReader reader = new XmlTextReader(stream);
            reader.ResetState();
            // With no resolver, the reader does not fetch external resources referenced by the
            // document.
            reader.XmlResolver = null;
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (reader.LocalName == QDName || reader.LocalName == "独立报价明细")
                        {
                            // A self-closing element has no content and no end tag, so it creates
                            // no record and cannot fail either rule.
                            if (!reader.IsEmptyElement)
                            {
                                inQDNode = true;
                                zycl = new ProvisionalMaterial();
                                zycl.haveRCJ = false;
                                zycl.haveDE = false;
                                dycl.Add(zycl);
                            }
                        }
                        else if (inQDNode && reader.LocalName == "清单项子目序号")
                        {
                            // The 序号GUID attribute is read while the reader is still on the
                            // element start, before GetCurrElementValue reads the element's
                            // content.
                            BillGuid = reader.GetAttribute(xhGuid);
                            BillIdx = GetCurrElementValue(reader);
                            zycl.BillIdx = BillIdx;
                            zycl.BillGuid = BillGuid;
                        }
                        else if (inQDNode && reader.LocalName == "项目编码")
                        {
                            BillCode = GetCurrElementValue(reader);
                            zycl.BillCode = BillCode;
                        }
                        else if (inQDNode && reader.LocalName == "项目名称")
                        {
                            zycl.BillName = GetCurrElementValue(reader);
                        }
                        else if (inQDNode && zycl != null && reader.LocalName == "人材机明细-名称")
                        {
                            // Each name overwrites RCJName, so the record keeps the last one. For
                            // this check, only the haveRCJ flag matters.
                            zycl.RCJName = GetCurrElementValue(reader);
                            zycl.haveRCJ = true;
                        }
                        else if (inQDNode && zycl != null && reader.LocalName == "组成子目定额名称")
                        {
                            zycl.haveDE = true;
                        }

                        break;
                    case XmlNodeType.EndElement:
                        // Only the 清单项子目 end tag clears the current record. Until the next start
                        // tag, detail elements fall outside any record and are ignored.
                        if (reader.LocalName == QDName)
                        {
                            zycl = null;
                            BillIdx = "";
                            BillGuid = "";
                            BillCode = "";
                            inQDNode = false;
                        }
                        break;
                }
            }

            // For example, if three records exist and the second has no 人材机明细-名称, the first
            // message is added. Under SpecEdition, the listing shows only that record's index,
            // code and name.
            var query = dycl.Where(p => p.haveRCJ == false);
            var list = query.ToList();
            if (list.Count > 0)
            {
                sb.AppendLine("提示：该文件中以下清单子目中缺失人工材料机械明细，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (var item in list)
                    {
                        sb.AppendLine(string.Format("清单序号：{0}，清单编码：{1}，清单名称：{2}", item.BillIdx, item.BillCode, item.BillName));
                    }
                }
                return false;
            }

            query = dycl.Where(p => p.haveDE == false);
            list = query.ToList();
            if (list.Count > 0)
            {
                sb.AppendLine("提示：该文件中以下清单子目中缺失综合单价组成明细，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (var item in list)
                    {
                        sb.AppendLine(string.Format("清单序号：{0}，清单编码：{1}，清单名称：{2}", item.BillIdx, item.BillCode, item.BillName));
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// items holds what the file declares: the 工程量清单 attributes and the text of 投标-投标总价 or
        /// 最高投标限价-最高投标限价. totals holds sums rebuilt from the detail sections in the same single
        /// pass. Only the eight items keys are compared, each after CalcHlp.Dot2 on both sides, and
        /// the first mismatch is reported by name. 单价措施合计 and the per-project -单位 and -单项 keys are
        /// accumulated but never compared.
        /// </summary>
        public override bool CheckTotal(Stream stream, StringBuilder sb)
        {
            IDictionary<string, double> items = new Dictionary<string, double>();
            items.Add("分部分项合计", 0);
            items.Add("工程设备合计", 0);
            items.Add("措施项目合计", 0);
            items.Add("措施项目中安全文明施工措施合计", 0);
            items.Add("其他项目合计", 0);
            items.Add("增值税项目合计", 0);
            items.Add("总合计", 0);
            items.Add("投标总价", 0);

            IDictionary<string, double> totals = new Dictionary<string, double>();
            totals.Add("分部分项合计", 0);
            totals.Add("工程设备合计", 0);
            totals.Add("措施项目合计", 0);
            totals.Add("措施项目中安全文明施工措施合计", 0);
            totals.Add("单价措施合计", 0);
            totals.Add("其他项目合计", 0);
            totals.Add("增值税项目合计", 0);
            totals.Add("总合计", 0);
            totals.Add("投标总价", 0);

            // These flags record which container is open. A 清单项子目 adds to 分部分项合计, or to the
            // measure totals, only while its enclosing 分部分项 or 单价措施项目 is open.
            bool dbfbInEle = false;
            bool isDJCSInEle = false;
            bool inDwgcNode = false;
            bool inDxgcNode = false;
            string strNodeNameDxgc = "";
            string strNodeNameDwgc = "";
            XmlTextReader reader = new XmlTextReader(stream);
            try
            {
                reader.ResetState();
                reader.XmlResolver = null;
                // ReadOuterXml and XNode.ReadFrom consume the whole element and leave the reader
                // on the node after it. advanced makes the loop examine that node instead of
                // calling Read. Without it, a 清单项子目 directly after another one would be skipped
                // and its amount lost.
                bool advanced = false;
                while (advanced || reader.Read())
                {
                    advanced = false;
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (reader.LocalName == "投标-投标总价")
                            {
                                // If the file contains both 投标-投标总价 and 最高投标限价-最高投标限价, whichever
                                // comes later in the document overwrites the other.
                                items["投标总价"] = ConvertType.Convert2Double(reader.ReadString());
                            }
                            else if (reader.LocalName == "最高投标限价-最高投标限价")//兼容最高限价
                            {
                                items["投标总价"] = ConvertType.Convert2Double(reader.ReadString());
                            }
                            else if (reader.LocalName == "工程量清单")
                            {
                                // These attributes are the declared totals compared at the end.
                                // GetAttribute returns null for a missing attribute, and that null
                                // is passed to Convert2Double.
                                items["分部分项合计"] = ConvertType.Convert2Double(reader.GetAttribute("分部分项合计"));
                                items["工程设备合计"] = ConvertType.Convert2Double(reader.GetAttribute("工程设备合计"));
                                items["措施项目合计"] = ConvertType.Convert2Double(reader.GetAttribute("措施项目合计"));
                                items["措施项目中安全文明施工措施合计"] = ConvertType.Convert2Double(reader.GetAttribute("措施项目中安全文明施工措施合计"));
                                items["其他项目合计"] = ConvertType.Convert2Double(reader.GetAttribute("其他项目合计"));
                                items["增值税项目合计"] = ConvertType.Convert2Double(reader.GetAttribute("增值税项目合计"));
                                items["总合计"] = ConvertType.Convert2Double(reader.GetAttribute("总合计"));
                            }
                            else if (reader.LocalName == "单项工程")
                            {
                                inDxgcNode = true;
                            }
                            else if (reader.LocalName == "单位工程")
                            {
                                inDwgcNode = true;
                            }
                            else if (inDxgcNode && reader.LocalName == "单项工程名称")
                            {
                                // The name is kept until the matching end tag, so bill items
                                // inside this project can be keyed by it.
                                strNodeNameDxgc = reader.ReadString();
                            }
                            else if (inDwgcNode && reader.LocalName == "单位工程名称")
                            {
                                strNodeNameDwgc = reader.ReadString();
                            }
                            else if (reader.LocalName == "分部分项")
                            {
                                // A self-closing 分部分项 produces no end tag, so setting the flag for
                                // it would leave it set for the rest of the document.
                                if (!reader.IsEmptyElement) dbfbInEle = true;
                            }
                            else if (reader.LocalName == "总价措施项目")
                            {
                                double zjTotal, aqwmcsTotal;
                                // zjTotal already contains the safety-measure share. For that
                                // reason aqwmcsTotal is added only to its own key and not again to
                                // 措施项目合计.
                                CalcZJCS(reader.ReadOuterXml(), out zjTotal, out aqwmcsTotal);
                                advanced = true;
                                totals["措施项目中安全文明施工措施合计"] += aqwmcsTotal;
                                totals["措施项目合计"] += zjTotal;
                            }
                            else if (reader.LocalName == "单价措施项目")
                            {
                                if (!reader.IsEmptyElement) isDJCSInEle = true;
                            }
                            else if (reader.LocalName == "暂列金额")
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    // ReadFrom takes the whole element. Each direct child adds its
                                    // 暂列金额明细项金额 if it has one, and children without it add
                                    // nothing.
                                    XElement element = XNode.ReadFrom(reader) as XElement;
                                    advanced = true;
                                    foreach (var item in element.Elements())
                                    {
                                        if (item.Element("暂列金额明细项金额") != null)
                                        {
                                            totals["其他项目合计"] += ConvertType.Convert2Double(item.Element("暂列金额明细项金额").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "专业工程暂估价")
                            {
                                // Like 暂列金额, this section and 总承包服务费 add the named amount of each
                                // direct child to 其他项目合计, so the recomputed other-items total is
                                // the sum of all three sections.
                                if (!reader.IsEmptyElement)
                                {
                                    XElement element = XNode.ReadFrom(reader) as XElement;
                                    advanced = true;
                                    foreach (var item in element.Elements())
                                    {
                                        if (item.Element("专业工程暂估价明细项-合价") != null)
                                        {
                                            totals["其他项目合计"] += ConvertType.Convert2Double(item.Element("专业工程暂估价明细项-合价").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "总承包服务费")
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    XElement element = XNode.ReadFrom(reader) as XElement;
                                    advanced = true;
                                    foreach (var item in element.Elements())
                                    {
                                        if (item.Element("总承包服务费明细项-金额") != null)
                                        {
                                            totals["其他项目合计"] += ConvertType.Convert2Double(item.Element("总承包服务费明细项-金额").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "单位工程-增值税项目" || reader.LocalName == "单项工程-增值税项目" || reader.LocalName == "工程项目-增值税项目")
                            {
                                // Value-added-tax sections at the unit, single-project and
                                // whole-project levels all add into the one 增值税项目合计. Nested levels
                                // are summed together, not replaced.
                                if (!reader.IsEmptyElement)
                                {
                                    XElement element = XNode.ReadFrom(reader) as XElement;
                                    advanced = true;
                                    foreach (var item in element.Elements())
                                    {
                                        if (item.Element("增值税项目明细项金额") != null)
                                        {
                                            totals["增值税项目合计"] += ConvertType.Convert2Double(item.Element("增值税项目明细项金额").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "工程项目-工程设备")
                            {
                                // Only 合价 of each direct child counts toward 工程设备合计. Children
                                // without 合价 add nothing.
                                if (!reader.IsEmptyElement)
                                {
                                    XElement element = XNode.ReadFrom(reader) as XElement;
                                    advanced = true;
                                    foreach (var item in element.Elements())
                                    {
                                        if (item.Element("合价") != null)
                                        {
                                            totals["工程设备合计"] += ConvertType.Convert2Double(item.Element("合价").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "清单项子目")
                            {
                                // CalcQDXHJ turns the item's XML into one amount. That amount goes
                                // to 分部分项合计 or to both 单价措施合计 and 措施项目合计, depending on which flag
                                // is open.
                                double temp = CalcQDXHJ(reader.ReadOuterXml());
                                advanced = true;
                                if (dbfbInEle) totals["分部分项合计"] += temp;
                                if (isDJCSInEle)
                                {
                                    totals["单价措施合计"] += temp;
                                    totals["措施项目合计"] += temp;
                                }

                                // Per-project keys are created on first use. For example, two
                                // items of 120.5 and 79.5 under 单价措施项目 in a unit project named A
                                // leave totals["A-单位"] at 200. A single-project key is used only
                                // when no 单位工程 is open.
                                if (inDwgcNode && isDJCSInEle)
                                {
                                    if (!totals.ContainsKey(strNodeNameDwgc + "-单位"))
                                    {
                                        totals[strNodeNameDwgc + "-单位"] = 0;
                                    }
                                    totals[strNodeNameDwgc + "-单位"] += temp;
                                }
                                if (inDxgcNode && !inDwgcNode && isDJCSInEle)
                                {
                                    if (!totals.ContainsKey(strNodeNameDxgc + "-单项"))
                                    {
                                        totals[strNodeNameDxgc + "-单项"] = 0;
                                    }
                                    totals[strNodeNameDxgc + "-单项"] += temp;
                                }
                            }
                            break;
                        case XmlNodeType.EndElement:
                            // Leaving a project clears its flag and name, so later items are not
                            // credited to it.
                            if (reader.LocalName == "单项工程")
                            {
                                inDxgcNode = false;
                                strNodeNameDxgc = "";
                            }
                            else if (reader.LocalName == "单位工程")
                            {
                                inDwgcNode = false;
                                strNodeNameDwgc = "";
                            }
                            if (reader.LocalName == "分部分项") dbfbInEle = false;
                            else if (reader.LocalName == "单价措施项目") isDJCSInEle = false;
                            break;
                    }
                }

                // 措施项目中安全文明施工措施合计 is left out of this sum because it is already part of 措施项目合计.
                // For example, 1000 + 0 + 200 + 50 + 113 gives 1363, and the declared 投标总价 must
                // also match that figure.
                totals["总合计"] = totals["分部分项合计"] + totals["工程设备合计"] + totals["措施项目合计"] + totals["其他项目合计"] + totals["增值税项目合计"];
                totals["投标总价"] = totals["总合计"];
                foreach (var item in items.Keys)
                {
                    // Both sides go through CalcHlp.Dot2 before the exact comparison. The first
                    // differing key ends the check with one message.
                    if (CalcHlp.Dot2(totals[item]) != CalcHlp.Dot2(items[item]))
                    {
                        sb.AppendLine("提示：报价验算不通过，【" + item + "】验算不通过。");
                        return false;
                    }
                }
            }
            finally
            {
                items.Clear();
                totals.Clear();
            }
            return true;
        }

        /// <summary>
        /// dyzgcl gets one entry for each non-empty 主要人材机明细 inside a 清单项子目, carrying that bill's
        /// code, GUID and index. zyzgcl gets one entry for each non-empty 材料暂估价明细, carrying its own
        /// bill reference. First, every 主要人材机明细 with a non-zero 暂估 price or total must match its
        /// ordinary price or total. Then the two lists must match each other both ways, and every
        /// 材料暂估价明细 quantity must be above 0.
        /// </summary>
        public override bool CheckZGCL(Stream stream, StringBuilder sb)
        {
            List<ProvisionalMaterial> dyzgcl = new List<ProvisionalMaterial>();//清单试用暂估材料
            List<ProvisionalMaterial> zyzgcl = new List<ProvisionalMaterial>();//其他项目中暂估材料
            ProvisionalMaterial tempDyzgcl = null;
            ProvisionalMaterial tempZyzgcl = null;
            bool inQDNode = false;
            string BillIdx = "";
            string BillGuid = "";
            string BillCode = "";
            double glCount = 0;
            string xhGuid = "序号GUID";
            string QDName = "清单项子目";
            // Cleared at the end of any 主要人材机明细 whose non-zero ZGPrice differs from RCJPrice, or
            // whose non-zero ZGTotal differs from RCJTotal. For example, ZGPrice 50 against
            // RCJPrice 48 clears it, while ZGPrice 0 is never compared.
            bool yzjgdyx = true;
            XmlTextReader reader = new XmlTextReader(stream);
            reader.ResetState();
            reader.XmlResolver = null;
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (reader.LocalName == QDName)
                        {
                            if (!reader.IsEmptyElement) inQDNode = true;
                        }
                        else if (inQDNode && reader.LocalName == "清单项子目序号")
                        {
                            BillGuid = reader.GetAttribute(xhGuid);
                            BillIdx = GetCurrElementValue(reader);
                        }
                        else if (inQDNode && reader.LocalName == "项目编码") BillCode = GetCurrElementValue(reader);
                        else if (inQDNode && reader.LocalName == "工程量") glCount = ConvertType.Convert2Double(GetCurrElementValue(reader));
                        else if (inQDNode && reader.LocalName == "主要人材机明细")
                        {
                            if (!reader.IsEmptyElement)
                            {
                                // The 数量, 合价 and 暂估合价 values read inside this entry are multiplied
                                // by glCount, the latest 工程量 seen, so 工程量 must come before these
                                // details. For example, 工程量 10 and 数量 0.25 give CalcHlp.Dot3(2.5).
                                // 单价 and 暂估单价 stay per unit, and glCount is not reset when a bill
                                // ends.
                                tempZyzgcl = new ProvisionalMaterial();
                                tempZyzgcl.BillCode = BillCode;
                                tempZyzgcl.BillGuid = BillGuid;
                                tempZyzgcl.BillIdx = BillIdx;
                                // The entry copies the bill fields current at its start, so
                                // 清单项子目序号 and 项目编码 must come before 主要人材机明细 within the bill.
                                dyzgcl.Add(tempZyzgcl);
                            }
                        }
                        else if (inQDNode && tempZyzgcl != null && reader.LocalName == "人材机明细-名称") tempZyzgcl.RCJName = GetCurrElementValue(reader);
                        else if (inQDNode && tempZyzgcl != null && reader.LocalName == "人材机明细-规格型号") tempZyzgcl.RCJSpec = GetCurrElementValue(reader);
                        else if (inQDNode && tempZyzgcl != null && reader.LocalName == "人材机明细-单位") tempZyzgcl.RCJUnit = GetCurrElementValue(reader);
                        else if (inQDNode && tempZyzgcl != null && reader.LocalName == "人材机明细-单价") tempZyzgcl.RCJPrice = ConvertType.Convert2Double(GetCurrElementValue(reader));
                        else if (inQDNode && tempZyzgcl != null && reader.LocalName == "人材机明细-数量") tempZyzgcl.RCJAmount = CalcHlp.Dot3(ConvertType.Convert2Double(GetCurrElementValue(reader)) * glCount);
                        else if (inQDNode && tempZyzgcl != null && reader.LocalName == "人材机明细-合价") tempZyzgcl.RCJTotal = CalcHlp.Dot2(ConvertType.Convert2Double(GetCurrElementValue(reader)) * glCount);
                        else if (inQDNode && tempZyzgcl != null && reader.LocalName == "人材机明细-暂估单价") tempZyzgcl.ZGPrice = ConvertType.Convert2Double(GetCurrElementValue(reader));
                        else if (inQDNode && tempZyzgcl != null && reader.LocalName == "人材机明细-暂估合价") tempZyzgcl.ZGTotal = CalcHlp.Dot2(ConvertType.Convert2Double(GetCurrElementValue(reader)) * glCount);
                        else if (reader.LocalName == "材料暂估价明细")
                        {
                            if (!reader.IsEmptyElement)
                            {
                                // The bill reference fields start empty and are filled only by
                                // 对应清单项子目序号 and 项目清单编号 inside this entry. Its amounts are taken as
                                // written, without scaling by 工程量.
                                tempDyzgcl = new ProvisionalMaterial();
                                tempDyzgcl.BillGuid = "";
                                tempDyzgcl.BillIdx = "";
                                tempDyzgcl.BillCode = "";
                                zyzgcl.Add(tempDyzgcl);
                            }
                        }
                        else if (tempDyzgcl != null && reader.LocalName == "材料暂估价明细项-名称")
                        {
                            tempDyzgcl.RCJName = GetCurrElementValue(reader);
                        }
                        else if (tempDyzgcl != null && reader.LocalName == "材料暂估价明细项-规格型号") tempDyzgcl.RCJSpec = GetCurrElementValue(reader);
                        else if (tempDyzgcl != null && reader.LocalName == "材料暂估价明细项-单位") tempDyzgcl.RCJUnit = GetCurrElementValue(reader);
                        else if (tempDyzgcl != null && reader.LocalName == "材料暂估价明细项-单价") tempDyzgcl.RCJPrice = ConvertType.Convert2Double(GetCurrElementValue(reader));
                        else if (tempDyzgcl != null && reader.LocalName == "材料暂估价明细项-数量") tempDyzgcl.RCJAmount = ConvertType.Convert2Double(GetCurrElementValue(reader));
                        else if (tempDyzgcl != null && reader.LocalName == "材料暂估价明细项-合价") tempDyzgcl.RCJTotal = ConvertType.Convert2Double(GetCurrElementValue(reader));
                        else if (tempDyzgcl != null && reader.LocalName == "对应清单项子目序号")
                        {
                            tempDyzgcl.BillGuid = reader.GetAttribute(xhGuid);
                            tempDyzgcl.BillIdx = GetCurrElementValue(reader);
                        }
                        else if (tempDyzgcl != null && reader.LocalName == "项目清单编号") tempDyzgcl.BillCode = GetCurrElementValue(reader);

                        break;
                    case XmlNodeType.EndElement:
                        if (reader.LocalName == "材料暂估价明细") tempDyzgcl = null;
                        else if (reader.LocalName == "主要人材机明细")
                        {
                            if (tempZyzgcl != null && ((tempZyzgcl.ZGPrice != 0 && tempZyzgcl.RCJPrice != tempZyzgcl.ZGPrice) ||
                                (tempZyzgcl.ZGTotal != 0 && tempZyzgcl.RCJTotal != tempZyzgcl.ZGTotal))) yzjgdyx = false;
                            tempZyzgcl = null;
                        }
                        else if (reader.LocalName == QDName)
                        {
                            BillIdx = "";
                            BillGuid = "";
                            BillCode = "";
                            inQDNode = false;
                        }
                        break;
                }
            }

            List<ProvisionalMaterial> lstZgcl;
            if (!yzjgdyx)
            {
                sb.AppendLine("提示：该文件中以下清单的【主要人材机明细】下的【人材机明细-暂估单价】与【人材机明细-单价】不一致或【人材机明细-暂估合价】与【人材机明细-合价】不一致，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (var item in dyzgcl)
                    {
                        if ((item.ZGPrice != 0 && item.ZGPrice != item.RCJPrice) ||
                           (item.ZGTotal != 0 && item.ZGTotal != item.RCJTotal))
                            sb.AppendLine(string.Format("清单“{0}（{1}）”下人材机“{2}”：清单材料暂估单价：{3}元，材料单价：{4}元，材料暂估合价：{5}元，材料合价：{6}元",
                                item.BillName, item.BillCode, item.RCJName, item.ZGPrice, item.RCJPrice, item.ZGTotalYs, item.RCJTotalYs));
                    }
                }
                return false;
            }
            else
            {

                // Walking backwards lets entries be removed without disturbing the ones not yet
                // visited. Entries whose ZGPrice and ZGTotal are both 0 are dropped so they take
                // no part in the list comparison.
                for (int i = dyzgcl.Count - 1; i >= 0; i--)//去掉试用人材机中单价合价为0的材料
                {
                    ProvisionalMaterial item = dyzgcl[i];
                    if (item.ZGPrice == 0 && item.ZGTotal == 0)
                    {
                        dyzgcl.Remove(item);
                    }
                }
                // Except returns the distinct entries of the first list that have no match in the
                // second under ZgclListEquality. Running it in both directions catches entries
                // missing on either side.
                lstZgcl = zyzgcl.Except(dyzgcl, new ZgclListEquality()).ToList();
                if (lstZgcl.Count > 0)
                {
                    sb.AppendLine("提示：其他项目中的暂估材料与清单子目中的暂估材料不一致，具体如下，请修正。");
                    if (Common.SpecEdition)
                    {
                        foreach (var item in lstZgcl)
                        {
                            sb.AppendLine(string.Format("其他暂估材料中的【{0}】暂估材料与【编码{1}（序号{2}）】清单中的暂估材料明细不一致", item.RCJName, item.BillCode, item.BillIdx));
                        }
                    }
                    return false;
                }
                lstZgcl = dyzgcl.Except(zyzgcl, new ZgclListEquality()).ToList();
                if (lstZgcl.Count > 0)
                {
                    sb.AppendLine("提示：清单子目中的暂估材料与其他项目中的暂估材料不一致，具体如下，请修正。");
                    if (Common.SpecEdition)
                    {
                        foreach (var item in lstZgcl)
                        {
                            sb.AppendLine(string.Format("【编码{0}（序号{1}）】清单中的【{2}】暂估材料与其他暂估材料明细不一致", item.BillCode, item.BillIdx, item.RCJName));
                        }
                    }
                    return false;
                }
                // Only the 材料暂估价明细 quantities, taken unscaled, must be above 0. The bill-side
                // amounts are not checked here.
                if (zyzgcl.Any(c => c.RCJAmount <= 0))
                {
                    sb.AppendLine("提示：该文件中【材料暂估价明细】下【材料暂估价明细项-数量】值需大于0，请修正。");
                    return false;
                }
                return true;

            }

        }

        /// <summary>
        /// Material lists come from the file at zb and from tbStream through
        /// BidderFileOpr.GetQdGLJList. There are three stages: entries with non-zero ZGPrice under
        /// ZgclEquality, then non-provisional entries whose RCJAttr is not 机械 under GLJEquality,
        /// then 机械 entries. Each stage fails if any zb entry lacks a match in the stream. The test
        /// is one-way, so extra stream entries never fail it, and each stage returns at its first
        /// failure.
        /// </summary>
        public override bool CheckZBYQGLJ(string zb, Stream tbStream, StringBuilder sb)
        {
            List<ProvisionalMaterial> lstZb = BidderFileOpr.GetQdGLJList(zb, null).ToList();
            List<ProvisionalMaterial> lstTb = BidderFileOpr.GetQdGLJList(null, tbStream).ToList();
            var query = lstZb.Where(p => p.ZGPrice != 0);
            List<ProvisionalMaterial> zbItems = query.ToList();
            query = lstTb.Where(p => p.ZGPrice != 0);
            List<ProvisionalMaterial> tbItems = query.ToList();
            var query1 = zbItems.Except(tbItems, new ZgclEquality());
            var list = query1.ToList();
            if (list.Count > 0)
            {
                sb.AppendLine("提示：暂估材料未响应，具体如下，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (var item in list)
                    {
                        // Each unmatched entry is written as one pipe-separated line of GUID,
                        // index, name, code, spec, unit, price and amount.
                        sb.AppendLine(item.BillGuid + "|" + item.BillIdx + "|" + item.RCJName + "|" + item.BillCode + "|" + item.RCJSpec + "|" + item.RCJUnit + "|" + item.RCJPrice + "|" + item.RCJAmount);
                    }
                }
                return false;
            }

            zbItems = lstZb.Where(p => p.ZGPrice == 0 && p.RCJAttr != "机械").ToList();
            tbItems = lstTb.Where(p => p.ZGPrice == 0 && p.RCJAttr != "机械").ToList();
            query1 = zbItems.Except(tbItems, new GLJEquality());
            list = query1.ToList();
            if (list.Count > 0)
            {
                sb.AppendLine("提示：要求提供单价材料未响应，具体如下，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (var item in list)
                    {
                        sb.AppendLine(item.BillGuid + "|" + item.BillIdx + "|" + item.RCJName + "|" + item.BillCode + "|" + item.RCJSpec + "|" + item.RCJUnit + "|" + item.RCJPrice + "|" + item.RCJAmount);
                    }
                }
                return false;
            }

            zbItems = lstZb.Where(p => p.ZGPrice == 0 && p.RCJAttr == "机械").ToList();
            // Only stream-side 机械 entries with haveEcfx set can match. An entry that is present
            // but lacks the flag still counts as unmatched.
            tbItems = lstTb.Where(p => p.ZGPrice == 0 && p.RCJAttr == "机械" && p.haveEcfx).ToList();
            query1 = zbItems.Except(tbItems, new GLJEquality());
            list = query1.ToList();
            if (list.Count > 0)
            {
                sb.AppendLine("提示：机械未响应，具体如下，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (var item in list)
                    {
                        sb.AppendLine(item.BillGuid + "|" + item.BillIdx + "|" + item.RCJName + "|" + item.BillCode + "|" + item.RCJSpec + "|" + item.RCJUnit + "|" + item.RCJPrice + "|" + item.RCJAmount);
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the 总价措施项目 fragment with its own reader and adds CalcZJCSNode of each 总价措施项目子目 or
        /// 总价措施子目 to ZJCSTotal. Items inside an open, non-empty 安全文明施工措施项目 are also added to
        /// AQWMCSTotal. For example, items of 300 and 50, with the 50 inside that section, give
        /// ZJCSTotal 350 and AQWMCSTotal 50.
        /// </summary>
        protected override void CalcZJCS(string strXML, out double ZJCSTotal, out double AQWMCSTotal)
        {
            ZJCSTotal = 0;
            AQWMCSTotal = 0;
            double dbTemp = 0;
            bool ZGGWAQJCFeeInEle = false;
            XmlTextReader reader = new XmlTextReader(new StringReader(strXML));
            reader.XmlResolver = null;
            bool advanced = false;
            while (advanced || reader.Read())
            {
                advanced = false;
                // The empty-element test matters because a self-closing 安全文明施工措施项目 has no end tag
                // that would clear the flag.
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "安全文明施工措施项目" && !reader.IsEmptyElement) ZGGWAQJCFeeInEle = true;
                if (reader.NodeType == XmlNodeType.Element && (reader.LocalName == "总价措施项目子目" || reader.LocalName == "总价措施子目"))
                {
                    dbTemp = CalcZJCSNode(reader.ReadOuterXml());
                    // ReadOuterXml leaves the reader on the following node, so that node is
                    // examined without another Read. Otherwise the second of two adjacent items
                    // would be skipped.
                    advanced = true;
                    ZJCSTotal += dbTemp;
                    if (ZGGWAQJCFeeInEle) AQWMCSTotal += dbTemp;
                }
                if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "安全文明施工措施项目") ZGGWAQJCFeeInEle = false;
            }
        }

        /// <summary>
        /// For each non-empty 清单项子目, the three 组成子目 cost totals are summed into ZCTotal. That sum
        /// must equal the sum of every 人材机明细-合价 plus the 非主要其他材料费 attribute of 人工材料机械明细. The values
        /// are decimal and compared exactly with no rounding. For example, 100 + 250.5 + 30 = 380.5
        /// passes against 370.5 + 10 but fails against 370.49 + 10.
        /// </summary>
        public bool CheckQdZhdj(Stream stream, StringBuilder sb)
        {
            List<UnitPriceComposition> qdzmxs = new List<UnitPriceComposition>();
            UnitPriceComposition zmxx = null;
            bool inQDNode = false;
            string xhGuid = "序号GUID";
            string FZYQTCL = "非主要其他材料费";
            string QDName = "清单项子目";
            XmlTextReader reader = new XmlTextReader(stream);
            reader.ResetState();
            reader.XmlResolver = null;
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (reader.LocalName == QDName)
                        {
                            if (!reader.IsEmptyElement)
                            {
                                inQDNode = true;
                                zmxx = new UnitPriceComposition();
                                qdzmxs.Add(zmxx);
                            }
                        }
                        else if (inQDNode && reader.LocalName == "清单项子目序号")
                        {
                            zmxx.BillIdx = GetCurrElementValue(reader);
                            zmxx.BillGuid = reader.GetAttribute(xhGuid);
                        }
                        else if (inQDNode && reader.LocalName == "项目编码")
                        {
                            zmxx.BillCode = GetCurrElementValue(reader);
                        }
                        else if (inQDNode && reader.LocalName == "项目名称")
                        {
                            zmxx.BillName = GetCurrElementValue(reader);

                        }
                        else if (inQDNode && zmxx != null && (reader.LocalName == "组成子目人工费合价" ||
                        reader.LocalName == "组成子目材料费合价" || reader.LocalName == "组成子目机械费合价"))
                        {
                            zmxx.ZCTotal += ConvertType.Convert2Decimal(GetCurrElementValue(reader));
                        }
                        else if (inQDNode && zmxx != null && reader.LocalName == "人工材料机械明细")
                        {
                            // The attribute is read at the element start. If the element lacks it,
                            // GetAttribute returns null and that null is passed to
                            // Convert2Decimal.
                            zmxx.FZYQTCLTotal += ConvertType.Convert2Decimal(reader.GetAttribute(FZYQTCL));

                        }
                        else if (inQDNode && zmxx != null && reader.LocalName == "人材机明细-合价")
                        {
                            zmxx.RCJTotal += ConvertType.Convert2Decimal(GetCurrElementValue(reader));

                        }


                        break;
                    case XmlNodeType.EndElement:
                        if (reader.LocalName == QDName)
                        {
                            zmxx = null;
                            inQDNode = false;
                        }
                        break;
                }
            }
            // One mismatching bill is enough to fail. Without SpecEdition, only the summary line
            // is appended and the failing bills are not named.
            var query = qdzmxs.Where(c => c.ZCTotal != (c.RCJTotal + c.FZYQTCLTotal));
            var list = query.ToList();
            if (list.Count > 0)
            {
                sb.AppendLine("提示：该文件中以下清单子目中的综合单价分析明细一致性不通过，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (var item in list)
                    {
                        sb.AppendLine(string.Format("清单序号：{0}，清单编码：{1}，清单名称：{2}", item.BillIdx, item.BillCode, item.BillName));
                    }
                }
                return false;
            }
            return true;
        }


    }

}
