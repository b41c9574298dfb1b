/*
 * Validates the XML data of construction tender (WjType.CZB) and bid (WjType.CTB) packages against
 * business rules that span several fields. It builds the list of parties who must sign, checks
 * rules between data items and tables, and checks the bill-of-quantities tables, their totals and
 * their GUID links. It also checks the unpacked folder and file layout, and checks that a bid
 * agrees with the tender file it was made for. The public checks CheckOther, CheckOtherForGCLQD,
 * CheckFileName and CheckXmyzx each start with err true. As rules fail they append readable
 * messages and clear err, then return WordConfig.code_CheckFail or code_Success. Data items are
 * xmlName_sjx elements keyed by the xmlAttribute_sjxdm attribute; data tables are xmlName_shuzib
 * elements whose xmlName_hangzib rows hold xmlName_lieshuzib column cells.
 */
using Selrivik.EbidFile.Config;
using Selrivik.EbidFile.Dict;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.QdCheck;
using Selrivik.EbidFile.Validate;
using Selrivik.EbidFile.ValidateData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.IO;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// Holds no instance state apart from one constant, so each method works only on its arguments
    /// and one instance can serve any number of packages.
    /// </summary>
    public class CheckOtherBussinessSgForGL : Business.ICheckOther
    {
        /// <summary>
        /// Message text for a code field: an 18-digit unified social credit code, or an
        /// organisation code written with a "-".
        /// </summary>
        public const string Error_LENGTH_JGDMORXYDM = "填写统一社会信用代码时，该数据项的值为18位数字，如“000000000000000000”；填写组织机构代码时，该数据项的值为为含有“-”的字符串，如“00000000-0”";

        /// <summary>
        /// 根据施工文件获取需要盖章的信息：
        /// 招标文件：
        /// 1、招标人的电子印章是根据数据项CZ07000002、CZ07000003的值来选用的。
        /// 2、招标代理机构的电子印章是根据数据项CZ07000004、CZ07000005的值来选用的。
        /// 3、招标项目负责人的电子印章是根据数据项CZ07000006、CZ07000008的值来选用的。
        /// 4、造价工程师的电子印章是根据数据项CZ07000009、CZ07000011的值来选用的。
        /// 投标文件：
        /// 1、投标人的电子印章是根据数据列CT0702001202、CT0702001203的值来选用的。
        /// 2、法定代表人的电子印章是根据数据列CT0702001204、CT0702001206的值来选用的。
        /// 3、投标项目负责人的电子印章是根据数据列CT0702001401、CT0702001403的值来选用的。
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="packInfo"></param>
        /// <param name="isNoZbr"></param>
        /// <returns></returns>
        public List<SignerInfo> GetLstSigner(List<XElement> dataList, PackageInfo packInfo, bool isNoZbr)
        {
            // Signers are added in a fixed order. For tenders the order is the tenderer entries,
            // the agency, the project lead and the cost engineer. For bids it is the bidder and
            // then its legal representative for each member row, followed by every project lead.
            // Any other package type returns the empty list.
            List<SignerInfo> signerList = new List<SignerInfo>();

            // el and si are reused by every block below; each block creates a new SignerInfo
            // before filling it, so no signer shares an object with another.
            XElement el = null;
            SignerInfo si = null;


            // zbrCode and zbrdmCode carry the company name and code that the individual tender
            // signers are attached to. They stay empty when neither a tenderer nor an agency is
            // found.
            if (packInfo.PackageType == WjType.CZB) {
                string zbrCode = "";
                string zbrdmCode = "";
                // Each lookup reads the code attribute through .Value, so an item element that
                // lacks the attribute throws a NullReferenceException instead of being skipped.
                el = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07000002").FirstOrDefault();
                // isNoZbr suppresses the tenderer entries entirely, which also leaves the
                // individual signers' affiliation to the agency block alone.
                if (!isNoZbr && el != null) {
                    XElement el_zbrdm = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07000003").FirstOrDefault();
                    // Names and codes are parallel comma-separated lists matched by position.
                    // Split always yields at least one entry, so an empty name value still gives
                    // one empty name.
                    List<string> lst_zbr = el.Value.Split(',').ToList();
                    List<string> lst_zbrdm = new List<string>();
                    if (el_zbrdm != null) {
                        lst_zbrdm = el_zbrdm.Value.Split(',').ToList();
                    }

                    //招标文件招标人授权代理人可为多个
                    if (lst_zbr.Count == lst_zbrdm.Count) {
                        // Tenderers are only added when both lists have the same length. For
                        // example, names "A,B" with codes "1,2" give two signers (A/1 and B/2).
                        // Names "A,B" with codes "1", or with CZ07000003 missing (zero codes),
                        // give none.
                        for (int i = 0; i < lst_zbr.Count; i++) {
                            si = new SignerInfo();
                            si.SigningMethod = "招标人";
                            si.SignerName = lst_zbr[i];
                            si.SignerCode = lst_zbrdm[i];
                            si.SignerIdentifier = "";
                            si.SignerType = "企业";
                            si.SignaturePosition = "";
                            signerList.Add(si);

                            //第一个给项目负责人和造价工程师
                            if (i == 0) {
                                // Only the first tenderer becomes the default affiliation for the
                                // project lead and the cost engineer.
                                zbrCode = si.SignerName;
                                zbrdmCode = si.SignerCode;
                            }
                        }
                    }
                }

                //招标代理机构
                el = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07000004").FirstOrDefault();
                // An agency item with an empty value adds no signer and keeps the tenderer
                // affiliation.
                if (el != null && !string.IsNullOrEmpty(el.Value)) {
                    si = new SignerInfo();
                    si.SigningMethod = "招标代理机构";
                    si.SignerName = el.Value;
                    // The agency's code comes from CZ07000005; when that item is absent SignerCode
                    // is not assigned, and that value is then copied into the affiliation code
                    // below.
                    el = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07000005").FirstOrDefault();
                    if (el != null) {
                        si.SignerCode = el.Value;
                    }
                    si.SignerIdentifier = "";
                    si.SignerType = "企业";
                    si.SignaturePosition = "";
                    signerList.Add(si);
                    // A present agency replaces the tenderer as the affiliation of the individual
                    // signers that follow, so this block has to run before the project lead and
                    // cost engineer blocks.
                    zbrCode = si.SignerName;
                    zbrdmCode = si.SignerCode;
                }

                //项目负责人
                el = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07000006").FirstOrDefault();
                // The project lead is added whenever CZ07000006 exists, even with an empty value;
                // SignerCode is only assigned when CZ07000008 is present.
                if (el != null) {
                    si = new SignerInfo();
                    si.AffiliatedCompanyName = zbrCode;
                    si.AffiliatedCreditCode = zbrdmCode;

                    si.SignerName = el.Value;
                    si.SigningMethod = "招标项目负责人";
                    si.SignerIdentifier = "";
                    el = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07000008").FirstOrDefault();
                    if (el != null) {
                        si.SignerCode = el.Value;
                    }
                    si.SignerType = "个人";
                    si.SignaturePosition = "";
                    signerList.Add(si);
                }

                //造价工程师
                el = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07000009").FirstOrDefault();
                // Same pattern as the project lead, using CZ07000009 for the name and CZ07000011
                // for the code, with the same affiliation.
                if (el != null) {
                    si = new SignerInfo();
                    si.AffiliatedCompanyName = zbrCode;
                    si.AffiliatedCreditCode = zbrdmCode;

                    si.SignerName = el.Value;
                    si.SigningMethod = "造价工程师";
                    si.SignerIdentifier = "";
                    el = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07000011").FirstOrDefault();
                    if (el != null) {
                        si.SignerCode = el.Value;
                    }
                    si.SignerType = "个人";
                    si.SignaturePosition = "";
                    signerList.Add(si);
                }
            }
            //投标
            else if (packInfo.PackageType == WjType.CTB) {
                string tbrCode = "";
                string tbrdmCode = "";

                // For bids only the first CT07020012 member table is read; each of its rows
                // produces two signers, the bidder company and its legal representative.
                el = dataList.Where(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == "CT07020012").FirstOrDefault();
                if (el != null) {
                    IEnumerable<XElement> lst_row = el.Elements(WordConfig.xmlName_hangzib);
                    XElement el_fddbr = null;
                    foreach (XElement row in lst_row) {
                        si = new SignerInfo();
                        si.SigningMethod = "投标人";
                        // Cells are matched by their own code attribute inside the row, so the
                        // order of columns in the XML does not matter, and a missing cell leaves
                        // that property unassigned.
                        el_fddbr = row.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CT0702001202");
                        if (el_fddbr != null) {
                            si.SignerName = el_fddbr.Value;
                        }
                        si.SignerIdentifier = "";
                        el_fddbr = row.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CT0702001203");
                        if (el_fddbr != null) {
                            si.SignerCode = el_fddbr.Value;
                        }
                        si.SignerType = "企业";
                        si.SignaturePosition = "";
                        signerList.Add(si);

                        // The project leads' affiliation comes from the single member when there
                        // is one row. Otherwise it comes from a row whose CT0702001207 is "是". If
                        // several rows say "是" the last one wins, and if none does the affiliation
                        // stays empty.
                        if (lst_row.Count() == 1) {
                            tbrCode = si.SignerName;
                            tbrdmCode = si.SignerCode;
                        }
                        else {
                            el_fddbr = row.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CT0702001207");
                            if(el_fddbr!=null && el_fddbr.Value == "是") {
                                tbrCode = si.SignerName;
                                tbrdmCode = si.SignerCode;
                            }
                        }

                        //法定代表人
                        si = new SignerInfo();
                        // The legal representative belongs to its own row's company. When
                        // CT0702001202 is present the signing method becomes the company name
                        // followed by "法定代表人", for example "X公司法定代表人".
                        si.SigningMethod = "法定代表人";
                        el_fddbr = row.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CT0702001202");
                        if (el_fddbr != null) {
                            si.AffiliatedCompanyName = el_fddbr.Value;
                            si.SigningMethod = si.AffiliatedCompanyName + "法定代表人";
                        }
                        el_fddbr = row.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CT0702001203");
                        if (el_fddbr != null) {
                            si.AffiliatedCreditCode = el_fddbr.Value;
                        }
                        el_fddbr = row.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CT0702001204");
                        if (el_fddbr != null) {
                            si.SignerName = el_fddbr.Value;
                        }
                        si.SignerIdentifier = "";
                        el_fddbr = row.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CT0702001206");
                        if (el_fddbr != null) {
                            si.SignerCode = el_fddbr.Value;
                        }
                        si.SignerType = "个人";
                        si.SignaturePosition = "";
                        signerList.Add(si);
                    }
                }

                // Each CT07020014 row becomes a project-lead signer tied to the affiliation chosen
                // from the member list; when the member table is absent that affiliation is the
                // empty string.
                el = dataList.Where(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == "CT07020014").FirstOrDefault();
                if (el != null) {
                    IEnumerable<XElement> lst_row = el.Elements(WordConfig.xmlName_hangzib);
                    XElement el_fzr = null;
                    foreach (XElement row in lst_row) {
                        si = new SignerInfo();
                        si.SigningMethod = "项目负责人";
                        si.AffiliatedCompanyName = tbrCode;
                        si.AffiliatedCreditCode = tbrdmCode;

                        el_fzr = row.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CT0702001401");
                        if (el_fzr != null) {
                            si.SignerName = el_fzr.Value;
                        }
                        si.SignerIdentifier = "";
                        el_fzr = row.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CT0702001403");
                        if (el_fzr != null) {
                            si.SignerCode = el_fzr.Value;
                        }
                        si.SignerType = "个人";
                        si.SignaturePosition = "";
                        signerList.Add(si);
                    }
                }

            }

            return signerList;
        }

        /// <summary>
        /// 针对施工特有的其他检验
        /// </summary>
        /// <param name="dataList"></param>
        /// <returns></returns>
        public string CheckOther(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo, out bool err, out StringBuilder errMsg, out bool isNotZbr)
        {
            // isNotZbr is always returned as false here. err is only ever cleared, never set back,
            // and every failed rule appends its own text, so one call reports all failures
            // together.
            isNotZbr = false;
            err = true;
            errMsg = new StringBuilder();
            List<XElement> lstTable = null;
            XElement el = null;
            string msg = "";

            // lstZw holds the ten specialties accepted for project-lead qualifications. The ^ and
            // $ anchors around the alternation make the pattern accept only a whole value, so
            // "建筑工程" passes but "建筑工程施工" does not.
            List<string> lstZw = new List<string>() { "建筑工程", "公路工程", "铁路工程", "民航机场工程", "港口与航道工程", "水利水电工程", "市政公用工程", "通信与广电工程", "矿业工程", "机电工程" };
            string zwLj = "^(" + string.Join("|", lstZw) + ")$";//建筑工程、公路工程、铁路工程、民航机场工程、港口与航道工程、水利水电工程、市政公用工程、通信与广电工程、矿业工程、机电工程
            string zwRegex_zb = "";//施工企业资质类别
            string zwRegex_tb = "";//中华人民共和国交通运输部颁布的资质类别

            //施工企业资质等级定义
            string zzDjPattern = "^(特级|一级|二级|三级|不分级)$";
            //中华人民共和国交通部颁布的资质等级定义
            string jtDjPattern = "^(甲级|乙级|不分级)$";

            // otherQuaName is the placeholder publisher value that is accepted only on tenders
            // flagged by isYgjProject; for such rows category, grade and catalogue checks are
            // skipped.
            string otherQuaName = "非住建部";//中华人民共和国住房和城乡建设部
            bool isYgjProject = false;

            // isYgjProject is set only when CZ07010013 holds exactly 8 characters. Any other
            // length, or an absent item, treats the tender as a general project in the
            // qualification checks below.
            if (packInfo.PackageType == WjType.CZB) {
                el = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07010013").FirstOrDefault();
                if (el != null && !string.IsNullOrEmpty(el.Value) && el.Value.Length == 8) {
                    isYgjProject = true;
                }

                //如果CZ07000004 有值，CZ07000005必填
                if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07000004" && !string.IsNullOrEmpty(c.Value)) > 0) {
                    // A non-empty agency item CZ07000004 makes these four items mandatory;
                    // CheckSjxBwk reports each one that has no non-empty occurrence.
                    CheckSjxBwk("CZ07000005", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("CZ07020042", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("CZ07010034", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("CZ07010035", dataList, validateConfig, ref errMsg, ref err);
                }

                //证件类型为“身份证”时，证件号必须为身份证
                if (!CheckOtherBussiness.CheckSfzCdForSjx("CZ07000007", "CZ07000008", dataList, validateConfig, errMsg)) err = false;

                //证件类型为“身份证”时，证件号必须为身份证
                if (!CheckOtherBussiness.CheckSfzCdForSjx("CZ07000010", "CZ07000011", dataList, validateConfig, errMsg)) err = false;

                //是否联合体的值为是时，联合体模式必填，否则填空
                if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07010115" && c.Value == "是") > 0) {
                    // The consortium items form a chain. CZ07010115 = "是" requires CZ07010116,
                    // otherwise CZ07010116 must be empty. The same rule links CZ07010116 = "是" to
                    // CZ07010117, and CZ07010117 = "联合体/分包预留" to CZ07010118. A later link that is
                    // left empty when it should be empty passes.
                    CheckSjxBwk("CZ07010116", dataList, validateConfig, ref errMsg, ref err);
                }
                else {
                    if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07010116" && !string.IsNullOrEmpty(c.Value)) > 0) {
                        // The message for a field that should have been left empty comes from its
                        // configuration through GetCheckDataInfo with "2"; a failed configuration
                        // lookup is reported through msg, and the check fails either way.
                        Data dataItem = CheckHelper.GetColumnValidateData("CZ07010116", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                            errMsg.AppendLine(msg);
                        if (dataItem != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItem, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }

                if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07010116" && c.Value == "是") > 0) {
                    CheckSjxBwk("CZ07010117", dataList, validateConfig, ref errMsg, ref err);
                }
                else {
                    if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07010117" && !string.IsNullOrEmpty(c.Value)) > 0) {
                        Data dataItem = CheckHelper.GetColumnValidateData("CZ07010117", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                            errMsg.AppendLine(msg);
                        if (dataItem != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItem, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }

                if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07010117" && c.Value == "联合体/分包预留") > 0) {
                    CheckSjxBwk("CZ07010118", dataList, validateConfig, ref errMsg, ref err);
                }
                else {
                    if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07010118" && !string.IsNullOrEmpty(c.Value)) > 0) {
                        Data dataItem = CheckHelper.GetColumnValidateData("CZ07010118", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                            errMsg.AppendLine(msg);
                        if (dataItem != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItem, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }

                string pbbf = "", pbbfName = "";
                //评标办法
                el = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CP210008").FirstOrDefault();
                // The evaluation method is inferred from which marker item is present, not from
                // its value. CP210008, CP220003, CP230008 and CP240008 are tried in that order,
                // and the first one found sets pbbf and pbbfName. With none present both stay
                // empty, so any non-empty CZ07030120 or CZ07030054 fails the comparison below.
                XElement el_1 = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CP220003").FirstOrDefault();
                XElement el_2 = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CP230008").FirstOrDefault();
                XElement el_3 = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CP240008").FirstOrDefault();
                if (el != null) {
                    pbbf = "CP21";
                    pbbfName = "合理低价法";
                }
                else if (el_1 != null) {
                    pbbf = "CP22";
                    pbbfName = "技术评分最低标价法";
                }
                else if (el_2 != null) {
                    pbbf = "CP23";
                    pbbfName = "综合评分法";
                }
                else if (el_3 != null) {
                    pbbf = "CP24";
                    pbbfName = "经评审的最低投标价法";
                }
                el = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07030120").FirstOrDefault();
                if (el != null) {
                    // CZ07030120 must equal the inferred code exactly; for example a file
                    // containing CP230008 but no CP210008 or CP220003 must give "CP23".
                    if (el.Value != pbbf) {
                        errMsg.AppendLine("数据项【评标办法编号（CZ07030120）】的值（" + el.Value + "）应与{CZ07030053}中定义的评标办法保持一致（" + pbbf + "）。");
                        err = false;
                    }
                }
                el = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07030054").FirstOrDefault();
                if (el != null) {
                    if (el.Value != pbbfName) {
                        errMsg.AppendLine("数据项【评标办法名称（CZ07030054）】的值（" + el.Value + "）应与{CZ07030053}中定义的评标办法保持一致（" + pbbfName + "）。");
                        err = false;
                    }
                }
                //未启用的评标办法直接返回错误
                if (pbbf == "CP21" || pbbf == "CP24") {
                    // CP21 and CP24 are recognised but rejected as not enabled, in addition to any
                    // mismatch reported above.
                    errMsg.AppendLine("评标办法“" + pbbfName + "”未启用");
                    err = false;
                }


                //不和谐场景一：企业资质标准中暂估价工程施工发包的企业资质和人员资格标准发布机构是住建部时，获取招标文件的类别可选专业承包资质和施工总承包资质；其他情况只能选专业承包资质
                SGZZHelper szZz = new SGZZHelper(packInfo.verInfo.dataVersion);

                //投标人资质要求
                lstTable = dataList.Where(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == "CZ07010025").ToList();
                // SGZZHelper is built for the package's data version and supplies the
                // qualification catalogue for the category lists and for FindZZ. The three strings
                // hold one row's publisher, category and grade; they are reused for the
                // project-lead table, where the third column is a specialty.
                string xmlzsgy_zgbm_dm = "";//资质和人员资格标准发布机构名称
                string xmlzsgy_lb_dm = "";//类别
                string xmlzsgy_dj_dm = "";//等级
                //公路养护作业单位资质类别
                List<string> lstJz = new List<string>() { "公路养护作业单位资质路基路面养护", "公路养护作业单位资质桥梁养护", "公路养护作业单位资质隧道养护", "公路养护作业单位资质交通安全设施养护" };
                // First throws if the catalogue has no item of ZZType 1. yghtzz holds all its
                // ZZType 2 children, and yghzjzz the subset in group "zycb", the only categories
                // allowed on isYgjProject tenders whose publisher is not the transport ministry.
                ZZItem xmll = szZz.SgZZList.First(c => c.ZZType == 1);
                List<string> yghtzz = xmll.ChildItems.Where(c => c.ZZType == 2).Select(c => c.ZZName).ToList();
                List<string> yghzjzz = xmll.ChildItems.Where(c => c.ZZType == 2 && c.ZZGroup == "zycb").Select(c => c.ZZName).ToList();
                // Both category patterns are exact-match alternations like zwLj: zwRegex_zb covers
                // the catalogue names and zwRegex_tb the four highway maintenance categories in
                // lstJz.
                zwRegex_zb = "^(" + string.Join("|", yghtzz) + ")$";
                zwRegex_tb = "^(" + string.Join("|", lstJz) + ")$";

                // Every CZ07010025 table is checked, and a table without rows is skipped without
                // any message.
                foreach (XElement el_tb in lstTable) {
                    //数据行只有大于0的才有效
                    if (el_tb.Elements(WordConfig.xmlName_hangzib).Count() > 0) {
                        // The three column values are reset for each row, so a missing column
                        // counts as empty instead of keeping the previous row's value.
                        foreach (XElement tb in el_tb.Elements(WordConfig.xmlName_hangzib)) {
                            xmlzsgy_zgbm_dm = "";
                            xmlzsgy_lb_dm = "";
                            xmlzsgy_dj_dm = "";
                            el = tb.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CZ0701002502");
                            if (el != null) {
                                xmlzsgy_zgbm_dm = el.Value;
                                //非暂估价项目发布机构不能为“非住建部”
                                if (!isYgjProject && xmlzsgy_zgbm_dm == otherQuaName) {
                                    // General projects may not use otherQuaName as publisher.
                                    errMsg.AppendLine("数据表【投标人资质要求-资质要求（CZ07010025）】下的数据列【企业资质和人员资格标准发布机构名称（CZ0701002502）】验证不通过：总包项目本值不能为“" + otherQuaName + "”");
                                    err = false;
                                }
                                //总包项目发布机构为住建部或交通部
                                if ((!isYgjProject || (isYgjProject && xmlzsgy_zgbm_dm != otherQuaName)) && xmlzsgy_zgbm_dm != "中华人民共和国住房和城乡建设部" && xmlzsgy_zgbm_dm != "中华人民共和国交通运输部") {
                                    // Every publisher other than the two ministry names is
                                    // rejected, except otherQuaName on an isYgjProject tender. For
                                    // example, "非住建部" on an isYgjProject tender passes both tests,
                                    // while on a general tender it gets both messages.
                                    errMsg.AppendLine("数据表【投标人资质要求-资质要求（CZ07010025）】下的数据列【企业资质和人员资格标准发布机构名称（CZ0701002502）】验证不通过：数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（中华人民共和国住房和城乡建设部、中华人民共和国交通运输部） 枚举值参见：H.3.3企业资质和人员资格标准发布机构名称定义。若为暂估价项目，且企业资质和人员资格标准发布机构不是住建部，则该项的值填为“" + otherQuaName + "”。");
                                    err = false;
                                }
                            }
                            // The category is only validated when the publisher is not
                            // otherQuaName. A transport-ministry publisher uses the maintenance
                            // categories; any other value, including a missing publisher column,
                            // uses the catalogue categories.
                            el = tb.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CZ0701002503");
                            if (el != null) {
                                xmlzsgy_lb_dm = el.Value;
                                if (xmlzsgy_zgbm_dm != otherQuaName) {
                                    if (xmlzsgy_zgbm_dm == "中华人民共和国交通运输部") {
                                        if (!CheckHelper.IsMatch(xmlzsgy_lb_dm, zwRegex_tb)) {
                                            errMsg.AppendLine("数据表【投标人资质要求-资质要求（CZ07010025）】下数据列【类别（CZ0701002503）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（" + string.Join("、", lstJz) + "） 枚举值参见：H.3.4 中华人民共和国交通运输部颁布的资质类别定义。");
                                            err = false;
                                        }
                                    }
                                    else {
                                        // For isYgjProject tenders the category must also be in
                                        // yghzjzz, so a catalogue category outside group "zycb"
                                        // fails even though it matches the pattern.
                                        if (!CheckHelper.IsMatch(xmlzsgy_lb_dm, zwRegex_zb) || (isYgjProject && !yghzjzz.Contains(xmlzsgy_lb_dm))) {
                                            errMsg.AppendLine("数据表【投标人资质要求-资质要求（CZ07010025）】下数据列【类别（CZ0701002503）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（" + string.Join("、", yghtzz) + "） 枚举值参见：H.3.4 施工企业资质类别定义；若为暂估价工程项目，且{CZ0701002502}的值为“中华人民共和国住房和城乡建设部”，则该数据项的值仅能为专业承包资质。");
                                            err = false;
                                        }
                                    }
                                }
                            }
                            el = tb.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CZ0701002504");
                            if (el != null) {
                                xmlzsgy_dj_dm = el.Value;
                                // Grades follow the same split: 甲级, 乙级 or 不分级 for the transport
                                // ministry, and 特级 to 三级 or 不分级 for every other publisher value.
                                if (xmlzsgy_zgbm_dm != otherQuaName) {
                                    if (xmlzsgy_zgbm_dm == "中华人民共和国交通运输部") {
                                        if (!CheckHelper.IsMatch(xmlzsgy_dj_dm, jtDjPattern)) {
                                            errMsg.AppendLine("数据表【投标人资质要求-资质要求（CZ07010025）】下数据列【等级（CZ0701002504）】检验失败，数据格式：需必填 数据类型（string） 数据长度（10） 枚举：（甲级、乙级、不分级） 枚举值参见：H.3.5中华人民共和国交通运输部颁布的资质等级定义。");
                                            err = false;
                                        }
                                    }
                                    else {
                                        if (!CheckHelper.IsMatch(xmlzsgy_dj_dm, zzDjPattern)) {
                                            errMsg.AppendLine("数据表【投标人资质要求-资质要求（CZ07010025）】下数据列【等级（CZ0701002504）】检验失败，数据格式：需必填 数据类型（string） 数据长度（10） 枚举：（特级、一级、二级、三级、不分级） 枚举值参见：H.3.5施工企业资质等级定义。");
                                            err = false;
                                        }
                                    }
                                }
                            }
                            // Apart from the otherQuaName case, the publisher, category and grade
                            // must form a combination known to the catalogue; FindZZ gets true
                            // here and false for the project-lead table below.
                            if (xmlzsgy_zgbm_dm != otherQuaName) {
                                if (!szZz.FindZZ(xmlzsgy_zgbm_dm, xmlzsgy_lb_dm, xmlzsgy_dj_dm, true))
                                {
                                    errMsg.AppendLine("数据表【投标人资质要求-资质要求（CZ07010025）】下的数据列【企业资质和人员资格标准发布机构名称（CZ0701002502）】、【类别（CZ0701002503）】、【等级（CZ0701002504）】对应关系不符合企业资质标准");
                                    err = false;
                                }
                            }
                        }
                    }
                }

                //投标人在招标文件中的项目负责人资格要求
                lstTable = dataList.Where(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == "CZ07010027").ToList();
                // Project-lead rows whose category column is "其他证书" are skipped. Every other row,
                // including one with no category column, must have a CZ0701002704 value from lstZw
                // and a combination FindZZ accepts.
                foreach (XElement fzr in lstTable) {
                    //数据行只有大于0的才有效
                    if (fzr.Elements(WordConfig.xmlName_hangzib).Count() > 0) {
                        foreach (XElement tb in fzr.Elements(WordConfig.xmlName_hangzib)) {
                            xmlzsgy_zgbm_dm = "";
                            xmlzsgy_lb_dm = "";
                            xmlzsgy_dj_dm = "";
                            el = tb.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CZ0701002702");
                            if (el != null) xmlzsgy_zgbm_dm = el.Value;
                            el = tb.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CZ0701002703");
                            if (el != null) xmlzsgy_lb_dm = el.Value;
                            el = tb.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CZ0701002704");
                            if (el != null) xmlzsgy_dj_dm = el.Value;

                            if (xmlzsgy_lb_dm != "其他证书") {
                                if (!CheckHelper.IsMatch(xmlzsgy_dj_dm, zwLj)) {
                                    errMsg.AppendLine("数据表【项目负责人资格要求-资格要求（CZ07010027）】下数据列【专业（CZ0701002704）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（建筑工程、公路工程、铁路工程、民航机场工程、港口与航道工程、水利水电工程、市政公用工程、通信与广电工程、矿业工程、机电工程） 枚举值参见：H.3.7项目负责人注册专业定义。当{CZ0701002703}的值为“中华人民共和国一级建造师执业资格证书”时，该项枚举值参见“中华人民共和国住房和城乡建设部颁布的一级注册建造师专业定义”；当{ CZ0701002703}的值为“中华人民共和国二级建造师执业资格证书”时，该项枚举值参见“上海市住房和城乡建设委员会颁布的二级注册建造师专业定义”；当{CZ0701002703}为其他值时，该项的值可以自行填写，无枚举项。");
                                    err = false;
                                }

                                //资格标准发布机构名称、类别、专业须符合项目负责人资格标准
                                if (!szZz.FindZZ(xmlzsgy_zgbm_dm, xmlzsgy_lb_dm, xmlzsgy_dj_dm, false)) {
                                    // The catalogue check runs even when the specialty already
                                    // failed, so one row can produce two messages.
                                    errMsg.AppendLine("数据表【项目负责人资格要求-资格要求（CZ07010027）】下的数据列【资格标准发布机构名称（CZ0701002702）】、【类别（CZ0701002703）】、【专业（CZ0701002704）】对应关系不符合项目负责人资格标准");
                                    err = false;
                                }
                            }
                        }
                    }
                }

                //CZ07010031、CZ07010037、CZ07010039、CZ07020043有值时必须包含规定的文字说明
                string tsnr = "通过上海市公共资源交易平台建设工程招投标分平台（上海市建设工程交易服务中心官网：http://www.shcpe.cn）下载招标文件";
                // Each of the four items, when non-empty, must contain the fixed platform text as
                // a substring; extra text around it is allowed, and an empty or missing item is
                // not checked.
                if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07010031" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains(tsnr)) > 0) {
                    errMsg.AppendLine("数据项【获取招标文件方式（CZ07010031）】的值应为：" + tsnr);
                    err = false;
                }

                tsnr = "将电子投标文件递交至上海市公共资源交易平台建设工程招投标分平台（上海市建设工程交易服务中心官网：http://www.shcpe.cn）";
                if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07010037" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains(tsnr)) > 0) {
                    errMsg.AppendLine("数据项【递交投标文件方式（CZ07010037）】的值应为：" + tsnr);
                    err = false;
                }

                tsnr = "上海市公共资源交易平台建设工程招投标分平台（上海市建设工程交易服务中心官网：http://www.shcpe.cn）";
                if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07010039" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains(tsnr)) > 0) {
                    errMsg.AppendLine("数据项【开标地点（CZ07010039）】的值应为：" + tsnr);
                    err = false;
                }

                tsnr = "上海市公共资源交易平台建设工程招投标分平台（上海市建设工程交易服务中心官网：http://www.shcpe.cn）";
                if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07020043" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains(tsnr)) > 0) {
                    errMsg.AppendLine("数据项【招投标交易场所（CZ07020043）】的值应为：" + tsnr);
                    err = false;
                }

                // CZ07030120 selects the codes for the safety and civilised-construction fee rate
                // before and after the discount. For CP22 and CP23 it also selects a detailed
                // evaluation table and its display name; any other value leaves all four strings
                // empty.
                string xxpsbCode = "";
                string xxpsbName = "";
                string aqwmfhdzqCode = "";
                string aqwmfhdzhCode = "";

                // The code is read again from CZ07030120 itself, so the fee and table checks
                // follow what the file states even when it disagreed with the inferred method
                // above.
                el = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07030120").FirstOrDefault();
                if (el != null) {
                    if (el.Value == "CP21") {
                        aqwmfhdzqCode = "CP210005";
                        aqwmfhdzhCode = "CP210006";
                    }
                    else if (el.Value == "CP22") {
                        aqwmfhdzqCode = "CP220007";
                        aqwmfhdzhCode = "CP220008";
                        xxpsbCode = "CP220002";
                        xxpsbName = "第一阶段（商务及技术文件）详细评审";
                    }
                    else if (el.Value == "CP23") {
                        aqwmfhdzqCode = "CP230005";
                        aqwmfhdzhCode = "CP230006";
                        xxpsbCode = "CP230009";
                        xxpsbName = "第一阶段、第二阶段详细评审标准（二）";
                    }
                    else if (el.Value == "CP24") {
                        aqwmfhdzqCode = "CP240005";
                        aqwmfhdzhCode = "CP240006";
                    }

                    // The rate before the discount must be filled before the discounted rate is
                    // compared; an empty value on either side skips the comparison.
                    el = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == aqwmfhdzqCode).FirstOrDefault();
                    if (el != null && !string.IsNullOrEmpty(el.Value)) {
                        // The discounted rate must equal the undiscounted one times 0.9, rounded
                        // to 2 places with halves away from zero. For example, 2.35 × 0.9 = 2.115
                        // rounds to 2.12, so 2.12 passes and 2.11 fails. decimal.Parse throws on
                        // non-numeric text.
                        decimal decAqwmfh = Math.Round(decimal.Parse(el.Value) * 0.9M, 2, MidpointRounding.AwayFromZero);
                        el = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == aqwmfhdzhCode).FirstOrDefault();
                        if (el != null && !string.IsNullOrEmpty(el.Value)) {
                            if (decAqwmfh != decimal.Parse(el.Value)) {
                                errMsg.AppendLine("数据项【安全防护、文明施工措施费率（打折后）（" + aqwmfhdzhCode + "）】的值应等于{" + aqwmfhdzqCode + "}的值乘以90%。");
                                err = false;
                            }
                        }
                    }

                    //详细评审表分值上下限
                    if (!string.IsNullOrEmpty(xxpsbCode)) {
                        // For CP22 and CP23 every row of the detailed evaluation table must keep
                        // each lower bound at or below its upper bound.
                        lstTable = dataList.Where(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == xxpsbCode).ToList();
                        foreach (XElement xxpsb in lstTable) {
                            //数据行只有大于0的才有效
                            if (xxpsb.Elements(WordConfig.xmlName_hangzib).Count() > 0) {
                                foreach (XElement tb in xxpsb.Elements(WordConfig.xmlName_hangzib)) {
                                    // CheckFzSxx takes the upper bound code first: suffix 04 is
                                    // the factor score's upper bound and 03 its lower; 07 and 06
                                    // do the same for the sub-item score.
                                    if (!CheckFzSxx(xxpsbCode + "04", xxpsbCode + "03", tb)) {
                                        errMsg.AppendLine("数据表【" + xxpsbName + "（" + xxpsbCode + "）】下的数据列【评审因素分值下限（" + xxpsbCode + "03）】的值不能大于【评审因素分值上限（" + xxpsbCode + "04）】");
                                        err = false;
                                    }

                                    if (!CheckFzSxx(xxpsbCode + "07", xxpsbCode + "06", tb)) {
                                        errMsg.AppendLine("数据表【" + xxpsbName + "（" + xxpsbCode + "）】下的数据列【细分项分值下限（" + xxpsbCode + "06）】的值不能大于【细分项分值上限（" + xxpsbCode + "07）】");
                                        err = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CTB) {
                //证件类型为“身份证”时，证件号必须为身份证
                if (!CheckOtherBussiness.CheckSfzCdForSjx("CT07010008", "CT07010009", dataList, validateConfig, errMsg)) err = false;
                //“类型”代码为1、9时，统一社会信用代码证件必须为统一社会信用代码，否则必须为组织机构代码
                if (!CheckOtherBussiness.CheckSfzCdForSjb("CT07020012", "CT0702001205", "CT0702001206", dataList, validateConfig, errMsg)) err = false;
                //证件类型为“身份证”时，证件号必须为身份证
                if (!CheckOtherBussiness.CheckSfzCdForSjb("CT07020014", "CT0702001402", "CT0702001403", dataList, validateConfig, errMsg)) err = false;

                //授权代理人信息“授权代理人姓名（CT07010007）”、“授权代理人身份证（CT07010009）”、“授权代理人证件类型（CT07010008）”、“代理人联系方式（CT07010024）”其中一个有值时，其他项必填
                if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010007" && !string.IsNullOrEmpty(c.Value)) > 0
                    || dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010009" && !string.IsNullOrEmpty(c.Value)) > 0
                    || dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010008" && !string.IsNullOrEmpty(c.Value)) > 0
                    || dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010024" && !string.IsNullOrEmpty(c.Value)) > 0) {

                    // The agent items are all-or-nothing: once any of them holds a value, each
                    // must be non-empty. When CheckHelper.FileVersionDb rates the data version
                    // against C_Ver7_3_2022 as zero or more, the contact item CT07010024 joins the
                    // required group. Only items present but empty are caught, so an absent item
                    // raises nothing.
                    if (Selrivik.EbidFile.Helper.CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver7_3_2022") >= 0) {
                        if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010007" && string.IsNullOrEmpty(c.Value)) > 0
                               || dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010009" && string.IsNullOrEmpty(c.Value)) > 0
                               || dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010008" && string.IsNullOrEmpty(c.Value)) > 0
                               || dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010024" && string.IsNullOrEmpty(c.Value)) > 0) {
                            errMsg.AppendLine("当数据项【授权代理人姓名（CT07010007）】、【授权代理人身份证（CT07010009）】、【授权代理人证件类型（CT07010008）】、【代理人联系方式（CT07010024）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                    else {
                        // Older data versions still let CT07010024 trigger the rule, but only the
                        // three other items must then be filled.
                        if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010007" && string.IsNullOrEmpty(c.Value)) > 0
                              || dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010009" && string.IsNullOrEmpty(c.Value)) > 0
                              || dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010008" && string.IsNullOrEmpty(c.Value)) > 0) {
                            errMsg.AppendLine("当数据项【授权代理人姓名（CT07010007）】、【授权代理人身份证（CT07010009）】、【授权代理人证件类型（CT07010008）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                }

                // The amount CT07040022 and the text CT07040023 are only compared when both are
                // filled.
                XElement el_1 = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07040022").FirstOrDefault();
                XElement el_2 = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07040023").FirstOrDefault();
                if (el_1 != null && !string.IsNullOrEmpty(el_1.Value) && el_2 != null && !string.IsNullOrEmpty(el_2.Value)) {
                    // decimal.Parse throws if CT07040022 is not numeric.
                    decimal val = decimal.Parse(el_1.Value);
                    List<string> lstDw = CheckHelper.GetUpperFromDecimal(val);

                    // CT07040023 must equal one of the strings that
                    // CheckHelper.GetUpperFromDecimal returns for the amount; a mismatch reports
                    // the descriptions of both fields.
                    if (!lstDw.Contains(el_2.Value)) {
                        Data dataItem = CheckHelper.GetColumnValidateData("CT07040022", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                            errMsg.AppendLine(msg);
                        if (dataItem != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItem, validateConfig.EnumDataList, "2", true));
                        dataItem = CheckHelper.GetColumnValidateData("CT07040023", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                            errMsg.AppendLine(msg);
                        if (dataItem != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItem, validateConfig.EnumDataList, "2", true));

                        err = false;
                    }
                }

                // The member table must occur exactly once and hold at least one row; otherwise
                // the member, consortium and commitment checks that follow are skipped.
                if (dataList.Count(c => c.Name == WordConfig.xmlName_shuzib
                && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == "CT07020012") != 1) {
                    errMsg.AppendLine("数据表【投标人成员名单（CT07020012）】 需必填 且唯一");
                    err = false;
                }
                else {
                    // el cannot be null here because exactly one such table was counted.
                    el = dataList.Where(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == "CT07020012").FirstOrDefault();
                    if (el.Elements(WordConfig.xmlName_hangzib).Count() == 0) {
                        errMsg.AppendLine("数据表【投标人成员名单（CT07020012）】 需必填");
                        err = false;
                    }
                    else {
                        // tbdwList collects every member code (CT0702001203) and is the reference
                        // for the duplicate, consortium and commitment checks below.
                        List<string> tbdwList = new List<string>();
                        int countCySfmtdw = 0;
                        foreach (XElement row in el.Elements(WordConfig.xmlName_hangzib).ToList()) {
                            //统计牵头单位数量
                            if (row.Elements(WordConfig.xmlName_lieshuzib).Count(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CT0702001207" && p.Value == "是") > 0) {
                                // A row counts as a lead if any of its CT0702001207 cells equals
                                // "是".
                                countCySfmtdw++;
                            }

                            // A code seen before is reported once per repeat; for example three
                            // rows with the same code give two messages.
                            foreach (XElement lie in row.Elements(WordConfig.xmlName_lieshuzib).Where(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CT0702001203").ToList()) {
                                if (tbdwList.Contains(lie.Value)) {
                                    errMsg.AppendLine("数据表【投标人成员名单（CT07020012）】下的数据列【统一社会信用代码（CT0702001203）】存在重复的值");
                                    err = false;
                                }
                                tbdwList.Add(lie.Value);
                            }
                        }

                        //是否联合体为“是”时
                        if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010010" && c.Value == "是") > 0) {
                            // For a consortium bid (CT07010010 = "是") tbdwList needs at least two
                            // codes (it counts code cells, not rows) and there must be a lead
                            // member.
                            if (tbdwList.Count < 2) {
                                errMsg.AppendLine("当【是否联合体】（CT07010010）的值为是时,数据表【投标人成员名单（CT07020012）】下的数据数需大于一条");
                                err = false;
                            }

                            if (countCySfmtdw == 0) {
                                errMsg.AppendLine("当【是否联合体】（CT07010010）的值为是时,数据表【投标人成员名单（CT07020012）】下需有牵头单位");
                                err = false;
                            }
                        }

                        // More than one lead member is rejected for every bid, consortium or not.
                        if (countCySfmtdw > 1) {
                            errMsg.AppendLine("数据表【投标人成员名单（CT07020012）】下的数据列【是否牵头单位（CT0702001207）】牵头单位不能超过一家");
                            err = false;
                        }

                        // Every CT0702001301 cell of the commitment tables must name a code from
                        // the member list.
                        lstTable = dataList.Where(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == "CT07020013").ToList();
                        //企业投标承诺
                        Data dataItem = CheckHelper.GetTableColumnValidateData("CT07020013", "CT0702001301", validateConfig, out msg);
                        // The description of CT0702001301 is looked up once before the rows and
                        // reused; a failed lookup fails the check even if no row is wrong.
                        if (!string.IsNullOrEmpty(msg)) {
                            errMsg.AppendLine(msg);
                            err = false;
                        }
                        foreach (XElement shuzib in lstTable) {
                            foreach (XElement hang in shuzib.Elements(WordConfig.xmlName_hangzib)) {
                                //投标承诺信息需要相符
                                if (hang.Elements(WordConfig.xmlName_lieshuzib).Count(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CT0702001301" && !tbdwList.Contains(p.Value)) > 0) {

                                    // Each offending row appends the configured description once;
                                    // if the lookup returned no data item, err is cleared without
                                    // a line.
                                    if (dataItem != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItem, validateConfig.EnumDataList, "1", true));
                                    err = false;
                                }
                            }
                        }
                    }
                }

                //拟委任的项目负责人资历表（CT07020014）
                el = dataList.Where(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == "CT07020014").FirstOrDefault();
                // When the leader table is missing, its rules are skipped.
                if (el != null && el.Elements(WordConfig.xmlName_hangzib).Count() > 0) {
                    // Grade "一级" accepts the ten specialties of zwRegex_tb1, grade "二级" only the
                    // six of zwRegex_tb2. Any other grade, or a row missing either cell, is not
                    // checked.
                    string zwRegex_tb1 = "^(建筑工程|公路工程|铁路工程|民航机场工程|港口与航道工程|水利水电工程|市政公用工程|通信与广电工程|矿业工程|机电工程)$";//项目经理建造师专业
                    string zwRegex_tb2 = "^(建筑工程|公路工程|水利水电工程|矿业工程|市政公用工程|机电工程)$";//项目经理建造师专业
                    foreach (XElement hang in el.Elements(WordConfig.xmlName_hangzib).ToList()) {
                        //项目经理建造师等级（CT0702001412）值为一级时，项目经理建造师专业（CT0702001413）必须为 枚举：（建筑工程、公路工程、铁路工程、民航机场工程、港口与航道工程、水利水电工程、市政公用工程、通信与广电工程、矿业工程、机电工程）值为二级时，项目经理建造师专业（CT0702001413）必须为 枚举：（建筑工程、公路工程、水利水电工程、矿业工程、市政公用工程、机电工程）
                        XElement lie_dj = hang.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CT0702001412");
                        if (lie_dj != null) {
                            XElement lie_zy = hang.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == "CT0702001413");
                            if (lie_zy != null) {
                                if (lie_dj.Value == "一级") {
                                    if (!CheckHelper.IsMatch(lie_zy.Value, zwRegex_tb1)) {
                                        errMsg.AppendLine("数据表【拟委任的项目负责人资历表（CT07020014）】下数据列【项目经理建造师专业（CT0702001413）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100）  枚举值参见：H.3.7项目负责人注册专业定义。当{CT0702001412}的值为“一级”时，该项枚举值参见“中华人民共和国住房和城乡建设部颁布的一级注册建造师专业定义”枚举：（建筑工程、公路工程、铁路工程、民航机场工程、港口与航道工程、水利水电工程、市政公用工程、通信与广电工程、矿业工程、机电工程）。");
                                        err = false;
                                    }
                                }
                                else if (lie_dj.Value == "二级") {
                                    if (!CheckHelper.IsMatch(lie_zy.Value, zwRegex_tb2)) {
                                        errMsg.AppendLine("数据表【拟委任的项目负责人资历表（CT07020014）】下数据列【项目经理建造师专业（CT0702001413）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100）  枚举值参见：H.3.7项目负责人注册专业定义。当{CT0702001412}的值为“二级”时，该项枚举值参见“上海市住房和城乡建设委员会颁布的二级注册建造师专业定义”枚举：（建筑工程、公路工程、水利水电工程、矿业工程、市政公用工程、机电工程）。");
                                        err = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Version-specific rules run for both package types whenever the package data version
            // is set. Only C_Ver7_4_2022 and C_Ver7_5_2022 add checks, and any text they return
            // fails the whole check.
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion)) {
                msg = "";
                switch (packInfo.verInfo.dataVersion) {
                    case "C_Ver7_4_2022":
                    case "C_Ver7_5_2022":
                        msg += CheckOtherForV74(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                }

                if (!string.IsNullOrEmpty(msg)) {
                    errMsg.AppendLine(msg);
                    err = false;
                }
            }

            if (!err)
                return WordConfig.code_CheckFail;
            else
                return WordConfig.code_Success;
        }

        /// <summary>
        /// Collects the codes of failing fields into codeList and turns each distinct code into the
        /// configured description; an empty return means these version rules passed. Codes starting
        /// with "CP" would be described from validateConfig_Pbbf, all others from validateConfig.
        /// </summary>
        public string CheckOtherForV74(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder sbMsg = new StringBuilder();
            Data dataItem = null;
            XElement el = null;
            string msg = "";
            List<string> codeList = new List<string>();

            ValidateConfig valuConfig = null;

            if (packInfo.PackageType == WjType.CZB) {
                //设置投标保证金时，投标保证金必填
                if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07020050" && c.Value == "是") > 0) {
                    // With the deposit flag CZ07020050 at "是" the deposit amount CZ07010040 is
                    // required; only a present but empty item is caught.
                    if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07010040" && string.IsNullOrEmpty(c.Value)) > 0)
                        codeList.Add("CZ07010040");
                }

                //投标保证金不得超过控制价的2%
                el = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07010040").FirstOrDefault();
                // The deposit, times 10000, may not exceed 2% of CZ07010021 rounded to 2 places.
                // For example, a value of 1234567.89 gives 24691.3578, rounded to 24691.36. A
                // deposit of 2.4691 (24691) passes, and 2.4692 (24692) fails. Both values must
                // parse as decimals or Parse throws.
                if (el != null && !string.IsNullOrEmpty(el.Value)) {
                    decimal tbbzj = decimal.Parse(el.Value);
                    el = dataList.Where(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07010021").FirstOrDefault();
                    if (el != null && !string.IsNullOrEmpty(el.Value)) {
                        decimal kzj = decimal.Parse(el.Value);
                        if (tbbzj * 10000M > Math.Round(kzj * 0.02M, 2, MidpointRounding.AwayFromZero)) {
                            codeList.Add("CZ07010040");
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CTB) {
                //是否为投标保函
                if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010027" && c.Value == "是") > 0) {
                    // For bids, a guarantee flag CT07010027 of "是" requires CT07010025 and
                    // CT07010026 to be filled.
                    if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010025" && string.IsNullOrEmpty(c.Value)) > 0)
                        codeList.Add("CT07010025");
                    if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010026" && string.IsNullOrEmpty(c.Value)) > 0)
                        codeList.Add("CT07010026");
                }
                else {
                    // Any other flag value, or no flag at all, requires both items to be empty.
                    if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010025" && !string.IsNullOrEmpty(c.Value)) > 0)
                        codeList.Add("CT07010025");
                    if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010026" && !string.IsNullOrEmpty(c.Value)) > 0)
                        codeList.Add("CT07010026");
                }
            }

            valuConfig = validateConfig;
            // Distinct keeps one message per code even when a code was added more than once.
            codeList = codeList.Distinct().ToList();
            foreach (string code in codeList) {
                if (!string.IsNullOrEmpty(code) && code.StartsWith("CP"))
                    valuConfig = validateConfig_Pbbf;
                else
                    valuConfig = validateConfig;

                // A failed configuration lookup adds its own text through msg, and the description
                // is only added when a data item came back.
                dataItem = CheckHelper.GetColumnValidateData(code, valuConfig, out msg);
                if (!string.IsNullOrEmpty(msg)) {
                    sbMsg.AppendLine(msg);
                }
                if (dataItem != null)
                    sbMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItem, valuConfig.EnumDataList, "2", true));
            }

            return sbMsg.ToString();
        }

        /// <summary>
        /// Checks the bill-of-quantities data in stages: summary totals, GUID and parent links of
        /// the list and provisional-price tables, duplicate GUIDs, a comparison with the tender's
        /// list file for bids, and per-table arithmetic. zbqdPath is only opened for bids.
        /// </summary>
        public string CheckOtherForGCLQD(List<XElement> dataList, ValidateConfig validateConfig, PackageInfo packInfo, string zbqdPath, out bool err, out StringBuilder errMsg)
        {
            err = true;
            errMsg = new StringBuilder();
            XElement el = null;
            string msg = "";
            Data dataItem = null;


            //1、总数量校验：汇总的总数量与附表各项汇总的总数量之和是否一致
            decimal total = 0M;
            decimal qtyTotal = 0M;
            // isZb and sfNullStop both mean the package is a tender: for tenders an empty or
            // missing summary item is not reported, for bids it is.
            bool isZb = packInfo.PackageType == WjType.CZB;
            List<string> codeList = new List<string>();
            bool sfNullStop = packInfo.PackageType == WjType.CZB;


            // QD070001 to QD070007 are summed and must equal QD070008. QD070008 minus QD070009
            // must equal QD070010, and QD070008 plus QD070011 plus QD070012 must equal QD070013.
            // For example, items summing to 100 with QD070008 = 100 and QD070009 = 10 need
            // QD070010 = 90. With QD070011 = 5 and QD070012 = 20, QD070013 must be 125.
            el = dataList.FirstOrDefault(p => p.Name == WordConfig.xmlName_sjx && p.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "QD070001");
            if (el != null && !string.IsNullOrEmpty(el.Value))
                total += decimal.Parse(el.Value);
            else
                if (!sfNullStop) codeList.Add("QD070001");

            el = dataList.FirstOrDefault(p => p.Name == WordConfig.xmlName_sjx && p.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "QD070002");
            if (el != null && !string.IsNullOrEmpty(el.Value))
                total += decimal.Parse(el.Value);
            else
                if (!sfNullStop) codeList.Add("QD070002");

            el = dataList.FirstOrDefault(p => p.Name == WordConfig.xmlName_sjx && p.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "QD070003");
            if (el != null && !string.IsNullOrEmpty(el.Value))
                total += decimal.Parse(el.Value);
            else
                if (!sfNullStop) codeList.Add("QD070003");

            el = dataList.FirstOrDefault(p => p.Name == WordConfig.xmlName_sjx && p.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "QD070004");
            if (el != null && !string.IsNullOrEmpty(el.Value))
                total += decimal.Parse(el.Value);
            else
                if (!sfNullStop) codeList.Add("QD070004");

            el = dataList.FirstOrDefault(p => p.Name == WordConfig.xmlName_sjx && p.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "QD070005");
            if (el != null && !string.IsNullOrEmpty(el.Value))
                total += decimal.Parse(el.Value);
            else
                if (!sfNullStop) codeList.Add("QD070005");

            el = dataList.FirstOrDefault(p => p.Name == WordConfig.xmlName_sjx && p.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "QD070006");
            if (el != null && !string.IsNullOrEmpty(el.Value))
                total += decimal.Parse(el.Value);
            else
                if (!sfNullStop) codeList.Add("QD070006");

            el = dataList.FirstOrDefault(p => p.Name == WordConfig.xmlName_sjx && p.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "QD070007");
            if (el != null && !string.IsNullOrEmpty(el.Value))
                total += decimal.Parse(el.Value);
            else
                if (!sfNullStop) codeList.Add("QD070007");

            el = dataList.FirstOrDefault(p => p.Name == WordConfig.xmlName_sjx && p.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "QD070008");
            if (el != null && !string.IsNullOrEmpty(el.Value)) {
                // Each comparison only runs when the compared item is filled. An empty QD070008
                // leaves qtyTotal at 0, which then becomes the base of the two derived sums.
                qtyTotal = decimal.Parse(el.Value);
                if (qtyTotal != total) {
                    codeList.Add("QD070008");
                }
            }
            else
                if (!sfNullStop) codeList.Add("QD070008");

            // total is reset to the QD070008 value before each derived sum so the two checks do
            // not affect each other.
            total = qtyTotal;

            el = dataList.FirstOrDefault(p => p.Name == WordConfig.xmlName_sjx && p.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "QD070009");
            if (el != null && !string.IsNullOrEmpty(el.Value))
                total -= decimal.Parse(el.Value);
            else
                if (!sfNullStop) codeList.Add("QD070009");

            el = dataList.FirstOrDefault(p => p.Name == WordConfig.xmlName_sjx && p.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "QD070010");
            if (el != null && !string.IsNullOrEmpty(el.Value)) {
                decimal itemValue = decimal.Parse(el.Value);
                if (total != itemValue) {
                    codeList.Add("QD070010");
                }
            }
            else
                if (!sfNullStop) codeList.Add("QD070010");

            total = qtyTotal;

            el = dataList.FirstOrDefault(p => p.Name == WordConfig.xmlName_sjx && p.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "QD070011");
            if (el != null && !string.IsNullOrEmpty(el.Value))
                total += decimal.Parse(el.Value);
            else
                if (!sfNullStop) codeList.Add("QD070011");

            el = dataList.FirstOrDefault(p => p.Name == WordConfig.xmlName_sjx && p.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "QD070012");
            // zlje keeps the QD070012 amount for the comparison with the tender's list in
            // CheckTbqdInZbqd; it stays 0 when the item is empty.
            decimal zlje = 0M;
            if (el != null && !string.IsNullOrEmpty(el.Value)) {
                zlje = decimal.Parse(el.Value);
                total += zlje;
            }
            else
                if (!sfNullStop) codeList.Add("QD070012");

            el = dataList.FirstOrDefault(p => p.Name == WordConfig.xmlName_sjx && p.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "QD070013");
            if (el != null && !string.IsNullOrEmpty(el.Value)) {
                // qtyTotal is overwritten with QD070013 here; the next use reassigns it before
                // comparing.
                qtyTotal = decimal.Parse(el.Value);
                if (total != qtyTotal) {
                    codeList.Add("QD070013");
                }
            }
            else
                if (!sfNullStop) codeList.Add("QD070013");

            // Each collected code is described from the configuration and the check fails; a
            // lookup message is added as well when the lookup itself fails.
            if (codeList.Count > 0) {
                foreach (var code in codeList) {
                    dataItem = CheckHelper.GetColumnValidateData(code, validateConfig, out msg);
                    if (!string.IsNullOrEmpty(msg)) {
                        errMsg.AppendLine(msg);
                        err = false;
                    }
                    if (dataItem != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItem, validateConfig.EnumDataList, "2", true));
                }
                err = false;
                codeList.Clear();
            }

            // lstAllGclqd accumulates the parsed rows of every table for the cross-table GUID
            // checks. lstZGJGUID collects the list-item GUIDs that the material and equipment
            // provisional-price rows point to, which CheckQdTable uses.
            List<GclqdInfo> lstAllGclqd = new List<GclqdInfo>();
            List<GclqdInfo> lstGClqd = null;
            List<string> lstZGJGUID = new List<string>();

            // The ten list tables QD070014 to QD070023 each give rows marked Sfgclqd, with parent
            // links inside the table checked by CheckGUID; returned messages are appended as they
            // are.
            lstGClqd = CheckGUID(dataList, validateConfig, "QD070014", "QD07001401", "QD07001408", isZb, out msg);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }

            lstAllGclqd.AddRange(lstGClqd);

            lstGClqd = CheckGUID(dataList, validateConfig, "QD070015", "QD07001501", "QD07001508", isZb, out msg);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            lstAllGclqd.AddRange(lstGClqd);

            lstGClqd = CheckGUID(dataList, validateConfig, "QD070016", "QD07001601", "QD07001608", isZb, out msg);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            lstAllGclqd.AddRange(lstGClqd);

            lstGClqd = CheckGUID(dataList, validateConfig, "QD070017", "QD07001701", "QD07001708", isZb, out msg);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            lstAllGclqd.AddRange(lstGClqd);

            lstGClqd = CheckGUID(dataList, validateConfig, "QD070018", "QD07001801", "QD07001808", isZb, out msg);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            lstAllGclqd.AddRange(lstGClqd);

            lstGClqd = CheckGUID(dataList, validateConfig, "QD070019", "QD07001901", "QD07001908", isZb, out msg);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            lstAllGclqd.AddRange(lstGClqd);

            lstGClqd = CheckGUID(dataList, validateConfig, "QD070020", "QD07002001", "QD07002008", isZb, out msg);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            lstAllGclqd.AddRange(lstGClqd);

            lstGClqd = CheckGUID(dataList, validateConfig, "QD070021", "QD07002101", "QD07002108", isZb, out msg);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            lstAllGclqd.AddRange(lstGClqd);

            lstGClqd = CheckGUID(dataList, validateConfig, "QD070022", "QD07002201", "QD07002208", isZb, out msg);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            lstAllGclqd.AddRange(lstGClqd);

            lstGClqd = CheckGUID(dataList, validateConfig, "QD070023", "QD07002301", "QD07002308", isZb, out msg);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            lstAllGclqd.AddRange(lstGClqd);

            //材料暂估价表
            lstGClqd = new List<GclqdInfo>();
            // Material provisional-price rows are read with Sfzgj set and Sfgclqd cleared.
            el = dataList.FirstOrDefault(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == "QD070025");
            ZgjGclqdInfo zgj;
            if (el != null)
            {
                // HasElements is true as soon as the table has any child element; rows are then
                // taken by name.
                if (el.HasElements)
                {
                    zgj = null;
                    IEnumerable<XElement> rowList = el.Elements(WordConfig.xmlName_hangzib);
                    foreach (var row in rowList)
                    {
                        zgj = new ZgjGclqdInfo();
                        zgj.TableCode = "QD070025";
                        zgj.Sfgclqd = false;
                        zgj.Sfzgj = true;
                        // Every property is the raw cell text; GetSjlElementByCode returns null
                        // for a missing column, so any of them, including PGUID, may be null.
                        zgj.GUID = GetSjlElementByCode("QD07002501", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Bm = GetSjlElementByCode("QD07002502", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Mc = GetSjlElementByCode("QD07002503", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Dw = GetSjlElementByCode("QD07002504", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Sl = GetSjlElementByCode("QD07002505", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Dj = GetSjlElementByCode("QD07002506", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Hj = GetSjlElementByCode("QD07002507", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Bz = GetSjlElementByCode("QD07002509", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.PGUID = GetSjlElementByCode("QD07002510", row.Elements(WordConfig.xmlName_lieshuzib));
                        lstGClqd.Add(zgj);
                        // Each row's parent GUID, the list item it prices, goes into lstZGJGUID.
                        lstZGJGUID.Add(zgj.PGUID);
                    }
                }
            }
            // Each distinct parent GUID that is not the GUID of a list-table row is reported. The
            // test runs before these rows join lstAllGclqd and only Sfgclqd rows are candidates,
            // so a parent pointing at another provisional-price row fails.
            var allDif = lstGClqd.Select(c => c.PGUID).Except(lstAllGclqd.Where(c => c.Sfgclqd).Select(c => c.GUID)).Distinct().ToList();
            if (allDif.Count > 0)
            {
                err = false;
                foreach (var guid in allDif)
                {
                    errMsg.AppendLine($"数据表【材料暂估价表（QD070025）】下的数据列【对应清单项的GUID（QD07002510）】的值“{guid}”不在工程量清单表中");
                }
            }
            lstAllGclqd.AddRange(lstGClqd);

            //工程设备暂估价表（QD070026）
            lstGClqd = new List<GclqdInfo>();
            // Equipment provisional-price rows follow the same pattern as the material table,
            // using QD070026 column codes.
            el = dataList.FirstOrDefault(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == "QD070026");
            if (el != null)
            {
                if (el.HasElements)
                {
                    zgj = null;
                    IEnumerable<XElement> rowList = el.Elements(WordConfig.xmlName_hangzib);
                    foreach (var row in rowList)
                    {
                        zgj = new ZgjGclqdInfo();
                        zgj.TableCode = "QD070026";
                        zgj.Sfgclqd = false;
                        zgj.Sfzgj = true;
                        zgj.GUID = GetSjlElementByCode("QD07002601", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Bm = GetSjlElementByCode("QD07002602", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Mc = GetSjlElementByCode("QD07002603", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Dw = GetSjlElementByCode("QD07002604", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Sl = GetSjlElementByCode("QD07002605", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Dj = GetSjlElementByCode("QD07002606", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Hj = GetSjlElementByCode("QD07002607", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Bz = GetSjlElementByCode("QD07002609", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.PGUID = GetSjlElementByCode("QD07002610", row.Elements(WordConfig.xmlName_lieshuzib));
                        lstGClqd.Add(zgj);
                        lstZGJGUID.Add(zgj.PGUID);
                    }
                }
            }
            allDif = lstGClqd.Select(c => c.PGUID).Except(lstAllGclqd.Where(c => c.Sfgclqd).Select(c => c.GUID)).Distinct().ToList();
            if (allDif.Count > 0)
            {
                err = false;
                foreach (var guid in allDif)
                {
                    errMsg.AppendLine($"数据表【工程设备暂估价表（QD070026）】下的数据列【对应清单项的GUID（QD07002610）】的值“{guid}”不在工程量清单表中");
                }
            }
            lstAllGclqd.AddRange(lstGClqd);

            
            //专业工程暂估价表（QD070027）
            lstGClqd = new List<GclqdInfo>();
            // Specialist works rows have no parent GUID and get no parent check; they are
            // collected only for the duplicate GUID test below.
            el = dataList.FirstOrDefault(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == "QD070027");
            if (el != null)
            {
                if (el.HasElements)
                {
                    zgj = null;
                    IEnumerable<XElement> rowList = el.Elements(WordConfig.xmlName_hangzib);
                    foreach (var row in rowList)
                    {
                        zgj = new ZgjGclqdInfo();
                        zgj.TableCode = "QD070027";
                        zgj.Sfgclqd = false;
                        zgj.Sfzgj = true;
                        zgj.GUID = GetSjlElementByCode("QD07002701", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Bm = GetSjlElementByCode("QD07002702", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Zygcmc = GetSjlElementByCode("QD07002703", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Zylb = GetSjlElementByCode("QD07002704", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Gcnr = GetSjlElementByCode("QD07002705", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Fbzt = GetSjlElementByCode("QD07002706", row.Elements(WordConfig.xmlName_lieshuzib));
                        zgj.Hj = GetSjlElementByCode("QD07002707", row.Elements(WordConfig.xmlName_lieshuzib));
                        lstGClqd.Add(zgj);
                    }
                }
            }
            lstAllGclqd.AddRange(lstGClqd);

            //工程量清单单价分析表（QD070028）
            lstGClqd = new List<GclqdInfo>();
            // Unit-price analysis rows point to their list item through QD07002814 and are checked
            // like the provisional-price tables. Because Sfgclqd is false, CheckTbqdInZbqd does
            // not compare them.
            el = dataList.FirstOrDefault(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == "QD070028");
            if (el != null)
            {
                if (el.HasElements)
                {
                    GclqdInfo syf = null;
                    IEnumerable<XElement> rowList = el.Elements(WordConfig.xmlName_hangzib);
                    foreach (var row in rowList)
                    {
                        syf = new GclqdInfo();
                        syf.TableCode = "QD070028";
                        syf.Sfgclqd = false;
                        syf.GUID = GetSjlElementByCode("QD07002801", row.Elements(WordConfig.xmlName_lieshuzib));
                        syf.PGUID = GetSjlElementByCode("QD07002814", row.Elements(WordConfig.xmlName_lieshuzib));
                        lstGClqd.Add(syf);
                    }
                }
            }
            allDif = lstGClqd.Select(c => c.PGUID).Except(lstAllGclqd.Where(c => c.Sfgclqd).Select(c => c.GUID)).Distinct().ToList();
            if (allDif.Count > 0)
            {
                err = false;
                foreach (var guid in allDif)
                {
                    errMsg.AppendLine($"数据表【工程量清单单价分析表（QD070028）】下的数据列【对应清单项的GUID（QD07002814）】的值“{guid}”不在工程量清单表中");
                }
            }
            lstAllGclqd.AddRange(lstGClqd);

            // A GUID shared by two or more collected rows fails the check, and every row holding
            // it is reported with its table name; for example a GUID used once in QD070014 and
            // once in QD070025 gives two messages.
            var dupGuidList = lstAllGclqd.GroupBy(c => c.GUID).Where(c => c.Count() > 1).Select(c => c.Key).ToList();
            if (dupGuidList.Count > 0) {
                err = false;
                string tbmcdm = "";
                foreach (var item in dupGuidList) {
                    List<GclqdInfo> lst = lstAllGclqd.Where(c => c.GUID == item).ToList();
                    foreach (var qd in lst) {
                        // The table name and the GUID column (table code plus "01") come from the
                        // configuration; a lookup message replaces the line for that row.
                        dataItem = CheckHelper.GetTableAndColumnValidateData(qd.TableCode, qd.TableCode + "01", validateConfig, out tbmcdm, out msg);
                        if (!string.IsNullOrEmpty(msg))
                            errMsg.Append(msg);
                        else {
                            errMsg.AppendLine($"数据表【{tbmcdm}（{qd.TableCode}）】下的数据列【{dataItem.Name}（{dataItem.Code}）】的值“{item}”不唯一");
                        }
                    }
                }
            }
            if (!isZb) {
                //投标方验证投标文件中的工程量清单与招标工程量清单是否一致
                List<GclqdInfo> lstQd = lstAllGclqd.Where(c => c.Sfgclqd || c.Sfzgj).ToList();
                // Only bids are compared with the tender's list file; lstQd passes list rows and
                // provisional-price rows, and zlje is the bid's QD070012 amount.
                msg = CheckTbqdInZbqd(zbqdPath, validateConfig, lstQd, zlje, packInfo);
                if (!string.IsNullOrEmpty(msg)) {
                    err = false;
                    errMsg.Append(msg);
                }
            }

            // Each list table is checked with its summary item (QD070001 to QD070007) and the
            // provisional-price GUIDs; the last three list tables have no summary item and only
            // get the row checks.
            msg = CheckQdTable(dataList, validateConfig, "QD070001", "QD070014", "QD07001401", "QD07001408", "QD07001405", "QD07001406", "QD07001407", "QD07001404", lstZGJGUID, isZb);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            msg = CheckQdTable(dataList, validateConfig, "QD070002", "QD070015", "QD07001501", "QD07001508", "QD07001505", "QD07001506", "QD07001507", "QD07001504", lstZGJGUID, isZb);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            msg = CheckQdTable(dataList, validateConfig, "QD070003", "QD070016", "QD07001601", "QD07001608", "QD07001605", "QD07001606", "QD07001607", "QD07001604", lstZGJGUID, isZb);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            msg = CheckQdTable(dataList, validateConfig, "QD070004", "QD070017", "QD07001701", "QD07001708", "QD07001705", "QD07001706", "QD07001707", "QD07001704", lstZGJGUID, isZb);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            msg = CheckQdTable(dataList, validateConfig, "QD070005", "QD070018", "QD07001801", "QD07001808", "QD07001805", "QD07001806", "QD07001807", "QD07001804", lstZGJGUID, isZb);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            msg = CheckQdTable(dataList, validateConfig, "QD070006", "QD070019", "QD07001901", "QD07001908", "QD07001905", "QD07001906", "QD07001907", "QD07001904", lstZGJGUID, isZb);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            msg = CheckQdTable(dataList, validateConfig, "QD070007", "QD070020", "QD07002001", "QD07002008", "QD07002005", "QD07002006", "QD07002007", "QD07002004", lstZGJGUID, isZb);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            msg = CheckQdTable(dataList, validateConfig, "", "QD070021", "QD07002101", "QD07002108", "QD07002105", "QD07002106", "QD07002107", "QD07002104", lstZGJGUID, isZb);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            msg = CheckQdTable(dataList, validateConfig, "", "QD070022", "QD07002201", "QD07002208", "QD07002205", "QD07002206", "QD07002207", "QD07002204", lstZGJGUID, isZb);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            msg = CheckQdTable(dataList, validateConfig, "", "QD070023", "QD07002301", "QD07002308", "QD07002305", "QD07002306", "QD07002307", "QD07002304", lstZGJGUID, isZb);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }
            //暂列金额明细表：合计校验
            total = 0M;
            // The provisional-sum detail amounts (QD07002402) are summed, with empty amounts
            // counting as zero.
            el = dataList.FirstOrDefault(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == "QD070024");
            if (el != null) {
                if (el.HasElements) {
                    IEnumerable<XElement> rowList = el.Elements(WordConfig.xmlName_hangzib);
                    foreach (var row in rowList) {
                        string amount = GetSjlElementByCode("QD07002402", row.Elements(WordConfig.xmlName_lieshuzib));
                        if (!string.IsNullOrEmpty(amount)) {
                            total += decimal.Parse(amount);
                        }
                    }
                }
            }

            // The sum must equal QD070011; the comparison is skipped when QD070011 is empty, and
            // both values are shown in the message.
            el = dataList.FirstOrDefault(p => p.Name == WordConfig.xmlName_sjx && p.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "QD070011");
            if (el != null && !string.IsNullOrEmpty(el.Value)) {
                qtyTotal = decimal.Parse(el.Value);
                if (total != qtyTotal) {
                    dataItem = CheckHelper.GetColumnValidateData("QD070011", validateConfig, out msg);
                    if (!string.IsNullOrEmpty(msg)) {
                        errMsg.AppendLine(msg);
                        err = false;
                    }
                    if (dataItem != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItem, validateConfig.EnumDataList, "2", true) + string.Format(" 数据项值{0}，数据表合计{1}，", qtyTotal, total));
                    err = false;
                }
            }

            //材料暂估价表（QD070025）
            msg = CheckQdTable(dataList, validateConfig, "", "QD070025", "QD07002501", "QD07002508", "QD07002505", "QD07002506", "QD07002507", "QD07002504", null, isZb);
            // Material and equipment provisional-price tables get the row checks without a summary
            // item; a null GUID list is enough because their guid codes already make price and
            // amount required on leaf rows.
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }

            //工程设备暂估价表（QD070026）
            msg = CheckQdTable(dataList, validateConfig, "", "QD070026", "QD07002601", "QD07002608", "QD07002605", "QD07002606", "QD07002607", "QD07002604", null, isZb);
            if (!string.IsNullOrEmpty(msg)) {
                err = false;
                errMsg.Append(msg);
            }

            //工程量清单单价分析表（QD070028）
            el = dataList.FirstOrDefault(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == "QD070028");
            // For each unit-price analysis row, the columns QD07002805, 06, 08, 09, 10, 11 and 12
            // are summed. The total must equal the composite unit price QD07002813. For example,
            // parts of 10, 20 and 5 need a composite price of 35. Parse throws on non-numeric
            // text.
            decimal? tmpZhxj = null;
            string tmpZhhj = "";
            if (el != null) {
                if (el.HasElements) {
                    IEnumerable<XElement> rowList = el.Elements(WordConfig.xmlName_hangzib);
                    foreach (var row in rowList) {
                        // tmpZhxj starts at 0 for every row, so an empty composite price always
                        // fails, and empty parts count as zero.
                        tmpZhxj = 0M;
                        //人工
                        tmpZhhj = GetSjlElementByCode("QD07002805", row.Elements(WordConfig.xmlName_lieshuzib));
                        if (!string.IsNullOrEmpty(tmpZhhj)) {
                            if (tmpZhxj == null)
                                tmpZhxj = 0M;
                            tmpZhxj += decimal.Parse(tmpZhhj);
                        }
                        //材料
                        tmpZhhj = GetSjlElementByCode("QD07002806", row.Elements(WordConfig.xmlName_lieshuzib));
                        if (!string.IsNullOrEmpty(tmpZhhj)) {
                            if (tmpZhxj == null)
                                tmpZhxj = 0M;
                            tmpZhxj += decimal.Parse(tmpZhhj);
                        }
                        //机械
                        tmpZhhj = GetSjlElementByCode("QD07002808", row.Elements(WordConfig.xmlName_lieshuzib));
                        if (!string.IsNullOrEmpty(tmpZhhj)) {
                            if (tmpZhxj == null)
                                tmpZhxj = 0M;
                            tmpZhxj += decimal.Parse(tmpZhhj);
                        }
                        //主材
                        tmpZhhj = GetSjlElementByCode("QD07002809", row.Elements(WordConfig.xmlName_lieshuzib));
                        if (!string.IsNullOrEmpty(tmpZhhj)) {
                            if (tmpZhxj == null)
                                tmpZhxj = 0M;
                            tmpZhxj += decimal.Parse(tmpZhhj);
                        }
                        //设备
                        tmpZhhj = GetSjlElementByCode("QD07002810", row.Elements(WordConfig.xmlName_lieshuzib));
                        if (!string.IsNullOrEmpty(tmpZhhj)) {
                            if (tmpZhxj == null)
                                tmpZhxj = 0M;
                            tmpZhxj += decimal.Parse(tmpZhhj);
                        }
                        //管理费
                        tmpZhhj = GetSjlElementByCode("QD07002811", row.Elements(WordConfig.xmlName_lieshuzib));
                        if (!string.IsNullOrEmpty(tmpZhhj)) {
                            if (tmpZhxj == null)
                                tmpZhxj = 0M;
                            tmpZhxj += decimal.Parse(tmpZhhj);
                        }
                        //利润
                        tmpZhhj = GetSjlElementByCode("QD07002812", row.Elements(WordConfig.xmlName_lieshuzib));
                        if (!string.IsNullOrEmpty(tmpZhhj)) {
                            if (tmpZhxj == null)
                                tmpZhxj = 0M;
                            tmpZhxj += decimal.Parse(tmpZhhj);
                        }
                        //综合单价
                        tmpZhhj = GetSjlElementByCode("QD07002813", row.Elements(WordConfig.xmlName_lieshuzib));
                        // Only the first failing row is reported, with its GUID, and the loop
                        // stops.
                        if ((tmpZhxj == null) != string.IsNullOrEmpty(tmpZhhj) || (tmpZhxj != null && tmpZhxj != decimal.Parse(tmpZhhj))) {
                            err = false;
                            dataItem = CheckHelper.GetTableColumnValidateData("QD070028", "QD07002813", validateConfig, out msg);
                            if (!string.IsNullOrEmpty(msg)) {
                                errMsg.AppendLine(msg);
                            }
                            if (dataItem != null) {
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItem, validateConfig.EnumDataList, "1", true) + " GUID：" + GetSjlElementByCode("QD07002801", row.Elements(WordConfig.xmlName_lieshuzib)));
                            }
                            break;
                        }
                    }
                }
            }

            //材料暂估价汇总表
            el = dataList.FirstOrDefault(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == "QD070029");
            // In the material provisional-price summary table, QD07002903 must equal QD07002901 ×
            // QD07002902 rounded to 2 places with halves away from zero. Rows missing any of the
            // three values are skipped. For example, 1.5 × 2.333 = 3.4995 rounds to 3.50.
            if (el != null) {
                if (el.HasElements) {
                    string num1 = "";
                    string num2 = "";
                    string num = "";
                    IEnumerable<XElement> rowList = el.Elements(WordConfig.xmlName_hangzib);
                    foreach (var row in rowList) {
                        //暂估数量
                        num1 = GetSjlElementByCode("QD07002901", row.Elements(WordConfig.xmlName_lieshuzib));
                        //调整后数量
                        num2 = GetSjlElementByCode("QD07002902", row.Elements(WordConfig.xmlName_lieshuzib));
                        //合价
                        num = GetSjlElementByCode("QD07002903", row.Elements(WordConfig.xmlName_lieshuzib));
                        //需要按照公式计算：合价=暂估数量*调整后数量
                        if (!string.IsNullOrEmpty(num1) && !string.IsNullOrEmpty(num2) && !string.IsNullOrEmpty(num)) {
                            // Only the first failing row is reported before the loop stops.
                            if (decimal.Parse(num) != Math.Round(decimal.Parse(num1) * decimal.Parse(num2), 2, MidpointRounding.AwayFromZero)) {
                                err = false;
                                dataItem = CheckHelper.GetTableColumnValidateData("QD070029", "QD07002903", validateConfig, out msg);
                                if (!string.IsNullOrEmpty(msg)) {
                                    errMsg.AppendLine(msg);
                                }
                                if (dataItem != null) {
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItem, validateConfig.EnumDataList, "1", true));
                                }
                                break;
                            }
                        }
                    }
                }
            }

            //专业工程暂估价汇总表
            el = dataList.FirstOrDefault(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == "QD070030");
            // The specialist works summary uses the same rule on columns QD07003002, QD07003004
            // and QD07003005, again stopping at the first failing row.
            if (el != null) {
                if (el.HasElements) {
                    string num1 = "";
                    string num2 = "";
                    string num = "";
                    IEnumerable<XElement> rowList = el.Elements(WordConfig.xmlName_hangzib);
                    foreach (var row in rowList) {
                        //暂估数量
                        num1 = GetSjlElementByCode("QD07003002", row.Elements(WordConfig.xmlName_lieshuzib));
                        //调整后数量
                        num2 = GetSjlElementByCode("QD07003004", row.Elements(WordConfig.xmlName_lieshuzib));
                        //合价
                        num = GetSjlElementByCode("QD07003005", row.Elements(WordConfig.xmlName_lieshuzib));
                        //需要按照公式计算：合价=暂估数量*调整后数量
                        if (!string.IsNullOrEmpty(num1) && !string.IsNullOrEmpty(num2) && !string.IsNullOrEmpty(num)) {
                            if ((decimal.Parse(num) != Math.Round(decimal.Parse(num1) * decimal.Parse(num2), 2, MidpointRounding.AwayFromZero))) {
                                err = false;
                                dataItem = CheckHelper.GetTableColumnValidateData("QD070030", "QD07003005", validateConfig, out msg);
                                if (!string.IsNullOrEmpty(msg)) {
                                    errMsg.AppendLine(msg);
                                }
                                if (dataItem != null) {
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItem, validateConfig.EnumDataList, "1", true));
                                }
                                break;
                            }
                        }
                    }
                }
            }

            if (!err)
                return WordConfig.code_CheckFail;
            else
                return WordConfig.code_Success;
        }

        /// <summary>
        /// Loads the tender's list file from zbqdPath and compares it with the bid's list rows,
        /// returning the messages, which are empty when everything agrees. FileMode.Open throws if
        /// the file does not exist, and nothing here catches it.
        /// </summary>
        private string CheckTbqdInZbqd(string zbqdPath, ValidateConfig validateConfig, List<GclqdInfo> allQd, decimal zlje, PackageInfo packInfo)
        {
            StringBuilder sbMsg = new StringBuilder();
            using (FileStream fs = new FileStream(zbqdPath, FileMode.Open)) {
                using (XmlReader xmlReader = XmlReader.Create(fs)) {
                    // Items and tables are read from the xmlName_zw child of the root, so a file
                    // without it throws when the first lookup runs.
                    XElement root = XElement.Load(xmlReader);
                    try {
                        // The provisional sum QD070012 must be identical in both files; an empty
                        // tender value skips the test, and an empty bid value was kept as 0.
                        XElement el_je = root.Element(WordConfig.xmlName_zw).Elements(WordConfig.xmlName_sjx).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "QD070012");
                        if (el_je != null && !string.IsNullOrEmpty(el_je.Value)) {
                            decimal zblje = decimal.Parse(el_je.Value);
                            if (zlje != zblje) {
                                sbMsg.AppendLine($"投标工程量清单数据项【暂列金额（不含计日工总额）-金额（元）（QD070012）】的值“{zlje}”与招标工程量清单的值“{zblje}”不一致");
                            }
                        }


                        List<XElement> lstTable = root.Element(WordConfig.xmlName_zw).Elements(WordConfig.xmlName_shuzib).ToList();

                        // lstZbQd receives the tender rows of the same ten list tables, read with
                        // the same column suffixes as the bid side.
                        List<GclqdInfo> lstZbQd = new List<GclqdInfo>();
                        GetZbqdGUIDByTable(lstTable, "QD070014", "QD07001401", lstZbQd);
                        GetZbqdGUIDByTable(lstTable, "QD070015", "QD07001501", lstZbQd);
                        GetZbqdGUIDByTable(lstTable, "QD070016", "QD07001601", lstZbQd);
                        GetZbqdGUIDByTable(lstTable, "QD070017", "QD07001701", lstZbQd);
                        GetZbqdGUIDByTable(lstTable, "QD070018", "QD07001801", lstZbQd);
                        GetZbqdGUIDByTable(lstTable, "QD070019", "QD07001901", lstZbQd);
                        GetZbqdGUIDByTable(lstTable, "QD070020", "QD07002001", lstZbQd);
                        GetZbqdGUIDByTable(lstTable, "QD070021", "QD07002101", lstZbQd);
                        GetZbqdGUIDByTable(lstTable, "QD070022", "QD07002201", lstZbQd);
                        GetZbqdGUIDByTable(lstTable, "QD070023", "QD07002301", lstZbQd);

                        string tbmcdm = "";
                        GclqdInfo self = null;
                        TableData dataItem = null;
                        // Only bid rows marked Sfgclqd take part; provisional-price rows passed in
                        // allQd are filtered out here.
                        List<GclqdInfo> lstTbqd = allQd.Where(c => c.Sfgclqd).ToList();

                        // Table presence and GUID sets are compared first, then matching rows
                        // field by field.
                        List<string> tableCodeList = lstTbqd.GroupBy(c => c.TableCode).Select(c => c.Key).ToList();
                        //检验投标与招标的清单数据表是否对应
                        CheckTableEqual(lstZbQd, lstTbqd, validateConfig, sbMsg, "工程量清单");

                        //检验每个数据表的清单GUID是否对应
                        CheckTableSjxEqual(lstZbQd, lstTbqd, validateConfig, sbMsg, "工程量清单");

                        foreach (string table in tableCodeList) {
                            // A table missing from the configuration leaves dataItem null, and the
                            // message below then throws when it reads dataItem.Name.
                            dataItem = CheckHelper.GetTableValidateData(table, validateConfig, out tbmcdm);
                            List<GclqdInfo> lstCurr = lstTbqd.Where(c => c.TableCode == table).ToList();
                            foreach (GclqdInfo tbqd in lstCurr) {
                                //检验编码、名称、单位的值与招标一致
                                self = lstZbQd.FirstOrDefault(c => c.TableCode == tbqd.TableCode && c.GUID == tbqd.GUID);
                                // A bid row whose table and GUID exist in the tender must match it
                                // on code, name, unit, quantity and parent GUID. Values are
                                // compared as strings, so "10" and "10.00", or a missing cell
                                // (null) and an empty one, count as different.
                                if (self != null) {
                                    if (tbqd.Bm != self.Bm || tbqd.Dw != self.Dw || tbqd.Mc != self.Mc || tbqd.PGUID != self.PGUID || tbqd.Sl != self.Sl) {
                                        sbMsg.AppendLine($"投标工程量清单数据表【{dataItem.Name}（{table}）】下的清单【GUID：{tbqd.GUID}，子目号：{tbqd.Bm}，子目名称：{tbqd.Mc}，单位：{tbqd.Dw}，数量：{tbqd.Sl}，所对父行的GUID：{tbqd.PGUID}】对应招标工程量清单数据表下的清单【GUID：{self.GUID}，子目号：{self.Bm}，子目名称：{self.Mc}，单位：{self.Dw}，数量：{self.Sl}，所对父行的GUID：{self.PGUID}】内容不一致");
                                    }
                                }
                            }
                        }
                    } finally {
                        // RemoveAll in finally empties the loaded tree even when a comparison
                        // throws.
                        root.RemoveAll();
                        root = null;
                    }
                }
            }

            return sbMsg.ToString();
        }

        /// <summary>
        /// 表是否对应
        /// </summary>
        /// <param name="allZbQd"></param>
        /// <param name="allTbQd"></param>
        /// <param name="validateConfig"></param>
        /// <param name="errMsg"></param>
        /// <param name="msg"></param>
        private void CheckTableEqual(List<GclqdInfo> allZbQd, List<GclqdInfo> allTbQd, ValidateConfig validateConfig, StringBuilder errMsg, string msg)
        {
            // Reports table codes present on only one side, in both directions. For example, a bid
            // with QD070014 and QD070015 against a tender with only QD070014 gives one message,
            // for QD070015.
            string tbmcdm = "";
            List<string> allZbTableCode = allZbQd.GroupBy(c => c.TableCode).Select(c => c.Key).ToList();
            List<string> allTbTableCode = allTbQd.GroupBy(c => c.TableCode).Select(c => c.Key).ToList();
            List<string> lstTableCode = allTbTableCode.Except(allZbTableCode).ToList();
            if (lstTableCode.Count > 0) {
                foreach (string c in lstTableCode) {
                    TableData dataItem = CheckHelper.GetTableValidateData(c, validateConfig, out tbmcdm);
                    // A non-empty tbmcdm from the lookup is appended in place of the generic
                    // message.
                    if (!string.IsNullOrEmpty(tbmcdm))
                        errMsg.Append(tbmcdm);
                    else {
                        errMsg.AppendLine($"投标{msg}表数据表【{dataItem.Name}（{c}）】下存在数据，但对应招标{msg}表数据表下无数据");
                    }
                }
            }
            lstTableCode = allZbTableCode.Except(allTbTableCode).ToList();
            if (lstTableCode.Count > 0) {
                foreach (string c in lstTableCode) {
                    TableData dataItem = CheckHelper.GetTableValidateData(c, validateConfig, out tbmcdm);
                    if (!string.IsNullOrEmpty(tbmcdm))
                        errMsg.Append(tbmcdm);
                    else {
                        errMsg.AppendLine($"招标{msg}表数据表【{dataItem.Name}（{c}）】下存在数据，但对应投标{msg}表数据表下无数据");
                    }
                }
            }
        }

        private void CheckTableSjxEqual(List<GclqdInfo> allZbQd, List<GclqdInfo> allTbQd, ValidateConfig validateConfig, StringBuilder errMsg, string msg)
        {
            GclqdInfo self = null;
            Data dataItem = null;
            string tbmcdm = "";
            string tmpMsg;
            // Works per table code of the bid: GUIDs found only in the bid and GUIDs found only in
            // the tender are both reported. Tables present only in the tender are left to
            // CheckTableEqual.
            List<string> lstTbTableCode = allTbQd.GroupBy(c => c.TableCode).Select(c => c.Key).ToList();

            foreach (var table in lstTbTableCode) {
                // tbguids is a lazy query evaluated by Except below; the lists do not change in
                // between, so it sees the same rows.
                var tbguids = allTbQd.Where(c => c.TableCode == table).Select(c => c.GUID);
                List<string> complment = allTbQd.Where(c => c.TableCode == table).Select(c => c.GUID).Except(allZbQd.Where(c => c.TableCode == table).Select(c => c.GUID)).ToList();
                if (complment.Count > 0) {
                    foreach (string qdCode in complment) {
                        // First cannot fail because qdCode was taken from the bid rows of this
                        // same table.
                        self = allTbQd.First(c => c.TableCode == table && c.GUID == qdCode);
                        dataItem = CheckHelper.GetTableAndColumnValidateData(self.TableCode, self.TableCode + "01", validateConfig, out tbmcdm, out tmpMsg);
                        if (!string.IsNullOrEmpty(tmpMsg))
                            errMsg.Append(tmpMsg);
                        else {
                            errMsg.AppendLine($"投标{msg}数据表【{tbmcdm}（{self.TableCode}）】下的数据列【{dataItem.Name}（{dataItem.Code}）】的值“{qdCode}”不在对应招标{msg}数据表下");
                        }
                    }
                }
                complment = allZbQd.Where(c => c.TableCode == table).Select(c => c.GUID).Except(tbguids).ToList();
                if (complment.Count > 0) {
                    foreach (string qdCode in complment) {
                        self = allZbQd.First(c => c.TableCode == table && c.GUID == qdCode);
                        dataItem = CheckHelper.GetTableAndColumnValidateData(self.TableCode, self.TableCode + "01", validateConfig, out tbmcdm, out tmpMsg);
                        if (!string.IsNullOrEmpty(tmpMsg))
                            errMsg.Append(tmpMsg);
                        else {
                            errMsg.AppendLine($"招标{msg}数据表【{tbmcdm}（{self.TableCode}）】下的数据列【{dataItem.Name}（{dataItem.Code}）】的值“{qdCode}”在对应投标{msg}数据表下未找到");
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Reads the tender rows of one list table into allQd, taking columns by suffix: 02 code,
        /// 03 name, 04 unit, 05 quantity, 06 price and 08 parent GUID. Missing cells give null,
        /// just as CheckGUID does for the bid rows, so both sides compare like for like.
        /// </summary>
        private void GetZbqdGUIDByTable(IEnumerable<XElement> dataList, string tableCode, string guidCode, List<GclqdInfo> allQd)
        {

            XElement el2 = dataList.FirstOrDefault(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == tableCode);
            if (el2 != null) {
                if (el2.HasElements) {
                    GclqdInfo info = null;
                    IEnumerable<XElement> rowList = el2.Elements(WordConfig.xmlName_hangzib);
                    foreach (var row in rowList)
                    {
                        info = new GclqdInfo();
                        info.GUID = GetSjlElementByCode(guidCode, row.Elements(WordConfig.xmlName_lieshuzib));
                        info.Bm = GetSjlElementByCode(tableCode + "02", row.Elements(WordConfig.xmlName_lieshuzib));
                        info.Mc = GetSjlElementByCode(tableCode + "03", row.Elements(WordConfig.xmlName_lieshuzib));
                        info.Dw = GetSjlElementByCode(tableCode + "04", row.Elements(WordConfig.xmlName_lieshuzib));
                        info.Sl = GetSjlElementByCode(tableCode + "05", row.Elements(WordConfig.xmlName_lieshuzib));
                        info.Dj = GetSjlElementByCode(tableCode + "06", row.Elements(WordConfig.xmlName_lieshuzib));
                        info.PGUID = GetSjlElementByCode(tableCode + "08", row.Elements(WordConfig.xmlName_lieshuzib));
                        info.TableCode = tableCode;
                        allQd.Add(info);
                    }
                }
            }
        }

        /// <summary>
        /// 获取暂估价数据表的清单信息
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="tableCode"></param>
        /// <param name="allQd"></param>
        private void GetZgjGUIDByTable(IEnumerable<XElement> dataList, string tableCode, List<GclqdInfo> allQd)
        {

            XElement el2 = dataList.FirstOrDefault(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == tableCode);
            if (el2 != null) {
                if (el2.HasElements) {
                    ZgjGclqdInfo info = null;
                    IEnumerable<XElement> rowList = el2.Elements(WordConfig.xmlName_hangzib);
                    foreach (var row in rowList)
                    {
                        info = new ZgjGclqdInfo();
                        info.TableCode = tableCode;
                        if (tableCode == "QD070027") {
                            info.GUID = GetSjlElementByCode("QD07002701", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Bm = GetSjlElementByCode("QD07002702", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Zygcmc = GetSjlElementByCode("QD07002703", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Zylb = GetSjlElementByCode("QD07002704", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Gcnr = GetSjlElementByCode("QD07002705", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Fbzt = GetSjlElementByCode("QD07002706", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Hj = GetSjlElementByCode("QD07002707", row.Elements(WordConfig.xmlName_lieshuzib));
                        }
                        else {
                            info.GUID = GetSjlElementByCode(tableCode + "01", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Bm = GetSjlElementByCode(tableCode + "02", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Mc = GetSjlElementByCode(tableCode + "03", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Dw = GetSjlElementByCode(tableCode + "04", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Sl = GetSjlElementByCode(tableCode + "05", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Dj = GetSjlElementByCode(tableCode + "06", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Hj = GetSjlElementByCode(tableCode + "07", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Bz = GetSjlElementByCode(tableCode + "09", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.PGUID = GetSjlElementByCode(tableCode + "10", row.Elements(WordConfig.xmlName_lieshuzib));
                        }
                        allQd.Add(info);
                    }
                }
            }
        }

        /// <summary>
        /// 获取数据表的清单信息，并验证所对父行的GUID
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <param name="tableCode"></param>
        /// <param name="guidCode"></param>
        /// <param name="pguidCode"></param>
        /// <param name="sfzb"></param>
        /// <param name="msg"></param>
        /// <param name="isgclqd"></param>
        /// <returns></returns>
        private List<GclqdInfo> CheckGUID(IEnumerable<XElement> dataList, ValidateConfig validateConfig, string tableCode, string guidCode, string pguidCode, bool sfzb, out string msg, bool isgclqd = true)
        {
            // Returns the table's rows as GclqdInfo items and reports, through msg, parent GUIDs
            // that are not among the table's own GUIDs. msg is always assigned and is empty when
            // nothing failed; the list is empty when the table is missing or has no child
            // elements.
            StringBuilder sbMsg = new StringBuilder();
            List<GclqdInfo> lstGclqd = new List<GclqdInfo>();
            XElement el2 = dataList.FirstOrDefault(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == tableCode);
            if (el2 != null) {
                if (el2.HasElements) {
                    GclqdInfo info = null;
                    string tmpStr = "";
                    // Without a parent column code PGUID is not read and the parent test is
                    // skipped.
                    bool checkParentGuid = string.IsNullOrEmpty(pguidCode) ? false : true;
                    IEnumerable<XElement> rowList = el2.Elements(WordConfig.xmlName_hangzib);

                    foreach (var row in rowList)
                    {
                        info = new GclqdInfo();
                        info.TableCode = tableCode;
                        info.Sfgclqd = isgclqd;
                        info.GUID = GetSjlElementByCode(guidCode, row.Elements(WordConfig.xmlName_lieshuzib));
                        if (checkParentGuid) {
                            info.PGUID = GetSjlElementByCode(pguidCode, row.Elements(WordConfig.xmlName_lieshuzib));
                        }

                        //投标文件读取清单内容
                        if (!sfzb) {
                            // Code, name, unit, quantity and price are only read for bids, since
                            // only bids are compared field by field with the tender's list.
                            info.Bm = GetSjlElementByCode(tableCode + "02", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Mc = GetSjlElementByCode(tableCode + "03", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Dw = GetSjlElementByCode(tableCode + "04", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Sl = GetSjlElementByCode(tableCode + "05", row.Elements(WordConfig.xmlName_lieshuzib));
                            info.Dj = GetSjlElementByCode(tableCode + "06", row.Elements(WordConfig.xmlName_lieshuzib));
                        }

                        lstGclqd.Add(info);
                    }

                    //所对父行的GUID必须在本表的GUID中
                    if (checkParentGuid) {
                        // Empty parents mark top-level rows and are ignored, and each distinct
                        // unknown parent is reported once. For example, GUIDs {a, b} with parents
                        // {"", a, c} report only c.
                        IEnumerable<string> lstPGuid = lstGclqd.Where(c => !string.IsNullOrEmpty(c.PGUID)).Select(c => c.PGUID).Distinct();
                        IEnumerable<string> lstZbGuid = lstGclqd.Select(c => c.GUID);
                        List<string> codeList = lstPGuid.Except(lstZbGuid).ToList();

                        if (codeList.Count > 0) {
                            tmpStr = "";
                            // If the configuration lookup for the parent column returns a message,
                            // that message replaces the per-value lines.
                            Data dataItem1 = CheckHelper.GetTableAndColumnValidateData(tableCode, pguidCode, validateConfig, out tmpStr, out msg);
                            if (!string.IsNullOrEmpty(msg))
                                sbMsg.Append(msg);
                            else {
                                foreach (var item in codeList) {
                                    sbMsg.AppendLine($"数据表【{tmpStr}（{tableCode}）】下的数据列【{dataItem1.Name}（{pguidCode}）】的值“{item}”不在【数据列【GUID（{guidCode}）】中");
                                }
                            }
                        }
                    }

                }
            }
            msg = sbMsg.ToString();
            return lstGclqd;
        }

        /// <summary>
        /// 校验清单数据表：从所对父行的GUID为空的行开始逐级检查，合价应等于数量乘以单价，
        /// 末级清单的单价、合价、数量、单位需填写；有合计数据项的表还需校验合计
        /// </summary>
        /// <param name="dataList">xml中的数据(数据项子目、数据表子目)</param>
        /// <param name="validateConfig">工程量清单的校验配置</param>
        /// <param name="hjTableCode">合计数据项代码</param>
        /// <param name="tableCode">数据表代码</param>
        /// <param name="allZGJQdGUID">暂估价对应的清单GUID</param>
        /// <param name="sfzb">是否招标</param>
        private string CheckQdTable(IEnumerable<XElement> dataList, ValidateConfig validateConfig, string hjTableCode, string tableCode, string guidCode, string pguidCode, string slCode, string djCode, string hjCode, string dwCode, List<string> allZGJQdGUID, bool sfzb = false)
        {
            // total accumulates the leaf amounts of every top-level row's subtree through
            // SumZgjmx, for the summary comparison at the end.
            decimal total = 0;//合价合计数据
            Data dataItem = null;
            string tbmcdm = "";
            StringBuilder sbMsg = new StringBuilder();

            Dictionary<string, List<string>> dic = null;

            // Only the first table with this code is checked, and a missing table or one without
            // child elements produces no message.
            XElement el = dataList.FirstOrDefault(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == tableCode);
            //表下要有数据，才要验证
            if (el != null) {
                if (el.HasElements) {
                    //所对父行的GUID为空的为顶层行
                    IEnumerable<XElement> allSjh = el.Elements(WordConfig.xmlName_hangzib);

                    // Top-level rows are those whose parent cell exists and is empty. A row with
                    // no parent cell at all is neither a top-level row nor anyone's child, so it
                    // is never checked.
                    List<XElement> lstZc = allSjh.Where(d => d.Elements(WordConfig.xmlName_lieshuzib).Any(c => c.Name == WordConfig.xmlName_lieshuzib && c.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == pguidCode && string.IsNullOrEmpty(c.Value))).ToList();
                    // sfNeedHj makes SumZgjmx add leaf amounts only when there is a summary item
                    // to compare with.
                    bool sfNeedHj = !string.IsNullOrEmpty(hjTableCode);
                    // Rows are walked top-down, and the loop stops at the first top-level row
                    // whose subtree reports a problem, so one problem group is reported per table.
                    foreach (var rowEl in lstZc) {
                        dic = SumZgjmx(rowEl, allSjh, guidCode, pguidCode, slCode, djCode, hjCode, dwCode, allZGJQdGUID, sfNeedHj, sfzb, ref total);
                        if (dic != null && dic.Count > 0) {
                            foreach (var item in dic) {
                                // Each problem key maps to its column: "hj" to the amount, "sl" to
                                // the quantity, "dw" to the unit, and anything else ("dj") to the
                                // price; the offending GUIDs are appended.
                                dataItem = CheckHelper.GetTableColumnValidateData(tableCode, item.Key == "hj" ? hjCode : item.Key == "sl" ? slCode : item.Key == "dw" ? dwCode : djCode, validateConfig, out tbmcdm);
                                if (!string.IsNullOrEmpty(tbmcdm)) {
                                    sbMsg.AppendLine(tbmcdm);
                                }
                                if (dataItem != null) {
                                    sbMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItem, validateConfig.EnumDataList, "1", true) + " GUID：" + string.Join("、", item.Value));
                                }
                            }
                            break;
                        }
                    }
                }
            }

            //投标文件且有合计数据项时，校验合计
            if (!sfzb && !string.IsNullOrEmpty(hjTableCode) && (dic == null || dic.Count == 0)) {
                // A missing summary item, or an empty or non-numeric value, skips the comparison.
                if (decimal.TryParse(dataList.FirstOrDefault(p => p.Name == WordConfig.xmlName_sjx && p.Attribute(WordConfig.xmlAttribute_sjxdm).Value == hjTableCode)?.Value, out decimal slje) && slje != total) {
                    // Reached only for bids that have a summary item and whose table walk found no
                    // problem. The summary must equal the sum of leaf amounts; for example, leaves
                    // of 30 and 12.5 need a summary of 42.5.
                    dataItem = CheckHelper.GetColumnValidateData(hjTableCode, validateConfig, out tbmcdm);
                    if (!string.IsNullOrEmpty(tbmcdm)) {
                        sbMsg.AppendLine(tbmcdm);
                    }
                    if (dataItem != null)
                        sbMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItem, validateConfig.EnumDataList, "2", true) + string.Format(" 数据项值{0}，数据表合计{1}，", slje, total));
                }
            }
            return sbMsg.ToString();
        }

        /// <summary>
        /// Checks one row and then its descendants depth first. Returns a dictionary from problem
        /// kind ("hj", "dj", "sl", "dw") to GUIDs, which is empty when the subtree is fine. It
        /// returns at the first row with a problem, so every GUID in the result belongs to that one
        /// row.
        /// </summary>
        private Dictionary<string, List<string>> SumZgjmx(XElement self, IEnumerable<XElement> allSjh, string guidCode, string pguidCode, string slCode, string djCode,
           string hjCode, string dwCode, List<string> allZGJQdGUID, bool sfhj, bool sfzb, ref decimal total)
        {
            //key:错误类型，value：guid
            Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();
            // Children are rows whose parent cell equals this row's GUID; a row without a GUID
            // gets none, which also keeps top-level rows with an empty parent from being taken as
            // its children.
            string guid = GetSjlElementByCode(guidCode, self.Elements(WordConfig.xmlName_lieshuzib));
            //对应子项数据
            List<XElement> children = string.IsNullOrEmpty(guid) ? new List<XElement>() : allSjh.Where(d => d.Elements(WordConfig.xmlName_lieshuzib).Any(c => c.Name == WordConfig.xmlName_lieshuzib && c.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == pguidCode && c.Value == guid)).ToList();

            string dj = GetSjlElementByCode(djCode, self.Elements(WordConfig.xmlName_lieshuzib));
            string sl = GetSjlElementByCode(slCode, self.Elements(WordConfig.xmlName_lieshuzib));
            string hj = GetSjlElementByCode(hjCode, self.Elements(WordConfig.xmlName_lieshuzib));


            //如果有数据，计算合价=数量*单价
            if (!string.IsNullOrEmpty(dj) && !string.IsNullOrEmpty(sl) && !string.IsNullOrEmpty(hj)) {
                // Any row with price, quantity and amount all filled, parent or leaf, must satisfy
                // amount = round(quantity × price, 2) with halves away from zero. For example, 3 ×
                // 1.005 = 3.015 rounds to 3.02, so an amount of 3.01 is reported as "hj". Parse
                // throws on non-numeric text.
                if (Math.Round(decimal.Parse(sl) * decimal.Parse(dj), 2, MidpointRounding.AwayFromZero) != decimal.Parse(hj)) {
                    if (!dic.Keys.Contains("hj")) dic.Add("hj", new List<string>() { guid }); else dic["hj"].Add(guid);
                    return dic;
                }
            }
            // Parent amounts are never added to total; only leaves contribute, so the table total
            // is the sum of leaf amounts.
            if (children.Count > 0) {
                foreach (var child in children) {
                    // The first child subtree that reports a problem ends the walk of its
                    // siblings.
                    dic = SumZgjmx(child, allSjh, guidCode, pguidCode, slCode, djCode, hjCode, dwCode, allZGJQdGUID, sfhj, sfzb, ref total);
                    if (dic != null && dic.Count > 0) {
                        return dic;
                    }
                }
            }
            else {
                //清单的最后一级不能为空
                if (string.IsNullOrEmpty(dj) || string.IsNullOrEmpty(hj)) {
                    // On a leaf, a missing price or amount is only an error when flag is set. That
                    // holds for bids, for the material and equipment provisional-price tables, and
                    // for tender rows whose GUID a provisional-price row points to.
                    bool flag = false;
                    if (!sfzb || guidCode == "QD07002501" || guidCode == "QD07002601") flag = true;
                    else {
                        if (allZGJQdGUID != null && allZGJQdGUID.Contains(guid)) flag = true;
                    }
                    if (flag && string.IsNullOrEmpty(dj)) {
                        if (!dic.Keys.Contains("dj")) dic.Add("dj", new List<string>() { guid }); else dic["dj"].Add(guid);
                    }
                    if (flag && string.IsNullOrEmpty(hj)) {
                        if (!dic.Keys.Contains("hj")) dic.Add("hj", new List<string>() { guid }); else dic["hj"].Add(guid);
                    }
                }
                // Quantity and unit are required on every leaf, tender or bid.
                if (string.IsNullOrEmpty(sl)) {
                    if (!dic.Keys.Contains("sl")) dic.Add("sl", new List<string>() { guid }); else dic["sl"].Add(guid);
                }
                if (string.IsNullOrEmpty(GetSjlElementByCode(dwCode, self.Elements(WordConfig.xmlName_lieshuzib)))) {
                    if (!dic.Keys.Contains("dw")) dic.Add("dw", new List<string>() { guid }); else dic["dw"].Add(guid);
                }
                // A leaf amount is added even when the row was just reported, but a table with a
                // reported problem skips the summary comparison in CheckQdTable.
                if (sfhj && !string.IsNullOrEmpty(hj))
                    total += decimal.Parse(hj);
            }



            return dic;
        }

        private bool CheckZydwgc(List<XElement> dataList, List<string> codeList)
        {
            bool isYghtJzFound = false;//是否找到了有数据行的数据表

            List<XElement> lstElement = null;
            foreach (string code in codeList) {
                lstElement = dataList.Where(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == code).ToList();

                foreach (XElement el in lstElement) {
                    if (el.Elements(WordConfig.xmlName_hangzib).Count() > 0 && el.Elements(WordConfig.xmlName_hangzib).Count() > 0) {
                        isYghtJzFound = true;
                        break;
                    }
                }
                if (isYghtJzFound) {
                    break;
                }
            }
            return isYghtJzFound;
        }

        /// <summary>
        /// Returns false only when both cells hold numbers and the lower bound breaks the limit.
        /// With sfdy true a lower value above the upper fails (5 against 3) and equal values pass;
        /// with sfdy false equal values fail as well. A missing or empty cell passes.
        /// </summary>
        private bool CheckFzSxx(string sxCode, string xxCode, XElement rowElment, bool sfdy = true)
        {
            XElement el = null;
            decimal? sx = null;
            decimal? xx = null;
            el = rowElment.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == sxCode);
            // decimal.Parse throws when a bound cell holds non-numeric text.
            if (el != null && !string.IsNullOrEmpty(el.Value))
                sx = decimal.Parse(el.Value);
            el = rowElment.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(p => p.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == xxCode);
            if (el != null && !string.IsNullOrEmpty(el.Value)) xx = decimal.Parse(el.Value);

            if (sx != null && xx != null) {
                if (sfdy && xx > sx || !sfdy && xx >= sx)
                    return false;
            }

            return true;
        }

        private void CheckXzx(string xzx, string code, List<string> sxtjList, List<XElement> dataList, ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)
        {
            if (sxtjList.Contains(xzx)) {
                CheckSjxBwk(code, dataList, validateConfig, ref errMsg, ref err);
            }
        }

        private void CheckSjxBwk(string code, List<XElement> dataList, ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)
        {
            // The field is reported as required when no item with this code has a non-empty value,
            // including when the item is absent; err is then cleared whatever the lookup returns.
            if (dataList.Count(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == code && !string.IsNullOrEmpty(c.Value)) == 0) {
                string msg = "";
                Data dataItem = CheckHelper.GetColumnValidateData(code, validateConfig, out msg);
                if (!string.IsNullOrEmpty(msg)) {
                    errMsg.AppendLine(msg);
                    err = false;
                }
                if (dataItem != null)
                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(dataItem, validateConfig.EnumDataList, "2", true));
                err = false;
            }
        }

        /// <summary>
        /// Checks the unpacked package directory dstPath against the folder and file rules from
        /// CheckHelper.GetVerifyInfo, and the other attachments folder against the attachment
        /// table. File names are compared case-insensitively through ToUpper.
        /// </summary>
        public string CheckFileName(List<XElement> dataList, PackageInfo packInfo, string dstPath, out bool err, out StringBuilder errMsg)
        {
            err = true;
            errMsg = new StringBuilder();

            #region 读取附件数据表
            XElement el = null;

            string bjbh = "";
            string bdh = "";

            List<OtherFileInfo> lstShuzib = new List<OtherFileInfo>();
            List<XElement> lstTable = new List<XElement>();
            string tableCode = "";

            // bjbh and bdh are the report code and section number, read from tender or bid item
            // codes; their concatenation is the prefix of the required file names.
            string bjbhCode = "CZ07010012";
            string bdhCode = "CZ07010013";
            if (packInfo.PackageType == WjType.CTB) {
                bjbhCode = "CT07000001";
                bdhCode = "CT07000002";
            }

            el = dataList.FirstOrDefault(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == bjbhCode);
            if (el != null) bjbh = el.Value;
            el = dataList.FirstOrDefault(c => c.Name == WordConfig.xmlName_sjx && c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == bdhCode);
            if (el != null) bdh = el.Value;

            string xhCode = "";
            string wjmcCode = "";
            string wjgsCode = "";
            // The attachment table and its sequence, file name and format columns are chosen by
            // package type.
            if (packInfo.PackageType == WjType.CZB) {
                tableCode = "CZ07110114";
                xhCode = "CZ0711011401";
                wjmcCode = "CZ0711011402";
                wjgsCode = "CZ0711011403";
            }
            else if (packInfo.PackageType == WjType.CTB) {
                tableCode = "CT07040016";
                xhCode = "CT0704001601";
                wjmcCode = "CT0704001602";
                wjgsCode = "CT0704001603";
            }

            lstTable = dataList.Where(c => c.Name == WordConfig.xmlName_shuzib && c.Attribute(WordConfig.xmlAttribute_shuzibdm).Value == tableCode).ToList();

            OtherFileInfo shzb = null;
            int xh;

            // Each attachment row becomes one OtherFileInfo; a non-numeric sequence number is
            // ignored, and missing name or format cells leave those properties unassigned.
            foreach (XElement shuzib in lstTable) {
                foreach (XElement hang in shuzib.Elements(WordConfig.xmlName_hangzib)) {
                    shzb = new OtherFileInfo();
                    el = hang.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(c => c.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == xhCode);
                    if (el != null) {
                        if (int.TryParse(el.Value, out xh)) shzb.SequenceNumber = xh;
                    }
                    el = hang.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(c => c.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == wjmcCode);
                    if (el != null) shzb.FileName = el.Value;
                    el = hang.Elements(WordConfig.xmlName_lieshuzib).FirstOrDefault(c => c.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == wjgsCode);
                    if (el != null) shzb.FileFormat = el.Value;

                    lstShuzib.Add(shzb);
                }
            }

            #endregion

            #region 文件夹验证

            //1、验证规定的文件夹是否存在
            //2、验证文件夹下的文件名是否为规定的文件
            //3、验证其他附件资料文件与附件数据表是否一致

            string msg = "";
            List<string> tbList = null;
            List<string> xhList = null;
            List<string> lstDir = null;
            DirectoryInfo di = null;
            List<FileInfo> lstFile = null;
            VerifyInfo verInfo = CheckHelper.GetVerifyInfo(packInfo);
            // Only the first level of dstPath is listed here; files inside each folder are later
            // searched recursively.
            lstDir = Directory.GetDirectories(dstPath).ToList();
            foreach (VerifyDirectory dir in verInfo.DirectoryList) {
                // msg is reused as the full path of the actual folder named dir.Name, or null when
                // there is none.
                msg = lstDir.FirstOrDefault(c => Path.GetFileName(c) == dir.Name);

                if (dir.Required) {
                    // Required folders must exist, and their files are gathered from all
                    // subfolders when the folder is found.
                    if (lstDir.Count == 0 || string.IsNullOrEmpty(msg)) {
                        errMsg.AppendLine($"文件夹【{dir.Name}】未找到");
                        err = false;
                    }

                    lstFile = new List<FileInfo>();
                    if (!string.IsNullOrEmpty(msg)) {
                        di = new DirectoryInfo(msg);
                        lstFile = di.GetFiles("*.*", SearchOption.AllDirectories).ToList();
                    }


                    //如果该文件夹下有指定文件，则需要验证具体文件名
                    if (dir.FileList != null && dir.FileList.Count > 0) {
                        // Required files are reported when their folder is missing. With
                        // IsBjbhBdhName set, they must also be present as bjbh + bdh + Name +
                        // Extension. Extension is matched against Path.GetExtension, so it carries
                        // the dot. For example, report code "A1", section "01", Name "X" and
                        // ".pdf" require "A101X.pdf".
                        foreach (VerifyFile file in dir.FileList) {
                            //必填项需要验证
                            if (file.Required) {
                                //校验文件、文件夹是否存在
                                if (string.IsNullOrEmpty(msg)) {
                                    errMsg.AppendLine($"文件夹【{dir.Name}】下的文件【{file.Bz + file.Extension}】未找到");
                                    err = false;
                                }
                                else if (file.IsBjbhBdhName && lstFile.Count(c => c.Name.ToUpper() == (bjbh + bdh + file.Name + file.Extension).ToUpper()) == 0) {
                                    errMsg.AppendLine($"文件夹【{dir.Name}】下的文件【{file.Bz + file.Extension}】名称错误，标准的名称格式应为：“招标项目编号”" + (string.IsNullOrEmpty(file.Name) ? "" : "+“" + file.Name + "”") + "”，扩展名为" + file.Extension);
                                    err = false;
                                }
                            }
                        }

                        //文件夹中的文件必须为规定的文件
                        foreach (FileInfo item in lstFile) {
                            // Every file found, subfolders included, must be one of the listed
                            // files. The folder "最高投标限价文件" is matched by extension only, every
                            // other folder by the full composed name.
                            if (dir.Name == "最高投标限价文件") {
                                if (dir.FileList.Count(c => Path.GetExtension(item.Name).ToUpper() == c.Extension.ToUpper()) == 0) {
                                    errMsg.AppendLine($"文件夹【{dir.Name}】下的文件【{item.Name}】不是规定的文件");
                                    err = false;
                                }
                            }
                            else {
                                if (dir.FileList.Count(c => item.Name.ToUpper() == (bjbh + bdh + c.Name + c.Extension).ToUpper()) == 0) {
                                    errMsg.AppendLine($"文件夹【{dir.Name}】下的文件【{item.Name}】不是规定的文件");
                                    err = false;
                                }
                            }
                        }
                    }
                }
                else if (dir.Name == "其他附件资料文件") {
                    //附件数据表有数据时，文件夹及文件必须与数据表一致
                    if (lstTable.Count > 0) {
                        // The other attachments folder is only checked when the attachment table
                        // exists. File names from the table (FileName + "." + FileFormat) and
                        // files on disk must match in both directions. For example, a row "报告"
                        // with "pdf" needs "报告.pdf", and an extra file on disk is reported.
                        tbList = new List<string>();
                        xhList = new List<string>();
                        lstFile = new List<FileInfo>();

                        // With rows in the table but no folder, the missing folder is reported,
                        // and every file the table names is then reported as not found as well.
                        if (lstShuzib.Count > 0 && string.IsNullOrEmpty(msg)) {
                            errMsg.AppendLine($"文件夹【{dir.Name}】未找到");
                            err = false;
                        }

                        if (!string.IsNullOrEmpty(msg)) {
                            di = new DirectoryInfo(msg);
                            lstFile = di.GetFiles("*.*", SearchOption.AllDirectories).ToList();
                        }

                        tbList = lstShuzib.Select(c => (c.FileName + "." + c.FileFormat).ToUpper()).Except(lstFile.Select(c => c.Name.ToUpper())).ToList();
                        xhList = lstFile.Select(c => c.Name.ToUpper()).Except(lstShuzib.Select(c => (c.FileName + "." + c.FileFormat).ToUpper())).ToList();

                        foreach (var file in tbList) {
                            errMsg.AppendLine($"数据表【附件（{tableCode}）】中规定的文件【{file}】未在文件夹【{dir.Name}】中找到");
                            err = false;
                        }

                        foreach (var file in xhList) {
                            errMsg.AppendLine($"文件夹【{dir.Name}】下的文件【{file}】未在数据表【附件（{tableCode}）】中规定");
                            err = false;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(msg)) {
                    //子目录验证（有就验证），必须是规定的文件夹
                    List<string> lst = Directory.GetDirectories(msg).ToList();
                    // Inside a found folder, a subfolder passes only if its name equals the parent
                    // folder's name; every other subfolder is reported.
                    foreach (var c in lst) {
                        if (Path.GetFileName(c) != dir.Name) {
                            errMsg.AppendLine($"文件夹【{dir.Name}】下的文件夹【{Path.GetFileName(c)}】不是规定的文件夹");
                            err = false;
                        }
                    }
                }
            }

            //环境中有，但是不是规定的文件夹
            foreach (string folder in lstDir) {
                // Any top-level folder not defined in the rules is reported.
                if (verInfo.DirectoryList.Count(c => c.Name == Path.GetFileName(folder)) == 0) {
                    errMsg.AppendLine($"文件夹【{Path.GetFileName(folder)}】不是规定的文件夹");
                    err = false;
                }
            }
            #endregion


            if (!err)
                return WordConfig.code_CheckFail;
            else
                return WordConfig.code_Success;
        }

        /// <summary>
        /// 检验投标文件与招标文件的一致性
        /// </summary>
        /// <param name="xmlStream">电子文件的XML数据</param>
        /// <param name="qdwjStream">工程量清单文件</param>
        /// <param name="packInfo"></param>
        /// <param name="packPath">解压后的文件包路径</param>
        /// <param name="err"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static string CheckXmyzx(Stream xmlStream, Stream qdwjStream, PackageInfo packInfo, string packPath, out bool err, out string msg)
        {
            // For bids, reads the tender XML from the unpacked package folder and the bid's own
            // XML from xmlStream. It then reports mismatches in the consortium flag, the guarantee
            // flag, version compatibility, report code and section number. For tenders only
            // xmlStream is read, and nothing is compared.
            err = true;
            msg = "";

            string code = "";
            string bjbh = "";
            string bdh = "";

            VerInfo ver = new VerInfo();

            XElement el = null;
            StringBuilder sbMsg = new StringBuilder();

            XmxxInfo zbwj_bz = new XmxxInfo();


            // sfldt defaults to true and sfsf to false, and they keep these values when the tender
            // items are missing or cannot be read; they decide the consortium and guarantee rules
            // below.
            bool sfldt = true;
            bool sfsf = false;

            if (packInfo.PackageType == WjType.CTB) {
                //验证xml文件完整性
                string[] allFiles = Directory.Exists(Path.Combine(packPath, "zbwj", "施工电子招标正文")) ? Directory.GetFiles(Path.Combine(packPath, "zbwj", "施工电子招标正文")) : new string[0];
                // The tender XML is the first file whose lower-cased name ends in "zb.xml" in the
                // zbwj/施工电子招标正文 folder under packPath.
                string xmlFile = allFiles.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));

                //是否缺少zb.xml文件
                if (allFiles.Length == 0) {
                    sbMsg.AppendLine($"施工招标电子文件中施工电子招标XML数据文件不存在");
                    err = false;
                }
                // Everything read from the tender XML happens inside try, so a read failure
                // becomes a message and the defaults above stay in place.
                try {
                    XElement root = null;
                    using (XmlReader zbReader = XmlReader.Create(xmlFile)) {
                        root = XElement.Load(zbReader);
                    }

                    // The tender's data, application and list versions go into ver for the
                    // compatibility test below.
                    ver.dataVersion = root.Attribute(WordConfig.xmlAttribute_version_sj).Value;
                    ver.fileVersion = root.Attribute(WordConfig.xmlAttribute_version_ying).Value;
                    ver.qdVersion = root.Attribute(WordConfig.xmlAttribute_version_qd).Value;

                    //报建编号、标段号
                    el = root.Element(WordConfig.xmlName_zw).Elements(WordConfig.xmlName_sjx).FirstOrDefault(c => c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07010012");
                    if (el != null) bjbh = el.Value;
                    el = root.Element(WordConfig.xmlName_zw).Elements(WordConfig.xmlName_sjx).FirstOrDefault(c => c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07010013");
                    if (el != null) bdh = el.Value;

                    el = root.Element(WordConfig.xmlName_zw).Elements(WordConfig.xmlName_sjx).FirstOrDefault(c => c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07010030");
                    if (el != null) sfldt = el.Value == "是";

                    el = root.Element(WordConfig.xmlName_zw).Elements(WordConfig.xmlName_sjx).FirstOrDefault(c => c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CZ07020050");
                    if (el != null) sfsf = el.Value == "是";
                } catch (Exception ex) {
                    sbMsg.AppendLine($"读取施工招标电子文件中施工电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message);
                    err = false;
                }
            }

            #region 重置流位置
            // Both streams are rewound to the start before reading, since a caller may already
            // have read them; a stream that cannot seek throws here.
            xmlStream.Seek(0, SeekOrigin.Begin);
            xmlStream.Position = 0;

            qdwjStream.Seek(0, SeekOrigin.Begin);
            qdwjStream.Position = 0;

            #endregion

            #region 验证信息是否一致

            using (XmlReader xmlReader = XmlReader.Create(xmlStream)) {
                // Unlike the tender read above, a failure here is not caught: a missing version
                // attribute throws out of the method, while finally still clears the tree.
                XElement root = XElement.Load(xmlReader);
                try {

                    // zbwj_bz holds values from xmlStream, the package being checked: its versions
                    // and the report code and section number read through the tender or bid codes.
                    zbwj_bz.version = new VerInfo();
                    zbwj_bz.version.dataVersion = root.Attribute(WordConfig.xmlAttribute_version_sj).Value;
                    zbwj_bz.version.fileVersion = root.Attribute(WordConfig.xmlAttribute_version_ying).Value;
                    zbwj_bz.version.qdVersion = root.Attribute(WordConfig.xmlAttribute_version_qd).Value;

                    code = packInfo.PackageType == WjType.CZB ? "CZ07010012" : "CT07000001";
                    el = root.Element(WordConfig.xmlName_zw).Elements(WordConfig.xmlName_sjx).FirstOrDefault(c => c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == code);
                    if (el != null) zbwj_bz.ReportCode = el.Value;
                    code = packInfo.PackageType == WjType.CZB ? "CZ07010013" : "CT07000002";
                    el = root.Element(WordConfig.xmlName_zw).Elements(WordConfig.xmlName_sjx).FirstOrDefault(c => c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == code);
                    if (el != null) zbwj_bz.BidSectionNo = el.Value;

                    if (packInfo.PackageType != WjType.CZB) {
                        //如果招标文件中【是否接受联合体投标（CZ07010030）】值为“是”时，则投标文件【是否联合体（CT07010010）】需必填，否则不填
                        el = root.Element(WordConfig.xmlName_zw).Elements(WordConfig.xmlName_sjx).FirstOrDefault(c => c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010010");
                        // The consortium flag CT07010010 is only checked when the bid contains the
                        // item: it is required when the tender accepts consortia and must be empty
                        // otherwise.
                        if (el != null) {
                            if (sfldt) {
                                if (string.IsNullOrEmpty(el.Value)) {
                                    sbMsg.AppendLine("当招标文件【是否接受联合体投标（CZ07010030）】的值为“是”时，数据项【是否联合体（CT07010010）】必填，否则不填。");
                                    err = false;
                                }
                            }
                            else {
                                if (!string.IsNullOrEmpty(el.Value)) {
                                    sbMsg.AppendLine("当招标文件【是否接受联合体投标（CZ07010030）】的值为“否”时，数据项【是否联合体（CT07010010）】不填。");
                                    err = false;
                                }
                            }
                        }

                        // The version used here is packInfo.verInfo.dataVersion, not the version
                        // attribute just read from the stream.
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion)) {
                            // From data version 7.4 on, the bid guarantee flag must be "是" when
                            // the tender requires a deposit, and must not be "是" otherwise. A
                            // missing flag counts as not "是".
                            if (Selrivik.EbidFile.Helper.CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver7_4_2022") >= 0) {
                                el = root.Element(WordConfig.xmlName_zw).Elements(WordConfig.xmlName_sjx).FirstOrDefault(c => c.Attribute(WordConfig.xmlAttribute_sjxdm).Value == "CT07010027");
                                if (sfsf) {
                                    if (el?.Value != "是") {
                                        sbMsg.AppendLine("当招标文件【是否设置投标保证金（CZ07020050）】的值为“是”时，数据项【是否为投标保函（CT07010027）】的值为“是”。");
                                        err = false;
                                    }
                                }
                                else {
                                    if (el?.Value == "是") {
                                        sbMsg.AppendLine("当招标文件【是否设置投标保证金（CZ07020050）】的值不为“否”时，数据项【是否为投标保函（CT07010027）】的值为“否”。");
                                        err = false;
                                    }
                                }
                            }
                        }
                    }
                } finally {
                    root.RemoveAll();
                    root = null;
                }
            }
            if (packInfo.PackageType != WjType.CZB) {
                //投标文件的版本号需与其所选的招标文件中包含的版本号一致
                if (!string.IsNullOrEmpty(ver.dataVersion) && !string.IsNullOrEmpty(zbwj_bz.version.dataVersion)) {
                    // Version compatibility is checked for bids when both data versions are known.
                    // VerConfigSg.GetFileVersionForCheckTbwjAndZbwjAgreement is given the
                    // package's versions. A null result means the data and application versions
                    // must equal the tender's. An empty list means the package's data version may
                    // not compare below the tender's through CheckHelper.FileVersionDbForYs.
                    // Otherwise the list holds the tender data versions that are allowed.
                    List<string> lstVersion = VerConfigSg.GetFileVersionForCheckTbwjAndZbwjAgreement(new VerInfo() { dataVersion = zbwj_bz.version.dataVersion, fileVersion = zbwj_bz.version.fileVersion });
                    if (lstVersion == null) {
                        //未定义兼容关系的，标准版本号和应用版本号必须一致
                        if (ver.dataVersion != zbwj_bz.version.dataVersion) {
                            sbMsg.AppendLine($"投标文件的标准文本版本号（{zbwj_bz.version.dataVersion}）与选入的招标文件的标准文本版本号（{ver.dataVersion}）需保持一致");
                            err = false;
                        }
                        if (ver.fileVersion != zbwj_bz.version.fileVersion) {
                            sbMsg.AppendLine($"投标文件的应用文本版本号（{zbwj_bz.version.fileVersion}）与选入的招标文件的应用文本版本号（{ver.fileVersion}）需保持一致");
                            err = false;
                        }
                    }
                    else if (lstVersion.Count == 0) {
                        //支持向上兼容，所以验证投标的版本号大于等于招标版本号即可
                        if (CheckHelper.FileVersionDbForYs(zbwj_bz.version.dataVersion, ver.dataVersion) < 0) {
                            sbMsg.AppendLine($"投标文件的标准文本版本号（{zbwj_bz.version.dataVersion}）不能低于选入的招标文件的标准文本版本号（{ver.dataVersion}）");
                            err = false;
                        }
                    }
                    else {
                        if (!lstVersion.Contains(ver.dataVersion)) {
                            sbMsg.AppendLine($"选入招标文件的标准文本版本号（{ver.dataVersion}）不在当前投标文件（{zbwj_bz.version.dataVersion}）允许的版本号内（{string.Join("、", lstVersion)}）");
                            err = false;
                        }
                    }
                }
                // The bid's report code and section number must equal the tender's exactly, as
                // plain strings, so a difference in case or spacing fails.
                if (zbwj_bz.ReportCode != bjbh) {
                    sbMsg.AppendLine($"数据项【报建编号CT07000001（{zbwj_bz.ReportCode}）】 与选入的招标文件下数据项【报建编号CZ07010012（{bjbh}）】不一致");
                    err = false;
                }
                if (zbwj_bz.BidSectionNo != bdh) {
                    sbMsg.AppendLine($"数据项【标段号CT07000002（{zbwj_bz.BidSectionNo}）】 与选入的招标文件下数据项【标段号CZ07010013（{bdh}）】不一致");
                    err = false;
                }
            }
            #endregion

            // All messages are returned together through msg, and the code reflects err alone.
            msg = sbMsg.ToString();

            if (!err)
                return WordConfig.code_CheckFail;
            else
                return WordConfig.code_Success;
        }

        /// <summary>
        /// Returns the value of the first xmlName_lieshuzib cell whose code attribute equals code,
        /// or null when there is none. Callers that test with string.IsNullOrEmpty treat null and
        /// empty alike, but string equality comparisons treat them as different.
        /// </summary>
        private string GetSjlElementByCode(string code, IEnumerable<XElement> dataList)
        {
            XElement elTmp = dataList.FirstOrDefault(c => c.Name == WordConfig.xmlName_lieshuzib && c.Attribute(WordConfig.xmlAttribute_lieshuzibdm).Value == code);
            if (elTmp != null) return elTmp.Value;
            return null;
        }
    }
}
