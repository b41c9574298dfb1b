/*
 * Reads header fields, cost totals and specialty-engineering provisional sums out of a
 * bill-of-quantities XML stream into a ValidateData.XmxxInfo. GetXmxxFromQdwj reads the XML
 * forward only, stores each element's text by the name of the element it sits in, and stops at the
 * totals element or at the "招标-复核人" text. GetZygczgj loads the whole document and collects
 * "专业工程暂估价明细项" rows from three places in the tree. Both methods seek the stream back to the start
 * first, so they can run one after the other on the same stream. ToDecimal turns text that does
 * not parse into 0.
 */
using System.Collections.Generic;
using Selrivik.EbidFile.Business;
using System.IO;
using System.Xml;
namespace Selrivik.EbidFile
{
    /// <summary>
    /// 水利计价软件
    /// </summary>
    public partial class CheckOtherBussinessSgForSL : ICheckOther
    {
        public static void GetXmxxFromQdwj(Stream qdwjStream, ValidateData.XmxxInfo qdwjXmxx, string qdVersion)
        {
            // Rewinds so that earlier reads of the same stream do not move the starting point.
            qdwjStream.Seek(0, System.IO.SeekOrigin.Begin);
            qdwjStream.Position = 0;
            using (XmlTextReader reader = new XmlTextReader(qdwjStream))
            {
                reader.ResetState();
                // Holds the local name of the last element opened, and the Text case uses it to
                // decide which field gets the value.
                string name = "";
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            name = reader.LocalName;
                            if (name == "工程量清单")
                            {
                                decimal JJ;
                                // When an attribute is missing or not numeric, TryParse fails and
                                // the field keeps its earlier value.
                                if (decimal.TryParse(reader.GetAttribute("分部分项合计"), out JJ))
                                    qdwjXmxx.DivisionalWorkCost = JJ;
                                if (decimal.TryParse(reader.GetAttribute("措施项目合计"), out JJ))
                                    qdwjXmxx.MeasureCost = JJ;
                                if (decimal.TryParse(reader.GetAttribute("其他项目合计"), out JJ))
                                    qdwjXmxx.OtherCost = JJ;

                                //2024新旧版本有区别
                                if (qdVersion == "Ver_1_1_2024_SL")
                                {
                                    if (decimal.TryParse(reader.GetAttribute("增值税项目合计"), out JJ))
                                        qdwjXmxx.ValueAddedTax = JJ;
                                }
                                else
                                {
                                    if (decimal.TryParse(reader.GetAttribute("规费项目合计"), out JJ))
                                        qdwjXmxx.RegulatoryFee = JJ;
                                    if (decimal.TryParse(reader.GetAttribute("税金项目合计"), out JJ))
                                        qdwjXmxx.Tax = JJ;
                                }

                                if (decimal.TryParse(reader.GetAttribute("总合计"), out JJ))
                                    qdwjXmxx.BidTotal = JJ;
                                // Ends the scan, so header fields that come after the "工程量清单"
                                // element are never filled.
                                return;
                            }
                            break;
                        case XmlNodeType.Text:
                            // A text node is matched by its enclosing element's name; for example,
                            // text inside "标段号" goes to BidSectionNo.
                            if (name == "工程报建号")
                            {
                                qdwjXmxx.ReportCode = reader.Value;
                            }
                            else if (name == "工程名称")
                            {
                                qdwjXmxx.ProjectName = reader.Value;
                            }
                            else if (name == "标段号")
                            {
                                qdwjXmxx.BidSectionNo = reader.Value;
                            }
                            else if (name == "招标-招标人")
                            {
                                qdwjXmxx.Tenderer = reader.Value;
                            }
                            else if (name == "招标-复核人")
                            {
                                qdwjXmxx.CostEngineer = reader.Value;
                                // This also ends the scan, so the totals and any fields after this
                                // element are left as they were.
                                return;
                            }
                            else if (name == "投标人")
                            {
                                qdwjXmxx.Bidder = reader.Value;
                            }
                            else if (name == "投标-投标人法定代表人或其授权人")
                            {
                                qdwjXmxx.AgentName = reader.Value;
                            }
                            else if (name == "工期-日历天")
                            {
                                decimal gq;
                                // Reads the calendar-day count; a value such as "365" gives 365,
                                // and text that is not numeric leaves Duration unchanged.
                                if (decimal.TryParse(reader.Value, out gq))
                                    qdwjXmxx.Duration = gq;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        //SL中暂估价中明细汇总
        private static void GetZygczgj(ValidateData.XmxxInfo qdwjXmxx, Stream qdwjStream)
        {
            qdwjStream.Seek(0, System.IO.SeekOrigin.Begin);
            qdwjStream.Position = 0;
            XmlDocument doc = new XmlDocument();
            // Loads the whole stream into memory because the rows are found with XPath, not by
            // reading forward.
            doc.Load(qdwjStream);

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("msdata", "urn:schemas-microsoft-com:xml-msdata");
            nsmgr.AddNamespace("diffgr", "urn:schemas-microsoft-com:xml-diffgram-v1");

            string items = string.Empty;
            string name = string.Empty;

            List<string> xPaths = new List<string>();
            // The same row shape can sit under a unit project, a single project or the project as
            // a whole, and rows from all three paths are added.
            xPaths.Add(@"/上海市水利工程量清单电子文件/正文/工程量清单/单项工程/单位工程/单位工程-其他项目/暂估价信息/专业工程暂估价/专业工程暂估价明细项");
            xPaths.Add(@"/上海市水利工程量清单电子文件/正文/工程量清单/单项工程/单项工程-其他项目/暂估价信息/专业工程暂估价/专业工程暂估价明细项");
            xPaths.Add(@"/上海市水利工程量清单电子文件/正文/工程量清单/工程项目-其他项目/暂估价信息/专业工程暂估价/专业工程暂估价明细项");
            items = "专业工程暂估价明细项-合价";
            name = "专业工程暂估价明细项-项目名称";
            XmlNodeList nodes = null;
            // Replaces any earlier list on each call, so the list is empty when no rows match.
            qdwjXmxx.MaterialEstimateList = new List<ValidateData.MaterialEstimateInfo>();

            foreach (var xpath in xPaths)
            {
                nodes = doc.SelectNodes(xpath, nsmgr);
                foreach (XmlNode n in nodes)
                {
                    ValidateData.MaterialEstimateInfo zygc = new ValidateData.MaterialEstimateInfo();
                    zygc.Name = n.SelectSingleNode(name, nsmgr).InnerText;
                    // The amount goes through ToDecimal, so a non-numeric total becomes 0 rather
                    // than causing an error.
                    zygc.Amount = ToDecimal(n.SelectSingleNode(items, nsmgr).InnerText);

                    qdwjXmxx.MaterialEstimateList.Add(zygc);
                }
            }
        }

        /// <summary>
        /// Parses with decimal.TryParse; "12.50" gives 12.50, and null or "abc" gives 0.
        /// </summary>
        public static decimal ToDecimal(string s)
        {
            decimal dc;
            if (decimal.TryParse(s, out dc))
                return dc;
            else
                return 0;
        }
    }
}
