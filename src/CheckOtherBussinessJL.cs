/*
 * Checks the XML data of tender (WjType.FZB) and bid (WjType.FTB) packages against cross-field
 * rules, and derives signer records from it. Nodes are found by their 数据项代码 or 数据表代码 attribute,
 * and tables hold 数据行子目 rows of 数据列子目 columns. GetLstSigner builds SignerInfo records. CheckOther
 * runs the package-type rules, then appends the text returned by CheckOtherForV21, V23 and V211,
 * chosen by the exact data version. CheckXmyzx compares a bid's XML stream with the tender file
 * unpacked under a path, and CheckFileName compares the unpacked folders with the version's
 * directory list and attachment table. CheckOther, CheckXmyzx and CheckFileName each clear an err
 * flag on failure, append messages, and return "B002" or "000".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using System.Xml;
using System.Xml.Linq;

using System.IO;
using System.IO.Compression;
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.ValidateData;
using Selrivik.EbidFile.Dict;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.Config;
namespace Selrivik.EbidFile
{
    /// <summary>
    /// 对检验报告进行相关业务逻辑处理
    /// 1、获取签章节点信息
    /// 2、其他文件格式的检验
    /// </summary>
    public class CheckOtherBussinessJL : ICheckOther
    {
        /// <summary>
        /// 组织机构代码错误提示
        /// </summary>
        public const string Error_LENGTH_JGDMORXYDM = "填写统一社会信用代码时，该数据项的值为18位数字，如“000000000000000000”；填写组织机构代码时，该数据项的值为为含有“-”的字符串，如“00000000-0”";

        #region 获取签章信息
        /// <summary>
        /// 获取签章信息
        /// </summary>
        /// <param name="dataList"></param>
        /// <returns></returns>
        public List<SignerInfo> GetLstSigner(List<XElement> dataList, PackageInfo packInfo, bool isNoZbr)
        {
            // Collects signers from the flat node list. A tender package adds up to three records:
            // the organisation in FZ01020006 (skipped when isNoZbr), the organisation in
            // FZ01020016 (only when it is non-empty) and the person in FZ01020017. A bid package
            // adds a company record and a person record for each row of table FT01030014. Any
            // other package type, or data without these codes, yields an empty list. The lookups
            // read Attribute(...).Value directly, so every 数据项子目 node must carry 数据项代码, or the
            // lambda throws NullReferenceException.
            List<SignerInfo> signerList = new List<SignerInfo>();
            XElement item = null;

            SignerInfo signer = null;
            // In the tender branch the three lookups run in a fixed order, and that order decides
            // which organisation the person record is affiliated with.
            if (packInfo.PackageType == WjType.FZB)
            {//招标文件签章数据获取
                // glqymc and glshxydm carry the name and code of the most recently added
                // organisation to the person record below. With both organisations present, the
                // FZ01020016 one wins because it is assigned later. With neither, the person's
                // affiliated fields stay empty strings.
                string glqymc = "", glshxydm = "";

                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020006"); //招标人/招标代理机构
                // isNoZbr drops the FZ01020006 organisation entirely, including from glqymc and
                // glshxydm. CheckOther reports a flag of this kind through its isNotZbr output
                // when FZ01020066 contains the delegation phrase.
                if (!isNoZbr)
                {
                    // Only presence is tested here. An FZ01020006 node with an empty value still
                    // produces a signer with an empty SignerName, unlike the FZ01020016 case
                    // below.
                    if (item != null)
                    {
                        signer = new SignerInfo();
                        signer.SigningMethod = item.Attribute("数据项名称").Value;
                        signer.SignerName = item.Value;
                        // The credit code lives in a separate item, FZ01020084. When that item is
                        // absent, SignerCode keeps whatever SignerInfo starts with, and glshxydm
                        // takes that value.
                        XElement needItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020084");
                        if (needItem != null)
                            signer.SignerCode = needItem.Value;  //统一社会信用代码
                        signer.SignerIdentifier = "";
                        signer.SignerType = "企业";  //签章人类型
                        signer.SignaturePosition = "";
                        signerList.Add(signer);
                        glqymc = signer.SignerName;
                        glshxydm = signer.SignerCode;
                    }
                }

                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020016"); //交易中心信用综合评价机构
                // This organisation is added only when the item exists and has text, so an empty
                // FZ01020016 leaves glqymc and glshxydm as they were set above.
                if (item != null && !string.IsNullOrEmpty(item.Value))
                {
                    signer = new SignerInfo();
                    signer.SigningMethod = item.Attribute("数据项名称").Value;
                    signer.SignerName = item.Value;
                    XElement needItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020085");
                    if (needItem != null)
                        signer.SignerCode = needItem.Value;  //统一社会信用代码
                    signer.SignerIdentifier = "";
                    signer.SignerType = "企业";  //签章人类型
                    signer.SignaturePosition = "";
                    signerList.Add(signer);
                    glqymc = signer.SignerName;
                    glshxydm = signer.SignerCode;
                }

                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020017");//法定代表人/主要负责人/招标代理机构执业的印章负责人/委托代理人
                if (item != null)
                {
                    // The person record is affiliated with whichever organisation was added last.
                    // When none was added, AffiliatedCompanyName and AffiliatedCreditCode are
                    // empty strings rather than unset.
                    signer = new SignerInfo();
                    signer.AffiliatedCompanyName = glqymc;
                    signer.AffiliatedCreditCode = glshxydm;
                    signer.SignerName = item.Value;
                    signer.SigningMethod = item.Attribute("数据项名称").Value;
                    signer.SignerIdentifier = "";
                    // SignerCode comes from FZ01020083. CheckOther length-checks this same item
                    // through CheckSfzCdForSjx when FZ01020082 is 身份证.
                    XElement needItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020083");
                    if (needItem != null)
                        signer.SignerCode = needItem.Value;    //证件号码
                    signer.SignerType = "个人";  //签章人类型
                    signer.SignaturePosition = "";
                    signerList.Add(signer);
                }
            }
            else if (packInfo.PackageType == WjType.FTB)
            {
                //监理投标文件签章数据获取
                item = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT01030014");  //投标人/联合体各方名称、法定代表人/主要负责人/委托代理人签字
                // Only the first FT01030014 table is read (FirstOrDefault), and a table with no
                // rows adds nothing. Each row yields two records in order: the company, then its
                // 法定代表人/主要负责人 person.
                if (item != null)
                {
                    var rowItemList = item.Elements("数据行子目");
                    XElement needItem = null;
                    foreach (var rowItem in rowItemList)
                    {
                        // Company record: SigningMethod is the fixed label 投标人, the name comes
                        // from column FT0103001403 and the credit code from FT0103001402. A
                        // missing column leaves its property unset.
                        signer = new SignerInfo();
                        signer.SigningMethod = "投标人";
                        needItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT0103001403");    //投标人名称
                        if (needItem != null)
                            signer.SignerName = needItem.Value;
                        signer.SignerIdentifier = "";
                        needItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT0103001402");    //统一社会信用代码
                        if (needItem != null)
                            signer.SignerCode = needItem.Value;
                        signer.SignerType = "企业";  //签章人类型
                        signer.SignaturePosition = "";
                        signerList.Add(signer);

                        // Person record: the same two company columns are read again into the
                        // Affiliated* properties, so both records of a row refer to the same
                        // company.
                        signer = new SignerInfo();
                        needItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT0103001403");    //投标人名称
                        if (needItem != null)
                            signer.AffiliatedCompanyName = needItem.Value;
                        needItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT0103001402");     //统一社会信用代码
                        if (needItem != null)
                            signer.AffiliatedCreditCode = needItem.Value;
                        needItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT0103001405");     //主要负责人
                        if (needItem != null)
                        {
                            signer.SignerName = needItem.Value;
                            // SigningMethod puts the company name in front of the column's 数据列名称
                            // attribute. Company "甲公司" with attribute "主要负责人" gives "甲公司主要负责人".
                            // The prefix is dropped only when FT0103001403 was missing (null). An
                            // empty company name is still concatenated, as an empty prefix.
                            signer.SigningMethod = signer.AffiliatedCompanyName == null ? needItem.Attribute("数据列名称").Value : signer.AffiliatedCompanyName + needItem.Attribute("数据列名称").Value;
                        }
                        else
                        {
                            // Without column FT0103001405, the label falls back to 法定代表人 with the
                            // same prefix rule, and SignerName is left unset.
                            signer.SigningMethod = signer.AffiliatedCompanyName == null ? "法定代表人" : signer.AffiliatedCompanyName + "法定代表人";
                        }
                        signer.SignerIdentifier = "";
                        // The person's ID comes from FT0103001407. CheckOther length-checks this
                        // column through CheckSfzCdForSjb when FT0103001406 in the same row is
                        // 身份证.
                        needItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT0103001407");   //法定代表人/主要负责人身份证件号码
                        if (needItem != null)
                            signer.SignerCode = needItem.Value;
                        signer.SignerType = "个人";  //签章人类型
                        signer.SignaturePosition = "";
                        signerList.Add(signer);
                    }
                }
            }

            // The list is returned even when only partly filled. Callers get no sign of which
            // lookups found nothing.
            return signerList;
        }
        #endregion

        #region 对无法通过配置文件进行检验的数据进行单独检验
        /// <summary>
        /// Runs the rules that the configuration files cannot express. Every failed rule appends a
        /// line to errMsg and sets err to false. No step sets err back to true, so a single failure
        /// makes the method return "B002"; otherwise it returns "000". Messages for a configured
        /// item come from CheckHelper.GetCheckDataInfo on the Data returned by
        /// GetColumnValidateData or GetTableColumnValidateData. A non-empty outMsg from those
        /// lookups is itself appended as an error. isNotZbr is set only by the tender branch.
        /// </summary>
        public string CheckOther(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo, out bool err, out StringBuilder errMsg, out bool isNotZbr)
        {
            isNotZbr = false;
            err = true;
            errMsg = new StringBuilder();
            // data, list, needItem, outMsg, arr and tempDec are scratch variables reused by the
            // sections below. Each section assigns them before reading them, so a value left by
            // one section must not be relied on in the next.
            Data data = null;
            List<XElement> list = null;
            XElement needItem = null;
            string outMsg = "";
            List<string> arr = null;
            decimal tempDec;
            #region 验证职业资格专业领域和职业资格标准发布机构名称是否符合充分性要求
            // Anchored alternations passed to CheckHelper.IsMatch. zsyzx lists 14 specialties,
            // used for the 住房和城乡建设部 issuer or the 注册监理工程师 certificate. szyzx lists 9, used for the
            // 水利部 issuer or certificate. The ^ and $ anchors make a value pass only as one whole
            // entry, so "公路工程 " with a trailing space fails.
            string zsyzx = "^(房屋建筑工程|冶炼工程|矿山工程|化工石油工程|水利水电工程|电力工程|农林工程|铁路工程|" +
                    "公路工程|港口与航道工程|航天航空工程|通讯工程|市政公用工程|机电安装工程)$";
            string szyzx = "^(水工建筑|机电设备安装|金属结构设备安装|地质勘察|工程测量|水土保持|机电设备制造|金属结构设备制造|环境保护)$";
            // v213 is true when dataVersion is non-empty and CheckHelper.FileVersionDb compares it
            // with F_Ver2_6_2020 as zero or more. An empty version leaves it false. It narrows the
            // allowed FZ01020095 tokens and selects the score targets further down.
            bool v213 = false;
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
            {
                if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "F_Ver2_6_2020") >= 0)
                    v213 = true;
            }
            #endregion

            if (packInfo.PackageType == WjType.FZB)
            {
                #region 监理招标文件数据检验
                // The helper appends its own message. The if only lowers err, because assigning
                // result directly could turn an earlier failure back into success. The same
                // pattern recurs in the bid branch.
                bool result = CheckSfzCdForSjx("FZ01020082", "FZ01020083", dataList, validateConfig, errMsg);
                if (!result) err = result;
                // FZ01020095 is syntax-checked only when FZ01020031 is exactly 是. Its tokens still
                // drive the required-item rules further down, whatever this flag holds.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020031" && c.Value == "是") > 0)
                {
                    #region 判断“否决条款-项目报名单位投标文件签字或盖章异常是否可能被否决”项是否有值
                    //如果有值，则通过英文逗号对其进行分割，值只能是1、2、3、4（新版本为2、3、4），且不能重复
                    arr = null;
                    // Allowed tokens for FZ01020095. From v213 on, "1" is no longer accepted.
                    List<string> r089List = new List<string>() { "1", "2", "3", "4" };
                    if (v213)
                    {
                        r089List = new List<string>() { "2", "3", "4" };
                    }
                    list = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020095").ToList();
                    // The Data for FZ01020095 is fetched once and used for every element. When
                    // data is null, value errors below clear err without adding a message.
                    data = CheckHelper.GetColumnValidateData("FZ01020095", validateConfig, out outMsg);
                    if (!string.IsNullOrEmpty(outMsg))
                    {
                        errMsg.AppendLine(outMsg);
                        err = false;
                    }
                    // Each FZ01020095 value is split on commas, with no trimming and no removal of
                    // empty entries. With r089List {2,3,4}: "2,4" passes and "2,2" fails the
                    // duplicate test. "1" and "2, 3" (leading space) fail membership, and "2,"
                    // fails because of its empty token.
                    foreach (var item in list)
                    {
                        // An FZ01020095 node that exists but is empty fails here. A missing node
                        // is not checked at all.
                        if (string.IsNullOrEmpty(item.Value))
                        {
                            if (data != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                            err = false;
                        }
                        else
                        {
                            arr = item.Value.Split(',').ToList();
                            // The loop stops at the first bad token, so an element gives at most
                            // one membership message. The duplicate test still runs afterwards and
                            // can add a second.
                            foreach (var it in arr)
                            {
                                if (!r089List.Contains(it))
                                {
                                    if (data != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                                    err = false;
                                    break;
                                }
                            }
                            //值不能重复
                            if (arr.GroupBy(c => c).Where(c => c.Count() > 1).Count() > 0)
                            {
                                if (data != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                                err = false;
                                // This break leaves the outer loop, so FZ01020095 elements after
                                // the first one with duplicates are not checked.
                                break;
                            }
                        }
                    }
                    #endregion
                }
                #region 若数据项（FZ01020086）的值明确为“是”，则数据项（FZ01020087）必填
                // This is the pattern of the conditional-required rules that follow. The trigger
                // counts only a node whose value is exactly 是. The dependent item is satisfied if
                // any node with its code has text. On failure, the item's configured message is
                // appended when its Data exists, and err is cleared either way, so a failure is
                // never lost even when its message is.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020086" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020087" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020087", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                            err = false;
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }
                #endregion
                #region 若招标文件【是否要求中小企业和残疾人福利性单位在投标报价时有预留份额（FZ01020036）】数据项的值明确为“是”，则“中小企业数量（FZ01020037）”必填
                // Same pattern: FZ01020036 exactly 是 makes FZ01020037 required. Any other value,
                // or no FZ01020036 node, skips the rule.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020036" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020037" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020037", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                            err = false;
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }
                #endregion
                #region 若招标文件【资格审查方式（FZ01020054）】数据项的值明确为“是”，则“联合体数量限制（FZ01020055）”必填
                // FZ01020054 exactly 是 makes FZ01020055 required. FZ01020055 is also the base of
                // the deposit limit computed further down.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020054" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020055" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020055", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                            err = false;
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }
                #endregion
                #region 若招标文件【是否提交资料补遗书（FZ01020063）】数据项的值明确为“是”，则“补遗份数（FZ01020064）”必填
                // FZ01020063 exactly 是 makes FZ01020064 required.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020063" && c.Value == "是") > 0)
                {
                    #region 请补遗书份数
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020064" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020064", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                            err = false;
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                    #endregion
                }
                #endregion

                #region 若招标文件【是否转质询（FZ01020090）】数据项的值明确为“是”，则数据项【转质询份数（FZ01020056）和答复期限（FZ01020057）】必填
                // FZ01020090 exactly 是 makes both FZ01020056 and FZ01020057 required. They are
                // tested independently, so both can be reported. FZ01020056 values are
                // range-checked again in the deposit section below.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020090" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020056" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020056", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                            err = false;
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020057" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020057", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                            err = false;
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }
                #endregion

                #region 根据数据项（FZ01020095）的取值检验相关数据项的必填性
                // Gathers tokens from every non-empty FZ01020095 node, without the FZ01020031 gate
                // used above, and requires the item tied to each token: "1" needs FZ01020032 (only
                // before v213), "2" needs FZ01020033, "3" needs FZ01020108 and "4" needs
                // FZ01020034. For "2,4", both FZ01020033 and FZ01020034 must have text. Unknown
                // tokens require nothing here.
                arr = new List<string>();
                list = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020095").ToList();
                foreach (var item in list)
                {
                    if (!string.IsNullOrEmpty(item.Value))
                    {
                        arr.AddRange(item.Value.Split(',').ToList());
                    }
                }
                if (arr.Count > 0)
                {
                    // From v213 on, token "1" has no required item, matching its removal from
                    // r089List.
                    if (v213 == false)
                    {
                        if (arr.Contains("1"))
                        {
                            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020032" && !string.IsNullOrEmpty(c.Value)) == 0)
                            {
                                data = CheckHelper.GetColumnValidateData("FZ01020032", validateConfig, out outMsg);
                                if (!string.IsNullOrEmpty(outMsg))
                                {
                                    errMsg.AppendLine(outMsg);
                                    err = false;
                                }
                                if (data != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                                err = false;
                            }
                        }
                    }
                    if (arr.Contains("2"))
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020033" && !string.IsNullOrEmpty(c.Value)) == 0)
                        {
                            data = CheckHelper.GetColumnValidateData("FZ01020033", validateConfig, out outMsg);
                            if (!string.IsNullOrEmpty(outMsg))
                            {
                                errMsg.AppendLine(outMsg);
                                err = false;
                            }
                            if (data != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                            err = false;
                        }
                    }
                    if (arr.Contains("3"))
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020108" && !string.IsNullOrEmpty(c.Value)) == 0)
                        {
                            data = CheckHelper.GetColumnValidateData("FZ01020108", validateConfig, out outMsg);
                            if (!string.IsNullOrEmpty(outMsg))
                            {
                                errMsg.AppendLine(outMsg);
                                err = false;
                            }
                            if (data != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                            err = false;
                        }
                    }
                    if (arr.Contains("4"))
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020034" && !string.IsNullOrEmpty(c.Value)) == 0)
                        {
                            data = CheckHelper.GetColumnValidateData("FZ01020034", validateConfig, out outMsg);
                            if (!string.IsNullOrEmpty(outMsg))
                            {
                                errMsg.AppendLine(outMsg);
                                err = false;
                            }
                            if (data != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                            err = false;
                        }
                    }
                }
                #endregion

                #region 若必满足条件【影响技术评标的重大偏离（FZ01020044）】数据项的值明确为“是”，则按需求进行检验
                // FZ01020044 exactly 是 requires all four items FZ01020045 to FZ01020048. Each one
                // is reported on its own when it is empty or missing.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020044" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020045" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020045", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                            err = false;
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020046" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020046", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                            err = false;
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020047" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020047", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                            err = false;
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020048" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020048", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                            err = false;
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }
                #endregion

                #region 若成员间存在利害关系，则“成员间存在利害关系的表述（FZ01020052）”必填
                // FZ01020051 exactly 是 makes FZ01020052 required.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020051" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020052" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020052", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                            err = false;
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }
                #endregion

                // 企业资质条件的对应关系的正确性检验
                JLZZHelper jlHelper = new JLZZHelper(packInfo.verInfo.dataVersion);
                // Every row of every FZ01020074 table must pass JLZZHelper.FindZZ for its issuer
                // (FZ0102007402), category (FZ0102007403) and grade (FZ0102007404), with the final
                // argument true. jlHelper is built from the data version. A table without rows is
                // not checked.
                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FZ01020074").ToList();
                string gfbfjgmc = "";//规范标准发布机构名称
                string sqsfl = "";//类别
                string zzdj = "";//资质等级
                foreach (var rowList in list)
                {
                    if (rowList.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var rowItem in rowList.Elements("数据行子目"))
                        {
                            // Reset per row, so a column missing in this row is passed as an empty
                            // string instead of the previous row's value.
                            gfbfjgmc = "";
                            sqsfl = "";
                            zzdj = "";
                            needItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FZ0102007402");
                            if (needItem != null)
                                gfbfjgmc = needItem.Value;
                            needItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FZ0102007403");
                            if (needItem != null)
                                sqsfl = needItem.Value;
                            needItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FZ0102007404");
                            if (needItem != null)
                                zzdj = needItem.Value;
                            // A false result from FindZZ gives one message per failing row. A row
                            // missing all three columns is still passed to FindZZ, as three empty
                            // strings.
                            if (!(jlHelper.FindZZ(gfbfjgmc, sqsfl, zzdj, true)))
                            {
                                errMsg.AppendLine("数据表【投标企业资质条件-资质条件（FZ01020074）】下的数据列【企业资质和人员资格标准发布机构名称（FZ0102007402）】、【类别（FZ0102007403）】、【等级（FZ0102007404）】对应关系不符合企业资质标准");
                                err = false;
                            }
                        }
                    }
                }
                // isFFCCPF becomes true as soon as any row of any FZ01010110 table has at least
                // one column. Tables made only of empty rows count as having no data.
                bool isFFCCPF = false;
                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FZ01010110").ToList();
                foreach (var item in list)
                {
                    foreach (var item1 in item.Elements("数据行子目"))
                    {
                        if (item1.Elements("数据列子目").Any())
                        {
                            isFFCCPF = true;
                            break;
                        }
                    }
                    if (isFFCCPF)
                    {
                        break;
                    }
                }
                // When FZ01010109 is exactly 是, the batch table must have data and be consistent.
                // Otherwise, including when FZ01010109 is missing, the table must have none.
                if (dataList.Any(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "FZ01010109" && p.Value == "是"))
                {
                    if (!isFFCCPF)
                    {
                        errMsg.AppendLine("当【是否采用批量招标（FZ01010109）】值为“是”时，数据表【批量招标项目标段清单（FZ01010110）】必填");
                        err = false;
                    }
                    else
                    {
                        // bdhDic maps 报建号 + 标段号 (FZ0101011001 + FZ0101011002, joined with no
                        // separator) to the row's 标段名称 in FZ0101011003. For 报建号 "A1" and 标段号 "02",
                        // the key is "A102".
                        Dictionary<string, string> bdhDic = new Dictionary<string, string>();
                        int zbdnum = 0;
                        foreach (var rowItem in list)
                        {
                            foreach (var rowItemChild in rowItem.Elements("数据行子目"))
                            {
                                // zbdnum counts rows whose 是否主标段 is exactly 是. The checks below
                                // require it to end at exactly one.
                                if (rowItemChild.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FZ0101011004" && p.Value == "是") > 0)
                                {
                                    zbdnum++;
                                }
                                // Rows without FZ0101011001 are still counted for zbdnum but add
                                // no key. When that column is present, First requires FZ0101011002
                                // in the same row, and FZ0101011003 as well for a new key. It
                                // throws InvalidOperationException if either is missing.
                                needItem = rowItemChild.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FZ0101011001");//报建编号
                                if (needItem != null)
                                {
                                    var bjbhbdh = needItem.Value + rowItemChild.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "FZ0101011002").Value;
                                    // A repeated key is reported, and the first row's 标段名称 is kept
                                    // for the comparison below.
                                    if (bdhDic.Keys.Contains(bjbhbdh))
                                    {
                                        errMsg.AppendLine("数据表【批量招标项目标段清单（FZ01010110）】下的数据列【报建号（FZ0101011001）】、【标段号（FZ0101011002）】存在重复的值：" + bjbhbdh);
                                        err = false;
                                    }
                                    else
                                    {
                                        bdhDic.Add(bjbhbdh, rowItemChild.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "FZ0101011003").Value);
                                    }
                                }
                            }
                        }

                        if (zbdnum > 1)
                        {
                            errMsg.AppendLine("数据表【批量招标项目标段清单（FZ01010110）】下只能有一条【是否主标段（FZ0101011004）】值为“是”的数据");
                            err = false;
                        }
                        else if (zbdnum == 0)
                        {
                            errMsg.AppendLine("数据表【批量招标项目标段清单（FZ01010110）】下需有一条【是否主标段（FZ0101011004）】值为“是”的数据");
                            err = false;
                        }

                        // Counts distinct keys, not rows. Three rows of which two share a key give
                        // 2 and pass; rows without 报建号 add nothing.
                        if (bdhDic.Count < 2)
                        {
                            errMsg.AppendLine("数据表【批量招标项目标段清单（FZ01010110）】下需有2条或以上的数据");
                            err = false;
                        }

                        // The package's own 报建编号 and 标段号 are joined the same way and must be one
                        // of the keys. First throws if either item is absent from dataList.
                        string bjbhbdhjl = dataList.First(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "FZ01020004").Value + dataList.First(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "FZ01020005").Value;
                        if (!bdhDic.Keys.Contains(bjbhbdhjl))
                        {
                            errMsg.AppendLine("数据项【报建编号（FZ01020004）】、【标段号（FZ01020005）】的值（" + bjbhbdhjl + "）不在数据表【批量招标项目标段清单（FZ01010110）】下的数据列【报建号（FZ01020004）】、【标段号（FZ0101011002）】中");
                            err = false;
                        }
                        else
                        {
                            // The 标段名称 in FZ01020009 must equal the name stored for that key
                            // exactly, with no trimming or case folding.
                            string bdmc = dataList.First(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "FZ01020009").Value;
                            if (bdmc != bdhDic[bjbhbdhjl])
                            {
                                errMsg.AppendLine("数据项【标段名称（FZ01020009）】的值（" + bdmc + "）与数据表【批量招标项目标段清单（FZ01010110）】下对应行的数据列【标段名称（FZ0101011003）】的值（" + bdhDic[bjbhbdhjl] + "）不一致");
                                err = false;
                            }
                        }
                    }
                }
                else
                {
                    // Rows with columns in FZ01010110 while batch tendering is not 是 are an error.
                    if (isFFCCPF)
                    {
                        errMsg.AppendLine("当【是否采用批量招标（FZ01010109）】值为“否”时，数据表【批量招标项目标段清单（FZ01010110）】不能有数据");
                        err = false;
                    }
                }

                #region 标底是否可以修改 限制如果是采用到复核的方式则标底需要配置
                // Either of the two 复核澄清 phrases in FZ01020065 makes FZ01020106 required, but only
                // when validateConfig_Pbbf was supplied. The message still comes from
                // validateConfig.
                if (dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "FZ01020065" && (p.Value == "采用复核澄清方式确定中标人" || p.Value == "不采用复核澄清方式确定中标人")) > 0)
                {
                    if (validateConfig_Pbbf != null && dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "FZ01020106" && !string.IsNullOrEmpty(p.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020106", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                            err = false;
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }
                //标底份数的必填性检验
                if (dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "FZ01020104" && p.Value == "是") > 0)
                {
                    // FZ01020104 exactly 是 makes FZ01020105 required, again only when
                    // validateConfig_Pbbf is not null.
                    if (validateConfig_Pbbf != null && dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "FZ01020105" && !string.IsNullOrEmpty(p.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020105", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                            err = false;
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }
                //评标方法为合格+打分时数据项（FZ01020107）必填
                if (dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "FZ01020105" && p.Value == "合格+打分") > 0)
                {
                    // When FZ01020105 holds exactly 合格+打分, FZ01020107 must have text.
                    if (dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "FZ01020107" && !string.IsNullOrEmpty(p.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020107", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                            err = false;
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }
                // When FZ01020100 is exactly "0", at least one of FZ01020091–94, FZ01020098 and
                // FZ01020099 must be 是. isOk is true when none is. In that case the messages of
                // all six items are appended and err is cleared once. A failed config lookup here
                // only adds its text, because err is cleared regardless.
                if (dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "FZ01020100" && p.Value == "0") > 0)
                {
                    bool isOk = (dataList.Count(p => p.Name == "数据项子目" && (p.Attribute("数据项代码").Value == "FZ01020091" || p.Attribute("数据项代码").Value == "FZ01020092" || p.Attribute("数据项代码").Value == "FZ01020093" || p.Attribute("数据项代码").Value == "FZ01020094" || p.Attribute("数据项代码").Value == "FZ01020098" || p.Attribute("数据项代码").Value == "FZ01020099")
                                                                    && p.Value == "是") == 0);
                    if (isOk)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020091", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                            errMsg.AppendLine(outMsg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));

                        data = CheckHelper.GetColumnValidateData("FZ01020092", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                            errMsg.AppendLine(outMsg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));

                        data = CheckHelper.GetColumnValidateData("FZ01020093", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                            errMsg.AppendLine(outMsg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));

                        data = CheckHelper.GetColumnValidateData("FZ01020094", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                            errMsg.AppendLine(outMsg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));

                        data = CheckHelper.GetColumnValidateData("FZ01020098", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                            errMsg.AppendLine(outMsg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));

                        data = CheckHelper.GetColumnValidateData("FZ01020099", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                            errMsg.AppendLine(outMsg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }
                #endregion

                #region 招标文件开标一览表条款中的投标保证金存在上限和金额数据项的必填性检验
                // Range check for non-empty FZ01020056 values. For data versions exactly
                // F_Ver2_0_2020 or F_Ver2_1_2020 (needDeal), a value must lie in (0, 10].
                // Otherwise it must be positive and, when need holds, at most limitValue.
                // Non-numeric values fail in both cases.
                list = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020056" && !string.IsNullOrEmpty(c.Value)).ToList();
                if (list.Count > 0)
                {
                    bool needDeal = false;
                    if (packInfo.verInfo.dataVersion == "F_Ver2_0_2020" || packInfo.verInfo.dataVersion == "F_Ver2_1_2020")
                        needDeal = true;
                    bool need = false;
                    decimal limitValue = 0;
                    // need requires FZ01020054 = 是 and a numeric FZ01020055, and limitValue is 2%
                    // of FZ01020055. For example, "500" gives 10, so a deposit of 8 passes and 12
                    // fails. A non-numeric FZ01020055 turns need off and removes the upper bound.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020054" && c.Value == "是") > 0)
                    {
                        need = true;
                        needItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020055" && !string.IsNullOrEmpty(c.Value));
                        if (needItem != null && decimal.TryParse(needItem.Value, out limitValue))
                            limitValue *= 0.02m;
                        else
                            need = false;
                    }
                    // If the Data lookup for FZ01020056 fails, only that lookup error is reported,
                    // and the values are not checked at all.
                    data = CheckHelper.GetColumnValidateData("FZ01020056", validateConfig, out outMsg);
                    if (!string.IsNullOrEmpty(outMsg))
                    {
                        errMsg.AppendLine(outMsg);
                        err = false;
                    }
                    else
                    {
                        foreach (XElement item in list)
                        {
                            // decimal.TryParse without a culture argument follows the current
                            // culture's number format.
                            if (decimal.TryParse(item.Value, out tempDec))
                            {
                                if (needDeal)
                                {
                                    // Under needDeal, 0 and 10.5 fail, while 0.01 and 10 pass.
                                    if (tempDec > 10 || tempDec <= 0)
                                    {
                                        if (data != null)
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                                        err = false;
                                    }
                                }
                                else
                                {
                                    //需要比较大小的时候 比较大小
                                    if (tempDec <= 0)
                                    {
                                        if (data != null)
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                                        err = false;
                                    }
                                    else if (need)
                                    {
                                        // The 2% limit is compared only after the value is known
                                        // to be positive.
                                        if (tempDec > limitValue)
                                        {
                                            if (data != null)
                                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                                            err = false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (data != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                                err = false;
                            }
                        }
                    }
                }
                #endregion

                #region 招标文件中评标信息中否决条款必填性检验
                // Each FP010017 table must have at least one row, and the loop stops after the
                // first empty one. With no FP010017 table at all, this rule passes.
                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FP010017").ToList();
                if (list.Count > 0)
                {
                    foreach (var item in list)
                    {
                        if (item.Elements("数据行子目").Count() == 0)
                        {
                            errMsg.AppendLine("数据表【否决条款（FP010017）】不能为空。");
                            err = false;
                            break;
                        }
                    }
                }
                #endregion

                #region 招标文件中评标信息中评分细则必填性检验 评分细则中“分值上限”之和等于100.”
                // Sums FP01001805 over all rows of the FP010018 tables and requires exactly 100,
                // for example 17 + 63 + 20. Non-numeric values are skipped. If none parses, the
                // sum stays null and the total check is skipped. An empty table is reported and
                // ends the loop, so later tables are not summed, but the total check still runs on
                // what was summed.
                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FP010018").ToList();
                if (list.Count > 0)
                {
                    decimal? fzsxValInCXFZ = null;
                    foreach (var item in list)
                    {
                        if (item.Elements("数据行子目").Count() > 0)
                        {
                            // Elements().Elements() flattens the columns of all rows, so a row
                            // with two FP01001805 columns adds both.
                            var dataSecondList = item.Elements("数据行子目").Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "FP01001805").ToList();
                            foreach (var dataRow in dataSecondList)
                            {
                                if (decimal.TryParse(dataRow.Value, out tempDec))
                                {
                                    if (fzsxValInCXFZ != null) fzsxValInCXFZ += tempDec;
                                    else fzsxValInCXFZ = tempDec;
                                }
                            }
                        }
                        else
                        {
                            errMsg.AppendLine("数据表【评分细则（FP010018）】不能为空。");
                            err = false;
                            break;
                        }
                    }
                    if (fzsxValInCXFZ != null && fzsxValInCXFZ.Value != 100)
                    {
                        errMsg.AppendLine("数据表【分值上限（FP01001805）】检验失败 数据表“评分细则”{FP010018}下数据列“分值上限”{FP01001805}合计需等于100。");
                        err = false;
                    }
                }
                #endregion

                #region 评分细则中各评分标准的“分值上限、分值下限”之和的检验
                // Second pass over FP010018. GetFzValueByCode adds each row's upper bound
                // (FP01001805) and lower bound (FP01001804) into per-category sums, chosen by the
                // exact 评分标准 text in FP01001802. fzxValInCXFZ sums the lower bound of every row,
                // including rows of other categories. A sum stays null until a value parses, and a
                // null sum skips its comparisons.
                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FP010018").ToList();
                if (list.Count > 0)
                {
                    List<XElement> sjhDataRows = null;
                    string pfbz = "";
                    decimal? zxyjZdFzValInCXFZ = null;
                    decimal? zxyjZxFzValInCXFZ = null;
                    decimal? jldgZdFzValInCXFZ = null;
                    decimal? jldgZxFzValInCXFZ = null;
                    decimal? tbbjZdFzValInCXFZ = null;
                    decimal? tbbjZxFzValInCXFZ = null;
                    decimal? fzxValInCXFZ = null;//分值下限
                    foreach (var item in list)
                    {
                        if (item.Elements("数据行子目").Count() > 0)
                        {
                            sjhDataRows = item.Elements("数据行子目").ToList();
                            foreach (var sjhItem in sjhDataRows)
                            {
                                // A row without FP01001802 adds to no category, but the call after
                                // this block still adds its lower bound to fzxValInCXFZ.
                                needItem = sjhItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FP01001802");
                                if (needItem != null)
                                {
                                    pfbz = needItem.Value;
                                    if (pfbz == "资信业绩评分标准")
                                    {
                                        GetFzValueByCode("FP01001805", sjhItem, ref zxyjZdFzValInCXFZ);
                                        GetFzValueByCode("FP01001804", sjhItem, ref zxyjZxFzValInCXFZ);
                                    }
                                    else if (pfbz == "监理大纲评分标准")
                                    {
                                        GetFzValueByCode("FP01001805", sjhItem, ref jldgZdFzValInCXFZ);
                                        GetFzValueByCode("FP01001804", sjhItem, ref jldgZxFzValInCXFZ);
                                    }
                                    else if (pfbz == "投标报价评分标准")
                                    {
                                        GetFzValueByCode("FP01001805", sjhItem, ref tbbjZdFzValInCXFZ);
                                        GetFzValueByCode("FP01001804", sjhItem, ref tbbjZxFzValInCXFZ);
                                    }
                                }
                                GetFzValueByCode("FP01001804", sjhItem, ref fzxValInCXFZ);
                            }
                        }
                    }
                    //资信业绩评分的检验
                    needItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP010011");
                    // Each stated bound must equal its category sum: FP010011, FP010012 and
                    // FP010013 against the lower sums of 资信业绩, 监理大纲 and 投标报价. A comparison is
                    // skipped when the item is missing or non-numeric, or when its sum is null. As
                    // decimals, 10 and 10.0 compare equal.
                    if (needItem != null && decimal.TryParse(needItem.Value, out tempDec))
                    {
                        if (zxyjZxFzValInCXFZ != null && zxyjZxFzValInCXFZ.Value != tempDec)
                        {
                            errMsg.AppendLine("数据项【资信业绩评分下限（FP010011）】检验失败 该值与数据表“评分细则”{FP010018}下“评分标准”{FP01001802}为“资信业绩评分标准”的所有数据列“分值下限”{FP01001804}之和不相等。");
                            err = false;
                        }
                    }
                    needItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP010012");
                    if (needItem != null && decimal.TryParse(needItem.Value, out tempDec))
                    {
                        if (jldgZxFzValInCXFZ != null && jldgZxFzValInCXFZ.Value != tempDec)
                        {
                            errMsg.AppendLine("数据项【监理大纲评分下限（FP010012）】检验失败 该值与数据表“评分细则”{FP010018}下“评分标准”{FP01001802}为“监理大纲评分标准”的所有数据列“分值下限”{FP01001804}之和不相等。");
                            err = false;
                        }
                    }
                    needItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP010013");
                    if (needItem != null && decimal.TryParse(needItem.Value, out tempDec))
                    {
                        if (tbbjZxFzValInCXFZ != null && tbbjZxFzValInCXFZ.Value != tempDec)
                        {
                            errMsg.AppendLine("数据项【投标报价评分下限（FP010013）】检验失败 该值与数据表“评分细则”{FP010018}下“评分标准”{FP01001802}为“投标报价评分标准”的所有数据列“分值下限”{FP01001804}之和不相等。");
                            err = false;
                        }
                    }
                    // The upper sums (FP01001805) are compared from here on: FP010014 with 资信业绩,
                    // FP010015 with 监理大纲 and FP010016 with 投标报价.
                    needItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP010014");
                    if (needItem != null && decimal.TryParse(needItem.Value, out tempDec))
                    {
                        if (zxyjZdFzValInCXFZ != null && zxyjZdFzValInCXFZ.Value != tempDec)
                        {
                            errMsg.AppendLine("数据项【资信业绩评分上限（FP010014）】检验失败 该值与数据表“评分细则”{FP010018}下“评分标准”{FP01001802}为“资信业绩评分标准”的所有数据列“分值上限”{FP01001805}之和不相等。");
                            err = false;
                        }
                    }
                    needItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP010015");
                    if (needItem != null && decimal.TryParse(needItem.Value, out tempDec))
                    {
                        if (jldgZdFzValInCXFZ != null && jldgZdFzValInCXFZ.Value != tempDec)
                        {
                            errMsg.AppendLine("数据项【监理大纲评分上限（FP010015）】检验失败 该值与数据表“评分细则”{FP010018}下“评分标准”{FP01001802}为“监理大纲评分标准”的所有数据列“分值上限”{FP01001805}之和不相等。");
                            err = false;
                        }
                    }
                    needItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP010016");
                    if (needItem != null && decimal.TryParse(needItem.Value, out tempDec))
                    {
                        if (tbbjZdFzValInCXFZ != null && tbbjZdFzValInCXFZ.Value != tempDec)
                        {
                            errMsg.AppendLine("数据项【投标报价评分上限（FP010016）】检验失败 该值与数据表“评分细则”{FP010018}下“评分标准”{FP01001802}为“投标报价评分标准”的所有数据列“分值上限”{FP01001805}之和不相等。");
                            err = false;
                        }
                    }

                    // Fixed targets apply only when the version compares below F_Ver2_7_2020 and
                    // FZ01020104 exists. The unbraced if/else chains pair each else with the
                    // nearest if, so every target depends on v213 and ZJTZE as written. In each
                    // case the three upper targets add up to 100. The three lower targets add up
                    // to the all-rows lower target checked last.
                    if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "F_Ver2_7_2020") < 0)
                    {
                        // 业绩不涉及总投资额要求ZJTZE - FZ01020104
                        needItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020104");
                        if (needItem != null)
                        {
                            // ZJTZE is true only for the exact text 是. 否, an empty value or
                            // anything else gives false.
                            bool ZJTZE = needItem.Value == "是" ? true : false;
                            int num = 0;
                            if (v213)
                                if (ZJTZE)
                                    num = 5;
                                else num = 4;
                            else
                                if (ZJTZE)
                                num = 16;
                            else
                                num = 4;

                            // Lower targets as ZJTZE true/false: 资信业绩 5/4 with v213 and 16/4
                            // without; 监理大纲 31/31 with v213 and 21/31 without; 投标报价 5/15 in both
                            // cases. Example with v213 and ZJTZE: 5 + 31 + 5 = 41.
                            if (zxyjZxFzValInCXFZ != null && zxyjZxFzValInCXFZ.Value != num)
                            {
                                errMsg.AppendLine("数据表【分值下限（FP01001804）】检验失败 数据表“评分细则”{FP010018}下“评分标准”{FP01001802}为“资信业绩评分标准”的所有数据列“分值下限”{FP01001804}之和需等于" + num + "。");
                                err = false;
                            }
                            if (v213)
                                if (ZJTZE)
                                    num = 31;
                                else num = 31;
                            else
                                if (ZJTZE)
                                num = 21;
                            else
                                num = 31;
                            if (jldgZxFzValInCXFZ != null && jldgZxFzValInCXFZ != num)
                            {
                                errMsg.AppendLine("数据表【分值下限（FP01001804）】检验失败 数据表“评分细则”{FP010018}下“评分标准”{FP01001802}为“监理大纲评分标准”的所有数据列“分值下限”{FP01001804}之和需等于" + num + "。");
                                err = false;
                            }
                            num = ZJTZE ? 5 : 15;
                            if (tbbjZxFzValInCXFZ != null && tbbjZxFzValInCXFZ != num)
                            {
                                errMsg.AppendLine("数据表【分值下限（FP01001804）】检验失败 数据表“评分细则”{FP010018}下“评分标准”{FP01001802}为“投标报价评分标准”的所有数据列“分值下限”{FP01001804}之和需等于" + num + "。");
                                err = false;
                            }

                            if (v213)
                                if (ZJTZE)
                                    num = 20;
                                else num = 17;
                            else
                                if (ZJTZE)
                                num = 35;
                            else
                                num = 17;

                            // Upper targets as ZJTZE true/false: 资信业绩 20/17 with v213 and 35/17
                            // without; 监理大纲 70/63 with v213 and 55/63 without; 投标报价 10/20 in both
                            // cases. Example without v213 and with ZJTZE: 35 + 55 + 10 = 100,
                            // which matches the total rule above.
                            if (zxyjZdFzValInCXFZ != null && zxyjZdFzValInCXFZ.Value != num)
                            {
                                errMsg.AppendLine("数据表【分值上限（FP01001805）】检验失败 数据表“评分细则”{FP010018}下“评分标准”{FP01001802}为“资信业绩评分标准”的所有数据列“分值上限”{FP01001805}之和需等于" + num + "。");
                                err = false;
                            }
                            if (v213)
                                if (ZJTZE)
                                    num = 70;
                                else num = 63;
                            else
                                if (ZJTZE)
                                num = 55;
                            else
                                num = 63;
                            if (jldgZdFzValInCXFZ != null && jldgZdFzValInCXFZ != num)
                            {
                                errMsg.AppendLine("数据表【分值上限（FP01001805）】检验失败 数据表“评分细则”{FP010018}下“评分标准”{FP01001802}为“监理大纲评分标准”的所有数据列“分值上限”{FP01001805}之和需等于" + num + "。");
                                err = false;
                            }
                            num = ZJTZE ? 10 : 20;
                            if (tbbjZdFzValInCXFZ != null && tbbjZdFzValInCXFZ != num)
                            {
                                errMsg.AppendLine("数据表【分值上限（FP01001805）】检验失败 数据表“评分细则”{FP010018}下“评分标准”{FP01001802}为“投标报价评分标准”的所有数据列“分值上限”{FP01001805}之和需等于" + num + "。");
                                err = false;
                            }
                            if (v213)
                                if (ZJTZE)
                                    num = 41;
                                else num = 50;
                            else
                              if (ZJTZE)
                                num = 42;
                            else
                                num = 50;
                            // The all-rows lower sum must be 41/50 with v213 and 42/50 without.
                            // Example without v213 and with ZJTZE: 16 + 21 + 5 = 42.
                            if (fzxValInCXFZ != null && fzxValInCXFZ != num)
                            {
                                errMsg.AppendLine("数据表【分值下限（FP01001804）】检验失败 数据表“评分细则”{FP010018}下数据列“分值下限”{FP01001804}合计需等于" + num + "。");
                                err = false;
                            }
                        }
                    }
                }
                #endregion

                #region 招标文件监理资质要求所对应的“总监理工程师资格”判断规范标准发布机构名称是否符合充分性要求
                // Checks each row of the FZ01020075 tables. The specialty FZ0102007504 must match
                // zsyzx when the issuer FZ0102007502 is exactly 中华人民共和国住房和城乡建设部, and szyzx when it
                // is 中华人民共和国水利部. Other issuers skip the pattern. FindZZ is then called with false
                // for issuer, category FZ0102007503 and specialty. Its mismatch message names the
                // specialty column only for those two issuers.
                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FZ01020075").ToList();
                foreach (var rowList in list)
                {
                    if (rowList.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var rowItem in rowList.Elements("数据行子目"))
                        {
                            // gfbfjgmc and sqsfl are reused from the FZ01020074 section. Resetting
                            // them, and zgzymy, per row keeps a missing column from inheriting an
                            // earlier value. Without FZ0102007504 the pattern check is skipped,
                            // and FindZZ receives an empty specialty.
                            gfbfjgmc = "";
                            sqsfl = "";
                            string zgzymy = "";
                            needItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FZ0102007502");
                            if (needItem != null)
                                gfbfjgmc = needItem.Value;
                            needItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FZ0102007503");
                            if (needItem != null)
                                sqsfl = needItem.Value;
                            needItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FZ0102007504");
                            if (needItem != null)
                            {
                                zgzymy = needItem.Value;
                                if (gfbfjgmc == "中华人民共和国住房和城乡建设部")
                                {
                                    if (!CheckHelper.IsMatch(zgzymy, zsyzx))
                                    {
                                        errMsg.AppendLine("数据表【专业（FZ0102007504）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（房屋建筑工程、冶炼工程、矿山工程、化工石油工程、水利水电工程、电力工程、农林工程、铁路工程、公路工程、港口与航道工程、航天航空工程、通讯工程、市政公用工程、机电安装工程） 枚举值参见：B.3.5中华人民共和国住房和城乡建设部总监理工程师注册专业定义");
                                        err = false;
                                    }
                                }
                                else if (gfbfjgmc == "中华人民共和国水利部")
                                {
                                    if (!CheckHelper.IsMatch(zgzymy, szyzx))
                                    {
                                        errMsg.AppendLine("数据表【专业（FZ0102007504）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（水工建筑、机电设备安装、金属结构设备安装、地质勘察、工程测量、水土保持、机电设备制造、金属结构设备制造、环境保护） 枚举值参见：B.3.5.2中华人民共和国水利部总监理工程师注册专业定义");
                                        err = false;
                                    }
                                }
                            }
                            // FindZZ runs for every row, even when the specialty pattern has
                            // already failed, so one row can produce two messages.
                            if (!(jlHelper.FindZZ(gfbfjgmc, sqsfl, zgzymy, false)))
                            {
                                if (gfbfjgmc == "中华人民共和国住房和城乡建设部" || gfbfjgmc == "中华人民共和国水利部")
                                    errMsg.AppendLine("数据表【总监理工程师资格条件-资格条件（FZ01020075）】下的数据列【资格标准发布机构名称（FZ0102007502）】、【类别（FZ0102007503）】、【专业（FZ0102007504）】对应关系不符合监理工程师资格标准");
                                else
                                    errMsg.AppendLine("数据表【总监理工程师资格条件-资格条件（FZ01020075）】下的数据列【资格标准发布机构名称（FZ0102007502）】、【类别（FZ0102007503）】对应关系不符合监理工程师资格标准");
                                err = false;
                            }
                        }
                    }
                }
                //委托招标关键词
                needItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020066");
                // An FZ01020066 value containing the phrase about the 招标代理机构 issuing supplementary
                // documents sets isNotZbr. This is a flag for the caller and does not change err.
                if (needItem != null && !string.IsNullOrEmpty(needItem.Value)
                    && needItem.Value.Contains("招标人委托招标代理机构发布补充招标文件及后续招投标活动"))
                {
                    isNotZbr = true;
                }
                #endregion

                #endregion
            }
            else if (packInfo.PackageType == WjType.FTB)
            {
                #region 监理电子投标数据检验
                //投标文件中规定： 证件类型为“身份证”时，证件号码的长度需为18位。
                bool result = CheckSfzCdForSjb("FT01030014", "FT0103001406", "FT0103001407", dataList, validateConfig, errMsg);
                // Length checks for ID numbers in three bid tables. In each row where the type
                // column is 身份证, the number column must have 18 characters. Each helper call stops
                // at its first failing row.
                if (!result) err = result;
                result = CheckSfzCdForSjb("FT01030018", "FT0103001805", "FT0103001806", dataList, validateConfig, errMsg);
                if (!result) err = result;
                result = CheckSfzCdForSjb("FT01050024", "FT0105002405", "FT0105002406", dataList, validateConfig, errMsg);
                if (!result) err = result;

                //投标文件中规定：总监理工程师证件号码需唯一
                string tbzjhm = "";
                // Requires exactly one FT01030018 table, with exactly one row that holds exactly
                // one non-empty FT0103001806. Each level of failure reports its own message and
                // skips the checks nested under it.
                if (dataList.Count(p => p.Name == "数据表子目" && p.Attribute("数据表代码").Value == "FT01030018") != 1)
                {
                    errMsg.AppendLine("数据表【拟担任总监理工程师个人情况表（FT01030018）】 需必填 且唯一");
                    err = false;
                }
                else
                {
                    needItem = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT01030018");
                    // needItem is the FT01030018 table here, and its row count must be exactly
                    // one.
                    if (needItem == null || needItem.Elements("数据行子目").Count() != 1)
                    {
                        errMsg.AppendLine("数据表【拟担任总监理工程师个人情况表（FT01030018）】 需必填 且只能有一条总监理工程师信息");
                        err = false;
                    }
                    else
                    {
                        list = needItem.Elements("数据行子目").First().Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "FT0103001806").ToList();
                        if (list.Count != 1)
                        {
                            errMsg.AppendLine("数据表【证件号码（FT0103001806）】 需必填 且唯一");
                            err = false;
                        }
                        else
                        {
                            // needItem now holds the chief engineer's certificate number. The
                            // lambdas below read it, so it must not be reassigned inside these
                            // four table checks.
                            needItem = list.First();
                            if (string.IsNullOrEmpty(needItem.Value))
                            {
                                errMsg.AppendLine("数据表【证件号码（FT0103001806）】 需必填");
                                err = false;
                            }
                            else
                            {
                                //FT01030019
                                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT01030019").ToList();
                                // Tables FT01030019, FT01030020, FT01030021 and FT01030022 each
                                // have a column that must equal that number in every row. A row is
                                // reported when its column differs by exact string comparison; a
                                // row lacking the column passes. A failed Data lookup is reported,
                                // but the rows are still examined, with messages only when data is
                                // not null.
                                data = CheckHelper.GetTableColumnValidateData("FT01030019", "FT0103001904", validateConfig, out outMsg);
                                if (!string.IsNullOrEmpty(outMsg))
                                {
                                    errMsg.AppendLine(outMsg);
                                    err = false;
                                }
                                foreach (var item in list)
                                {
                                    foreach (var rowItem in item.Elements("数据行子目"))
                                    {
                                        if (rowItem.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FT0103001904" && p.Value != needItem.Value) > 0)
                                        {
                                            if (data != null)
                                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                            err = false;
                                        }
                                    }
                                }
                                //FT01030020
                                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT01030020").ToList();
                                data = CheckHelper.GetTableColumnValidateData("FT01030020", "FT0103002007", validateConfig, out outMsg);
                                if (!string.IsNullOrEmpty(outMsg))
                                {
                                    errMsg.AppendLine(outMsg);
                                    err = false;
                                }
                                foreach (var item in list)
                                {
                                    foreach (var rowItem in item.Elements("数据行子目"))
                                    {
                                        if (rowItem.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FT0103002007" && p.Value != needItem.Value) > 0)
                                        {
                                            if (data != null)
                                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                            err = false;
                                        }
                                    }
                                }
                                //FT01030021
                                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT01030021").ToList();
                                data = CheckHelper.GetTableColumnValidateData("FT01030021", "FT0103002105", validateConfig, out outMsg);
                                if (!string.IsNullOrEmpty(outMsg))
                                {
                                    errMsg.AppendLine(outMsg);
                                    err = false;
                                }
                                foreach (var item in list)
                                {
                                    foreach (var rowItem in item.Elements("数据行子目"))
                                    {
                                        if (rowItem.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FT0103002105" && p.Value != needItem.Value) > 0)
                                        {
                                            if (data != null)
                                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                            err = false;
                                        }
                                    }
                                }
                                //FT01030022
                                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT01030022").ToList();
                                data = CheckHelper.GetTableColumnValidateData("FT01030022", "FT0103002204", validateConfig, out outMsg);
                                if (!string.IsNullOrEmpty(outMsg))
                                {
                                    errMsg.AppendLine(outMsg);
                                    err = false;
                                }
                                foreach (var item in list)
                                {
                                    foreach (var rowItem in item.Elements("数据行子目"))
                                    {
                                        if (rowItem.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FT0103002204" && p.Value != needItem.Value) > 0)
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
                }

                //投标文件中规定：总监理工程师代表个人情况表需唯一
                if (dataList.Count(p => p.Name == "数据表子目" && p.Attribute("数据表代码").Value == "FT01050024") > 1)
                {
                    // More than one FT01050024 table is an error. None is allowed, and then
                    // zjdbList stays empty.
                    errMsg.AppendLine("数据表【拟担任总监理工程师代表个人情况表（FT01050024）】 需唯一");
                    err = false;
                }
                else
                {
                    needItem = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT01050024");
                    tbzjhm = "";
                    List<string> zjdbList = new List<string>();
                    XElement zjhmItem = null;
                    // Collects the 总监理工程师代表 numbers from every row. A row with zero or several
                    // FT0105002406 columns, or with an empty one, is reported and contributes
                    // nothing.
                    if (needItem != null && needItem.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var item in needItem.Elements("数据行子目"))
                        {
                            if (item.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FT0105002406") != 1)
                            {
                                errMsg.AppendLine("数据表【证件号码（FT0105002406）】 需必填 且唯一");
                                err = false;
                            }
                            else
                            {
                                zjhmItem = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT0105002406");
                                if (zjhmItem == null || string.IsNullOrEmpty(zjhmItem.Value))
                                {
                                    errMsg.AppendLine("数据表【证件号码（FT0105002406）】 需必填");
                                    err = false;
                                }
                                else
                                    zjdbList.Add(zjhmItem.Value);
                            }
                        }
                    }

                    //FT01050025
                    XElement zsbhItem = null;
                    XElement fzdwmcItem = null;
                    // Columns FT0105002504, FT0105002607 and FT0105002704, in tables FT01050025,
                    // FT01050026 and FT01050027, must hold one of the collected numbers. With
                    // zjdbList ["A", "B"], a row with "B" passes and a row with "C" is reported.
                    // With no FT01050024 table, every row carrying the column is reported.
                    list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT01050025").ToList();
                    data = CheckHelper.GetTableColumnValidateData("FT01050025", "FT0105002504", validateConfig, out outMsg);
                    if (!string.IsNullOrEmpty(outMsg))
                    {
                        errMsg.AppendLine(outMsg);
                        err = false;
                    }
                    foreach (var item in list)
                    {
                        foreach (var rowItem in item.Elements("数据行子目"))
                        {
                            if (rowItem.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FT0105002504" && !zjdbList.Contains(p.Value)) > 0)
                            {
                                if (data != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                err = false;
                            }
                        }
                    }
                    //FT01050026
                    list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT01050026").ToList();
                    data = CheckHelper.GetTableColumnValidateData("FT01050026", "FT0105002607", validateConfig, out outMsg);
                    if (!string.IsNullOrEmpty(outMsg))
                    {
                        errMsg.AppendLine(outMsg);
                        err = false;
                    }
                    foreach (var item in list)
                    {
                        foreach (var rowItem in item.Elements("数据行子目"))
                        {
                            if (rowItem.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FT0105002607" && !zjdbList.Contains(p.Value)) > 0)
                            {
                                if (data != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                err = false;
                            }
                        }
                    }
                    //FT01050027
                    list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT01050027").ToList();
                    data = CheckHelper.GetTableColumnValidateData("FT01050027", "FT0105002704", validateConfig, out outMsg);
                    if (!string.IsNullOrEmpty(outMsg))
                    {
                        errMsg.AppendLine(outMsg);
                        err = false;
                    }
                    foreach (var item in list)
                    {
                        foreach (var rowItem in item.Elements("数据行子目"))
                        {
                            if (rowItem.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FT0105002704" && !zjdbList.Contains(p.Value)) > 0)
                            {
                                if (data != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "1", true));
                                err = false;
                            }
                        }
                    }
                }

                // FT01030004 = 是 must coincide with some FT01030014 table having more than one
                // row. 是 with a single row, or any other value with two rows, is a mismatch and
                // reports FT01030004.
                bool hasSjh = false;
                bool notsjh = false;
                if (dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "FT01030004" && p.Value == "是") > 0)
                    hasSjh = true;
                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT01030014").ToList();
                foreach (var item in list)
                {
                    // More than one row in any FT01030014 table sets notsjh; a single-row table
                    // does not.
                    if (item.Elements("数据行子目").Count() > 1)
                    {
                        notsjh = true;
                        break;
                    }
                }

                if (hasSjh != notsjh)
                {
                    data = CheckHelper.GetColumnValidateData("FT01030004", validateConfig, out outMsg);
                    if (!string.IsNullOrEmpty(outMsg))
                    {
                        errMsg.AppendLine(outMsg);
                        err = false;
                    }
                    if (data != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                    err = false;
                }
                //投标文件中规定：投标人名称长度检验
                list = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01020006").ToList();
                // Counts each character outside \x00-\xff as two, by replacing it with "**" before
                // measuring. "ABC公司" becomes "ABC****", length 7. The allowed length is 1 to 50,
                // so 25 such characters pass and 26 fail. The regex works on UTF-16 code units, so
                // a character outside the Basic Multilingual Plane counts as four.
                string pattern = "[^\\x00-\\xff]{1}";
                string tbrmcGSHB = "";
                foreach (var item in list)
                {
                    tbrmcGSHB = item.Value;
                    //双字节字符按两个字符计算长度
                    tbrmcGSHB = System.Text.RegularExpressions.Regex.Replace(tbrmcGSHB, pattern, "**");
                    if (tbrmcGSHB.Length == 0 || tbrmcGSHB.Length > 50)
                    {
                        data = CheckHelper.GetColumnValidateData("FT01020006", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                            err = false;
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }
                // zjhj and zhylr are the column sums of the two price tables. projectfee2 and tax2
                // are shared by both comparisons and by the uppercase check, so the later table
                // overwrites them.
                decimal? zjhj = null;//监理费合价合计（FT01020012）
                decimal? zhylr = null;//监理费合价合计（FT01020013）
                decimal? projectfee2 = null;//监理费报价小写
                decimal? tax2 = null;//增值税税金
                /*投标文件中 表FT01020012 后台计算
                //后台计算总价合计
                 */
                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT01020012").ToList();
                // FT01020009 must equal the sum of FT0102001206 over all FT01020012 rows plus the
                // tax in FT01020031. Rows of 30.5 and 19.5 with tax 3 require FT01020009 = 53. The
                // rule is skipped when no column value parses.
                if (list.Count > 0)
                {
                    foreach (var item in list)
                    {
                        if (item.Elements("数据行子目").Count() > 0)
                        {
                            var dataSecondList = item.Elements("数据行子目").Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "FT0102001206").ToList();
                            foreach (var dataRow in dataSecondList)
                            {
                                if (decimal.TryParse(dataRow.Value, out tempDec))
                                {
                                    if (zjhj != null) zjhj += tempDec;
                                    else zjhj = tempDec;
                                }
                            }
                        }
                    }
                    if (zjhj != null)
                    {
                        //监理费报价小写 = 合价合计 + 增值税税金
                        needItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01020009");
                        var needItem2 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01020031");
                        if (needItem != null)
                        {
                            if (decimal.TryParse(needItem.Value, out tempDec))
                                projectfee2 = tempDec;
                        }
                        if (needItem2 != null)
                        {
                            if (decimal.TryParse(needItem2.Value, out tempDec))
                                tax2 = tempDec;
                        }
                        // A missing or non-numeric FT01020009 or tax counts as 0. So with no
                        // FT01020009, a sum of 0 and no tax, the rule passes.
                        if ((projectfee2 != null ? projectfee2.Value : 0) != (zjhj != null ? zjhj.Value : 0) + (tax2 != null ? tax2.Value : 0))
                        {
                            errMsg.AppendLine("数据项【监理费报价（万元）小写（FT01020009）】检验失败 该数据项的值为“监理投标报价明细表（依据工程规模计算）”{FT01020012}下数据列“监理费合价（万元）”{FT0102001206}合计与“增值税税金（万元）”{FT01020031}的值之和。");
                            err = false;
                        }
                    }
                }

                /*投标文件中 表FT01020013 后台计算
                //后台计算总价合计
                */
                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT01020013").ToList();
                // Same rule for table FT01020013, column FT0102001306. When both tables have data,
                // FT01020009 is compared with each sum separately.
                if (list.Count > 0)
                {
                    foreach (var item in list)
                    {
                        if (item.Elements("数据行子目").Count() > 0)
                        {
                            var dataSecondList = item.Elements("数据行子目").Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "FT0102001306").ToList();
                            foreach (var dataRow in dataSecondList)
                            {
                                if (decimal.TryParse(dataRow.Value, out tempDec))
                                {
                                    if (zhylr != null) zhylr += tempDec;
                                    else zhylr = tempDec;
                                }
                            }
                        }
                    }
                    if (zhylr != null)
                    {
                        //监理费报价小写 = 合价合计 + 增值税税金
                        needItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01020009");
                        var needItem2 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01020031");
                        if (needItem != null)
                        {
                            if (decimal.TryParse(needItem.Value, out tempDec))
                                projectfee2 = tempDec;
                        }
                        if (needItem2 != null)
                        {
                            if (decimal.TryParse(needItem2.Value, out tempDec))
                                tax2 = tempDec;
                        }
                        if ((projectfee2 != null ? projectfee2.Value : 0) != (zhylr != null ? zhylr.Value : 0) + (tax2 != null ? tax2.Value : 0))
                        {
                            errMsg.AppendLine("数据项【监理费报价（万元）小写（FT01020009）】检验失败 该数据项的值为“监理投标报价明细表（依据监理组人均产值计算）”{FT01020013}下数据列“监理费合价（万元）”{FT0102001306}合计与“增值税税金（万元）”{FT01020031}的值之和。");
                            err = false;
                        }
                    }
                }
                //投标文件中 规定： 数据项“大写（FT01020010）”需与小写报价（FT01020009）一致
                XElement dxHj = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01020010");
                // Runs only when projectfee2 was parsed in one of the price sections and
                // FT01020010 has text. The 万元 amount is multiplied by 10000 before
                // CheckHelper.GetUpperFromDecimal, so 53 becomes 530000. The uppercase text must
                // be one of the returned strings, and a mismatch reports both FT01020009 and
                // FT01020010.
                if (projectfee2.HasValue && dxHj != null && !string.IsNullOrEmpty(dxHj.Value))
                {
                    List<string> dxList = CheckHelper.GetUpperFromDecimal(projectfee2.Value * 10000);
                    if (!dxList.Contains(dxHj.Value))
                    {
                        data = CheckHelper.GetColumnValidateData("FT01020009", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                            errMsg.AppendLine(outMsg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        data = CheckHelper.GetColumnValidateData("FT01020010", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                            errMsg.AppendLine(outMsg);
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }
                //投标文件中规定：证件类型为职业资格证时，证书专业需根据下表选择对应规范标准发布机构名称的证书专业。
                JLZZHelper jlHelper = new JLZZHelper();
                // Checks each FT01030018 row. When certificate type FT0103001808 is exactly
                // 中华人民共和国注册监理工程师执业资格证书, specialty FT0103001810 must match zsyzx. When it is
                // 水利部水利工程建设监理工程师注册证书, the specialty must match szyzx. Other types, or a missing
                // specialty column, are not checked.
                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT01030018").ToList();
                string fzjgmc = "";
                string zzlx = "";
                string zzzy = "";
                foreach (var rowList in list)
                {
                    if (rowList.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var rowItem in rowList.Elements("数据行子目"))
                        {
                            fzjgmc = "";
                            zzlx = "";
                            zzzy = "";
                            needItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT0103001808");
                            if (needItem != null)
                                zzlx = needItem.Value;
                            needItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT0103001810");
                            if (needItem != null)
                            {
                                zzzy = needItem.Value;
                                if (zzlx == "中华人民共和国注册监理工程师执业资格证书")
                                {
                                    if (!CheckHelper.IsMatch(zzzy, zsyzx))
                                    {
                                        errMsg.AppendLine("数据表【注册专业（FT0103001810）】检验失败，数据格式：需必填 数据类型（string） 数据长度（50） 枚举：（房屋建筑工程、冶炼工程、矿山工程、化工石油工程、水利水电工程、电力工程、农林工程、铁路工程、公路工程、港口与航道工程、航天航空工程、通讯工程、市政公用工程、机电安装工程） 枚举值参见：B.3.5中华人民共和国住房和城乡建设部总监理工程师注册专业定义");
                                        err = false;
                                    }
                                }
                                else if (zzlx == "水利部水利工程建设监理工程师注册证书")
                                {
                                    if (!CheckHelper.IsMatch(zzzy, szyzx))
                                    {
                                        errMsg.AppendLine("数据表【注册专业（FT0103001810）】检验失败，数据格式：需必填 数据类型（string） 数据长度（50） 枚举：（水工建筑、机电设备安装、金属结构设备安装、地质勘察、工程测量、水土保持、机电设备制造、金属结构设备制造、环境保护） 枚举值参见：B.3.5中华人民共和国水利部总监理工程师注册专业定义");
                                        err = false;
                                    }
                                }
                            }
                        }
                    }
                }
                // Same specialty rule for the 总监理工程师代表 table FT01050024, using columns
                // FT0105002408 and FT0105002410.
                list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT01050024").ToList();
                foreach (var rowList in list)
                {
                    if (rowList.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var rowItem in rowList.Elements("数据行子目"))
                        {
                            fzjgmc = "";
                            zzlx = "";
                            zzzy = "";
                            needItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT0105002408");
                            if (needItem != null)
                                zzlx = needItem.Value;
                            needItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT0105002410");
                            if (needItem != null)
                            {
                                zzzy = needItem.Value;
                                if (zzlx == "中华人民共和国注册监理工程师执业资格证书")
                                {
                                    if (!CheckHelper.IsMatch(zzzy, zsyzx))
                                    {
                                        errMsg.AppendLine("数据表【注册专业（FT0105002410）】检验失败，数据格式：需必填 数据类型（string） 数据长度（50） 枚举：（房屋建筑工程、冶炼工程、矿山工程、化工石油工程、水利水电工程、电力工程、农林工程、铁路工程、公路工程、港口与航道工程、航天航空工程、通讯工程、市政公用工程、机电安装工程） 枚举值参见：B.3.5中华人民共和国住房和城乡建设部总监理工程师注册专业定义");
                                        err = false;
                                    }
                                }
                                else if (zzlx == "水利部水利工程建设监理工程师注册证书")
                                {
                                    if (!CheckHelper.IsMatch(zzzy, szyzx))
                                    {
                                        errMsg.AppendLine("数据表【注册专业（FT0105002410）】检验失败，数据格式：需必填 数据类型（string） 数据长度（50） 枚举：（水工建筑、机电设备安装、金属结构设备安装、地质勘察、工程测量、水土保持、机电设备制造、金属结构设备制造、环境保护） 枚举值参见：B.3.5中华人民共和国水利部总监理工程师注册专业定义");
                                        err = false;
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            }

            #region 根据版本号进行检验
            // Version rules are cumulative and keyed by the exact dataVersion string.
            // F_Ver2_1_2020 and F_Ver2_2_2020 run CheckOtherForV21. F_Ver2_3_2020 to
            // F_Ver2_10_2020 also run CheckOtherForV23, and F_Ver2_11_2020 and F_Ver2_12_2020 also
            // run CheckOtherForV211. Any other string, F_Ver2_0_2020 included, runs none. These
            // methods only return text, so any non-empty result is appended and clears err.
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
            {
                string tempErrMsg = "";
                switch (packInfo.verInfo.dataVersion)
                {
                    case "F_Ver2_1_2020":
                    case "F_Ver2_2_2020":
                        tempErrMsg += CheckOtherForV21(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "F_Ver2_3_2020":
                    case "F_Ver2_4_2020":
                    case "F_Ver2_5_2020":
                    case "F_Ver2_6_2020":
                    case "F_Ver2_7_2020":
                    case "F_Ver2_8_2020":
                    case "F_Ver2_9_2020":
                    case "F_Ver2_10_2020":
                        tempErrMsg += CheckOtherForV21(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        tempErrMsg += CheckOtherForV23(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "F_Ver2_11_2020":
                    case "F_Ver2_12_2020":
                        tempErrMsg += CheckOtherForV21(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        tempErrMsg += CheckOtherForV23(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        tempErrMsg += CheckOtherForV211(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    default:
                        break;
                }
                if (!string.IsNullOrEmpty(tempErrMsg))
                {
                    errMsg.AppendLine(tempErrMsg);
                    err = false;
                }
            }
            #endregion

            // Result code: "B002" after any failure, "000" otherwise. The details are in errMsg.
            return err == false ? "B002" : "000";
        }
        /// <summary>
        /// 根据版本进行特殊检验
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <param name="validateConfig_Pbbf"></param>
        /// <param name="packInfo"></param>
        /// <returns></returns>
        public static string CheckOtherForV21(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            //错误信息
            StringBuilder errMsg = new StringBuilder();
            List<XElement> list = null;
            string outMsg = "";
            Data data = null;
            // CheckOtherForV21 has a rule only for tender packages. It keeps no err flag;
            // missing-item messages and failed config lookups are both returned as text.
            if (packInfo.PackageType == WjType.FZB)
            {
                #region 关联SJP中的数据项
                // Triggered only by the exact value 是 in FZ01020016. The three dependants
                // FZ01020018, FZ01020019 and FZ01020085 are reported separately.
                if (dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "FZ01020016" && p.Value == "是") > 0)
                {
                    if (dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "FZ01020018" && !string.IsNullOrEmpty(p.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020018", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                    }

                    if (dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "FZ01020019" && !string.IsNullOrEmpty(p.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020019", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                    }
                    if (dataList.Count(p => p.Name == "数据项子目" && p.Attribute("数据项代码").Value == "FZ01020085" && !string.IsNullOrEmpty(p.Value)) == 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020085", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                    }
                }
                #endregion
            }
            else if (packInfo.PackageType == WjType.FTB)
            {
            }
            // Returns an empty string when nothing failed, which CheckOther treats as success.
            return errMsg.ToString();
        }
        public static string CheckOtherForV23(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            //错误信息
            StringBuilder errMsg = new StringBuilder();
            List<XElement> list = null;
            string outMsg = "";
            Data data = null;
            if (packInfo.PackageType == WjType.FZB)
            {
                #region 关联SJP中的数据项
                // Before F_Ver2_7_2020: when FZ01010111 is exactly 是, a non-empty FZ01020060 must
                // contain the fixed platform text in tsnr, and FZ01020061 must be empty. Otherwise
                // every FZ01020061 node must hold one of the two listed phrases. From
                // F_Ver2_7_2020 on, only the FZ01020060 containment rule remains, and it no longer
                // depends on FZ01020011.
                if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "F_Ver2_7_2020") < 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01010111" && c.Value == "是") > 0)
                    {
                        //当为必填的时候判断内容是不是合规
                        string tsnr = "上海市建设工程交易服务中心电子招标投标交易服务平台（上海市建设工程交易服务中心官网：http://www.shcpe.cn）";
                        // The text only has to appear somewhere inside FZ01020060. An empty
                        // FZ01020060 is not reported by this rule.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020060" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains(tsnr)) > 0)
                        {
                            data = CheckHelper.GetColumnValidateData("FZ01020060", validateConfig, out outMsg);
                            if (!string.IsNullOrEmpty(outMsg))
                            {
                                errMsg.AppendLine(outMsg);
                            }
                            if (data != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        }
                        // In this branch FZ01020061 must be left empty, and any node with text is
                        // reported.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020061" && !string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            data = CheckHelper.GetColumnValidateData("FZ01020061", validateConfig, out outMsg);
                            if (!string.IsNullOrEmpty(outMsg))
                            {
                                errMsg.AppendLine(outMsg);
                            }
                            if (data != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        }
                    }
                    else
                    {
                        // Any FZ01020061 node whose value is neither phrase fails, an empty value
                        // included. With no FZ01020061 node, nothing is reported.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020061" && c.Value != "本单位工作人员" && c.Value != "技术负责人或者拟任该项目的负责人") > 0)
                        {
                            data = CheckHelper.GetColumnValidateData("FZ01020061", validateConfig, out outMsg);
                            if (!string.IsNullOrEmpty(outMsg))
                            {
                                errMsg.AppendLine(outMsg);
                            }
                            if (data != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                        }
                    }
                }
                else
                {
                    string tsnr = "上海市建设工程交易服务中心电子招标投标交易服务平台（上海市建设工程交易服务中心官网：http://www.shcpe.cn）";
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ01020060" && !string.IsNullOrEmpty(c.Value) && !c.Value.Contains(tsnr)) > 0)
                    {
                        data = CheckHelper.GetColumnValidateData("FZ01020060", validateConfig, out outMsg);
                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            errMsg.AppendLine(outMsg);
                        }
                        if (data != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(data, validateConfig.EnumDataList, "2"));
                    }
                }
                #endregion
            }
            else if (packInfo.PackageType == WjType.FTB)
            {
                #region 代理人姓名（FT01130033）、身份证（FT01130034）、联系方式（FT01130035）其中一个有值时，其他项必填
                // The three counts add up the non-empty agent fields, so the rule applies once any
                // of them has text. Only nodes that exist and are empty count as missing; an
                // absent node is not reported.
                if ((dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01130033" && !string.IsNullOrEmpty(c.Value))
                        + dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01130034" && !string.IsNullOrEmpty(c.Value))
                        + dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01130035" && !string.IsNullOrEmpty(c.Value)) > 0) == true)
                {
                    // From F_Ver2_9_2020 on, all three fields must be filled. Earlier versions
                    // require only the name FT01130033 and the ID FT01130034.
                    if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "F_Ver2_9_2020") >= 0)
                    {
                        if ((dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01130033" && string.IsNullOrEmpty(c.Value))
                            + dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01130034" && string.IsNullOrEmpty(c.Value))
                            + dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01130035" && string.IsNullOrEmpty(c.Value))) > 0)
                        {
                            errMsg.AppendLine("当数据项【授权代理人姓名（FT01130033）】、【授权代理人身份证（FT01130034）】、【代理人联系方式（FT01130035）】其中一个有值时，其他项必填。");
                        }
                    }
                    else
                    {
                        if ((dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01130033" && string.IsNullOrEmpty(c.Value))
                            + dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01130034" && string.IsNullOrEmpty(c.Value))) > 0)
                        {
                            //旧版本只要求姓名和身份证必须全填
                            errMsg.AppendLine("当数据项【授权代理人姓名（FT01130033）】、【授权代理人身份证（FT01130034）】其中一个有值时，其他项必填。");
                        }
                    }
                }
                #endregion
            }
            return errMsg.ToString();
        }
        /// <summary>
        /// CheckOtherForV211 has a rule only for bid packages. FT01140038 exactly 是 makes
        /// FT01140036 and FT01140037 required; any other value makes them forbidden. Offending
        /// codes are gathered in arr and then turned into configured messages.
        /// </summary>
        public string CheckOtherForV211(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            //错误信息
            StringBuilder errMsg = new StringBuilder();
            Data data = null;
            XElement needItem = null;
            string outMsg = "";
            List<string> arr = new List<string>();
            List<XElement> list = null;
            if (packInfo.PackageType == WjType.FZB)
            {
            }
            else if (packInfo.PackageType == WjType.FTB)
            {
                #region 投标保函相关数据项检验
                //当（FT01140038）的值为“是”时数据项（FT01140036）、（FT01140037）必填，否则不能填写
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01140038" && c.Value == "是") > 0)
                {
                    // Only an existing empty node counts as missing. A node that is absent is not
                    // added to arr.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01140036" && string.IsNullOrEmpty(c.Value)) > 0)
                        arr.Add("FT01140036");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01140037" && string.IsNullOrEmpty(c.Value)) > 0)
                        arr.Add("FT01140037");
                }
                else
                {
                    // When FT01140038 is not exactly 是, including when it is missing, filled
                    // FT01140036 and FT01140037 nodes are reported.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01140036" && !string.IsNullOrEmpty(c.Value)) > 0)
                        arr.Add("FT01140036");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT01140037" && !string.IsNullOrEmpty(c.Value)) > 0)
                        arr.Add("FT01140037");
                }
                #endregion
            }
            Data tmpData = null;
            ValidateConfig tmpValidateConfig = validateConfig;
            // A code starting with "CP" would be looked up in validateConfig_Pbbf. The codes added
            // above start with "FT", so validateConfig is used for them.
            foreach (var item in arr)
            {
                if (!string.IsNullOrEmpty(item) && item.StartsWith("CP"))
                    tmpValidateConfig = validateConfig_Pbbf;
                else
                    tmpValidateConfig = validateConfig;
                tmpData = CheckHelper.GetColumnValidateData(item, tmpValidateConfig, out outMsg);
                if (!string.IsNullOrEmpty(outMsg))
                {
                    errMsg.AppendLine(outMsg);
                }
                if (tmpData != null)
                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(tmpData, tmpValidateConfig.EnumDataList, "2"));
            }
            return errMsg.ToString();
        }
        #endregion

        #region 校验项目Xml与其他信息一致性
        /// <summary>
        /// 项目详细信息与压缩包解压信息进行一致性比较
        /// </summary>
        /// <returns></returns>
        public static string CheckXmyzx(Stream xmlStream, PackageInfo packInfo, string packPath, out bool err, out string msg)
        {
            // For a bid package, CheckXmyzx first reads the version, 报建编号, 标段号 and deposit form
            // from the unpacked tender XML. It then reads the bid XML from xmlStream and compares
            // the two. A tender package gets no comparison.
            err = true;
            msg = "";
            StringBuilder errMsg = new StringBuilder();
            // Rewinding lets the stream be read from the start even if the caller has already read
            // it. A non-seekable stream throws NotSupportedException here.
            xmlStream.Seek(0L, System.IO.SeekOrigin.Begin);
            xmlStream.Position = 0L;

            XElement item = null;
            XmxxInfo xmxxInfo = new XmxxInfo();
            string code = "";
            string bjbhInZbwj = "", bdhInZbwj = "", tbwjVersion = "";
            bool hasBaoHan = false;
            if (packInfo.PackageType == WjType.FTB)
            {
                //尝试打开监理电子招标标段的zb.xml文件
                var arr = Directory.Exists(packPath + "\\zbwj\\监理电子招标正文") ? Directory.GetFiles(packPath + "\\zbwj\\监理电子招标正文") : new string[0];
                string zbwjPath = arr.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));
                if (arr.Length == 0)
                {
                    errMsg.AppendLine("监理招标电子文件中监理电子招标XML数据文件不存在");
                    err = false;
                }
                try
                {
                    XElement zbw;
                    // DTD processing is prohibited and no resolver is set, so a document
                    // containing a DTD throws and is reported through the catch below.
                    using (XmlReader zbwReader = XmlReader.Create(zbwjPath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                        zbw = System.Xml.Linq.XElement.Load(zbwReader);
                    // A missing 标准文本版本号 attribute or 正文 element throws NullReferenceException,
                    // which is caught below with the other read errors.
                    tbwjVersion = zbw.Attribute("标准文本版本号").Value;
                    item = zbw.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "FZ01020004"); //报建编号
                    if (item != null)
                        bjbhInZbwj = item.Value;
                    item = zbw.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "FZ01020005"); //标段号
                    if (item != null)
                        bdhInZbwj = item.Value;

                    if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
                    {
                        // hasBaoHan is read only when packInfo's data version compares at or above
                        // F_Ver2_4_2020. It is true only for an FZ01020057 value of exactly 投标保函.
                        if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "F_Ver2_4_2020") >= 0)
                        {
                            item = zbw.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "FZ01020057"); //投标保证金的形式
                            if (item != null)
                                hasBaoHan = (item.Value == "投标保函" ? true : false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while reading the tender XML is reported with the exception
                    // text. Values read before the failure are kept, and the rest stay empty
                    // strings.
                    errMsg.AppendLine("读取监理招标电子文件中监理电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message);
                    err = false;
                }
            }

            // XElement.Load runs outside the try, so a malformed bid XML propagates to the caller
            // instead of being reported in msg.
            using (XmlReader reader = System.Xml.XmlReader.Create(xmlStream))
            {
                XElement el = XElement.Load(reader);
                try
                {
                    xmxxInfo.version = new VerInfo();
                    // A missing version attribute throws NullReferenceException. The try has no
                    // catch, so it propagates, and the finally still runs.
                    xmxxInfo.version.dataVersion = el.Attribute("标准文本版本号").Value;

                    // The 报建编号 and 标段号 codes differ by package type. ReportCode and BidSectionNo
                    // are left unset when the item is absent.
                    code = packInfo.PackageType == WjType.FZB ? "FZ01020004" : "FT01000001";  //报建编号
                    item = el.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (item != null)
                        xmxxInfo.ReportCode = item.Value;

                    code = packInfo.PackageType == WjType.FZB ? "FZ01020005" : "FT01000002";  //标段号
                    item = el.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code);
                    if (item != null)
                        xmxxInfo.BidSectionNo = item.Value;

                    if (packInfo.PackageType == WjType.FZB)
                    {
                    }
                    else
                    {
                        /* 2.11版本新增验证
                            若招标文件数据项【投标保证金的形式（FZ01020057）】值为“投标保函”，则
                            A、【是否为投标保函（FT01140038）】值为“是”；
                            B、数据表【附件（FT01000029）】中需包含附件名称为“投标保函”的文件；
                            若数据项【投标保证金的形式（FZ01020057）】值不为“投标保函”，则
                            A、【是否为投标保函（FT01140038）】值为 “否”。
                         */
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "F_Ver2_11_2020") >= 0)
                        {
                            // From F_Ver2_11_2020 on, FT01140038 must be 是 exactly when the tender
                            // requires a 投标保函. A missing FT01140038 fails only in the hasBaoHan
                            // case.
                            item = el.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "FT01140038"); //是否为投标保函
                            if (hasBaoHan)
                            {
                                if (item == null || item.Value != "是")
                                {
                                    errMsg.AppendLine("当招标文件【投标保证金的形式（FZ01020057）】的值为“投标保函”时，数据项【是否为投标保函（FT01140038）】的值为“是”。");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (item != null && item.Value == "是")
                                {
                                    errMsg.AppendLine("当招标文件【投标保证金的形式（FZ01020057）】的值不为“投标保函”时，数据项【是否为投标保函（FT01140038）】的值为“否”。");
                                    err = false;
                                }
                            }
                        }
                        // Whenever hasBaoHan holds, some FT01000029 row must have the file name
                        // FT0100002902 exactly 投标保函. This check is not gated by F_Ver2_11_2020
                        // like the rule above. The break leaves only the row loop; later tables
                        // are still scanned but cannot clear hasFile.
                        if (hasBaoHan)
                        {
                            bool hasFile = false;
                            var fileList = el.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "FT01000029").ToList();
                            foreach (var file in fileList)
                            {
                                if (file.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (var rowItem in file.Elements("数据行子目"))
                                    {
                                        XElement wjmcItem = rowItem.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT0100002902");   //文件名称
                                        if (wjmcItem != null)
                                        {
                                            if (wjmcItem.Value == "投标保函")
                                            {
                                                hasFile = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            if (!hasFile)
                            {
                                errMsg.AppendLine("当招标文件【投标保证金的形式（FZ01020057）】的值为“投标保函”时，数据表【附件（FT01000029）】件中必须包含附件名称为“投标保函”的 PDF 文件。");
                                err = false;
                            }
                        }
                    }
                }
                finally
                {
                    // RemoveAll strips all child nodes and attributes from the loaded element. The
                    // values needed later have already been copied into xmxxInfo.
                    el.RemoveAll();
                    el = null;
                }
            }

            if (packInfo.PackageType == WjType.FZB)
            {
            }
            else
            {
                #region 投标文件中的报建编号标段号和招标文件包中的是否一致进行验证
                // Version agreement runs only when both versions are known. A null list from
                // VerConfigJl.GetFileVersionForCheckTbwjAndZbwjAgreement demands equal versions.
                // An empty list demands that the bid version not rank lower. Otherwise the tender
                // version must be in the list.
                if (!string.IsNullOrEmpty(tbwjVersion))
                {
                    if (!string.IsNullOrEmpty(xmxxInfo.version.dataVersion))
                    {
                        List<string> arr2 = VerConfigJl.GetFileVersionForCheckTbwjAndZbwjAgreement(xmxxInfo.version.dataVersion);
                        if (arr2 == null)
                        {
                            if (tbwjVersion != xmxxInfo.version.dataVersion)
                            {
                                errMsg.AppendLine(string.Format("投标文件的标准文本版本号（{0}）与选入的招标文件的标准文本版本号（{1}）需保持一致", xmxxInfo.version.dataVersion, tbwjVersion));
                                err = false;
                            }
                        }
                        else if (arr2.Count == 0)
                        {
                            // A negative result from CheckHelper.FileVersionDbForYs is reported as
                            // the bid version being lower than the tender version.
                            if (CheckHelper.FileVersionDbForYs(xmxxInfo.version.dataVersion, tbwjVersion) < 0)
                            {
                                errMsg.AppendLine(string.Format("投标文件的标准文本版本号（{0}）不能低于选入的招标文件的标准文本版本号（{1}）", xmxxInfo.version.dataVersion, tbwjVersion));
                                err = false;
                            }
                        }
                        else
                        {
                            if (!arr2.Contains(tbwjVersion))
                            {
                                errMsg.AppendLine(string.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", tbwjVersion, xmxxInfo.version.dataVersion, string.Join("、", arr2)));
                                err = false;
                            }
                        }

                    }
                }
                // 报建编号 and 标段号 must match the tender file exactly. If the tender file could not be
                // read, its values stay empty strings, so a non-empty bid value is reported as
                // different.
                if (xmxxInfo.ReportCode != bjbhInZbwj)
                {
                    errMsg.AppendLine(string.Format("数据项【报建编号FT01000001（{0}）】 与选入的招标文件下数据项【报建编号FZ01020004（{1}）】不一致", xmxxInfo.ReportCode, bjbhInZbwj));
                    err = false;
                }
                if (xmxxInfo.BidSectionNo != bdhInZbwj)
                {
                    errMsg.AppendLine(string.Format("数据项【标段号FT01000002（{0}）】 与选入的招标文件下数据项【标段号FZ01020005（{1}）】不一致", xmxxInfo.BidSectionNo, bdhInZbwj));
                    err = false;
                }
                #endregion
            }
            // msg receives all the messages. The code is "B002" after any failure, "000"
            // otherwise.
            msg = errMsg.ToString();
            return err == false ? "B002" : "000";
        }
        #endregion

        #region 校验文件夹和文件的命名是否符合要求-
        /// <summary>
        /// CheckFileName checks the unpacked folder at dstPath. Files are expected to be named 报建编号
        /// + 标段号 + configured name + extension, and attachments must match the attachment table.
        /// The folder rules come from CheckHelper.GetVerifyInfo(packInfo).DirectoryList.
        /// </summary>
        public string CheckFileName(List<XElement> dataList, PackageInfo packInfo, string dstPath, out bool err,
            out StringBuilder errMsg)
        {
            err = true;
            errMsg = new StringBuilder();
            XElement item = null;
            string bjbh = "";
            string bdh = "";
            string bjbhCode = "FZ01020004";
            string bdhCode = "FZ01020005";
            if (packInfo.PackageType == WjType.FTB)
            {
                bjbhCode = "FT01000001";
                bdhCode = "FT01000002";
            }
            // A missing 报建编号 or 标段号 stays empty, so the expected file names shrink to the
            // configured name and extension.
            item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bjbhCode);
            if (item != null)
                bjbh = item.Value;
            item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bdhCode);
            if (item != null)
                bdh = item.Value;
            string tableCode = "FZ01070081";
            string xhCode = "FZ0107008101";
            string wjmcCode = "FZ0107008102";
            string wjgsCode = "FZ0107008103";
            if (packInfo.PackageType == WjType.FTB)
            {
                tableCode = "FT01000029";
                xhCode = "FT0100002901";
                wjmcCode = "FT0100002902";
                wjgsCode = "FT0100002903";
            }
            // Each attachment row becomes an OtherFileInfo. Missing columns leave their properties
            // unset, and SequenceNumber is set only when the 序号 column parses as an int.
            var attachmentTables = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode).ToList();
            var items = new List<OtherFileInfo>();
            OtherFileInfo item2 = null;
            int xhTemp = 0;
            foreach (var table in attachmentTables)
            {
                foreach (var rowitem in table.Elements("数据行子目"))
                {
                    item2 = new OtherFileInfo();
                    item = rowitem.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == xhCode);
                    if (item != null)
                    {
                        if (int.TryParse(item.Value, out xhTemp))
                            item2.SequenceNumber = xhTemp;
                    }
                    item = rowitem.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == wjmcCode);
                    if (item != null)
                        item2.FileName = item.Value;
                    item = rowitem.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == wjgsCode);
                    if (item != null)
                        item2.FileFormat = item.Value;
                    items.Add(item2);
                }

            }
            string findPath = "";
            var verInfo = CheckHelper.GetVerifyInfo(packInfo);
            // Only the top-level folders of dstPath are matched against DirectoryList, by exact,
            // case-sensitive folder name. Directory.GetDirectories throws if dstPath does not
            // exist.
            var filedirs = Directory.GetDirectories(dstPath).ToList();
            List<string> arr1 = null;
            List<string> arr2 = null;
            List<string> arr3 = null;
            List<FileInfo> tmpFiles = null;
            foreach (var dir in verInfo.DirectoryList)
            {

                findPath = filedirs.FirstOrDefault(c => Path.GetFileName(c) == dir.Name);
                // A required folder must exist. Each of its required files must be present
                // anywhere beneath it, and every file beneath it must match some FileList entry.
                // The expected name is bjbh + bdh + file.Name + file.Extension with no separator
                // added, compared after ToUpper. With bjbh "A1", bdh "02", Name "N" and Extension
                // "E", the file must be named "A102NE", in any case.
                if (dir.Required)
                {
                    // filedirs.Count == 0 already implies that findPath is empty. Either way the
                    // folder is reported missing, and each of its required files below is reported
                    // too.
                    if (filedirs.Count == 0 || string.IsNullOrEmpty(findPath))
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                        err = false;
                    }
                    tmpFiles = new List<FileInfo>();
                    if (!string.IsNullOrEmpty(findPath))
                    {
                        DirectoryInfo folder = new DirectoryInfo(findPath);
                        tmpFiles = folder.GetFiles("*.*", SearchOption.AllDirectories).ToList();
                    }
                    // When FileList is null or empty, the folder's files are not checked at all,
                    // not even by the no-extra-files rule.
                    if (dir.FileList != null && dir.FileList.Count > 0)
                    {
                        foreach (var file in dir.FileList)
                        {
                            if (file.Required)
                            {
                                if (string.IsNullOrEmpty(findPath))
                                {
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】未找到");
                                    err = false;
                                }
                                else if (tmpFiles.Count(c => c.Name.ToUpper() == (bjbh + bdh + file.Name + file.Extension).ToUpper()) == 0)
                                {
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】名称错误，标准的名称格式应为：“招标项目编号”+“" + file.Name + "”，扩展名为" + file.Extension);
                                    err = false;
                                }
                            }
                        }
                        foreach (var item3 in tmpFiles)
                        {
                            // Extra-file test: a file passes if it matches any FileList entry,
                            // required or not.
                            if (dir.FileList.Count(c => item3.Name.ToUpper() == (bjbh + bdh + c.Name + c.Extension).ToUpper()) == 0)
                            {
                                errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + item3.Name + "】不是规定的文件");
                                err = false;
                            }
                        }

                    }
                }
                else if (dir.Name == "其他附件资料文件")
                {
                    // The optional 其他附件资料文件 folder is compared both ways with the attachment
                    // table. Each table row gives FileName + "." + FileFormat, upper-cased, and is
                    // matched against the actual names from all subfolders. Row 投标保函 / pdf matches
                    // a file named 投标保函.PDF. A file missing from the table, and a table entry with
                    // no file, are each reported. Except yields distinct names, so duplicates give
                    // one message. The folder itself is required only when the table has rows.
                    arr1 = new List<string>();
                    arr2 = new List<string>();
                    arr3 = new List<string>();
                    tmpFiles = new List<FileInfo>();
                    if (items.Count > 0 && string.IsNullOrEmpty(findPath))
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                        err = false;
                    }
                    if (!string.IsNullOrEmpty(findPath))
                    {
                        DirectoryInfo folder = new DirectoryInfo(findPath);
                        tmpFiles = folder.GetFiles("*.*", SearchOption.AllDirectories).ToList();
                    }
                    /*比如：當表《附件（FZ01070081）》中文件名稱為“投標保函.pdf”，則在文件夹“附件”下的以“投標保函.pdf”為名稱 的文件，無論其大小寫，無論位於文件夹“附件”的哪一層子文件夹，《附件（FZ01070081）》 中“文件名稱”和實際文件名稱只要都一致， 就認為該文件夾下的文件是符合要求的 */
                    arr1 = items.Select(c => (c.FileName + "." + c.FileFormat).ToUpper()).Except(tmpFiles.Select(c => c.Name.ToUpper())).ToList();
                    arr2 = tmpFiles.Select(c => c.Name.ToUpper()).Except(items.Select(c => (c.FileName + "." + c.FileFormat).ToUpper())).ToList();
                    foreach (var item4 in arr1)
                    {
                        errMsg.AppendLine("数据表【附件（" + tableCode + "）】中规定的文件【" + item4 + "】未在文件夹【" + dir.Name + "】中找到");
                        err = false;
                    }
                    foreach (var item5 in arr2)
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + item5 + "】未在数据表【附件（" + tableCode + "）】中规定");
                        err = false;
                    }
                }

                // Any subfolder of a found folder whose name differs from that folder's own name
                // is reported. This applies to optional folders as well.
                if (!string.IsNullOrEmpty(findPath))
                {
                    arr3 = Directory.GetDirectories(findPath).ToList();
                    foreach (string str in arr3)
                    {
                        // Path.GetFileName gives the last segment of each subfolder path, compared
                        // case-sensitively with dir.Name.
                        if (Path.GetFileName(str) != dir.Name)
                        {
                            errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件夹【" + Path.GetFileName(str) + "】不是规定的文件夹");
                            err = false;
                        }
                    }
                }
            }
            // Every top-level folder in dstPath must be named in DirectoryList.
            foreach (var folder in filedirs)
            {
                if (verInfo.DirectoryList.Count(c => c.Name == Path.GetFileName(folder)) == 0)
                {
                    errMsg.AppendLine("文件夹【" + Path.GetFileName(folder) + "】不是规定的文件夹");
                    err = false;
                }
            }
            return err == false ? "B002" : "000";
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// Adds the first column with this code in the row to the running sum, when it parses as a
        /// decimal; a null sum becomes the value itself. Starting from null, rows "5", "x" and "3"
        /// give 8. If no row parses, the sum stays null, so callers can skip their comparison.
        /// </summary>
        private static void GetFzValueByCode(string code, XElement sjh, ref decimal? fzValue)
        {
            decimal tempDec;
            var sjhItem = sjh.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == code);
            if (sjhItem != null && decimal.TryParse(sjhItem.Value, out tempDec))
            {
                if (fzValue != null) fzValue += tempDec;
                else fzValue = tempDec;
            }
        }

        /// <summary>
        /// Checks an organisation-code item, and a failed config lookup returns false at once. For
        /// each non-empty value, length 18 is accepted without further checks, length 10 goes
        /// through CheckJGDMIsValid, and any other length reports Error_LENGTH_JGDMORXYDM. The
        /// first failure returns false.
        /// </summary>
        private static bool CheckJgdmzAndXydmForSjx(string code, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            string sjmsg = "";
            List<XElement> dataCheckList = null;
            Data jgdmzdata = CheckHelper.GetColumnValidateData(code, validateConfig, out sjmsg);
            if (!string.IsNullOrEmpty(sjmsg))
            {
                errMsg.AppendLine(sjmsg);
                return false;
            }
            dataCheckList = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code).ToList();
            foreach (var item in dataCheckList)
            {
                if (string.IsNullOrEmpty(item.Value))
                    continue;
                // Length alone decides the branch. An 18-character value is accepted with no
                // content check, so 18 letters pass.
                if (item.Value.Length == 18)
                {
                    // 统一社会信用代码
                    continue;
                }
                else if (item.Value.Length == 10)
                {
                    // 组织机构代码
                    sjmsg = CheckJGDMIsValid(item.Value);
                    if (!string.IsNullOrEmpty(sjmsg))
                    {
                        if (jgdmzdata != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jgdmzdata, validateConfig.EnumDataList, "2") + "。" + sjmsg);
                        else
                            errMsg.AppendLine(sjmsg);
                        return false;
                    }
                }
                else
                {
                    //既不是统一社会信用代码又不是组织机构代码 长度不对
                    if (jgdmzdata != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jgdmzdata, validateConfig.EnumDataList, "2") + "。" + Error_LENGTH_JGDMORXYDM);
                    else
                        errMsg.AppendLine(Error_LENGTH_JGDMORXYDM);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Table form of the same rule, applied to column sjlCode of every row. Unlike the item
        /// form, a failed config lookup is only appended and the rows are still checked. Messages
        /// use the table form of GetCheckDataInfo ("1", true).
        /// </summary>
        private static bool CheckJgdmzAndXydmForSjb(string sjbCode, string sjlCode, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            var list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == sjbCode).ToList();
            List<XElement> childList = null;
            Data jgdmzdata = null;
            string msg = "";
            jgdmzdata = CheckHelper.GetTableColumnValidateData(sjbCode, sjlCode, validateConfig, out msg);

            if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);
            foreach (var item in list)
            {
                if (item != null && item.HasElements)
                {
                    foreach (var item1 in item.Elements("数据行子目"))
                    {
                        childList = item1.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == sjlCode).ToList();
                        foreach (var item2 in childList)
                        {
                            if (string.IsNullOrEmpty(item2.Value))
                                continue;
                            if (item2.Value.Length == 18)
                            {
                                // 统一社会信用代码
                                continue;
                            }
                            else if (item2.Value.Length == 10)
                            {
                                // 组织机构代码
                                msg = CheckJGDMIsValid(item2.Value);
                                if (!string.IsNullOrEmpty(msg))
                                {
                                    if (jgdmzdata != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jgdmzdata, validateConfig.EnumDataList, "1", true) + "。" + msg);
                                    else
                                        errMsg.AppendLine(msg);
                                    return false;
                                }
                            }
                            else
                            {
                                //既不是统一社会信用代码又不是组织机构代码 长度不对
                                if (jgdmzdata != null)
                                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jgdmzdata, validateConfig.EnumDataList, "1", true) + "。" + Error_LENGTH_JGDMORXYDM);
                                else
                                    errMsg.AppendLine(Error_LENGTH_JGDMORXYDM);
                                return false;
                            }

                        }
                    }

                }
            }
            return true;
        }



        /// <summary>
        /// 检验组织机构代码的准确性
        /// </summary>
        /// <param name="jgdmz"></param>
        /// <returns></returns>
        public static string CheckJGDMIsValid(string jgdmz)
        {
            // Returns an empty string for a valid XXXXXXXX-X code and a message otherwise. Empty
            // input returns the empty-code message. null passes the != "" test and throws at
            // jgdmz.Length.
            if (jgdmz != "")
            {
                // A length other than 10 is rejected before the pattern, so the Substring calls
                // below always stay in range.
                if (jgdmz.Length != 10)
                {
                    return "组织机构代码位数不正确，正确格式（8位数字或字母  横杠  1位数字或字母“X”）：XXXXXXXX-X";
                }
                // Eight digits or upper-case letters, a hyphen, then a digit or X. There is no end
                // anchor, but the length is already fixed at 10. Lower-case letters fail.
                if (Regex.IsMatch(jgdmz, "^[1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ]{8,8}[-]{1,1}[1234567890X]{1,1}"))
                {
                    // 加权因子   
                    int[] wi = new int[] { 3, 7, 9, 10, 5, 8, 4, 2 };
                    string targetCode;
                    int sumCode = 0;
                    string v;
                    int vType;
                    string lastVerifyName;
                    //PDY开头代码的验证
                    if (jgdmz.Substring(0, 3) == "PDY" && jgdmz.Substring(3, 5) != "00000")
                    {
                        for (int i1 = 0; i1 < 5; i1++)
                        {
                            if (char.IsDigit(char.Parse(jgdmz.Substring(3 + i1, 1))) == false)
                                break;
                        }
                    }

                    // Weighted sum of the first eight characters, with weights 3,7,9,10,5,8,4,2. A
                    // digit counts as its value and a letter as its char code minus 55, so A = 10
                    // and Z = 35. For "12345678": 3+14+27+40+25+48+28+16 = 201.
                    for (int i = 0; i < 8; i++)
                    {
                        targetCode = jgdmz.Substring(i, 1);
                        if (char.IsDigit(char.Parse(targetCode)))
                        {
                            sumCode += int.Parse(targetCode) * wi[i];
                        }
                        else
                        {
                            vType = Convert.ToInt32(char.Parse(targetCode)) - 55;
                            sumCode += vType * wi[i];
                        }
                    }
                    // The check character is 11 minus sumCode mod 11. It is written X when the
                    // remainder is 1, and 0 when the remainder is 0. For 201 the remainder is 3,
                    // so the check is 8 and "12345678-8" is valid.
                    switch (sumCode % 11)
                    {
                        case 1:
                            lastVerifyName = "X";
                            break;
                        case 0:
                            lastVerifyName = "0";
                            break;
                        default:
                            lastVerifyName = ((11 - (sumCode % 11))).ToString();
                            break;
                    }
                    if (jgdmz.Substring(9, 1) == lastVerifyName)
                    {
                        return "";
                    }
                    // The message shows the given and expected check characters, for example
                    // "5<>8" for "12345678-5".
                    return "组织机构代码校验位错误" + jgdmz.Substring(9, 1) + "<>" + lastVerifyName;
                }
                else
                {
                    return "组织机构代码格式不正确，正确格式（8位数字或字母  横杠  1位数字或字母“X”）：XXXXXXXX-X";
                }
            }
            return "组织机构代码为空！";
        }

        /// <summary>
        /// 检验证件类型为身份证时证件号码的长度需为18位
        /// 数据结构1 非表格型 直接在整个xml中查找相关的数据项内容
        /// zjlbCode 证件类别的代码
        /// zjhmCode 证件号码的代码
        /// </summary>
        public static bool CheckSfzCdForSjx(string zjlbCode, string zjhmCode, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            // Item form: if any zjlbCode node is exactly 身份证, every non-empty zjhmCode node in the
            // list must have 18 characters. Type and number are not paired node by node. The
            // pattern accepts any characters; only the count matters. Because $ also matches
            // before a trailing newline, 18 characters followed by "\n" also pass. The first bad
            // value returns false.
            string zjhmPattern = @"^[\S\s]{18}$";   //证件号码格式

            string errorMessage = "";
            List<XElement> datajlbList = null;
            List<XElement> datazjhmList = null;
            Data zjhmdata = null;
            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == zjlbCode && c.Value == "身份证") > 0)
            {
                datazjhmList = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == zjhmCode).ToList();
                foreach (var item1 in datazjhmList)
                {
                    if (!string.IsNullOrEmpty(item1.Value) && !CheckHelper.IsMatch(item1.Value, zjhmPattern))
                    {
                        zjhmdata = CheckHelper.GetColumnValidateData(zjhmCode, validateConfig, out errorMessage);
                        if (!string.IsNullOrEmpty(errorMessage))
                            errMsg.AppendLine(errorMessage);
                        if (zjhmdata != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(zjhmdata, validateConfig.EnumDataList, "2", true));
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 检验证件类型为身份证时证件号码的长度需为18位
        /// 数据结构2 表格型 在表格sjbCode中查找证件类别zjlbCode为身份证的行，取得其中的zjhmCode
        /// </summary>
        public static bool CheckSfzCdForSjb(string sjbCode, string zjlbCode, string zjhmCode, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            // Table form: within each row of the sjbCode tables, the number column zjhmCode must
            // have 18 characters when that row's zjlbCode is 身份证. Data for the message is fetched
            // only on failure, and the first failure returns false.
            string zjhmPattern = @"^[\S\s]{18}$";   //证件号码格式

            var list = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == sjbCode).ToList();
            List<XElement> childList = null;
            Data jgdmzdata = null;
            string msg = "";
            foreach (var item in list)
            {
                if (item != null && item.HasElements)
                {
                    foreach (var item1 in item.Elements("数据行子目"))
                    {
                        // The type is tested per row, so a 身份证 in one row does not subject other
                        // rows' numbers to the check.
                        if (item1.Elements("数据列子目").Count(c => c.Attribute("数据列代码").Value == zjlbCode && c.Value == "身份证") > 0)
                        {
                            childList = item1.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == zjhmCode).ToList();
                            foreach (var item2 in childList)
                            {
                                if (!string.IsNullOrEmpty(item2.Value))
                                {
                                    if (!CheckHelper.IsMatch(item2.Value, zjhmPattern))
                                    {
                                        jgdmzdata = CheckHelper.GetTableColumnValidateData(sjbCode, zjhmCode, validateConfig, out msg);
                                        if (!string.IsNullOrEmpty(msg)) errMsg.AppendLine(msg);
                                        if (jgdmzdata != null)
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(jgdmzdata, validateConfig.EnumDataList, "1", true));
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
