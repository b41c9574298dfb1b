/*
 * Reads header data from a bill XML stream into an XmxxInfo. GetXmxxFromQdwj streams through the
 * document to collect the project text fields and the bill totals. GetZygczgj and
 * GetZygczgjFor2025 load the whole document and rebuild MaterialEstimateList from the 专业工程暂估价明细项
 * items found at three nesting levels. Each method first rewinds the stream, so the stream must be
 * seekable. Numbers that fail to parse are skipped by the header reader and become 0 in the list
 * readers.
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.ValidateData;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessSg:ICheckOther
    {
        /// <summary>
        /// Fills fields in the order they appear in the document. It returns as soon as it reaches
        /// the 工程量清单 element and has read its total attributes. Header text elements must therefore
        /// come before that element in the document, or they are never read. qdVersion chooses
        /// which tax attributes are read.
        /// </summary>
        public static void GetXmxxFromQdwj(Stream qdwjStream, XmxxInfo qdwjXmxx,string qdVersion)
        {
            // Rewinding lets the stream be read again after another reader has used it; Seek
            // throws on a stream that cannot seek.
            qdwjStream.Seek(0, SeekOrigin.Begin);
            qdwjStream.Position = 0;

            using (var xReader = new XmlTextReader(qdwjStream))
            {
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                xReader.XmlResolver = null;
                xReader.ResetState();

                // Holds the local name of the most recently opened element. End elements do not
                // clear it, so a Text node is matched to whichever element opened last.
                string currentElementName = "";
                while (xReader.Read())
                {
                    decimal dOut;

                    switch (xReader.NodeType)
                    {
                        case XmlNodeType.Element:
                            currentElementName = xReader.LocalName;
                            if (currentElementName == "工程量清单")
                            {
                                // Each total is set only when its attribute parses. A missing
                                // attribute gives null, TryParse fails and the property keeps its
                                // earlier value. Parsing follows the current culture.
                                if (decimal.TryParse(xReader.GetAttribute("分部分项合计"), out dOut))
                                    qdwjXmxx.DivisionalWorkCost = dOut;
                                if (decimal.TryParse(xReader.GetAttribute("措施项目合计"), out dOut))
                                    qdwjXmxx.MeasureCost = dOut;
                                if (decimal.TryParse(xReader.GetAttribute("其他项目合计"), out dOut))
                                    qdwjXmxx.OtherCost = dOut;
                                //1_2 规费和税金要合并成增值税项目合计
                                if (qdVersion == "Ver_1_2_2023" || qdVersion == "Ver_2_0_2025")
                                {
                                    // For these two versions the combined VAT total is read
                                    // instead of the separate fee and tax totals, so RegulatoryFee
                                    // and Tax are left untouched. Any other version string,
                                    // including null, takes the else branch.
                                    if (decimal.TryParse(xReader.GetAttribute("增值税项目合计"), out dOut))
                                        qdwjXmxx.ValueAddedTax = dOut;
                                }else{
                                    if (decimal.TryParse(xReader.GetAttribute("规费项目合计"), out dOut))
                                        qdwjXmxx.RegulatoryFee = dOut;
                                    if (decimal.TryParse(xReader.GetAttribute("税金项目合计"), out dOut))
                                        qdwjXmxx.Tax = dOut;
                                }
                                if (decimal.TryParse(xReader.GetAttribute("总合计"), out dOut))
                                    qdwjXmxx.BidTotal = dOut;
                                // Returning here skips the rest of the document, including the
                                // bill body.
                                return;
                            }
                            break;
                        case XmlNodeType.Text:
                            if (currentElementName == "工程报建号")
                            {
                                qdwjXmxx.ReportCode = xReader.Value;
                            }
                            else if (currentElementName == "工程名称")
                            {
                                qdwjXmxx.ProjectName = xReader.Value;
                            }
                            else if (currentElementName == "标段号")
                            {
                                qdwjXmxx.BidSectionNo = xReader.Value;
                            }
                            else if (currentElementName == "招标-招标人")
                            {
                                qdwjXmxx.Tenderer = xReader.Value;
                            }
                            else if (currentElementName == "招标-复核人")
                            {
                                qdwjXmxx.CostEngineer = xReader.Value;
                            }
                            else if (currentElementName == "投标人")
                            {
                                qdwjXmxx.Bidder = xReader.Value;
                            }
                            else if (currentElementName == "投标-投标人法定代表人或其授权人")
                            {
                                qdwjXmxx.AgentName = xReader.Value;
                            }
                            else if (currentElementName == "投标-投标人-法定代表人或其授权人")
                            {
                                // Both spellings of the agent element feed AgentName; if a file
                                // has both, the later one in the document wins.
                                qdwjXmxx.AgentName = xReader.Value;
                            }
                            else if (currentElementName == "工期-日历天")
                            {
                                // Duration changes only when the text parses, e.g. "365" gives
                                // 365, while "365天" leaves the old value.
                                if (decimal.TryParse(xReader.Value, out dOut))
                                    qdwjXmxx.Duration = dOut;
                            }
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Loads the whole document and replaces MaterialEstimateList with a new list, dropping any
        /// earlier entries. Items are added in pathList order, and within each path in document
        /// order.
        /// </summary>
        public static void GetZygczgj(XmxxInfo qdwjXmxx, Stream qdwjStream)
        {
            qdwjStream.Seek(0, SeekOrigin.Begin);
            qdwjStream.Position = 0;

            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(qdwjStream);

            XmlNamespaceManager xnm = new XmlNamespaceManager(xml.NameTable);
            xnm.AddNamespace("msdata", "urn:schemas-microsoft-com:xml-msdata");
            xnm.AddNamespace("diffgr", "urn:schemas-microsoft-com:xml-diffgram-v1");

            string newName = string.Empty;
            string oldName = string.Empty;
            List<string> pathList = new List<string>();
            // These absolute paths must match the root and nesting exactly; an item at any other
            // depth is not found.
            pathList.Add("/上海市工程量清单电子文件/正文/工程量清单/单项工程/单位工程/单位工程-其他项目/暂估价信息/专业工程暂估价/专业工程暂估价明细项");
            pathList.Add("/上海市工程量清单电子文件/正文/工程量清单/单项工程/单项工程-其他项目/暂估价信息/专业工程暂估价/专业工程暂估价明细项");
            pathList.Add("/上海市工程量清单电子文件/正文/工程量清单/工程项目-其他项目/暂估价信息/专业工程暂估价/专业工程暂估价明细项");
            newName = "专业工程暂估价明细项-合价";
            oldName = "专业工程暂估价明细项-项目名称";
            XmlNodeList zgNodeList = null;
            qdwjXmxx.MaterialEstimateList = new List<MaterialEstimateInfo>();
            foreach (var path in pathList)
            {
                zgNodeList = xml.SelectNodes(path, xnm);

                foreach (XmlNode f in zgNodeList)
                {
                    MaterialEstimateInfo zygczgj = new MaterialEstimateInfo();
                    // Each item needs both child elements. If one is missing, SelectSingleNode
                    // returns null, reading InnerText throws, and the list is left partly filled.
                    zygczgj.Name = f.SelectSingleNode(oldName, xnm).InnerText;
                    // An amount that does not parse becomes 0, so a bad value looks the same as a
                    // real zero.
                    zygczgj.Amount = ToDecimal(f.SelectSingleNode(newName, xnm).InnerText);
                    qdwjXmxx.MaterialEstimateList.Add(zygczgj);
                }
            }
        }

        /// <summary>
        /// Uses the same paths and list replacement as GetZygczgj, but reads the name from a
        /// different child element and reads three numeric children per item instead of one, each
        /// through ToDecimal.
        /// </summary>
        public static void GetZygczgjFor2025(XmxxInfo qdwjXmxx, Stream qdwjStream)
        {
            qdwjStream.Seek(0, SeekOrigin.Begin);
            qdwjStream.Position = 0;

            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(qdwjStream);

            XmlNamespaceManager xnm = new XmlNamespaceManager(xml.NameTable);
            xnm.AddNamespace("msdata", "urn:schemas-microsoft-com:xml-msdata");
            xnm.AddNamespace("diffgr", "urn:schemas-microsoft-com:xml-diffgram-v1");

            string newName = string.Empty;
            string newsjName = string.Empty;
            string zzsName = string.Empty;
            string oldName = string.Empty;
            List<string> pathList = new List<string>();
            pathList.Add("/上海市工程量清单电子文件/正文/工程量清单/单项工程/单位工程/单位工程-其他项目/暂估价信息/专业工程暂估价/专业工程暂估价明细项");
            pathList.Add("/上海市工程量清单电子文件/正文/工程量清单/单项工程/单项工程-其他项目/暂估价信息/专业工程暂估价/专业工程暂估价明细项");
            pathList.Add("/上海市工程量清单电子文件/正文/工程量清单/工程项目-其他项目/暂估价信息/专业工程暂估价/专业工程暂估价明细项");
            newName = "专业工程暂估价明细项-不含税价格";
            newsjName = "专业工程暂估价明细项-含税价格";
            zzsName = "专业工程暂估价明细项-增值税";
            oldName = "专业工程暂估价明细项-专业工程名称";
            XmlNodeList zgNodeList = null;
            qdwjXmxx.MaterialEstimateList = new List<MaterialEstimateInfo>();
            foreach (var path in pathList)
            {
                zgNodeList = xml.SelectNodes(path, xnm);

                foreach (XmlNode f in zgNodeList)
                {
                    MaterialEstimateInfo zygczgj = new MaterialEstimateInfo();
                    // All four child elements are required per item; a missing one throws, as in
                    // GetZygczgj.
                    zygczgj.Name = f.SelectSingleNode(oldName, xnm).InnerText;
                    zygczgj.Amount = ToDecimal(f.SelectSingleNode(newName, xnm).InnerText);
                    zygczgj.AmountExclTax= ToDecimal(f.SelectSingleNode(newsjName, xnm).InnerText);
                    zygczgj.Vat = ToDecimal(f.SelectSingleNode(zzsName, xnm).InnerText);


                    qdwjXmxx.MaterialEstimateList.Add(zygczgj);
                }
            }
        }


        /// <summary>
        /// Returns 0 for null or unparseable text and uses the current culture, e.g. "1250.5" gives
        /// 1250.5 and "abc" gives 0.
        /// </summary>
        public static decimal ToDecimal(string s)
        {
            decimal d;
            if (decimal.TryParse(s, out d))
                return d;
            else
                return 0;
        }
    }
}
