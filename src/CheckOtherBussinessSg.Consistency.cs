/*
 * Checks that a construction tender or bid XML data file agrees with its bill-of-quantities XML
 * and, for a bid package, with the tender file unpacked under the package folder. It reports the
 * result as a code plus a message. Most project specialties and bid-file types are handed to
 * sibling checker classes. The remaining case runs inline in four stages: it rewinds both streams,
 * reads the selected tender file's values when the package is a bid, parses the main XML into one
 * XmxxInfo and the bill into a second, and then compares them. Every failed check adds a line to a
 * shared StringBuilder and clears err, so a single call reports all mismatches.
 */
namespace Selrivik.EbidFile {
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Web.Script.Serialization;
    using System.Xml;
    using System.Xml.Linq;
    using Selrivik.EbidFile.Business;
    using Selrivik.EbidFile.Helper;
    using Selrivik.EbidFile.Config;
    using Selrivik.EbidFile.ValidateData;

    #region 冀标施工标与招标文件一致性检验
    /// <summary>
    /// 冀标施工标与招标文件一致性检验
    /// </summary>
    public partial class CheckOtherBussinessSg : Selrivik.EbidFile.Business.ICheckOther {

        /// <summary>
        /// 投标文件的工程量清单(施工)XML数据文件与施工招标文件中对应信息的一致性
        /// </summary>
        /// <param name="xmlStream">施工电子招标/投标XML数据文件</param>
        /// <param name="qdwjStream">工程量清单(施工)XML数据文件</param>
        /// <param name="err">返回值</param>
        /// <param name="msg">返回值</param>
        public static string CheckXmyzx(Stream xmlStream, Stream qdwjStream, PackageInfo packInfo, string packPath, string jsbTbwjPath, out bool err, out string msg) {
            // Every branch below assigns this code, so the single return at the end always has a
            // value; "000" means no inline check failed and "B002" means at least one did.
            string bz; //返回值
            // 公路养护
            if (packInfo.zyType == EnumClass.ZyType.公路养护) {
                // The highway-maintenance checker takes no technical-bid file path, so jsbTbwjPath
                // is not passed on this path.
                bz = CheckOtherBussinessSgForGLYH.CheckXmyzx(xmlStream, qdwjStream, packInfo, packPath, out err, out msg);
            } else  if (packInfo .zyType == EnumClass.ZyType.园林绿化)
            {
                if (packInfo.TbwjlType == EnumClass.TbwjType.技术标)
                {
                    // A technical bid is checked without the bill of quantities, so null is passed
                    // in place of qdwjStream; the same pattern repeats for the water-conservancy
                    // and default specialties.
                    bz = CheckOtherBussinessSgForYLJs.CheckXmyzx(xmlStream, null, packInfo, packPath, jsbTbwjPath, out err, out msg);
                }
                else if(packInfo .TbwjlType ==EnumClass .TbwjType .商务标)
                {
                    bz = CheckOtherBussinessSgForYLSw.CheckXmyzx(xmlStream, qdwjStream, packInfo, packPath, jsbTbwjPath, out err, out msg);
                }
                else
                {
                    // Landscaping packages that are neither a technical nor a commercial bid go to
                    // the general landscaping checker, which, like the highway one, takes no
                    // technical-bid path.
                    bz = CheckOtherBussinessSgForYL.CheckXmyzx(xmlStream, qdwjStream, packInfo, packPath, out err, out msg);
                }
            }
            else  if (packInfo .zyType==EnumClass .ZyType.水利)
            {
                if (packInfo.TbwjlType == EnumClass.TbwjType.技术标)
                {
                    bz = CheckOtherBussinessSgForSLJs.CheckXmyzx(xmlStream, null, packInfo, packPath, jsbTbwjPath, out err, out msg);
                }
                else if (packInfo.TbwjlType == EnumClass.TbwjType.商务标)
                {
                    bz = CheckOtherBussinessSgForSLSw.CheckXmyzx(xmlStream, qdwjStream, packInfo, packPath, jsbTbwjPath, out err, out msg);
                }
                else
                {
                    bz = CheckOtherBussinessSgForSL.CheckXmyzx(xmlStream, qdwjStream, packInfo, packPath, out err, out msg);
                }
            }
            else if (packInfo.zyType == EnumClass.ZyType.通用)
            {
                // The general-purpose checker receives only the main XML stream and never sees the
                // bill of quantities.
                bz = CheckOtherBussinessSgForTY.CheckXmyzx(xmlStream,  packInfo, packPath, out err, out msg);
            }
            else  if (packInfo.zyType==EnumClass .ZyType .公路)
            {
                bz = CheckOtherBussinessSgForGL.CheckXmyzx(xmlStream, qdwjStream, packInfo, packPath, out err, out msg);
            }
            else
            {
                if (packInfo.TbwjlType == EnumClass.TbwjType.技术标)
                {
                    // Only packages of the default specialty that are marked as a technical or
                    // commercial bid leave here; every other case falls through to the inline
                    // checks below.
                    bz = CheckOtherBussinessSgJs.CheckXmyzx(xmlStream, null, packInfo, packPath, jsbTbwjPath, out err, out msg);
                }
                else if(packInfo.TbwjlType == EnumClass.TbwjType.商务标)
                {
                    bz = CheckOtherBussinessSgSw.CheckXmyzx(xmlStream, qdwjStream, packInfo, packPath, jsbTbwjPath, out err, out msg);
                }
                else
                {
                    // err starts as true ("passed") and is only ever set to false by a failing
                    // check, never reset, so one failure anywhere decides the final code.
                    err = true;
                    msg = "";
                    StringBuilder sb = new StringBuilder();

                    // Both streams are rewound to the start, because a caller may already have
                    // read them; without this the XML readers below would start mid-stream and
                    // fail or see partial data.
                    xmlStream.Seek(0, SeekOrigin.Begin);
                    xmlStream.Position = 0;
                    qdwjStream.Seek(0, SeekOrigin.Begin);
                    qdwjStream.Position = 0;

                    // Reused for each lookup; every lookup overwrites it before testing it for
                    // null, so a value left from an earlier lookup is never read by mistake.
                    XElement node = null;
                    //当前文件的项目信息
                    XmxxInfo xmxxInfo = new XmxxInfo();
                    //工程量清单的项目信息
                    XmxxInfo xmxxInfoZb = new XmxxInfo();
                    //数据项代码
                    string code = "";
                    //施工招标-报建编号
                    string zbBjbh = "";
                    //施工招标-标段号
                    string zbBdh = "";
                    //选入标准文件版本号
                    string bzwjVersion = "";
                    //选入应用文件版本号
                    string yywjVersion = "";
                    //授权代理人姓名
                    string sqdlr = "";
                    //选入施工招标-是否接受联合体
                    bool zbSfjslht = true;
                    //选入施工招标-是否为投标保函
                    bool zbSftbbh = false;
                    //选入标准文件&招标文件--招标条款--主文件8. 中小企业声明函-中小企业份额划分方式
                    string zbZxqyfehffs = "";
                    //选入施工招标-过渡期澄清低价法
                    string guodqcqdjf = "";
                    //选入的施工招标xml文件--评标方法定义--标段名称
                    string zbPbff_Bdmc = "";
                    //选入施工招标-CZ01020178
                    string zbQYBhSmh_ZXQYFEHFFS = "";

                    // Set when the data version compares at or above C_Ver1_42_2019. It chooses
                    // the newer bill reader for the tender package and adds the VAT and
                    // tax-exclusive columns to the provisional-sum rows and their comparison.
                    bool is_gsdz_new = (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_42_2019") >= 0);


                    // The selected tender file is read only for a bid package (CTB). For other
                    // package types all the zb* values and the two version strings keep the
                    // defaults set above, and the later checks compare against those defaults.
                    if (packInfo.PackageType == WjType.CTB)
                    {
                        // A missing folder yields an empty array instead of an exception, so the
                        // empty case is reported by the check just below.
                        string[] files = Directory.Exists(packPath + "\\zbwj\\施工电子招标正文") ? Directory.GetFiles(packPath + "\\zbwj\\施工电子招标正文") : new string[0];
                        // The match is case-insensitive because the path is lowered first; for
                        // example, "…\ABCZB.XML" ends with "zb.xml" and is chosen, and the first
                        // such file in directory order wins.
                        string zblcbPath = files.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));

                        // err is cleared here, but execution continues into the try below, which
                        // then also tries to load the file.
                        if (files.Length == 0)
                        {
                            sb.AppendLine("施工招标电子文件中施工电子招标XML数据文件不存在");
                            err = false;
                        }

                        try
                        {
                            // A missing file, malformed XML, or a data item lacking its 数据项代码
                            // attribute throws inside this block. The catch then records one
                            // message, and any fields not yet read keep their defaults.
                            XElement Ele_ZBA = XElement.Load(zblcbPath);

                            // These two attributes are compared with the bid's own versions in the
                            // version check of the bid branch further down.
                            bzwjVersion = Ele_ZBA.Attribute("标准文本版本号").Value;
                            yywjVersion = Ele_ZBA.Attribute("应用文本版本号").Value;

                            // Each lookup takes the first 数据项子目 whose 数据项代码 equals the given code;
                            // an absent item leaves the matching variable at its default.
                            node = Ele_ZBA.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CZ01010073").FirstOrDefault();
                            if (node != null) zbBjbh = node.Value;

                            node = Ele_ZBA.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CZ01010074").FirstOrDefault();
                            if (node != null) zbBdh = node.Value;

                            node = Ele_ZBA.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CZ01020030").FirstOrDefault();
                            // A missing item leaves the default true (joint bids accepted); only
                            // the exact text "是" keeps it true, and any other value makes it
                            // false.
                            if (node != null) zbSfjslht = node.Value == "是" ? true : false;

                            node = Ele_ZBA.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CZ01020086").FirstOrDefault();
                            // Only the exact text "投标保函" turns this on. A missing item leaves it
                            // false, so the bid is then expected not to claim a guarantee.
                            if (node != null) zbSftbbh = node.Value == "投标保函" ? true : false;

                            node = Ele_ZBA.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CZ01010175").FirstOrDefault();
                            if (node != null) zbZxqyfehffs = node.Value;

                            node = Ele_ZBA.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CZ01020180").FirstOrDefault();
                            // Only the two clarified low-price method names are kept; any other
                            // value leaves guodqcqdjf empty, and the bid-file-type check further
                            // down then requires CT01000044 to be blank.
                            if (node != null && (node.Value == "澄清低价法" || node.Value == "有担保的澄清低价法")) guodqcqdjf = node.Value;

                            node = Ele_ZBA.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CZ01020008").FirstOrDefault();
                            if (node != null) zbPbff_Bdmc = node.Value;

                            node = Ele_ZBA.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CZ01020178").FirstOrDefault();
                            if (node != null) zbQYBhSmh_ZXQYFEHFFS = node.Value;
                        }
                        catch (Exception ex)
                        {
                            // The exception text is appended so the cause reaches the user; the
                            // bid file itself is still checked below.
                            sb.AppendLine("读取施工招标电子文件中施工电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message);
                            err = false;
                        }
                    }


                    // The main XML is parsed outside the try/finally, so a malformed document
                    // throws out of this method and no code or message is produced.
                    using (XmlReader xr = XmlReader.Create(xmlStream))
                    {
                        // The whole document is loaded into memory; the finally block clears it
                        // once all values have been copied into xmxxInfo.
                        XElement file = XElement.Load(xr);

                        try
                        {

                            #region 冀标文件新添加的数据项
                            //标准文本版本信息
                            xmxxInfo.version = new VerInfo();
                            // Throws if either version attribute is missing. The finally block
                            // still runs, and the exception then leaves the method.
                            xmxxInfo.version.dataVersion = file.Attribute("标准文本版本号").Value;
                            xmxxInfo.version.fileVersion = file.Attribute("应用文本版本号").Value;
                            #endregion

                            // The item code depends on the package type; for example, a tender
                            // package (CZB) reads CZ01010073, and any other package reads
                            // CT01000001.
                            code = packInfo.PackageType == WjType.CZB ? "CZ01010073" : "CT01000001"; //报建编号
                            node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == code).FirstOrDefault();
                            if (node != null) xmxxInfo.ReportCode = node.Value;

                            code = packInfo.PackageType == WjType.CZB ? "CZ01010074" : "CT01000002"; //标段号
                            node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == code).FirstOrDefault();
                            if (node != null) xmxxInfo.BidSectionNo = node.Value;

                            code = packInfo.PackageType == WjType.CZB ? "CZ01020008" : "CT01000004"; //标段名称
                            node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == code).FirstOrDefault();
                            if (node != null) xmxxInfo.ProjectName = node.Value;

                            // A tender package collects its tenderer, total cost and
                            // provisional-sum table here. Any other package is treated as a bid
                            // and runs the bid-side rules in the else branch.
                            if (packInfo.PackageType == WjType.CZB)
                            {
                                //招标电子文件中施工电子招标XML数据文件
                                code = "CZ01020002"; //招标人
                                node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == code).FirstOrDefault();
                                if (node != null) xmxxInfo.Tenderer = node.Value;

                                //施工电子招标XML数据文件--数据数据项--CZ01000091--总造价
                                code = "CZ01000091";
                                node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == code).FirstOrDefault();
                                // The total-cost text is stored as is, in the field named
                                // CostEngineer. The bill reader chosen just after this fills
                                // xmxxInfoZb, for comparison with the values gathered here.
                                if (node != null) xmxxInfo.CostEngineer = node.Value;
                                //获取招标人工程量清单
                                if (is_gsdz_new) GetZygczgjFor2025(xmxxInfoZb, qdwjStream);
                                else GetZygczgj(xmxxInfoZb, qdwjStream);
                                // For these listed data versions the provisional-sum table is not
                                // read, so MaterialEstimateList stays null and the list comparison
                                // later is skipped.
                                List<string> verSg = new List<string>()
                            {
                               "C_Ver1_4_2019","C_Ver1_5_2019","C_Ver1_6_2019","C_Ver1_10_2019","C_Ver1_11_2019","C_Ver1_12_2019"

                            };
                                // An exact string match is used; a data version missing from the
                                // list, including an empty one, gets the table read.
                                if (!verSg.Contains(packInfo.verInfo.dataVersion))
                                {
                                    xmxxInfo.MaterialEstimateList = new List<MaterialEstimateInfo>();
                                    //施工电子招标XML数据文件--数据表代码--CZ01020161--（专业工程暂估价列表）
                                    node = file.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "CZ01020161").FirstOrDefault();
                                    // Only the first table with code CZ01020161 is read; a table
                                    // with no rows leaves the list empty rather than null.
                                    if (node != null && node.Elements("数据行子目").Count() > 0)
                                    {
                                        foreach (XElement item in node.Elements("数据行子目").ToList())
                                        {
                                            MaterialEstimateInfo zyinfo = new MaterialEstimateInfo();
                                            //施工电子招标XML数据文件--数据表代码--CZ01020161--（专业工程暂估价列表）--CZ0102016102--名称
                                            XElement item_CZ0102016102 = item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CZ0102016102").FirstOrDefault();
                                            if (item_CZ0102016102 != null) zyinfo.Name = item_CZ0102016102.Value;
                                            //施工电子招标XML数据文件--数据表代码--CZ01020161--（专业工程暂估价列表）--CZ0102016106--含税价格
                                            XElement item_CZ0102016106 = item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CZ0102016106").FirstOrDefault();
                                            // An amount that is not a number, like a missing
                                            // column, leaves the field empty, so the row is
                                            // reported as differing from the bill.
                                            decimal amountDe;
                                            if (item_CZ0102016106 != null && decimal.TryParse(item_CZ0102016106.Value, out amountDe)) zyinfo.Amount = amountDe;

                                            // These two columns are read only under the newer data
                                            // versions; otherwise Vat and AmountExclTax keep their
                                            // defaults on both sides of the later comparison.
                                            if (is_gsdz_new)
                                            {
                                                //施工电子招标XML数据文件--数据表代码--CZ01020161--（专业工程暂估价列表）--增值税
                                                XElement item_CZ0102016107 = item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CZ0102016107").FirstOrDefault();
                                                if (item_CZ0102016107 != null && decimal.TryParse(item_CZ0102016107.Value, out amountDe)) zyinfo.Vat = amountDe;
                                                //施工电子招标XML数据文件--数据表代码--CZ01020161--（专业工程暂估价列表）--CZ0102016108--不含税
                                                XElement item_CZ0102016108 = item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CZ0102016108").FirstOrDefault();
                                                if (item_CZ0102016108 != null && decimal.TryParse(item_CZ0102016108.Value, out amountDe)) zyinfo.AmountExclTax = amountDe;
                                            }
                                            // Rows are added in document order. The later
                                            // comparison works on formatted strings and ignores
                                            // order, but duplicate rows matter through the count
                                            // check.
                                            xmxxInfo.MaterialEstimateList.Add(zyinfo);
                                        }
                                    }


                                }

                            }
                            else
                            {
                                //投标电子文件中施工电子投标XML数据文件

                                //施工电子投标XML数据文件--数据数据项--CT01000044--投标文件类型
                                node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CT01000044").FirstOrDefault();
                                // The bid-file-type rule applies only when the item exists; a bid
                                // file without CT01000044 passes this check in either case.
                                if (node != null)
                                {
                                    // guodqcqdjf holds a value only when a bid package read a
                                    // clarified low-price method from the tender file. Otherwise
                                    // the item must be blank, and any text in it fails.
                                    if (guodqcqdjf == "澄清低价法" || guodqcqdjf == "有担保的澄清低价法")
                                    {
                                        if (string.IsNullOrEmpty(node.Value))
                                        {
                                            sb.AppendLine("当招标文件【评标办法名称（CZ01020180）】的值为“澄清低价法”时，数据项【投标文件类型（CT01000044）】必填。");
                                            err = false;
                                        }
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(node.Value))
                                        {
                                            sb.AppendLine("当招标文件【评标办法名称（CZ01020180）】的值不为“澄清低价法”时，数据项【投标文件类型（CT01000044）】不填。");
                                            err = false;
                                        }
                                    }
                                }

