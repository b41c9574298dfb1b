/*
 * Checks a construction bid package for cross-field and cross-table consistency and returns "000"
 * when every check passes or "B002" when any fails, with the reasons gathered as text. CheckOther
 * works on the already parsed list of data items and tables. It checks agent fields, the bidder
 * table and the tables that must point back to it, and project-leader records, then runs further
 * checks chosen by the exact data version string. CheckXmyzx works from files instead: it reads
 * the tender XML found under the package folder and compares it with the bid XML stream. It covers
 * version compatibility, report code and section number, joint-venture, guarantee and SME rules.
 * Both methods start with the success flag set, clear it on each failed rule and keep going, so
 * one call reports every problem found.
 */
using Selrivik.EbidFile.Config;
using Selrivik.EbidFile.Helper;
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
    /// <summary>
    /// 房建市政监理业务校验--------施工业务
    /// (1)CheckOtherBussiness/施工招标业务
    /// (2)CheckOtherBussinessSg/施工投标业务
    /// (3)CheckOtherBussinessSgJs/施工业务接口
    /// (4)CheckOtherBussinessAgree/施工合同备案
    /// </summary>
    public class CheckOtherBussinessSgJs : CheckOtherBussinessSg
    {
        #region 投标业务对象

        /// <summary>
        /// Bid-only rules run only when the package type is CTB; the version-specific checks at the
        /// end run for every package type. isNotZbr is always set to false, and err ends true only
        /// if no rule cleared it.
        /// </summary>
        public override string CheckOther(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo, out bool err, out StringBuilder errMsg, out bool isNotZbr)
        {
            isNotZbr = false;
            err = true; errMsg = new StringBuilder();

            // data, list, errClient and element are reused as scratch values by each check below,
            // so every block overwrites them before reading them.
            ValidateData.Data data = null;
            List<XElement> list = null;
            string errClient = "";
            XElement element = null;
            if (packInfo.PackageType == WjType.CTB)
            {
                #region 投标特殊

                #region 投标人是否母公司校验码
                var m_flag = true;
                // Each shared helper returns false on failure and is expected to write its own
                // text into errMsg; here only the overall flag is updated.
                m_flag = CheckOtherBussiness.CheckSfzCdForSjx("CT01010039", "CT01010010", dataList, validateConfig, errMsg);
                if (m_flag == false) err = false;//CheckSfzCdForSjx

                #region 位数验证
                m_flag = CheckOtherBussiness.CheckSfzCdForSjb("CT01020018", "CT0102001808", "CT0102001809", dataList, validateConfig, errMsg);
                if (m_flag == false) err = false;//CheckSfzCdForSjb
                m_flag = CheckOtherBussiness.CheckSfzCdForSjb("CT01020023", "CT0102002303", "CT0102002304", dataList, validateConfig, errMsg);
                if (m_flag == false) err = false;//CheckSfzCdForSjb
                m_flag = CheckOtherBussiness.CheckSfzCdForSjb("CT01020024", "CT0102002413", "CT0102002414", dataList, validateConfig, errMsg);
                if (m_flag == false) err = false;//CheckSfzCdForSjb
                #endregion 位数验证

                //码校验
                bool flagCd2;
                // flagCd2 ends true when at least one of the three agent items (CT01010009,
                // CT01010010, CT01010039) has a non-empty value; items that are absent count as
                // neither filled nor empty.
                if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010009" && !string.IsNullOrEmpty(c.Value)).Count() <= 0 && dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010010" && !string.IsNullOrEmpty(c.Value)).Count() <= 0)
                    flagCd2 = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010039" && !string.IsNullOrEmpty(c.Value)).Count() > 0;
                else flagCd2 = true;
                if (flagCd2)
                {
                    bool flagCd3;
                    // flagCd3 ends true when at least one of the three items is present but empty.
                    // An error is raised only when both flags hold. Example: name filled, ID card
                    // empty, type missing gives flagCd2 true and flagCd3 true, so an error; all
                    // three filled gives flagCd3 false, so no error.
                    if (dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010009" && string.IsNullOrEmpty(c.Value)).Count() <= 0 && dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010010" && string.IsNullOrEmpty(c.Value)).Count() <= 0)
                        flagCd3 = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010039" && string.IsNullOrEmpty(c.Value)).Count() > 0;
                    else flagCd3 = true;
                    if (flagCd3)
                    {
                        errMsg.AppendLine("当数据项【授权代理人姓名（CT01010009）】、【授权代理人身份证（CT01010010）】、【授权代理人证件类型（CT01010039）】其中一个有值时，其他项必填。");
                        err = false;
                    }
                }
                #endregion 投标人是否母公司校验码

                // The bidder table must appear exactly once; zero or two copies both fail here,
                // and then every check that depends on the bidder codes collected below is
                // skipped.
                if (dataList.Count(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020018") != 1)
                {
                    errMsg.AppendLine("数据表【投标人情况表（CT01020018）】 需必填 且唯一");
                    err = false;
                }
                else
                {
                    element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020018");
                    // count is the number of bidder rows and is reused below for the CT01020047
                    // comparison.
                    int count = element.Elements("数据行子目").Count();
                    if (count == 0)
                    {
                        errMsg.AppendLine("数据表【投标人情况表（CT01020018）】 需必填");
                        err = false;
                    }
                    else
                    {
                        // tbdwList collects every CT0102001803 credit code in the bidder table,
                        // including repeats, and tdCount counts rows marked "是" in the lead column
                        // CT0102001805. The later tables are checked against these two values.
                        List<string> tbdwList = new List<string>();
                        int tdCount = 0;

                        //联合体成员数
                        XElement _xmnum = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01020047");
                        if (_xmnum != null && !string.IsNullOrEmpty(_xmnum.Value))
                        {
                            // The comparison is between strings, so the stored value must be
                            // written exactly like count.ToString(). For example, 2 rows match "2"
                            // but not "02".
                            if (_xmnum.Value != count.ToString())
                            {
                                errMsg.AppendLine(string.Format("数据表【投标人情况表（CT01020018）】中的投标人数量（{0}）与数据项【联合体成员数（CT01020047）】的值（{1}）不一致", count, _xmnum.Value));
                                err = false;
                            }
                        }

                        foreach (XElement item_ in element.Elements("数据行子目").ToList())
                        {
                            if (item_.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0102001805" && p.Value == "是") > 0)
                            {
                                tdCount++;
                            }

                            foreach (XElement item_s in item_.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0102001803").ToList())
                            {
                                // A repeated code is reported once for each extra copy, and it is
                                // still added, so tbdwList.Count counts code cells rather than
                                // distinct bidders.
                                if (tbdwList.Contains(item_s.Value))
                                {
                                    errMsg.AppendLine("数据表【投标人情况表（CT01020018）】下的数据列【统一社会信用代码（CT0102001803）】存在重复的值");
                                    err = false;
                                }
                                tbdwList.Add(item_s.Value);
                            }
                        }

                        // When CT01010011 is "是", at least two codes and at least one lead row are
                        // required. Otherwise at most one code may appear. Example: 3 bidders with
                        // 0 leads gives one error, and 1 bidder with "否" passes.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT01010011" && c.Value == "是") > 0)
                        {
                            if (tbdwList.Count < 2)
                            {
                                errMsg.AppendLine("当【是否联合体】（CT01010011）的值为是时,数据表【投标人情况表（CT01020018）】下的数据数需大于一条");
                                err = false;
                            }
                            if (tdCount == 0) //当是否联合体为是的时候，数据表投标人是否包含牵头人
                            {
                                errMsg.AppendLine("当【是否联合体】（CT01010011）的值为是时,数据表【投标人情况表（CT01020018）】下需有牵头单位");
                                err = false;
                            }
                        }
                        else
                        {
                            if (tbdwList.Count > 1)
                            {
                                errMsg.AppendLine("当【是否联合体】（AT01040021）的值为否时,数据表【投标人成员名单（AT01060001）】下的数据数只能有一条");
                                err = false;
                            }
                        }
                        // More than one lead row fails whatever the joint-venture value is.
                        if (tdCount > 1) //数据表投标人是否包含牵头人
                        {
                            errMsg.AppendLine("数据表【投标人情况表（CT01020018）】下的数据列【是否牵头单位（CT0102001805）】牵头单位不能超过一家");
                            err = false;
                        }

                        //校验投标人成员名单中 姓名与投标人情况表中 单位名称一致
                        list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020019").ToList();
                        // The column's validation metadata is fetched only to build the message
                        // text. If it cannot be found, the lookup error is reported, and a
                        // mismatching row still clears err but adds no text.
                        data = CheckHelper.GetTableColumnValidateData("CT01020019", "CT0102001901", validateConfig, out errClient);
                        if (!string.IsNullOrEmpty(errClient))
                        {
                            errMsg.AppendLine(errClient);
                            err = false;
                        }
                        foreach (XElement item1 in list)
                        {
                            foreach (XElement item2 in item1.Elements("数据行子目"))
                            {
                                if (item2.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0102001901" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (data != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }
                            }
                        }

                        //校验管理人员名单中 姓名与投标人情况表中 单位名称一致
                        list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020020").ToList();
                        // Same membership rule as above, applied to column CT0102002001 of table
                        // CT01020020.
                        data = CheckHelper.GetTableColumnValidateData("CT01020020", "CT0102002001", validateConfig, out errClient);
                        if (!string.IsNullOrEmpty(errClient))
                        {
                            errMsg.AppendLine(errClient);
                            err = false;
                        }
                        foreach (XElement item1 in list)
                        {
                            foreach (XElement item2 in item1.Elements("数据行子目"))
                            {
                                if (item2.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0102002001" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (data != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }
                            }
                        }

                        //校验特种作业人员名单中 姓名与投标人情况表中 单位名称一致
                        list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020021").ToList();
                        // Same membership rule, applied to column CT0102002101 of table
                        // CT01020021.
                        data = CheckHelper.GetTableColumnValidateData("CT01020021", "CT0102002101", validateConfig, out errClient);
                        if (!string.IsNullOrEmpty(errClient))
                        {
                            errMsg.AppendLine(errClient);
                            err = false;
                        }
                        foreach (XElement item1 in list)
                        {
                            foreach (XElement item2 in item1.Elements("数据行子目"))
                            {
                                if (item2.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0102002101" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (data != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }
                            }
                        }

                        // The CT01020022 membership check runs only when FileVersionDb ranks the
                        // data version below C_Ver1_38_2019; an empty version skips it.
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_38_2019") < 0)
                        {
                            //校验资质正副本文件管理人员 姓名与投标人情况表中 单位名称一致
                            list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020022").ToList();
                            data = CheckHelper.GetTableColumnValidateData("CT01020022", "CT0102002201", validateConfig, out errClient);
                            if (!string.IsNullOrEmpty(errClient))
                            {
                                errMsg.AppendLine(errClient);
                                err = false;
                            }
                            foreach (XElement item1 in list)
                            {
                                foreach (XElement item2 in item1.Elements("数据行子目"))
                                {
                                    if (item2.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0102002201" && !tbdwList.Contains(p.Value)) > 0)
                                    {
                                        if (data != null)
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                        err = false;
                                    }
                                }
                            }
                        }
                    }
                }

                //校验业务内容有效才对类型进行校验
                Dictionary<string, string> xmfzrList = new Dictionary<string, string>();
                // glryList maps ID number (CT0102002304) to name (CT0102002302) for rows whose
                // position is "项目负责人". xmfzrList maps ID number (CT0102002414) to name
                // (CT0102002401) for every resume row. fzrList records every position seen,
                // including repeats.
                Dictionary<string, string> glryList = new Dictionary<string, string>();
                List<string> fzrList = new List<string>();//负责人职务列表
                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020023").ToList();
                data = CheckHelper.GetTableColumnValidateData("CT01020023", "CT0102002304", validateConfig, out errClient);
                if (!string.IsNullOrEmpty(errClient))
                {
                    errMsg.AppendLine(errClient);
                    err = false;
                }
                foreach (XElement item in list)
                {
                    foreach (XElement c in item.Elements("数据行子目"))
                    {
                        element = c.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102002301");
                        if (element != null)
                        {
                            // Every position is recorded before the project-leader filter, because
                            // the required-positions check later needs all of them.
                            fzrList.Add(element.Value);
                            if (element.Value == "项目负责人")
                            {
                                element = c.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102002304");
                                if (element != null)
                                {
                                    string str = element.Value;
                                    // A repeated ID among project-leader rows is reported and the
                                    // first name kept; a row without a name column is not added at
                                    // all.
                                    if (glryList.Keys.Contains(str))
                                    {
                                        errMsg.AppendLine("数据表【项目管理机构人员组成表（CT01020023）】下的数据列【证件号码（CT0102002304）】不能重复，存在重复的值：" + str);
                                        err = false;
                                    }
                                    else //证件号码与姓名一一对应校验    
                                    {
                                        element = c.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102002302");
                                        if (element != null)
                                            glryList.Add(str, element.Value);
                                    }
                                }
                            }
                        }
                    }
                }

                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020024").ToList();
                data = CheckHelper.GetTableColumnValidateData("CT01020024", "CT0102002414", validateConfig, out errClient);
                if (!string.IsNullOrEmpty(errClient))
                {
                    errMsg.AppendLine(errClient);
                    err = false;
                }
                foreach (XElement item in list)
                {
                    foreach (XElement c in item.Elements("数据行子目"))
                    {
                        element = c.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102002414");
                        if (element != null)
                        {
                            string xmfzrSfz = element.Value;
                            // Duplicate resume IDs are reported the same way, and only the first
                            // name is stored for each ID.
                            if (xmfzrList.Keys.Contains(xmfzrSfz))
                            {
                                errMsg.AppendLine("数据表【项目负责人简历表（CT01020024）】下的数据列【项目负责人证件号码（CT0102002414）】不能重复，存在重复的值：" + xmfzrSfz);
                                err = false;
                            }
                            else
                            {
                                element = c.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102002401");
                                if (element != null)
                                    xmfzrList.Add(xmfzrSfz, element.Value);
                            }
                        }
                    }
                }

                // Anonymous types compare by all their property values, so Except finds (name, ID)
                // pairs that have no exact match in the other table. Both directions are checked.
                // Example: composition {A1: 张三} and resume {A1: 李四} produce one message each way,
                // since the names differ under the same ID.
                var xmfzrTemp = glryList.Select(d => new { xm = d.Value, sfz = d.Key }).Except(xmfzrList.Select(d => new { xm = d.Value, sfz = d.Key })).ToList();
                if (xmfzrTemp.Count > 0)
                {
                    // Each pair is written as name directly followed by ID, and the pairs are
                    // joined with "、".
                    errMsg.AppendLine("数据表【项目管理机构人员组成表（CT01020023）】下职务为“项目负责人”的姓名和证件号码在数据表【项目负责人简历表（CT01020024）】中未查到，姓名和证件号码信息：" + string.Join("、", xmfzrTemp.Select(c => c.xm + c.sfz).ToList()));
                    err = false;
                }
                xmfzrTemp = xmfzrList.Select(d => new { xm = d.Value, sfz = d.Key }).Except(glryList.Select(d => new { xm = d.Value, sfz = d.Key })).ToList();
                if (xmfzrTemp.Count > 0)
                {
                    errMsg.AppendLine("数据表【项目负责人简历表（CT01020024）】下项目负责人的姓名和证件号码在数据表【项目管理机构人员组成表（CT01020023）】下职务为“项目负责人”中未查到，姓名和证件号码信息：" + string.Join("、", xmfzrTemp.Select(c => c.xm + c.sfz).ToList()));
                    err = false;
                }




                //职务必填校验
                if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_20_2019") >= 0)
                {
                    // From C_Ver1_20_2019 on, the composition table must contain all four
                    // positions: project, technical, quality and safety lead. A missing position
                    // adds the CT0102002301 message once, and err is cleared even if the metadata
                    // lookup failed.
                    if (!(fzrList.Any(c => c == "项目负责人") && fzrList.Any(c => c == "技术负责人") && fzrList.Any(c => c == "质量负责人") && fzrList.Any(c => c == "安全负责人")))
                    {
                        data = CheckHelper.GetTableColumnValidateData("CT01020023", "CT0102002301", validateConfig, out errClient);
                        if (!string.IsNullOrEmpty(errClient))
                        {
                            errMsg.AppendLine(errClient);

                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                        err = false;
                    }

                    // Each CT0102002508 value in table CT01020025 must be an ID key of xmfzrList,
                    // that is, an ID listed in the resume table.
                    list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020025").ToList();
                    data = CheckHelper.GetTableColumnValidateData("CT01020025", "CT0102002508", validateConfig, out errClient);
                    if (!string.IsNullOrEmpty(errClient))
                    {
                        errMsg.AppendLine(errClient);
                        err = false;
                    }
                    foreach (XElement item1 in list)
                    {
                        foreach (XElement item2 in item1.Elements("数据行子目"))
                        {
                            if (item2.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0102002508" && !xmfzrList.Keys.Contains(p.Value)) > 0)
                            {
                                if (data != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                err = false;
                            }

                        }
                    }

                    // Same rule for column CT0102002606 of table CT01020026, also checked against
                    // resume-table IDs.
                    list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020026").ToList();
                    data = CheckHelper.GetTableColumnValidateData("CT01020026", "CT0102002606", validateConfig, out errClient);
                    if (!string.IsNullOrEmpty(errClient))
                    {
                        errMsg.AppendLine(errClient);
                        err = false;
                    }
                    foreach (XElement item1 in list)
                    {
                        foreach (XElement item2 in item1.Elements("数据行子目"))
                        {
                            if (item2.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0102002606" && !xmfzrList.Keys.Contains(p.Value)) > 0)
                            {
                                if (data != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                err = false;
                            }

                        }
                    }
                }

                #endregion 投标特殊

            }

            // The extra checks are chosen by exact version string, not by version ranking. Each
            // listed group adds the checks of the group before it, and an unlisted version adds
            // nothing.
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
            {
                string returnMsg = "";
                switch (packInfo.verInfo.dataVersion)
                {
                    #region 版本
                    case "C_Ver1_35_2019":
                        //校验IC是否使用了建设编号
                        returnMsg += CheckOtherBussinessSg.CheckOtherForV135(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "C_Ver1_36_2019":
                    case "C_Ver1_37_2019":
                    case "C_Ver1_38_2019":
                    case "C_Ver1_39_2019":
                    case "C_Ver1_40_2019":
                        //校验IC是否使用了建设编号
                        returnMsg += CheckOtherBussinessSg.CheckOtherForV135(dataList, validateConfig, validateConfig_Pbbf, packInfo);

                        //校验AR1的证件号码是否有12个111交易账号业务接收录入的值，AR1	数据项证件号码为空的情况下，不允许保存。
                        returnMsg += CheckOtherForV136(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "C_Ver1_41_2019":
                    case "C_Ver1_42_2019":
                    case "C_Ver1_43_2019":
                    case "C_Ver1_44_2019":
                    case "C_Ver1_45_2019":
                        //校验IC是否使用了建设编号
                        returnMsg += CheckOtherBussinessSg.CheckOtherForV135(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        //校验AR1的证件号码是否有12个111交易账号业务接收录入的值，AR1	数据项证件号码为空的情况下，不允许保存。
                        returnMsg += CheckOtherForV136(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        //投标礼品相关校验
                        returnMsg += CheckOtherForV141(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                        #endregion 版本
                }
                if (!string.IsNullOrEmpty(returnMsg))
                {
                    errMsg.AppendLine(returnMsg);
                    err = false;
                }
            }
            // "000" signals that all rules passed and "B002" that at least one failed; the details
            // are in errMsg.
            return err ? "000" : "B002";
        }

        /// <summary>
        /// 校验(施工)业务校验（招投标的业务对象验证）（C_Ver1_19_2015）
        /// </summary>
        /// <returns></returns>
        public static string CheckXmyzx(Stream xmlStream, Stream qdwjStream, PackageInfo packInfo, string packPath, string jsbTbwjPath, out bool err, out string msg)
        {
            // Failures are gathered in sb and copied into msg just before returning, so msg is
            // empty exactly when the result is "000".
            err = true; msg = "";
            StringBuilder sb = new StringBuilder();
            // The stream is rewound because it may already have been read; the XmlReader below
            // starts from the current position.
            xmlStream.Seek(0, SeekOrigin.Begin);
            xmlStream.Position = 0;

            //业务校验（项目一致性校验，投标文件需与对应的招标文件一致，依据版本校验）
            XElement element = null;
            // _zbInfo is filled from the bid stream being checked, not from the tender file; the
            // tender's values are kept in the zb_ locals.
            XmxxInfo _zbInfo = new XmxxInfo();
            XmxxInfo _tbInfo = new XmxxInfo();
            string zbCode = "";
            string zb_bjbh = "", zb_bdh = "", zb_xmmc = "";
            //招标：是否联合体 是否拒绝联合体 报建编号无数据 标段号无数据 
            string zb_dataVersion = "", zb_fileVersion = "";

            // These defaults apply when the tender lacks the item: joint ventures count as
            // accepted, and the guarantee and clarified-low-price rules are off.
            bool zb_lhtFlag = true;// 招标：是否接受联合体
            bool zb_bzBaoHanFlag = false;//是否为保函
            string zb_zhdj = "";//中小企业份额预留方式
            bool zb_pbSimple = false;//澄清低价法

            //是否版本 大于 C_Ver1_41_2019，这个版本时标准保函，中小企业信息表数据以JS文件为库
            bool is_cver1_41_2019 = !string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_41_2019") >= 0;

            if (packInfo.PackageType == WjType.CTB)
            {
                #region 招标文件
                // The tender is taken from the zbwj\施工电子招标正文 folder under packPath. The first file
                // whose lower-cased name ends in zb.xml is read.
                string[] allZbOfList = Directory.Exists(packPath + @"\zbwj\施工电子招标正文") ? Directory.GetFiles(packPath + @"\zbwj\施工电子招标正文") : new string[0];
                string zbDataOfPath = allZbOfList.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));
                // An empty or missing folder adds a message, but the read below is still
                // attempted, and its failure adds a second, exception-based message.
                if (allZbOfList.Length == 0)
                {
                    sb.AppendLine("施工招标电子文件中施工电子招标XML数据文件不存在");
                    err = false;
                }
                try
                {
                    XElement zbElement;
                    // DTD processing is prohibited and no resolver is set, so a tender containing
                    // a DTD throws and ends up in the catch as a read error.
                    using (XmlReader zbReader = XmlReader.Create(zbDataOfPath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true }))
                    {
                        zbElement = XElement.Load(zbReader);
                    }
                    // A missing version attribute or 正文 element raises an exception that the catch
                    // turns into a message. Values read before the failure are kept, and the rest
                    // stay at their defaults.
                    zb_dataVersion = zbElement.Attribute("标准文本版本号").Value;
                    zb_fileVersion = zbElement.Attribute("应用文本版本号").Value;
                    element = zbElement.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ01010073");
                    if (element != null) zb_bjbh = element.Value;
                    element = zbElement.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ01010074");
                    if (element != null) zb_bdh = element.Value;
                    element = zbElement.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ01020030");
                    if (element != null) zb_lhtFlag = element.Value == "是";
                    element = zbElement.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ01020086");
                    if (element != null) zb_bzBaoHanFlag = element.Value == "投标保函";
                    element = zbElement.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ01010175");
                    if (element != null) zb_zhdj = element.Value;
                    element = zbElement.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ01020180");
                    // Either of the two clarified-low-price method names switches on the bid-type
                    // requirement below.
                    if (element != null && (element.Value == "澄清低价法" || element.Value == "有担保的澄清低价法")) zb_pbSimple = true;
                    element = zbElement.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ01020008");
                    if (element != null) zb_xmmc = element.Value;

                }
                catch (Exception ex)
                {
                    sb.AppendLine("读取施工招标电子文件中施工电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message);
                    err = false;
                }
                #endregion 招标文件
            }

            //投标：投标文件类型 联合体类型 中小企业个数 管理人员类型项 资质类型 
            #region 当前投标文件
            using (XmlReader xxmlStream = XmlReader.Create(xmlStream))
            {
                // The bid XML is loaded outside the try, so a parse failure here propagates to the
                // caller instead of being reported in msg.
                XElement xmlElement = XElement.Load(xxmlStream);
                try
                {
                    _zbInfo.version = new VerInfo();
                    _zbInfo.version.dataVersion = xmlElement.Attribute("标准文本版本号").Value;
                    _zbInfo.version.fileVersion = xmlElement.Attribute("应用文本版本号").Value;

                    //项目一致性
                    zbCode = packInfo.PackageType == WjType.CZB ? "CZ01010073" : "CT01000001";
                    element = xmlElement.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == zbCode);
                    if (element != null) _zbInfo.ReportCode = element.Value;
                    zbCode = packInfo.PackageType == WjType.CZB ? "CZ01010074" : "CT01000002";
                    element = xmlElement.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == zbCode);
                    if (element != null) _zbInfo.BidSectionNo = element.Value;
                    zbCode = packInfo.PackageType == WjType.CZB ? "CZ01020008" : "CT01000004";
                    element = xmlElement.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == zbCode);
                    if (element != null) _zbInfo.ProjectName = element.Value;

                    if (packInfo.PackageType == WjType.CTB)
                    {

                        #region 投标文件类型 必填
                        // Bid type is required only when the tender uses a clarified-low-price
                        // method, and only if the item exists in the bid.
                        element = xmlElement.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT01000044");
                        if (element != null)
                        {
                            if (zb_pbSimple)
                            {
                                if (string.IsNullOrEmpty(element.Value))
                                {
                                    sb.AppendLine("当招标文件【评标办法名称（CZ01020180）】的值为“澄清低价法”时，数据项【投标文件类型（CT01000044）】必填。");
                                    err = false;
                                }
                            }
                        }
                        #endregion 投标文件类型

                        #region 联合体类型
                        element = xmlElement.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT01010011");
                        if (element != null)
                        {
                            // If the tender accepts joint ventures, CT01010011 must be filled; if
                            // it refuses them, CT01010011 must be empty. An absent item is not
                            // checked.
                            if (zb_lhtFlag)//招标文件是否接受联合体
                            {
                                if (string.IsNullOrEmpty(element.Value))
                                {
                                    sb.AppendLine("当招标文件【是否接受联合体（CZ01020030）】的值为“是”时，数据项【是否联合体（CT01010011）】必填，否则不填。");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(element.Value))
                                {
                                    sb.AppendLine("当招标文件【是否接受联合体（CZ01020030）】的值为“否”时，数据项【是否联合体（CT01010011）】不填。");
                                    err = false;
                                }
                            }
                        }
                        #endregion 联合体类型

                        #region 保函
                        // Covers versions from C_Ver1_36_2019 up to but not including
                        // C_Ver1_41_2019. In that range, CT01010050 must be "是" exactly when the
                        // tender requires a bid guarantee.
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver1_36_2019") >= 0)
                        {
                            if (!is_cver1_41_2019)
                            {
                                element = xmlElement.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT01010050");
                                if (zb_bzBaoHanFlag)
                                {
                                    // A bid without CT01010050 is treated as not "是".
                                    if (element == null || element.Value != "是")
                                    {
                                        sb.AppendLine("当招标文件【投标保证金的形式（CZ01020086）】的值为“投标保函”时，数据项【是否为投标保函（CT01010050）】的值为“是”。");
                                        err = false;
                                    }
                                }
                                else
                                {
                                    if (element != null && element.Value == "是")
                                    {
                                        sb.AppendLine("当招标文件【投标保证金的形式（CZ01020086）】的值不为“投标保函”时，数据项【是否为投标保函（CT01010050）】的值为“否”。");
                                        err = false;
                                    }
                                }
                            }
                        }
                        //是否为保函
                        if (zb_bzBaoHanFlag && !is_cver1_41_2019)
                        {
                            string zbPdfStr = "投标保函";
                            string tableCode = "CT01040042", tableName = "附件";
                            bool tbbhFlag = false;
                            // At least one row in any CT01040042 table must have "投标保函" in column
                            // CT0104004202. The break only leaves the current table's rows, but
                            // the flag is already set.
                            List<XElement> fjElementList = xmlElement.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == tableCode).ToList();
                            foreach (XElement item in fjElementList)
                            {
                                if (item.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (XElement item2 in item.Elements("数据行子目"))
                                    {
                                        XElement ffxinfo = item2.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == tableCode + "02"); ;
                                        if (ffxinfo != null && ffxinfo.Value == zbPdfStr)
                                        {
                                            tbbhFlag = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!tbbhFlag)
                            {
                                sb.AppendLine("当招标文件【投标保证金形式（CZ01020086）】的值为“投标保函”时，数据表【" + tableName + "（" + tableCode + "）】件中必须包含附件名称为“" + zbPdfStr + "”的 PDF 文件。");
                                err = false;
                            }
                        }
                        #endregion 保函


                        #region 中小企业
                        // Bidder rows are counted under key "0" when the SME column CT0102001810
                        // is missing or empty and under key "1" when it is filled.
                        Dictionary<string, int> zxqyList = new Dictionary<string, int>();
                        List<XElement> zxqyElementList = xmlElement.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "CT01020018").ToList();
                        foreach (XElement item in zxqyElementList)
                        {
                            if (item.Elements("数据行子目").Count() > 0)
                            {
                                foreach (XElement item2 in item.Elements("数据行子目"))
                                {
                                    XElement ffxinfo = item2.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102001810");
                                    if (ffxinfo == null || string.IsNullOrEmpty(ffxinfo.Value))
                                    {
                                        if (zxqyList.Keys.Contains("0")) zxqyList["0"] = zxqyList["0"] + 1; else zxqyList.Add("0", 1);
                                    }
                                    else
                                    {
                                        if (zxqyList.Keys.Contains("1")) zxqyList["1"] = zxqyList["1"] + 1; else zxqyList.Add("1", 1);
                                    }
                                }
                            }
                        }
                        // Under the "项目整体/标段预留" reservation mode, any row with an empty SME column
                        // fails. Under any other mode, any row with a filled SME column fails.
                        if (zb_zhdj == "项目整体/标段预留")
                        {
                            if (zxqyList.Keys.Contains("0"))//是否为中小企业（CT0102001810）
                            {
                                sb.AppendLine("当招标文件数据项【中小企业份额预留方式（CZ01010175）】的值为“项目整体/标段预留”时，数据表【投标人情况表（CT01020018）】下数据列【是否为中小企业（CT0102001810）】的值必填，否则不填。");
                                err = false;
                            }
                        }
                        else
                        {
                            if (zxqyList.Keys.Contains("1"))//是否为中小企业（CT0102001810）
                            {
                                sb.AppendLine("当招标文件数据项【中小企业份额预留方式（CZ01010175）】的值为“项目整体/标段预留”时，数据表【投标人情况表（CT01020018）】下数据列【是否为中小企业（CT0102001810）】的值必填，否则不填。");
                                err = false;
                            }
                        }
                        //中小企业标段校验：数据表【中小企业信息（CT01020046）】下的数据列【标段名称（CT0102004606）】的值与数据项【CZ01020008	标段名称】的值一致。
                        element = xmlElement.Element("正文").Elements("数据表子目").FirstOrDefault(c => c.Attribute("数据表代码").Value == "CT01020046");
                        if (element != null && element.Elements("数据行子目").Count() > 0)
                        {
                            foreach (XElement item in element.Elements("数据行子目").ToList())
                            {
                                foreach (XElement item2 in item.Elements("数据列子目").Where(c => c.Attribute("数据列代码").Value == "CT0102004606").ToList())
                                {
                                    if (item2.Value != zb_xmmc)
                                    {
                                        sb.AppendLine(string.Format("数据表【中小企业信息表（CT01020046）】下数据列【标段名称（CT0102004606）】的值“{0}”时与数据项【标段名称（CZ01020008）】的值“{1}”不一致。", item2.Value, zb_xmmc));
                                        err = false;
                                        break;
                                    }
                                }
                            }
                        }
                        #endregion 中小企业

                    }

                }
                finally
                {
                    // The loaded tree is emptied in all cases once the bid checks end, whether or
                    // not they threw.
                    xmlElement.RemoveAll();
                    xmlElement = null;
                }
            }

            if (packInfo.PackageType == WjType.CTB)
            {
                // Version compatibility is checked only when both the tender and the bid carry a
                // standard version.
                if (!string.IsNullOrEmpty(zb_dataVersion) && !string.IsNullOrEmpty(_zbInfo.version.dataVersion))
                {
                    #region 针对不同的地区做特殊处理，每个地区允许的版本不一致，将对应情况配置在Bge/Configs/标准版本允许投标文件与招标文件版本对应情况.xml里
                    #region 新逻辑 2018.8.3
                    // The helper returns null when no rule is configured for the bid version, an
                    // empty list when the rule is "not lower than the tender", and otherwise the
                    // list of tender versions allowed.
                    List<string> arry = VerConfigSg.GetFileVersionForCheckTbwjAndZbwjAgreement(new VerInfo() { dataVersion = _zbInfo.version.dataVersion, fileVersion = _zbInfo.version.fileVersion });
                    if (arry == null)
                    {
                        // With no rule configured, both the standard and the application version
                        // must match the tender exactly.
                        if (zb_dataVersion != _zbInfo.version.dataVersion)
                        {
                            sb.AppendLine(string.Format("投标文件的标准文本版本号（{0}）与选入的招标文件的标准文本版本号（{1}）需保持一致", _zbInfo.version.dataVersion, zb_dataVersion));
                            err = false;
                        }
                        if (zb_fileVersion != _zbInfo.version.fileVersion)
                        {
                            sb.AppendLine(string.Format("投标文件的应用文本版本号（{0}）与选入的招标文件的应用文本版本号（{1}）需保持一致", _zbInfo.version.fileVersion, zb_fileVersion));
                            err = false;
                        }
                    }
                    else if (arry.Count == 0)
                    {
                        //投标文件版本需大于等于招标文件版本
                        if (CheckHelper.FileVersionDbForYs(_zbInfo.version.dataVersion, zb_dataVersion) < 0)
                        {
                            sb.AppendLine(string.Format("投标文件的标准文本版本号（{0}）不能低于选入的招标文件的标准文本版本号（{1}）", _zbInfo.version.dataVersion, zb_dataVersion));
                            err = false;
                        }
                    }
                    else
                    {
                        // The allowed list is matched by exact string against the tender's
                        // standard version.
                        if (!arry.Contains(zb_dataVersion))
                        {
                            //允许的版本不包含招标文件版本时，需报错
                            sb.AppendLine(string.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", zb_dataVersion, _zbInfo.version.dataVersion, string.Join("、", arry)));
                            err = false;
                        }
                    }
                    #endregion 
                    #endregion
                }

                // The bid's report code and section number must equal the values read from the
                // tender; values the tender read never set keep their initial defaults in this
                // comparison.
                if (_zbInfo.ReportCode != zb_bjbh)
                {
                    sb.AppendLine(string.Format("数据项【报建编号CT01000001（{0}）】 与选入的招标文件下数据项【报建编号CZ01010073（{1}）】不一致", _zbInfo.ReportCode, zb_bjbh));
                    err = false;
                }
                if (_zbInfo.BidSectionNo != zb_bdh)
                {
                    sb.AppendLine(string.Format("数据项【标段号CT01000002（{0}）】 与选入的招标文件下数据项【标段号CZ01010074（{1}）】不一致", _zbInfo.BidSectionNo, zb_bdh));
                    err = false;
                }
            }
            #endregion 当前投标文件

            // Like CheckOther, the method returns "000" when err stayed true and "B002" otherwise.
            msg = sb.ToString();
            return err ? "000" : "B002";
        }


        #endregion 投标业务对象
    }
}
