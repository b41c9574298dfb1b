/*
 * Two fixed tables of supported file versions, one per file family, each pairing a standard text
 * version with its XSD and application text versions. CheckFileVsesion looks the file's VerInfo up
 * in the table. It returns an empty string on a match and a multi-line message otherwise, and on
 * success it rewrites the VerInfo in place into underscore form. VerConfigGCZCB also checks
 * qdVersion against a per-version list of accepted values and then maps it through
 * GetAllQdXSDVersion. The agreement lookups pair each standard text version only with itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selrivik.EbidFile.Config
{
    /// <summary>
    /// Every entry here shares one application text version and one XSD version, so only the
    /// standard text version decides whether a file is supported.
    /// </summary>
    public class VerConfigCLSB : VerConfig
    {
        /// <summary>
        /// Each value equals the underscore form that CheckFileVsesion writes back, for example
        /// R-Ver1.0-2021 becomes R_Ver1_0_2021.
        /// </summary>
        public const string Ver1_0_2021 = "R_Ver1_0_2021";
        public const string Ver1_1_2021 = "R_Ver1_1_2021";
        public const string Ver1_2_2021 = "R_Ver1_2_2021";
        public const string Ver1_3_2021 = "R_Ver1_3_2021";
        public const string Ver1_4_2021 = "R_Ver1_4_2021";
        public const string Ver1_5_2021 = "R_Ver1_5_2021";
        public const string Ver1_6_2021 = "R_Ver1_6_2021";
        public const string Ver1_7_2021 = "R_Ver1_7_2021";


        /// <summary>
        /// Bid and tender files accept the same list in this class.
        /// </summary>
        public override List<VerInfo> GetFileVersionForZbwj()
        {
            return GetAllFileVersion();
        }

        public override List<VerInfo> GetFileVersionForTbwj()
        {
            return GetAllFileVersion();
        }

        public override List<VerInfo> GetAllFileVersion()
        {
            // A new list is built on every call, so a caller may change the returned list without
            // affecting later calls.
            List<VerInfo> vers = new List<VerInfo>();
            vers.Add(new VerInfo { dataVersion = "R-Ver1.0-2021", fileVersion = "R-01-Ver1-2021", xsdVersion = "Ver1.0-2021" });
            vers.Add(new VerInfo { dataVersion = "R-Ver1.1-2021", fileVersion = "R-01-Ver1-2021", xsdVersion = "Ver1.0-2021" });
            vers.Add(new VerInfo { dataVersion = "R-Ver1.2-2021", fileVersion = "R-01-Ver1-2021", xsdVersion = "Ver1.0-2021" });
            vers.Add(new VerInfo { dataVersion = "R-Ver1.3-2021", fileVersion = "R-01-Ver1-2021", xsdVersion = "Ver1.0-2021" });
            vers.Add(new VerInfo { dataVersion = "R-Ver1.4-2021", fileVersion = "R-01-Ver1-2021", xsdVersion = "Ver1.0-2021" });
            vers.Add(new VerInfo { dataVersion = "R-Ver1.5-2021", fileVersion = "R-01-Ver1-2021", xsdVersion = "Ver1.0-2021" });
            vers.Add(new VerInfo { dataVersion = "R-Ver1.6-2021", fileVersion = "R-01-Ver1-2021", xsdVersion = "Ver1.0-2021" });
            vers.Add(new VerInfo { dataVersion = "R-Ver1.7-2021", fileVersion = "R-01-Ver1-2021", xsdVersion = "Ver1.0-2021" });
            return vers;
        }


        /// <summary>
        /// Each known version maps to a one-item list holding only itself, so two files agree only
        /// when their versions are equal. An unrecognised version gives null rather than an empty
        /// list.
        /// </summary>
        public static List<string> GetFileVersionForCheckTbwjAndZbwjAgreement(string dataVersion)
        {
            Dictionary<string, List<string>> checkDatas = new Dictionary<string, List<string>>();
            checkDatas.Add("R-Ver1.0-2021", new List<string> { "R-Ver1.0-2021" });
            checkDatas.Add("R-Ver1.1-2021", new List<string> { "R-Ver1.1-2021" });
            checkDatas.Add("R-Ver1.2-2021", new List<string> { "R-Ver1.2-2021" });
            checkDatas.Add("R-Ver1.3-2021", new List<string> { "R-Ver1.3-2021" });
            checkDatas.Add("R-Ver1.4-2021", new List<string> { "R-Ver1.4-2021" });
            checkDatas.Add("R-Ver1.5-2021", new List<string> { "R-Ver1.5-2021" });
            checkDatas.Add("R-Ver1.6-2021", new List<string> { "R-Ver1.6-2021" });
            checkDatas.Add("R-Ver1.7-2021", new List<string> { "R-Ver1.7-2021" });
            if (checkDatas.Keys.Contains(dataVersion)) return checkDatas[dataVersion];
            return null;
        }

        /// <summary>
        /// The checks run in a fixed order: empty XSD, empty application text, unsupported standard
        /// text version, then a mismatched XSD or application text. The first failure returns its
        /// message and leaves verInfo unchanged.
        /// </summary>
        public override string CheckFileVsesion(VerInfo verInfo, WjType packageType, bool isCheck = false)
        {
            string message = "";
            if (string.IsNullOrEmpty(verInfo.xsdVersion))
            {
                message = "根节点的属性【XSD版本号】为空";
                return message;
            }
            else if (string.IsNullOrEmpty(verInfo.fileVersion))
            {
                message = "根节点的属性【应用文本版本号】为空";
                return message;
            }
            List<VerInfo> versions = GetAllFileVersion();
            // The match is exact on the raw hyphen-and-dot form. A VerInfo already rewritten by an
            // earlier successful call no longer matches any entry, so call this once per VerInfo.
            VerInfo version = versions.Where(p => p.dataVersion == verInfo.dataVersion).FirstOrDefault();
            if (version == null)
            {
                message = string.Format("不支持的标准文本版本号\r\n当前文件的标准文本版本号：{0}", verInfo.dataVersion);
                message += "\r\n当前允许以下标准文本版本号：\r\n";
                // The message lists every supported standard text version, one per line, so the
                // user can see which values would be accepted.
                message += string.Join("\r\n", versions.Select(item => string.Format("标准文本版本号：{0}", item.dataVersion)));
                return message;
            }
            else if (version.fileVersion != verInfo.fileVersion || version.xsdVersion != verInfo.xsdVersion)
            {
                message = string.Format("当前文件的XSD版本号、应用文本版本号与标准文本版本号【{0}】下的XSD版本号、应用文本版本号不一致\r\n当前文件的XSD版本号：{1}，应用文本版本号：{2}", verInfo.dataVersion, verInfo.xsdVersion, verInfo.fileVersion);
                message += string.Format("\r\n标准文本版本号【{0}】下的XSD版本号：{1}，应用文本版本号：{2}", version.dataVersion, version.xsdVersion, version.fileVersion);
                return message;
            }
            else
            {  // 修正此属性值
                // On the success path only, the caller's VerInfo is changed, for example
                // R-Ver1.3-2021 becomes R_Ver1_3_2021, and the still-empty message is returned.
                verInfo.dataVersion = verInfo.dataVersion.Replace("-", "_").Replace(".", "_");
                return message;
            }
        }
    }

    /// <summary>
    /// Like VerConfigCLSB, but each entry is an SgVerInfo carrying the list of accepted qdVersion
    /// values. Q-Ver1.7-2023 alone uses application text version Q-01-Ver1.1-2023.
    /// </summary>
    public class VerConfigGCZCB : VerConfig
    {
        /// <summary>
        /// The values match the underscore form of each dataVersion, for example Q-Ver1.0-2023
        /// becomes Q_Ver1_0_2023.
        /// </summary>
        public const string Ver1_0_2021 = "Q_Ver1_0_2023";
        public const string Ver1_1_2021 = "Q_Ver1_1_2023";
        public const string Ver1_2_2021 = "Q_Ver1_2_2023";
        public const string Ver1_3_2021 = "Q_Ver1_3_2023";
        public const string Ver1_4_2021 = "Q_Ver1_4_2023";
        public const string Ver1_5_2021 = "Q_Ver1_5_2023";
        public const string Ver1_6_2021 = "Q_Ver1_6_2023";
        public const string Ver1_7_2021 = "Q_Ver1_7_2023";

        public override List<VerInfo> GetFileVersionForZbwj()
        {
            return GetAllFileVersion();
        }

        public override List<VerInfo> GetFileVersionForTbwj()
        {
            return GetAllFileVersion();
        }

        public override List<VerInfo> GetAllFileVersion()
        {
            List<VerInfo> vers = new List<VerInfo>();
            // Q-Ver1.0-2023 to Q-Ver1.3-2023 share the same four accepted qdVersion values, and
            // later entries swap some of them.
            vers.Add(new SgVerInfo
            {
                dataVersion = "Q-Ver1.0-2023",
                fileVersion = "Q-01-Ver1-2023",
                xsdVersion = "Ver1.0-2023",
                qdVersionList = new List<string> { "Ver1.2-2020", "1.2(2023)", "1.0(2018)", "Ver1.1-2024" }
            });
            vers.Add(new SgVerInfo
            {
                dataVersion = "Q-Ver1.1-2023",
                fileVersion = "Q-01-Ver1-2023",
                xsdVersion = "Ver1.0-2023",
                qdVersionList = new List<string> { "Ver1.2-2020", "1.2(2023)", "1.0(2018)", "Ver1.1-2024" }
            });
            vers.Add(new SgVerInfo
            {
                dataVersion = "Q-Ver1.2-2023",
                fileVersion = "Q-01-Ver1-2023",
                xsdVersion = "Ver1.0-2023",
                qdVersionList = new List<string> { "Ver1.2-2020", "1.2(2023)", "1.0(2018)", "Ver1.1-2024" }
            });
            vers.Add(new SgVerInfo
            {
                dataVersion = "Q-Ver1.3-2023",
                fileVersion = "Q-01-Ver1-2023",
                xsdVersion = "Ver1.0-2023",
                qdVersionList = new List<string> { "Ver1.2-2020", "1.2(2023)", "1.0(2018)", "Ver1.1-2024" }
            });
            // From Q-Ver1.4-2023 the list has 1.1(2024) in place of 1.0(2018). Ver1.2-2020 and
            // Ver1.1-2024 stay in every entry.
            vers.Add(new SgVerInfo
            {
                dataVersion = "Q-Ver1.4-2023",
                fileVersion = "Q-01-Ver1-2023",
                xsdVersion = "Ver1.0-2023",
                qdVersionList = new List<string> { "Ver1.2-2020", "1.2(2023)", "1.1(2024)", "Ver1.1-2024" }
            });
            vers.Add(new SgVerInfo
            {
                dataVersion = "Q-Ver1.5-2023",
                fileVersion = "Q-01-Ver1-2023",
                xsdVersion = "Ver1.0-2023",
                qdVersionList = new List<string> { "Ver1.2-2020", "1.2(2023)", "1.1(2024)", "Ver1.1-2024" }
            });
            // From Q-Ver1.6-2023 the list also has 2.0(2025) in place of 1.2(2023).
            vers.Add(new SgVerInfo
            {
                dataVersion = "Q-Ver1.6-2023",
                fileVersion = "Q-01-Ver1-2023",
                xsdVersion = "Ver1.0-2023",
                qdVersionList = new List<string> { "Ver1.2-2020", "2.0(2025)", "1.1(2024)", "Ver1.1-2024" }
            });
            vers.Add(new SgVerInfo
            {
                dataVersion = "Q-Ver1.7-2023",
                fileVersion = "Q-01-Ver1.1-2023",
                xsdVersion = "Ver1.0-2023",
                qdVersionList = new List<string> { "Ver1.2-2020", "2.0(2025)", "1.1(2024)", "Ver1.1-2024" }
            });

            // The list is rebuilt on each call, in ascending order of standard text version, and
            // that order is how unsupported-version messages list them.
            return vers;
        }


        /// <summary>
        /// This is the same one-to-one pairing as in VerConfigCLSB, applied to the Q versions, and
        /// an unknown version gives null.
        /// </summary>
        public static List<string> GetFileVersionForCheckTbwjAndZbwjAgreement(string dataVersion)
        {
            Dictionary<string, List<string>> checkDatas = new Dictionary<string, List<string>>();
            checkDatas.Add("Q-Ver1.0-2023", new List<string> { "Q-Ver1.0-2023" });
            checkDatas.Add("Q-Ver1.1-2023", new List<string> { "Q-Ver1.1-2023" });
            checkDatas.Add("Q-Ver1.2-2023", new List<string> { "Q-Ver1.2-2023" });
            checkDatas.Add("Q-Ver1.3-2023", new List<string> { "Q-Ver1.3-2023" });
            checkDatas.Add("Q-Ver1.4-2023", new List<string> { "Q-Ver1.4-2023" });
            checkDatas.Add("Q-Ver1.5-2023", new List<string> { "Q-Ver1.5-2023" });
            checkDatas.Add("Q-Ver1.6-2023", new List<string> { "Q-Ver1.6-2023" });
            checkDatas.Add("Q-Ver1.7-2023", new List<string> { "Q-Ver1.7-2023" });
            if (checkDatas.Keys.Contains(dataVersion)) return checkDatas[dataVersion];
            return null;
        }

        /// <summary>
        /// Compared with VerConfigCLSB this adds an empty qdVersion check before the table lookup,
        /// so all three version attributes must be present before any table lookup.
        /// </summary>
        public override string CheckFileVsesion(VerInfo verInfo, WjType packageType, bool isCheck = false)
        {
            string message = "";
            if (string.IsNullOrEmpty(verInfo.xsdVersion))
            {
                message = "根节点的属性【XSD版本号】为空";
                return message;
            }
            else if (string.IsNullOrEmpty(verInfo.fileVersion))
            {
                message = "根节点的属性【应用文本版本号】为空";
                return message;
            }
            else if (string.IsNullOrEmpty(verInfo.qdVersion))
            {
                message = "根节点的属性【工程量清单文件版本号】为空";
                return message;
            }
            List<VerInfo> versions = GetAllFileVersion();
            // The lookup keys on both the standard text and the application text version, so a
            // wrong application text version is reported here as unsupported rather than as a
            // mismatch below. For example, Q-Ver1.7-2023 with Q-01-Ver1-2023 finds no entry.
            VerInfo version = versions.Where(p => p.dataVersion == verInfo.dataVersion && p.fileVersion == verInfo.fileVersion).FirstOrDefault();
            if (version == null)
            {
                message = string.Format("不支持的标准文本版本号或应用文本版本号\r\n当前文件的标准文本版本号：{0}，应用文本版本号：{1}", verInfo.dataVersion, verInfo.fileVersion);
                message += "\r\n当前允许以下标准文本版本号：\r\n";
                // Each allowed pair is listed on its own line, so the user sees which application
                // text version goes with each standard text version.
                message += string.Join("\r\n", versions.Select(item => string.Format("标准文本版本号：{0}，应用文本版本号：{1}", item.dataVersion, item.fileVersion)));
                return message;
            }
            else
            {
                // Every entry built by GetAllFileVersion in this class is an SgVerInfo, so table
                // entries take this list-based branch.
                if (version is SgVerInfo)
                {
                    SgVerInfo sgver = version as SgVerInfo;

                    // qdVersion passes if it equals any item in the entry's list. For
                    // Q-Ver1.5-2023, 1.1(2024) passes and 1.0(2018) fails.
                    if ((sgver.fileVersion != verInfo.fileVersion || !sgver.qdVersionList.Contains(verInfo.qdVersion)) || sgver.xsdVersion != verInfo.xsdVersion)
                    {
                        message = string.Format("当前文件的XSD版本号、应用文本版本号或工程量清单文件版本号与标准文本版本号【{0}】下的XSD版本号、应用文本版本号或工程量清单文件版本号不一致\r\n当前文件的XSD版本号：{1}，应用文本版本号：{2}，工程量清单文件版本号：{3}", verInfo.dataVersion, verInfo.xsdVersion, verInfo.fileVersion, verInfo.qdVersion);
                        // The accepted qdVersion values are joined with 、 so the message shows the
                        // whole allowed set for that standard text version.
                        message += string.Format("\r\n标准文本版本号【{0}】下的XSD版本号：{1}，应用文本版本号：{2}，工程量清单文件版本号：（{3}）", sgver.dataVersion, sgver.xsdVersion, sgver.fileVersion, string.Join("、", sgver.qdVersionList));
                        return message;
                    }
                }
                else
                {
                    if ((version.fileVersion != verInfo.fileVersion || version.qdVersion != verInfo.qdVersion) || version.xsdVersion != verInfo.xsdVersion)
                    {
                        message = string.Format("当前文件的XSD版本号、应用文本版本号或工程量清单文件版本号与标准文本版本号【{0}】下的XSD版本号、应用文本版本号或工程量清单文件版本号不一致\r\n当前文件的XSD版本号：{1}，应用文本版本号：{2}，工程量清单文件版本号：{3}", verInfo.dataVersion, verInfo.xsdVersion, verInfo.fileVersion, verInfo.qdVersion);
                        message += string.Format("\r\n标准文本版本号【{0}】下的XSD版本号：{1}，应用文本版本号：{2}，工程量清单文件版本号：{3}", version.dataVersion, version.xsdVersion, version.fileVersion, version.qdVersion);
                        return message;
                    }
                }
                // 修正此属性值
                verInfo.dataVersion = verInfo.dataVersion.Replace("-", "_").Replace(".", "_");
                // Every value in the qdVersionList entries is a key of GetAllQdXSDVersion, so
                // after the list check this lookup finds its key. For example, 1.1(2024) becomes
                // Ver_1_1_2024_SL.
                verInfo.qdVersion = GetAllQdXSDVersion()[verInfo.qdVersion];
                return message;

            }
        }

        /// <summary>
        /// Maps qdVersion labels as they appear in files to underscore identifiers. The dictionary
        /// is rebuilt on each call, and its keys must stay distinct because Add throws on a
        /// duplicate key.
        /// </summary>
        public Dictionary<string, string> GetAllQdXSDVersion()
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("1.0(2015)", "Ver_1_0_2015");
            data.Add("1.1(2016)", "Ver_1_1_2016");
            data.Add("1.2(2023)", "Ver_1_2_2023");
            data.Add("1.0(2018)", "Ver_1_0_2018");
            data.Add("1.1(2024)", "Ver_1_1_2024_SL");
            data.Add("Ver1.2-2020", "Ver_1_2_2020");
            data.Add("Ver1.1-2022", "Ver_1_1_2022");
            data.Add("Ver1.0-2023", "Ver_1_0_2023");
            data.Add("Ver1.1-2024", "Ver_1_1_2024");
            data.Add("2.0(2025)", "Ver_2_0_2025");
            data.Add("0", ""); // 没有匹配
            return data;
        }
    }
}
