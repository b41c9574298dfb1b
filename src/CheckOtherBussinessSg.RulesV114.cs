/*
 * Runs package-type-specific consistency checks over a flat list of XML elements from a bid file
 * and returns every finding as newline-separated text, with an empty string meaning no rule fired.
 * One branch runs per package type (CZB, CTB, CZY, CYS). Each branch reads data items and table
 * rows by matching element names and code attributes, and appends its messages to a shared
 * StringBuilder. Some branches instead queue required-but-empty data item codes in s_ColumnCodes.
 * After the branch, a final loop turns those codes into messages through CheckHelper, picking the
 * config by code prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using System.Data;
using Selrivik.EbidFile.Business;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessSg : ICheckOther
    {
        /// <summary>
        /// dataList is searched flat by element name ("数据项子目" for items, "数据表子目" for tables) plus a
        /// code attribute. Every element with those names must carry the attribute, because calling
        /// .Value on a missing attribute throws. validateConfig_Pbbf is used only for queued codes
        /// starting with "CP". validateConfig serves all other lookups.
        /// </summary>
        public static string CheckOtherForV114(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // Collects every finding, one AppendLine per message, in the order the rules run.
            var checkErrMsg = new StringBuilder();
            // These scratch variables are shared across all regions and overwritten by each
            // lookup, so their values only hold until the next CheckHelper call or search.
            ValidateData.Data validateData = null;
            List<XElement> tableXElementList = null;
            XElement columnElement = null;
            string tableCode = "";
            // Data item codes found empty when a rule requires them. They are not reported in
            // place but expanded into messages by the loop at the end, after the type branch.
            var s_ColumnCodes = new List<string>();

            #region 标准版_施工过程后续实施阶段文件_1.20
            // The evaluation method item and its two review tables are chosen by which marker item
            // the package contains.
            if (packInfo.PackageType == WjType.CZB)//标准版_施工过程后续实施阶段文件
            {
                string PsbfCode = "";
                string JsbpsbPjzCode = "";
                string JsbpsbDfzCode = "";
                // A CP050001 item selects the CP05 code set.
                if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP050001"))
                {
                    PsbfCode = "CP050006";
                    JsbpsbPjzCode = "CP050014";
                    JsbpsbDfzCode = "CP050015";
                }
                // This check runs after the CP05 one and overwrites the codes, so a package
                // holding both markers is checked with the CP08 set.
                if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP080001"))
                {
                    PsbfCode = "CP080007";
                    JsbpsbPjzCode = "CP080016";
                    JsbpsbDfzCode = "CP080017";

                    //2019-07-01前已发布的施工质量过程后续实施文件，版本号CP08V1.2之前，当“招投标过程中清标结论（CP080008）”数据项值等于“是”时，“拟部分确定的中标人名称（CP080021）”数据项值必填
                    if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_30_2019") < 0)
                    {
                        // Reached only for CP08 packages with a non-empty dataVersion that
                        // compares below C_Ver1_30_2019. If any CP080008 item equals "是" and no
                        // CP080021 item has a value, CP080021 is queued. Because it starts with
                        // "CP", its message is built from validateConfig_Pbbf.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP080008" && c.Value == "是") > 0)
                        {
                            // Count over all matching items, so any single non-empty CP080021
                            // satisfies the rule even if other copies are empty.
                            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP080021" && !string.IsNullOrEmpty(c.Value)) == 0)
                                s_ColumnCodes.Add("CP080021");
                        }
                    }
                }
                // PsbfCode stays empty when neither marker item exists, which skips all
                // review-table checks for this package.
                if (!string.IsNullOrEmpty(PsbfCode))
                {
                    var isHavePjzXx = false;
                    // Only the first matching item is read. If it is missing or empty, neither
                    // table is required or forbidden.
                    columnElement = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == PsbfCode);
                    if (columnElement != null && !string.IsNullOrEmpty(columnElement.Value))
                    {
                        //票决制
                        if (columnElement.Value.Contains("票决制"))
                        {
                            // The voting branch is chosen by Contains, not equality, so any method
                            // text that includes 票决制 counts as voting. A table counts as having
                            // data once any of its rows holds at least one column element, even if
                            // those column values are empty.
                            isHavePjzXx = false;
                            // Every table element with this code is scanned, because the same
                            // table may appear more than once in dataList.
                            tableXElementList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == JsbpsbPjzCode).ToList();//技术标评审表-票决制
                            foreach (var tableXElement in tableXElementList)
                            {
                                foreach (var rowEle in tableXElement.Elements("数据行子目"))
                                {
                                    // The inner break stops at the first row that has a column.
                                    // The check after the row loop then leaves the table loop too.
                                    if (rowEle.Elements("数据列子目").Any())
                                    {
                                        isHavePjzXx = true;
                                        break;
                                    }
                                }
                                if (isHavePjzXx)
                                {
                                    break;
                                }
                            }
                            // In the voting case the voting table must have data. With no
                            // qualifying row in any copy, the required message is appended.
                            if (!isHavePjzXx)
                            {
                                checkErrMsg.AppendLine(string.Format("当【技术标评审办法（{0}）】为票决制时，数据表【技术标评审表-票决制（{1}）】必填", PsbfCode, JsbpsbPjzCode));
                            }

                            // The flag must be reset before it is reused. Otherwise a hit in the
                            // voting table would be read as data in the score table.
                            isHavePjzXx = false;
                            tableXElementList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == JsbpsbDfzCode).ToList();//技术标评审表-打分制
                            foreach (var tableXElement in tableXElementList)
                            {
                                foreach (var rowEle in tableXElement.Elements("数据行子目"))
                                {
                                    if (rowEle.Elements("数据列子目").Any())
                                    {
                                        isHavePjzXx = true;
                                        break;
                                    }
                                }
                                if (isHavePjzXx)
                                {
                                    break;
                                }
                            }
                            // In the voting case the score table must stay empty. For example,
                            // voting with rows in both tables yields only the score-table "不能有数据"
                            // message, and voting with no rows anywhere yields only the
                            // voting-table "必填" message.
                            if (isHavePjzXx)
                            {
                                checkErrMsg.AppendLine(string.Format("当【技术标评审办法（{0}）】为票决制时，数据表【技术标评审表-打分制（{1}）】不能有数据", PsbfCode, JsbpsbDfzCode));
                            }
                        }
                        else
                        {
                            // This is the mirror rule for any non-voting method: the voting table
                            // must be empty and the score table must have data. The same flag
                            // reuse and reset apply.
                            isHavePjzXx = false;
                            tableXElementList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == JsbpsbPjzCode).ToList();//技术标评审表-票决制
                            foreach (var tableXElement in tableXElementList)
                            {
                                foreach (var rowEle in tableXElement.Elements("数据行子目"))
                                {
                                    if (rowEle.Elements("数据列子目").Any())
                                    {
                                        isHavePjzXx = true;
                                        break;
                                    }
                                }
                                if (isHavePjzXx)
                                {
                                    break;
                                }
                            }
                            if (isHavePjzXx)
                            {
                                checkErrMsg.AppendLine(string.Format("当【技术标评审办法（{0}）】不为票决制时，数据表【技术标评审表-票决制（{1}）】不能有数据", PsbfCode, JsbpsbPjzCode));
                            }

                            // The reset here keeps a voting-table hit from hiding a missing score
                            // table.
                            isHavePjzXx = false;
                            tableXElementList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == JsbpsbDfzCode).ToList();//技术标评审表-打分制
                            foreach (var tableXElement in tableXElementList)
                            {
                                foreach (var rowEle in tableXElement.Elements("数据行子目"))
                                {
                                    if (rowEle.Elements("数据列子目").Any())
                                    {
                                        isHavePjzXx = true;
                                        break;
                                    }
                                }
                                if (isHavePjzXx)
                                {
                                    break;
                                }
                            }
                            // Non-voting with an empty score table gives this message. It is
                            // independent of the voting-table message above, so both can appear
                            // together.
                            if (!isHavePjzXx)
                            {
                                checkErrMsg.AppendLine(string.Format("当【技术标评审办法（{0}）】不为票决制时，数据表【技术标评审表-打分制（{1}）】必填", PsbfCode, JsbpsbDfzCode));
                            }
                        }
                    }
                }
            }
            #endregion
            #region 标准版_施工过程后续实施阶段文件_1.10
            else if (packInfo.PackageType == WjType.CTB)//清标文件（1.10）
            {
                //18.2.4	检查数据表“CT01020023：项目管理机构人员组成表”中的数据列“证件号码（CT0102002304）”，每一行的数据列的值之间是否有重复；
                //18.2.5	检查数据表“CT01020024：项目负责人简历表”中的数据列“项目负责人证件号码（CT0102002414）”，每一行的数据列的值之间是否有重复；
                //18.2.6	以数据表“CT01020023：项目管理机构人员组成表”的数据列“证件号码（CT0102002304）”数据为准，是否每一行的数据列“项目负责人证件号码（CT0102002414）”中的值都能在“证件号码（CT0102002304）”中都能查到，若不能则存在类似“项目管理机构人员组成表中职务为项目负责人的以下证件号码信息在项目负责人简历表中未查到：***，***,***,***”提示信息；
                //18.2.7	以数据表“CT01020024：项目负责人简历表”的数据列“项目负责人证件号码（CT0102002414）”数据为准，是否每一行的数据列“证件号码（CT0102002304）”中的值都能在“项目负责人证件号码（CT0102002414）”中都能查到，若不能则存在类似“项目负责人简历表下的以下证件号码信息在项目管理机构人员组成表中职务项目负责人中未查到：***，***,***,***”提示信息；
                var xmglList = new Dictionary<string, string>();//数据表“CT01020023：项目管理机构人员组成表”中的数据列“证件号码（CT0102002304）”
                // Keyed by resume ID number, with the person's name from CT0102002401 as the
                // value. Together with xmglList it feeds the two-way name-and-ID comparison below.
                var xmfzrList = new Dictionary<string, string>();//数据表“CT01020024：项目负责人简历表”中的数据列“项目负责人证件号码（CT0102002414）”
                // Holds the position value of every composition-table row, not only leader rows.
                // It is used later to test that the required positions are present.
                var dataColumnValues = new List<string>();//数据表CT01020023职务，只为了判断有多少个【项目负责人】

                #region 规则18.2.4 检查数据表“CT01020023：项目管理机构人员组成表”中的数据列“证件号码（CT0102002304）”，每一行的数据列的值之间是否有重复
                // Every copy of the composition table is read. The lookup below only reports a
                // config message through tableCode, and that message is appended when non-empty.
                tableXElementList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020023").ToList();
                //判断有没有施工总承包的项目负责人
                validateData = CheckHelper.GetTableColumnValidateData("CT01020023", "CT0102002304", validateConfig, out tableCode);
                if (!string.IsNullOrEmpty(tableCode))
                {
                    checkErrMsg.AppendLine(tableCode);
                }
                foreach (var tableXElement in tableXElementList)
                {
                    foreach (var rowEle in tableXElement.Elements("数据行子目"))
                    {
                        // The position column is read first. A row without it adds nothing to
                        // dataColumnValues or xmglList.
                        columnElement = rowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102002301");
                        if (columnElement != null)
                        {
                            dataColumnValues.Add(columnElement.Value);
                            // Only rows whose position is exactly 项目负责人 feed xmglList. ID numbers
                            // repeated among other positions are therefore not reported here.
                            if (columnElement.Value == "项目负责人")
                            {
                                columnElement = rowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102002304");
                                if (columnElement != null)
                                {
                                    string zjhm = columnElement.Value;
                                    // The first occurrence of an ID number is kept, and each later
                                    // repeat appends one message. For example, three leader rows
                                    // with ID A give two messages. A row lacking the name column
                                    // CT0102002302 is not stored, so a later row with the same ID
                                    // is not counted as a repeat.
                                    if (xmglList.Keys.Contains(zjhm))
                                    {
                                        checkErrMsg.AppendLine("数据表【项目管理机构人员组成表（CT01020023）】下的数据列【证件号码（CT0102002304）】不能重复，存在重复的值：" + zjhm);
                                    }
                                    else
                                    {
                                        columnElement = rowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102002302");
                                        if (columnElement != null)
                                            xmglList.Add(zjhm, columnElement.Value);//存放证件号码
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                #region 规则18.2.5 检查数据表“CT01020024：项目负责人简历表”中的数据列“项目负责人证件号码（CT0102002414）”，每一行的数据列的值之间是否有重复
                // Same pattern for the resume table, but with no position filter: every row with
                // an ID column takes part, and the name comes from CT0102002401.
                tableXElementList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020024").ToList();
                validateData = CheckHelper.GetTableColumnValidateData("CT01020024", "CT0102002414", validateConfig, out tableCode);
                if (!string.IsNullOrEmpty(tableCode))
                {
                    checkErrMsg.AppendLine(tableCode);
                }
                foreach (var tableXElement in tableXElementList)
                {
                    foreach (var rowEle in tableXElement.Elements("数据行子目"))
                    {
                        columnElement = rowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102002414");
                        if (columnElement != null)
                        {
                            string zjhm = columnElement.Value;
                            if (xmfzrList.Keys.Contains(zjhm))
                            {
                                checkErrMsg.AppendLine("数据表【项目负责人简历表（CT01020024）】下的数据列【项目负责人证件号码（CT0102002414）】不能重复，存在重复的值：" + zjhm);
                            }
                            else
                            {
                                columnElement = rowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102002401");
                                if (columnElement != null)
                                    xmfzrList.Add(zjhm, columnElement.Value);//存放姓名
                            }
                        }
                    }
                }
                #endregion
                #region 规则18.2.6
                // This is a set difference of (name, ID) pairs, giving the leaders in the
                // composition table that have no matching pair in the resume table. Except uses
                // NameIdPair's default equality and also removes duplicates from its result. For
                // example, composition pairs (N1,ID1),(N2,ID2) against resume pair (N1,ID1) leave
                // only (N2,ID2).
                var bigDics = xmglList.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();
                if (bigDics.Count > 0)
                {
                    // Each missing entry is printed as name followed directly by ID number, with
                    // no separator, and entries are joined by "、".
                    checkErrMsg.AppendLine("数据表【项目管理机构人员组成表（CT01020023）】下职务为“项目负责人”的姓名和证件号码在数据表【项目负责人简历表（CT01020024）】中未查到，姓名和证件号码信息：" + string.Join("、", bigDics.Select(c => c.xm + c.sfz).ToList()));
                }
                #endregion
                #region 规则18.2.7
                // The reverse difference: resume entries with no matching leader pair in the
                // composition table. A mismatch in either name or ID can show up in both
                // directions.
                bigDics = xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(xmglList.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();
                if (bigDics.Count > 0)
                {
                    checkErrMsg.AppendLine("数据表【项目负责人简历表（CT01020024）】下项目负责人的姓名和证件号码在数据表【项目管理机构人员组成表（CT01020023）】下职务为“项目负责人”中未查到，姓名和证件号码信息：" + string.Join("、", bigDics.Select(c => c.xm + c.sfz).ToList()));
                }
                // The remaining CTB rules run only when dataVersion is non-empty and compares at
                // or above C_Ver1_20_2019.
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_20_2019") >= 0)//2020版
                {
                    // 项目负责人 and 技术负责人 must each appear among the positions. The quality and safety
                    // roles each accept either of two titles. Any gap appends one generic message
                    // from CT0102002301's validation data with check type "1", and it does not say
                    // which role is missing.
                    if (!dataColumnValues.Any(c => c == "项目负责人") ||
                        !dataColumnValues.Any(c => c == "技术负责人") ||
                        (!dataColumnValues.Any(c => c == "质量负责人") && !dataColumnValues.Any(c => c == "工程质量负责人")) ||
                        (!dataColumnValues.Any(c => c == "安全负责人") && !dataColumnValues.Any(c => c == "施工安全负责人"))
                        )
                    {
                        validateData = CheckHelper.GetTableColumnValidateData("CT01020023", "CT0102002301", validateConfig, out tableCode);
                        if (!string.IsNullOrEmpty(tableCode))
                        {
                            checkErrMsg.AppendLine(tableCode);
                        }
                        if (validateData != null)
                            checkErrMsg.AppendLine(CheckHelper.GetCheckDataInfo(validateData, validateConfig.EnumDataList, "1", isSgzc: true));
                    }

                    #region 规则18.2.8检查数据表“CT01020025：项目分管负责人简历表”中的数据列“项目分管负责人证件号码（CT0102002508）”是否都能在数据表CT01020024【项目负责人简历表】“项目负责人证件号码（CT0102002414）”的列值中查到相同的值。如果没有查到，则存在类似“数据表【项目分管负责人简历表（CT01020025）】下的数据列【项目分管负责人证件号码（CT0102002508）】中，以下值在数据表【项目负责人简历表（CT01020024）】中未找到匹配的值：××、××、××”的提示信息。
                    // For each row whose CT0102002508 value is not a key in xmfzrList, the generic
                    // message for that column is appended once. The failing values are not listed,
                    // so three bad rows give three identical lines. xmfzrList holds only IDs whose
                    // resume row had a name column.
                    tableXElementList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020025").ToList();
                    validateData = CheckHelper.GetTableColumnValidateData("CT01020025", "CT0102002508", validateConfig, out tableCode);
                    if (!string.IsNullOrEmpty(tableCode))
                    {
                        checkErrMsg.AppendLine(tableCode);
                    }

                    foreach (var tableXElement in tableXElementList)
                    {
                        foreach (var rowEle in tableXElement.Elements("数据行子目"))
                        {
                            if (rowEle.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0102002508" && !xmfzrList.Keys.Contains(p.Value)) > 0)
                            {
                                if (validateData != null)
                                    checkErrMsg.AppendLine(CheckHelper.GetCheckDataInfo(validateData, validateConfig.EnumDataList, "1", isSgzc: true));
                            }
                        }
                    }
                    #endregion
                    #region 规则18.2.9检查数据表“CT01020026：项目其他负责人简历表”中的数据列“项目其他负责人证件号码（CT0102002606）”列值是否都能在数据表CT01020024【项目负责人简历表】“项目负责人证件号码（CT0102002414）”的列值中查到相同的值。如果没有查到，则存在类似“数据表【项目其他负责人简历表（CT01020026）】下的数据列【项目其他负责人证件号码（CT0102002606）】中，以下值在数据表【项目负责人简历表（CT01020024）】中未找到匹配的值：××、××、××”的提示信息。
                    // Same per-row check for CT0102002606 against the resume ID numbers, again
                    // with one generic message per failing row.
                    tableXElementList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020026").ToList();
                    validateData = CheckHelper.GetTableColumnValidateData("CT01020026", "CT0102002606", validateConfig, out tableCode);
                    if (!string.IsNullOrEmpty(tableCode))
                    {
                        checkErrMsg.AppendLine(tableCode);
                    }
                    foreach (var tableXElement in tableXElementList)
                    {
                        foreach (var rowEle in tableXElement.Elements("数据行子目"))
                        {
                            if (rowEle.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0102002606" && !xmfzrList.Keys.Contains(p.Value)) > 0)
                            {
                                if (validateData != null)
                                    checkErrMsg.AppendLine(CheckHelper.GetCheckDataInfo(validateData, validateConfig.EnumDataList, "1", isSgzc: true));
                            }
                        }
                    }
                    #endregion
                }
                #endregion
            }
            #endregion
            #region 松散型施工阶段文件_1.00
            else if (packInfo.PackageType == WjType.CZY)//松散型施工阶段文件
            {
                //当数据项（CY01020061）为合格制时，数据项【商务文件评审法（CY01020011）】是必填项
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_20_2019") < 0)
                {
                    //合格制（方法一）、合格制（方法二）
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020061" && (c.Value == "合格制（方法一）" || c.Value == "合格制（方法二）")) > 0)
                    {
                        // Runs only below C_Ver1_20_2019. When CY01020061 exactly equals either
                        // 合格制 option and no CY01020011 item has a value, CY01020011 is queued.
                        // Since it does not start with "CP", its message uses validateConfig.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020011" && !string.IsNullOrEmpty(c.Value)) == 0)
                            s_ColumnCodes.Add("CY01020011");
                    }
                }
            }
            #endregion
            #region 松散型后续阶段文件_1.30
            else if (packInfo.PackageType == WjType.CYS)//松散型后续阶段文件
            {
                // The whole CYS rule set applies only to a non-empty dataVersion below
                // C_Ver1_30_2019. Otherwise this package type gets no checks beyond the queued
                // codes.
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_30_2019") < 0)
                {
                    // These locals mirror the CTB branch with CS codes: keys are ID numbers,
                    // values are names, and dataColumnValues holds every position.
                    var xmglList = new Dictionary<string, string>();//数据表“CS01040028：项目管理团队成员名单”中的数据列“证件号码（CS0104002804）”
                    var xmfzrList = new Dictionary<string, string>();//数据表“CS01040026：项目负责人简历表”中的数据列“项目负责人证件号码（CS0104002614）”
                    var dataColumnValues = new List<string>();//数据表CS01040028职务

                    #region 检查数据表“CS01040028：项目管理团队成员名单”中的数据列“证件号码（CS0104002804）”，每一行的数据列的值之间是否有重复
                    // Unlike the CTB branch, the duplicate checks here make no config lookup, so
                    // no tableCode message is emitted for these two tables.
                    tableXElementList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS01040028").ToList();
                    foreach (var tableXElement in tableXElementList)
                    {
                        foreach (var rowEle in tableXElement.Elements("数据行子目"))
                        {
                            columnElement = rowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0104002801");
                            if (columnElement != null)
                            {
                                dataColumnValues.Add(columnElement.Value);
                                // As in CTB, only 项目负责人 rows are collected and checked for
                                // repeated ID numbers, and the first occurrence wins.
                                if (columnElement.Value == "项目负责人")
                                {
                                    columnElement = rowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0104002804");
                                    if (columnElement != null)
                                    {
                                        string zjhm = columnElement.Value;
                                        if (xmglList.Keys.Contains(zjhm))
                                        {
                                            checkErrMsg.AppendLine("数据表【项目管理团队成员名单（CS01040028）】下的数据列【证件号码（CS0104002804）】不能重复，存在重复的值：" + zjhm);
                                        }
                                        else
                                        {
                                            columnElement = rowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0104002802");
                                            if (columnElement != null)
                                                xmglList.Add(zjhm, columnElement.Value);//存放证件号码
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    #region 检查数据表“CS01040026：项目负责人简历表”中的数据列“项目负责人证件号码（CS0104002614）”，每一行的数据列的值之间是否有重复
                    // Every resume row with an ID column is checked for repeats. A row without the
                    // name column CS0104002601 is not stored.
                    tableXElementList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS01040026").ToList();
                    foreach (var tableXElement in tableXElementList)
                    {
                        foreach (var rowEle in tableXElement.Elements("数据行子目"))
                        {
                            columnElement = rowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0104002614");
                            if (columnElement != null)
                            {
                                string zjhm = columnElement.Value;
                                if (xmfzrList.Keys.Contains(zjhm))
                                {
                                    checkErrMsg.AppendLine("数据表【项目负责人简历表（CS01040026）】下的数据列【项目负责人证件号码（CS0104002614）】不能重复，存在重复的值：" + zjhm);
                                }
                                else
                                {
                                    columnElement = rowEle.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0104002601");
                                    if (columnElement != null)
                                        xmfzrList.Add(zjhm, columnElement.Value);//存放姓名
                                }
                            }
                        }
                    }
                    #endregion
                    #region 项目管理团队成员名单中的项目负责人在项目负责人简历表中是否都能查到
                    // Composition-table leaders with no equal (name, ID) pair in the resume table,
                    // printed as name plus ID and joined by "、".
                    var bigDics = xmglList.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();
                    if (bigDics.Count > 0)
                    {
                        checkErrMsg.AppendLine("数据表【项目管理团队成员名单（CS01040028）】下职务为“项目负责人”的姓名和证件号码在数据表【项目负责人简历表（CS01040026）】中未查到，姓名和证件号码信息：" + string.Join("、", bigDics.Select(c => c.xm + c.sfz).ToList()));
                    }
                    #endregion
                    #region 项目负责人简历表中的项目负责人在项目管理团队成员名单中是否都能查到
                    // The reverse difference, so an entry whose name and ID disagree between the
                    // two tables is reported from both sides.
                    bigDics = xmfzrList.Select(d => new NameIdPair<string, string>(d.Value, d.Key)).Except(xmglList.Select(d => new NameIdPair<string, string>(d.Value, d.Key))).ToList();
                    if (bigDics.Count > 0)
                    {
                        checkErrMsg.AppendLine("数据表【项目负责人简历表（CS01040026）】下项目负责人的姓名和证件号码在数据表【项目管理团队成员名单（CS01040028）】下职务为“项目负责人”中未查到，姓名和证件号码信息：" + string.Join("、", bigDics.Select(c => c.xm + c.sfz).ToList()));
                    }
                    // This nested check needs the version at or above C_Ver1_20_2019, on top of
                    // the enclosing condition of below C_Ver1_30_2019. Only versions in that range
                    // reach the position and cross-table rules.
                    if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_20_2019") >= 0)//2020版
                    {
                        // Same required-position rule as CTB: any missing role gives one generic
                        // message from CS0104002801's validation data.
                        if (!dataColumnValues.Any(c => c == "项目负责人") ||
                            !dataColumnValues.Any(c => c == "技术负责人") ||
                            (!dataColumnValues.Any(c => c == "质量负责人") && !dataColumnValues.Any(c => c == "工程质量负责人")) ||
                            (!dataColumnValues.Any(c => c == "安全负责人") && !dataColumnValues.Any(c => c == "施工安全负责人"))
                            )
                        {
                            validateData = CheckHelper.GetTableColumnValidateData("CS01040028", "CS0104002801", validateConfig, out tableCode);
                            if (!string.IsNullOrEmpty(tableCode))
                            {
                                checkErrMsg.AppendLine(tableCode);
                            }
                            if (validateData != null)
                                checkErrMsg.AppendLine(CheckHelper.GetCheckDataInfo(validateData, validateConfig.EnumDataList, "1", isSgzc: true));
                        }

                        #region 检查数据表“CS01040027”中的数据列“CS0104002708”是否都能在数据表CS01040026【项目负责人简历表】“项目负责人证件号码（CS0104002614）”的列值中查到相同的值
                        // For each row whose CS0104002708 value is not a resume ID key, the
                        // column's generic message is appended once. The values themselves are not
                        // listed.
                        tableXElementList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS01040027").ToList();
                        validateData = CheckHelper.GetTableColumnValidateData("CS01040027", "CS0104002708", validateConfig, out tableCode);
                        if (!string.IsNullOrEmpty(tableCode))
                        {
                            checkErrMsg.AppendLine(tableCode);
                        }
                        foreach (var tableXElement in tableXElementList)
                        {
                            foreach (var rowEle in tableXElement.Elements("数据行子目"))
                            {
                                if (rowEle.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CS0104002708" && !xmfzrList.Keys.Contains(p.Value)) > 0)
                                {
                                    if (validateData != null)
                                        checkErrMsg.AppendLine(CheckHelper.GetCheckDataInfo(validateData, validateConfig.EnumDataList, "1", isSgzc: true));
                                }
                            }
                        }
                        #endregion
                    }
                    #endregion
                }
            }
            #endregion
            #region 后续文件检查
            // The config is chosen again for each queued code, so a CP code does not carry its
            // config over to the code after it.
            ValidateConfig _validateConfig_ = validateConfig;
            foreach (var code in s_ColumnCodes)
            {
                // Codes starting with "CP" use validateConfig_Pbbf, and every other code, such as
                // CY01020011, uses validateConfig. The EnumDataList passed below follows the same
                // choice.
                if (!string.IsNullOrEmpty(code) && code.StartsWith("CP")) _validateConfig_ = validateConfig_Pbbf;
                else _validateConfig_ = validateConfig;
                // This looks up a data item rather than a table column. Check type "2" is used
                // here, while the table-column messages above use "1".
                validateData = CheckHelper.GetColumnValidateData(code, _validateConfig_, out tableCode);
                if (!string.IsNullOrEmpty(tableCode))
                {
                    checkErrMsg.AppendLine(tableCode);
                }
                if (validateData != null)
                    checkErrMsg.AppendLine(CheckHelper.GetCheckDataInfo(validateData, _validateConfig_.EnumDataList, "2", isSgzc: true));
            }
            #endregion

            // Every message ends with the line break added by AppendLine. An empty string means no
            // check appended anything.
            return checkErrMsg.ToString();
        }
    }
}
