/*
 * Holds the business-bid (商务标) checks for building and municipal construction bids. CheckOther,
 * for a CTB package only, checks that the uppercase amount matches 合计报价 and that the five cost
 * items add up to it. CheckFileName compares the unpacked folders with the verification layout and
 * checks the names of the files beside the 技术标 正文 file. CheckXmyzx reads the business XML, the
 * selected 招标 file, the 技术标 XML and the bill XML, then compares codes, names, versions, bid-bond
 * answers and costs across them. Each method collects messages and returns "000" or "B002".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Selrivik.EbidFile.Config;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// 房建市政施工投标-商务标业务校验
    /// </summary>
    public class CheckOtherBussinessSgSw : CheckOtherBussinessSg
    {
        /// <summary>
        /// 其他数据校验：合计报价的大写及其与各项费用之和的一致性
        /// </summary>
        /// <returns>000  B002</returns>
        public override string CheckOther(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo, out bool err, out StringBuilder errMsg, out bool isNotZbr)
        {
            // isNotZbr is always false from this override, and err turns false only when a message
            // is added.
            isNotZbr = false;
            err = true;
            errMsg = new StringBuilder();
            Data dataMsg = null;
            XElement node = null;
            string errMsgTmp = "";
            // Only a CTB package is checked; any other type returns "000" with an empty errMsg.
            if (packInfo.PackageType == WjType.CTB)
            {
                //数据项【合计报价（CT01010038）】的大写须与数据项【大写（CT01030041）】一致
                decimal tbzj = 0;
                string tbzjDx = "";
                node = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010038");
                // A missing or empty 合计报价 leaves tbzj at 0, and that value then feeds both checks
                // below.
                if (node != null && !string.IsNullOrEmpty(node.Value)) tbzj = decimal.Parse(node.Value);
                node = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01030041");
                if (node != null && !string.IsNullOrEmpty(node.Value)) tbzjDx = node.Value;
                // The test is Contains, not equality. The 大写 value passes when it appears anywhere
                // in the text CheckHelper.GetUpperFromDecimal builds from tbzj. A missing or empty
                // 大写 always passes, because every string contains the empty string.
                if (!CheckHelper.GetUpperFromDecimal(tbzj).Contains(tbzjDx))
                {
                    // The message text comes from the validate config entry for the item;
                    // errMsgTmp, when set, is written before it.
                    dataMsg = CheckHelper.GetColumnValidateData("CT01030041", validateConfig, out errMsgTmp);
                    if (!string.IsNullOrEmpty(errMsgTmp)) errMsg.AppendLine(errMsgTmp);
                    if (dataMsg != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataMsg, validateConfig.EnumDataList, "2", true, null));
                    err = false;
                }
                //合计报价（CT01010038）= 分部分项工程费用（CT01010033）+ 措施项目费（CT01010034）+ 其他项目费（CT01010035）+ 规费（CT01010036）+ 税金（CT01010037），缺项按0计，按小数精确比较
                decimal tbzj1 = 0;
                // Worked example: 100.00 + 20.50 + 0 + 3.25 + 10.00 = 133.75. A 合计报价 of 133.75 or
                // 133.750 passes, since decimal equality ignores trailing zeros, but 133.76 fails.
                foreach (string code in new[] { "CT01010033", "CT01010034", "CT01010035", "CT01010036", "CT01010037" })
                {
                    node = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code);
                    if (node != null && !string.IsNullOrEmpty(node.Value)) tbzj1 += decimal.Parse(node.Value);
                }
                // A mismatch is reported against 合计报价 (CT01010038), not against the parts.
                if (tbzj != tbzj1)
                {
                    dataMsg = CheckHelper.GetColumnValidateData("CT01010038", validateConfig, out errMsgTmp);
                    if (!string.IsNullOrEmpty(errMsgTmp)) errMsg.AppendLine(errMsgTmp);
                    if (dataMsg != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataMsg, validateConfig.EnumDataList, "2", true, null));
                    err = false;
                }
            }
            return err ? "000" : "B002";
        }

        /// <summary>
        /// 文件名检查
        /// </summary>
        public override string CheckFileName(List<XElement> dataList, PackageInfo packInfo, string dstPath, out bool err, out StringBuilder errMsg)
        {
            // The rules follow the 通用 layout check, with three differences. Only the top level of
            // each folder is read, and unknown top-level folders and subfolders are not flagged.
            // 其他附件资料文件 gets the TB naming rule below instead.
            err = true;
            errMsg = new StringBuilder();
            string bjbh = ""; //报建编号 CT01000001
            string bdh = ""; //标段号 CT01000002
            // The codes are CT01000001 and CT01000002 for every package type; a missing item drops
            // its part from every expected name.
            XElement node = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01000001");
            if (node != null) bjbh = node.Value;
            node = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01000002");
            if (node != null) bdh = node.Value;

            VerifyInfo verifyInfo = CheckHelper.GetVerifyInfo(packInfo);
            List<string> dirs = Directory.GetDirectories(dstPath).ToList();
            foreach (VerifyDirectory dir in verifyInfo.DirectoryList)
            {
                string dirName = dirs.FirstOrDefault(c => Path.GetFileName(c) == dir.Name);
                if (dir.Required)
                {
                    if (string.IsNullOrEmpty(dirName))
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                        err = false;
                    }
                    List<FileInfo> fileInfos = new List<FileInfo>();
                    if (!string.IsNullOrEmpty(dirName))
                        fileInfos = new DirectoryInfo(dirName).GetFiles("*.*", SearchOption.TopDirectoryOnly).ToList();
                    if (dir.FileList != null && dir.FileList.Count > 0)
                    {
                        // Only required entries are checked for presence. A missing folder reports
                        // each of them, so one absent folder can give several lines.
                        foreach (VerifyFile file in dir.FileList.Where(c => c.Required))
                        {
                            if (string.IsNullOrEmpty(dirName))
                            {
                                errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】未找到");
                                err = false;
                            }
                            else if (file.IsBjbhBdhName && fileInfos.Count(c => c.Name.ToUpper() == (bjbh + bdh + file.Name + file.Extension).ToUpper()) == 0)
                            {
                                errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】名称错误，标准的名称格式应为：“招标项目编号”" + (string.IsNullOrEmpty(file.Name) ? "" : ("+“" + file.Name + "”")) + "”，扩展名为" + file.Extension);
                                err = false;
                            }
                        }
                        //判断是否有其他文件；最高投标限价文件只校验扩展名
                        foreach (FileInfo item in fileInfos)
                        {
                            // The allowed-name check uses every entry, required or not. 最高投标限价文件
                            // only needs a listed extension; other folders need an exact standard
                            // name, compared in upper case.
                            bool isFile = dir.Name == "最高投标限价文件"
                                ? dir.FileList.Any(c => Path.GetExtension(item.Name).ToUpper() == c.Extension.ToUpper())
                                : dir.FileList.Any(c => item.Name.ToUpper() == (bjbh + bdh + c.Name + c.Extension).ToUpper());
                            if (!isFile)
                            {
                                errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + item.Name + "】不是规定的文件");
                                err = false;
                            }
                        }
                    }
                }
                else if (dir.Name == "其他附件资料文件")
                {
                    //技术标投标正文所在文件夹下的文件须命名为 报建编号+标段号+“TB”
                    string verifyCodeName;
                    // CheckHelper.GetJsbZwFile returns the path of the 技术标 正文 file under dstPath.
                    // When it instead returns a message in verifyCodeName, that message is
                    // reported as is and the naming check is skipped.
                    string tbZwFilePath = CheckHelper.GetJsbZwFile(dstPath, packInfo, out verifyCodeName);
                    if (!string.IsNullOrEmpty(verifyCodeName))
                    {
                        errMsg.AppendLine(verifyCodeName);
                        err = false;
                    }
                    else
                    {
                        // Every file in the 正文 file's own folder, the 正文 file included, must be
                        // named 报建编号 + 标段号 + TB with its own extension, so the extension is free.
                        // Example: bjbh X1 and bdh 02 accept X102TB.pdf and x102tb.XML, but not
                        // X102TB1.pdf.
                        foreach (FileInfo item in new DirectoryInfo(Path.GetDirectoryName(tbZwFilePath)).GetFiles("*.*", SearchOption.TopDirectoryOnly))
                        {
                            if (item.Name.ToUpper() != (bjbh + bdh + "TB" + item.Extension).ToUpper())
                            {
                                errMsg.AppendLine("文件夹【其他附件资料文件\\施工电子技术标资料\\施工电子投标文件\\施工电子投标正文】下的文件【" + item.Name + "】名称错误，标准的名称格式应为：“招标项目编号”+“TB”，扩展名为" + item.Extension);
                                err = false;
                            }
                        }
                    }
                }
            }
            // Optional folders other than 其他附件资料文件 get no check at all.
            return err ? "000" : "B002";
        }

        /// <summary>
        /// 商务标与选入的招标文件、技术标投标文件及投标工程量清单XML数据文件的一致性检查
        /// </summary>
        /// <param name="xmlStream">施工电子投标（商务标）XML数据文件</param>
        /// <param name="qdwjStream">投标工程量清单XML数据文件</param>
        /// <param name="packInfo">加载的包信息</param>
        /// <param name="packPath">解压根目录（其下 zbwj\施工电子招标正文 为选入的招标文件）</param>
        /// <param name="jsbTbwjPath">技术标投标文件XML数据文件路径</param>
        /// <returns>000  B002</returns>
        public static new string CheckXmyzx(Stream xmlStream, Stream qdwjStream, PackageInfo packInfo, string packPath, string jsbTbwjPath, out bool err, out string msg)
        {
            // static new hides the base class's CheckXmyzx, so this version runs only when it is
            // called through CheckOtherBussinessSgSw.
            err = true;
            msg = "";
            StringBuilder sb = new StringBuilder();
            // Both streams are rewound first, so reading starts at the beginning whatever position
            // a caller left.
            xmlStream.Seek(0, SeekOrigin.Begin);
            xmlStream.Position = 0;
            qdwjStream.Seek(0, SeekOrigin.Begin);
            qdwjStream.Position = 0;
            XElement node = null;
            XmxxInfo xmxxInfo = new XmxxInfo();
            // xmxxInfo gathers the business and 技术标 values, and xmxxInfoZb holds the bill file's
            // values.
            XmxxInfo xmxxInfoZb = new XmxxInfo();
            string zbBjbh = "", zbBdh = "", bzwjVersion = "", yywjVersion = "";
            string sqdlr = ""; //授权代理人姓名
            bool zbSftbbh = false; //选入施工招标-投标保证金形式是否为投标保函
            //自 C_Ver1_41_2019 起，是否为投标保函及投标保函附件由商务标校验（技术标不再校验）
            bool is_cver1_41_2019 = !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_41_2019") >= 0;

            #region 招标文件
            // The 招标 file is taken from packPath\zbwj\施工电子招标正文: it is the first file whose name
            // ends in zb.xml, ignoring case.
            string[] files = Directory.Exists(packPath + "\\zbwj\\施工电子招标正文") ? Directory.GetFiles(packPath + "\\zbwj\\施工电子招标正文") : new string[0];
            string zbPath = files.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));
            if (files.Length == 0)
            {
                // Only an empty folder triggers this message; a folder without any zb.xml file
                // leaves zbPath null and is left to the try below.
                sb.AppendLine("施工招标电子文件中施工电子招标XML数据文件不存在");
                err = false;
            }
            try
            {
                // Any exception while loading or reading here becomes one message. The 招标 values
                // then keep their initial values (empty codes, zbSftbbh false), and the
                // comparisons below still run against them.
                XElement zbElement = XElement.Load(zbPath);
                bzwjVersion = zbElement.Attribute("标准文本版本号").Value;
                yywjVersion = zbElement.Attribute("应用文本版本号").Value;
                node = zbElement.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ01010073");
                if (node != null) zbBjbh = node.Value;
                node = zbElement.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ01010074");
                if (node != null) zbBdh = node.Value;
                node = zbElement.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ01020086");
                // zbSftbbh is true only when CZ01020086 is exactly 投标保函.
                if (node != null) zbSftbbh = node.Value == "投标保函";
            }
            catch (Exception ex)
            {
                sb.AppendLine("读取施工招标电子文件中施工电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message);
                err = false;
            }
            #endregion

            #region 技术标投标文件：授权代理人、投标人情况表、工期
            // sqdlrList starts with the 授权代理人 item CT01010009 and then gets the CT0102001804
            // column of every row in CT01020018; tbrList gets the CT0102001802 column. Both lists
            // are later searched for the bill file's values, so one match anywhere is enough.
            List<XElement> jsbList = XmlValidtion.GetJsbSjbAndSjx(jsbTbwjPath);
            xmxxInfo.sqdlrList = new List<string>();
            xmxxInfo.tbrList = new List<string>();
            node = jsbList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010009");
            if (node != null)
            {
                xmxxInfo.sqdlrList.Add(node.Value);
                sqdlr = node.Value;
            }
            node = jsbList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020018");
            if (node != null)
            {
                foreach (XElement row in node.Elements("数据行子目"))
                {
                    xmxxInfo.tbrList.AddRange(row.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0102001802").Select(p => p.Value));
                    xmxxInfo.sqdlrList.AddRange(row.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0102001804").Select(p => p.Value));
                }
            }
            decimal tempdecimal;
            node = jsbList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010031");
            // A missing or unparsable 工期 leaves Duration at its initial value.
            if (node != null && decimal.TryParse(node.Value, out tempdecimal)) xmxxInfo.Duration = tempdecimal;
            #endregion

            #region 商务标投标文件
            using (XmlReader xr = XmlReader.Create(xmlStream))
            {
                // The business XML is loaded outside the try, and the try has no catch, so an
                // exception here or inside it ends the method. The finally only empties the loaded
                // tree.
                XElement file = XElement.Load(xr);
                try
                {
                    xmxxInfo.version = new VerInfo();
                    // The business file's own version attributes are kept for the 招标 version
                    // comparison below.
                    xmxxInfo.version.dataVersion = file.Attribute("标准文本版本号").Value;
                    xmxxInfo.version.fileVersion = file.Attribute("应用文本版本号").Value;
                    List<XElement> sjxList = file.Element("正文").Elements("数据项子目").ToList();
                    node = sjxList.FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT01000001");
                    if (node != null) xmxxInfo.ReportCode = node.Value;
                    node = sjxList.FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT01000002");
                    if (node != null) xmxxInfo.BidSectionNo = node.Value;
                    node = sjxList.FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT01000004");
                    if (node != null) xmxxInfo.ProjectName = node.Value;

                    if (is_cver1_41_2019)
                    {
                        //是否为投标保函（CT01010050）、是否为投标保函2（CT01030059）须与招标文件【投标保证金的形式（CZ01020086）】一致
                        foreach (var bh in new[] { new { code = "CT01010050", name = "是否为投标保函" }, new { code = "CT01030059", name = "是否为投标保函2" } })
                        {
                            node = sjxList.FirstOrDefault(c => c.Attribute("数据项代码").Value == bh.code); //缺项按不为“是”计
                            // With a 投标保函 bond, each of the two items must be 是. Without one,
                            // neither may be 是, while a missing item or any other value passes.
                            if (zbSftbbh && node?.Value != "是")
                            {
                                sb.AppendLine("当招标文件【投标保证金的形式（CZ01020086）】的值为“投标保函”时，数据项【" + bh.name + "（" + bh.code + "）】的值为“是”。");
                                err = false;
                            }
                            else if (!zbSftbbh && node?.Value == "是")
                            {
                                sb.AppendLine("当招标文件【投标保证金的形式（CZ01020086）】的值不为“投标保函”时，数据项【" + bh.name + "（" + bh.code + "）】的值为“否”。");
                                err = false;
                            }
                        }
                        //投标保函时，数据表【附件（CT01040042，C_Ver1_29_2019 起的表代码）】须有一行的文件名称（CT0104004202）为“投标保函”
                        if (zbSftbbh && !file.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "CT01040042").Elements("数据行子目")
                            .Any(row => row.Elements("数据列子目").Any(p => p.Attribute("数据列代码").Value == "CT0104004202" && p.Value == "投标保函")))
                        {
                            sb.AppendLine("当招标文件【投标保证金形式（CZ01020086）】的值为“投标保函”时，数据表【附件（CT01040042）】件中必须包含附件名称为“投标保函”的 PDF 文件。");
                            err = false;
                        }
                    }

                    // The cost items use TryParse, so a bad or missing value keeps the field's
                    // initial value instead of failing here. It is caught only if it differs from
                    // the bill's value below.
                    node = sjxList.FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT01010033"); //分部分项工程费用
                    if (node != null && decimal.TryParse(node.Value, out tempdecimal)) xmxxInfo.DivisionalWorkCost = tempdecimal;
                    node = sjxList.FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT01010034"); //措施项目费
                    if (node != null && decimal.TryParse(node.Value, out tempdecimal)) xmxxInfo.MeasureCost = tempdecimal;
                    node = sjxList.FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT01010035"); //其他项目费
                    if (node != null && decimal.TryParse(node.Value, out tempdecimal)) xmxxInfo.OtherCost = tempdecimal;
                    node = sjxList.FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT01010036"); //规费
                    if (node != null && decimal.TryParse(node.Value, out tempdecimal)) xmxxInfo.RegulatoryFee = tempdecimal;
                    node = sjxList.FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT01010037"); //税金
                    if (node != null && decimal.TryParse(node.Value, out tempdecimal)) xmxxInfo.Tax = tempdecimal;
                    node = sjxList.FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT01010038"); //合计报价
                    if (node != null && decimal.TryParse(node.Value, out tempdecimal)) xmxxInfo.BidTotal = tempdecimal;
                }
                finally
                {
                    // RemoveAll clears the loaded elements and attributes once the values have
                    // been copied out.
                    file.RemoveAll();
                    file = null;
                }
            }
            #endregion

            //投标工程量清单XML数据文件
            GetXmxxFromQdwj(qdwjStream, xmxxInfoZb, packInfo.verInfo.qdVersion);

            #region 与工程量清单XML数据文件的一致性
            // These are plain string comparisons, so every character, case and spacing included,
            // must match exactly.
            if (xmxxInfo.ReportCode != xmxxInfoZb.ReportCode)
            {
                sb.AppendLine(string.Format("数据项【报建编号CT01000001（{0}）】 与【投标工程量清单XML数据文件】中的【工程报建号（{1}）】不一致", xmxxInfo.ReportCode, xmxxInfoZb.ReportCode));
                err = false;
            }
            if (xmxxInfo.BidSectionNo != xmxxInfoZb.BidSectionNo)
            {
                sb.AppendLine(string.Format("数据项【标段号CT01000002（{0}）】 与【投标工程量清单XML数据文件】中的【标段号（{1}）】不一致", xmxxInfo.BidSectionNo, xmxxInfoZb.BidSectionNo));
                err = false;
            }
            if (xmxxInfo.ProjectName != xmxxInfoZb.ProjectName)
            {
                sb.AppendLine(string.Format("数据项【标段名称CT01000004（{0}）】 与【投标工程量清单XML数据文件】中的【工程名称（{1}）】不一致", xmxxInfo.ProjectName, xmxxInfoZb.ProjectName));
                err = false;
            }
            #endregion

            #region 与招标文件的一致性
            // The version rule is skipped when either version is empty, which includes a 招标 file
            // that failed to load.
            if (!string.IsNullOrEmpty(bzwjVersion) && !string.IsNullOrEmpty(xmxxInfo.version.dataVersion))
            {
                // null：两个版本号须一致；空列表：投标不低于招标；否则招标版本须在列表内
                List<string> versionList = VerConfigSg.GetFileVersionForCheckTbwjAndZbwjAgreement(new VerInfo() { dataVersion = xmxxInfo.version.dataVersion, fileVersion = xmxxInfo.version.fileVersion });
                if (versionList == null)
                {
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
                else if (versionList.Count == 0)
                {
                    // A negative result from CheckHelper.FileVersionDbForYs is reported as the
                    // bid's version being lower than the 招标 one.
                    if (CheckHelper.FileVersionDbForYs(xmxxInfo.version.dataVersion, bzwjVersion) < 0)
                    {
                        sb.AppendLine(string.Format("投标文件的标准文本版本号（{0}）不能低于选入的招标文件的标准文本版本号（{1}）", xmxxInfo.version.dataVersion, bzwjVersion));
                        err = false;
                    }
                }
                else if (!versionList.Contains(bzwjVersion))
                {
                    sb.AppendLine(string.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", bzwjVersion, xmxxInfo.version.dataVersion, string.Join("、", versionList)));
                    err = false;
                }
            }
            // The business codes are also compared with the 招标 file's CZ01010073 and CZ01010074.
            // After a failed 招标 load these are empty, so any non-empty code is reported.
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
            #endregion

            #region 技术标及费用与工程量清单XML数据文件的一致性
            // The bill's agent passes when it equals the 授权代理人 or any row's 法定代表人. The message
            // lists the 法定代表人 values other than the 授权代理人, then the 授权代理人 itself.
            if (!xmxxInfo.sqdlrList.Contains(xmxxInfoZb.AgentName))
            {
                sb.AppendLine(string.Format("技术标投标文件中数据表【投标人情况表（CT01020018）】下的数据列【法定代表人姓名CT0102001804（{0}）】不包含【投标工程量清单XML数据文件】中的【投标-投标人法定代表人或其授权人（{1}）】或数据项【授权代理人姓名CT01010009（{2}）】 与【投标工程量清单XML数据文件】中的【投标-投标人法定代表人或其授权人（{1}）】不一致",
                    string.Join("、", xmxxInfo.sqdlrList.Where(c => c != sqdlr).ToList()), xmxxInfoZb.AgentName, sqdlr));
                err = false;
            }
            if (!xmxxInfo.tbrList.Contains(xmxxInfoZb.Bidder))
            {
                sb.AppendLine(string.Format("技术标投标文件中数据表【投标人情况表（CT01020018）】下的数据列【单位名称（CT0102001802）】不包含【投标工程量清单XML数据文件】中的【投标人（{0}）】", xmxxInfoZb.Bidder));
                err = false;
            }
            // 工期 comes from the 技术标 file, not the business XML, but it is compared with the bill
            // just like the costs.
            if (xmxxInfo.Duration != xmxxInfoZb.Duration)
            {
                sb.AppendLine(string.Format("技术标投标文件中数据项【工期CT01010031（{0}）】 与【投标工程量清单XML数据文件】中的【工期-日历天（{1}）】不一致", xmxxInfo.Duration, xmxxInfoZb.Duration));
                err = false;
            }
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
            // 2023、2025 版清单只有增值税合计，不比较规费
            if (packInfo.verInfo.qdVersion == "Ver_1_2_2023" || packInfo.verInfo.qdVersion == "Ver_2_0_2025")
            {
                // Both of these bill versions compare CT01010037 with ValueAddedTax; every other
                // qdVersion, an empty one included, takes the branch below.
                if (xmxxInfo.Tax != xmxxInfoZb.ValueAddedTax)
                {
                    sb.AppendLine(string.Format("数据项【增值税CT01010037（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-增值税项目合计（{1}）】不一致", xmxxInfo.Tax, xmxxInfoZb.ValueAddedTax));
                    err = false;
                }
            }
            else
            {
                // Other bill versions compare 规费 and 税金 separately, against the bill's
                // RegulatoryFee and Tax.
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
            // 合计报价 is compared with the bill's total as a whole; the five parts are not summed
            // here.
            if (xmxxInfo.BidTotal != xmxxInfoZb.BidTotal)
            {
                sb.AppendLine(string.Format("数据项【合计报价CT01010038（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-总合计（{1}）】不一致", xmxxInfo.BidTotal, xmxxInfoZb.BidTotal));
                err = false;
            }
            #endregion

            // msg carries every line gathered above, and the returned code mirrors err.
            msg = sb.ToString();
            return err ? "000" : "B002";
        }
    }
}
