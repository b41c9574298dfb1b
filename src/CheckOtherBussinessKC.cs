/*
 * Validates survey-industry tender packages (AZB) and bid packages (ATB), and builds the list of
 * parties that must sign each one. GetLstSigner and CheckOther read the flat list of "数据项子目" and
 * "数据表子目" elements, and CheckXmyzx reads the project shell XML stream. For a bid, CheckXmyzx also
 * reads the tender XML found under the unpacked package path. CheckFileName checks the unpacked
 * folder layout against the expected directory list and the attachment table. Every check method
 * starts with err set to true, clears it on each failed rule, appends one line per failure, and
 * returns "000" or "B002" from the final value of err.
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Config;
using Selrivik.EbidFile.Dict;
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
    /// 勘察行业业务部分核验接口
    /// </summary>
    public class CheckOtherBussinessKC : ICheckOther
    {
        /// <summary>
        /// 获取提交签章列表
        /// </summary>
        /// <param name="dataList">标书数据</param>
        /// <param name="packInfo">文件包信息</param>
        /// <param name="isNoZbr">是否不要招标人（勘察项目）</param>
        /// <returns>签章列表</returns>
        public List<SignerInfo> GetLstSigner(List<XElement> dataList, PackageInfo packInfo, bool isNoZbr)
        {
            // Signers are appended in the order found, which is also the order callers receive
            // them. A package type other than AZB or ATB falls through both branches and returns
            // an empty list.
            List<SignerInfo> lstQz = new List<SignerInfo>();
            XElement item = null;
            SignerInfo item1 = null;
            if (packInfo.PackageType == WjType.AZB)
            {
                // These hold the company that the project lead will be tied to. They start empty,
                // so a lead with neither a tenderer nor an agency gets blank affiliation fields.
                var glqymc = "";
                var glshxydm = "";
                // 招标人名称（AZ01000006）与统一社会信用代码（AZ01000007）均以逗号分隔，个数一致时按顺序配对
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "AZ01000006");
                if (item != null)
                {
                    var item1List = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "AZ01000007");
                    // Names and credit codes are paired by position. For example, "甲,乙" with
                    // "111,222" yields two tenderer signers, 甲/111 and 乙/222.
                    var lstqzr = item.Value.Split(',').ToList();
                    var jgdmList = new List<string>();
                    if (item1List != null)
                        jgdmList = item1List.Value.Split(',').ToList();
                    // Split always returns at least one element. When AZ01000007 is absent,
                    // jgdmList stays empty and the counts never match, so no tenderer signer is
                    // added. The same happens when, say, two names meet one code.
                    if (lstqzr.Count == jgdmList.Count)
                    {
                        for (int i = 0; i < lstqzr.Count; i++)
                        {
                            item1 = new SignerInfo();
                            item1.SigningMethod = "招标人";
                            item1.SignerName = lstqzr[i];
                            item1.SignerCode = jgdmList[i];
                            item1.SignerIdentifier = "";
                            item1.SignerType = "企业";
                            item1.SignaturePosition = "";
                            lstQz.Add(item1);
                            //第一个招标人为招标项目负责人的默认关联单位
                            if (i == 0)
                            {
                                glqymc = item1.SignerName;
                                glshxydm = item1.SignerCode;
                            }
                        }
                    }
                }
                //有招标代理机构时，招标项目负责人关联招标代理机构
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "AZ01000008");
                // An agency is only added when its name is non-empty. Because this block runs
                // after the tenderer loop, its name and code replace the first tenderer as the
                // lead's affiliation.
                if (item != null && !string.IsNullOrEmpty(item.Value))
                {
                    item1 = new SignerInfo();
                    item1.SigningMethod = "招标代理机构";
                    item1.SignerName = item.Value;
                    var jgdm = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "AZ01000009");
                    if (jgdm != null)
                        item1.SignerCode = jgdm.Value;
                    item1.SignerIdentifier = "";
                    item1.SignerType = "企业";
                    item1.SignaturePosition = "";
                    lstQz.Add(item1);
                    glqymc = item1.SignerName;
                    glshxydm = item1.SignerCode;
                }
                //招标项目负责人
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "AZ01000010");
                // The lead reads glqymc and glshxydm as set by both blocks above, so this block
                // must stay last in the AZB branch.
                if (item != null)
                {
                    item1 = new SignerInfo();
                    item1.AffiliatedCompanyName = glqymc;
                    item1.AffiliatedCreditCode = glshxydm;
                    item1.SignerName = item.Value;
                    item1.SigningMethod = "招标项目负责人";
                    item1.SignerIdentifier = "";
                    // The lead's SignerCode comes from AZ01000012, the same item CheckOther
                    // validates as the lead's ID number.
                    var jgdm = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "AZ01000012");
                    if (jgdm != null)
                        item1.SignerCode = jgdm.Value;
                    item1.SignerType = "个人";
                    item1.SignaturePosition = "";
                    lstQz.Add(item1);
                }
            }
            else if (packInfo.PackageType == WjType.ATB)
            {
                // These hold the bidder that proposed project leads are affiliated with. They are
                // filled while the member table is walked.
                var glqymc = "";
                var glshxydm = "";
                //投标人成员名单：每行为投标人及其法定代表人
                item = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "AT01060001");
                if (item != null)
                {
                    // Each row of the member table produces two signers: the member company, then
                    // its legal representative.
                    var htsjmxList = item.Elements("数据行子目");
                    XElement dataRow = null;
                    foreach (var rows in htsjmxList)
                    {
                        item1 = new SignerInfo();
                        item1.SigningMethod = "投标人";
                        // A row missing a column leaves that field unset rather than failing.
                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "AT0106000102");
                        if (dataRow != null)
                            item1.SignerName = dataRow.Value;
                        item1.SignerIdentifier = "";
                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "AT0106000103");
                        if (dataRow != null)
                            item1.SignerCode = dataRow.Value;
                        item1.SignerType = "企业";
                        item1.SignaturePosition = "";
                        lstQz.Add(item1);

                        //牵头单位或唯一一家为总投标人
                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "AT0106000107");
                        // With a single row, that row becomes the affiliation even without a lead
                        // flag. With several rows, only rows marked "是" qualify, and a later
                        // marked row overwrites an earlier one. With several rows and none marked,
                        // the affiliation stays empty.
                        if (htsjmxList.Count() == 1 || (dataRow != null && dataRow.Value == "是"))
                        {
                            glqymc = item1.SignerName;
                            glshxydm = item1.SignerCode;
                        }

                        //法定代表人，由投标人带出来的单位名称进行赋值
                        item1 = new SignerInfo();
                        // "法定代表人" is only the fallback label. When the row has a company name, the
                        // label becomes that name plus "法定代表人", so each representative in a
                        // consortium is told apart.
                        item1.SigningMethod = "法定代表人";
                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "AT0106000102");
                        if (dataRow != null)
                        {
                            item1.AffiliatedCompanyName = dataRow.Value;
                            item1.SigningMethod = item1.AffiliatedCompanyName + "法定代表人";
                        }
                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "AT0106000103");
                        if (dataRow != null)
                            item1.AffiliatedCreditCode = dataRow.Value;
                        // Column 04 supplies the representative's name and column 06 the code.
                        // Column 06 is the one CheckOther checks as an ID number.
                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "AT0106000104");
                        if (dataRow != null)
                            item1.SignerName = dataRow.Value;
                        item1.SignerIdentifier = "";
                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "AT0106000106");
                        if (dataRow != null)
                            item1.SignerCode = dataRow.Value;
                        item1.SignerType = "个人";
                        item1.SignaturePosition = "";
                        lstQz.Add(item1);
                    }
                }
                //拟任项目负责人，关联投标人单位
                item = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "AT01060024");
                // This must run after the member table, because each lead takes the affiliation
                // chosen there. If that table is missing, leads get empty affiliation fields.
                if (item != null)
                {
                    XElement dataRow = null;
                    foreach (var rows in item.Elements("数据行子目"))
                    {
                        item1 = new SignerInfo();
                        item1.SigningMethod = "项目负责人";
                        item1.AffiliatedCompanyName = glqymc;
                        item1.AffiliatedCreditCode = glshxydm;
                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "AT0106002401");
                        if (dataRow != null)
                            item1.SignerName = dataRow.Value;
                        item1.SignerIdentifier = "";
                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "AT0106002406");
                        if (dataRow != null)
                            item1.SignerCode = dataRow.Value;
                        item1.SignerType = "个人";
                        item1.SignaturePosition = "";
                        lstQz.Add(item1);
                    }
                }
            }
            // The list is returned even when partly filled, because missing items are skipped
            // rather than reported; reporting belongs to CheckOther.
            return lstQz;
        }

        /// <summary>
        /// 其他业务检验
        /// </summary>
        /// <param name="dataList">标书数据</param>
        /// <param name="validateConfig">检验配置</param>
        /// <param name="validateConfig_Pbbf">评标办法检验配置</param>
        /// <param name="packInfo">文件包信息</param>
        /// <param name="err">是否检验失败</param>
        /// <param name="errMsg">检验失败原因</param>
        /// <param name="isNotZbr">不要招标人的项目，是否前端需要进行“在线申请证书”操作（不做下载操作） </param>
        /// <returns>错误代码</returns>
        public string CheckOther(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo, out bool err, out StringBuilder errMsg, out bool isNotZbr)
        {
            // isNotZbr is set to false unconditionally. No rule returns early, so one call
            // collects every failure for the package into errMsg.
            isNotZbr = false;//勘察都需要附件所有前端需要进行证书下载
            // err starts true, and each rule below only ever sets it to false. Removing this
            // initial assignment would make the result depend on rule order.
            err = true;
            errMsg = new StringBuilder();
            Data enumData = null;
            List<XElement> xmllist = null;
            XElement item = null;
            string msg = "";
            // Only AZB and ATB packages have rules. Any other package type returns "000" with an
            // empty message.
            if (packInfo.PackageType == WjType.AZB)
            {
                //招标项目负责人身份证号码
                if (!CheckOtherBussinessKCSJ.CheckSfzCdForSjx("AZ01000011", "AZ01000012", dataList, validateConfig, errMsg))
                    err = false;

                //有招标代理机构名称时，代理机构统一社会信用代码及地址必填
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "AZ01000008" && !string.IsNullOrEmpty(c.Value)) > 0)
                {
                    // Each call adds its own message if its code has no non-empty value. All four
                    // are checked even when an earlier one fails.
                    CheckSjxBwk("AZ01000009", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("AZ01020054", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("AZ01020055", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("AZ01020056", dataList, validateConfig, ref errMsg, ref err);
                }

                //允许联合体投标时，联合体家数、牵头单位数、成员单位数必填
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "AZ01010018" && c.Value == "是") > 0)
                {
                    // The "是" test is an exact string match, so any other value, or a missing
                    // item, skips these required checks.
                    CheckSjxBwk("AZ01010019", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("AZ01010020", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("AZ01010021", dataList, validateConfig, ref errMsg, ref err);
                }

                //AZ01010037 投标截止时间，AZ01010038 投标有效期至：有效期至不得早于截止时间后4天
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "AZ01010037");
                // If either date is missing or unparsable, the rule is silently skipped rather
                // than reported.
                if (item != null && DateTime.TryParse(item.Value, out DateTime dataSort))
                {
                    item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "AZ01010038");
                    if (item != null && DateTime.TryParse(item.Value, out DateTime ksDate))
                    {
                        // Only the date parts are compared, so times are ignored. A validity date
                        // three days after the deadline's day fails; one four days after passes.
                        if (dataSort.Date.AddDays(4) > ksDate.Date)
                        {
                            // Failure text comes from the validation config for the column. A
                            // lookup problem message is appended first, then the column's
                            // formatted description when it is found.
                            enumData = CheckHelper.GetColumnValidateData("AZ01010038", validateConfig, out msg);
                            if (!string.IsNullOrEmpty(msg))
                                errMsg.AppendLine(msg);
                            if (enumData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2"));
                            err = false;
                        }
                    }
                }

                //要求投标保证金时，退还截止时间和投标保证金形式必填
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "AZ01010044" && c.Value == "是") > 0)
                {
                    // Deposit refund deadline and deposit form become mandatory only when the
                    // deposit item is "是".
                    CheckSjxBwk("AZ01010045", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("AZ01020073", dataList, validateConfig, ref errMsg, ref err);
                }

                //举报方式
                CheckEnumMultiple("AZ01020060", "B.3.18", validateConfig, dataList, ref errMsg, ref err);

                //投标人勘察资质要求：发布机构、类别、等级须符合企业资质标准；
                //同一逻辑分组内同一机构发布的资质，企业资质标准版本应相同
                KCZZHelper kcFind = new KCZZHelper();
                // Every table with this code is walked, so the data may hold more than one such
                // table.
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "AZ01010026").ToList();
                string zzbzfbjgmc = "";
                string zclb = "";
                string zzdj = "";
                foreach (var sjh in xmllist)
                {
                    foreach (var sjhdrow in sjh.Elements("数据行子目"))
                    {
                        // Values are reset per row, so a missing column is checked as an empty
                        // string instead of carrying over the previous row's value.
                        zzbzfbjgmc = "";
                        zclb = "";
                        zzdj = "";
                        item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "AZ0101002602");
                        if (item != null)
                            zzbzfbjgmc = item.Value;
                        item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "AZ0101002603");
                        if (item != null)
                            zclb = item.Value;
                        item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "AZ0101002604");
                        if (item != null)
                            zzdj = item.Value;
                        // Each failing row adds its own line, so three bad rows produce three
                        // identical messages.
                        if (!kcFind.FindZZ(zzbzfbjgmc, zclb, zzdj, true))
                        {
                            errMsg.AppendLine("数据表【投标人勘察资质要求-资质要求（AZ01010026）】下的数据列【资质标准发布机构名称（AZ0101002602）】、【类别（AZ0101002603）】、【等级（AZ0101002604）】对应关系不符合企业资质标准");
                            err = false;
                        }
                    }
                }
                // 与勘察设计合并的同一规则一样，只提示，不置检验失败
                CheckHelper.CheckZzbb(dataList, errMsg, "AZ01010026", "B.3.7");

                //项目勘察负责人资格要求：发布机构、类别须符合勘察工程师资格标准
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "AZ01010032").ToList();
                foreach (var sjh in xmllist)
                {
                    foreach (var sjhdrow in sjh.Elements("数据行子目"))
                    {
                        zzbzfbjgmc = "";
                        zclb = "";
                        item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "AZ0101003202");
                        if (item != null)
                            zzbzfbjgmc = item.Value;
                        item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "AZ0101003203");
                        if (item != null)
                            zclb = item.Value;
                        // The engineer qualification table has no grade column, so an empty grade
                        // and false are passed, unlike the call for the company qualification
                        // table.
                        if (!kcFind.FindZZ(zzbzfbjgmc, zclb, "", false))
                        {
                            errMsg.AppendLine("数据表【项目勘察负责人资格要求-资格要求（AZ01010032）】下的数据列【资格标准发布机构名称（AZ0101003202）】、【类别（AZ0101003203）】对应关系不符合勘察工程师资格标准");
                            err = false;
                        }
                    }
                }

                //拟采用评标办法各数据表与应用文本比对
                string dataVersion = packInfo.verInfo.dataVersion;
                // The helper is built with the package's data version, and most of its checks take
                // that version again.
                BidScoringHelper kcPfbz = new BidScoringHelper(dataVersion);
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "AP010001").ToList();
                // Each evaluation table is extracted by code even when absent, giving an empty
                // list. The helper returns an empty string when there is nothing to report, and
                // AppendPbbfMsg turns anything else into a failure headed by the table name.
                msg = kcPfbz.CheckTechnicalRejection(xmllist);
                AppendPbbfMsg("技术标否决投标评审表（AP010001）", msg, errMsg, ref err);
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "AP010002").ToList();
                msg = kcPfbz.CheckTechnicalScoringLargeBidders(xmllist, dataVersion);
                AppendPbbfMsg("技术标评分细则（有效投标人大于5家）（AP010002）", msg, errMsg, ref err);
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "AP010005").ToList();
                msg = kcPfbz.CheckTechnicalScoringSmallBidders(xmllist, dataVersion);
                AppendPbbfMsg("技术标评分细则（有效投标人小于等于5家）（AP010005）", msg, errMsg, ref err);
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "AP010003").ToList();
                msg = kcPfbz.CheckCommercialRejection(xmllist, dataVersion);
                AppendPbbfMsg("商务标否决投标评审表（AP010003）", msg, errMsg, ref err);
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "AP010004").ToList();
                msg = kcPfbz.CheckCommercialScoring(xmllist, dataVersion);
                AppendPbbfMsg("商务标评分细则（AP010004）", msg, errMsg, ref err);
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "AP010006").ToList();
                msg = kcPfbz.CheckCreditScoring(xmllist, dataVersion);
                AppendPbbfMsg("信用评价评分细则（AP010006）", msg, errMsg, ref err);
            }
            else if (packInfo.PackageType == WjType.ATB)
            {
                //授权代理人、投标人成员、拟任项目负责人的身份证号码
                if (!CheckOtherBussinessKCSJ.CheckSfzCdForSjx("AT01030016", "AT01030017", dataList, validateConfig, errMsg))
                    err = false;
                // Both tables are checked the same way: the second argument is the ID-type column
                // and the third the ID-number column, matched per row.
                if (!CheckOtherBussinessKCSJ.CheckSfzCdForSjb("AT01060001", "AT0106000105", "AT0106000106", dataList, validateConfig, errMsg))
                    err = false;
                if (!CheckOtherBussinessKCSJ.CheckSfzCdForSjb("AT01060024", "AT0106002405", "AT0106002406", dataList, validateConfig, errMsg))
                    err = false;

                //授权代理人的各项其中一个有值时，其他项必填
                var dlrCodes = new List<string>() { "AT01030015", "AT01030017", "AT01030016" };
                // The rule fails only when at least one of the three items is non-empty and at
                // least one is present but empty. An item with no element at all counts as
                // neither, so it cannot trigger the failure on its own.
                if (dataList.Count(c => c.Name == "数据项子目" && dlrCodes.Contains(c.Attribute("数据项代码").Value) && !string.IsNullOrEmpty(c.Value)) > 0 &&
                    dataList.Count(c => c.Name == "数据项子目" && dlrCodes.Contains(c.Attribute("数据项代码").Value) && string.IsNullOrEmpty(c.Value)) > 0)
                {
                    errMsg.AppendLine("当数据项【授权代理人姓名（AT01030015）】、【授权代理人身份证件号码（AT01030017）】、【授权代理人证件类型（AT01030016）】其中一个有值时，其他项必填。");
                    err = false;
                }

                //投标报价大写须为小写金额的大写形式之一
                decimal ys = 0;
                // ys stays 0 when the numeric price is missing or empty, so a written-out amount
                // is then compared against the forms of zero.
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "AT01020009");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                    ys = decimal.Parse(item.Value);
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "AT01020008");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                {
                    // The written-out amount must be one of the forms produced for the number; an
                    // empty written-out amount skips the check.
                    if (!CheckHelper.GetUpperFromDecimal(ys).Contains(item.Value))
                    {
                        enumData = CheckHelper.GetColumnValidateData("AT01020008", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                            errMsg.AppendLine(msg);
                        if (enumData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }

                // 投标人成员。其中牵头单位有且只有一家
                if (dataList.Count(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "AT01060001") != 1)
                {
                    // Zero tables and duplicate tables are both reported with the same message.
                    errMsg.AppendLine("数据表【投标人成员名单（AT01060001）】 需必填 且唯一");
                    err = false;
                }
                else
                {
                    // First is safe here because the count above is exactly one.
                    item = dataList.First(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "AT01060001");
                    if (item.Elements("数据行子目").Count() == 0)
                    {
                        errMsg.AppendLine("数据表【投标人成员名单（AT01060001）】 需必填");
                        err = false;
                    }
                    else
                    {
                        var tbdwList = new List<string>();
                        // ltdwcs counts rows whose lead column is "是". tbdwList collects distinct
                        // credit codes and is later used as the member count.
                        int ltdwcs = 0;
                        foreach (var rows in item.Elements("数据行子目"))
                        {
                            // Rows without a credit-code column add nothing to tbdwList, so they
                            // do not count toward the member total.
                            if (rows.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "AT0106000107" && p.Value == "是") > 0)
                                ltdwcs = ltdwcs + 1;
                            //同一文档中，不允许重复
                            foreach (var rs in rows.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "AT0106000103"))
                            {
                                // A repeated code is reported each time it repeats and is not
                                // added again. Two rows sharing one code therefore count as a
                                // single member in the checks below.
                                if (tbdwList.Contains(rs.Value))
                                {
                                    errMsg.AppendLine("数据表【投标人成员名单（AT01060001）】下的数据列【统一社会信用代码（AT0106000103）】存在重复的值");
                                    err = false;
                                }
                                else
                                    tbdwList.Add(rs.Value);
                            }
                        }
                        // Example: with "是", two rows with different codes and one marked lead
                        // pass. One row, or two rows with the same code, fail the "more than one"
                        // rule; no marked lead fails the lead rule.
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "AT01040021" && c.Value == "是") > 0)
                        {
                            if (tbdwList.Count < 2)
                            {
                                errMsg.AppendLine("当【是否联合体】（AT01040021）的值为是时,数据表【投标人成员名单（AT01060001）】下的数据数需大于一条");
                                err = false;
                            }
                            if (ltdwcs == 0)
                            {
                                errMsg.AppendLine("当【是否联合体】（AT01040021）的值为是时,数据表【投标人成员名单（AT01060001）】下需有牵头单位");
                                err = false;
                            }
                        }
                        else if (tbdwList.Count > 1)
                        {
                            // Without a consortium, more than one distinct credit code is an
                            // error.
                            errMsg.AppendLine("当【是否联合体】（AT01040021）的值为否时,数据表【投标人成员名单（AT01060001）】下的数据数只能有一条");
                            err = false;
                        }
                        // This runs whether or not the bid is a consortium, so two marked leads
                        // always fail.
                        if (ltdwcs > 1)
                        {
                            errMsg.AppendLine("数据表【投标人成员名单（AT01060001）】下的数据列【是否牵头单位（AT0106000107）】牵头单位不能超过一家");
                            err = false;
                        }
                    }
                }

                //勘察费投标报价明细表：计费项目须符合计费项目编码标准，费用应等于数量与单价的乘积
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "AT01070043").ToList();
                // Per-row fee problems go into feeMsg first, so they can be reported together
                // under one table heading.
                FeeItemHelper feeHelper = new FeeItemHelper();
                KCJfxmInfo feeItem = null;
                StringBuilder feeMsg = new StringBuilder();
                decimal calcCost;
                foreach (var sjh in xmllist)
                {
                    foreach (var sjhdrow in sjh.Elements("数据行子目"))
                    {
                        feeItem = new KCJfxmInfo();
                        // First throws when a column is missing, and Convert.ToDecimal throws on
                        // non-numeric text. Nothing here catches these, so every row must carry
                        // all seven columns with numeric quantity, unit price and cost.
                        feeItem.Code = sjhdrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AT0107004302").Value;
                        feeItem.ItemName = sjhdrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AT0107004303").Value;
                        feeItem.Unit = sjhdrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AT0107004305").Value;
                        feeItem.Remark = sjhdrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AT0107004304").Value;
                        feeItem.Quantity = Convert.ToDecimal(sjhdrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AT0107004306").Value);
                        feeItem.UnitPrice = Convert.ToDecimal(sjhdrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AT0107004307").Value);
                        feeItem.Cost = Convert.ToDecimal(sjhdrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "AT0107004308").Value);
                        // CheckJfxm appends its own findings about code, name, unit and remark to
                        // feeMsg.
                        feeHelper.CheckJfxm(feeItem, feeMsg);
                        // The product is rounded to two decimals with halves away from zero. For
                        // example, 3 × 12.345 = 37.035 rounds to 37.04, so a stated cost of 37.03
                        // is reported.
                        calcCost = decimal.Round(feeItem.Quantity * feeItem.UnitPrice, 2, MidpointRounding.AwayFromZero);
                        if (calcCost != feeItem.Cost)
                        {
                            feeMsg.AppendLine(string.Format("编码为“{0}”的计费项目下【费用（元）（AT0107004308）】的值（{1}）应等于【数量（AT0107004306）】和 【单价（元）（AT0107004307）】两项的值的乘积（{2}）", feeItem.Code, feeItem.Cost, calcCost));
                        }
                    }
                }
                // The heading is written once, followed by every collected row message.
                if (feeMsg.Length > 0)
                {
                    errMsg.AppendLine("数据表【勘察费投标报价明细表（AT01070043）】下的数据校验不通过：");
                    errMsg.Append(feeMsg.ToString());
                    err = false;
                }
            }

            // The return code is derived only from err, and the details are left in errMsg.
            return err ? "000" : "B002";
        }

        /// <summary>
        /// 检验投标项目信息壳报文的交易平台信息
        /// </summary>
        /// <param name="xmlStream">投标的项目信息壳文件流</param>
        /// <param name="packInfo">文件包信息</param>
        /// <param name="packPath">文件包本地路径</param>
        /// <param name="err">是否有错误</param>
        /// <param name="msg">检验失败原因</param>
        /// <returns>错误代码</returns>
        public static string CheckXmyzx(Stream xmlStream, PackageInfo packInfo, string packPath, out bool err, out string msg)
        {
            // For a bid, the tender XML's version, registration number, section number and deposit
            // form are read before the stream is parsed. The bid shell is then compared against
            // them. For a tender package nothing is compared, so the method returns "000" once the
            // stream parses.
            err = true;
            msg = "";
            StringBuilder errMsg = new StringBuilder();
            // The stream is rewound, so it can be parsed from the start even if it was read before
            // this call.
            xmlStream.Seek(0, SeekOrigin.Begin);
            xmlStream.Position = 0;
            XElement item = null;
            XmxxInfo xmxxInfo = new XmxxInfo();
            string zbbjbh = "";
            string zbdh = "";
            string version = "";
            var isTbbh = false;
            if (packInfo.PackageType == WjType.ATB)
            {
                // The tender XML is looked for only directly inside this folder. A missing folder
                // gives an empty file list.
                var fileList = Directory.Exists(packPath + "\\zbwj\\勘察电子招标正文") ? Directory.GetFiles(packPath + "\\zbwj\\勘察电子招标正文") : new string[0];
                // Matching is case-insensitive and takes the first file whose name ends with
                // "zb.xml".
                var zbFile = fileList.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));
                if (fileList.Length == 0)
                {
                    errMsg.AppendLine("勘察电子招标文件中勘察电子招标XML数据文件不存在");
                    err = false;
                }
                try
                {
                    // Any failure while loading or reading is caught below and reported. zbbjbh
                    // and zbdh then stay empty, and isTbbh stays false.
                    var xmlObji = XElement.Load(zbFile);
                    version = xmlObji.Attribute("标准文本版本号").Value;
                    //报建编号
                    item = xmlObji.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "AZ01000001");
                    if (item != null)
                        zbbjbh = item.Value;
                    //标段号
                    item = xmlObji.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "AZ01000002");
                    if (item != null)
                        zbdh = item.Value;
                    //投标保证金形式
                    item = xmlObji.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "AZ01020073");
                    if (item != null)
                        isTbbh = item.Value == "投标保函";
                }
                catch (Exception ex)
                {
                    errMsg.AppendLine("读取勘察招标电子文件中勘察电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message);
                    err = false;
                }
            }
            // Unlike the tender file, exceptions while parsing the shell are not caught. The
            // finally block only clears the parsed tree.
            using (XmlReader xmlReader = XmlReader.Create(xmlStream))
            {
                XElement sjh = XElement.Load(xmlReader);
                try
                {
                    xmxxInfo.version = new VerInfo();
                    // The shell's version is stored in xmxxInfo, and the tender-side version stays
                    // in the local version.
                    xmxxInfo.version.dataVersion = sjh.Attribute("标准文本版本号").Value;

                    // The same field positions carry AZ codes in tender shells and AT codes in bid
                    // shells.
                    item = sjh.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == (packInfo.PackageType == WjType.AZB ? "AZ01000001" : "AT01000001"));
                    if (item != null)
                        xmxxInfo.ReportCode = item.Value;
                    item = sjh.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == (packInfo.PackageType == WjType.AZB ? "AZ01000002" : "AT01000002"));
                    if (item != null)
                        xmxxInfo.BidSectionNo = item.Value;

                    if (packInfo.PackageType == WjType.ATB)
                    {
                        //是否为投标保函须与招标文件的投标保证金形式一致
                        item = sjh.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "AT01050051");
                        // A missing AT01050051 item counts as "否".
                        var isBh = item != null && item.Value == "是";
                        // The two branches make the flag agree both ways. For example, a "投标保函"
                        // deposit form with flag "否" fails, and another form with flag "是" also
                        // fails.
                        if (isTbbh && !isBh)
                        {
                            errMsg.AppendLine("当招标文件【投标保证金形式（AZ01020073）】的值为“投标保函”时，数据项【是否为投标保函（AT01050051）】的值必为“是”。");
                            err = false;
                        }
                        else if (!isTbbh && isBh)
                        {
                            errMsg.AppendLine("当招标文件【投标保证金形式（AZ01020073）】的值不为“投标保函”时，数据项【是否为投标保函（AT01050051）】的值必为“否”。");
                            err = false;
                        }

                        if (isTbbh)
                        {
                            // A guarantee file is recognised by an attachment row whose name
                            // column equals "投标保函" exactly, in any AT01110046 table.
                            var hasFile = sjh.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "AT01110046")
                                .SelectMany(c => c.Elements("数据行子目"))
                                .Any(r => r.Elements("数据列子目").Any(p => p.Attribute("数据列代码").Value == "AT0111004602" && p.Value == "投标保函"));
                            if (!hasFile)
                            {
                                errMsg.AppendLine("当招标文件【投标保证金形式（AZ01020073）】的值为“投标保函”时，数据表【投标文件附件（AT01110046）】件中必须包含附件名称为“投标保函”的 PDF 文件。");
                                err = false;
                            }
                        }
                    }
                }
                finally
                {
                    // The tree is emptied in finally, so it is cleared even when reading an
                    // attribute throws.
                    sjh.RemoveAll();
                    sjh = null;
                }
            }
            if (packInfo.PackageType == WjType.ATB)
            {
                // The version rule is skipped when either version is empty, which includes a
                // tender file that failed to load.
                if (!string.IsNullOrEmpty(version) && !string.IsNullOrEmpty(xmxxInfo.version.dataVersion))
                {
                    // 为null则严格相等；为空则投标文件版本不低于招标文件；否则招标文件版本须在列表内
                    var lstVer = VerConfigKc.GetFileVersionForCheckTbwjAndZbwjAgreement(xmxxInfo.version.dataVersion);
                    if (lstVer == null)
                    {
                        if (version != xmxxInfo.version.dataVersion)
                        {
                            errMsg.AppendLine(string.Format("投标文件的标准文本版本号（{0}）与选入的招标文件的标准文本版本号（{1}）需保持一致", xmxxInfo.version.dataVersion, version));
                            err = false;
                        }
                    }
                    else if (lstVer.Count == 0)
                    {
                        if (CheckHelper.FileVersionDbForYs(xmxxInfo.version.dataVersion, version) < 0)
                        {
                            errMsg.AppendLine(string.Format("投标文件的标准文本版本号（{0}）不能低于选入的招标文件的标准文本版本号（{1}）", xmxxInfo.version.dataVersion, version));
                            err = false;
                        }
                    }
                    else if (!lstVer.Contains(version))
                    {
                        errMsg.AppendLine(string.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", version, xmxxInfo.version.dataVersion, string.Join("、", lstVer)));
                        err = false;
                    }
                }

                // Plain string comparison, so case or surrounding spaces count as a mismatch. When
                // the tender file was unreadable, any non-empty bid value is reported here.
                if (xmxxInfo.ReportCode != zbbjbh)
                {
                    errMsg.AppendLine(string.Format("数据项【报建编号AT01000001（{0}）】 与选入的招标文件下数据项【报建编号AZ01000001（{1}）】不一致", xmxxInfo.ReportCode, zbbjbh));
                    err = false;
                }
                if (xmxxInfo.BidSectionNo != zbdh)
                {
                    errMsg.AppendLine(string.Format("数据项【标段号AT01000002（{0}）】 与选入的招标文件下数据项【标段号AZ01000002（{1}）】不一致", xmxxInfo.BidSectionNo, zbdh));
                    err = false;
                }
            }
            // All collected lines are returned as one string, and the code again depends only on
            // err.
            msg = errMsg.ToString();
            return err ? "000" : "B002";
        }

        /// <summary>
        /// 检验文件名称和文件夹命名是否符合规范
        /// </summary>
        /// <param name="dataList">文件的数据信息</param>
        /// <param name="packInfo">文件包信息</param>
        /// <param name="dstPath">文件包解压之后的路径</param>
        /// <param name="err">是否有错误</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>错误代码</returns>
        public string CheckFileName(List<XElement> dataList, PackageInfo packInfo, string dstPath, out bool err, out StringBuilder errMsg)
        {
            // Registration and section numbers are read first because they prefix every required
            // file name. The attachment table is gathered before the directory walk because one
            // optional folder is checked against it.
            err = true;
            errMsg = new StringBuilder();
            XElement item = null;
            string bjbh = "";
            string bdh = "";
            bool isTb = packInfo.PackageType == WjType.ATB;
            //报建编号
            item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == (isTb ? "AT01000001" : "AZ01000001"));
            // Missing items leave bjbh or bdh empty, so expected names then lack that prefix.
            if (item != null)
                bjbh = item.Value;
            //标段号
            item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == (isTb ? "AT01000002" : "AZ01000002"));
            if (item != null)
                bdh = item.Value;

            // The attachment table codes double as column prefixes. For example, "AT01110046" +
            // "02" is the file-name column.
            string tableCode = isTb ? "AT01110046" : "AZ01070087";
            string tableName = isTb ? "投标文件附件" : "招标文件附件";
            //附件数据表：序号、文件名称、文件格式
            List<OtherFileInfo> oFileInfo = new List<OtherFileInfo>();
            OtherFileInfo oFile = null;
            int num = 0;
            foreach (var sjh in dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode))
            {
                foreach (var sjhdrow in sjh.Elements("数据行子目"))
                {
                    oFile = new OtherFileInfo();
                    item = sjhdrow.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == tableCode + "01");
                    // A missing or non-numeric sequence number leaves SequenceNumber at its
                    // default.
                    if (item != null && int.TryParse(item.Value, out num))
                        oFile.SequenceNumber = num;
                    item = sjhdrow.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == tableCode + "02");
                    if (item != null)
                        oFile.FileName = item.Value;
                    item = sjhdrow.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == tableCode + "03");
                    if (item != null)
                        oFile.FileFormat = item.Value;
                    oFileInfo.Add(oFile);
                }
            }
            string path = "";
            // The expected directory list, and the files required in each directory, come from
            // this call for the given package.
            var verifyInfo = CheckHelper.GetVerifyInfo(packInfo);
            // Only first-level folders are listed here. Loose files at the package root are not
            // checked by this method.
            List<string> folders = Directory.GetDirectories(dstPath).ToList();
            List<FileInfo> files = null;
            foreach (var dir in verifyInfo.DirectoryList)
            {
                // Folder names must match exactly, including case.
                path = folders.FirstOrDefault(c => Path.GetFileName(c) == dir.Name);
                if (dir.Required)//必要项
                {
                    if (string.IsNullOrEmpty(path))
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                        err = false;
                    }
                    files = new List<FileInfo>();
                    if (!string.IsNullOrEmpty(path))
                        files = new DirectoryInfo(path).GetFiles("*.*", SearchOption.AllDirectories).ToList();
                    if (dir.FileList != null && dir.FileList.Count > 0)
                    {
                        foreach (var file in dir.FileList)
                        {
                            if (file.Required)
                            {
                                if (string.IsNullOrEmpty(path))
                                {
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】未找到");
                                    err = false;
                                }
                                else if (files.Count(c => c.Name.ToUpper() == (bjbh + bdh + file.Name + file.Extension).ToUpper()) == 0)
                                {
                                    // The expected name is bjbh, then bdh, then file.Name, then
                                    // file.Extension, compared without regard to case. For
                                    // example, "P1" + "02" + "abc" + ".xml" expects "P102abc.xml".
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】名称错误，标准的名称格式应为：“招标项目编号”+“" + file.Name + "”，扩展名为" + file.Extension);
                                    err = false;
                                }
                            }
                        }
                        // Any file in a required folder that matches no configured name is
                        // rejected. This runs only when the folder has a configured file list.
                        foreach (var fileInfo in files)
                        {
                            if (dir.FileList.Count(c => fileInfo.Name.ToUpper() == (bjbh + bdh + c.Name + c.Extension).ToUpper()) == 0)
                            {
                                errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + fileInfo.Name + "】不是规定的文件");
                                err = false;
                            }
                        }
                    }
                }
                else if (dir.Name == "其他附件资料文件")
                {
                    //附件文件夹中的文件与附件数据表须一一对应
                    files = new List<FileInfo>();
                    // A missing folder is only an error when the attachment table lists at least
                    // one file.
                    if (oFileInfo.Count > 0 && string.IsNullOrEmpty(path))
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                        err = false;
                    }
                    if (!string.IsNullOrEmpty(path))
                        files = new DirectoryInfo(path).GetFiles("*.*", SearchOption.AllDirectories).ToList();
                    // Expected names are FileName + "." + FileFormat, upper-cased. A row with "说明"
                    // and "pdf" matches a file named "说明.PDF" or "说明.pdf". Except also removes
                    // duplicates, so two rows naming the same file need only one file on disk.
                    var ylczwj = oFileInfo.Select(c => (c.FileName + "." + c.FileFormat).ToUpper()).Except(files.Select(c => c.Name.ToUpper())).ToList();
                    // The reverse difference reports files on disk that no table row names.
                    var zbwjml = files.Select(c => c.Name.ToUpper()).Except(oFileInfo.Select(c => (c.FileName + "." + c.FileFormat).ToUpper())).ToList();
                    foreach (var xh in ylczwj)
                    {
                        errMsg.AppendLine("数据表【" + tableName + "（" + tableCode + "）】中规定的文件【" + xh + "】未在文件夹【" + dir.Name + "】中找到");
                        err = false;
                    }
                    foreach (var zb in zbwjml)
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + zb + "】未在数据表【" + tableName + "（" + tableCode + "）】中规定");
                        err = false;
                    }
                }
                //文件夹下只允许与其同名的子文件夹
                if (!string.IsNullOrEmpty(path))
                {
                    // This applies to every configured folder that exists, including optional ones
                    // whose files are not otherwise checked.
                    foreach (var dir1 in Directory.GetDirectories(path))
                    {
                        if (Path.GetFileName(dir1) != dir.Name)
                        {
                            errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件夹【" + Path.GetFileName(dir1) + "】不是规定的文件夹");
                            err = false;
                        }
                    }
                }
            }
            //目录下不能含有非规定的文件夹
            foreach (var floder in folders)
            {
                // Root folders not in the configured list are reported, whether or not they
                // contain files.
                if (verifyInfo.DirectoryList.Count(c => c.Name == Path.GetFileName(floder)) == 0)
                {
                    errMsg.AppendLine("文件夹【" + Path.GetFileName(floder) + "】不是规定的文件夹");
                    err = false;
                }
            }

            // All folder and file rules run before the result is decided, so errMsg lists every
            // problem found.
            return err ? "000" : "B002";
        }

        /// <summary>
        /// 评标办法数据表比对结果不为空时，记录在该数据表下
        /// </summary>
        private static void AppendPbbfMsg(string tableName, string msg, StringBuilder errMsg, ref bool err)
        {
            // A non-empty result from a BidScoringHelper check marks the package as failed. The
            // helper's text is appended as-is under a heading, so it is expected to end with its
            // own line breaks.
            if (!string.IsNullOrEmpty(msg))
            {
                errMsg.AppendLine("数据表【" + tableName + "】下的数据校验不通过：");
                errMsg.Append(msg);
                err = false;
            }
        }

        /// <summary>
        /// 检验当前数据项值是否在局部枚举中
        /// </summary>
        private void CheckEnumMultiple(string code, string mjbh, ValidateConfig validateConfig, List<XElement> dataList, ref StringBuilder errMsg, ref bool err)
        {
            // The allowed values come from the enum list whose Id equals mjbh.
            List<string> dicList = validateConfig.EnumDataList.Where(p => p.Id == mjbh).FirstOrDefault().valueList.Select(c => c.Value).ToList();
            string msg = "";
            XElement item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code);
            if (item != null && !string.IsNullOrEmpty(item.Value))
            {
                var selValue = item.Value.Split(',').ToList();
                // The value is treated as a comma-separated multi-choice. It fails if any part is
                // not in the list or any part repeats; for example, "甲,乙,甲" fails on the repeat.
                // An empty or missing item is not checked.
                if (selValue.Any(c => !dicList.Contains(c)) || selValue.Count != selValue.Distinct().Count())
                {
                    Data enumData = CheckHelper.GetColumnValidateData(code, validateConfig, out msg);
                    if (!string.IsNullOrEmpty(msg))
                        errMsg.AppendLine(msg);
                    if (enumData != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2"));
                    err = false;
                }
            }
        }

        /// <summary>
        /// 检验数据项不能为空，为空则记录检验失败原因
        /// </summary>
        private void CheckSjxBwk(string code, List<XElement> dataList, ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)
        {
            string msg = "";
            // The rule passes if any element with this code has a non-empty value. A missing item
            // and an empty item both fail the same way.
            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code && !string.IsNullOrEmpty(c.Value)) == 0)
            {
                Data enumData = CheckHelper.GetColumnValidateData(code, validateConfig, out msg);
                if (!string.IsNullOrEmpty(msg))
                    errMsg.AppendLine(msg);
                if (enumData != null)
                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2"));
                err = false;
            }
        }
    }
}
