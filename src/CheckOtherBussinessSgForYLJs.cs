/*
 * Validates a construction bid file's XML data against cross-field, cross-table and tender-file
 * rules, collecting every failure as a line in a StringBuilder instead of stopping at the first
 * one. CheckOther works on the already extracted data items and tables of one package. For bid
 * packages it checks the agent fields, the bidder member list and the project-leader tables
 * against each other. Then, for every package type, it appends the output of the version-specific
 * checks chosen by the data version. CheckXmyzx reads the bid XML from a stream and the tender XML
 * from the package folder, checks bid items against tender settings, and checks that the versions,
 * registration number and section number agree. Both methods start with err = true, set it to
 * false on any failure, and return "000" while it stays true, otherwise "B002".
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Linq;
using Selrivik.EbidFile.ValidateData;
using Selrivik.EbidFile.Config;
using Selrivik.EbidFile.Helper;

namespace Selrivik.EbidFile
{
    /// <summary>
    ///  建设工程交易系统投标文件主要业务逻辑验证
    /// </summary>
    public class CheckOtherBussinessSgForYLJs : CheckOtherBussinessSgForYL
    {
        /// <summary>
        /// Overrides the base check. dataList holds the 数据项子目 and 数据表子目 elements that the rules
        /// below look up by name and code attribute, and validateConfig supplies the column
        /// metadata that CheckHelper turns into messages. Each failing rule appends a line to
        /// errMsg and clears err, so one call reports all failures. validateConfig_Pbbf is only
        /// passed on to the version-specific checks at the end.
        /// </summary>
        public override string CheckOther(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo, out bool err, out StringBuilder errMsg,
            out bool isNotZbr)
        {
            // isNotZbr is set to false on every path through this override.
            isNotZbr = false;
            // err starts true and is only ever set to false below; no rule sets it back to true.
            err = true;
            errMsg = new StringBuilder();
            // isNew holds when a data version is present and CheckHelper.FileVersionDb gives 0 or
            // more against C_Ver3_19_2021. It decides whether table CT03020022 is checked below.
            // An empty or missing version string makes it false.
            bool isNew = !String.IsNullOrEmpty(packInfo.verInfo.dataVersion) && (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_19_2021") >= 0);
            // 投标文件
            if (packInfo.PackageType == WjType.CTB)
            {
                // isGzz is reused as the pass flag of each helper call, and only a false result
                // touches err.
                bool isGzz = true;
                string errStr;
                #region 被授权委托人信息校验：如有则都必填
                // The helper calls receive errMsg and write their own messages; this method only
                // folds their boolean results into err.
                isGzz = CheckOtherBussiness.CheckSfzCdForSjx("CT03010014", "CT03010015", dataList, validateConfig, errMsg);
                if (!isGzz) err = false;

                isGzz = CheckOtherBussiness.CheckSfzCdForSjb("CT03020018", "CT0302001808", "CT0302001809", dataList, validateConfig, errMsg);
                if (!isGzz) err = false;

                //检查项目负责人身份证号重复性
                isGzz = CheckOtherBussiness.CheckSfzCdForSjb("CT03020023", "CT0302002303", "CT0302002304", dataList, validateConfig, errMsg);
                if (!isGzz) err = false;

                //检查被授权委托人身份证号重复性
                isGzz = CheckOtherBussiness.CheckSfzCdForSjb("CT03020024", "CT0302002414", "CT0302002415", dataList, validateConfig, errMsg);
                if (!isGzz) err = false;

                bool isGzz_Bool1, isGzz_Bool2;
                // isGzz_Bool1 is true when at least one of the four agent items CT03010013,
                // CT03010015, CT03010014 and CT03010043 is present with a non-empty value.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010013" && !String.IsNullOrEmpty(c.Value)) <= 0
                    && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010015" && !String.IsNullOrEmpty(c.Value)) <= 0
                    && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010014" && !String.IsNullOrEmpty(c.Value)) <= 0
                    && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010043" && !String.IsNullOrEmpty(c.Value)) <= 0)
                    isGzz_Bool1 = false;
                else
                    isGzz_Bool1 = true;

                if (isGzz_Bool1)
                {
                    // isGzz_Bool2 is true when at least one of the same four items is present but
                    // empty. Together the two flags detect a partly filled group. For example, a
                    // filled name with an empty contact item fails, while all four empty or all
                    // four filled passes. An item whose element is missing altogether counts as
                    // neither filled nor empty, so it cannot trigger the error.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010013" && String.IsNullOrEmpty(c.Value)) <= 0
                         && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010015" && String.IsNullOrEmpty(c.Value)) <= 0
                         && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010014" && String.IsNullOrEmpty(c.Value)) <= 0
                         && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010043" && String.IsNullOrEmpty(c.Value)) <= 0)
                        isGzz_Bool2 = false;
                    else
                        isGzz_Bool2 = true;

                    if (isGzz_Bool2)
                    {
                        errMsg.AppendLine("当数据项【被授权委托人姓名（CT03010013）】、【被授权委托人证件号码（CT03010015）】、【被授权委托人证件类型（CT03010014）】、【代理人联系方式（CT03010043）】其中一个有值时，其他项必填。");
                        err = false;
                    }
                }
                #endregion

                #region 投标人成员名单
                // The member table must occur exactly once; zero or two 数据表子目 elements with code
                // CT03020018 both fail here. In that case the remaining member checks are skipped,
                // including the cross-table checks against its credit codes.
                if (dataList.Count(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT03020018") != 1)
                {
                    errMsg.AppendLine("数据表【投标人成员名单（CT03020018）】 需必填 且唯一");
                    err = false;
                }
                else
                {
                    // Exactly one match was confirmed above, so element is not null here.
                    var element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT03020018");
                    if (element.Elements("数据行子目").Count() == 0)
                    {
                        errMsg.AppendLine("数据表【投标人成员名单（CT03020018）】 需必填");
                        err = false;
                    }
                    else
                    {
                        // tbdwList collects every unified social credit code (CT0302001803) from
                        // the member rows. tddwCount counts the rows whose lead-unit column
                        // CT0302001805 is "是". Both feed the consortium rules and the later checks
                        // that other tables only name member units.
                        List<string> tbdwList = new List<string>();
                        int tddwCount = 0;

                        foreach (var row in element.Elements("数据行子目").ToList())
                        {
                            if (row.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0302001805" && p.Value == "是") > 0)
                            {
                                tddwCount = tddwCount + 1;
                            }
                            // A code already in the list appends the duplicate message once per
                            // repeat, yet is still added. tbdwList.Count is therefore the number
                            // of code cells, duplicates included, not the number of distinct
                            // units.
                            foreach (var column in row.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0302001803").ToList())
                            {
                                if (tbdwList.Contains(column.Value))
                                {
                                    errMsg.AppendLine("数据表【投标人成员名单（CT03020018）】下的数据列【统一社会信用代码（CT0302001803）】存在重复的值");
                                    err = false;
                                }
                                tbdwList.Add(column.Value);
                            }
                        }
                        // Consortium rule: when CT03010017 is "是", there must be at least two code
                        // cells and at least one lead unit; otherwise at most one code cell is
                        // allowed. For example, two members with codes and no lead row yield only
                        // the missing-lead message from this block.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT03010017" && c.Value == "是") > 0)
                        {
                            if (tbdwList.Count < 2)
                            {
                                errMsg.AppendLine("当【是否联合体】（CT03010017）的值为是时,数据表【投标人成员名单（CT03020018）】下的数据数需大于一条");
                                err = false;
                            }
                            if (tddwCount == 0)
                            {
                                errMsg.AppendLine("当【是否联合体】（CT03010017）的值为是时,数据表【投标人成员名单（CT03020018）】下需有牵头单位");
                                err = false;
                            }
                        }
                        else
                        {
                            if (tbdwList.Count > 1)
                            {
                                errMsg.AppendLine("当【是否联合体】（CT03010017）的值为否时,数据表【投标人成员名单（CT03020018）】下的数据数只能有一条");
                                err = false;
                            }
                        }
                        // This runs for every bid whatever the consortium answer, so two rows
                        // marked "是" fail even in a non-consortium bid.
                        if (tddwCount > 1)
                        {
                            errMsg.AppendLine("数据表【投标人成员名单（CT03020018）】下的数据列【是否牵头单位（CT0302001805）】牵头单位不能超过一家");
                            err = false;
                        }


                        // The next blocks share one pattern: every row of tables CT03020019,
                        // CT03020020 and CT03020021 whose first column holds a value not in
                        // tbdwList is an error. GetTableColumnValidateData reports a configuration
                        // lookup problem through errStr, and that is itself an error. The column
                        // message is appended only when the metadata was found, but err is cleared
                        // for each offending row either way.
                        ValidateData.Data validateData;
                        List<XElement> eList;
                        eList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT03020019").ToList();
                        validateData = CheckHelper.GetTableColumnValidateData("CT03020019", "CT0302001901", validateConfig, out errStr);
                        if (!String.IsNullOrEmpty(errStr)) { errMsg.AppendLine(errStr); err = false; }
                        foreach (var e in eList)
                        {
                            foreach (var r in e.Elements("数据行子目"))
                            {
                                // A row with several matching cells still gives one message,
                                // because the count is only tested for being above zero.
                                if (r.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0302001901" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (validateData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(validateData, validateConfig.EnumDataList, "1", true, null));
                                    err = false;
                                }
                            }

                        }
                        eList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT03020020").ToList();
                        validateData = CheckHelper.GetTableColumnValidateData("CT03020020", "CT0302002001", validateConfig, out errStr);
                        if (!String.IsNullOrEmpty(errStr)) { errMsg.AppendLine(errStr); err = false; }
                        foreach (var e in eList)
                        {
                            foreach (var r in e.Elements("数据行子目"))
                            {
                                if (r.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0302002001" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (validateData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(validateData, validateConfig.EnumDataList, "1", true, null));
                                    err = false;
                                }
                            }
                        }

                        eList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT03020021").ToList();
                        validateData = CheckHelper.GetTableColumnValidateData("CT03020021", "CT0302002101", validateConfig, out errStr);
                        if (!String.IsNullOrEmpty(errStr)) { errMsg.AppendLine(errStr); err = false; }
                        foreach (var e in eList)
                        {
                            foreach (var r in e.Elements("数据行子目"))
                            {
                                if (r.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0302002101" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (validateData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(validateData, validateConfig.EnumDataList, "1", true, null));
                                    err = false;
                                }
                            }

                        }
                        // Table CT03020022 is checked against the member codes only for data
                        // versions older than C_Ver3_19_2021 or when no version is given.
                        if (!isNew)
                        {
                            eList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT03020022").ToList();
                            validateData = CheckHelper.GetTableColumnValidateData("CT03020022", "CT0302002201", validateConfig, out errStr);
                            if (!String.IsNullOrEmpty(errStr)) { errMsg.AppendLine(errStr); err = false; }
                            foreach (var e in eList)
                            {
                                foreach (var r in e.Elements("数据行子目"))
                                {
                                    if (r.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0302002201" && !tbdwList.Contains(p.Value)) > 0)
                                    {
                                        if (validateData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(validateData, validateConfig.EnumDataList, "1", true, null));
                                        err = false;
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                #region 项目经理信息，项目负责人身份证号重复检测
                // xmfzrList maps ID number to name for the 项目负责人 rows of staff table CT03020023,
                // and xmjlList does the same for résumé table CT03020024. zwList keeps every
                // position value seen, to prove that at least one leader row exists.
                Dictionary<string, string> xmfzrList = new Dictionary<string, string>();
                Dictionary<string, string> xmjlList = new Dictionary<string, string>();
                var zwList = new List<string>();
                List<XElement> eList3 = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT03020023").ToList();
                var thisValidateData = CheckHelper.GetTableColumnValidateData("CT03020023", "CT0302002304", validateConfig, out errStr);
                if (!String.IsNullOrEmpty(errStr))
                {
                    errMsg.AppendLine(errStr);
                }
                foreach (var e in eList3)
                {
                    foreach (var r in e.Elements("数据行子目"))
                    {
                        // Only the first position cell of a row is read; a row without one adds
                        // nothing to zwList.
                        var column = r.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302002301");
                        if (column != null)
                        {
                            zwList.Add(column.Value);
                            if (column.Value == "项目负责人")
                            {
                                var column2 = r.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302002304");
                                if (column2 != null)
                                {
                                    // The first occurrence of an ID wins; a later row with the
                                    // same ID only adds the duplicate message, and its name is
                                    // never compared. A row without a name cell (CT0302002302) is
                                    // not recorded, so a résumé row for that ID will be reported
                                    // as unmatched below.
                                    var key = column2.Value;
                                    if (xmfzrList.Keys.Contains(key))
                                    {
                                        errMsg.AppendLine("数据表【项目管理机构人员组成表（CT03020023）】下的数据列【证件号码（CT0302002304）】不能重复，存在重复的值：" + key);
                                    }
                                    else
                                    {
                                        var column3 = r.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302002302");
                                        if (column3 != null) xmfzrList.Add(key, column3.Value);
                                    }
                                }
                            }
                        }
                    }
                }

                eList3 = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT03020024").ToList();
                thisValidateData = CheckHelper.GetTableColumnValidateData("CT03020024", "CT0302002415", validateConfig, out errStr);
                if (!String.IsNullOrEmpty(errStr))
                {
                    errMsg.AppendLine(errStr);
                }
                foreach (var e in eList3)
                {
                    foreach (var r in e.Elements("数据行子目"))
                    {
                        // Résumé rows are keyed by the leader ID column CT0302002415, with the
                        // name taken from CT0302002401. As above, only the first row for an ID is
                        // recorded, and a row without a name cell is left out.
                        var column = r.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302002415");
                        if (column != null)
                        {
                            var key = column.Value;
                            if (xmjlList.Keys.Contains(key))
                            {
                                errMsg.AppendLine("数据表【项目负责人简历表（CT03020024）】下的数据列【项目负责人证件号码（CT0302002415）】不能重复，存在重复的值：" + key);
                                err = false;
                            }
                            else
                            {
                                var column2 = r.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302002401");
                                if (column2 != null) xmjlList.Add(key, column2.Value);
                            }
                        }
                        // Apart from the ID checks, a position cell CT0302002406 that is present
                        // must read exactly "项目负责人"; a missing cell passes.
                        var column4 = r.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302002406");
                        if (column4 != null && column4.Value != "项目负责人")
                        {
                            errMsg.AppendLine("数据表【项目负责人简历表（CT03020024）】下的数据列【拟在本工程任职（CT0302002406）】的值默认为“项目负责人”");
                            err = false;
                        }
                    }
                }
                // Two set differences check that the leaders match in both directions. Each entry
                // becomes a NameIdPair of (name, ID), and Except relies on NameIdPair's equality
                // and hash code. Example: the staff table lists (A, 1) and (B, 2), and the résumés
                // list only (A, 1); the first difference is (B, 2) and the second is empty, so
                // only the first message appears. Each unmatched pair is printed as its xm
                // followed by its sfz, joined with "、".
                List<NameIdPair<string, string>> list = xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(xmjlList.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();
                if (list.Count > 0)
                {
                    errMsg.AppendLine("数据表【项目管理机构人员组成表（CT03020023）】下职务为“项目负责人”的姓名和证件号码在数据表【项目负责人简历表（CT03020024）】中未查到，姓名和证件号码信息：" + string.Join("、", list.Select(c => c.xm + c.sfz).ToList()));
                    err = false;
                }
                list = xmjlList.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();
                if (list.Count > 0)
                {
                    errMsg.AppendLine("数据表【项目负责人简历表（CT03020024）】下项目负责人的姓名和证件号码在数据表【项目管理机构人员组成表（CT03020023）】下职务为“项目负责人”中未查到，姓名和证件号码信息：" + string.Join("、", list.Select(c => c.xm + c.sfz).ToList()));
                    err = false;
                }

                // zwList includes positions from every staff row, so one "项目负责人" row anywhere is
                // enough. With none, the configured message for the position column CT0302002301
                // is used.
                isGzz = true;
                if (!zwList.Any(c => c == "项目负责人")) isGzz = false;

                if (!isGzz)
                {
                    var thisValidateData2 = CheckHelper.GetTableColumnValidateData("CT03020023", "CT0302002301", validateConfig, out errStr);
                    if (!String.IsNullOrEmpty(errStr))
                    {
                        errMsg.AppendLine(errStr);
                    }
                    if (thisValidateData2 != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(thisValidateData2, validateConfig.EnumDataList, "1", true, null));
                    err = false;
                }

                // Tables CT03020025 and CT03020026 may only reference leaders that have a résumé:
                // each value in CT0302002508 or CT0302002606 must be a key of xmjlList. With no
                // résumé rows at all, every row that has that column fails, including rows whose
                // cell is empty.
                eList3 = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT03020025").ToList();
                thisValidateData = CheckHelper.GetTableColumnValidateData("CT03020025", "CT0302002508", validateConfig, out errStr);
                if (!String.IsNullOrEmpty(errStr))
                {
                    errMsg.AppendLine(errStr); err = false;
                }
                foreach (var e in eList3)
                {
                    foreach (var r in e.Elements("数据行子目"))
                    {

                        if (r.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0302002508" && !xmjlList.Keys.Contains(p.Value)) > 0)
                        {
                            if (thisValidateData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(thisValidateData, validateConfig.EnumDataList, "1", true, null));
                            err = false;
                        }
                    }
                }

                eList3 = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT03020026").ToList();
                thisValidateData = CheckHelper.GetTableColumnValidateData("CT03020026", "CT0302002606", validateConfig, out errStr);
                if (!String.IsNullOrEmpty(errStr))
                {
                    errMsg.AppendLine(errStr); err = false;
                }
                foreach (var e in eList3)
                {
                    foreach (var r in e.Elements("数据行子目"))
                    {

                        if (r.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0302002606" && !xmjlList.Keys.Contains(p.Value)) > 0)
                        {
                            if (thisValidateData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(thisValidateData, validateConfig.EnumDataList, "1", true, null));
                            err = false;
                        }
                    }
                }
                #endregion
            }
            // The version-specific rules run for every package type, not only bids. Versions 3_17
            // and 3_18 run CheckOtherForV317. Versions 3_19 through 3_23 run it and
            // CheckOtherForV319 and join their strings. Any other version, or none, adds nothing.
            string checkOtherType = "";
            if (!String.IsNullOrEmpty(packInfo.verInfo.dataVersion))
            {
                switch (packInfo.verInfo.dataVersion)
                {
                    case "C_Ver3_17_2021": checkOtherType = CheckOtherForV317(dataList, validateConfig, validateConfig_Pbbf, packInfo); break;
                    case "C_Ver3_18_2021": checkOtherType = CheckOtherForV317(dataList, validateConfig, validateConfig_Pbbf, packInfo); break;
                    case "C_Ver3_19_2021": checkOtherType = CheckOtherForV317(dataList, validateConfig, validateConfig_Pbbf, packInfo) + CheckOtherForV319(dataList, validateConfig, validateConfig_Pbbf, packInfo); break;
                    case "C_Ver3_20_2021": checkOtherType = CheckOtherForV317(dataList, validateConfig, validateConfig_Pbbf, packInfo) + CheckOtherForV319(dataList, validateConfig, validateConfig_Pbbf, packInfo); break;
                    case "C_Ver3_21_2021": checkOtherType = CheckOtherForV317(dataList, validateConfig, validateConfig_Pbbf, packInfo) + CheckOtherForV319(dataList, validateConfig, validateConfig_Pbbf, packInfo); break;
                    case "C_Ver3_22_2021": checkOtherType = CheckOtherForV317(dataList, validateConfig, validateConfig_Pbbf, packInfo) + CheckOtherForV319(dataList, validateConfig, validateConfig_Pbbf, packInfo); break;
                    case "C_Ver3_23_2021": checkOtherType = CheckOtherForV317(dataList, validateConfig, validateConfig_Pbbf, packInfo) + CheckOtherForV319(dataList, validateConfig, validateConfig_Pbbf, packInfo); break;
                    default: break;
                }
            }
            // Any non-empty text returned by those checks counts as a failure and is appended as
            // one block.
            if (!string.IsNullOrEmpty(checkOtherType))
            {
                errMsg.AppendLine(checkOtherType);
                err = false;
            }
            // Example: a bid whose only problem is a duplicate credit code returns "B002" with
            // that line in errMsg; a bid with no failures returns "000" with errMsg empty.
            return err ? "000" : "B002";
        }
        /// <summary>
        /// 招标文件校验
        /// </summary>
        /// <returns></returns>
        public static string CheckXmyzx(Stream xmlStream, Stream qdwjStream, PackageInfo packInfo, string packPath, string jsbTbwjPath, out bool err, out string msg)
        {
            // Reads the package XML from xmlStream and, for bid packages, the tender XML found
            // under packPath, then checks the bid against the tender. On return, msg receives
            // every collected line.
            err = true;
            msg = "";
            StringBuilder errMsg = new StringBuilder();
            // Rewinding lets the XmlReader start at the first byte even if the stream was read
            // before.
            xmlStream.Seek(0, SeekOrigin.Begin);
            xmlStream.Position = 0;
            XElement element = null;
            XmxxInfo xmZbr = new XmxxInfo();
            string code = "";
            string zbwjBjbh = "";
            string zbwjBdh = "";
            string zbwjBzwbbh = "";
            string zbwjYywbbh = "";
            // The tender-side values default to empty strings or false, and a missing tender item
            // leaves them that way. isSyUseHz defaults to true, so a tender without CZ03010033 is
            // treated as accepting consortium bids.
            bool isSyUseHz = true;
            bool youzw = false;
            string xqybfsCz03010180 = "";
            bool isJjff = false;  // “是否采用澄清低价法（CZ03010187）”的值为“是”。

            bool isNew = !String.IsNullOrEmpty(packInfo.verInfo.dataVersion) && (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_19_2021") >= 0);
            #region 磋商软件招标文件校验
            if (packInfo.PackageType == WjType.CTB)
            {
                // The tender XML is looked up in the zbwj\施工电子招标正文 subfolder of the package, and a
                // missing folder gives an empty array rather than an exception. The name match on
                // zb.xml ignores case through ToLower.
                string[] xmlFiles = Directory.Exists(packPath + "\\zbwj\\施工电子招标正文") ? Directory.GetFiles(packPath + "\\zbwj\\施工电子招标正文") : new string[0];//获取招标文件下正文子目录文件目录
                string xml = xmlFiles.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));
                // An empty folder reports the missing file here. Whenever no file matches, xml is
                // null and the Load below throws, which the catch turns into a second,
                // read-exception message.
                if (xmlFiles.Length == 0)
                {
                    errMsg.AppendLine("施工招标电子文件中施工电子招标XML数据文件不存在");
                    err = false;
                }
                try
                {
                    // A missing 标准文本版本号 or 应用文本版本号 attribute also throws here. That ends the
                    // reading of all later tender items and leaves them at their defaults.
                    XElement zbwjXmlrt = XElement.Load(xml);
                    zbwjBzwbbh = zbwjXmlrt.Attribute("标准文本版本号").Value;
                    zbwjYywbbh = zbwjXmlrt.Attribute("应用文本版本号").Value;
                    // Each item is looked up in 正文 by its code, and an absent item leaves its
                    // variable at the default set above.
                    element = zbwjXmlrt.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ03000001");
                    if (element != null) zbwjBjbh = element.Value;
                    element = zbwjXmlrt.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ03000002");
                    if (element != null) zbwjBdh = element.Value;
                    element = zbwjXmlrt.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ03010033");
                    // isSyUseHz is true only when CZ03010033 reads exactly "是". An element that is
                    // present with any other value, including empty, means consortia are not
                    // accepted.
                    if (element != null) isSyUseHz = element.Value == "是" ? true : false;
                                        
                    element = zbwjXmlrt.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ03020167");
                    // youzw is true only when the tender's guarantee form CZ03020167 is exactly
                    // "投标保函". It drives both guarantee checks further down.
                    if (element != null) youzw = element.Value == "投标保函" ? true : false;
                    element = zbwjXmlrt.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ03010180");
                    if (element != null) xqybfsCz03010180 = element.Value;

                    element = zbwjXmlrt.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ03010187");
                    if (element != null && element.Value == "是") isJjff = true;
                }
                catch (Exception el2)
                {
                    errMsg.AppendLine("读取施工招标电子文件中施工电子招标XML数据文件中的报建编号标段号出现异常：" + el2.Message);
                    err = false;
                }
            }
            #endregion
            XElement xe = null;
            // The package XML is parsed outside the try, so a malformed stream throws out of the
            // method. Inside, the try has no catch, so a missing attribute or 正文 element also
            // propagates after the finally runs.
            using (XmlReader xr = XmlReader.Create(xmlStream))
            {
                xe = XElement.Load(xr);
                #region 施工电子招标文件校验
                try
                {
                    //数据文件版本、电子文件版本
                    xmZbr.version = new VerInfo();
                    xmZbr.version.dataVersion = xe.Attribute("标准文本版本号").Value;
                    xmZbr.version.fileVersion = xe.Attribute("应用文本版本号").Value;
                    // Item codes depend on the package type: a CZB package uses the CZ codes and
                    // every other type uses the CT codes. For example, the registration number is
                    // CZ03000001 in a tender and CT03000001 in a bid.
                    code = packInfo.PackageType == WjType.CZB ? "CZ03000001" : "CT03000001";
                    element = xe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (element != null) xmZbr.ReportCode = element.Value;
                    code = packInfo.PackageType == WjType.CZB ? "CZ03000002" : "CT03000002";
                    element = xe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (element != null) xmZbr.BidSectionNo = element.Value;
                    code = packInfo.PackageType == WjType.CZB ? "CZ03000005" : "CT03000004";
                    element = xe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (element != null) xmZbr.ProjectName = element.Value;
                    #region 施工电子招标文件投标文件校验
                    if (packInfo.PackageType == WjType.CTB)
                    {
                        //投标文件类型（CT03000042）必填 当招标文件【是否采用澄清低价法（CZ03010187）】的值为“是”。 否则投标文件类型（CT03000042）不填
                        element = xe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03000042");
                        // Document type CT03000042 is only checked when the item is present. When
                        // the tender uses the clarified-low-price option it must be filled;
                        // otherwise it must be empty.
                        if (element != null)
                        {
                            if (isJjff)
                            {
                                if (String.IsNullOrEmpty(element.Value))
                                {
                                    errMsg.AppendLine("当招标文件【是否采用澄清低价法（CZ03010187）】的值为“是”时，数据项【投标文件类型（CT03000042）】必填。");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (!String.IsNullOrEmpty(element.Value))
                                {
                                    errMsg.AppendLine("当招标文件【是否采用澄清低价法（CZ03010187）】的值不为“是”时，数据项【投标文件类型（CT03000042）】不填。");
                                    err = false;
                                }
                            }
                        }
                        #region 检查联合体
                        //投标文件CT03010017,当招标文件【是否接受联合体投标（CZ03010033）】的值为“是”时，其为必填
                        element = xe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03010017");
                        // When the tender accepts consortia, CT03010017 only has to be filled.
                        // When it does not, the bid must say exactly "否", so an empty value also
                        // fails.
                        if (element != null)
                        {
                            if (isSyUseHz)
                            {
                                if (String.IsNullOrEmpty(element.Value))
                                {
                                    errMsg.AppendLine("当招标文件【是否接受联合体（CZ03010033）】的值为“是”时，数据项【是否联合体（CT03010017）】必填，否则该项的值为“否”。");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (element.Value != "否")
                                {
                                    errMsg.AppendLine("当招标文件【是否接受联合体（CZ03010033）】的值为“否”时，数据项【是否联合体（CT03010017）】的值为“否”。");
                                    err = false;
                                }
                            }
                        }
                        #endregion

                        #region 检查投标保证金

                        // This check applies only to data versions that CheckHelper.FileVersionDb
                        // places at or above C_Ver3_17_2021 and below C_Ver3_19_2021, since isNew
                        // excludes the later ones. A missing CT03010046 fails when the tender
                        // demands a 投标保函 and passes otherwise.
                        if (!String.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver3_17_2021") >= 0 && !isNew)
                        {
                            //28 投标文件【是否为投标保函（CT03010046）】，当招标文件【投标保证金的形式（CZ03020167）】的值为“投标保函”时，其值为“是”。
                            element = xe.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT03010046");
                            if (youzw)
                            {
                                if (element == null || element.Value != "是")
                                {
                                    errMsg.AppendLine("当招标文件【投标保证金的形式（CZ03020167）】的值为“投标保函”时，数据项【是否为投标保函（CT03010046）】的值为“是”。");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (element != null && element.Value == "是")
                                {
                                    errMsg.AppendLine("当招标文件【投标保证金的形式（CZ03020167）】的值不为“投标保函”时，数据项【是否为投标保函（CT03010046）】的值为“否”。");
                                    err = false;
                                }
                            }
                        }

                        // For the same tender setting, in versions before C_Ver3_19_2021 or with
                        // no version, the bid's attachment table CT03040038 must have a row whose
                        // name column CT0304003802 equals attName.
                        if (youzw && !isNew)
                        {
                            bool isGzz_2 = false;
                            string attName = "投标保函";

                            List<XElement> listtmp = xe.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "CT03040038").ToList();
                            foreach (var e in listtmp)
                            {
                                if (e.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (var r in e.Elements("数据行子目"))
                                    {
                                        var column = r.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0304003802");
                                        if (column != null && column.Value == attName)
                                        {
                                            isGzz_2 = true;
                                            // break leaves only the row loop. Further CT03040038
                                            // tables are still scanned, but that cannot change a
                                            // result that is already true.
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!isGzz_2)
                            {
                                if (attName == "银行保函")
                                {
                                    errMsg.AppendLine("当招标文件【是否设置投标保证金（CZ03020075）】的值为“是”时，数据表【投标文件附件（CT03040038）】件中必须包含附件名称为“" + attName + "”的 PDF 文件。");
                                }
                                else
                                {
                                    errMsg.AppendLine("当招标文件【投标保证金形式（CZ03020167）】的值为“投标保函”时，数据表【投标文件附件（CT03040038）】件中必须包含附件名称为“" + attName + "”的 PDF 文件。");
                                }
                                err = false;
                            }
                        }
                        #endregion
                        #region 检查投标人成员名单
                        // dicTmpDa counts member rows by whether the SME column CT0302001810 is
                        // empty or missing (key "0") or filled (key "1"). Only the presence of
                        // each key is used afterwards.
                        Dictionary<string, int> dicTmpDa = new Dictionary<string, int>();
                        List<XElement> listtmp2 = xe.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "CT03020018").ToList();
                        foreach (var e in listtmp2)
                        {
                            if (e.Elements("数据行子目").Count() > 0)
                            {
                                foreach (var r in e.Elements("数据行子目"))
                                {
                                    var column = r.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302001810");
                                    if (column == null || String.IsNullOrEmpty(column.Value))
                                    {
                                        if (dicTmpDa.Keys.Contains("0"))
                                            dicTmpDa["0"] += 1;
                                        else
                                            dicTmpDa.Add("0", 1);
                                    }
                                    else
                                    {
                                        if (dicTmpDa.Keys.Contains("1"))
                                            dicTmpDa["1"] += 1;
                                        else
                                            dicTmpDa.Add("1", 1);
                                    }
                                }
                            }
                        }
                        // With the reservation mode "项目整体/标段预留", any row lacking the SME answer
                        // fails. With any other mode, including an absent tender item, any row
                        // that fills it fails. For example, two rows with one filled and one empty
                        // fail under either mode.
                        if (xqybfsCz03010180 == "项目整体/标段预留")
                        {
                            //投标文件，数据列【是否为中小企业】：招标文件【中小企业份额预留方式】的值为“项目整体/标段预留”时，其值为必填。
                            if (dicTmpDa.Keys.Contains("0"))
                            {
                                errMsg.AppendLine("当招标文件数据项【中小企业份额预留方式（CZ03010180）】的值为“项目整体/标段预留”时，数据表【投标人成员名单（CT03020018）】下数据列【是否为中小企业（CT0302001810）】的值必填，否则不填。");
                                err = false;
                            }
                        }
                        else
                        {
                            if (dicTmpDa.Keys.Contains("1"))
                            {
                                //投标文件，数据列【是否为中小企业】：招标文件【中小企业份额预留方式】的值不为“项目整体/标段预留”时，其值为不填。
                                errMsg.AppendLine("当招标文件数据项【中小企业份额预留方式（CZ03010180）】的值为“项目整体/标段预留”时，数据表【投标人成员名单（CT03020018）】下数据列【是否为中小企业（CT0302001810）】的值必填，否则不填。");
                                err = false;
                            }
                        }
                        #endregion
                    }
                    #endregion
                }
                finally
                {
                    // The finally clears the parsed tree and drops the reference, whether the
                    // checks completed or threw.
                    xe.RemoveAll();
                    xe = null;
                }
                #endregion
            }
            #region 磋商软件校验
            if (packInfo.PackageType == WjType.CTB)
            {
                #region 检查投标文件数据版本
                // Version agreement is only checked when both the tender's 标准文本版本号 and the bid's
                // data version are non-empty.
                if (!String.IsNullOrEmpty(zbwjBzwbbh) && !String.IsNullOrEmpty(xmZbr.version.dataVersion))
                {
                    //只有唯一值时，检查投标文件的数据版本版本号与招标文件需一致；有多个值是，检查投标文件的数据版本版本号在范围内；
                    List<string> tmpFileList_GetList = Selrivik.EbidFile.Config.VerConfigSg.GetFileVersionForCheckTbwjAndZbwjAgreement(new Config.VerInfo { dataVersion = xmZbr.version.dataVersion, fileVersion = xmZbr.version.fileVersion });
                    // With null, both the standard text version and the application text version
                    // must equal the tender's exactly.
                    if (tmpFileList_GetList == null)
                    {
                        if (zbwjBzwbbh != xmZbr.version.dataVersion)
                        {
                            errMsg.AppendLine(string.Format("投标文件的标准文本版本号（{0}）与选入的招标文件的标准文本版本号（{1}）需保持一致", xmZbr.version.dataVersion, zbwjBzwbbh));
                            err = false;
                        }
                        if (zbwjYywbbh != xmZbr.version.fileVersion)
                        {
                            errMsg.AppendLine(string.Format("投标文件的应用文本版本号（{0}）与选入的招标文件的应用文本版本号（{1}）需保持一致", xmZbr.version.fileVersion, zbwjYywbbh));
                            err = false;
                        }
                    }
                    else if (tmpFileList_GetList.Count == 0)
                    {
                        // With an empty list, the bid's data version must not rank below the
                        // tender's according to CheckHelper.FileVersionDbForYs.
                        if (CheckHelper.FileVersionDbForYs(xmZbr.version.dataVersion, zbwjBzwbbh) < 0)
                        {
                            errMsg.AppendLine(string.Format("投标文件的标准文本版本号（{0}）不能低于选入的招标文件的标准文本版本号（{1}）", xmZbr.version.dataVersion, zbwjBzwbbh));
                            err = false;
                        }
                    }
                    else
                    {
                        // Otherwise, the tender's standard text version must be one of the listed
                        // versions, and the message lists them joined with "、".
                        if (!tmpFileList_GetList.Contains(zbwjBzwbbh))
                        {
                            errMsg.AppendLine(string.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", zbwjBzwbbh, xmZbr.version.dataVersion, String.Join("、", tmpFileList_GetList)));
                            err = false;
                        }
                    }
                }
                #endregion
                #region 报建编号标段号检查
                // These comparisons run even when reading the tender failed. The tender values
                // then stay empty, so a bid with a registration number or section number reports a
                // mismatch.
                if (xmZbr.ReportCode != zbwjBjbh)
                {
                    errMsg.AppendLine(string.Format("数据项【报建编号CT03000001（{0}）】 与选入的招标文件下数据项【报建编号CZ03000001（{1}）】不一致", xmZbr.ReportCode, zbwjBjbh));
                    err = false;
                }
                if (xmZbr.BidSectionNo != zbwjBdh)
                {
                    errMsg.AppendLine(string.Format("数据项【标段号CT03000002（{0}）】 与选入的招标文件下数据项【标段号CZ03000002（{1}）】不一致", xmZbr.BidSectionNo, zbwjBdh));
                    err = false;
                }
                #endregion
            }
            #endregion

            // The return code follows the same "000"/"B002" convention as CheckOther.
            msg = errMsg.ToString();
            return err ? "000" : "B002";
        }
    }
}
