/*
 * Runs the cross-field business checks for one parsed bidding-data package. It picks a branch by
 * packInfo.PackageType (CZB, CTB, CZY or CYS) and finds items, tables, rows and columns in
 * dataList by their code attributes. Each failed rule appends a Chinese message to errMsg and sets
 * err to false; err starts true and is never set back, so it means that no failure has been found.
 * Flags derived from packInfo.verInfo.dataVersion through CheckHelper.FileVersionDb turn rules,
 * allowed values and column codes on and off before the branches use them. A switch on the exact
 * version string then calls the matching CheckOtherForV methods, and any text they return counts
 * as one more failure; the method returns "B002" after any failure and "000" otherwise.
 */
using Selrivik.EbidFile.Dict;
using Selrivik.EbidFile.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// 施工类（备案制）
    /// </summary>
    public partial class CheckOtherBussinessSg : Business.ICheckOther
    {
        /// <summary>
        /// 其他验证
        /// </summary>
        public virtual string CheckOther(List<XElement> dataList, ValidateData.ValidateConfig validateConfig,ValidateData.ValidateConfig validateConfig_Pbbf, PackageInfo packInfo,out bool err,out StringBuilder errMsg,out bool isNotZbr)
        {
            // isNotZbr stays false unless the CZB or CZY branch finds the agency phrase in
            // CZ01020072 or CY01020062; the CTB and CYS branches never set it.
            isNotZbr = false;
            // err is a success flag despite its name: true means no rule has failed. Every check
            // below only ever writes false to it, so one failure anywhere makes the result "B002",
            // and later checks that pass cannot undo it.
            err = true;
            // A fresh builder is created on every call, so messages never carry over between
            // packages; all sections and helper calls append to this one object.
            errMsg = new StringBuilder();
            // tResult holds the boolean from each CheckSfzCdForSjx or CheckSfzCdForSjb call only
            // long enough to copy a false result into err.
            bool tResult = true;
            // rowPvData and columnVals are scratch values shared by every section. Each
            // CheckHelper.Get…ValidateData call overwrites them, and the sections here read them
            // only after their own lookup.
            ValidateData.Data rowPvData = null;
            List<XElement> rowList = null;
            // xel is reused for every single-element lookup, so its value is only meaningful
            // straight after the FirstOrDefault that set it.
            XElement xel = null;
            // columnVals receives a message from the lookup helpers through an out parameter;
            // whenever it comes back non-empty it is appended to errMsg.
            string columnVals = "";
            // Holds the comma-split pieces of CZ01020033 or CY01020011 for the item being checked;
            // it is rebuilt for each item and passed on to CheckXzx.
            List<string> columnSz = null;//列值集合
            #region 工程专业字符串
            // Written as an anchored alternation of the ten speciality names and passed to
            // CheckHelper.IsMatch for column CZ0102014504 or CY0102008304.
            string pgcCodeStr = "^(建筑工程|公路工程|铁路工程|民航机场工程|港口与航道工程|水利水电工程|市政公用工程|通信与广电工程|矿业工程|机电工程)$";
            // isfj is set only in the CZB and CZY branches, when CZ01010074 or CY01000025 has
            // exactly 8 characters. It decides whether OtherQuaName is accepted and whether
            // categories are limited to the zycb group.
            bool isfj = false;//是否建筑工程
            #endregion

            #region 建筑业企业资质等级
            // lbStr starts empty and is built later from the ZZType 2 names under the first ZZType
            // 1 entry of SGZZHelper.SgZZList, in the same ^(…|…)$ form, before any row is matched
            // against it.
            string lbStr = "";
            // Same anchored form for the grade columns CZ0102014404 and CY0102008204; only the
            // five listed grades are written into it.
            string sigleZzdjStr = "^(特级|一级|二级|三级|不分级)$";
            #endregion

            #region 是否2019年修改版名称对照版本
            // isZx2019 selects the newer rule set in the CZB and CZY branches. It changes which
            // items are mandatory and widens CZ01020033 to digits 1–5. It also turns off the
            // CZ01020071 limit and the CZ01020146 table check.
            bool isZx2019 = false;
            #endregion

            // OtherQuaName is the exact text that the issuing-body columns (CZ0102014402,
            // CY0102008202) may hold in place of the housing ministry name. Rows that carry it
            // skip the category, grade and FindZZ checks. For some data versions the text is
            // replaced just below.
            string OtherQuaName = "非住建部";

            // When dataVersion is null or empty, neither comparison runs, so isZx2019 stays false
            // and OtherQuaName keeps its first value.
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
            {
                // isZx2019 is set when FileVersionDb returns a negative number for the data
                // version against C_Ver1_20_2019. Every version test in this method reads the sign
                // of that result in the same way.
                if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_20_2019") < 0)
                {
                    isZx2019 = true;
                }

                // The same negative-result test against C_Ver1_22_2019 selects the longer
                // issuing-body text, which is used both in the comparisons and inside the error
                // messages below.
                if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_22_2019") < 0)
                {
                    OtherQuaName = "其他非本部门资质";
                }
            }
            #region 特殊版本判断
            // isSpec requires a non-empty version and a non-negative FileVersionDb result against
            // C_Ver1_26_2019. When set, it narrows CZ01020033 to digits 2–4 and drops the CheckXzx
            // call for digit 1.
            bool isSpec = false;
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_26_2019") >= 0)
                isSpec = true;

            #endregion

            #region 招标文件验证
            // Each lookup reads the Value of the 数据项代码 or 数据表代码 attribute without a null check.
            // Every element with that name in dataList must therefore carry the attribute, or a
            // NullReferenceException ends the whole method.
            if (packInfo.PackageType == WjType.CZB)
            {
                #region 总包项目
                // isfj rests on length alone: any CZ01010074 text of exactly 8 characters sets it,
                // and a missing, empty or differently sized value leaves it false. Only the first
                // matching element is read.
                XElement zbxmXml = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01010074");
                if (zbxmXml != null && !string.IsNullOrEmpty(zbxmXml.Value) && zbxmXml.Value.Length == 8)
                   isfj = true;
                #endregion

                #region CZ01020005，CZ01020022

                // Count(...) > 0 is an existence test: one CZ01020004 item with non-empty text is
                // enough to trigger the dependent checks. CheckSjxBwk receives errMsg and err by
                // ref, so it can add a message and clear the flag itself.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020004" && !string.IsNullOrEmpty(c.Value)) > 0)
                {
                    CheckSjxBwk("CZ01020005", dataList, validateConfig, ref errMsg, ref err);
                    // Under the older rule set, CZ01010078 and CZ01010079 also depend on
                    // CZ01020004.
                    if (!isZx2019)
                    {
                        CheckSjxBwk("CZ01010078", dataList, validateConfig, ref errMsg, ref err);
                        CheckSjxBwk("CZ01010079", dataList, validateConfig, ref errMsg, ref err);
                    }
                }
                if (isZx2019)
                {
                    // Under the newer rule set, CZ01020025 equal to "是" makes CZ01020022 checked.
                    // Versions at or below C_Ver1_17_2019 by FileVersionDb also get CZ01020023 and
                    // CZ01020024; an empty version skips those two.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020025" && c.Value == "是") > 0)
                    {
                        CheckSjxBwk("CZ01020022", dataList, validateConfig, ref errMsg, ref err);
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_17_2019") <= 0)
                        {
                            CheckSjxBwk("CZ01020023", dataList, validateConfig, ref errMsg, ref err);
                            CheckSjxBwk("CZ01020024", dataList, validateConfig, ref errMsg, ref err);
                        }
                    }
                }
                #endregion

                #region CZ01020034
                // tolfzl records whether CZ01020032 is "是". It only matters for empty CZ01020033
                // items, which are accepted when it is false and reported when it is true.
                bool tolfzl = false;
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020032" && c.Value == "是") > 0)
                {
                    tolfzl = true;
                }
                columnSz = null;

                // The allowed digits depend on the version flags in order: 1–4 by default, 1–5
                // when isZx2019 holds, and 2–4 when isSpec holds. isSpec is assigned last, so it
                // wins whenever it is set.
                List<string> allowSz = new List<string> { "1", "2", "3", "4" };
                if (isZx2019)
                {
                    allowSz = new List<string> { "1", "2", "3", "4", "5" };
                }
                if (isSpec)
                {
                  allowSz = new List<string> { "2", "3", "4" };
                }
                
                // Each CZ01020033 item is checked on its own. The message template is fetched once
                // with GetColumnValidateData before the loop and is written out only when an item
                // fails.
                rowList = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020033").ToList();
                rowPvData = CheckHelper.GetColumnValidateData("CZ01020033", validateConfig, out columnVals);
                if (!string.IsNullOrEmpty(columnVals))
                {
                    errMsg.AppendLine(columnVals);
                    err = false;
                }
                foreach (XElement xe in rowList)
                {
                    // An empty item is an error only when tolfzl is set; in both cases continue
                    // skips the split and the CheckXzx calls for that item.
                    if (string.IsNullOrEmpty(xe.Value))
                    {
                        if (tolfzl)
                        {
                            if (rowPvData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig.EnumDataList, "2", true, null));
                            err = false;
                        }
                        continue;
                    }
                    // The value is split on commas without trimming, so "2, 3" yields " 3", which
                    // is not in allowSz and is reported. Example with allowSz 1–4: "1,3" passes,
                    // and "1,6" fails at "6".
                    columnSz = xe.Value.Split(',').ToList();
                    foreach (string bdh in columnSz)
                    {
                        // The inner break stops at the first disallowed piece, so this loop
                        // produces at most one message per item however many bad pieces it has.
                        if (!allowSz.Contains(bdh))
                        {
                            if (rowPvData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig.EnumDataList, "2", true, null));
                            err = false;
                            break;
                        }
                    }
                    // Repeats are found by grouping the pieces. This test still runs after a
                    // disallowed piece, so under isSpec "1,1" writes two messages: one because "1"
                    // is not allowed and one for the repeat. This break leaves the loop over all
                    // CZ01020033 items, so the items after it are neither checked nor passed to
                    // CheckXzx.
                    if (columnSz.GroupBy(c => c).Count(c => c.Count() > 1) > 0)
                    {
                        if (rowPvData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig.EnumDataList, "2", true, null));
                        err = false;
                        break;

                    }

                    // Each CheckXzx call pairs one digit with one dependent item and receives the
                    // split list. Digit 1 is left out under isSpec, matching the narrowed allowSz.
                    if (!isSpec)
                    {
                        CheckXzx("1", "CZ01020034", columnSz, dataList, validateConfig, ref errMsg, ref err);
                    }
                    CheckXzx("2", "CZ01020035", columnSz, dataList, validateConfig, ref errMsg, ref err);
                    CheckXzx("3", "CZ01020036", columnSz, dataList, validateConfig, ref errMsg, ref err);
                    if (!isZx2019)
                    {
                        // Under the older rule set, choosing "4" also requires table CZ01020146 to
                        // exist with at least one row. A missing table and a table without rows
                        // give the same message.
                        if (columnSz.Contains("4"))
                        {
                            xel = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CZ01020146");
                            if (xel == null || xel.Elements("数据行子目").Count() == 0)
                            {
                                errMsg.AppendLine("数据表【履约评价不合格单位名单（CZ01020146）】 当{CZ01020032}的值中有“4”时，此数据表必填。");
                                err = false;
                            }
                        }
                    }
                }
                #endregion
                
                #region 投标保证金
                if (isZx2019)
                {
                    // Under the newer rule set, CZ01020159 equal to "否" makes eight items from
                    // CZ01020032 to CZ01020050 checked. Versions at or below C_Ver1_17_2019 add
                    // CZ01020158.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020159" && c.Value == "否") > 0)
                    {
                        CheckSjxBwk("CZ01020032", dataList, validateConfig, ref errMsg, ref err);
                        CheckSjxBwk("CZ01020044", dataList, validateConfig, ref errMsg, ref err);
                        CheckSjxBwk("CZ01020045", dataList, validateConfig, ref errMsg, ref err);
                        CheckSjxBwk("CZ01020046", dataList, validateConfig, ref errMsg, ref err);
                        CheckSjxBwk("CZ01020047", dataList, validateConfig, ref errMsg, ref err);
                        CheckSjxBwk("CZ01020048", dataList, validateConfig, ref errMsg, ref err);
                        CheckSjxBwk("CZ01020049", dataList, validateConfig, ref errMsg, ref err);
                        CheckSjxBwk("CZ01020050", dataList, validateConfig, ref errMsg, ref err);
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_17_2019") <= 0)
                        {
                            CheckSjxBwk("CZ01020158", dataList, validateConfig, ref errMsg, ref err);
                        }
                    }
                }
                #endregion

                #region 分包单项合同估算价
                // This section and the next two each key on one item having an exact text ("是" or
                // "其他") and then hand the dependent items to CheckSjxBwk. Text with extra spaces
                // does not match, so the dependents go unchecked.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020051" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("CZ01020052", dataList, validateConfig, ref errMsg, ref err);
                }
                #endregion

                #region 电子印章
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020053" && c.Value == "其他") > 0)
                {
                    CheckSjxBwk("CZ01020054", dataList, validateConfig, ref errMsg, ref err);
                }
                #endregion

                #region 单价分摊
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020056" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("CZ01020057", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("CZ01020086", dataList, validateConfig, ref errMsg, ref err);
                }
                #endregion
                // Both bounds start at zero, so the comparison runs only when both items are
                // present and non-empty.
                decimal hlzdxjl_s = 0;
                decimal hlzdxjl_x = 0;
                #region 合理最低下浮率
                xel = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020065");
                if (xel != null && !string.IsNullOrEmpty(xel.Value))
                {
                    // Both CZ01020065 and CZ01020066 must parse as decimals once present and
                    // non-empty, since decimal.Parse throws on non-numeric text. The lower bound must be
                    // strictly less than the upper: 3 and 5 pass, while 5 and 5 fail.
                    hlzdxjl_s = decimal.Parse(xel.Value);
                    xel = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020066");
                    if (xel != null && !string.IsNullOrEmpty(xel.Value))
                    {
                        hlzdxjl_x = decimal.Parse(xel.Value);
                        if (hlzdxjl_s >= hlzdxjl_x)
                        {
                            errMsg.AppendLine("数据项【合理最低价下浮率下限（CZ01020065）】检验失败，合理最低价下浮率下限不能大于等于合理最低价下浮率上限。");
                            err = false;
                        }
                    }
                }
                #endregion

                #region 分包工程最高限价

                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020069" && c.Value == "是") > 0)
                {
                    // When CZ01020069 is "是", CZ01020070 and CZ01020071 are both checked. Under
                    // the older rule set CZ01020071 must also be at most 10: 10 passes and 10.5
                    // fails. Text that TryParse cannot read is not reported by this block.
                    CheckSjxBwk("CZ01020070", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("CZ01020071", dataList, validateConfig, ref errMsg, ref err);
                    if (!isZx2019)
                    {
                        xel = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020071");
                        if (xel != null && !string.IsNullOrEmpty(xel.Value))
                        {
                            decimal hlzdxjl = 0;
                            if (decimal.TryParse(xel.Value, out hlzdxjl))
                            {
                                if (hlzdxjl > 10)
                                {
                                    // The over-limit message is built from CZ01020071's validation
                                    // data with the same template call as the failure in the else
                                    // branch.
                                    rowPvData = CheckHelper.GetColumnValidateData("CZ01020071", validateConfig, out columnVals);
                                    if (!string.IsNullOrEmpty(columnVals))
                                        errMsg.AppendLine(columnVals);
                                    if (rowPvData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig.EnumDataList, "2"));
                                    err = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When CZ01020069 is not "是" or is missing, the older rule set reports any
                    // non-empty CZ01020071. The limit may therefore be filled in only together
                    // with CZ01020069 = "是".
                    if (!isZx2019)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020071" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            rowPvData = CheckHelper.GetColumnValidateData("CZ01020071", validateConfig, out columnVals);
                            if (!string.IsNullOrEmpty(columnVals))
                                errMsg.AppendLine(columnVals);
                            if (rowPvData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig.EnumDataList, "2"));
                            err = false;
                        }
                    }
                }

                #endregion

                #region 暗标
                // With CZ01020083 equal to "是", versions at or below C_Ver1_17_2019 check
                // CZ01020084 and CZ01020085. Every other case, an empty dataVersion included,
                // takes the else branch and checks CZ01020167 instead.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020083" && c.Value == "是") > 0)
                {
                    if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_17_2019") <= 0)
                    {
                        CheckSjxBwk("CZ01020084", dataList, validateConfig, ref errMsg, ref err);
                        CheckSjxBwk("CZ01020085", dataList, validateConfig, ref errMsg, ref err);
                    }
                    else
                    {
                        CheckSjxBwk("CZ01020167", dataList, validateConfig, ref errMsg, ref err);
                    }
                }
                #endregion

                #region 证件号

                tResult = true;
                // Each CheckSfzCdForSjx call receives two item codes and the shared errMsg object,
                // so its messages land in the same builder; only its boolean result is copied into
                // err here.
                tResult = CheckOtherBussiness.CheckSfzCdForSjx("CZ01000089", "CZ01000090", dataList, validateConfig, errMsg);
                if (!tResult) err = false;

                tResult = CheckOtherBussiness.CheckSfzCdForSjx("CZ01000092", "CZ01000093", dataList, validateConfig, errMsg);
                if (!tResult) err = false;
                #endregion

                #region CZ01020144、CZ01020145
                // The SGZZHelper is built from the data version, so the category lists and the
                // FindZZ lookups follow that version. First throws InvalidOperationException when
                // SgZZList has no entry with ZZType 1, and that ends the whole method.
                SGZZHelper sgzzHelper = new SGZZHelper(packInfo.verInfo.dataVersion);
                rowList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CZ01020144").ToList();
                string zzCode = "";
                string lbCode = "";
                string djCode = "";
                ZZItem ssZzRoot = sgzzHelper.SgZZList.First(c => c.ZZType == 1);
                // allLbs holds every ZZType 2 child name and feeds both lbStr and the category
                // error message. zycbLbs is the subset whose ZZGroup is "zycb", the only
                // categories allowed when isfj is set.
                List<string> allLbs = ssZzRoot.ChildItems.Where(c => c.ZZType == 2).Select(c => c.ZZName).ToList();
                List<string> zycbLbs = ssZzRoot.ChildItems.Where(c => c.ZZType == 2 && c.ZZGroup == "zycb").Select(c => c.ZZName).ToList();
                lbStr = "^(" + string.Join("|", allLbs) + ")$";
                foreach (XElement rxel in rowList)
                {
                    if (rxel.Elements("数据行子目").Count() > 0)
                    {
                        foreach (XElement lrxel in rxel.Elements("数据行子目"))
                        {
                            // The three codes are reset for each row, so a row that lacks a column
                            // compares "" rather than the previous row's value. FindZZ below then
                            // receives "" for the missing column.
                            zzCode = "";
                            lbCode = "";
                            djCode = "";
                            xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0102014402");
                            if (xel != null)
                            {
                                zzCode = xel.Value;
                                // The issuing-body rule, traced. With isfj false, OtherQuaName
                                // triggers both this message and the enum message below. With isfj
                                // true, OtherQuaName or the ministry name passes, and any other
                                // text triggers only the enum message. When isfj is false, the
                                // ministry name is the only passing value.
                                if (!isfj && zzCode == OtherQuaName)//总包项目不能为非住建部
                                {
                                    errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CZ01020144）】下的数据列【企业资质和人员资格标准发布机构名称（CZ0102014402）】验证不通过：总包项目本值不能为“" + OtherQuaName + "”");
                                    err = false;
                                }
                                if (((!isfj) || (isfj && zzCode != OtherQuaName)) && zzCode !="中华人民共和国住房和城乡建设部")
                                {
                                    errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CZ01020144）】下的数据列【企业资质和人员资格标准发布机构名称（CZ0102014402）】验证不通过：数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（中华人民共和国住房和城乡建设部） 枚举值参见：C.5.10企业资质和人员资格标准发布机构名称定义。若为暂估价项目，且企业资质和人员资格标准发布机构不是住建部，则该项的值填为“" + OtherQuaName + "”。");
                                    err = false;
                                }
                            }
                            xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0102014403");
                            if (xel != null)
                            {
                                lbCode = xel.Value;
                                // Rows whose issuing body equals OtherQuaName skip the category,
                                // grade and correspondence checks. A row without the issuing-body
                                // column has zzCode "", so it is still checked.
                                if (zzCode != OtherQuaName)
                                {
                                    // A category fails when IsMatch rejects it against lbStr, or
                                    // when isfj is set and the name is outside zycbLbs. So with
                                    // isfj set, a name from allLbs that is not in the zycb group
                                    // is still rejected.
                                    if (!CheckHelper.IsMatch(lbCode, lbStr)
                                        || (isfj && !zycbLbs.Contains(lbCode)))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CZ01020144）】下数据列【类别（CZ0102014403）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（" + string.Join("、", allLbs) + "） 枚举值参见：C.5.11 施工企业资质类别定义；若为暂估价工程项目，且{CZ0102014402}的值为“中华人民共和国住房和城乡建设部”，则该数据项的值仅能为专业承包资质。");
                                        err = false;
                                    }
                                }
                            }
                            xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0102014404");
                            if (xel != null)
                            {
                                djCode = xel.Value;
                                if (zzCode != OtherQuaName)
                                {
                                    if (!CheckHelper.IsMatch(djCode, sigleZzdjStr))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CZ01020144）】下数据列【等级（CZ0102014404）】检验失败，数据格式：需必填 数据类型（string） 数据长度（10） 枚举：（特级、一级、二级、三级、不分级） 枚举值参见：C.5.12施工企业资质等级定义。");
                                        err = false;
                                    }
                                }
                            }
                            if (zzCode != OtherQuaName)
                            {
                                // FindZZ receives issuing body, category and grade with true, and
                                // a false result is reported as an invalid combination. It runs
                                // even when the single-column checks above already failed, so one
                                // row can yield several messages.
                                if (!sgzzHelper.FindZZ(zzCode, lbCode, djCode, true))
                                {
                                    errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CZ01020144）】下的数据列【企业资质和人员资格标准发布机构名称（CZ0102014402）】、【类别（CZ0102014403）】、【等级（CZ0102014404）】对应关系不符合企业资质标准");
                                    err = false;
                                }
                            }
                        }
                    }
                }
                // The project-leader table follows the same pattern, with speciality in place of
                // grade and false as FindZZ's last argument. Rows whose category is "其他证书" skip
                // both checks, so their speciality may be any text.
                rowList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CZ01020145").ToList();
                string zyCode = "";
                foreach (XElement rxel in rowList)
                {
                    if (rxel.Elements("数据行子目").Count() > 0)
                    {
                        foreach (XElement lrxel in rxel.Elements("数据行子目"))
                        {
                            zzCode = "";
                            lbCode = "";
                            zyCode = "";
                            xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0102014502");
                            if (xel != null) zzCode = xel.Value;
                            xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0102014503");
                            if (xel != null) lbCode = xel.Value;
                            xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0102014504");
                            if (xel != null) zyCode = xel.Value;

                            if (lbCode != "其他证书")
                            {
                                if (!CheckHelper.IsMatch(zyCode, pgcCodeStr))
                                {
                                    errMsg.AppendLine("数据表【项目负责人资格条件-资格条件（CZ01020145）】下数据列【专业（CZ0102014504）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（建筑工程、公路工程、铁路工程、民航机场工程、港口与航道工程、水利水电工程、市政公用工程、通信与广电工程、矿业工程、机电工程） 枚举值参见：C.5.14项目负责人注册专业定义。当{CZ0102014503}的值为“中华人民共和国一级建造师执业资格证书”时，该项枚举值参见“中华人民共和国住房和城乡建设部颁布的一级注册建造师专业定义”；当{ CZ0102014503}的值为“中华人民共和国二级建造师执业资格证书”时，该项枚举值参见“上海市住房和城乡建设委员会颁布的二级注册建造师专业定义”；当{CZ0102014503}为其他值时，该项的值可以自行填写，无枚举项。");
                                    err = false;
                                }

                                if (!sgzzHelper.FindZZ(zzCode, lbCode, zyCode, false))
                                {
                                    errMsg.AppendLine("数据表【项目负责人资格条件-资格条件（CZ01020145）】下的数据列【资格标准发布机构名称（CZ0102014502）】、【类别（CZ0102014503）】、【专业（CZ0102014504）】对应关系不符合项目负责人资格标准");
                                    err = false;
                                }
                            }
                        }
                    }
                }      

                #endregion

                #region CZ01080149，CZ01080150，CZ01080151

                // CheckZydwgc receives the three unit-project table codes together, and a false
                // result adds a single message covering all three tables.
                if (CheckZydwgc(dataList, new List<string> { "CZ01080149", "CZ01080150", "CZ01080151" }) == false)
                {
                    errMsg.AppendLine("数据表【主要单位工程一览表（适用房建工程）（CZ01080149）】、【主要单位工程一览表（适用市政工程）（CZ01080150）】、【主要单位工程一览表（适用其它工程）（CZ01080151）】其中一张表中至少需要一行数据");
                    err = false;
                }
                #endregion

                #region CP050009，CP060014，CP070015，CP080010评分制技术标评审表——放开条件
                #region CP050016，CP050009，CP050015
                // ispbbf2015 is an exact string match on three version names, not a FileVersionDb
                // comparison. It picks the default table title and the technical-table code for
                // the CP060001 and CP070001 layouts.
                bool ispbbf2015 = (packInfo.verInfo.dataVersion == "C_Ver1_4_2019")
                        || (packInfo.verInfo.dataVersion == "C_Ver1_5_2019")
                        || (packInfo.verInfo.dataVersion == "C_Ver1_6_2019");

                
                // These codes stay empty unless a marker item below is found. An empty jsbpsbCode
                // skips the row checks, and an empty hxrsPbbfCode skips the bid-price section.
                string dbfsCode = "";
                string hxrsPbbfCode = "";
                string jsbpsbCode = "";
                bool isWlp = false;
                string pbbfName = "技术标评审表-等级制（综合评估法）";
                bool isZhpgf = false;
                if(ispbbf2015==false)
                    pbbfName = "技术标评审表-打分制";
                // ispbfsRule switches on the 50% lower-limit check. It needs a non-empty version
                // with a non-negative result against C_Ver1_30_2019, and the CP070001 and CP080001
                // branches turn it off again.
                bool ispbfsRule = (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion)
                       && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_30_2019") >= 0);//单列样式需求大于等于1.30版本
                // The else-if chain takes the first marker item present in this order, so a
                // package holding both CP050001 and CP270001 is treated as CP050001. Each branch
                // fixes the deciding item (dbfsCode), the item that may become mandatory
                // (hxrsPbbfCode) and the scoring table (jsbpsbCode).
                if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP050001"))
                {
                    dbfsCode = "CP050016";
                    hxrsPbbfCode = "CP050009";
                    jsbpsbCode = "CP050015";
                    pbbfName = "技术标评审表-打分制";
                    // For CP050001, when CP050006 holds one of the six listed method names and the
                    // evaluation config exists, CP050007 must have a non-empty value. err is
                    // cleared even when no message template is found.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP050006" && (c.Value == "打分制2020版" || c.Value == "打分制（方式二）2020版" || c.Value == "打分制（方式三）2020版" || c.Value == "打分制（方式三）2024版" || c.Value == "打分制" || c.Value == "等级制（综合评估法）")) > 0)
                    {
                        if (validateConfig_Pbbf != null)
                        {
                            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP050007" && !string.IsNullOrEmpty(c.Value)) == 0)
                            {
                                rowPvData = CheckHelper.GetColumnValidateData("CP050007", validateConfig_Pbbf, out columnVals);
                                if (!string.IsNullOrEmpty(columnVals))
                                {
                                    errMsg.AppendLine(columnVals);
                                    err = false;
                                }
                                if (rowPvData != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig_Pbbf.EnumDataList, "2", true, null));
                                err = false;
                            }
                        }
                    }
                }
                else if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP060001"))//流程类人才类
                {
                    dbfsCode = "CP060023";
                    hxrsPbbfCode = "CP060014";
                    if(ispbbf2015)
                    jsbpsbCode = "CP060020";
                    else
                    jsbpsbCode = "CP060019";
                    // isZhpgf is set only here and for CP070001. It later decides whether
                    // CZ01020028 is checked for older versions.
                    isZhpgf = true;
                }
                else if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP070001"))//设计标
                {
                    ispbfsRule = false;
                    dbfsCode = "CP070024";
                    hxrsPbbfCode = "CP070015";
                    if (ispbbf2015)
                    jsbpsbCode = "CP070021";
                    else
                    jsbpsbCode = "CP070020";
                    isZhpgf = true;
                }
                else if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP080001"))//资金商务类
                {
                    ispbfsRule = false;
                    dbfsCode = "CP080018";
                    pbbfName = "技术标评审表-打分制";
                    hxrsPbbfCode = "CP080010";
                    jsbpsbCode = "CP080017";
                }
                else if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP270001"))
                {
                    // isWlp marks the CP270001 and CP280001 layouts, whose 50% rule reads columns
                    // 08 and 09 instead of 05 and 06.
                    isWlp = true;
                    dbfsCode = "CP270016";
                    pbbfName = "技术标评审表-打分制";
                    hxrsPbbfCode = "CP270009";
                    jsbpsbCode = "CP270015";
                }
                else if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP280001"))
                {
                    isWlp = true;
                    dbfsCode = "CP280024";
                    pbbfName = "技术标评审表-打分制";
                    hxrsPbbfCode = "CP280015";
                    jsbpsbCode = "CP280020";
                }
                if (!string.IsNullOrEmpty(jsbpsbCode))
                {
                    // Every table element with the chosen code is scanned, so a table that occurs
                    // twice has the rows of both copies checked.
                    rowList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == jsbpsbCode).ToList();
                    foreach (XElement rxel in rowList)
                    {
                        if (rxel.Elements("数据行子目").Count() > 0)
                        {
                            foreach (XElement lrxel in rxel.Elements("数据行子目"))
                            {
                                // Column codes are the table code plus a two-digit suffix: for
                                // CP050015 the upper limit is CP05001505 and the lower limit
                                // CP05001506. CheckFzSxx receives the upper code, the lower code
                                // and the row, and a false result is reported with the table title
                                // chosen above.
                                if (!CheckFzSxx(jsbpsbCode + "05", jsbpsbCode + "06", lrxel,true))
                                {
                                    errMsg.AppendLine("数据表【" + pbbfName + "（" + jsbpsbCode + "）】下的数据列【分值下限（" + jsbpsbCode + "06）】的值不能大于【分值上限（" + jsbpsbCode + "05）】");
                                    err = false;
                                }
                                if (ispbfsRule == true)
                                {
                                    // The upper limit is halved and rounded to three decimals away
                                    // from zero, and the lower limit must not fall below that.
                                    // Example: an upper of 7.005 gives 3.5025, rounded to 3.503,
                                    // so a lower of 3.5 fails and 3.503 passes. A missing or empty
                                    // cell counts as 0, and decimal.Parse throws on non-numeric
                                    // text, which ends the method.
                                    decimal cyfzsx = 0;
                                    decimal fyfzxx = 0;
                                    if (isWlp == false)//非物流品类
                                    {
                                        xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == jsbpsbCode + "05");
                                        if (xel != null && !string.IsNullOrEmpty(xel.Value))
                                            cyfzsx = decimal.Parse(xel.Value);
                                        xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == jsbpsbCode + "06");
                                        if (xel != null && !string.IsNullOrEmpty(xel.Value))
                                            fyfzxx = decimal.Parse(xel.Value);
                                        cyfzsx = decimal.Round(cyfzsx * 0.5M, 3, MidpointRounding.AwayFromZero);
                                        if (fyfzxx < cyfzsx)
                                        {
                                            errMsg.AppendLine("数据表【" + pbbfName + "（" + jsbpsbCode + "）】下的数据列【分值下限（" + jsbpsbCode + "06）】的值不能低于【分值上限（" + jsbpsbCode + "05）】的50%");
                                            err = false;
                                        }
                                    }
                                    else
                                    {
                                        // In the isWlp layout, the halved value comes from column
                                        // 08 and the compared value from column 09. Column 09 must
                                        // therefore be at least half of column 08: 08 = 20 with 09
                                        // = 9 fails, and 09 = 10 passes.
                                        cyfzsx = 0;
                                        fyfzxx = 0;
                                        xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == jsbpsbCode + "08");
                                        if (xel != null && !string.IsNullOrEmpty(xel.Value))
                                            cyfzsx = decimal.Parse(xel.Value);
                                        xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == jsbpsbCode + "09");
                                        if (xel != null && !string.IsNullOrEmpty(xel.Value))
                                            fyfzxx = decimal.Parse(xel.Value);
                                        cyfzsx = decimal.Round(cyfzsx * 0.5M, 3, MidpointRounding.AwayFromZero);
                                        if (fyfzxx < cyfzsx)
                                        {
                                            errMsg.AppendLine("数据表【" + pbbfName + "（" + jsbpsbCode + "）】下的数据列【评审因素分值下限（" + jsbpsbCode + "08）】的值不能低于【评审因素分值上限（" + jsbpsbCode + "09）】的50%");
                                            err = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                #region "沪市机电〔2019〕年59号文"调整数据项
                // CZ01020028 is checked only for the CP060001 and CP070001 layouts, and only for
                // versions at or below C_Ver1_12_2019; an empty version skips it.
                if (isZhpgf && !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_12_2019") <= 0)
                {
                    CheckSjxBwk("CZ01020028", dataList, validateConfig, ref errMsg, ref err);
                }

                #endregion

                #region 投标报价上浮控制
                if (!string.IsNullOrEmpty(hxrsPbbfCode))
                {
                    // When dbfsCode's item holds either review-clarification value and the
                    // evaluation config exists, hxrsPbbfCode's item must be non-empty. Its message
                    // template comes from validateConfig_Pbbf, not from validateConfig.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == dbfsCode && (c.Value == "采用复核澄清方式确定中标人" || c.Value == "不采用复核澄清方式确定中标人")) > 0)
                    {
                        if (validateConfig_Pbbf != null)
                        {
                            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == hxrsPbbfCode && !string.IsNullOrEmpty(c.Value)) == 0)
                            {
                                rowPvData = CheckHelper.GetColumnValidateData(hxrsPbbfCode, validateConfig_Pbbf, out columnVals);
                                if (!string.IsNullOrEmpty(columnVals))
                                {
                                    errMsg.AppendLine(columnVals);
                                    err = false;
                                }
                                if (rowPvData != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig_Pbbf.EnumDataList, "2", true, null));
                                err = false;
                            }
                        }
                    }
                }
                #endregion
                #region 资金筹措来源联动模板项目名称

                // isNotZbr is raised when CZ01020072 contains the quoted phrase anywhere in its
                // text; only the first CZ01020072 element is read.
                xel = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020072");
                if (xel != null && !string.IsNullOrEmpty(xel.Value) && xel.Value.Contains("招标人委托招标代理机构发布补充招标文件及后续招投标活动"))
                {
                    isNotZbr = true;
                }
                #endregion


            }
            #endregion
            #region 投标文件验证

            else if (packInfo.PackageType == WjType.CTB)
            {
                #region 证件号
                tResult = true;
                // Four ID checks run: one item pair for the agent, then three table-column pairs
                // through CheckSfzCdForSjb. Each failing call clears err on its own, and all four
                // run whatever the others return.
                tResult = CheckOtherBussiness.CheckSfzCdForSjx("CT01010039", "CT01010010", dataList, validateConfig, errMsg);
                if (!tResult) err = false;

                tResult = CheckOtherBussiness.CheckSfzCdForSjb("CT01020018", "CT0102001808", "CT0102001809", dataList, validateConfig, errMsg);
                if (!tResult) err = false;

                tResult = CheckOtherBussiness.CheckSfzCdForSjb("CT01020023", "CT0102002303", "CT0102002304", dataList, validateConfig, errMsg);
                if (!tResult) err = false;

                tResult = CheckOtherBussiness.CheckSfzCdForSjb("CT01020024", "CT0102002413", "CT0102002414", dataList, validateConfig, errMsg);
                if (!tResult) err = false;
                #endregion

                #region 授权人信息必填项调整
                // Stage one decides whether the agent block is in use. dttzr is true when
                // CT01010009, CT01010010 or CT01010039 has non-empty text, or, failing that, when
                // CT01010045 does. If none is filled in, no agent field is required.
                bool dttzr = false;//多个条件
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010009" && !string.IsNullOrEmpty(c.Value)) <= 0 && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010010" && !string.IsNullOrEmpty(c.Value)) <= 0 && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010039" && !string.IsNullOrEmpty(c.Value)) <= 0)
                    dttzr = dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010045" && !string.IsNullOrEmpty(c.Value)) > 0;
                else
                    dttzr = true;
                if (dttzr == true)
                {
                    // Stage two looks for items that are present but empty. Counting items with
                    // empty text sees only elements that exist, so an item missing from dataList
                    // is not reported. Example: a filled name plus an empty CT01010010 element
                    // gives the message.
                    if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_32_2019") >= 0)
                    {
                        dttzr = false;//单个条件
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010009" && string.IsNullOrEmpty(c.Value)) <= 0 && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010010" && string.IsNullOrEmpty(c.Value)) <= 0 && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010039" && string.IsNullOrEmpty(c.Value)) <= 0)
                            dttzr = dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010045" && string.IsNullOrEmpty(c.Value)) > 0;
                        else
                            dttzr = true;
                        if (dttzr == true)
                        {
                            errMsg.AppendLine("当数据项【授权代理人姓名（CT01010009）】、【授权代理人身份证（CT01010010）】、【授权代理人证件类型（CT01010039）】、【代理人联系方式（CT01010045）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                    else
                    {
                        // For versions below C_Ver1_32_2019, stage two compares only the three
                        // items. CT01010045 can still switch stage one on but is never required
                        // itself.
                        dttzr = false;//单个条件
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010009" && string.IsNullOrEmpty(c.Value)) <= 0 && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010010" && string.IsNullOrEmpty(c.Value)) <= 0)
                            dttzr = dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010039" && string.IsNullOrEmpty(c.Value)) > 0;
                        else
                            dttzr = true;
                        if (dttzr == true)
                        {
                            errMsg.AppendLine("当数据项【授权代理人姓名（CT01010009）】、【授权代理人身份证（CT01010010）】、【授权代理人证件类型（CT01010039）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                }

                #endregion

                #region 投标人情况  
                //投标人情况
                if (dataList.Count(item => item.Name == "数据表子目" && item.Attribute("数据表代码").Value == "CT01020018") != 1)
                {
                    // Reached when table CT01020018 occurs zero times or more than once. Every
                    // member-based check below is then skipped, including the cross-references
                    // from CT01020019 to CT01020022.
                    errMsg.AppendLine("数据表【投标人情况表（CT01020018）】 需必填 且唯一");
                    err = false;
                }
                else
                {
                    xel = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020018");
                    // The number of rows in the single member table is the bidder count used for
                    // the declared-count comparison.
                    int tBdrNumCount = xel.Elements("数据行子目").Count();//投标人数量
                    if (tBdrNumCount == 0)
                    {
                        errMsg.AppendLine("数据表【投标人情况表（CT01020018）】 需必填");
                        err = false;
                    }
                    else
                    {
                        List<string> tbdwList = new List<string>();
                        int qangtou = 0;

                        XElement cysXel = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01020047");
                        if (cysXel != null && !string.IsNullOrEmpty(cysXel.Value))
                        {
                            // The declared member count is compared as text with the row count.
                            // With 3 rows, "3" passes, while "03" or "3.0" fails though the number
                            // is the same.
                            if (cysXel.Value != tBdrNumCount.ToString())
                            {
                                errMsg.AppendLine(string.Format("数据表【投标人情况表（CT01020018）】中的投标人数量（{0}）与数据项【联合体成员数（CT01020047）】的值（{1}）不一致", tBdrNumCount, cysXel.Value));
                                err = false;
                            }
                        }


                        foreach (XElement item in xel.Elements("数据行子目").ToList())
                        {
                            // qangtou counts rows whose CT0102001805 is "是"; a row with several
                            // such cells still adds only one.
                            if (item.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0102001805" && p.Value == "是") > 0)
                            {
                                qangtou++;
                            }

                            // tbdwList collects every credit-code cell, repeats included. A repeat
                            // adds a message each time it reappears. Count is the number of cells
                            // rather than distinct codes, so two rows with the same code give
                            // Count 2.
                            foreach (XElement item2 in item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0102001803").ToList())
                            {
                                if (tbdwList.Contains(item2.Value))
                                {
                                    errMsg.AppendLine("数据表【投标人情况表（CT01020018）】下的数据列【统一社会信用代码（CT0102001803）】存在重复的值");
                                    err = false;
                                }
                                tbdwList.Add(item2.Value);
                            }
                        }
                        //联合体
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010011" && c.Value == "是") > 0)
                        {
                            // For a joint bid (CT01010011 "是"), there must be at least two codes
                            // and at least one lead. Otherwise more than one code is reported. The
                            // lead limit below applies in both cases, so two "是" leads always
                            // fail.
                            if (tbdwList.Count < 2)
                            {
                                errMsg.AppendLine("当【是否联合体】（CT01010011）的值为是时,数据表【投标人情况表（CT01020018）】下的数据数需大于一条");
                                err = false;
                            }
                            if (qangtou == 0)
                            {
                                errMsg.AppendLine("当【是否联合体】（CT01010011）的值为是时,数据表【投标人情况表（CT01020018）】下需有牵头单位");
                                err = false;
                            }
                        }
                        else
                        {
                            if (tbdwList.Count > 1)
                            {
                                errMsg.AppendLine("当【是否联合体】（CT01010011）的值为否时,数据表【投标人成员名单（CT01020018）】下的数据数只能有一条");
                                err = false;
                            }
                        }
                        if (qangtou > 1)
                        {
                            errMsg.AppendLine("数据表【投标人情况表（CT01020018）】下的数据列【是否牵头单位（CT0102001805）】牵头单位不能超过一家");
                            err = false;
                        }

                        //投标人业绩（CT01020019）
                        rowList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020019").ToList();
                        // The related tables may reference members only. Each row whose first
                        // column (CT0102001901 and the like) is not in tbdwList gives a message,
                        // and a row without that column passes. The same block repeats for
                        // performance, leaders, staff certificates and, in some versions, the
                        // management organisation.
                        rowPvData = CheckHelper.GetTableColumnValidateData("CT01020019", "CT0102001901", validateConfig, out columnVals);
                        if (!string.IsNullOrEmpty(columnVals))
                        {
                            errMsg.AppendLine(columnVals);
                            err = false;
                        }
                        foreach (XElement ele in rowList)
                        {
                            foreach (XElement ele1 in ele.Elements("数据行子目"))
                            {
                                if (ele1.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0102001901" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (rowPvData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig.EnumDataList, "1", true, null));
                                    err = false;
                                }
                            }
                        }
                        //负责人信息
                        rowList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020020").ToList();
                        rowPvData = CheckHelper.GetTableColumnValidateData("CT01020020", "CT0102002001", validateConfig, out columnVals);
                        if (!string.IsNullOrEmpty(columnVals))
                        {
                            errMsg.AppendLine(columnVals);
                            err = false;
                        }
                        foreach (XElement ele in rowList)
                        {
                            foreach (XElement ele1 in ele.Elements("数据行子目"))
                            {
                                if (ele1.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0102002001" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (rowPvData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig.EnumDataList, "1", true, null));
                                    err = false;
                                }
                            }
                        }
                        //主要人员证书信息
                        rowList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020021").ToList();
                        rowPvData = CheckHelper.GetTableColumnValidateData("CT01020021", "CT0102002101", validateConfig, out columnVals);
                        if (!string.IsNullOrEmpty(columnVals))
                        {
                            errMsg.AppendLine(columnVals);
                            err = false;
                        }
                        foreach (XElement ele in rowList)
                        {
                            foreach (XElement ele1 in ele.Elements("数据行子目"))
                            {
                                if (ele1.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0102002101" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (rowPvData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig.EnumDataList, "1", true, null));
                                    err = false;
                                }
                            }
                        }
                        //项目管理机构信息
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_38_2019") < 0)
                        {
                            // The management-organisation table is checked only when the version
                            // is non-empty and FileVersionDb is negative against C_Ver1_38_2019.
                            rowList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020022").ToList();
                            rowPvData = CheckHelper.GetTableColumnValidateData("CT01020022", "CT0102002201", validateConfig, out columnVals);
                            if (!string.IsNullOrEmpty(columnVals))
                            {
                                errMsg.AppendLine(columnVals);
                                err = false;
                            }
                            foreach (XElement ele in rowList)
                            {
                                foreach (XElement ele1 in ele.Elements("数据行子目"))
                                {
                                    if (ele1.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0102002201" && !tbdwList.Contains(p.Value)) > 0)
                                    {
                                        if (rowPvData != null)
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig.EnumDataList, "1", true, null));
                                        err = false;
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion
            }
            #endregion
            #region 资质预审验证
            else if (packInfo.PackageType == WjType.CZY)
            {
                #region 总包项目
                // isfj comes from CY01000025 here, with the same exact 8-character length test as
                // in the tender branch.
                XElement zbxmXml = dataList.FirstOrDefault(c => c.Name=="数据项子目" && c.Attribute("数据项代码").Value=="CY01000025");
                if (zbxmXml != null && !string.IsNullOrEmpty(zbxmXml.Value) && zbxmXml.Value.Length==8)
                   isfj = true;
                #endregion

                // tolqfzg needs a non-empty version with a non-negative result against
                // C_Ver1_19_2019. It makes rows in CY01030081 an error when the method is not
                // 有限数量制, and it adds up column CY0103008103.
                bool tolqfzg = false;
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
                {
                    if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_19_2019") >= 0)
                    {
                        tolqfzg = true;
                    }
                }
                #region CY01020004

                // CY01020003 works like CZ01020004 in the tender branch: a non-empty value makes
                // CY01020004 checked, and under the older rule set also CY01010040 and CY01010041.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020003" && !string.IsNullOrEmpty(c.Value)) > 0)
                {
                    CheckSjxBwk("CY01020004", dataList, validateConfig, ref errMsg, ref err);
                    if (!isZx2019)
                    {
                        CheckSjxBwk("CY01010040", dataList, validateConfig, ref errMsg, ref err);
                        CheckSjxBwk("CY01010041", dataList, validateConfig, ref errMsg, ref err);
                    }                }
                #endregion

                #region CY01020012 -CY01020018
                // The prequalification checks CY01020011 only under isZx2019, allowing digits 1–7,
                // each tied to one of CY01020012 to CY01020018 through CheckXzx. Empty items are
                // reported only for versions at or below C_Ver1_13_2019.
                if (isZx2019)
                {
                    columnSz = null;
                    List<string> allowSz = new List<string> { "1", "2", "3", "4", "5", "6", "7" };
                    rowList = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020011").ToList();
                    rowPvData = CheckHelper.GetColumnValidateData("CY01020011", validateConfig, out columnVals);
                    if (!string.IsNullOrEmpty(columnVals))
                    {
                        errMsg.AppendLine(columnVals);
                        err = false;
                    }
                    foreach (XElement xe in rowList)
                    {
                        if (string.IsNullOrEmpty(xe.Value))
                        {
                            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_13_2019") <= 0)
                            {
                                if (rowPvData != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig.EnumDataList, "2", true, null));
                                err = false;
                            }
                            continue;
                        }
                        // The splitting, allowed-digit and repeat rules match those for
                        // CZ01020033. "1,8" fails at "8", and "2,2" reports a repeat, after which
                        // break ends the loop over all CY01020011 items.
                        columnSz = xe.Value.Split(',').ToList();
                        foreach (string bdh in columnSz)
                        {
                            if (!allowSz.Contains(bdh))
                            {
                                if (rowPvData != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig.EnumDataList, "2", true, null));
                                err = false;
                                break;
                            }
                        }
                        if (columnSz.GroupBy(c => c).Count(c => c.Count() > 1) > 0)
                        {
                            if (rowPvData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig.EnumDataList, "2", true, null));
                            err = false;
                            break;

                        }
                        CheckXzx("1", "CY01020012", columnSz, dataList, validateConfig, ref errMsg, ref err);
                        CheckXzx("2", "CY01020013", columnSz, dataList, validateConfig, ref errMsg, ref err);
                        CheckXzx("3", "CY01020014", columnSz, dataList, validateConfig, ref errMsg, ref err);
                        CheckXzx("4", "CY01020015", columnSz, dataList, validateConfig, ref errMsg, ref err);
                        CheckXzx("5", "CY01020016", columnSz, dataList, validateConfig, ref errMsg, ref err);
                        CheckXzx("6", "CY01020017", columnSz, dataList, validateConfig, ref errMsg, ref err);
                        CheckXzx("7", "CY01020018", columnSz, dataList, validateConfig, ref errMsg, ref err);
                    }
                }
                #endregion

                #region 预审项目负责人证件号
                tResult = true;
                tResult = CheckOtherBussiness.CheckSfzCdForSjx("CY01000029", "CY01000030", dataList, validateConfig, errMsg);
                if (!tResult) err = false;
                #endregion

                #region CY01020082、CY01020083
                // The qualification tables CY01020082 and CY01020083 go through the same
                // issuing-body, category, grade, speciality and FindZZ rules as CZ01020144 and
                // CZ01020145, with isfj and OtherQuaName used the same way.
                SGZZHelper sgzzHelper = new SGZZHelper(packInfo.verInfo.dataVersion);
                rowList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY01020082").ToList();
                string zzCode = "";
                string lbCode = "";
                string djCode = "";
                ZZItem ssZzRoot = sgzzHelper.SgZZList.First(c => c.ZZType == 1);
                List<string> allLbs = ssZzRoot.ChildItems.Where(c => c.ZZType == 2).Select(c => c.ZZName).ToList();
                List<string> zycbLbs = ssZzRoot.ChildItems.Where(c => c.ZZType == 2 && c.ZZGroup == "zycb").Select(c => c.ZZName).ToList();
                lbStr = "^(" + string.Join("|", allLbs) + ")$";
                foreach (XElement rxel in rowList)
                {
                    if (rxel.Elements("数据行子目").Count() > 0)
                    {
                        foreach (XElement lrxel in rxel.Elements("数据行子目"))
                        {
                            zzCode = "";
                            lbCode = "";
                            djCode = "";
                            xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0102008202");
                            if (xel != null)
                            {
                                zzCode = xel.Value;
                                if (!isfj && zzCode == OtherQuaName)//总包项目不能为非住建部
                                {
                                    errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CY01020082）】下的数据列【企业资质和人员资格标准发布机构名称（CY0102008202）】验证不通过：总包项目本值不能为“" + OtherQuaName + "”");
                                    err = false;
                                }
                                if (((!isfj) || (isfj && zzCode != OtherQuaName)) && zzCode !="中华人民共和国住房和城乡建设部")
                                {
                                    errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CY01020082）】下的数据列【企业资质和人员资格标准发布机构名称（CY0102008202）】验证不通过：数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（中华人民共和国住房和城乡建设部） 枚举值参见：C.5.10企业资质和人员资格标准发布机构名称定义。若为暂估价项目，且企业资质和人员资格标准发布机构不是住建部，则该项的值填为“" + OtherQuaName + "”。");
                                    err = false;
                                }
                            }
                            xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0102008203");
                            if (xel != null)
                            {
                                lbCode = xel.Value;
                                if (zzCode != OtherQuaName)
                                {
                                    if (!CheckHelper.IsMatch(lbCode, lbStr)
                                        || (isfj && !zycbLbs.Contains(lbCode)))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CY01020082）】下数据列【类别（CY0102008203）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（" + string.Join("、", allLbs) + "） 枚举值参见：枚举值参见：C.5.11 施工企业资质类别定义；若为暂估价工程项目，且{CY0102008202}的值为“中华人民共和国住房和城乡建设部”，则该数据项的值仅能为专业承包资质。");
                                        err = false;
                                    }
                                }
                            }
                            xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0102008204");
                            if (xel != null)
                            {
                                djCode = xel.Value;
                                if (zzCode != OtherQuaName)
                                {
                                    if (!CheckHelper.IsMatch(djCode, sigleZzdjStr))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CY01020082）】下数据列【等级（CY0102008204）】检验失败，数据格式：需必填 数据类型（string） 数据长度（10） 枚举：（特级、一级、二级、三级、不分级） 枚举值参见：C.5.12施工企业资质等级定义。");
                                        err = false;
                                    }
                                }
                            }
                            if (zzCode != OtherQuaName)
                            {
                                if (!sgzzHelper.FindZZ(zzCode, lbCode, djCode, true))
                                {
                                    errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CY01020082）】下的数据列【企业资质和人员资格标准发布机构名称（CY0102008202）】、【类别（CY0102008203）】、【等级（CY0102008204）】对应关系不符合企业资质标准");
                                    err = false;
                                }
                            }
                        }
                    }
                }
                rowList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY01020083").ToList();
                string zyCode = "";
                foreach (XElement rxel in rowList)
                {
                    if (rxel.Elements("数据行子目").Count() > 0)
                    {
                        foreach (XElement lrxel in rxel.Elements("数据行子目"))
                        {
                            zzCode = "";
                            lbCode = "";
                            zyCode = "";
                            xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0102008302");
                            if (xel != null) zzCode = xel.Value;
                            xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0102008303");
                            if (xel != null) lbCode = xel.Value;
                            xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0102008304");
                            if (xel != null) zyCode = xel.Value;

                            if (lbCode != "其他证书")
                            {
                                if (!CheckHelper.IsMatch(zyCode, pgcCodeStr))
                                {
                                    errMsg.AppendLine("数据表【项目负责人资格条件-资格条件（CY01020083）】下数据列【专业（CY0102008304）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（建筑工程、公路工程、铁路工程、民航机场工程、港口与航道工程、水利水电工程、市政公用工程、通信与广电工程、矿业工程、机电工程） 枚举值参见：C.5.14项目负责人注册专业定义。当{CY0102008303}的值为“中华人民共和国一级建造师执业资格证书”时，该项枚举值参见“中华人民共和国住房和城乡建设部颁布的一级注册建造师专业定义”；当{ CY0102008303}的值为“中华人民共和国二级建造师执业资格证书”时，该项枚举值参见“上海市住房和城乡建设委员会颁布的二级注册建造师专业定义”；当{CY0102008303}为其他值时，该项的值可以自行填写，无枚举项。");
                                    err = false;
                                }

                                if (!sgzzHelper.FindZZ(zzCode, lbCode, zyCode, false))
                                {
                                    errMsg.AppendLine("数据表【项目负责人资格条件-资格条件（CY01020083）】下的数据列【资格标准发布机构名称（CY0102008302）】、【类别（CY0102008303）】、【专业（CY0102008304）】对应关系不符合项目负责人资格标准");
                                    err = false;
                                }
                            }
                        }
                    }
                }

                #endregion

                #region 评分标准
                // The scoring-table rules apply only to non-empty versions below C_Ver1_30_2019.
                // With 有限数量制, table CY01030081 must have rows. Otherwise, when tolqfzg holds, the
                // presence of rows is reported. Either message is built from the table's
                // validation data.
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_30_2019") < 0)
                {
                    ValidateData.TableData tablePvData = null;
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020061" && c.Value == "有限数量制") > 0)
                    {
                        rowList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY01030081").ToList();
                        // A missing table and a table with no rows both count as empty here, since
                        // Any looks at rows across every CY01030081 element.
                        if (rowList.Any(c => c.Elements("数据行子目").Count() > 0) == false)
                        {
                            tablePvData = CheckHelper.GetTableValidateData("CY01030081", validateConfig, out columnVals);
                            if (!string.IsNullOrEmpty(columnVals))
                            {
                                errMsg.AppendLine(columnVals);
                                err = false;
                            }
                            if (tablePvData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckTableDataInfo(tablePvData, true, null));
                            err = false;
                        }
                    }
                    else
                    {
                        if (tolqfzg)
                        {
                            rowList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY01030081").ToList();
                            if (rowList.Any(c => c.Elements("数据行子目").Count() > 0))
                            {
                                tablePvData = CheckHelper.GetTableValidateData("CY01030081", validateConfig, out columnVals);
                                if (!string.IsNullOrEmpty(columnVals))
                                {
                                    errMsg.AppendLine(columnVals);
                                    err = false;
                                }
                                if (tablePvData != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckTableDataInfo(tablePvData, true, null));
                                err = false;
                            }

                        }
                    }
                    decimal xpfsSx = 0;
                    decimal xpfsXx = 0;
                    decimal xpfsFz = 0;
                    bool xpfsNull = false;
                    bool cp050001 = false;
                    string sxCode = "CY0103008106";
                    string xxCode = "CY0103008107";
                    // For versions at or below C_Ver1_13_2019, the upper and lower columns move
                    // one place, to 07 and 08. An extra pair, 04 as upper and 03 as lower, is then
                    // checked with CheckFzSxx.
                    if ((!string.IsNullOrEmpty(packInfo.verInfo.dataVersion)) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_13_2019") <= 0)
                    {
                        cp050001 = true;
                        sxCode = "CY0103008107";
                        xxCode = "CY0103008108";
                    }
                    rowList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CY01030081").ToList();
                    foreach (XElement rxel in rowList)
                    {
                        if (rxel.Elements("数据行子目").Count() > 0)
                        {
                            // xpfsNull becomes true once any CY01030081 table has a row, so the
                            // totals below are checked only when the table is filled in.
                            xpfsNull = true;
                            foreach (XElement lrxel in rxel.Elements("数据行子目"))
                            {
                                if (cp050001)
                                {
                                    if (!CheckFzSxx("CY0103008104", "CY0103008103", lrxel,true))
                                    {
                                        errMsg.AppendLine("数据表【评分标准（CY01030081）】下的数据列【评审因素权重分值下限（CY0103008103）】的值不能大于【评审因素权重分值上限（CY0103008104）】");
                                        err = false;
                                    }
                                }
                                if (!CheckFzSxx(sxCode, xxCode, lrxel,true))
                                {
                                    errMsg.AppendLine("数据表【评分标准（CY01030081）】下的数据列【分值下限（" + xxCode + "）】的值不能大于【分值上限（" + sxCode + "）】");
                                    err = false;
                                }
                                // Upper and lower limits are summed over all rows of all
                                // CY01030081 tables. Empty cells add nothing, and non-numeric text
                                // makes decimal.Parse throw.
                                xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == sxCode);
                                if (xel != null && !string.IsNullOrEmpty(xel.Value))
                                    xpfsSx += decimal.Parse(xel.Value);
                                xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == xxCode);
                                if (xel != null && !string.IsNullOrEmpty(xel.Value))
                                    xpfsXx += decimal.Parse(xel.Value);
                                if(tolqfzg)
                                {
                                    xel = lrxel.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CY0103008103");
                                    if (xel != null && !string.IsNullOrEmpty(xel.Value))
                                    xpfsFz += decimal.Parse(xel.Value);
                                }
                            }
                        }
                    }
                    if (xpfsNull)
                    {
                        // The upper limits must total exactly 100. The lower limits must total 40
                        // under the older columns and 42 otherwise. Example with the newer
                        // columns: rows 30/12, 30/12 and 40/18 total 100 and 42 and pass; changing
                        // one lower limit to 17 gives 41 and fails.
                        if (xpfsSx != 100)
                        {
                            errMsg.AppendLine("数据表【评分标准（CY01030081）】中数据列【分值上限（"+sxCode+"）】该项值总和应为100，当前总和为：" + xpfsSx);
                            err = false;
                        }
                        if (!((cp050001 && xpfsXx == 40) || (!cp050001 && xpfsXx == 42)))
                        {
                            errMsg.AppendLine("数据表【评分标准（CY01030081）】中数据列【分值下限（"+xxCode+"）】该项值总和应为" + (cp050001?40:42) + "，当前总和为：" + xpfsXx);
                            err = false;
                        }
                    }
                    if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_30_2019") < 0)
                    {
                        // At least one of CY01050073, CY01050074 and CY01050075 needs a row, as
                        // judged by CheckZydwgc; a false result adds one message covering all
                        // three tables.
                        if (CheckZydwgc(dataList, new List<string> { "CY01050073", "CY01050074", "CY01050075" }) == false)
                        {
                            errMsg.AppendLine("数据表【主要单位工程一览表（适用房建工程）（CY01050073）】、【主要单位工程一览表（适用市政工程）（CY01050074）】、【主要单位工程一览表（适用其它工程）（CY01050075）】其中一张表中至少需要一行数据");
                            err = false;
                        }
                    }
                }
                #endregion

                // isNotZbr is raised when the first CY01020062 element contains the quoted phrase
                // anywhere in its text.
                xel = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020062");
                if (xel != null && !string.IsNullOrEmpty(xel.Value) && xel.Value.Contains("招标人委托招标代理机构发布补充招标文件及后续招投标活动"))
                {
                    isNotZbr = true;
                }

            }
            #endregion
            else if (packInfo.PackageType == WjType.CYS)
            {
                #region CS01040021 -CS01040025
                // The applicant list CS01040021 must occur exactly once and have rows. Credit
                // codes from CS0104002103 may not repeat, CS01020015 "是" requires two or more
                // codes and a lead, and there may be at most one lead.
                if (dataList.Count(item => item.Name == "数据表子目" && item.Attribute("数据表代码").Value == "CS01040021") != 1)
                {
                    errMsg.AppendLine("数据表【申请人成员名单（CS01040021）】 需必填 且唯一");
                    err = false;
                }
                else
                {
                    xel = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS01040021");
                    if (xel.Elements("数据行子目").Count() == 0)
                    {
                        errMsg.AppendLine("数据表【申请人成员名单（CS01040021）】 需必填");
                        err = false;
                    }
                    else
                    {
                        List<string> tbdwList = new List<string>();
                        int qangtou = 0;
                        foreach (XElement item in xel.Elements("数据行子目").ToList())
                        {
                            if (item.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CS0104002105" && p.Value == "是") > 0)
                            {
                                qangtou++;
                            }

                            foreach (XElement item2 in item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CS0104002103").ToList())
                            {
                                if (tbdwList.Contains(item2.Value))
                                {
                                    errMsg.AppendLine("数据表【申请人成员名单（CS01040021）】下的数据列【统一社会信用代码（CS0104002103）】存在重复的值");
                                    err = false;
                                }
                                tbdwList.Add(item2.Value);
                            }
                        }
                        //联合体
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS01020015" && c.Value == "是") > 0)
                        {
                            if (tbdwList.Count < 2)
                            {
                                errMsg.AppendLine("当【是否联合体】（CS01020015）的值为是时,数据表【申请人成员名单（CS01040021）】下的数据数需大于一条");
                                err = false;
                            }
                            if (qangtou == 0)
                            {
                                errMsg.AppendLine("当【是否联合体】（CS01020015）的值为是时,数据表【申请人成员名单（CS01040021）】下需有牵头单位");
                                err = false;
                            }
                        }
                        if (qangtou > 1)
                        {
                            errMsg.AppendLine("数据表【申请人成员名单（CS01040021）】下的数据列【是否牵头单位（CS0104002105）】牵头单位不能超过一家");
                            err = false;
                        }

                        //申请人业绩（CS01040022）
                        rowList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS01040022").ToList();
                        // Four related tables must reference listed applicants through their first
                        // column, using the same row test as the bid branch; in this branch all
                        // four run for every version.
                        rowPvData = CheckHelper.GetTableColumnValidateData("CS01040022", "CS0104002201", validateConfig, out columnVals);
                        if (!string.IsNullOrEmpty(columnVals))
                        {
                            errMsg.AppendLine(columnVals);
                            err = false;
                        }
                        foreach (XElement ele in rowList)
                        {
                            foreach (XElement ele1 in ele.Elements("数据行子目"))
                            {
                                if (ele1.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CS0104002201" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (rowPvData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig.EnumDataList, "1", true, null));
                                    err = false;
                                }
                            }
                        }
                        //负责人信息
                        rowList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS01040023").ToList();
                        rowPvData = CheckHelper.GetTableColumnValidateData("CS01040023", "CS0104002301", validateConfig, out columnVals);
                        if (!string.IsNullOrEmpty(columnVals))
                        {
                            errMsg.AppendLine(columnVals);
                            err = false;
                        }
                        foreach (XElement ele in rowList)
                        {
                            foreach (XElement ele1 in ele.Elements("数据行子目"))
                            {
                                if (ele1.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CS0104002301" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (rowPvData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig.EnumDataList, "1", true, null));
                                    err = false;
                                }
                            }
                        }
                        //主要人员证书信息
                        rowList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS01040024").ToList();
                        rowPvData = CheckHelper.GetTableColumnValidateData("CS01040024", "CS0104002401", validateConfig, out columnVals);
                        if (!string.IsNullOrEmpty(columnVals))
                        {
                            errMsg.AppendLine(columnVals);
                            err = false;
                        }
                        foreach (XElement ele in rowList)
                        {
                            foreach (XElement ele1 in ele.Elements("数据行子目"))
                            {
                                if (ele1.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CS0104002401" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (rowPvData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig.EnumDataList, "1", true, null));
                                    err = false;
                                }
                            }
                        }
                        //项目管理机构信息
                        rowList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS01040025").ToList();
                        rowPvData = CheckHelper.GetTableColumnValidateData("CS01040025", "CS0104002501", validateConfig, out columnVals);
                        if (!string.IsNullOrEmpty(columnVals))
                        {
                            errMsg.AppendLine(columnVals);
                            err = false;
                        }
                        foreach (XElement ele in rowList)
                        {
                            foreach (XElement ele1 in ele.Elements("数据行子目"))
                            {
                                if (ele1.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CS0104002501" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (rowPvData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(rowPvData, validateConfig.EnumDataList, "1", true, null));
                                    err = false;
                                }
                            }
                        }


                    }
                }
                #endregion
                #region 预审申请人证件号
                tResult = true;
                // The ID checks run after the member checks and whatever their outcome, including
                // when the applicant table was missing or duplicated.
                tResult = CheckOtherBussiness.CheckSfzCdForSjx("CS01040032", "CS01030020", dataList, validateConfig, errMsg);
                if (!tResult) err = false;

                tResult = CheckOtherBussiness.CheckSfzCdForSjb("CS01040021", "CS0104002108", "CS0104002109", dataList, validateConfig, errMsg);
                if (!tResult) err = false;

                tResult = CheckOtherBussiness.CheckSfzCdForSjb("CS01040026", "CS0104002613", "CS0104002614", dataList, validateConfig, errMsg);
                if (!tResult) err = false;

                tResult = CheckOtherBussiness.CheckSfzCdForSjb("CS01040028", "CS0104002803", "CS0104002804", dataList, validateConfig, errMsg);
                if (!tResult) err = false;
                #endregion

                #region 授权人信息必填项调整
                // This is the two-stage agent rule of the bid branch with CS codes. Stage one sees
                // whether any agent item is filled in, and stage two reports present but empty
                // items. From C_Ver1_32_2019, CS01030041 joins the stage-two comparison.
                bool mustzbdl = false;//多个条件
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS01030019" && !string.IsNullOrEmpty(c.Value)) <= 0 && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS01030020" && !string.IsNullOrEmpty(c.Value)) <= 0 && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS01040032" && !string.IsNullOrEmpty(c.Value)) <= 0)
                    mustzbdl = dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS01030041" && !string.IsNullOrEmpty(c.Value)) > 0;
                else
                    mustzbdl = true;
                if (mustzbdl == true)
                {
                    if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_32_2019") >= 0)
                    {
                        mustzbdl = false;//单个条件
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS01030019" && string.IsNullOrEmpty(c.Value)) <= 0 && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS01030020" && string.IsNullOrEmpty(c.Value)) <= 0 && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS01040032" && string.IsNullOrEmpty(c.Value)) <= 0)
                            mustzbdl = dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS01030041" && string.IsNullOrEmpty(c.Value)) > 0;
                        else
                            mustzbdl = true;
                        if (mustzbdl == true)
                        {
                            errMsg.AppendLine("当数据项【授权代理人姓名（CS01030019）】、【授权代理人证件号码（CS01030020）】、【授权代理人证件类型（CS01040032）】、【代理人联系方式（CS01030041）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                    else
                    {
                        mustzbdl = false;//单个条件
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS01030019" && string.IsNullOrEmpty(c.Value)) <= 0 && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS01030020" && string.IsNullOrEmpty(c.Value)) <= 0)
                            mustzbdl = dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CS01040032" && string.IsNullOrEmpty(c.Value)) > 0;
                        else
                            mustzbdl = true;
                        if (mustzbdl == true)
                        {
                            errMsg.AppendLine("当数据项【授权代理人姓名（CS01030019）】、【授权代理人证件号码（CS01030020）】、【授权代理人证件类型（CS01040032）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                }

                #endregion
            }
            #endregion

            // isMdCs gathers the text returned by the version-specific checks. The switch matches
            // the exact version string, so versions outside the listed cases, such as
            // C_Ver1_4_2019, run none of them.
            string isMdCs = "";
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
            {
                isMdCs = "";
                switch (packInfo.verInfo.dataVersion)
                {
                    // Versions from C_Ver1_11_2019 to C_Ver1_22_2019 run their checks
                    // cumulatively. Each case calls the CheckOtherForV methods from V111 up to its
                    // own, in ascending order, and no V116 is called. C_Ver1_16_2019 shares the
                    // list of 1_15, and 1_18, 1_20, 1_21 and 1_22 add methods through inner string
                    // tests.
                    case "C_Ver1_11_2019":
                        isMdCs += CheckOtherForV111(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "C_Ver1_12_2019":
                        isMdCs += CheckOtherForV111(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV112(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "C_Ver1_13_2019":
                        isMdCs += CheckOtherForV111(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV112(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV113(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "C_Ver1_14_2019":
                        isMdCs += CheckOtherForV111(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV112(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV113(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV114(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "C_Ver1_15_2019":
                    case "C_Ver1_16_2019":
                        isMdCs += CheckOtherForV111(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV112(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV113(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV114(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV115(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "C_Ver1_17_2019":
                    case "C_Ver1_18_2019":
                        isMdCs += CheckOtherForV111(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV112(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV113(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV114(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV115(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV117(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        if (packInfo.verInfo.dataVersion == "C_Ver1_18_2019") isMdCs += CheckOtherForV118(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "C_Ver1_19_2019":
                    case "C_Ver1_20_2019":
                    case "C_Ver1_21_2019":
                    case "C_Ver1_22_2019":
                        isMdCs += CheckOtherForV111(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV112(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV113(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV114(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV115(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV117(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV118(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV119(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        if (packInfo.verInfo.dataVersion == "C_Ver1_20_2019" || packInfo.verInfo.dataVersion == "C_Ver1_21_2019" || packInfo.verInfo.dataVersion == "C_Ver1_22_2019") isMdCs += CheckOtherForV120(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        if (packInfo.verInfo.dataVersion == "C_Ver1_22_2019") isMdCs += CheckOtherForV122(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "C_Ver1_23_2019":
                    case "C_Ver1_24_2019":
                    case "C_Ver1_25_2019":
                        // From C_Ver1_23_2019, the earlier group is covered by the single call to
                        // CheckOtherForV111To123, and later cases add V126, V128 and so on.
                        isMdCs += CheckOtherForV111To123(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "C_Ver1_26_2019":
                    case "C_Ver1_27_2019":
                        isMdCs += CheckOtherForV111To123(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV126(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "C_Ver1_28_2019":
                    case "C_Ver1_29_2019":
                        isMdCs += CheckOtherForV111To123(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV126(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV128(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "C_Ver1_30_2019":
                    case "C_Ver1_31_2019":
                    case "C_Ver1_32_2019":
                    case "C_Ver1_33_2019":
                    case "C_Ver1_34_2019":
                    case "C_Ver1_35_2019":
                        // Versions 1_30 to 1_35 add V130, and only 1_35 adds V135. From 1_36 the
                        // list carries V135 and V136 but no V130, and 1_41 to 1_45 add V141.
                        isMdCs += CheckOtherForV111To123(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV126(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV128(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV130(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        if (packInfo.verInfo.dataVersion == "C_Ver1_35_2019") isMdCs += CheckOtherForV135(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;

                    case "C_Ver1_36_2019":
                    case "C_Ver1_37_2019":
                    case "C_Ver1_38_2019":
                    case "C_Ver1_39_2019":
                    case "C_Ver1_40_2019":
                        isMdCs += CheckOtherForV111To123(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV126(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV128(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV135(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV136(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;

                    case "C_Ver1_41_2019":
                    case "C_Ver1_42_2019":
                    case "C_Ver1_43_2019":
                    case "C_Ver1_44_2019":
                    case "C_Ver1_45_2019":
                        isMdCs += CheckOtherForV111To123(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV126(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV128(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV135(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV136(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        isMdCs += CheckOtherForV141(dataList, validateConfig, validateConfig_Pbbf, packInfo);

                        break;
                }
                // Any non-empty text from the version checks is appended as it is and counts as
                // one failure; those methods receive no err parameter.
                if (!string.IsNullOrEmpty(isMdCs))
                {
                    errMsg.AppendLine(isMdCs);
                    err = false;
                }
            }
            // The caller sees "B002" when err was cleared anywhere and "000" otherwise; the
            // details are in errMsg, which reaches the caller through its out parameter.
            if (!err)
                return "B002";
            else
                return "000";
        }
    }
}
