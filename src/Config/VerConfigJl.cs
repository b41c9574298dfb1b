using System;
using System.Collections.Generic;
using System.Linq;
using Selrivik.EbidFile.Helper;

namespace Selrivik.EbidFile.Config
{
   /// <summary>
   /// Version table and checks for one family of bid files: it lists every accepted data version
   /// with its XSD and application-text versions, and validates a file's root version attributes
   /// against that list.
   /// </summary>
   public class VerConfigJl:VerConfig
    {
        /// <summary>
        /// These underscore names match what CheckFileVsesion writes back into dataVersion on
        /// success, e.g. "F-Ver2.1-2020" becomes "F_Ver2_1_2020", the value of Ver2_1_2020.
        /// </summary>
        public const string Ver1_0_2017 = "F_Ver1_0_2017";
        public const string Ver1_1_2017 = "F_Ver1_1_2017";
        public const string Ver1_2_2017 = "F_Ver1_2_2017"; 
        public const string Ver1_3_2018 = "F_Ver1_3_2018";
        public const string Ver1_4_2018 = "F_Ver1_4_2018";
        public const string Ver1_5_2018 = "F_Ver1_5_2018";
        public const string Ver1_6_2018 = "F_Ver1_6_2018";
        public const string Ver2_0_2020 = "F_Ver2_0_2020";
        public const string Ver2_1_2020 = "F_Ver2_1_2020";
        public const string Ver2_2_2020 = "F_Ver2_2_2020";
        public const string Ver2_3_2020 = "F_Ver2_3_2020";
        public const string Ver2_4_2020 = "F_Ver2_4_2020";
        public const string Ver2_5_2020 = "F_Ver2_5_2020";
        public const string Ver2_6_2020 = "F_Ver2_6_2020";
        public const string Ver2_7_2020 = "F_Ver2_7_2020";
        public const string Ver2_8_2020 = "F_Ver2_8_2020";
        public const string Ver2_9_2020 = "F_Ver2_9_2020";
        public const string Ver2_10_2020 = "F_Ver2_10_2020";
        public const string Ver2_11_2020 = "F_Ver2_11_2020";
        public const string Ver2_12_2020 = "F_Ver2_12_2020";
        /// <summary>
        /// Both package-specific lists return the full table, so in this class the FZB/FTB
        /// distinction in CheckFileVsesion does not narrow the accepted versions.
        /// </summary>
        public override List<VerInfo> GetFileVersionForZbwj()
        {

            return GetAllFileVersion();
        }
        public override List<VerInfo> GetFileVersionForTbwj()
        {
            return GetAllFileVersion();
        }
        /// <summary>
        /// A new list is built on each call, so callers may change it freely. Entries before
        /// F-Ver2.0-2020 leave fileVersion unset (null) and all share XSD Ver1.0-2017; from 2.0 on,
        /// every entry carries F-01-Ver2-2020 and Ver2.0-2020.
        /// </summary>
        public override List<VerInfo> GetAllFileVersion()
        {
            var result = new List<VerInfo>();
            result.Add(new VerInfo() { dataVersion = "F-Ver1.0-2017", xsdVersion = "Ver1.0-2017" });
            result.Add(new VerInfo() { dataVersion = "F-Ver1.1-2017", xsdVersion = "Ver1.0-2017" });
            result.Add(new VerInfo() { dataVersion = "F-Ver1.2-2017", xsdVersion = "Ver1.0-2017" });
            result.Add(new VerInfo() { dataVersion = "F-Ver1.3-2018", xsdVersion = "Ver1.0-2017" });
            result.Add(new VerInfo() { dataVersion = "F-Ver1.4-2018", xsdVersion = "Ver1.0-2017" });
            result.Add(new VerInfo() { dataVersion = "F-Ver1.5-2018", xsdVersion = "Ver1.0-2017" });
            result.Add(new VerInfo() { dataVersion = "F-Ver1.6-2018", xsdVersion = "Ver1.0-2017" });
            result.Add(new VerInfo() { dataVersion = "F-Ver2.0-2020", fileVersion = "F-01-Ver2-2020", xsdVersion = "Ver2.0-2020" });
            result.Add(new VerInfo() { dataVersion = "F-Ver2.1-2020", fileVersion = "F-01-Ver2-2020", xsdVersion = "Ver2.0-2020" });
            result.Add(new VerInfo() { dataVersion = "F-Ver2.2-2020", fileVersion = "F-01-Ver2-2020", xsdVersion = "Ver2.0-2020" });
            result.Add(new VerInfo() { dataVersion = "F-Ver2.3-2020", fileVersion = "F-01-Ver2-2020", xsdVersion = "Ver2.0-2020" });
            result.Add(new VerInfo() { dataVersion = "F-Ver2.4-2020", fileVersion = "F-01-Ver2-2020", xsdVersion = "Ver2.0-2020" });
            result.Add(new VerInfo() { dataVersion = "F-Ver2.5-2020", fileVersion = "F-01-Ver2-2020", xsdVersion = "Ver2.0-2020" });
            result.Add(new VerInfo() { dataVersion = "F-Ver2.6-2020", fileVersion = "F-01-Ver2-2020", xsdVersion = "Ver2.0-2020" });
            result.Add(new VerInfo() { dataVersion = "F-Ver2.7-2020", fileVersion = "F-01-Ver2-2020", xsdVersion = "Ver2.0-2020" });
            result.Add(new VerInfo() { dataVersion = "F-Ver2.8-2020", fileVersion = "F-01-Ver2-2020", xsdVersion = "Ver2.0-2020" });
            result.Add(new VerInfo() { dataVersion = "F-Ver2.9-2020", fileVersion = "F-01-Ver2-2020", xsdVersion = "Ver2.0-2020" });
            result.Add(new VerInfo() { dataVersion = "F-Ver2.10-2020", fileVersion = "F-01-Ver2-2020", xsdVersion = "Ver2.0-2020" });
            result.Add(new VerInfo() { dataVersion = "F-Ver2.11-2020", fileVersion = "F-01-Ver2-2020", xsdVersion = "Ver2.0-2020" });
            result.Add(new VerInfo() { dataVersion = "F-Ver2.12-2020", fileVersion = "F-01-Ver2-2020", xsdVersion = "Ver2.0-2020" });
            return result;
        }

