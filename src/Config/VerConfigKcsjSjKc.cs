/*
 * Holds three hard-coded tables of accepted version triples, one per VerConfig subclass with
 * prefix U, B or A, and checks a parsed VerInfo against them. Each GetAllFileVersion call builds a
 * fresh list of triples. Each triple pairs a data version with the file version and XSD version
 * that must come with it. GetFileVersionForZbwj and GetFileVersionForTbwj return either that full
 * list or a narrower one. CheckFileVsesion looks up the caller's dataVersion in GetAllFileVersion
 * and returns an empty string on success or a multi-line message on the first failure. On success
 * it rewrites verInfo.dataVersion into the underscore form used by the class's string constants,
 * so compare against those constants only after a successful check.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selrivik.EbidFile.Config
{
    #region VerConfigKcsj
    /// <summary>
    /// Accepts nine U-prefixed 2022 data versions that all share one file version and one XSD
    /// version, so only dataVersion tells them apart.
    /// </summary>
    public class VerConfigKcsj : VerConfig
    {
        /// <summary>
        /// Each constant is the underscore form that CheckFileVsesion writes back into dataVersion:
        /// "U-Ver1.0-2022" becomes "U_Ver1_0_2022", which equals this value.
        /// </summary>
        public const string Ver1_0_2022 = "U_Ver1_0_2022";

        public const string Ver1_1_2022 = "U_Ver1_1_2022";

        public const string Ver1_2_2022 = "U_Ver1_2_2022";

        public const string Ver1_3_2022 = "U_Ver1_3_2022";

        public const string Ver1_4_2022 = "U_Ver1_4_2022";

        public const string Ver1_5_2022 = "U_Ver1_5_2022";

        public const string Ver1_6_2022 = "U_Ver1_6_2022";

        public const string Ver1_7_2022 = "U_Ver1_7_2022";

        public const string Ver1_8_2022 = "U_Ver1_8_2022";

        /// <summary>
        /// 获取支持招标文件的文件版本信息
        /// </summary>
        /// <returns></returns>
        public override List<VerInfo> GetFileVersionForZbwj()
        {
            // Both package kinds accept the same full table; CheckFileVsesion in this class looks
            // in GetAllFileVersion and does not use this list.
            return GetAllFileVersion();
        }

        /// <summary>
        /// 获取支持投标文件的文件版本信息
        /// </summary>
        /// <returns></returns>
        public override List<VerInfo> GetFileVersionForTbwj()
        {
            // Same table as for Zbwj, built anew on each call.
            return GetAllFileVersion();
        }

        /// <summary>
        /// 获取支持的文件版本信息
        /// </summary>
        /// <returns></returns>
        public override List<VerInfo> GetAllFileVersion()
        {
            // A new list is built per call, so a caller may change the returned entries without
            // affecting later calls; qdVersion and qdType stay unset on every entry.
            List<VerInfo> ret = new List<VerInfo>();
            // Entry order is the order in which versions appear in CheckFileVsesion's
            // unsupported-version message. dataVersion values must stay distinct, because the
            // lookup takes the first match.
            ret.Add(new VerInfo()
            {
                dataVersion = "U-Ver1.0-2022",
                fileVersion = "U-01-Ver1-2022",
                xsdVersion = "Ver1.0-2022"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "U-Ver1.1-2022",
                fileVersion = "U-01-Ver1-2022",
                xsdVersion = "Ver1.0-2022"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "U-Ver1.2-2022",
                fileVersion = "U-01-Ver1-2022",
                xsdVersion = "Ver1.0-2022"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "U-Ver1.3-2022",
                fileVersion = "U-01-Ver1-2022",
                xsdVersion = "Ver1.0-2022"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "U-Ver1.4-2022",
                fileVersion = "U-01-Ver1-2022",
                xsdVersion = "Ver1.0-2022"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "U-Ver1.5-2022",
                fileVersion = "U-01-Ver1-2022",
                xsdVersion = "Ver1.0-2022"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "U-Ver1.6-2022",
                fileVersion = "U-01-Ver1-2022",
                xsdVersion = "Ver1.0-2022"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "U-Ver1.7-2022",
                fileVersion = "U-01-Ver1-2022",
                xsdVersion = "Ver1.0-2022"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "U-Ver1.8-2022",
                fileVersion = "U-01-Ver1-2022",
                xsdVersion = "Ver1.0-2022"
            });
            return ret;
        }

        /// <summary>
        /// 根据数据版本号返回允许的文本版本号
        /// </summary>
        /// <param name="dataVersion">数据版本号</param>
        /// <returns>文本版本号</returns>
        public static List<string> GetFileVersionForCheckTbwjAndZbwjAgreement(string dataVersion)
        {
            // The dictionary is rebuilt on every call, and each key maps to a one-item list
            // holding only itself, so a data version agrees only with an identical one. Adding the
            // same key twice would make Add throw ArgumentException on every call.
            var map = new Dictionary<string, List<string>>();
            map.Add("U-Ver1.0-2022", new List<string>() { "U-Ver1.0-2022" });
            map.Add("U-Ver1.1-2022", new List<string>() { "U-Ver1.1-2022" });
            map.Add("U-Ver1.2-2022", new List<string>() { "U-Ver1.2-2022" });
            map.Add("U-Ver1.3-2022", new List<string>() { "U-Ver1.3-2022" });
            map.Add("U-Ver1.4-2022", new List<string>() { "U-Ver1.4-2022" });
            map.Add("U-Ver1.5-2022", new List<string>() { "U-Ver1.5-2022" });
            map.Add("U-Ver1.6-2022", new List<string>() { "U-Ver1.6-2022" });
            map.Add("U-Ver1.7-2022", new List<string>() { "U-Ver1.7-2022" });
            map.Add("U-Ver1.8-2022", new List<string>() { "U-Ver1.8-2022" });

            // The lookup is exact and case-sensitive on the hyphen-and-dot form. The underscore
            // form written by CheckFileVsesion, e.g. "U_Ver1_1_2022", finds no key and yields
            // null, as does any unknown version.
            if (map.Keys.Contains(dataVersion)) return map[dataVersion];
            return null;
        }



        /// <summary>
        /// 文本版本对比
        /// </summary>
        /// <param name="verInfo">文本版本信息</param>
        /// <param name="packageType">类型：开评标包/开标包</param>                
        /// <param name="isCheck">对比是否严格，true(严格)，跟部标保持一致，false(非严格)</param>
        /// <returns>错误信息</returns>
        public override string CheckFileVsesion(VerInfo verInfo, WjType packageType, bool isCheck = false)
        {
            // An empty string is the success result; any non-empty return is a message whose lines
            // are separated by CRLF.
            string err = "";
            // Presence checks run before the lookup and stop at the first blank field, XSD version
            // first, so a file missing both reports only the XSD version. verInfo itself must not
            // be null, or this access throws.
            if (string.IsNullOrEmpty(verInfo.xsdVersion))
            {
                err = $"根节点的属性【XSD版本号】为空";
                return err;
            }
            if (string.IsNullOrEmpty(verInfo.fileVersion))
            {
                err = $"根节点的属性【应用文本版本号】为空";
                return err;
            }

            // dataVersion is not checked for blank; a null or empty value matches no entry and
            // falls into the unsupported-version message.
            var store = GetAllFileVersion();
            var node = store.FirstOrDefault(c => c.dataVersion == verInfo.dataVersion);
            if (node == null)
            {
                // The message shows dataVersion as received, because the underscore rewrite
                // happens only after every check passes.
                err = $"不支持的标准文本版本号\r\n当前文件的标准文本版本号：{verInfo.dataVersion}";
                err += "\r\n当前允许以下标准文本版本号：\r\n";

                // Lists every accepted data version, one per line, in table order.
                err += string.Join("\r\n", store.Select(item => $"标准文本版本号：{item.dataVersion}"));
                return err;
            }

            // The file's fileVersion and xsdVersion must both equal the values paired with its
            // data version. For example, "U-Ver1.4-2022" with xsdVersion "Ver1.1-2022" fails even
            // though fileVersion matches.
            if ((node.fileVersion != verInfo.fileVersion) || (node.xsdVersion != verInfo.xsdVersion))
            {
                err = $"当前文件的XSD版本号、应用文本版本号与标准文本版本号【{verInfo.dataVersion}】下的XSD版本号、应用文本版本号不一致\r\n当前文件的XSD版本号：{verInfo.xsdVersion}，应用文本版本号：{ verInfo.fileVersion}";
                err += $"\r\n标准文本版本号【{node.dataVersion}】下的XSD版本号：{node.xsdVersion}，应用文本版本号：{ node.fileVersion}";
                return err;
            }

            // Reached only when all checks pass: hyphens and dots become underscores, so
            // "U-Ver1.8-2022" becomes "U_Ver1_8_2022", the value of Ver1_8_2022. This changes the
            // caller's object, and a second call on the same object then fails the lookup, since
            // the table holds only the hyphenated form.
            verInfo.dataVersion = verInfo.dataVersion.Replace("-", "_").Replace(".", "_");
            return err;

        }
    }
    #endregion

    #region VerConfigSj
    /// <summary>
    /// Accepts B-prefixed data versions 1.3 to 1.15 of 2020 and 2.0 to 2.2 of 2025. Unlike the U
    /// table, the file version differs between the two groups, while the XSD version is the same
    /// for both.
    /// </summary>
    public class VerConfigSj : VerConfig
    {
        /// <summary>
        /// Underscore forms written back by CheckFileVsesion; "B-Ver1.10-2020" becomes
        /// "B_Ver1_10_2020", so two-digit minor numbers keep both digits.
        /// </summary>
        public const string Ver1_3_2020 = "B_Ver1_3_2020";

        public const string Ver1_4_2020 = "B_Ver1_4_2020";

        public const string Ver1_5_2020 = "B_Ver1_5_2020";

        public const string Ver1_6_2020 = "B_Ver1_6_2020";

        public const string Ver1_7_2020 = "B_Ver1_7_2020";

        public const string Ver1_8_2020 = "B_Ver1_8_2020";

        public const string Ver1_9_2020 = "B_Ver1_9_2020";

        public const string Ver1_10_2020 = "B_Ver1_10_2020";

        public const string Ver1_11_2020 = "B_Ver1_11_2020";

        public const string Ver1_12_2020 = "B_Ver1_12_2020";

        public const string Ver1_13_2020 = "B_Ver1_13_2020";

        public const string Ver1_14_2020 = "B_Ver1_14_2020";
        
        public const string Ver1_15_2020 = "B_Ver1_15_2020";

        /// <summary>
        /// The 2025 constants follow the same pattern; their table entries pair with file version
        /// "B-02-Ver1-2025".
        /// </summary>
        public const string Ver2_0_2025 = "B_Ver2_0_2025";

        public const string Ver2_1_2025 = "B_Ver2_1_2025";

        public const string Ver2_2_2025 = "B_Ver2_2_2025";

        /// <summary>
        /// 获取支持招标文件的文件版本信息
        /// </summary>
        /// <returns></returns>
        public override List<VerInfo> GetFileVersionForZbwj()
        {
            // As in the U class, both package kinds get the full table, built anew per call.
            return GetAllFileVersion();
        }

        /// <summary>
        /// 获取支持投标文件的文件版本信息
        /// </summary>
        /// <returns></returns>
        public override List<VerInfo> GetFileVersionForTbwj()
        {
            return GetAllFileVersion();
        }

        /// <summary>
        /// 获取支持的文件版本信息
        /// </summary>
        /// <returns></returns>
        public override List<VerInfo> GetAllFileVersion()
        {
            // Sixteen entries: the first thirteen share "B-01-Ver1-2020", the last three share
            // "B-02-Ver1-2025", and all use XSD "Ver1.0-2020".
            List<VerInfo> ret = new List<VerInfo>();
            ret.Add(new VerInfo()
            {
                dataVersion = "B-Ver1.3-2020",
                fileVersion = "B-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "B-Ver1.4-2020",
                fileVersion = "B-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "B-Ver1.5-2020",
                fileVersion = "B-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "B-Ver1.6-2020",
                fileVersion = "B-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "B-Ver1.7-2020",
                fileVersion = "B-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "B-Ver1.8-2020",
                fileVersion = "B-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "B-Ver1.9-2020",
                fileVersion = "B-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "B-Ver1.10-2020",
                fileVersion = "B-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "B-Ver1.11-2020",
                fileVersion = "B-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "B-Ver1.12-2020",
                fileVersion = "B-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "B-Ver1.13-2020",
                fileVersion = "B-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "B-Ver1.14-2020",
                fileVersion = "B-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "B-Ver1.15-2020",
                fileVersion = "B-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            // The pairing is checked per entry, so a file claiming "B-Ver2.0-2025" but carrying
            // file version "B-01-Ver1-2020" is rejected by CheckFileVsesion's consistency check.
            ret.Add(new VerInfo()
            {
                dataVersion = "B-Ver2.0-2025",
                fileVersion = "B-02-Ver1-2025",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "B-Ver2.1-2025",
                fileVersion = "B-02-Ver1-2025",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "B-Ver2.2-2025",
                fileVersion = "B-02-Ver1-2025",
                xsdVersion = "Ver1.0-2020"
            });

            return ret;
        }

        /// <summary>
        /// 根据数据版本号返回允许的文本版本号
        /// </summary>
        /// <param name="dataVersion">数据版本号</param>
        /// <returns>文本版本号</returns>
        public static List<string> GetFileVersionForCheckTbwjAndZbwjAgreement(string dataVersion)
        {
            // Same self-mapping scheme as the U class: each of the sixteen data versions agrees
            // only with itself.
            var map = new Dictionary<string, List<string>>();
            map.Add("B-Ver1.3-2020", new List<string>() { "B-Ver1.3-2020" });
            map.Add("B-Ver1.4-2020", new List<string>() { "B-Ver1.4-2020" });
            map.Add("B-Ver1.5-2020", new List<string>() { "B-Ver1.5-2020" });
            map.Add("B-Ver1.6-2020", new List<string>() { "B-Ver1.6-2020" });
            map.Add("B-Ver1.7-2020", new List<string>() { "B-Ver1.7-2020" });
            map.Add("B-Ver1.8-2020", new List<string>() { "B-Ver1.8-2020" });
            map.Add("B-Ver1.9-2020", new List<string>() { "B-Ver1.9-2020" });
            map.Add("B-Ver1.10-2020", new List<string>() { "B-Ver1.10-2020" });
            map.Add("B-Ver1.11-2020", new List<string>() { "B-Ver1.11-2020" });
            map.Add("B-Ver1.12-2020", new List<string>() { "B-Ver1.12-2020" });
            map.Add("B-Ver1.13-2020", new List<string>() { "B-Ver1.13-2020" });
            map.Add("B-Ver1.14-2020", new List<string>() { "B-Ver1.14-2020" });
            map.Add("B-Ver1.15-2020", new List<string>() { "B-Ver1.15-2020" });
            map.Add("B-Ver2.0-2025", new List<string>() { "B-Ver2.0-2025" });
            map.Add("B-Ver2.1-2025", new List<string>() { "B-Ver2.1-2025" });
            map.Add("B-Ver2.2-2025", new List<string>() { "B-Ver2.2-2025" });




            // Unknown keys, and underscore-form input such as "B_Ver1_5_2020", give null.
            if (map.Keys.Contains(dataVersion)) return map[dataVersion];
            return null;
        }



        /// <summary>
        /// 文本版本对比
        /// </summary>
        /// <param name="verInfo">文本版本信息</param>
        /// <param name="packageType">类型：开评标包/开标包</param>                
        /// <param name="isCheck">对比是否严格，true(严格)，跟部标保持一致，false(非严格)</param>
        /// <returns>错误信息</returns>
        public override string CheckFileVsesion(VerInfo verInfo, WjType packageType, bool isCheck = false)
        {
            // Success is the empty string; each failure branch returns its message at once, so
            // only one problem is reported per call.
            string err = "";
            if (string.IsNullOrEmpty(verInfo.xsdVersion))
            {
                err = $"根节点的属性【XSD版本号】为空";
                return err;
            }
            if (string.IsNullOrEmpty(verInfo.fileVersion))
            {
                err = $"根节点的属性【应用文本版本号】为空";
                return err;
            }

            // The lookup uses the full sixteen-entry table, so 2020 and 2025 versions go through
            // the same path.
            var store = GetAllFileVersion();
            var node = store.FirstOrDefault(c => c.dataVersion == verInfo.dataVersion);
            if (node == null)
            {
                err = $"不支持的标准文本版本号\r\n当前文件的标准文本版本号：{verInfo.dataVersion}";
                err += "\r\n当前允许以下标准文本版本号：\r\n";

                err += string.Join("\r\n", store.Select(item => $"标准文本版本号：{item.dataVersion}"));
                return err;
            }

            // Example: "B-Ver1.12-2020" requires fileVersion "B-01-Ver1-2020" and xsdVersion
            // "Ver1.0-2020"; on mismatch the message shows both the file's pair and the expected
            // pair.
            if ((node.fileVersion != verInfo.fileVersion) || (node.xsdVersion != verInfo.xsdVersion))
            {
                err = $"当前文件的XSD版本号、应用文本版本号与标准文本版本号【{verInfo.dataVersion}】下的XSD版本号、应用文本版本号不一致\r\n当前文件的XSD版本号：{verInfo.xsdVersion}，应用文本版本号：{ verInfo.fileVersion}";
                err += $"\r\n标准文本版本号【{node.dataVersion}】下的XSD版本号：{node.xsdVersion}，应用文本版本号：{ node.fileVersion}";
                return err;
            }

            // "B-Ver2.1-2025" becomes "B_Ver2_1_2025", the value of Ver2_1_2025; the change is
            // made on the caller's object.
            verInfo.dataVersion = verInfo.dataVersion.Replace("-", "_").Replace(".", "_");
            return err;

        }
    }
    #endregion

    #region VerConfigKc
    /// <summary>
    /// Accepts A-prefixed data versions 1.2 to 1.10 of 2020. Unlike the other two classes, the
    /// per-package lists here are narrower than the full table.
    /// </summary>
    public class VerConfigKc : VerConfig
    {               
        /// <summary>
        /// Underscore forms of the nine accepted data versions; for example, "A-Ver1.9-2020" maps
        /// to "A_Ver1_9_2020".
        /// </summary>
        public const string Ver1_2_2020 = "A_Ver1_2_2020";
        
        public const string Ver1_3_2020 = "A_Ver1_3_2020";
        
        public const string Ver1_4_2020 = "A_Ver1_4_2020";
        
        public const string Ver1_5_2020 = "A_Ver1_5_2020";
        
        public const string Ver1_6_2020 = "A_Ver1_6_2020";
        
        public const string Ver1_7_2020 = "A_Ver1_7_2020";
        
        public const string Ver1_8_2020 = "A_Ver1_8_2020";
        
        public const string Ver1_9_2020 = "A_Ver1_9_2020";
        
        public const string Ver1_10_2020 = "A_Ver1_10_2020";


        /// <summary>
        /// 获取支持招标文件的文件版本信息
        /// </summary>
        /// <returns></returns>
        public override List<VerInfo> GetFileVersionForZbwj()
        {
            // Lists only data version 1.2. CheckFileVsesion does not use this list; it checks
            // against all nine entries of GetAllFileVersion.
            List<VerInfo> ret = new List<VerInfo>();
            ret.Add(new VerInfo()
            {
                dataVersion = "A-Ver1.2-2020",
                fileVersion = "A-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            return ret;
        }

        /// <summary>
        /// 获取支持投标文件的文件版本信息
        /// </summary>
        /// <returns></returns>
        public override List<VerInfo> GetFileVersionForTbwj()
        {
            // Same single entry as the Zbwj list, built as a separate list on each call.
            List<VerInfo> ret = new List<VerInfo>();
            ret.Add(new VerInfo()
            {
                dataVersion = "A-Ver1.2-2020",
                fileVersion = "A-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            return ret;
        }

        /// <summary>
        /// 获取支持的文件版本信息
        /// </summary>
        /// <returns></returns>
        public override List<VerInfo> GetAllFileVersion()
        {
            // Nine entries, all sharing file version "A-01-Ver1-2020" and XSD "Ver1.0-2020"; the
            // first matches the single entry of the Zbwj and Tbwj lists.
            List<VerInfo> ret = new List<VerInfo>();
            ret.Add(new VerInfo()
            {
                dataVersion = "A-Ver1.2-2020",
                fileVersion = "A-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "A-Ver1.3-2020",
                fileVersion = "A-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "A-Ver1.4-2020",
                fileVersion = "A-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "A-Ver1.5-2020",
                fileVersion = "A-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "A-Ver1.6-2020",
                fileVersion = "A-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "A-Ver1.7-2020",
                fileVersion = "A-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "A-Ver1.8-2020",
                fileVersion = "A-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "A-Ver1.9-2020",
                fileVersion = "A-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });
            ret.Add(new VerInfo()
            {
                dataVersion = "A-Ver1.10-2020",
                fileVersion = "A-01-Ver1-2020",
                xsdVersion = "Ver1.0-2020"
            });

            return ret;
        }

        /// <summary>
        /// 根据数据版本号返回允许的文本版本号
        /// </summary>
        /// <param name="dataVersion">数据版本号</param>
        /// <returns>文本版本号</returns>
        public static List<string> GetFileVersionForCheckTbwjAndZbwjAgreement(string dataVersion)
        {
            // Self-mapping like the other classes. The key set matches GetAllFileVersion's nine
            // data versions, so any version accepted by CheckFileVsesion also has an entry here
            // while it is still in hyphenated form.
            var map = new Dictionary<string, List<string>>();
            map.Add("A-Ver1.2-2020", new List<string>() { "A-Ver1.2-2020" });
            map.Add("A-Ver1.3-2020", new List<string>() { "A-Ver1.3-2020" });
            map.Add("A-Ver1.4-2020", new List<string>() { "A-Ver1.4-2020" });
            map.Add("A-Ver1.5-2020", new List<string>() { "A-Ver1.5-2020" });
            map.Add("A-Ver1.6-2020", new List<string>() { "A-Ver1.6-2020" });
            map.Add("A-Ver1.7-2020", new List<string>() { "A-Ver1.7-2020" });
            map.Add("A-Ver1.8-2020", new List<string>() { "A-Ver1.8-2020" });
            map.Add("A-Ver1.9-2020", new List<string>() { "A-Ver1.9-2020" });
            map.Add("A-Ver1.10-2020", new List<string>() { "A-Ver1.10-2020" });
            // Returns null for unknown or underscore-form input.
            if (map.Keys.Contains(dataVersion)) return map[dataVersion];
            return null;
        }




        /// <summary>
        /// 文本版本对比
        /// </summary>
        /// <param name="verInfo">文本版本信息</param>
        /// <param name="packageType">类型：开评标包/开标包</param>                
        /// <param name="isCheck">对比是否严格，true(严格)，跟部标保持一致，false(非严格)</param>
        /// <returns>错误信息</returns>
        public override string CheckFileVsesion(VerInfo verInfo, WjType packageType, bool isCheck = false)
        {
            // Same step order as the other classes: blank XSD version, blank file version, unknown
            // data version, mismatched pairing, then rewrite.
            string err = "";
            if (string.IsNullOrEmpty(verInfo.xsdVersion))
            {
                err = $"根节点的属性【XSD版本号】为空";
                return err;
            }
            if (string.IsNullOrEmpty(verInfo.fileVersion))
            {
                err = $"根节点的属性【应用文本版本号】为空";
                return err;
            }

            var store = GetAllFileVersion();
            var node = store.FirstOrDefault(c => c.dataVersion == verInfo.dataVersion);
            if (node == null)
            {
                err = $"不支持的标准文本版本号\r\n当前文件的标准文本版本号：{verInfo.dataVersion}";
                err += "\r\n当前允许以下标准文本版本号：\r\n";

                // The list comes from the nine-entry table, not the single-entry per-package
                // lists.
                err += string.Join("\r\n", store.Select(item => $"标准文本版本号：{item.dataVersion}"));
                return err;
            }

            if ((node.fileVersion != verInfo.fileVersion) || (node.xsdVersion != verInfo.xsdVersion))
            {
                err = $"当前文件的XSD版本号、应用文本版本号与标准文本版本号【{verInfo.dataVersion}】下的XSD版本号、应用文本版本号不一致\r\n当前文件的XSD版本号：{verInfo.xsdVersion}，应用文本版本号：{ verInfo.fileVersion}";
                err += $"\r\n标准文本版本号【{node.dataVersion}】下的XSD版本号：{node.xsdVersion}，应用文本版本号：{ node.fileVersion}";
                return err;
            }

            // On success "A-Ver1.10-2020" becomes "A_Ver1_10_2020". Every dot and hyphen is
            // replaced, not only the first, because string.Replace replaces all occurrences.
            verInfo.dataVersion = verInfo.dataVersion.Replace("-", "_").Replace(".", "_");
            return err;

        }
    }
    #endregion

    /// <summary>
    /// 版本信息
    /// </summary>
    public class VerInfo
    {
        /// <summary>
        /// 数据版本
        /// </summary>
        public string dataVersion { get; set; }

        /// <summary>
        /// 文件结构版本
        /// </summary>
        public string fileVersion { get; set; }

        /// <summary>
        /// 清单版本
        /// </summary>
        public string qdVersion { get; set; }

        /// <summary>
        /// 清单类型
        /// </summary>
        public EnumClass.QdType qdType { get; set; }

        /// <summary>
        /// XSD版本
        /// </summary>
        public string xsdVersion { get; set;}
    }

    /// <summary>
    /// Extends VerInfo with a list of qdVersion strings alongside the single inherited qdVersion;
    /// none of the version tables here create it.
    /// </summary>
    public class SgVerInfo : VerInfo
    {
        public List<string> qdVersionList { get; set; }
    }
}
