/*
 * Checks the folders and files unpacked at dstPath against the parsed bid data and the folder
 * rules from CheckHelper.GetVerifyInfo, and gathers one message per problem. CheckFileName first
 * reads the bjbh and bdh values and the attachment table's column codes for the package type. For
 * CTB packages at or after C_Ver1_39_2019 it also reads the chapter folders from table CT01020051.
 * It then walks each configured directory, checking required files, stray files, the attachment
 * list and subfolders, and finally reports chapter folders never seen and top-level folders that
 * no rule names. Any failure clears err and makes the result B002; otherwise it returns 000.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.IO;
using Selrivik.EbidFile;
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Validate;
using Selrivik.EbidFile.Dict;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;


namespace Selrivik.EbidFile
{
    /// <summary>
    /// 施工类其他业务规则检查
    /// </summary>
    public partial class CheckOtherBussinessSg : ICheckOther
    {
        /// <summary>
        /// 电子投标文件文件夹及文件的检查
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="packInfo"></param>
        /// <param name="dstPath"></param>
        /// <param name="err"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual string CheckFileName(List<XElement> dataList, PackageInfo packInfo, string dstPath, out bool err, out StringBuilder errMsg)
        {
            // err starts true and each failed check sets it false. errMsg gathers every problem
            // instead of stopping at the first, so a caller sees them all in one pass.
            err = true;
            errMsg = new StringBuilder();
            XElement node = null;
            string bjbh = "";
            string bdh = "";
            List<OtherFileInfo> fjList = new List<OtherFileInfo>();
            List<XElement> tableList = new List<XElement>();
            string tableCode = "";
            // Both flags are false when dataVersion is empty. isNewDszj turns on the chapter table
            // check below, while isNewDszj_V141 only chooses which wording the chapter messages
            // use.
            bool isNewDszj = !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_39_2019") >= 0;
            bool isNewDszj_V141 = !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_41_2019") >= 0;

            // These default codes serve CZB and any other package type; the three checks below
            // override them for CTB, CZY and CYS.
            string bjbhCode = BidMakerSgDict.CZ01010073.ToString();
            string bdhCode = BidMakerSgDict.CZ01010074.ToString();
            if (packInfo.PackageType == WjType.CTB)
            {
                bjbhCode = BidMakerSgDict.CT01000001.ToString();
                bdhCode = BidMakerSgDict.CT01000002.ToString();
            }
            if (packInfo.PackageType == WjType.CZY)
            {
                bjbhCode = "CY01000024";
                bdhCode = "CY01000025";
            }
            if(packInfo.PackageType == WjType.CYS)
            {
                bjbhCode = "CS01000001";
                bdhCode = "CS01000002";
            }
            // The first matching 数据项子目 element supplies each value. If none is found the value
            // stays empty, and the name checks then expect only the configured Name plus
            // Extension.
            node = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bjbhCode);
            if (node != null) bjbh = node.Value;
            node = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bdhCode);
            if (node != null) bdh = node.Value;
            #region 章节编号，文件名称，文件格式列名
            string xhCode = "";
            string wjmcCode = "";
            string wjgsCode = "";
            // dszjs maps each chapter folder name from table CT01020051 to whether that folder was
            // found under 其他附件资料文件. Only CTB packages with isNewDszj fill it; it is read after the
            // directory loop.
            Dictionary<string, bool> dszjs = new Dictionary<string, bool>();
            if (packInfo.PackageType == WjType.CZB)
            {
                tableCode = "CZ01090160";
                xhCode = "CZ0109016001";
                wjmcCode = "CZ0109016002";
                wjgsCode = "CZ0109016003";
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                // An empty version, or one before C_Ver1_29_2019, uses the CT01040041 attachment
                // table; later versions use CT01040042.
                if (string.IsNullOrEmpty(packInfo.verInfo.dataVersion) || CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_29_2019") < 0)
                {
                    //1.1
                    tableCode = "CT01040041";
                    xhCode = "CT0104004101";
                    wjmcCode = "CT0104004102";
                    wjgsCode = "CT0104004103";
                }
                else
                {
                    //1.2
                    tableCode = "CT01040042";
                    xhCode = "CT0104004201";
                    wjmcCode = "CT0104004202";
                    wjgsCode = "CT0104004203";
                }
                //数据表第二章商务和技术，章节检查
                if (isNewDszj)
                {
                    bool isExist = false;
                    tableList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == BidChapterTableSgDict.CT01020051.ToString()).ToList();
                    // szs is the list of chapter names expected for this zyType and version; the
                    // table rows are compared against it below.
                    List<string> szs = ConstructionChapterHelper.GetSgDezjList(packInfo.zyType, packInfo.verInfo.dataVersion);
                    //章节序号及名称出现的次数
                    var tableDic = new Dictionary<string, int>();
                    // Each row adds its trimmed folder name from column CT0102005104 to dszjs once
                    // and ignores blanks. Its chapter name from column CT0102005102 is counted
                    // untrimmed in tableDic.
                    foreach (var item in tableList)
                    {
                        foreach (var row in item.Elements("数据行子目"))
                        {
                            isExist = true;
                            #region 获取 文件夹
                            node = row.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == BidChapterTableSgDict.CT0102005104.ToString());
                            if (node != null && !string.IsNullOrEmpty(node.Value.Trim()))
                            {
                                if (!dszjs.Keys.Contains(node.Value.Trim())) dszjs.Add(node.Value.Trim(), false);
                            }
                            #endregion
                            //对章节名称的重复检查
                            node = row.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == BidChapterTableSgDict.CT0102005102.ToString());
                            if (node != null)
                            {
                                if (tableDic.Keys.Contains(node.Value))
                                {
                                    tableDic[node.Value] += 1;
                                }
                                else
                                {
                                    tableDic.Add(node.Value, 1);
                                }
                            }
                        }
                    }
                    // isExist is set by the first row seen, so an empty table yields only this
                    // message and skips the missing and duplicate checks.
                    if (!isExist)
                    {
                        errMsg.AppendLine("数据表【第二章商务和技术（CT01020051）】至少需有一行数据");
                        err = false;
                    }
                    else
                    {
                        //缺少的章节名称集合
                        var lackSzList = szs.Except(tableDic.Keys.ToList()).ToList();
                        if (lackSzList.Count > 0)
                        {
                            if (isNewDszj_V141)
                                errMsg.AppendLine("数据表【第二章商务和技术（CT01020051）】下数据列【章节序号及名称（CT0102005102）】缺失“第二章 商务和技术”示范文本中的子章节（第二节至第十二节（除第三节中的拟分包计划）填写此表）：" + string.Join("、", lackSzList));
                            else
                                errMsg.AppendLine("数据表【第二章商务和技术（CT01020051）】下数据列【章节序号及名称（CT0102005102）】缺失“第二章 商务和技术”示范文本中的子章节（投标文件第二章商务和技术第三节至第十节，第十三节至第十六节，第十八节、第十九节填写此表）：" + string.Join("、", lackSzList));
                            err = false;
                        }
                        //重复的章节名称集
                        var repeatSzList = tableDic.Where(c => c.Value > 1).Select(c => c.Key).ToList();
                        if (repeatSzList.Count > 0)
                        {
                            if (isNewDszj_V141)
                                errMsg.AppendLine("数据表【第二章商务和技术（CT01020051）】下数据列【章节序号及名称（CT0102005102）】存在重复的“第二章 商务和技术”示范文本中的子章节（第二节至第十二节（除第三节中的拟分包计划）填写此表）：" + string.Join("、", repeatSzList));
                            else
                                errMsg.AppendLine("数据表【第二章商务和技术（CT01020051）】下数据列【章节序号及名称（CT0102005102）】存在重复的“第二章 商务和技术”示范文本中的子章节（投标文件第二章商务和技术第三节至第十节，第十三节至第十六节，第十八节、第十九节填写此表）：" + string.Join("、", repeatSzList));
                            err = false;
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                // CZY and CYS set their attachment columns here, but from C_Ver1_30_2019 on that
                // table is not read, because IsNewDsfj is set below.
                tableCode = "CY01050095";
                xhCode = "CY0105009501";
                wjmcCode = "CY0105009502";
                wjgsCode = "CY0105009503";
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
                tableCode = "CS01080033";
                xhCode = "CS0108003301";
                wjmcCode = "CS0108003302";
                wjgsCode = "CS0108003303";
            }
            #endregion

            //获取文件名称列表
            #region 表格数据中规定的文件
            bool IsNewDsfj = false;
            // For CZY and CYS packages at or after C_Ver1_30_2019 the attachment table is skipped,
            // fjList stays empty and the 其他附件资料文件 comparison does not run.
            if ((packInfo.PackageType == WjType.CZY || packInfo.PackageType == WjType.CYS) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_30_2019") >= 0)
            {
                IsNewDsfj = true;
            }
            if (IsNewDsfj == false)
            {
                // tableList now holds the attachment table, and its count is what enables the
                // 其他附件资料文件 comparison later.
                tableList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode).ToList();
                OtherFileInfo fj = null;
                foreach (XElement item in tableList)
                {
                    foreach (XElement row in item.Elements("数据行子目"))
                    {
                        // Every row yields an entry even when a column is missing or the sequence
                        // number is not an integer; those fields then keep their defaults.
                        fj = new OtherFileInfo();
                        //获取序号
                        node = row.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == xhCode);
                        if (node != null)
                        {
                            int xh;
                            if (int.TryParse(node.Value, out xh)) fj.SequenceNumber = xh;
                        }
                        //获取文件名
                        node = row.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == wjmcCode);
                        if (node != null) fj.FileName = node.Value;
                        //获取文件格式
                        node = row.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == wjgsCode);
                        if (node != null) fj.FileFormat = node.Value;

                        fjList.Add(fj);
                    }
                }
            }
            #endregion


            string cwjj = "";
            // rootNode carries the configured directory rules for this package, and each
            // DirectoryList entry is matched against the top-level folders of dstPath.
            VerifyInfo rootNode = CheckHelper.GetVerifyInfo(packInfo);
            //文件夹名称集
            List<string> dirs = Directory.GetDirectories(dstPath).ToList();
            List<FileInfo> fileList = null;

            #region 配置中的文件检查
            // Each rule is handled on its own; cwjj is null when no top-level folder has the
            // rule's name.
            foreach (VerifyDirectory item in rootNode.DirectoryList)
            {
                // The folder is matched by its name, with an exact, case-sensitive comparison.
                cwjj = dirs.FirstOrDefault(c => Path.GetFileName(c) == item.Name);
                if (item.Required)
                {
                    #region 必备文件夹
                    //必备文件夹
                    if (dirs.Count == 0 || string.IsNullOrEmpty(cwjj))
                    {
                        // A missing required folder is reported here, and each of its required
                        // files is reported again below under its Bz label.
                        errMsg.AppendLine("文件夹【" + item.Name + "】未找到");
                        err = false;
                    }
                    //依次检查必备文件夹下的文件是否存在。
                    fileList = new List<FileInfo>();
                    // fileList is reset for each required rule and gathers files from every
                    // nesting level. When the folder is missing it stays empty, so the stray-file
                    // loop below has nothing to report.
                    if (!string.IsNullOrEmpty(cwjj))
                    {
                        //得到文件夹对应的DirectoryInfo对象
                        DirectoryInfo dirInfo = new DirectoryInfo(cwjj);
                        //得到指定文件夹下的所有文件（FileInfo）的集合，可根据文件名载入规则文件
                        fileList = dirInfo.GetFiles("*.*", SearchOption.AllDirectories).ToList();
                    }
                    //文件列表不为空
                    if (item.FileList != null && item.FileList.Count > 0)
                    {
                        //必备的文件名称应该在这些文件中找到
                        foreach (VerifyFile file in item.FileList)
                        {
                            if (file.Required)
                            {
                                if (string.IsNullOrEmpty(cwjj))
                                {
                                    errMsg.AppendLine("文件夹【" + item.Name + "】下的文件【" + file.Bz + file.Extension + "】未找到");
                                    err = false;
                                }
                                else
                                {
                                    // Only files flagged IsBjbhBdhName are name-checked here,
                                    // ignoring case, as bjbh + bdh + Name + Extension. For
                                    // example, bjbh "P1", bdh "S2", Name "Bid" and Extension
                                    // ".xml" need a file named P1S2Bid.xml somewhere under the
                                    // folder. Required files without the flag pass this step.
                                    if (file.IsBjbhBdhName && fileList.Count(c => c.Name.ToUpper() == (bjbh + bdh + file.Name + file.Extension).ToUpper()) == 0)
                                    {
                                        errMsg.AppendLine("文件夹【" + item.Name + "】下的文件【" + file.Bz + file.Extension + "】名称错误，标准的名称格式应为：“招标项目编号”" + (string.IsNullOrEmpty(file.Name) ? "" : "+“" + file.Name + "”") + "”，扩展名为" + file.Extension);
                                        err = false;
                                    }
                                }
                            }
                        }
                        //检查下文件夹下的所有文件是否都在规则文件中
                        foreach (FileInfo file in fileList)
                        {
                            if (item.Name == "最高投标限价文件")
                            {
                                // The 最高投标限价文件 folder accepts any file whose extension matches one
                                // of its configured extensions, ignoring case and ignoring the
                                // file name.
                                if (item.FileList.Count(c => Path.GetExtension(file.Name).ToUpper() == c.Extension.ToUpper()) == 0)
                                {
                                    errMsg.AppendLine("文件夹【" + item.Name + "】下的文件【" + file.Name + "】不是规定的文件");
                                    err = false;
                                }
                            }
                            else
                            {
                                // Every file found anywhere under the folder, including files in
                                // subfolders, must match one of the configured names, prefixed
                                // with the project and section numbers when the file is flagged
                                // IsBjbhBdhName. Any other file is reported,
                                // even when it is not marked as required.
                                if (item.FileList.Count(c => file.Name.ToUpper() == ((c.IsBjbhBdhName ? bjbh + bdh : "") + c.Name + c.Extension).ToUpper()) == 0)
                                {
                                    errMsg.AppendLine("文件夹【" + item.Name + "】下的文件【" + file.Name + "】不是规定的文件");
                                    err = false;
                                }
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    #region 非必备文件夹
                    //未配置为必备文件夹
                    if (item.Name == "其他附件资料文件")
                    {
                        //如表格数据中有规定的文件存在但文件夹不存在，报错
                        if (tableList.Count > 0 && !IsNewDsfj)
                        {
                            List<string> m1 = new List<string>();
                            List<string> m2 = new List<string>();

                            fileList = new List<FileInfo>();
                            // The folder is demanded only when the attachment table listed at
                            // least one file. With no rows and no folder, nothing is reported.
                            if (fjList.Count > 0 && string.IsNullOrEmpty(cwjj))
                            {
                                errMsg.AppendLine("文件夹【" + item.Name + "】未找到");
                                err = false;
                            }
                            // Unlike required folders, only files directly in this folder are
                            // compared; files in its subfolders are not.
                            if (!string.IsNullOrEmpty(cwjj))
                            {
                                //得到文件夹对应的DirectoryInfo对象
                                DirectoryInfo dirInfo = new DirectoryInfo(cwjj);
                                //得到指定文件夹下的所有文件（FileInfo）的集合，可根据文件名载入规则文件
                                fileList = dirInfo.GetFiles("*.*", SearchOption.TopDirectoryOnly).ToList();
                            }
                            //表格数据中规定的文件名或扩展名不在文件夹下的文件名称与扩展名列表中
                            m1 = fjList.Select(c => (c.FileName + "." + c.FileFormat).ToUpper()).Except(fileList.Select(c => c.Name.ToUpper())).ToList();
                            //文件夹下的文件名称与扩展名列表中不在表格数据中规定的文件名或扩展名
                            m2 = fileList.Select(c => c.Name.ToUpper()).Except(fjList.Select(c => (c.FileName + "." + c.FileFormat).ToUpper())).ToList();
                            // Names are compared upper-cased as FileName + "." + FileFormat, so a
                            // row with name Plan and format pdf matches plan.PDF. m1 holds listed
                            // files missing from the folder, and m2 holds folder files the table
                            // does not list.
                            foreach (string m in m1)
                            {
                                errMsg.AppendLine("数据表【附件（" + tableCode + "）】中规定的文件【" + m + "】未在文件夹【" + item.Name + "】中找到");
                                err = false;
                            }
                            foreach (string m in m2)
                            {
                                errMsg.AppendLine("文件夹【" + item.Name + "】下的文件【" + m + "】未在数据表【附件（" + tableCode + "）】中规定");
                                err = false;
                            }
                        }
                    }
                    #endregion
                }

                #region 文件夹下的子文件夹检查
                //文件夹下的子文件夹检查
                if (!string.IsNullOrEmpty(cwjj))
                {
                    // Each immediate subfolder is checked. Under 其他附件资料文件, a name listed in dszjs
                    // is marked found and accepted; any other subfolder passes only when its name
                    // equals the configured folder's own name.
                    List<string> items = Directory.GetDirectories(cwjj).ToList();
                    string itemName = "";
                    foreach (string folderD in items)
                    {
                        itemName = Path.GetFileName(folderD);
                        //是否为第二章商务和技术数据表中定义的特殊文件夹
                        if (item.Name == "其他附件资料文件")
                        {
                            if (dszjs.Keys.Contains(itemName))
                            {
                                dszjs[itemName] = true;
                                continue;
                            }
                        }
                        //文件夹名称应在规则中找到
                        if (itemName != item.Name)
                        {
                            errMsg.AppendLine("文件夹【" + item.Name + "】下的文件夹【" + Path.GetFileName(folderD) + "】不是规定的文件夹");
                            err = false;
                        }
                    }
                }
                #endregion
            }
            #endregion
            // This runs after every rule, so a chapter folder counts as found if any 其他附件资料文件
            // match saw it. Entries still false are reported.
            foreach (KeyValuePair<string, bool> item in dszjs)
            {
                if (!item.Value)
                {
                    errMsg.AppendLine("数据表【第二章商务和技术（CT01020051）】中规定的文件夹【" + item.Key + "】在文件夹【其他附件资料文件】下未找到");
                    err = false;
                }
            }
            #region 多余文件夹检查
            //配置中没有的文件夹
            foreach (string folder in dirs)
            {
                // Top-level folders whose names exactly match no configured rule are reported as
                // unexpected.
                if (rootNode.DirectoryList.Count(c => c.Name == Path.GetFileName(folder)) == 0)
                {
                    errMsg.AppendLine("文件夹【" + Path.GetFileName(folder) + "】不是规定的文件夹");
                    err = false;
                }
            }
            #endregion
            string a;
            // The return code carries the same outcome as err: B002 when any check failed, 000
            // otherwise.
            if (!err) a = "B002"; else a = "000";
            return a;
        }
    }
}
