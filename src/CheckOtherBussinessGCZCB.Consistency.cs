/*
 * Checks that a general-contracting bid agrees with the tender it was built on and with its bid
 * bill file. For a QTB it reads the tender's 报建编号, 标段号 and standard text version from the unpacked
 * tender XML. It then reads the same items and the bid total from the package XML and compares
 * them. Finally it compares them with the bill file, either by the bill's total item or, for other
 * bill versions, by the project data GetXmxxFromQdwj reads. Every failed comparison appends a
 * message and clears err. For any other package type only the package XML is read and the result
 * is "000".
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Config;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessGCZCB : ICheckOther
    {
        /// <summary>
        /// 工程总承包项目一致性检查方法：投标文件与选入的招标文件、投标工程量清单
        /// </summary>
        /// <param name="xmlStream">XML数据文件</param>
        /// <param name="qdwjStream">工程量清单XML数据文件</param>
        /// <param name="packInfo">包对象</param>
        /// <param name="packPath">解压目录，招标文件解压在其下的zbwj中</param>
        /// <param name="jsbTbwjPath">商务标内技术标投标文件的路径</param>
        /// <param name="err">是否通过</param>
        /// <param name="msg">提示信息</param>
        /// <returns>B002-校验未通过，000-校验通过</returns>
        public static string CheckXmyzx(Stream xmlStream, Stream qdwjStream, PackageInfo packInfo, string packPath, string jsbTbwjPath, out bool err, out string msg)
        {
            err = true;
            msg = "";
            StringBuilder msgSB = new StringBuilder();

            // The stream is rewound so the whole XML is loaded even if earlier checks have read
            // from it.
            xmlStream.Seek(0, SeekOrigin.Begin);
            xmlStream.Position = 0;
            XElement el = null;
            XmxxInfo xmInfo = new XmxxInfo();
            string code = "";
            string zbBjbh = "";//招标文件报建编号
            string zbBdh = "";//招标文件标段号
            string zbBzwbbh = "";//招标文件标准文本版本号
            string wtdlr = "";//委托代理人姓名
            List<XElement> tbrData = new List<XElement>();//投标人成员名单与委托代理人所在的数据项、数据表：整本取自本文件，商务标取自其技术标投标文件

            // The tender is read only for a bid; it was unpacked under packPath\zbwj.
            if (packInfo.PackageType == WjType.QTB)
            {
                // A missing tender folder gives an empty array instead of an exception, so it is
                // reported by the length check below.
                string[] zbFileArray = Directory.Exists(packPath + "\\zbwj\\工程总承包电子招标正文") ? Directory.GetFiles(packPath + "\\zbwj\\工程总承包电子招标正文") : new string[0];
                // The match ignores case, so "ABCZB.XML" is found as well.
                string zbFileName = zbFileArray.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));
                if (zbFileArray.Length == 0)
                {
                    msgSB.AppendLine("工程总承包招标电子文件中工程总承包电子招标XML数据文件不存在");
                    err = false;
                }
                // When the folder has files but none ends in zb.xml, zbFileName is null and the
                // load throws into the catch below. A missing attribute lands there too. The
                // tender values then stay empty, and so the 报建编号 and 标段号 comparisons below fail
                // unless the bid values are empty too.
                try
                {
                    XElement zbelRoot = XElement.Load(zbFileName);
                    zbBzwbbh = zbelRoot.Attribute("标准文本版本号").Value;
                    el = zbelRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "QZ01000001");
                    if (el != null) zbBjbh = el.Value;
                    el = zbelRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "QZ01000002");
                    if (el != null) zbBdh = el.Value;
                }
                catch (Exception ex)
                {
                    msgSB.AppendLine("读取工程总承包招标电子文件中工程总承包电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message);
                    err = false;
                }
            }

            using (XmlReader xr = XmlReader.Create(xmlStream))
            {
                // This try has no catch: a missing 标准文本版本号 or 数据项代码 attribute leaves the method as
                // an exception, and the finally only releases the tree.
                XElement elRoot = XElement.Load(xr);
                try
                {
                    xmInfo.version = new VerInfo();
                    xmInfo.version.dataVersion = elRoot.Attribute("标准文本版本号").Value;

                    // Tender items use the QZ prefix and all other package types the QT prefix.
                    // Only a QTB's values are compared later.
                    code = packInfo.PackageType == WjType.QZB ? "QZ01000001" : "QT01000001";
                    el = elRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (el != null) xmInfo.ReportCode = el.Value;

                    code = packInfo.PackageType == WjType.QZB ? "QZ01000002" : "QT01000002";
                    el = elRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (el != null) xmInfo.BidSectionNo = el.Value;

                    if (packInfo.PackageType == WjType.QTB)
                    {
                        //投标总价
                        decimal tempdecimal;
                        el = elRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "QT01020009");
                        // An absent or non-numeric total leaves BidTotal as it was, and that value
                        // is what gets compared with the bill below.
                        if (el != null && decimal.TryParse(el.Value, out tempdecimal)) xmInfo.BidTotal = tempdecimal;
                        // The list keeps its elements after elRoot is cleared below: only 正文 is
                        // detached from the root, its children stay with it.
                        if (packInfo.TbwjlType != EnumClass.TbwjType.商务标) tbrData = elRoot.Element("正文").Elements().ToList();
                    }
                }
                finally
                {
                    elRoot.RemoveAll();
                    elRoot = null;
                }
            }

            if (packInfo.PackageType == WjType.QTB)
            {
                // The version agreement check is skipped when either version is empty.
                if (!string.IsNullOrEmpty(zbBzwbbh) && !string.IsNullOrEmpty(xmInfo.version.dataVersion))
                {
                    // A null list means the versions must be equal, an empty list means the bid may
                    // not be older than the tender, otherwise the tender's version must be listed.
                    List<string> verRanges = VerConfigGCZCB.GetFileVersionForCheckTbwjAndZbwjAgreement(xmInfo.version.dataVersion);
                    if (verRanges == null)
                    {
                        if (zbBzwbbh != xmInfo.version.dataVersion)
                        {
                            msgSB.AppendLine(string.Format("投标文件的标准文本版本号（{0}）与选入的招标文件的标准文本版本号（{1}）需保持一致", xmInfo.version.dataVersion, zbBzwbbh));
                            err = false;
                        }
                    }
                    else if (verRanges.Count == 0)
                    {
                        // FileVersionDbForYs returns a negative value when the bid's version is
                        // lower than the tender's.
                        if (CheckHelper.FileVersionDbForYs(xmInfo.version.dataVersion, zbBzwbbh) < 0)
                        {
                            msgSB.AppendLine(string.Format("投标文件的标准文本版本号（{0}）不能低于选入的招标文件的标准文本版本号（{1}）", xmInfo.version.dataVersion, zbBzwbbh));
                            err = false;
                        }
                    }
                    else
                    {
                        if (!verRanges.Contains(zbBzwbbh))
                        {
                            msgSB.AppendLine(string.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", zbBzwbbh, xmInfo.version.dataVersion, string.Join("、", verRanges)));
                            err = false;
                        }
                    }
                }
                //报建编号
                if (xmInfo.ReportCode != zbBjbh)
                {
                    msgSB.AppendLine("数据项【报建编号QT01000001（" + xmInfo.ReportCode + "）】 与选入的招标文件下数据项【报建编号QZ01000001（" + zbBjbh + "）】不一致");
                    err = false;
                }
                //标段号
                if (xmInfo.BidSectionNo != zbBdh)
                {
                    msgSB.AppendLine("数据项【标段号QT01000002（" + xmInfo.BidSectionNo + "）】 与选入的招标文件下数据项【标段号QZ01000002（" + zbBdh + "）】不一致");
                    err = false;
                }

                // 与投标工程量清单XML数据文件的一致性：只在投标文件带清单时（整本、商务标）。
                // 数据模板格式的清单（Ver1.2-2020 为公路养护格式、Ver1.1-2024 为通用格式）不带报建编号、标段号与投标人，按代码读其投标报价或总价
                if (qdwjStream != null && (packInfo.verInfo.qdVersion == "Ver_1_2_2020" || packInfo.verInfo.qdVersion == "Ver_1_1_2024"))
                {
                    qdwjStream.Seek(0, SeekOrigin.Begin);
                    code = packInfo.verInfo.qdVersion == "Ver_1_1_2024" ? "QD050018" : "QD020013";
                    // First throws when the bill has no item with this code, and decimal.Parse
                    // throws when its value is not a number. Neither is caught here.
                    el = XElement.Load(qdwjStream).Element("正文").Elements("数据项子目").First(c => c.Attribute("数据项代码").Value == code);
                    // The comparison is by decimal value, so a bid total of 100.00 matches a bill
                    // value of "100".
                    if (xmInfo.BidTotal != decimal.Parse(el.Value))
                    {
                        msgSB.AppendLine(string.Format("数据项【投标总价QT01020009（{0}）】 与【投标工程量清单XML数据文件】中的数据项【{1}{2}（{3}）】不一致", xmInfo.BidTotal, el.Attribute("数据项名称").Value, code, el.Value));
                        err = false;
                    }
                }
                else if (qdwjStream != null)
                {
                    XmxxInfo qdInfo = new XmxxInfo();
                    // Bills other than the data-template ones carry project data of their own,
                    // which is read into qdInfo for the comparisons below.
                    CheckOtherBussinessSg.GetXmxxFromQdwj(qdwjStream, qdInfo, packInfo.verInfo.qdVersion);

                    if (xmInfo.ReportCode != qdInfo.ReportCode)
                    {
                        msgSB.AppendLine(string.Format("数据项【报建编号QT01000001（{0}）】 与【投标工程量清单XML数据文件】中的【工程报建号（{1}）】不一致", xmInfo.ReportCode, qdInfo.ReportCode));
                        err = false;
                    }
                    if (xmInfo.BidSectionNo != qdInfo.BidSectionNo)
                    {
                        msgSB.AppendLine(string.Format("数据项【标段号QT01000002（{0}）】 与【投标工程量清单XML数据文件】中的【标段号（{1}）】不一致", xmInfo.BidSectionNo, qdInfo.BidSectionNo));
                        err = false;
                    }

                    //投标人、法定代表人及委托代理人：商务标取自其技术标投标文件
                    string jsbTs = "";
                    // jsbTs prefixes the messages so that they point at the technical bid file
                    // when the data came from there.
                    if (packInfo.TbwjlType == EnumClass.TbwjType.商务标)
                    {
                        tbrData = XmlValidtion.GetJsbSjbAndSjx(jsbTbwjPath);
                        jsbTs = "技术标投标文件中";
                    }
                    xmInfo.sqdlrList = new List<string>();
                    xmInfo.tbrList = new List<string>();
                    // The 委托代理人 goes into the same list as the legal representatives and is kept
                    // as wtdlr so the message can show it separately.
                    el = tbrData.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QT01030011");
                    if (el != null)
                    {
                        xmInfo.sqdlrList.Add(el.Value);
                        wtdlr = el.Value;
                    }
                    el = tbrData.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QT01060016");
                    if (el != null)
                    {
                        // Each row of 投标人成员名单 adds one bidder name, from column 02, and one legal
                        // representative, from column 04. A row may contribute none or several if
                        // columns repeat or are absent.
                        foreach (XElement row in el.Elements("数据行子目"))
                        {
                            xmInfo.tbrList.AddRange(row.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "QT0106001602").Select(p => p.Value));
                            xmInfo.sqdlrList.AddRange(row.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "QT0106001604").Select(p => p.Value));
                        }
                    }
                    // The bill's signer passes when it equals the 委托代理人 or any member's legal
                    // representative. The message lists the representatives without the 委托代理人's
                    // name.
                    if (!xmInfo.sqdlrList.Contains(qdInfo.AgentName))
                    {
                        msgSB.AppendLine(string.Format(jsbTs + "数据表【投标人成员名单（QT01060016）】下的数据列【法定代表人QT0106001604（{0}）】不包含【投标工程量清单XML数据文件】中的【投标-投标人法定代表人或其授权人（{1}）】或数据项【委托代理人姓名QT01030011（{2}）】 与【投标工程量清单XML数据文件】中的【投标-投标人法定代表人或其授权人（{1}）】不一致",
                            string.Join("、", xmInfo.sqdlrList.Where(c => c != wtdlr).ToList()), qdInfo.AgentName, wtdlr));
                        err = false;
                    }
                    // The bill's bidder must equal one of the member names exactly, including case
                    // and spacing.
                    if (!xmInfo.tbrList.Contains(qdInfo.Bidder))
                    {
                        msgSB.AppendLine(string.Format(jsbTs + "数据表【投标人成员名单（QT01060016）】下的数据列【投标人名称（QT0106001602）】不包含【投标工程量清单XML数据文件】中的【投标人（{0}）】", qdInfo.Bidder));
                        err = false;
                    }

                    if (xmInfo.BidTotal != qdInfo.BidTotal)
                    {
                        msgSB.AppendLine(string.Format("数据项【投标总价QT01020009（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-总合计（{1}）】不一致", xmInfo.BidTotal, qdInfo.BidTotal));
                        err = false;
                    }
                }
            }

            msg = msgSB.ToString();
            return err ? "000" : "B002";
        }
    }
}
