/*
 * Checks a bill-of-quantities XML file supplied as a stream. XsdValidation checks it against an
 * embedded XSD chosen by version and package type, and CheckZtbFile runs a chain of content checks
 * in a fixed order. Each content check opens its own XmlTextReader on the shared stream and reads
 * forward to the end, so the stream must be rewound before every check; CheckZtbFile does this and
 * stops at the first check that returns false. The checks compare the file with the file at
 * zbqdPath, recompute the totals and compare them with the stated ones, and reject a repeated 项目编码
 * or 序号GUID value. They also match provisional materials between bill items and the other-items
 * section, and require material and composition details in non-empty 清单项子目 items. Failure text
 * goes into a shared StringBuilder, with itemised detail only when Common.SpecEdition is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Reflection;
using System.Xml.Linq;
using System.Linq;
using System.Text;

namespace Selrivik.EbidFile.QdCheck
{
    /// <summary>
    /// 清单单文件检验基础类
    /// </summary>
    public class QDCheckBase
    {
        /// <summary>
        /// 检验文件
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="isZb"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool CheckZtbFile(Stream stream, String zbqdPath, bool isZb, string tempPath, out string errMsg)
        {
            // Collects the messages of the checks that run and is copied to errMsg in the finally
            // block, whether the checks finish or throw. Exceptions from the checks are not caught
            // here and reach the caller.
            StringBuilder sb = new StringBuilder();
            // Each later step runs only while this is still true, so the chain stops at the first
            // failure. The base checks append text only when they fail, so with them errMsg holds
            // only the failing check's message.
            bool blnRet = true;

            try
            {
                //检验投标清单文件是否和招标清单文件一致
                if (blnRet && !isZb && !String.IsNullOrEmpty(zbqdPath))
                {
                    // Every check builds its own reader and reads to the end, so the stream is
                    // rewound before each one. This comparison runs only for a non-isZb file when
                    // a zbqdPath is given.
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    blnRet = CheckZBVsTB(zbqdPath, stream, sb, tempPath);
                }

                //检验各费用之和是否和文件中标明的费用一致
                if (blnRet && !isZb)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    blnRet = CheckTotal(stream, sb);
                }

                //检验相同guid的序号GUID和项目编码是否一致
                if (blnRet)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    blnRet = CheckSameGUID(stream, sb);
                }

                //检验暂估单价和暂估价
                if (blnRet && isZb)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    // For isZb files CheckZGCL runs here, and for other files CheckQDCL runs
                    // below, so one call never runs both. CheckSameGUID above runs for both kinds.
                    blnRet = CheckZGCL(stream, sb);
                }

                //检验企业定量
                if (blnRet && !isZb)
                {
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Position = 0;
                    blnRet = CheckQDCL(stream, sb);
                }
            }
            finally
            {
                errMsg = sb.ToString();
            }

            return blnRet;
        }

        /// <summary>
        /// 获取文件版本号
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public String GetFileVersion(Stream stream, out String errMsg)
        {
            errMsg = "";
            // The version comes from this attribute on the first element named strRootName that
            // has a non-empty value. The search is not limited to the document root, so a later
            // element with that name can also supply it.
            String strVerAttr = "版本号";
            String strRootName = "上海市工程量清单电子文件";

            try
            {
                // Reads from the stream's current position and never rewinds it, so the caller
                // must position the stream. Setting XmlResolver to null stops the reader from
                // fetching external resources referenced by the document.
                XmlTextReader reader = new XmlTextReader(stream);
                reader.XmlResolver = null;
                reader.ResetState();
                while (reader.Read())
                {
                    XmlNodeType nType = reader.NodeType;
                    if (nType == XmlNodeType.Element)
                    {
                        if (reader.LocalName == strRootName)
                        {
                            if (reader.HasAttributes && !String.IsNullOrEmpty(reader.GetAttribute(strVerAttr)))
                            {
                                return reader.GetAttribute(strVerAttr);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read or parse error ends the search here. The empty string returned is the
                // same value as for "no version found", so a caller can tell the two cases apart
                // only by errMsg.
                errMsg = "读取清单文件的版本号出现异常，信息：" + ex.Message;
                return String.Empty;
            }

            return String.Empty;
        }

        /// <summary>
        /// 价格和工程量数据校验
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public virtual bool XsdValidation(Stream stream, PackageInfo packInfo, bool isCheck, out string errMsg, bool isZgxjwj = false)
        {
            errMsg = "";
            StringBuilder sb = new StringBuilder();

            // Package types CZB and QZB select the ZB schema, and any other type selects TB.
            // isZgxjwj overrides both and selects ZGXJ.
            bool isZBPackage = (packInfo.PackageType == WjType.CZB) || (packInfo.PackageType == WjType.QZB);
            // 目前只检验是否与版本对应的xsd匹配
            Stream rdStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Selrivik.EbidFile.xsd.SG.GCLQD." + packInfo.verInfo.qdVersion + "." + (isZgxjwj ? "ZGXJ" : (isZBPackage ? "ZB" : "TB")) + "QDFile.xsd");
            String errorPosin = "";
            // Stays true until the first schema error, so the header line is written once no
            // matter how many errors follow.
            bool bolErr = true;

            // Running number placed in front of each reported error, starting at 1.
            int iTag = 0;
            XmlDocument docXML = new XmlDocument();
            docXML.XmlResolver = null;
            XmlSchemaSet xmlSchemaSet;
            ValidationEventHandler validationEventHandle;

            try
            {
                //加载待验证的xml文件和xml架构
                docXML.Load(stream);
                xmlSchemaSet = new XmlSchemaSet();
                xmlSchemaSet.Add("", XmlReader.Create(rdStream));
                // Errors are gathered through this handler instead of ending validation, so one
                // Validate call can list several of them. Warnings are ignored and never affect
                // the result.
                validationEventHandle = delegate(object sender, ValidationEventArgs e)
                {
                    switch (e.Severity)
                    {
                        case XmlSeverityType.Error:
                            // Cleared for every error so that a location found for an earlier
                            // error is not attached to a later one.
                            errorPosin = "";
                            if (bolErr)
                            {
                                bolErr = false;
                                sb.AppendLine("清单文件检验不通过：该文件不符合XSD规范！");
                            }

                            iTag = iTag + 1;
                            try
                            {
                                // A location is added only when the exception is an
                                // XmlSchemaValidationException whose SourceObject is a node. In
                                // any other case the cast or property access throws, the empty
                                // catch swallows it, and the error is listed without a location.
                                errorPosin = ((XmlNode)((XmlSchemaValidationException)e.Exception).SourceObject).OuterXml;
                                if (!String.IsNullOrEmpty(errorPosin))
                                {
                                    errorPosin = "错误位置：" + errorPosin;
                                }
                            }
                            catch
                            {

                            }

                            // Example: the second error produces a line that begins with "2." and
                            // is followed by the validator's message and, when one was found, the
                            // 错误位置 text.
                            sb.AppendLine(iTag.ToString() + "." + e.Message + (String.IsNullOrEmpty(errorPosin) ? "" : errorPosin));
                            break;
                        case XmlSeverityType.Warning:
                            break;
                    }
                };

                //执行验证
                docXML.Schemas = xmlSchemaSet;
                docXML.Validate(validationEventHandle);

                //清理内存
                docXML.RemoveAll();
                docXML = null;
                xmlSchemaSet = null;

                // Before this point only the error branch of the handler writes to sb, so any
                // content means at least one schema error.
                if (sb.Length > 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Load failures, a missing or invalid schema, and validation exceptions all end
                // here. Lines already collected by the handler stay ahead of this message.
                sb.AppendLine("校验清单文件出现异常：信息" + ex.Message);
                return false;
            }
            finally
            {
                errMsg = sb.ToString();
            }
        }


        /// <summary>
        /// 检验投标清单文件是否和招标清单文件一致
        /// </summary>
        /// <param name="zb"></param>
        /// <param name="tbStream"></param>
        /// <param name="sb"></param>
        /// <returns></returns>
        public virtual bool CheckZBVsTB(String zb, Stream tbStream, StringBuilder sb, string tempPath)
        {
            //将招标清单标准化
            bool blnRet = true;
            // First list of names passed to BidderFileOpr.FileClean. Both files get exactly the
            // same lists, so whatever FileClean does with them is applied to each side alike
            // before the comparison.
            string[] strTemps = new string[]
            { 
                "清单文件编制属性信息",
                "数字签名信息",
                "综合单价", 
                "合价", 
                "综合单价分析明细", 
                "总价措施项目计算基础", 
                "总价措施项目费率", 
                "总价措施项目合计金额", 
                "计日工表明细项-综合单价", 
                "计日工表明细项-合价", 
                "总承包服务费明细项-费率", 
                "总承包服务费明细项-项目价值",
                "总承包服务费明细项-服务内容",
                "总承包服务费明细项-金额",
                "规费项目明细项费率",
                "规费项目明细项金额",
                "税金项目明细项费率",
                "税金项目明细项金额",
                "材料暂估价明细项-数量","材料暂估价明细项-合价"
            };
            // Second name list for FileClean, also passed unchanged for both files.
            string[] strTemps1 = new string[] { "文件类型", "分部分项合计", "措施项目合计", "措施项目中安全防护文明施工措施合计", "其他项目合计", "规费项目合计", "税金项目合计", "总合计" , "版本号"};
            // The cleaned output is read back from this folder under the fixed names ZB.xml and
            // TB.xml, joined with a backslash separator. Calls that share one tempPath therefore
            // use the same file names.
            string tempPath1 = tempPath + @"\temp";
            string tempPath2 = tempPath + @"\data";
            // The zbqdPath file is opened read-only with FileShare.ReadWrite, so it can still be
            // opened while another handle to it has write access. It is closed as soon as cleaning
            // ends. tbStream belongs to the caller and is left open.
            using (var zbStream = new System.IO.FileStream(zb, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                BidderFileOpr.FileClean(zbStream, "ZB.xml", tempPath1, strTemps, strTemps1);
            }

            BidderFileOpr.FileClean(tbStream, "TB.xml", tempPath1, strTemps, strTemps1);

            // Both cleaned files are compared as arrays of lines, with the ZB lines passed first
            // and the TB lines second to Common.GetNewItems.
            string[] zbSteam = System.IO.File.ReadAllLines(tempPath1 + @"\ZB.xml");
            string[] tbSteam = System.IO.File.ReadAllLines(tempPath1 + @"\TB.xml");

            string[] difLines = Common.GetNewItems(zbSteam, tbSteam);

            // Any returned line makes the result false, but only the first one is reported,
            // trimmed, even when several lines differ.
            if (difLines.LongCount() > 0)
            {
                sb.AppendLine("提示：该文件中以下内容与招标工程量清单文件不一致，请修正。");
                sb.AppendLine(difLines[0].Trim());
                blnRet = false;
            }

            return blnRet;
        }


        /// <summary>
        /// 检验各费用之和是否和文件中标明的费用一致
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public virtual bool CheckTotal(Stream stream, StringBuilder sb)
        {
            // Holds the figures stated in the file: seven attributes of the 工程量清单 element, plus
            // 投标总价 taken from the 投标-投标总价 or 最高投标限价-最高投标限价 element. Figures whose element is
            // absent stay 0. Only these eight keys are compared.
            IDictionary<String, Double> dicOrgTotal = new Dictionary<string, double>();
            dicOrgTotal.Add("分部分项合计", 0);
            dicOrgTotal.Add("措施项目合计", 0);
            dicOrgTotal.Add("措施项目中安全防护文明施工措施合计", 0);
            dicOrgTotal.Add("其他项目合计", 0);
            dicOrgTotal.Add("规费项目合计", 0);
            dicOrgTotal.Add("税金项目合计", 0);
            dicOrgTotal.Add("总合计", 0);
            dicOrgTotal.Add("投标总价", 0);

            // Holds the figures recomputed from the detail items. Keys that dicOrgTotal lacks,
            // such as 单价措施合计 and the per-unit subtotals added below, are never compared and appear
            // only in the printout on failure.
            IDictionary<String, Double> dicTotal = new Dictionary<string, double>();
            dicTotal.Add("分部分项合计", 0);
            dicTotal.Add("措施项目合计", 0);
            dicTotal.Add("措施项目中安全防护文明施工措施合计", 0);
            dicTotal.Add("单价措施合计", 0);
            dicTotal.Add("其他项目合计", 0);
            dicTotal.Add("规费项目合计", 0);
            dicTotal.Add("税金项目合计", 0);
            dicTotal.Add("总合计", 0);

            // bolCalcABC is true inside a non-empty 分部分项 section and bolCalcSECURE inside a
            // non-empty 单价措施项目 section. Together they decide which totals a 清单项子目 feeds, and each
            // is cleared at its section's end tag.
            bool bolCalcABC = false;
            bool bolCalcSECURE = false;
            bool blnDxgcTag = false;//单项工程标识
            bool blnDwgcTag = false;//单位工程标识
            String strDxName = "";//单项工程名称
            String strDwName = "";//单位工程名称

            // Starts at the beginning of the file only because the caller rewound the stream; this
            // method does not seek.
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
                            // Both element names set the same stated 投标总价, so if both occur the
                            // later one in the file wins. ReadString leaves the reader on the
                            // element's end tag, and the loop's next Read moves past it.
                            if (reader.LocalName == "投标-投标总价")
                                dicOrgTotal["投标总价"] = reader.ReadString().Convert2Double();
                            else if (reader.LocalName == "最高投标限价-最高投标限价")
                                dicOrgTotal["投标总价"] = reader.ReadString().Convert2Double();

                            else if (reader.LocalName == "工程量清单")
                            {
                                // All seven stated section figures come from attributes of this
                                // one element. A second 工程量清单 element would overwrite them.
                                dicOrgTotal["分部分项合计"] = reader.GetAttribute("分部分项合计").Convert2Double();
                                dicOrgTotal["措施项目合计"] = reader.GetAttribute("措施项目合计").Convert2Double();
                                dicOrgTotal["措施项目中安全防护文明施工措施合计"] = reader.GetAttribute("措施项目中安全防护文明施工措施合计").Convert2Double();
                                dicOrgTotal["其他项目合计"] = reader.GetAttribute("其他项目合计").Convert2Double();
                                dicOrgTotal["规费项目合计"] = reader.GetAttribute("规费项目合计").Convert2Double();
                                dicOrgTotal["税金项目合计"] = reader.GetAttribute("税金项目合计").Convert2Double();
                                dicOrgTotal["总合计"] = reader.GetAttribute("总合计").Convert2Double();
                            }
                            else if (reader.LocalName == "单项工程")
                            {
                                blnDxgcTag = true;
                            }
                            else if (reader.LocalName == "单位工程")
                            {
                                blnDwgcTag = true;
                            }
                            else if (blnDxgcTag && reader.LocalName == "单项工程名称")
                            {
                                // Items are grouped under the name most recently read here. Before
                                // any name has been read inside the section, the name is empty.
                                strDxName = reader.ReadString();
                            }
                            else if (blnDwgcTag && reader.LocalName == "单位工程名称")
                            {
                                strDwName = reader.ReadString();
                            }
                            else if (reader.LocalName == "分部分项")
                            {
                                // A self-closing 分部分项 produces no end tag that could clear the
                                // flag, so the flag is set only for a non-empty element. The same
                                // guard is used for 单价措施项目 and the other sections below.
                                if (!reader.IsEmptyElement)
                                    bolCalcABC = true;
                            }
                            else if (reader.LocalName == "总价措施项目")
                            {
                                double dblZjcsSecure = 0d;
                                double dblZjcsTotal = 0d;
                                // The whole 总价措施项目 subtree is read through a subtree reader,
                                // which leaves the main reader on its end tag. Its items are
                                // therefore summed only by CalcZJCS and are not met again by this
                                // loop.
                                using (XmlReader subReader = reader.ReadSubtree())
                                {
                                    // Moving onto the 总价措施项目 element itself makes ReadOuterXml
                                    // return the whole element, tags included, for CalcZJCS.
                                    subReader.Read();
                                    CalcZJCS(subReader.ReadOuterXml(), out dblZjcsTotal, out dblZjcsSecure);
                                }
                                // Every 总价措施项目 section adds to the measures total. The safety
                                // figure receives only the items found inside 安全防护文明施工措施项目.
                                dicTotal["措施项目中安全防护文明施工措施合计"] += dblZjcsSecure;
                                dicTotal["措施项目合计"] += dblZjcsTotal;
                            }
                            else if (reader.LocalName == "单价措施项目")
                            {
                                if (!reader.IsEmptyElement)
                                    bolCalcSECURE = true;
                            }
                            else if (reader.LocalName == "暂列金额")
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    // XElement.Load consumes the whole subtree and leaves the main
                                    // reader on the section's end tag, so the loop's next Read
                                    // moves past it. Only direct children are examined, and a
                                    // child without the amount element adds nothing. Example: two
                                    // children with 500 and 250.5 add 750.5 to 其他项目合计.
                                    XElement node = XElement.Load(reader.ReadSubtree());
                                    foreach (XElement nodeChild in node.Elements())
                                    {
                                        if (nodeChild.Element("暂列金额明细项金额") != null)
                                        {
                                            dicTotal["其他项目合计"] += nodeChild.Element("暂列金额明细项金额").Value.Convert2Double();
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "专业工程暂估价")
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    // Uses the same pattern: the 专业工程暂估价明细项-合价 values of direct
                                    // children are added to 其他项目合计.
                                    XElement node = XElement.Load(reader.ReadSubtree());
                                    foreach (XElement nodeChild in node.Elements())
                                    {
                                        if (nodeChild.Element("专业工程暂估价明细项-合价") != null)
                                        {
                                            dicTotal["其他项目合计"] += nodeChild.Element("专业工程暂估价明细项-合价").Value.Convert2Double();
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "计日工")
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    // Uses the same pattern for day-work items, adding each
                                    // child's 计日工表明细项-合价 to 其他项目合计.
                                    XElement node = XElement.Load(reader.ReadSubtree());
                                    foreach (XElement nodeChild in node.Elements())
                                    {
                                        if (nodeChild.Element("计日工表明细项-合价") != null)
                                        {
                                            dicTotal["其他项目合计"] += nodeChild.Element("计日工表明细项-合价").Value.Convert2Double();
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "总承包服务费")
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    // Uses the same pattern for general-contractor service items,
                                    // adding each child's 总承包服务费明细项-金额 to 其他项目合计.
                                    XElement node = XElement.Load(reader.ReadSubtree());
                                    foreach (XElement nodeChild in node.Elements())
                                    {
                                        if (nodeChild.Element("总承包服务费明细项-金额") != null)
                                        {
                                            dicTotal["其他项目合计"] += nodeChild.Element("总承包服务费明细项-金额").Value.Convert2Double();
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "单位工程-规费项目" || reader.LocalName == "单项工程-规费项目" || reader.LocalName == "工程项目-规费项目")
                            {
                                // All three levels feed the same 规费项目合计, so fee items that appear
                                // at more than one level are all added together.
                                if (!reader.IsEmptyElement)
                                {
                                    XElement node = XElement.Load(reader.ReadSubtree());
                                    foreach (XElement nodeChild in node.Elements())
                                    {
                                        if (nodeChild.Element("规费项目明细项金额") != null)
                                        {
                                            dicTotal["规费项目合计"] += nodeChild.Element("规费项目明细项金额").Value.Convert2Double();
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "单位工程-税金项目" || reader.LocalName == "单项工程-税金项目" || reader.LocalName == "工程项目-税金项目")
                            {
                                // Tax items at all three levels are summed into one 税金项目合计, in the
                                // same way as the fee items.
                                if (!reader.IsEmptyElement)
                                {
                                    XElement node = XElement.Load(reader.ReadSubtree());
                                    foreach (XElement nodeChild in node.Elements())
                                    {
                                        if (nodeChild.Element("税金项目明细项金额") != null)
                                        {
                                            dicTotal["税金项目合计"] += nodeChild.Element("税金项目明细项金额").Value.Convert2Double();
                                        }
                                    }
                                }
                            }
                            else if (reader.LocalName == "清单项子目")
                            {
                                double temp;
                                // The item's whole XML is passed to CalcQDXHJ, and the main reader
                                // ends on the item's end tag. Elements inside the item are
                                // therefore never seen by this loop.
                                using (XmlReader subReader = reader.ReadSubtree())
                                {
                                    subReader.Read();
                                    temp = CalcQDXHJ(subReader.ReadOuterXml());
                                }
                                // An item inside 分部分项 feeds only 分部分项合计. An item inside 单价措施项目
                                // feeds both 单价措施合计 and 措施项目合计. An item in neither section adds to
                                // no total.
                                if (bolCalcABC)
                                    dicTotal["分部分项合计"] += temp;
                                if (bolCalcSECURE)
                                {
                                    dicTotal["单价措施合计"] += temp;
                                    dicTotal["措施项目合计"] += temp;
                                }

                                // Per-unit subtotals are keyed by name and created when first
                                // needed. Example: inside a 单位工程 named A and a 单价措施项目 section, an
                                // item worth 120 adds 120 to the key "A-单位". The 单项 key is used
                                // only when the item is not also inside a 单位工程.
                                if (blnDwgcTag && bolCalcSECURE)
                                {
                                    if (!dicTotal.ContainsKey(strDwName + "-单位"))
                                    {
                                        dicTotal[strDwName + "-单位"] = 0;
                                    }
                                    dicTotal[strDwName + "-单位"] += temp;
                                }
                                if (blnDxgcTag && !blnDwgcTag && bolCalcSECURE)
                                {
                                    if (!dicTotal.ContainsKey(strDxName + "-单项"))
                                    {
                                        dicTotal[strDxName + "-单项"] = 0;
                                    }
                                    dicTotal[strDxName + "-单项"] += temp;
                                }
                            }

                            break;
                        case XmlNodeType.EndElement:
                            // End tags clear the grouping flags and names, so items after a
                            // section are not attributed to that section.
                            if (reader.LocalName == "单项工程")
                            {
                                blnDxgcTag = false;
                                strDxName = "";
                            }
                            else if (reader.LocalName == "单位工程")
                            {
                                blnDwgcTag = false;
                                strDwName = "";
                            }

                            if (reader.LocalName == "分部分项")
                            {
                                bolCalcABC = false;
                            }
                            else if (reader.LocalName == "单价措施项目")
                                bolCalcSECURE = false;
                            break;
                        default:
                            break;
                    }
                }

                // The recomputed grand total is the sum of the five section totals. The safety
                // figure is already part of 措施项目合计 and is not added again. Example: 1000 + 200 +
                // 50 + 30 + 110 gives 1390.
                dicTotal["总合计"] = dicTotal["分部分项合计"] + dicTotal["措施项目合计"] + dicTotal["其他项目合计"] + dicTotal["规费项目合计"] + dicTotal["税金项目合计"];
                // The recomputed bid total is set equal to the recomputed grand total, so the
                // stated 投标总价 must match that same sum.
                dicTotal["投标总价"] = dicTotal["总合计"];

                bool blnRet = true;
                // Every stated key is checked, so several failure lines can be written before the
                // printout. Each pair is compared after passing both values through Dot2.
                foreach (var item in dicOrgTotal.Keys)
                {
                    if (dicTotal[item].Dot2() != dicOrgTotal[item].Dot2())
                    {
                        sb.AppendLine("提示：报价验算不通过，【" + item + "】验算不通过。");
                        blnRet = false;
                    }
                }

                if (!blnRet)
                {
                    // Both dictionaries are printed here, before the finally block clears them.
                    PrintTotal(dicTotal, dicOrgTotal, sb);
                    return false;
                }

                return true;
            }
            finally
            {
                dicOrgTotal.Clear();
                dicTotal.Clear();
            }
        }

        /// <summary>
        /// 检验相同guid的序号GUID和项目编码是否一致
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public virtual bool CheckSameGUID(Stream stream, StringBuilder sb)
        {
            // One dictionary holds both 项目编码 values and 序号GUID values, so a code and a GUID with
            // identical text also count as a repeat.
            IDictionary<String, int> gidCount = new Dictionary<string, int>();
            string strGuidAttr = "序号GUID";
            string strCodeAttr = "项目编码";
            string strQDChild = "对应清单项子目序号";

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
                            // These reference elements carry a 序号GUID attribute, which CheckZGCL
                            // reads as the bill item's GUID. They are left out of this count.
                            if (reader.LocalName != strQDChild)
                            {
                                //金额计算材料不做guid验证
                                if (reader.LocalName == strCodeAttr)
                                {
                                    // ReadInnerXml returns the element's content as markup and
                                    // moves the reader past the element's end tag.
                                    String code = reader.ReadInnerXml();
                                    // The first repeat ends the scan with false, and later repeats
                                    // are not reported. Example: for the codes A, B, A, the third
                                    // value finds A already counted.
                                    if (gidCount.ContainsKey(code))
                                    {
                                        gidCount[code] = gidCount[code] + 1;
                                        sb.AppendLine("提示：该文件中以下项目编码重复，请修正。");
                                        if (Common.SpecEdition)
                                        {
                                            sb.AppendLine("重复项目编码为：" + code);
                                        }
                                        return false;
                                    }
                                    else
                                    {
                                        gidCount.Add(code, 1);
                                    }
                                }

                                // The 序号GUID attribute is checked on any element that has it, not
                                // only on bill items.
                                if (reader.HasAttributes && !String.IsNullOrEmpty(reader.GetAttribute(strGuidAttr)))
                                {
                                    string strGuid = reader.GetAttribute(strGuidAttr);
                                    if (gidCount.ContainsKey(strGuid))
                                    {
                                        gidCount[strGuid] = gidCount[strGuid] + 1;
                                        sb.AppendLine("提示：该文件中以下序号GUID重复，请修正。");
                                        if (Common.SpecEdition)
                                        {
                                            sb.AppendLine("重复序号GUID为：" + strGuid);
                                        }
                                        return false;
                                    }
                                    else
                                    {
                                        gidCount.Add(strGuid, 1);
                                    }
                                }
                            }

                            break;
                        default:
                            break;
                    }
                }
            }
            finally
            {
                gidCount.Clear();
            }

            return true;
        }

        /// <summary>
        /// 暂估材料核对
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="sb"></param>
        /// <returns></returns>
        public virtual bool CheckZGCL(Stream stream, StringBuilder sb)
        {
            // lstQDCL gets one record for each non-empty 主要人材机明细 inside a 清单项子目. lstOtherCL gets
            // one record for each non-empty 材料暂估价明细. After the price check, the two lists must
            // match in both directions under ZgclListEquality.
            List<ProvisionalMaterial> lstQDCL = new List<ProvisionalMaterial>();
            List<ProvisionalMaterial> lstOtherCL = new List<ProvisionalMaterial>();
            ProvisionalMaterial objOther = null;
            ProvisionalMaterial objCL = null;
            bool blnIsQD = false;
            string strQdIdx = "";
            string strGuid = "";
            string strQdCode = "";
            string strQdName = "";
            // Holds the latest 工程量 read. Material quantities and totals are multiplied by it, so
            // the 工程量 element must come before the item's 主要人材机明细.
            double dblGCL = 0.0f;
            string strGuidAttr = "序号GUID";
            string strQdQDCL = "清单项子目";
            bool blnCheckOK = true;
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
                            // The flag is set only for a non-empty element, because a self-closing
                            // one has no end tag that could clear it.
                            if (reader.LocalName == strQdQDCL)
                            {
                                if (!reader.IsEmptyElement)
                                    blnIsQD = true;
                            }
                            else if (blnIsQD && reader.LocalName == "清单项子目序号")
                            {
                                // Bill-level values are kept in locals and copied into each
                                // material record when the record is created. They must therefore
                                // appear before the 主要人材机明细 element.
                                strGuid = reader.GetAttribute(strGuidAttr);
                                strQdIdx = GetCurrElementValue(reader);
                            }
                            else if (blnIsQD && reader.LocalName == "项目编码")
                                strQdCode = GetCurrElementValue(reader);
                            else if (blnIsQD && reader.LocalName == "项目名称")
                                strQdName = GetCurrElementValue(reader);
                            else if (blnIsQD && reader.LocalName == "工程量")
                                dblGCL = GetCurrElementValue(reader).Convert2Double();
                            else if (blnIsQD && reader.LocalName == "主要人材机明细")
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    objCL = new ProvisionalMaterial();
                                    objCL.BillCode = strQdCode;
                                    objCL.BillGuid = strGuid;
                                    objCL.BillIdx = strQdIdx;
                                    objCL.BillName = strQdName;
                                    lstQDCL.Add(objCL);
                                }
                            }
                            else if (blnIsQD && objCL != null && reader.LocalName == "人材机明细-名称")
                                objCL.RCJName = GetCurrElementValue(reader);
                            else if (blnIsQD && objCL != null && reader.LocalName == "人材机明细-规格型号")
                                objCL.RCJSpec = GetCurrElementValue(reader);
                            else if (blnIsQD && objCL != null && reader.LocalName == "人材机明细-单位")
                                objCL.RCJUnit = GetCurrElementValue(reader);
                            else if (blnIsQD && objCL != null && reader.LocalName == "人材机明细-单价")
                                objCL.RCJPrice = GetCurrElementValue(reader).Convert2Double();
                            else if (blnIsQD && objCL != null && reader.LocalName == "人材机明细-数量")
                                objCL.RCJAmount = (GetCurrElementValue(reader).Convert2Double() * dblGCL).Dot3();
                            else if (blnIsQD && objCL != null && reader.LocalName == "人材机明细-合价")
                            {
                                // The raw value is kept for the messages, and the value scaled by
                                // 工程量 is used in the comparison. Example: 合价 3.5 with 工程量 10 gives
                                // 35.
                                objCL.RCJTotalYs = GetCurrElementValue(reader).Convert2Double();
                                objCL.RCJTotal = (objCL.RCJTotalYs *  dblGCL).Dot2();
                            }
                            else if (blnIsQD && objCL != null && reader.LocalName == "人材机明细-暂估单价")
                                objCL.ZGPrice = GetCurrElementValue(reader).Convert2Double();
                            else if (blnIsQD && objCL != null && reader.LocalName == "人材机明细-暂估合价")
                            {
                                // The provisional total is scaled in the same way as the 合价, so
                                // the two can be compared at the same scale.
                                objCL.ZGTotalYs = GetCurrElementValue(reader).Convert2Double();
                                objCL.ZGTotal = (objCL.ZGTotalYs * dblGCL).Dot2();
                            }
                            else if (reader.LocalName == "材料暂估价明细")
                            {
                                if (!reader.IsEmptyElement)
                                {
                                    // Other-item records start with empty bill references, so a
                                    // missing 对应清单项子目序号 or 项目清单编号 leaves "" instead of null.
                                    objOther = new ProvisionalMaterial();
                                    objOther.BillGuid = "";
                                    objOther.BillIdx = "";
                                    objOther.BillCode = "";
                                    lstOtherCL.Add(objOther);
                                }
                            }
                            else if (objOther != null && reader.LocalName == "材料暂估价明细项-名称")
                            {
                                objOther.RCJName = GetCurrElementValue(reader);
                            }
                            else if (objOther != null && reader.LocalName == "材料暂估价明细项-规格型号")
                                objOther.RCJSpec = GetCurrElementValue(reader);
                            else if (objOther != null && reader.LocalName == "材料暂估价明细项-单位")
                                objOther.RCJUnit = GetCurrElementValue(reader);
                            else if (objOther != null && reader.LocalName == "材料暂估价明细项-单价")
                                objOther.RCJPrice = GetCurrElementValue(reader).Convert2Double();
                            else if (objOther != null && reader.LocalName == "材料暂估价明细项-数量")
                                objOther.RCJAmount = GetCurrElementValue(reader).Convert2Double();
                            else if (objOther != null && reader.LocalName == "材料暂估价明细项-合价")
                                objOther.RCJTotal = GetCurrElementValue(reader).Convert2Double();
                            else if (objOther != null && reader.LocalName == "对应清单项子目序号")
                            {
                                // Links the material to its bill item, using the 序号GUID attribute
                                // and the element's text.
                                objOther.BillGuid = reader.GetAttribute(strGuidAttr);
                                objOther.BillIdx = GetCurrElementValue(reader);
                            }
                            else if (objOther != null && reader.LocalName == "项目清单编号")
                                objOther.BillCode = GetCurrElementValue(reader);

                            break;

                        case XmlNodeType.EndElement:
                            // Closing the section stops later 材料暂估价明细项 fields from being written
                            // into this record.
                            if (reader.LocalName == "材料暂估价明细")
                                objOther = null;
                            else if (reader.LocalName == "主要人材机明细")
                            {
                                //暂估价与合价需要不等才报错
                                if (objCL != null && (objCL.RCJPrice != objCL.ZGPrice || objCL.RCJTotal != objCL.ZGTotal))
                                    blnCheckOK = false;
                                // Clearing the record stops later detail fields from being written
                                // into it. The scan continues after a mismatch, so the whole file
                                // is read.
                                objCL = null;
                            }
                            else if (reader.LocalName == strQdQDCL)
                            {
                                strGuid = "";
                                strQdIdx = "";
                                strQdCode = "";
                                blnIsQD = false;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            finally
            {

            }
            // The price check comes first. The set comparisons below run only when every record's
            // prices and scaled totals agree.
            if (!blnCheckOK)
            {
                sb.AppendLine("提示：该文件中以下清单的【主要人材机明细】下的【人材机明细-暂估单价】与【人材机明细-单价】不一致或【人材机明细-暂估合价】与【人材机明细-合价】不一致，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (ProvisionalMaterial om in lstQDCL)
                    {
                        // This listing compares the raw totals, before scaling by 工程量, while the
                        // failure flag above used the scaled totals.
                        if (om.ZGPrice != om.RCJPrice || om.ZGTotalYs != om.RCJTotalYs)
                            sb.AppendLine(string.Format(@"清单“{0}（{1}）”下人材机“{2}”：清单材料暂估单价：{3}元，材料单价：{4}元，材料暂估合价：{5}元，材料合价：{6}元",
                            om.BillName, om.BillCode, om.RCJName, om.ZGPrice, om.RCJPrice, om.ZGTotalYs, om.RCJTotalYs));
                    }
                }
                return false;
            }

            //判断其他项目材料在清单和文件中是否都存在
            List<ProvisionalMaterial> lstZgclOther = lstOtherCL.Except(lstQDCL, new ZgclListEquality()).ToList();

            if (lstZgclOther.Count > 0)
            {
                sb.AppendLine("提示：其他项目中的暂估材料与清单子目中的暂估材料不一致，具体如下，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (ProvisionalMaterial zgcl in lstZgclOther)
                    {
                        sb.AppendLine(string.Format(@"其他暂估材料中的【{0}】暂估材料与【编码{1}（序号{2}）】清单中的暂估材料明细不一致", zgcl.RCJName, zgcl.BillCode, zgcl.BillIdx));
                    }
                }

                return false;
            }
            // The reverse direction is checked only when the first one passes, so at most one
            // direction is reported.
            lstZgclOther = lstQDCL.Except(lstOtherCL, new ZgclListEquality()).ToList();
            if (lstZgclOther.Count > 0)
            {
                sb.AppendLine("提示：清单子目中的暂估材料与其他项目中的暂估材料不一致，具体如下，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (ProvisionalMaterial zgcl in lstZgclOther)
                    {
                        sb.AppendLine(string.Format(@"【编码{0}（序号{1}）】清单中的【{2}】暂估材料与其他暂估材料明细不一致", zgcl.BillCode, zgcl.BillIdx, zgcl.RCJName));
                    }
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// 检验暂估单价和暂估价
        /// </summary>
        /// <param name="zb"></param>
        /// <param name="tbStream"></param>
        /// <param name="sb"></param>
        /// <returns></returns>
        public virtual bool CheckZBYQGLJ(String zb, Stream tbStream, StringBuilder sb)
        {
            return true;
        }

        /// <summary>
        /// 企业定型
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="sb"></param>
        /// <returns></returns>
        public virtual bool CheckQDCL(Stream stream, StringBuilder sb)
        {
            // Holds one record per non-empty 清单项子目, with flags showing whether any material name
            // and any composition quota name appear inside it.
            List<ProvisionalMaterial> lstQDCL = new List<ProvisionalMaterial>();
            ProvisionalMaterial objCL = null;
            bool blnIsQD = false;
            string strQdIdx = "";
            string strGuid = "";
            string strQdCode = "";
            string strGuidAttr = "序号GUID";
            string strQdQDCL = "清单项子目";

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
                            if (reader.LocalName == strQdQDCL)
                            {
                                // Only a non-empty item opens a record, so a self-closing 清单项子目 is
                                // never reported.
                                if (!reader.IsEmptyElement)
                                {
                                    blnIsQD = true;
                                    objCL = new ProvisionalMaterial();
                                    objCL.haveRCJ = false;
                                    objCL.haveDE = false;
                                    lstQDCL.Add(objCL);
                                }
                            }
                            else if (blnIsQD && reader.LocalName == "清单项子目序号")
                            {
                                // blnIsQD and objCL are set and cleared together, so a record is
                                // open whenever this branch runs.
                                strGuid = reader.GetAttribute(strGuidAttr);
                                strQdIdx = GetCurrElementValue(reader);
                                objCL.BillIdx = strQdIdx;
                                objCL.BillGuid = strGuid;
                            }
                            else if (blnIsQD && reader.LocalName == "项目编码")
                            {
                                strQdCode = GetCurrElementValue(reader); 
                                objCL.BillCode = strQdCode;
                            }
                            else if (blnIsQD && reader.LocalName == "项目名称")
                                objCL.BillName =  GetCurrElementValue(reader);
                            else if (blnIsQD && objCL != null && reader.LocalName == "人材机明细-名称")
                            {
                                // One material name is enough to mark the item as having material
                                // detail.
                                objCL.RCJName = GetCurrElementValue(reader);
                                objCL.haveRCJ = true;
                            }
                            else if (blnIsQD && objCL != null && reader.LocalName == "组成子目定额名称")
                            {
                                objCL.haveDE=true;
                            }
                            break;

                        case XmlNodeType.EndElement:
                            if (reader.LocalName == strQdQDCL)
                            {
                                objCL = null;
                                strGuid = "";
                                strQdIdx = "";
                                strQdCode = "";
                                blnIsQD = false;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            finally
            {

            }

            // Items without material detail are reported first. If any exist, the composition
            // check below is never reached.
            List<ProvisionalMaterial> lstQDCLZgcl = lstQDCL.Where(p => p.haveRCJ == false).ToList<ProvisionalMaterial>();

            if (lstQDCLZgcl.Count > 0)
            {
                sb.AppendLine("提示：该文件中以下清单子目中缺失人工材料机械明细，请修正。");

                if (Common.SpecEdition)
                {
                    foreach (ProvisionalMaterial zql in lstQDCLZgcl)
                    {
                        sb.AppendLine(string.Format(@"清单序号：{0}，清单编码：{1}，清单名称：{2}", zql.BillIdx, zql.BillCode, zql.BillName));
                    }
                }
                return false;
            }
            // Runs only when every item has material detail, and lists the items that have no
            // 组成子目定额名称.
            lstQDCLZgcl = lstQDCL.Where(p => p.haveDE == false).ToList<ProvisionalMaterial>();
            if (lstQDCLZgcl.Count > 0)
            {
                sb.AppendLine("提示：该文件中以下清单子目中缺失综合单价组成明细，请修正。");
                if (Common.SpecEdition)
                {
                    foreach (ProvisionalMaterial zql in lstQDCLZgcl)
                    {
                        sb.AppendLine(string.Format(@"清单序号：{0}，清单编码：{1}，清单名称：{2}", zql.BillIdx, zql.BillCode, zql.BillName));
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 计算清单小计
        /// </summary>
        /// <param name="strXML"></param>
        /// <returns></returns>
        protected virtual double CalcQDXHJ(String strXML)
        {
            double dblTotal = 0f;
            double dblPrice = 0f;
            double dblAmount = 0f;
            double dblOrgTotal = 0f;
            string strNodeName = "";

            // Works on a separate copy of the item's markup, so it does not depend on the position
            // of the caller's reader.
            XmlTextReader reader = new XmlTextReader(new StringReader(strXML));

            while (reader.Read())
            {
                // Text is attributed to the most recent start tag, so values are read from
                // elements named exactly 综合单价, 工程量 or 合价 anywhere in the item. A later element
                // with the same name overwrites an earlier one.
                if (reader.NodeType == XmlNodeType.Element) strNodeName = reader.LocalName;
                if (reader.NodeType == XmlNodeType.Text && strNodeName == "综合单价")
                    dblPrice = reader.Value.Convert2Double();
                if (reader.NodeType == XmlNodeType.Text && strNodeName == "工程量")
                    dblAmount = reader.Value.Convert2Double();
                if (reader.NodeType == XmlNodeType.Text && strNodeName == "合价")
                    dblOrgTotal = reader.Value.Convert2Double();
            }

            // Example: 工程量 2 and 综合单价 3.5 give Dot2 of 7.0.
            dblTotal = (dblAmount * dblPrice).Dot2();

            // Both branches return the value read from 合价, because the product is returned only
            // when it equals that value. The totals therefore receive the stated 合价, or 0 when the
            // item has none.
            if (dblTotal != dblOrgTotal)
            {
                return dblOrgTotal;
            }

            return dblTotal;
        }

        /// <summary>
        /// 计算总价措施金额
        /// </summary>
        /// <param name="strXML"></param>
        /// <param name="ZJCSTotal"></param>
        /// <param name="AQWMCSTotal"></param>
        protected virtual void CalcZJCS(String strXML, out double ZJCSTotal, out double AQWMCSTotal)
        {
            // Both totals start at zero, so a section without items returns 0 for each.
            ZJCSTotal = 0f;
            AQWMCSTotal = 0f;
            double dblTemp = 0f;

            // True while inside a non-empty 安全防护文明施工措施项目, so items found there count toward both
            // totals.
            bool blnIsAQWM = false;

            XmlTextReader reader = new XmlTextReader(new StringReader(strXML));

            bool advanced = false;
            // ReadOuterXml already leaves the reader on the node after the item. advanced makes
            // the next pass examine that node instead of reading past it, so an item that directly
            // follows another is not skipped.
            while (advanced || reader.Read())
            {
                advanced = false;
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "安全防护文明施工措施项目" && !reader.IsEmptyElement)
                    blnIsAQWM = true;

                if (reader.NodeType == XmlNodeType.Element && (reader.LocalName == "总价措施项目子目" || reader.LocalName == "总价措施子目"))
                {
                    // Items nested in this item are consumed with it and summed inside
                    // CalcZJCSNode, so they are not added again at this level.
                    dblTemp = CalcZJCSNode(reader.ReadOuterXml());
                    advanced = true;
                    ZJCSTotal += dblTemp;
                    if (blnIsAQWM) AQWMCSTotal += dblTemp;
                }

                // This test also runs on the node where ReadOuterXml stopped in the same pass, so
                // a safety section that ends right after an item is closed before the next item is
                // read.
                if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "安全防护文明施工措施项目")
                    blnIsAQWM = false;
            }
        }

        /// <summary>
        /// 计算总价措施
        /// </summary>
        /// <param name="strXML"></param>
        /// <returns></returns>
        protected virtual double CalcZJCSNode(String strXML)
        {
            // The item's own stated amount, taken from the last 总价措施项目合计金额 text found at this
            // level.
            double dblOrgTotal = 0f;
            double dblTemp = 0f;
            // Set once the item has a child item. The result is then the sum of the children, and
            // the item's own stated amount is ignored. Example: a parent stating 100 with children
            // stating 60 and 30 returns 90.
            bool blnOver = false;
            string strNodeName = "";
            string strNodeName2 = "";

            XmlTextReader reader = new XmlTextReader(new StringReader(strXML));

            bool advanced = false;
            while (advanced || reader.Read())
            {
                advanced = false;
                if (reader.NodeType == XmlNodeType.Element) strNodeName2 = reader.LocalName;
                if (reader.NodeType == XmlNodeType.Element && (reader.LocalName == "总价措施项目子目" || reader.LocalName == "总价措施子目"))
                {
                    // The first item element seen is the one this call received, and any later one
                    // is a child.
                    if (strNodeName == "")
                        strNodeName = reader.LocalName;
                    else
                    {
                        blnOver = true;
                        // ReadOuterXml moves the reader past the child, onto the node after it,
                        // which the next pass handles without reading again. The child's own
                        // nested items are therefore counted only inside the recursive call, not
                        // again at this level.
                        dblTemp += CalcZJCSNode(reader.ReadOuterXml());
                        advanced = true;
                    }
                }

                // Children are consumed whole by ReadOuterXml, so an amount captured here belongs
                // to this item and never to a child.
                if (reader.NodeType == XmlNodeType.Text && strNodeName2 == "总价措施项目合计金额")
                    dblOrgTotal = reader.Value.Convert2Double();
            }
            if (blnOver)
                return dblTemp;
            else
                return dblOrgTotal;

        }

        /// <summary>
        /// 输出原始金额和计算金额
        /// </summary>
        /// <param name="dicTotal"></param>
        /// <param name="dicOrgTotal"></param>
        /// <param name="sb"></param>
        protected void PrintTotal(IDictionary<String, Double> dicTotal, IDictionary<String, Double> dicOrgTotal, StringBuilder sb)
        {
            // Stated values are written first, then the recomputed ones, including the extra
            // subtotals. Values use the default double-to-string conversion, so the number format
            // follows the current culture.
            sb.AppendLine("原始金额为：");
            foreach (var item in dicOrgTotal)
            {
                sb.AppendLine(item.Key + "：" + item.Value + "元");
            }
            sb.AppendLine("计算金额为：");
            foreach (var item in dicTotal)
            {
                sb.AppendLine(item.Key + "：" + item.Value + "元");
            }
        }

        /// <summary>
        /// An empty element returns an empty string and leaves the reader where it is. Otherwise
        /// ReadString reads the text and leaves the reader on the end tag, so the caller's next
        /// Read moves to the node after the element.
        /// </summary>
        protected String GetCurrElementValue(XmlReader reader)
        {
            if (reader.IsEmptyElement)
                return "";
            return reader.ReadString();
        }

    }
}
