/*
 * Checks an electronic file package: the folders and files on disk against the package's
 * verification definition and its attachment table, and single data values such as organization
 * codes, ID numbers and required items. All values come from one flat list of XML elements. Single
 * items are 数据项子目 elements keyed by 数据项代码, and tables are 数据表子目 elements holding 数据行子目 rows of
 * 数据列子目 cells keyed by 数据列代码. Each check appends readable messages to a StringBuilder and reports
 * pass or fail through its return value or a bool flag. The organization-code checks send
 * ten-character values to CheckJGDMIsValid, which recomputes the check character.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Selrivik.EbidFile.ValidateData;
using Selrivik.EbidFile.Helper;
using System.IO;
using System.Text.RegularExpressions;
using Selrivik.EbidFile.Business;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessCLSB : ICheckOther
    {
        #region 测量 校验  上报文件
        /// <summary>
        /// A plain holder whose fields are all text, so any parsing is left to its users; nothing
        /// in this file creates or reads it.
        /// </summary>
        public class CLSBFxbjInfo
        {
            /// <summary>
            /// 序号
            /// </summary>
            public string xh { get; set; }

            /// <summary>
            /// 设备设施名称
            /// </summary>
            public string mc { get; set; }

            /// <summary>
            /// 单位（段）
            /// </summary>
            public string dw { get; set; }

            /// <summary>
            /// 数量
            /// </summary>
            public string sl { get; set; }

            /// <summary>
            /// 标记文件表中的编号
            /// </summary>
            public string bjbh { get; set; }

            /// <summary>
            /// 标记文件表中的名称
            /// </summary>
            public string bdmc { get; set; }

            /// <summary>
            /// 标记文件表中的序号
            /// </summary>
            public string bgxh { get; set; }

            /// <summary>
            /// 投标文件标记图纸数
            /// </summary>
            public string tbbjHs { get; set; }

            /// <summary>
            /// 投标文件标记册数
            /// </summary>
            public string tbbjCs { get; set; }
        }
        #endregion

        #region 文件夹检测

        /// <summary>
        /// 文件夹检测
        /// </summary>
        /// <param name="dataList">数据表列表</param>
        /// <param name="packInfo">电子文件包信息</param>
        /// <param name="dstPath">电子文件目录</param>
        /// <param name="err">是否通过检测</param>
        /// <param name="errMsg">返回详细的检测错误信息</param>
        /// <returns>返回检测报告的格式000:代表未检测到格式错误  B002:文件命名格式错误</returns>
        public string CheckFileName(List<XElement> dataList, PackageInfo packInfo, string dstPath, out bool err, out StringBuilder errMsg)
        {
            // err starts true and is only ever set to false below, so every folder and file is
            // still examined after a failure and all problems are collected in errMsg.
            string result = "";
            errMsg = new StringBuilder();
            err = true;

            XElement sjx = null;
            string bjbh = "";
            string bdh = "";
            bool isYlzbwj = false;
            // These default codes apply to every package type except WjType.RTB, which swaps in
            // its own set of four codes just below.
            string bjbhCode = "RZ01000001", bdhCode = "RZ01000002", jydjhCode = "RZ01000106", plzbCode = "RZ01010032";
            if (packInfo.PackageType == WjType.RTB)
            {
                bjbhCode = "RT01000001";
                bdhCode = "RT01000002";
                jydjhCode = "RT01000037";
                plzbCode = "RT01000035";
            }

            //标记文件表中的编号
            sjx = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bjbhCode);
            if (sjx != null)
            {
                bjbh = sjx.Value;
            }
            //招标项目编号
            sjx = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bdhCode);
            if (sjx != null)
            {
                bdh = sjx.Value;
            }

            //是否预留证书文件
            sjx = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == plzbCode);
            if (sjx != null)
            {
                isYlzbwj = sjx.Value == "是";
            }

            // When the plzbCode item is exactly "是", the jydjhCode value replaces the whole prefix
            // and bdh is dropped. Example: bjbh "A1" and bdh "B2" normally give the prefix "A1B2",
            // but with the flag set and a jydjhCode value "C3" the prefix becomes "C3". If the
            // jydjhCode item is missing, "A1B2" is kept.
            if (isYlzbwj)
            {
                sjx = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == jydjhCode);
                if (sjx != null)
                {
                    bjbh = sjx.Value;
                    bdh = "";
                }
            }
            // The attachment table and its three column codes also switch with the package type,
            // in the same way as the item codes above.
            string tableCode = "RZ01080086", xhCode = "RZ0108008601", wjmcCode = "RZ0108008602", wjgsCode = "RZ0108008603";
            if (packInfo.PackageType == WjType.RTB)
            {
                tableCode = "RT01120023";
                xhCode = "RT0112002301";
                wjmcCode = "RT0112002302";
                wjgsCode = "RT0112002303";
            }

            var tableList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode).ToList();
            List<OtherFileInfo> OTHER = new List<OtherFileInfo>();
            OtherFileInfo s = null;
            // Each row of each matching table becomes one OtherFileInfo. A row that lacks a column
            // leaves that property at its default, and a non-numeric sequence cell leaves
            // SequenceNumber unset.
            foreach (var itemt in tableList)
            {
                foreach (var itemr in itemt.Elements("数据行子目"))
                {
                    s = new OtherFileInfo();
                    sjx = itemr.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == xhCode);
                    if (sjx != null)
                    {
                        int index = 0;
                        if (int.TryParse(sjx.Value, out index))
                            s.SequenceNumber = index;
                    }
                    sjx = itemr.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == wjmcCode);
                    if (sjx != null)
                        s.FileName = sjx.Value;
                    sjx = itemr.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == wjgsCode);
                    if (sjx != null)
                        s.FileFormat = sjx.Value;

                    OTHER.Add(s);
                }
            }

            string dir = "";//文件夹实际路径
            VerifyInfo vinfo = CheckHelper.GetVerifyInfo(packInfo);
            // Only the immediate subfolders of dstPath are listed, so files lying directly in
            // dstPath are not examined by this method.
            var fiList = Directory.GetDirectories(dstPath).ToList();//实际的文件夹
            List<FileInfo> fis = null;//实际的文件
            foreach (var details in vinfo.DirectoryList)
            {
                // Folders are matched by their name, and the match is case-sensitive, unlike the
                // file names.
                dir = fiList.FirstOrDefault(c => Path.GetFileName(c) == details.Name);
                // A missing required folder is reported, but processing goes on with an empty file
                // list, so each of its required files is then reported as missing as well.
                if (details.Required)
                {
                    #region 必须要的文件夹
                    if (fiList.Count == 0 || string.IsNullOrEmpty(dir))
                    {
                        errMsg.AppendLine(string.Format("文件夹【{0}】未找到", details.Name));
                        err = false;
                    }
                    fis = new List<FileInfo>();
                    if (!string.IsNullOrEmpty(dir))
                    {
                        DirectoryInfo dic = new DirectoryInfo(dir);
                        // Files are gathered from the folder and all nested subfolders, so a file
                        // at any depth counts as present in this folder.
                        fis = dic.GetFiles("*.*", SearchOption.AllDirectories).ToList();//实际的文件
                    }

                    #region 文件检验
                    if (details.FileList != null && details.FileList.Count > 0)
                    {
                        foreach (var file in details.FileList)
                        {
                            if (file.Required)
                            {

                                if (string.IsNullOrEmpty(dir))
                                {
                                    errMsg.AppendLine(string.Format("文件夹【{0}】下的文件【{1}】未找到", details.Name, file.Bz + file.Extension));
                                    err = false;
                                }
                                else
                                {
                                    //如果名称不规范
                                    if (fis.Count(c => c.Name.ToUpper() == (bjbh + bdh + file.Name + file.Extension).ToUpper()) == 0)
                                    {
                                        errMsg.AppendLine(string.Format("文件夹【{0}】下的文件【{1}】名称错误，标准的名称格式应为：“招标项目编号”+“{2}”，扩展名为{3}"
                                            , details.Name, file.Bz + file.Extension, file.Name, file.Extension));
                                        err = false;
                                    }
                                }
                            }
                        }
                        //多余的文件
                        foreach (var item in fis)
                        {
                            // Every file found must equal some listed entry, required or not,
                            // built with the same prefix. This extra-file check runs only when the
                            // folder definition lists at least one file.
                            if (details.FileList.Count(c => item.Name.ToUpper() == (bjbh + bdh + c.Name + c.Extension).ToUpper()) == 0)
                            {
                                errMsg.AppendLine(string.Format("文件夹【{0}】下的文件【{1}】不是规定的文件", details.Name, item.Name));
                                err = false;
                            }
                        }
                    }
                    #endregion
                    #endregion
                }
                else if (details.Name == "其他附件资料文件")
                {
                    #region 其他附件资料文件
                    // Only this one optional folder is matched against the attachment table. Other
                    // optional folders get only the subfolder check further down.
                    List<string> less = new List<string>();
                    List<string> more = new List<string>();
                    fis = new List<FileInfo>();
                    // The folder counts as required only when the attachment table has at least
                    // one row.
                    if (OTHER.Count > 0 && string.IsNullOrEmpty(dir))
                    {
                        errMsg.AppendLine(string.Format("文件夹【{0}】未找到", details.Name));
                        err = false;
                    }
                    if (!string.IsNullOrEmpty(dir))
                    {
                        DirectoryInfo dic = new DirectoryInfo(dir);
                        fis = dic.GetFiles("*.*", SearchOption.AllDirectories).ToList();//实际的文件
                    }
                    #region 文件检验
                    //少的文件
                    less = OTHER.Select(c => (c.FileName + "." + c.FileFormat).ToUpper()).Except(fis.Select(c => c.Name.ToUpper())).ToList();//少有
                    //多余的文件
                    more = fis.Select(c => c.Name.ToUpper()).Except(OTHER.Select(c => (c.FileName + "." + c.FileFormat).ToUpper())).ToList();//多有

                    // Expected names are FileName + "." + FileFormat, upper-cased, and the two
                    // lists are compared with Except. This works as a set comparison, so duplicate
                    // rows or files collapse into one and case is ignored. Example: a row with
                    // "plan" and "pdf" expects "PLAN.PDF", which a found "Plan.pdf" satisfies.
                    // Missing names are reported against the table and extra names against the
                    // folder.
                    foreach (string itemm in less)
                    {
                        errMsg.AppendLine(string.Format("数据表【{0}】中规定的文件【{1}】未在文件夹【{2}】中找到", (packInfo.PackageType == WjType.RTB ? "投标文件附件" : "招标文件附件") + "（" + tableCode + "）", itemm, details.Name));
                        err = false;
                    }
                    foreach (string itemm in more)
                    {
                        errMsg.AppendLine(string.Format("文件夹【{0}】下的文件【{1}】未在数据表【{2}】中规定", details.Name, itemm, (packInfo.PackageType == WjType.RTB ? "投标文件附件" : "招标文件附件") + "（" + tableCode + "）"));
                        err = false;
                    }

                    #endregion
                    #endregion
                }
                // This runs for every folder that was found, whether required or optional. Each
                // immediate subfolder is reported unless it has the same name as the folder
                // itself.
                if (!string.IsNullOrEmpty(dir))
                {
                    #region 不是规定的文件夹
                    //多余的文件夹
                    var buf = Directory.GetDirectories(dir).ToList();
                    foreach (string itemS in buf)
                    {
                        if (Path.GetFileName(itemS) != details.Name)
                        {
                            errMsg.AppendLine(string.Format("文件夹【{0}】下的文件夹【{1}】不是规定的文件夹", details.Name, Path.GetFileName(itemS)));
                            err = false;
                        }
                    }
                    #endregion
                }

            }
            // Top-level folders whose names match no entry in vinfo.DirectoryList are reported,
            // again by a case-sensitive comparison.
            foreach (var folder in fiList)
            {
                if (vinfo.DirectoryList.Count(c => c.Name == Path.GetFileName(folder)) == 0)
                {
                    errMsg.AppendLine(string.Format("文件夹【{0}】不是规定的文件夹", Path.GetFileName(folder)));
                    err = false;
                }
            }
            // Returns "B002" when any problem was found and "000" otherwise; err and errMsg carry
            // the same outcome out to the caller.
            if (err == false)
                result = "B002";
            else
                result = "000";
            return result;
        }

        #endregion

        #region 一个数据项子目下的数据列子目求和
        /// <summary>
        /// 一个数据项子目下的数据列子目求和
        /// </summary>
        /// <param name="code"></param>
        /// <param name="sjx"></param>
        /// <param name="fzValue"></param>
        private static void GetFzValueByCode(string code, XElement sjx, ref decimal? fzValue)
        {
            // Adds the first cell under sjx that has the given column code to fzValue. A null
            // total means nothing has been added yet, so the first parsed value replaces it
            // instead of being added to null. Example: null, then "12.5", then "3" gives 15.5. A
            // missing or unparseable cell leaves the total unchanged. decimal.TryParse here uses
            // the current culture.
            decimal dValue = 0;
            var hwlzxs_hwzd = sjx.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == code);
            if (hwlzxs_hwzd != null)
            {
                if (decimal.TryParse(hwlzxs_hwzd.Value, out dValue))
                {
                    if (fzValue != null)
                        fzValue = fzValue + dValue;
                    else
                        fzValue = dValue;
                }
            }
        }

        #endregion

        #region 统一社会信用代码 组织机构代码 检查  （组织机构代码类型：统一社会信用代码 组织机构代码） 同项子目
        /// <summary>
        /// 统一社会信用代码 组织机构代码 检查  （组织机构代码类型：统一社会信用代码 组织机构代码） 同项子目
        /// </summary>
        /// <param name="code">数据项代码</param>
        /// <param name="dataList">数据列表</param>
        /// <param name="validateConfig">校验器提供的配置数据（比如验证规则）</param>
        /// <param name="errMsg">返回的错误提示</param>
        /// <returns>是否有错</returns>
        private static bool CheckJgdmzAndXydmForSjx(string code, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            // Returns true only when every item passes. An error while looking up the item's
            // validation data fails the check at once, before any value is read.
            string errStr = "";
            var dataItemValid = CheckHelper.GetColumnValidateData(code, validateConfig, out errStr);
            if (!String.IsNullOrEmpty(errStr))
            {
                errMsg.AppendLine(errStr);
                return false;
            }

            var sjxs = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code).ToList();
            foreach (XElement sjx in sjxs)
            {
                // Empty values are skipped. An 18-character value is accepted on its length alone,
                // a 10-character value must pass CheckJGDMIsValid, and any other length fails. The
                // first failing item ends the method, so later bad items are not reported.
                if (!string.IsNullOrEmpty(sjx.Value))
                {
                    if (sjx.Value.Length == 18)
                    {
                        continue;
                    }
                    else if (sjx.Value.Length == 10)
                    {
                        errStr = CheckJGDMIsValid(sjx.Value);
                        if (!string.IsNullOrEmpty(errStr))
                        {
                            if (dataItemValid != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItemValid, validateConfig.EnumDataList, "2", true) + "。" + errStr);
                            else
                                errMsg.AppendLine(errStr);
                            return false;
                        }
                    }
                    else
                    {
                        if (dataItemValid != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItemValid, validateConfig.EnumDataList, "2", true)
                                + "。" + "填写统一社会信用代码时，该数据项的值为18位数字，如“000000000000000000”；"
                                + "填写组织机构代码时，该数据项的值为为含有“-”的字符串，如“00000000-0”");
                        else
                            errMsg.AppendLine("填写统一社会信用代码时，该数据项的值为18位数字，如“000000000000000000”；"
                               + "填写组织机构代码时，该数据项的值为为含有“-”的字符串，如“00000000-0”");

                        return false;
                    }
                }
            }

            return true;
        }
        #endregion

        #region 统一社会信用代码 组织机构代码 检查  （组织机构代码类型：统一社会信用代码 组织机构代码） 跨项子目
        /// <summary>
        /// 统一社会信用代码 组织机构代码 检查  （组织机构代码类型：统一社会信用代码 组织机构代码）跨项子目
        /// </summary>
        /// <param name="sjbCode">数据表代码</param>
        /// <param name="sjlCode">数据列代码</param>
        /// <param name="dataList">数据列表</param>
        /// <param name="validateConfig">校验器提供的配置数据（比如验证规则）</param>
        /// <param name="errMsg">返回的错误提示</param>
        /// <returns>是否有错</returns>
        private static bool CheckJgdmzAndXydmForSjb(string sjbCode, string sjlCode, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            var sjbs = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == sjbCode).ToList();
            List<XElement> sjls = null;
            ValidateData.Data dataValid = null;
            string errStr = "";
            // Unlike the single-item check, a lookup error here is only recorded and the cells are
            // still checked. Failures are then reported without the column description.
            dataValid = CheckHelper.GetTableColumnValidateData(sjbCode, sjlCode, validateConfig, out errStr);
            if (!String.IsNullOrEmpty(errStr)) errMsg.AppendLine(errStr);

            foreach (XElement sjb in sjbs)
            {
                if (sjb != null && sjb.HasElements)
                {
                    foreach (XElement sjhs in sjb.Elements("数据行子目"))
                    {
                        // Each cell with sjlCode, in each row of each matching table, gets the
                        // same length rules as the single-item check, and the first failure
                        // returns false. The message call here passes "1", where the single-item
                        // check passes "2".
                        sjls = sjhs.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == sjlCode).ToList();
                        foreach (XElement item in sjls)
                        {
                            if (!string.IsNullOrEmpty(item.Value))
                            {
                                if (item.Value.Length == 18)
                                {
                                    continue;
                                }
                                else if (item.Value.Length == 10)
                                {
                                    errStr = CheckJGDMIsValid(item.Value);
                                    if (!string.IsNullOrEmpty(errStr))
                                    {
                                        if (dataValid != null)
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataValid, validateConfig.EnumDataList, "1", true) + "。" + errStr);
                                        else
                                            errMsg.AppendLine(errStr);
                                        return false;
                                    }

                                }
                                else
                                {
                                    if (dataValid != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataValid, validateConfig.EnumDataList, "1", true)
                                        + "。" + "填写统一社会信用代码时，该数据项的值为18位数字，如“000000000000000000”；"
                                        + "填写组织机构代码时，该数据项的值为为含有“-”的字符串，如“00000000-0”");
                                    else
                                        errMsg.AppendLine("填写统一社会信用代码时，该数据项的值为18位数字，如“000000000000000000”；"
                                        + "填写组织机构代码时，该数据项的值为为含有“-”的字符串，如“00000000-0”");

                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        #endregion

        #region 统一社会信用代码 组织机构代码 具体校验

        /// <summary>
        /// 统一社会信用代码 组织机构代码 具体校验
        /// </summary>
        /// <param name="jgdmz"></param>
        /// <returns></returns>
        public static string CheckJGDMIsValid(string jgdmz)
        {
            // Returns an empty string for a valid code and a message otherwise. An empty input
            // gets its own message.
            string error = "";
            if (jgdmz != "")
            {

                // The length test runs first, so the pattern below, which is anchored only at the
                // start, always sees exactly ten characters. Lowercase letters do not match it.
                if (jgdmz.Length != 10)
                {
                    error = "组织机构代码位数不正确，正确格式（8位数字或字母  横杠  1位数字或字母“X”）：XXXXXXXX-X";
                    return error;
                }

                /*
                 8位数字或字母-1位数字或字母“X”
                 其中最后一位为校验位，按照GB11714－1997《全国组织机构代码编制规则》中的编码规则计算产生。
                 */
                if (!Regex.IsMatch(jgdmz, "^[1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ]{8,8}[-]{1,1}[1234567890X]{1,1}"))
                {
                    error = "组织机构代码格式不正确，正确格式（8位数字或字母  横杠  1位数字或字母“X”）：XXXXXXXX-X";
                    return error;
                }

                // The first eight characters are weighted 3, 7, 9, 10, 5, 8, 4 and 2. A digit
                // counts as its own value and a letter as its character code minus 55, so 'A' is
                // 10 and 'Z' is 35. The hyphen at index 8 is skipped, and the character at index 9
                // is the check character.
                int[] W = new int[8] { 3, 7, 9, 10, 5, 8, 4, 2 };
                string i;
                int sum = 0;
                for (int j = 0; j < 8; ++j)
                {
                    i = jgdmz.Substring(j, 1);
                    if (Char.IsDigit(char.Parse(i)))
                    {
                        sum += int.Parse(i) * W[j];
                        continue;
                    }
                    int xy = Convert.ToInt32(char.Parse(i)) - 55;
                    sum += (xy * W[j]);
                }
                // sum % 11 chooses the check character: 0 gives "0", 1 gives "X", and any other k
                // gives 11 - k. Example: for "12345678-8" the sum is 3+14+27+40+25+48+28+16 = 201,
                // and 201 % 11 = 3, so the check character must be 11 - 3 = 8, which passes.
                int k = sum % 11;
                string z = "";
                switch (k)
                {
                    case 1:
                        z = "X";
                        break;
                    case 0:
                        z = "0";
                        break;
                    default:
                        z = (11 - k).ToString();
                        break;
                }
                if (!(jgdmz.Substring(9, 1) == z))
                {
                    error = "组织机构代码校验位错误" + jgdmz.Substring(9, 1) + "<>" + z;
                    return error;
                }
                return "";
            }
            else
                return "组织机构代码为空！";
        }
        #endregion

        #region 身份证原文合法验证  非增量跨同页签

        /// <summary>
        /// 证件类别为身份证时，校验数据项子目中的证件号码长度为18位
        /// </summary>
        /// <param name="zjlbCode">证件类别代码</param>
        /// <param name="zjhmCode">证件号码代码</param>
        /// <param name="dataList">数据表数据</param>
        /// <param name="validateConfig">校验器提供的配置数据（比如验证规则）</param>
        /// <param name="errMsg">返回的错误提示</param>
        /// <returns></returns>
        public static bool CheckSfzCdForSjx(string zjlbCode, string zjhmCode, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            // The pattern accepts any 18 characters, so only the length of the number is checked,
            // not what the characters are.
            string regexSzStr = @"^[\S\s]{18}$";
            string errStr = "";
            // Numbers are checked only if some type item anywhere in dataList is exactly "身份证". In
            // that case every number item with zjhmCode is checked, not just one paired with that
            // type item. Validation data is looked up only after a failure, and the first bad
            // number returns false.
            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == zjlbCode && c.Value == "身份证") > 0)
            {
                var sjxs = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == zjhmCode).ToList();
                foreach (XElement sjx in sjxs)
                {
                    if (!string.IsNullOrEmpty(sjx.Value))
                    {
                        if (!CheckHelper.IsMatch(sjx.Value, regexSzStr))
                        {
                            var dataItemValid = CheckHelper.GetColumnValidateData(zjhmCode, validateConfig, out errStr);
                            if (!String.IsNullOrEmpty(errStr)) errMsg.AppendLine(errStr);
                            if (dataItemValid != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItemValid, validateConfig.EnumDataList, "2", true));
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        #endregion

        #region 身份证原文合法验证  非增量跨同页签

        /// <summary>
        /// 证件类别为身份证时，校验数据表各行中的证件号码长度为18位
        /// </summary>
        /// <param name="sjbCode">数据表代码</param>
        /// <param name="zjlbCode">证件类别代码</param>
        /// <param name="zjhmCode">证件号码代码</param>
        /// <param name="dataList">数据表数据</param>
        /// <param name="validateConfig">校验器提供的配置数据（比如验证规则）</param>
        /// <param name="errMsg">返回的错误提示</param>
        /// <returns></returns>
        public static bool CheckSfzCdForSjb(string sjbCode, string zjlbCode, string zjhmCode, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            string regexSzStr = @"^[\S\s]{18}$";
            var sjbs = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == sjbCode).ToList();
            List<XElement> sjls = null;
            string errStr = "";
            ValidateData.Data dataValid = null;

            foreach (XElement sjb in sjbs)
            {
                if (sjb != null && sjb.HasElements)
                {
                    foreach (XElement sjhs in sjb.Elements("数据行子目"))
                    {
                        // The type is read row by row, so only numbers in rows whose type cell is
                        // "身份证" must be 18 characters long; other rows are not checked.
                        if (sjhs.Elements("数据列子目").Count(c => c.Attribute("数据列代码").Value == zjlbCode && c.Value == "身份证") > 0)
                        {
                            sjls = sjhs.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == zjhmCode).ToList();
                            foreach (XElement item in sjls)
                            {
                                if (!string.IsNullOrEmpty(item.Value))
                                {
                                    if (!CheckHelper.IsMatch(item.Value, regexSzStr))
                                    {
                                        dataValid = CheckHelper.GetTableColumnValidateData(sjbCode, zjhmCode, validateConfig, out errStr);
                                        if (!String.IsNullOrEmpty(errStr)) errMsg.AppendLine(errStr);
                                        if (dataValid != null)
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataValid, validateConfig.EnumDataList, "1", true));
                                        // Returns at the first bad number, so at most one message
                                        // set is added per call.
                                        return false;

                                    }
                                }
                            }
                        }

                    }
                }
            }
            return true;
        }

        #endregion

        #region  判断必须的数据项子目中的非空项是否为“NULL”

        /// <summary>
        /// 判断必须的数据项子目中的非空项是否为“NULL”
        /// </summary>
        /// <param name="code">数据项子目代码</param>
        /// <param name="dataList">数据表数据</param>
        /// <param name="validateConfig">校验器提供的配置数据（比如验证规则）</param>
        /// <param name="errMsg">返回的错误提示</param>
        /// <param name="err"></param>
        private void CheckSjxBwk(string code, List<XElement> dataList, ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)
        {
            string errStr = "";
            // Fails when no item with this code has a non-empty value, which covers both a missing
            // item and one that is present but empty.
            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code && !string.IsNullOrEmpty(c.Value)) == 0)
            {
                // The description from the validation data is added only when it is found, but err
                // becomes false in every failing case. err is never set back to true, so the
                // caller must start it as true and any earlier failure is kept.
                var dataItemValid = CheckHelper.GetColumnValidateData(code, validateConfig, out errStr);
                if (!String.IsNullOrEmpty(errStr))
                {
                    errMsg.AppendLine(errStr);
                    err = false;
                }
                if (dataItemValid != null)
                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItemValid, validateConfig.EnumDataList, "2", true));
                err = false;
            }
        }

        #endregion
    }
}
