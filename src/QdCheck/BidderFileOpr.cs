/*
 * Reads tender bill-of-quantities XML in two ways that share LoadXml. FileClean strips listed
 * elements and attributes and writes the rest with fixed formatting, so two cleaned files can be
 * compared line by line. GetQdGLJList walks each non-empty bill item, reads its fields through
 * FindElement, and flattens every main labour, material or machinery entry beneath it into a
 * ProvisionalMaterial. Quantities and totals are scaled by the item's work quantity and rounded
 * through the QdConvertExtensions helpers.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Selrivik.EbidFile.QdCheck
{
    /// <summary>
    /// 招投标清单文件操作
    /// </summary>
    public static class BidderFileOpr
    {
        /// <summary>
        /// 清理清单文件：去掉名称在names1或names2中的节点和属性，按一个节点一行写入outDir下的outFileName（覆盖），
        /// 供招标与投标清单逐行比对。source从头读取，不关闭。
        /// </summary>
        /// <param name="source">清单文件流</param>
        /// <param name="outFileName">输出文件名</param>
        /// <param name="outDir">输出文件夹</param>
        /// <param name="names1">过滤的节点或属性名称</param>
        /// <param name="names2">过滤的节点或属性名称</param>
        public static void FileClean(Stream source, string outFileName, string outDir, string[] names1, string[] names2)
        {
            // The two name lists are merged into one set, and a null list is skipped.
            HashSet<string> names = new HashSet<string>();
            if (names1 != null) names.UnionWith(names1);
            if (names2 != null) names.UnionWith(names2);

            XDocument doc = LoadXml(source);

            // The root itself is kept; every element and attribute below it (and the root's own
            // attributes) whose name is listed is removed.
            doc.Root.Descendants().Where(e => names.Contains(e.Name.LocalName)).ToList().Remove();
            // ToList takes a snapshot before removal, so the tree isn't changed while it is being
            // enumerated. Namespace declarations are kept, so prefixed names in the output still
            // resolve.
            doc.Root.DescendantsAndSelf().Attributes().Where(a => !a.IsNamespaceDeclaration && names.Contains(a.Name.LocalName)).ToList().Remove();

            if (!Directory.Exists(outDir))
            {
                Directory.CreateDirectory(outDir);
            }
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "  ";
            // The fixed indent and CRLF line ends make identical content produce identical lines,
            // whichever machine wrote the file.
            settings.NewLineChars = "\r\n";
            settings.NewLineOnAttributes = false;
            // UTF-8 without a byte-order mark keeps the first line free of extra bytes.
            settings.Encoding = new UTF8Encoding(false);
            // An existing file with this name is overwritten.
            using (XmlWriter writer = XmlWriter.Create(Path.Combine(outDir, outFileName), settings))
            {
                doc.Save(writer);
            }
        }

        /// <summary>
        /// 读取清单中每个清单项子目下的主要人材机明细（材料、机械）。
        /// 含机械综合单价分析的为机械（RCJAttr为“机械”），含材料综合单价分析的为材料；分析节点有内容时haveEcfx为true。
        /// </summary>
        /// <param name="filePath">清单文件路径，为空时读取stream</param>
        /// <param name="stream">清单文件流（从头读取，不关闭）</param>
        /// <returns>人材机明细列表</returns>
        public static List<ProvisionalMaterial> GetQdGLJList(string filePath, Stream stream)
        {
            XDocument doc;
            // A non-empty filePath takes precedence, and the stream argument is then ignored.
            if (!string.IsNullOrEmpty(filePath))
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    doc = LoadXml(fs);
                }
            }
            else
            {
                doc = LoadXml(stream);
            }

            List<ProvisionalMaterial> list = new List<ProvisionalMaterial>();
            // IsEmpty is true only for an element with no content, such as a self-closing tag, so
            // those items are skipped.
            foreach (XElement qd in doc.Descendants().Where(e => e.Name.LocalName == "清单项子目" && !e.IsEmpty))
            {
                XElement xh = FindElement(qd, "清单项子目序号");
                // A missing index element gives an empty string, but a missing GUID attribute
                // gives null, because the cast of a null attribute returns null.
                string billGuid = xh == null ? "" : (string)xh.Attribute("序号GUID");
                string billIdx = xh == null ? "" : xh.Value;
                string billCode = GetValue(qd, "项目编码");
                string billName = GetValue(qd, "项目名称");
                // Missing or unparsable quantity text becomes 0, which turns every scaled amount
                // and total of this item into 0.
                double gcl = GetValue(qd, "工程量").Convert2Double();

                foreach (XElement rcj in qd.Descendants().Where(e => e.Name.LocalName == "主要人材机明细" && !e.IsEmpty))
                {
                    ProvisionalMaterial item = new ProvisionalMaterial();
                    item.BillGuid = billGuid;
                    item.BillIdx = billIdx;
                    item.BillCode = billCode;
                    item.BillName = billName;
                    item.RCJName = GetValue(rcj, "人材机明细-名称");
                    item.RCJSpec = GetValue(rcj, "人材机明细-规格型号");
                    item.RCJUnit = GetValue(rcj, "人材机明细-单位");
                    item.RCJPrice = GetValue(rcj, "人材机明细-单价").Convert2Double();
                    // The per-unit amount is scaled to the whole item: 0.123 × 2.5 = 0.3075, which
                    // is then kept to three decimals.
                    item.RCJAmount = (GetValue(rcj, "人材机明细-数量").Convert2Double() * gcl).Dot3();
                    item.RCJTotalYs = GetValue(rcj, "人材机明细-合价").Convert2Double();
                    item.RCJTotal = (item.RCJTotalYs * gcl).Dot2();
                    item.ZGPrice = GetValue(rcj, "人材机明细-暂估单价").Convert2Double();
                    item.ZGTotalYs = GetValue(rcj, "人材机明细-暂估合价").Convert2Double();
                    item.ZGTotal = (item.ZGTotalYs * gcl).Dot2();

                    XElement jxfx = rcj.Descendants().FirstOrDefault(e => e.Name.LocalName == "机械综合单价分析");
                    XElement clfx = rcj.Descendants().FirstOrDefault(e => e.Name.LocalName == "材料综合单价分析");
                    // When both analysis kinds are present, the machinery one decides both the
                    // attribute and haveEcfx.
                    XElement fx = jxfx ?? clfx;
                    if (jxfx != null)
                    {
                        item.RCJAttr = "机械";
                    }
                    else if (clfx != null)
                    {
                        item.RCJAttr = "材料";
                    }
                    // With neither analysis present, RCJAttr is left unassigned and haveEcfx is
                    // false.
                    item.haveEcfx = fx != null && (fx.HasElements || !string.IsNullOrWhiteSpace(fx.Value));
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// 从头读取流中的XML，不关闭流
        /// </summary>
        private static XDocument LoadXml(Stream stream)
        {
            // A non-seekable stream is read from its current position.
            if (stream.CanSeek)
            {
                stream.Seek(0, SeekOrigin.Begin);
            }
            XmlReaderSettings settings = new XmlReaderSettings();
            // A null resolver keeps external DTDs and entities from being fetched while parsing.
            settings.XmlResolver = null;
            settings.IgnoreWhitespace = true;
            // The caller keeps ownership of the stream, which stays open after loading.
            settings.CloseInput = false;
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                return XDocument.Load(reader);
            }
        }

        /// <summary>
        /// 第一个名称为name的子孙节点，不取综合单价分析节点内的
        /// </summary>
        private static XElement FindElement(XElement parent, string name)
        {
            // Ancestors are checked only up to the parent, so a match nested inside an analysis
            // node beneath the parent is skipped, while the parent's own ancestors are not
            // considered.
            return parent.Descendants().FirstOrDefault(e => e.Name.LocalName == name
                && !e.Ancestors().TakeWhile(a => a != parent).Any(a => a.Name.LocalName == "机械综合单价分析" || a.Name.LocalName == "材料综合单价分析"));
        }

        private static string GetValue(XElement parent, string name)
        {
            XElement e = FindElement(parent, name);
            // A missing element reads as an empty string, which Convert2Double turns into 0.
            return e == null ? "" : e.Value;
        }
    }
}
