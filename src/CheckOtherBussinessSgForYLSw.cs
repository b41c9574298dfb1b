/*
 * Validates a construction bid package in three ways: the bid total against its written uppercase
 * form and its cost breakdown, the folder and file layout of the unpacked package, and the
 * agreement between the bid XML, the tender XML, the technical bid file and the bill-of-quantities
 * XML. Each check method collects messages in a StringBuilder and clears an err flag on every rule
 * that fails, so it keeps checking instead of stopping at the first failure. Each method returns
 * "B002" when err ended false and "000" otherwise. Values are found through "数据项子目" elements keyed
 * by their "数据项代码" attribute, and through "数据表子目" tables walked row by row and column by column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Selrivik.EbidFile.Config;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// Overrides CheckOther and CheckFileName from CheckOtherBussinessSgForYL and adds the static
    /// CheckXmyzx. The class declares no fields, so its methods share no state and can be called in
    /// any order.
    /// </summary>
    public class CheckOtherBussinessSgForYLSw : CheckOtherBussinessSgForYL
    {
        /// <summary>
        /// 其他数据校验
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <param name="validateConfig_Pbbf"></param>
        /// <param name="packInfo"></param>
        /// <param name="err"></param>
        /// <param name="errMsg"></param>
        /// <param name="isNotZbr"></param>
        /// <returns>000  B002</returns>
        public override string CheckOther(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo, out bool err, out StringBuilder errMsg,out bool isNotZbr)
        {
            // isNotZbr is set to false on every path. err starts true and is only ever set to
            // false, so one failed rule is enough to decide the result.
            isNotZbr = false;
            err = true;
            errMsg = new StringBuilder();
            // This local is named after the namespace. It holds the validation entry found for a
            // column and is used only to format the error text.
            ValidateData.Data ValidateData = null;
            List<XElement> allNodeList = null;
            XElement node = null;
            string verifyCodeName = "";
            #region 其他数据校验
            // Only CTB packages get the amount checks. Any other package type leaves err true and
            // returns "000".
            if (packInfo.PackageType == WjType.CTB)
            {
                //1.	数据项【合计报价（元）】(CT03030036)的数值转换，其结果与数据项【大写】(CT03030037)值进行比较
                decimal tbzj = 0;
                // If CT03030036 is missing or empty, tbzj stays 0, and the written amount is then
                // checked against the uppercase forms of zero.
                string tbzjDx = "";
                // FirstOrDefault takes the first item with this code and ignores any later
                // duplicates. decimal.Parse throws on non-numeric text, and nothing in this method
                // catches that exception.
                node = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03030036");
                if (node != null && !String.IsNullOrEmpty(node.Value)) tbzj = decimal.Parse(node.Value);
                node = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03030037");
                if (node != null && !String.IsNullOrEmpty(node.Value)) tbzjDx = node.Value;
                // GetUpperFromDecimal returns a list of written forms. The check passes when the
                // entered text matches any one of them exactly.
                List<string> tbzjList = CheckHelper.GetUpperFromDecimal(tbzj);
                if (!tbzjList.Contains(tbzjDx))
                {
                    // GetColumnValidateData returns the column's rule and fills verifyCodeName.
                    // The code appends whichever of the two was found, or both.
                    ValidateData = CheckHelper.GetColumnValidateData("CT03030037", validateConfig, out verifyCodeName);
                    if (!String.IsNullOrEmpty(verifyCodeName)) errMsg.AppendLine(verifyCodeName);
                    if (ValidateData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(ValidateData, validateConfig.EnumDataList, "2", true, null));
                    err = false;
                }
                //2.	数据项【合计报价（元）】(CT03030036)的值与投标分部分项工程费（CT03030031）、技措项目费（CT03030032）、其他项目费（CT03030033）、规费（CT03030034）和增值税（CT03030035）效验。
                decimal tbzj1 = 0;
                // The five cost items CT03030031 to CT03030035 are added up, and each missing or
                // empty item counts as 0. Example: 100000 + 8000 + 2000 + 1500 + 9945 = 121445,
                // which CT03030036 must equal.
                node = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03030031");
                if (node != null && !String.IsNullOrEmpty(node.Value)) tbzj1 += decimal.Parse(node.Value);
                node = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03030032");
                if (node != null && !String.IsNullOrEmpty(node.Value)) tbzj1 += decimal.Parse(node.Value);
                node = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03030033");
                if (node != null && !String.IsNullOrEmpty(node.Value)) tbzj1 += decimal.Parse(node.Value);
                node = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03030034");
                if (node != null && !String.IsNullOrEmpty(node.Value)) tbzj1 += decimal.Parse(node.Value);
                node = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03030035");
                if (node != null && !String.IsNullOrEmpty(node.Value)) tbzj1 += decimal.Parse(node.Value);
                // The decimal comparison is exact, with no tolerance for rounding. 121445.00 and
                // 121445 count as equal, but 121445.01 does not.
                if (tbzj != tbzj1)
                {
                    // A mismatch in the sum is reported against the total CT03030036, not against
                    // any of the five parts.
                    ValidateData = CheckHelper.GetColumnValidateData("CT03030036", validateConfig, out verifyCodeName);
                    if (!String.IsNullOrEmpty(verifyCodeName)) errMsg.AppendLine(verifyCodeName);
                    if (ValidateData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(ValidateData, validateConfig.EnumDataList, "2", true, null));
                    err = false;
                }
            }
            #endregion
            //是否通过
            if (!err)
                return "B002";
            // "000" means every rule passed. "B002" means at least one message was added to
            // errMsg.
            return "000";
        }
        /// <summary>
        /// 文件名检查
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="packInfo"></param>
        /// <param name="dstPath"></param>
        /// <param name="err"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public override string CheckFileName(List<XElement> dataList, PackageInfo packInfo, string dstPath, out bool err, out StringBuilder errMsg)
        {
            err = true;
            errMsg = new StringBuilder();
            XElement node = null;
            string bjbh = ""; //：投标报建编号
            string bdh = ""; //：投标段号
            // The bid (CT) codes for report number and section number are used whatever the
            // package type is.
            string bjbhCode = "CT03000001";
            string bdhCode = "CT03000002";
            #region 获取数据
            //报建号
            node = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bjbhCode);
            // A missing item leaves bjbh or bdh empty. Expected file names are built as bjbh + bdh
            // + file name + extension; for example, "B123" + "01" + "JS" + ".pdf" gives
            // "B12301JS.pdf". Names are compared case-insensitively through ToUpper.
            if (node != null) bjbh = node.Value;
            //标段号
            node = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bdhCode);
            if (node != null) bdh = node.Value;

            #endregion

            #region 检查各个文件夹
            string DirName = "";
            // The expected layout comes from the package info. Each VerifyDirectory carries Name,
            // Required and FileList, and these drive every check below.
            VerifyInfo verifyInfo = CheckHelper.GetVerifyInfo(packInfo);
            // Only the immediate subfolders of dstPath are listed. Directory.GetDirectories throws
            // if dstPath does not exist.
            List<string> dirs = Directory.GetDirectories(dstPath).ToList();
            foreach (VerifyDirectory dir in verifyInfo.DirectoryList)
            {
                // A folder matches when the last segment of its path equals dir.Name exactly, case
                // included. DirName is then the full path, or null when no folder matches.
                DirName = dirs.FirstOrDefault(c => Path.GetFileName(c) == dir.Name);
                // Required folders get a presence check, a required-file check and a stray-file
                // check. Optional folders get only the "其他附件资料文件" check in the else branch.
                if (dir.Required)
                {
                    //必选
                    if (dirs.Count == 0 || String.IsNullOrEmpty(DirName))
                    {
                        // A missing required folder is reported here once. It is then reported
                        // again below for each required file listed under it.
                        errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                        err = false;
                    }
                    //检查文件

                    List<FileInfo> fileInfos = new List<FileInfo>();
                    // When the folder is missing, fileInfos stays empty, so the stray-file loop
                    // below adds no messages.
                    if (!String.IsNullOrEmpty(DirName))
                    {
                        DirectoryInfo dirInfo = new DirectoryInfo(DirName);
                        // Only top-level files are listed. Files in nested subfolders are neither
                        // required nor reported as strays.
                        fileInfos = dirInfo.GetFiles("*.*", SearchOption.TopDirectoryOnly).ToList();
                    }
                    if (dir.FileList != null && dir.FileList.Count > 0)
                    {
                        foreach (VerifyFile file in dir.FileList)
                        {
                            if (file.Required)
                            {
                                if (String.IsNullOrEmpty(DirName))
                                {
                                    // The message names the file by its description (Bz) plus its
                                    // extension, not by the full expected name.
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】未找到");
                                    err = false;
                                }
                                else if (file.IsBjbhBdhName && (fileInfos.Count(c => c.Name.ToUpper() == (bjbh + bdh + file.Name + file.Extension).ToUpper()) == 0))
                                {
                                    // This name check applies only to files flagged IsBjbhBdhName.
                                    // The message shows the listed name part only when it is
                                    // non-empty.
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】名称错误，标准的名称格式应为：“招标项目编号”" + (string.IsNullOrEmpty(file.Name) ? "" : ("+“" + file.Name + "”")) + "”，扩展名为" + file.Extension);
                                    err = false;
                                }
                            }
                        }
                        //判断是否有其他文件
                        foreach (FileInfo item in fileInfos)
                        {
                            // The folder "最高投标限价文件" accepts any file whose extension appears in
                            // its list, ignoring case and name. Every other folder needs the full
                            // bjbh + bdh + name + extension form.
                            if (dir.Name == "最高投标限价文件")
                            {
                                if (dir.FileList.Count(c => Path.GetExtension(item.Name).ToUpper() == c.Extension.ToUpper()) == 0)
                                {
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + item.Name + "】不是规定的文件");
                                    err = false;
                                }
                            }
                            else
                            {
                                // Example: if FileList holds Name "JS" and Extension ".pdf", and
                                // bjbh + bdh is "B12301", then "b12301js.PDF" is accepted and
                                // "other.pdf" is reported as not allowed.
                                if (dir.FileList.Count(c => item.Name.ToUpper() == (bjbh + bdh + c.Name + c.Extension).ToUpper()) == 0)
                                {
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + item.Name + "】不是规定的文件");
                                    err = false;
                                }
                            }

                        }
                    }

                }
                else
                {
                    //可选
                    if (dir.Name == "其他附件资料文件")
                    {
                        //判断是否存在投标附件资料文件夹
                        string verifyCodeName;
                        // GetJsbZwFile returns the path of a file under dstPath. A non-empty
                        // verifyCodeName is treated as a failure: its text is appended as it is,
                        // and the name check is skipped.
                        string TbZwFilePath = CheckHelper.GetJsbZwFile(dstPath, packInfo, out verifyCodeName);
                        if (!String.IsNullOrEmpty(verifyCodeName))
                        {
                            errMsg.AppendLine(verifyCodeName);
                            err = false;
                        }
                        else
                        {
                            //检查其他附件资料文件夹下文件名字是否与报建编号+标段号+“TB”一致
                            string TbZwDir = Path.GetDirectoryName(TbZwFilePath);
                            // The folder checked here is the one that contains the returned file,
                            // not the optional folder named in the layout.
                            DirectoryInfo dirInfo = new DirectoryInfo(TbZwDir);
                            List<FileInfo> fileInfos = dirInfo.GetFiles("*.*", SearchOption.TopDirectoryOnly).ToList();
                            foreach (FileInfo item in fileInfos)
                            {
                                // Each file must be named bjbh + bdh + "TB" plus its own
                                // extension, so any extension is allowed. For example,
                                // "B12301TB.pdf" passes and "B12301TB-1.pdf" fails.
                                if (item.Name.ToUpper() != (bjbh + bdh + "TB" + item.Extension).ToUpper())
                                {
                                    errMsg.AppendLine("文件夹【其他附件资料文件\\施工电子技术标资料\\施工电子投标文件\\施工电子投标正文】下的文件【" + Path.GetFileName(item.Name) + "】名称错误，标准的名称格式应为：“招标项目编号”+“TB”，扩展名为" + item.Extension);
                                    err = false;
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            //是否通过
            if (!err)
                return "B002";
            // Returns the same codes as CheckOther: "B002" if any message was added, "000"
            // otherwise.
            return "000";
        }
        /// <summary>
        /// 施工项目一致性检查方法(XML 文件、清单 XML 数据文件)
        /// </summary>
        /// <returns></returns>
        public static string CheckXmyzx(Stream xmlStream, Stream qdwjStream, PackageInfo packInfo, string packPath, string jsbTbwjPath, out bool err, out String msg)
        {
            #region 临时变量
            err = true;
            msg = "";
            StringBuilder sbMsg = new StringBuilder(); //提示信息
            // Both streams are rewound because they may already have been read. Seek and setting
            // Position to 0 have the same effect. Both calls need the streams to support seeking.
            xmlStream.Seek(0, SeekOrigin.Begin);
            xmlStream.Position = 0;
            qdwjStream.Seek(0, SeekOrigin.Begin);
            qdwjStream.Position = 0;
            XElement node = null;
            XmxxInfo TbSgxmxx = new XmxxInfo();
            XmxxInfo QdwjSgxmxx = new XmxxInfo();
            string code = "";
            string zzb_CZB_BJBH = "";
            string zzb_CZB_BDH = "";
            string zb_BZWBBH = "";
            string zb_YYWBBH = "";
            string zhbsj = ""; //：授权代理人姓名
            bool IsTbbh = false; //招标文件的投标保证金形式是否为投标保函
            bool IsBHBLX = false; //标准文本版本号是否为委宣[2021]10号文生成
            // IsBHBLX becomes true when FileVersionDb ranks the package data version at or above
            // "C_Ver3_10_2021". It switches on the bid-guarantee checks below.
            if (!String.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_10_2021") >= 0)
                IsBHBLX = true;
            #endregion
            #region 读取施工电子招标XML数据文件 中项目信息
            //获取施工电子招标XML 数据文件 与招标文件的报建编号符合性检查、施工电子招标XML 数据文件 与招标文件的标段号符合性检查
            string[] filesName = Directory.Exists(packPath + "\\zbwj\\施工电子招标正文") ? Directory.GetFiles(packPath + "\\zbwj\\施工电子招标正文") : new string[0];
            // zbNpath is the first file in packPath\zbwj\施工电子招标正文 whose name, in lower case, ends
            // with "zb.xml". It is null when no file matches.
            string zbNpath = filesName.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));
            // This message appears only when the folder has no files at all. In that case the read
            // below also fails on the null path, so its exception message is added as well.
            if (filesName.Length == 0)
            {
                sbMsg.AppendLine("施工招标电子文件中施工电子招标XML数据文件不存在");
                err = false;
            }
            try
            {
                // DTDs are ignored and no resolver is set, so no external entities or DTDs are
                // loaded while parsing the tender file.
                XmlReaderSettings zbSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                using (XmlReader zbReader = XmlReader.Create(zbNpath, zbSettings))
                {
                    XElement zbRoot = XElement.Load(zbReader);
                    // A missing attribute or "正文" element throws here. The catch below turns that
                    // into a message, and the tender values stay empty.
                    zb_BZWBBH = zbRoot.Attribute("标准文本版本号").Value;
                    zb_YYWBBH = zbRoot.Attribute("应用文本版本号").Value;
                    node = zbRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ03000001");
                    if (node != null) zzb_CZB_BJBH = node.Value;
                    node = zbRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ03000002");
                    if (node != null) zzb_CZB_BDH = node.Value;
                    node = zbRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ03020167");
                    // IsTbbh is true only when the guarantee form is exactly the text "投标保函".
                    if (node != null) IsTbbh = node.Value == "投标保函";
                }
            }
            catch (Exception ex)
            {
                sbMsg.AppendLine("读取施工招标电子文件中施工电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message);
                err = false;
            }
            #endregion
            //读取技术标投标文件中的数据项与数据表
            List<XElement> zNjsbzwfileNode = XmlValidtion.GetJsbSjbAndSjx(jsbTbwjPath);
            #region 读取投标项目信息映射文件 中 报建编号标段号等信息
            // The bid project XML has no catch around it, so parse errors leave this method as
            // exceptions. The finally block clears the tree in either case.
            using (XmlReader xmlReader = System.Xml.XmlReader.Create(xmlStream))
            {
                XElement Root = XElement.Load(xmlReader);//根节点
                try
                {
                    #region 获取数据
                    //投标项目信息
                    TbSgxmxx.version = new VerInfo();
                    TbSgxmxx.version.dataVersion = Root.Attribute("标准文本版本号").Value;
                    TbSgxmxx.version.fileVersion = Root.Attribute("应用文本版本号").Value;
                    // CZB packages use the CZ codes and all other types use the CT codes. The same
                    // choice is repeated when the mismatch messages are built.
                    code = packInfo.PackageType == WjType.CZB ? "CZ03000001" : "CT03000001"; //："投标报建编号",
                    node = Root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (node != null) TbSgxmxx.ReportCode = node.Value;
                    code = packInfo.PackageType == WjType.CZB ? "CZ03000002" : "CT03000002"; //："投标段号",
                    node = Root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (node != null) TbSgxmxx.BidSectionNo = node.Value;
                    code = packInfo.PackageType == WjType.CZB ? "CZ03000005" : "CT03000004"; //："投标项目名称",
                    node = Root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (node != null) TbSgxmxx.ProjectName = node.Value;
                    // The bid-guarantee rules below apply only to data versions at or above the
                    // threshold checked at the start.
                    if (IsBHBLX)
                    {
                        node = Root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03010046");
                        if (IsTbbh)
                        {
                            // If the tender asks for a guarantee letter, CT03010046 must be "是",
                            // and a missing item fails. Otherwise a missing item passes and only
                            // "是" fails.
                            if (node == null || node.Value != "是")
                            {
                                sbMsg.AppendLine("当招标文件【投标保证金形式（CZ03020167）】的值为“投标保函”时，数据项【是否为投标保函（CT03010046）】的值为“是”。");
                                err = false;
                            }
                        }
                        else
                        {
                            if (node != null && node.Value == "是")
                            {
                                sbMsg.AppendLine("当招标文件【投标保证金形式（CZ03020167）】的值不为“投标保函”时，数据项【是否为投标保函（CT03010046）】的值为“否”。");
                                err = false;
                            }
                        }
                        if (IsTbbh)
                        {
                            string YWMC = "投标保函";
                            string tableCode = "CT03030056"; //是否引用投标保函文件
                            string tableName = "第三章附件";
                            bool hasYwmc = false;
                            //获取数据表 根节点
                            List<XElement> yltsdwfileJsbNode = Root.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == tableCode).ToList();
                            // hasYwmc becomes true at the first row whose name column equals
                            // "投标保函". The break leaves only the row loop, but the flag stays true.
                            foreach (XElement tableNode in yltsdwfileJsbNode)
                            {
                                //获取数据行 根节点 如果数据表存在数据 则循环读取数据行节点
                                if (tableNode.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (XElement lineNode in tableNode.Elements("数据行子目"))
                                    {
                                        node = lineNode.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == tableCode + "02");
                                        if (node != null && node.Value == YWMC)
                                        {
                                            hasYwmc = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!hasYwmc)
                            {
                                sbMsg.AppendLine("当招标文件【投标保证金形式（CZ03020167）】的值为“投标保函”时，数据表【" + tableName + "（" + tableCode + "）】件中必须包含附件名称为“" + YWMC + "”的 PDF 文件。");
                                err = false;
                            }
                        }
                    }
                    // sqdlrList gathers the agent name and every legal representative name. The
                    // bill's AgentName only has to match one of them.
                    TbSgxmxx.sqdlrList = new List<string>();
                    //获取公共的数据  不受格式（通用文本格式或者标准格式）的影响
                    code = "CT03010013";//授权代理人姓名
                    // These values come from the technical bid file in zNjsbzwfileNode, not from
                    // the bid XML root.
                    node = zNjsbzwfileNode.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code);
                    if (node != null)
                    {
                        TbSgxmxx.sqdlrList.Add(node.Value);
                        zhbsj = node.Value;
                    }
                    //数据表【投标人情况表（CT03020018】 "CT0302001802", //单位名称
                    //数据表【投标人情况表（CT03020018】 "CT0302001804", //法定代表人姓名
                    TbSgxmxx.tbrList = new List<string>();
                    node = zNjsbzwfileNode.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT03020018");
                    if (node != null && node.Elements("数据行子目").Count() > 0)
                    {
                        foreach (XElement item in node.Elements("数据行子目").ToList())
                        {
                            // Every matching column in every row is added, so the lists can hold
                            // several names and duplicates.
                            foreach (XElement p in item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0302001802").ToList())
                            {
                                TbSgxmxx.tbrList.Add(p.Value);
                            }
                            foreach (XElement p in item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0302001804").ToList())
                            {
                                TbSgxmxx.sqdlrList.Add(p.Value);
                            }
                        }
                    }

                    //获取数据项【分部分项工程费用（元）CT03030031】的值
                    node = Root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03030031");
                    if (node != null)
                    {
                        decimal val;
                        // TryParse skips text that is not a number and leaves the property
                        // unassigned. Values are not converted any other way.
                        if (decimal.TryParse(node.Value, out val))
                            TbSgxmxx.DivisionalWorkCost = val;
                    }
                    //数据项【措施项目费（元）CT03030032】
                    node = Root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03030032");
                    if (node != null)
                    {
                        decimal val;
                        if (decimal.TryParse(node.Value, out val))
                            TbSgxmxx.MeasureCost = val;
                    }
                    //数据项【其他项目费（元）CT03030033】
                    node = Root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03030033");
                    if (node != null)
                    {
                        decimal val;
                        if (decimal.TryParse(node.Value, out val))
                            TbSgxmxx.OtherCost = val;
                    }
                    //数据项【规费（元） CT03030034】
                    node = Root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03030034");
                    if (node != null)
                    {
                        decimal val;
                        if (decimal.TryParse(node.Value, out val))
                            TbSgxmxx.RegulatoryFee = val;
                    }
                    //数据项【增值税（元）CT03030035】
                    node = Root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03030035");
                    if (node != null)
                    {
                        decimal val;
                        if (decimal.TryParse(node.Value, out val))
                            TbSgxmxx.Tax = val;
                    }
                    //数据项【合计报价（元）CT03030036】
                    node = Root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03030036");
                    if (node != null)
                    {
                        decimal val;
                        if (decimal.TryParse(node.Value, out val))
                            TbSgxmxx.BidTotal = val;
                    }
                    //获取公共节点数据
                    node = zNjsbzwfileNode.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010039"); //工期（日历天） CT03010039
                    // Duration is read from the technical bid file, while the cost items come from
                    // the bid XML root.
                    if (node != null)
                    {
                        decimal val;
                        if (decimal.TryParse(node.Value, out val))
                            TbSgxmxx.Duration = val;
                    }
                    #endregion
                }
                finally
                {
                    // Clearing the loaded tree in finally happens whether reading succeeded or
                    // threw.
                    Root.RemoveAll();
                    Root = null;
                }
            }

            #endregion
            #region 读取工程清单XML数据文件中项目信息
            // Fills QdwjSgxmxx from the bill stream, using the bill version. Its fields are then
            // compared one by one with TbSgxmxx.
            CheckOtherBussinessSgForYL.GetXmxxFromQdwj(qdwjStream, QdwjSgxmxx, packInfo.verInfo.qdVersion);
            #endregion

            #region XML与工程量清单XML数据文件符合性
            // The string comparisons are exact and case-sensitive. Each mismatch adds its own
            // message, and the code goes on to the next comparison.
            if (TbSgxmxx.ReportCode != QdwjSgxmxx.ReportCode)
            {
                code = packInfo.PackageType == WjType.CZB ? "CZ03000001" : "CT03000001";
                sbMsg.AppendLine(String.Format("数据项【报建编号{0}（{1}）】 与【{2}工程量清单XML数据文件】中的【工程报建号（{3}）】不一致", code, TbSgxmxx.ReportCode, (packInfo.PackageType == WjType.CZB ? "招标" : "投标"), QdwjSgxmxx.ReportCode));
                err = false;
            }
            if (TbSgxmxx.BidSectionNo != QdwjSgxmxx.BidSectionNo)
            {
                code = packInfo.PackageType == WjType.CZB ? "CZ03000002" : "CT03000002";
                sbMsg.AppendLine(String.Format("数据项【标段号{0}（{1}）】 与【{2}工程量清单XML数据文件】中的【标段号（{3}）】不一致", code, TbSgxmxx.BidSectionNo, (packInfo.PackageType == WjType.CZB ? "招标" : "投标"), QdwjSgxmxx.BidSectionNo));
                err = false;
            }
            if (TbSgxmxx.ProjectName != QdwjSgxmxx.ProjectName)
            {
                code = packInfo.PackageType == WjType.CZB ? "CZ03000005" : "CT03000004";
                sbMsg.AppendLine(String.Format("数据项【标段名称{0}（{1}）】 与【{2}工程量清单XML数据文件】中的【工程名称（{3}）】不一致", code, TbSgxmxx.ProjectName, (packInfo.PackageType == WjType.CZB ? "招标" : "投标"), QdwjSgxmxx.ProjectName));
                err = false;
            }
            //1、文本版本校验
            if (!String.IsNullOrEmpty(zb_BZWBBH) && !String.IsNullOrEmpty(TbSgxmxx.version.dataVersion))
            {
                // A null versionList requires both version numbers to be equal. An empty list only
                // forbids a bid standard version lower than the tender's. Any other list must
                // contain the tender's standard version.
                List<string> versionList = VerConfigSg.GetFileVersionForCheckTbwjAndZbwjAgreement(new VerInfo() { dataVersion = TbSgxmxx.version.dataVersion, fileVersion = TbSgxmxx.version.fileVersion });
                if (versionList == null)
                {
                    if (zb_BZWBBH != TbSgxmxx.version.dataVersion)
                    {
                        sbMsg.AppendLine(String.Format("投标文件的标准文本版本号（{0}）与选入的招标文件的标准文本版本号（{1}）需保持一致", TbSgxmxx.version.dataVersion, zb_BZWBBH));
                        err = false;
                    }
                    if (zb_YYWBBH != TbSgxmxx.version.fileVersion)
                    {
                        sbMsg.AppendLine(String.Format("投标文件的应用文本版本号（{0}）与选入的招标文件的应用文本版本号（{1}）需保持一致", TbSgxmxx.version.fileVersion, zb_YYWBBH));
                        err = false;
                    }
                }
                else if (versionList.Count == 0)
                {
                    // FileVersionDbForYs returns a negative number when the first version ranks
                    // below the second. Only that case is reported.
                    if (CheckHelper.FileVersionDbForYs(TbSgxmxx.version.dataVersion, zb_BZWBBH) < 0)
                    {
                        sbMsg.AppendLine(String.Format("投标文件的标准文本版本号（{0}）不能低于选入的招标文件的标准文本版本号（{1}）", TbSgxmxx.version.dataVersion, zb_BZWBBH));
                        err = false;
                    }
                }
                else
                {
                    // List membership is an exact string match against the tender's standard
                    // version.
                    if (!versionList.Contains(zb_BZWBBH))
                    {
                        sbMsg.AppendLine(String.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", zb_BZWBBH, TbSgxmxx.version.dataVersion, string.Join("、", versionList)));
                        err = false;
                    }
                }
            }
            //1、XML数据文件中的报建编号与招标文件中的报建编号需保持一致
            if (TbSgxmxx.ReportCode != zzb_CZB_BJBH)
            {
                // The tender values start empty. So if reading the tender failed, this check and
                // the section check below report a mismatch unless the bid values are also empty.
                sbMsg.AppendLine(String.Format("数据项【报建编号CT03000001（{0}）】 与选入的招标文件下数据项【报建编号CZ03000001（{1}）】不一致", TbSgxmxx.ReportCode, zzb_CZB_BJBH));
                err = false;
            }
            //2、标段号
            if (TbSgxmxx.BidSectionNo != zzb_CZB_BDH)
            {
                sbMsg.AppendLine(String.Format("数据项【标段号CT03000002（{0}）】 与选入的招标文件下数据项【标段号CZ03000002（{1}）】不一致", TbSgxmxx.BidSectionNo, zzb_CZB_BDH));
                err = false;
            }
            //XML文件中的投标-投标人法定代表人或其授权人与清单XML数据文件中的授权代理人                            
            if (!TbSgxmxx.sqdlrList.Contains(QdwjSgxmxx.AgentName))
            {
                // The message lists sqdlrList without the agent name, which leaves the legal
                // representative names, and shows the agent name separately.
                sbMsg.AppendLine(String.Format("技术标投标文件中数据表【投标人情况表（CT03020018）】下的数据列【法定代表人姓名CT0302001804（{0}）】不包含【投标工程量清单XML数据文件】中的【投标-投标人法定代表人或其授权人（{1}）】或数据项【授权代理人姓名CT03010013（{2}）】 与【投标工程量清单XML数据文件】中的【投标-投标人法定代表人或其授权人（{1}）】不一致", string.Join("、", TbSgxmxx.sqdlrList.Where(c => c != zhbsj).ToList()), QdwjSgxmxx.AgentName, zhbsj));
                err = false;
            }
            // Bidder must equal one of the company names from the bidder table. An empty table
            // always fails unless Bidder equals an entry added elsewhere.
            if (!TbSgxmxx.tbrList.Contains(QdwjSgxmxx.Bidder))
            {
                sbMsg.AppendLine(String.Format("技术标投标文件中数据表【投标人情况表（CT03020018）】下的数据列【单位名称（CT0302001802）】不包含【投标工程量清单XML数据文件】中的【投标人（{0}）】", QdwjSgxmxx.Bidder));
                err = false;
            }
            // Duration and every cost below are compared as exact decimals, so 90 and 90.0 match
            // but 90.5 and 90 do not.
            if (TbSgxmxx.Duration != QdwjSgxmxx.Duration)
            {
                sbMsg.AppendLine(String.Format("技术标投标文件中数据项【工期（日历天）CT03010039（{0}）】 与【投标工程量清单XML数据文件】中的【工期-日历天（{1}）】不一致", TbSgxmxx.Duration, QdwjSgxmxx.Duration));
                err = false;
            }
            if (TbSgxmxx.DivisionalWorkCost != QdwjSgxmxx.DivisionalWorkCost)
            {
                sbMsg.AppendLine(String.Format("数据项【分部分项工程费用（元）CT03030031（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-分部分项合计（{1}）】不一致", TbSgxmxx.DivisionalWorkCost, QdwjSgxmxx.DivisionalWorkCost));
                err = false;
            }
            if (TbSgxmxx.MeasureCost != QdwjSgxmxx.MeasureCost)
            {
                sbMsg.AppendLine(String.Format("数据项【措施项目费（元）CT03030032（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-措施项目合计（{1}）】不一致", TbSgxmxx.MeasureCost, QdwjSgxmxx.MeasureCost));
                err = false;
            }
            if (TbSgxmxx.OtherCost != QdwjSgxmxx.OtherCost)
            {
                sbMsg.AppendLine(String.Format("数据项【其他项目费（元）CT03030033（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-其他项目合计（{1}）】不一致", TbSgxmxx.OtherCost, QdwjSgxmxx.OtherCost));
                err = false;
            }
            // The bid's tax item is compared with the bill's value-added-tax total, which its
            // message calls the tax items total.
            if (TbSgxmxx.Tax != QdwjSgxmxx.ValueAddedTax)
            {
                sbMsg.AppendLine(String.Format("数据项【增值税（元）CT03030035（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-税金项目合计（{1}）】不一致", TbSgxmxx.Tax, QdwjSgxmxx.ValueAddedTax));
                err = false;
            }
            if (TbSgxmxx.BidTotal != QdwjSgxmxx.BidTotal)
            {
                sbMsg.AppendLine(String.Format("数据项【合计报价（元）CT03030036（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-总合计（{1}）】不一致", TbSgxmxx.BidTotal, QdwjSgxmxx.BidTotal));
                err = false;
            }

            #endregion
            #region 输出校验结果
            // msg holds every collected message and is empty when all checks pass. The return code
            // follows err in the same way as the other two methods.
            msg = sbMsg.ToString();
            if (!err)
                return "B002";
            else
                return "000";
            #endregion
        }
    }
}
