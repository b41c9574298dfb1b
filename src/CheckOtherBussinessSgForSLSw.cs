/*
 * Validates a construction bid package with three checks. Each check collects messages in a
 * StringBuilder and starts its err flag as true, meaning passed; any failure sets err to false,
 * and the check then returns "B002", otherwise "000". CheckOther works on the bid's
 * already-extracted data items: it matches the written amount against the numeric bid price and
 * checks that the cost items add up to that price. CheckFileName compares the unpacked folders
 * under dstPath with the folder and file list from CheckHelper.GetVerifyInfo, building expected
 * names from items CT04000001 and CT04000002. CheckXmyzx reads the tender XML under packPath, the
 * bid body stream and the bill-of-quantities stream, then cross-checks guarantee settings,
 * identity fields, text versions and cost totals across the three.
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
    /// 施工设计电子招标-投标业务规则验证-自定义业务规则
    /// </summary>
    public class CheckOtherBussinessSgForSLSw : CheckOtherBussinessSgForSL
    {
        /// <summary>
        /// Both rule groups run only when packInfo.PackageType is WjType.CTB. For any other package
        /// type nothing is checked and "000" is returned. Every failure both appends its text to
        /// errMsg and clears err, so the caller gets the full list of problems rather than only the
        /// first one.
        /// </summary>
        public override string CheckOther(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo, out bool err, out StringBuilder errMsg, out bool isNotZbr)
        {
            // isNotZbr is never set to true on any path of this override.
            isNotZbr = false;
            // err is inverted against its name: true means no rule failed so far. It only ever
            // moves from true to false, so the result stays failed once any check sets it.
            err = true;
            errMsg = new StringBuilder();
            {

                //数据项【投标报价大写CT04030037】、投标报价CT04030036
                Data dataMsg = null;
                XElement sjx = null;
                string errMsgTmp = "";

                #region 5  投标金额小写大写一致性

                if (packInfo.PackageType == WjType.CTB) //投标
                {
                    decimal tbje; // CT04030036 投标报价
                    tbje = 0;
                    string tbjeDx = ""; // CT04030037 投标人民币（大写）
                    // Items are looked up by the 数据项代码 attribute among elements named 数据项子目. A
                    // missing item or an empty value leaves the default in place, so a missing
                    // CT04030036 amount is checked as 0.
                    sjx = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04030036");
                    if (sjx != null && !string.IsNullOrEmpty(sjx.Value))
                    {
                        // decimal.Parse throws a FormatException on non-numeric text, and that
                        // exception leaves this method uncaught. The same applies to every Parse
                        // call in section 6.
                        tbje = decimal.Parse(sjx.Value);
                    }
                    sjx = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04030037");
                    if (sjx != null && !string.IsNullOrEmpty(sjx.Value))
                    {
                        tbjeDx = sjx.Value;
                    }
                    // GetUpperFromDecimal returns a list of strings derived from the numeric
                    // amount. The written amount passes only if it equals one of them exactly, so
                    // spacing or punctuation differences fail the check.
                    List<string> dxs = CheckHelper.GetUpperFromDecimal(tbje);
                    if (!dxs.Contains(tbjeDx))
                    {
                        // GetColumnValidateData looks up the CT04030037 entry in validateConfig.
                        // Its own lookup error, if any, is reported first. Then GetCheckDataInfo
                        // formats the item's entry with mode "2" into the message.
                        dataMsg = CheckHelper.GetColumnValidateData("CT04030037", validateConfig, out errMsgTmp);
                        if (!string.IsNullOrEmpty(errMsgTmp))
                            errMsg.AppendLine(errMsgTmp);
                        if (dataMsg != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataMsg, validateConfig.EnumDataList, "2", true, null));
                        // A mismatch here does not stop section 6, so one call can report both the
                        // written-amount and the sum failures.
                        err = false;
                    }
                }

                #endregion

                #region 6   投标金额内部一致性

                if (packInfo.PackageType == WjType.CTB) //投标
                {
                    decimal tbje; // 各项费用合计
                    // The total starts at 0 and each present, non-empty item is added in turn.
                    // Example: CT04030031=100, CT04030032=20, CT04030033=30, CT04030035=13.5,
                    // CT04030042=-3.5 gives 160, which must equal CT04030036. An absent item
                    // simply adds nothing.
                    tbje = 0;

                    sjx = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04030031"); // 分部分项工程费用
                    if (sjx != null && !string.IsNullOrEmpty(sjx.Value))
                    {
                        tbje = tbje + decimal.Parse(sjx.Value);
                    }
                    sjx = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04030032"); //CT04030032 其中：措施项目费
                    if (sjx != null && !string.IsNullOrEmpty(sjx.Value))
                    {
                        tbje = tbje + decimal.Parse(sjx.Value);
                    }
                    sjx = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04030033");
                    if (sjx != null && !string.IsNullOrEmpty(sjx.Value))
                    {
                        tbje = tbje + decimal.Parse(sjx.Value);
                    }
                    sjx = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04030035");
                    if (sjx != null && !string.IsNullOrEmpty(sjx.Value))
                    {
                        tbje = tbje + decimal.Parse(sjx.Value);
                    }
                    // CT04030042 can be negative, which lowers the sum. Only these five codes make
                    // up the sum.
                    sjx = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04030042");//CT04030042 历次累计差额调整
                    if (sjx != null && !string.IsNullOrEmpty(sjx.Value))
                    {
                        tbje = tbje + decimal.Parse(sjx.Value);
                    }
                    decimal tbjeHj = 0; // CT04030036 投标报价
                    sjx = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04030036");
                    if (sjx != null && !string.IsNullOrEmpty(sjx.Value))
                    {
                        tbjeHj = decimal.Parse(sjx.Value);
                    }
                    // decimal equality compares values, not text, so "160.00" and "160" are
                    // treated as equal.
                    if (tbje != tbjeHj)
                    {
                        dataMsg = CheckHelper.GetColumnValidateData("CT04030036", validateConfig, out errMsgTmp);
                        if (!string.IsNullOrEmpty(errMsgTmp))
                            errMsg.AppendLine(errMsgTmp);
                        if (dataMsg != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataMsg, validateConfig.EnumDataList, "2", true, null));
                        err = false;
                    }

                    //数据项CT04010046为“是”时判断数据项CT04010044、 CT04010045
                    int num = dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010046" && c.Value == "是");
                    if (num > 0)
                    {
                        // The shared errMsg and err are passed by reference, so the findings of
                        // these calls go into the same report and result code as the rules above.
                        CheckSjxBwk("CT04010044", dataList, validateConfig, ref errMsg, ref err);
                        CheckSjxBwk("CT04010045", dataList, validateConfig, ref errMsg, ref err);
                    }

                }

                #endregion

            }
            // The result code comes only from err: "B002" if any rule above failed, otherwise
            // "000".
            if (!err)
                return "B002";
            else
                return "000";
        }


        /// <summary>
        /// Expected file names are built as CT04000001 value + CT04000002 value + the file's Name +
        /// its Extension, compared case-insensitively. Example: "A1", "B2", Name "QD" and Extension
        /// ".xml" give "A1B2QD.xml", which "a1b2qd.XML" also matches. A missing item adds an empty
        /// part to the name.
        /// </summary>
        public override string CheckFileName(List<XElement> dataList, PackageInfo packInfo, string dstPath, out bool err, out StringBuilder errMsg)
        {
            err = true;
            errMsg = new StringBuilder();
            XElement sjx = null;


            // Unlike CheckOther, these lookups keep an empty value as is, because the values are
            // only concatenated, not parsed.
            string bjbh = "";//CT04000001  报建编号
            string bdh = "";//CT04000002  标段号
            string bjbhCode = "CT04000001";
            string bdhCode = "CT04000002";
            sjx = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bjbhCode);
            if (sjx != null)
                bjbh = sjx.Value;
            sjx = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bdhCode);
            if (sjx != null)
                bdh = sjx.Value;

            string mlDir = "";


            VerifyInfo info = CheckHelper.GetVerifyInfo(packInfo);
            // Only the first level of dstPath is listed. A folder matches a configured directory
            // only when its last path segment equals dir.Name exactly, including case.
            List<string> mls = Directory.GetDirectories(dstPath).ToList();
            foreach (VerifyDirectory dir in info.DirectoryList)
            {
                mlDir = mls.FirstOrDefault(c => Path.GetFileName(c) == dir.Name);
                if (dir.Required)//必填
                {
                    // A missing required folder is reported once here. Each of its required files
                    // is then also reported as missing in the loop below.
                    if (mls.Count == 0 || string.IsNullOrEmpty(mlDir))
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                        err = false;
                    }
                    // fis stays empty when the folder is absent, so the check for unexpected files
                    // below has nothing to iterate.
                    List<FileInfo> fis = new List<FileInfo>();
                    if (!string.IsNullOrEmpty(mlDir))
                    {
                        //准备检查此目录下的文件
                        DirectoryInfo d_in = new DirectoryInfo(mlDir);
                        fis = d_in.GetFiles("*.*", SearchOption.TopDirectoryOnly).ToList();
                    }

                    // Only required files are checked for their naming. The second loop then
                    // checks the other direction: every file actually present must match some
                    // entry in dir.FileList, whether or not that entry is required.
                    if (dir.FileList != null && dir.FileList.Count > 0)
                    {
                        foreach (VerifyFile file in dir.FileList)
                        {
                            if (file.Required)
                            {
                                if (string.IsNullOrEmpty(mlDir))
                                {
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】未找到");
                                    err = false;
                                }
                                else
                                {
                                    if (file.IsBjbhBdhName)
                                    {
                                        // The name check applies only to entries flagged
                                        // IsBjbhBdhName. A required entry without that flag passes
                                        // even when no such file exists in the folder.
                                        if (fis.Count(c => c.Name.ToUpper() == (bjbh + bdh + file.Name + file.Extension).ToUpper()) == 0)
                                        {
                                            errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】名称错误，标准的名称格式应为：“招标项目编号”" +
                                                (string.IsNullOrEmpty(file.Name) ? "" : "+“" + file.Name + "”") + "”，扩展名为" + file.Extension);
                                            err = false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                //非必须存在的文件暂不处理名称规范

                            }
                        }

                        foreach (FileInfo fi in fis)
                        {
                            // In the 最高投标限价文件 folder only the extension is compared, so any file
                            // name with a listed extension is accepted. In every other folder the
                            // full built name must match.
                            if (dir.Name == "最高投标限价文件")
                            {
                                if (dir.FileList.Count(c => Path.GetExtension(fi.Name).ToUpper() == c.Extension.ToUpper()) == 0)
                                {
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + fi.Name + "】不是规定的文件");
                                    err = false;
                                }
                            }
                            else
                            {
                                // Here the file must match the built name of some list entry,
                                // using each entry's own Name and Extension. Example: entries
                                // "QD.xml" and ".pdf" with prefix "A1B2" accept only "A1B2QD.xml"
                                // and "A1B2.pdf".
                                if (dir.FileList.Count(c => fi.Name.ToUpper() == (bjbh + bdh + c.Name + c.Extension).ToUpper()) == 0)
                                {
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + fi.Name + "】不是规定的文件");
                                    err = false;
                                }
                            }

                        }

                    }
                }
                else
                {
                    //加密版式电子投标投标文件
                    if (dir.Name == "其他附件资料文件")
                    {
                        // Optional folders are skipped except 其他附件资料文件. For that one,
                        // CheckHelper.GetJsbZwFile locates a file from dstPath and packInfo, and
                        // reports its own error text, which fails the check.
                        string errMsgTmp;
                        string temp = CheckHelper.GetJsbZwFile(dstPath, packInfo, out errMsgTmp);
                        if (!string.IsNullOrEmpty(errMsgTmp))
                        {
                            errMsg.AppendLine(errMsgTmp);
                            err = false;
                        }
                        else
                        {
                            // The files checked are the siblings of the file GetJsbZwFile
                            // returned, at the top level of its directory.
                            string ff2 = Path.GetDirectoryName(temp);
                            DirectoryInfo d_in = new DirectoryInfo(ff2);
                            List<FileInfo> fis = d_in.GetFiles("*.*", SearchOption.TopDirectoryOnly).ToList();
                            foreach (FileInfo fi in fis)
                            {
                                // Each sibling must be named prefix + "TB" + its own extension.
                                // Any extension passes, and only the base name is enforced.
                                // Example: "A1B2TB.pdf" and "A1B2TB.xml" both pass, while
                                // "A1B2.pdf" fails.
                                if (fi.Name.ToUpper() != (bjbh + bdh + "TB" + fi.Extension).ToUpper())
                                {
                                    errMsg.AppendLine("文件夹【其他附件资料文件\\施工电子技术标资料\\施工电子投标文件\\施工电子投标正文】下的文件【" + Path.GetFileName(fi.Name) + "】名称错误，标准的名称格式应为：“招标项目编号”+“TB”，扩展名为" + fi.Extension);
                                    err = false;
                                }
                            }
                        }
                    }
                }
            }
            if (!err)
                return "B002";
            else
                return "000";
        }

        /// <summary>
        /// 校验此设计相关规则
        /// </summary>
        /// <param name="xmlStream">施工电子投标正文XML文件数据流</param>
        /// <param name="qdwjStream">投标工程量清单XML数据文件</param>
        /// <param name="packInfo">加载的包信息</param>
        /// <param name="packPath">施工招标电子文件包根目录</param>
        /// <param name="jsbTbwjPath">标书内的文件路径(已投标保证金为例对应路径：\施工设计电子招投标-电子版\Test_CT\第1章 投标邀请书及投标人须知\1.3 投标保证金）</param>
        /// <param name="err"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string CheckXmyzx(Stream xmlStream, Stream qdwjStream, PackageInfo packInfo, string packPath, string jsbTbwjPath, out bool err, out string msg)
        {
            // CheckXmyzx is static and does not read the instance validation config. It reports
            // through the msg string instead of a StringBuilder, and uses the same "B002"/"000"
            // codes as the two methods above.
            err = true;
            msg = "";
            StringBuilder errMsg = new StringBuilder();

            // Both streams are moved back to the start before use, because XmlReader and
            // GetXmxxFromQdwj read from the current position. A stream consumed earlier would
            // otherwise look empty.
            xmlStream.Seek(0, SeekOrigin.Begin);
            xmlStream.Position = 0;

            qdwjStream.Seek(0, SeekOrigin.Begin);
            qdwjStream.Position = 0;

            XElement sjx = null;
            XmxxInfo tbWj = new XmxxInfo();
            XmxxInfo qdwjInfo = new XmxxInfo();

            string code = "";
            string tbBjbhCodeForZb = "";
            string tbBdhCodeForZb = "";
            string tbToZbDataVersion = "";
            string tbToZbFileVersion = "";
            string doubleCode2 = "";
            string sqdlr = "";
            bool isThbgfs = false;
            string pbbf_zb = "";
            // The tender XML is the first file in packPath\zbwj\施工电子招标正文 whose lower-cased name
            // ends with "zb.xml". A missing folder yields an empty array rather than an exception.
            string[] dir = Directory.Exists(packPath + @"\zbwj\施工电子招标正文") ? Directory.GetFiles(packPath + @"\zbwj\施工电子招标正文") : new string[0];

            #region 获取招标文件数据
            //尝试获取招标文件数据
            string zbXmlPath = dir.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));
            if (dir.Length == 0)
            {
                errMsg.AppendLine("施工招标电子文件中施工电子招标XML数据文件不存在");
                err = false;
            }
            XElement zbWjXe = null;
            // Any failure while loading or reading the tender file is caught and reported. Values
            // not read by then keep their initial values, and the later comparisons run against
            // them.
            try
            {
                zbWjXe = XElement.Load(zbXmlPath);
                // .Value on a missing version attribute throws, which the catch below turns into a
                // message.
                tbToZbDataVersion = zbWjXe.Attribute("标准文本版本号").Value;
                tbToZbFileVersion = zbWjXe.Attribute("应用文本版本号").Value;

                sjx = zbWjXe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04000001");
                if (sjx != null)
                    tbBjbhCodeForZb = sjx.Value;
                sjx = zbWjXe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04000002");
                if (sjx != null)
                    tbBdhCodeForZb = sjx.Value;
                sjx = zbWjXe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04020080");
                // isThbgfs is true only when CZ04020080 is exactly "投标保函". It decides which of the
                // two guarantee rules below apply.
                if (sjx != null)
                    isThbgfs = sjx.Value == "投标保函";
                sjx = zbWjXe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04030111");
                if (sjx != null)
                    pbbf_zb = sjx.Value;
            }
            catch (Exception ex)
            {
                errMsg.AppendLine("读取施工招标电子文件中施工电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message);
                err = false;
            }
            #endregion

            #region 获取项目相关信息
            // bjWj holds the data items and tables of the file at jsbTbwjPath. The signing agent,
            // the bidder table and the duration are read from it, not from the bid body stream.
            List<XElement> bjWj = XmlValidtion.GetJsbSjbAndSjx(jsbTbwjPath);//选择的这个表格所在的文件
            #endregion


            using (XmlReader xr = XmlReader.Create(xmlStream))
            {
                // The load sits outside the try block, so malformed bid XML throws to the caller
                // instead of being reported in msg.
                XElement wjEle = XElement.Load(xr);
                try
                {
                    tbWj.version = new VerInfo();
                    tbWj.version.dataVersion = wjEle.Attribute("标准文本版本号").Value;
                    tbWj.version.fileVersion = wjEle.Attribute("应用文本版本号").Value;

                    // The prefix is "CZ" for tender packages and "CT" for others, so the same code
                    // reads CZ04000001 or CT04000001.
                    doubleCode2 = packInfo.PackageType == WjType.CZB ? "CZ" : "CT";
                    string tbBjbhCodeCode = doubleCode2 + "04000001";
                    string tbBdhCodeCode = doubleCode2 + "04000002";//CZ04000002 标段号

                    sjx = wjEle.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == tbBjbhCodeCode);
                    if (sjx != null)
                        tbWj.ReportCode = sjx.Value;
                    sjx = wjEle.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == tbBdhCodeCode);
                    if (sjx != null)
                        tbWj.BidSectionNo = sjx.Value;

                    //标段名称
                    tbBjbhCodeCode = packInfo.PackageType == WjType.CZB ? "CZ04000005" : "CT04000004";
                    sjx = wjEle.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == tbBjbhCodeCode);
                    if (sjx != null)
                        tbWj.ProjectName = sjx.Value;

                    //是否为投标保函数据项  CT04010046
                    sjx = wjEle.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04010046");
                    // When the tender requires a guarantee letter, CT04010046 must exist and equal
                    // "是". Otherwise it may be absent or hold any value except "是".
                    if (isThbgfs)
                    {
                        if (sjx == null || sjx.Value != "是")
                        {
                            errMsg.AppendLine("当招标文件【投标保证金的形式（CZ04020080）】的值为“投标保函”时，数据项【是否为投标保函（CT04010046）】的值为“是”。");
                            err = false;
                        }
                    }
                    else
                    {
                        if (sjx != null && sjx.Value == "是")
                        {
                            errMsg.AppendLine("当招标文件【投标保证金的形式（CZ04020080）】的值不为“投标保函”时，数据项【是否为投标保函（CT04010046）】的值为“否”。");
                            err = false;
                        }
                    }

                    //是否投标保函 数据项code CT04030056 
                    sjx = wjEle.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04030056");
                    // CT04030056 follows the same rule as CT04010046 and is checked separately, so
                    // a mismatch in both gives two messages.
                    if (isThbgfs)
                    {
                        if (sjx == null || sjx.Value != "是")
                        {
                            errMsg.AppendLine("当招标文件【投标保证金的形式（CZ04020080）】的值为“投标保函”时，数据项【是否为投标保函2（CT04030056）】的值为“是”。");
                            err = false;
                        }
                    }
                    else
                    {
                        if (sjx != null && sjx.Value == "是")
                        {
                            errMsg.AppendLine("当招标文件【投标保证金的形式（CZ04020080）】的值不为“投标保函”时，数据项【是否为投标保函2（CT04030056）】的值为“否”。");
                            err = false;
                        }
                    }

                    //判断此数据项是否非空
                    if (pbbf_zb == "有担保的澄清低价法" && wjEle.Element("正文").Elements("数据项子目").Any(c => c.Attribute("数据项代码").Value == "CT04000058" && string.IsNullOrEmpty(c.Value)))//投标文件类型
                    {
                        errMsg.AppendLine("当招标文件【评标办法名称（CZ04030111）】的值为“有担保的澄清低价法”时，数据项【投标文件类型（CT04000058）】必填。");
                        err = false;
                    }

                    #region 如果【投标保证金的形式（CZ04020080）】的值为“投标保函”时 
                    // When a guarantee letter is required, some row of any CT04030054 table must
                    // have column CT0403005402 equal to "投标保函". One match anywhere is enough.
                    if (isThbgfs)
                    {
                        //那【投标保函（CT04030054）】中的PDF附件文件的附件名称必须为：投标保函
                        string ysz = "投标保函";
                        string tableCode = "CT04030054";
                        string dataName = "第三章附件";
                        bool isFined = false;
                        List<XElement> sjbs = wjEle.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == tableCode).ToList();
                        foreach (XElement sjb in sjbs)
                        {
                            if (sjb.Elements("数据行子目").Count() > 0)
                            {
                                foreach (XElement row in sjb.Elements("数据行子目"))
                                {
                                    XElement file = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == tableCode + "02");
                                    if (file != null)
                                    {
                                        if (file.Value == ysz)
                                        {
                                            isFined = true;
                                            // break leaves only the row loop. Later tables are
                                            // still visited, but isFined cannot return to false.
                                            break;
                                        }
                                    }
                                }
                            }

                        }

                        if (!isFined)
                        {
                            errMsg.AppendLine("当招标文件【投标保证金形式（CZ04020080）】的值为“投标保函”时，数据表【" + dataName + "（" + tableCode + "）】件中必须包含附件名称为“" + ysz + "”的 PDF 文件。");
                            err = false;
                        }
                    }
                    #endregion



                    // sqdlrList collects every accepted signer name: the CT04010013 agent first,
                    // then each legal representative from column CT0402001804. The bill's
                    // AgentName must equal one of them.
                    tbWj.sqdlrList = new List<string>();

                    //需要验证一致性的数据有从投标文件中拿出来的  此处采用拿出来跟xml文件中的数据对比的方式进行验证
                    //被授权委托姓名 数据代码：CT04010013

                    code = "CT04010013";
                    sjx = bjWj.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code);
                    if (sjx != null)
                    {
                        tbWj.sqdlrList.Add(sjx.Value);
                        sqdlr = sjx.Value;
                    }
                    //投标人情况表中的 法定代表人code 数据表code：CT04020018 数据列code：CT0402001804 
                    //单位名称
                    tbWj.tbrList = new List<string>();
                    // CT04020018 投标人情况表 
                    sjx = bjWj.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020018");
                    if (sjx != null && sjx.Elements("数据行子目").Count() > 0)//表格中有数据
                    {
                        foreach (var sjb in sjx.Elements("数据行子目").ToList())
                        {
                            //CT0402001802  CT04020018 投标人情况表 单位名称 02 
                            foreach (var sjbItem in sjb.Elements("数据列子目").ToList().Where(p => p.Attribute("数据列代码").Value == "CT0402001802").ToList())
                            {
                                // Every matching cell of every row is added, so a table with
                                // several bidders (for example a consortium) supplies several
                                // accepted bidder names.
                                tbWj.tbrList.Add(sjbItem.Value);
                            }
                            // CT0402001804 CT04020018 投标人情况表 04  法定代表人
                            foreach (var sjbItem in sjb.Elements("数据列子目").ToList().Where(p => p.Attribute("数据列代码").Value == "CT0402001804").ToList())
                            {
                                tbWj.sqdlrList.Add(sjbItem.Value);
                            }
                        }
                    }

                    //CT04030031 分部分项工程费用
                    //CT04030032   措施项目费
                    //CT04030033   其他项目费
                    //CT04030035   增值税（元）
                    //CT04030036	 合计报价（元）

                    //CT04030031 分部分项工程费用
                    sjx = wjEle.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04030031");
                    if (sjx != null)
                    {
                        decimal dtemp;
                        // TryParse leaves the field unset on bad or empty text instead of
                        // throwing. The later comparison then runs against the property's default
                        // value.
                        if (decimal.TryParse(sjx.Value, out dtemp))
                            tbWj.DivisionalWorkCost = (dtemp);
                    }

                    //CT04030032   措施项目费
                    sjx = wjEle.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04030032");
                    if (sjx != null)
                    {
                        decimal dtemp;
                        if (decimal.TryParse(sjx.Value, out dtemp))
                            tbWj.MeasureCost = (dtemp);
                    }

                    //CT04030033   其他项目费
                    sjx = wjEle.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04030033");
                    if (sjx != null)
                    {
                        decimal dtemp;
                        if (decimal.TryParse(sjx.Value, out dtemp))
                            tbWj.OtherCost = dtemp;
                    }

                    //CT04030035   增值税（元）
                    sjx = wjEle.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04030035");
                    if (sjx != null)
                    {
                        decimal dtemp;
                        if (decimal.TryParse(sjx.Value, out dtemp))
                            tbWj.Tax = dtemp;
                    }

                    //CT04030036	 合计报价（元）
                    sjx = wjEle.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04030036");
                    if (sjx != null)
                    {
                        decimal dtemp;
                        if (decimal.TryParse(sjx.Value, out dtemp))
                            tbWj.BidTotal = dtemp;
                    }

                    //CT04010039工期数据项
                    sjx = bjWj.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010039");
                    // Duration comes from bjWj, not from the bid body, and is compared as a
                    // decimal, so "90" and "90.0" count as equal.
                    if (sjx != null)
                    {
                        decimal dtemp;
                        if (decimal.TryParse(sjx.Value, out dtemp))
                            tbWj.Duration = (dtemp);
                    }
                }
                finally
                {
                    // The finally block empties the loaded tree even when reading throws, so the
                    // bid document is released before the comparisons begin.
                    wjEle.RemoveAll();

                    wjEle = null;
                }
            }
            //从投标工程量清单xml数据文件中获取相关数据
            CheckOtherBussinessSgForSL.GetXmxxFromQdwj(qdwjStream, qdwjInfo, packInfo.verInfo.qdVersion);
            // The string comparisons are exact and case-sensitive, so a trailing space or a case
            // difference is reported as a mismatch.
            if (tbWj.ReportCode != qdwjInfo.ReportCode)
            {
                doubleCode2 = packInfo.PackageType == WjType.CZB ? "CZ" : "CT";
                errMsg.AppendLine(string.Format("数据项【报建编号{0}04000001（{1}）】 与【{2}工程量清单XML数据文件】中的【工程报建号（{3}）】不一致", doubleCode2, tbWj.ReportCode, packInfo.PackageType == WjType.CZB ? "招标" : "投标", qdwjInfo.ReportCode));
                err = false;
            }
            if (tbWj.BidSectionNo != qdwjInfo.BidSectionNo)
            {
                doubleCode2 = packInfo.PackageType == WjType.CZB ? "CZ" : "CT";
                errMsg.AppendLine(string.Format("数据项【标段号{0}04000002（{1}）】 与【{2}工程量清单XML数据文件】中的【标段号（{3}）】不一致", doubleCode2, tbWj.BidSectionNo, packInfo.PackageType == WjType.CZB ? "招标" : "投标", qdwjInfo.BidSectionNo));
                err = false;
            }
            if (tbWj.ProjectName != qdwjInfo.ProjectName)
            {
                code = packInfo.PackageType == WjType.CZB ? "CZ04000005" : "CT04000004";
                errMsg.AppendLine(string.Format("数据项【标段名称{0}（{1}）】 与【{2}工程量清单XML数据文件】中的【工程名称（{3}）】不一致", code, tbWj.ProjectName, packInfo.PackageType == WjType.CZB ? "招标" : "投标", qdwjInfo.ProjectName));
                err = false;
            }

            #region 投标文件与招标文件一致性

            //投标文件的标准文本版本号与选入的招标文件的标准文本版本号保持一致
            if (!string.IsNullOrEmpty(tbToZbDataVersion) && !string.IsNullOrEmpty(tbWj.version.dataVersion))
            {
                // The version rule depends on what this lookup returns for the bid's versions.
                // Null means both texts must match the tender exactly. An empty list means the bid
                // standard version must not be lower than the tender's. A non-empty list must
                // contain the tender standard version.
                List<string> keysTbwjZbwjAgreementTemp = VerConfigSg.GetFileVersionForCheckTbwjAndZbwjAgreement(new VerInfo()
                {
                    dataVersion = tbWj.version.dataVersion,
                    fileVersion = tbWj.version.fileVersion
                });
                if (keysTbwjZbwjAgreementTemp == null)
                {
                    if (tbToZbDataVersion != tbWj.version.dataVersion)
                    {
                        errMsg.AppendLine(string.Format("投标文件的标准文本版本号（{0}）与选入的招标文件的标准文本版本号（{1}）需保持一致", tbWj.version.dataVersion, tbToZbDataVersion));
                        err = false;
                    }
                    if (tbToZbFileVersion != tbWj.version.fileVersion)
                    {
                        errMsg.AppendLine(string.Format("投标文件的应用文本版本号（{0}）与选入的招标文件的应用文本版本号（{1}）需保持一致", tbWj.version.fileVersion, tbToZbFileVersion));
                        err = false;
                    }
                }
                else if (keysTbwjZbwjAgreementTemp.Count == 0)
                {
                    // A result below zero from FileVersionDbForYs is treated as the bid version
                    // being lower than the tender version. Equal or higher versions pass.
                    if (CheckHelper.FileVersionDbForYs(tbWj.version.dataVersion, tbToZbDataVersion) < 0)
                    {
                        errMsg.AppendLine(string.Format("投标文件的标准文本版本号（{0}）不能低于选入的招标文件的标准文本版本号（{1}）", tbWj.version.dataVersion, tbToZbDataVersion));
                        err = false;
                    }
                }
                else
                {
                    // In this branch the application text version is not compared at all. Only the
                    // tender standard version is looked up in the allowed list.
                    if (!keysTbwjZbwjAgreementTemp.Contains(tbToZbDataVersion))
                    {
                        errMsg.AppendLine(string.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", tbToZbDataVersion, tbWj.version.dataVersion, string.Join("、", keysTbwjZbwjAgreementTemp)));
                        err = false;
                    }
                }
            }
            #endregion

            #region 投标文件与招标文件一致性

            //数据项【报建编号CT04000001（xxx）】 与选入的招标文件下数据项【报建编号CZ04000001（xxx）】不一致
            if (tbWj.ReportCode != tbBjbhCodeForZb)
            {
                // These codes are compared with the tender's CZ items without a prefix switch, and
                // the message always names the CT codes.
                errMsg.AppendLine(string.Format("数据项【报建编号CT04000001（{0}）】 与选入的招标文件下数据项【报建编号CZ04000001（{1}）】不一致", tbWj.ReportCode, tbBjbhCodeForZb));
                err = false;
            }

            //数据项【标段号CT04000002（xxx）】 与选入的招标文件下数据项【报标段号CZ04000002（xxx）】不一致
            if (tbWj.BidSectionNo != tbBdhCodeForZb)
            {
                errMsg.AppendLine(string.Format("数据项【标段号CT04000002（{0}）】 与选入的招标文件下数据项【标段号CZ04000002（{1}）】不一致", tbWj.BidSectionNo, tbBdhCodeForZb));
                err = false;
            }

            //投标文件中数据表【投标人情况表（CT04020018）】下的数据列【法定代表人姓名CT0402001804（xxx）】 与【投标工程量清单XML数据文件】
            //中的【投标-投标人法定代表人或其授权人（XXX）】或数据项【被授权委托姓名CT04010013（XXX）】 与【投标工程量清单XML数据文件】
            //中的【投标-投标人法定代表人或其授权人（XXX）】不一致
            if (!tbWj.sqdlrList.Contains(qdwjInfo.AgentName))
            {
                // The listed names leave out the agent sqdlr, which is given separately as the
                // last format argument. Example: names {"王", "李"} with agent "王" print the
                // representatives as "李".
                errMsg.AppendLine(string.Format("技术标投标文件中数据表【投标人情况表（CT04020018）】下的数据列【法定代表人姓名CT0402001804（{0}）】不包含【投标工程量清单XML数据文件】中的【投标-投标人法定代表人或其授权人（{1}）】或数据项【被授权委托姓名CT04010013（{2}）】 与【投标工程量清单XML数据文件】中的【投标-投标人法定代表人或其授权人（{1}）】不一致",
                    string.Join("、", tbWj.sqdlrList.Where(c => c != sqdlr).ToList()), qdwjInfo.AgentName, sqdlr));
                err = false;
            }


            //投标文件中数据表【投标人情况表（CT04020018）】下的数据列【单位名称CT0402001802（xxx）】 与【投标工程量清单XML数据文件】
            //中的【投标人（zz）】不一致
            if (!tbWj.tbrList.Contains(qdwjInfo.Bidder))
            {
                // Passes when any bidder name from the CT04020018 table equals the bill's bidder.
                // If the table has no rows, the list is empty and the check fails.
                errMsg.AppendLine(string.Format("数据表【投标人情况表（CT04020018）】下的数据列【单位名称（CT0402001802）】不包含【投标工程量清单XML数据文件】中的【投标人（{0}）】",
                   qdwjInfo.Bidder));
                err = false;
            }


            //数据项【工期（日历天）CT04010039（xxx）】 与【投标工程量清单XML数据文件】中的【工期-日历天（xxx）】不一致
            if (tbWj.Duration != qdwjInfo.Duration)
            {
                // The duration and the four cost comparisons below use decimal value equality. A
                // field left unset because its text did not parse still takes part with its
                // default value.
                errMsg.AppendLine(string.Format("数据项【工期（日历天）CT04010039（{0}）】 与【投标工程量清单XML数据文件】中的【工期-日历天（{1}）】不一致", tbWj.Duration, qdwjInfo.Duration));
                err = false;
            }


            //数据项【分部分项工程费用（元）CT04030031（xxx）】 与【投标工程量清单XML数据文件】中的【工程量清单-分部分项合计（xxx）】
            //不一致
            if (tbWj.DivisionalWorkCost != qdwjInfo.DivisionalWorkCost)
            {
                // Each cost item from the bid body is matched against the bill's matching total.
                // All five are checked independently, so each mismatch gets its own message.
                errMsg.AppendLine(string.Format("数据项【分部分项工程费用（元）CT04030031（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-分部分项合计（{1}）】不一致", tbWj.DivisionalWorkCost, qdwjInfo.DivisionalWorkCost));
                err = false;
            }
            //数据项【措施项目费（元）CT04030032（xxx）】 与【投标工程量清单XML数据文件】中的【工程量清单-措施项目合计（xxx）】
            //不一致
            if (tbWj.MeasureCost != qdwjInfo.MeasureCost)
            {
                errMsg.AppendLine(string.Format("数据项【措施项目费（元）CT04030032（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-措施项目合计（{1}）】不一致", tbWj.MeasureCost, qdwjInfo.MeasureCost));
                err = false;
            }
            //数据项【其他项目费（元）CT04030033（xxx）】 与【投标工程量清单XML数据文件】中的【工程量清单-其他项目合计（xxx）】
            //不一致
            if (tbWj.OtherCost != qdwjInfo.OtherCost)
            {
                errMsg.AppendLine(string.Format("数据项【其他项目费（元）CT04030033（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-其他项目合计（{1}）】不一致", tbWj.OtherCost, qdwjInfo.OtherCost));
                err = false;
            }
            //数据项【增值税（元）CT04030035（xxx）】 与【投标工程量清单XML数据文件】中的【工程量清单-增值税项目合计（xxx）】
            //不一致
            if (tbWj.Tax != qdwjInfo.ValueAddedTax)
            {
                errMsg.AppendLine(string.Format("数据项【增值税（元）CT04030035（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-增值税项目合计（{1}）】不一致", tbWj.Tax, qdwjInfo.ValueAddedTax));
                err = false;
            }
            //数据项【合计报价（元）CT04030036（xxx）】 与【投标工程量清单XML数据文件】中的【工程量清单-总合计（xxx）】
            //不一致
            if (tbWj.BidTotal != qdwjInfo.BidTotal)
            {
                errMsg.AppendLine(string.Format("数据项【合计报价（元）CT04030036（{0}）】 与【投标工程量清单XML数据文件】中的【工程量清单-总合计（{1}）】不一致", tbWj.BidTotal, qdwjInfo.BidTotal));
                err = false;
            }
            #endregion

            // All messages are joined into msg one per line. An empty msg goes with "000", and any
            // failure gives "B002".
            msg = errMsg.ToString();
            if (!err)
                return "B002";
            else
                return "000";
        }
    }
}
