/*
 * Provides static helpers for checking electronic bid packages: comparing standard text version
 * strings, looking up data items and tables in a ValidateConfig, composing the Chinese messages
 * shown when a check fails, text rules, a qualification-version check over XML rows, and the
 * expected folder layout of a file package. GetVerifyInfo is the hub of the package checks. It
 * builds the expected directories and files for a package type. GetCheckFile, CheckFileHave and
 * CheckPDFSize each rebuild that list on every call and walk the folders under dir. The class
 * keeps no fields, so calls share no state and can be made in any order. Results come back as
 * status strings ("000", "B004", "B006", "B009") with the details in errMsg.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Selrivik.EbidFile.QdCheck;
using Selrivik.EbidFile.ValidateData;

namespace Selrivik.EbidFile.Helper
{
    /// <summary>
    /// 校验公用方法：版本比较、校验配置查找、校验信息、文本规则、文件包结构
    /// </summary>
    public static class CheckHelper
    {
        #region 版本

        /// <summary>
        /// 比较两个标准文本版本号（下划线形式，如 C_Ver1_33_2019），先比主版本号，再比次版本号，均按数字比较，最后比年份。
        /// 返回值小于0：version 早于 compareTo；等于0：相同；大于0：version 晚于 compareTo。
        /// version 为空或无法识别时视为更早的版本，不抛异常。
        /// </summary>
        public static int FileVersionDb(string version, string compareTo)
        {
            // Both strings go through the same parser, which drops the letter prefix and keeps
            // only {major, minor, year}, so C_Ver1_33_2019 and Q_Ver1_33_2019 compare as equal.
            int[] a = ParseVersion(version);
            int[] b = ParseVersion(compareTo);
            // An unparsable side counts as older than a parsable one. A null and b valid gives 0 -
            // 1 = -1; a valid and b null gives 1 - 0 = 1; two unparsable strings give 0 and are
            // treated as the same version.
            if (a == null || b == null)
                return (a == null ? 0 : 1) - (b == null ? 0 : 1);
            // The parts are compared as numbers, not as text. C_Ver1_33_2019 against C_Ver1_4_2020
            // gives {1,33,2019} vs {1,4,2020}; the minor 33 > 4 decides it and returns 1 before
            // the year is reached.
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                    return a[i] < b[i] ? -1 : 1;
            }
            return 0;
        }

        /// <summary>
        /// 比较两个原始形式的标准文本版本号（如 F-Ver2.0-2020），规则同 FileVersionDb。
        /// 任一版本号格式错误时抛出 FormatException。
        /// </summary>
        public static int FileVersionDbForYs(string version, string compareTo)
        {
            // Both arguments are validated first, so bad input throws here instead of getting the
            // "older" ordering that FileVersionDb gives it.
            if (ParseVersion(version) == null)
                throw new FormatException("标准文本版本号格式错误：" + version);
            if (ParseVersion(compareTo) == null)
                throw new FormatException("标准文本版本号格式错误：" + compareTo);
            return FileVersionDb(version, compareTo);
        }

        /// <summary>
        /// 将 L_VerA_B_YYYY（或 L-VerA.B-YYYY）拆为 {A, B, YYYY}，格式不符返回 null
        /// </summary>
        private static int[] ParseVersion(string version)
        {
            if (string.IsNullOrEmpty(version))
                return null;
            // Hyphens and dots become underscores, so F-Ver2.0-2020 and F_Ver2_0_2020 both split
            // into [F, Ver2, 0, 2020]; any extra separator gives a count other than four and is
            // rejected.
            string[] parts = version.Trim().Replace("-", "_").Replace(".", "_").Split('_');
            if (parts.Length != 4 || parts[0].Length == 0 || !parts[1].StartsWith("Ver", StringComparison.OrdinalIgnoreCase))
                return null;
            int[] result = new int[3];
            // The digits must follow "Ver" directly. A bare "Ver" leaves an empty string for
            // TryParse and is rejected.
            if (!int.TryParse(parts[1].Substring(3), out result[0]) || !int.TryParse(parts[2], out result[1]) || !int.TryParse(parts[3], out result[2]))
                return null;
            return result;
        }

        /// <summary>
        /// 根据应用文本版本号（如 C-01-Ver1.4-2019）的专业序号取专业类型，无法识别时返回 0
        /// </summary>
        public static EnumClass.ZyType GetZylxForSG(string fileVersion, EnumClass.XmType xmlb)
        {
            if (string.IsNullOrEmpty(fileVersion))
                return 0;
            // Splitting on both separators puts the specialty number at index 1 for either form,
            // e.g. "01" from C-01-Ver1.4-2019; only that element is read.
            string[] parts = fileVersion.Trim().Split('-', '_');
            if (parts.Length < 2)
                return 0;
            // The number is matched as an exact string, so "1" does not match "01".
            string xh = parts[1];
            // Only construction and design packages are mapped; any other XmType, or a number not
            // listed under its type, falls through to the zero enum value.
            if (xmlb == EnumClass.XmType.Construction)
            {
                switch (xh)
                {
                    case "01": return EnumClass.ZyType.房建市政;
                    case "02": return EnumClass.ZyType.公路养护;
                    case "03": return EnumClass.ZyType.园林绿化;
                    case "04": return EnumClass.ZyType.水利;
                    case "05": return EnumClass.ZyType.通用;
                    case "07": return EnumClass.ZyType.公路;
                }
            }
            else if (xmlb == EnumClass.XmType.Design)
            {
                switch (xh)
                {
                    case "01": return EnumClass.ZyType.设计通用;
                    case "02": return EnumClass.ZyType.设计建筑师负责制;
                }
            }
            return 0;
        }

        #endregion

        #region 校验配置查找

        /// <summary>
        /// 在校验配置的数据项列表中按代码查找数据项，未找到时返回 null 并给出错误信息
        /// </summary>
        public static Data GetColumnValidateData(string code, ValidateConfig config, out string errMsg)
        {
            errMsg = "";
            Data data = null;
            // A null config or list is treated like a missing code instead of throwing. When
            // several entries share the code, the first one wins.
            if (config != null && config.DataList != null)
                data = config.DataList.FirstOrDefault(c => c.Code == code);
            if (data == null)
                errMsg = "校验配置中未找到数据项【" + code + "】";
            return data;
        }

        /// <summary>
        /// 在校验配置的数据表列表中按代码查找数据表，未找到时返回 null 并给出错误信息
        /// </summary>
        public static TableData GetTableValidateData(string tableCode, ValidateConfig config, out string errMsg)
        {
            errMsg = "";
            TableData table = null;
            // As for data items, a null config or list reports the table as missing, and the first
            // entry with a matching code is used.
            if (config != null && config.TableDataList != null)
                table = config.TableDataList.FirstOrDefault(c => c.Code == tableCode);
            if (table == null)
                errMsg = "校验配置中未找到数据表【" + tableCode + "】";
            return table;
        }

        /// <summary>
        /// 查找数据表下的数据列，未找到时返回 null 并给出错误信息
        /// </summary>
        public static Data GetTableColumnValidateData(string tableCode, string columnCode, ValidateConfig config, out string errMsg)
        {
            string tableName;
            return GetTableAndColumnValidateData(tableCode, columnCode, config, out tableName, out errMsg);
        }

        /// <summary>
        /// 查找数据表下的数据列，同时返回数据表名称；未找到时返回 null 并给出错误信息
        /// </summary>
        public static Data GetTableAndColumnValidateData(string tableCode, string columnCode, ValidateConfig config, out string tableName, out string errMsg)
        {
            tableName = "";
            // The table lookup sets errMsg first. If the table is missing, the method returns at
            // once with that message and tableName left empty.
            TableData table = GetTableValidateData(tableCode, config, out errMsg);
            if (table == null)
                return null;
            // tableName is filled as soon as the table is found, so callers have it even when the
            // column lookup then fails.
            tableName = table.Name;
            Data data = table.columnData == null ? null : table.columnData.FirstOrDefault(c => c.Code == columnCode);
            if (data == null)
                errMsg = "校验配置中未找到数据表【" + tableCode + "】下的数据列【" + columnCode + "】";
            return data;
        }

        #endregion

        #region 校验信息

        /// <summary>
        /// 数据项（dataType 为 "2"）或数据列（dataType 为 "1"）校验不通过时的提示信息，内容取自校验配置。
        /// isRequired 为 null 时取配置的必填；errType："empty" 文件中未找到，"mcbyz" 名称不一致，null 值校验失败。
        /// checkZhh、isSgzc 供调用方标明检查场合，提示信息的写法与其他场合相同。
        /// </summary>
        public static string GetCheckDataInfo(Data data, List<EnumData> enumList, string dataType = "2", bool? isRequired = null, string errType = null, bool checkZhh = false, bool isSgzc = false)
        {
            // data must not be null: its name, code, type, length, enum and hint are all read
            // directly.
            StringBuilder sb = new StringBuilder();
            sb.Append(dataType == "1" ? "数据列【" : "数据项【");
            sb.Append(data.Name + "（" + data.Code + "）】");
            if (errType == "empty")
                sb.Append("未找到，");
            else if (errType == "mcbyz")
                sb.Append("名称不一致，");
            else
                sb.Append("检验失败，");
            // An explicit isRequired overrides the configured flag, so a caller can report a field
            // as required where the configuration says optional, or the reverse.
            sb.Append("数据格式：" + ((isRequired ?? data.IsRequired) ? "需必填" : "非必填"));
            sb.Append(" 数据类型（" + data.DataType + "）");
            sb.Append(" 数据长度（" + data.Length + "）");
            if (data.IsEnum)
            {
                // The enum definition is matched on Id == data.EnumId. If it is found, its values
                // are listed; otherwise only the raw EnumId is printed, and nothing is added when
                // EnumId is also empty.
                EnumData enumData = enumList == null ? null : enumList.FirstOrDefault(c => c.Id == data.EnumId);
                if (enumData != null)
                {
                    if (enumData.valueList != null)
                        sb.Append(" 枚举：（" + string.Join("、", enumData.valueList.Select(c => c.Value)) + "）");
                    sb.Append(" 枚举值参见：" + enumData.Id + enumData.Name);
                }
                else if (!string.IsNullOrEmpty(data.EnumId))
                    sb.Append(" 枚举值参见：" + data.EnumId);
            }
            if (!string.IsNullOrEmpty(data.Hint))
                sb.Append(" " + data.Hint);
            return sb.ToString();
        }

        /// <summary>
        /// 数据表校验不通过时的提示信息，如：数据表【投标人情况表（CT01020018）】 需必填 且唯一
        /// </summary>
        public static string GetCheckTableDataInfo(TableData data, bool? isRequired = null, string errType = null)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("数据表【" + data.Name + "（" + data.Code + "）】");
            // Only "mcbyz" changes the text here; any other errType gives the same message as
            // null.
            if (errType == "mcbyz")
                sb.Append(" 名称不一致");
            sb.Append((isRequired ?? data.IsRequired) ? " 需必填" : " 非必填");
            if (data.IsUnique)
                sb.Append(" 且唯一");
            if (!string.IsNullOrEmpty(data.Hint))
                sb.Append(" " + data.Hint);
            return sb.ToString();
        }

        #endregion

        #region 文本规则

        /// <summary>
        /// 正则校验，input 为 null 时按空字符串校验
        /// </summary>
        public static bool IsMatch(string input, string pattern)
        {
            // Regex.IsMatch succeeds on a match anywhere in the input, so a pattern needs its own
            // ^ and $ anchors to test the whole string.
            return Regex.IsMatch(input ?? "", pattern);
        }

        /// <summary>
        /// 将半角括号统一为全角括号，便于比较名称；null 返回空字符串
        /// </summary>
        public static string ReplaceBrackets(string s)
        {
            if (s == null)
                return "";
            // Only round brackets are converted; other half-width punctuation is left as it is.
            return s.Replace("(", "（").Replace(")", "）");
        }

        /// <summary>
        /// 金额（元）的各种大写写法：“元”或“圆”，带或不带结尾的“整”
        /// </summary>
        public static List<string> GetUpperFromDecimal(decimal amount)
        {
            // Zero is special-cased to 零元整 rather than passed to the converter; other amounts are
            // passed to it as double.
            string upper = amount == 0 ? "零元整" : ConvertType.CastToLarge((double)amount);
            List<string> result = new List<string>();
            // Builds up to four variants: for 零元整 the list is 零元整, 零元, 零圆整, 零圆. When the text has
            // no 元 the replace changes nothing, and Distinct below drops the repeated entries.
            foreach (string s in new[] { upper, upper.Replace("元", "圆") })
            {
                result.Add(s);
                if (s.EndsWith("整"))
                    result.Add(s.Substring(0, s.Length - 1));
            }
            return result.Distinct().ToList();
        }

        /// <summary>
        /// 资质版本检查：同一逻辑分组（列 代码+05）内，同一资质标准发布机构（列 代码+02）的资质要求，
        /// 其企业资质标准版本（列 代码+06）应相同，以先出现的行为准。不一致时在 sb 中追加提示。
        /// </summary>
        public static void CheckZzbb(List<XElement> dataList, StringBuilder sb, string tableCode, string clause)
        {
            // Rows come from every 数据表子目 element in dataList whose 数据表代码 equals tableCode, so
            // several instances of the table are checked together against one rule set.
            List<XElement> tables = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode).ToList();
            // Dictionary<逻辑分组, Dictionary<资质标准发布机构名称, 企业资质标准版本>>
            Dictionary<string, Dictionary<string, string>> rules = new Dictionary<string, Dictionary<string, string>>();
            foreach (XElement table in tables)
            {
                string tableName = table.Attribute("数据表名称") == null ? "" : table.Attribute("数据表名称").Value;
                foreach (XElement row in table.Elements("数据行子目"))
                {
                    // A missing column reads as an empty string, so such rows are grouped under an
                    // empty group or institution key instead of being skipped.
                    string zzmc = GetColumnValue(row, tableCode + "02");
                    string zzgroup = GetColumnValue(row, tableCode + "05");
                    string zzversion = GetColumnValue(row, tableCode + "06");
                    if (!rules.ContainsKey(zzgroup))
                        rules.Add(zzgroup, new Dictionary<string, string>());
                    // The first row seen for a group and institution fixes the expected version.
                    // Example: rows (group 1, org A, 2014), (group 1, org A, 2020), (group 2, org
                    // A, 2020) give one message, for the second row; group 2 is compared on its
                    // own. A message is appended for each mismatching row, and it names the table
                    // but not the row.
                    if (!rules[zzgroup].ContainsKey(zzmc))
                        rules[zzgroup].Add(zzmc, zzversion);
                    else if (rules[zzgroup][zzmc] != zzversion)
                        sb.AppendLine("数据表【" + tableName + "（" + tableCode + "）】下的数据列【企业资质标准版本（" + tableCode + "06）】检验失败，同一逻辑分组内的资质要求，属于同一机构发布的企业资质标准的，它们的企业资质标准版本应相同。枚举值参见：" + clause + " 企业资质标准版本定义。");
                }
            }
        }

        /// <summary>
        /// Returns the text of the first 数据列子目 child whose 数据列代码 matches, or an empty string when
        /// there is none; XElement.Value joins all descendant text.
        /// </summary>
        private static string GetColumnValue(XElement row, string columnCode)
        {
            XElement column = row.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码") != null && c.Attribute("数据列代码").Value == columnCode);
            return column == null ? "" : column.Value;
        }

        #endregion

        #region 文件包结构

        /// <summary>
        /// 文件包的类别名称，如：施工、监理
        /// </summary>
        private static string GetKindName(EnumClass.XmType xmlb)
        {
            // An unlisted XmType gives an empty string, which leaves the folder and package names
            // without a category prefix.
            switch (xmlb)
            {
                case EnumClass.XmType.Supervision: return "监理";
                case EnumClass.XmType.Construction: return "施工";
                case EnumClass.XmType.Survey: return "勘察";
                case EnumClass.XmType.Design: return "设计";
                case EnumClass.XmType.SurveyDesign: return "勘察设计合并";
                case EnumClass.XmType.EquipmentMaterial: return "材料设备";
                case EnumClass.XmType.GeneralContracting: return "工程总承包";
            }
            return "";
        }

        /// <summary>
        /// 文件包正文文件名的结尾（取自扩展名）：ZB 招标，TB 投标，ZY 资格预审，YS 资格预审申请；其他类型返回空字符串
        /// </summary>
        private static string GetWjbs(WjType packageType)
        {
            // GetVerifyInfo and GetFileType read an empty result as a package type outside these
            // kinds.
            switch (packageType)
            {
                case WjType.FZB:
                case WjType.CZB:
                case WjType.AZB:
                case WjType.BZB:
                case WjType.UZB:
                case WjType.RZB:
                case WjType.QZB:
                    return "ZB";
                case WjType.FTB:
                case WjType.CTB:
                case WjType.ATB:
                case WjType.BTB:
                case WjType.UTB:
                case WjType.RTB:
                case WjType.QTB:
                    return "TB";
                case WjType.CZY:
                case WjType.QZY:
                    return "ZY";
                case WjType.CYS:
                case WjType.QYS:
                    return "YS";
            }
            return "";
        }

        /// <summary>
        /// 文件包名称，如：施工电子招标、施工电子资格预审申请
        /// </summary>
        private static string GetPackTypeName(PackageInfo packInfo)
        {
            // Joins the category and the kind, e.g. Construction with CTB gives 施工电子投标.
            // GetVerifyInfo appends 正文 to this name to form the folder that the checks look for.
            switch (GetWjbs(packInfo.PackageType))
            {
                case "ZB": return GetKindName(packInfo.Xmlb) + "电子招标";
                case "TB": return GetKindName(packInfo.Xmlb) + "电子投标";
                case "ZY": return GetKindName(packInfo.Xmlb) + "电子资格预审";
                case "YS": return GetKindName(packInfo.Xmlb) + "电子资格预审申请";
            }
            return "";
        }

        /// <summary>
        /// 文件包应有的文件夹与文件：
        /// 〈文件包名称〉正文（〈报建编号〉〈标段号〉ZB/TB/ZY/YS 的 .XML 与 .PDF，招标文件另有 TBGS，资格预审文件另有 YSGS）、
        /// 工程量清单（施工招标、施工投标、工程总承包投标，技术标除外）、最高投标限价文件（施工招标）、其他附件资料文件、补正说明文件。
        /// 投标、资格预审申请文件正文的 PDF 不超过 50M。
        /// </summary>
        public static VerifyInfo GetVerifyInfo(PackageInfo packInfo)
        {
            // Entry order matters: GetCheckFile takes DirectoryList[0] as the 正文 folder and its
            // FileList[0] as the data XML.
            VerifyInfo info = new VerifyInfo();
            info.DirectoryList = new List<VerifyDirectory>();
            string wjbs = GetWjbs(packInfo.PackageType);
            // Unrecognized package types return an empty list. GetCheckFile reports that as B009,
            // while CheckFileHave and CheckPDFSize then find nothing to check and return 000.
            if (wjbs == "")
                return info;
            string packTypeName = GetPackTypeName(packInfo);

            VerifyDirectory zw = new VerifyDirectory() { Name = packTypeName + "正文", Required = true, IsSign = true, FileList = new List<VerifyFile>() };
            // Only tender and prequalification application packages (TB, YS) get a size check on
            // the body PDF.
            bool isTb = wjbs == "TB" || wjbs == "YS";
            // Name holds only the suffix. FindFiles matches any file ending in, say, TB.XML, so
            // 〈报建编号〉〈标段号〉TB.XML is found without knowing the numbers here.
            zw.FileList.Add(new VerifyFile() { Name = wjbs, Extension = ".XML", Bz = packTypeName + "文件正文", Required = true, IsBjbhBdhName = true });
            // 50L * 1024 * 1024 is 52,428,800 bytes. Packages without the check get MaxLength 0,
            // which CheckPDFSize skips.
            zw.FileList.Add(new VerifyFile() { Name = wjbs, Extension = ".PDF", Bz = packTypeName + "文件正文", Required = true, IsBjbhBdhName = true, IsCheck = isTb, MaxLength = isTb ? 50L * 1024 * 1024 : 0 });
            if (wjbs == "ZB")
                zw.FileList.Add(new VerifyFile() { Name = "TBGS", Extension = ".XML", Bz = "投标文件格式", Required = true, IsBjbhBdhName = true });
            else if (wjbs == "ZY")
                zw.FileList.Add(new VerifyFile() { Name = "YSGS", Extension = ".XML", Bz = "资格预审申请文件格式", Required = true, IsBjbhBdhName = true });
            info.DirectoryList.Add(zw);

            // The bill of quantities folder is added only for these three types, and for a 技术标
            // package it is left out even when the type matches.
            if ((packInfo.PackageType == WjType.CZB || packInfo.PackageType == WjType.CTB || packInfo.PackageType == WjType.QTB) && packInfo.TbwjlType != EnumClass.TbwjType.技术标)
            {
                VerifyDirectory qd = new VerifyDirectory() { Name = "工程量清单", Required = true, IsSign = true, FileList = new List<VerifyFile>() };
                // Gives ZBQD.XML for CZB and TBQD.XML for CTB and QTB, labelled 招标 or 投标 工程量清单 to
                // match.
                qd.FileList.Add(new VerifyFile() { Name = wjbs + "QD", Extension = ".XML", Bz = (wjbs == "ZB" ? "招标" : "投标") + "工程量清单", Required = true, IsBjbhBdhName = true });
                info.DirectoryList.Add(qd);
            }

            if (packInfo.PackageType == WjType.CZB)
            {
                VerifyDirectory zgxj = new VerifyDirectory() { Name = "最高投标限价文件", Required = true, FileList = new List<VerifyFile>() };
                // The empty Name makes the suffix just .PDF, so any PDF in this folder satisfies
                // the entry and is collected by CheckFileHave.
                zgxj.FileList.Add(new VerifyFile() { Name = "", Extension = ".PDF", Bz = "最高投标限价文件", Required = true });
                info.DirectoryList.Add(zgxj);
            }

            // These two folders are optional and list no files. CheckFileHave checks only that
            // 其他附件资料文件 exists, and only when IsFjzlMoved is true.
            info.DirectoryList.Add(new VerifyDirectory() { Name = "其他附件资料文件", FileList = new List<VerifyFile>() });
            info.DirectoryList.Add(new VerifyDirectory() { Name = "补正说明文件", FileList = new List<VerifyFile>() });
            return info;
        }

        /// <summary>
        /// 文件夹下名称以 name + extension 结尾（不区分大小写）的文件
        /// </summary>
        private static List<FileInfo> FindFiles(string folder, VerifyFile file)
        {
            // Matching is a case-insensitive suffix test on the top level only. Callers check that
            // the folder exists first, because DirectoryInfo.GetFiles throws on a missing folder.
            string end = (file.Name + file.Extension).ToUpper();
            return new DirectoryInfo(folder).GetFiles("*", SearchOption.TopDirectoryOnly).Where(c => c.Name.ToUpper().EndsWith(end)).ToList();
        }

        /// <summary>
        /// 取文件包的 XML 数据文件（正文文件夹下的〈报建编号〉〈标段号〉ZB.XML 等）。
        /// 成功返回 "000"；文件夹或文件缺失返回 "B004"，正文 XML 不唯一返回 "B009"。
        /// </summary>
        public static string GetCheckFile(string dir, PackageInfo packInfo, ref string errMsg, out FileInfo xmlFile)
        {
            xmlFile = null;
            VerifyInfo info = GetVerifyInfo(packInfo);
            if (info.DirectoryList.Count == 0)
            {
                errMsg = "无法识别的文件包类型";
                return "B009";
            }
            VerifyDirectory zw = info.DirectoryList[0];
            VerifyFile xml = zw.FileList[0];
            // Paths are joined with a backslash, so Windows-style separators are assumed.
            string folder = dir + "\\" + zw.Name;
            if (!Directory.Exists(folder))
            {
                errMsg = "文件夹【" + zw.Name + "】未找到";
                return "B004";
            }
            List<FileInfo> files = FindFiles(folder, xml);
            if (files.Count == 0)
            {
                errMsg = "文件夹【" + zw.Name + "】下的文件【" + xml.Bz + xml.Extension + "】未找到";
                return "B004";
            }
            // More than one match is an error rather than a pick, and the message lists every
            // matching name.
            if (files.Count > 1)
            {
                errMsg = "文件夹【" + zw.Name + "】下的文件【" + xml.Bz + xml.Extension + "】不唯一：" + string.Join("、", files.Select(c => c.Name));
                return "B009";
            }
            // errMsg is passed by ref and left untouched on success.
            xmlFile = files[0];
            return "000";
        }

        /// <summary>
        /// 检查必备文件夹及其下的必备文件是否存在，并返回必备文件夹下与规定文件相符的文件。
        /// 不含工程量清单时（packInfo.IsHaveGclqd 为 false）不检查工程量清单文件夹；
        /// 封包时整体移入的其他附件资料文件夹（IsFjzlMoved）也须存在。
        /// 成功返回 "000"，有缺失返回 "B004"。
        /// </summary>
        public static string CheckFileHave(string dir, PackageInfo packInfo, ref string errMsg, out List<FileInfo> files)
        {
            List<FileInfo> list = new List<FileInfo>();
            // files is assigned the list before any check, so callers receive the files found so
            // far even when B004 is returned.
            files = list;
            StringBuilder sb = new StringBuilder();
            foreach (VerifyDirectory item in GetVerifyInfo(packInfo).DirectoryList)
            {
                // && binds tighter than ||. A folder is skipped when it is optional (unless it is
                // 其他附件资料文件 and IsFjzlMoved holds), or when it is 工程量清单 and IsHaveGclqd is false,
                // so 补正说明文件 is never checked.
                if (!item.Required && !(item.Name == "其他附件资料文件" && IsFjzlMoved(packInfo)) || (item.Name == "工程量清单" && !packInfo.IsHaveGclqd))
                    continue;
                string folder = dir + "\\" + item.Name;
                if (!Directory.Exists(folder))
                {
                    sb.AppendLine("文件夹【" + item.Name + "】未找到");
                    // A missing folder is recorded and the loop goes on, so one call reports every
                    // missing folder and file together.
                    continue;
                }
                foreach (VerifyFile file in item.FileList)
                {
                    List<FileInfo> found = FindFiles(folder, file);
                    // An absent optional file adds no message, but the matches for every listed
                    // file are still collected.
                    if (found.Count == 0 && file.Required)
                        sb.AppendLine("文件夹【" + item.Name + "】下的文件【" + file.Bz + file.Extension + "】未找到");
                    // A file matched by more than one entry is added only once, compared on
                    // FullName.
                    list.AddRange(found.Where(c => !list.Any(d => d.FullName == c.FullName)));
                }
            }
            if (sb.Length > 0)
            {
                errMsg = sb.ToString().TrimEnd();
                return "B004";
            }
            return "000";
        }

        /// <summary>
        /// 封包（FilePack）是否整体移入其他附件资料文件夹：商务标，及房建市政 C_Ver1_39_2019、园林绿化 C_Ver3_19_2021、
        /// 水利 C_Ver4_19_2021、工程总承包投标 Q_Ver1_7_2023 起的文件包
        /// </summary>
        private static bool IsFjzlMoved(PackageInfo packInfo)
        {
            // The threshold version depends on the package. QTB takes precedence over the
            // specialty, and other specialties get null and rely on 商务标 alone.
            string from = packInfo.PackageType == WjType.QTB ? "Q_Ver1_7_2023" : packInfo.zyType == EnumClass.ZyType.房建市政 ? "C_Ver1_39_2019"
                : packInfo.zyType == EnumClass.ZyType.园林绿化 ? "C_Ver3_19_2021" : packInfo.zyType == EnumClass.ZyType.水利 ? "C_Ver4_19_2021" : null;
            // 商务标 gives true whatever the version. Otherwise C_Ver1_40_2019 against C_Ver1_39_2019
            // gives 40 > 39, so 1 and true. A missing or unparsable dataVersion compares as older
            // (-1) and gives false.
            return packInfo.TbwjlType == EnumClass.TbwjType.商务标 || from != null && FileVersionDb(packInfo.verInfo?.dataVersion, from) >= 0;
        }

        /// <summary>
        /// 检查有大小限制的文件（IsCheck 且 MaxLength 大于 0）。
        /// 补正、澄清文件（isSpecialWj）的限制放宽为 100M。成功返回 "000"，超出返回 "B006"。
        /// </summary>
        public static string CheckPDFSize(string dir, PackageInfo packInfo, bool isSpecialWj, out string errMsg)
        {
            errMsg = "";
            StringBuilder sb = new StringBuilder();
            foreach (VerifyDirectory item in GetVerifyInfo(packInfo).DirectoryList)
            {
                string folder = dir + "\\" + item.Name;
                // A missing folder is skipped here without a message; CheckFileHave reports it.
                if (!Directory.Exists(folder))
                    continue;
                foreach (VerifyFile file in item.FileList.Where(c => c.IsCheck && c.MaxLength > 0))
                {
                    // The 100M limit replaces the configured limit only for files that already
                    // have one; files without a size check stay unchecked.
                    long maxLength = isSpecialWj ? 100L * 1024 * 1024 : file.MaxLength;
                    foreach (FileInfo fi in FindFiles(folder, file))
                    {
                        // The test is strictly greater, so a file of exactly 52,428,800 bytes
                        // passes. The message turns bytes back into whole megabytes by integer
                        // division: 52,428,800 / 1024 / 1024 = 50.
                        if (fi.Length > maxLength)
                            sb.AppendLine("文件夹【" + item.Name + "】下的文件【" + fi.Name + "】大小不能超过" + (maxLength / 1024 / 1024) + "M");
                    }
                }
            }
            if (sb.Length > 0)
            {
                errMsg = sb.ToString().TrimEnd();
                return "B006";
            }
            return "000";
        }

        /// <summary>
        /// 商务标中技术标的 XML 数据文件：其他附件资料文件\〈类别〉电子技术标资料\〈类别〉电子投标文件\〈类别〉电子投标正文 下的 〈报建编号〉〈标段号〉TB.XML。
        /// 未找到时返回空字符串并给出错误信息。
        /// </summary>
        public static string GetJsbZwFile(string dir, PackageInfo packInfo, out string errMsg)
        {
            errMsg = "";
            string kind = GetKindName(packInfo.Xmlb);
            // For Construction this is 其他附件资料文件\施工电子技术标资料\施工电子投标文件\施工电子投标正文. The path uses the 投标
            // names whatever the PackageType is.
            string relPath = "其他附件资料文件\\" + kind + "电子技术标资料\\" + kind + "电子投标文件\\" + kind + "电子投标正文";
            string folder = dir + "\\" + relPath;
            if (!Directory.Exists(folder))
            {
                errMsg = "文件夹【" + relPath + "】未找到";
                return "";
            }
            List<FileInfo> files = FindFiles(folder, new VerifyFile() { Name = "TB", Extension = ".XML" });
            // Exactly one TB.XML must match. Zero and several matches both return an empty string
            // and differ only in the message.
            if (files.Count != 1)
            {
                errMsg = "文件夹【" + relPath + "】下的技术标文件【TB.XML】" + (files.Count == 0 ? "未找到" : "不唯一");
                return "";
            }
            return files[0].FullName;
        }

        /// <summary>
        /// 文件的签名类型与文件类型：正文文件夹下的正文 XML（签名值）与 PDF（数字签名）、工程量清单文件夹下的清单 XML（签名值）为主文件；
        /// 其他文件（含其他附件资料文件下的文件）为补充文件，不签名。
        /// </summary>
        public static void GetFileType(FileInfo file, DocInfo doc, WjType packageType)
        {
            // Defaults are set first, so every early return leaves the file as an unsigned
            // supplementary file.
            doc.SignType = EnumClass.SignType.NoSign;
            doc.FileType = EnumClass.FileType.OtherFile;
            string wjbs = GetWjbs(packageType);
            // Slashes are normalized before the search, so a file at any depth below 其他附件资料文件 is
            // supplementary even if its own folder ends in 正文, such as the 技术标 正文 found by
            // GetJsbZwFile.
            if (wjbs == "" || file.FullName.Replace('/', '\\').Contains("\\其他附件资料文件\\"))
                return;
            // Only the immediate parent folder name is tested. 正文 is matched as a suffix, so any
            // 〈类别〉电子…正文 folder qualifies.
            string folderName = Path.GetFileName(file.DirectoryName);
            string name = file.Name.ToUpper();
            // && binds tighter than ||. Example for CTB: …\施工电子投标正文\〈编号〉TB.XML and
            // …\工程量清单\〈编号〉TBQD.XML both become signed main files.
            if (folderName.EndsWith("正文") && name.EndsWith(wjbs + ".XML") || folderName == "工程量清单" && name.EndsWith(wjbs + "QD.XML"))
            {
                doc.SignType = EnumClass.SignType.Sign;
                doc.FileType = EnumClass.FileType.MainFile;
            }
            else if (folderName.EndsWith("正文") && name.EndsWith(wjbs + ".PDF"))
            {
                // The body PDF takes SignSignature instead of the Sign used for the XML files.
                doc.SignType = EnumClass.SignType.SignSignature;
                doc.FileType = EnumClass.FileType.MainFile;
            }
        }

        #endregion
    }
}
