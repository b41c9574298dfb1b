/*
 * Validates design-sector tender (BZB) and bid (BTB) packages. It builds signer lists, runs
 * business checks on qualification rows, the BIM list and evaluation-method tables, compares a bid
 * with the tender it selected, and checks folder and file naming in an unpacked package. Input
 * data is a flat list of XElements: "数据项子目" items keyed by 数据项代码, and "数据表子目" tables whose "数据行子目"
 * rows hold "数据列子目" columns keyed by 数据列代码. Codes are the GetCodePrefix result plus a six-digit
 * suffix, and column codes add two digits to the table code. Each check appends messages, sets err
 * to false on any failure and returns "000" or "B002".
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Config;
using Selrivik.EbidFile.Dict;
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
    /// <summary>
    /// 设计行业（设计通用）业务部分核验接口
    /// </summary>
    public class CheckOtherBussinessSJ : ICheckOther
    {
        /// <summary>
        /// 数据项代码前缀：设计通用为BZ01（招标）/BT01（投标），设计建筑师负责制为BZ02/BT02
        /// </summary>
        /// <param name="packInfo">文件包信息</param>
        /// <param name="isZb">是否招标文件的代码</param>
        /// <returns>代码前缀</returns>
        protected static string GetCodePrefix(PackageInfo packInfo, bool isZb)
        {
            // For example, a tender package of type 设计建筑师负责制 gives "BZ02", while a bid package of
            // any other zyType gives "BT01".
            return (isZb ? "BZ" : "BT") + (packInfo.zyType == EnumClass.ZyType.设计建筑师负责制 ? "02" : "01");
        }

        /// <summary>
        /// 获取签章列表
        /// </summary>
        /// <param name="dataList">标书数据</param>
        /// <param name="packInfo">文件包信息</param>
        /// <param name="isNoZbr">是否不要招标人（设计项目都要招标人，不读取）</param>
        /// <returns>签章列表</returns>
        public List<SignerInfo> GetLstSigner(List<XElement> dataList, PackageInfo packInfo, bool isNoZbr)
        {
            List<SignerInfo> lstQz = new List<SignerInfo>();
            SignerInfo item1 = null;
            // Name and credit code of the company that person signers are affiliated with; they
            // stay "" if no company signer is found.
            var glqymc = "";
            var glshxydm = "";
            if (packInfo.PackageType == WjType.BZB)
            {
                string zb = GetCodePrefix(packInfo, true);
                // 招标人名称与统一社会信用代码均以逗号分隔，个数一致时逐一对应
                XElement item = GetSjx(dataList, zb + "000006");
                if (item != null)
                {
                    // Split always yields at least one entry, so an empty value gives one empty
                    // name.
                    var lstqzr = item.Value.Split(',').ToList();
                    var jgdmList = new List<string>();
                    item = GetSjx(dataList, zb + "000007");
                    if (item != null)
                        jgdmList = item.Value.Split(',').ToList();
                    // Pairs names with codes by position, e.g. "甲,乙" with "1,2" gives 甲/1 and 乙/2,
                    // and 甲 becomes the affiliation. If the counts differ, or the code item is
                    // absent (count 0), no 招标人 signer is added at all.
                    if (lstqzr.Count == jgdmList.Count)
                    {
                        for (int i = 0; i < lstqzr.Count; i++)
                        {
                            item1 = new SignerInfo() { SigningMethod = "招标人", SignerName = lstqzr[i], SignerCode = jgdmList[i], SignerIdentifier = "", SignerType = "企业", SignaturePosition = "" };
                            lstQz.Add(item1);
                            if (i == 0)
                            {
                                glqymc = item1.SignerName;
                                glshxydm = item1.SignerCode;
                            }
                        }
                    }
                }
                // 有招标代理机构时，招标项目负责人关联到代理机构
                item = GetSjx(dataList, zb + "000008");
                // This runs after the 招标人 loop, so a non-empty agent overwrites the affiliation
                // taken from the first 招标人.
                if (item != null && !string.IsNullOrEmpty(item.Value))
                {
                    item1 = new SignerInfo() { SigningMethod = "招标代理机构", SignerName = item.Value, SignerCode = GetSjxValue(dataList, zb + "000009"), SignerIdentifier = "", SignerType = "企业", SignaturePosition = "" };
                    lstQz.Add(item1);
                    glqymc = item1.SignerName;
                    glshxydm = item1.SignerCode;
                }
                item = GetSjx(dataList, zb + "000010");
                // Only the item's presence is tested here, so an empty leader name still produces
                // a signer.
                if (item != null)
                {
                    lstQz.Add(new SignerInfo() { SigningMethod = "招标项目负责人", SignerName = item.Value, SignerCode = GetSjxValue(dataList, zb + "000012"), AffiliatedCompanyName = glqymc, AffiliatedCreditCode = glshxydm, SignerIdentifier = "", SignerType = "个人", SignaturePosition = "" });
                }
            }
            else if (packInfo.PackageType == WjType.BTB)
            {
                string tb = GetCodePrefix(packInfo, false);
                // 投标人成员名单：每家单位及其法定代表人
                string tableCode = tb + "060019";
                // Rows from every table carrying this code are gathered together.
                var rowList = GetSjbRows(dataList, tableCode);
                foreach (var rows in rowList)
                {
                    item1 = new SignerInfo() { SigningMethod = "投标人", SignerName = GetSjlValue(rows, tableCode + "02"), SignerCode = GetSjlValue(rows, tableCode + "03"), SignerIdentifier = "", SignerType = "企业", SignaturePosition = "" };
                    lstQz.Add(item1);
                    //牵头单位或唯一一家则认为是总投标人
                    if (rowList.Count == 1 || GetSjlValue(rows, tableCode + "07") == "是")
                    {
                        glqymc = item1.SignerName;
                        glshxydm = item1.SignerCode;
                    }
                    // Each member company is followed directly by its legal representative, whose
                    // SigningMethod carries the company name and whose affiliation is that
                    // company.
                    lstQz.Add(new SignerInfo() { SigningMethod = item1.SignerName + "法定代表人", AffiliatedCompanyName = item1.SignerName, AffiliatedCreditCode = item1.SignerCode, SignerName = GetSjlValue(rows, tableCode + "04"), SignerCode = GetSjlValue(rows, tableCode + "06"), SignerIdentifier = "", SignerType = "个人", SignaturePosition = "" });
                }
                //拟任项目负责人，关联总投标人
                tableCode = tb + "060024";
                // Must follow the member loop, because the affiliation it attaches is whatever
                // that loop left in glqymc/glshxydm.
                foreach (var rows in GetSjbRows(dataList, tableCode))
                {
                    lstQz.Add(new SignerInfo() { SigningMethod = "项目负责人", AffiliatedCompanyName = glqymc, AffiliatedCreditCode = glshxydm, SignerName = GetSjlValue(rows, tableCode + "01"), SignerCode = GetSjlValue(rows, tableCode + "06"), SignerIdentifier = "", SignerType = "个人", SignaturePosition = "" });
                }
            }
            return lstQz;
        }

        /// <summary>
        /// 其他业务检验
        /// </summary>
        /// <param name="dataList">标书数据</param>
        /// <param name="validateConfig">检验配置</param>
        /// <param name="validateConfig_Pbbf">评标办法检验配置</param>
        /// <param name="packInfo">文件包信息</param>
        /// <param name="err">是否检验通过</param>
        /// <param name="errMsg">检验失败原因</param>
        /// <param name="isNotZbr">设计项目都需要招标人，恒为false</param>
        /// <returns>错误代码</returns>
        public string CheckOther(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo, out bool err, out StringBuilder errMsg, out bool isNotZbr)
        {
            isNotZbr = false;
            err = true;
            errMsg = new StringBuilder();
            // Only tender packages are checked; any other package returns "000" with an empty
            // message.
            if (packInfo.PackageType == WjType.BZB)
            {
                string zb = GetCodePrefix(packInfo, true);

                //投标人设计资质要求：序列决定类别取自哪一列
                SJZZHelper sjFind = new SJZZHelper();
                string tableCode = zb + "010028";
                foreach (var sjhdrow in GetSjbRows(dataList, tableCode))
                {
                    // Column 03 holds the 序列, which also selects the column holding the category.
                    // For example, "工程设计行业资质" reads column 04. An unrecognised 序列 leaves zzCode
                    // "", so the category lookup searches for an empty column code.
                    string zzxl = GetSjlValue(sjhdrow, tableCode + "03");
                    string zzCode = "";
                    switch (zzxl)
                    {
                        case "工程设计综合资质":
                            zzCode = tableCode + "03";
                            break;
                        case "工程设计行业资质":
                            zzCode = tableCode + "04";
                            break;
                        case "工程设计专业资质":
                            zzCode = tableCode + "05";
                            break;
                        case "工程设计专项资质":
                            zzCode = tableCode + "06";
                            break;
                        case "建筑工程设计事务所":
                            zzCode = tableCode + "07";
                            break;
                    }
                    // FindZZ receives the publisher (column 02), the category value, the grade
                    // (column 08) and the 序列, and a false result marks the row as failing.
                    if (!sjFind.FindZZ(GetSjlValue(sjhdrow, tableCode + "02"), GetSjlValue(sjhdrow, zzCode), GetSjlValue(sjhdrow, tableCode + "08"), zzxl))
                    {
                        // The category part is left out of the message when the 序列 is 综合 (its
                        // category column is the 序列 column itself) or unrecognised.
                        string zclbCode = zzCode == "" || zzCode == tableCode + "03" ? "" : "、【" + zzxl + "（" + zzCode + "）】";
                        errMsg.AppendLine("数据表【投标人设计资质要求-资质要求（" + tableCode + "）】下的数据列【资质标准发布机构名称（" + tableCode + "02）】、【序列（" + tableCode + "03）】" + zclbCode + "、【等级（" + tableCode + "08）】对应关系不符合企业资质标准");
                        err = false;
                    }
                }

                //BIM：选“是”时BIM应用项清单必填，清单按标准检查
                string bimCode = zb + "020078";
                tableCode = zb + "050099";
                // The table elements themselves are kept rather than their rows, because the
                // emptiness test and CheckBIMQd both work on whole tables.
                var xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode).ToList();
                // Fires only when a table element exists without rows. If no table element is
                // present at all, this required-table rule does not fire.
                if (GetSjxValue(dataList, bimCode) == "是" && xmllist.Any(c => !c.Elements("数据行子目").Any()))
                {
                    errMsg.AppendLine("数据表【BIM应用项清单（" + tableCode + "）】校验不通过：若{" + bimCode + "}为“是”，则该表必填。");
                    err = false;
                }
                // The list check runs whatever the BIM flag says. A non-empty result is a failure
                // and is appended as returned.
                string msg = new SJBIMHelper(packInfo.verInfo.dataVersion).CheckBIMQd(xmllist);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine("数据表【BIM应用项清单（" + tableCode + "）】下的数据校验不通过：");
                    errMsg.Append(msg);
                    err = false;
                }

                //评标办法中的评审标准与应用文本比对
                msg = CheckPbbf(dataList, packInfo);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.Append(msg);
                    err = false;
                }
            }
            return err ? "000" : "B002";
        }

        /// <summary>
        /// 评标办法中的评审标准表与应用文本比对（设计通用：BP010001~BP010006，工程类别决定标准）
        /// </summary>
        /// <param name="dataList">标书数据（含评标办法中的数据）</param>
        /// <param name="packInfo">文件包信息</param>
        /// <returns>检验失败原因</returns>
        protected virtual string CheckPbbf(List<XElement> dataList, PackageInfo packInfo)
        {
            StringBuilder errMsg = new StringBuilder();
            string dataVersion = packInfo.verInfo.dataVersion;
            // The checker is built from tender data item 020082, which selects the standard,
            // together with the data version that most checks also receive.
            BidEvaluationChecker sjPfbz = new BidEvaluationChecker(GetSjxValue(dataList, GetCodePrefix(packInfo, true) + "020082"), dataVersion);
            // Messages come out in call order, so BP010005 is reported before BP010003.
            CheckPbbfTable(dataList, "BP010001", "技术标否决投标评审表", c => sjPfbz.CheckTechnicalVeto(c), errMsg);
            CheckPbbfTable(dataList, "BP010002", "技术标评分细则（有效投标人大于5家）", c => sjPfbz.CheckTechnicalLargeBidderScore(c, dataVersion), errMsg);
            CheckPbbfTable(dataList, "BP010005", "技术标评分细则（有效投标人小于等于5家）", c => sjPfbz.CheckTechnicalSmallBidderScore(c, dataVersion), errMsg);
            CheckPbbfTable(dataList, "BP010003", "商务标否决投标评审表", c => sjPfbz.CheckBusinessVeto(c, dataVersion), errMsg);
            CheckPbbfTable(dataList, "BP010004", "商务标评分细则", c => sjPfbz.CheckBusinessScore(c, dataVersion), errMsg);
            CheckPbbfTable(dataList, "BP010006", "信用评价评分细则", c => sjPfbz.CheckCreditScore(c, dataVersion), errMsg);
            return errMsg.ToString();
        }

        /// <summary>
        /// 对一张评审标准表执行检查，不通过时在表名标题下记录检查结果
        /// </summary>
        protected static void CheckPbbfTable(List<XElement> dataList, string tableCode, string tableName, Func<List<XElement>, string> check, StringBuilder errMsg)
        {
            // The check receives the matching table elements, possibly none, and returns "" when
            // they pass.
            string msg = check(dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode).ToList());
            if (!string.IsNullOrEmpty(msg))
            {
                errMsg.AppendLine("数据表【" + tableName + "（" + tableCode + "）】下的数据校验不通过：");
                errMsg.Append(msg);
            }
        }

        /// <summary>
        /// 检验投标文件与选入的招标文件的一致性（设计通用与设计建筑师负责制共用）
        /// </summary>
        /// <param name="xmlStream">投标的项目信息壳文件流</param>
        /// <param name="packInfo">文件包信息</param>
        /// <param name="packPath">文件包本地路径（招标文件解压在其下的zbwj）</param>
        /// <param name="err">是否检验通过</param>
        /// <param name="msg">检验失败原因</param>
        /// <returns>错误代码</returns>
        public static string CheckXmyzx(Stream xmlStream, PackageInfo packInfo, string packPath, out bool err, out string msg)
        {
            err = true;
            StringBuilder errMsg = new StringBuilder();
            string zb = GetCodePrefix(packInfo, true);
            string tb = GetCodePrefix(packInfo, false);
            string version = "";
            string zbbjbh = "";
            string zbbdh = "";
            // Looks only at the top level of the tender's text folder. It takes the first file
            // whose lower-cased name ends in "zb.xml", and a missing folder counts as a missing
            // file.
            var zbFile = (Directory.Exists(packPath + "\\zbwj\\设计电子招标正文") ? Directory.GetFiles(packPath + "\\zbwj\\设计电子招标正文") : new string[0]).FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));
            if (zbFile == null)
            {
                errMsg.AppendLine("设计电子招标文件中设计电子招标XML数据文件不存在");
                err = false;
            }
            else
            {
                try
                {
                    // Failures from a missing attribute or element are caught here, leaving
                    // version, zbbjbh and zbbdh as "".
                    var xmlObji = XElement.Load(zbFile);
                    version = xmlObji.Attribute("标准文本版本号").Value;
                    zbbjbh = GetSjxValue(xmlObji.Element("正文").Elements(), zb + "000001");
                    zbbdh = GetSjxValue(xmlObji.Element("正文").Elements(), zb + "000002");
                }
                catch (Exception ex)
                {
                    errMsg.AppendLine("读取设计招标电子文件中设计电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message);
                    err = false;
                }
            }

            // Rewinds the stream before parsing, because the caller may already have read it.
            xmlStream.Seek(0, SeekOrigin.Begin);
            XElement sjh = null;
            using (XmlReader xmlReader = XmlReader.Create(xmlStream))
            {
                sjh = XElement.Load(xmlReader);
            }
            // Unlike the tender read above, errors reading the bid XML are not caught and reach
            // the caller.
            string tbVersion = sjh.Attribute("标准文本版本号").Value;
            string bjbh = GetSjxValue(sjh.Element("正文").Elements(), tb + "000001");
            string bdh = GetSjxValue(sjh.Element("正文").Elements(), tb + "000002");

            // The version comparison is skipped when either version is empty, for instance when
            // the tender file could not be read.
            if (!string.IsNullOrEmpty(version) && !string.IsNullOrEmpty(tbVersion))
            {
                // null：版本号须一致；否则招标文件的版本号须在允许的列表内
                var lstVer = VerConfigSj.GetFileVersionForCheckTbwjAndZbwjAgreement(tbVersion);
                if (lstVer == null)
                {
                    if (version != tbVersion)
                    {
                        errMsg.AppendLine(string.Format("投标文件的标准文本版本号（{0}）与选入的招标文件的标准文本版本号（{1}）需保持一致", tbVersion, version));
                        err = false;
                    }
                }
                else if (!lstVer.Contains(version))
                {
                    errMsg.AppendLine(string.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", version, tbVersion, string.Join("、", lstVer)));
                    err = false;
                }
            }
            // When the tender file is missing or unreadable, zbbjbh is "", so any non-empty bid
            // value is also reported as a mismatch.
            if (bjbh != zbbjbh)
            {
                errMsg.AppendLine(string.Format("数据项【报建编号{0}（{1}）】 与选入的招标文件下数据项【报建编号{2}（{3}）】不一致", tb + "000001", bjbh, zb + "000001", zbbjbh));
                err = false;
            }
            if (bdh != zbbdh)
            {
                errMsg.AppendLine(string.Format("数据项【标段号{0}（{1}）】 与选入的招标文件下数据项【标段号{2}（{3}）】不一致", tb + "000002", bdh, zb + "000002", zbbdh));
                err = false;
            }
            msg = errMsg.ToString();
            return err ? "000" : "B002";
        }

        /// <summary>
        /// 检验文件名称和文件夹命名是否符合规范
        /// </summary>
        /// <param name="dataList">文件的数据信息</param>
        /// <param name="packInfo">文件包信息</param>
        /// <param name="dstPath">文件包解压之后的路径</param>
        /// <param name="err">是否检验通过</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>错误代码</returns>
        public string CheckFileName(List<XElement> dataList, PackageInfo packInfo, string dstPath, out bool err, out StringBuilder errMsg)
        {
            err = true;
            errMsg = new StringBuilder();
            bool isTb = packInfo.PackageType == WjType.BTB;
            // Any package type other than BTB is handled with the tender (BZ) prefix and the
            // tender attachment table.
            string prefix = GetCodePrefix(packInfo, !isTb);
            string bjbh = GetSjxValue(dataList, prefix + "000001");
            string bdh = GetSjxValue(dataList, prefix + "000002");

            //招标/投标文件附件数据表：序号、文件名称、文件格式
            string tableCode = prefix + (isTb ? "110046" : "070087");
            string tableName = isTb ? "投标文件附件" : "招标文件附件";
            // Builds "name.format" in upper case. A row with name "说明" and format "pdf" becomes
            // "说明.PDF", so the later comparisons ignore case.
            List<string> fjList = GetSjbRows(dataList, tableCode).Select(c => (GetSjlValue(c, tableCode + "02") + "." + GetSjlValue(c, tableCode + "03")).ToUpper()).ToList();

            string path = "";
            var verifyInfo = CheckHelper.GetVerifyInfo(packInfo);
            List<string> folders = Directory.GetDirectories(dstPath).ToList();
            List<FileInfo> files = null;
            foreach (var dir in verifyInfo.DirectoryList)
            {
                // A configured folder is matched only by exact name among the direct subfolders of
                // dstPath.
                path = folders.FirstOrDefault(c => Path.GetFileName(c) == dir.Name);
                files = new List<FileInfo>();
                if (!string.IsNullOrEmpty(path))
                    files = new DirectoryInfo(path).GetFiles("*.*", SearchOption.AllDirectories).ToList();
                if (dir.Required)//必要项
                {
                    if (string.IsNullOrEmpty(path))
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                        err = false;
                    }
                    if (dir.FileList != null && dir.FileList.Count > 0)
                    {
                        foreach (var file in dir.FileList.Where(c => c.Required))
                        {
                            if (string.IsNullOrEmpty(path))
                            {
                                errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】未找到");
                                err = false;
                            }
                            else if (files.Count(c => c.Name.ToUpper() == (bjbh + bdh + file.Name + file.Extension).ToUpper()) == 0)
                            {
                                errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】名称错误，标准的名称格式应为：“招标项目编号”+“" + file.Name + "”，扩展名为" + file.Extension);
                                err = false;
                            }
                        }
                        // Runs only when FileList is non-empty. Every file must match some listed
                        // entry, required or not, or it is reported.
                        foreach (var fileInfo in files)
                        {
                            if (dir.FileList.Count(c => fileInfo.Name.ToUpper() == (bjbh + bdh + c.Name + c.Extension).ToUpper()) == 0)
                            {
                                errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + fileInfo.Name + "】不是规定的文件");
                                err = false;
                            }
                        }
                    }
                }
                else if (dir.Name == "其他附件资料文件")
                {
                    //附件数据表与文件夹中的文件须一一对应
                    if (fjList.Count > 0 && string.IsNullOrEmpty(path))
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                        err = false;
                    }
                    // Except is a set difference, so an attachment listed twice in the table is
                    // expected only once, and duplicate file names collapse too.
                    foreach (var xh in fjList.Except(files.Select(c => c.Name.ToUpper())))
                    {
                        errMsg.AppendLine("数据表【" + tableName + "（" + tableCode + "）】中规定的文件【" + xh + "】未在文件夹【" + dir.Name + "】中找到");
                        err = false;
                    }
                    // The reverse difference reports files on disk that the attachment table does
                    // not list.
                    foreach (var zb in files.Select(c => c.Name.ToUpper()).Except(fjList))
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + zb + "】未在数据表【" + tableName + "（" + tableCode + "）】中规定");
                        err = false;
                    }
                }
                //文件夹下只允许与其同名的子文件夹
                if (!string.IsNullOrEmpty(path))
                {
                    // Only direct subfolders are checked, and a subfolder with the same name as
                    // its parent is allowed.
                    foreach (var dir1 in Directory.GetDirectories(path))
                    {
                        if (Path.GetFileName(dir1) != dir.Name)
                        {
                            errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件夹【" + Path.GetFileName(dir1) + "】不是规定的文件夹");
                            err = false;
                        }
                    }
                }
            }
            //目录下不能含有非规定的文件夹
            foreach (var floder in folders)
            {
                // Any top-level folder whose name is not in the configured directory list is
                // rejected.
                if (verifyInfo.DirectoryList.Count(c => c.Name == Path.GetFileName(floder)) == 0)
                {
                    errMsg.AppendLine("文件夹【" + Path.GetFileName(floder) + "】不是规定的文件夹");
                    err = false;
                }
            }
            return err ? "000" : "B002";
        }

        /// <summary>
        /// 取数据项，不存在时为null
        /// </summary>
        protected static XElement GetSjx(IEnumerable<XElement> dataList, string code)
        {
            // Returns the first match, so later items with the same code are ignored. Each "数据项子目"
            // element must carry a 数据项代码 attribute, since its Value is read directly.
            return dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code);
        }

        /// <summary>
        /// 取数据项的值，不存在时为空字符串
        /// </summary>
        protected static string GetSjxValue(IEnumerable<XElement> dataList, string code)
        {
            XElement item = GetSjx(dataList, code);
            return item == null ? "" : item.Value;
        }

        /// <summary>
        /// 取数据表（可能有多个同代码的表）下的所有数据行
        /// </summary>
        private static List<XElement> GetSjbRows(List<XElement> dataList, string tableCode)
        {
            // Tables sharing a code are merged, and their rows are returned in document order.
            return dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode).Elements("数据行子目").ToList();
        }

        /// <summary>
        /// 取数据行中数据列的值，不存在时为空字符串
        /// </summary>
        private static string GetSjlValue(XElement row, string code)
        {
            // Returns the first column with the given code, and every column must carry a 数据列代码
            // attribute.
            XElement item = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == code);
            return item == null ? "" : item.Value;
        }
    }
}