        /// <summary>
        /// Returns the data versions that may be paired with the given one, or null for any version
        /// not in the table, including every 1.x version. Only 2.1 and 2.2 accept each other; every
        /// other key maps to a list holding just itself. The dictionary is rebuilt on every call.
        /// </summary>
        public static List<string> GetFileVersionForCheckTbwjAndZbwjAgreement(string dataVersion)
        {
            var dirt = new Dictionary<string, List<string>>();
            dirt.Add("F-Ver2.0-2020", new List<string>() { "F-Ver2.0-2020" });
            dirt.Add("F-Ver2.1-2020", new List<string>() { "F-Ver2.1-2020", "F-Ver2.2-2020" });
            dirt.Add("F-Ver2.2-2020", new List<string>() { "F-Ver2.1-2020", "F-Ver2.2-2020" });
            dirt.Add("F-Ver2.3-2020", new List<string>() { "F-Ver2.3-2020" });
            dirt.Add("F-Ver2.4-2020", new List<string>() { "F-Ver2.4-2020" });
            dirt.Add("F-Ver2.5-2020", new List<string>() { "F-Ver2.5-2020" });
            dirt.Add("F-Ver2.6-2020", new List<string>() { "F-Ver2.6-2020" });
            dirt.Add("F-Ver2.7-2020", new List<string>() { "F-Ver2.7-2020" });
            dirt.Add("F-Ver2.8-2020", new List<string>() { "F-Ver2.8-2020" });
            dirt.Add("F-Ver2.9-2020", new List<string>() { "F-Ver2.9-2020" });
            dirt.Add("F-Ver2.10-2020", new List<string>() { "F-Ver2.10-2020" });
            dirt.Add("F-Ver2.11-2020", new List<string>() { "F-Ver2.11-2020" });
            dirt.Add("F-Ver2.12-2020", new List<string>() { "F-Ver2.12-2020" });
            // Indexing with a null key would throw, so a null argument is ruled out before the
            // Contains check and the indexer are reached.
            if (dataVersion != null && dirt.Keys.Contains(dataVersion))
                return dirt[dataVersion];
            return null;
        }

