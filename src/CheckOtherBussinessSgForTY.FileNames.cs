/*
 * Checks that an unpacked 通用 construction package has the folders and files its verification
 * layout from CheckHelper.GetVerifyInfo asks for. It first reads the 报建编号 and 标段号 items, whose
 * codes depend on the package type, and for a bid package the rows of the attachment table. It
 * then walks each configured directory, checking required folders and files, standard names built
 * from 报建编号 + 标段号 + name + extension, unexpected files and subfolders. Last, it flags top-level
 * folders the layout does not list. Each problem adds a line to errMsg and sets err to false, and
 * the result is "000" or "B002".
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessSgForTY : ICheckOther
    {
        /// <summary>
        /// 文件校验的其他规则
        /// </summary>
        /// <param name="dataList">表数据列表</param>
        /// <param name="packInfo">包对象</param>
        /// <param name="dstPath">文件根路径</param>
        /// <param name="err">是否通过</param>
        /// <param name="errMsg">提示信息</param>
        /// <returns>B002-校验未通过，000-校验通过</returns>
        public string CheckFileName(List<XElement> dataList, PackageInfo packInfo, string dstPath, out bool err, out StringBuilder errMsg)
        {
            // err starts true and is only ever set to false, always together with a message, so
            // the checks never stop early and every problem found is reported.
            err = true;
            errMsg = new StringBuilder();
            XElement xe = null;
            string bjbh = "";//报建编号
            string bdh = "";//标段号
            List<OtherFileInfo> otherList = new List<OtherFileInfo>();
            List<XElement> xeList = new List<XElement>();
            string tableCode = ""; //附件表编号
            // Before C_Ver5_9_2021 a 通用 package has no bill XML; the bill's Excel file is packed
            // into a subfolder of 其他附件资料文件 instead (see FilePack). An empty version counts
            // as old.
            bool isNewVersion = !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_9_2021") >= 0;
            // The CZ05 codes are the default, used for CZB and for any package type not matched
            // below; for example, a CTB package reads CT05000001 and CT05000002 instead.
            string bjbhCode = "CZ05000001";
            string bdhCode = "CZ05000002";
            if (packInfo.PackageType == WjType.CTB)
            {
                bjbhCode = "CT05000001";
                bdhCode = "CT05000002";
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                bjbhCode = "CY05000001";
                bdhCode = "CY05000002";
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
                bjbhCode = "CS05000001";
                bdhCode = "CS05000002";
            }
            //获取报建编号和标段号
            xe = dataList.FirstOrDefault<XElement>(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bjbhCode);
            if (xe != null)
                bjbh = xe.Value;
            xe = dataList.FirstOrDefault<XElement>(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bdhCode);
            if (xe != null)
                bdh = xe.Value;
            string xhCode = "";//序号
            string wjmcCode = "";//文件名称
            string wjgsCode = "";//文件格式
            string fjzlCode = "";//附件资料
            const string qtCode = "其他附件资料文件";//其他
            // qdFolder is used only near the end, to let an old-version package keep its bill
            // folder inside 其他附件资料文件.
            string qdFolder = packInfo.PackageType == WjType.CZB ? "招标工程量清单非XML数据文件" : "投标工程量清单非XML数据文件";

            // Only the bid's attachment table (CT05040037) is known for 通用; for the other
            // package types tableCode stays empty, so no attachment rows are read and the
            // attachment files are not compared.
            if (packInfo.PackageType == WjType.CZB)
            {
                fjzlCode = "招标文件附件";
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                tableCode = "CT05040037";
                xhCode = "CT0504003701";
                wjmcCode = "CT0504003702";
                wjgsCode = "CT0504003703";
                fjzlCode = "投标文件附件";
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                fjzlCode = "资格预审文件附件";
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
                fjzlCode = "资格预审申请文件附件";
            }

            //读取附件表中的文件
            if (!string.IsNullOrEmpty(tableCode))
            {
                // xeList keeps the matching table elements themselves; its count later decides
                // whether the 其他附件资料文件 comparison runs, even when those tables have no rows.
                xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode).ToList();
                OtherFileInfo info = null;
                foreach (XElement table in xeList)
                {
                    foreach (XElement row in table.Elements("数据行子目"))
                    {
                        info = new OtherFileInfo();
                        xe = row.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == xhCode);
                        if (xe != null)
                        {
                            int num;
                            // A 序号 that is not an integer is skipped without a message and leaves
                            // SequenceNumber unset.
                            if (int.TryParse(xe.Value, out num))
                                info.SequenceNumber = num;
                        }
                        xe = row.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == wjmcCode);
                        if (xe != null)
                            info.FileName = xe.Value;
                        xe = row.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == wjgsCode);
                        if (xe != null)
                            info.FileFormat = xe.Value;
                        otherList.Add(info);
                    }
                }
            }

            string folder = "";
            VerifyInfo veriInfo = CheckHelper.GetVerifyInfo(packInfo);
            // Only the top level of dstPath is listed; these names are matched against the layout
            // and, at the end, checked for extras.
            List<string> verFolderList = Directory.GetDirectories(dstPath).ToList();
            List<FileInfo> allFile = null;
            foreach (VerifyDirectory dir in veriInfo.DirectoryList)
            {
                // An old package has no bill XML; FilePack leaves its 工程量清单 folder empty.
                if (dir.Name == "工程量清单" && !isNewVersion)
                    continue;
                //判断规定的文件夹是否存在
                folder = verFolderList.FirstOrDefault(c => Path.GetFileName(c) == dir.Name);
                // Required folders get the full check below; among the optional ones only 其他附件资料文件
                // has its files compared, and every optional folder that exists still gets the
                // subfolder rule at the end.
                if (dir.Required)
                {
                    // A missing required folder is reported once here, and each of its required
                    // files is then reported again below.
                    if (verFolderList.Count == 0 || string.IsNullOrEmpty(folder))
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                        err = false;
                    }
                    //加载文件夹下所有文件
                    allFile = new List<FileInfo>();
                    if (!string.IsNullOrEmpty(folder))
                    {
                        DirectoryInfo folderInfo = new DirectoryInfo(folder);
                        // Files are collected from every subfolder too, so a file nested deeper
                        // still has to carry one of the allowed names.
                        allFile = folderInfo.GetFiles("*.*", SearchOption.AllDirectories).ToList();
                    }

                    //判断规定的文件是否存在
                    if (dir.FileList != null && dir.FileList.Count > 0)
                    {
                        foreach (VerifyFile file in dir.FileList)
                        {
                            if (file.Required)
                            {
                                if (string.IsNullOrEmpty(folder))
                                {
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】未找到");
                                    err = false;
                                }
                                else
                                {
                                    //判断文件是否要按标准命名
                                    if (file.IsBjbhBdhName && allFile.Count(c => c.Name.ToUpper() == (bjbh + bdh + file.Name + file.Extension).ToUpper()) == 0)
                                    {
                                        errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】名称错误，标准的名称格式应为：“招标项目编号”" + (string.IsNullOrEmpty(file.Name) ? "" : ("+“" + file.Name + "”")) + "”，扩展名为" + file.Extension + "");
                                        err = false;
                                    }
                                }
                            }
                        }

                        //判断文件夹下存在的文件是否规定的
                        foreach (FileInfo item in allFile)
                        {
                            // The extra-file check sits inside the FileList test, so a required
                            // folder with an empty or missing FileList accepts any files.
                            if (dir.Name == "最高投标限价文件")
                            {
                                // In 最高投标限价文件 only the extension matters: a file passes if any
                                // listed entry has the same extension, whatever the file's name.
                                if (dir.FileList.Count(c => Path.GetExtension(item.Name).ToUpper() == c.Extension.ToUpper()) == 0)
                                {
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + item.Name + "】不是规定的文件");
                                    err = false;
                                }
                            }
                            else
                            {
                                // Elsewhere a file must equal the standard name of some listed
                                // entry, required or not, so an optional file with the right name
                                // passes.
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
                    //判断其他
                    if (dir.Name == qtCode)
                    {
                        // The two-way check runs only when the attachment table exists in the data.
                        if (xeList.Count > 0)
                        {
                            List<string> onlyXml = new List<string>();
                            List<string> onlyFil = new List<string>();
                            allFile = new List<FileInfo>();
                            // A missing folder is reported only when the table has rows. With no
                            // folder, allFile stays empty, so every listed attachment is also
                            // reported below as not found.
                            if (otherList.Count > 0 && string.IsNullOrEmpty(folder))
                            {
                                errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                                err = false;
                            }
                            if (!string.IsNullOrEmpty(folder))
                            {
                                DirectoryInfo folderInfo = new DirectoryInfo(folder);
                                // Only the top level is read here, so subfolders such as the old
                                // bill folder do not show up as unlisted files.
                                allFile = folderInfo.GetFiles("*.*", SearchOption.TopDirectoryOnly).ToList();
                            }
                            //xml中存在，文件不存在
                            onlyXml = otherList.Select(c => (c.FileName + "." + c.FileFormat).ToUpper()).Except(allFile.Select(c => c.Name.ToUpper())).ToList();
                            //文件存在，xml中不存在
                            onlyFil = allFile.Select(c => c.Name.ToUpper()).Except(otherList.Select(c => (c.FileName + "." + c.FileFormat).ToUpper())).ToList();

                            foreach (string str in onlyXml)
                            {
                                errMsg.AppendLine("数据表【附件（" + tableCode + "）】中规定的文件【" + str + "】未在文件夹【" + dir.Name + "】中找到");
                                err = false;
                            }

                            foreach (string str in onlyFil)
                            {
                                errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + str + "】未在数据表【" + fjzlCode + "（" + tableCode + "）】中规定");
                                err = false;
                            }
                        }
                    }
                }

                //判断文件夹下的文件夹是否规定的
                if (!string.IsNullOrEmpty(folder))
                {
                    // A subfolder is accepted only when it has the same name as the folder it sits
                    // in: X\X passes, while X\Y is reported.
                    List<string> dirList = Directory.GetDirectories(folder).ToList();
                    foreach (string str in dirList)
                    {
                        string temp = Path.GetFileName(str);
                        // The folder of the bill's Excel file belongs under 其他附件资料文件 in
                        // the old versions.
                        if (dir.Name == qtCode && !isNewVersion && temp == qdFolder)
                            continue;
                        if (temp != dir.Name)
                        {
                            errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件夹【" + temp + "】不是规定的文件夹");
                            err = false;
                        }
                    }
                }
            }

            //判断去除文件夹是否存在
            foreach (string folder1 in verFolderList)
            {
                // Each top-level folder must match some layout entry by name. A 工程量清单 folder
                // skipped above for an old version is not flagged here, because its layout entry
                // still exists.
                if (veriInfo.DirectoryList.Count(c => c.Name == Path.GetFileName(folder1)) == 0)
                {
                    errMsg.AppendLine("文件夹【" + Path.GetFileName(folder1) + "】不是规定的文件夹");
                    err = false;
                }
            }

            // 000 means every check passed; B002 means at least one line was written to errMsg.
            return err ? "000" : "B002";
        }
    }
}
