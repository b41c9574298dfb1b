/*
 * Checks the folder and file layout of an unpacked package at dstPath against the VerifyInfo that
 * CheckHelper builds for the package. Expected file names are formed from the package's 报建编号 and
 * 标段号, which are read from dataList with a code prefix chosen by package type. Each listed
 * directory is checked for presence, required files and unlisted files, and then for unlisted
 * subfolders. Any top-level folder that is not listed is also reported. Every finding appends a
 * message and clears err, and the result is "000" or "B002".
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
    public partial class CheckOtherBussinessGCZCB : ICheckOther
    {
        /// <summary>
        /// 文件夹检测
        /// </summary>
        /// <param name="dataList">数据表列表</param>
        /// <param name="packInfo">电子文件包信息</param>
        /// <param name="dstPath">电子文件目录</param>
        /// <param name="err">是否通过检测</param>
        /// <param name="errMsg">返回详细的检测错误信息</param>
        /// <returns>000:代表未检测到格式错误  B002:文件命名格式错误</returns>
        public string CheckFileName(List<XElement> dataList, PackageInfo packInfo, string dstPath, out bool err, out StringBuilder errMsg)
        {
            err = true;
            errMsg = new StringBuilder();
            XElement xe = null;
            string bjbh = "";//报建编号
            string bdh = "";//标段号
            const string qtCode = "其他附件资料文件";//其他
            // A commercial bid, and from Q_Ver1_7_2023 any bid, keeps the subfolders of its
            // 其他附件资料文件 as packed (see FilePack), so they are not reported there.
            bool isSwb = packInfo.PackageType == WjType.QTB && packInfo.TbwjlType == EnumClass.TbwjType.商务标;
            bool keepQtTree = isSwb || (packInfo.PackageType == WjType.QTB && !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "Q_Ver1_7_2023") >= 0);
            // The QZ codes serve tenders and every type without a branch below. Bids, QZY and QYS
            // packages use their own prefixes.
            string bjbhCode = "QZ01000001";
            string bdhCode = "QZ01000002";
            if (packInfo.PackageType == WjType.QTB)
            {
                bjbhCode = "QT01000001";
                bdhCode = "QT01000002";
            }
            else if (packInfo.PackageType == WjType.QZY)
            {
                bjbhCode = "QY01000001";
                bdhCode = "QY01000002";
            }
            else if (packInfo.PackageType == WjType.QYS)
            {
                bjbhCode = "QS01000001";
                bdhCode = "QS01000002";
            }
            //获取报建编号和标段号
            xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bjbhCode);
            if (xe != null)
                bjbh = xe.Value;
            xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bdhCode);
            if (xe != null)
                bdh = xe.Value;

            string folder = "";
            VerifyInfo veriInfo = CheckHelper.GetVerifyInfo(packInfo);
            // Only the top level of dstPath is listed. Folders are matched to directories by
            // exact, case-sensitive name.
            List<string> verFolderList = Directory.GetDirectories(dstPath).ToList();
            List<FileInfo> allFile = null;
            foreach (VerifyDirectory dir in veriInfo.DirectoryList)
            {
                //判断规定的文件夹是否存在
                folder = verFolderList.FirstOrDefault(c => Path.GetFileName(c) == dir.Name);
                if (dir.Required)
                {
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
                        allFile = folderInfo.GetFiles("*.*", SearchOption.AllDirectories).ToList();
                    }

                    //判断规定的文件是否存在
                    if (dir.FileList != null && dir.FileList.Count > 0)
                    {
                        foreach (VerifyFile file in dir.FileList)
                        {
                            if (file.Required)
                            {
                                // When the folder is missing, each required file in it is reported
                                // as well.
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
                                        errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】名称错误，标准的名称格式应为：“招标项目编号”" + (string.IsNullOrEmpty(file.Name) ? "" : ("+“" + file.Name + "”")) + "，扩展名为" + file.Extension + "");
                                        err = false;
                                    }
                                }
                            }
                        }

                        //判断文件夹下存在的文件是否规定的
                        foreach (FileInfo item in allFile)
                        {
                            // In 最高投标限价文件 only the extension has to match a listed file.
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
                                // Here the full standard name counts for every listed file, even
                                // one without IsBjbhBdhName.
                                if (dir.FileList.Count(c => item.Name.ToUpper() == (bjbh + bdh + c.Name + c.Extension).ToUpper()) == 0)
                                {
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + item.Name + "】不是规定的文件");
                                    err = false;
                                }
                            }
                        }
                    }
                }
                else if (dir.Name == qtCode && isSwb)
                {
                    // A commercial bid carries its technical bid under 其他附件资料文件; the files
                    // beside the technical bid's XML are named 报建编号 + 标段号 + "TB".
                    string verifyCodeName;
                    // GetJsbZwFile returns the path of the technical bid's XML and puts any
                    // problem it finds into verifyCodeName.
                    string tbZwFilePath = CheckHelper.GetJsbZwFile(dstPath, packInfo, out verifyCodeName);
                    if (!string.IsNullOrEmpty(verifyCodeName))
                    {
                        errMsg.AppendLine(verifyCodeName);
                        err = false;
                    }
                    else
                    {
                        DirectoryInfo dirInfo = new DirectoryInfo(Path.GetDirectoryName(tbZwFilePath));
                        // Only the folder's top level is checked. Each file there must be 报建编号 +
                        // 标段号 + "TB" with its own extension, so the extension itself is never
                        // rejected.
                        foreach (FileInfo item in dirInfo.GetFiles("*.*", SearchOption.TopDirectoryOnly))
                        {
                            if (item.Name.ToUpper() != (bjbh + bdh + "TB" + item.Extension).ToUpper())
                            {
                                errMsg.AppendLine("文件夹【其他附件资料文件\\工程总承包电子技术标资料\\工程总承包电子投标文件\\工程总承包电子投标正文】下的文件【" + item.Name + "】名称错误，标准的名称格式应为：“招标项目编号”+“TB”，扩展名为" + item.Extension);
                                err = false;
                            }
                        }
                    }
                }

                //判断文件夹下的文件夹是否规定的
                if (!string.IsNullOrEmpty(folder) && !(dir.Name == qtCode && keepQtTree))
                {
                    List<string> dirList = Directory.GetDirectories(folder).ToList();
                    foreach (string str in dirList)
                    {
                        string temp = Path.GetFileName(str);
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
                if (veriInfo.DirectoryList.Count(c => c.Name == Path.GetFileName(folder1)) == 0)
                {
                    errMsg.AppendLine("文件夹【" + Path.GetFileName(folder1) + "】不是规定的文件夹");
                    err = false;
                }
            }

            return err ? "000" : "B002";
        }
    }
}
