/*
 * Checks a bid or tender bill-of-quantities XML stream in a chain of passes driven by
 * CheckZtbFile, and reports problems through a shared StringBuilder. Each pass reads the same
 * stream from its start with a forward-only XmlTextReader. The passes that compare against the
 * tender file take it by path, then compare either cleaned text lines or lists of
 * ProvisionalMaterial built by BidderFileOpr. The other passes work from the stream alone: they
 * rebuild subtotals from detail items and compare them with the declared totals, or match
 * provisional materials between the line items and the other-items section. A pass returns false
 * at its first failure, which ends the chain.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using System.Xml.Linq;
using System.Text;
using System.Data;
using System.Web.Script.Serialization;

namespace Selrivik.EbidFile.QdCheck
{
    public class QDCheckForSL : QDCheckBase
    {
        /// <summary>
        /// Runs the passes in a fixed order, each one only while every earlier pass returned true.
        /// With isZb true only CheckSameGUID and then CheckZGCL run. With isZb false and a
        /// non-empty zbqdPath the order is CheckZBVsTB, CheckTotal, CheckSameGUID, CheckQDCL,
        /// CheckZBYQGLJ. An empty zbqdPath drops the first and last of these.
        /// </summary>
        public override bool CheckZtbFile(Stream stream, string zbqdPath, bool isZb, string tempPath, out string errMsg)
        {
            StringBuilder sb = new StringBuilder();
            bool result = true;
            try
            {
                if (result && !isZb && !string.IsNullOrEmpty(zbqdPath))
                {
                    // Each pass builds a new reader over the stream, and an earlier pass has read
                    // it to the end, so the position must go back to 0 before every call;
                    // otherwise the next reader would start at the end of the stream.
                    stream.Seek(0, SeekOrigin.Begin); stream.Position = 0;
                    result = CheckZBVsTB(zbqdPath, stream, sb, tempPath);
                }
                if (result && !isZb)
                {
                    stream.Seek(0, SeekOrigin.Begin); stream.Position = 0;
                    result = CheckTotal(stream, sb);
                }
                if (result)
                {
                    stream.Seek(0, SeekOrigin.Begin); stream.Position = 0;
                    result = CheckSameGUID(stream, sb);
                }

                // Only tender files (isZb true) get the provisional-material consistency pass.
                if (result & isZb)
                {
                    stream.Seek(0, SeekOrigin.Begin); stream.Position = 0;
                    result = CheckZGCL(stream, sb);
                }

                if (result && !isZb)
                {
                    stream.Seek(0, SeekOrigin.Begin); stream.Position = 0;
                    result = CheckQDCL(stream, sb);
                }

                if (result && !isZb && !string.IsNullOrEmpty(zbqdPath))
                {
                    stream.Seek(0, SeekOrigin.Begin); stream.Position = 0;
                    result = CheckZBYQGLJ(zbqdPath, stream, sb);
                }

            }
            finally
            {
                // Done in finally so errMsg is built from whatever the passes appended, whichever
                // pass ended the chain.
                errMsg = sb.ToString();
            }
            return result;
        }
        /// <summary>
        /// 招标清单与投标清单对比
        /// </summary>
        /// <param name="zb"></param>
        /// <param name="tbStream"></param>
        /// <param name="sb"></param>
        /// <param name="tempPath"></param>
        /// <returns></returns>
        public override bool CheckZBVsTB(string zb, Stream tbStream, StringBuilder sb, string tempPath)
        {
            // Both files are normalised in the same way before a line-by-line comparison.
            // FileClean gets the same attribute and element filter lists for each file and is
            // given the names ZB.xml and TB.xml under tempPath\temp. Common.GetNewItems is then
            // applied to the two line arrays. Any value named in the filters is therefore treated
            // alike on both sides.
            bool result = true;
            //过滤属性
            string[] attrFilters = { "清单文件编制属性信息", "数字签名信息", "综合单价", "合价", "综合单价分析明细", "总价措施项目计算基础", "总价措施项目费率"
                , "总价措施项目合计金额","计日工表明细项-综合单价","计日工表明细项-合价","总承包服务费明细项-费率","总承包服务费明细项-项目价值"
                ,"总承包服务费明细项-服务内容","总承包服务费明细项-金额","规费项目明细项费率","规费项目明细项金额"
                ,"税金项目明细项费率","税金项目明细项金额","材料暂估价明细项-数量","材料暂估价明细项-合价", "单价"
                ,"材料综合单价分析","机械综合单价分析","品牌","制造商"};

            //过滤节点
            string[] elementsFilters = {"文件类型","分部分项合计","措施项目合计","措施项目中安全防护文明施工措施合计",
                "其他项目合计","规费项目合计","税金项目合计","总合计","工程设备合计"
            };
            // ReadAllLines below expects FileClean to have produced ZB.xml and TB.xml in this
            // folder, so both cleanings must finish before the files are read.
            string tempPathTemp = tempPath + "\\" + "temp";
            string tempPathData = tempPath + "\\" + "data";
            // The tender file is opened for reading only, and shared, so a read-only file or one
            // another process holds open can still be read.
            using (FileStream zbStream = new FileStream(zb, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The tender file is cleaned first, and the using block closes it before the bid
                // stream is processed.
                BidderFileOpr.FileClean(zbStream, "ZB.xml", tempPathTemp, attrFilters, elementsFilters);
            }
            // The bid side is the caller's stream, already set to position 0 by CheckZtbFile. It
            // is not disposed here, so later passes can still seek it.
            BidderFileOpr.FileClean(tbStream, "TB.xml", tempPathTemp, attrFilters, elementsFilters);

            string[] zbLines = File.ReadAllLines(tempPathTemp + "\\ZB.xml");//招标清单文件
            string[] tbLines = File.ReadAllLines(tempPathTemp + "\\TB.xml");//需检查的清单文件

            string[] lines = Common.GetNewItems(zbLines, tbLines);

            // Any returned line fails the check, but only the first line GetNewItems returns is
            // reported, however many differ.
            if (lines.LongCount() > 0)
            {
                sb.AppendLine("提示：该文件中以下内容与招标工程量清单文件不一致，请修正。");
                sb.AppendLine(lines[0]);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 清单列表检查
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="sb"></param>
        /// <returns></returns>
        public override bool CheckQDCL(Stream stream, StringBuilder sb)
        {
            // Collects one ProvisionalMaterial for each non-empty 清单项子目 or 独立报价明细 element. The
            // item records whether a 人材机明细-名称 element and a 组成子目定额名称 element occurred inside it.
            // Afterwards, any item lacking either one fails the check. Here the class only carries
            // the bill index, GUID, code and name plus the two flags.
            List<ProvisionalMaterial> list = new List<ProvisionalMaterial>();
            ProvisionalMaterial item = null;
            bool fAreaQD = false;//分部分项工程量列表

            string idx = "";
            string guid = "";
            string qdBillCode = "";//项目编码
            string keyAttr1 = "序号GUID";
            string keyElement1 = "清单项子目";
            XmlTextReader reader = new XmlTextReader(stream);
            {
                // A null resolver keeps the reader from fetching external DTDs or entities that
                // the file refers to.
                reader.XmlResolver = null;
                //清理缓存
                reader.ResetState();
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // Self-closing elements are skipped: they produce no end tag that
                            // would reset the state, and they cannot hold the detail elements
                            // looked for.
                            if (reader.LocalName == keyElement1 || reader.LocalName == "独立报价明细")
                            {
                                if (reader.IsEmptyElement == false)
                                {
                                    fAreaQD = true;
                                    item = new ProvisionalMaterial();
                                    item.haveRCJ = false;
                                    item.haveDE = false;
                                    list.Add(item);
                                }
                            }
                            else if (fAreaQD && reader.LocalName == "清单项子目序号")
                            {
                                // The GUID comes from the 序号GUID attribute, read while the reader
                                // is still on the element itself, before its content is taken.
                                guid = reader.GetAttribute(keyAttr1);
                                idx = GetCurrElementValue(reader);
                                item.BillIdx = idx;
                                item.BillGuid = guid;
                            }
                            else if (fAreaQD && reader.LocalName == "项目编码")
                            {
                                qdBillCode = GetCurrElementValue(reader);
                                item.BillCode = qdBillCode;
                            }
                            else if (fAreaQD && reader.LocalName == "项目名称")
                            {
                                item.BillName = GetCurrElementValue(reader);
                            }
                            else if (fAreaQD && item != null && reader.LocalName == "人材机明细-名称")
                            {
                                item.RCJName = GetCurrElementValue(reader);
                                item.haveRCJ = true;
                            }else if (fAreaQD && item != null && reader.LocalName == "组成子目定额名称")
                            {
                                // Only the presence of this element matters; its value is not
                                // read.
                                item.haveDE = true;
                            }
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

                        case XmlNodeType.EntityReference:
                            break;

                        case XmlNodeType.Whitespace:
                            break;
                        case XmlNodeType.EndElement:
                            // Only the end of 清单项子目 clears the state, so the index, GUID and code
                            // of one bill item do not carry into the next.
                            if (reader.LocalName == keyElement1)
                            {
                                item = null;
                                idx = "";
                                guid = "";
                                qdBillCode = "";
                                fAreaQD = false;
                            }
                            break;
                    }
                }
            }
            // Missing 人材机 detail is reported before missing 组成子目定额名称 detail. The method returns at
            // the first of the two lists that is non-empty, so a file with both problems gets only
            // the first prompt. Per-item lines are added only when Common.SpecEdition is true.
            List<ProvisionalMaterial> noRCJ = list.Where(p=>p.haveRCJ==false).ToList();

            if (noRCJ.Count > 0)
            {
                sb.AppendLine("提示：该文件中以下清单子目中缺失人工材料机械明细，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (var zgcl in noRCJ)
                    {
                        sb.AppendLine(string.Format("清单序号：{0}，清单编码：{1}，清单名称：{2}", zgcl.BillIdx, zgcl.BillCode, zgcl.BillName));
                    }
                }
                return false;
            }

            List<ProvisionalMaterial> noDE = list.Where(p => p.haveDE == false).ToList();

            if (noDE.Count > 0)
            {
                sb.AppendLine("提示：该文件中以下清单子目中缺失综合单价组成明细，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (var zgcl in noDE)
                    {
                        sb.AppendLine(string.Format("清单序号：{0}，清单编码：{1}，清单名称：{2}", zgcl.BillIdx, zgcl.BillCode, zgcl.BillName));
                    }
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares declared totals with totals rebuilt from detail items. aTotal takes the
        /// declared figures: the attributes of 工程量清单 and the text of 投标-投标总价 or 最高投标限价-最高投标限价.
        /// bTotal sums detail amounts as the reader passes them. After the loop, bTotal's grand
        /// total is derived from its parts. Each aTotal key is then compared with the same bTotal
        /// key after CalcHlp.Dot2 on both. The first mismatch appends one prompt naming the key and
        /// returns false.
        /// </summary>
        public override bool CheckTotal(Stream stream, StringBuilder sb)
        {
            IDictionary<string, double> aTotal = new Dictionary<string, double>();
            aTotal.Add("分部分项合计", 0);
            aTotal.Add("工程设备合计", 0);
            aTotal.Add("措施项目合计", 0);
            aTotal.Add("措施项目中安全防护文明施工措施合计", 0);
            aTotal.Add("其他项目合计", 0);
            aTotal.Add("规费项目合计", 0);
            aTotal.Add("税金项目合计", 0);
            aTotal.Add("总合计", 0);
            aTotal.Add("投标总价", 0);

            // bTotal also has 单价措施合计 and gains per-unit and per-section keys during the loop. The
            // comparison walks aTotal.Keys only, so these extra keys are summed but never
            // compared.
            IDictionary<string, double> bTotal = new Dictionary<string, double>();
            bTotal.Add("分部分项合计", 0);
            bTotal.Add("工程设备合计", 0);
            bTotal.Add("措施项目合计", 0);
            bTotal.Add("措施项目中安全防护文明施工措施合计", 0);
            bTotal.Add("单价措施合计", 0);
            bTotal.Add("其他项目合计", 0);
            bTotal.Add("规费项目合计", 0);
            bTotal.Add("税金项目合计", 0);
            bTotal.Add("总合计", 0);
            bTotal.Add("投标总价", 0);

            // fAreaFB and fAreaCS are set on entering a non-empty 分部分项 or 单价措施项目 and cleared at
            // its end tag; they decide which totals a 清单项子目 amount joins. fco, fde, coName and
            // deName track the enclosing 单项工程 and 单位工程.
            bool fAreaFB = false;//分部分项工程
            bool fAreaCS = false;//单价措施项目
            bool fco = false;
            bool fde = false;
            string coName = "";
            string deName = "";
            XmlTextReader reader = new XmlTextReader(stream);
            try
            {
                reader.XmlResolver = null;
                //清理缓存
                reader.ResetState();

                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // Both bid-price elements write the same key, so if both occur the one
                            // read later wins. If neither occurs, the declared price stays 0 and
                            // is still compared with the computed sum.
                            if (reader.LocalName == "投标-投标总价")
                                aTotal["投标总价"] = ConvertType.Convert2Double(reader.ReadString());
                            else if (reader.LocalName == "最高投标限价-最高投标限价")
                                aTotal["投标总价"] = ConvertType.Convert2Double(reader.ReadString());
                            else if (reader.LocalName == "工程量清单")
                            {
                                // These lines overwrite rather than add, so only the attributes of
                                // the last 工程量清单 element count.
                                aTotal["分部分项合计"] = ConvertType.Convert2Double(reader.GetAttribute("分部分项合计"));
                                aTotal["工程设备合计"] = ConvertType.Convert2Double(reader.GetAttribute("工程设备合计"));
                                aTotal["措施项目合计"] = ConvertType.Convert2Double(reader.GetAttribute("措施项目合计"));
                                aTotal["措施项目中安全防护文明施工措施合计"] = ConvertType.Convert2Double(reader.GetAttribute("措施项目中安全防护文明施工措施合计"));
                                aTotal["其他项目合计"] = ConvertType.Convert2Double(reader.GetAttribute("其他项目合计"));
                                aTotal["规费项目合计"] = ConvertType.Convert2Double(reader.GetAttribute("规费项目合计"));
                                aTotal["税金项目合计"] = ConvertType.Convert2Double(reader.GetAttribute("税金项目合计"));
                                aTotal["总合计"] = ConvertType.Convert2Double(reader.GetAttribute("总合计"));
                            }
                            else if (reader.LocalName == "单项工程")
                            {
                                fco = true;
                            }
                            else if (reader.LocalName == "单位工程")
                            {
                                fde = true;
                            }
                            else if (fco && reader.LocalName == "单项工程名称")
                            {
                                coName = reader.ReadString();
                            }
                            else if (fde && reader.LocalName == "单位工程名称")
                            {
                                deName = reader.ReadString();
                            }
                            else if (reader.LocalName == "分部分项")
                            {
                                // Only a non-empty element sets the flag: a self-closing 分部分项 has
                                // no end tag, so the flag would stay on for the rest of the file.
                                if (reader.IsEmptyElement == false)
                                    fAreaFB = true;
                            }
                            else if (reader.LocalName == "总价措施项目")
                            {
                                // CalcZJCS gets the whole 总价措施项目 subtree as one unformatted XML
                                // string and returns two amounts through out parameters. csFY is
                                // added to 措施项目合计 and jdFY to 措施项目中安全防护文明施工措施合计.
                                double jdFY = 0;
                                double csFY = 0;
                                // The subtree is loaded through ReadSubtree, so the elements
                                // inside it are never seen by this loop, and the reader stops on
                                // its end tag.
                                CalcZJCS(XElement.Load(reader.ReadSubtree()).ToString(SaveOptions.DisableFormatting), out csFY, out jdFY);
                                bTotal["措施项目中安全防护文明施工措施合计"] += jdFY;
                                bTotal["措施项目合计"] += csFY;
                            }
                            else if (reader.LocalName == "单价措施项目")
                            {
                                if (reader.IsEmptyElement == false)
                                    fAreaCS = true;
                            }
                            else if (reader.LocalName == "暂列金额")
                            {
                                if (reader.IsEmptyElement == false)
                                {
                                    // The subtree is loaded through ReadSubtree, so the reader
                                    // stops on its end tag and the loop moves on from there.
                                    var x = XElement.Load(reader.ReadSubtree());
                                    // Only direct children are visited, and a child counts only if
                                    // it has a 暂列金额明细项金额 child. Each such amount adds to 其他项目合计,
                                    // which also collects the 专业工程暂估价 and 总承包服务费 amounts below.
                                    // For example, amounts 1000 and 500 here plus a 专业工程暂估价 of
                                    // 2000 give 3500.
                                    foreach (var item in x.Elements())
                                    {
                                        if (item.Element("暂列金额明细项金额") != null)
                                        {
                                            bTotal["其他项目合计"] += ConvertType.Convert2Double(item.Element("暂列金额明细项金额").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "专业工程暂估价")
                            {
                                if (reader.IsEmptyElement == false)
                                {
                                    var x = XElement.Load(reader.ReadSubtree());
                                    foreach (var item in x.Elements())
                                    {
                                        if (item.Element("专业工程暂估价明细项-合价") != null)
                                        {
                                            bTotal["其他项目合计"] += ConvertType.Convert2Double(item.Element("专业工程暂估价明细项-合价").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "总承包服务费")
                            {
                                if (reader.IsEmptyElement == false)
                                {
                                    var x = XElement.Load(reader.ReadSubtree());
                                    foreach (var item in x.Elements())
                                    {
                                        if (item.Element("总承包服务费明细项-金额") != null)
                                        {
                                            bTotal["其他项目合计"] += ConvertType.Convert2Double(item.Element("总承包服务费明细项-金额").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "单位工程-规费项目" || reader.LocalName == "单项工程-规费项目" || reader.LocalName == "工程项目-规费项目")
                            {
                                // The unit, section and project level names all add into the one
                                // 规费项目合计, so fees given at more than one level are summed
                                // together; the tax elements below follow the same rule.
                                if (reader.IsEmptyElement == false)
                                {
                                    var x = XElement.Load(reader.ReadSubtree());
                                    foreach (var item in x.Elements())
                                    {
                                        if (item.Element("规费项目明细项金额") != null)
                                        {
                                            bTotal["规费项目合计"] += ConvertType.Convert2Double(item.Element("规费项目明细项金额").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "单位工程-税金项目" || reader.LocalName == "单项工程-税金项目" || reader.LocalName == "工程项目-税金项目")
                            {
                                if (reader.IsEmptyElement == false)
                                {
                                    var x = XElement.Load(reader.ReadSubtree());
                                    foreach (var item in x.Elements())
                                    {
                                        if (item.Element("税金项目明细项金额") != null)
                                        {
                                            bTotal["税金项目合计"] += ConvertType.Convert2Double(item.Element("税金项目明细项金额").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "工程项目-工程设备")
                            {
                                // The 合价 child of each direct child of 工程项目-工程设备 adds to 工程设备合计.
                                // Only this project-level element feeds that total.
                                if (reader.IsEmptyElement == false)
                                {
                                    var x = XElement.Load(reader.ReadSubtree());
                                    foreach (var item in x.Elements())
                                    {
                                        if (item.Element("合价") != null)
                                        {
                                            bTotal["工程设备合计"] += ConvertType.Convert2Double(item.Element("合价").Value);
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "清单项子目")
                            {
                                // The amount from CalcQDXHJ is routed by the area flags. Inside
                                // 分部分项 it adds to 分部分项合计. Inside 单价措施项目 it adds to both 单价措施合计 and
                                // 措施项目合计, so 措施项目合计 ends up as csFY plus the unit-price measures.
                                // For example, item amounts 300 and 200 under 单价措施项目 with csFY 50
                                // give 550.
                                double hj = CalcQDXHJ(XElement.Load(reader.ReadSubtree()).ToString(SaveOptions.DisableFormatting));
                                if (fAreaFB)
                                    bTotal["分部分项合计"] += hj;
                                if (fAreaCS)
                                {
                                    bTotal["单价措施合计"] += hj;
                                    bTotal["措施项目合计"] += hj;
                                }

                                // Unit-price measure amounts are also grouped by name. Under a
                                // 单位工程 they go to deName with the suffix -单位; otherwise, under a
                                // 单项工程, they go to coName with -单项. Each key starts at 0 on first
                                // use.
                                if (fde && fAreaCS)
                                {
                                    if (!bTotal.ContainsKey(deName + "-单位"))
                                    {
                                        bTotal[deName + "-单位"] = 0;
                                    }
                                    bTotal[deName + "-单位"] += hj;
                                }
                                if (fco && !fde && fAreaCS)
                                {
                                    if (!bTotal.ContainsKey(coName + "-单项"))
                                    {
                                        bTotal[coName + "-单项"] = 0;
                                    }
                                    bTotal[coName + "-单项"] += hj;
                                }
                            }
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

                        case XmlNodeType.Whitespace:
                            break;
                        case XmlNodeType.EndElement:

                            // Leaving a 单项工程 or 单位工程 clears its flag and name, so the next one
                            // starts empty.
                            if (reader.LocalName == "单项工程")
                            {
                                fco = false;
                                coName = "";
                            }
                            else if (reader.LocalName == "单位工程")
                            {
                                fde = false;
                                deName = "";
                            }

                            if (reader.LocalName == "分部分项")
                            {
                                fAreaFB = false;
                            }
                            else if (reader.LocalName == "单价措施项目")
                                fAreaCS = false;
                            break;
                    }
                }

                // The grand total is rebuilt from six parts; 措施项目中安全防护文明施工措施合计 and 单价措施合计 are not
                // part of this sum. For example, 100 + 0 + 20 + 5 + 3 + 12 = 140, which also
                // becomes the recomputed bid price.
                bTotal["总合计"] = bTotal["分部分项合计"] + bTotal["工程设备合计"] +
                   bTotal["措施项目合计"] + bTotal["其他项目合计"] + bTotal["规费项目合计"] +
                   bTotal["税金项目合计"];
                bTotal["投标总价"] = bTotal["总合计"];



                bool result = true;
                foreach (string key in aTotal.Keys)
                {
                    // Every aTotal key was seeded in bTotal at the start, so this lookup cannot
                    // miss.
                    if (!CalcHlp.Dot2(bTotal[key]).Equals(CalcHlp.Dot2(aTotal[key])))
                    {
                        sb.AppendLine("提示：报价验算不通过，【" + key + "】验算不通过。");
                        return false;
                    }
                }
                if (!result)
                {
                    PrintTotal(bTotal, aTotal, sb);
                    return false;
                }

            }
            finally
            {
                // Both dictionaries are cleared whether the method returns normally, returns early
                // or throws.
                aTotal.Clear(); bTotal.Clear();
            }
            return true;
        }

        /// <summary>
        /// Builds two lists of ProvisionalMaterial. listQD gets one entry for each non-empty
        /// 主要人材机明细 inside a 清单项子目, tagged with that item's index, GUID and code. listQT gets one
        /// entry for each non-empty 材料暂估价明细. The check fails if any line-item detail has a nonzero
        /// estimated price or total that differs from its ordinary price or total. Otherwise,
        /// details with no estimate are dropped and the two lists must match in both directions
        /// under ZgclListEquality.
        /// </summary>
        public override bool CheckZGCL(Stream stream, StringBuilder sb)
        {
            List<ProvisionalMaterial> listQD = new List<ProvisionalMaterial>();//与QD对比用
            List<ProvisionalMaterial> listQT = new List<ProvisionalMaterial>();//与QT对比用

            ProvisionalMaterial item = null;//清单子目下的暂估材料
            ProvisionalMaterial item2 = null;//其他暂估材料

            bool fAreaQD = false;//分部分项工程量列表

            string idx = "";
            string guid = "";
            string qdBillCode = "";//项目编码
            // Holds the last 工程量 read, which later detail amounts are multiplied by. 工程量 must
            // therefore come before the 主要人材机明细 elements of a 清单项子目 for the product to use that
            // item's own quantity.
            double qdBillCount = 0;//工程量
            string keyAttr1 = "序号GUID";
            string keyElement1 = "清单项子目";
            bool isEqual = true;
            XmlTextReader reader = new XmlTextReader(stream);
            {
                reader.XmlResolver = null;
                //清理缓存
                reader.ResetState();
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (reader.LocalName == keyElement1)
                            {
                                if (reader.IsEmptyElement == false)
                                    fAreaQD = true;
                            }
                            else if (fAreaQD && reader.LocalName == "清单项子目序号")
                            {
                                guid = reader.GetAttribute(keyAttr1);
                                idx = GetCurrElementValue(reader);
                            }
                            else if (fAreaQD && reader.LocalName == "项目编码")
                            {
                                qdBillCode = GetCurrElementValue(reader);
                            }
                            else if (fAreaQD && reader.LocalName == "工程量")
                                qdBillCount = ConvertType.Convert2Double(GetCurrElementValue(reader));
                            else if (fAreaQD && reader.LocalName == "主要人材机明细")
                            {
                                // The 人材机明细 elements that follow fill this entry. The quantity and
                                // the three totals are scaled to the whole bill item: for example,
                                // quantity 0.25 with 工程量 40 gives 10 through CalcHlp.Dot3, while
                                // the totals go through CalcHlp.Dot2 instead.
                                if (reader.IsEmptyElement == false)
                                {
                                    // The entry copies the index, GUID and code read so far, so
                                    // 清单项子目序号 and 项目编码 must appear before it within the 清单项子目.
                                    item = new ProvisionalMaterial();
                                    item.BillCode = qdBillCode;
                                    item.BillGuid = guid;
                                    item.BillIdx = idx;
                                    listQD.Add(item);
                                }
                            }
                            else if (fAreaQD && item != null && reader.LocalName == "人材机明细-名称")
                                item.RCJName = GetCurrElementValue(reader);
                            else if (fAreaQD && item != null && reader.LocalName == "人材机明细-规格型号")
                                item.RCJSpec = GetCurrElementValue(reader);
                            else if (fAreaQD && item != null && reader.LocalName == "人材机明细-单位")
                                item.RCJUnit = GetCurrElementValue(reader);
                            else if (fAreaQD && item != null && reader.LocalName == "人材机明细-单价")
                                item.RCJPrice = ConvertType.Convert2Double(GetCurrElementValue(reader));
                            else if (fAreaQD && item != null && reader.LocalName == "人材机明细-数量")
                                item.RCJAmount = CalcHlp.Dot3(ConvertType.Convert2Double(GetCurrElementValue(reader)) * qdBillCount);
                            else if (fAreaQD && item != null && reader.LocalName == "人材机明细-合价")
                                item.RCJTotal = CalcHlp.Dot2(ConvertType.Convert2Double(GetCurrElementValue(reader)) * qdBillCount);
                            else if (fAreaQD && item != null && reader.LocalName == "人材机明细-暂估单价")
                                item.ZGPrice = ConvertType.Convert2Double(GetCurrElementValue(reader));
                            else if (fAreaQD && item != null && reader.LocalName == "人材机明细-暂估合价")
                                item.ZGTotal = CalcHlp.Dot2(ConvertType.Convert2Double(GetCurrElementValue(reader)) * qdBillCount);
                            else if (reader.LocalName == "材料暂估价明细")
                            {
                                if (reader.IsEmptyElement == false)
                                {
                                    // Other-items entries start with empty bill fields, which are
                                    // replaced if 对应清单项子目序号 or 项目清单编号 appears inside. Their
                                    // amounts are kept as read, with no scaling by quantity, and
                                    // they are matched outside 清单项子目 as well.
                                    item2 = new ProvisionalMaterial();
                                    item2.BillGuid = "";
                                    item2.BillIdx = "";
                                    item2.BillCode = "";
                                    listQT.Add(item2);
                                }
                            }
                            else if (item2 != null && reader.LocalName == "材料暂估价明细项-名称")
                            {
                                item2.RCJName = GetCurrElementValue(reader);
                            }
                            else if (item2 != null && reader.LocalName == "材料暂估价明细项-规格型号")
                                item2.RCJSpec = GetCurrElementValue(reader);
                            else if (item2 != null && reader.LocalName == "材料暂估价明细项-单位")
                                item2.RCJUnit = GetCurrElementValue(reader);
                            else if (item2 != null && reader.LocalName == "材料暂估价明细项-单价")
                                item2.RCJPrice = ConvertType.Convert2Double(GetCurrElementValue(reader));
                            else if (item2 != null && reader.LocalName == "材料暂估价明细项-数量")
                                item2.RCJAmount = ConvertType.Convert2Double(GetCurrElementValue(reader));
                            else if (item2 != null && reader.LocalName == "材料暂估价明细项-合价")
                                item2.RCJTotal = ConvertType.Convert2Double(GetCurrElementValue(reader));
                            else if (item2 != null && reader.LocalName == "对应清单项子目序号")
                            {
                                // Index and GUID come from the same element, the GUID from its
                                // 序号GUID attribute.
                                item2.BillGuid = reader.GetAttribute(keyAttr1);
                                item2.BillIdx = GetCurrElementValue(reader);
                            }
                             else if (item2 != null && reader.LocalName == "项目清单编号")
                                item2.BillCode = GetCurrElementValue(reader);
                            break;
                        case XmlNodeType.EndElement:
                            // Ending 材料暂估价明细 clears item2, so later elements with the same names
                            // are not written into the last entry.
                            if (reader.LocalName == "材料暂估价明细")
                                item2 = null;
                            else if (reader.LocalName == "主要人材机明细")
                            {
                                // Checked once the detail is complete; a mismatch needs a nonzero
                                // estimate that differs from the ordinary value. For example, 暂估单价
                                // 50 with 单价 48 fails, while a 暂估单价 of 0 is never compared. Prices
                                // compare as read, and totals compare after both were scaled and
                                // passed through Dot2.
                                if (item != null && ((item.ZGPrice != 0 && item.RCJPrice != item.ZGPrice) || (item.ZGTotal != 0 && item.RCJTotal != item.ZGTotal)))
                                    isEqual = false;
                                item = null;
                            }
                            else if (reader.LocalName == keyElement1)
                            {
                                idx = "";
                                guid = "";
                                qdBillCode = "";
                                fAreaQD = false;
                            }
                            break;
                    }
                }
            }
            // A mismatch stops the method, so the list comparisons below run only when every
            // estimate agrees with its ordinary value.
            if (!isEqual)
            {
                sb.AppendLine("提示：该文件中以下清单的【主要人材机明细】下的【人材机明细-暂估单价】与【人材机明细-单价】不一致或【人材机明细-暂估合价】与【人材机明细-合价】不一致，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (var zgcl in listQD)
                    {
                        if ((zgcl.ZGPrice != 0 && zgcl.ZGPrice != zgcl.RCJPrice) || (zgcl.ZGTotal != 0 && zgcl.ZGTotal != zgcl.RCJTotal))
                            sb.AppendLine(string.Format("清单“{0}（{1}）”下人材机“{2}”：清单材料暂估单价：{3}元，材料单价：{4}元，材料暂估合价：{5}元，材料合价：{6}元", zgcl.BillName, zgcl.BillCode, zgcl.RCJName, zgcl.ZGPrice, zgcl.RCJPrice, zgcl.ZGTotalYs, zgcl.RCJTotalYs));
                    }
                }
                return false;
            }
            //暂估合计为0的去掉
            for (int i = listQD.Count - 1; i >= 0; i--)
            {
                // Walking from the end keeps the indices of unvisited entries valid while entries
                // are removed.
                ProvisionalMaterial tmpZgcl = listQD[i];
                if (tmpZgcl.ZGPrice == 0 && tmpZgcl.ZGTotal == 0)
                {
                    listQD.Remove(tmpZgcl);
                }
            }

            //QT-QD
            var notinQT = listQT.Except(listQD, new ZgclListEquality()).ToList();//清单子目中的暂估材料与其他暂估材料不一致
            // Except yields the entries of the first list that have no equal entry in the second
            // under ZgclListEquality, and it also drops duplicates among them. The other-items
            // side is checked first, so when both directions differ only this prompt appears.
            if (notinQT.Count > 0)
            {
                sb.AppendLine("提示：其他项目中的暂估材料与清单子目中的暂估材料不一致，具体如下，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (var zgcl in notinQT)
                    {
                        sb.AppendLine(string.Format("其他暂估材料中的【{0}】暂估材料与【编码{1}（序号{2}）】清单中的暂估材料明细不一致", zgcl.RCJName, zgcl.BillCode, zgcl.BillIdx));
                    }
                }
                return false;
            }

            //QD-QT
            var notinQD = listQD.Except(listQT, new ZgclListEquality()).ToList();//其他暂估材料与清单子目中的暂估材料不一致
            if (notinQD.Count > 0)
            {
                sb.AppendLine("提示：清单子目中的暂估材料与其他项目中的暂估材料不一致，具体如下，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (var zgcl in notinQD)
                    {
                        sb.AppendLine(string.Format("【编码{0}（序号{1}）】清单中的【{2}】暂估材料与其他暂估材料明细不一致", zgcl.BillCode, zgcl.BillIdx, zgcl.RCJName));
                    }
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads material lists from the tender file by path and from the bid stream through
        /// BidderFileOpr.GetQdGLJList. Every tender entry must then have an equal bid entry in
        /// three groups, and the first group that fails is reported. The groups are: entries with a
        /// nonzero estimated price, under ZgclEquality; entries with zero estimate whose RCJAttr is
        /// not "机械", under GLJEquality; and zero-estimate "机械" entries, where a bid entry counts
        /// only if haveEcfx is true. Each reported line joins eight fields with '|'.
        /// </summary>
        public override bool CheckZBYQGLJ(string zb, Stream tbStream, StringBuilder sb)
        {
            List<ProvisionalMaterial> listZb = BidderFileOpr.GetQdGLJList(zb, null);
            List<ProvisionalMaterial> listQd = BidderFileOpr.GetQdGLJList(null, tbStream);

            var ztbList = listZb.Where(p => p.ZGPrice != 0).ToList();
            var tbList = listQd.Where(p => p.ZGPrice != 0).ToList();
            // Only the tender-to-bid direction is checked, so extra bid entries never fail.
            var notinList = ztbList.Except(tbList, new ZgclEquality()).ToList();

            if (notinList.Count > 0)
            {
                sb.AppendLine("提示：暂估材料未响应，具体如下，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (var zgcl in notinList)
                    {
                        sb.AppendLine(zgcl.BillGuid + "|" + zgcl.BillIdx + "|" + zgcl.RCJName + "|" + zgcl.BillCode + "|" + zgcl.RCJSpec + "|" + zgcl.RCJUnit + "|" + zgcl.RCJPrice + "|" + zgcl.RCJAmount);
                    }
                }
                return false;
            }
            //单价
            ztbList = listZb.Where(p => p.ZGPrice == 0 && p.RCJAttr != "机械").ToList();
            tbList = listQd.Where(p => p.ZGPrice == 0 && p.RCJAttr != "机械").ToList();
            notinList = ztbList.Except(tbList, new GLJEquality()).ToList();
            if (notinList.Count > 0)
            {
                sb.AppendLine("提示：要求提供单价材料未响应，具体如下，请修正。");
                    if (Common.SpecEdition)
                    {
                       foreach (var zgcl in notinList)
                        {
                            sb.AppendLine(zgcl.BillGuid + "|" + zgcl.BillIdx + "|" + zgcl.RCJName + "|" + zgcl.BillCode + "|" + zgcl.RCJSpec + "|" + zgcl.RCJUnit + "|" + zgcl.RCJPrice + "|" + zgcl.RCJAmount);
                        }
                    }
                    return false;
            }

            ztbList = listZb.Where(p => p.ZGPrice == 0 && p.RCJAttr == "机械").ToList();
            // A bid machine entry without haveEcfx is left out here, so its matching tender entry
            // shows as unanswered.
            tbList = listQd.Where(p => p.ZGPrice == 0 && p.RCJAttr == "机械"&& p.haveEcfx==true).ToList();
            notinList = ztbList.Except(tbList, new GLJEquality()).ToList();
            if (notinList.Count > 0)
            {
                sb.AppendLine("提示：机械未响应，具体如下，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (var zgcl in notinList)
                    {
                        sb.AppendLine(zgcl.BillGuid + "|" + zgcl.BillIdx + "|" + zgcl.RCJName + "|" + zgcl.BillCode + "|" + zgcl.RCJSpec + "|" + zgcl.RCJUnit + "|" + zgcl.RCJPrice + "|" + zgcl.RCJAmount);
                    }
                }
                return false;
            }

            return true;
        }
    }
}
