/*
 * Validates a parsed bid-file data list for two package types and collects one text line per
 * failed rule. For RZB packages it checks the RZ01010032 flag against table RZ01010033 and builds
 * a map from each row's RZ0101003301 plus RZ0101003303 values to its RZ0101003307 value. That map
 * then drives the cross-checks on the material (RZ01050091) and equipment (RZ01050092) tables. For
 * RTB packages it checks per-item subtotals, unit-price products and a grand total in table
 * RT01070020. Codes gathered along the way are turned into messages at the end through CheckHelper
 * and the chosen ValidateConfig, all sharing one StringBuilder, so output order follows check
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Dynamic;
using System.Windows.Forms;
using System.IO.Compression;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.ValidateData;
namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessCLSB : ICheckOther
    {
        /// <summary>
        /// Items are 数据项子目 elements keyed by 数据项代码, and tables are 数据表子目 elements keyed by 数据表代码
        /// whose 数据行子目 rows hold 数据列子目 columns keyed by 数据列代码. Each such element must carry its
        /// code attribute, because every lookup reads Attribute(...).Value directly. Returns one
        /// line per problem, or an empty string when nothing fails or the package type is neither
        /// RZB nor RTB.
        /// </summary>
        public string CheckOtherForV16(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder StrBuilder = new StringBuilder();
            Data data = null;
            // Shared cursor for every lookup below; each use reassigns it first, so no value
            // carries from one check into the next.
            XElement xe = null;
            // Out value from GetColumnValidateData, overwritten for each code in the final loop.
            string tbusertype = "";

            // Codes whose rule fails are only collected here and are turned into messages by the
            // loop at the end; each code is added by a single if per branch, so it appears at most
            // once.
            List<string> allCodeList = new List<string>();
            List<XElement> valueList = null;
            ValidateConfig _validateConfig = null;

            // Only RZB and RTB packages are checked; any other type leaves allCodeList empty and
            // returns an empty string.
            if (packInfo.PackageType == WjType.RZB)
            {
                //当【是否采用集中采购（RZ01010032）】的值为“是”时，需检查数据项【标段数量（RZ01000001）】、【标段名称（RZ01000002）】、【是否项目批准文件分割成多份（RZ01000106）】、【是否强制其他标段使用该模板（RZ01000107）】和数据表【集中采购招标项目清单（RZ01010033）】. 其他情况时，须检查数据项【项目编号（RZ01000001）】、【项目名称（RZ01000002）】、【是否项目批准文件分割成多份（RZ01000106）】、【是否强制本标段使用该模板（RZ01000107）】, 但不需检查数据表【集中采购招标项目清单（RZ01010033）】.
                bool tagRZ01010032 = dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01010032" && c.Value == "是");
                // With the flag set, RZ01000001 and RZ01000002 are flagged when non-empty,
                // RZ01000106 when empty and RZ01000107 when 是; the else branch flags the opposite
                // case of each. One matching item is enough, and a code with no item at all is
                // never flagged.
                if (tagRZ01010032)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000001" && !string.IsNullOrEmpty(c.Value)) > 0)
                        allCodeList.Add("RZ01000001");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000002" && !string.IsNullOrEmpty(c.Value)) > 0)
                        allCodeList.Add("RZ01000002");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000106" && string.IsNullOrEmpty(c.Value)) > 0)
                        allCodeList.Add("RZ01000106");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000107" && c.Value == "是") > 0)
                        allCodeList.Add("RZ01000107");
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000001" && string.IsNullOrEmpty(c.Value)) > 0)
                        allCodeList.Add("RZ01000001");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000002" && string.IsNullOrEmpty(c.Value)) > 0)
                        allCodeList.Add("RZ01000002");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000106" && !string.IsNullOrEmpty(c.Value)) > 0)
                        allCodeList.Add("RZ01000106");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000107" && c.Value != "是") > 0)
                        allCodeList.Add("RZ01000107");
                }

                // Becomes true when any row of any RZ01010033 table has at least one column; an
                // empty table element, or rows with no columns, count as no data.
                bool isAnyRZ01010033data = false;
                // Maps the concatenated RZ0101003301 and RZ0101003303 values to the row's
                // RZ0101003307 value. It stays empty unless the flag is set and the table has
                // data, and the material and equipment checks below read it.
                Dictionary<string, string> tbdwList = new Dictionary<string, string>();
                valueList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "RZ01010033").ToList();
                //数据表：集中采购招标项目清单（RZ01010033）,检查数据表是否存在 
                foreach (XElement me in valueList)
                {
                    foreach (XElement nme in me.Elements("数据行子目"))
                    {
                        if (nme.Elements("数据列子目").Any())
                        {
                            isAnyRZ01010033data = true;
                            break;
                        }
                    }
                    // The inner break only leaves the row loop, so this second break is what stops
                    // scanning further tables once data is found.
                    if (isAnyRZ01010033data)
                    {
                        break;
                    }
                }
                if (tagRZ01010032)
                {
                    // Missing table data is reported once, and the limit, duplicate and row-count
                    // checks are then skipped.
                    if (!isAnyRZ01010033data)
                    {
                        {
                            StrBuilder.AppendLine("当【是否采用集中采购（RZ01010032）】值为“是”时，数据表【集中采购招标项目清单（RZ01010033）】必填");
                        }
                    }
                    else
                    {
                        // Read once before the row loop so each row's limit check reuses the same
                        // flag.
                        bool tagRZ01020062 = false;
                        if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01020062" && c.Value == "是"))
                            tagRZ01020062 = true;

                        foreach (var item in valueList)
                        {
                            foreach (var v in item.Elements("数据行子目"))
                            {
                                //数据项【是否设置最高投标限价（RZ01020062）】值为“是”时，检查数据表【集中采购招标项目清单（RZ01010033）】下的数据列【本标段最高投标限价（万元人民币）（RZ0101003302）】必填
                                if (tagRZ01020062 && v.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "RZ0101003302" && string.IsNullOrEmpty(p.Value)) > 0)
                                {
                                    // Appended once per offending row, so several rows with an
                                    // empty RZ0101003302 give several identical lines; a row
                                    // without that column at all passes.
                                    StrBuilder.AppendLine("当数据项【是否设置最高投标限价（RZ01020062）】值为“是”时，数据表【集中采购招标项目清单（RZ01010033）】下的数据列【本标段最高投标限价（万元人民币）（RZ0101003302）】必填。");
                                }

                                //检查数据表【集中采购招标项目清单（RZ01010033）】下的数据列【报建编号（RZ0101003301）】+【标段名称（RZ0101003303）】的值不重复
                                xe = v.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RZ0101003301");
                                // Rows without an RZ0101003301 column stay out of the map, so they
                                // neither count toward the two-row minimum nor serve as targets
                                // for the cross-checks.
                                if (xe != null)
                                {
                                    // Key example: RZ0101003301 "A1" and RZ0101003303 "B2" give
                                    // "A1B2". First(...) throws when the row has RZ0101003301 but
                                    // no RZ0101003303 column.
                                    string _xe = xe.Value + v.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "RZ0101003303").Value;
                                    if (tbdwList.Keys.Contains(_xe))
                                    {
                                        // A duplicate keeps the first row's RZ0101003307 value in
                                        // the map; only the message is added.
                                        StrBuilder.AppendLine("数据表【集中采购招标项目清单（RZ01010033）】下的数据列【报建编号（RZ0101003301）】、【标段名称（RZ0101003303）】存在重复的值：" + _xe);
                                    }
                                    else
                                    {
                                        // First(...) throws when the row has no RZ0101003307
                                        // column.
                                        tbdwList.Add(_xe, v.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "RZ0101003307").Value);
                                    }
                                }
                            }
                        }

                        // Counts distinct keys, not rows: three rows keyed A1B2, A1B2, C3D4 give 2
                        // and pass, while two rows both keyed A1B2 give 1 and fail alongside the
                        // duplicate message.
                        if (tbdwList.Count < 2)
                        {
                            StrBuilder.AppendLine("数据表【集中采购招标项目清单（RZ01010033）】下需有2条或以上的数据");
                        }
                    }
                }
                else
                {
                    // With the flag not set to 是, any column data in the table is reported;
                    // tbdwList stays empty in this case.
                    if (isAnyRZ01010033data)
                    {
                        StrBuilder.AppendLine("当【是否采用集中采购（RZ01010032）】值为“否”时，数据表【集中采购招标项目清单（RZ01010033）】不能有数据");
                    }
                }
                // Used only when the flag is not set, as the exact value each material and
                // equipment row must repeat in its filing-number column; it stays empty when the
                // item is absent, so rows then need that column present with an empty value.
                string xzbh_bjbh = "";
                xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000001");
                if (xe != null)
                    xzbh_bjbh = xe.Value;

                string xzbh_bdmc = "";
                // RZ01000006 supplies the value compared against RZ0105009110 and RZ0105009210
                // when the flag is not set.
                xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000006");
                if (xe != null)
                    xzbh_bdmc = xe.Value;

                //检查数据表【材料需求一览表（RZ01050091）】下的数据列【序号（RZ0105009101）】在表格序号（RZ0105009111）中的值不重复
                Dictionary<string, List<string>> xh_bgxh_list = new Dictionary<string, List<string>>();
                valueList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "RZ01050091").ToList();
                string xh = "";
                string bgxh = "";
                foreach (XElement zy in valueList)
                {
                    foreach (var zb in zy.Elements("数据行子目"))
                    {
                        // Rows without RZ0105009101 skip the duplicate check; xh then still holds
                        // an older value, but the flag branch below overwrites it before use and
                        // the other branch never reads it.
                        xe = zb.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RZ0105009101");
                        if (xe != null)
                        {
                            xh = xe.Value;
                            // Reset per row so a row missing RZ0105009111 is grouped under the
                            // empty key, not under the previous row's serial.
                            bgxh = "";
                            xe = zb.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RZ0105009111");
                            if (xe != null)
                                bgxh = xe.Value;

                            // Example: rows (1, table 1), (1, table 2), (1, table 1); the first
                            // two create lists under "1" and "2", and the third finds 1 already
                            // under "1" and is reported.
                            if (xh_bgxh_list.Keys.Contains(bgxh))
                            {
                                if (xh_bgxh_list[bgxh].Contains(xh))
                                {
                                    StrBuilder.AppendLine("数据表【材料需求一览表（RZ01050091）】下的数据列【序号（RZ0105009101）】在表格序号（" + bgxh + "）中存在重复的序号值（" + xh + "）");
                                }
                                else
                                {
                                    xh_bgxh_list[bgxh].Add(xh);
                                }
                            }
                            else
                            {
                                xh_bgxh_list.Add(bgxh, new List<string>() { xh });
                            }
                        }

                        // With the flag set, the row's table serial must be one of the
                        // RZ0101003307 values in tbdwList; when tbdwList is empty, every row that
                        // has RZ0105009111 fails here. A row without RZ0105009111 skips all of
                        // these checks.
                        if (tagRZ01010032)
                        {
                            //检查数据表【材料需求一览表（RZ01050091）】下的数据列【报建编号（RZ0105009109）】的值需与{RZ0101003301}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值需与{RZ01000001}的值一致。
                            xe = zb.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RZ0105009111");
                            if (xe != null)
                            {
                                // From here xh holds the table serial rather than the row number.
                                xh = xe.Value;
                                if (!tbdwList.Values.Contains(xh))
                                {
                                    StrBuilder.AppendLine("当数据项【是否采用集中采购（RZ01010032）】值为“是”时，数据表【材料需求一览表（RZ01050091）】下的数据列【表格序号（RZ0105009111）】的值需与{RZ0101003307}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值为1。");
                                }
                                else
                                {
                                    // Passes when the row's RZ0105009109 value is contained in any
                                    // key whose mapped serial equals xh; for key "A1B2" mapped to
                                    // "1", a value of "A1" passes. An empty value is contained in
                                    // any key and passes, while a missing column counts zero and
                                    // fails.
                                    if (zb.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "RZ0105009109" && tbdwList.Any(c => c.Value == xh && c.Key.Contains(p.Value))) == 0)
                                    {
                                        StrBuilder.AppendLine("当数据项【是否采用集中采购（RZ01010032）】值为“是”时，数据表【材料需求一览表（RZ01050091）】下的数据列【报建编号（RZ0105009109）】的值需与{RZ0101003301}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值需与{RZ01000001}的值一致。");
                                    }
                                    //检查数据表【材料需求一览表（RZ01050091）】下的数据列【标段名称（RZ0105009110）】的值需与{RZ0101003303}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值需与{RZ01000006}的值一致。
                                    if (zb.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "RZ0105009110" && tbdwList.Any(c => c.Value == xh && c.Key.Contains(p.Value))) == 0)
                                    {
                                        // Same containment rule as above, applied to RZ0105009110
                                        // against the whole concatenated key, so "B2" passes for
                                        // key "A1B2".
                                        StrBuilder.AppendLine("当数据项【是否采用集中采购（RZ01010032）】值为“是”时，数据表【材料需求一览表（RZ01050091）】下的数据列【标段名称（RZ0105009110）】的值需与{RZ0101003303}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值需与{RZ01000006}的值一致。");
                                    }
                                }
                            }
                        }
                        else
                        {
                            //检查数据表【材料需求一览表（RZ01050091）】下的数据列【报建编号（RZ0105009109）】的值需与{RZ0101003301}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值需与{RZ01000001}的值一致。
                            if (zb.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "RZ0105009109" && p.Value == xzbh_bjbh) == 0)
                            {
                                // Without the flag, the match is exact against RZ01000001's value,
                                // and a row lacking the column fails.
                                StrBuilder.AppendLine("当数据项【是否采用集中采购（RZ01010032）】值为“是”时，数据表【材料需求一览表（RZ01050091）】下的数据列【报建编号（RZ0105009109）】的值需与{RZ0101003301}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值需与{RZ01000001}的值一致。");
                            }
                            //检查数据表【材料需求一览表（RZ01050091）】下的数据列【标段名称（RZ0105009110）】的值需与{RZ0101003303}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值需与{RZ01000006}的值一致。
                            if (zb.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "RZ0105009110" && p.Value == xzbh_bdmc) == 0)
                            {
                                // Exact match against RZ01000006's value; a row lacking
                                // RZ0105009110 fails.
                                StrBuilder.AppendLine("当数据项【是否采用集中采购（RZ01010032）】值为“是”时，数据表【材料需求一览表（RZ01050091）】下的数据列【标段名称（RZ0105009110）】的值需与{RZ0101003303}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值需与{RZ01000006}的值一致。");
                            }

                            //检查数据表【材料需求一览表（RZ01050091）】下的数据列【表格序号（RZ0105009111）】的值需与{RZ0101003307}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值为1。
                            if (zb.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "RZ0105009111" && p.Value == "1") == 0)
                            {
                                // The serial must be exactly the string "1"; values such as "01"
                                // or "1.0" fail because this is a string comparison.
                                StrBuilder.AppendLine("当数据项【是否采用集中采购（RZ01010032）】值为“是”时，数据表【材料需求一览表（RZ01050091）】下的数据列【表格序号（RZ0105009111）】的值需与{RZ0101003307}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值为1。");
                            }
                        }
                    }
                }

                //检查数据表【设备需求一览表（RZ01050092）】下的数据列【序号（RZ0105009201）】在表格序号（RZ0105009211）中的值不重复
                xh_bgxh_list = new Dictionary<string, List<string>>();
                valueList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "RZ01050092").ToList();
                foreach (XElement zy in valueList)
                {
                    foreach (var zb in zy.Elements("数据行子目"))
                    {
                        xe = zb.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RZ0105009201");
                        if (xe != null)
                        {
                            xh = xe.Value;
                            bgxh = "";
                            xe = zb.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RZ0105009211");
                            if (xe != null)
                                bgxh = xe.Value;

                            if (xh_bgxh_list.Keys.Contains(bgxh))
                            {
                                if (xh_bgxh_list[bgxh].Contains(xh))
                                {
                                    StrBuilder.AppendLine("数据表【设备需求一览表（RZ01050092）】下的数据列【序号（RZ0105009201）】在表格序号（" + bgxh + "）中存在重复的序号值（" + xh + "）");
                                }
                                else
                                {
                                    xh_bgxh_list[bgxh].Add(xh);
                                }
                            }
                            else
                            {
                                xh_bgxh_list.Add(bgxh, new List<string>() { xh });
                            }
                        }

                        if (tagRZ01010032)
                        {
                            //检查数据表【设备需求一览表（RZ01050092）】下的数据列【表格序号（RZ0105009211）】的值需与{RZ0101003307}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值为1。
                            xe = zb.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RZ0105009211");
                            if (xe != null)
                            {
                                xh = xe.Value;
                                // Same membership rule as the material table: the serial must be a
                                // value in tbdwList before the containment checks on RZ0105009209
                                // and RZ0105009210 run.
                                if (!tbdwList.Values.Contains(xh))
                                {
                                    StrBuilder.AppendLine("当数据项【是否采用集中采购（RZ01010032）】值为“是”时，数据表【设备需求一览表（RZ01050092）】下的数据列【表格序号（RZ0105009211）】的值需与{RZ0101003307}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值为1。");
                                }
                                else
                                {
                                    //检查数据表【设备需求一览表（RZ01050092）】下的数据列【报建编号（RZ0105009209）】的值需与{RZ0101003301}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值需与{RZ01000001}的值一致。
                                    if (zb.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "RZ0105009209" && tbdwList.Any(c => c.Value == xh && c.Key.Contains(p.Value))) == 0)
                                    {
                                        StrBuilder.AppendLine("当数据项【是否采用集中采购（RZ01010032）】值为“是”时，数据表【设备需求一览表（RZ01050092）】下的数据列【报建编号（RZ0105009209）】的值需与{RZ0101003301}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值需与{RZ01000001}的值一致。");
                                    }
                                    //检查数据表【设备需求一览表（RZ01050092）】下的数据列【标段名称（RZ0105009210）】的值需与{RZ0101003303}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值需与{RZ01000006}的值一致。
                                    if (zb.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "RZ0105009210" && tbdwList.Any(c => c.Value == xh && c.Key.Contains(p.Value))) == 0)
                                    {
                                        StrBuilder.AppendLine("当数据项【是否采用集中采购（RZ01010032）】值为“是”时，数据表【设备需求一览表（RZ01050092）】下的数据列【标段名称（RZ0105009210）】的值需与{RZ0101003303}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值需与{RZ01000006}的值一致。");
                                    }
                                }
                            }
                        }
                        else
                        {
                            //检查数据表【设备需求一览表（RZ01050092）】下的数据列【报建编号（RZ0105009209）】的值需与{RZ0101003301}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值需与{RZ01000001}的值一致。
                            if (zb.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "RZ0105009209" && p.Value == xzbh_bjbh) == 0)
                            {
                                // Exact comparison as in the material table; each failing row
                                // appends its own copy of the message.
                                StrBuilder.AppendLine("当数据项【是否采用集中采购（RZ01010032）】值为“是”时，数据表【设备需求一览表（RZ01050092）】下的数据列【报建编号（RZ0105009209）】的值需与{RZ0101003301}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值需与{RZ01000001}的值一致。");
                            }
                            //检查数据表【设备需求一览表（RZ01050092）】下的数据列【标段名称（RZ0105009210）】的值需与{RZ0101003303}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值需与{RZ01000006}的值一致。
                            if (zb.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "RZ0105009210" && p.Value == xzbh_bdmc) == 0)
                            {
                                StrBuilder.AppendLine("当数据项【是否采用集中采购（RZ01010032）】值为“是”时，数据表【设备需求一览表（RZ01050092）】下的数据列【标段名称（RZ0105009210）】的值需与{RZ0101003303}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值需与{RZ01000006}的值一致。");
                            }

                            //检查数据表【设备需求一览表（RZ01050092）】下的数据列【表格序号（RZ0105009211）】的值需与{RZ0101003307}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值为1。
                            if (zb.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "RZ0105009211" && p.Value == "1") == 0)
                            {
                                // Only the exact string "1" passes; a missing RZ0105009211 column
                                // also fails.
                                StrBuilder.AppendLine("当数据项【是否采用集中采购（RZ01010032）】值为“是”时，数据表【设备需求一览表（RZ01050092）】下的数据列【表格序号（RZ0105009211）】的值需与{RZ0101003307}的值一致；若数据项【是否采用集中采购（RZ01010032）】的值为“否”，则该项的值为1。");
                            }
                        }
                    }
                }

                //循环结束
            }
            else if (packInfo.PackageType == WjType.RTB)
            {
                //当数据项【项目是否设置有标底（RT01000035）】为"是"时，需检查数据项【标段数量（RT01000001）】、【标段名称（RT01000002）】、【是否项目批准文件分割成多份（RT01000036）】，其他情况时，须检查数据项【项目编号（RT01000001）】、【项目名称（RT01000002）】、【是否项目批准文件分割成多份（RT01000036）】
                bool tagRT01000035 = dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01000035" && c.Value == "是");
                // As in the RZB branch, each code is flagged in one flag state and in the opposite
                // case in the other; RT01000036 is flagged when 是 with RT01000035 set, and when
                // anything else without it.
                if (tagRT01000035)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01000001" && !string.IsNullOrEmpty(c.Value)) > 0)
                        allCodeList.Add("RT01000001");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01000002" && !string.IsNullOrEmpty(c.Value)) > 0)
                        allCodeList.Add("RT01000002");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01000036" && c.Value == "是") > 0)
                        allCodeList.Add("RT01000036");
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01000001" && string.IsNullOrEmpty(c.Value)) > 0)
                        allCodeList.Add("RT01000001");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01000002" && string.IsNullOrEmpty(c.Value)) > 0)
                        allCodeList.Add("RT01000002");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01000036" && c.Value != "是") > 0)
                        allCodeList.Add("RT01000036");
                }

                //在对分项报价表（RT01070020）的循环中进行检查：
                //检查数据表【分项报价表（RT01070020）】下的数据列【项目总价（元）（RT0107002006）】的值的和应等于（RT01070033）的值。
                decimal sum_RT0107002006 = 0;
                // Each total defaults to 0 when its item is absent; decimal.Parse uses the current
                // culture and throws on an empty or non-numeric value, so a present item must hold
                // a number.
                decimal RT01070033 = 0;
                decimal RT01020010 = 0;
                decimal RT01020025 = 0;

                xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01070033");
                if (xe != null)
                    RT01070033 = decimal.Parse(xe.Value);
                xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01020010");
                if (xe != null)
                    RT01020010 = decimal.Parse(xe.Value);
                xe = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RT01020025");
                if (xe != null)
                    RT01020025 = decimal.Parse(xe.Value);



                //检查数据表【分项报价表（RT01070020）】下的数据列【报价小计（RT0107002012）】，在数据表【分项报价表（RT01070020）】中的项目（RT0107002009+RT0107002010的值）相同的行，该数据列的值需相同
                valueList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "RT01070020").ToList();
                decimal val01 = 0;
                decimal val02 = 0;
                decimal val03 = default(decimal);
                string val04 = "";
                // Maps the joined RT0107002009 and RT0107002010 values to the first subtotal seen
                // for that key.
                Dictionary<string, decimal> tbxmList1 = new Dictionary<string, decimal>();
                foreach (var item in valueList)
                {
                    foreach (var v in item.Elements("数据行子目"))
                    {
                        // All per-row values are reset so a missing column reads as empty or 0,
                        // not as the previous row's value.
                        val04 = "";
                        val01 = 0;
                        val02 = 0;
                        val03 = 0;
                        xe = v.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002009");
                        if (xe != null)
                            val04 += xe.Value;
                        xe = v.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002010");
                        if (xe != null)
                            val04 += xe.Value;
                        xe = v.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002012");
                        if (xe != null)
                            val03 = decimal.Parse(xe.Value);

                        // Example: rows sharing one key with subtotals 50, 50 and 60 report only
                        // the third, quoting the stored 50. A row missing both key columns joins
                        // the empty key, and a missing subtotal compares as 0.
                        if (tbxmList1.Keys.Contains(val04))
                        {
                            if (val03 != tbxmList1[val04])
                            {
                                StrBuilder.AppendLine("数据项【数据表【分项报价表（RT01070020）】下同一项目的数据列【报价小计（RT0107002012）】的值应相等（" + tbxmList1[val04] + "）");
                            }
                        }
                        else
                        {
                            tbxmList1.Add(val04, val03);
                        }

                        xe = v.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002006");
                        if (xe != null)
                        {
                            // Accumulates across every row of every RT01070020 table and is
                            // compared with RT01070033 after the loop.
                            sum_RT0107002006 += decimal.Parse(xe.Value);
                        }

                        xe = v.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002004");
                        if (xe != null)
                            val02 = decimal.Parse(xe.Value);

                        xe = v.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002005");
                        if (xe != null)
                            val01 = decimal.Parse(xe.Value);

                        xe = v.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0107002006");
                        if (xe != null)
                        {
                            // The product is rounded half away from zero to two places: 3 × 12.345
                            // = 37.035 becomes 37.04, so a stated 37.03 is reported. Decimal
                            // equality ignores trailing zeros, so "37.040" matches, and a missing
                            // factor column reads as 0, making the expected total 0.
                            if (Math.Round(val01 * val02, 2, MidpointRounding.AwayFromZero) != decimal.Parse(xe.Value))
                            {
                                StrBuilder.AppendLine("数据表【数据表【分项报价表（RT01070020）】下的数据列【总价（元）（RT0107002006）】的值（" + xe.Value + "）应等于{RT0107002004}的值与{RT0107002005}的值之积(" + Math.Round(val01 * val02, 2, MidpointRounding.AwayFromZero) + ")。");
                            }
                        }
                    }
                }

                // && binds tighter than ||, so RT01070033 is flagged when it differs from the row
                // sum, or when it equals neither RT01020010 nor RT01020025. With RT01070033 = 100
                // and a sum of 100, values 90 and 100 pass, while 90 and 80 are flagged.
                if (RT01070033 != sum_RT0107002006 || RT01070033 != RT01020010 && RT01070033 != RT01020025)
                    allCodeList.Add("RT01070033");
            }

            //开始校验
            foreach (string code in allCodeList)
            {
                // Codes prefixed CP are looked up in validateConfig_Pbbf and all others in
                // validateConfig; the chosen config also supplies the EnumDataList used to format
                // the message.
                if (!string.IsNullOrEmpty(code) && code.StartsWith("CP"))
                    _validateConfig = validateConfig_Pbbf;
                else
                    _validateConfig = validateConfig;

                // The helper can report through two channels: a non-empty out string is appended
                // as is, and a non-null Data is formatted by GetCheckDataInfo. Both, one or
                // neither may be written for a code.
                data = Helper.CheckHelper.GetColumnValidateData(code, _validateConfig, out tbusertype);

                if (!string.IsNullOrEmpty(tbusertype))
                {
                    StrBuilder.AppendLine(tbusertype);
                }

                if (data != null)
                    StrBuilder.AppendLine(Helper.CheckHelper.GetCheckDataInfo(data, _validateConfig.EnumDataList, "2", true, null));
            }


            // Each AppendLine ends its message with a newline, so the result is empty only when no
            // check wrote anything.
            return StrBuilder.ToString();
        }
    }
}
