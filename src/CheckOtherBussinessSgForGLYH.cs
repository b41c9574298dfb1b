/*
 * Checks the business rules of tender (CZB) and bid (CTB) data packages that go beyond
 * single-field validation, and builds the list of expected signers. Each check method takes the
 * package body as a flat list of XElements. A data item is a "数据项子目" keyed by "数据项代码"; a data
 * table is a "数据表子目" with "数据行子目" rows whose "数据列子目" cells are keyed by "数据列代码". Failures are
 * appended as Chinese messages to a StringBuilder and clear an err flag, and the public checks
 * then return "B002" instead of "000". CheckOther adds version-gated helpers and
 * CheckOtherForGCLQD walks the bill-of-quantities tables through CheckGUID, CheckQdTable and
 * SumZgjmx; no instance state is shared between calls.
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Dict;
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
    /// Holds no fields, so every method works only on its arguments. An instance can be reused
    /// across packages and calls can come in any order. The only members called without an instance
    /// are the three version helpers and CheckXmyzx.
    /// </summary>
    public class CheckOtherBussinessSgForGLYH : ICheckOther
    {
        /// <summary>
        /// Message text for the two accepted shapes of an organisation identifier: an 18-character
        /// unified social credit code, or an organisation code that contains a hyphen.
        /// </summary>
        public const string Error_LENGTH_JGDMORXYDM = "填写统一社会信用代码时，该数据项的值为18位数字，如“000000000000000000”；填写组织机构代码时，该数据项的值为为含有“-”的字符串，如“00000000-0”";

        /// <summary>
        /// 招标人或代理机构签证人列表
        /// </summary>
        public List<SignerInfo> GetLstSigner(List<XElement> dataList, PackageInfo packInfo, bool isNoZbr)
        {
            // The list is filled in a fixed order. For CZB it is tenderers, then the agency, then
            // the project leader and the cost engineer. For CTB it is each bidder followed by its
            // legal representative, then the project leaders. Any other package type gets an empty
            // list. zbrmc/zbrshxydm and tbdwmc/tbdwshxydm carry the company that the later
            // personal signers are attached to, so the blocks must run in this order.
            List<SignerInfo> lstSigner = new List<SignerInfo>();
            SignerInfo signerinfo = null;
            XElement element;
            string zbrmc;
            string zbrshxydm;

            // Tender side: company signers come from plain data items, and the personal signers
            // take the last company chosen as their affiliation.
            if (packInfo.PackageType == WjType.CZB)
            {
                zbrmc = "";
                zbrshxydm = "";

                if (isNoZbr == false)
                {
                    // CZ02000002 and CZ02000003 are read as two parallel comma-separated lists of
                    // names and codes. Position i in one pairs with position i in the other.
                    element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02000002");
                    if (element != null)
                    {
                        XElement element1 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02000003");

                        // Split on an empty value still gives one empty entry, so a present but
                        // empty name item produces a single blank tenderer if the code list also
                        // has one entry.
                        List<string> lstZbrmc = element.Value.Split(',').ToList();
                        List<string> lstZbrshxydm = new List<string>();

                        if (element1 != null)
                            lstZbrshxydm = element1.Value.Split(',').ToList();

                        // Tenderers are added only when both lists have the same length. "A,B"
                        // with "1,2" gives two signers. "A,B" with "1" gives none. A missing
                        // CZ02000003 leaves the code list empty while the name list has at least
                        // one entry, so again none is added.
                        if (lstZbrmc.Count == lstZbrshxydm.Count)
                        {
                            for (int i = 0; i < lstZbrmc.Count; i++)
                            {
                                signerinfo = new SignerInfo();
                                signerinfo.SigningMethod = "招标人";
                                signerinfo.SignerName = lstZbrmc[i];
                                signerinfo.SignerCode = lstZbrshxydm[i];
                                signerinfo.SignerIdentifier = "";
                                signerinfo.SignerType = "企业";
                                signerinfo.SignaturePosition = "";
                                lstSigner.Add(signerinfo);

                                // Only the first tenderer becomes the default affiliation for the
                                // project leader and the cost engineer.
                                if (i == 0)
                                {
                                    zbrmc = signerinfo.SignerName;
                                    zbrshxydm = signerinfo.SignerCode;
                                }
                            }
                        }
                    }
                }

                // An agency entry is made only when CZ02000004 holds text. When it does, it
                // replaces the tenderer as the affiliation used below.
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02000004");
                if (element != null && (!string.IsNullOrEmpty(element.Value)))
                {
                    signerinfo = new SignerInfo();
                    signerinfo.SigningMethod = "招标代理机构";
                    signerinfo.SignerName = element.Value;

                    XElement element1 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02000005");
                    if (element1 != null)
                        signerinfo.SignerCode = element1.Value;
                    signerinfo.SignerIdentifier = "";
                    signerinfo.SignerType = "企业";
                    signerinfo.SignaturePosition = "";

                    lstSigner.Add(signerinfo);

                    // This overwrite means that a package with both a tenderer and an agency
                    // attaches its personal signers to the agency.
                    zbrmc = signerinfo.SignerName;
                    zbrshxydm = signerinfo.SignerCode;

                }


                // The project leader is added whenever CZ02000006 exists, even with an empty
                // value. Its code comes from CZ02000008 only if that item is present.
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02000006");

                if (element != null)
                {
                    signerinfo = new SignerInfo();
                    signerinfo.AffiliatedCompanyName = zbrmc;
                    signerinfo.AffiliatedCreditCode = zbrshxydm;

                    signerinfo.SignerName = element.Value;
                    signerinfo.SigningMethod = "招标项目负责人";
                    signerinfo.SignerIdentifier = "";

                    XElement element1 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02000008");
                    if (element1 != null)
                        signerinfo.SignerCode = element1.Value;

                    signerinfo.SignerType = "个人";
                    signerinfo.SignaturePosition = "";

                    lstSigner.Add(signerinfo);
                }

                // Same pattern for the cost engineer: the name is in CZ02000009 and the code in
                // CZ02000011, with the same affiliation as the project leader.
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02000009");

                if (element != null)
                {
                    signerinfo = new SignerInfo();
                    signerinfo.AffiliatedCompanyName = zbrmc;
                    signerinfo.AffiliatedCreditCode = zbrshxydm;

                    signerinfo.SignerName = element.Value;
                    signerinfo.SigningMethod = "造价工程师";
                    signerinfo.SignerIdentifier = "";

                    XElement element1 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02000011");
                    if (element1 != null)
                        signerinfo.SignerCode = element1.Value;

                    signerinfo.SignerType = "个人";
                    signerinfo.SignaturePosition = "";

                    lstSigner.Add(signerinfo);
                }

            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                // Affiliation for the bid side's project leaders; it stays empty when no member
                // row qualifies below.
                string tbdwmc = "";
                string tbdwshxydm = "";

                // Each row of member table CT02020012 yields two signers: the company (columns 02
                // and 04) and its legal representative (columns 05 and 07).
                XElement XmxbjB12 = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT02020012");
                if (XmxbjB12 != null)
                {
                    IEnumerable<XElement> XmxbjHangB = XmxbjB12.Elements("数据行子目");
                    element = null;
                    foreach (XElement item in XmxbjHangB)
                    {
                        signerinfo = new SignerInfo();
                        signerinfo.SigningMethod = "投标人";

                        // A missing column simply leaves that SignerInfo property unassigned; no
                        // row is skipped.
                        element = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0202001202");
                        if (element != null)
                            signerinfo.SignerName = element.Value;
                        signerinfo.SignerIdentifier = "";

                        element = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0202001204");
                        if (element != null)
                            signerinfo.SignerCode = element.Value;
                        signerinfo.SignerType = "企业";
                        signerinfo.SignaturePosition = "";

                        lstSigner.Add(signerinfo);

                        element = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0202001208");

                        // A row becomes the affiliation when it is the only row, or when column
                        // CT0202001208 is "是". If several rows are flagged, the last one wins. If
                        // there are several rows and none is flagged, the affiliation stays empty.
                        if (XmxbjHangB.Count() == 1 || (element != null && element.Value == "是"))
                        {
                            tbdwmc = signerinfo.SignerName;
                            tbdwshxydm = signerinfo.SignerCode;
                        }

                        // A fresh SignerInfo is needed because the company object above has
                        // already been added to the list.
                        signerinfo = new SignerInfo();
                        signerinfo.SigningMethod = "法定代表人";

                        element = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0202001202");
                        if (element != null)
                        {
                            signerinfo.AffiliatedCompanyName = element.Value;
                            // The role is prefixed with the company name, e.g. a row for company X
                            // gets the role "X法定代表人", which keeps representatives of consortium
                            // members apart.
                            signerinfo.SigningMethod = signerinfo.AffiliatedCompanyName + "法定代表人";
                        }

                        element = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0202001204");
                        if (element != null)
                            signerinfo.AffiliatedCreditCode = element.Value;

                        element = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0202001205");
                        if (element != null)
                        {
                            signerinfo.SignerName = element.Value;
                        }
                        signerinfo.SignerIdentifier = "";

                        element = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0202001207");
                        if (element != null)
                            signerinfo.SignerCode = element.Value;
                        signerinfo.SignerType = "个人";
                        signerinfo.SignaturePosition = "";

                        lstSigner.Add(signerinfo);
                    }
                }

                // Rows of CT02020014 become project-leader signers attached to the company chosen
                // from CT02020012. The member table must therefore be processed first.
                XElement XmxbjB14 = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT02020014");

                if (XmxbjB14 != null)
                {
                    IEnumerable<XElement> XmxbjHangB = XmxbjB14.Elements("数据行子目");
                    element = null;
                    foreach (XElement item in XmxbjHangB)
                    {
                        signerinfo = new SignerInfo();
                        signerinfo.SigningMethod = "项目负责人";
                        signerinfo.AffiliatedCompanyName = tbdwmc;
                        signerinfo.AffiliatedCreditCode = tbdwshxydm;

                        element = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0202001401");
                        if (element != null)
                            signerinfo.SignerName = element.Value;
                        signerinfo.SignerIdentifier = "";

                        element = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0202001403");
                        if (element != null)
                            signerinfo.SignerCode = element.Value;
                        signerinfo.SignerType = "个人";
                        signerinfo.SignaturePosition = "";

                        lstSigner.Add(signerinfo);
                    }
                }
            }

            // The caller receives signers in insertion order; nothing is de-duplicated.
            return lstSigner;
        }

        /// <summary>
        /// 检查其他内容
        /// </summary>
        public string CheckOther(List<XElement> dataList, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig_Pbbf, PackageInfo packInfo
            , out bool err, out StringBuilder errMsg, out bool isNotZbr)
        {
            // isNotZbr is only set true at the end of the CZB branch, from CZ02020053.
            isNotZbr = false;

            // err starts true and is only ever switched to false, so one failing rule anywhere
            // makes the method return "B002".
            err = true;
            errMsg = new StringBuilder();
            List<XElement> XmxbjBList = null;
            XElement element = null;
            string msg = "";
            string tsnr = "";


            // 存储其他数据项
            List<string> otherDatalst = null;
            #region 变量声明
            //资质条件类别
            string zzlb_jzgc = @"^(建筑工程|公路工程|铁路工程|民航机场工程|港口与航道工程|水利水电工程|市政公用工程|通信与广电工程|矿业工程|机电工程)$";
            string zzlbPattern = "";
            string zzlb = "";
            // Anchored alternations used with CheckHelper.IsMatch. dj is for grades issued by the
            // housing ministry and dj_Jt is for those issued by the transport ministry. A value
            // such as "一级 " with a trailing space does not match.
            string dj = @"^(特级|一级|二级|三级|不分级)$";
            string dj_Jt = @"^(甲级|乙级|不分级)$";
            #endregion

            // True when CZ02010013 holds exactly eight characters. The error texts below treat
            // that case as a provisional-sum project and the other case as a general-contract
            // project. It changes which issuers and categories are accepted in CZ02010025.
            bool isZzgc = false;

            Selrivik.EbidFile.ValidateData.Data columndata = null;
            bool is2_7 = false;
            // is2_7 only changes the label used in the scoring-table messages further down; it
            // does not change any rule.
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && Helper.CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver2_7_2020") >= 0) is2_7 = true;
            if (packInfo.PackageType == WjType.CZB)
            {
                // The CZ02000004 check below makes the agency credit code, contact person and
                // phone required only when an agency name is filled in.
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02010013");
                if (element != null && (!string.IsNullOrEmpty(element.Value)) && element.Value.Length == 8)
                    isZzgc = true;

                //表B.0.27
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02000004" && !string.IsNullOrEmpty(c.Value)) > 0)
                {
                    //代理机构名称
                    CheckSjxBwk("CZ02000005", dataList, validateConfig, ref errMsg, ref err);
                    //代理机构统一社会信用代码 
                    CheckSjxBwk("CZ02020042", dataList, validateConfig, ref errMsg, ref err);
                    //招标代理机构联系人
                    CheckSjxBwk("CZ02010034", dataList, validateConfig, ref errMsg, ref err);
                    //招标代理机构联系电话
                    CheckSjxBwk("CZ02010035", dataList, validateConfig, ref errMsg, ref err);
                }

                //表B.0.45
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02020050" && c.Value == "是") > 0)
                {
                    //最高投标限价
                    CheckSjxBwk("CZ02010040", dataList, validateConfig, ref errMsg, ref err);
                }

                //表B.0.8
                if (!CheckOtherBussiness.CheckSfzCdForSjx("CZ02000007", "CZ02000008", dataList, validateConfig, errMsg))
                    err = false;

                // CheckSfzCdForSjx is called for two item pairs: CZ02000007/CZ02000008 and
                // CZ02000010/CZ02000011. It writes its own messages into errMsg; here only its
                // false result is turned into err = false.
                if (!CheckOtherBussiness.CheckSfzCdForSjx("CZ02000010", "CZ02000011", dataList, validateConfig, errMsg))
                    err = false;


                // The helper is built for this package's data version. It supplies both the
                // qualification catalogue read for C_Ver2_0_2020 and the FindZZ lookup used to
                // check issuer/category/grade combinations.
                SGZZHelper sGZZHelper = new SGZZHelper(packInfo.verInfo.dataVersion);

                //表B.0.25-资质条件
                XmxbjBList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CZ02010025").ToList();

                string fbjgmc = "";
                string flb = "";
                string fdj = "";

                // lstzbjgmc_jzgc is the full category list allowed for non-transport issuers.
                // lstzbjgmc_jzgc2 is the subset accepted when isZzgc is true. Both start from this
                // fixed list and may be replaced or extended by version below.
                List<string> lstzbjgmc_jzgc = new List<string>() { "公路工程施工总承包", "公路路面工程施工专业承包", "公路路基工程施工专业承包", "公路交通工程（公路安全设施工程）施工专业承包", "交通公路工程（公路机电工程）施工专业承包" };
                List<string> lstzbjgmc_jzgc2 = new List<string>() { "公路路面工程施工专业承包", "公路路基工程施工专业承包", "公路交通工程（公路安全设施工程）施工专业承包", "交通公路工程（公路机电工程）施工专业承包" };

                // Categories accepted when the issuer is the transport ministry. This list does
                // not change with the version.
                List<string> lstzbjgmc_gl = new List<string>() { "公路养护作业单位资质路基路面养护", "公路养护作业单位资质桥梁养护", "公路养护作业单位资质隧道养护", "公路养护作业单位资质交通安全设施养护" };

                // For C_Ver2_0_2020 both lists come from the catalogue: all ZZType 2 children of
                // the first ZZType 1 item, and those in group "zycb" for the subset. First throws
                // InvalidOperationException if the catalogue has no ZZType 1 item.
                if (packInfo.verInfo.dataVersion == "C_Ver2_0_2020")
                {
                    ZZItem zzitem_jzgc = sGZZHelper.SgZZList.First(c => c.ZZType == 1);
                    lstzbjgmc_jzgc = zzitem_jzgc.ChildItems.Where(c => c.ZZType == 2).Select(c => c.ZZName).ToList();
                    lstzbjgmc_jzgc2 = zzitem_jzgc.ChildItems.Where(c => c.ZZType == 2 && c.ZZGroup == "zycb").Select(c => c.ZZName).ToList();
                }
                else if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && Helper.CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver2_4_2020") >= 0)
                {
                    lstzbjgmc_jzgc.Add("环保工程施工专业承包");
                    lstzbjgmc_jzgc.Add("桥梁工程施工专业承包");
                    lstzbjgmc_jzgc.Add("隧道工程施工专业承包");
                    lstzbjgmc_jzgc.Add("钢结构工程施工专业承包");
                    lstzbjgmc_jzgc.Add("地基基础工程施工专业承包");

                    lstzbjgmc_jzgc2.Add("环保工程施工专业承包");
                    lstzbjgmc_jzgc2.Add("桥梁工程施工专业承包");
                    lstzbjgmc_jzgc2.Add("隧道工程施工专业承包");
                    lstzbjgmc_jzgc2.Add("钢结构工程施工专业承包");
                    lstzbjgmc_jzgc2.Add("地基基础工程施工专业承包");
                }
                // Builds a pattern such as "^(公路工程施工总承包|公路路面工程施工专业承包|…)$". The names use
                // full-width brackets, which are not regex metacharacters, so the joined names
                // match literally.
                zzlb = @"^(" + string.Join("|", lstzbjgmc_jzgc) + ")$";
                zzlbPattern = @"^(" + string.Join("|", lstzbjgmc_gl) + ")$";

                // isSfbh decides, after the row loop, whether transport-ministry qualifications
                // are required or forbidden.
                bool isSfbh = false;
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02010124" && c.Value == "是") > 0)
                    isSfbh = true;

                // Maps each condition-type value in column CZ0201002505 to the distinct issuers
                // seen in rows of that type. Rows sharing a type form one OR group, which the
                // isSfbh rules below inspect.
                Dictionary<string, List<string>> dicGlzy = new Dictionary<string, List<string>>();
                foreach (XElement itemBandBiao in XmxbjBList)
                {
                    // Tables without rows add nothing to dicGlzy, so a package whose qualification
                    // table is empty passes the isSfbh rules silently.
                    if (itemBandBiao.Elements("数据行子目").Count() <= 0) continue;
                    foreach (XElement itemHang in itemBandBiao.Elements("数据行子目"))
                    {
                        // Reset per row so a missing column cannot reuse the previous row's value.
                        // A row without an issuer column is then checked as a non-transport issuer
                        // with an empty name.
                        fbjgmc = "";
                        flb = "";
                        fdj = "";

                        // For the issuer column, "其他非本部门资质" is rejected outright when isZzgc is
                        // false. Otherwise the value must name one of the two ministries.
                        element = itemHang.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0201002502");
                        if (element != null)
                        {
                            fbjgmc = element.Value;

                            if (!isZzgc && fbjgmc == "其他非本部门资质")
                            {
                                errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CZ02010025）】下的数据列【企业资质和人员资格标准发布机构名称（CZ0201002502）】验证不通过：总包项目本值不能为“其他非本部门资质”");
                                err = false;
                            }

                            // Accepted values: either ministry name, or "其他非本部门资质" when isZzgc is
                            // true. With isZzgc false, "其他非本部门资质" fails both this test and the one
                            // above, so that row gets two messages.
                            if ((!isZzgc || (isZzgc && fbjgmc != "其他非本部门资质")) && fbjgmc != "中华人民共和国住房和城乡建设部" && fbjgmc != "中华人民共和国交通运输部")
                            {
                                errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CZ02010025）】下的数据列【企业资质和人员资格标准发布机构名称（CZ0201002502）】验证不通过：数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（中华人民共和国住房和城乡建设部、中华人民共和国交通运输部） 枚举值参见：C.3.4企业资质和人员资格标准发布机构名称定义");
                                err = false;
                            }
                        }

                        // The category column is checked only for issuers other than "其他非本部门资质".
                        // The accepted list depends on whether the issuer is the transport
                        // ministry.
                        element = itemHang.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0201002503");
                        if (element != null)
                        {
                            flb = element.Value;

                            // For non-transport issuers the category must match zzlb. When isZzgc
                            // is true it must also be in the lstzbjgmc_jzgc2 subset, so a
                            // general-contract category is rejected there even though the pattern
                            // accepts it.
                            if (fbjgmc != "其他非本部门资质")
                            {
                                if (fbjgmc == "中华人民共和国交通运输部")
                                {
                                    if (!Helper.CheckHelper.IsMatch(flb, zzlbPattern))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CZ02010025）】下数据列【类别（CZ0201002503）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（" + string.Join("、", lstzbjgmc_gl) + "） 枚举值参见：C.3.5 中华人民共和国交通运输部颁布的资质类别定义。");
                                        err = false;
                                    }
                                }
                                else
                                {
                                    if ((!Helper.CheckHelper.IsMatch(flb, zzlb)) || (isZzgc && !lstzbjgmc_jzgc2.Contains(flb)))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CZ02010025）】下数据列【类别（CZ0201002503）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（" + string.Join("、", lstzbjgmc_jzgc) + "） 枚举值参见：C.3.5 施工企业资质类别定义；若为暂估价工程项目，且{CZ0201002502}的值为“中华人民共和国住房和城乡建设部”，则该数据项的值仅能为专业承包资质。公路养护工程中，该项的值仅能为：“公路工程施工总承包”或“公路路面工程施工专业承包”或“公路路基工程施工专业承包”或“公路交通工程（公路安全设施工程）施工专业承包”或“交通公路工程（公路机电工程）施工专业承包”。");
                                        err = false;
                                    }
                                }
                            }
                        }

                        // The grade is checked the same way as the category, against dj_Jt for the
                        // transport ministry and against dj for every other issuer except
                        // "其他非本部门资质".
                        element = itemHang.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0201002504");
                        if (element != null)
                        {
                            fdj = element.Value;

                            if (fbjgmc != "其他非本部门资质")
                            {
                                if (fbjgmc == "中华人民共和国交通运输部")
                                {
                                    if (!Helper.CheckHelper.IsMatch(fdj, dj_Jt))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CZ02010025）】下数据列【等级（CZ0201002504）】检验失败，数据格式：需必填 数据类型（string） 数据长度（10） 枚举：（甲级、乙级、不分级） 枚举值参见：C.3.6中华人民共和国交通运输部颁布的资质等级定义。");
                                        err = false;
                                    }
                                }
                                else
                                {
                                    if (!Helper.CheckHelper.IsMatch(fdj, dj))
                                    {
                                        errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CZ02010025）】下数据列【等级（CZ0201002504）】检验失败，数据格式：需必填 数据类型（string） 数据长度（10） 枚举：（特级、一级、二级、三级、不分级） 枚举值参见：C.3.6施工企业资质等级定义。");
                                        err = false;
                                    }
                                }
                            }
                        }

                        //fbjgmc 发布机构名称，flb 类别，fdj 等级
                        if (fbjgmc != "其他非本部门资质")
                        {
                            // Even when each column is valid alone, the issuer/category/grade
                            // triple must exist in the catalogue. The last argument true selects
                            // company qualifications, unlike the false used for person
                            // qualifications below.
                            if (!sGZZHelper.FindZZ(fbjgmc, flb, fdj, true))
                            {
                                errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CZ02010025）】下的数据列【企业资质和人员资格标准发布机构名称（CZ0201002502）】、【类别（CZ0201002503）】、【等级（CZ0201002504）】对应关系不符合企业资质标准");
                                err = false;
                            }
                        }

                        // Only rows that have a condition-type column join a group. fbjgmc may be
                        // empty here if the issuer column was missing.
                        element = itemHang.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0201002505");
                        if (element != null)
                        {
                            string tjlx = element.Value;

                            // Each issuer is stored once per type, so two rows of the same type
                            // and issuer count as one entry.
                            if (dicGlzy.Keys.Contains(tjlx))
                            {
                                if (!dicGlzy[tjlx].Contains(fbjgmc))
                                {
                                    dicGlzy[tjlx].Add(fbjgmc);
                                }
                            }
                            else
                            {
                                List<string> tempLst = new List<string>();
                                tempLst.Add(fbjgmc);

                                dicGlzy.Add(tjlx, tempLst);
                            }
                        }
                    }
                }

                // When transport qualifications are enabled, every group may contain housing and
                // transport issuers side by side. With no groups the loop body never runs and no
                // message is produced.
                if (isSfbh)
                {
                    foreach (var item in dicGlzy)
                    {
                        // Fails when every group contains the transport ministry. For example
                        // {A:[交通运输部]} fails, while {A:[住建部], B:[交通运输部]} passes.
                        if (dicGlzy.Count(c => c.Value.Contains("中华人民共和国交通运输部")) == dicGlzy.Count)
                        {
                            errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CZ02010025）】下数据列【企业资质和人员资格标准发布机构名称（CZ0201002502）】检验失败，招标人设定的资质条件中必须包含住建部资质。当【是否采用交通部公路养护作业单位资质（CZ02010124）】的值为“是”时，招标人设定的资质条件中必须包含交通部公路养护作业单位资质。住建部资质与交通部资质之间为“或”的关系。");
                            err = false;
                        }
                        // Fails when no group contains the transport ministry, e.g. {A:[住建部]}.
                        if (!dicGlzy.Any(c => c.Value.Contains("中华人民共和国交通运输部")))
                        {
                            errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CZ02010025）】下数据列【企业资质和人员资格标准发布机构名称（CZ0201002502）】检验失败，当【是否采用交通部公路养护作业单位资质（CZ02010124）】值为“是”时，招标人设定的资质条件中必须包含交通部公路养护作业单位资质。");
                            err = false;
                        }
                    }
                }
                else
                {
                    // With CZ02010124 not "是", a single transport-ministry issuer in any group is
                    // an error.
                    if (dicGlzy.Any(c => c.Value.Contains("中华人民共和国交通运输部")))
                    {
                        errMsg.AppendLine("数据表【投标企业资质条件-资质条件（CZ02010025）】下数据列【企业资质和人员资格标准发布机构名称（CZ0201002502）】检验失败，当【是否采用交通部公路养护作业单位资质（CZ02010124）】值为“否”时，【企业资质和人员资格标准发布机构名称（CZ0201002502）】的值不可为“中华人民共和国交通运输部”。");
                        err = false;
                    }
                }


                //表B.0.27-项目负责人资格条件
                XmxbjBList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CZ02010027").ToList();

                // Person-qualification table. The same FindZZ catalogue check is used with false,
                // and the registered specialty (column 04) must be one of the ten in zzlb_jzgc.
                foreach (XElement itemBandBiao in XmxbjBList)
                {
                    if (itemBandBiao.Elements("数据行子目").Count() <= 0) continue;
                    foreach (XElement itemHang in itemBandBiao.Elements("数据行子目"))
                    {
                        fbjgmc = "";
                        flb = "";
                        fdj = "";

                        element = itemHang.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0201002702");
                        if (element != null)
                            fbjgmc = element.Value;

                        element = itemHang.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0201002703");
                        if (element != null)
                        {
                            flb = element.Value;
                        }

                        element = itemHang.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CZ0201002704");
                        if (element != null)
                        {
                            fdj = element.Value;
                        }

                        // Rows with category "其他证书" skip both checks, which allows a free-text
                        // specialty.
                        if (flb != "其他证书")
                        {
                            // fdj holds the specialty column here, not a grade; an empty or
                            // missing value fails the pattern.
                            if (!Helper.CheckHelper.IsMatch(fdj, zzlb_jzgc))
                            {
                                errMsg.AppendLine("数据表【项目负责人资格条件-资格条件（CZ02010027）】下数据列【专业（CZ0201002704）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（建筑工程、公路工程、铁路工程、民航机场工程、港口与航道工程、水利水电工程、市政公用工程、通信与广电工程、矿业工程、机电工程） 枚举值参见：C.3.8项目负责人注册专业定义。当{CZ0201002703}的值为“中华人民共和国一级建造师执业资格证书”时，该项枚举值参见“中华人民共和国住房和城乡建设部颁布的一级注册建造师专业定义”；当{ CZ0201002703}的值为“中华人民共和国二级建造师执业资格证书”时，该项枚举值参见“上海市住房和城乡建设委员会颁布的二级注册建造师专业定义”；当{CZ0201002703}为其他值时，该项的值可以自行填写，无枚举项。");
                                err = false;
                            }

                            // The issuer/category/specialty triple must exist in the
                            // person-qualification part of the catalogue.
                            if (!sGZZHelper.FindZZ(fbjgmc, flb, fdj, false))
                            {
                                errMsg.AppendLine("数据表【项目负责人资格条件-资格条件（CZ02010027）】下的数据列【资格标准发布机构名称（CZ0201002702）】、【类别（CZ0201002703）】、【专业（CZ0201002704）】对应关系不符合项目负责人资格标准");
                                err = false;
                            }
                        }
                    }
                }




                //检测投标限价
                //表B.0.50
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02020051" && c.Value == "是") > 0)
                {
                    // When CZ02020051 is "是", CZ02020052 must be exactly "1". Any other value, a
                    // missing item, or an empty item fails. err is cleared whether or not the
                    // config lookup succeeds.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02020052" && c.Value == "1") == 0)
                    {
                        // The message text comes from the field's definition in validateConfig;
                        // msg is filled only when that lookup itself fails.
                        columndata = Helper.CheckHelper.GetColumnValidateData("CZ02020052", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            errMsg.AppendLine(msg);
                            err = false;
                        }
                        if (columndata != null)
                            errMsg.AppendLine(Helper.CheckHelper.GetCheckDataInfo(columndata, validateConfig.EnumDataList, "2", true, null));
                        err = false;
                    }
                }

                // For each platform item below, an empty value passes and a non-empty value must
                // contain the fixed sentence in tsnr. Extra text before or after the sentence is
                // accepted because Contains is used.
                tsnr = "通过上海市公共资源交易平台建设工程招投标分平台（上海市建设工程交易服务中心官网：http://www.shcpe.cn）免费下载招标文件";
                //表B.0.33
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02010031" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains(tsnr)) > 0)
                {
                    errMsg.AppendLine("数据项【获取招标文件方式（CZ02010031）】的值应为：" + tsnr);
                    err = false;
                }



                tsnr = "将电子投标文件递交至上海市公共资源交易平台建设工程招投标分平台（上海市建设工程交易服务中心官网：http://www.shcpe.cn）";
                //表B.0.35
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02010037" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains(tsnr)) > 0)
                {
                    errMsg.AppendLine("数据项【递交投标文件方式（CZ02010037）】的值应为：" + tsnr);
                    err = false;
                }
                tsnr = "上海市公共资源交易平台建设工程招投标分平台（上海市建设工程交易服务中心官网：http://www.shcpe.cn）";
                //表B.0.37
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02010039" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains(tsnr)) > 0)
                {
                    errMsg.AppendLine("数据项【开标地点（CZ02010039）】的值应为：" + tsnr);
                    err = false;
                }

                //表B.0.41
                tsnr = "上海市公共资源交易平台建设工程招投标分平台（上海市建设工程交易服务中心官网：http://www.shcpe.cn）";
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02020043" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains(tsnr)) > 0)
                {
                    errMsg.AppendLine("数据项【招投标交易场所（CZ02020043）】的值应为：" + tsnr);
                    err = false;
                }

                // 详细评审表评审因素分值验证
                string xxpsbCode = "";
                // The scoring table is picked by which marker item exists: CP090001 selects
                // CP090004, and otherwise CP100001 selects CP100003. If neither exists the score
                // checks are skipped.
                string xxpsbMsg = "";
                // Column codes are built by appending two digits to the table code, e.g.
                // "CP090004" + "04" gives the upper-limit column "CP09000404".
                if (dataList.Any(c=>c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP090001"))
                {
                    xxpsbCode = "CP090004";
                    xxpsbMsg = is2_7?"第一阶段详细评审表": "第一个信封详细评审表";
                }
                else if(dataList.Any(c=>c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP100001"))
                {
                    xxpsbCode = "CP100003";
                    xxpsbMsg = "详细评审表";
                }

                // Every row of every matching table is checked, and one row can produce several
                // messages.
                if(!string.IsNullOrEmpty(xxpsbCode))
                {
                    XmxbjBList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == xxpsbCode).ToList();

                    foreach (XElement itemBandBiao in XmxbjBList)
                    {
                        if (itemBandBiao.Elements("数据行子目").Count() <= 0) continue;

                        foreach (XElement itemHang in itemBandBiao.Elements("数据行子目"))
                        {
                            // CheckFzSxx fails only when both limits are present and the lower is
                            // greater. Equal limits, such as 5 and 5, pass, and an empty limit
                            // skips the test.
                            if(!CheckFzSxx(xxpsbCode + "04", xxpsbCode + "03", itemHang))
                            {
                                errMsg.AppendLine(string.Format("数据表【{1}（{0}）】下的数据列【评审因素分值下限（{0}03）】的值不能大于【评审因素分值上限（{0}04）】", xxpsbCode, xxpsbMsg));
                                err = false;
                            }

                            // The same lower/upper test is applied to the sub-item score columns
                            // 06 and 07.
                            if (!CheckFzSxx(xxpsbCode + "07", xxpsbCode + "06", itemHang))
                            {
                                errMsg.AppendLine(string.Format("数据表【{1}（{0}）】下的数据列【细分项分值下限（{0}06）】的值不能大于【细分项分值上限（{0}07）】", xxpsbCode, xxpsbMsg));
                                err = false;
                            }

                            // Only CP100003 has the extra rule that rows whose factor column 02 is
                            // "技术及商务评分因素" must fill columns 05, 06 and 07.
                            if(xxpsbCode == "CP100003")
                            {
                                // Each required column is flagged only when it is present but
                                // empty. A row that lacks the column entirely is not reported by
                                // this rule.
                                if (itemHang.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == xxpsbCode + "02" && p.Value == "技术及商务评分因素") > 0)
                                {
                                    if (itemHang.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == xxpsbCode + "05" && string.IsNullOrEmpty(p.Value)) > 0)
                                    {
                                        errMsg.AppendLine(string.Format("数据表【{1}（{0}）】下的数据列【评审因素（{0}02）】的值为“技术及商务评分因素”时，数据列【评分因素细分项（{0}05）】必填", xxpsbCode, xxpsbMsg));
                                        err = false;
                                    }
                                }
                                if (itemHang.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == xxpsbCode + "02" && p.Value == "技术及商务评分因素") > 0)
                                {

                                    if (itemHang.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == xxpsbCode + "06" && string.IsNullOrEmpty(p.Value)) > 0)
                                    {
                                        errMsg.AppendLine(string.Format("数据表【{1}（{0}）】下的数据列【评审因素（{0}02）】的值为“技术及商务评分因素”时，数据列【细分项分值下限（{0}06）】必填", xxpsbCode, xxpsbMsg));
                                        err = false;
                                    }
                                }
                                if (itemHang.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == xxpsbCode + "02" && p.Value == "技术及商务评分因素") > 0)
                                {
                                    if (itemHang.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == xxpsbCode + "07" && string.IsNullOrEmpty(p.Value)) > 0)
                                    {
                                        errMsg.AppendLine(string.Format("数据表【{1}（{0}）】下的数据列【评审因素（{0}02）】的值为“技术及商务评分因素”时，数据列【细分项分值上限（{0}07）】必填", xxpsbCode, xxpsbMsg));
                                        err = false;
                                    }
                                }
                            }
                        }
                    }

                }


                //表B.0.57
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02020053");
                // Marks the package so the caller can treat the agency, not the tenderer, as the
                // issuer of later documents. GetLstSigner takes the matching flag as isNoZbr.
                if (element != null && (!string.IsNullOrEmpty(element.Value)) && element.Value.Contains("招标人委托招标代理机构发布补充招标文件及后续招投标活动"))
                    isNotZbr = true;
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                // CheckSfzCdForSjb is applied to the legal-representative columns of the member
                // table and to the project-leader columns of CT02020014. It appends its own
                // messages and only its result is used here.
                bool b1 = true;
                b1 = CheckOtherBussiness.CheckSfzCdForSjb("CT02020012", "CT0202001206", "CT0202001207", dataList, validateConfig, errMsg);
                if (!b1)
                    err = false;

                b1 = CheckOtherBussiness.CheckSfzCdForSjb("CT02020014", "CT0202001402", "CT0202001403", dataList, validateConfig, errMsg);
                if (!b1)
                    err = false;

                // Agent data is all-or-nothing: once any agent field holds text, the rest become
                // required.
                bool checkAuth = false;
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT02010007" && !string.IsNullOrEmpty(c.Value)) > 0 ||
                    dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT02010009" && !string.IsNullOrEmpty(c.Value)) > 0 ||
                    dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT02010008" && !string.IsNullOrEmpty(c.Value)) > 0 ||
                    dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT02010017" && !string.IsNullOrEmpty(c.Value)) > 0)
                {
                    checkAuth = true;
                }

                if(checkAuth)
                {
                    // From C_Ver2_8_2020 the contact item CT02010017 joins the required group.
                    // Earlier versions check only name, ID and ID type. A field missing from the
                    // package altogether is not reported, because only present-but-empty items
                    // count.
                    if (Helper.CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver2_8_2020") >= 0)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT02010007" && string.IsNullOrEmpty(c.Value)) > 0 ||
                        dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT02010009" && string.IsNullOrEmpty(c.Value)) > 0 ||
                        dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT02010008" && string.IsNullOrEmpty(c.Value)) > 0 ||
                        dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT02010017" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            errMsg.AppendLine("当数据项【授权代理人姓名（CT02010007）】、【授权代理人身份证（CT02010009）】、【授权代理人证件类型（CT02010008）】、【代理人联系方式（CT02010017）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT02010007" && string.IsNullOrEmpty(c.Value)) > 0 ||
                        dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT02010009" && string.IsNullOrEmpty(c.Value)) > 0 ||
                        dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT02010008" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            errMsg.AppendLine("当数据项【授权代理人姓名（CT02010007）】、【授权代理人身份证（CT02010009）】、【授权代理人证件类型（CT02010008）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                }

                // The member table must occur exactly once; zero or two occurrences are both
                // errors, and the member checks below are then skipped.
                if (dataList.Count(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT02020012") != 1)
                {
                    errMsg.AppendLine("数据表【投标人成员名单（CT02020012）】 需必填 且唯一");
                    err = false;
                }
                else
                {
                    List<string> tbdwList = new List<string>();

                    element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT02020012");
                    // A present table with no rows is also rejected.
                    if (element.Elements("数据行子目").Count() == 0)
                    {
                        errMsg.AppendLine("数据表【投标人成员名单（CT02020012）】 需必填");
                        err = false;
                    }
                    else
                    {
                        // totalLdfs counts rows marked as lead member. tbdwList collects every
                        // credit-code cell for the duplicate test and for the later CT02020013
                        // lookup.
                        int totalLdfs = 0;
                        foreach (var itemRow in element.Elements("数据行子目").ToList())
                        {
                            // Only the exact value "是" counts as a lead flag.
                            if (itemRow.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "CT0202001208" && p.Value == "是") > 0)
                            {
                                totalLdfs +=1;
                            }

                            // Each repeat of an earlier code adds one message. For codes X, Y, X
                            // there is one message; for X, X, X there are two.
                            foreach (var item in itemRow.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "CT0202001204").ToList())
                            {
                                if (tbdwList.Contains(item.Value))
                                {
                                    errMsg.AppendLine("数据表【投标人成员名单（CT02020012）】下的数据列【统一社会信用代码（CT0202001204）】存在重复的值");
                                    err = false;
                                }
                                tbdwList.Add(item.Value);
                            }
                        }

                        // A consortium needs at least two codes and exactly one lead. tbdwList
                        // counts code cells, so rows without a code column do not count towards
                        // the two.
                        if(dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CT02010010" && c.Value == "是") > 0)
                        {
                            // With CT02010010 "是", a single member is rejected.
                            if(tbdwList.Count < 2)
                            {
                                errMsg.AppendLine("当【是否联合体】（CT02010010）的值为是时,数据表【投标人成员名单（CT02020012）】下的数据数需大于一条");
                                err = false;
                            }

                            if(totalLdfs ==0)
                            {
                                errMsg.AppendLine("当【是否联合体】（CT02010010）的值为是时,数据表【投标人成员名单（CT02020012）】下需有牵头单位");
                                err = false;
                            }
                        }

                        // More than one lead is rejected whether or not the bid is a consortium.
                        if(totalLdfs > 1)
                        {
                            errMsg.AppendLine("数据表【投标人成员名单（CT02020012）】下的数据列【是否牵头单位（CT0202001208）】牵头单位不能超过一家");
                            err = false;
                        }

                        // The column definition is fetched once for CT02020013, even if that table
                        // is absent, and is reused for every failing row's message.
                        XmxbjBList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT02020013").ToList();
                        columndata = Helper.CheckHelper.GetTableColumnValidateData("CT02020013", "CT0202001301", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            errMsg.AppendLine(msg);
                            err = false;
                        }
                        // 若CT02020013.CT0202001301（投标人名称）不在CT02020012.CT0202001204，则报错。
                        foreach (XElement itemBandBiao in XmxbjBList)
                        {
                            foreach (XElement itemHang in itemBandBiao.Elements("数据行子目"))
                            {
                                // Each CT02020013 row whose CT0202001301 value is not among the
                                // member credit codes adds one message.
                                if(itemHang.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value== "CT0202001301" && !tbdwList.Contains(p.Value)) > 0)
                                {
                                    if (columndata != null)
                                        errMsg.AppendLine(Helper.CheckHelper.GetCheckDataInfo(columndata, validateConfig.EnumDataList, "1", true, null));
                                    err = false;
                                }
                            }
                        }
                    }
                }
            }

            // 加载其他验证信息
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
            {
                // Version-specific checks build on each other: C_Ver2_3 adds V23 to V21, C_Ver2_6
                // to C_Ver2_8 add V26, and C_Ver2_9 adds V29. Any version not listed, including
                // C_Ver2_0_2020, runs none of them.
                string strCheckOther = "";
                // Only exact version strings are matched here, unlike the FileVersionDb
                // comparisons used elsewhere in this method.
                switch (packInfo.verInfo.dataVersion)
                {
                    case "C_Ver2_1_2020":
                    case "C_Ver2_2_2020":
                        strCheckOther = CheckOtherBussinessSgForGLYH.CheckOtherForV21(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "C_Ver2_3_2020":
                    case "C_Ver2_4_2020":
                    case "C_Ver2_5_2020":
                        strCheckOther = CheckOtherBussinessSgForGLYH.CheckOtherForV21(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        strCheckOther += CheckOtherBussinessSgForGLYH.CheckOtherForV23(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "C_Ver2_6_2020":
                    case "C_Ver2_7_2020":
                    case "C_Ver2_8_2020":
                        strCheckOther = CheckOtherBussinessSgForGLYH.CheckOtherForV21(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        strCheckOther += CheckOtherBussinessSgForGLYH.CheckOtherForV23(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        strCheckOther += CheckOtherBussinessSgForGLYH.CheckOtherForV26(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "C_Ver2_9_2020":
                        strCheckOther = CheckOtherBussinessSgForGLYH.CheckOtherForV21(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        strCheckOther += CheckOtherBussinessSgForGLYH.CheckOtherForV23(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        strCheckOther += CheckOtherBussinessSgForGLYH.CheckOtherForV26(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        strCheckOther += CheckOtherForV29(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                }

                // The helpers return text rather than a flag, so any non-empty result is treated
                // as a failure.
                if(!string.IsNullOrEmpty(strCheckOther))
                {
                    errMsg.AppendLine(strCheckOther);
                    err = false;
                }
            }

            // "B002" is returned for any failure and "000" otherwise; the details are in errMsg.
            if (!err)
                return "B002";
            return "000";
        }

        /// <summary>
        /// C_Ver2_1_2020检查
        /// </summary>
        public static string CheckOtherForV21(List<XElement> dataList, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            //不可增加约束规则增加其他约束
            StringBuilder errMsg = new StringBuilder();
            // Returns messages instead of setting a flag; CheckOther turns non-empty text into a
            // failure. Only CZB packages have rules here.
            string msg = "";
            Selrivik.EbidFile.ValidateData.Data columndata = null;

            List<string> otherDatalst = new List<string>();
            if (packInfo.PackageType == WjType.CZB)
            {
                // 条件数据项、条件值、需必填的数据项
                string[,] requiredRules = new string[,]
                {
                    { "CZ02040076", "是", "CZ02040077" },
                    { "CZ02040078", "是", "CZ02040079" },
                    { "CZ02040088", "是", "CZ02040089" },
                    { "CZ02040089", "按照第16.1.1项进行价格调整", "CZ02040090" },
                    { "CZ02040099", "是", "CZ02040100" },
                    { "CZ02040104", "是", "CZ02040105" },
                    { "CZ02040106", "是", "CZ02040107" },
                    { "CZ02040112", "仲裁", "CZ02040113" }
                };

                // Each row of requiredRules is a (condition item, trigger value, required item)
                // triple, and GetLength(0) gives the eight rows. Chained rows such as CZ02040088 →
                // CZ02040089 → CZ02040090 are each checked on their own.
                for (int i = 0; i < requiredRules.GetLength(0); i++)
                {
                    string conditionCode = requiredRules[i, 0];
                    string conditionValue = requiredRules[i, 1];
                    string requiredCode = requiredRules[i, 2];

                    // A rule fires only when the condition item's value equals the trigger
                    // exactly. For example CZ02040112 = "仲裁" makes CZ02040113 required.
                    if (dataList.Any(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == conditionCode && c.Value == conditionValue))
                    {
                        // The required item passes if at least one occurrence of it is non-empty,
                        // so a duplicated item with one filled copy is accepted.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == requiredCode && !string.IsNullOrEmpty(c.Value)) == 0)
                            otherDatalst.Add(requiredCode);
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CTB)
            {

            }

            // Each failing code gets its standard field message from validateConfig, or the lookup
            // error text if the code is not defined there.
            foreach (var code in otherDatalst)
            {
                columndata = Helper.CheckHelper.GetColumnValidateData(code, validateConfig, out msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine(msg);
                }
                if (columndata != null)
                    errMsg.AppendLine(Helper.CheckHelper.GetCheckDataInfo(columndata, validateConfig.EnumDataList, "2", true, null));
            }

            return errMsg.ToString();
        }

        /// <summary>
        /// C_Ver2_3_2020专用
        /// </summary>
        public static string CheckOtherForV23(List<XElement> dataList, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // Only CTB packages are checked here. The registered specialty of each proposed
            // project manager must fit the registration grade.
            StringBuilder errMsg = new StringBuilder();
            string msg = "";
            Selrivik.EbidFile.ValidateData.Data columndata = null;
            //资质条件类别
            List<string> otherDatalst = new List<string>();
            //不可增加约束规则增加其他约束
            if (packInfo.PackageType == WjType.CZB)
            {

            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                // Only the first CT02020014 table is read. XmxbjBList holds that table's rows
                // despite the loop variable name.
                XElement xmjlTable = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT02020014");
                List<XElement> XmxbjBList = xmjlTable == null ? new List<XElement>() : xmjlTable.Elements("数据行子目").ToList();
                // A missing table or an empty table adds no message.
                if (XmxbjBList.Count > 0)
                {
                    string zzlb_jzgc = @"^(建筑工程|公路工程|铁路工程|民航机场工程|港口与航道工程|水利水电工程|市政公用工程|通信与广电工程|矿业工程|机电工程)$";
                    string zzlb_jzgc_fj = @"^(建筑工程|公路工程|水利水电工程|矿业工程|市政公用工程|机电工程)$";
                    foreach (XElement itemBandBiao in XmxbjBList)
                    {
                        // Rows need both the grade column 18 and the specialty column 19; a row
                        // missing either is skipped.
                        XElement xmjldjElement = itemBandBiao.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0202001418");
                        if (xmjldjElement != null)
                        {
                            XElement xmjlzyElement = itemBandBiao.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0202001419");
                            if (xmjlzyElement != null)
                            {
                                // Grade "一级" allows the ten first-grade specialties, for example
                                // "矿业工程".
                                if (xmjldjElement.Value == "一级")
                                {
                                    if (!Helper.CheckHelper.IsMatch(xmjlzyElement.Value, zzlb_jzgc))
                                    {
                                        errMsg.AppendLine("数据表【拟委任的项目经理资历表（CT02020014）】下数据列【项目经理建造师专业（CT0202001419）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100）  枚举值参见：C.3.8项目负责人注册专业定义。当{CT0202001418}的值为“一级”时，该项枚举值参见“中华人民共和国住房和城乡建设部颁布的一级注册建造师专业定义”枚举：（建筑工程、公路工程、铁路工程、民航机场工程、港口与航道工程、水利水电工程、市政公用工程、通信与广电工程、矿业工程、机电工程）。");
                                    }
                                }
                                else if (xmjldjElement.Value == "二级")
                                {
                                    // Grade "二级" allows only six specialties, so "铁路工程" passes for
                                    // 一级 but fails for 二级. Any other grade value is not checked.
                                    if (!Helper.CheckHelper.IsMatch(xmjlzyElement.Value, zzlb_jzgc_fj))
                                    {
                                        errMsg.AppendLine("数据表【拟委任的项目经理资历表（CT02020014）】下数据列【项目经理建造师专业（CT0202001419）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100）  枚举值参见：C.3.8项目负责人注册专业定义。当{CT0202001418}的值为“二级”时，该项枚举值参见“上海市住房和城乡建设委员会颁布的二级注册建造师专业定义”枚举：（建筑工程、公路工程、水利水电工程、矿业工程、市政公用工程、机电工程）。");
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return errMsg.ToString();
        }
        /// <summary>
        /// C_Ver2_6_2020专用
        /// </summary>
        public static string CheckOtherForV26(List<XElement> dataList, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            //不可增加约束规则增加其他约束
            StringBuilder errMsg = new StringBuilder();
            // Only CZB packages are checked. The declared scoring-method code and name must agree
            // with whichever scoring-method marker item the package contains.
            XElement element = null;

            if (packInfo.PackageType == WjType.CZB)
            {
                // Stay empty when neither marker exists, so any non-empty CZ02030125 or CZ02030127
                // is then reported as a mismatch.
                string code = "";
                string name = "";
                XElement xE1 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP090001");
                XElement xE2 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CP100001");
                // CP090001 takes precedence: if both markers exist, the expected code is "CP09"
                // and the expected name is CP090001's value.
                if (xE1 != null)
                {
                    code = "CP09";
                    name = xE1.Value;
                }
                else if (xE2 != null)
                {
                    code = "CP10";
                    name = xE2.Value;
                }

                // An absent CZ02030125 is not reported here; only a present value that differs
                // from the expected code is.
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02030125");
                if (element != null)
                {
                    if (element.Value != code)
                    {
                        errMsg.AppendLine("数据项【评标办法编号（CZ02030125）】的值（" + element.Value + "）应与{CZ02030054}中定义的评标办法保持一致（" + code + "）。");
                    }
                }

                // The name is compared with the marker item's own value, exactly and
                // case-sensitively.
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02030127");
                if (element != null)
                {
                    if (element.Value != name)
                    {
                        errMsg.AppendLine("数据项【评标办法名称（CZ02030127）】的值（" + element.Value + "）应与{CZ02030054}中定义的评标办法保持一致（" + name + "）。");
                    }
                }
            }

            return errMsg.ToString();
        }

        /// <summary>
        /// C_Ver2_9_2020专用
        /// </summary>
        public string CheckOtherForV29(List<XElement> dataList, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            //不可增加约束规则增加其他约束
            StringBuilder errMsg = new StringBuilder();
            // Collects failing codes first, then turns each into its standard field message.
            Selrivik.EbidFile.ValidateData.Data columndata = null;
            XElement element = null;
            string msg = "";
            //资质条件类别
            List<string> otherDatalst = new List<string>();

            if (packInfo.PackageType == WjType.CZB)
            {
                // CZ02010040 is compared against CZ02010021 only when both are present and
                // non-empty. Both values must parse as decimal, otherwise decimal.Parse throws
                // FormatException.
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02010040");
                if (element != null && !string.IsNullOrEmpty(element.Value))
                {
                    // maxbj is scaled by 10000 before comparison, while zbfy is multiplied by 0.02
                    // and rounded to six places.
                    decimal maxbj = decimal.Parse(element.Value);
                    element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ02010021");
                    if (element != null && !string.IsNullOrEmpty(element.Value))
                    {
                        decimal zbfy = decimal.Parse(element.Value);
                        // Worked case: CZ02010040 = 10 gives 100000. CZ02010021 = 4000000 gives
                        // 80000. Since 100000 > 80000, CZ02010040 is reported. With CZ02010040 = 8
                        // the values are equal and it passes.
                        if (maxbj * 10000 > Math.Round(zbfy * 0.02M, 6, MidpointRounding.AwayFromZero))
                        {
                            otherDatalst.Add("CZ02010040");
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                //状态为保函时，投标保证金-金额、投标保证金-有效期必填
                if (dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "CT02010020" && p.Value == "是") > 0)
                {
                    // When CT02010020 is "是", amount CT02010018 and validity CT02010019 are
                    // required, but only if present and empty; missing items are not reported.
                    if (dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "CT02010018" && string.IsNullOrEmpty(p.Value)) > 0)
                        otherDatalst.Add("CT02010018");
                    if (dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "CT02010019" && string.IsNullOrEmpty(p.Value)) > 0)
                        otherDatalst.Add("CT02010019");
                }
                else
                {
                    // When CT02010020 is anything else, including absent, both items must be
                    // empty, so a filled value is reported.
                    if (dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "CT02010018" && !string.IsNullOrEmpty(p.Value)) > 0)
                        otherDatalst.Add("CT02010018");
                    if (dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "CT02010019" && !string.IsNullOrEmpty(p.Value)) > 0)
                        otherDatalst.Add("CT02010019");
                }
            }

            // Codes starting with "CP" look up their definition in validateConfig_Pbbf; all others
            // use validateConfig.
            Selrivik.EbidFile.ValidateData.ValidateConfig tempvalidateConfig = validateConfig;
            foreach (var code in otherDatalst)
            {
                // The chosen config is reset for every code, so one CP code cannot change the
                // lookup for the codes after it.
                if (!string.IsNullOrEmpty(code) && code.StartsWith("CP"))
                    tempvalidateConfig = validateConfig_Pbbf;
                else
                    tempvalidateConfig = validateConfig;

                columndata = Helper.CheckHelper.GetColumnValidateData(code, tempvalidateConfig, out msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine(msg);
                }
                if (columndata != null)
                    errMsg.AppendLine(Helper.CheckHelper.GetCheckDataInfo(columndata, tempvalidateConfig.EnumDataList, "2", true, null));
            }

            return errMsg.ToString();
        }


        /// <summary>
        /// 检查工程量清单
        /// </summary>
        public string CheckOtherForGCLQD(List<XElement> dataList, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig, PackageInfo packInfo, string zbqdPath,
             out bool err, out StringBuilder errMsg)
        {
            // err starts true and only moves to false. Each later stage adds to errMsg
            // independently, so one package can report problems from several stages.
            err = true;
            errMsg = new StringBuilder();
            XElement element = null;
            string msg = "";
            // 记录错误的数据列的代码 用于合计错误的校验
            List<string> errQdCode = new List<string>();
            Selrivik.EbidFile.ValidateData.Data columndata = null;
            decimal total;
            total = 0;

            decimal bqje = 0;
            decimal sjje = 0;
            decimal zlje = 0;

            // istcp is true for CZB packages. Then missing summary items are tolerated, bill rows
            // keep only GUID and parent GUID, and price fields are not required on most leaves.
            bool istcp = false;
            if (packInfo.PackageType == WjType.CZB)
            {
                istcp = true;
            }



            //表B.0.222招标单工程量清单汇总表
            //数据表001
            element = dataList.FirstOrDefault(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "QD020001");
            // Items QD020001 to QD020007 are summed into total. A missing or empty item is
            // reported only for non-CZB packages. Each value must parse as decimal.
            if (element != null && (!string.IsNullOrEmpty(element.Value)))
                total += decimal.Parse(element.Value);
            else if (!istcp)
                errQdCode.Add("QD020001");
            //数据表002
            element = dataList.FirstOrDefault(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "QD020002");
            if (element != null && (!string.IsNullOrEmpty(element.Value)))
                total += decimal.Parse(element.Value);
            else if (!istcp)
                errQdCode.Add("QD020002");
            //数据表003
            element = dataList.FirstOrDefault(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "QD020003");
            if (element != null && (!string.IsNullOrEmpty(element.Value)))
                total += decimal.Parse(element.Value);
            else if (!istcp)
                errQdCode.Add("QD020003");
            //数据表004
            element = dataList.FirstOrDefault(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "QD020004");
            if (element != null && (!string.IsNullOrEmpty(element.Value)))
                total += decimal.Parse(element.Value);
            else if (!istcp)
                errQdCode.Add("QD020004");
            //数据表005
            element = dataList.FirstOrDefault(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "QD020005");
            if (element != null && (!string.IsNullOrEmpty(element.Value)))
                total += decimal.Parse(element.Value);
            else if (!istcp)
                errQdCode.Add("QD020005");
            //数据表006
            element = dataList.FirstOrDefault(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "QD020006");
            if (element != null && (!string.IsNullOrEmpty(element.Value)))
                total += decimal.Parse(element.Value);
            else if (!istcp)
                errQdCode.Add("QD020006");
            //数据表007
            element = dataList.FirstOrDefault(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "QD020007");
            if (element != null && (!string.IsNullOrEmpty(element.Value)))
                total += decimal.Parse(element.Value);
            else if (!istcp)
                errQdCode.Add("QD020007");

            //数据表008
            element = dataList.FirstOrDefault(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "QD020008");
            // QD020008 must equal the sum so far. For example, 100 + 200 with the other five at 0
            // requires QD020008 = 300.
            if (element != null && (!string.IsNullOrEmpty(element.Value)))
            {
                bqje = decimal.Parse(element.Value);
                if (bqje != total)
                {
                    errQdCode.Add("QD020008");
                }
            }
            else if (!istcp)
                errQdCode.Add("QD020008");
            // From here total is based on QD020008, or on 0 if that item was missing.
            total = bqje;
            //数据表009
            element = dataList.FirstOrDefault(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "QD020009");
            // QD020010 must equal QD020008 minus QD020009. Continuing the example, QD020009 = 50
            // requires QD020010 = 250.
            if (element != null && (!string.IsNullOrEmpty(element.Value)))
                total -= decimal.Parse(element.Value);
            else if (!istcp)
                errQdCode.Add("QD020009");
            //数据表010
            element = dataList.FirstOrDefault(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "QD020010");
            if (element != null && (!string.IsNullOrEmpty(element.Value)))
            {
                sjje = decimal.Parse(element.Value);
                if (total != sjje)
                {
                    errQdCode.Add("QD020010");
                }
            }
            else if (!istcp)
                errQdCode.Add("QD020010");
            // The next sum restarts from QD020008, not from the result checked against QD020010.
            total = bqje;

            // 数据表012-1
            element = dataList.FirstOrDefault(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "QD020011");
            if (element != null && (!string.IsNullOrEmpty(element.Value)))
                total += decimal.Parse(element.Value);
            else if (!istcp)
                errQdCode.Add("QD020011");
            // 数据表012-2
            element = dataList.FirstOrDefault(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "QD020012");
            // zlje keeps QD020012 for the later comparison with the tender bill; it stays 0 when
            // the item is missing.
            if (element != null && (!string.IsNullOrEmpty(element.Value)))
            {
                zlje = decimal.Parse(element.Value);
                total += zlje;
            }
            else
            {
                // A missing QD020012 is always an error outside C_Ver2_0_2020 and C_Ver2_1_2020,
                // even for CZB. For those two versions it is an error only for non-CZB packages.
                if (packInfo.verInfo.dataVersion != "C_Ver2_0_2020" && packInfo.verInfo.dataVersion != "C_Ver2_1_2020")
                    errQdCode.Add("QD020012");
                else if (!istcp)
                    errQdCode.Add("QD020012");
            }

            // 数据表013
            element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QD020013");
            // QD020013 must equal QD020008 + QD020011 + QD020012. For example 300 + 20 + 30
            // requires 350.
            if (element != null && (!string.IsNullOrEmpty(element.Value)))
            {
                bqje = decimal.Parse(element.Value);
                if (bqje != total)
                {
                    errQdCode.Add("QD020013");
                }
            }
            else if (!istcp)
                errQdCode.Add("QD020013");


            #region 工程量清单XMLBODY
            // Every collected code is reported with its config message, then err is cleared and
            // the list is emptied.
            if (errQdCode.Count > 0)
            {
                foreach (var code in errQdCode)
                {
                    columndata = Helper.CheckHelper.GetColumnValidateData(code, validateConfig, out msg);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        errMsg.AppendLine(msg);
                        err = false;
                    }
                    if (columndata != null)
                        errMsg.AppendLine(Helper.CheckHelper.GetCheckDataInfo(columndata, validateConfig.EnumDataList, "2", true, null));
                }
                // err is cleared even if every message lookup succeeded, because the codes
                // themselves are the failures.
                err = false;
                errQdCode.Clear();
            }

            //表B.0.23
            List<Selrivik.EbidFile.QdCheck.GclqdInfo> allQD = new List<Selrivik.EbidFile.QdCheck.GclqdInfo>();

            // Reused as the current table's row list; each block below assigns a new list before
            // filling it.
            List<Selrivik.EbidFile.QdCheck.GclqdInfo> tableList = null;

            // GUIDs of bill rows referenced by provisional-sum rows. CheckQdTable passes them on
            // to SumZgjmx, where for CZB they decide which leaf rows must carry a unit price and
            // an amount.
            List<string> allZgjQdGuid = new List<string>();

            // The ten bill tables QD020014 to QD020023 each use column 01 as GUID and column 08 as
            // parent. Rows are marked as bill rows, and istcp decides whether the descriptive
            // columns are read.
            tableList = CheckGUID(dataList, validateConfig, "QD020014", "QD02001401", "QD02001408", istcp, out msg);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }
            allQD.AddRange(tableList);

            tableList = CheckGUID(dataList, validateConfig, "QD020015", "QD02001501", "QD02001508", istcp, out msg);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }
            allQD.AddRange(tableList);

            tableList = CheckGUID(dataList, validateConfig, "QD020016", "QD02001601", "QD02001608", istcp, out msg);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }
            allQD.AddRange(tableList);

            tableList = CheckGUID(dataList, validateConfig, "QD020017", "QD02001701", "QD02001708", istcp, out msg);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }
            allQD.AddRange(tableList);

            tableList = CheckGUID(dataList, validateConfig, "QD020018", "QD02001801", "QD02001808", istcp, out msg);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }
            allQD.AddRange(tableList);

            tableList = CheckGUID(dataList, validateConfig, "QD020019", "QD02001901", "QD02001908", istcp, out msg);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }
            allQD.AddRange(tableList);

            tableList = CheckGUID(dataList, validateConfig, "QD020020", "QD02002001", "QD02002008", istcp, out msg);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }
            allQD.AddRange(tableList);

            tableList = CheckGUID(dataList, validateConfig, "QD020021", "QD02002101", "QD02002108", istcp, out msg);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }
            allQD.AddRange(tableList);

            tableList = CheckGUID(dataList, validateConfig, "QD020022", "QD02002201", "QD02002208", istcp, out msg);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }
            allQD.AddRange(tableList);

            tableList = CheckGUID(dataList, validateConfig, "QD020023", "QD02002301", "QD02002308", istcp, out msg);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }
            allQD.AddRange(tableList);

            // QD020025 rows are provisional-sum items. They are not bill rows, and their column 10
            // must name the GUID of an existing bill row.
            tableList = new List<Selrivik.EbidFile.QdCheck.GclqdInfo>();
            // Only the first table with this code is read, as for the other provisional tables.
            element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QD020025");
            if (element != null)
            {
                if (element.HasElements)
                {
                    Selrivik.EbidFile.QdCheck.ZgjGclqdInfo qdInfo = null;
                    IEnumerable<XElement> hangList = element.Elements("数据行子目");
                    foreach (XElement hang in hangList)
                    {
                        qdInfo = new Selrivik.EbidFile.QdCheck.ZgjGclqdInfo();
                        qdInfo.TableCode = "QD020025";
                        qdInfo.Sfgclqd = false;
                        qdInfo.Sfzgj = true;
                        qdInfo.GUID = GetSjlElementByCode("QD02002501", hang.Elements("数据列子目"));
                        qdInfo.Bm = GetSjlElementByCode("QD02002502", hang.Elements("数据列子目"));
                        qdInfo.Mc = GetSjlElementByCode("QD02002503", hang.Elements("数据列子目"));
                        qdInfo.Dw = GetSjlElementByCode("QD02002504", hang.Elements("数据列子目"));
                        qdInfo.Sl = GetSjlElementByCode("QD02002505", hang.Elements("数据列子目"));
                        qdInfo.Dj = GetSjlElementByCode("QD02002506", hang.Elements("数据列子目"));
                        qdInfo.Hj = GetSjlElementByCode("QD02002507", hang.Elements("数据列子目"));
                        qdInfo.Bz = GetSjlElementByCode("QD02002509", hang.Elements("数据列子目"));
                        qdInfo.PGUID = GetSjlElementByCode("QD02002510", hang.Elements("数据列子目"));
                        tableList.Add(qdInfo);
                        // Recorded before the reference check, so even a dangling reference
                        // relaxes nothing in the bill tables, because no bill row carries that
                        // GUID.
                        allZgjQdGuid.Add(qdInfo.PGUID);
                    }
                }
            }
            // 对应的清单必须在工程量清单表中存在
            List<string> qdList = tableList.Select(c => c.PGUID).Distinct().Except(allQD.Where(c => c.Sfgclqd).Select(c => c.GUID)).ToList();
            // Each distinct parent GUID that matches no bill row is reported once. For example,
            // three rows pointing at G1 give a single message when G1 is absent.
            if (qdList.Count > 0)
            {
                err = false;
                foreach (var item in qdList)
                {
                    errMsg.AppendLine(string.Format("数据表【材料暂估价表（QD020025）】下的数据列【对应清单项的GUID（QD02002510）】的值“{0}”不在工程量清单表中", item));
                }
            }
            allQD.AddRange(tableList);

            // QD020026 is handled exactly like QD020025, with its own column codes.
            tableList = new List<Selrivik.EbidFile.QdCheck.GclqdInfo>();
            element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QD020026");
            if (element != null)
            {
                if (element.HasElements)
                {
                    Selrivik.EbidFile.QdCheck.ZgjGclqdInfo qdInfo = null;
                    IEnumerable<XElement> hangList = element.Elements("数据行子目");
                    foreach (XElement hang in hangList)
                    {
                        qdInfo = new Selrivik.EbidFile.QdCheck.ZgjGclqdInfo();
                        qdInfo.TableCode = "QD020026";
                        qdInfo.Sfgclqd = false;
                        qdInfo.Sfzgj = true;
                        qdInfo.GUID = GetSjlElementByCode("QD02002601", hang.Elements("数据列子目"));
                        qdInfo.Bm = GetSjlElementByCode("QD02002602", hang.Elements("数据列子目"));
                        qdInfo.Mc = GetSjlElementByCode("QD02002603", hang.Elements("数据列子目"));
                        qdInfo.Dw = GetSjlElementByCode("QD02002604", hang.Elements("数据列子目"));
                        qdInfo.Sl = GetSjlElementByCode("QD02002605", hang.Elements("数据列子目"));
                        qdInfo.Dj = GetSjlElementByCode("QD02002606", hang.Elements("数据列子目"));
                        qdInfo.Hj = GetSjlElementByCode("QD02002607", hang.Elements("数据列子目"));
                        qdInfo.Bz = GetSjlElementByCode("QD02002609", hang.Elements("数据列子目"));
                        qdInfo.PGUID = GetSjlElementByCode("QD02002610", hang.Elements("数据列子目"));
                        tableList.Add(qdInfo);
                        allZgjQdGuid.Add(qdInfo.PGUID);
                    }
                }
            }
            // 对应的清单必须在工程量清单表中存在
            qdList = tableList.Select(c => c.PGUID).Distinct().Except(allQD.Where(c => c.Sfgclqd).Select(c => c.GUID)).ToList();
            if (qdList.Count > 0)
            {
                err = false;
                foreach (var item in qdList)
                {
                    errMsg.AppendLine(string.Format("数据表【工程设备暂估价表（QD020026）】下的数据列【对应清单项的GUID（QD02002610）】的值“{0}”不在工程量清单表中", item));
                }
            }

            allQD.AddRange(tableList);

            // QD020027 rows have no parent GUID, so they are not checked against the bill. They
            // only join allQD for the uniqueness test.
            tableList = new List<Selrivik.EbidFile.QdCheck.GclqdInfo>();
            element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QD020027");
            if (element != null)
            {
                if (element.HasElements)
                {
                    Selrivik.EbidFile.QdCheck.ZgjGclqdInfo qdInfo = null;
                    IEnumerable<XElement> hangList = element.Elements("数据行子目");
                    foreach (XElement hang in hangList)
                    {
                        qdInfo = new Selrivik.EbidFile.QdCheck.ZgjGclqdInfo();
                        qdInfo.TableCode = "QD020027";
                        qdInfo.Sfgclqd = false;
                        qdInfo.Sfzgj = true;
                        qdInfo.GUID = GetSjlElementByCode("QD02002701", hang.Elements("数据列子目"));
                        qdInfo.Bm = GetSjlElementByCode("QD02002702", hang.Elements("数据列子目"));
                        qdInfo.Zygcmc = GetSjlElementByCode("QD02002703", hang.Elements("数据列子目"));
                        qdInfo.Zylb = GetSjlElementByCode("QD02002704", hang.Elements("数据列子目"));
                        qdInfo.Gcnr = GetSjlElementByCode("QD02002705", hang.Elements("数据列子目"));
                        qdInfo.Fbzt = GetSjlElementByCode("QD02002706", hang.Elements("数据列子目"));
                        qdInfo.Hj = GetSjlElementByCode("QD02002707", hang.Elements("数据列子目"));
                        tableList.Add(qdInfo);
                    }
                }
            }
            // Adding these rows makes a GUID that appears in both QD020027 and a bill table count
            // as a duplicate.
            allQD.AddRange(tableList);

            // QD020028 rows keep only GUID and parent (column 14), and the parent must name an
            // existing bill row.
            tableList = new List<Selrivik.EbidFile.QdCheck.GclqdInfo>();
            element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QD020028");
            if (element != null)
            {
                if (element.HasElements)
                {
                    Selrivik.EbidFile.QdCheck.GclqdInfo qdInfo = null;
                    IEnumerable<XElement> hangList = element.Elements("数据行子目");
                    foreach (XElement hang in hangList)
                    {
                        qdInfo = new Selrivik.EbidFile.QdCheck.GclqdInfo();
                        qdInfo.TableCode = "QD020028";
                        qdInfo.Sfgclqd = false;
                        qdInfo.GUID = GetSjlElementByCode("QD02002801", hang.Elements("数据列子目"));
                        // The reference check for QD020028 runs after the provisional rows were
                        // added to allQD, but it filters on Sfgclqd, so only bill rows can satisfy
                        // it.
                        qdInfo.PGUID = GetSjlElementByCode("QD02002814", hang.Elements("数据列子目"));
                        tableList.Add(qdInfo);
                    }
                }
            }
            // 对应的清单必须在工程量清单表中存在
            qdList = tableList.Select(c => c.PGUID).Distinct().Except(allQD.Where(c => c.Sfgclqd).Select(c => c.GUID)).ToList();
            if (qdList.Count > 0)
            {
                err = false;
                foreach (var item in qdList)
                {
                    errMsg.AppendLine(string.Format("数据表【工程量清单单价分析表（QD020028）】下的数据列【对应清单项的GUID（QD02002814）】的值“{0}”不在工程量清单表中", item));
                }
            }
            allQD.AddRange(tableList);

            //清单中的GUID是唯一的
            List<string> guids = allQD.GroupBy(c => c.GUID).Where(c => c.Count() > 1).Select(c => c.Key).ToList();
            // Every row whose GUID occurs more than once across all collected tables is reported,
            // each with its own table name. GroupBy also groups null keys, so two rows lacking a
            // GUID column count as a duplicate.
            if (guids.Count > 0)
            {
                err = false;
                string msg1;
                List<Selrivik.EbidFile.QdCheck.GclqdInfo> datas;
                foreach (var item in guids)
                {
                    datas = allQD.Where(c => c.GUID == item).ToList();
                    foreach (var data in datas)
                    {
                        // The lookup returns the column definition and puts the table name into
                        // msg; msg1 carries a lookup error instead of the message.
                        columndata = Helper.CheckHelper.GetTableAndColumnValidateData(data.TableCode, data.TableCode + "01", validateConfig, out msg, out msg1);
                        if (!string.IsNullOrEmpty(msg1))
                            errMsg.Append(msg1);
                        else
                            errMsg.AppendLine(string.Format("数据表【{0}（{1}）】下的数据列【{2}（{3}）】的值“{4}”不唯一", msg, data.TableCode, columndata.Name, columndata.Code, item));
                    }
                }
            }

            //检查计价
            if (!istcp && !string.IsNullOrEmpty(zbqdPath))
            {
                // Only bid packages are compared against the tender bill at zbqdPath, when one is
                // given (a general-contracting bid's tender carries no bill). Both bill
                // rows and provisional-sum rows are passed, but the comparison itself uses only
                // bill rows.
                List<Selrivik.EbidFile.QdCheck.GclqdInfo> zbQdList = allQD.Where(c => c.Sfgclqd || c.Sfzgj).ToList();
                // zlje is compared with the tender bill's QD020012 inside the call, so a bid
                // missing QD020012 is compared as 0.
                msg = CheckTbqdInZbqd(zbqdPath, validateConfig, zbQdList, zlje, packInfo);
                if (!string.IsNullOrEmpty(msg))
                {
                    err = false;
                    errMsg.Append(msg);
                }
            }

            //数据表001
            msg = CheckQdTable(dataList, validateConfig, "QD020001", "QD020014", "QD02001401", "QD02001408", "QD02001405", "QD02001406", "QD02001407", "QD02001404", allZgjQdGuid, istcp);
            // For each bill table with a summary item, CheckQdTable checks row arithmetic and
            // required fields. For non-CZB packages it also checks that the summary item equals
            // the sum of leaf amounts.
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }

            //数据表002
            msg = CheckQdTable(dataList, validateConfig, "QD020002", "QD020015", "QD02001501", "QD02001508", "QD02001505", "QD02001506", "QD02001507", "QD02001504", allZgjQdGuid, istcp);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }

            //数据表003
            msg = CheckQdTable(dataList, validateConfig, "QD020003", "QD020016", "QD02001601", "QD02001608", "QD02001605", "QD02001606", "QD02001607", "QD02001604", allZgjQdGuid, istcp);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }

            //数据表004
            msg = CheckQdTable(dataList, validateConfig, "QD020004", "QD020017", "QD02001701", "QD02001708", "QD02001705", "QD02001706", "QD02001707", "QD02001704", allZgjQdGuid, istcp);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }

            //数据表005
            msg = CheckQdTable(dataList, validateConfig, "QD020005", "QD020018", "QD02001801", "QD02001808", "QD02001805", "QD02001806", "QD02001807", "QD02001804", allZgjQdGuid, istcp);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }

            //数据表006
            msg = CheckQdTable(dataList, validateConfig, "QD020006", "QD020019", "QD02001901", "QD02001908", "QD02001905", "QD02001906", "QD02001907", "QD02001904", allZgjQdGuid, istcp);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }

            //数据表007
            msg = CheckQdTable(dataList, validateConfig, "QD020007", "QD020020", "QD02002001", "QD02002008", "QD02002005", "QD02002006", "QD02002007", "QD02002004", allZgjQdGuid, istcp);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }

            // Tables QD020021 to QD020023 have no summary item, so only their rows are checked.
            msg = CheckQdTable(dataList, validateConfig, "", "QD020021", "QD02002101", "QD02002108", "QD02002105", "QD02002106", "QD02002107", "QD02002104", allZgjQdGuid, istcp);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }

            msg = CheckQdTable(dataList, validateConfig, "", "QD020022", "QD02002201", "QD02002208", "QD02002205", "QD02002206", "QD02002207", "QD02002204", allZgjQdGuid, istcp);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }

            msg = CheckQdTable(dataList, validateConfig, "", "QD020023", "QD02002301", "QD02002308", "QD02002305", "QD02002306", "QD02002307", "QD02002304", allZgjQdGuid, istcp);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }

            // Reuses total for the QD020024 sum, which QD020011 must then equal.
            total = 0;
            // Only column 02 of each row is summed; empty cells count as 0.
            element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QD020024");
            if (element != null)
            {
                if (element.HasElements)
                {
                    IEnumerable<XElement> hangList = element.Elements("数据行子目");
                    string value = "";
                    foreach (XElement self in hangList)
                    {
                        value = GetSjlElementByCode("QD02002402", self.Elements("数据列子目"));
                        if (!string.IsNullOrEmpty(value))
                        {
                            total += decimal.Parse(value);
                        }
                    }
                }
            }

            // A missing or empty QD020011 is not reported here; it was already covered by the
            // summary checks above.
            element = dataList.FirstOrDefault(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "QD020011");
            if (element != null && (!string.IsNullOrEmpty(element.Value)))
            {
                bqje = decimal.Parse(element.Value);
                // For example, rows of 10 and 15 require QD020011 = 25. The message adds both
                // values so the user can see the gap.
                if (total != bqje)
                {
                    columndata = Helper.CheckHelper.GetColumnValidateData("QD020011", validateConfig, out msg);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        errMsg.AppendLine(msg);
                        err = false;
                    }
                    if (columndata != null)
                        errMsg.AppendLine(Helper.CheckHelper.GetCheckDataInfo(columndata, validateConfig.EnumDataList, "2", true, null) + string.Format(" 数据项值{0}，数据表合计{1}，", bqje, total));
                    err = false;
                }
            }

            // Provisional tables get the row checks without a summary item and without the
            // reference list. SumZgjmx then always requires unit price and amount on their leaves.
            msg = CheckQdTable(dataList, validateConfig, "", "QD020025", "QD02002501", "QD02002508", "QD02002505", "QD02002506", "QD02002507", "QD02002504", null, istcp);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }
            msg = CheckQdTable(dataList, validateConfig, "", "QD020026", "QD02002601", "QD02002608", "QD02002605", "QD02002606", "QD02002607", "QD02002604", null, istcp);
            if (!string.IsNullOrEmpty(msg))
            {
                err = false;
                errMsg.Append(msg);
            }

            // Unit-price analysis rows: the sum of columns 05, 06 and 08 to 12 must equal column
            // 13. Column 07 is not part of the sum.
            element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QD020028");
            if (element != null)
            {
                if (element.HasElements)
                {
                    // subTotal is reset to 0 at the start of each row, so a row whose parts are
                    // all empty still has a sum of 0.
                    decimal? subTotal = null;
                    string cellValue = "";
                    IEnumerable<XElement> hangList = element.Elements("数据行子目");
                    foreach (XElement itemHang in hangList)
                    {
                        // With subTotal never null after this line, the null branches in the check
                        // below cannot match. An empty column 13 is therefore always an error,
                        // even when the parts are empty.
                        subTotal = 0;
                        cellValue = GetSjlElementByCode("QD02002805", itemHang.Elements("数据列子目"));
                        if (!string.IsNullOrEmpty(cellValue))
                        {
                            if (subTotal == null) subTotal = 0;
                            subTotal = subTotal + decimal.Parse(cellValue);
                        }


                        cellValue = GetSjlElementByCode("QD02002806", itemHang.Elements("数据列子目"));
                        if (!string.IsNullOrEmpty(cellValue))
                        {
                            if (subTotal == null) subTotal = 0;
                            subTotal = subTotal + decimal.Parse(cellValue);
                        }

                        cellValue = GetSjlElementByCode("QD02002808", itemHang.Elements("数据列子目"));
                        if (!string.IsNullOrEmpty(cellValue))
                        {
                            if (subTotal == null) subTotal = 0;
                            subTotal = subTotal + decimal.Parse(cellValue);
                        }
                        cellValue = GetSjlElementByCode("QD02002809", itemHang.Elements("数据列子目"));
                        if (!string.IsNullOrEmpty(cellValue))
                        {
                            if (subTotal == null) subTotal = 0;
                            subTotal = subTotal + decimal.Parse(cellValue);
                        }
                        cellValue = GetSjlElementByCode("QD02002810", itemHang.Elements("数据列子目"));
                        if (!string.IsNullOrEmpty(cellValue))
                        {
                            if (subTotal == null) subTotal = 0;
                            subTotal = subTotal + decimal.Parse(cellValue);
                        }
                        cellValue = GetSjlElementByCode("QD02002811", itemHang.Elements("数据列子目"));
                        if (!string.IsNullOrEmpty(cellValue))
                        {
                            if (subTotal == null) subTotal = 0;
                            subTotal = subTotal + decimal.Parse(cellValue);
                        }
                        cellValue = GetSjlElementByCode("QD02002812", itemHang.Elements("数据列子目"));
                        if (!string.IsNullOrEmpty(cellValue))
                        {
                            if (subTotal == null) subTotal = 0;
                            subTotal = subTotal + decimal.Parse(cellValue);
                        }

                        // Example: parts 10, 5 and 2.5 require column 13 = 17.5. A non-numeric
                        // column 13 makes decimal.Parse throw.
                        cellValue = GetSjlElementByCode("QD02002813", itemHang.Elements("数据列子目"));
                        // The first row evaluated is (sum present, 13 empty), then (sum missing,
                        // 13 filled), then (value mismatch). Only the first and last can be true
                        // here.
                        if ((subTotal != null && string.IsNullOrEmpty(cellValue)) || (subTotal == null && !string.IsNullOrEmpty(cellValue)) || (subTotal != null && subTotal != decimal.Parse(cellValue)))
                        {
                            err = false;
                            columndata = Helper.CheckHelper.GetTableColumnValidateData("QD020028", "QD02002813", validateConfig, out msg);
                            if (!string.IsNullOrEmpty(msg))
                            {
                                errMsg.AppendLine(msg);
                            }
                            if (columndata != null)
                            {
                                errMsg.AppendLine(Helper.CheckHelper.GetCheckDataInfo(columndata, validateConfig.EnumDataList, "1", true, null) + " GUID：" + GetSjlElementByCode("QD02002801", itemHang.Elements("数据列子目")));
                            }
                            // Only the first failing row is reported, along with its GUID; later
                            // rows are not checked.
                            break;
                        }
                    }
                }
            }

            //校验总值
            element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QD020029");
            // Each row's amount must equal quantity × unit price rounded to two places, with
            // halves rounded away from zero. For example 3 × 1.005 = 3.015, so 3.02 is expected.
            if (element != null)
            {
                if (element.HasElements)
                {
                    string sl = "";
                    string dj = "";
                    string hj = "";
                    IEnumerable<XElement> hangList = element.Elements("数据行子目");
                    foreach (XElement itemHang in hangList)
                    {
                        sl = GetSjlElementByCode("QD02002901", itemHang.Elements("数据列子目"));
                        dj = GetSjlElementByCode("QD02002902", itemHang.Elements("数据列子目"));
                        hj = GetSjlElementByCode("QD02002903", itemHang.Elements("数据列子目"));
                        if (!string.IsNullOrEmpty(sl) && !string.IsNullOrEmpty(dj) && !string.IsNullOrEmpty(hj))
                        {
                            // Rows missing any of the three values are skipped rather than
                            // reported.
                            if (decimal.Parse(hj) != Math.Round(decimal.Parse(sl) * decimal.Parse(dj), 2, MidpointRounding.AwayFromZero))
                            {
                                err = false;
                                columndata = Helper.CheckHelper.GetTableColumnValidateData("QD020029", "QD02002903", validateConfig, out msg);
                                if (!string.IsNullOrEmpty(msg))
                                {
                                    errMsg.AppendLine(msg);
                                }
                                if (columndata != null)
                                {
                                    errMsg.AppendLine(Helper.CheckHelper.GetCheckDataInfo(columndata, validateConfig.EnumDataList, "1", true, null));
                                }
                                // As with QD020028, only the first bad row of the table is
                                // reported.
                                break;
                            }
                        }
                    }
                }
            }




            //校验总值
            element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QD020030");
            // QD020030 uses the same rule with quantity in column 02, unit price in 04 and amount
            // in 05.
            if (element != null)
            {
                if (element.HasElements)
                {
                    string sl = "";
                    string dj = "";
                    string hj = "";
                    IEnumerable<XElement> hangList = element.Elements("数据行子目");
                    foreach (XElement itemHang in hangList)
                    {
                        sl = GetSjlElementByCode("QD02003002", itemHang.Elements("数据列子目"));
                        dj = GetSjlElementByCode("QD02003004", itemHang.Elements("数据列子目"));
                        hj = GetSjlElementByCode("QD02003005", itemHang.Elements("数据列子目"));
                        if (!string.IsNullOrEmpty(sl) && !string.IsNullOrEmpty(dj) && !string.IsNullOrEmpty(hj))
                        {
                            if (decimal.Parse(hj) != Math.Round(decimal.Parse(sl) * decimal.Parse(dj), 2, MidpointRounding.AwayFromZero))
                            {
                                err = false;
                                columndata = Helper.CheckHelper.GetTableColumnValidateData("QD020030", "QD02003005", validateConfig, out msg);
                                if (!string.IsNullOrEmpty(msg))
                                {
                                    errMsg.AppendLine(msg);
                                }
                                if (columndata != null)
                                {
                                    errMsg.AppendLine(Helper.CheckHelper.GetCheckDataInfo(columndata, validateConfig.EnumDataList, "1", true, null));
                                }
                                break;
                            }
                        }
                    }
                }
            }




            #endregion

            // The stages above all run before this point, so one call reports every failing stage.
            if (!err)
                return "B002";
            return "000";
        }


        /// <summary>
        /// 检查计价
        /// </summary>
        private string CheckTbqdInZbqd(string zbqdPath, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig, List<Selrivik.EbidFile.QdCheck.GclqdInfo> allQd, decimal zlje, PackageInfo packInfo)
        {
            // Opens the tender's bill file and compares it with the bid's bill rows. It checks the
            // provisional amount QD020012, the set of tables, the set of GUIDs per table, and then
            // code, name, unit, quantity and parent of every matching row.
            StringBuilder xmlerrMsg = new StringBuilder();
            // FileMode.Open throws if zbqdPath does not exist; the exception is not caught here.
            using (FileStream inputStream = new FileStream(zbqdPath, FileMode.Open))
            {
                using (XmlReader rd = XmlReader.Create(inputStream))
                {
                    // The file's root must have a "正文" child. The bill tables are read from there.
                    XElement zbdoc = XElement.Load(rd);
                    try
                    {
                        //暂估价区分
                        if (packInfo.verInfo.dataVersion != "C_Ver2_0_2020" && packInfo.verInfo.dataVersion != "C_Ver2_1_2020")
                        {
                            // The provisional-amount comparison is skipped for C_Ver2_0_2020 and
                            // C_Ver2_1_2020, and whenever the tender file's QD020012 is missing or
                            // empty.
                            XElement tempXml = zbdoc.Element("正文").Elements("数据项子目").FirstOrDefault(p => p.Attribute("数据项代码").Value == "QD020012");
                            if (tempXml != null && !string.IsNullOrEmpty(tempXml.Value))
                            {
                                decimal zbje = decimal.Parse(tempXml.Value);
                                // Compared as decimals, so "100" and "100.00" are equal.
                                if (zlje != zbje)
                                {
                                    xmlerrMsg.AppendLine(string.Format("投标工程量清单数据项【暂列金额（不含计日工总额）-金额（元）（QD020012）】的值“{0}”与招标工程量清单的值“{1}”不一致", zlje, zbje));
                                }
                            }
                        }

                        //计算出招标工程量清单中各表的GUID
                        List<XElement> zbDataList = zbdoc.Element("正文").Elements("数据表子目").ToList();
                        // zbGetList holds the tender's bill rows from the same ten tables that
                        // CheckGUID read from the bid.
                        List<Selrivik.EbidFile.QdCheck.GclqdInfo> zbGetList = new List<Selrivik.EbidFile.QdCheck.GclqdInfo>();
                        GetZbqdGUIDByTable(zbDataList, "QD020014", "QD02001401", zbGetList);
                        GetZbqdGUIDByTable(zbDataList, "QD020015", "QD02001501", zbGetList);
                        GetZbqdGUIDByTable(zbDataList, "QD020016", "QD02001601", zbGetList);
                        GetZbqdGUIDByTable(zbDataList, "QD020017", "QD02001701", zbGetList);
                        GetZbqdGUIDByTable(zbDataList, "QD020018", "QD02001801", zbGetList);
                        GetZbqdGUIDByTable(zbDataList, "QD020019", "QD02001901", zbGetList);
                        GetZbqdGUIDByTable(zbDataList, "QD020020", "QD02002001", zbGetList);
                        GetZbqdGUIDByTable(zbDataList, "QD020021", "QD02002101", zbGetList);
                        GetZbqdGUIDByTable(zbDataList, "QD020022", "QD02002201", zbGetList);
                        GetZbqdGUIDByTable(zbDataList, "QD020023", "QD02002301", zbGetList);


                        //验证投标书
                        string tableName = "";
                        Selrivik.EbidFile.QdCheck.GclqdInfo aa = null;
                        Selrivik.EbidFile.ValidateData.Data data1 = null;
                        List<Selrivik.EbidFile.QdCheck.GclqdInfo> allZbQd = allQd.Where(c => c.Sfgclqd).ToList();
                        // CheckTableEqual receives the tender rows first and the bid rows second.
                        // CheckTableSjxEqual reports GUIDs present on only one side, so the field
                        // comparison below only covers rows found in both.
                        List<string> tables = allZbQd.GroupBy(c => c.TableCode).Select(c => c.Key).ToList();

                        //检查表的数量是否一致
                        CheckTableEqual(zbGetList, allZbQd, validateConfig, xmlerrMsg, "工程量清单");

                        //检查数量项的数量是否一致
                        CheckTableSjxEqual(zbGetList, allZbQd, validateConfig, xmlerrMsg, "工程量清单");

                        Selrivik.EbidFile.ValidateData.TableData tabledata; ;
                        List<Selrivik.EbidFile.QdCheck.GclqdInfo> list;
                        foreach (string table in tables)
                        {
                            tabledata = Helper.CheckHelper.GetTableValidateData(table, validateConfig, out tableName);
                            list = allZbQd.Where(c => c.TableCode == table).ToList();
                            foreach (Selrivik.EbidFile.QdCheck.GclqdInfo tbqd in list)
                            {
                                // Rows are paired by table code and GUID. A bid row with no
                                // partner was already reported by CheckTableSjxEqual.
                                aa = zbGetList.FirstOrDefault(c => c.TableCode == tbqd.TableCode && c.GUID == tbqd.GUID);
                                if (aa != null)
                                {
                                    // Unit price is not compared, so bidders may change it; every
                                    // other listed field must match the tender exactly as strings.
                                    if (tbqd.Bm != aa.Bm || tbqd.Dw != aa.Dw || tbqd.Mc != aa.Mc || tbqd.PGUID != aa.PGUID || tbqd.Sl != aa.Sl)
                                    {
                                        xmlerrMsg.AppendLine(string.Format("投标工程量清单数据表【{0}（{1}）】下的清单【GUID：{2}，子目号：{3}，子目名称：{4}，单位：{5}，数量：{6}，所对父行的GUID：{7}】对应招标工程量清单数据表下的清单【GUID：{8}，子目号：{9}，子目名称：{10}，单位：{11}，数量：{12}，所对父行的GUID：{13}】内容不一致", tabledata.Name, table, tbqd.GUID, tbqd.Bm, tbqd.Mc, tbqd.Dw, tbqd.Sl, tbqd.PGUID, aa.GUID, aa.Bm, aa.Mc, aa.Dw, aa.Sl, aa.PGUID));
                                    }
                                }
                            }
                        }

                    }
                    finally
                    {
                        // The loaded tree is emptied in finally, whether or not the comparison
                        // throws.
                        zbdoc.RemoveAll();
                        zbdoc = null;
                    }
                }
            }

            return xmlerrMsg.ToString();
        }
        /// <summary>
        /// The first list is treated as the tender side and the second as the bid side. Tables are
        /// compared as sets of codes, so row counts do not matter here.
        /// </summary>
        private void CheckTableEqual(List<Selrivik.EbidFile.QdCheck.GclqdInfo> allZbQd, List<Selrivik.EbidFile.QdCheck.GclqdInfo> allTbQd, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig, StringBuilder errMsg, string msg)
        {
            string msg1 = "";
            // A table with no rows adds no entry, so an empty table on one side counts as missing.
            List<string> zbTables = allZbQd.GroupBy(c => c.TableCode).Select(c => c.Key).ToList();
            List<string> tbTables = allTbQd.GroupBy(c => c.TableCode).Select(c => c.Key).ToList();
            // 返回在 tbTables 中却不在 zbTables 中存在的元素
            List<string> errTables = tbTables.Except(zbTables).ToList();
            if (errTables.Count > 0)
            {
                Selrivik.EbidFile.ValidateData.TableData tabledata;
                foreach (string table in errTables)
                {
                    tabledata = Helper.CheckHelper.GetTableValidateData(table, validateConfig, out msg1);
                    if (!string.IsNullOrEmpty(msg1)) errMsg.Append(msg1);
                    else
                        errMsg.AppendLine(string.Format("投标{0}表数据表【{1}（{2}）】下存在数据，但对应招标{0}表数据表下无数据", msg, tabledata.Name, table));
                }
            }
            // The reverse direction reports tables that the tender has but the bid lacks.
            errTables = zbTables.Except(tbTables).ToList();
            if (errTables.Count > 0)
            {
                Selrivik.EbidFile.ValidateData.TableData tabledata;
                foreach (string table in errTables)
                {
                    tabledata = Helper.CheckHelper.GetTableValidateData(table, validateConfig, out msg1);
                    if (!string.IsNullOrEmpty(msg1)) errMsg.Append(msg1);
                    else
                        errMsg.AppendLine(string.Format("招标{0}表数据表【{1}（{2}）】下存在数据，但对应投标{0}表数据表下无数据", msg, tabledata.Name, table));
                }
            }
        }

        /// <summary>
        /// Only tables present in the bid list are walked. A table found only in the tender is left
        /// to CheckTableEqual.
        /// </summary>
        private void CheckTableSjxEqual(List<Selrivik.EbidFile.QdCheck.GclqdInfo> allZbQd, List<Selrivik.EbidFile.QdCheck.GclqdInfo> allTbQd, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig, StringBuilder errMsg, string msg)
        {
            Selrivik.EbidFile.QdCheck.GclqdInfo aa = null;
            Selrivik.EbidFile.ValidateData.Data data1 = null;
            string tableName = "";
            string msg1;
            // Except removes duplicates, so a GUID repeated in one table is reported at most once
            // per direction.
            List<string> tbTables = allTbQd.GroupBy(c => c.TableCode).Select(c => c.Key).ToList();
            foreach (string table in tbTables)
            {
                // allGuid is a deferred query over the bid rows of this table and is evaluated
                // again for each Except below.
                IEnumerable<string> allGuid = allTbQd.Where(c => c.TableCode == table).Select(c => c.GUID);
                // 返回在 allGuid 中却不在 allZbQd 中存在的元素
                List<string> errQd = allGuid.Except(allZbQd.Where(c => c.TableCode == table).Select(c => c.GUID)).ToList();
                if (errQd.Count > 0)
                {
                    foreach (var qdCode in errQd)
                    {
                        aa = allTbQd.First(c => c.TableCode == table && c.GUID == qdCode);
                        data1 = Helper.CheckHelper.GetTableAndColumnValidateData(aa.TableCode, aa.TableCode + "01", validateConfig, out tableName, out msg1);
                        if (!string.IsNullOrEmpty(msg1)) errMsg.Append(msg1);
                        else
                            errMsg.AppendLine(string.Format("投标{0}数据表【{1}（{2}）】下的数据列【{3}（{4}）】的值“{5}”不在对应招标{0}数据表下", msg, tableName, aa.TableCode, data1.Name, data1.Code, qdCode));
                    }
                }
                // Tender GUIDs missing from the bid table are reported with the tender row's
                // column definition.
                errQd = allZbQd.Where(c => c.TableCode == table).Select(c => c.GUID).Except(allGuid).ToList();
                if (errQd.Count > 0)
                {
                    foreach (var qdCode in errQd)
                    {
                        aa = allZbQd.First(c => c.TableCode == table && c.GUID == qdCode);
                        data1 = Helper.CheckHelper.GetTableAndColumnValidateData(aa.TableCode, aa.TableCode + "01", validateConfig, out tableName, out msg1);
                        if (!string.IsNullOrEmpty(msg1)) errMsg.Append(msg1);
                        else
                            errMsg.AppendLine(string.Format("招标{0}数据表【{1}（{2}）】下的数据列【{3}（{4}）】的值“{5}”在对应投标{0}数据表下未找到", msg, tableName, aa.TableCode, data1.Name, data1.Code, qdCode));
                    }
                }
            }
        }

        /// <summary>
        /// 读取招标清单中存在的guid
        /// </summary>
        private void GetZbqdGUIDByTable(IEnumerable<XElement> dataList, string tableCode, string guidCode, List<Selrivik.EbidFile.QdCheck.GclqdInfo> allQd)
        {
            // Appends one GclqdInfo per row of the first matching table. Descriptive columns are
            // found by suffix, e.g. "QD020014" + "05" is the quantity column "QD02001405".
            XElement ele1;
            ele1 = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode);
            if (ele1 != null)
            {
                if (ele1.HasElements)
                {
                    Selrivik.EbidFile.QdCheck.GclqdInfo qdInfo = null;
                    IEnumerable<XElement> hangList = ele1.Elements("数据行子目");
                    foreach (XElement itemHang in hangList)
                    {
                        qdInfo = new Selrivik.EbidFile.QdCheck.GclqdInfo();
                        // The GUID column is passed in, while the others are derived from
                        // tableCode. The parent uses suffix 08, matching CheckGUID's parent
                        // column.
                        qdInfo.GUID = GetSjlElementByCode(guidCode, itemHang.Elements("数据列子目"));
                        qdInfo.Bm = GetSjlElementByCode(tableCode + "02", itemHang.Elements("数据列子目"));
                        qdInfo.Mc = GetSjlElementByCode(tableCode + "03", itemHang.Elements("数据列子目"));
                        qdInfo.Dw = GetSjlElementByCode(tableCode + "04", itemHang.Elements("数据列子目"));
                        qdInfo.Sl = GetSjlElementByCode(tableCode + "05", itemHang.Elements("数据列子目"));
                        qdInfo.Dj = GetSjlElementByCode(tableCode + "06", itemHang.Elements("数据列子目"));
                        qdInfo.PGUID = GetSjlElementByCode(tableCode + "08", itemHang.Elements("数据列子目"));
                        qdInfo.TableCode = tableCode;

                        allQd.Add(qdInfo);
                    }
                }
            }
        }

        /// <summary>
        /// 读取招标清单中存在的暂估价guid
        /// </summary>
        private void GetZgjGUIDByTable(IEnumerable<XElement> dataList, string tableCode, List<Selrivik.EbidFile.QdCheck.GclqdInfo> allQd)
        {
            // Builds provisional-sum rows for one table. QD020027 has its own column layout; every
            // other table uses suffixes 01 to 10.
            XElement ele1;
            ele1 = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode);
            if (ele1 != null)
            {
                if (ele1.HasElements)
                {
                    Selrivik.EbidFile.QdCheck.ZgjGclqdInfo qdInfo = null;
                    IEnumerable<XElement> hangList = ele1.Elements("数据行子目");
                    foreach (XElement itemHang in hangList)
                    {
                        qdInfo = new Selrivik.EbidFile.QdCheck.ZgjGclqdInfo();
                        qdInfo.TableCode = tableCode;
                        // 暂估价特殊处理
                        if (tableCode == "QD020027")
                        {
                            // QD020027 rows have no quantity, unit price or parent GUID, unlike
                            // the other provisional tables.
                            qdInfo.GUID = GetSjlElementByCode("QD02002701", itemHang.Elements("数据列子目"));
                            qdInfo.Bm = GetSjlElementByCode("QD02002702", itemHang.Elements("数据列子目"));
                            qdInfo.Zygcmc = GetSjlElementByCode("QD02002703", itemHang.Elements("数据列子目"));
                            qdInfo.Zylb = GetSjlElementByCode("QD02002704", itemHang.Elements("数据列子目"));
                            qdInfo.Gcnr = GetSjlElementByCode("QD02002705", itemHang.Elements("数据列子目"));
                            qdInfo.Fbzt = GetSjlElementByCode("QD02002706", itemHang.Elements("数据列子目"));
                            qdInfo.Hj = GetSjlElementByCode("QD02002707", itemHang.Elements("数据列子目"));
                        }
                        else
                        {
                            qdInfo.GUID = GetSjlElementByCode(tableCode + "01", itemHang.Elements("数据列子目"));
                            qdInfo.Bm = GetSjlElementByCode(tableCode + "02", itemHang.Elements("数据列子目"));
                            qdInfo.Mc = GetSjlElementByCode(tableCode + "03", itemHang.Elements("数据列子目"));
                            qdInfo.Dw = GetSjlElementByCode(tableCode + "04", itemHang.Elements("数据列子目"));
                            qdInfo.Sl = GetSjlElementByCode(tableCode + "05", itemHang.Elements("数据列子目"));
                            qdInfo.Dj = GetSjlElementByCode(tableCode + "06", itemHang.Elements("数据列子目"));
                            qdInfo.Hj = GetSjlElementByCode(tableCode + "07", itemHang.Elements("数据列子目"));
                            qdInfo.Bz = GetSjlElementByCode(tableCode + "09", itemHang.Elements("数据列子目"));
                            qdInfo.PGUID = GetSjlElementByCode(tableCode + "10", itemHang.Elements("数据列子目"));
                        }
                        allQd.Add(qdInfo);
                    }
                }
            }
        }

        /// <summary>
        /// 检查投标清单中的guid
        /// </summary>
        private List<Selrivik.EbidFile.QdCheck.GclqdInfo> CheckGUID(IEnumerable<XElement> dataList, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig, string tableCode, string guidCode, string pguidCode, bool sfzb, out string msg, bool isgclqd = true)
        {
            // Reads one bill table into GclqdInfo rows and checks that every non-empty parent GUID
            // names a row of the same table. Problems are returned through msg; a missing table
            // gives an empty list and empty msg.
            StringBuilder errMsg = new StringBuilder();
            List<Selrivik.EbidFile.QdCheck.GclqdInfo> list = new List<Selrivik.EbidFile.QdCheck.GclqdInfo>();
            XElement ele1;
            ele1 = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode);
            if (ele1 != null)
            {
                if (ele1.HasElements)
                {
                    Selrivik.EbidFile.QdCheck.GclqdInfo qdInfo = null;
                    // The parent check runs only when a parent column code is given.
                    bool isZb = !string.IsNullOrEmpty(pguidCode);

                    IEnumerable<XElement> hangList = ele1.Elements("数据行子目");
                    #region 查找数据行，并赋值
                    foreach (XElement itemHang in hangList)
                    {
                        qdInfo = new Selrivik.EbidFile.QdCheck.GclqdInfo();
                        qdInfo.TableCode = tableCode;
                        qdInfo.Sfgclqd = isgclqd;
                        qdInfo.GUID = GetSjlElementByCode(guidCode, itemHang.Elements("数据列子目"));
                        if (isZb)
                        {
                            qdInfo.PGUID = GetSjlElementByCode(pguidCode, itemHang.Elements("数据列子目"));
                        }
                        // sfzb is true for CZB, and then only GUID and parent are read.
                        if (!sfzb)
                        {
                            qdInfo.Bm = GetSjlElementByCode(tableCode + "02", itemHang.Elements("数据列子目"));
                            qdInfo.Mc = GetSjlElementByCode(tableCode + "03", itemHang.Elements("数据列子目"));
                            qdInfo.Dw = GetSjlElementByCode(tableCode + "04", itemHang.Elements("数据列子目"));
                            qdInfo.Sl = GetSjlElementByCode(tableCode + "05", itemHang.Elements("数据列子目"));
                            qdInfo.Dj = GetSjlElementByCode(tableCode + "06", itemHang.Elements("数据列子目"));
                        }
                        list.Add(qdInfo);
                    }
                    #endregion

                    #region 验证父行GUID的关系
                    // Example: rows A (no parent), B (parent A) and C (parent X) report X, because
                    // X is not a GUID in this table.
                    if (isZb)
                    {
                        //去除重复，不存在的
                        List<string> pguid = list.Where(c => !string.IsNullOrEmpty(c.PGUID)).Select(c => c.PGUID).Distinct().ToList();

                        // GUIDs are compared within this table only, so a parent in another bill
                        // table does not count.
                        List<string> guid = list.Select(c => c.GUID).ToList();
                        List<string> errguid = pguid.Except(guid).ToList();
                        if (errguid.Count > 0)
                        {
                            string msg2 = "";
                            // msg is used twice: it first receives the lookup error, then is
                            // overwritten below by the assembled messages, which include that
                            // error.
                            Selrivik.EbidFile.ValidateData.Data data1 = Helper.CheckHelper.GetTableAndColumnValidateData(tableCode, pguidCode, validateConfig, out msg2, out msg);
                            if (!string.IsNullOrEmpty(msg)) errMsg.Append(msg);
                            else
                            {
                                foreach (string item in errguid)
                                {
                                    errMsg.AppendLine(string.Format("数据表【{0}（{1}）】下的数据列【{2}（{3}）】的值“{4}”不在【数据列【GUID（{5}）】中", msg2, tableCode, data1.Name, pguidCode, item, guidCode));
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            // The list is returned even when msg reports problems, so callers always add its rows
            // to their collections.
            msg = errMsg.ToString();
            return list;
        }

        /// <summary>
        /// 暂估价需要在具体清单和暂估价汇总表中汇总
        /// </summary>
        private string CheckQdTable(IEnumerable<XElement> dataList, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig, string hjTableCode, string tableCode, string guidCode, string pguidCode, string slCode, string djCode, string hjCode, string dwCode, List<string> allZGJQdGUID, bool sfzb = false)
        {
            //这张表是父子层次关系
            string msg = "";
            // total accumulates leaf amounts across all root rows, for the comparison with the
            // summary item.
            decimal total = 0;
            Selrivik.EbidFile.ValidateData.Data columndata = null;
            StringBuilder errMsg = new StringBuilder();
            List<string> errcode = null;
            // Only the first table with this code is checked, and a missing or empty table yields
            // no messages.
            XElement ele1 = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode);
            if (ele1 != null)
            {
                if (ele1.HasElements)
                {
                    IEnumerable<XElement> hangList = ele1.Elements("数据行子目");
                    //读取顶层行数据
                    List<XElement> rootList = hangList.Where(d => d.Elements("数据列子目").Any(c => c.Name == "数据列子目" && c.Attribute("数据列代码").Value == pguidCode && string.IsNullOrEmpty(c.Value))).ToList();

                    // Leaf amounts are summed only when there is a summary item to compare
                    // against.
                    bool isHj = !string.IsNullOrEmpty(hjTableCode);

                    foreach (XElement self in rootList)
                    {
                        // Roots are rows whose parent column exists and is empty. A row without a
                        // parent column is neither a root nor anyone's child, so it is never
                        // checked.
                        errcode = SumZgjmx(self, hangList, guidCode, pguidCode, slCode, djCode, hjCode, dwCode, allZGJQdGUID, isHj, sfzb, ref total);
                        if (errcode != null && errcode.Count > 0)
                        {
                            errcode = errcode.Distinct().ToList();

                            for (int i = 0; i < errcode.Count; i++)
                            {
                                string icode = errcode[i];
                                // Error keys map to columns: "hj" to the amount, "sl" to quantity,
                                // "dw" to unit, and anything else ("dj") to unit price.
                                columndata = Helper.CheckHelper.GetTableColumnValidateData(tableCode, icode == "hj" ? hjCode : (icode == "sl" ? slCode : (icode == "dw" ? dwCode : djCode)), validateConfig, out msg);
                                if (!string.IsNullOrEmpty(msg))
                                {
                                    errMsg.AppendLine(msg);
                                }
                                if (columndata != null)
                                {
                                    errMsg.AppendLine(Helper.CheckHelper.GetCheckDataInfo(columndata, validateConfig.EnumDataList, "1", true, null) + " GUID：" + GetSjlElementByCode(guidCode, self.Elements("数据列子目")));
                                }
                            }
                            // Only the first failing root is reported, so total is incomplete and
                            // the summary check below is skipped.
                            break;
                        }
                    }
                }
            }

            // 清单合计数据检查
            if (!sfzb && !string.IsNullOrEmpty(hjTableCode))
            {
                // errcode reflects the last root walked. Because of the break above, it is
                // non-empty only after a failure.
                if (errcode == null || errcode.Count == 0)
                {
                    // The summary is compared only for bid-side packages (sfzb false); a missing
                    // or empty summary item is not reported here.
                    XElement hjElement = dataList.FirstOrDefault(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == hjTableCode);
                    if (hjElement != null && !string.IsNullOrEmpty(hjElement.Value))
                    {
                        decimal bqje = decimal.Parse(hjElement.Value);
                        if (bqje != total)
                        {
                            columndata = Helper.CheckHelper.GetColumnValidateData(hjTableCode, validateConfig, out msg);
                            if (!string.IsNullOrEmpty(msg))
                            {
                                errMsg.AppendLine(msg);
                            }
                            if (columndata != null)
                                errMsg.AppendLine(Helper.CheckHelper.GetCheckDataInfo(columndata, validateConfig.EnumDataList, "2", true, null) + string.Format(" 数据项值{0}，数据表合计{1}，", bqje, total));
                        }
                    }
                }
            }
            return errMsg.ToString();
        }


        /// <summary>
        /// 逐层检查清单金额并汇总底层合计
        /// </summary>
        /// <param name="sfhj">是否计算合计</param>
        /// <param name="sfzb">是否招标</param>
        /// <returns>错误的字段代码列表</returns>
        private List<string> SumZgjmx(XElement self, IEnumerable<XElement> allSjh, string guidCode, string pguidCode, string slCode, string djCode, string hjCode, string dwCode, List<string> allZGJQdGUID, bool sfhj, bool sfzb, ref decimal total)
        {
            // Walks one row and its descendants depth-first and returns the first set of error
            // keys found. An empty list means the subtree passed.
            List<string> errcode = new List<string>();

            string guid = GetSjlElementByCode(guidCode, self.Elements("数据列子目"));
            // Children are rows whose parent column equals this row's GUID. A row with an empty
            // GUID is treated as a leaf.
            List<XElement> lowItem = string.IsNullOrEmpty(guid) ? new List<XElement>() : allSjh.Where(d => d.Elements("数据列子目").Any(c => c.Name == "数据列子目" && c.Attribute("数据列代码").Value == pguidCode && c.Value == guid)).ToList();
            string dj = GetSjlElementByCode(djCode, self.Elements("数据列子目"));
            string sl = GetSjlElementByCode(slCode, self.Elements("数据列子目"));
            string hj = GetSjlElementByCode(hjCode, self.Elements("数据列子目"));
            // Any row with quantity, unit price and amount all present must satisfy amount =
            // round(quantity × price, 2). For example 2 × 3.333 = 6.666, so 6.67 is expected.
            if (!string.IsNullOrEmpty(dj) && !string.IsNullOrEmpty(sl) && !string.IsNullOrEmpty(hj))
            {
                if (Math.Round(decimal.Parse(sl) * decimal.Parse(dj), 2, MidpointRounding.AwayFromZero) != decimal.Parse(hj))
                {
                    errcode.Add("hj");
                    return errcode;
                }
            }

            // Parent rows are not added to total, so their amounts are not counted twice with
            // their children.
            if (lowItem.Count > 0)
            {
                foreach (var subItem in lowItem)
                {
                    // The first child subtree with an error stops the walk, and its keys are
                    // returned unchanged.
                    errcode = SumZgjmx(subItem, allSjh, guidCode, pguidCode, slCode, djCode, hjCode, dwCode, allZGJQdGUID, sfhj, sfzb, ref total);
                    if (errcode != null && errcode.Count > 0)
                        return errcode;
                }
            }
            else
            {
                //没有下级，说明处于底层
                if (string.IsNullOrEmpty(dj) || string.IsNullOrEmpty(hj))
                {
                    // ishj decides whether a leaf must have both unit price and amount.
                    bool ishj = false;

                    // Unit price and amount are required on bid-side leaves and on the two
                    // provisional tables. For tender-side bill tables they are required only when
                    // a provisional row references this leaf's GUID.
                    if (!(sfzb && guidCode != "QD02002501") || guidCode == "QD02002601")
                        ishj = true;
                    else if (allZGJQdGUID != null && allZGJQdGUID.Contains(guid))
                        ishj = true;
                    if (ishj && string.IsNullOrEmpty(dj)) errcode.Add("dj");
                    if (ishj && string.IsNullOrEmpty(hj)) errcode.Add("hj");
                }

                // Quantity and unit are required on every leaf, whatever the table or side.
                if (string.IsNullOrEmpty(sl)) errcode.Add("sl");
                if (string.IsNullOrEmpty(GetSjlElementByCode(dwCode, self.Elements("数据列子目")))) errcode.Add("dw");
                // Only leaves with an amount add to total; an empty amount counts as 0 where
                // allowed.
                if (sfhj && !string.IsNullOrEmpty(hj))
                    total += decimal.Parse(hj);
            }
            return errcode;
        }

        private bool CheckZydwgc(List<XElement> dataList, List<string> codeList)
        {
            // Returns true as soon as any table with one of the given codes has at least one row;
            // an empty code list gives false.
            bool allYes = false;
            List<XElement> elementList;

            foreach (var code in codeList)
            {
                elementList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == code).ToList();
                foreach (var item in elementList)
                {
                    // Both counts test for at least one row, so either one alone decides the
                    // result.
                    if (item.Elements("数据行子目").Count() > 0 && item.Elements("数据行子目").Count(c => c.Name == "数据行子目") > 0)
                    {
                        allYes = true;
                        break;
                    }
                }
                if (allYes)
                {
                    break;
                }
            }

            return allYes;
        }


        /// <summary>
        /// 检查分值上下限
        /// </summary>
        private bool CheckFzSxx(string sxCode,string xxCode, XElement rowElment,bool sfdy = true)
        {
            // Limits are nullable so that a missing or empty cell skips the comparison. Any value
            // present must parse as decimal.
            decimal? sx = null;
            decimal? xx = null;

            XElement element = rowElment.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == sxCode);
            if (element != null && !string.IsNullOrEmpty(element.Value))
                sx = decimal.Parse(element.Value);

            element = rowElment.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == xxCode);
            if (element != null && !string.IsNullOrEmpty(element.Value))
                xx = decimal.Parse(element.Value);

            // With only one limit filled the row passes.
            if (sx.HasValue && xx.HasValue)
            {
                // By default equal limits pass; with sfdy false the lower limit must be strictly
                // below the upper, so 5 and 5 fail.
                if ((sfdy && xx > sx) || (!sfdy && xx >= sx))
                {
                    return false;
                }
            }

            return true;
        }

        private void CheckXzx(string xzx, string code,List<string> sxtjList, List<XElement> dataList, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)
        {
            // The required-field check runs only when the selected option xzx is one of the listed
            // triggers.
            if (sxtjList.Contains(xzx))
            {
                CheckSjxBwk(code, dataList, validateConfig, ref errMsg, ref err);
            }
        }
        private void CheckSjxBwk(string code, List<XElement> dataList, Selrivik.EbidFile.ValidateData.ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)
        {
            string msg;
            // Required when no occurrence of the item holds text. Missing and empty items are
            // treated alike.
            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code && !string.IsNullOrEmpty(c.Value)) == 0)
            {
                Selrivik.EbidFile.ValidateData.Data data = Helper.CheckHelper.GetColumnValidateData(code, validateConfig, out msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine(msg);
                    err = false;
                }
                if (data != null)
                    errMsg.AppendLine(Helper.CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2", true, null));
                // Cleared even when the config lookup fails, because the field itself is still
                // missing.
                err = false;
            }
        }

        #region 文件外层检查

        /// <summary>
        /// 检查文件结构
        /// </summary>
        public string CheckFileName(List<XElement> dataList, PackageInfo packInfo, string dstPath, out bool err, out StringBuilder errMsg)
        {
            // Checks the unpacked folder at dstPath. Required folders and files must exist with
            // names built from the project number and section number. No unexpected folders or
            // files may appear. The attachment folder must match the attachment table both ways.
            err = true;
            errMsg = new StringBuilder();
            XElement element = null;
            string bjbh = "";
            string bdh = "";
            List<OtherFileInfo> otherFile = new List<OtherFileInfo>();

            List<XElement> tableList = new List<XElement>();
            string tableCode = "";
            // Tender and bid packages keep the project number and section in different items, so
            // the codes are switched by package type.
            string bjbhCode = "CZ02010012";
            string bdhCode = "CZ02010013";
            if (packInfo.PackageType == WjType.CTB)
            {
                bjbhCode = "CT02000001";
                bdhCode = "CT02000002";
            }

            // Missing items leave bjbh and bdh empty, and expected file names then reduce to the
            // file's own name plus extension.
            element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bjbhCode);
            if (element != null)
                bjbh = element.Value;

            element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bdhCode);
            if (element != null)
                bdh = element.Value;

            string xhCode = "";
            string wjmcCode = "";
            string wjgsCode = "";

            // Each package type has its own attachment table and its own sequence, name and format
            // columns.
            if (packInfo.PackageType == WjType.CZB)
            {
                tableCode = "CZ02110056";
                xhCode = "CZ0211005601";
                wjmcCode = "CZ0211005602";
                wjgsCode = "CZ0211005603";
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                tableCode = "CT02050016";
                xhCode = "CT0205001601";
                wjmcCode = "CT0205001602";
                wjgsCode = "CT0205001603";
            }


            // Every attachment table and row becomes one expected entry, even with missing
            // columns. A sequence that is not an integer is simply not set.
            tableList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode).ToList();
            OtherFileInfo item1 = null;
            int tempInt;
            foreach (var item in tableList)
            {
                foreach (var row in item.Elements("数据行子目"))
                {
                    item1 = new OtherFileInfo();

                    element = row.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == xhCode);
                    if (element != null)
                    {
                        if (int.TryParse(element.Value, out tempInt))
                            item1.SequenceNumber = tempInt;
                    }
                    element = row.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == wjmcCode);
                    if (element != null)
                        item1.FileName = element.Value;
                    element = row.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == wjgsCode);
                    if (element != null)
                        item1.FileFormat = element.Value;
                    otherFile.Add(item1);
                }
            }

            // GetVerifyInfo supplies the expected folders, whether each is required, and the files
            // each must contain.
            Selrivik.EbidFile.ValidateData.VerifyInfo verify = Helper.CheckHelper.GetVerifyInfo(packInfo);

            //CZ/CT
            List<string> folder = Directory.GetDirectories(dstPath).ToList();
            string subPath = "";

            List<FileInfo> files = null;
            foreach (Selrivik.EbidFile.ValidateData.VerifyDirectory dir in verify.DirectoryList)
            {
                // Folders are matched by exact name; subPath is null when the folder is absent.
                subPath = folder.FirstOrDefault(c => Path.GetFileName(c) == dir.Name);
                // Non-required folders skip the file checks and only get the attachment and
                // subfolder checks below.
                if (dir.Required)
                {
                    if (folder.Count == 0 || string.IsNullOrEmpty(subPath))
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                        err = false;
                    }

                    // Files are gathered from all subfolders, so a correctly named file in a
                    // nested folder still counts.
                    files = new List<FileInfo>();
                    if (!string.IsNullOrEmpty(subPath))
                    {
                        DirectoryInfo fdInfo = new DirectoryInfo(subPath);
                        files = fdInfo.GetFiles("*.*", System.IO.SearchOption.AllDirectories).ToList();
                    }
                    if (dir.FileList != null && dir.FileList.Count > 0)
                    {
                        foreach (var file in dir.FileList)
                        {
                            if (file.Required)
                            {
                                if (string.IsNullOrEmpty(subPath))
                                {
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】未找到");
                                    err = false;
                                }
                                else
                                {
                                    // A required file must be named project number + section
                                    // number + file name + extension, compared case-insensitively.
                                    // For example "ABC", "01", "ZB" and ".xml" give "ABC01ZB.XML".
                                    if (file.IsBjbhBdhName && files.Count(c => c.Name.ToUpper() == (bjbh + bdh + file.Name + file.Extension).ToUpper()) == 0)
                                    {
                                        errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】名称错误，标准的名称格式应为：“招标项目编号”" + (string.IsNullOrEmpty(file.Name) ? "" : "+“" + file.Name + "”") + "”，扩展名为" + file.Extension);
                                        err = false;
                                        continue;
                                    }
                                }
                            }
                        }

                        // After the required files, every file present must match one of the
                        // listed names.
                        foreach (var item in files)
                        {
                            // In this one folder any file whose extension appears in the list is
                            // accepted. The comparison with Path.GetExtension shows that list
                            // extensions include the dot.
                            if (dir.Name == "最高投标限价文件")
                            {
                                if (dir.FileList.Count(c => Path.GetExtension(item.Name).ToUpper() == c.Extension.ToUpper()) == 0)
                                {
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + item.Name + "】不是规定的文件");
                                    err = false;
                                    continue;
                                }
                            }
                            else
                            {
                                // In every other required folder, a file whose name matches no
                                // listed prefix + name + extension is reported.
                                if (dir.FileList.Count(c => (item.Name).ToUpper() == (bjbh + bdh + c.Name + c.Extension).ToUpper()) == 0)
                                {
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + item.Name + "】不是规定的文件");
                                    err = false;
                                    continue;
                                }
                            }
                        }
                    }
                }
                else
                {
                    //其他附件文件
                    if (dir.Name == "其他附件资料文件")
                    {
                        // The attachment folder is checked only if the package has an attachment
                        // table.
                        if (tableList.Count > 0)
                        {
                            List<string> lstError = new List<string>();
                            List<string> lstError2 = new List<string>();
                            files = new List<FileInfo>();
                            // A missing folder is an error only when the table lists at least one
                            // file.
                            if (otherFile.Count > 0 && string.IsNullOrEmpty(subPath))
                            {
                                errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                                err = false;
                            }

                            if (!string.IsNullOrEmpty(subPath))
                            {
                                DirectoryInfo fdInfo = new DirectoryInfo(subPath);
                                files = fdInfo.GetFiles("*.*", System.IO.SearchOption.AllDirectories).ToList();
                            }

                            //数据表中有，文件夹缺少的
                            lstError = otherFile.Select(c => (c.FileName + "." + c.FileFormat).ToUpper()).Except(files.Select(c => c.Name.ToUpper())).ToList();
                            //文件夹多余的
                            lstError2 = files.Select(c => c.Name.ToUpper()).Except(otherFile.Select(c => (c.FileName + "." + c.FileFormat).ToUpper())).ToList();

                            // Names are compared as FileName + "." + FileFormat in upper case.
                            // Table entries without a file are reported here, and extra files in
                            // the folder are reported below.
                            foreach (var item in lstError)
                            {
                                errMsg.AppendLine("数据表【附件（" + tableCode + "）】中规定的文件【" + item + "】未在文件夹【" + dir.Name + "】中找到");
                                err = false;
                            }

                            foreach (var item in lstError2)
                            {
                                errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + item + "】未在数据表【附件（" + tableCode + "）】中规定");
                                err = false;
                            }
                        }
                    }
                }

                // Subfolders are allowed only if they repeat the parent folder's name; every other
                // subfolder is reported.
                if (!string.IsNullOrEmpty(subPath))
                {
                    List<string> folder1 = Directory.GetDirectories(subPath).ToList();

                    foreach (var item in folder1)
                    {
                        if (Path.GetFileName(item) != dir.Name)
                        {
                            errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件夹【" + Path.GetFileName(item) + "】不是规定的文件夹");
                            err = false;
                        }
                    }
                }
            }

            //检验
            foreach (var item in folder)
            {
                // Any top-level folder that is not in the expected list is reported, required or
                // not.
                if (verify.DirectoryList.Count(c => c.Name == Path.GetFileName(item)) == 0)
                {
                    errMsg.AppendLine("文件夹【" + Path.GetFileName(item) + "】不是规定的文件夹");
                    err = false;
                }
            }

            if (!err)
                return "B002";
            return "000";
        }

        /// <summary>
        /// 检查项目一致性
        /// </summary>
        public static string CheckXmyzx(Stream xmlStream, Stream qdwjStream, PackageInfo packInfo, string packPath,
            out bool err, out string msg)
        {
            // For a bid package this compares the bid XML with the tender XML found under
            // packPath. It checks version compatibility, project number, section number and, from
            // C_Ver2_9_2020, the deposit-guarantee flag. qdwjStream is only rewound here.
            err = true;
            msg = "";
            string datacode = "";
            string zbwjBjbh = "";
            string zbwjBdh = "";
            Selrivik.EbidFile.Config.VerInfo tbVerInfo = new Selrivik.EbidFile.Config.VerInfo();
            string tbFjwjbbh = "";
            XElement element = null;
            StringBuilder errMsg = new StringBuilder();

            Selrivik.EbidFile.ValidateData.XmxxInfo xmxxInfo = new Selrivik.EbidFile.ValidateData.XmxxInfo();
            Selrivik.EbidFile.ValidateData.XmxxInfo zbxmxxInfo = new Selrivik.EbidFile.ValidateData.XmxxInfo();
            // bzbj records whether the tender requires a bid deposit, read from CZ02020050.
            bool bzbj = false;
            if (packInfo.PackageType == WjType.CTB)
            {
                // The tender's body folder is looked up under packPath. A missing folder is
                // treated like an empty one.
                string[] strZbw = System.IO.Directory.Exists(packPath + "\\zbwj\\施工电子招标正文") ? System.IO.Directory.GetFiles(packPath + "\\zbwj\\施工电子招标正文") : new string[0];
                // Picks the first file whose lower-cased path ends with "zb.xml"; strData is null
                // when none does.
                string strData = strZbw.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));
                if (strZbw.Length == 0)
                {
                    errMsg.AppendLine("施工招标电子文件中施工电子招标XML数据文件不存在");
                    err = false;
                }
                else
                {
                    try
                    {
                        // Reading the version attributes fails with an exception if any of them is
                        // missing; the catch below reports it instead of throwing.
                        XElement zbxml = XElement.Load(strData);

                        tbVerInfo.dataVersion = zbxml.Attribute("标准文本版本号").Value;
                        tbVerInfo.fileVersion = zbxml.Attribute("应用文本版本号").Value;
                        tbVerInfo.qdVersion = zbxml.Attribute("工程量清单文件版本号").Value;

                        element = zbxml.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ02010012");
                        if (element != null)
                            zbwjBjbh = element.Value;
                        element = zbxml.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ02010013");
                        if (element != null)
                            zbwjBdh = element.Value;

                        // Only the exact value "是" counts as requiring a deposit.
                        element = zbxml.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CZ02020050");
                        if (element != null)
                            bzbj = element.Value == "是" ? true : false;
                    }
                    catch (Exception ex)
                    {
                        errMsg.AppendLine("读取施工招标电子文件中施工电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message);
                        err = false;
                    }
                }
            }

            // Both streams are rewound so that reading starts at the beginning even if the caller
            // has already read them.
            xmlStream.Seek(0, SeekOrigin.Begin);
            xmlStream.Position = 0;
            qdwjStream.Seek(0, SeekOrigin.Begin);
            qdwjStream.Position = 0;

            #region 读取xml
            using (XmlReader rd = XmlReader.Create(xmlStream))
            {
                // The bid XML root must carry the three version attributes and a "正文" child; a
                // missing attribute throws, which this method does not catch.
                XElement xmlDoc = XElement.Load(rd);
                try
                {
                    xmxxInfo.version = new Selrivik.EbidFile.Config.VerInfo();
                    xmxxInfo.version.dataVersion = xmlDoc.Attribute("标准文本版本号").Value;
                    xmxxInfo.version.fileVersion = xmlDoc.Attribute("应用文本版本号").Value;
                    xmxxInfo.version.qdVersion = xmlDoc.Attribute("工程量清单文件版本号").Value;
                    // The project number and section item codes differ between tender and bid
                    // packages.
                    datacode = packInfo.PackageType == WjType.CZB ? "CZ02010012" : "CT02000001";
                    element = xmlDoc.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == datacode);
                    if (element != null)
                        xmxxInfo.ReportCode = element.Value;

                    datacode = packInfo.PackageType == WjType.CZB ? "CZ02010013" : "CT02000002";
                    element = xmlDoc.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == datacode);
                    if (element != null)
                        xmxxInfo.BidSectionNo = element.Value;



                    if (packInfo.PackageType == WjType.CZB)
                    {

                    }
                    else
                    {

                        // The deposit rule applies only from C_Ver2_9_2020 on, and only to bid
                        // packages.
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && Helper.CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "C_Ver2_9_2020") >= 0)
                        {
                            //BZBZT，保证金状态
                            element = xmlDoc.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "CT02010020");
                            // When the tender requires a deposit, CT02010020 must be "是";
                            // otherwise it must not be "是".
                            if (bzbj)
                            {
                                if (element.Value != "是")
                                {
                                    errMsg.AppendLine("当招标文件【是否要求投标保证金（CZ02020050）】的值为“是”时，数据项【是否为投标保函（CT02010020）】的值为“是”。");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (element.Value == "是")
                                {
                                    errMsg.AppendLine("当招标文件【是否要求投标保证金（CZ02020050）】的值不为“否”时，数据项【是否为投标保函（CT02010020）】的值为“否”。");
                                    err = false;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // The loaded tree is cleared in finally even when reading fails.
                    xmlDoc.RemoveAll();
                    xmlDoc = null;
                }
            }
            #endregion

            //招标投标文件版本一致性
            if (packInfo.PackageType == WjType.CZB)
            {

            }
            else
            {
                //招标和投标都有
                if (!string.IsNullOrEmpty(tbVerInfo.dataVersion) && !string.IsNullOrEmpty(xmxxInfo.version.dataVersion))
                {
                    //版本兼容关系，当一致时不处理
                    List<string> allowdataVersion = Selrivik.EbidFile.Config.VerConfigSg.GetFileVersionForCheckTbwjAndZbwjAgreement(new Selrivik.EbidFile.Config.VerInfo() { dataVersion = xmxxInfo.version.dataVersion, fileVersion = xmxxInfo.version.fileVersion });
                    //返回空不用验证版本的对应关系
                    if (allowdataVersion == null)
                    {
                        // A null list means no compatibility table: the data version and the file
                        // version must both equal the tender's.
                        if (tbVerInfo.dataVersion != xmxxInfo.version.dataVersion)
                        {
                            errMsg.AppendLine(string.Format("投标文件的标准文本版本号（{0}）与选入的招标文件的标准文本版本号（{1}）需保持一致", xmxxInfo.version.dataVersion, tbVerInfo.dataVersion));
                            err = false;
                        }
                        //应用文本检验
                        if (tbVerInfo.fileVersion != xmxxInfo.version.fileVersion)
                        {
                            errMsg.AppendLine(string.Format("投标文件的应用文本版本号（{0}）与选入的招标文件的应用文本版本号（{1}）需保持一致", xmxxInfo.version.fileVersion, tbVerInfo.fileVersion));
                            err = false;
                        }
                    }
                    else if (allowdataVersion.Count == 0)
                    {
                        // An empty list means the bid's data version may be equal to or newer than
                        // the tender's, but not older.
                        if (Helper.CheckHelper.FileVersionDbForYs(xmxxInfo.version.dataVersion, tbVerInfo.dataVersion) < 0)
                        {
                            errMsg.AppendLine(string.Format("投标文件的标准文本版本号（{0}）不能低于选入的招标文件的标准文本版本号（{1}）", xmxxInfo.version.dataVersion, tbVerInfo.dataVersion));
                            err = false;
                        }
                    }
                    else
                    {
                        // A non-empty list names the tender data versions that this bid version
                        // accepts, and the tender's version must be one of them.
                        if (!allowdataVersion.Contains(tbVerInfo.dataVersion))
                        {
                            errMsg.AppendLine(string.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", tbVerInfo.dataVersion, xmxxInfo.version.dataVersion, string.Join("、", allowdataVersion)));
                            err = false;
                        }
                    }
                }
                // Both numbers must match the tender's. If the tender file could not be read they
                // are empty, so a non-empty bid value is reported.
                if (xmxxInfo.ReportCode != zbwjBjbh)
                {
                    errMsg.AppendLine(string.Format("数据项【报建编号CT02000001（{0}）】 与选入的招标文件下数据项【报建编号CZ02010012（{1}）】不一致", xmxxInfo.ReportCode, zbwjBjbh));
                    err = false;
                }
                if (xmxxInfo.BidSectionNo != zbwjBdh)
                {
                    errMsg.AppendLine(string.Format("数据项【标段号CT02000002（{0}）】 与选入的招标文件下数据项【标段号CZ02010013（{1}）】不一致", xmxxInfo.BidSectionNo, zbwjBdh));
                    err = false;
                }
            }

            // The messages are returned through msg rather than a StringBuilder, unlike the
            // instance check methods.
            msg = errMsg.ToString();
            if (!err)
                return "B002";
            return "000";
        }

        #endregion

        #region 外部方法

        private string GetSjlElementByCode(string code, IEnumerable<XElement> dataList)
        {
            // Returns the first matching cell's value, or null when the column is absent. Callers
            // use IsNullOrEmpty, so absent and empty usually behave alike. In SumZgjmx, though, a
            // null or empty GUID means no children.
            XElement element = dataList.FirstOrDefault(c => c.Name == "数据列子目" && c.Attribute("数据列代码").Value == code);
            if (element != null)
                return element.Value;
            return null;
        }

        #endregion
    }
}
