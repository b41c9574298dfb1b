/*
 * Checks a materials/equipment bid XML against its own rules and, for RTB packages, against the
 * tender XML found in the package folder. Values from the tender are read first into locals:
 * report code, section number, text version, category, section name, registration number, the
 * yes/no flags and, later, its item tables. The bid stream is then loaded and checked against
 * those locals, with checks gated by package type and by the package data version. Each failed
 * check appends one message line and clears err, and checking carries on, so one call gathers
 * every message. The result is "000" when err stayed true and "B002" otherwise, with all messages
 * joined in msg.
 */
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
    public partial class CheckOtherBussinessCLSB : Business.ICheckOther
    {
        /// <summary>
        /// packPath is the package root; the tender is looked up under its zbwj\材料设备电子招标正文 folder.
        /// err is a pass flag (true means no check failed) and msg gets one line per failed check.
        /// </summary>
        public static string CheckXmyzx(Stream xmlStream, PackageInfo packInfo,string packPath, out bool err, out string msg)
        {
            // err starts true and is only ever set to false below, so any single failure decides
            // the outcome.
            err = true;
            msg = "";
            StringBuilder msgSB = new StringBuilder();
            
            // Rewinds the stream so the XmlReader below sees the whole document even if earlier
            // code has read from it.
            xmlStream.Seek(0, SeekOrigin.Begin);
            xmlStream.Position = 0;
            XElement el = null;
            #region xmlRead
            // Holds the bid's own version, report code and section number, which are compared with
            // the tender values at the end.
            XmxxInfo xmInfo = new XmxxInfo();
            // Reused to pick the RZ or RT form of a data item code, depending on package type.
            string code = "";
            // These tender values stay "" when the tender is not read (a non-RTB package or a
            // failed read), so the final comparisons then run against empty strings.
            string tzzbjzBjbh = "";//招标文件报建编号
            string tzzbjzBdh = "";//招标文件标段号
            string zbClzt = "";//招标文件标准文本版本号
            #endregion

            // Tender values used only in the RTB cross-checks; each keeps "" or false when its
            // item is absent.
            string fxqsszbmc = "",//材料设备标段名称
                fxqsszmc = "",//招标类别
                jzcgdjh = ""; //集中采购招标交易登记号
            bool sfjryydt=false,//是否接受联合体投标
                sfccjzcg=false,//是否采用集中采购
                sftbbh=false;//是否投标保函
                // Code of the tender's requirement table; its column codes are this prefix plus
                // two digits, e.g. "RZ01050091" + "01" gives "RZ0105009101". It switches to
                // RZ01050092 when the tender category is 设备.
                string CodePrefix = "RZ01050091";//材料设备需求表Code


            // Stays null unless the package is RTB and the load succeeds; the list reads at 200
            // and 294 test for null and fall back to an empty list.
            XElement zbelRoot = null;
            if (packInfo.PackageType == WjType.RTB)
            {
                // A missing folder yields an empty array rather than an exception.
                string[] zbFileArray = Directory.Exists(packPath + "\\zbwj\\材料设备电子招标正文") ? Directory.GetFiles(packPath + "\\zbwj\\材料设备电子招标正文") : new string[0];
                // The suffix test is case-insensitive through ToLower, and the first match in the
                // order GetFiles returns is used.
                string zbFileName = zbFileArray.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));
                // There is no return here, so the load below still runs; with zbFileName null it
                // throws, and the catch adds a second message.
                if (zbFileArray.Length == 0)
                {
                    msgSB.AppendLine("材料设备招标电子文件中材料设备电子招标XML数据文件不存在");
                    err = false;
                }
              
                try
                {
                     // Every lookup below takes the first 数据项子目 whose 数据项代码 equals the code. A
                     // matching item leaves the local at its default when absent. An item without
                     // a 数据项代码 attribute makes the lambda throw, which ends the read in the catch.
                     zbelRoot = XElement.Load(zbFileName);
                    #region zbXmlRead
                    //标准文本版本号
                    zbClzt = zbelRoot.Attribute("标准文本版本号").Value;
                    el = zbelRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "RZ01000001");
                    if (el != null) tzzbjzBjbh = el.Value;

                    el = zbelRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "RZ01000002");
                    if (el != null) tzzbjzBdh = el.Value;


                    el = zbelRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "RZ01000106");
                    if (el != null) jzcgdjh = el.Value;
                    el = zbelRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "RZ01000006");
                    if (el != null) fxqsszbmc = el.Value;

                    el = zbelRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "RZ01010030");
                    // Only the exact text "是" gives true; any other value, including "否", gives
                    // false.
                    if (el != null) sfjryydt = el.Value == "是";

                    el = zbelRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "RZ01010088");
                    // This value is read without a null test, so a tender lacking RZ01010088 ends
                    // the read here through the catch, and every field after it keeps its default.
                    fxqsszmc = el.Value;

                    // An exact match on 设备 moves the requirement-table lookups to RZ01050092; any
                    // other category keeps the materials table.
                    if (el.Value == "设备")
                        CodePrefix = "RZ01050092";
                    
                    // The guarantee form is read only when the package data version is non-empty
                    // and compares as R_Ver1_5_2021 or later, so sftbbh stays false for older
                    // packages.
                    if(!string.IsNullOrEmpty(packInfo.verInfo.dataVersion)&&(CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "R_Ver1_5_2021") >= 0))
                    {
                        el = zbelRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "RZ01020066");
                        // sftbbh is true only when the guarantee form is exactly 投标保函.
                        if (el != null) sftbbh = el.Value == "投标保函";
                    }
                    //是否采用集中采购
                    el = zbelRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "RZ01010032");
                    if (el != null) sfccjzcg= el.Value == "是";

                    #endregion
                }
                catch (Exception ex)
                {
                    // Any failure while reading the tender lands here; values read before the
                    // failure are kept and the rest keep their defaults.
                    msgSB.AppendLine("读取材料设备招标电子文件中材料设备电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message);
                    err = false;
                }
            }
            #region xmRead
            // The parse happens before the try, so a malformed bid stream throws out of this
            // method; the using still disposes the reader.
            using (XmlReader xmzxr = XmlReader.Create(xmlStream))
            {
                var elRoot = XElement.Load(xmzxr);
                try
                {
                    xmInfo.version = new VerInfo();
                    xmInfo.version.dataVersion = elRoot.Attribute("标准文本版本号").Value;

                    // RZB packages carry RZ codes in this stream and all other types carry RT
                    // codes; the section-number lookup below follows the same rule.
                    code = packInfo.PackageType == WjType.RZB ? "RZ01000001" : "RT01000001";

                    el = elRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (el != null) xmInfo.ReportCode = el.Value;

                    code = packInfo.PackageType == WjType.RZB ? "RZ01000002" : "RT01000002";

                    el = elRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (el != null) xmInfo.BidSectionNo = el.Value;

                    // RZB packages skip every bid-side rule and cross-check, both here and in the
                    // final block.
                    if (packInfo.PackageType == WjType.RZB)
                    {
                        //无需校验
                    }
                    else
                    {
                        //是否联合体投标
                        el = elRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "RT01040018");
                        // The joint-bid item must be filled exactly when the tender accepts joint
                        // bids. For example, a tender value of "是" with an empty item fails, and a
                        // tender that does not accept joint bids with the item set to "是" also
                        // fails.
                        if ((sfjryydt && string.IsNullOrEmpty(el.Value)) || (!sfjryydt) && (!string.IsNullOrEmpty(el.Value)))
                        {
                            msgSB.AppendLine("当招标文件【是否接受联合体投标（RZ01010030）】的值为“是”时，数据项【是否联合体（RT01040018）】必填，否则不填。");
                            err = false;
                        }

                        // From R_Ver1_6_2021 on, the bid is held to the tender's category,
                        // centralized-purchase answer and registration number, and to its item
                        // lists. When the tender was not read, its lists count as empty.
                        bool needCheckZbwjZbEqual = CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "R_Ver1_6_2021") >= 0;
                        if (needCheckZbwjZbEqual)
                        {

                            //招标类别
                            el = elRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "RT01070034");
                            // This is an exact string comparison, so a tender that was never read
                            // (category "") fails any non-empty bid category.
                            if (el.Value != fxqsszmc)
                            {
                                msgSB.AppendLine("数据项【招标类别（RT01070034）】的值（" + el.Value + "）与选入的招标文件数据项【招标类别（RZ01010088）】的值（" + fxqsszmc + "）不一致。");
                                err = false;
                            }
                            //是否采用集中采购
                            el = elRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "RT01000035");
                            // The bid value counts as yes only when it is "是". For example, bid
                            // "否" with tender "是" gives false != true, which is a mismatch.
                            if ((el.Value == "是") != sfccjzcg)
                            {
                                msgSB.AppendLine("数据项【是否采用集中采购（RT01000035）】的值（" + el.Value + "）与选入的招标文件数据项【是否采用集中采购（RZ01010032）】的值（" + (sfccjzcg ? "是" : "否") + "）不一致。");
                                err = false;
                            }
                            //集中采购登记号
                            el = elRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "RT01000037");
                            if (el.Value != jzcgdjh)
                            {
                                msgSB.AppendLine("数据项【集中采购招标交易登记号（RT01000037）】的值（" + el.Value + "）与选入的招标文件数据项【集中采购招标交易登记号（RZ01000106）】的值（" + jzcgdjh + "）不一致。");
                                err = false;
                            }


                            // Both lists use the same row type so that tender and bid rows can be
                            // compared field by field.
                            List<CLSBFxbjInfo> zbFxbjInfoList = new List<CLSBFxbjInfo>();
                            List<CLSBFxbjInfo> tbFxbjInfoList = new List<CLSBFxbjInfo>();

                            CLSBFxbjInfo fxbjInfo = null;

                            // Bid item rows come from every RT01070020 table, using columns 01–04
                            // and 09–11 mapped to sequence, name, unit, quantity, report code,
                            // section name and table number.
                            List<XElement> dataTableEleR03List = elRoot.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "RT01070020").ToList();
                            foreach (var dataTableEle in dataTableEleR03List)
                            {
                                // Tables without rows add nothing, so an empty bid table yields an
                                // empty list.
                                if (dataTableEle.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (var dataRowEle in dataTableEle.Elements("数据行子目"))
                                    {
                                        // A column missing from a row leaves that field at
                                        // whatever CLSBFxbjInfo sets by default.
                                        fxbjInfo = new CLSBFxbjInfo();
                                        var ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002001");
                                        if (ele != null) fxbjInfo.xh = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002002");
                                        if (ele != null) fxbjInfo.mc = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002003");
                                        if (ele != null) fxbjInfo.dw = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002004");
                                        if (ele != null) fxbjInfo.sl = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002009");
                                        if (ele != null) fxbjInfo.bjbh = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002010");
                                        if (ele != null) fxbjInfo.bdmc = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002011");
                                        if (ele != null) fxbjInfo.bgxh = ele.Value;

                                        tbFxbjInfoList.Add(fxbjInfo);
                                    }
                                }
                            }

                            // Reads the tender requirement table chosen by CodePrefix (materials
                            // or equipment).
                            dataTableEleR03List = zbelRoot == null ? new List<XElement>() : zbelRoot.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == CodePrefix).ToList();
                            
                            foreach (var dataTableEle in dataTableEleR03List)
                            {
                                if (dataTableEle.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (var dataRowEle in dataTableEle.Elements("数据行子目"))
                                    {
                                        fxbjInfo = new CLSBFxbjInfo();
                                        // The tender columns are read in the order 01, 02, 05, 04,
                                        // 09, 10, 11: unit comes from suffix 05 and quantity from
                                        // 04, while bid units and quantities come from 03 and 04.
                                        var ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == CodePrefix+"01");
                                        if (ele != null) fxbjInfo.xh = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == CodePrefix + "02");
                                        if (ele != null) fxbjInfo.mc = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == CodePrefix + "05");
                                        if (ele != null) fxbjInfo.dw = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == CodePrefix + "04");
                                        if (ele != null) fxbjInfo.sl = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == CodePrefix + "09");
                                        if (ele != null) fxbjInfo.bjbh = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == CodePrefix + "10");
                                        if (ele != null) fxbjInfo.bdmc = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == CodePrefix + "11");
                                        if (ele != null) fxbjInfo.bgxh = ele.Value;

                                        zbFxbjInfoList.Add(fxbjInfo);
                                    }
                                }
                            }

                            // The lists match only when their counts are equal and every row on
                            // either side equals exactly one row on the other side across all
                            // seven fields. For example, tender rows A, B against bid rows A, A
                            // have equal counts, but tender A matches two bid rows, so the check
                            // fails.
                            bool listsMatch = true;

                            if (zbFxbjInfoList.Count == tbFxbjInfoList.Count)
                            {
                                foreach (var item in zbFxbjInfoList)
                                {
                                    if (tbFxbjInfoList.Count(c => c.xh == item.xh && c.mc == item.mc && c.dw == item.dw && c.sl == item.sl && c.bjbh==item.bjbh && c.bdmc == item.bdmc && c.bgxh == item.bgxh) != 1)
                                    {
                                        listsMatch = false;
                                        // The break leaves only the current loop; the reverse pass
                                        // still runs, but listsMatch cannot turn true again.
                                        break;
                                    }
                                }
                                foreach (var item in tbFxbjInfoList)
                                {
                                    if (zbFxbjInfoList.Count(c => c.xh == item.xh && c.mc == item.mc && c.dw == item.dw && c.sl == item.sl && c.bjbh == item.bjbh && c.bdmc == item.bdmc && c.bgxh == item.bgxh) != 1)
                                    {
                                        listsMatch = false;
                                        break;
                                    }
                                }
                            }
                            else
                                listsMatch = false;
                            if (!listsMatch)
                            {
                                msgSB.AppendLine("数据表【分项报价表（RT01070020）】须按招标文件中的材料/设备需求一览表报价，即：此表中“序号”“材料/设备名称”“单位”“数量”“报建编号”“标段名称”“表格序号”七列的值应与招标文件材料/设备需求一览表中对应的值相同。");
                                err = false;
                            }

                            // Fresh lists are used for the second comparison, between the bid
                            // letter appendix and the tender's centralized-purchase project list.
                            zbFxbjInfoList = new List<CLSBFxbjInfo>();
                            tbFxbjInfoList = new List<CLSBFxbjInfo>();

                            // Appendix rows come from RT01070038, using columns 01, 02, 03, 06 and
                            // 07: sequence, report code, section name, and the prices without and
                            // with tax.
                            dataTableEleR03List = elRoot.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "RT01070038").ToList();
                            foreach (var dataTableEle in dataTableEleR03List)
                            {
                                if (dataTableEle.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (var dataRowEle in dataTableEle.Elements("数据行子目"))
                                    {
                                        fxbjInfo = new CLSBFxbjInfo();
                                        var ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107003801");
                                        if (ele != null) fxbjInfo.xh = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107003802");
                                        if (ele != null) fxbjInfo.bjbh = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107003803");
                                        if (ele != null) fxbjInfo.bdmc = ele.Value;
                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107003806");
                                        if (ele != null) fxbjInfo.tbbjCs = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107003807");
                                        if (ele != null) fxbjInfo.tbbjHs = ele.Value;

                                        tbFxbjInfoList.Add(fxbjInfo);
                                    }
                                }
                            }

                            // The tender project list RZ01010033 maps column 07 to sequence, 01 to
                            // report code and 03 to section name.
                            dataTableEleR03List = zbelRoot == null ? new List<XElement>() : zbelRoot.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "RZ01010033").ToList();
                            foreach (var dataTableEle in dataTableEleR03List)
                            {
                                if (dataTableEle.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (var dataRowEle in dataTableEle.Elements("数据行子目"))
                                    {
                                        fxbjInfo = new CLSBFxbjInfo();
                                        var ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RZ0101003307");
                                        if (ele != null) fxbjInfo.xh = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RZ0101003301");
                                        if (ele != null) fxbjInfo.bjbh = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RZ0101003303");
                                        if (ele != null) fxbjInfo.bdmc = ele.Value;

                                        zbFxbjInfoList.Add(fxbjInfo);
                                    }
                                }
                            }

                         
                            listsMatch = true;
                            // Under centralized purchase, the appendix must equal the tender
                            // project list row for row on three fields, using the same exactly-one
                            // rule as the item check above.
                            if (sfccjzcg)
                            {
                                if (zbFxbjInfoList.Count == tbFxbjInfoList.Count)
                                {
                                    foreach (var item in zbFxbjInfoList)
                                    {
                                        if (tbFxbjInfoList.Count(c => c.xh == item.xh && c.bjbh == item.bjbh && c.bdmc == item.bdmc) != 1)
                                        {
                                            listsMatch = false;
                                            break;
                                        }
                                    }
                                    foreach (var item in tbFxbjInfoList)
                                    {
                                        if (zbFxbjInfoList.Count(c => c.xh == item.xh && c.bjbh == item.bjbh && c.bdmc == item.bdmc) != 1)
                                        {
                                            listsMatch = false;
                                            break;
                                        }
                                    }
                                }
                                else
                                    listsMatch = false;
                                if (!listsMatch)
                                {
                                    msgSB.AppendLine("数据表【投标公函附录（RT01070038）】须按招标文件中集中采购招标项目清单一致，即：此表中“序号”“项目报建编号”“标段名称”三列的值应与招标文件集中采购招标项目清单中对应的值相同。");
                                    err = false;
                                }
                                //若是集中采购，投标报价（除税价，不含增值税）不可为空
                                if (tbFxbjInfoList.Any(c => string.IsNullOrEmpty(c.tbbjCs)))
                                {
                                    msgSB.AppendLine("若{RZ01010032}的值为“是”，数据表【投标公函附录（RT01070038）】下数据列【投标报价（元）（除税价，不含增值税）（RT0107003806）】的值必填。");
                                    err = false;
                                }
                                //若是集中采购，投标报价（含税价，含增值税）不可为空
                                if (tbFxbjInfoList.Any(c => string.IsNullOrEmpty(c.tbbjHs)))
                                {
                                    msgSB.AppendLine("若{RZ01010032}的值为“是”，数据表【投标公函附录（RT01070038）】下数据列【投标报价（元）（含税价，含增值税）（RT0107003807）】的值必填。");
                                    err = false;
                                }
                            }
                            else//若非集中采购，则投标公函附录只需计算一个总的。
                            {
                                // Without centralized purchase, the appendix holds a single total
                                // line: more than one row fails, and zero rows passes every check
                                // here.
                                if (tbFxbjInfoList.Count > 1)
                                {
                                    msgSB.AppendLine("数据表【投标公函附录（RT01070038）】最大只有一行数据。");
                                    err = false;
                                }
                                if (tbFxbjInfoList.Count == 1)
                                {
                                    fxbjInfo = tbFxbjInfoList[0];
                                    if (fxbjInfo.xh != "1")
                                    {
                                        msgSB.AppendLine("若{RZ01010032}的值为“否”，数据表【投标公函附录（RT01070038）】中数据列【序号（RT0107003801）】的值为1。");
                                        err = false;
                                    }
                                    // This is checked against the bid's own report code read
                                    // above, not the tender's, while the section name is checked
                                    // against the tender value RZ01000006.
                                    if (fxbjInfo.bjbh != xmInfo.ReportCode)
                                    {
                                        msgSB.AppendLine("数据表【投标公函附录（RT01070038）】中数据列【项目报建编号（RT0107003802）】的值（" + fxbjInfo.bjbh + "）与数据项【报建编号（RZ01000001）】的值（" + xmInfo.ReportCode + "）不一致。");
                                        err = false;
                                    }
                                    if (fxbjInfo.bdmc != fxqsszbmc)
                                    {
                                        msgSB.AppendLine("数据表【投标公函附录（RT01070038）】中数据列【标段名称（RT0107003803）】的值（" + fxbjInfo.bdmc + "）与数据项【材料设备标段名称（RZ01000006）】的值（" + fxqsszbmc + "）不一致。");
                                        err = false;
                                    }
                                }
                            }
                        }
                        // Versions earlier than R_Ver1_3_2021 run the older four-field item check.
                        // It reads zbelRoot without the null fallback used above.
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) &&
                            CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "R_Ver1_3_2021") < 0)
                        {

                            List<CLSBFxbjInfo> zbFxbjInfoList = new List<CLSBFxbjInfo>();
                            List<CLSBFxbjInfo> tbFxbjInfoList = new List<CLSBFxbjInfo>();

                            CLSBFxbjInfo fxbjInfo = null;

                            // This is the same bid item read as above but with only sequence,
                            // name, unit and quantity.
                            List<XElement> dataTableEleR03List = elRoot.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "RT01070020").ToList();
                            foreach (var dataTableEle in dataTableEleR03List)
                            {
                                if (dataTableEle.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (var dataRowEle in dataTableEle.Elements("数据行子目"))
                                    {
                                        fxbjInfo = new CLSBFxbjInfo();
                                        var ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002001");
                                        if (ele != null) fxbjInfo.xh = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002002");
                                        if (ele != null) fxbjInfo.mc = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002003");
                                        if (ele != null) fxbjInfo.dw = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002004");
                                        if (ele != null) fxbjInfo.sl = ele.Value;

                                        tbFxbjInfoList.Add(fxbjInfo);
                                    }
                                }
                            }

                            dataTableEleR03List = zbelRoot.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == CodePrefix).ToList();

                            foreach (var dataTableEle in dataTableEleR03List)
                            {
                                if (dataTableEle.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (var dataRowEle in dataTableEle.Elements("数据行子目"))
                                    {
                                        fxbjInfo = new CLSBFxbjInfo();
                                        var ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == CodePrefix + "01");
                                        if (ele != null) fxbjInfo.xh = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == CodePrefix + "02");
                                        if (ele != null) fxbjInfo.mc = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == CodePrefix + "05");
                                        if (ele != null) fxbjInfo.dw = ele.Value;

                                        ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == CodePrefix + "04");
                                        if (ele != null) fxbjInfo.sl = ele.Value;
                                        zbFxbjInfoList.Add(fxbjInfo);
                                    }
                                }
                            }

                            // The same exactly-one matching applies, on four fields. For example,
                            // a tender row with quantity "10" against a bid row with "10.00"
                            // fails, since the values are compared as strings.
                            bool listsMatch = true;

                            if (zbFxbjInfoList.Count == tbFxbjInfoList.Count)
                            {
                                foreach (var item in zbFxbjInfoList)
                                {
                                    if (tbFxbjInfoList.Count(c => c.xh == item.xh && c.mc == item.mc && c.dw == item.dw && c.sl == item.sl) != 1)
                                    {
                                        listsMatch = false;
                                        break;
                                    }
                                }
                                foreach (var item in tbFxbjInfoList)
                                {
                                    if (zbFxbjInfoList.Count(c => c.xh == item.xh && c.mc == item.mc && c.dw == item.dw && c.sl == item.sl) != 1)
                                    {
                                        listsMatch = false;
                                        break;
                                    }
                                }
                            }
                            else
                                listsMatch = false;
                            if (!listsMatch)
                            {
                                msgSB.AppendLine("数据表【分项报价表（RT01070020）】须按招标文件中的材料/设备需求一览表报价，即：此表中“序号”“分项名称”“单位”“数量”四列的值应与招标文件材料/设备需求一览表中对应的值相同。");
                                err = false;
                            }
                        }
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) &&
                            CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "R_Ver1_5_2021") >= 0)
                        {
                            //是否为投标保函
                            el = elRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "RT01050031");
                            // The check runs both ways: a tender with the 投标保函 form requires "是",
                            // and any other form forbids "是".
                            if (sftbbh)
                            {
                                if(el.Value != "是")
                                {
                                    msgSB.AppendLine("当招标文件【投标保证金的形式（RZ01020066）】的值为“投标保函”时，数据项【是否为投标保函（RT01050031）】的值为“是”。");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (el.Value == "是")
                                {
                                    msgSB.AppendLine("当招标文件【投标保证金的形式（RZ01020066）】的值不为“投标保函”时，数据项【是否为投标保函（RT01050031）】的值为“否”。");
                                    err = false;
                                }
                            }
                        }
                        // sftbbh can only be true when the tender was read under the R_Ver1_5_2021
                        // gate, so this attachment check follows that gate too.
                        if (sftbbh)
                        {
                            bool hadTbbhPdfFile = false;
                            List<XElement> dataTableEleR12List = elRoot.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "RT01120023").ToList();
                            foreach (var dataTableEle in dataTableEleR12List)
                            {
                                if (dataTableEle.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (var dataRowEle in dataTableEle.Elements("数据行子目"))
                                    {
                                        var ele = dataRowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0112002302");
                                        // The match is on the text of column RT0112002302 alone;
                                        // the attached file is not opened here.
                                        if (ele != null && ele.Value== "投标保函")
                                        {
                                            hadTbbhPdfFile = true;
                                            // This leaves only the row loop, but the outer loop
                                            // cannot reset the flag, so one match is enough.
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!hadTbbhPdfFile)
                            {
                                msgSB.AppendLine("当招标文件【投标保证金的形式（RZ01020066）】的值为“投标保函”时，数据表【投标文件附件（RT01120023）】中必须包含附件名称为“投标保函”的 PDF 文件。");
                                err = false;
                            }
                        }
                    }
                }
                finally
                {
                      // The finally runs even when a check throws, so the loaded tree is emptied
                      // and released before the exception leaves the method.
                      elRoot.RemoveAll();
                    elRoot = null;
                }
            }
            #endregion
         
            if (packInfo.PackageType == WjType.RZB)
            {
                //无需校验
            }
            else
            {
                // The version agreement is checked only when both the tender and bid text versions
                // are non-empty.
                if(!string.IsNullOrEmpty(zbClzt) && !string.IsNullOrEmpty(xmInfo.version.dataVersion))
                {
                   // The config result picks one of three rules. Null requires equal versions. An
                   // empty list requires that the bid version is not lower than the tender's. A
                   // non-empty list requires that the tender version is one of its entries. For
                   // example, with the list [A, B] and tender version C, the message lists "A、B".
                   var verRanges= VerConfigCLSB.GetFileVersionForCheckTbwjAndZbwjAgreement(xmInfo.version.dataVersion);
                    if (verRanges == null)
                    {
                        if (zbClzt != xmInfo.version.dataVersion)
                        {
                            msgSB.AppendLine(string.Format("投标文件的标准文本版本号（{0}）与选入的招标文件的标准文本版本号（{1}）需保持一致", xmInfo.version.dataVersion, (zbClzt)));
                            err = false;
                        }
                    }
                    else if (verRanges.Count == 0)
                    {
                        if (CheckHelper.FileVersionDbForYs(xmInfo.version.dataVersion,zbClzt) < 0)
                        {
                            msgSB.AppendLine(string.Format("投标文件的标准文本版本号（{0}）不能低于选入的招标文件的标准文本版本号（{1}）", xmInfo.version.dataVersion, zbClzt));
                            err = false;
                        }
                    }
                    else
                    {
                        if (!verRanges.Contains(zbClzt))
                        {
                            msgSB.AppendLine(string.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", zbClzt, xmInfo.version.dataVersion, string.Join("、", verRanges)));
                            err = false;
                        }
                    }
                }
                //报建编号
                if (xmInfo.ReportCode != tzzbjzBjbh)
                {
                    msgSB.AppendLine("数据项【报建编号RT01000001（" + xmInfo.ReportCode + "）】 与选入的招标文件下数据项【报建编号RZ01000001（" + tzzbjzBjbh + "）】不一致");
                    err = false;
                }
                //标段号
                if (xmInfo.BidSectionNo != tzzbjzBdh)
                {
                    msgSB.AppendLine("数据项【标段号RT01000002（" + xmInfo.BidSectionNo + "）】 与选入的招标文件下数据项【标段号RZ01000002（" + tzzbjzBdh + "）】不一致");
                    err = false;
                }
            }
            
            // Each message ends with a line break from AppendLine; msg stays "" when every check
            // passed.
            msg = msgSB.ToString();
            // The return code mirrors err: "000" for pass and "B002" when any check failed.
            return err ? "000" : "B002";
        }
    }
}
