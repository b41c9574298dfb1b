/*
 * Runs cross-field rules over one parsed package of XML elements and reports whether it passes.
 * Single-value elements are named "数据项子目" and keyed by a "数据项代码" attribute. Tables are "数据表子目"
 * elements, keyed by "数据表代码", holding "数据行子目" rows of "数据列子目" cells keyed by "数据列代码". CheckOther
 * picks a rule set from packInfo.PackageType (QZB, QTB, QZY or QYS) and then adds the
 * CheckOtherForV13/V15/V17 rules chosen by packInfo.verInfo.dataVersion. Every failing rule
 * appends text to errMsg and clears err, and the final err picks the returned code. Messages and
 * validation metadata come from validateConfig through CheckHelper, and the scratch variables are
 * reused from one section to the next.
 */
using Selrivik.EbidFile.Dict;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessGCZCB :
            Business.ICheckOther
    {
        /// <summary>
        /// Returns "000" when no rule failed and "B002" otherwise, with err carrying the same
        /// outcome and errMsg holding every message line in the order the checks ran. isNotZbr is
        /// always false on return. validateConfig_Pbbf is not read in this method body; it is only
        /// handed to the version-specific helpers at the end. dataList is searched with LINQ over
        /// and over, so its order only matters where FirstOrDefault picks the first of several
        /// same-coded elements.
        /// </summary>
        public string CheckOther(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo, out bool err, out System.Text.StringBuilder errMsg,out bool isNotZbr)
        {
            ///不需校验是否中标人
            isNotZbr = false;
            // err starts true, and every failing rule in every branch only ever sets it to false.
            // Nothing sets it back to true, so a single failure anywhere decides the "B002"
            // result, however many rules pass later.
            err = true;
            // Messages build up in one StringBuilder through AppendLine. A package that fails
            // several rules therefore gets several lines, in the order the sections below run.
            errMsg = new System.Text.StringBuilder();
            // data holds the column metadata for whichever rule is failing at the moment. It is
            // overwritten by each GetColumnValidateData or GetTableColumnValidateData call, so it
            // must be fetched again before each message is formatted.
            Data data = null;
            // childlist is reassigned for every table section. Each section starts a fresh
            // Where/ToList, so no rows carry over from one table to the next.
            List<XElement> childlist = null;
            // temp is the shared lookup cursor. Every FirstOrDefault overwrites it, and a null
            // result means the item or column is absent, which most rules treat as "skip" or as an
            // empty string.
            XElement temp = null;
            // tempErr receives the error text from the CheckHelper metadata lookups. A non-empty
            // value is appended and also fails the package, even when the data value itself would
            // pass.
            string tempErr = "";
            // isZongBao is assigned only in the QZB branch, from the length of QZ01000002. In the
            // QZY branch it stays false, so the construction-qualification rules there always take
            // their non-isZongBao path.
            bool isZongBao = false;//是否是总包项目
            // The anchored alternation matches only when the whole value equals one of the four
            // listed majors. For example, "铁路工程" matches but "铁路工程二" does not. It is combined with
            // the level "二级" in the registered-builder tables of both the QZB and the QZY
            // branches.
            string sjtmzyReg = @"^(铁路工程|民航机场工程|港口与航道工程|通信与广电工程)$";
            // isV14 is true only when dataVersion is non-empty and FileVersionDb returns zero or
            // more against "Q_Ver1_4_2023". An empty version gives false. It gates the
            // qualification-holder tables, which need it true, and the investment-size check,
            // which needs it false.
            bool isV14 = !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "Q_Ver1_4_2023") >= 0 ? true : false;
            // isV17 is derived the same way against "Q_Ver1_7_2023". When it is true, several QZB
            // items and the QT01060020 subtable are dropped, and QZ01010146 is added.
            bool isV17 = !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "Q_Ver1_7_2023") >= 0 ? true : false;

            // result is reused in several sections as a "table had at least one row" flag, or as
            // the return of a helper check. Each section that depends on it resets it first.
            bool result;
            // isLandscaping has three states. It is null when its source item is missing or empty,
            // true when the value is exactly "是", and false for any other text. Rules keyed on
            // true or false do nothing while it is null.
            bool? isLandscaping = null;
            // purePricing is only used in the QZY investment-size section, where a "是" in
            // QY01010047 skips that check.
            bool purePricing;

            // The QZB branch covers the basic information, the front-table items, the comparison
            // table and the qualification tables, each guarded by its own item values.
            if (packInfo.PackageType == WjType.QZB)
            {
                #region 招标文件
                #region 基本信息表
                // Only the first element coded QZ01000002 is looked at. Any later duplicates are
                // ignored.
                temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01000002");
                // isZongBao is true exactly when that value is 8 characters long. A value of
                // "12345678" sets it, while a 7- or 9-character value, an empty value or a missing
                // item leaves it false.
                if (temp != null && !string.IsNullOrEmpty(temp.Value) && temp.Value.Length == 8)
                {
                    isZongBao = true;
                }
                #endregion
                #region 投标人须知（前附表）
                result = true;
                #region 两章表的多证合一数据项
                //18
                result = CheckSfzCdForSjx("QZ01000106", "QZ01000107", dataList, validateConfig, errMsg);
                // CheckSfzCdForSjx receives errMsg directly, so any text it reports goes into the
                // same builder. Its return value is mapped onto err here, and false fails the
                // package.
                if (!result)
                {
                    err = false;
                }
                //19
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01000007" && !string.IsNullOrEmpty(c.Value)) > 0)
                {
                    //12
                    CheckSjxBwk("QZ01000105", dataList, validateConfig, ref errMsg, ref err);
                    //13
                    CheckSjxBwk("QZ01020047", dataList, validateConfig, ref errMsg, ref err);
                    //26
                    CheckSjxBwk("QZ01010029", dataList, validateConfig, ref errMsg, ref err);
                    //27
                    CheckSjxBwk("QZ01010030", dataList, validateConfig, ref errMsg, ref err);
                    // QZ01010146 joins the group only for 1.7-or-later data. The group as a whole
                    // runs only when some QZ01000007 element holds a non-empty value.
                    if (isV17)
                    {
                        //32
                        CheckSjxBwk("QZ01010146", dataList, validateConfig, ref errMsg, ref err);
                    }
                }
                #endregion
                //14
                DateTime kbdate;
                DateTime zsdate;
                // Both dates must be present and readable by DateTime.TryParse, which uses the
                // current culture's date formats. If either fails to parse, the four-day rule is
                // not applied at all.
                temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01010027");
                if (temp != null && DateTime.TryParse(temp.Value, out kbdate))
                {
                    //开标日期

                    temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01010028");
                    if (temp != null && DateTime.TryParse(temp.Value, out zsdate))
                    {
                        //资审文件递交截止时间
                        // The closing date must fall at least four calendar days after the opening
                        // date, compared by date only with the time of day dropped. If kbdate is
                        // day 1, a zsdate on day 4 fails and one on day 5 passes. An item that
                        // does not hold a readable date skips this comparison.
                        if (kbdate.Date.AddDays(4) > zsdate.Date)
                        {
                            // This is the failure pattern used throughout the method. The column
                            // metadata is looked up, a lookup error is appended and fails the
                            // package, the formatted rule text is appended when metadata exists,
                            // and err is cleared regardless. A missing config entry therefore
                            // still fails the rule.
                            data = CheckHelper.GetColumnValidateData("QZ01010028", validateConfig, out tempErr);
                            if (!string.IsNullOrEmpty(tempErr))
                            {
                                errMsg.AppendLine(tempErr);
                                err = false;
                            }
                            if (data != null)
                            {
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                            }
                            err = false;
                        }
                    }
                }
                //21
                temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01010032");
                // QZ01010032 and QZ01010034 must hold identical text whenever both items are
                // present. For example, "是" against "否" fails, "是" against "是" passes, and a
                // missing item on either side skips the comparison.
                if (temp != null)
                {
                    //是否接受联合资质 
                    var isUnionQualifications = temp.Value;
                    // temp is reused for the second item. The first value is kept in
                    // isUnionQualifications, because temp is overwritten here.
                    temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01010034");
                    if (temp != null)
                    {
                        //联合资质是否满足资审办法中包含的全部资质要求及数量要求 
                        if (isUnionQualifications != temp.Value)
                        {
                            data = CheckHelper.GetColumnValidateData("QZ01010034", validateConfig, out tempErr);
                            if (!string.IsNullOrEmpty(tempErr))
                            {
                                errMsg.AppendLine(tempErr);
                                err = false;
                            }
                            if (data != null)
                            {
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                            }
                            err = false;
                        }
                    }
                }


                // These follow-up items are checked only when some element coded QZ01010017 is
                // non-empty. QZ01020097 belongs to the group only for data below 1.7.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01010017" && !string.IsNullOrEmpty(c.Value)) > 0)
                {
                    //22
                    CheckSjxBwk("QZ01010022", dataList, validateConfig, ref errMsg, ref err);
                    //28
                    CheckSjxBwk("QZ01020040", dataList, validateConfig, ref errMsg, ref err);
                    //29
                    CheckSjxBwk("QZ01020049", dataList, validateConfig, ref errMsg, ref err);
                    //33
                    CheckSjxBwk("QZ01020070", dataList, validateConfig, ref errMsg, ref err);
                    //34
                    if (isV17 == false)
                    {
                        CheckSjxBwk("QZ01020097", dataList, validateConfig, ref errMsg, ref err);
                    }
                }

                // Only the exact text "是" triggers the QZ01010036 check. Any other value, an empty
                // value or a missing QZ01010035 skips it.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01010035" && c.Value == "是") > 0)
                {
                    //35
                    CheckSjxBwk("QZ01010036", dataList, validateConfig, ref errMsg, ref err);
                }

                // isLandscaping is reset from the QZB item QZ01010133. The QZ01010133 value used
                // here comes from the first matching element.
                isLandscaping = null;
                temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01010133");
                if (temp != null && !string.IsNullOrEmpty(temp.Value))
                {
                    if (temp.Value == "是")
                        isLandscaping = true;
                    else
                        isLandscaping = false;
                }

                // The false and true branches run CheckSjxWk and CheckSjxBwk on the same items in
                // opposite roles, and QZ01010019 is checked only in the false branch. When
                // QZ01010133 is missing or empty, neither branch runs.
                if (isLandscaping == false)
                {
                    //43
                    CheckSjxBwk("QZ01010019", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxWk("QZ01010135", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxWk("QZ01010136", dataList, validateConfig, ref errMsg, ref err);
                    // QZ01020137 and QZ01020138 are included only below version 1.7, in both the
                    // false branch and the true branch.
                    if (isV17 == false)
                    {
                        CheckSjxWk("QZ01020137", dataList, validateConfig, ref errMsg, ref err);
                        CheckSjxWk("QZ01020138", dataList, validateConfig, ref errMsg, ref err);
                    }
                }
                else if (isLandscaping == true)
                {
                    //24
                    CheckSjxBwk("QZ01010135", dataList, validateConfig, ref errMsg, ref err);
                    //25
                    CheckSjxBwk("QZ01010136", dataList, validateConfig, ref errMsg, ref err);
                    if (isV17 == false)
                    {
                        //72
                        CheckSjxBwk("QZ01020137", dataList, validateConfig, ref errMsg, ref err);
                        //73
                        CheckSjxBwk("QZ01020138", dataList, validateConfig, ref errMsg, ref err);
                    }
                }


                #region 存量表校验  7月文件mdb版本不删除，8月文件mdb移除该校验
                // The size band check runs only for data below 1.4 and only when isLandscaping is
                // true. From 1.4 onward, or when isLandscaping is false or null, it is skipped
                // entirely.
                if (!isV14 && isLandscaping == true)
                {
                    // DInvestment stays 0 when QZ01010015 is missing or empty, so such a package
                    // is expected to carry the lowest band value "小型工程1".
                    decimal DInvestment = 0;
                    temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01010015");
                    //总投资额
                    if (temp != null && !string.IsNullOrEmpty(temp.Value))
                    {
                        // decimal.Parse reads the value in the current culture, so the digits and
                        // the decimal separator must suit that culture.
                        DInvestment = decimal.Parse(temp.Value);
                    }

                    temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01020137");
                    if (temp != null)
                    {
                        // The metadata lookup happens before the band comparison. A lookup error
                        // is therefore appended and fails the package even when QZ01020137 already
                        // holds the right band.
                        data = CheckHelper.GetColumnValidateData("QZ01020137", validateConfig, out tempErr);
                        if (!string.IsNullOrEmpty(tempErr))
                        {
                            errMsg.AppendLine(tempErr);
                            err = false;
                        }

                        // The bands are (-inf,400], (400,800], (800,2000), [2000,5000) and
                        // [5000,+inf), and each demands one exact text. For example, 400 needs
                        // "小型工程1", 400.5 and 800 need "小型工程2", 1999 needs "中型工程", 2000 needs
                        // "大型工程", and 5000 needs "特大型工程".
                        if (DInvestment <= 400)
                        {
                            if (temp.Value != "小型工程1")
                            {
                                if (data != null)
                                {
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                                }
                                err = false;
                            }
                        }
                        else if (DInvestment > 400 && DInvestment <= 800)
                        {
                            if (temp.Value != "小型工程2")
                            {
                                if (data != null)
                                {
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                                }
                                err = false;
                            }
                        }
                        else if (DInvestment > 800 && DInvestment < 2000)
                        {
                            if (temp.Value != "中型工程")
                            {
                                if (data != null)
                                {
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                                }
                                err = false;
                            }
                        }
                        else if (DInvestment >= 2000 && DInvestment < 5000)
                        {
                            if (temp.Value != "大型工程")
                            {
                                if (data != null)
                                {
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                                }
                                err = false;
                            }
                        }
                        else if (DInvestment >= 5000)
                        {
                            if (temp.Value != "特大型工程")
                            {
                                if (data != null)
                                {
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                                }
                                err = false;
                            }
                        }
                    }
                }
                #endregion
                //6
                CheckEnumMultiple("QZ01020044", "B.3.3", validateConfig, dataList, ref errMsg, ref err);
                //10
                CheckEnumMultiple("QZ01020050", "B.3.4", validateConfig, dataList, ref errMsg, ref err);

                // This pattern repeats for QZ01020062, 065, 067 and 078. Only an exact "是" in the
                // first item makes the paired item go through CheckSjxBwk, and any other value
                // leaves the pair unchecked.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01020062" && c.Value == "是") > 0)
                {
                    //53
                    CheckSjxBwk("QZ01020063", dataList, validateConfig, ref errMsg, ref err);
                }

                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01020065" && c.Value == "是") > 0)
                {
                    //55
                    CheckSjxBwk("QZ01020066", dataList, validateConfig, ref errMsg, ref err);
                }

                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01020067" && c.Value == "是") > 0)
                {
                    //58
                    CheckSjxBwk("QZ01020068", dataList, validateConfig, ref errMsg, ref err);
                }

                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01020078" && c.Value == "是") > 0)
                {
                    //62
                    CheckSjxBwk("QZ01020079", dataList, validateConfig, ref errMsg, ref err);
                }

                // The four QZ0102008x items are checked only below version 1.7, and only when some
                // QZ01020083 element has a value.
                if (isV17 == false && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01020083" && !string.IsNullOrEmpty(c.Value)) > 0)
                {
                    //63
                    CheckSjxBwk("QZ01020084", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("QZ01020085", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("QZ01020086", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("QZ01020087", dataList, validateConfig, ref errMsg, ref err);
                }

                #endregion
                #region 比选表
                //17
                temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01010130");
                // kbdate and zsdate are reused from the earlier pair, but TryParse overwrites
                // them, so no earlier value leaks into this comparison. As before, an unreadable
                // date on either side skips the rule.
                if (temp != null && DateTime.TryParse(temp.Value, out kbdate))
                {
                    //开标日期

                    temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01010131");
                    if (temp != null && DateTime.TryParse(temp.Value, out zsdate))
                    {
                        //资审文件递交截止时间
                        // This is the same four-day rule applied to the comparison-table pair.
                        // Here the failure message is built from QZ01010130 rather than from the
                        // closing-date item.
                        if (kbdate.Date.AddDays(4) > zsdate.Date)
                        {
                            data = CheckHelper.GetColumnValidateData("QZ01010130", validateConfig, out tempErr);
                            if (!string.IsNullOrEmpty(tempErr))
                            {
                                errMsg.AppendLine(tempErr);
                                err = false;
                            }
                            if (data != null)
                            {
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                            }
                            err = false;
                        }
                    }
                }

                #region 投标人资质要求_勘察
                //3
                temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01020059");
                result = false;
                if (!isV17 && temp != null && temp.Value == "是")
                {
                    // result becomes true as soon as any QZ01020060 table element has at least one
                    // row. With QZ01020059 set to "是" and no rows at all, the table's metadata
                    // message is reported. This whole block is skipped for 1.7-or-later data.
                    childlist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QZ01020060").ToList();
                    foreach (var c in childlist)
                    {
                        if (c.Elements("数据行子目").Count() > 0)
                        {
                            result = true;
                            break;
                        }
                    }
                    if (temp.Value == "是")
                    {
                        if (!result)
                        {
                            TableData tableData = CheckHelper.GetTableValidateData("QZ01020060", validateConfig, out tempErr);
                            if (!string.IsNullOrEmpty(tempErr))
                            {
                                errMsg.AppendLine(tempErr);
                                err = false;
                            }
                            if (tableData != null)
                            {
                                errMsg.AppendLine(CheckHelper.GetCheckTableDataInfo(tableData, true));
                            }
                            err = false;
                        }
                    }
                    else
                    {
                        if (result)
                        {
                            TableData tableData = CheckHelper.GetTableValidateData("QZ01020060", validateConfig, out tempErr);
                            if (!string.IsNullOrEmpty(tempErr))
                            {
                                errMsg.AppendLine(tempErr);
                                err = false;
                            }
                            if (tableData != null)
                            {
                                errMsg.AppendLine(CheckHelper.GetCheckTableDataInfo(tableData, true));
                            }
                            err = false;
                        }
                    }
                }
                #endregion

                #region 投标人资质要求_勘察
                result = false;
                // Survey qualification rows in QZ01010112 are checked one by one against
                // KCZZHelper. rulesKCHash maps each group value to a map from publisher name to
                // version, and it collects the first version seen for each group and publisher
                // pair.
                KCZZHelper kcHelper = new KCZZHelper();
                //Dictionary<逻辑分组, Dictionary<资质标准发布机构名称,企业资质标准版本>>
                Dictionary<string, Dictionary<string, string>> rulesKCHash = new Dictionary<string, Dictionary<string, string>>();
                childlist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QZ01010112").ToList();
                string zzmc = "";
                string lbmc = "";
                string djmc = "";
                string zzgroup = "";
                string zzversion = "";
                // result records whether any QZ01010112 table element has rows. The landscaping
                // rule after this loop needs that, and the loop itself fills the version map.
                foreach (var c in childlist)
                {
                    if (c.Elements("数据行子目").Count() > 0)
                    {
                        result = true;
                        #region 遍历每一行
                        foreach (var row in c.Elements("数据行子目"))
                        {
                            // The per-row fields are cleared before reading so that a missing
                            // column becomes "" instead of keeping the previous row's value. An
                            // absent group or publisher column therefore falls into the "" key.
                            zzmc = "";
                            lbmc = "";
                            djmc = "";
                            zzgroup = "";
                            zzversion = "";
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011202");//资质名称
                            if (temp != null)
                                zzmc = temp.Value;
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011203");//类别
                            if (temp != null)
                                lbmc = temp.Value;
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011204");//等级
                            if (temp != null)
                                djmc = temp.Value;
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011205");//ZZGroup
                            if (temp != null)
                                zzgroup = temp.Value;
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011206");//资质版本
                            if (temp != null)
                                zzversion = temp.Value;


                            // The three values are passed to KCZZHelper.FindZZ with true, and a
                            // false return is reported as a combination that does not fit the
                            // standard. Each failing row adds its own line, so two bad rows give
                            // two identical messages.
                            if (!kcHelper.FindZZ(zzmc, lbmc, djmc, true))
                            {
                                errMsg.AppendLine("数据表【投标人勘察资质要求-资质要求（QZ01010112）】下的数据列【资质标准发布机构名称（QZ0101011202）】、【类别（QZ0101011203）】、【等级（QZ0101011204）】对应关系不符合企业资质标准");
                                err = false;
                            }
                            // The first row seen for a group and publisher records its version,
                            // and later rows with the same pair must match it. For example, rows
                            // (G1, A, v1) and (G1, A, v2) fail on the second row, while (G2, A,
                            // v2) opens a separate entry and passes.
                            if (rulesKCHash.Keys.Contains(zzgroup))
                            {
                                if (rulesKCHash[zzgroup].Keys.Contains(zzmc))
                                {
                                    // A mismatch appends a message and clears err.
                                    if (rulesKCHash[zzgroup][zzmc] != zzversion)
                                    {
                                        errMsg.AppendLine("数据表【投标人勘察资质要求-资质要求（QZ01010112）】下的数据列【企业资质标准版本（QZ0101011206）】检验失败，数据格式：需必填 数据类型（string） 数据长度（50） 枚举：（住建部勘察2013）。同一逻辑分组内的资质要求，属于同一机构发布的企业资质标准的，它们的企业资质标准版本应相同。枚举值参见：B.3.12 企业资质标准版本定义。");
                                        err = false;
                                    }
                                }
                                else
                                {
                                    // A new publisher within a known group is recorded with its
                                    // version. Later rows for that pair are then compared against
                                    // it.
                                    rulesKCHash[zzgroup].Add(zzmc, zzversion);
                                }
                            }
                            else
                            {
                                // A group seen for the first time gets its own inner map, seeded
                                // with this row's publisher and version.
                                var hash = new Dictionary<string, string>();
                                hash.Add(zzmc, zzversion);
                                rulesKCHash.Add(zzgroup, hash);
                            }
                        }
                        #endregion
                    }
                }

                // When isLandscaping is true, an exact "是" in QZ01010135 requires at least one
                // QZ01010112 row. Any other value, or a missing item, requires the table to be
                // empty. When isLandscaping is false or null, neither requirement applies.
                if (isLandscaping == true)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01010135" && c.Value == "是") > 0)
                    {
                        if (result == false)
                        {
                            errMsg.AppendLine("当【园林绿化是否有勘察投标人资质要求（QZ01010135）】值为“是”时，数据表【投标人勘察资质要求-资质要求（QZ01010112）】不为空");
                            err = false;
                        }
                    }
                    else
                    {
                        if (result == true)
                        {
                            errMsg.AppendLine("当【园林绿化是否有勘察投标人资质要求（QZ01010135）】值为“否”时，数据表【投标人勘察资质要求-资质要求（QZ01010112）】不填");
                            err = false;
                        }
                    }
                }
                #endregion

                #region 投标人资质要求_设计
                // The design section gets a fresh version map, so groups from the survey table
                // never collide with design groups. The same first-version-wins rule is applied to
                // QZ01010113 rows, but with SJZZHelper and a series-dependent category column.
                SJZZHelper sjHelper = new SJZZHelper();
                //Dictionary<逻辑分组, Dictionary<资质标准发布机构名称,企业资质标准版本>>
                rulesKCHash = new Dictionary<string, Dictionary<string, string>>();
                childlist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QZ01010113").ToList();
                string zzxl = "";
                foreach (var c in childlist)
                {
                    if (c.Elements("数据行子目").Count() > 0)
                    {
                        #region 遍历每一行
                        foreach (var row in c.Elements("数据行子目"))
                        {
                            zzmc = "";
                            lbmc = "";
                            djmc = "";
                            zzxl = "";
                            zzgroup = "";
                            zzversion = "";
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011303");//资质序列
                            if (temp != null)
                                zzxl = temp.Value;
                            string zzCode = "";
                            string zzdescStr = "";
                            // The series value decides which column holds the category. For
                            // "工程设计综合资质" the category is read from QZ0101011303, the series column
                            // itself, so it equals the series text. For any unlisted series zzCode
                            // stays "" and zzdescStr stays empty, so the message names no category
                            // column.
                            switch (zzxl)
                            {
                                case "工程设计综合资质":
                                    zzCode = "QZ0101011303";
                                    break;
                                case "工程设计行业资质":
                                    zzCode = "QZ0101011304";
                                    zzdescStr = "、【工程设计行业资质（QZ0101011304）】";

                                    break;
                                case "工程设计专业资质":
                                    zzCode = "QZ0101011305";
                                    zzdescStr = "、【工程设计专业资质（QZ0101011305）】";

                                    break;
                                case "工程设计专项资质":
                                    zzCode = "QZ0101011306";
                                    zzdescStr = "、【工程设计专项资质（QZ0101011306）】";

                                    break;
                                case "建筑工程设计事务所":
                                    zzCode = "QZ0101011307";
                                    zzdescStr = "、【建筑工程设计事务所（QZ0101011307）】";

                                    break;
                            }

                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011302");//资质名称
                            if (temp != null)
                                zzmc = temp.Value;
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == zzCode);//类别
                            if (temp != null)
                                lbmc = temp.Value;
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011308");//等级
                            if (temp != null)
                                djmc = temp.Value;
                            // In this table the grouping key comes from QZ0101011309 and the
                            // version from QZ0101011310. The version map below is keyed by those
                            // two values plus the publisher.
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011309");//企业资质标准名称
                            if (temp != null)
                                zzgroup = temp.Value;
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011310");//资质版本
                            if (temp != null)
                                zzversion = temp.Value;


                            // SJZZHelper.FindZZ also receives the series, so the same publisher,
                            // category and level can pass under one series and fail under another.
                            if (!sjHelper.FindZZ(zzmc, lbmc, djmc, zzxl))
                            {
                                errMsg.AppendLine("数据表【投标人设计资质要求-资质要求（QZ01010113）】下的数据列【资质标准发布机构名称（QZ0101011302）】、【序列（QZ0101011303）】" + zzdescStr+ "、【等级（QZ0101011308）】对应关系不符合企业资质标准");
                                err = false;
                            }
                            if (rulesKCHash.Keys.Contains(zzgroup))
                            {
                                if (rulesKCHash[zzgroup].Keys.Contains(zzmc))
                                {
                                    if (rulesKCHash[zzgroup][zzmc] != zzversion)
                                    {
                                        errMsg.AppendLine("数据表【投标人设计资质要求-资质要求（QZ01010113）】下的数据列【企业资质标准版本（QZ0101011310）】检验失败，数据格式：需必填 数据类型（string） 数据长度（50） 枚举：（住建部设计2007）。同一逻辑分组内的资质要求，属于同一机构发布的企业资质标准的，它们的企业资质标准版本应相同。枚举值参见：B.3.7 企业资质标准版本定义。");
                                        err = false;
                                    }
                                }
                                else
                                {
                                    rulesKCHash[zzgroup].Add(zzmc, zzversion);
                                }
                            }
                            else
                            {
                                var hash = new Dictionary<string, string>();
                                hash.Add(zzmc, zzversion);
                                rulesKCHash.Add(zzgroup, hash);
                            }
                        }
                        #endregion
                    }
                }
                #endregion

                #region 投标人资质要求_施工
                result = false;
                // SGZZHelper is built from the package's data version, so the list of valid
                // categories can differ between versions. SgZZList must contain an entry with
                // ZZType 1, because LINQ First throws InvalidOperationException when nothing
                // matches.
                SGZZHelper sgHelper = new SGZZHelper(packInfo.verInfo.dataVersion);
                childlist = dataList.
                  Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QZ01010114").ToList();
                string zzbzyjjg = "非住建部";
                zzmc = "";
                lbmc = "";
                djmc = "";
                var rootZZ = sgHelper.SgZZList.First(c => c.ZZType == 1);
                // rootglList holds the names of every ZZType 2 child of that root, and
                // rootGCSJList keeps only those whose ZZGroup is "zycb". The message text lists
                // the full set and checks category values against it.
                var rootglList = rootZZ.ChildItems.Where(c => c.ZZType == 2).Select(c => c.ZZName).ToList();
                var rootGCSJList = rootZZ.ChildItems.Where(c => c.ZZType == 2 && c.ZZGroup == "zycb").Select(c => c.ZZName).ToList();
                // The category pattern is all those names joined into one anchored alternation.
                // For example, names X and Y give "^(X|Y)$", so a value must equal one name
                // exactly.
                string lbRuleMatchStr = "^(" + string.Join("|", rootglList) + ")$";
                string djRuleMatchStr = "^(特级|一级|二级|三级|不分级)$";
                foreach (var c in childlist)
                {
                    if (c.Elements("数据行子目").Count() > 0)
                    {
                        result = true;
                        foreach (var row in c.Elements("数据行子目"))
                        {
                            zzmc = "";
                            lbmc = "";
                            djmc = "";
                            // The publisher rules depend on isZongBao. If isZongBao is false and
                            // the value is "非住建部", the row gets both the first and the second
                            // message. If isZongBao is true and the value is "非住建部", there is no
                            // message. Any other value that is not "中华人民共和国住房和城乡建设部" gets the
                            // second message.
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011402");//资质名称
                            if (temp != null)
                            {
                                zzmc = temp.Value;
                                if (!isZongBao)
                                {
                                    if (zzmc == zzbzyjjg)
                                    {
                                        errMsg.AppendLine($"数据表【投标人施工资质要求-资质要求（QZ01010114）】下的数据列【企业资质和人员资格标准发布机构名称（QZ0101011402）】验证不通过：总包项目本值不能为“{zzbzyjjg}”");
                                        err = false;
                                    }
                                }
                                if ((!isZongBao) ||(isZongBao && zzmc!=zzbzyjjg))
                                {
                                    if (zzmc!="中华人民共和国住房和城乡建设部")
                                    {
                                        errMsg.AppendLine($"数据表【投标人施工资质要求-资质要求（QZ01010114）】下的数据列【企业资质和人员资格标准发布机构名称（QZ0101011402）】验证不通过：数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（中华人民共和国住房和城乡建设部） 枚举值参见：B.3.9企业资质和人员资格标准发布机构名称定义。若为暂估价项目，且企业资质和人员资格标准发布机构不是住建部，则该项的值填为“{zzbzyjjg}”。");
                                        err = false;
                                    }
                                }
                            }
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011403");//类别
                            if (temp != null)
                            {
                                lbmc = temp.Value;
                                // When the publisher is "非住建部", the category, the level and the
                                // FindZZ checks are all skipped. When isZongBao is true, the
                                // category must also be one of the "zycb" names. A value in
                                // rootglList but outside that subset still fails.
                                if (zzmc != zzbzyjjg)
                                {
                                    if (!CheckHelper.IsMatch(lbmc, lbRuleMatchStr) || (isZongBao && !rootGCSJList.Contains(lbmc)))
                                    {
                                        errMsg.AppendLine($"数据表【投标人施工资质要求-资质要求（QZ01010114）】下数据列【类别（QZ0101011403）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（{string.Join("、", rootglList)}） 枚举值参见：B.3.19 施工企业资质类别定义；若为暂估价工程项目，且{{QZ0101011402}}的值为“中华人民共和国住房和城乡建设部”，则该数据项的值仅能为专业承包资质。");
                                        err = false;
                                    }
                                }
                            }
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011404");//等级
                            if (temp != null)
                            {
                                djmc = temp.Value;
                                if (zzmc != zzbzyjjg)
                                {
                                    // The level must be exactly one of the five listed values.
                                    // Surrounding spaces or any other wording fail the anchored
                                    // match.
                                    if (!CheckHelper.IsMatch(djmc, djRuleMatchStr))
                                    {
                                        errMsg.AppendLine($"数据表【投标人施工资质要求-资质要求（QZ01010114）】下数据列【等级（QZ0101011404）】检验失败，数据格式：需必填 数据类型（string） 数据长度（10） 枚举：（{string.Join("、", "特级", "一级", "二级", "三级", "不分级")}） 枚举值参见：B.3.20施工企业资质等级定义。");
                                        err = false;
                                    }
                                }
                            }
                            // The combined check runs even when the category or level column is
                            // missing, using "" for the missing part. How FindZZ treats "" is
                            // decided inside SGZZHelper.
                            if (zzmc != zzbzyjjg)
                            {
                                if (!sgHelper.FindZZ(zzmc, lbmc, djmc, true))
                                {
                                    errMsg.AppendLine("数据表【投标人施工资质要求-资质要求（QZ01010114）】下的数据列【企业资质和人员资格标准发布机构名称（QZ0101011402）】、【类别（QZ0101011403）】、【等级（QZ0101011404）】对应关系不符合企业资质标准");
                                    err = false;
                                }
                            }

                        }
                    }
                }

                // This applies the same landscaping rule as the survey table, this time to
                // QZ01010136 and the QZ01010114 rows. result was reset before the construction
                // loop, so it reflects only this table.
                if (isLandscaping == true)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01010136" && c.Value == "是") > 0)
                    {
                        if (result == false)
                        {
                            errMsg.AppendLine("当【园林绿化是否有施工投标人资质要求（QZ01010136）】值为“是”时，数据表【投标人施工资质要求-资质要求（QZ01010114）】不为空");
                            err = false;
                        }
                    }
                    else
                    {
                        if (result == true)
                        {
                            errMsg.AppendLine("当【园林绿化是否有施工投标人资质要求（QZ01010136）】值为“否”时，数据表【投标人施工资质要求-资质要求（QZ01010114）】不填");
                            err = false;
                        }
                    }
                }
                #endregion
                #region 投标人资质要求_项目经理
                // From version 1.4, each QZ01010115 row is checked on its own. The publisher must
                // be empty when the category is "高级工程师" or "工程师", and when isLandscaping is true
                // the category must be one of those two titles. For example, "工程师" with an empty
                // publisher passes both rules.
                if (isV14)
                {
                    childlist = dataList.
                        Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QZ01010115").ToList();
                    foreach (var c in childlist)
                    {
                        if (c.Elements("数据行子目").Count() > 0)
                        {
                            foreach (var row in c.Elements("数据行子目"))
                            {
                                zzmc = "";
                                lbmc = "";
                                temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011502");//资质标准发布机构名称
                                if (temp != null)
                                {
                                    zzmc = temp.Value;
                                }
                                temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011503");//类别
                                if (temp != null)
                                {
                                    lbmc = temp.Value;
                                }

                                if ((lbmc == "高级工程师" || lbmc == "工程师") && !string.IsNullOrEmpty(zzmc))
                                {
                                    errMsg.AppendLine("数据表【项目经理资格要求-资格要求（QZ01010115）】下的数据列【资格标准发布机构名称（QZ0101011502）】校验不通过：当{QZ0101011503}的值取至“B.3.23 项目负责人职称定义”时，该项不填。");
                                    err = false;
                                }

                                if (isLandscaping == true)
                                {
                                    if (lbmc != "高级工程师" && lbmc != "工程师")
                                    {
                                        errMsg.AppendLine("数据表【项目经理资格要求-资格要求（QZ01010115）】下的数据列【类别（QZ0101011503）】校验不通过：当{QZ01010133}值为“是”时，该项值只能取自B.3.23项目负责人职称定义。");
                                        err = false;
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                #region 投标人资质要求_项目负责人
                // The QZ01010118 rows are checked with the same two rules as QZ01010115, and this
                // check also needs version 1.4 or later.
                if (isV14)
                {
                    childlist = dataList.
                        Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QZ01010118").ToList();
                    foreach (var c in childlist)
                    {
                        if (c.Elements("数据行子目").Count() > 0)
                        {
                            foreach (var row in c.Elements("数据行子目"))
                            {
                                zzmc = "";
                                lbmc = "";
                                temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011802");//资质名称
                                if (temp != null)
                                {
                                    zzmc = temp.Value;
                                }
                                temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0101011803");//类别
                                if (temp != null)
                                {
                                    lbmc = temp.Value;
                                }

                                if ((lbmc == "高级工程师" || lbmc == "工程师") && !string.IsNullOrEmpty(zzmc))
                                {
                                    errMsg.AppendLine("数据表【项目施工负责人资格要求-资格要求（QZ01010118）】下的数据列【资格标准发布机构名称（QZ0101011802）】校验不通过：当{QZ0101011803}的值取至“B.3.23 项目负责人职称定义”时，该项不填。");
                                    err = false;
                                }

                                if (isLandscaping == true)
                                {
                                    if (lbmc != "高级工程师" && lbmc != "工程师")
                                    {
                                        errMsg.AppendLine("数据表【项目施工负责人资格要求-资格要求（QZ01010118）】下的数据列【类别（QZ0101011803）】校验不通过：当{QZ01010133}值为“是”时，该项值只能取自B.3.23项目负责人职称定义。");
                                        err = false;
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                #region 投标人要求须知之前用表
                // Below version 1.7 only, each QZ01020139 row is checked. Level "二级" combined with
                // any of the four majors in sjtmzyReg fails, and an exact "是" in QZ01020138 then
                // requires the table to have rows.
                if (isV17 == false)
                {
                    result = false;
                    childlist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QZ01020139").ToList();
                    foreach (var c in childlist)
                    {
                        if (c.Elements("数据行子目").Count() > 0)
                        {
                            result = true;
                            foreach (var row in c.Elements("数据行子目"))
                            {
                                zzmc = "";
                                lbmc = "";

                                temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0102013903");//注册专业
                                if (temp != null)
                                    zzmc = temp.Value;
                                temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QZ0102013902");//资质等级
                                if (temp != null)
                                    lbmc = temp.Value;

                                // Both conditions must hold. A "一级" row with "铁路工程" passes, and so
                                // does a "二级" row with a major outside the four.
                                if (lbmc == "二级" && CheckHelper.IsMatch(zzmc, sjtmzyReg))
                                {
                                    errMsg.AppendLine("数据表【另需配备的注册建造师的要求（QZ01020139）】下数据列【注册专业（QZ0102013903）】检验失败，二级注册建造师专业定义中不包含：（铁路工程、民航机场工程、港口与航道工程、通信与广电工程。");
                                    err = false;
                                }
                            }
                        }
                    }
                    //75
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01020138" && c.Value == "是") > 0)
                    {
                        if (!result)
                        {
                            errMsg.AppendLine("当【是否另需配备注册建造师（QZ01020138）】值为“是”时，数据表【另需配备的注册建造师的要求（QZ01020139）】不为空");
                            err = false;
                        }
                    }
                }
                #endregion
                #endregion
                #endregion
            }
            else if (packInfo.PackageType == WjType.QTB)
            {
                #region  投标文件 
                // Only the 技术标 and 投标文件 kinds are checked in this branch. 商务标 files get no
                // branch-specific rules, although the version rules at the end still run for them.
                if (packInfo.TbwjlType == EnumClass.TbwjType.技术标 || packInfo.TbwjlType == EnumClass.TbwjType.投标文件)
                {
                    #region 法人授权表达到 需要有法人基本信息 

                    result = true;
                    #region 多证合一
                    result = CheckSfzCdForSjx("QT01030012", "QT01030013", dataList, validateConfig, errMsg);
                    if (!result)
                    {
                        err = false;
                    }

                    // CheckSfzCdForSjb is the table form of the check above. It receives the
                    // QT01060016 table code and two of its column codes, and its return value is
                    // mapped onto err the same way.
                    result = CheckSfzCdForSjb("QT01060016", "QT0106001607", "QT0106001606", dataList, validateConfig, errMsg);
                    if (!result)
                    {
                        err = false;
                    }
                    #endregion
                    // The agent items are all-or-none. If any of them has a value, none may be
                    // empty. From version 1.1, QT01030043 joins the group. An item that is missing
                    // entirely counts as neither filled nor empty, so leaving it out never
                    // triggers the message.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QT01030011" && !string.IsNullOrEmpty(c.Value)) > 0
                    || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QT01030012" && !string.IsNullOrEmpty(c.Value)) > 0
                     || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QT01030013" && !string.IsNullOrEmpty(c.Value)) > 0
                     || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QT01030043" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "Q_Ver1_1_2023") >= 0)//3月新增 委托人联系方式（QT01030043）
                        {
                            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QT01030011" && string.IsNullOrEmpty(c.Value)) > 0
                                   || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QT01030012" && string.IsNullOrEmpty(c.Value)) > 0
                                    || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QT01030013" && string.IsNullOrEmpty(c.Value)) > 0
                                    || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QT01030043" && string.IsNullOrEmpty(c.Value)) > 0)
                            {
                                errMsg.AppendLine("当数据项【委托代理人姓名（QT01030011）】、【委托代理人证件类型（QT01030012）】、【委托代理人证件号码（QT01030013）】、【委托人联系方式（QT01030043）】其中一个有值时，其他项必填。");
                                err = false;
                            }
                        }
                        else
                        {
                            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QT01030011" && string.IsNullOrEmpty(c.Value)) > 0
                                || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QT01030012" && string.IsNullOrEmpty(c.Value)) > 0
                                 || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QT01030013" && string.IsNullOrEmpty(c.Value)) > 0)
                            {
                                errMsg.AppendLine("当数据项【委托代理人姓名（QT01030011）】、【委托代理人证件类型（QT01030012）】、【委托代理人证件号码（QT01030013）】其中一个有值时，其他项必填。");
                                err = false;
                            }
                        }

                    }
                    #endregion

                    #region 投标文件之投标函和投标函附录 投标人成员表(QT01060016)必填 且唯一
                    // The member table must occur exactly once, as an element count. Zero or two
                    // QT01060016 elements fail, and then every member-based subtable check below
                    // is skipped.
                    if (dataList.Count(c => c.Name == "数据表子目" &&
                             c.Attribute("数据表代码").Value == "QT01060016") != 1)
                    {
                        errMsg.AppendLine("数据表【投标人成员名单（QT01060016）】 需必填 且唯一");
                        err = false;
                    }
                    else
                    {
                        temp = dataList.FirstOrDefault(c => c.Name == "数据表子目" &&
                            c.Attribute("数据表代码").Value == "QT01060016");
                        var hzCount = temp.Elements("数据行子目").Count();
                        if (hzCount == 0)
                        {
                            errMsg.AppendLine("数据表【投标人成员名单（QT01060016）】 需必填");
                            err = false;
                        }
                        else
                        {
                            #region 投标人成员表子表校验
                            List<string> tbdwList = new List<string>();//记录此数据表中投标人
                            int qtrTotalCount = 0;
                            // qtrTotalCount gains at most one per row, because the row test is
                            // Count > 0. A row with two "是" lead cells still counts once.
                            foreach (var row in temp.Elements("数据行子目").ToList())
                            {
                                if (row.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "QT0106001607" && p.Value == "是") > 0)//是否牵头单位
                                {
                                    qtrTotalCount += 1;
                                }
                                //数据表【投标人成员名单（QT01060016）】下的数据列【统一社会信用代码（QT0106001603）】存在重复的值
                                foreach (var tbdwCode01 in row.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "QT0106001603").ToList())
                                {
                                    if (tbdwList.Contains(tbdwCode01.Value))
                                    {
                                        errMsg.AppendLine($"数据表【投标人成员名单（QT01060016）】下的数据列【统一社会信用代码（QT0106001603）】存在重复的值");
                                        err = false;
                                    }
                                    // Every code value is added, even one already reported as a
                                    // duplicate. tbdwList.Count therefore counts code cells, not
                                    // distinct codes. For example, codes A, A and B give one
                                    // duplicate message and a count of 3.
                                    tbdwList.Add(tbdwCode01.Value);
                                }
                            }
                            // With QT01040015 exactly "是", at least two code cells and at least
                            // one lead row are required. With any other value, or with the item
                            // missing, more than one code cell fails.
                            if (dataList.Count(c => c.Name == "数据项子目" &&
                          c.Attribute("数据项代码").Value == "QT01040015"
                          && c.Value == "是") > 0)
                            {
                                if (tbdwList.Count < 2)
                                {
                                    errMsg.AppendLine($"当【是否联合体】（QT01040015）的值为是时,数据表【投标人成员名单（QT01060016）】下的数据数需大于一条");
                                    err = false;
                                }
                                if (qtrTotalCount == 0)
                                {
                                    errMsg.AppendLine($"当【是否联合体】（QT01040015）的值为是时,数据表【投标人成员名单（QT01060016）】下需有牵头单位");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (tbdwList.Count > 1)
                                {
                                    errMsg.AppendLine($"当【是否联合体】（QT01040015）的值为否时,数据表【投标人成员名单（QT01060016）】下的数据数只能有一条");
                                    err = false;
                                }
                            }
                            // More than one lead row fails, whatever value QT01040015 has.
                            if (qtrTotalCount > 1)
                            {
                                errMsg.AppendLine($"数据表【投标人成员名单（QT01060016）】下的数据列【是否牵头单位（QT0106001607）】牵头单位不能超过一家");
                                err = false;
                            }

                            childlist = dataList.Where(c => c.Name == "数据表子目" &&
                              c.Attribute("数据表代码").Value == "QT01060017").
                              ToList();
                            // The metadata for the member column is fetched once, before the rows
                            // are walked. A lookup error is reported once even when every row
                            // passes.
                            data = CheckHelper.GetTableColumnValidateData("QT01060017", "QT0106001701", validateConfig, out tempErr);
                            if (!string.IsNullOrEmpty(tempErr))
                            {
                                errMsg.AppendLine(tempErr);
                                err = false;
                            }
                            foreach (var c in childlist)
                            {
                                foreach (var row in c.Elements("数据行子目").ToList())
                                {
                                    // A row fails when any of its QT0106001701 cells holds a value
                                    // that is not in tbdwList. A row without that column passes.
                                    // Each failing row appends the same metadata message again.
                                    if (row.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "QT0106001701" && !tbdwList.Contains(p.Value)) > 0)
                                    {
                                        if (data != null)
                                        {
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                        }
                                        err = false;
                                    }
                                }
                            }
                            childlist = dataList.Where(c => c.Name == "数据表子目" &&
                              c.Attribute("数据表代码").Value == "QT01060018").
                              ToList();

                            data = CheckHelper.GetTableColumnValidateData("QT01060018", "QT0106001801", validateConfig, out tempErr);
                            if (!string.IsNullOrEmpty(tempErr))
                            {
                                errMsg.AppendLine(tempErr);
                                err = false;
                            }
                            foreach (var c in childlist)
                            {
                                foreach (var row in c.Elements("数据行子目").ToList())
                                {
                                    // Rows of QT01060018 are checked the same way, through column
                                    // QT0106001801.
                                    if (row.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "QT0106001801" && !tbdwList.Contains(p.Value)) > 0)
                                    {
                                        if (data != null)
                                        {
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                        }
                                        err = false;
                                    }
                                }
                            }

                            childlist = dataList.Where(c => c.Name == "数据表子目" &&
                              c.Attribute("数据表代码").Value == "QT01060019").
                              ToList();

                            data = CheckHelper.GetTableColumnValidateData("QT01060019", "QT0106001901", validateConfig, out tempErr);
                            if (!string.IsNullOrEmpty(tempErr))
                            {
                                errMsg.AppendLine(tempErr);
                                err = false;
                            }
                            foreach (var c in childlist)
                            {
                                foreach (var row in c.Elements("数据行子目").ToList())
                                {
                                    // Rows of QT01060019 are checked the same way, through column
                                    // QT0106001901.
                                    if (row.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "QT0106001901" && !tbdwList.Contains(p.Value)) > 0)
                                    {
                                        if (data != null)
                                        {
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                        }
                                        err = false;
                                    }
                                }
                            }

                            // QT01060020 is checked against the member list only for data below
                            // version 1.7.
                            if (!isV17)
                            {
                                childlist = dataList.Where(c => c.Name == "数据表子目" &&
                                 c.Attribute("数据表代码").Value == "QT01060020").
                                 ToList();
                                data = CheckHelper.GetTableColumnValidateData("QT01060020", "QT0106002001", validateConfig, out tempErr);
                                if (!string.IsNullOrEmpty(tempErr))
                                {
                                    errMsg.AppendLine(tempErr);
                                    err = false;
                                }
                                foreach (var c in childlist)
                                {
                                    foreach (var row in c.Elements("数据行子目").ToList())
                                    {
                                        if (row.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "QT0106002001" && !tbdwList.Contains(p.Value)) > 0)
                                        {
                                            if (data != null)
                                            {
                                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                            }
                                            err = false;
                                        }
                                    }
                                }
                            }
                            #endregion

                        }
                    }
                    #endregion

                    #region 投标文件施工组织设计 拟任项目负责人基本情况表
                    if (dataList.Count(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QT01060022") != 1)
                    {
                        errMsg.AppendLine("数据表【拟任项目负责人基本情况表（QT01060022）】 需必填 且唯一");
                        err = false;
                    }
                    else
                    {
                        temp = dataList.FirstOrDefault(c => c.Name == "数据表子目" &&
                            c.Attribute("数据表代码").Value == "QT01060022");
                        // The count check has already ensured one element exists, so temp is
                        // non-null here. A table with no rows is still reported as missing.
                        if (temp == null || temp.Elements("数据行子目").Count() == 0)
                        {
                            errMsg.AppendLine("数据表【拟任项目负责人基本情况表（QT01060022）】 需必填");
                            err = false;
                        }
                        else
                        {
                            #region 投标人成员表子表校验
                            // Unlike the member codes above, a duplicate ID here is not added a
                            // second time. zjhList therefore holds each distinct QT0106002203
                            // value once.
                            List<string> zjhList = new List<string>();//记录此数据表中项目负责人身份证号
                            foreach (var row in temp.Elements("数据行子目").ToList())
                            {
                                //数据表【拟任项目负责人基本情况表（QT01060022）】下的数据列【项目负责人身份证号（QT0106002203）】存在重复的值
                                foreach (var zjhCode in row.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "QT0106002203").ToList())
                                {
                                    if (zjhList.Contains(zjhCode.Value))
                                    {
                                        errMsg.AppendLine($"数据表【拟任项目负责人基本情况表（QT01060022）】下的数据列【项目负责人身份证号（QT0106002203）】存在重复的值");
                                        err = false;
                                    }
                                    else
                                        zjhList.Add(zjhCode.Value);
                                }
                            }

                            childlist = dataList.Where(c => c.Name == "数据表子目" &&
                              c.Attribute("数据表代码").Value == "QT01060023").
                              ToList();
                            data = CheckHelper.GetTableColumnValidateData("QT01060023", "QT0106002304", validateConfig, out tempErr);
                            if (!string.IsNullOrEmpty(tempErr))
                            {
                                errMsg.AppendLine(tempErr);
                                err = false;
                            }
                            foreach (var c in childlist)
                            {
                                foreach (var row in c.Elements("数据行子目").ToList())
                                {
                                    // Each QT01060023 row whose QT0106002304 value is not one of
                                    // the collected IDs fails. An empty value also fails unless
                                    // some QT01060022 row also has that column empty.
                                    if (row.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "QT0106002304" && !zjhList.Contains(p.Value)) > 0)
                                    {
                                        if (data != null)
                                        {
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                        }
                                        err = false;
                                    }
                                }
                            }

                            #endregion
                        }
                    }

                    #endregion
                }
                else if (packInfo.TbwjlType == EnumClass.TbwjType.商务标)
                {
                }
                #endregion
            }
            else if (packInfo.PackageType == WjType.QZY)
            {
                #region 招标文件之资审表 
                // The QZY branch checks the same four items either through CheckSjxBwk, when
                // QY01010025 is exactly "是", or through CheckSjxWk in every other case, including
                // when the item is missing.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01010025" && c.Value == "是") > 0)
                {
                    //47
                    CheckSjxBwk("QY01010026", dataList, validateConfig, ref errMsg, ref err);
                    //50
                    CheckSjxBwk("QY01010035", dataList, validateConfig, ref errMsg, ref err);
                    //57
                    CheckSjxBwk("QY01020072", dataList, validateConfig, ref errMsg, ref err);
                    //60
                    CheckSjxBwk("QY01020076", dataList, validateConfig, ref errMsg, ref err);
                }
                else
                {
                    CheckSjxWk("QY01010026", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxWk("QY01010035", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxWk("QY01020072", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxWk("QY01020076", dataList, validateConfig, ref errMsg, ref err);
                }

                // isLandscaping is rebuilt from QY01010112 for this branch, using the same
                // three-state rule as QZB: null when missing or empty, true for "是", and false
                // otherwise.
                isLandscaping = null;
                temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01010112");
                if (temp != null && !string.IsNullOrEmpty(temp.Value))
                {
                    if (temp.Value == "是")
                        isLandscaping = true;
                    else
                        isLandscaping = false;
                }

                // As in QZB, the false and true branches apply the two helpers to QY01020108 and
                // QY01020109 in opposite roles. QY01010028 is checked only in the false branch,
                // and a null isLandscaping runs neither branch.
                if (isLandscaping == false)
                {
                    //51
                    CheckSjxBwk("QY01010028", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxWk("QY01020108", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxWk("QY01020109", dataList, validateConfig, ref errMsg, ref err);
                }
                else if (isLandscaping == true)
                {
                    //56
                    CheckSjxBwk("QY01020108", dataList, validateConfig, ref errMsg, ref err);
                    //59
                    CheckSjxBwk("QY01020109", dataList, validateConfig, ref errMsg, ref err);
                }


                // QY01020080 goes through CheckSjxBwk when QY01020079 is "是", and through
                // CheckSjxWk otherwise.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01020079" && c.Value == "是") > 0)
                {
                    //61
                    CheckSjxBwk("QY01020080", dataList, validateConfig, ref errMsg, ref err);
                }
                else
                {
                    CheckSjxWk("QY01020080", dataList, validateConfig, ref errMsg, ref err);
                }

                // These follow-up items apply only when a version is given and FileVersionDb
                // places it below "Q_Ver1_3_2023". An empty version skips them.
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "Q_Ver1_3_2023") < 0)
                {
                    //73有值 74 75也是应该有值的
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01010057" && c.Value == "是") > 0)
                    {
                        //76
                        CheckSjxBwk("QY01010058", dataList, validateConfig, ref errMsg, ref err);
                        //71
                        CheckSjxBwk("QY01010106", dataList, validateConfig, ref errMsg, ref err);
                    }
                }

                // Below version 1.4, and only when isLandscaping is true, the QY01020108 value
                // must match the investment band. A "是" in QY01010047 exempts the package.
                if (isV14 == false && isLandscaping == true)
                {
                    purePricing = false;
                    #region 存量表校验  7月文件mdb版本不删除，8月文件mdb移除该校验
                    temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01010047");
                    if (temp != null)
                    {
                        if (temp.Value == "是")
                            purePricing = true;
                    }


                    if (purePricing == false)
                    {
                        decimal DInvestment = 0;
                        // The amount comes from QY01010021. Only when that item is missing or
                        // empty does QY01010020 supply it, and with both absent the amount is 0,
                        // which means the "小型工程1" band.
                        temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01010021");
                        //总投资额
                        if (temp != null && !string.IsNullOrEmpty(temp.Value))
                        {
                            DInvestment = decimal.Parse(temp.Value);
                        }
                        else
                        {
                            temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01010020");
                            //概算
                            if (temp != null && !string.IsNullOrEmpty(temp.Value))
                            {
                                DInvestment = decimal.Parse(temp.Value);
                            }
                        }

                        temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01020108");
                        if (temp != null)
                        {
                            data = CheckHelper.GetColumnValidateData("QY01020108", validateConfig, out tempErr);
                            if (!string.IsNullOrEmpty(tempErr))
                            {
                                errMsg.AppendLine(tempErr);
                                err = false;
                            }
                            // These bands and texts are the same as in the QZB branch. For
                            // example, 800 needs "小型工程2" and 800.01 needs "中型工程".
                            if (DInvestment <= 400)
                            {
                                if (temp.Value != "小型工程1")
                                {
                                    if (data != null)
                                    {
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                                    }
                                    err = false;
                                }
                            }
                            else if (DInvestment > 400 && DInvestment <= 800)
                            {
                                if (temp.Value != "小型工程2")
                                {
                                    if (data != null)
                                    {
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                                    }
                                    err = false;
                                }
                            }
                            else if (DInvestment > 800 && DInvestment < 2000)
                            {
                                if (temp.Value != "中型工程")
                                {
                                    if (data != null)
                                    {
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                                    }
                                    err = false;
                                }
                            }
                            else if (DInvestment >= 2000 && DInvestment < 5000)
                            {
                                if (temp.Value != "大型工程")
                                {
                                    if (data != null)
                                    {
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                                    }
                                    err = false;
                                }
                            }
                            else if (DInvestment >= 5000)
                            {
                                if (temp.Value != "特大型工程")
                                {
                                    if (data != null)
                                    {
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                                    }
                                    err = false;
                                }
                            }
                        }

                    }
                    #endregion
                }

                #region 信用评价计分校验
                // An exact "是" in QY01030096 makes both scoring items go through CheckSjxBwk.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01030096" && c.Value == "是") > 0)
                {
                    //88
                    CheckSjxBwk("QY01030110", dataList, validateConfig, ref errMsg, ref err);
                    //89
                    CheckSjxBwk("QY01030111", dataList, validateConfig, ref errMsg, ref err);
                }

                // A non-empty QY01030110 must equal one of two fixed texts, picked by
                // isLandscaping. When isLandscaping is null the value is not compared and no
                // metadata lookup is done.
                temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01030110");
                if (temp != null && !string.IsNullOrEmpty(temp.Value))
                {
                    if (isLandscaping.HasValue)
                    {
                        data = CheckHelper.GetColumnValidateData("QY01030110", validateConfig, out tempErr);
                        if (!string.IsNullOrEmpty(tempErr))
                        {
                            errMsg.AppendLine(tempErr);
                            err = false;
                        }
                        if (isLandscaping.Value)
                        {
                            if (temp.Value != "考虑投标人信用情况（园林绿化）")
                            {
                                if (data != null)
                                {
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                                }
                                err = false;
                            }
                        }
                        else
                        {
                            if (temp.Value != "考虑投标人信用情况")
                            {
                                if (data != null)
                                {
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                                }
                                err = false;
                            }
                        }
                    }
                }

                // QY01030111 follows the same rule as QY01030110. The value must match the fixed
                // formula text for its isLandscaping state character for character, so any extra
                // space fails.
                temp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01030111");
                if (temp != null && !string.IsNullOrEmpty(temp.Value))
                {
                    if (isLandscaping.HasValue)
                    {
                        data = CheckHelper.GetColumnValidateData("QY01030111", validateConfig, out tempErr);
                        if (!string.IsNullOrEmpty(tempErr))
                        {
                            errMsg.AppendLine(tempErr);
                            err = false;
                        }
                        if (isLandscaping.Value)
                        {
                            if (temp.Value != "得分（园林绿化）=企业信用评价计分（联合体投标取联合体各成员算术平均值）*0.05")
                            {
                                if (data != null)
                                {
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                                }
                                err = false;
                            }
                        }
                        else
                        {
                            if (temp.Value != "得分=上海市住房和城乡建设管理委员会发布的计算机信用评价体系计分（联合体投标取联合体各成员算术平均值）*0.05")
                            {
                                if (data != null)
                                {
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                                }
                                err = false;
                            }
                        }
                    }
                }
                #endregion

                #region 投标人资质要求_勘察
                // The survey qualification rules for QZY use table QY01010030 and its QY0101003002
                // to QY0101003006 columns. Each row goes through KCZZHelper.FindZZ, and the group
                // and publisher version consistency check is the same as in QZB.
                result = false;
                KCZZHelper kcHelper = new KCZZHelper();
                //Dictionary<逻辑分组, Dictionary<资质标准发布机构名称,企业资质标准版本>>
                Dictionary<string, Dictionary<string, string>> rulesKCHash = new Dictionary<string, Dictionary<string, string>>();
                childlist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QY01010030").ToList();
                string zzmc = "";
                string lbmc = "";
                string djmc = "";
                string zzgroup = "";
                string zzversion = "";
                foreach (var c in childlist)
                {
                    if (c.Elements("数据行子目").Count() > 0)
                    {
                        #region 遍历每一行
                        foreach (var row in c.Elements("数据行子目"))
                        {
                            zzmc = "";
                            lbmc = "";
                            djmc = "";
                            zzgroup = "";
                            zzversion = "";
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101003002");//资质名称
                            if (temp != null)
                                zzmc = temp.Value;
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101003003");//类别
                            if (temp != null)
                                lbmc = temp.Value;
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101003004");//等级
                            if (temp != null)
                                djmc = temp.Value;
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101003005");//ZZGroup
                            if (temp != null)
                                zzgroup = temp.Value;
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101003006");//资质版本
                            if (temp != null)
                                zzversion = temp.Value;


                            if (!kcHelper.FindZZ(zzmc, lbmc, djmc, true))
                            {
                                errMsg.AppendLine("数据表【投标人勘察资质要求-资质要求（QY01010030）】下的数据列【资质标准发布机构名称（QY0101003002）】、【类别（QY0101003003）】、【等级（QY0101003004）】对应关系不符合企业资质标准");
                                err = false;
                            }
                            // The first row for a group and publisher sets the expected version,
                            // and any later row with a different version is reported once per row.
                            if (rulesKCHash.Keys.Contains(zzgroup))
                            {
                                if (rulesKCHash[zzgroup].Keys.Contains(zzmc))
                                {
                                    if (rulesKCHash[zzgroup][zzmc] != zzversion)
                                    {
                                        errMsg.AppendLine("数据表【投标人勘察资质要求-资质要求（QY01010030）】下的数据列【企业资质标准版本（QY0101003006）】检验失败，数据格式：需必填 数据类型（string） 数据长度（50） 枚举：（住建部勘察2013）。同一逻辑分组内的资质要求，属于同一机构发布的企业资质标准的，它们的企业资质标准版本应相同。枚举值参见：B.3.12 企业资质标准版本定义。");
                                        err = false;
                                    }
                                }
                                else
                                {
                                    rulesKCHash[zzgroup].Add(zzmc, zzversion);
                                }
                            }
                            else
                            {
                                var hash = new Dictionary<string, string>();
                                hash.Add(zzmc, zzversion);
                                rulesKCHash.Add(zzgroup, hash);
                            }
                        }
                        #endregion
                    }
                }
                #endregion

                #region 投标人资质要求_设计
                // A fresh map keeps design groups apart from the survey groups above. Category
                // lookup, FindZZ with the series, and version consistency work as in the QZB
                // design section.
                SJZZHelper sjHelper = new SJZZHelper();
                //Dictionary<逻辑分组, Dictionary<资质标准发布机构名称,企业资质标准版本>>
                rulesKCHash = new Dictionary<string, Dictionary<string, string>>();
                childlist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QY01010031").ToList();
                string zzxl = "";

                foreach (var c in childlist)
                {
                    if (c.Elements("数据行子目").Count() > 0)
                    {
                        #region 遍历每一行
                        foreach (var row in c.Elements("数据行子目"))
                        {
                            zzmc = "";
                            lbmc = "";
                            djmc = "";
                            zzxl = "";
                            zzgroup = "";
                            zzversion = "";


                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101003103");//资质序列
                            if (temp != null)
                                zzxl = temp.Value;
                            string zzCode ="";
                            string zzdescStr = "";
                            // The series picks the category column here too. "工程设计综合资质" reuses the
                            // series column, and an unlisted series leaves zzCode empty and adds
                            // no column name to the message.
                            switch (zzxl)
                            {
                                case "工程设计综合资质":
                                    zzCode = "QY0101003103";
                                    break;
                                case "工程设计行业资质":
                                    zzCode = "QY0101003104";
                                    zzdescStr = "、【工程设计行业资质（QY0101003104）】";

                                    break;
                                case "工程设计专业资质":
                                    zzCode = "QY0101003105";

                                    zzdescStr = "、【工程设计专业资质（QY0101003105）】";

                                    break;
                                case "工程设计专项资质":
                                    zzCode = "QY0101003106";

                                    zzdescStr = "、【工程设计专项资质（QY0101003106）】";

                                    break;
                                case "建筑工程设计事务所":
                                    zzCode = "QY0101003107";

                                    zzdescStr = "、【建筑工程设计事务所（QY0101003107）】";

                                    break;
                            }

                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101003102");//资质名称
                            if (temp != null)
                                zzmc = temp.Value;
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == zzCode);//类别
                            if (temp != null)
                                lbmc = temp.Value;
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101003108");//等级
                            if (temp != null)
                                djmc = temp.Value;
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101003109");//企业资质标准名称
                            if (temp != null)
                                zzgroup = temp.Value;
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101003110");//资质版本
                            if (temp != null)
                                zzversion = temp.Value;


                            if (!sjHelper.FindZZ(zzmc, lbmc, djmc, zzxl))
                            {
                                errMsg.AppendLine("数据表【投标人设计资质要求-资质要求（QY01010031）】下的数据列【资质标准发布机构名称（QY0101003102）】、【序列（QY0101003103）】" + zzdescStr + "、【等级（QY0101003108）】对应关系不符合企业资质标准");
                                err = false;
                            }
                            if (rulesKCHash.Keys.Contains(zzgroup))
                            {
                                if (rulesKCHash[zzgroup].Keys.Contains(zzmc))
                                {
                                    if (rulesKCHash[zzgroup][zzmc] != zzversion)
                                    {
                                        errMsg.AppendLine("数据表【投标人设计资质要求-资质要求（QY01010031）】下的数据列【企业资质标准版本（QY0101003110）】检验失败，数据格式：需必填 数据类型（string） 数据长度（50） 枚举：（住建部设计2007）。同一逻辑分组内的资质要求，属于同一机构发布的企业资质标准的，它们的企业资质标准版本应相同。枚举值参见：B.3.7 企业资质标准版本定义。");
                                        err = false;
                                    }
                                }
                                else
                                {
                                    rulesKCHash[zzgroup].Add(zzmc, zzversion);
                                }
                            }
                            else
                            {
                                var hash = new Dictionary<string, string>();
                                hash.Add(zzmc, zzversion);
                                rulesKCHash.Add(zzgroup, hash);
                            }

                        }
                        #endregion
                    }
                }

                #endregion

                #region 投标人资质要求_施工
                result = false;
                // The construction table QY01010032 is checked with the same helper setup and the
                // same rules as in QZB. Because isZongBao is always false in this branch, a "非住建部"
                // publisher always draws both publisher messages and skips the category, level and
                // combination checks.
                SGZZHelper sgHelper = new SGZZHelper(packInfo.verInfo.dataVersion);
                childlist = dataList.
                  Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QY01010032").ToList();
                string zzbzyjjg = "非住建部";
                zzmc = "";
                lbmc = "";
                djmc = "";
                var rootZZ = sgHelper.SgZZList.First(c => c.ZZType == 1);
                var rootglList = rootZZ.ChildItems.Where(c => c.ZZType == 2).Select(c => c.ZZName).ToList();
                var rootGCSJList = rootZZ.ChildItems.Where(c => c.ZZType == 2 && c.ZZGroup == "zycb").Select(c => c.ZZName).ToList();
                string lbRuleMatchStr = "^(" + string.Join("|", rootglList) + ")$";
                string djRuleMatchStr = "^(特级|一级|二级|三级|不分级)$";
                foreach (var c in childlist)
                {
                    if (c.Elements("数据行子目").Count() > 0)
                    {
                        result = true;
                        foreach (var row in c.Elements("数据行子目"))
                        {
                            zzmc = "";
                            lbmc = "";
                            djmc = "";
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101003202");//资质名称
                            if (temp != null)
                            {
                                zzmc = temp.Value;
                                if (!isZongBao)
                                {
                                    if (zzmc == zzbzyjjg)
                                    {
                                        errMsg.AppendLine($"数据表【投标人施工资质要求-资质要求（QY01010032）】下的数据列【企业资质和人员资格标准发布机构名称（QY0101003202）】验证不通过：总包项目本值不能为“{zzbzyjjg}”");
                                        err = false;
                                    }
                                }
                                if ((!isZongBao) || (isZongBao && zzmc != zzbzyjjg))
                                {
                                    if (zzmc != "中华人民共和国住房和城乡建设部")
                                    {
                                        errMsg.AppendLine($"数据表【投标人施工资质要求-资质要求（QY01010032）】下的数据列【企业资质和人员资格标准发布机构名称（QY0101003202）】验证不通过：数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（中华人民共和国住房和城乡建设部） 枚举值参见：B.3.9企业资质和人员资格标准发布机构名称定义。若为暂估价项目，且企业资质和人员资格标准发布机构不是住建部，则该项的值填为“{zzbzyjjg}”。");
                                        err = false;
                                    }
                                }
                            }
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101003203");//类别
                            if (temp != null)
                            {
                                lbmc = temp.Value;
                                if (zzmc != zzbzyjjg)
                                {
                                    if (!CheckHelper.IsMatch(lbmc, lbRuleMatchStr) || (isZongBao && !rootGCSJList.Contains(lbmc)))
                                    {
                                        errMsg.AppendLine($"数据表【投标人施工资质要求-资质要求（QY01010032）】下数据列【类别（QY0101003203）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（{string.Join("、", rootglList)}） 枚举值参见：B.3.19 施工企业资质类别定义；若为暂估价工程项目，且{{QY0101003202}}的值为“中华人民共和国住房和城乡建设部”，则该数据项的值仅能为专业承包资质。");
                                        err = false;
                                    }
                                }
                            }
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101003204");//等级
                            if (temp != null)
                            {
                                djmc = temp.Value;
                                if (zzmc != zzbzyjjg)
                                {
                                    if (!CheckHelper.IsMatch(djmc, djRuleMatchStr))
                                    {
                                        errMsg.AppendLine($"数据表【投标人施工资质要求-资质要求（QY01010032）】下数据列【等级（QY0101003204）】检验失败，数据格式：需必填 数据类型（string） 数据长度（10） 枚举：（{string.Join("、", "特级", "一级", "二级", "三级", "不分级")}） 枚举值参见：B.3.20施工企业资质等级定义。");
                                        err = false;
                                    }
                                }
                            }
                            if (zzmc != zzbzyjjg)
                            {
                                if (!sgHelper.FindZZ(zzmc, lbmc, djmc, true))
                                {
                                    errMsg.AppendLine("数据表【投标人施工资质要求-资质要求（QY01010032）】下的数据列【企业资质和人员资格标准发布机构名称（QY0101003202）】、【类别（QY0101003203）】、【等级（QY0101003204）】对应关系不符合企业资质标准");
                                    err = false;
                                }
                            }

                        }
                    }
                }

                // When isLandscaping is false, the construction table must have rows. When it is
                // true or null, an empty table is accepted here.
                if (isLandscaping == false)
                {
                    if (result == false)
                    {
                        errMsg.AppendLine("当【是否为园林绿化工程总承包（QY01010112）】值为“否”时，数据表【投标人施工资质要求-资质要求（QY01010032）】必填");
                        err = false;
                    }
                }
                #endregion

                #region 投标人资质要求_另需配备的注册建造师要求
                // The registered-builder table QY01020113 is checked without a version gate. Level
                // "二级" may not pair with any of the four majors, and an exact "是" in QY01020109
                // requires at least one row.
                result = false;
                childlist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QY01020113").ToList();
                foreach (var c in childlist)
                {
                    if (c.Elements("数据行子目").Count() > 0)
                    {
                        result = true;
                        foreach (var row in c.Elements("数据行子目"))
                        {

                            zzmc = "";
                            lbmc = "";
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0102011303");//注册专业
                            if (temp != null)
                                zzmc = temp.Value;
                            temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0102011302");//等级
                            if (temp != null)
                                lbmc = temp.Value;

                            if (lbmc == "二级" && CheckHelper.IsMatch(zzmc, sjtmzyReg))
                            {
                                errMsg.AppendLine("数据表【另需配备的注册建造师的要求（QY01020113）】下数据列【注册专业（QY0102011303）】检验失败，二级注册建造师专业定义中不包含：（铁路工程、民航机场工程、港口与航道工程、通信与广电工程。");
                                err = false;
                            }
                        }
                    }
                }
                //76
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01020109" && c.Value == "是") > 0)
                {
                    if (!result)
                    {
                        errMsg.AppendLine("当【是否另需配备注册建造师（QY01020109）】值为“是”时，数据表【另需配备的注册建造师的要求（QY01020113）】不为空");
                        err = false;
                    }
                }
                #endregion

                #region 投标人资质要求_项目经理
                // From version 1.4, QY01010038 rows follow the same two title rules as the QZB
                // manager table. The publisher must be empty for the two titles, and when
                // isLandscaping is true the category must be one of them.
                if (isV14)
                {
                    childlist = dataList.
                     Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QY01010038").ToList();
                    foreach (var c in childlist)
                    {
                        if (c.Elements("数据行子目").Count() > 0)
                        {
                            foreach (var row in c.Elements("数据行子目"))
                            {
                                zzmc = "";
                                lbmc = "";
                                temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101003802");//资质标准发布机构名称
                                if (temp != null)
                                {
                                    zzmc = temp.Value;
                                }
                                temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101003803");//类别
                                if (temp != null)
                                {
                                    lbmc = temp.Value;
                                }

                                if ((lbmc == "高级工程师" || lbmc == "工程师") && !string.IsNullOrEmpty(zzmc))
                                {
                                    errMsg.AppendLine("数据表【项目经理资格要求-资格要求（QY01010038）】下的数据列【资格标准发布机构名称（QY0101003802）】校验不通过：当{QY0101003803}的值取至“B.10.18 项目负责人职称定义”时，该项不填。");
                                    err = false;
                                }

                                if (isLandscaping == true)
                                {
                                    if (lbmc != "高级工程师" && lbmc != "工程师")
                                    {
                                        errMsg.AppendLine("数据表【项目经理资格要求-资格要求（QY01010038）】下的数据列【类别（QY0101003803）】校验不通过：当{QY01010112}值为“是”时，该项值只能取自B.10.18项目负责人职称定义。");
                                        err = false;
                                    }
                                }

                            }
                        }
                    }
                }
                #endregion

                #region 投标人资质要求_项目负责人
                // QY01010041 rows follow the same two rules, also only from version 1.4.
                if (isV14)
                {
                    childlist = dataList.
                        Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QY01010041").ToList();
                    foreach (var c in childlist)
                    {
                        if (c.Elements("数据行子目").Count() > 0)
                        {
                            foreach (var row in c.Elements("数据行子目"))
                            {
                                zzmc = "";
                                lbmc = "";
                                temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101004102");//资质名称
                                if (temp != null)
                                {
                                    zzmc = temp.Value;
                                }
                                temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0101004103");//类别
                                if (temp != null)
                                {
                                    lbmc = temp.Value;
                                }

                                if ((lbmc == "高级工程师" || lbmc == "工程师") && !string.IsNullOrEmpty(zzmc))
                                {
                                    errMsg.AppendLine("数据表【项目施工负责人资格要求-资格要求（QY01010041）】下的数据列【资格标准发布机构名称（QY0101004102）】校验不通过：当{QY0101004103}的值取至“B.10.18 项目负责人职称定义”时，该项不填。");
                                    err = false;
                                }

                                if (isLandscaping == true)
                                {
                                    if (lbmc != "高级工程师" && lbmc != "工程师")
                                    {
                                        errMsg.AppendLine("数据表【项目施工负责人资格要求-资格要求（QY01010041）】下的数据列【类别（QY0101004103）】校验不通过：当{QY01010112}值为“是”时，该项值只能取自B.10.18项目负责人职称定义。");
                                        err = false;
                                    }
                                }

                            }
                        }
                    }
                }
                #endregion

                // The two initial-review tables are mutually exclusive by isLandscaping. When it
                // is false, QY01030102 needs rows and QY01030114 must be empty, and when it is
                // true the reverse applies. When it is null, neither table is checked.
                if (isLandscaping.HasValue)
                {
                    #region 初步审查标准 初步审查标准（园林绿化）
                    //84
                    result = false;
                    childlist = dataList.
                     Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QY01030102").ToList();
                    foreach (var c in childlist)
                    {
                        if (c.Elements("数据行子目").Count() > 0)
                        {
                            result = true;
                        }
                    }
                    if (!isLandscaping.Value)
                    {
                        if (!result)
                        {
                            errMsg.AppendLine("当【是否为园林绿化工程总承包（QY01010112）】值为“否”时，数据表【初步审查标准（QY01030102）】不为空");
                            err = false;
                        }
                    }
                    else
                    {
                        if (result)
                        {
                            errMsg.AppendLine("当【是否为园林绿化工程总承包（QY01010112）】值为“是”时，数据表【初步审查标准（QY01030102）】不填");
                            err = false;
                        }
                    }

                    //89
                    result = false;
                    childlist = dataList.
                       Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QY01030114").ToList();
                    foreach (var c in childlist)
                    {
                        if (c.Elements("数据行子目").Count() > 0)
                        {
                            result = true;
                        }
                    }
                    if (isLandscaping.Value)
                    {
                        if (!result)
                        {
                            errMsg.AppendLine("当【是否为园林绿化工程总承包（QY01010112）】值为“是”时，数据表【初步审查标准（园林绿化）（QY01030114）】不为空");
                            err = false;
                        }
                    }
                    else
                    {
                        if (result)
                        {
                            errMsg.AppendLine("当【是否为园林绿化工程总承包（QY01010112）】值为“否”时，数据表【初步审查标准（园林绿化）（QY01030114）】不填");
                            err = false;
                        }
                    }
                    #endregion
                }

                #region 详细审查标准定义，总和应为100  施工总包没有规定取值
                childlist = dataList.
                       Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QY01030103").ToList();
                // fzsx sums column QY0103010305 and fzxx sums column QY0103010304 across every row
                // of every QY01030103 element. If the table is absent, both sums stay 0, so both
                // total checks below fail.
                decimal fzsx = 0;
                decimal fzxx = 0;
                foreach (var c in childlist)
                {
                    foreach (var row in c.Elements("数据行子目"))
                    {
                        // A row that lacks a score column, or holds empty or non-numeric text
                        // there, is reported as a failure. Example: rows with upper limits 60 and
                        // 40 sum to 100 and pass the check below.
                        decimal fz;
                        temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0103010305");
                        if (temp != null && decimal.TryParse(temp.Value, out fz))
                            fzsx += fz;
                        else
                        {
                            data = CheckHelper.GetTableColumnValidateData("QY01030103", "QY0103010305", validateConfig, out tempErr);
                            // When metadata is found, its formatted message is used. Otherwise the
                            // lookup's error text is appended in its place, so a failing row
                            // always adds exactly one line per bad column.
                            errMsg.AppendLine(data != null ? CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true) : tempErr);
                            err = false;
                        }

                        temp = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QY0103010304");
                        if (temp != null && decimal.TryParse(temp.Value, out fz))
                            fzxx += fz;
                        else
                        {
                            data = CheckHelper.GetTableColumnValidateData("QY01030103", "QY0103010304", validateConfig, out tempErr);
                            errMsg.AppendLine(data != null ? CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true) : tempErr);
                            err = false;
                        }
                    }
                }
                //校验
                if (fzxx != 100)
                {
                    // The QY0103010304 total must be exactly 100. Rows of 60 and 40 pass, 60 and
                    // 39.5 fail, and a row that failed to parse adds nothing to the sum.
                    errMsg.AppendLine("数据表【详细审查标准（QY01030103）】下数据列【分值上限（QY0103010304）】在此表中该项值总和应为 100");
                    err = false;
                }
                // The required QY0103010305 total is 27 only when the version string is exactly
                // "Q_Ver1_0_2023", and 36 for every other value, including an empty one. For
                // example, rows of 20 and 16 pass under any later version and fail under 1.0.
                decimal fzsxyq = packInfo.verInfo.dataVersion == "Q_Ver1_0_2023" ? 27 : 36;
                if (fzsx != fzsxyq)
                {
                    errMsg.AppendLine($"数据表【详细审查标准（QY01030103）】下数据列【分值下限（QY0103010305）】在此表中该项值总和应为 {fzsxyq}");
                    err = false;
                }
                #endregion

                #region 评标流程增加开标记录流程 小于200万可选择不需要开启电子决标
                //是否需要开标记录流程制作
                var isNeedKbRecordsFlow = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01010115");
                // An exact "是" in QY01010115 sends QY01010116 through CheckSjxBwk. Any other value
                // requires QY01010116 to be empty, and if QY01010115 is missing, neither rule
                // runs.
                if (isNeedKbRecordsFlow != null)
                {
                    if (isNeedKbRecordsFlow.Value == "是")
                    {
                        #region 必须有唯一表
                        CheckSjxBwk("QY01010116", dataList, validateConfig, ref errMsg, ref err);
                        #endregion
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01010116" && !string.IsNullOrEmpty(c.Value))>0)
                        {
                            data = CheckHelper.GetColumnValidateData("QY01010116", validateConfig, out tempErr);
                            // Here a lookup error is appended without clearing err on this line.
                            // err is still cleared a few lines below, so the outcome is the same.
                            if (!string.IsNullOrEmpty(tempErr)) errMsg.AppendLine(tempErr);
                            if (data != null)
                            {
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true));
                            }
                            err = false;
                        }
                    }
                }
                #endregion
                #endregion
            } 
            else if (packInfo.PackageType == WjType.QYS)
            {
                #region 声明函
                // The QYS branch applies the all-or-none rule to the agent items, with QS01030029
                // added from version 1.1. As in QTB, an item that is missing entirely never counts
                // as empty.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QS01030014" && !string.IsNullOrEmpty(c.Value)) > 0
                    || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QS01030015" && !string.IsNullOrEmpty(c.Value)) > 0
                    || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QS01030016" && !string.IsNullOrEmpty(c.Value)) > 0
                    || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QS01030029" && !string.IsNullOrEmpty(c.Value)) > 0)
                {
                    if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "Q_Ver1_1_2023") >= 0)//3月新增 代理人联系方式（QS01030029）
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QS01030014" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QS01030015" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QS01030016" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QS01030029" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            errMsg.AppendLine("当数据项【委托代理人姓名（QS01030014）】、【委托代理人证件号码（QS01030015）】、【委托代理人证件类型（QS01030016）】、【代理人联系方式（QS01030029）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QS01030014" && string.IsNullOrEmpty(c.Value)) > 0
                            || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QS01030015" && string.IsNullOrEmpty(c.Value)) > 0
                             || dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QS01030016" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            errMsg.AppendLine("当数据项【委托代理人姓名（QS01030014）】、【委托代理人证件号码（QS01030015）】、【委托代理人证件类型（QS01030016）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }


                }
                #endregion
            }

            /* 前面整段代码是依据不同类型文件执行对应条件判断的校验 
         * 这一段代码是依据当前执行的数据规则核心版本进行不同版本校验函数执行
         * 到此处的代码向上包含了检查代码，向下包含了函数化的校验代码。*/
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
            {
                // The version rules run after the package-type rules for every package type. Each
                // helper returns a string, and the results are concatenated.
                string tzsyCheck = "";
                // The cases build on each other. 1.3 and 1.4 run the V13 rules, 1.5 and 1.6 add
                // the V15 rules, and 1.7 adds the V17 rules as well. Any other version string,
                // such as 1.0 to 1.2, runs none of them.
                switch (packInfo.verInfo.dataVersion)
                {
                    case "Q_Ver1_3_2023":
                    case "Q_Ver1_4_2023":
                        tzsyCheck += CheckOtherForV13(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "Q_Ver1_5_2023":
                    case "Q_Ver1_6_2023":
                        tzsyCheck += CheckOtherForV13(dataList, validateConfig, validateConfig_Pbbf, packInfo);//V1.3整体规则
                        tzsyCheck += CheckOtherForV15(dataList, validateConfig, validateConfig_Pbbf, packInfo);//V1.5整体规则
                        break;
                    case "Q_Ver1_7_2023":
                        tzsyCheck += CheckOtherForV13(dataList, validateConfig, validateConfig_Pbbf, packInfo);//V1.3整体规则
                        tzsyCheck += CheckOtherForV15(dataList, validateConfig, validateConfig_Pbbf, packInfo);//V1.5整体规则
                        tzsyCheck += CheckOtherForV17(dataList, validateConfig, validateConfig_Pbbf, packInfo);//V1.7整体规则
                        break;
                }
                // All helper output is appended as a single AppendLine, and any non-empty text
                // fails the package. A helper that returns whitespace therefore also fails it.
                if (!string.IsNullOrEmpty(tzsyCheck))
                {
                    errMsg.AppendLine(tzsyCheck);
                    err = false;
                }
            }

            // The return code mirrors err. "B002" means at least one rule failed and errMsg holds
            // the reasons, and "000" means every applicable rule passed.
            if (!err)
                return "B002";
            else
                return "000";
        }
    }
}
