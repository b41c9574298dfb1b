/*
 * Compares the bid-side bill tables with the matching tables of a tender bill file on disk, and
 * runs structural checks on bill XML made of 数据表子目 tables, 数据行子目 rows and 数据列子目 columns keyed by
 * their code attributes. Problems are gathered as text, either appended to a caller's
 * StringBuilder or returned as a string, with wording looked up through CheckHelper. Methods that
 * take a ref bool set it to false on any failure and never back to true, so callers start it at
 * true and read it afterwards. The row checks cover GUID uniqueness, parent and foreign-key
 * references, quantity times unit price against amount, leaf totals, bound pairs and required data
 * items.
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.QdCheck;
using Selrivik.EbidFile.ValidateData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.IO;
using System.Xml;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// 处理清单端，要求清单端必须要存在，否则检查无意义
    /// </summary>
    public partial class CheckOtherBussinessSgForTY : Selrivik.EbidFile.Business.ICheckOther
    {
        /// <summary>
        /// XElement overload: takes the guidCode column value from every row on each side and
        /// reports differences in both directions. Every row must carry that column, and every
        /// column element its code attribute, because .Value is read straight from the match. A
        /// null or empty table gives an empty list, so every value on the other side is reported.
        /// </summary>
        private void CheckTableSjhGuidEqual(string tableCode, string guidCode, XElement zbTable, XElement tbTable, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            Data d = null;
            string tb_sd_code = "";
            string queryError;

            List<string> zbguids = new List<string>();
            if (zbTable != null && zbTable.HasElements)
            {
                var zbsjzs = zbTable.Elements("数据行子目");
                foreach (var i in zbsjzs)
                {
                    zbguids.Add(i.Elements("数据列子目").FirstOrDefault(x => x.Attribute("数据列代码").Value == guidCode).Value);
                }
            }
            List<string> tbguids = new List<string>();
            if (tbTable != null && tbTable.HasElements)
            {
                var zbsjzs = tbTable.Elements("数据行子目");
                foreach (var i in zbsjzs)
                {
                    tbguids.Add(i.Elements("数据列子目").FirstOrDefault(x => x.Attribute("数据列代码").Value == guidCode).Value);
                }
            }

            // Except yields distinct values, so a repeated GUID is reported once: bid {a,b,b,c}
            // against tender {a} gives {b,c}, two lines.
            var except_1 = tbguids.Except(zbguids).ToList();
            if (except_1.Count > 0)
            {
                foreach (var i in except_1)
                {
                    // The lookup is repeated for each missing value with the same arguments. When
                    // it reports an error, that text is appended in place of the message and
                    // without a line break.
                    d = CheckHelper.GetTableAndColumnValidateData(tableCode, guidCode, validateConfig, out tb_sd_code, out queryError);
                    if (!string.IsNullOrEmpty(queryError))
                        errMsg.Append(queryError);
                    else
                    {
                        errMsg.AppendLine(string.Format("投标数据表【{0}（{1}）】下的数据列【{2}（{3}）】的值“{4}”不在对应招标数据表下", tb_sd_code, tableCode, d.Name, d.Code, i));
                    }
                }
            }

            // Reverse direction: tender GUIDs that are absent from the bid table.
            var except_2 = zbguids.Except(tbguids).ToList();
            if (except_2.Count > 0)
            {
                foreach (var i in except_2)
                {
                    d = CheckHelper.GetTableAndColumnValidateData(tableCode, guidCode, validateConfig, out tb_sd_code, out queryError);
                    if (!string.IsNullOrEmpty(queryError))
                        errMsg.Append(queryError);
                    else
                    {
                        errMsg.AppendLine(string.Format("招标数据表【{0}（{1}）】下的数据列【{2}（{3}）】的值“{4}”不在对应投标数据表下", tb_sd_code, tableCode, d.Name, d.Code, i));
                    }
                }
            }
        }

        /// <summary>
        /// 检查投标书清单期间的数据和对应的招标书清单期间数据是否一致
        /// </summary>
        private string CheckTbqdInZbqd(string zbqdPath, ValidateConfig validateConfig, Dictionary<string,List<TyItem>> tbTables, Dictionary<string, string> sjxzm, PackageInfo packInfo)
        {
            StringBuilder errMsg = new StringBuilder();


            // The whole file is loaded into memory. Its root must have a 正文 child holding the
            // 数据表子目 tables.
            using (FileStream fs = new FileStream(zbqdPath, FileMode.Open))
            {
                using (XmlReader xr = XmlReader.Create(fs))
                {
                    XElement qd = XElement.Load(xr);
                    try
                    {
                        var sjbmls = qd.Element("正文").Elements("数据表子目").ToList();

                        // Maps each compared table code to the code of its GUID column. Only these
                        // seven tables are compared.
                        Dictionary<string, string> dm_guid = new Dictionary<string, string>()
                        {
                            { "QD050019","QD05001901" },
                            { "QD050023","QD05002301" },
                            { "QD050024","QD05002401" },
                            { "QD050025","QD05002501" },
                            { "QD050027","QD05002701" },
                            { "QD050028","QD05002801" },
                            { "QD050029","QD05002901" },
                        };

                        foreach (var kv in dm_guid )
                        {
                            var tableCode = kv.Key;
                            var guidCode = kv.Value;

                            var zbList = TyUtils.ReadTable(sjbmls, tableCode);
                            // The indexer throws if tbTables lacks any of the seven codes, so the
                            // caller must supply all of them.
                            var tbList = tbTables[tableCode];

                            // The presence check runs first. When one side is empty, the GUID
                            // check that follows also lists each GUID of the other side, so a
                            // single table produces both a table-level line and per-row lines.
                            CheckTableEqual(tableCode, zbList, tbList, validateConfig,errMsg);
                            CheckTableSjhGuidEqual(tableCode, guidCode, zbList, tbList, validateConfig, errMsg);
                        }
                    }
                    finally
                    {
                        // The loaded tree is emptied whether the checks finish or throw. The
                        // return value is an empty string when nothing differs.
                        qd.RemoveAll();
                        qd = null;
                    }
                }
            }

            return errMsg.ToString();
        }

        /// <summary>
        /// Reports only when exactly one side has rows. If both are empty or both have rows,
        /// nothing is written. A non-empty out text from the lookup is appended in place of the
        /// message.
        /// </summary>
        private void CheckTableEqual(string tableCode, List<TyItem> zb, List<TyItem> tb, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            string ptb_sd_code = "";
            if ((zb == null || zb.Count == 0) && (tb != null && tb.Count > 0))
            {
                var tbTableData = CheckHelper.GetTableValidateData(tableCode, validateConfig, out ptb_sd_code);
                if (!string.IsNullOrEmpty(ptb_sd_code))
                    errMsg.Append(ptb_sd_code);
                else
                {
                    errMsg.AppendLine(string.Format("投标数据表【{0}（{1}）】下存在数据，但对应招标表数据表下无数据", tbTableData.Name, tableCode));
                }
            }
            if ((tb == null || tb.Count == 0) && (zb != null && zb.Count > 0))
            {
                var tbTableData = CheckHelper.GetTableValidateData(tableCode, validateConfig, out ptb_sd_code);
                if (!string.IsNullOrEmpty(ptb_sd_code))
                    errMsg.Append(ptb_sd_code);
                else
                {
                    errMsg.AppendLine(string.Format("招标表数据表【{0}（{1}）】下存在数据，但对应投标表数据表下无数据", tbTableData.Name, tableCode));
                }
            }

        }

        /// <summary>
        /// List overload of the GUID comparison. It reads TyItem.GUID instead of XML columns and
        /// follows the same two-way Except logic as the XElement version.
        /// </summary>
        private void CheckTableSjhGuidEqual(string tableCode,string guidCode,List<TyItem> zbList, List<TyItem> tbList, ValidateConfig validateConfig,StringBuilder errMsg)
        {
            Data d = null;
            string tb_sd_code = "";
            string queryError;

            List<string> zbguids = zbList.Select(x => x.GUID).ToList();
            List<string> tbguids = tbList.Select(x => x.GUID).ToList();

            var except_1 = tbguids.Except(zbguids).ToList();
            if (except_1.Count > 0)
            {
                foreach (var i in except_1)
                {
                    d = CheckHelper.GetTableAndColumnValidateData(tableCode, guidCode, validateConfig, out tb_sd_code, out queryError);
                    if (!string.IsNullOrEmpty(queryError))
                        errMsg.Append(queryError);
                    else
                    {
                        errMsg.AppendLine(string.Format("投标数据表【{0}（{1}）】下的数据列【{2}（{3}）】的值“{4}”不在对应招标数据表下", tb_sd_code, tableCode, d.Name, d.Code, i));
                    }
                }
            }

            var except_2 = zbguids.Except(tbguids).ToList();
            if (except_2.Count > 0)
            {
                foreach (var i in except_2)
                {
                    d = CheckHelper.GetTableAndColumnValidateData(tableCode, guidCode, validateConfig, out tb_sd_code, out queryError);
                    if (!string.IsNullOrEmpty(queryError))
                        errMsg.Append(queryError);
                    else
                    {
                        errMsg.AppendLine(string.Format("招标数据表【{0}（{1}）】下的数据列【{2}（{3}）】的值“{4}”不在对应投标数据表下", tb_sd_code, tableCode, d.Name, d.Code, i));
                    }
                }
            }
        }

        /// <summary>
        /// Field-by-field comparison through TyUtils.CheckYzx, pairing items by GUID. Bid items
        /// with no tender match are skipped here, since the GUID check reports them. When GUIDs
        /// repeat, the first tender item wins.
        /// </summary>
        private void CheckTableSjxEqual(string tableCode, List<TyItem> zbList, List<TyItem> tbList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            foreach (var tbItem in tbList)
            {
                //找到对应的招标项，进行比较
                var zbItem = zbList.FirstOrDefault(x => x.GUID == tbItem.GUID);
                if (zbItem != null)
                {
                    TyUtils.CheckYzx(tableCode, zbItem, tbItem, errMsg);
                }
            }
        }

        /// <summary>
        /// Registers each row's GUID in allGuids and reports repeats. Because the set is owned by
        /// the caller, passing the same set across calls enforces uniqueness over several tables.
        /// The returned list holds only the values this call added for the first time.
        /// </summary>
        private List<string> CheckGUID(HashSet<string> allGuids, IEnumerable<XElement> dataList, ValidateConfig validateConfig, string tableCode,
            string guidCode, string pguidCode, ref bool err, ref StringBuilder errMsg)
        {
            List<string> guids = new List<string>();
            List<string> pguids = new List<string>();

            Data d = null;

            string tb_sd_code;

            // Every 数据表子目 element checked must carry a 数据表代码 attribute, because .Value is read
            // without a null check.
            var table = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode);
            if (table != null)
            {
                if (table.HasElements)
                {
                    string queryMsg = "";
                    bool havePGuid = !string.IsNullOrEmpty(pguidCode);
                    var sjhs = table.Elements("数据行子目");
                    foreach (var sjh in sjhs)
                    {
                        var guid = GetSjlElementByCode(guidCode, sjh.Elements("数据列子目"));
                        // HashSet.Add returns false for a value already present, whether it came
                        // from this table or an earlier call. A row missing the column yields
                        // null, which the set also accepts once.
                        if (allGuids.Add(guid))
                        {
                            guids.Add(guid);
                        }
                        else
                        {
                            d = CheckHelper.GetTableAndColumnValidateData(tableCode, guidCode, validateConfig, out tb_sd_code, out queryMsg);
                            if (!string.IsNullOrEmpty(queryMsg))
                            {
                                err = false;
                                errMsg.Append(queryMsg);
                            }
                            else
                            {
                                err = false;
                                errMsg.AppendLine(string.Format("数据表【{0}（{1}）】下的数据列【{2}（{3}）】的值“{4}”不唯一", tb_sd_code, tableCode, d.Name, d.Code, guid));
                            }
                        }

                        // Empty parent values mark top-level rows and are not collected.
                        if (havePGuid)
                        {
                            var pGuid = GetSjlElementByCode(pguidCode, sjh.Elements("数据列子目"));
                            if (!string.IsNullOrEmpty(pGuid))
                                pguids.Add(pGuid);
                        }
                    }

                    if (havePGuid)
                    {
                        // Each parent value must be a GUID that this call itself added. Rows A (no
                        // parent), B (parent A) and C (parent X) leave {X}, so one line is
                        // reported. A parent whose GUID was first registered by an earlier call on
                        // the same set is also reported, because it is not in guids.
                        var distcintPguids = pguids.Distinct();
                        //父GUID不在guids中，
                        var except = distcintPguids.Except(guids).ToList();
                        if (except.Count > 0)
                        {
                            d = CheckHelper.GetTableAndColumnValidateData(tableCode, pguidCode, validateConfig, out tb_sd_code, out queryMsg);
                            if (!string.IsNullOrEmpty(queryMsg))
                                errMsg.Append(queryMsg);
                            else
                            {
                                foreach (var kv in except)
                                {
                                    err = false;
                                    errMsg.AppendLine(string.Format("数据表【{0}（{1}）】下的数据列【{2}（{3}）】的值“{4}”不在【数据列【GUID（{5}）】中", tb_sd_code, tableCode, d.Name, pguidCode, kv, guidCode));
                                }
                            }

                        }
                    }
                }
            }
            return guids;
        }

        /// <summary>
        /// 获取表下的数据行
        /// </summary>
        private IEnumerable<XElement> GetSjhs(IEnumerable<XElement> dataList, string tableCode)
        {
            // Returns a materialized row list, or null when the table is absent or has no
            // children. Callers must handle the null.
            var table = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode);
            if (table != null && table.HasElements)
            {
                return table.Elements("数据行子目").ToList();
            }
            return null;
        }
        private XElement GetSjh(IEnumerable<XElement> sjhs, string colCode, string colValue)
        {
            if (sjhs != null)
            {
                // Returns the first row whose colCode column equals colValue, or null.
                return sjhs.FirstOrDefault(x => colValue == GetSjlElementByCode(colCode, x.Elements("数据列子目")));
            }
            return null;
        }
        /// <summary>
        /// 获取数据列的值
        /// </summary>
        private string GetSjlElementByCode(string code, IEnumerable<XElement> sjls)
        {
            // Gives null when the column is absent and an empty string when it is present but
            // empty, which is why callers test with IsNullOrEmpty.
            var view = sjls.FirstOrDefault(c => c.Name == "数据列子目" && c.Attribute("数据列代码").Value == code);
            if (view != null) return view.Value;
            return null;
        }
        /// <summary>
        /// 检查指定数据表的外键是否
        ///     1.都在Guid序列中
        /// </summary>
        private void CheckFkGuid(List<string> fkGuids, IEnumerable<XElement> dataList, ValidateConfig validateConfig, string tableCode, string fkCode, ref bool err, ref StringBuilder errMsg)
        {
            Data d = null;
            string tb_sd_code;
            // Each row's fkCode value must appear in fkGuids. A row without that column yields
            // null and is reported with an empty value. Each offending row gets its own line and
            // its own lookup.
            var table = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode);
            if (table != null)
            {
                if (table.HasElements)
                {
                    string queryMsg = "";
                    var sjhs = table.Elements("数据行子目");
                    foreach (var sjh in sjhs)
                    {
                        var fkGuid = GetSjlElementByCode(fkCode, sjh.Elements("数据列子目"));
                        if (!fkGuids.Contains(fkGuid))
                        {

                            d = CheckHelper.GetTableAndColumnValidateData(tableCode, fkCode, validateConfig, out tb_sd_code, out queryMsg);
                            if (!string.IsNullOrEmpty(queryMsg))
                            {
                                err = false;
                                errMsg.Append(queryMsg);
                            }
                            else
                            {
                                err = false;
                                errMsg.AppendLine(string.Format("数据表【{0}（{1}）】下的数据列【{2}（{3}）】的值“{4}”不存在对应项", tb_sd_code, tableCode, d.Name, d.Code, fkGuid));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs SumMx from each top-level row and returns the problems as text instead of appending
        /// to a builder. When hjTableCode is given and sfzb is false, it also compares the sum of
        /// leaf amounts with that data item.
        /// </summary>
        private string CheckQdTable(IEnumerable<XElement> dataList, ValidateConfig validateConfig, string hjTableCode, string tableCode, string guidCode, string pguidCode, string slCode, string djCode, string hjCode, List<string> bt_wzh, List<string> bt_wzh_fzb, bool sfzb = false)
        {
            decimal total = 0;

            Data d = null;
            string tb_sd_code;
            StringBuilder sb = new StringBuilder();
            List<string> wzxs = new List<string>();

            var table = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode);
            if (table != null)
            {
                if (table.HasElements)
                {
                    var sjhs = table.Elements("数据行子目");
                    // With a parent column code, the only roots are rows whose parent column is
                    // present and empty. Rows lacking the column entirely are not roots. Without a
                    // parent column code, every row is a root.
                    var rowElment = string.IsNullOrEmpty(pguidCode) ? sjhs : sjhs.Where(r => r.Elements("数据列子目").Any(c => c.Name == "数据列子目" && c.Attribute("数据列代码").Value == pguidCode && string.IsNullOrEmpty(c.Value))).ToList();
                    //合计求解是由末级向上求解，只需对首级项求解即可
                    bool sfhj = !string.IsNullOrEmpty(hjTableCode);
                    foreach (var sjh in rowElment)
                    {
                        // SumMx appends to the list it receives and returns it, so clearing it
                        // first keeps each root's findings separate.
                        wzxs.Clear();
                        wzxs = SumMx(sjh, sjhs, guidCode, pguidCode, slCode, djCode, hjCode, bt_wzh, bt_wzh_fzb, wzxs, sfhj, sfzb, ref total);
                        // Entries have the form "columnCode,guid". Only the first root with
                        // problems is reported, because of the break, and a value with extra
                        // commas does not split into two parts and is skipped.
                        if (wzxs != null && wzxs.Count > 0)
                        {
                            wzxs = wzxs.Distinct().ToList();
                            foreach (var jc in wzxs)
                            {
                                var temp = jc.Split(',');
                                if (temp.Length == 2)
                                {
                                    var columnCode = temp[0];
                                    var guid = temp[1];
                                    d = CheckHelper.GetTableColumnValidateData(tableCode, columnCode, validateConfig, out tb_sd_code);
                                    if (!string.IsNullOrEmpty(tb_sd_code))
                                    {
                                        sb.AppendLine(tb_sd_code);
                                    }
                                    if (d != null)
                                    {
                                        sb.AppendLine(CheckHelper.GetCheckDataInfo(d, validateConfig.EnumDataList, "1", true) + " GUID：" + guid);
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }

            // The total check runs only when no row problems were found. A nonempty result would
            // have broken the loop, leaving wzxs nonempty.
            if (!sfzb && (!string.IsNullOrEmpty(hjTableCode) && (wzxs == null || wzxs.Count == 0)))
            {
                //故意取项表合计栏位第一个，末级数据项和首级数据项对应的合计
                var ptotal = decimal.Parse(dataList.FirstOrDefault(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == hjTableCode).Value);
                // Decimal equality is by value: leaves of 10.00 and 5.50 give a total of 15.50,
                // which equals an item value of 15.5.
                if (ptotal != total)
                {
                    d = CheckHelper.GetColumnValidateData(hjTableCode, validateConfig, out tb_sd_code);
                    if (!string.IsNullOrEmpty(tb_sd_code))
                    {
                        sb.AppendLine(tb_sd_code);
                    }
                    if (d != null)
                        sb.AppendLine(CheckHelper.GetCheckDataInfo(d, validateConfig.EnumDataList, "2", true) + string.Format(" 数据项值{0}，数据表合计{1}，", ptotal, total));
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 检查是否平衡
        ///     1.明细加总=项目合计（取数据项子目值）
        ///     2.数量一次单价=合价
        ///             有一个不在值，没有办法检查
        ///     3.末级项必须有不暂估价和不含稅金额
        /// </summary>
        private List<string> SumMx(XElement self, IEnumerable<XElement> allSjh, string guidCode, string pguidCode, string slCode, string djCode, string hjCode, List<string> bt_wzh, List<string> bt_wzh_fzb, List<string> codeList, bool sfhj, bool sfzb, ref decimal total)
        {
            // Depth-first walk from one row through its children. Findings accumulate in the
            // shared codeList, and the walk returns as soon as a row or subtree adds any.
            var columnElements = self.Elements("数据列子目");

            var guid = GetSjlElementByCode(guidCode, columnElements);
            if (string.IsNullOrEmpty(guid)) guid = "";

            // Children are rows whose parent column equals this GUID. A row without a GUID, or a
            // call without a parent column code, has none and is treated as a leaf.
            var elements = (string.IsNullOrEmpty(pguidCode) || guid == "") ? new List<XElement>() : allSjh.Where(d => d.Elements("数据列子目").Any(c => c.Name == "数据列子目" && c.Attribute("数据列代码").Value == pguidCode && c.Value == guid)).ToList();
            var hjValue = GetSjlElementByCode(hjCode, columnElements);
            if (!string.IsNullOrEmpty(slCode) && !string.IsNullOrEmpty(djCode))
            {
                var dj = GetSjlElementByCode(djCode, columnElements);
                var sl = GetSjlElementByCode(slCode, columnElements);
                if (!string.IsNullOrEmpty(dj) && !string.IsNullOrEmpty(sl) && !string.IsNullOrEmpty(hjValue))
                {
                    // Applies to any row that has all three values, not only leaves. Quantity 3
                    // times price 1.335 is 4.005, which rounds away from zero to 4.01, so an
                    // amount of 4.01 passes and 4.00 is flagged.
                    if (decimal.Round(decimal.Parse(sl) * decimal.Parse(dj), 2, MidpointRounding.AwayFromZero) != decimal.Parse(hjValue))
                    {
                        codeList.Add(string.Format("{0},{1}", hjCode, guid));
                        // Returning here skips the children, the leaf checks and the total for
                        // this row.
                        return codeList;
                    }
                }
            }
            if (elements.Count > 0)
            {
                foreach (var ele in elements)
                {
                    codeList = SumMx(ele, allSjh, guidCode, pguidCode, slCode, djCode, hjCode, bt_wzh, bt_wzh_fzb, codeList, sfhj, sfzb, ref total);
                    // After a child, any entry in the shared list means a problem somewhere below,
                    // so the remaining siblings are not visited.
                    if (codeList != null && codeList.Count > 0) return codeList;
                }
            }
            else
            {
                // Leaf rows must have a non-empty value in every column of bt_wzh. They must also
                // meet bt_wzh_fzb unless sfzb is true.
                if (bt_wzh != null)
                {
                    foreach (var wzx in bt_wzh)
                    {
                        var value = GetSjlElementByCode(wzx, columnElements);
                        if (string.IsNullOrEmpty(value))
                            codeList.Add(string.Format("{0},{1}", wzx, guid));
                    }
                }
                if (!sfzb)
                {
                    if (bt_wzh_fzb != null)
                    {
                        foreach (var wzx in bt_wzh_fzb)
                        {
                            var value = GetSjlElementByCode(wzx, columnElements);
                            if (string.IsNullOrEmpty(value))
                                codeList.Add(string.Format("{0},{1}", wzx, guid));
                        }
                    }
                }
                // Only leaf amounts are summed, so parent rows do not double the total. A leaf
                // still adds its amount in the same call that records its missing columns.
                if (sfhj && !string.IsNullOrEmpty(hjValue))
                    total += decimal.Parse(hjValue);
            }
            return codeList;
        }

        /// <summary>
        /// Returns true as soon as any table whose code is in codeList has at least one row. Tables
        /// are matched by code, and several tables may share one.
        /// </summary>
        private bool CheckZydwgc(List<XElement> dataList, List<string> codeList)
        {
            bool havedata = false;
            foreach (var code in codeList)
            {
                var tables = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == code).ToList();
                foreach (var table in tables)
                {
                    if (table.Elements("数据行子目").Count() > 0 && table.Elements("数据行子目").Count() > 0)
                    {
                        havedata = true;
                        break;
                    }
                }
                if (havedata)
                {
                    break;
                }
            }
            return havedata;
        }
        /// <summary>
        /// 范围上下限检查
        /// </summary>
        /// <param name="sfdy">数据与上限是否满足dy</param>
        /// <returns></returns>
        private bool CheckFzSxx(string sxCode, string xxCode, XElement rowElment, bool sfdy = true)
        {
            decimal? sx = null;
            decimal? xx = null;


            var columnElements = rowElment.Elements("数据列子目");
            // Columns are matched on the code attribute alone, and every child element must carry
            // it.
            var ele = columnElements.FirstOrDefault(p => p.Attribute("数据列代码").Value == sxCode);
            if (ele != null && !string.IsNullOrEmpty(ele.Value)) sx = decimal.Parse(ele.Value);

            ele = columnElements.FirstOrDefault(p => p.Attribute("数据列代码").Value == xxCode);
            if (ele != null && !string.IsNullOrEmpty(ele.Value)) xx = decimal.Parse(ele.Value);
            if (sx != null && xx != null && ((sfdy && xx > sx) || (!sfdy && xx >= sx))) return false;
            return true;
        }

        private void CheckXzx(string xzx, string code, List<string> sxtjList, List<XElement> dataList, ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)
        {
            // The required-item check runs only when xzx is one of the listed option values.
            if (sxtjList.Contains(xzx))
            {
                CheckSjxBwk(code, dataList, validateConfig, ref errMsg, ref err);
            }
        }
        /// <summary>
        /// 检查数据项是否存在
        /// </summary>
        private void CheckSjxBwk(string code, List<XElement> dataList, ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)
        {
            // Passes when at least one 数据项子目 with this code has a non-empty value. Otherwise err
            // becomes false even if neither message source returns anything.
            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code && !string.IsNullOrEmpty(c.Value)) == 0)
            {
                string tb_sd_code;
                var d = CheckHelper.GetColumnValidateData(code, validateConfig, out tb_sd_code);
                if (!string.IsNullOrEmpty(tb_sd_code))
                {
                    errMsg.AppendLine(tb_sd_code);
                    err = false;
                }
                if (d != null)
                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(d, validateConfig.EnumDataList, "2", true));
                err = false;
            }
        }
    }
}
