/*
 * Fills an XmxxInfo from an XML document held in a stream. GetXmxxFromQdwj moves through the
 * document with a forward-only reader, taking header text values and the cost totals held as
 * attributes of the 工程量清单 element. GetZygczgj and GetZygczgjFor2025 load the whole document and
 * collect the 专业工程暂估价明细项 detail items into MaterialEstimateList, and the 2025 method also reads
 * tax fields. Each method rewinds the stream first, so they can run on the same stream in any
 * order, but the stream must be seekable. ToDecimal turns text that does not parse into 0.
 */
namespace Selrivik.EbidFile
{
    using Selrivik.EbidFile.Business;
    using Selrivik.EbidFile.ValidateData;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    public partial class CheckOtherBussinessSgForYL : ICheckOther
    {
        /// <summary>
        /// Writes into qdwjXmxx only the fields whose values are found and, for numbers, parse;
        /// every other field keeps whatever it already held. qdVersion decides which tax attributes
        /// are read.
        /// </summary>
        public static void GetXmxxFromQdwj(Stream qdwjStream, XmxxInfo qdwjXmxx, string qdVersion)
        {
            // Rewinds so the reader starts at the document root even if the stream was read
            // before.
            qdwjStream.Seek(0L, SeekOrigin.Begin);
            qdwjStream.Position = 0L;
            using (XmlTextReader reader = new XmlTextReader(qdwjStream))
            {
                // With no resolver, external DTDs and entities are not fetched while reading.
                reader.XmlResolver = null;
                reader.ResetState();
                // Holds the local name of the most recent start element. Text nodes are matched
                // against it, so each text value is credited to the element opened last.
                string str = "";
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            decimal num;
                            str = reader.LocalName;
                            if (str == "工程量清单")
                            {
                                if (decimal.TryParse(reader.GetAttribute("分部分项合计"), out num))
                                {
                                    qdwjXmxx.DivisionalWorkCost = new decimal?(num);
                                }
                                if (decimal.TryParse(reader.GetAttribute("措施项目合计"), out num))
                                {
                                    qdwjXmxx.MeasureCost = new decimal?(num);
                                }
                                if (decimal.TryParse(reader.GetAttribute("其他项目合计"), out num))
                                {
                                    qdwjXmxx.OtherCost = new decimal?(num);
                                }
                                // Files marked "Ver_1_2_2023" or "Ver_2_0_2025" carry a single VAT
                                // total. Any other version string, null included, reads separate
                                // regulatory-fee and tax totals instead.
                                if ((qdVersion != "Ver_1_2_2023") && (qdVersion != "Ver_2_0_2025"))
                                {
                                    if (decimal.TryParse(reader.GetAttribute("规费项目合计"), out num))
                                    {
                                        qdwjXmxx.RegulatoryFee = new decimal?(num);
                                    }
                                    if (decimal.TryParse(reader.GetAttribute("税金项目合计"), out num))
                                    {
                                        qdwjXmxx.Tax = new decimal?(num);
                                    }
                                }
                                else if (decimal.TryParse(reader.GetAttribute("增值税项目合计"), out num))
                                {
                                    qdwjXmxx.ValueAddedTax = new decimal?(num);
                                }
                                if (decimal.TryParse(reader.GetAttribute("总合计"), out num))
                                {
                                    qdwjXmxx.BidTotal = new decimal?(num);
                                }
                                // Reading stops at the first 工程量清单 element. Header text is
                                // therefore captured only when it appears before that element in
                                // document order, and anything after it is never seen.
                                return;
                            }
                            break;

                        case XmlNodeType.Text:
                            {
                                string str2 = str;
                                if (str2 == "工程报建号")
                                {
                                    qdwjXmxx.ReportCode = reader.Value;
                                    break;
                                }
                                if (str2 == "工程名称")
                                {
                                    qdwjXmxx.ProjectName = reader.Value;
                                    break;
                                }
                                if (str2 == "标段号")
                                {
                                    qdwjXmxx.BidSectionNo = reader.Value;
                                    break;
                                }
                                if (str2 == "招标-招标人")
                                {
                                    qdwjXmxx.Tenderer = reader.Value;
                                    break;
                                }
                                if (str2 == "招标-复核人")
                                {
                                    qdwjXmxx.CostEngineer = reader.Value;
                                    break;
                                }
                                if (str2 == "投标人")
                                {
                                    qdwjXmxx.Bidder = reader.Value;
                                    break;
                                }
                                // Both spellings of the agent-name element fill the same field.
                                if ((str2 == "投标-投标人法定代表人或其授权人") || (str2 == "投标-投标人-法定代表人或其授权人"))
                                {
                                    qdwjXmxx.AgentName = reader.Value;
                                    break;
                                }
                                // Duration is set only when the text parses as a decimal. For
                                // example, "365" gives 365, while "365天" leaves Duration
                                // unchanged.
                                if (str2 == "工期-日历天")
                                {
                                    decimal num2;
                                    if (decimal.TryParse(reader.Value, out num2))
                                    {
                                        qdwjXmxx.Duration = new decimal?(num2);
                                    }
                                }
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the whole document into memory, unlike the forward-only reader above, so the
        /// detail items can be selected by path.
        /// </summary>
        private static void GetZygczgj(XmxxInfo qdwjXmxx, Stream qdwjStream)
        {
            qdwjStream.Seek(0L, SeekOrigin.Begin);
            qdwjStream.Position = 0L;
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(qdwjStream);
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
            nsmgr.AddNamespace("msdata", "urn:schemas-microsoft-com:xml-msdata");
            nsmgr.AddNamespace("diffgr", "urn:schemas-microsoft-com:xml-diffgram-v1");
            string str = string.Empty;
            string str2 = string.Empty;
            // Detail items can sit at three levels of nesting, and each path is queried in turn.
            // The list therefore holds the items found by the first path first, then those of the
            // second, then those of the third.
            string[] strArray = new string[] { "/上海市工程量清单电子文件/正文/工程量清单/单项工程/单位工程/单位工程-其他项目/暂估价信息/专业工程暂估价/专业工程暂估价明细项", "/上海市工程量清单电子文件/正文/工程量清单/单项工程/单项工程-其他项目/暂估价信息/专业工程暂估价/专业工程暂估价明细项", "/上海市工程量清单电子文件/正文/工程量清单/工程项目-其他项目/暂估价信息/专业工程暂估价/专业工程暂估价明细项" };
            str = "专业工程暂估价明细项-合价";
            str2 = "专业工程暂估价明细项-项目名称";
            XmlNodeList list = null;
            // A fresh list replaces any earlier one, so calling either collector again does not
            // duplicate items.
            qdwjXmxx.MaterialEstimateList = new List<MaterialEstimateInfo>();
            foreach (string str3 in strArray)
            {
                list = document.SelectNodes(str3, nsmgr);
                foreach (XmlNode node in list)
                {
                    // Each detail item must contain both child elements, because SelectSingleNode
                    // returns null for a missing child and reading InnerText then throws. An
                    // amount that does not parse becomes 0 through ToDecimal.
                    MaterialEstimateInfo item = new MaterialEstimateInfo {
                        Name = node.SelectSingleNode(str2, nsmgr).InnerText,
                        Amount = new decimal?(ToDecimal(node.SelectSingleNode(str, nsmgr).InnerText))
                    };
                    qdwjXmxx.MaterialEstimateList.Add(item);
                }
            }
        }

        /// <summary>
        /// Uses the same three paths and list handling as GetZygczgj, but fills two more price
        /// fields on each item from further child elements.
        /// </summary>
        public static void GetZygczgjFor2025(XmxxInfo qdwjXmxx, Stream qdwjStream)
        {
            qdwjStream.Seek(0L, SeekOrigin.Begin);
            qdwjStream.Position = 0L;
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(qdwjStream);
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(document.NameTable);
            nsmgr.AddNamespace("msdata", "urn:schemas-microsoft-com:xml-msdata");
            nsmgr.AddNamespace("diffgr", "urn:schemas-microsoft-com:xml-diffgram-v1");
            string str = string.Empty;
            string str2 = string.Empty;
            string str3 = string.Empty;
            string str4 = string.Empty;
            string[] strArray = new string[] { "/上海市工程量清单电子文件/正文/工程量清单/单项工程/单位工程/单位工程-其他项目/暂估价信息/专业工程暂估价/专业工程暂估价明细项", "/上海市工程量清单电子文件/正文/工程量清单/单项工程/单项工程-其他项目/暂估价信息/专业工程暂估价/专业工程暂估价明细项", "/上海市工程量清单电子文件/正文/工程量清单/工程项目-其他项目/暂估价信息/专业工程暂估价/专业工程暂估价明细项" };
            str = "专业工程暂估价明细项-不含税价格";
            str2 = "专业工程暂估价明细项-含税价格";
            str3 = "专业工程暂估价明细项-增值税";
            str4 = "专业工程暂估价明细项-专业工程名称";
            XmlNodeList list = null;
            qdwjXmxx.MaterialEstimateList = new List<MaterialEstimateInfo>();
            foreach (string str5 in strArray)
            {
                list = document.SelectNodes(str5, nsmgr);
                foreach (XmlNode node in list)
                {
                    // All four children must be present, for the same reason as in GetZygczgj.
                    // Each numeric child goes through ToDecimal, so "" or "n/a" gives 0 rather
                    // than an error.
                    MaterialEstimateInfo item = new MaterialEstimateInfo {
                        Name = node.SelectSingleNode(str4, nsmgr).InnerText,
                        Amount = new decimal?(ToDecimal(node.SelectSingleNode(str, nsmgr).InnerText)),
                        AmountExclTax = new decimal?(ToDecimal(node.SelectSingleNode(str2, nsmgr).InnerText)),
                        Vat = new decimal?(ToDecimal(node.SelectSingleNode(str3, nsmgr).InnerText))
                    };
                    qdwjXmxx.MaterialEstimateList.Add(item);
                }
            }
        }

        /// <summary>
        /// Parses with the current culture's number format, and null, empty or invalid text yields
        /// 0. For example, "12.50" gives 12.50 under a culture that uses '.' as the decimal
        /// separator, while "abc" gives 0.
        /// </summary>
        public static decimal ToDecimal(string s)
        {
            decimal num;
            return (decimal.TryParse(s, out num) ? num : 0M);
        }
    }
}