                                //是否联合体
                                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_20_2019") >= 0)
                                {
                                    //施工电子投标XML数据文件--数据数据项--CT01010011
                                    node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CT01010011").FirstOrDefault();
                                    // This rule applies from data version C_Ver1_20_2019 on, and
                                    // only when CT01010011 is present. If the tender accepts joint
                                    // bids the value must be filled; otherwise it must be blank.
                                    if (node != null)
                                    {
                                        if (zbSfjslht)
                                        {
                                            if (string.IsNullOrEmpty(node.Value))
                                            {
                                                sb.AppendLine("当招标文件【是否接受联合体（CZ01020030）】的值为“是”时，数据项【是否联合体（CT01010011）】必填，否则不填。");
                                                err = false;
                                            }
                                        }
                                        else
                                        {
                                            if (!string.IsNullOrEmpty(node.Value))
                                            {
                                                sb.AppendLine("当招标文件【是否接受联合体（CZ01020030）】的值为“否”时，数据项【是否联合体（CT01010011）】不填。");
                                                err = false;
                                            }
                                        }
                                    }
                                }
                                // Computed before the C_Ver1_36_2019 gate, but it is only used
                                // inside that gate, to add the second guarantee item from
                                // C_Ver1_41_2019 on.
                                bool is_lzz = (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_41_2019") >= 0);
                                // The first guarantee item (CT01010050) is checked from
                                // C_Ver1_36_2019 on.
                                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_36_2019") >= 0)
                                {
                                    //是否为投标保函1
                                    node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CT01010050").FirstOrDefault();
                                    // When the tender requires a guarantee, CT01010050 must read
                                    // exactly "是", and a missing item fails. Otherwise only the
                                    // exact value "是" fails, so a missing or differently worded
                                    // item passes.
                                    if (zbSftbbh)
                                    {
                                        // The null test comes first so a missing item is reported
                                        // rather than dereferenced.
                                        if (node == null || node.Value != "是")
                                        {
                                            sb.AppendLine("当招标文件【投标保证金的形式（CZ01020086）】的值为“投标保函”时，数据项【是否为投标保函（CT01010050）】的值为“是”。");
                                            err = false;
                                        }
                                    }
                                    else
                                    {
                                        // The null test comes first, so a missing item passes in
                                        // the no-guarantee case.
                                        if (node != null && node.Value == "是")
                                        {
                                            sb.AppendLine("当招标文件【投标保证金的形式（CZ01020086）】的值不为“投标保函”时，数据项【是否为投标保函（CT01010050）】的值为“否”。");
                                            err = false;
                                        }
                                    }
                                    //冀标20240621更新，投标文件数据项增加《是否为投标保函2》电子投标保函是也可以，现场开标方式同时提交电子投标保函、纸质投标保函的也可以
                                    if (is_lzz)
                                    {
                                        //是否为投标保函2
                                        node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CT01030059").FirstOrDefault();
                                        // This applies the same rule to CT01030059, so both
                                        // guarantee items must agree with the tender's guarantee
                                        // form.
                                        if (zbSftbbh)
                                        {
                                            if (node.Value != "是")
                                            {
                                                sb.AppendLine("当招标文件【投标保证金的形式（CZ01020086）】的值为“投标保函”时，数据项【是否为投标保函2（CT01030059）】的值为“是”。");
                                                err = false;
                                            }
                                        }
                                        else
                                        {
                                            if (node.Value == "是")
                                            {
                                                sb.AppendLine("当招标文件【投标保证金的形式（CZ01020086）】的值不为“投标保函”时，数据项【是否为投标保函2（CT01030059）】的值为“否”。");
                                                err = false;
                                            }
                                        }
                                    }
                                }


                                //2019--7.1发布将去掉电子保函--------(附件资料类型)
                                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_21_2019") >= 0)
                                {
                                    // From C_Ver1_21_2019 on, a tender that requires a guarantee
                                    // also needs a matching attachment row in the bid. With no
                                    // guarantee required, nothing is checked.
                                    if (zbSftbbh)
                                    {
                                        string name = "投标保函";
                                        // The table code is CT01040041 by default, and from
                                        // C_Ver1_29_2019 on it becomes CT01040042. The name column
                                        // code is built from it below.
                                        string tableCode = "CT01040041";
                                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion)
                                            && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_29_2019") >= 0)
                                        {
                                            tableCode = "CT01040042";
                                        }
                                        // Only these two exact versions expect the longer
                                        // attachment name; every other version looks for "投标保函".
                                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) &&
                                            (packInfo.verInfo.dataVersion == "C_Ver1_23_2019" || packInfo.verInfo.dataVersion == "C_Ver1_24_2019"))
                                        {
                                            name = "投标保函及其基本账户证明";
                                        }
                                        // Stays false unless some row in some table with the
                                        // chosen code carries the expected attachment name.
                                        bool flag = false;
                                        // All tables with the code are searched, not just the
                                        // first, so the attachment may sit in any of them.
                                        List<XElement> tables = file.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == tableCode).ToList();
                                        foreach (var table in tables)
                                        {
                                            if (table.Elements("数据行子目").Count() > 0)
                                            {
                                                foreach (var row in table.Elements("数据行子目"))
                                                {
                                                    // The column code is the table code plus "02"; for
                                                    // example, table CT01040042 gives column
                                                    // CT0104004202.
                                                    XElement nameColumn = row.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == tableCode + "02").FirstOrDefault();
                                                    if (nameColumn != null && nameColumn.Value == name)
                                                    {
                                                        flag = true;
                                                        break;
                                                    }

                                                }
                                            }
                                        }
                                        // break leaves only the row loop, but flag is never reset,
                                        // so one match anywhere is enough to pass.
                                        if (!flag)
                                        {
                                            sb.AppendLine("当招标文件【投标保证金形式（CZ01020086）】的值为“投标保函”时，数据表【附件（" + tableCode + "）】件中必须包含附件名称为“" + name + "”的 PDF 文件。");
                                            err = false;
                                        }

                                    }
                                }

                                // From C_Ver1_23_2019 on, each bidder row's SME column must agree
                                // with the tender's SME share mode: filled when the share is
                                // reserved, and blank otherwise.
                                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_23_2019") >= 0)
                                {


                                    // Counts bidder rows by whether the SME column is filled: key
                                    // "1" for filled and "0" for blank or missing. For example,
                                    // three rows with two filled give {"1": 2, "0": 1}; only which
                                    // keys exist is tested.
                                    Dictionary<string, int> dic_gsqydzf = new Dictionary<string, int>();
                                    List<XElement> tables = file.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "CT01020018").ToList();
                                    foreach (var table in tables)
                                    {
                                        if (table.Elements("数据行子目").Count() > 0)
                                        {
                                            foreach (var row in table.Elements("数据行子目"))
                                            {

                                                XElement c_CT0102001810 = row.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0102001810").FirstOrDefault();
                                                // A blank value counts the same as a missing column.
                                                if (c_CT0102001810 != null && !string.IsNullOrEmpty(c_CT0102001810.Value))
                                                {
                                                    if (dic_gsqydzf.Keys.Contains("1")) dic_gsqydzf["1"] += 1; else dic_gsqydzf.Add("1", 1);
                                                }
                                                else
                                                {
                                                    if (dic_gsqydzf.Keys.Contains("0")) dic_gsqydzf["0"] += 1; else dic_gsqydzf.Add("0", 1);
                                                }
                                            }
                                        }
                                    }
                                    // The mode must equal this exact text. Any other value,
                                    // including the empty default when no tender file was read,
                                    // takes the else branch, where a filled SME column is the
                                    // failure.
                                    if (zbZxqyfehffs == "项目整体/标段预留")
                                    {
                                        if (dic_gsqydzf.Keys.Contains("0"))
                                        {
                                            sb.AppendLine("当招标文件数据项【中小企业份额预留方式（CZ01010175）】的值为“项目整体/标段预留”时，数据表【投标人情况表（CT01020018）】下数据列【是否为中小企业（CT0102001810）】的值必填，否则不填。");
                                            err = false;
                                        }



                                    }
                                    else
                                    {
                                        // Under every other mode, a single filled SME column fails
                                        // the check.
                                        if (dic_gsqydzf.Keys.Contains("1"))
                                        {
                                            sb.AppendLine("当招标文件数据项【中小企业份额预留方式（CZ01010175）】的值为“项目整体/标段预留”时，数据表【投标人情况表（CT01020018）】下数据列【是否为中小企业（CT0102001810）】的值必填，否则不填。");
                                            err = false;
                                        }
                                    }

                                }


                                //施工电子投标XML数据文件--数据数据表--CT01020046--中小企业信息表
                                node = file.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "CT01020046").FirstOrDefault();
                                // Only the first CT01020046 table is checked. Each section-name
                                // column in it must equal the section name read from the tender
                                // file, which stays empty unless a bid package's tender file
                                // supplied it.
                                if (node != null && node.Elements("数据行子目").Count() > 0)
                                {

                                    foreach (XElement element in node.Elements("数据行子目").ToList())
                                    {
                                        // A row can hold more than one section-name column, and
                                        // each one is compared.
                                        List<XElement> ele_list = element.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0102004606").ToList();
                                        foreach (XElement item in ele_list)
                                        {
                                            if (item.Value != zbPbff_Bdmc)
                                            {
                                                sb.AppendLine(string.Format("数据表【中小企业信息表（CT01020046）】下数据列【标段名称（CT0102004606）】的值“{0}”时与数据项【标段名称（CZ01020008）】的值“{1}”不一致。", item.Value, zbPbff_Bdmc));
                                                err = false;
                                                // Stops at the first mismatch within the row, so
                                                // each row adds at most one message, while later
                                                // rows are still checked.
                                                break;

                                            }

                                        }

                                    }
                                }

                                //授权人
                                xmxxInfo.sqdlrList = new List<string>();
                                //施工电子投标XML数据文件--数据项--授权人
                                code = "CT01010009"; //授权代理人姓名
                                // The authorised agent's name goes into sqdlrList first and is
                                // also kept in sqdlr. The agent check later tests this list and
                                // leaves sqdlr out of the names it prints.
                                node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == code).FirstOrDefault();
                                if (node != null)
                                {
                                    xmxxInfo.sqdlrList.Add(node.Value);
                                    sqdlr = node.Value;
                                }
                                //投标人
                                xmxxInfo.tbrList = new List<string>();
                                //施工电子投标XML数据文件--数据表代码--CT01020018--（投标人情况表）
                                node = file.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "CT01020018").FirstOrDefault();
                                // Only the first CT01020018 table is read here. Every unit name in
                                // it goes into tbrList, and every legal-representative name is
                                // appended to sqdlrList, so either a representative or the agent
                                // can satisfy the later agent check.
                                if (node != null && node.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (XElement item in node.Elements("数据行子目").ToList())
                                    {
                                        //施工电子投标XML数据文件--数据表代码--CT01020018--（投标人情况表）--CT0102001802--单位名称
                                        List<XElement> ele_list = item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0102001802").ToList();
                                        foreach (XElement item2 in ele_list)
                                        {
                                            xmxxInfo.tbrList.Add(item2.Value);
                                        }

                                        //施工电子投标XML数据文件--数据表代码--CT01020018--（投标人情况表）--CT0102001804--法定代表人姓名
                                        ele_list = item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0102001804").ToList();
                                        foreach (XElement item2 in ele_list)
                                        {
                                            // Representatives join the same list as the authorised
                                            // agent, so a bill naming any of them passes the
                                            // check.
                                            xmxxInfo.sqdlrList.Add(item2.Value);
                                        }
                                    }


                                }
                                //施工电子投标XML数据文件--数据数据项--CT01010033--分部分项工程费用
                                node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CT01010033").FirstOrDefault();
                                // One scratch variable serves all seven amounts. A value that does
                                // not parse leaves its field unassigned, and the later comparison
                                // with the bill sees the field's default.
                                decimal tempdecimal = 0;
                                if (node != null)
                                {
                                    // For example, "12345.60" parses to 12345.60, while text such
                                    // as "12,345.60" may fail under the current culture and leave
                                    // the field unassigned.
                                    if (decimal.TryParse(node.Value, out tempdecimal))
                                        xmxxInfo.DivisionalWorkCost = tempdecimal;
                                }
                                //施工电子投标XML数据文件--数据数据项--CT01010034--措施项目费
                                node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CT01010034").FirstOrDefault();
                                if (node != null)
                                {
                                    if (decimal.TryParse(node.Value, out tempdecimal))
                                        xmxxInfo.MeasureCost = tempdecimal;
                                }

                                //施工电子投标XML数据文件--数据数据项--CT01010035--其他项目费
                                node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CT01010035").FirstOrDefault();
                                if (node != null)
                                {
                                    if (decimal.TryParse(node.Value, out tempdecimal))
                                        xmxxInfo.OtherCost = tempdecimal;
                                }
                                //施工电子投标XML数据文件--数据数据项--CT01010036--规费
                                node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CT01010036").FirstOrDefault();
                                if (node != null)
                                {
                                    if (decimal.TryParse(node.Value, out tempdecimal))
                                        xmxxInfo.RegulatoryFee = tempdecimal;
                                }
                                //施工电子投标XML数据文件--数据数据项--CT01010037--税金
                                node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CT01010037").FirstOrDefault();
                                if (node != null)
                                {
                                    if (decimal.TryParse(node.Value, out tempdecimal))
                                        xmxxInfo.Tax = tempdecimal;
                                }

                                //施工电子投标XML数据文件--数据数据项--CT01010038--合计报价（投标保证金）
                                node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CT01010038").FirstOrDefault();
                                if (node != null)
                                {
                                    if (decimal.TryParse(node.Value, out tempdecimal))
                                        xmxxInfo.BidTotal = tempdecimal;
                                }
                                //施工电子投标XML数据文件--数据数据项--CT01010031--工期
                                node = file.Element("正文").Elements("数据项子目").Where(c => c.Attribute("数据项代码").Value == "CT01010031").FirstOrDefault();
                                if (node != null)
                                {
                                    if (decimal.TryParse(node.Value, out tempdecimal))
                                        xmxxInfo.Duration = tempdecimal;
                                }
                            }



                        }
                        finally
                        {
                            // Runs whether or not reading failed. It removes the parsed tree's
                            // content and drops the reference; an exception raised in the try
                            // still leaves the method after this.
                            file.RemoveAll();
                            file = null;
                        }
                    }


                    //施工招投标工程量清单XML解析
                    GetXmxxFromQdwj(qdwjStream, xmxxInfoZb, packInfo.verInfo.qdVersion);

                    // By this point the bill values have been parsed into xmxxInfoZb using the
                    // bill version, and the three identifiers are compared as plain strings. A
                    // null and an empty string count as different, and so does any difference in
                    // case or spacing.
                    if (xmxxInfo.ReportCode != xmxxInfoZb.ReportCode)
                    {

                        // The message names the item code that was read, so it follows the same
                        // tender/bid choice made when the value was read.
                        if (packInfo.PackageType == WjType.CZB)
                        {
                            code = "CZ01010073";
                        }
                        else
                        {
                            code = "CT01000001";
                        }
                        // For example, a bid whose CT01000001 is "A1" against a bill that says
                        // "A2" produces the line naming CT01000001, "A1", "投标" and "A2".
                        sb.AppendLine(string.Format("数据项【报建编号{0}（{1}）】 与【{2}工程量清单XML数据文件】中的【工程报建号（{3}）】不一致", code, xmxxInfo.ReportCode, packInfo.PackageType == WjType.CZB ? "招标" : "投标", xmxxInfoZb.ReportCode));

                        err = false;
                    }

                    if (xmxxInfo.BidSectionNo != xmxxInfoZb.BidSectionNo)
                    {
                        if (packInfo.PackageType == WjType.CZB)
                        {
                            code = "CZ01010074";
                        }
                        else
                        {
                            code = "CT01000002";
                        }
                        sb.AppendLine(string.Format("数据项【标段号{0}（{1}）】 与【{2}工程量清单XML数据文件】中的【标段号（{3}）】不一致", code, xmxxInfo.BidSectionNo, packInfo.PackageType == WjType.CZB ? "招标" : "投标", xmxxInfoZb.BidSectionNo));

                        err = false;
                    }

                    if (xmxxInfo.ProjectName != xmxxInfoZb.ProjectName)
                    {
                        if (packInfo.PackageType == WjType.CZB)
                        {
                            code = "CZ01020008";
                        }
                        else
                        {
                            code = "CT01000004";
                        }
                        sb.AppendLine(string.Format("数据项【标段名称{0}（{1}）】 与【{2}工程量清单XML数据文件】中的【工程名称（{3}）】不一致", code, xmxxInfo.ProjectName, packInfo.PackageType == WjType.CZB ? "招标" : "投标", xmxxInfoZb.ProjectName));

                        err = false;
                    }
                    // A tender package compares its tenderer and provisional sums with the
                    // tenderer's bill; every other package goes on to the bid checks in the else
                    // branch.
                    if (packInfo.PackageType == WjType.CZB)
                    {
                        //招标人
                        List<string> array = xmxxInfo.Tenderer.Split(',').ToList();
                        //和招标xml比较
                        if (!array.Contains(xmxxInfoZb.Tenderer) && xmxxInfo.Tenderer != xmxxInfoZb.Tenderer)
                        {
                            // This is reached only when the bill's tenderer is neither one of the
                            // comma-separated parts nor the whole string. For example, a tender
                            // value of "A,B" accepts a bill tenderer of "B" but not "C".
                            code = "CZ01020002";
                            sb.AppendLine(string.Format("【{0}工程量清单XML数据文件】中的【招标-招标人（{1}）】不在数据项【招标人{2}（{3}）】中", packInfo.PackageType == WjType.CZB ? "招标" : "投标", xmxxInfoZb.Tenderer, code, xmxxInfo.Tenderer));

                            err = false;
                        }


                        //冀标20240621更新，
                        List<string> verSgAdd = new List<string>()
                            {
                               "C_Ver1_4_2019","C_Ver1_5_2019","C_Ver1_6_2019","C_Ver1_10_2019","C_Ver1_11_2019","C_Ver1_12_2019"

                            };
                        // This is the same version list used when the table was read; for those
                        // versions the list is null and the whole comparison is skipped.
                        if (!verSgAdd.Contains(packInfo.verInfo.dataVersion))
                        {
                            //名称
                            if (xmxxInfo.MaterialEstimateList != null && xmxxInfoZb.MaterialEstimateList != null
                                && (xmxxInfo.MaterialEstimateList.Count > 0 || xmxxInfoZb.MaterialEstimateList.Count > 0))
                            {
                                // Each row becomes one "name, amount" string so the two lists can
                                // be compared as sets; decimal formatting keeps the scale, so
                                // 100.0 and 100.00 give different strings.
                                List<string> list1 = xmxxInfo.MaterialEstimateList.Select(c => string.Format("名称：{0}，金额：{1}", c.Name, c.Amount)).ToList();
                                List<string> list2 = xmxxInfoZb.MaterialEstimateList.Select(c => string.Format("名称：{0}，金额：{1}", c.Name, c.Amount)).ToList();

                                bool isjgyz = false;
                                // Under the newer versions each row string also carries Vat and
                                // AmountExclTax, so a difference in those columns also counts as a
                                // mismatch.
                                if (is_gsdz_new)
                                {
                                    list1 = xmxxInfo.MaterialEstimateList.Select(c => string.Format("专业工程名称：{0}，不含税价格：{1}，增值税：{2}，含税价格：{3}", c.Name, c.Amount, c.Vat, c.AmountExclTax)).ToList();
                                    list2 = xmxxInfoZb.MaterialEstimateList.Select(c => string.Format("专业工程名称：{0}，不含税价格：{1}，增值税：{2}，含税价格：{3}", c.Name, c.Amount, c.Vat, c.AmountExclTax)).ToList();
                                }

                                // Except yields distinct rows of the tender table that are missing
                                // from the bill; row order plays no part.
                                List<string> jlist1 = list1.Except(list2).ToList();
                                if (jlist1.Count > 0)
                                {
                                    sb.AppendLine(string.Format("数据表【专业工程暂估价列表（CZ01020161）】 中存在与【招标工程量清单XML数据文件】中的【专业工程暂估价明细项】不一致的项（{0}）", string.Join("、", jlist1)));

                                    err = false;
                                    isjgyz = true;
                                }

                                // The reverse difference lists bill rows missing from the tender
                                // table, so a row changed on one side appears once in each
                                // message.
                                List<string> jlist2 = list2.Except(list1).ToList();
                                if (jlist2.Count > 0)
                                {
                                    sb.AppendLine(string.Format("【招标工程量清单XML数据文件】中的【专业工程暂估价明细项】中存在与数据表【专业工程暂估价列表（CZ01020161）】 不一致的项（{0}）", string.Join("、", jlist2)));


                                    err = false;
                                    isjgyz = true;
                                }
                                // Except compares distinct strings, so duplicates are invisible to
                                // it. The count check covers that case; for example, the same row
                                // twice in the tender table against once in the bill passes both
                                // differences but fails on 2 versus 1.
                                if (!isjgyz)
                                {
                                    if (xmxxInfo.MaterialEstimateList.Count != xmxxInfoZb.MaterialEstimateList.Count)
                                    {
                                        sb.AppendLine(string.Format("数据表【专业工程暂估价列表（CZ01020161）】与【招标工程量清单XML数据文件】中的【专业工程暂估价明细项】项的数量不一致"));
                                        err = false;
                                        isjgyz = true;
                                    }

                                }
                            }
                        }


                    }
                    else
                    {
                        //标准文本版本号验证
                        if (!string.IsNullOrEmpty(bzwjVersion) && !string.IsNullOrEmpty(xmxxInfo.version.dataVersion))
                        {
                            // The allowed-version list depends on the bid's own data and file
                            // version. A null list means exact matching, an empty list means "not
                            // lower than", and anything else is a whitelist of tender versions.
                            List<string> tempfileVersionlist = VerConfigSg.GetFileVersionForCheckTbwjAndZbwjAgreement(
                                new VerInfo()
                                {
                                    dataVersion = xmxxInfo.version.dataVersion,
                                    fileVersion = xmxxInfo.version.fileVersion
                                });
                            // Both the standard-text and the application-text versions must then
                            // equal the selected tender file's versions exactly.
                            if (tempfileVersionlist == null)
                            {
                                //老数据，标准电子文件版本号一致才提示报错
                                if (bzwjVersion != xmxxInfo.version.dataVersion)
                                {
                                    sb.AppendLine(string.Format("投标文件的标准文本版本号（{0}）与选入的招标文件的标准文本版本号（{1}）需保持一致", xmxxInfo.version.dataVersion, bzwjVersion));
                                    err = false;
                                }
                                if (yywjVersion != xmxxInfo.version.fileVersion)
                                {
                                    sb.AppendLine(string.Format("投标文件的应用文本版本号（{0}）与选入的招标文件的应用文本版本号（{1}）需保持一致", xmxxInfo.version.fileVersion, yywjVersion));
                                    err = false;
                                }

                            }
                            else if (tempfileVersionlist.Count == 0)
                            {
                                // FileVersionDbForYs returning below zero means the bid's
                                // standard-text version is ranked lower than the tender's, which
                                // is refused.
                                if (CheckHelper.FileVersionDbForYs(xmxxInfo.version.dataVersion, bzwjVersion) < 0)
                                {
                                    sb.AppendLine(string.Format("投标文件的标准文本版本号（{0}）不能低于选入的招标文件的标准文本版本号（{1}）", xmxxInfo.version.dataVersion, bzwjVersion));
                                    err = false;
                                }

                            }
                            else
                            {
                                // The tender's standard-text version must appear exactly in the
                                // allowed list, which is joined into the message when it does not.
                                if (!tempfileVersionlist.Contains(bzwjVersion))
                                {
                                    sb.AppendLine(string.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", bzwjVersion, xmxxInfo.version.dataVersion, string.Join("、", tempfileVersionlist)));
                                    err = false;
                                }
                            }

                        }

                        // zbBjbh and zbBdh hold tender values only when a bid package's tender
                        // file was read. Otherwise they are empty, and any non-empty bid value is
                        // reported as a mismatch.
                        if (xmxxInfo.ReportCode != zbBjbh)
                        {
                            sb.AppendLine(string.Format("数据项【报建编号CT01000001（{0}）】 与选入的招标文件下数据项【报建编号CZ01010073（{1}）】不一致", xmxxInfo.ReportCode, zbBjbh));
                            err = false;
                        }

                        if (xmxxInfo.BidSectionNo != zbBdh)
                        {
                            sb.AppendLine(string.Format("数据项【标段号CT01000002（{0}）】 与选入的招标文件下数据项【标段号CZ01010074（{1}）】不一致", xmxxInfo.BidSectionNo, zbBdh));
                            err = false;
                        }

                        // The bill's agent name must match the CT01010009 agent or one of the
                        // CT0102001804 legal representatives exactly.
                        if (!xmxxInfo.sqdlrList.Contains(xmxxInfoZb.AgentName))
                        {
                            // The message lists the collected names other than the CT01010009
                            // agent, then the bill's name and then the agent, so the user can see
                            // every candidate that failed to match.
                            sb.AppendLine(string.Format("数据表【投标人情况表（CT01020018）】下的数据列【法定代表人姓名CT0102001804（{0}）】不包含【投标工程量清单XML数据文件】中的【投标-投标人法定代表人或其授权人（{1}）】或数据项【授权代理人姓名CT01010009（{2}）】 与【投标工程量清单XML数据文件】中的【投标-投标人法定代表人或其授权人（{1}）】不一致",
                                  string.Join("、", xmxxInfo.sqdlrList.Where(c => c != sqdlr).ToList()), xmxxInfoZb.AgentName, sqdlr));
                            err = false;
                        }
                        // The bill's bidder must equal one of the unit names read from the bidder
                        // table; an empty or absent table therefore always fails here.
                        if (!xmxxInfo.tbrList.Contains(xmxxInfoZb.Bidder))
                        {
                            sb.AppendLine(string.Format("数据表【投标人情况表（CT01020018）】下的数据列【单位名称（CT0102001802）】不包含【投标工程量清单XML数据文件】中的【投标人（{0}）】", xmxxInfoZb.Bidder));
                            err = false;
                        }

                        //文件版本号验证
                        if (packInfo.verInfo.dataVersion != "C_Ver1_4_2019" && packInfo.verInfo.dataVersion != "C_Ver1_5_2019" && packInfo.verInfo.dataVersion != "C_Ver1_6_2019")
                        {
                            // Duration is compared for every data version except these three. The
                            // comparison is numeric, so "90" against "90.0" matches.
                            if (xmxxInfo.Duration != xmxxInfoZb.Duration)
                            {
                                sb.AppendLine(string.Format("数据项【工期CT01010031（{0}）】 与【投标工程量清单XML数据文件】中的【工期-日历天（{1}）】不一致", xmxxInfo.Duration, xmxxInfoZb.Duration));
                                err = false;
                            }
                        }


                        // The cost items use decimal equality, which compares value and not scale.
                        // For example, 1000.00 equals 1000, but 1000.01 does not.
                        if (xmxxInfo.DivisionalWorkCost != xmxxInfoZb.DivisionalWorkCost)
                        {
                            sb.AppendLine(string.Format("数据项【分部分项工程费用CT01010033（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-分部分项合计（{1}）】不一致", xmxxInfo.DivisionalWorkCost, xmxxInfoZb.DivisionalWorkCost));
                            err = false;
                        }
                        if (xmxxInfo.MeasureCost != xmxxInfoZb.MeasureCost)
                        {
                            sb.AppendLine(string.Format("数据项【措施项目费CT01010034（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-措施项目合计（{1}）】不一致", xmxxInfo.MeasureCost, xmxxInfoZb.MeasureCost));
                            err = false;
                        }
                        if (xmxxInfo.OtherCost != xmxxInfoZb.OtherCost)
                        {
                            sb.AppendLine(string.Format("数据项【其他项目费CT01010035（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-其他项目合计（{1}）】不一致", xmxxInfo.OtherCost, xmxxInfoZb.OtherCost));
                            err = false;
                        }
                        // For these two bill versions, the bid's tax item (CT01010037) is checked
                        // against the bill's VAT total and the regulatory fee is not compared. For
                        // every other bill version both the fee and the tax are compared.
                        if (packInfo.verInfo.qdVersion == "Ver_1_2_2023" || packInfo.verInfo.qdVersion == "Ver_2_0_2025")
                        {
                            if (xmxxInfo.Tax != xmxxInfoZb.ValueAddedTax)
                            {
                                sb.AppendLine(string.Format("数据项【增值税CT01010037（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-增值税项目合计（{1}）】不一致", xmxxInfo.Tax, xmxxInfoZb.ValueAddedTax));
                                err = false;
                            }
                        }
                        else
                        {
                            // For older bill versions the fee and tax totals are compared field
                            // for field.
                            if (xmxxInfo.RegulatoryFee != xmxxInfoZb.RegulatoryFee)
                            {
                                sb.AppendLine(string.Format("数据项【规费CT01010036（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-规费项目合计（{1}）】不一致", xmxxInfo.RegulatoryFee, xmxxInfoZb.RegulatoryFee));
                                err = false;
                            }
                            if (xmxxInfo.Tax != xmxxInfoZb.Tax)
                            {
                                sb.AppendLine(string.Format("数据项【增值税CT01010037（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-税金项目合计（{1}）】不一致", xmxxInfo.Tax, xmxxInfoZb.Tax));
                                err = false;
                            }
                        }

                        // The grand total is compared on every bid path, whatever the bill
                        // version.
                        if (xmxxInfo.BidTotal != xmxxInfoZb.BidTotal)
                        {
                            sb.AppendLine(string.Format("数据项【合计报价CT01010038（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-总合计（{1}）】不一致", xmxxInfo.BidTotal, xmxxInfoZb.BidTotal));
                            err = false;
                        }
                    }



                    // Every line appended by the earlier checks ends up in the message, one per
                    // line, in the order the checks ran; the message is empty when all checks
                    // passed.
                    msg = sb.ToString();

                    // err is only ever cleared by a failed check, so "B002" means at least one
                    // inline check failed and "000" means none did.
                    if (!err)
                    {
                        bz = "B002";
                    }
                    else
                    {
                        bz = "000";
                    }



                }
            }
            return bz;
        }
    }

    #endregion
}
