/*
 * Checks the business rules of a construction bid file that a schema cannot express. CheckOther
 * walks the flat list of 数据项子目 and 数据表子目 elements taken from the bid XML. For CTB packages it
 * checks identity fields, groups of fields that must be filled together, member list and
 * consortium rules, that other tables only refer to listed members or résumé IDs, and that the two
 * personnel tables agree. It then adds version-specific checks for three data versions. The static
 * CheckXmyzx compares the bid XML stream with the tender zb.xml found under the package folder.
 * Both methods collect messages in a StringBuilder, set err to false on any failed rule, and
 * return "000" or "B002".
 */
using Selrivik.EbidFile.Config;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml;
using System.IO;
using System.Text;
using System.Web;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// Overrides CheckOther of CheckOtherBussinessSgForSL and adds the static CheckXmyzx. The class
    /// declares no fields, so each call depends only on its arguments and on the helpers it calls.
    /// </summary>
    public class CheckOtherBussinessSgForSLJs : CheckOtherBussinessSgForSL
    {
        /// <summary>
        /// err starts true and is only ever set to false, and checks keep running after a failure,
        /// so one call reports every problem at once. isNotZbr is set to false here and not changed
        /// again. validateConfig_Pbbf is only passed on to CheckOtherForV419.
        /// </summary>
        public override string CheckOther(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo, out bool err, out StringBuilder errMsg, out bool isNotZbr)
        {
            isNotZbr = false;
            err = true;
            errMsg = new StringBuilder();
            Data checkData = null;
            List<XElement> tableInfoList = null;

            XElement data = null;

            string tableName = "";


            // Every rule in this block applies only to CTB packages. For any other package type,
            // only the version switch near the end of the method can add errors.
            if (packInfo.PackageType == WjType.CTB)
            {

                //检查投标人成员名单表的身份证信息
                if (!CheckOtherBussiness.CheckSfzCdForSjx("CT04010014", "CT04010015", dataList, validateConfig, errMsg))
                        err = false;


                //检查答标人成员名单表的身份证信息
                if (!CheckOtherBussiness.CheckSfzCdForSjb("CT04020018", "CT0402001808", "CT0402001809", dataList, validateConfig, errMsg))
                    err = false;


                //检查投标人成员名单表的身份证信息
                if (!CheckOtherBussiness.CheckSfzCdForSjb("CT04020023", "CT0402002303", "CT0402002304", dataList, validateConfig, errMsg))
                    err = false;

                //检查投标人成员名单表的身份证信息
                if (!CheckOtherBussiness.CheckSfzCdForSjb("CT04020024", "CT0402002404", "CT0402002405", dataList, validateConfig, errMsg))
                    err = false;

                #region 必填检查

                // The four Count calls are added together, so the block is entered when at least
                // one of CT04010013, CT04010015, CT04010014 or CT04010043 has a non-empty value.
                // Once any of them is filled, the whole group must be filled.
                if (dataList.Count(c=>c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010013" && !string.IsNullOrEmpty(c.Value))
                    + dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010015" && !string.IsNullOrEmpty(c.Value))
                    + dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010014" && !string.IsNullOrEmpty(c.Value))
                    + dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010043" && !string.IsNullOrEmpty(c.Value)) >0)
                {
                    // From data version C_Ver4_13_2021 on, CT04010043 is part of the group, and
                    // below it only the first three items are. For example, if a name is filled
                    // but the ID number is empty, the empty-count sum is 1 and the message is
                    // added.
                    if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_13_2021") >= 0)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010013" && string.IsNullOrEmpty(c.Value))
                        + dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010015" && string.IsNullOrEmpty(c.Value))
                        + dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010014" && string.IsNullOrEmpty(c.Value))
                        + dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010043" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            errMsg.AppendLine(string.Format("当数据项【被授权委托人姓名（CT04010013）】、【被授权委托人证件号码（CT04010015）】、【被授权委托人证件类型（CT04010014）】、【代理人联系方式（CT04010043）】其中一个有值时，其他项必填。"));
                            err = false;
                        }
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010013" && string.IsNullOrEmpty(c.Value))
                        + dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010015" && string.IsNullOrEmpty(c.Value))
                        + dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010014" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            errMsg.AppendLine(string.Format("当数据项【被授权委托人姓名（CT04010013）】、【被授权委托人证件号码（CT04010015）】、【被授权委托人证件类型（CT04010014）】其中一个有值时，其他项必填。"));
                            err = false;
                        }
                    }
                }



                // The member table CT04020018 must appear exactly once. Zero tables and two or
                // more tables give the same message, and in both cases every member-based check
                // below is skipped, including the references from CT04020019 to CT04020022.
                if (dataList.Count(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020018") != 1)
                {
                    errMsg.AppendLine(string.Format("数据表【投标人成员名单（CT04020018）】 需必填 且唯一"));
                    err = false;
                }
                else
                {
                    var tableInfo = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020018").FirstOrDefault();
                    // A table that is present but has no rows gets its own message, and it also
                    // skips the consortium and reference checks.
                    if (tableInfo.Elements("数据行子目").Count() == 0)
                    {
                        errMsg.AppendLine(string.Format("数据表【投标人成员名单（CT04020018）】 需必填"));
                        err = false;
                    }
                    else
                    {
                        // tbdwList collects every CT0402001803 cell value across all rows,
                        // duplicates included, so its Count is the number of such cells. The
                        // consortium rules below use that Count as the row count, and a row with
                        // no CT0402001803 cell does not count.
                        List<string> tbdwList = new List<string>();
                        
                        // isTdd counts the rows whose CT0402001805 cell is "是", meaning the row is
                        // marked as the lead unit.
                        var isTdd = 0;

                        foreach (var table in tableInfo.Elements("数据行子目").ToList())
                        {
                            if (table.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0402001805" && p.Value=="是") > 0)
                            {
                                isTdd++;
                            }

                            foreach (var item in table.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0402001803").ToList())
                            {
                                // A repeated code adds the message again for each extra copy. The
                                // value is still added afterwards, so a third copy is reported as
                                // well.
                                if (tbdwList.Contains(item.Value))
                                {
                                    errMsg.AppendLine(string.Format("数据表【投标人成员名单（CT04020018）】下的数据列【统一社会信用代码（CT0402001803）】存在重复的值"));
                                    err = false;
                                }
                                tbdwList.Add(item.Value);
                            }
                        }

                        // When CT04010017 is "是", at least two member codes and at least one lead
                        // row are required. Otherwise, including when the item is missing or
                        // empty, at most one code is allowed. For example, three rows with two of
                        // them marked "是" pass these checks but fail the isTdd > 1 check below.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT04010017" && c.Value == "是") > 0)
                        {
                            if (tbdwList.Count<2)
                            {
                                errMsg.AppendLine(string.Format("当【是否联合体】（CT04010017）的值为是时,数据表【投标人成员名单（CT04020018）】下的数据数需大于一条"));
                                err = false;
                            }

                            if (isTdd == 0)
                            {
                                errMsg.AppendLine(string.Format("当【是否联合体】（CT04010017）的值为是时,数据表【投标人成员名单（CT04020018）】下需有牵头单位"));
                                err = false;
                            }
                        }
                        else
                        {
                            if (tbdwList.Count > 1)
                            {
                                errMsg.AppendLine(string.Format("当【是否联合体】（CT04010017）的值为否时,数据表【投标人成员名单（CT04020018）】下的数据数只能有一条"));
                                err = false;
                            }
                        }

                        // This limit applies whatever the consortium flag is, so marking two leads
                        // fails even for a single-member bid.
                        if (isTdd > 1)
                        {
                            errMsg.AppendLine(string.Format("数据表【投标人成员名单（CT04020018）】下的数据列【是否牵头单位（CT0402001805）】牵头单位不能超过一家"));
                            err = false;
                        }


                        // Tables CT04020019 to CT04020022 follow the same pattern: each row's
                        // first column (…01) must hold a code from tbdwList. A non-empty tableName
                        // from GetTableColumnValidateData is added as an error before the rows are
                        // checked. tableInfoList and checkData are reused for each table.
                        tableInfoList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020019").ToList();
                        checkData = CheckHelper.GetTableColumnValidateData("CT04020019", "CT0402001901", validateConfig, out tableName);
                        if (!string.IsNullOrEmpty(tableName))
                        {
                            errMsg.AppendLine(tableName);
                            err = false;
                        }
                        foreach (var table in tableInfoList)
                        {
                            foreach (var line in table.Elements("数据行子目"))
                            {
                                // A row fails when any of its CT0402001901 cells is not in
                                // tbdwList, and that includes an empty cell unless an empty code
                                // was collected. The message comes from checkData, so when
                                // checkData is null only err is cleared and no text is added.
                                if (line.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0402001901" && !tbdwList.Contains(p.Value) ) > 0)
                                {
                                    if (checkData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(checkData, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }
                            }
                        }


                        // The same membership rule as above, applied to column CT0402002001 of
                        // table CT04020020.
                        tableInfoList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020020").ToList();
                        checkData = CheckHelper.GetTableColumnValidateData("CT04020020", "CT0402002001", validateConfig, out tableName);
                        if (!string.IsNullOrEmpty(tableName))
                        {
                            errMsg.AppendLine(tableName);
                            err = false;
                        }
                        foreach (var table in tableInfoList)
                        {
                            foreach (var line in table.Elements("数据行子目"))
                            {
                                if (line.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0402002001" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (checkData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(checkData, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }
                            }
                        }


                        // The same membership rule, applied to column CT0402002101 of table
                        // CT04020021.
                        tableInfoList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020021").ToList();
                        checkData = CheckHelper.GetTableColumnValidateData("CT04020021", "CT0402002101", validateConfig, out tableName);
                        if (!string.IsNullOrEmpty(tableName))
                        {
                            errMsg.AppendLine(tableName);
                            err = false;
                        }
                        foreach (var table in tableInfoList)
                        {
                            foreach (var line in table.Elements("数据行子目"))
                            {
                                if (line.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0402002101" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (checkData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(checkData, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }
                            }
                        }


                        // The same membership rule, applied to column CT0402002201 of table
                        // CT04020022.
                        tableInfoList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020022").ToList();
                        checkData = CheckHelper.GetTableColumnValidateData("CT04020022", "CT0402002201", validateConfig, out tableName);
                        if (!string.IsNullOrEmpty(tableName))
                        {
                            errMsg.AppendLine(tableName);
                            err = false;
                        }
                        foreach (var table in tableInfoList)
                        {
                            foreach (var line in table.Elements("数据行子目"))
                            {
                                if (line.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0402002201" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (checkData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(checkData, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }
                            }
                        }
                    }
                }


                //检查其他填报项
                //主要人员，项目负责人的姓名和证件号码
                var zyryList = new Dictionary<string, string>();
                // bdbList maps ID number to name for rows of CT04020023 whose role is 项目负责人, and
                // zyryList maps ID number to name for rows of CT04020024. zwList gathers every
                // role value in CT04020023. These checks run even when the member table check
                // above failed.
                var bdbList = new Dictionary<string, string>();
                var zwList = new List<string>();
                tableInfoList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020023").ToList();
                // Here a non-empty tableName is only added to the messages and err is not changed.
                checkData = CheckHelper.GetTableColumnValidateData("CT04020023", "CT0402002304", validateConfig, out tableName);
                if (!string.IsNullOrEmpty(tableName))
                {
                    errMsg.AppendLine(tableName);
                }
                foreach (var table in tableInfoList)
                {
                    foreach (var line in table.Elements("数据行子目"))
                    {
                        // data is reused first for the role cell, then for the ID cell, then for
                        // the name cell. FirstOrDefault reads only the first cell with each code
                        // in a row.
                        data = line.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0402002301");

                        if (data != null)
                        {
                            zwList.Add(data.Value);

                            if (data.Value == "项目负责人")
                            {

                                //CT0402002304  CT0402002302

                                data = line.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0402002304");
                                if (data != null)
                                {
                                    var zjhm = data.Value;
                                    // A repeated ID number among 项目负责人 rows is reported, and the
                                    // later name is not stored, so the first name for an ID is
                                    // kept. A row that has no name cell (CT0402002302) is left out
                                    // of bdbList.
                                    if (bdbList.Keys.Contains(zjhm))
                                    {
                                        errMsg.AppendLine("数据表【项目管理机构人员组成表（CT04020023）】下的数据列【证件号码（CT0402002304）】不能重复，存在重复的值：" + zjhm);
                                        err = false;
                                    }
                                    else
                                    {
                                        data = line.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0402002302");
                                        if (data != null)
                                            bdbList.Add(zjhm, data.Value);
                                    }

                                }
                            }
                        }
                    }
                }


                
                // Résumé rows of CT04020024 fill zyryList from the ID cell CT0402002405 and the
                // name cell CT0402002401, using the same first-one-wins duplicate rule as above.
                tableInfoList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020024").ToList();
                checkData = CheckHelper.GetTableColumnValidateData("CT04020024", "CT0402002405", validateConfig, out tableName);
                if (!string.IsNullOrEmpty(tableName))
                {
                    errMsg.AppendLine(tableName);
                }
                foreach (var table in tableInfoList)
                {
                    foreach (var line in table.Elements("数据行子目"))
                    {
                        data = line.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0402002405");
                        if (data != null)
                        {
                            var zjhm = data.Value;
                            if (zyryList.Keys.Contains(zjhm))
                            {
                                errMsg.AppendLine("数据表【项目负责人简历表（CT04020024）】下的数据列【项目负责人证件号码（CT0402002405）】不能重复，存在重复的值：" + zjhm);
                                err = false;
                            }
                            else
                            {
                                data = line.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0402002401");
                                if (data != null)
                                    zyryList.Add(zjhm, data.Value);
                            }
                        }

                        // This check runs for every résumé row, whether or not it has an ID cell.
                        // A CT0402002408 cell that is present must hold 项目负责人.
                        data = line.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0402002408");
                        if (data != null && data.Value != "项目负责人")
                        {
                            errMsg.AppendLine("数据表【项目负责人简历表（CT04020024）】下的数据列【拟在本工程任职（CT0402002408）】的值默认为“项目负责人”");
                            err = false;
                        }
                    }
                }

                // Except compares NameIdPair values using that type's own equality. res1 holds the
                // leaders listed in CT04020023 that have no matching pair in CT04020024. The
                // message joins each pair's xm and sfz with no separator between them.
                var res1 = bdbList.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(zyryList.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();
                if (res1.Count > 0)
                {
                    errMsg.AppendLine("数据表【项目管理机构人员组成表（CT04020023）】下职务为“项目负责人”的姓名和证件号码在数据表【项目负责人简历表（CT04020024）】中未查到，姓名和证件号码信息：" + string.Join("、", res1.Select(c => c.xm + c.sfz).ToList()));
                    err = false;
                }

                // This is the reverse comparison: résumé entries in CT04020024 that have no
                // matching 项目负责人 row in CT04020023.
                var res2 = zyryList.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(bdbList.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();
                if (res2.Count > 0)
                {
                    errMsg.AppendLine("数据表【项目负责人简历表（CT04020024）】下项目负责人的姓名和证件号码在数据表【项目管理机构人员组成表（CT04020023）】下职务为“项目负责人”中未查到，姓名和证件号码信息：" + string.Join("、", res2.Select(c => c.xm + c.sfz).ToList()));
                    err = false;
                }

                // CT04020023 must contain the roles 项目负责人 and 技术负责人, either 质量负责人 or 工程质量负责人, and
                // either 安全负责人 or 施工安全负责人. If the table is missing, zwList is empty and this check
                // fails.
                if (!(zwList.Any(c => c == "项目负责人") && zwList.Any(c => c == "技术负责人") && (zwList.Any(c => c == "质量负责人") || zwList.Any(c => c == "工程质量负责人")) && (zwList.Any(c => c == "安全负责人") || zwList.Any(c => c == "施工安全负责人"))))
                {
                    checkData = CheckHelper.GetTableColumnValidateData("CT04020023", "CT0402002301", validateConfig, out tableName);
                    if (!string.IsNullOrEmpty(tableName))
                    {
                        errMsg.AppendLine(tableName);
                    }
                    if (checkData != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(checkData, validateConfig.EnumDataList, "1", true));
                    err = false;
                }

                // Rows of CT04020025 and CT04020026 must give an ID (CT0402002508 or CT0402002606)
                // that is a key in zyryList. An ID from a résumé row that had no name cell is not
                // a key, so a row citing it fails.
                tableInfoList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020025").ToList();
                checkData = CheckHelper.GetTableColumnValidateData("CT04020025", "CT0402002508", validateConfig, out tableName);
                if (!string.IsNullOrEmpty(tableName))
                {
                    errMsg.AppendLine(tableName);
                    err = false;
                }
                foreach (var table in tableInfoList)
                {
                    foreach (var line in table.Elements("数据行子目"))
                    {
                        if (line.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0402002508" && !zyryList.Keys.Contains(p.Value)) > 0)
                        {
                            if (checkData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(checkData, validateConfig.EnumDataList, "1", true));
                            err = false;
                        }
                    }
                }


                // The same ID rule, applied to column CT0402002606 of table CT04020026.
                tableInfoList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT04020026").ToList();
                checkData = CheckHelper.GetTableColumnValidateData("CT04020026", "CT0402002606", validateConfig, out tableName);
                if (!string.IsNullOrEmpty(tableName))
                {
                    errMsg.AppendLine(tableName);
                    err = false;
                }
                foreach (var table in tableInfoList)
                {
                    foreach (var line in table.Elements("数据行子目"))
                    {
                        if (line.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0402002606" && !zyryList.Keys.Contains(p.Value)) > 0)
                        {
                            if (checkData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(checkData, validateConfig.EnumDataList, "1", true));
                            err = false;
                        }
                    }
                }

                #endregion

            }

            // This step runs for any package type that has a data version. Only the three listed
            // versions call CheckOtherForV419, and the result is added and err cleared only when
            // it is non-empty.
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
            {
                StringBuilder sb = new StringBuilder();
                switch (packInfo.verInfo.dataVersion)
                {
                    case "C_Ver4_19_2021":
                    case "C_Ver4_20_2021":
                    case "C_Ver4_21_2021":
                        sb.Append(CheckOtherForV419(dataList, validateConfig, validateConfig_Pbbf, packInfo));
                        break;
                }
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    errMsg.AppendLine(sb.ToString());
                    err = false;
                }
            }

            // "000" means every rule passed. "B002" means at least one rule failed and errMsg
            // holds the reasons.
            return err ? "000" : "B002";
        }

        /// <summary>
        /// This method first reads the tender values (CTB only), then the bid XML from xmlStream,
        /// then compares the two. Every message is collected in noError and returned through msg.
        /// </summary>
        public static string CheckXmyzx(Stream xmlStream, Stream qdwjStream, PackageInfo packInfo, string packPath, string jsbTbwjPath, out bool err, out string msg)
        {

            err = true;
            msg = "";
            StringBuilder noError = new StringBuilder();

            // Rewinds the stream so that a stream already read by the caller is parsed from its
            // start, which means the stream must support seeking.
            xmlStream.Seek(0, SeekOrigin.Begin);
            xmlStream.Position = 0;

            XElement data = null;

            // XmxxInfo holds the version, report code, section number and project name read from
            // the bid XML.
            XmxxInfo XmxxInfo = new XmxxInfo();
            string code = "";

            string bjbh_zb = "";

            string bdh_zb = "";



            // sfylht_zb starts as true, so if the tender has no CZ04010033 item, the bid is
            // checked as if consortia were accepted and CT04010017 must be filled. The other
            // tender values start as empty strings.
            bool sfylht_zb = true;

            bool tbBdhForZbbdh_zb = false;

            string biaoDunXiaoLv_zb = "";

            string tbtb_zb = "";

            string zzsfebflfs_zb = "";

            string pbbf_zb = "";
            if (packInfo.PackageType == WjType.CTB)
            {
                #region 读XML数据 招标
                // The tender file is the first file in packPath\zbwj\施工电子招标正文 whose lower-cased
                // name ends with "zb.xml". If the folder is missing, dirs is empty and a message
                // is added. If no file matches, the load fails and the catch block reports the
                // exception text.
                var dirs = Directory.Exists(packPath + "\\zbwj\\施工电子招标正文") ? Directory.GetFiles(packPath + "\\zbwj\\施工电子招标正文") : new string[0];
                var zbWjPath = dirs.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));
                if (dirs.Length == 0)
                {
                    noError.AppendLine("施工招标电子文件中施工电子招标XML数据文件不存在");
                    err = false;
                }
                try
                {
                    var zbRoot = XElement.Load(zbWjPath);
                    // The tender root attributes 标准文本版本号 and 应用文本版本号 give its data and file
                    // versions, which are compared with the bid's versions at the end.
                    zzsfebflfs_zb = zbRoot.Attribute("标准文本版本号").Value;
                    tbtb_zb = zbRoot.Attribute("应用文本版本号").Value;

                    data = zbRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04000001");
                    if (data != null)
                        bjbh_zb = data.Value;
                    data = zbRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04000002");
                    if (data != null)
                        bdh_zb = data.Value;
                    data = zbRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04010033");
                    if (data != null)
                        sfylht_zb = data.Value == "是" ? true : false;
                    // From C_Ver4_5_2021 on, the guarantee flag is read from CZ04020080 and is
                    // true when it equals 投标保函. An empty or older version reads CZ04020079 and is
                    // true when it equals "是".
                    if ((!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver4_5_2021") >= 0))
                    {
                        data = zbRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04020080");
                        if (data != null)
                            tbBdhForZbbdh_zb = data.Value == "投标保函" ? true : false;
                    }
                    else
                    {
                        data = zbRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04020079");
                        if (data != null)
                            tbBdhForZbbdh_zb = data.Value == "是" ? true : false;
                    }
                    data = zbRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04010144");
                    if (data != null)
                        biaoDunXiaoLv_zb = data.Value;
                    data = zbRoot.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ04030111");
                    if (data != null)
                        pbbf_zb = data.Value;
                }
                catch (Exception ex)
                {
                    noError.AppendLine("读取施工招标电子文件中施工电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message);
                    err = false;
                }
                #endregion
            }
            List<string> fileVersions = null;
            // The reader wraps xmlStream. Disposing the reader with default XmlReaderSettings
            // leaves the stream itself open for the caller.
            using (System.Xml.XmlReader xReader = System.Xml.XmlReader.Create(xmlStream))
            {

                XElement root = XElement.Load(xReader);

                try
                {

                    #region 读XML数据

                    //表头 版本号
                    XmxxInfo.version = new VerInfo();
                    XmxxInfo.version.dataVersion = root.Attribute("标准文本版本号").Value;
                    XmxxInfo.version.fileVersion = root.Attribute("应用文本版本号").Value;

                    // Each item code is chosen by package type: CZB uses the CZ codes and every
                    // other type uses the CT codes. The project name sits under CZ04000005 in one
                    // case and CT04000004 in the other.
                    code = packInfo.PackageType == WjType.CZB ? "CZ04000001" : "CT04000001";
                    data = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (data != null)
                        XmxxInfo.ReportCode = data.Value;

                    code = packInfo.PackageType == WjType.CZB ? "CZ04000002" : "CT04000002";
                    data = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (data != null)
                        XmxxInfo.BidSectionNo = data.Value;

                    code = packInfo.PackageType == WjType.CZB ? "CZ04000005" : "CT04000004";
                    data = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (data != null)
                        XmxxInfo.ProjectName = data.Value;

                    //投标文件类型

                    if (pbbf_zb == "有担保的澄清低价法" && root.Element("正文").Elements("数据项子目").Any(c => c.Attribute("数据项代码").Value == "CT04000058" && string.IsNullOrEmpty(c.Value)))
                    {
                        noError.AppendLine("当招标文件【评标办法名称（CZ04030111）】的值为“有担保的澄清低价法”时，数据项【投标文件类型（CT04000058）】必填。");
                        err = false;
                    }

                    // CT04010017 must be filled exactly when the tender accepts consortia. If the
                    // item is missing from the bid, this rule is not checked.
                    data = root.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT04010017");
                    if (data != null)
                    {
                        if (sfylht_zb)
                        {
                            if (string.IsNullOrEmpty(data.Value))
                            {
                                noError.AppendLine("当招标文件【是否接受联合体（CZ04010033）】的值为“是”时，数据项【是否联合体（CT04010017）】必填，否则不填。");
                                err = false;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(data.Value))
                            {
                                noError.AppendLine("当招标文件【是否接受联合体（CZ04010033）】的值为“否”时，数据项【是否联合体（CT04010017）】不填。");
                                err = false;
                            }
                        }
                    }


                    //行业为水利：如果招标文件的【中小企业份额预留方式】=“整体/分标段预留”，则 
                    //所有【投标人情况表】表下的【是否为中小企业】列的值必填
                    //如果招标文件的【中小企业份额预留方式】=“暂不使用专门面向中小企业的预留方式”，则 
                    //所有【投标人情况表】表下的【是否为中小企业】列的值不能填，页面要给出提示信息。
                    Dictionary<string, int> PDS = new Dictionary<string, int>();
                    // PDS counts the rows of CT04020018 by whether CT0402001810 is missing or
                    // empty (key "0") or filled (key "1"). Only whether each key exists is used
                    // below.
                    var tableInfoList = root.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "CT04020018").ToList();
                    foreach (var table in tableInfoList)
                    {
                        if (table.Elements("数据行子目").Count() > 0)
                        {
                            foreach (var line in table.Elements("数据行子目"))
                            {
                                var fff = line.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0402001810");
                                if (fff == null || string.IsNullOrEmpty(fff.Value))//空的
                                {
                                    if (PDS.Keys.Contains("0"))
                                        PDS["0"] += 1;
                                    else
                                        PDS.Add("0", 1);
                                }
                                else
                                {
                                    if (PDS.Keys.Contains("1"))
                                        PDS["1"] += 1;
                                    else
                                        PDS.Add("1", 1);
                                }
                            }
                        }
                    }

                    // When the tender's CZ04010144 is 项目整体/标段预留, any empty row fails; otherwise
                    // any filled row fails. For example, one filled row and one empty row give
                    // keys "0" and "1" and fail under either setting. If the tender was not read,
                    // biaoDunXiaoLv_zb is empty and the else branch applies.
                    if (biaoDunXiaoLv_zb == "项目整体/标段预留")
                    {
                        if (PDS.Keys.Contains("0"))
                        {
                            noError.AppendLine("当招标文件数据项【中小企业份额预留方式（CZ04010144）】的值为“项目整体/标段预留”时，数据表【投标人情况表（CT04020018）】下数据列【是否为中小企业（CT0402001810）】的值必填，否则不填。");
                            err = false;
                        }
                    }
                    else
                    {
                        if (PDS.Keys.Contains("1"))
                        {
                            noError.AppendLine("当招标文件数据项【中小企业份额预留方式（CZ04010144）】的值为“项目整体/标段预留”时，数据表【投标人情况表（CT04020018）】下数据列【是否为中小企业（CT0402001810）】的值必填，否则不填。");
                            err = false;
                        }
                    }



                    #endregion



                }
                finally
                {
                    // The finally block empties the loaded tree even when a read throws, and since
                    // there is no catch, the exception still reaches the caller. Errors thrown
                    // while loading the root happen before the try and skip this block.
                    root.RemoveAll();
                    root = null;
                }

            }




            


            // The comparisons with the tender file are made only for CTB packages.
            if (packInfo.PackageType == WjType.CTB)
            {
                // The version comparison is skipped when either data version is empty, for example
                // when the tender file could not be read.
                if (!string.IsNullOrEmpty(zzsfebflfs_zb) && !string.IsNullOrEmpty(XmxxInfo.version.dataVersion))
                {
                    // The list of tender versions allowed for the bid's version decides the rule.
                    // If it is null, both version strings must match exactly. If it is empty, the
                    // bid's data version must not be lower than the tender's according to
                    // FileVersionDbForYs. Otherwise the tender's data version must be in the list.
                    fileVersions = VerConfigSg.GetFileVersionForCheckTbwjAndZbwjAgreement(new Selrivik.EbidFile.Config.VerInfo
                    {
                        dataVersion = XmxxInfo.version.dataVersion,
                        fileVersion = XmxxInfo.version.fileVersion,
                    });

                    if (fileVersions == null)
                    {
                        if (!zzsfebflfs_zb.Equals(XmxxInfo.version.dataVersion))
                        {
                            noError.AppendLine(string.Format("投标文件的标准文本版本号（{0}）与选入的招标文件的标准文本版本号（{1}）需保持一致", XmxxInfo.version.dataVersion, zzsfebflfs_zb));
                            err = false;
                        }
                        if (!tbtb_zb.Equals(XmxxInfo.version.fileVersion))
                        {
                            noError.AppendLine(string.Format("投标文件的应用文本版本号（{0}）与选入的招标文件的应用文本版本号（{1}）需保持一致", XmxxInfo.version.fileVersion, tbtb_zb));
                            err = false;
                        }
                    }
                    else
                    {
                        if (fileVersions.Count == 0)
                        {
                            if (CheckHelper.FileVersionDbForYs(XmxxInfo.version.dataVersion, zzsfebflfs_zb) < 0)
                            {
                                noError.AppendLine(string.Format("投标文件的标准文本版本号（{0}）不能低于选入的招标文件的标准文本版本号（{1}）", XmxxInfo.version.dataVersion, zzsfebflfs_zb));
                                err = false;
                            }
                        }
                        else
                        {
                            if (!fileVersions.Contains(zzsfebflfs_zb))
                            {
                                noError.AppendLine(string.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", zzsfebflfs_zb, XmxxInfo.version.dataVersion, string.Join("、", fileVersions)));
                                err = false;
                            }
                        }
                    }
                }


                // The report code and section number must equal the tender's values. If the tender
                // was not read, bjbh_zb and bdh_zb stay empty, so any non-empty bid value fails.
                if (XmxxInfo.ReportCode != bjbh_zb)
                {
                    noError.AppendLine(string.Format("数据项【报建编号CT04000001（{0}）】 与选入的招标文件下数据项【报建编号CZ04000001（{1}）】不一致", XmxxInfo.ReportCode, bjbh_zb));
                    err = false;
                }
                if (XmxxInfo.BidSectionNo != bdh_zb)
                {
                    noError.AppendLine(string.Format("数据项【标段号CT04000002（{0}）】 与选入的招标文件下数据项【标段号CZ04000002（{1}）】不一致", XmxxInfo.BidSectionNo, bdh_zb));
                    err = false;
                }
            }

            // msg holds every collected message, one per line, and is empty when all checks
            // passed.
            msg = noError.ToString();
            return err ? "000" : "B002";

        }
    }
}
