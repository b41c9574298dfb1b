/*
 * Checks an unpacked construction bid package on disk against its XML table data and the folder
 * and file rules for its package type, and returns "B002" if any check fails or "000" if all pass.
 * Lot identifiers are read from data items first and used as the required prefix of standard file
 * names. The attachment table is then read into a list, and for new-version CTB packages a chapter
 * table is checked and its folder names are recorded. Each rule folder from
 * CheckHelper.GetVerifyInfo is compared with the top-level folders under dstPath, and leftover
 * names are reported at the end.
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Dict;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// 施工文件校验的其他规则实现
    /// </summary>
    public partial class CheckOtherBussinessSgForYL : ICheckOther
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
        public virtual string CheckFileName(List<XElement> dataList, PackageInfo packInfo, string dstPath, out bool err, out StringBuilder errMsg)
        {
            // err starts true and is only ever set to false; no check returns early, so every
            // problem found in one call is appended to errMsg.
            err = true;
            errMsg = new StringBuilder();
            XElement xe = null;
            string bjbh = "";//标段编号
            string bdh = "";//标段号
            List<OtherFileInfo> otherList = new List<OtherFileInfo>();
            List<XElement> xeList = new List<XElement>();
            string tableCode = ""; //附件表编号
            // isNew is true only when dataVersion is non-empty and CheckHelper.FileVersionDb
            // against the given threshold returns zero or more.
            bool isNew = string.IsNullOrEmpty(packInfo.verInfo.dataVersion) ? false : (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_19_2021") < 0 ? false : true);
            // These CZ codes are the default and stay in use for CZB and for any package type not
            // listed below.
            string bjbhCode = "CZ03000001";
            string bdhCode = "CZ03000002";
            if (packInfo.PackageType == WjType.CTB)
            {
                bjbhCode = "CT03000001";
                bdhCode = "CT03000002";
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                bjbhCode = "CY03000001";
                bdhCode = "CY03000002";
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
                bjbhCode = "CS03000001";
                bdhCode = "CS03000002";
            }
            //获取标段名称和标段号
            xe = dataList.FirstOrDefault<XElement>(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bjbhCode);
            if (xe != null)
                bjbh = xe.Value;
            xe = dataList.FirstOrDefault<XElement>(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bdhCode);
            if (xe != null)
                bdh = xe.Value;
            string xhCode = "";//序号
            string wjmcCode = "";//文件名称
            string wjgsCode = "";//文件格式
            string fjzlCode = "";//附件资料（章节名称）
            const string qtCode = "其他附件资料文件";//其他

            //判断表主子目下是否存在文件夹与附件表中规定的文件夹名称一致
            Dictionary<string, bool> hash = new Dictionary<string, bool>();

            // Each package type picks its attachment table and column codes. For any other type,
            // tableCode and the column codes stay empty.
            if (packInfo.PackageType == WjType.CZB)
            {
                tableCode = "CZ03100155";
                xhCode = "CZ0310015501";//序号
                wjmcCode = "CZ0310015502";
                wjgsCode = "CZ0310015503";
                fjzlCode = "招标文件附件";
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                tableCode = "CT03040038";
                xhCode = "CT0304003801";
                wjmcCode = "CT0304003802";
                wjgsCode = "CT0304003803";
                fjzlCode = "投标文件附件";
                if (isNew)
                {
                    // hasRow becomes true as soon as any row is seen in any CT03020047 table, so
                    // an empty table still counts as having no rows.
                    bool hasRow = false;
                    List<XElement> zjTableList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT03020047").ToList();
                    List<string> zjList = ConstructionChapterHelper.GetSgDezjList(packInfo.zyType, packInfo.verInfo.dataVersion);
                    // zjCount counts each chapter value exactly as stored, without trimming. A
                    // trailing space therefore makes a separate key that can be reported as
                    // missing.
                    Dictionary<string, int> zjCount = new Dictionary<string, int>();
                    foreach (XElement table in zjTableList)
                    {
                        foreach (XElement row in table.Elements("数据行子目"))
                        {
                            hasRow = true;
                            //附件文件夹名称
                            xe = row.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == "CT0302004704");
                            if (xe != null && !string.IsNullOrEmpty(xe.Value.Trim()))
                            {
                                // Folder names are trimmed and collected once each. False marks a
                                // folder that has not yet been found under the other-attachments
                                // folder; the subfolder scan below sets it to true.
                                if (!hash.Keys.Contains(xe.Value.Trim()))
                                    hash.Add(xe.Value.Trim(), false);
                            }
                            //章节序号及名称
                            xe = row.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == "CT0302004702");
                            if (xe != null)
                            {
                                if (zjCount.Keys.Contains(xe.Value))
                                    zjCount[xe.Value]++;
                                else
                                    zjCount.Add(xe.Value, 1);
                            }
                        }
                    }
                    if (!hasRow)
                    {
                        errMsg.AppendLine("数据表【第二章商务和技术（CT03020047）】至少需有一行数据");
                        err = false;
                    }
                    else
                    {
                        List<string> existList = zjCount.Keys.ToList();
                        // For example, if zjList holds A, B and C and the rows give A, A and B,
                        // then missList is C and repeatList below is A. Both errors are reported.
                        List<string> missList = zjList.Except(existList).ToList();
                        if (missList.Count > 0)
                        {
                            errMsg.AppendLine("数据表【第二章商务和技术（CT03020047）】下数据列【章节序号及名称（CT0302004702）】缺失“第二章 商务和技术”示范文本中的子章节（第二节至第十二节（除第三节中的拟分包计划）填写此表）：" + string.Join("、", missList));
                            err = false;
                        }
                        List<string> repeatList = zjCount.Where(c => c.Value > 1).Select(c => c.Key).ToList();
                        if (repeatList.Count > 0)
                        {
                            errMsg.AppendLine("数据表【第二章商务和技术（CT03020047）】下数据列【章节序号及名称（CT0302004702）】存在重复的“第二章 商务和技术”示范文本中的子章节（第二节至第十二节（除第三节中的拟分包计划）填写此表）：" + string.Join("、", repeatList));
                            err = false;
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                tableCode = "CY03060093";
                xhCode = "CY0306009301";
                wjmcCode = "CY0306009302";
                wjgsCode = "CY0306009303";
                fjzlCode = "资格预审文件附件";
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
                tableCode = "CS03090022";
                xhCode = "CS0309002201";
                wjmcCode = "CS0309002202";
                wjgsCode = "CS0309002203";
                fjzlCode = "资格预审申请文件附件";
            }

            //新版资格预审文件不再校验附件表
            bool noFjTable = false;
            // For CZY and CYS at or above this version threshold, the attachment table is not read
            // at all. otherList then stays empty and the other-attachments comparison below is
            // skipped.
            if ((packInfo.PackageType == WjType.CZY || packInfo.PackageType == WjType.CYS) && !(CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_14_2021") < 0))
                noFjTable = true;

            if (!noFjTable)
            {
                //读取附件表中的文件
                xeList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode).ToList();
                OtherFileInfo info = null;
                foreach (XElement table in xeList)
                {
                    foreach (XElement row in table.Elements("数据行子目"))
                    {
                        // Every row adds an entry, even if some columns are missing. A sequence
                        // number that does not parse keeps its default, and missing name or format
                        // fields keep theirs.
                        info = new OtherFileInfo();
                        xe = row.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == xhCode);
                        if (xe != null)
                        {
                            int num;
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
            // Top-level folders are matched by their name, exactly and case-sensitively.
            List<string> verFolderList = Directory.GetDirectories(dstPath).ToList();
            // allFile is rebuilt for each rule folder before use, so files from one folder never
            // leak into the next folder's checks.
            List<FileInfo> allFile = null;
            foreach (VerifyDirectory dir in veriInfo.DirectoryList)
            {
                //判断规定的文件夹是否存在
                folder = verFolderList.FirstOrDefault(c => Path.GetFileName(c) == dir.Name);
                // Required folders get a file-level check. Optional folders skip it, except the
                // other-attachments folder handled in the else branch.
                if (dir.Required)
                {
                    if (verFolderList.Count == 0 || string.IsNullOrEmpty(folder))
                    {
                        //必须存在的时候判断是否存在
                        errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                        err = false;
                    }
                    //加载文件夹下所有文件
                    allFile = new List<FileInfo>();
                    if (!string.IsNullOrEmpty(folder))
                    {
                        DirectoryInfo folderInfo = new DirectoryInfo(folder);
                        // The listing is recursive, so files in nested subfolders must also match
                        // a rule for this folder.
                        allFile = folderInfo.GetFiles("*.*", SearchOption.AllDirectories).ToList();
                    }

                //判断规定的文件是否存在
                    if (dir.FileList != null && dir.FileList.Count > 0)
                    {
                        foreach (VerifyFile file in dir.FileList)
                        {
                            //判断文件是否必须
                            if (file.Required)
                            {
                                // When the folder is missing, each required file is reported as
                                // well as the folder itself.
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
                            // This one folder is checked by extension only, so any file name
                            // passes if its extension matches some rule's extension, ignoring
                            // case.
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
                                // Other folders need the full prefixed name. A file that matches
                                // an optional rule is accepted here even though only required
                                // rules were checked above.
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
                        // xeList is only filled when noFjTable is false. When no attachment table
                        // element was found, the folder is not compared with the table at all.
                        if (xeList.Count > 0 && !noFjTable)
                        {
                            List<string> onlyXml = new List<string>();
                            List<string> onlyFil = new List<string>();
                            allFile = new List<FileInfo>();
                            // A missing folder counts as an error only when the table lists at
                            // least one row.
                            if (otherList.Count > 0 && string.IsNullOrEmpty(folder))
                            {
                                errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                                err = false;
                            }
                            if (!string.IsNullOrEmpty(folder))
                            {
                                DirectoryInfo folderInfo = new DirectoryInfo(folder);
                                // Only top-level files are compared with the table; subfolders of
                                // this folder are handled by the subfolder scan below.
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
                    // This subfolder scan runs for every matched folder, required or not. A
                    // subfolder passes only if it has the same name as its parent folder, or sits
                    // under the other-attachments folder and is named in hash.
                    List<string> dirList = Directory.GetDirectories(folder).ToList();
                    foreach (string str in dirList)
                    {
                        string temp = Path.GetFileName(str);
                        if (dir.Name == qtCode)
                        {
                            // Marking the entry true here is the only way a hash entry passes the
                            // check below. If the other-attachments folder is absent, every
                            // recorded folder is reported.
                            if (hash.Keys.Contains(temp))
                            {
                                hash[temp] = true;
                                continue;
                            }
                        }
                        if (temp != dir.Name)
                        {
                            errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件夹【" + Path.GetFileName(str) + "】不是规定的文件夹");
                            err = false;
                        }
                    }
                }
            }

            //遍历表格hash是否在其他附件中存在
            if (hash.Count > 0)
            {
                foreach (KeyValuePair<string, bool> hs in hash)
                {
                    if (!hs.Value)
                    {
                        errMsg.AppendLine("数据表【第二章商务和技术（CT03020047）】中规定的文件夹【" + hs.Key + "】在文件夹【" + qtCode + "】下未找到");
                        err = false;
                    }
                }
            }


            //判断去除文件夹是否存在
            foreach (string folder1 in verFolderList)
            {
                // Any top-level folder under dstPath whose name matches no rule folder is
                // reported, whether or not it holds files.
                if (veriInfo.DirectoryList.Count(c => c.Name == Path.GetFileName(folder1)) == 0)
                {
                    errMsg.AppendLine("文件夹【" + Path.GetFileName(folder1) + "】不是规定的文件夹");
                    err = false;
                }
            }
            string ver = "";
            // The code depends only on err. errMsg may hold several lines, and it is empty when
            // "000" is returned.
            if (err == false)
                ver = "B002";
            else
                ver = "000";

            return ver;
        }
    }
}