        /// <summary>
        /// Returns an empty string when the version attributes pass, otherwise a user-facing
        /// message describing the first problem found. On success it also rewrites
        /// verInfo.dataVersion in place to its underscore form. isCheck switches to the full table
        /// instead of the one chosen by packageType.
        /// </summary>
        public override string CheckFileVsesion(VerInfo verInfo, WjType packageType,bool isCheck=false)
        {
            var msg = "";
            bool isNewV = false;
            // An XSD version is required for every file, old or new, so this is checked before
            // anything else.
            if (string.IsNullOrEmpty(verInfo.xsdVersion))
            {
                msg = "根节点的属性【XSD版本号】为空";
                return msg;
            }
            // A missing dataVersion skips this block and is caught later by the table lookup,
            // since no entry has a null or empty dataVersion.
            if (!string.IsNullOrEmpty(verInfo.dataVersion))
            {
                try
                {
                    // A result of zero or more against F-Ver2.0-2020 marks the file as the newer
                    // format, which must also carry an application-text version.
                    if (CheckHelper.FileVersionDbForYs(verInfo.dataVersion, "F-Ver2.0-2020") >= 0)
                    {
                        isNewV = true;
                        if (string.IsNullOrEmpty(verInfo.fileVersion))
                        {
                            msg = "根节点的属性【应用文本版本号】为空";
                            return msg;
                        }

                    }
                }
                catch (Exception)
                {
                    msg = "根节点的属性【标准文本版本号】格式错误";
                    return msg;
                }
             }


            List<VerInfo> fileVersionForZbwj = new List<VerInfo>();
            // If packageType is neither FZB nor FTB and isCheck is false, the list stays empty, so
            // every file fails the lookup below and the message lists no allowed versions.
            if (!isCheck)
            {
                if (packageType == WjType.FZB)
                    fileVersionForZbwj = GetFileVersionForZbwj();
                else if (packageType == WjType.FTB) 
                    fileVersionForZbwj = GetFileVersionForTbwj(); 
            }
            else
            {
                fileVersionForZbwj = GetAllFileVersion();
            }
         

            // Matching is exact and case-sensitive on the hyphen-and-dot form, e.g.
            // "F-Ver2.3-2020".
            var version = fileVersionForZbwj.FirstOrDefault(c => c.dataVersion == verInfo.dataVersion);
            // The failure message names the file's data version and then every data version from
            // the list chosen above, one per line.
            if (version == null)
            {
                    msg = string.Format("不支持的标准文本版本号\r\n当前文件的标准文本版本号：{0}", verInfo.dataVersion);
                    msg += "\r\n当前允许以下标准文本版本号：\r\n";
                    msg += string.Join("\r\n", fileVersionForZbwj.Select(item => string.Format("标准文本版本号：{0}", item.dataVersion)));
                return msg;
            }
            else
            {
                // New-format files must match both the XSD and the application-text version of
                // their table entry. For F-Ver2.3-2020 that is Ver2.0-2020 and F-01-Ver2-2020.
                if (isNewV)
                {
                    if (version.fileVersion != verInfo.fileVersion || version.xsdVersion != verInfo.xsdVersion)
                    {
                        msg = string.Format("当前文件的XSD版本号、应用文本版本号与标准文本版本号【{0}】下的XSD版本号、应用文本版本号不一致\r\n当前文件的XSD版本号：{1}，应用文本版本号：{2}",
                            verInfo.dataVersion, verInfo.xsdVersion, verInfo.fileVersion);
                        msg += string.Format("\r\n标准文本版本号【{0}】下的XSD版本号：{1}，应用文本版本号：{2}", version.dataVersion, version.xsdVersion, version.fileVersion);
                        return msg;
                    }
                }
                else
                {
                    // Old-format files are checked only on XSD version, which for every 1.x entry
                    // is Ver1.0-2017. Their table entries have no fileVersion to compare.
                    if (version.xsdVersion != verInfo.xsdVersion)
                    {
                        msg = string.Format("当前文件的XSD版本号与标准文本版本号【{0}】下的XSD版本号不一致\r\n当前文件的XSD版本号：{1}",
                            verInfo.dataVersion, verInfo.xsdVersion);
                        msg += string.Format("\r\n标准文本版本号【{0}】下的XSD版本号：{1}", version.dataVersion, version.xsdVersion);
                        return msg;
                    }
                }
            }

            // Reached only after a successful lookup, so dataVersion is non-null here. Callers
            // that compare against the original hyphenated value after this call will no longer
            // match, and calling the method twice on the same object fails the lookup.
            verInfo.dataVersion = verInfo.dataVersion.Replace("-", "_").Replace(".", "_");

            return msg;
        }
    }
}
