/*
 * Checks an unpacked bid package folder against the package's XML data items and the expected
 * folder layout. It returns "000" when no check fails and "B002" otherwise, and the reasons are
 * collected in errMsg. It first reads two data items, bjbh and bdh, and picks attachment table and
 * column codes by package type. For CTB packages on the 4.19 data version or later, it also checks
 * the chapter table CT04020052 and records the folder names that table requires. It then walks
 * each directory in VerifyInfo.DirectoryList against the subfolders of dstPath. Finally it reports
 * required chapter folders that were never seen and top-level folders not in the list.
 */
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessSgForSL : Business.ICheckOther
    {
        public virtual string CheckFileName( List<XElement> dataList, PackageInfo packInfo, string dstPath, out bool err, out System.Text.StringBuilder errMsg)
        {
            // err starts true and is only ever set to false, so a single failed check is enough
            // for a "B002" result, while every message is still gathered.
            err = true;
            errMsg = new System.Text.StringBuilder();
            XElement itemData = null;
            string bjbh = "";//获取招标项目编号
            string bdh = "";//招标段号
            List<OtherFileInfo> fileList = new List<OtherFileInfo>();
            List<XElement> otherFileList = new List<XElement>();//附件表
            var tableCode = "";
            // This is true only when a data version is present and FileVersionDb gives a
            // non-negative result against C_Ver4_19_2021. It gates the chapter table checks for
            // CTB packages.
            var flag = (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && Selrivik.EbidFile.Helper.CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_19_2021") >= 0);//4.19正式版版本

            // These are the data item codes for bjbh and bdh, with the CZ codes as the default.
            // They are replaced for CTB, CZY and CYS. If an item is not found, its value stays
            // empty, and expected file names are then built without it.
            var bjbhCode = "CZ04000001";
            var bdhCode = "CZ04000002";
            if (packInfo.PackageType == WjType.CTB)
            {
                bjbhCode = "CT04000001";
                bdhCode = "CT04000002";
            } 
            else if (packInfo.PackageType == WjType.CZY)
            {
                bjbhCode = "CY04000001";
                bdhCode = "CY04000002";
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
                bjbhCode = "CS04000001";
                bdhCode = "CS04000002";
            }
            itemData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bjbhCode);
            if (itemData != null)
                bjbh = itemData.Value;
            itemData = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bdhCode);
            if (itemData != null)
                bdh = itemData.Value;
            var xhCode = "";
            var wjmcCode = "";
            var wjgsCode = "";

            var otherZj = "";
            var otherDirName = "";
            // This maps each folder name listed in the chapter table to whether that folder was
            // found under 其他附件资料文件. It is filled only in the CTB 4.19 branch, so for other
            // packages the final missing-folder report is empty.
            Dictionary<string, bool> otherShowDir = new Dictionary<string, bool>();
            if (packInfo.PackageType == WjType.CZB)
            {
                tableCode = "CZ04100140";
                xhCode = "CZ0410014001";
                wjmcCode = "CZ0410014002";
                wjgsCode = "CZ0410014003";
                otherZj = "招标文件附件";
            } 
            else if (packInfo.PackageType == WjType.CTB)
            {
                tableCode = "CT04040038";
                xhCode = "CT0404003801";
                wjmcCode = "CT0404003802";
                wjgsCode = "CT0404003803";
                otherZj = "投标文件附件";

                if (flag)
                {
                    // hasSznr becomes true as soon as any row exists, even if its columns are
                    // blank, so the "at least one row" error fires only when the table has no rows
                    // at all.
                    bool hasSznr = false;
                    var ktList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020052").ToList();
                    // name is the list of chapter entries that the chapter column must cover, for
                    // this package's zyType and data version.
                    var name = Dict.ConstructionChapterHelper.GetSgDezjList(packInfo.zyType, packInfo.verInfo.dataVersion);
                    Dictionary<string, int> zjList = new Dictionary<string, int>();
                    foreach (var data in ktList)
                    {
                        foreach (var x in data.Elements("数据行子目"))
                        {
                            hasSznr = true;
                            itemData = x.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == "CT0402005204");
                            //包含该目录则在数组中添加记录
                            if (itemData != null && !string.IsNullOrEmpty(itemData.Value.Trim()))
                            {
                                // Folder names are trimmed before being stored and are
                                // deduplicated, so two rows naming the same folder count once.
                                if(!otherShowDir.Keys.Contains(itemData.Value.Trim()))otherShowDir.Add(itemData.Value.Trim(), false);
                            }
                            itemData = x.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == "CT0402005202");
                            if(itemData != null)
                            {
                                // This counts how often each untrimmed chapter value appears. For
                                // example, "第二节" in two rows gives a count of 2, which is reported
                                // as a duplicate below.
                                if (zjList.Keys.Contains(itemData.Value))
                                {
                                    zjList[itemData.Value]++;
                                }
                                else
                                {
                                    zjList.Add(itemData.Value,1);
                                }
                            }
                        }
                    }
                    if (!hasSznr)
                    {
                        errMsg.AppendLine($"数据表【第二章商务和技术（CT04020052）】至少需有一行数据");
                        err = false;
                    }
                    else
                    {
                        //目录是否有多的或少的
                        var dezjkeys = zjList.Keys.ToList();
                        //示范文本中的缺的专业清单
                        var m_dezjry = name.Except(dezjkeys).ToList();
                        if (m_dezjry.Count > 0)
                        {
                            errMsg.AppendLine($"数据表【第二章商务和技术（CT04020052）】下数据列【章节序号及名称（CT0402005202）】缺失“第二章 商务和技术”示范文本中的子章节（第二节至第十二节（除第三节中的拟分包计划）填写此表）：{String.Join("、", m_dezjry)}");
                            err = false;
                        }

                        var m_csxz = zjList.Where(c => c.Value > 1).Select(c => c.Key).ToList();
                        if(m_csxz.Count > 0)
                        {
                            errMsg.AppendLine($"数据表【第二章商务和技术（CT04020052）】下数据列【章节序号及名称（CT0402005202）】存在重复的“第二章 商务和技术”示范文本中的子章节（第二节至第十二节（除第三节中的拟分包计划）填写此表）：{String.Join("、", m_csxz)}");
                            err = false;
                        }
                        
                        
                    }
                }
                
            } 
            else if (packInfo.PackageType == WjType.CZY)
            {
                tableCode = "CY04060094";
                xhCode = "CY0406009401";
                wjmcCode = "CY0406009402";
                wjgsCode = "CY0406009403";
                otherZj = "资格预审文件附件";
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
                tableCode = "CS04090022";
                xhCode = "CS0409002201";
                wjmcCode = "CS0409002202";
                wjgsCode = "CS0409002203";
                otherZj = "资格预审申请文件附件";
            }
            var flag1 = false;//4.11正式版版本
            // For CZY and CYS packages on the 4.11 data version or later, flag1 skips building the
            // attachment list. The 其他附件资料文件 comparison further down is then skipped as well.
            if ((packInfo.PackageType == WjType.CZY || packInfo.PackageType == WjType.CYS) && Selrivik.EbidFile.Helper.CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_11_2021") >= 0)
                flag1 = true;
            if (!flag1)//4.11以下版本走原规则
            {
                // This collects every table element with the package's attachment table code. Each
                // of its rows becomes one OtherFileInfo.
                otherFileList = dataList.Where(
                c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode).ToList();

                OtherFileInfo fileNameData = null;
                foreach (var item in otherFileList)
                {
                    foreach (var file in item.Elements("数据行子目"))
                    {
                        fileNameData = new OtherFileInfo();
                        itemData = file.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == xhCode);
                        if (itemData != null)
                        {
                            int fileid = 0;
                            // A sequence value that is not an integer is silently left at the
                            // default of OtherFileInfo, and the row is still added.
                            if (Int32.TryParse(itemData.Value, out fileid))
                                fileNameData.SequenceNumber = fileid;
                        }

                        itemData = file.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == wjmcCode);
                        if (itemData != null)
                            fileNameData.FileName = itemData.Value;

                        itemData = file.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == wjgsCode);
                        if (itemData != null)
                            fileNameData.FileFormat = itemData.Value;

                        fileList.Add(fileNameData);
                    }
                }
            }
            
            string folderPath = "";
            VerifyInfo verifyInfo = Selrivik.EbidFile.Helper.CheckHelper.GetVerifyInfo(packInfo);
            // Directory.GetDirectories throws when dstPath does not exist, so the caller must pass
            // an existing folder. Only immediate subfolders are listed here.
            var dirList = Directory.GetDirectories(dstPath).ToList();
            List<FileInfo> files = null;
            foreach (var dir in verifyInfo.DirectoryList)
            {
                // Folders are matched by exact, case-sensitive name. folderPath is null when the
                // expected folder is absent, and it carries over into the subfolder check at the
                // end of this loop.
                folderPath = dirList.FirstOrDefault(c => Path.GetFileName(c) == dir.Name);
                if (dir.Required)
                {
                    if (dirList.Count==0 || string.IsNullOrEmpty(folderPath))
                    {
                        errMsg.AppendLine($"文件夹【{dir.Name}】未找到");
                        err = false;
                    }
                    // files is reset for each required directory, so a missing folder yields an
                    // empty list and the loops below find nothing to reject.
                    files = new List<FileInfo>();
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        var directoryInfo = new DirectoryInfo(folderPath);
                        files = directoryInfo.GetFiles("*.*", SearchOption.AllDirectories).ToList();
                    }

                    // When a directory lists no files, neither presence nor content is checked,
                    // and any file inside it is accepted.
                    if (dir.FileList != null && dir.FileList.Count > 0)
                    {
                        foreach (var file in dir.FileList)
                        {
                            if (file.Required)
                            {
                                if (string.IsNullOrEmpty(folderPath))
                                {
                                    errMsg.AppendLine($"文件夹【{dir.Name}】下的文件【{file.Bz}{file.Extension}】未找到");
                                    err = false;
                                }
                                else
                                {
                                    // Only files flagged IsBjbhBdhName are checked for presence
                                    // here. The expected name is bjbh + bdh + Name + Extension,
                                    // compared case-insensitively. For example, bjbh "A1", bdh
                                    // "B2", Name "X" and Extension ".pdf" require "a1b2x.PDF" or
                                    // any other casing of "A1B2X.pdf".
                                    if (file.IsBjbhBdhName && files.Count(c => c.Name.ToUpper() == (bjbh + bdh + file.Name + file.Extension).ToUpper())==0)
                                    {
                                        errMsg.AppendLine($"文件夹【{dir.Name}】下的文件【{file.Bz}{file.Extension}】名称错误，标准的名称格式应为：“招标项目编号”{ (string.IsNullOrEmpty(file.Name) ? "" : "+“" + file.Name + "”") }”，扩展名为{file.Extension}");
                                        err = false;
                                    }
                                }
                            }
                        }

                        // files was gathered with AllDirectories, so files inside subfolders must
                        // also match the allowed names.
                        foreach (var item in files)
                        {
                            if (dir.Name == "最高投标限价文件")
                            {
                                // In 最高投标限价文件, a file is accepted by extension alone, whatever its
                                // name.
                                if (dir.FileList.Count(c => Path.GetExtension(item.Name).ToUpper() == c.Extension.ToUpper()) == 0)
                                {
                                    errMsg.AppendLine($"文件夹【{dir.Name}】下的文件【{item.Name}】不是规定的文件"); err = false;
                                }
                            }
                            else
                            {
                                // Elsewhere, the full name must equal one allowed entry. The bjbh
                                // + bdh prefix is added only to entries flagged IsBjbhBdhName.
                                if (dir.FileList.Count(c => item.Name.ToUpper() == ((c.IsBjbhBdhName ? bjbh + bdh : "") + c.Name  + c.Extension).ToUpper()) == 0)
                                {
                                    errMsg.AppendLine($"文件夹【{dir.Name}】下的文件【{item.Name}】不是规定的文件"); err = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (dir.Name == "其他附件资料文件")
                    {
                        if (otherFileList.Count > 0 && !flag1)
                        {
                            List<string> lessFilenameList = new List<string>();//附件表中有记录，但文件夹中没有
                            List<string> moreFilenameList = new List<string>();//附件夹中有文件，但附件表里没有

                            files = new List<FileInfo>();
                            // A missing folder is an error only when the attachment table has
                            // rows. An empty table with no folder passes.
                            if (fileList.Count > 0 && string.IsNullOrEmpty(folderPath))
                            {
                                errMsg.AppendLine($"文件夹【{dir.Name}】未找到");
                                err = false;
                            }
                            if (!string.IsNullOrEmpty(folderPath))
                            {
                                var directoryInfo = new DirectoryInfo(folderPath);
                                // Only top-level files count here, unlike required directories, so
                                // files in subfolders are neither expected nor rejected.
                                files = directoryInfo.GetFiles("*.*", SearchOption.TopDirectoryOnly).ToList();
                            }
                            // Each expected name is FileName + "." + FileFormat, upper-cased; for
                            // example, "plan" and "pdf" give "PLAN.PDF". Except works on distinct
                            // values, so a name listed twice in the table needs only one file.
                            lessFilenameList = fileList.Select(c => (c.FileName + "." + c.FileFormat).ToUpper()).Except(files.Select(c => c.Name.ToUpper())).ToList();

                            // These are the files present in the folder but absent from the table,
                            // compared in the same upper-cased form.
                            moreFilenameList = files.Select(c => c.Name.ToUpper()).Except(fileList.Select(c => (c.FileName + "." + c.FileFormat).ToUpper())).ToList();

                            foreach (var lessFile in lessFilenameList)
                            {
                                errMsg.AppendLine($"数据表【附件（{tableCode}）】中规定的文件【{lessFile}】未在文件夹【{dir.Name}】中找到"); err = false;
                            }
                            foreach (var moreFile in moreFilenameList)
                            {
                                errMsg.AppendLine($"文件夹【{dir.Name}】下的文件【{moreFile}】未在数据表【{otherZj}（{tableCode}）】中规定"); err = false;
                            }
                        }
                    }

                }

                //检查所有目录里是否包含被标记多余的文件夹（主要针对存在规定文件夹里的示范文本中没有出现的文件夹）
                if (!string.IsNullOrEmpty(folderPath))
                {
                    // This check runs for every expected directory that was found, whether it is
                    // required or not.
                    var dirListNew = Directory.GetDirectories(folderPath).ToList();
                    foreach(var d in dirListNew)
                    {
                        otherDirName = Path.GetFileName(d);
                        if (dir.Name == "其他附件资料文件")
                        {
                            // A chapter-table folder under 其他附件资料文件 is marked as found and
                            // skipped, so it is not reported as unexpected.
                            if (otherShowDir.Keys.Contains(otherDirName))
                            {
                                otherShowDir[otherDirName] = true;
                                continue;
                            }
                        }
                        
                        // A subfolder with the same name as its parent directory is tolerated. Any
                        // other name is reported.
                        if (otherDirName != dir.Name)
                        {
                            errMsg.AppendLine($"文件夹【{dir.Name}】下的文件夹【{Path.GetFileName(d)}】不是规定的文件夹");err = false;
                        }
                    }
                }
            }
            // An entry still false means no subfolder of 其他附件资料文件 had that name. This includes the
            // case where 其他附件资料文件 itself was missing.
            if (otherShowDir.Count > 0)
            {
                foreach(var zj in otherShowDir)
                {
                    if (!zj.Value)
                    {
                        errMsg.AppendLine($"数据表【第二章商务和技术（CT04020052）】中规定的文件夹【{zj.Key}】在文件夹【{otherZj}】下未找到");
                        err = false;
                    }
                }
            }
            // Top-level folders of dstPath that match no DirectoryList entry by exact name are
            // reported as not required.
            foreach (var folder in dirList)
            {
                if (verifyInfo.DirectoryList.Count(c => c.Name == Path.GetFileName(folder)) == 0)
                {
                    errMsg.AppendLine($"文件夹【{Path.GetFileName(folder)}】不是规定的文件夹");err = false;
                }
            }

            // The return value carries only pass or fail. The details live in errMsg, and err
            // reports the same outcome.
            return err ? "000" : "B002";
        }
    }
}
