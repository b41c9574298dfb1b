/*
 * Checks the bill-of-quantities tables of a bid file and returns a result code: "000" when it
 * passes or when its data version is too old to check, and "B002" when any check fails. The checks
 * run in order. First come the required data items and their sums. Then GUID uniqueness and
 * foreign keys across the bill tables, a comparison with the tender bill when a path is given, and
 * per-table checks through CheckQdTable. Last, the unit price analysis table QD050033 is
 * reconciled against its labour detail table (QD050034) and material detail table (QD050035). The
 * out flag err and the message builder errMsg are shared by every step, and wlnamesList is reused
 * as a scratch list between sections. The two detail tables must be read before QD050033, because
 * their per-GUID totals are what the analysis rows are compared with.
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.QdCheck;
using Selrivik.EbidFile.ValidateData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessSgForTY : ICheckOther
    {
        /// <summary>
        /// Runs the checks only for data versions at or after C_Ver5_12_2021 and returns the code
        /// that matches err. zbqdPath may be null or empty, in which case the tender comparison is
        /// skipped. err and errMsg are out parameters, and every failing step below writes to them.
        /// </summary>
        public string CheckOtherForGCLQD(List<XElement> dataList, ValidateConfig validateConfig, PackageInfo packInfo, string zbqdPath, out bool err, out StringBuilder errMsg)
        {
            string ret;

            // err starts true. Each failing check sets it to false, and the final result code is
            // chosen from it.
            err = true;
            errMsg = new StringBuilder();

            // FileVersionDb compares the package's data version with "C_Ver5_12_2021". A negative
            // result skips every check, so the method returns "000" with err still true and errMsg
            // empty.
            if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_12_2021") < 0)
            {
                ret = "000";
            }
            else
            {
                string ergErrMsg = "";
                Data validateData = null;
                // isBqQd and isCzb are computed the same way. isBqQd is passed on to CheckQdTable,
                // while isCzb gates the required-item checks, the sum checks and the tender
                // comparison.
                bool isBqQd = packInfo.PackageType == WjType.CZB;
                List<string> wlnamesList = new List<string>();
                bool isCzb = packInfo.PackageType == WjType.CZB;

                //--------------------------------------------------------------------
                // 通用数据项必填验证
                string[] xzms = TyUtils.TySjxzmCodes;
                // Reads the data item elements into a map from item code to value. The required
                // and sum checks below look codes up in this map.
                Dictionary<string, string> tbSjxs = TyUtils.ReadItemValues(dataList.Where(p => p.Name == "数据项子目"));

                // For non-CZB packages, each code in TySjxzmCodes that has no entry in tbSjxs is
                // queued in wlnamesList as a missing required item.
                if (!isCzb)
                {
                    foreach (string xzm in xzms)
                    {
                        if (!tbSjxs.ContainsKey(xzm))
                        {
                            wlnamesList.Add(xzm);
                        }
                    }
                }

                if (!isCzb)
                {
                    // Each call passes the item map, a target code, two arrays of item codes and
                    // the shared wlnamesList. Any codes it adds to the list are reported by the
                    // same loop as the missing required items.
                    TyUtils.CheckSjxSum(tbSjxs, "QD050006", new string[] { "QD050006" }, new string[] { "QD050007", "QD050008" }, wlnamesList);
                    TyUtils.CheckSjxSum(tbSjxs, "QD050010", new string[] { "QD050010" }, new string[] { "QD050006", "QD050009" }, wlnamesList);
                    TyUtils.CheckSjxSum(tbSjxs, "QD050012", new string[] { "QD050012" }, new string[] { "QD050014" }, wlnamesList);
                    TyUtils.CheckSjxSum(tbSjxs, "QD050018", new string[] { "QD050018" }, new string[] { "QD050001", "QD050010", "QD050017" }, wlnamesList);
                }

                // Sorting makes the messages come out in item-code order. Every queued code makes
                // the check fail, even when no configuration entry is found for it.
                if (wlnamesList.Count > 0)
                {
                    wlnamesList.Sort();

                    foreach (string s in wlnamesList)
                    {
                        // Looks up the column's configuration by code. A lookup failure comes back
                        // as text in ergErrMsg, which is appended to the output and also counts as
                        // a failure.
                        validateData = CheckHelper.GetColumnValidateData(s, validateConfig, out ergErrMsg);
                        if (!string.IsNullOrEmpty(ergErrMsg))
                        {
                            errMsg.AppendLine(ergErrMsg);
                            err = false;
                        }

                        // A found configuration entry is turned into a readable message by
                        // GetCheckDataInfo with mode "2".
                        if (validateData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(validateData, validateConfig.EnumDataList, "2", true, null));
                    }
                    err = false;
                }

                // Clears wlnamesList here because the later sections reuse it for their own queued
                // findings.
                wlnamesList.Clear();
                //--------------------------------------------------------------------

                //--------------------------------------------------------------------
                // GUID 校验
                HashSet<string> existsGuid = new HashSet<string>();
                // existsGuid is the same set for every CheckGUID call, so GUIDs are tracked across
                // all the bill tables together. Each call names a table, its GUID column and a
                // third column code. The list returned for QD050019 (qdGuids) is the set of parent
                // keys checked later by CheckFkGuid.
                List<string> qdGuids = CheckGUID(existsGuid, dataList, validateConfig, "QD050019", "QD05001901", "QD05001914", ref err, ref errMsg);
                CheckGUID(existsGuid, dataList, validateConfig, "QD050023", "QD05002301", "QD05002309", ref err, ref errMsg);
                CheckGUID(existsGuid, dataList, validateConfig, "QD050024", "QD05002401", "QD05002407", ref err, ref errMsg);
                CheckGUID(existsGuid, dataList, validateConfig, "QD050025", "QD05002501", "QD05002512", ref err, ref errMsg);
                CheckGUID(existsGuid, dataList, validateConfig, "QD050027", "QD05002701", "QD05002707", ref err, ref errMsg);
                // When the data version is not greater than C_Ver5_11_2021, QD050028 is checked
                // with QD05002812 as its third column. Otherwise that slot is left empty, and
                // QD05002812 is instead checked by CheckFkGuid as a reference into qdGuids.
                if (!(CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver5_11_2021") > 0))
                {
                    CheckGUID(existsGuid, dataList, validateConfig, "QD050028", "QD05002801", "QD05002812", ref err, ref errMsg);
                }
                else
                {
                    CheckGUID(existsGuid, dataList, validateConfig, "QD050028", "QD05002801", "", ref err, ref errMsg);
                    CheckFkGuid(qdGuids, dataList, validateConfig, "QD050028", "QD05002812", ref err, ref errMsg);
                }
                CheckGUID(existsGuid, dataList, validateConfig, "QD050029", "QD05002901", "QD05002908", ref err, ref errMsg);
                CheckGUID(existsGuid, dataList, validateConfig, "QD050030", "QD05003001", "QD05003008", ref err, ref errMsg);
                CheckGUID(existsGuid, dataList, validateConfig, "QD050031", "QD05003101", "QD05003108", ref err, ref errMsg);
                // analysisGuids holds the GUIDs collected from the analysis table QD050033. The
                // QD050034 and QD050035 detail rows must point at one of them. The next call
                // checks that each analysis row's QD05003313 refers to a GUID in qdGuids.
                List<string> analysisGuids = CheckGUID(existsGuid, dataList, validateConfig, "QD050033", "QD05003301", "", ref err, ref errMsg);
                CheckFkGuid(qdGuids, dataList, validateConfig, "QD050033", "QD05003313", ref err, ref errMsg);
                //--------------------------------------------------------------------

                string checkErrMeg;
                // Only non-CZB bids are compared with the tender file, which is opened from
                // zbqdPath when one is given (a general-contracting bid's tender carries no bill).
                if (!isCzb && !string.IsNullOrEmpty(zbqdPath))
                {
                    // An empty return means the bid and tender bills agreed on every compared item
                    // and table. Any text marks the check as failed and is appended as it is.
                    checkErrMeg = CheckTbqdInZbqd(dataList, zbqdPath, validateConfig, packInfo);
                    if (!string.IsNullOrEmpty(checkErrMeg))
                    {
                        err = false;
                        errMsg.Append(checkErrMeg);
                    }
                }

                // Each CheckQdTable call takes a summary table code, a detail table with its GUID
                // column and a third column code, three further column codes, the columns to check
                // and the columns that may be required. A non-empty result fails the check and is
                // appended. The same pattern repeats for each table pair below.
                List<string> qdFtCheckCls = new List<string>() { "QD05001907", "QD05001908", "QD05001912" };//验证的列
                List<string> qdFtCheckRqCls = new List<string>() { "QD05001909", "QD05001911" };//可能必填的列
                checkErrMeg = CheckQdTable(dataList, validateConfig, "QD050001", "QD050019", "QD05001901", "QD05001914"
                    , "QD05001908", "QD05001909", "QD05001910"
                    , qdFtCheckCls, qdFtCheckRqCls, isBqQd);
                if (!string.IsNullOrEmpty(checkErrMeg))
                {
                    err = false;
                    errMsg.Append(checkErrMeg);
                }

                // Fresh lists are made for each call. Empty lists here mean no extra column checks
                // are requested for this table.
                qdFtCheckCls = new List<string>();
                qdFtCheckRqCls = new List<string>();
                // QD050013 is paired with QD050019 here and with QD050028 further down. Both
                // leading column slots are empty strings in this call.
                checkErrMeg = CheckQdTable(dataList, validateConfig, "QD050013", "QD050019", "QD05001901", "QD05001914"
                    , "", "", "QD05001912"
                    , qdFtCheckCls, qdFtCheckRqCls, isBqQd);
                if (!string.IsNullOrEmpty(checkErrMeg))
                {
                    err = false;
                    errMsg.Append(checkErrMeg);
                }

                qdFtCheckCls = new List<string>() { "QD05002305" };
                qdFtCheckRqCls = new List<string>();
                checkErrMeg = CheckQdTable(dataList, validateConfig, "QD050007", "QD050023", "QD05002301", "QD05002309"
                    , "", "", "QD05002308"
                    , qdFtCheckCls, qdFtCheckRqCls, isBqQd);
                if (!string.IsNullOrEmpty(checkErrMeg))
                {
                    err = false;
                    errMsg.Append(checkErrMeg);
                }

                qdFtCheckCls = new List<string>();
                qdFtCheckRqCls = new List<string>();
                checkErrMeg = CheckQdTable(dataList, validateConfig, "QD050008", "QD050024", "QD05002401", "QD05002407"
                    , "", "", "QD05002406"
                    , qdFtCheckCls, qdFtCheckRqCls, isBqQd);
                if (!string.IsNullOrEmpty(checkErrMeg))
                {
                    err = false;
                    errMsg.Append(checkErrMeg);
                }

                qdFtCheckCls = new List<string>() { "QD05002507", "QD05002508" };
                qdFtCheckRqCls = new List<string>() { "QD05002509" };
                checkErrMeg = CheckQdTable(dataList, validateConfig, "QD050009", "QD050025", "QD05002501", "QD05002512"
                    , "QD05002508", "QD05002509", "QD05002510"
                    , qdFtCheckCls, qdFtCheckRqCls, isBqQd);
                if (!string.IsNullOrEmpty(checkErrMeg))
                {
                    err = false;
                    errMsg.Append(checkErrMeg);
                }

                qdFtCheckCls = new List<string>() { "QD05002704", "QD05002705" };
                qdFtCheckRqCls = new List<string>();
                checkErrMeg = CheckQdTable(dataList, validateConfig, "QD050011", "QD050027", "QD05002701", "QD05002707"
                    , "", "", "QD05002705"
                    , qdFtCheckCls, qdFtCheckRqCls, isBqQd);
                if (!string.IsNullOrEmpty(checkErrMeg))
                {
                    err = false;
                    errMsg.Append(checkErrMeg);
                }

                qdFtCheckCls = new List<string>();
                qdFtCheckRqCls = new List<string>();
                // The third column is empty for QD050028, matching how QD050028 is passed to
                // CheckGUID in the newer-version branch.
                checkErrMeg = CheckQdTable(dataList, validateConfig, "QD050013", "QD050028", "QD05002801", ""
                    , "QD05002807", "QD05002810", "QD05002811"
                    , qdFtCheckCls, qdFtCheckRqCls, isBqQd);
                if (!string.IsNullOrEmpty(checkErrMeg))
                {
                    err = false;
                    errMsg.Append(checkErrMeg);
                }

                qdFtCheckCls = new List<string>();
                qdFtCheckRqCls = new List<string>();
                checkErrMeg = CheckQdTable(dataList, validateConfig, "QD050014", "QD050029", "QD05002901", "QD05002908"
                    , "", "", "QD05002907"
                    , qdFtCheckCls, qdFtCheckRqCls, isBqQd);
                if (!string.IsNullOrEmpty(checkErrMeg))
                {
                    err = false;
                    errMsg.Append(checkErrMeg);
                }

                qdFtCheckCls = new List<string>() { "QD05003004", "QD05003005" };
                qdFtCheckRqCls = new List<string>() { "QD05003006" };
                checkErrMeg = CheckQdTable(dataList, validateConfig, "QD050015", "QD050030", "QD05003001", "QD05003008"
                    , "QD05003005", "QD05003006", "QD05003007"
                    , qdFtCheckCls, qdFtCheckRqCls, isBqQd);
                if (!string.IsNullOrEmpty(checkErrMeg))
                {
                    err = false;
                    errMsg.Append(checkErrMeg);
                }

                qdFtCheckCls = new List<string>();
                qdFtCheckRqCls = new List<string>();
                // Unlike the other tables, the column codes here are not in ascending order:
                // QD05003106 comes before QD05003104.
                checkErrMeg = CheckQdTable(dataList, validateConfig, "QD050016", "QD050031", "QD05003101", "QD05003108"
                    , "QD05003106", "QD05003104", "QD05003107"
                    , qdFtCheckCls, qdFtCheckRqCls, isBqQd);
                if (!string.IsNullOrEmpty(checkErrMeg))
                {
                    err = false;
                    errMsg.Append(checkErrMeg);
                }

                //--------------------------------------------------------------------
                // 工程量清单单价分析表-人工费明细 QD050034
                List<string> invalidGuids = new List<string>();
                // labourFees sums the QD050034 amounts for each analysis GUID. The QD050033
                // section later compares each analysis row's labour fee with this total.
                Dictionary<string, decimal> labourFees = new Dictionary<string, decimal>();
                invalidGuids.Clear();
                wlnamesList.Clear();

                // Only the first QD050034 table element is used. If the table is absent, the whole
                // section is skipped without error.
                XElement feeTable = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QD050034");
                if (feeTable != null)
                {
                    if (feeTable.HasElements)
                    {
                        var rows = feeTable.Elements("数据行子目");
                        foreach (XElement row in rows)
                        {
                            // Every column defaults to an empty string, and the switch picks
                            // values by 数据列代码. Column codes not listed are ignored, and if a code
                            // appears twice the later value wins.
                            string quantity = "", price = "", amount = "", guid = "";

                            foreach (XElement column in row.Elements("数据列子目"))
                            {
                                switch (column.Attribute("数据列代码").Value)
                                {
                                    case "QD05003401":
                                        quantity = column.Value;
                                        break;
                                    case "QD05003402":
                                        price = column.Value;
                                        break;
                                    case "QD05003403":
                                        amount = column.Value;
                                        break;
                                    case "QD05003404":
                                        guid = column.Value;
                                        break;
                                }
                            }

                            // A detail row whose GUID is not among the analysis GUIDs is
                            // collected. Each distinct GUID is reported once further down.
                            if (!analysisGuids.Contains(guid))
                            {
                                invalidGuids.Add(guid);
                            }

                            // The stated amount must equal quantity × price rounded to 2 decimals,
                            // with halves rounded away from zero. For example, 3 × 12.345 = 37.035
                            // rounds to 37.04, so an amount of 37.03 is queued as
                            // "QD05003403,<guid>".
                            decimal amountValue = decimal.Parse(amount);
                            if (amountValue != decimal.Round(decimal.Parse(quantity) * decimal.Parse(price), 2, MidpointRounding.AwayFromZero))
                                wlnamesList.Add(string.Format("{0},{1}", "QD05003403", guid));

                            // The stated amount is added to its GUID's total even when the row
                            // failed the product check, so the total reflects what the rows
                            // declare.
                            if (labourFees.ContainsKey(guid))
                                labourFees[guid] = labourFees[guid] + amountValue;
                            else
                                labourFees.Add(guid, amountValue);
                        }
                    }

                    // Distinct() keeps a GUID that is repeated across many invalid rows from
                    // producing more than one message.
                    if (invalidGuids.Count > 0)
                    {
                        err = false;
                        foreach (string invalidGuid in invalidGuids.Distinct())
                        {
                            errMsg.AppendLine(string.Format("数据表【工程量清单单价分析表-人工费明细（QD050034）】下的数据列【对应单价分析表中相应行的 GUID（QD05003404）】的值“{0}”不在工程量清单单价分析表中", invalidGuid));
                        }
                    }

                    if (wlnamesList.Count > 0)
                    {
                        err = false;
                        foreach (string item in wlnamesList)
                        {
                            // Each queued entry is split on the comma into a column code and a row
                            // GUID. Entries that do not give exactly two parts produce no message.
                            string[] parts = item.Split(new char[] { ',' });
                            if (parts.Length == 2)
                            {
                                string columnCode = parts[0];
                                string rowGuid = parts[1];
                                // Looks up the configuration for the column within QD050034. The
                                // message is built in mode "1" and ends with the row's analysis
                                // GUID.
                                validateData = CheckHelper.GetTableColumnValidateData("QD050034", columnCode, validateConfig, out ergErrMsg);
                                if (!string.IsNullOrEmpty(ergErrMsg))
                                {
                                    errMsg.AppendLine(ergErrMsg);
                                }
                                if (validateData != null)
                                {
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(validateData, validateConfig.EnumDataList, "1", true, null) + " 对应单价分析表中相应行的 GUID：" + rowGuid);
                                }
                            }
                        }
                    }
                }

                //--------------------------------------------------------------------
                // 工程量清单单价分析表-材料费-主材费明细 QD050035
                Dictionary<string, decimal> materialFees = new Dictionary<string, decimal>();
                invalidGuids.Clear();
                wlnamesList.Clear();

                // This repeats the QD050034 logic for material detail rows. Here quantity is
                // QD05003502, price QD05003504, amount QD05003505 and the GUID QD05003506, and the
                // totals go into materialFees.
                feeTable = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QD050035");
                if (feeTable != null)
                {
                    if (feeTable.HasElements)
                    {
                        var rows = feeTable.Elements("数据行子目");
                        foreach (XElement row in rows)
                        {
                            string quantity = "", price = "", amount = "", guid = "";

                            foreach (XElement column in row.Elements("数据列子目"))
                            {
                                switch (column.Attribute("数据列代码").Value)
                                {
                                    case "QD05003502":
                                        quantity = column.Value;
                                        break;
                                    case "QD05003504":
                                        price = column.Value;
                                        break;
                                    case "QD05003505":
                                        amount = column.Value;
                                        break;
                                    case "QD05003506":
                                        guid = column.Value;
                                        break;
                                }
                            }

                            if (!analysisGuids.Contains(guid))
                            {
                                invalidGuids.Add(guid);
                            }

                            // The same rounding rule applies as for labour. For example, 2.5 ×
                            // 4.11 = 10.275 rounds to 10.28, so an amount of 10.27 is queued under
                            // QD05003505.
                            decimal amountValue = decimal.Parse(amount);
                            if (amountValue != decimal.Round(decimal.Parse(quantity) * decimal.Parse(price), 2, MidpointRounding.AwayFromZero))
                                wlnamesList.Add(string.Format("{0},{1}", "QD05003505", guid));

                            if (materialFees.ContainsKey(guid))
                                materialFees[guid] = materialFees[guid] + amountValue;
                            else
                                materialFees.Add(guid, amountValue);
                        }
                    }

                    if (invalidGuids.Count > 0)
                    {
                        err = false;
                        foreach (string invalidGuid in invalidGuids.Distinct())
                        {
                            errMsg.AppendLine(string.Format("数据表【工程量清单单价分析表-材料费-主材费明细（QD050035）】下的数据列【对应单价分析表中相应行的 GUID（QD05003506）】的值“{0}”不在工程量清单单价分析表中", invalidGuid));
                        }
                    }

                    if (wlnamesList.Count > 0)
                    {
                        err = false;
                        foreach (string item in wlnamesList)
                        {
                            string[] parts = item.Split(new char[] { ',' });
                            if (parts.Length == 2)
                            {
                                string columnCode = parts[0];
                                string rowGuid = parts[1];
                                validateData = CheckHelper.GetTableColumnValidateData("QD050035", columnCode, validateConfig, out ergErrMsg);
                                if (!string.IsNullOrEmpty(ergErrMsg))
                                {
                                    errMsg.AppendLine(ergErrMsg);
                                }
                                if (validateData != null)
                                {
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(validateData, validateConfig.EnumDataList, "1", true, null) + " 对应单价分析表中相应行的 GUID：" + rowGuid);
                                }
                            }
                        }
                    }
                }

                //--------------------------------------------------------------------
                // 工程量清单单价分析表 QD050033
                wlnamesList.Clear();
                // qdInfos must be filled before the QD050033 rows are read, because each analysis
                // row is looked up in it by its 对应清单项的GUID (QD05003313).
                IEnumerable<XElement> qdRows = GetSjhs(dataList, "QD050019");
                // Each QD050019 bill row is recorded with its GUID, code (Bm) and name (Mc).
                // Analysis rows are matched against these by GUID.
                List<GclqdInfo> qdInfos = new List<GclqdInfo>();
                // If no QD050019 rows are returned, qdInfos stays empty and no analysis row gets
                // the code and name check.
                if (qdRows != null)
                {
                    foreach (XElement qdRow in qdRows)
                    {
                        GclqdInfo info = new GclqdInfo();
                        info.GUID = GetSjlElementByCode("QD05001901", qdRow.Elements("数据列子目"));
                        info.Bm = GetSjlElementByCode("QD05001903", qdRow.Elements("数据列子目"));
                        info.Mc = GetSjlElementByCode("QD05001904", qdRow.Elements("数据列子目"));
                        info.TableCode = "QD050019";
                        qdInfos.Add(info);
                    }
                }

                feeTable = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QD050033");
                if (feeTable != null)
                {
                    if (feeTable.HasElements)
                    {
                        string guid;
                        string code, name, labourFee, materialFee, otherFee1, otherFee2, otherFee3, otherFee4, totalFee;
                        var rows = feeTable.Elements("数据行子目");
                        foreach (XElement row in rows)
                        {
                            // Every field is reset for each row, so a column missing from a row
                            // reads as an empty string rather than the previous row's value.
                            guid = "";
                            code = "";
                            name = "";
                            labourFee = "";
                            materialFee = "";
                            otherFee1 = "";
                            otherFee2 = "";
                            otherFee3 = "";
                            otherFee4 = "";
                            totalFee = "";

                            foreach (XElement column in row.Elements("数据列子目"))
                            {
                                switch (column.Attribute("数据列代码").Value)
                                {
                                    case "QD05003301":
                                        guid = column.Value;
                                        break;
                                    case "QD05003303":
                                        code = column.Value;
                                        break;
                                    case "QD05003304":
                                        name = column.Value;
                                        break;
                                    case "QD05003305":
                                        labourFee = column.Value;
                                        break;
                                    case "QD05003306":
                                        materialFee = column.Value;
                                        break;
                                    case "QD05003308":
                                        otherFee1 = column.Value;
                                        break;
                                    case "QD05003309":
                                        otherFee2 = column.Value;
                                        break;
                                    case "QD05003310":
                                        otherFee3 = column.Value;
                                        break;
                                    case "QD05003311":
                                        otherFee4 = column.Value;
                                        break;
                                    case "QD05003312":
                                        totalFee = column.Value;
                                        break;
                                }
                            }

                            // Code and name are compared only when the row's 对应清单项的GUID matches
                            // a collected entry. Rows without a match skip this check but still get
                            // the fee checks below.
                            string qdGuid = GetSjlElementByCode("QD05003313", row.Elements("数据列子目"));
                            GclqdInfo qdInfo = qdInfos.FirstOrDefault(x => x.GUID == qdGuid);
                            if (qdInfo != null)
                            {
                                // Code and name must equal the bill row's values exactly as
                                // strings. Each mismatch is queued under its own column code
                                // together with the analysis row's GUID.
                                if (code != qdInfo.Bm) wlnamesList.Add(string.Format("{0},{1}", "QD05003303", guid));
                                if (name != qdInfo.Mc) wlnamesList.Add(string.Format("{0},{1}", "QD05003304", guid));
                            }

                            // The total must equal the sum of labour, material and the four other
                            // fees exactly, with no rounding. Because the comparison is on
                            // decimals, 100 + 20.5 + 0 + 0 + 0 + 0 matches a total of 120.50.
                            if (decimal.Parse(totalFee) != decimal.Parse(labourFee) + decimal.Parse(materialFee) + decimal.Parse(otherFee1) + decimal.Parse(otherFee2) + decimal.Parse(otherFee3) + decimal.Parse(otherFee4))
                            {
                                wlnamesList.Add(string.Format("{0},{1}", "QD05003312", guid));
                            }

                            // When QD050034 has rows for this GUID, the labour fee must equal
                            // their sum. For example, detail amounts of 50.00 and 25.50 require
                            // 75.50. Without detail rows, the fee must be zero.
                            decimal labourValue = decimal.Parse(labourFee);
                            if (labourFees.ContainsKey(guid))
                            {
                                if (labourValue != labourFees[guid]) wlnamesList.Add(string.Format("{0},{1}", "QD05003305", guid));
                            }
                            else
                            {
                                if (labourValue != decimal.Zero) wlnamesList.Add(string.Format("{0},{1}", "QD05003305", guid));
                            }

                            // The material fee follows the same rule against the QD050035 totals.
                            // With no material detail rows for the GUID, any non-zero fee is
                            // queued under QD05003306.
                            decimal materialValue = decimal.Parse(materialFee);
                            if (materialFees.ContainsKey(guid))
                            {
                                if (materialValue != materialFees[guid]) wlnamesList.Add(string.Format("{0},{1}", "QD05003306", guid));
                            }
                            else
                            {
                                if (materialValue != decimal.Zero) wlnamesList.Add(string.Format("{0},{1}", "QD05003306", guid));
                            }
                        }
                    }
                }

                // All analysis-table findings are reported together. Each one looks up its column
                // in QD050033 and ends with the analysis row's GUID.
                if (wlnamesList.Count > 0)
                {
                    err = false;
                    foreach (string item in wlnamesList)
                    {
                        string[] parts = item.Split(new char[] { ',' });
                        if (parts.Length == 2)
                        {
                            string columnCode = parts[0];
                            string rowGuid = parts[1];
                            validateData = CheckHelper.GetTableColumnValidateData("QD050033", columnCode, validateConfig, out ergErrMsg);
                            if (!string.IsNullOrEmpty(ergErrMsg))
                            {
                                errMsg.AppendLine(ergErrMsg);
                            }
                            if (validateData != null)
                            {
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(validateData, validateConfig.EnumDataList, "1", true, null) + " GUID：" + rowGuid);
                            }
                        }
                    }
                }
                //--------------------------------------------------------------------

                wlnamesList.Clear();
                // The working collections are emptied before the result is chosen. Nothing built
                // here is kept after the method returns.
                tbSjxs.Clear();
                existsGuid.Clear();
                qdGuids.Clear();
                analysisGuids.Clear();
                qdInfos.Clear();

                // "B002" means at least one step set err to false, and "000" means every check
                // passed.
                if (!err)
                    ret = "B002";
                else
                    ret = "000";
            }

            return ret;
        }

        /// <summary>
        /// Compares a data item only when both maps contain the code and both values are non-empty.
        /// The values are compared as decimals, so "100" and "100.00" are treated as equal. The
        /// message shows the raw strings, bid value first and tender value second.
        /// </summary>
        private void CheckSjxzmEqual(Dictionary<string, string> zb, Dictionary<string, string> tb, string code, string name, StringBuilder errMsg)
        {
            if (zb.ContainsKey(code) && tb.ContainsKey(code))
            {
                if (!string.IsNullOrEmpty(zb[code]) && !string.IsNullOrEmpty(tb[code]))
                    if (decimal.Parse(zb[code]) != decimal.Parse(tb[code]))
                        errMsg.AppendLine(string.Format("投标数据项子目【{0}（{1}）】的值“{2}”与招标工程量清单的值“{3}”不一致", name, code, tb[code], zb[code]));
            }
        }

        /// <summary>
        /// Uses the first element carrying the code in each list, and only when both sides have
        /// one. An empty value counts as zero, so an empty bid value matches a tender value of "0".
        /// The comparison is numeric.
        /// </summary>
        private void CheckSjxzmEqual(List<XElement> zbSjx, List<XElement> tbSjx, string code, string name, StringBuilder errMsg)
        {
            XElement zbEle = zbSjx == null ? null : zbSjx.FirstOrDefault(x => x.Attribute("数据项代码").Value == code);
            XElement tbEle = zbSjx == null ? null : tbSjx.FirstOrDefault(x => x.Attribute("数据项代码").Value == code);

            if (tbEle != null && zbEle != null)
            {
                decimal zbVal = string.IsNullOrEmpty(zbEle.Value) ? decimal.Zero : decimal.Parse(zbEle.Value);
                decimal tbVal = string.IsNullOrEmpty(tbEle.Value) ? decimal.Zero : decimal.Parse(tbEle.Value);
                if (tbVal != zbVal)
                    errMsg.AppendLine(string.Format("投标数据项子目【{0}（{1}）】的值“{2}”与招标数据项子目的值“{3}”不一致", name, code, tbEle.Value, zbEle.Value));
            }
        }

        /// <summary>
        /// 投标清单 与 招标清单 比对数据项和数据表
        /// </summary>
        /// <param name="tbDataList"></param>
        /// <param name="zbqdPath"></param>
        /// <param name="validateConfig"></param>
        /// <param name="packInfo"></param>
        /// <returns></returns>
        private string CheckTbqdInZbqd(List<XElement> tbDataList, string zbqdPath, ValidateConfig validateConfig, PackageInfo packInfo)
        {
            // Opens the tender bill at zbqdPath read-only and loads its root element. It compares
            // the QD120042 provisional-sum item, then checks seven tables for one-sided rows and
            // for their GUID columns. It returns every message joined together, or an empty string
            // when nothing differs.
            StringBuilder errMsg = new StringBuilder();
            using (FileStream fs = new FileStream(zbqdPath, FileMode.Open, FileAccess.Read))
            {
                using (XmlReader xr = XmlReader.Create(fs))
                {
                    XElement zbqd = XElement.Load(xr);
                    try
                    {
                        // In the tender file, items and tables are read from under its 正文 element.
                        // On the bid side they come straight from tbDataList.
                        List<XElement> zbSjx = zbqd.Element("正文").Elements("数据项子目").ToList();
                        List<XElement> tbSjx = tbDataList.Where(x => x.Name == "数据项子目").ToList();
                        CheckSjxzmEqual(zbSjx, tbSjx, "QD120042", "暂列金额（不含计日工总额）金额（元）", errMsg);

                        List<XElement> zbHeaders = zbqd.Element("正文").Elements("数据表子目").ToList();

                        // Maps each compared table to the column that holds its row GUID, which is
                        // handed to CheckTableSjhGuidEqual.
                        Dictionary<string, string> tableHuidMap = new Dictionary<string, string>()
                        {
                            { "QD050019", "QD05001901" },
                            { "QD050023", "QD05002301" },
                            { "QD050024", "QD05002401" },
                            { "QD050025", "QD05002501" },
                            { "QD050027", "QD05002701" },
                            { "QD050028", "QD05002801" },
                            { "QD050029", "QD05002901" },
                        };

                        foreach (var tbm in tableHuidMap)
                        {
                            string tableCode = tbm.Key;
                            string UGuidColumnCode = tbm.Value;
                            // Either table may be null when it is absent from its file.
                            // CheckTableEqual treats a null table as having zero rows.
                            XElement zbh = zbHeaders.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode);
                            XElement tbh = tbDataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode);

                            // The row-presence check runs before the GUID comparison for each
                            // table, and both append to the same errMsg.
                            CheckTableEqual(tableCode, zbh, tbh, validateConfig, errMsg);

                            CheckTableSjhGuidEqual(tableCode, UGuidColumnCode, zbh, tbh, validateConfig, errMsg);
                        }
                    }
                    finally
                    {
                        // The finally block empties the loaded tender tree even when a comparison
                        // throws. The using blocks then dispose of the reader and the file stream.
                        zbqd.RemoveAll();
                        zbqd = null;
                    }
                }
            }
            return errMsg.ToString();
        }

        /// <summary>
        /// 验证数据表是否一致
        /// </summary>
        /// <param name="zbTable">招标清单</param>
        /// <param name="tbTable">投标清单</param>
        /// <param name="validateConfig">校验配置</param>
        /// <param name="errMsg">返回信息</param>
        private void CheckTableEqual(string tableCode, XElement zbTable, XElement tbTable, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            // Counts the 数据行子目 rows on each side and reports only when one side has rows and the
            // other has none. For example, tender 0 rows and bid 3 rows gives the "bid has data"
            // message. Counts of 5 and 3 give nothing here, and so do two empty tables.
            string msg = "";
            int zbCount = 0, tbCount = 0;

            if (zbTable != null && zbTable.HasElements)
            {
                var zbRows = zbTable.Elements("数据行子目");
                if (zbRows != null) zbCount = zbRows.Count();
            }

            if (tbTable != null && tbTable.HasElements)
            {
                var tbRows = tbTable.Elements("数据行子目");
                if (tbRows != null) tbCount = tbRows.Count();
            }

            if (zbCount == 0 && tbCount > 0)
            {
                // 获得数据表相应的中文名称
                TableData tableData = CheckHelper.GetTableValidateData(tableCode, validateConfig, out msg);
                // When the table's configuration cannot be found, the lookup's own message is
                // appended in place of the named one, because tableData cannot supply the table
                // name.
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.Append(msg);
                }
                else
                {
                    errMsg.AppendLine(string.Format("投标数据表【{0}（{1}）】下存在数据，但对应招标表数据表下无数据", tableData.Name, tableCode));
                }
            }

            // This is the reverse case: the tender table has rows but the bid table has none. The
            // table name is fetched the same way.
            if (tbCount == 0 && zbCount > 0)
            {
                TableData tableData = CheckHelper.GetTableValidateData(tableCode, validateConfig, out msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.Append(msg);
                }
                else
                {
                    errMsg.AppendLine(string.Format("招标表数据表【{0}（{1}）】下存在数据，但对应投标表数据表下无数据", tableData.Name, tableCode));
                }
            }
        }
    }
}
