/*
 * Hard-coded version tables, and checks of the version attributes read from a file against them.
 * GetAllFileVersion is the master table. CheckFileVsesion finds the row whose dataVersion and
 * fileVersion both match, then compares the remaining fields. On success it rewrites the caller's
 * VerInfo in place into the underscore form used by the Ver_ constants and into the XSD names from
 * GetAllQdXSDVersion. CheckQdVersion reads a version string from a Qd stream through QDCheckBase
 * and maps it through one of three string dictionaries, reporting the outcome as a result code.
 * Every table is rebuilt on each call, so the methods share no state and can be called in any
 * order.
 */
using Selrivik.EbidFile.QdCheck;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace Selrivik.EbidFile.Config
{
    /// <summary>
    /// 广东文件版本配置
    /// </summary>
    public class VerConfigSg : VerConfig
    {
        /// <summary>
        /// Returns a fresh list of twelve rows: dataVersion C-Ver1.14-2019 through C-Ver1.20-2019
        /// and C-Ver2.0-2020 through C-Ver2.4-2020. Each row carries the same four field values as
        /// the row with that dataVersion in GetAllFileVersion. Nothing links the two tables, so an
        /// edit to one does not reach the other. Callers get a new list every time and may change
        /// it without affecting later calls.
        /// </summary>
        public override List<VerInfo> GetFileVersionForZbwj()
        {
            List<VerInfo> lstVer = new List<VerInfo>();
            // All seven 1.x rows share fileVersion C-01-Ver1-2019 and qdVersion 1.1(2016); only
            // dataVersion differs between them.
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.14-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.15-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.16-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.17-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.18-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.19-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.20-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            // From C-Ver2.0-2020 the rows switch to fileVersion C-02-Ver1-2020 and to a Qd version
            // in the Ver1.x-2020 form, which both GetXSDVersionForZbQd and GetXSDVersionForTbQd
            // map to Ver_ names.
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.0-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.1-2020", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.1-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.1-2020", xsdVersion = "Ver3.0-2019" });
            // The Qd version steps from Ver1.1-2020 to Ver1.2-2020 at C-Ver2.2-2020 while
            // fileVersion stays the same, so the Qd version cannot be inferred from fileVersion
            // alone.
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.2-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.2-2020", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.3-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.2-2020", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.4-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.2-2020", xsdVersion = "Ver3.0-2019" });
            return lstVer;
        }
        /// <summary>
        /// Returns eleven rows: the rows of GetFileVersionForZbwj without C-Ver1.14-2019, so a file
        /// of that data version appears in the Zbwj table but not here. The values match
        /// GetAllFileVersion row for row, and a new list is built on each call.
        /// </summary>
        public override List<VerInfo> GetFileVersionForTbwj()
        {
            List<VerInfo> lstVer = new List<VerInfo>();
            // The list starts at C-Ver1.15-2019; leaving out the 1.14 row is the only difference
            // from the Zbwj table.
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.15-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.16-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.17-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.18-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.19-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.20-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.0-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.1-2020", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.1-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.1-2020", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.2-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.2-2020", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.3-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.2-2020", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.4-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.2-2020", xsdVersion = "Ver3.0-2019" });
            return lstVer;
        }
        /// <summary>
        /// Returns the seven 1.x rows, C-Ver1.14-2019 through C-Ver1.20-2019, with no 2.x rows;
        /// they equal the first seven rows of GetFileVersionForZbwj. The method carries no
        /// override, so a call through a VerConfig-typed reference does not dispatch to it.
        /// </summary>
        public List<VerInfo> GetFileVersionForZgyswj()
        {
            List<VerInfo> lstVer = new List<VerInfo>();
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.14-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.15-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.16-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.17-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.18-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.19-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.20-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            return lstVer;
        }
        /// <summary>
        /// Returns six rows, C-Ver1.15-2019 through C-Ver1.20-2019. This is GetFileVersionForZgyswj
        /// without its first row, in the same way the Tbwj table drops C-Ver1.14-2019 from the Zbwj
        /// table. Like the method above, it is not an override.
        /// </summary>
        public List<VerInfo> GetFileVersionForZgyssqwj()
        {
            List<VerInfo> lstVer = new List<VerInfo>();
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.15-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.16-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.17-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.18-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.19-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.20-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            return lstVer;
        }
        /// <summary>
        /// Each constant is a dataVersion from GetAllFileVersion with every hyphen and dot turned
        /// into an underscore; for example, C-Ver1.4-2019 becomes C_Ver1_4_2019. That is the form
        /// CheckFileVsesion writes back into VerInfo.dataVersion on success. There is one constant
        /// for each dataVersion in GetAllFileVersion, so code comparing a checked VerInfo with
        /// these names must use the converted value, not the raw attribute.
        /// </summary>
        public const string Ver_1_4_2019 = "C_Ver1_4_2019";
        public const string Ver_1_5_2019 = "C_Ver1_5_2019";
        public const string Ver_1_6_2019 = "C_Ver1_6_2019";
        /// <summary>
        /// As in GetAllFileVersion, no constant exists for 1.7 through 1.9. A file declaring one of
        /// those data versions is rejected by CheckFileVsesion before any conversion happens.
        /// </summary>
        public const string Ver_1_10_2019 = "C_Ver1_10_2019";
        public const string Ver_1_11_2019 = "C_Ver1_11_2019";
        public const string Ver_1_12_2019 = "C_Ver1_12_2019";
        public const string Ver_1_13_2019 = "C_Ver1_13_2019";
        public const string Ver_1_14_2019 = "C_Ver1_14_2019";
        public const string Ver_1_15_2019 = "C_Ver1_15_2019";
        public const string Ver_1_16_2019 = "C_Ver1_16_2019";
        public const string Ver_1_17_2019 = "C_Ver1_17_2019";
        public const string Ver_1_18_2019 = "C_Ver1_18_2019";
        public const string Ver_1_19_2019 = "C_Ver1_19_2019";
        public const string Ver_1_20_2019 = "C_Ver1_20_2019";
        public const string Ver_1_21_2019 = "C_Ver1_21_2019";
        public const string Ver_1_22_2019 = "C_Ver1_22_2019";
        public const string Ver_1_23_2019 = "C_Ver1_23_2019";
        public const string Ver_1_24_2019 = "C_Ver1_24_2019";
        public const string Ver_1_25_2019 = "C_Ver1_25_2019";
        public const string Ver_1_26_2019 = "C_Ver1_26_2019";
        public const string Ver_1_27_2019 = "C_Ver1_27_2019";
        public const string Ver_1_28_2019 = "C_Ver1_28_2019";
        public const string Ver_1_29_2019 = "C_Ver1_29_2019";
        public const string Ver_1_30_2019 = "C_Ver1_30_2019";
        public const string Ver_1_31_2019 = "C_Ver1_31_2019";
        public const string Ver_1_32_2019 = "C_Ver1_32_2019";
        public const string Ver_1_33_2019 = "C_Ver1_33_2019";
        public const string Ver_1_34_2019 = "C_Ver1_34_2019";
        public const string Ver_1_35_2019 = "C_Ver1_35_2019";
        public const string Ver_1_36_2019 = "C_Ver1_36_2019";
        public const string Ver_1_37_2019 = "C_Ver1_37_2019";
        public const string Ver_1_38_2019 = "C_Ver1_38_2019";
        public const string Ver_1_39_2019 = "C_Ver1_39_2019";
        public const string Ver_1_40_2019 = "C_Ver1_40_2019";
        public const string Ver_1_41_2019 = "C_Ver1_41_2019";
        public const string Ver_1_42_2019 = "C_Ver1_42_2019";
        public const string Ver_1_43_2019 = "C_Ver1_43_2019";
        public const string Ver_1_44_2019 = "C_Ver1_44_2019";
        public const string Ver_1_45_2019 = "C_Ver1_45_2019";
        /// <summary>
        /// Series 2 starts here; its names, such as C_Ver2_0_2020, come from rows whose fileVersion
        /// is C-02-Ver1-2020.
        /// </summary>
        public const string Ver_2_0_2020 = "C_Ver2_0_2020";
        public const string Ver_2_1_2020 = "C_Ver2_1_2020";
        public const string Ver_2_2_2020 = "C_Ver2_2_2020";
        public const string Ver_2_3_2020 = "C_Ver2_3_2020";
        public const string Ver_2_4_2020 = "C_Ver2_4_2020";
        public const string Ver_2_5_2020 = "C_Ver2_5_2020";
        public const string Ver_2_6_2020 = "C_Ver2_6_2020";
        public const string Ver_2_7_2020 = "C_Ver2_7_2020";
        public const string Ver_2_8_2020 = "C_Ver2_8_2020";
        public const string Ver_2_9_2020 = "C_Ver2_9_2020";
        /// <summary>
        /// Series 3 starts at 3.3, matching the first 3.x row of GetAllFileVersion and of the table
        /// in GetFileVersionForCheckTbwjAndZbwjAgreement.
        /// </summary>
        public const string Ver_3_3_2021 = "C_Ver3_3_2021";
        public const string Ver_3_4_2021 = "C_Ver3_4_2021";
        public const string Ver_3_5_2021 = "C_Ver3_5_2021";
        public const string Ver_3_6_2021 = "C_Ver3_6_2021";
        public const string Ver_3_7_2021 = "C_Ver3_7_2021";
        public const string Ver_3_8_2021 = "C_Ver3_8_2021";
        public const string Ver_3_9_2021 = "C_Ver3_9_2021";
        public const string Ver_3_10_2021 = "C_Ver3_10_2021";
        public const string Ver_3_11_2021 = "C_Ver3_11_2021";
        public const string Ver_3_12_2021 = "C_Ver3_12_2021";
        public const string Ver_3_13_2021 = "C_Ver3_13_2021";
        public const string Ver_3_14_2021 = "C_Ver3_14_2021";
        public const string Ver_3_15_2021 = "C_Ver3_15_2021";
        public const string Ver_3_16_2021 = "C_Ver3_16_2021";
        public const string Ver_3_17_2021 = "C_Ver3_17_2021";
        public const string Ver_3_18_2021 = "C_Ver3_18_2021";
        public const string Ver_3_19_2021 = "C_Ver3_19_2021";
        public const string Ver_3_20_2021 = "C_Ver3_20_2021";
        public const string Ver_3_21_2021 = "C_Ver3_21_2021";
        public const string Ver_3_22_2021 = "C_Ver3_22_2021";
        public const string Ver_3_23_2021 = "C_Ver3_23_2021";
        /// <summary>
        /// Series 4 starts at 4.4, matching the first 4.x row of GetAllFileVersion.
        /// </summary>
        public const string Ver_4_4_2021 = "C_Ver4_4_2021";
        public const string Ver_4_5_2021 = "C_Ver4_5_2021";
        public const string Ver_4_6_2021 = "C_Ver4_6_2021";
        public const string Ver_4_7_2021 = "C_Ver4_7_2021";
        public const string Ver_4_8_2021 = "C_Ver4_8_2021";
        public const string Ver_4_9_2021 = "C_Ver4_9_2021";
        public const string Ver_4_10_2021 = "C_Ver4_10_2021";
        public const string Ver_4_11_2021 = "C_Ver4_11_2021";
        public const string Ver_4_12_2021 = "C_Ver4_12_2021";
        public const string Ver_4_13_2021 = "C_Ver4_13_2021";
        public const string Ver_4_14_2021 = "C_Ver4_14_2021";
        public const string Ver_4_15_2021 = "C_Ver4_15_2021";
        public const string Ver_4_16_2021 = "C_Ver4_16_2021";
        public const string Ver_4_17_2021 = "C_Ver4_17_2021";
        public const string Ver_4_18_2021 = "C_Ver4_18_2021";
        public const string Ver_4_19_2021 = "C_Ver4_19_2021";
        public const string Ver_4_20_2021 = "C_Ver4_20_2021";
        public const string Ver_4_21_2021 = "C_Ver4_21_2021";
        /// <summary>
        /// Series 5 starts at 5.1 and runs through 5.16, the same range as the 5.x rows of
        /// GetAllFileVersion.
        /// </summary>
        public const string Ver_5_1_2021 = "C_Ver5_1_2021";
        public const string Ver_5_2_2021 = "C_Ver5_2_2021";
        public const string Ver_5_3_2021 = "C_Ver5_3_2021";
        public const string Ver_5_4_2021 = "C_Ver5_4_2021";
        public const string Ver_5_5_2021 = "C_Ver5_5_2021";
        public const string Ver_5_6_2021 = "C_Ver5_6_2021";
        public const string Ver_5_7_2021 = "C_Ver5_7_2021";
        public const string Ver_5_8_2021 = "C_Ver5_8_2021";
        public const string Ver_5_9_2021 = "C_Ver5_9_2021";
        public const string Ver_5_10_2021 = "C_Ver5_10_2021";
        public const string Ver_5_11_2021 = "C_Ver5_11_2021";
        public const string Ver_5_12_2021 = "C_Ver5_12_2021";
        public const string Ver_5_13_2021 = "C_Ver5_13_2021";
        public const string Ver_5_14_2021 = "C_Ver5_14_2021";
        public const string Ver_5_15_2021 = "C_Ver5_15_2021";
        public const string Ver_5_16_2021 = "C_Ver5_16_2021";
        /// <summary>
        /// Series 7 closes the list; neither the constants nor GetAllFileVersion have a series 6.
        /// </summary>
        public const string Ver_7_1_2022 = "C_Ver7_1_2022";
        public const string Ver_7_2_2022 = "C_Ver7_2_2022";
        public const string Ver_7_3_2022 = "C_Ver7_3_2022";
        public const string Ver_7_4_2022 = "C_Ver7_4_2022";
        public const string Ver_7_5_2022 = "C_Ver7_5_2022";
        /// <summary>
        /// Maps a (dataVersion, fileVersion) pair to the list of dataVersion strings grouped with
        /// it, and returns null when no row has both values. Only those two fields are compared;
        /// qdVersion and xsdVersion on the argument are ignored. The argument must not be null,
        /// because the lookup reads its fields as soon as the first key is tested. The table and
        /// every returned list are new on each call, so a caller may modify the result freely.
        /// </summary>
        public static List<string> GetFileVersionForCheckTbwjAndZbwjAgreement(VerInfo version)
        {
            // The caller's object is matched to a key by comparing fields. The found key instance
            // is then used as the index, so the lookup works whatever equality VerInfo defines.
            Dictionary<VerInfo, List<string>> dicFileVersionInfo = new Dictionary<VerInfo, List<string>>();
            // The table starts at C-Ver1.12-2019. GetAllFileVersion also accepts 1.4 to 1.6, 1.10
            // and 1.11, but those pairs return null here, even though CheckFileVsesion accepts
            // them.
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.12-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.12-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.13-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.13-2019" });
            // Most rows map a version to a list holding only itself, but 1.14 and 1.15 map to a
            // run that starts at 1.13 and ends at themselves. Looking up C-Ver1.15-2019 with
            // C-01-Ver1-2019 returns C-Ver1.13-2019, C-Ver1.14-2019 and C-Ver1.15-2019. The
            // grouping is one-way, since the 1.13 row lists only itself.
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.14-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.13-2019", "C-Ver1.14-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.15-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.13-2019", "C-Ver1.14-2019", "C-Ver1.15-2019" });
            // 1.16 and 1.17 each return the same two-item list, so the grouping between them holds
            // in both directions.
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.16-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.16-2019", "C-Ver1.17-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.17-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.16-2019", "C-Ver1.17-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.18-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.18-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.19-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.19-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.20-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.20-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.21-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.21-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.22-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.22-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.23-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.23-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.24-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.24-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.25-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.25-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.26-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.26-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.27-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.27-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.28-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.28-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.29-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.29-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.30-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.30-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.31-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.31-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.32-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.32-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.33-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.33-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.34-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.34-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.35-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.35-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.36-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.36-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.37-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.37-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.38-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.38-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.39-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.39-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.40-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.40-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.41-2019", fileVersion = "C-01-Ver1-2019" }, new List<string>() { "C-Ver1.41-2019" });
            // From C-Ver1.42-2019 each row has its own fileVersion: C-01-Ver1.1-2019, then Ver1.2,
            // Ver1.3 and Ver1.4. A pair such as C-Ver1.42-2019 with C-01-Ver1-2019 therefore finds
            // no key, and the method returns null.
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.42-2019", fileVersion = "C-01-Ver1.1-2019" }, new List<string>() { "C-Ver1.42-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.43-2019", fileVersion = "C-01-Ver1.2-2019" }, new List<string>() { "C-Ver1.43-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.44-2019", fileVersion = "C-01-Ver1.3-2019" }, new List<string>() { "C-Ver1.44-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver1.45-2019", fileVersion = "C-01-Ver1.4-2019" }, new List<string>() { "C-Ver1.45-2019" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver2.0-2020", fileVersion = "C-02-Ver1-2020" }, new List<string>() { "C-Ver2.0-2020" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver2.1-2020", fileVersion = "C-02-Ver1-2020" }, new List<string>() { "C-Ver2.1-2020" });
            // As with 1.16 and 1.17, C-Ver2.2-2020 and C-Ver2.3-2020 each return both versions.
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver2.2-2020", fileVersion = "C-02-Ver1-2020" }, new List<string>() { "C-Ver2.2-2020", "C-Ver2.3-2020" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver2.3-2020", fileVersion = "C-02-Ver1-2020" }, new List<string>() { "C-Ver2.2-2020", "C-Ver2.3-2020" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver2.4-2020", fileVersion = "C-02-Ver1-2020" }, new List<string>() { "C-Ver2.4-2020" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver2.5-2020", fileVersion = "C-02-Ver1-2020" }, new List<string>() { "C-Ver2.5-2020" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver2.6-2020", fileVersion = "C-02-Ver1-2020" }, new List<string>() { "C-Ver2.6-2020" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver2.7-2020", fileVersion = "C-02-Ver1-2020" }, new List<string>() { "C-Ver2.7-2020" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver2.8-2020", fileVersion = "C-02-Ver1-2020" }, new List<string>() { "C-Ver2.8-2020" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver2.9-2020", fileVersion = "C-02-Ver1-2020" }, new List<string>() { "C-Ver2.9-2020" });
            // Series 3 starts at C-Ver3.3-2021 with fileVersion C-03-Ver1-2021.
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.3-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.3-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.4-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.4-2021" });
            // Series 3 repeats the one-way pattern of 1.13 to 1.15. C-Ver3.5-2021 returns 3.4 and
            // 3.5, and C-Ver3.6-2021 returns 3.4, 3.5 and 3.6, while C-Ver3.4-2021 returns only
            // itself.
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.5-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.4-2021", "C-Ver3.5-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.6-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.4-2021", "C-Ver3.5-2021", "C-Ver3.6-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.7-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.7-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.8-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.8-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.9-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.9-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.10-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.10-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.11-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.11-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.12-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.12-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.13-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.13-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.14-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.14-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.15-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.15-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.16-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.16-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.17-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.17-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.18-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.18-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.19-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.19-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.20-2021", fileVersion = "C-03-Ver1-2021" }, new List<string>() { "C-Ver3.20-2021" });
            // The last three 3.x rows each carry their own fileVersion, C-03-Ver1.1-2021 through
            // C-03-Ver1.3-2021, so both fields must match exactly.
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.21-2021", fileVersion = "C-03-Ver1.1-2021" }, new List<string>() { "C-Ver3.21-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.22-2021", fileVersion = "C-03-Ver1.2-2021" }, new List<string>() { "C-Ver3.22-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver3.23-2021", fileVersion = "C-03-Ver1.3-2021" }, new List<string>() { "C-Ver3.23-2021" });

            // All series-4 rows map to themselves; fileVersion stays C-04-Ver1-2021 up to 4.18.
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.4-2021", fileVersion = "C-04-Ver1-2021" }, new List<string>() { "C-Ver4.4-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.5-2021", fileVersion = "C-04-Ver1-2021" }, new List<string>() { "C-Ver4.5-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.6-2021", fileVersion = "C-04-Ver1-2021" }, new List<string>() { "C-Ver4.6-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.7-2021", fileVersion = "C-04-Ver1-2021" }, new List<string>() { "C-Ver4.7-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.8-2021", fileVersion = "C-04-Ver1-2021" }, new List<string>() { "C-Ver4.8-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.9-2021", fileVersion = "C-04-Ver1-2021" }, new List<string>() { "C-Ver4.9-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.10-2021", fileVersion = "C-04-Ver1-2021" }, new List<string>() { "C-Ver4.10-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.11-2021", fileVersion = "C-04-Ver1-2021" }, new List<string>() { "C-Ver4.11-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.12-2021", fileVersion = "C-04-Ver1-2021" }, new List<string>() { "C-Ver4.12-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.13-2021", fileVersion = "C-04-Ver1-2021" }, new List<string>() { "C-Ver4.13-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.14-2021", fileVersion = "C-04-Ver1-2021" }, new List<string>() { "C-Ver4.14-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.15-2021", fileVersion = "C-04-Ver1-2021" }, new List<string>() { "C-Ver4.15-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.16-2021", fileVersion = "C-04-Ver1-2021" }, new List<string>() { "C-Ver4.16-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.17-2021", fileVersion = "C-04-Ver1-2021" }, new List<string>() { "C-Ver4.17-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.18-2021", fileVersion = "C-04-Ver1-2021" }, new List<string>() { "C-Ver4.18-2021" });
            // From 4.19 on, each row has its own C-04-Ver1.x-2021 fileVersion, the same pattern as
            // the tails of series 1 and 3.
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.19-2021", fileVersion = "C-04-Ver1.1-2021" }, new List<string>() { "C-Ver4.19-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.20-2021", fileVersion = "C-04-Ver1.2-2021" }, new List<string>() { "C-Ver4.20-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver4.21-2021", fileVersion = "C-04-Ver1.3-2021" }, new List<string>() { "C-Ver4.21-2021" });

            // Series 5 rows map to themselves and use fileVersion C-05-Ver1-2021, except the last
            // row.
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver5.1-2021", fileVersion = "C-05-Ver1-2021" }, new List<string>() { "C-Ver5.1-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver5.2-2021", fileVersion = "C-05-Ver1-2021" }, new List<string>() { "C-Ver5.2-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver5.3-2021", fileVersion = "C-05-Ver1-2021" }, new List<string>() { "C-Ver5.3-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver5.4-2021", fileVersion = "C-05-Ver1-2021" }, new List<string>() { "C-Ver5.4-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver5.5-2021", fileVersion = "C-05-Ver1-2021" }, new List<string>() { "C-Ver5.5-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver5.6-2021", fileVersion = "C-05-Ver1-2021" }, new List<string>() { "C-Ver5.6-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver5.7-2021", fileVersion = "C-05-Ver1-2021" }, new List<string>() { "C-Ver5.7-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver5.8-2021", fileVersion = "C-05-Ver1-2021" }, new List<string>() { "C-Ver5.8-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver5.9-2021", fileVersion = "C-05-Ver1-2021" }, new List<string>() { "C-Ver5.9-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver5.10-2021", fileVersion = "C-05-Ver1-2021" }, new List<string>() { "C-Ver5.10-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver5.11-2021", fileVersion = "C-05-Ver1-2021" }, new List<string>() { "C-Ver5.11-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver5.12-2021", fileVersion = "C-05-Ver1-2021" }, new List<string>() { "C-Ver5.12-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver5.13-2021", fileVersion = "C-05-Ver1-2021" }, new List<string>() { "C-Ver5.13-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver5.14-2021", fileVersion = "C-05-Ver1-2021" }, new List<string>() { "C-Ver5.14-2021" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver5.15-2021", fileVersion = "C-05-Ver1-2021" }, new List<string>() { "C-Ver5.15-2021" });
            // C-Ver5.16-2021 is the only series-5 row that uses C-05-Ver1.1-2021.
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver5.16-2021", fileVersion = "C-05-Ver1.1-2021" }, new List<string>() { "C-Ver5.16-2021" });

            // Series 7 rows map to themselves; only 7.5 uses C-07-Ver1.1-2022.
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver7.1-2022", fileVersion = "C-07-Ver1-2022" }, new List<string>() { "C-Ver7.1-2022" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver7.2-2022", fileVersion = "C-07-Ver1-2022" }, new List<string>() { "C-Ver7.2-2022" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver7.3-2022", fileVersion = "C-07-Ver1-2022" }, new List<string>() { "C-Ver7.3-2022" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver7.4-2022", fileVersion = "C-07-Ver1-2022" }, new List<string>() { "C-Ver7.4-2022" });
            dicFileVersionInfo.Add(new VerInfo { dataVersion = "C-Ver7.5-2022", fileVersion = "C-07-Ver1.1-2022" }, new List<string>() { "C-Ver7.5-2022" });

            // Scans the keys in insertion order and takes the first whose dataVersion and
            // fileVersion both equal the argument's, using ordinal string equality. No two keys
            // share both values, so the order does not change which entry is found. A null field
            // on the argument simply fails to match.
            VerInfo verInfo = dicFileVersionInfo.Keys.FirstOrDefault(c => c.dataVersion == version.dataVersion && c.fileVersion == version.fileVersion);
            // A miss returns null rather than an empty list, so callers must check for null before
            // iterating.
            if (verInfo != null) return dicFileVersionInfo[verInfo];
            else return null;
        }


        /// <summary>
        /// 得到所有的文件的版本
        /// </summary>
        /// <returns></returns>
        public override List<VerInfo> GetAllFileVersion()
        {
            // Master table used by CheckFileVsesion: each row fixes the fileVersion, qdVersion and
            // xsdVersion that a file of that dataVersion must carry. The dataVersion values are
            // unique, so the first-match lookup in CheckFileVsesion has only one possible result.
            // Every qdVersion here, including those in the two SgVerInfo lists, is a key of
            // GetAllQdXSDVersion, and the final conversion in CheckFileVsesion depends on that. A
            // new list is built on each call.
            List<VerInfo> lstVer = new List<VerInfo>();
            // Every row carries xsdVersion Ver3.0-2019, so a file declaring any other XSD version
            // fails CheckFileVsesion whatever its data version.
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.4-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.5-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.6-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });

            // Up to C-Ver1.23-2019, every series-1 row expects the single Qd version 1.1(2016).
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.10-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.11-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.12-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.13-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.14-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.15-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.16-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.17-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.18-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.19-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.20-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.21-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.22-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.23-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            // SgVerInfo rows give a list of accepted Qd versions instead of a single qdVersion,
            // and CheckFileVsesion tests membership in qdVersionList for these rows. A 1.24 file
            // therefore passes with either 1.1(2016) or 1.2(2023). Rows built as plain VerInfo
            // still need an exact qdVersion match.
            lstVer.Add(new SgVerInfo() { dataVersion = "C-Ver1.24-2019", fileVersion = "C-01-Ver1-2019", qdVersionList = new List<string>() { "1.1(2016)", "1.2(2023)" }, xsdVersion = "Ver3.0-2019" });
            // From 1.25 through 1.40 the only accepted Qd version is 1.2(2023).
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.25-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.26-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.27-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.28-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.29-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.30-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.31-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.32-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.33-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.34-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.35-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.36-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.37-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.38-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.39-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.40-2019", fileVersion = "C-01-Ver1-2019", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            // The second list row: C-Ver1.41-2019 accepts 2.0(2025) or 1.2(2023). Order in the
            // list does not affect the check, because only Contains is used; it only sets the
            // order in the error message.
            lstVer.Add(new SgVerInfo() { dataVersion = "C-Ver1.41-2019", fileVersion = "C-01-Ver1-2019", qdVersionList = new List<string>() { "2.0(2025)", "1.2(2023)" }, xsdVersion = "Ver3.0-2019" });
            // From 1.42 on, each row has its own C-01-Ver1.x-2019 fileVersion and expects
            // 2.0(2025).
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.42-2019", fileVersion = "C-01-Ver1.1-2019", qdVersion = "2.0(2025)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.43-2019", fileVersion = "C-01-Ver1.2-2019", qdVersion = "2.0(2025)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.44-2019", fileVersion = "C-01-Ver1.3-2019", qdVersion = "2.0(2025)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver1.45-2019", fileVersion = "C-01-Ver1.4-2019", qdVersion = "2.0(2025)", xsdVersion = "Ver3.0-2019" });


            // Series 2 expects Qd versions in the Ver1.x-2020 form: Ver1.1-2020 for 2.0 and 2.1,
            // and Ver1.2-2020 from 2.2 through 2.9.
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.0-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.1-2020", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.1-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.1-2020", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.2-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.2-2020", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.3-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.2-2020", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.4-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.2-2020", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.5-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.2-2020", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.6-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.2-2020", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.7-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.2-2020", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.8-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.2-2020", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver2.9-2020", fileVersion = "C-02-Ver1-2020", qdVersion = "Ver1.2-2020", xsdVersion = "Ver3.0-2019" });
            // Series 3 follows the series-1 Qd progression but has no list row. It expects
            // 1.1(2016) through 3.10, 1.2(2023) from 3.11, and 2.0(2025) from 3.21, so a 3.10 file
            // declaring 1.2(2023) is rejected.
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.3-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.4-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.5-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.6-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.7-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.8-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.9-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.10-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.1(2016)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.11-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.12-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.13-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.14-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.15-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.16-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.17-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.18-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.19-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.20-2021", fileVersion = "C-03-Ver1-2021", qdVersion = "1.2(2023)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.21-2021", fileVersion = "C-03-Ver1.1-2021", qdVersion = "2.0(2025)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.22-2021", fileVersion = "C-03-Ver1.2-2021", qdVersion = "2.0(2025)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver3.23-2021", fileVersion = "C-03-Ver1.3-2021", qdVersion = "2.0(2025)", xsdVersion = "Ver3.0-2019" });
            // Series 4 expects 1.0(2018) through 4.15 and 1.1(2024) from 4.16. GetAllQdXSDVersion
            // maps 1.1(2024) to Ver_1_1_2024_SL, a different name from the one for the Ver1.1-2024
            // key used by series 5.
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.4-2021", fileVersion = "C-04-Ver1-2021", qdVersion = "1.0(2018)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.5-2021", fileVersion = "C-04-Ver1-2021", qdVersion = "1.0(2018)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.6-2021", fileVersion = "C-04-Ver1-2021", qdVersion = "1.0(2018)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.7-2021", fileVersion = "C-04-Ver1-2021", qdVersion = "1.0(2018)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.8-2021", fileVersion = "C-04-Ver1-2021", qdVersion = "1.0(2018)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.9-2021", fileVersion = "C-04-Ver1-2021", qdVersion = "1.0(2018)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.10-2021", fileVersion = "C-04-Ver1-2021", qdVersion = "1.0(2018)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.11-2021", fileVersion = "C-04-Ver1-2021", qdVersion = "1.0(2018)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.12-2021", fileVersion = "C-04-Ver1-2021", qdVersion = "1.0(2018)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.13-2021", fileVersion = "C-04-Ver1-2021", qdVersion = "1.0(2018)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.14-2021", fileVersion = "C-04-Ver1-2021", qdVersion = "1.0(2018)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.15-2021", fileVersion = "C-04-Ver1-2021", qdVersion = "1.0(2018)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.16-2021", fileVersion = "C-04-Ver1-2021", qdVersion = "1.1(2024)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.17-2021", fileVersion = "C-04-Ver1-2021", qdVersion = "1.1(2024)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.18-2021", fileVersion = "C-04-Ver1-2021", qdVersion = "1.1(2024)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.19-2021", fileVersion = "C-04-Ver1.1-2021", qdVersion = "1.1(2024)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.20-2021", fileVersion = "C-04-Ver1.2-2021", qdVersion = "1.1(2024)", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver4.21-2021", fileVersion = "C-04-Ver1.3-2021", qdVersion = "1.1(2024)", xsdVersion = "Ver3.0-2019" });

            // qdVersion "0" passes the empty check in CheckFileVsesion because it is a non-empty
            // string. GetAllQdXSDVersion maps it to an empty string, so after a successful check
            // the VerInfo of a 5.1 to 5.8 file holds an empty qdVersion.
            lstVer.Add(new VerInfo { dataVersion = "C-Ver5.1-2021", fileVersion = "C-05-Ver1-2021", qdVersion = "0", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver5.2-2021", fileVersion = "C-05-Ver1-2021", qdVersion = "0", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver5.3-2021", fileVersion = "C-05-Ver1-2021", qdVersion = "0", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver5.4-2021", fileVersion = "C-05-Ver1-2021", qdVersion = "0", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver5.5-2021", fileVersion = "C-05-Ver1-2021", qdVersion = "0", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver5.6-2021", fileVersion = "C-05-Ver1-2021", qdVersion = "0", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver5.7-2021", fileVersion = "C-05-Ver1-2021", qdVersion = "0", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver5.8-2021", fileVersion = "C-05-Ver1-2021", qdVersion = "0", xsdVersion = "Ver3.0-2019" });
            // From 5.9 the series expects Ver1.1-2024; fileVersion changes only later, at 5.16.
            lstVer.Add(new VerInfo { dataVersion = "C-Ver5.9-2021", fileVersion = "C-05-Ver1-2021", qdVersion = "Ver1.1-2024", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver5.10-2021", fileVersion = "C-05-Ver1-2021", qdVersion = "Ver1.1-2024", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver5.11-2021", fileVersion = "C-05-Ver1-2021", qdVersion = "Ver1.1-2024", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver5.12-2021", fileVersion = "C-05-Ver1-2021", qdVersion = "Ver1.1-2024", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver5.13-2021", fileVersion = "C-05-Ver1-2021", qdVersion = "Ver1.1-2024", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver5.14-2021", fileVersion = "C-05-Ver1-2021", qdVersion = "Ver1.1-2024", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver5.15-2021", fileVersion = "C-05-Ver1-2021", qdVersion = "Ver1.1-2024", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver5.16-2021", fileVersion = "C-05-Ver1.1-2021", qdVersion = "Ver1.1-2024", xsdVersion = "Ver3.0-2019" });

            // All five series-7 rows expect Ver1.1-2022; only 7.5 changes fileVersion.
            lstVer.Add(new VerInfo { dataVersion = "C-Ver7.1-2022", fileVersion = "C-07-Ver1-2022", qdVersion = "Ver1.1-2022", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver7.2-2022", fileVersion = "C-07-Ver1-2022", qdVersion = "Ver1.1-2022", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver7.3-2022", fileVersion = "C-07-Ver1-2022", qdVersion = "Ver1.1-2022", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver7.4-2022", fileVersion = "C-07-Ver1-2022", qdVersion = "Ver1.1-2022", xsdVersion = "Ver3.0-2019" });
            lstVer.Add(new VerInfo { dataVersion = "C-Ver7.5-2022", fileVersion = "C-07-Ver1.1-2022", qdVersion = "Ver1.1-2022", xsdVersion = "Ver3.0-2019" });

            return lstVer;
        }

        /// <summary>
        /// 得到Xsd对应的文件中工程量清单文件版本号
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetXSDVersionForZbQd()
        {
            // Maps Qd version strings as they appear in a file to XSD names. CheckQdVersion uses
            // this table when packageType is WjType.CZB and isCheck is false. Keys must stay
            // distinct: Add throws ArgumentException on a repeated key, and the method would then
            // fail on every call.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("1.1(2016)", "Ver_1_1_2016");
            dictionary.Add("1.0(2018)", "Ver_1_0_2018");
            dictionary.Add("1.2(2023)", "Ver_1_2_2023");
            // 1.1(2024) and Ver1.1-2024 are different keys with different targets, Ver_1_1_2024_SL
            // and Ver_1_1_2024. Matching is exact, so the two spellings are never merged.
            dictionary.Add("1.1(2024)", "Ver_1_1_2024_SL");
            dictionary.Add("Ver1.1-2020", "Ver_1_1_2020");
            dictionary.Add("Ver1.2-2020", "Ver_1_2_2020");
            dictionary.Add("Ver1.1-2022", "Ver_1_1_2022");
            dictionary.Add("Ver1.1-2024", "Ver_1_1_2024");
            dictionary.Add("2.0(2025)", "Ver_2_0_2025");
            // The "0" key maps to an empty string, so a file whose Qd version reads "0" passes
            // CheckQdVersion but gets back "", the same value a failure returns.
            dictionary.Add("0", "");
            return dictionary;
        }
        /// <summary>
        /// 得到Xsd对应的文件中工程量清单文件版本号
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetXSDVersionForTbQd()
        {
            // Used by CheckQdVersion for any packageType other than WjType.CZB when isCheck is
            // false. It has the keys of GetXSDVersionForZbQd plus Ver1.0-2023, so a stream
            // declaring Ver1.0-2023 is accepted here but gets B010 from the Zb table.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("1.1(2016)", "Ver_1_1_2016");
            dictionary.Add("1.0(2018)", "Ver_1_0_2018");
            dictionary.Add("1.2(2023)", "Ver_1_2_2023");
            dictionary.Add("1.1(2024)", "Ver_1_1_2024_SL");
            dictionary.Add("Ver1.1-2020", "Ver_1_1_2020");
            dictionary.Add("Ver1.2-2020", "Ver_1_2_2020");
            dictionary.Add("Ver1.1-2022", "Ver_1_1_2022");
            // No row of GetAllFileVersion expects Ver1.0-2023, so this key is reached only through
            // CheckQdVersion.
            dictionary.Add("Ver1.0-2023", "Ver_1_0_2023");
            dictionary.Add("Ver1.1-2024", "Ver_1_1_2024");
            dictionary.Add("2.0(2025)", "Ver_2_0_2025");
            dictionary.Add("0", "");
            return dictionary;
        }


        /// <summary>
        /// 得到Xsd对应的文件中工程量清单文件版本号
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetAllQdXSDVersion()
        {
            // Holds every key of the two tables above plus 1.0(2015). CheckQdVersion uses it when
            // isCheck is true, and CheckFileVsesion always uses it to convert qdVersion. Every Qd
            // version in GetAllFileVersion must therefore stay a key here, or that conversion
            // throws KeyNotFoundException.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            // 1.0(2015) appears only in this table, so CheckQdVersion accepts it only when isCheck
            // is true; no row of GetAllFileVersion expects it.
            dictionary.Add("1.0(2015)", "Ver_1_0_2015");
            dictionary.Add("1.1(2016)", "Ver_1_1_2016");
            dictionary.Add("1.2(2023)", "Ver_1_2_2023");
            dictionary.Add("1.0(2018)", "Ver_1_0_2018");
            dictionary.Add("1.1(2024)", "Ver_1_1_2024_SL");
            dictionary.Add("Ver1.1-2020", "Ver_1_1_2020");
            dictionary.Add("Ver1.2-2020", "Ver_1_2_2020");
            dictionary.Add("Ver1.1-2022", "Ver_1_1_2022");
            dictionary.Add("Ver1.0-2023", "Ver_1_0_2023");
            dictionary.Add("Ver1.1-2024", "Ver_1_1_2024");
            dictionary.Add("2.0(2025)", "Ver_2_0_2025");
            dictionary.Add("0", "");
            return dictionary;
        }


        /// <summary>
        /// 检查文件版本号版本
        /// </summary>
        public override string CheckFileVsesion(VerInfo verInfo, WjType packageType,bool isCheck=false)
        {
            // Returns an empty string when verInfo passes and otherwise a message describing the
            // first failed check. The checks run in this order: empty XSD version, empty file
            // version, empty Qd version, unknown (dataVersion, fileVersion) pair, then mismatch of
            // the remaining fields. Only a passing call modifies verInfo, which must not be null.
            string errMsg = "";
            // dataVersion is not tested for emptiness here; an empty or null value just fails the
            // table lookup below and produces the unsupported-version message.
            if (string.IsNullOrEmpty(verInfo.xsdVersion))
            {
                errMsg = $"根节点的属性【XSD版本号】为空";
                return errMsg;
            }
            else if (string.IsNullOrEmpty(verInfo.fileVersion))
            {
                errMsg = $"根节点的属性【应用文本版本号】为空";
                return errMsg;
            }
            else if (string.IsNullOrEmpty(verInfo.qdVersion))
            {
                errMsg = $"根节点的属性【工程量清单文件版本号】为空";
                return errMsg;
            }
            // The master table is rebuilt for this call and is also used to list every supported
            // pair in the error message.
            List<VerInfo> lstVer = GetAllFileVersion();
            // Only dataVersion and fileVersion select the row; qdVersion and xsdVersion are
            // compared afterwards, so the message can show what the row expected. For example,
            // C-Ver1.30-2019 with C-01-Ver1-2019 finds its row, while the same dataVersion with
            // C-01-Ver1.1-2019 finds none.
            VerInfo ver = lstVer.FirstOrDefault(c => c.dataVersion == verInfo.dataVersion && c.fileVersion == verInfo.fileVersion);
            if (ver == null)
            {
                errMsg = $"不支持的标准文本版本号或应用文本版本号\r\n当前文件的标准文本版本号：{verInfo.dataVersion}，应用文本版本号：{verInfo.fileVersion}";
                errMsg += $"\r\n当前允许以下标准文本版本号：\r\n";
                // The message lists every row of GetAllFileVersion, one pair per CR LF line, so
                // its length grows with the table.
                errMsg += string.Join("\r\n", lstVer.Select(item => $"标准文本版本号：{item.dataVersion}，应用文本版本号：{item.fileVersion}"));
                return errMsg;
            }

            // Tested with is because SgVerInfo is a VerInfo subtype. A SgVerInfo row must take
            // this branch, since the table sets qdVersionList, not qdVersion, on those rows.
            if (ver is SgVerInfo)//2024标有两种工程量清单文件版本
            {
                var ver1 = ver as SgVerInfo;
                // The row was selected by fileVersion, so a mismatch here comes from a qdVersion
                // missing from the list or from a different xsdVersion. For example,
                // C-Ver1.24-2019 with qdVersion 1.2(2023) passes, and with 2.0(2025) it fails. All
                // comparisons are exact and case-sensitive.
                if (ver1.fileVersion != verInfo.fileVersion || (!ver1.qdVersionList.Contains(verInfo.qdVersion)) || ver1.xsdVersion != verInfo.xsdVersion)
                {
                    errMsg = $"当前文件的XSD版本号、应用文本版本号或工程量清单文件版本号与标准文本版本号【{verInfo.dataVersion}】下的XSD版本号、应用文本版本号或工程量清单文件版本号不一致\r\n当前文件的XSD版本号：{verInfo.xsdVersion}，应用文本版本号：{verInfo.fileVersion}，工程量清单文件版本号：{verInfo.qdVersion}";
                    // For list rows the expected Qd versions are joined with 、 inside parentheses,
                    // in the list's stored order.
                    errMsg += $"\r\n标准文本版本号【{ver1.dataVersion}】下的XSD版本号：{ver1.xsdVersion}，应用文本版本号：{ver1.fileVersion}，工程量清单文件版本号：（{string.Join("、", ver1.qdVersionList)}）";
                    return errMsg;
                }
            }
            else
            {
                // Plain rows need an exact qdVersion match. C-Ver3.10-2021 requires 1.1(2016), so
                // a file declaring 1.2(2023) is rejected here even though other rows accept that
                // Qd version.
                if (ver.fileVersion != verInfo.fileVersion || ver.qdVersion != verInfo.qdVersion || ver.xsdVersion != verInfo.xsdVersion)
                {
                    errMsg = $"当前文件的XSD版本号、应用文本版本号或工程量清单文件版本号与标准文本版本号【{verInfo.dataVersion}】下的XSD版本号、应用文本版本号或工程量清单文件版本号不一致\r\n当前文件的XSD版本号：{verInfo.xsdVersion}，应用文本版本号：{verInfo.fileVersion}，工程量清单文件版本号：{verInfo.qdVersion}";
                    errMsg += $"\r\n标准文本版本号【{ver.dataVersion}】下的XSD版本号：{ver.xsdVersion}，应用文本版本号：{ver.fileVersion}，工程量清单文件版本号：{ver.qdVersion}";
                    return errMsg;
                }

            }
            // Rewrites dataVersion in place into the form of the Ver_ constants; for example,
            // C-Ver3.12-2021 becomes C_Ver3_12_2021. A second call on the same VerInfo fails the
            // table lookup, since the table holds only the hyphenated forms.
            verInfo.dataVersion = verInfo.dataVersion.Replace("-", "_").Replace(".", "_");
            //转换为当前工程的定义
            verInfo.qdVersion = GetAllQdXSDVersion()[verInfo.qdVersion];
            // errMsg is still empty at this point, so an empty return means success.
            return errMsg;

        }


        /// <summary>
        /// 检查工程量清单文件版本
        /// </summary>
        public string CheckQdVersion(Stream qdStream, WjType packageType, out string errMsg, out string res, bool isCheck = false)
        {
            //版本号
            var qdVersion = "";
            // res starts at 000 and stays there only on success. B011 marks a stream whose version
            // could not be read, and B010 a version missing from the chosen table; every failure
            // returns an empty string.
            res = "000";
            errMsg = "";
            // A new QDCheckBase is created per call. GetFileVersion reads the version from
            // qdStream and, as an out parameter, always assigns errMsg, replacing the empty value
            // set above.
            QDCheckBase checkObj = new QDCheckBase();
            qdVersion = checkObj.GetFileVersion(qdStream, out errMsg);
            // A non-empty errMsg or an empty version both give B011. errMsg keeps whatever
            // GetFileVersion wrote, which may be empty when only the version is missing.
            if (!string.IsNullOrEmpty(errMsg) || string.IsNullOrEmpty(qdVersion))
            {
                res = "B011"; return "";
            }

            // isCheck takes precedence over packageType: when it is true the widest table is used,
            // so a Ver1.0-2023 or 1.0(2015) stream passes for any package type.
            Dictionary<string, string> directory = new Dictionary<string, string>();
            if (isCheck) directory = GetAllQdXSDVersion();
            else  directory = packageType == WjType.CZB ? GetXSDVersionForZbQd() : GetXSDVersionForTbQd();


            // The key test is an exact, case-sensitive match on the raw string, so any difference
            // in spacing or case in the file yields B010.
            if (!directory.Keys.Contains(qdVersion))
            {
                // The message for B010 from MsgConstant is extended with the version read from the
                // file, so the caller sees which value was rejected.
                errMsg = MsgConstant.GetMessageByCode("B010") + "，当前清单文件的XSD版本号：" + qdVersion;
                res = "B010"; return "";
            }
            // On success the raw version is replaced by its XSD name; for example, Ver1.2-2020
            // gives Ver_1_2_2020. res stays 000 and errMsg stays as GetFileVersion left it, null
            // or empty.
            qdVersion = directory[qdVersion];
            // For the "0" key the returned name is an empty string, so callers must read res, not
            // the return value, to tell that success from a failure.
            return qdVersion;
        }
    }
}
