/*
 * Checks a tender package's XML data and extracted folder tree against cross-field rules, and also
 * reads the package's signers out of that data. The caller passes the package's elements as one
 * flat list, and every check finds elements by the code attribute on 数据项子目 items or on
 * 数据表子目/数据行子目/数据列子目 tables. Messages go into a StringBuilder, and failure is reported as "B002"
 * versus "000". CheckOther runs the checks for the package type first, then the static version
 * helpers selected by the template version, and folds their returned text into its own buffer.
 * CheckFileName compares the folder tree with the layout from CheckHelper.GetVerifyInfo. Shared
 * helpers check organisation codes and identity-number lengths.
 */
using Selrivik.EbidFile.Business;
using Selrivik.EbidFile.Dict;
using Selrivik.EbidFile.Helper;
using Selrivik.EbidFile.ValidateData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// Implements ICheckOther and keeps no instance state, because each public method builds its
    /// own message buffer, so one instance can serve many packages. The instance methods decide
    /// pass or fail themselves. The static version helpers only return the messages they collected,
    /// and CheckOther decides the outcome from whether that text is empty.
    /// </summary>
    public class CheckOtherBussiness : ICheckOther
    {
        /// <summary>
        /// Message appended by the two organisation-code helpers when a non-empty value is neither
        /// 18 nor 10 characters long. When configuration for the item or column is found, the
        /// formatted rule text is placed in front of it.
        /// </summary>
        public const string Error_LENGTH_JGDMORXYDM = "填写统一社会信用代码时，该数据项的值为18位数字，如“000000000000000000”；填写组织机构代码时，该数据项的值为为含有“-”的字符串，如“00000000-0”";

        /// <summary>
        /// 查询签字人信息
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="packInfo"></param>
        /// <param name="isNoZbr">是否招标代理，即是否无招标人签字</param>
        /// <returns></returns>
        public List<SignerInfo> GetLstSigner(List<XElement> dataList, PackageInfo packInfo, bool isNoZbr)
        {
            // Builds the signer list by package type, and any other type returns an empty list.
            // Lookups read the code attribute directly, so every 数据项子目 in dataList needs a 数据项代码
            // attribute and every 数据表子目 a 数据表代码 attribute, or the lambdas throw when they reach
            // one without it. SignerIdentifier and SignaturePosition are set to empty strings for
            // every entry made here.
            List<SignerInfo> lstSignerInfo = new List<SignerInfo>();
            XElement item = null;
            XElement item2 = null;
            if (packInfo.PackageType == WjType.FZB)
            {
                // First FZB signer: the FZ020006 item, typed 企业. Its display-name attribute
                // becomes the signing method and its text becomes the signer name, and FZ020084,
                // when present, supplies its code. Without FZ020006 no entry is added, even if
                // FZ020084 exists.
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020006");
                if (item != null)
                {
                    SignerInfo signerInfo = new SignerInfo();
                    signerInfo.SigningMethod = item.Attribute("数据项名称").Value;
                    signerInfo.SignerName = item.Value;
                    item2 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020084");
                    if (item2 != null) signerInfo.SignerCode = item2.Value;
                    signerInfo.SignerIdentifier = "";
                    signerInfo.SignerType = "企业";
                    signerInfo.SignaturePosition = "";
                    lstSignerInfo.Add(signerInfo);
                }
                // FZ020016 produces two entries in this order: a 企业 signer coded by FZ020085, then
                // a 个人 signer affiliated to that same company. Without FZ020016 neither entry is
                // produced.
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020016");
                if (item != null)
                {
                    SignerInfo signerInfo = new SignerInfo();
                    signerInfo.SigningMethod = item.Attribute("数据项名称").Value;
                    signerInfo.SignerName = item.Value;
                    item2 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020085");
                    if (item2 != null) signerInfo.SignerCode = item2.Value;
                    signerInfo.SignerIdentifier = "";
                    signerInfo.SignerType = "企业";
                    signerInfo.SignaturePosition = "";
                    lstSignerInfo.Add(signerInfo);

                    // The personal signer copies the company name and credit code from the
                    // enterprise entry just built. item2 still holds the FZ020085 element at this
                    // point, so these lines must stay before item2 is reused for FZ020017.
                    SignerInfo signerInfoZb = new SignerInfo();
                    signerInfoZb.AffiliatedCompanyName = item.Value;
                    if (item2 != null) signerInfoZb.AffiliatedCreditCode = item2.Value;

                    // When FZ020017 is present it names the person and supplies the method from
                    // its display name. When it is absent the name stays unset and the fixed
                    // method string is used.
                    item2 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020017");
                    if (item2 != null)
                    {
                        signerInfoZb.SignerName = item2.Value;
                        signerInfoZb.SigningMethod = item2.Attribute("数据项名称").Value;
                    }
                    else
                    {
                        signerInfoZb.SigningMethod = "招标项目负责人";
                    }
                    signerInfoZb.SignerIdentifier = "";

                    // The personal signer's code comes from FZ020083, which is separate from the
                    // company code taken from FZ020085.
                    item2 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020083");
                    if (item2 != null) signerInfoZb.SignerCode = item2.Value;
                    signerInfoZb.SignerType = "个人";
                    signerInfoZb.SignaturePosition = "";
                    lstSignerInfo.Add(signerInfoZb);
                }
            }
            else if (packInfo.PackageType == WjType.FTB)
            {
                // FTB signers come from table FT030014, and only the first such table is read.
                // Each 数据行子目 row yields two entries: the bidder company (企业) followed by its
                // representative (个人). A table with 3 rows therefore returns 6 signers in company,
                // person, company, person order.
                item = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT030014");
                if (item != null)
                {
                    IEnumerable<XElement> elements = item.Elements("数据行子目");
                    XElement xElement = null;
                    foreach (XElement element in elements)
                    {
                        SignerInfo signerInfo = new SignerInfo();
                        signerInfo.SigningMethod = "投标人";

                        // Column FT03001403 gives the company name and FT03001402 its code. A
                        // missing column leaves the field null instead of failing.
                        xElement = element.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT03001403");
                        if (xElement != null) signerInfo.SignerName = xElement.Value;
                        signerInfo.SignerIdentifier = "";

                        xElement = element.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT03001402");
                        if (xElement != null) signerInfo.SignerCode = xElement.Value;
                        signerInfo.SignerType = "企业";
                        signerInfo.SignaturePosition = "";
                        lstSignerInfo.Add(signerInfo);//添加投标单位签名行

                        //添加投标人法定代表人签名行
                        signerInfo = new SignerInfo();
                        // The representative entry looks up the same company columns again to fill
                        // its affiliated fields, and the company name is then used as a prefix of
                        // the signing method.
                        xElement = element.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT03001403");
                        if (xElement != null) signerInfo.AffiliatedCompanyName = xElement.Value;

                        xElement = element.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT03001402");
                        if (xElement != null) signerInfo.AffiliatedCreditCode = xElement.Value;

                        xElement = element.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT03001405");
                        if (xElement != null)
                        {
                            signerInfo.SignerName = xElement.Value;
                            // The method is the company name followed by the column's display
                            // name, or the display name alone when the company column was missing.
                            // For example, company "C" with column name "N" gives "CN".
                            signerInfo.SigningMethod = signerInfo.AffiliatedCompanyName == null ? xElement.Attribute("数据列名称").Value : signerInfo.AffiliatedCompanyName + xElement.Attribute("数据列名称").Value;
                        }
                        else
                        {
                            // Without FT03001405 the signer name stays unset, and the fixed role
                            // string is used with the same company-prefix rule.
                            signerInfo.SigningMethod = signerInfo.AffiliatedCompanyName == null ? "法定代表人" : signerInfo.AffiliatedCompanyName + "法定代表人";
                        }
                        signerInfo.SignerIdentifier = "";
                        // The representative's own code comes from FT03001407, which is separate
                        // from the company code in FT03001402.
                        xElement = element.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT03001407");
                        if (xElement != null) signerInfo.SignerCode = xElement.Value;
                        signerInfo.SignerType = "个人";
                        signerInfo.SignaturePosition = "";
                        lstSignerInfo.Add(signerInfo);
                    }
                }
            }
            return lstSignerInfo;
        }

        /// <summary>
        /// 自定义验证
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <param name="validateConfig_Pbbf"></param>
        /// <param name="packInfo"></param>
        /// <returns></returns>
        public string CheckOther(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo, out bool err, out StringBuilder errMsg, out bool isNotZbr)
        {
			// Runs the custom checks. err starts true and each failed check sets it false; a
			// failure never stops the later checks, so errMsg collects every problem in one pass.
			// isNotZbr is set false here and no path below changes it. The return value mirrors
			// err: "B002" when anything failed, "000" otherwise.
			isNotZbr = false;
            err = true;
            errMsg = new StringBuilder();
            Data columnData = null;
            List<XElement> lstEle = null;
            XElement ele = null;
            string errStr = "";
            List<string> lstValue = null;
            bool isExec = true;

			// FZB checks cover conditional required items, the FZ020095 token list and enterprise
			// qualifications. FTB checks cover identity numbers, ID agreement across tables,
			// bidder count and name length. Any other package type goes straight to the version
			// checks.
			if (packInfo.PackageType == WjType.FZB)
            {
                //验证招标阶段中，身份证信息
                isExec = true;
                // FZB identity check: when an FZ020082 item is 身份证, each non-empty FZ020083 item
                // must be 18 characters long. The helper appends its own messages, and its result
                // can only clear err, never set it back to true.
                isExec = CheckSfzCdForSjx("FZ020082", "FZ020083", dataList, validateConfig, errMsg);
                if (!isExec) err = false;

                // When FZ020031 is 是, each FZ020095 value must be a comma-separated list drawn
                // from 1 to 4 with no repeats. For example, "1,3" passes, "1,5" fails the list
                // test, "2,2" fails the repeat test, and an empty value fails outright.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020031" && c.Value == "是") > 0)
                {
                    lstValue = null;
                    List<string> lstEnum = new List<string>() { "1", "2", "3", "4" };
                    lstEle = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020095").ToList();
                    // The FZ020095 configuration is fetched once. A lookup error is reported, but
                    // the values are still checked; when columnData is null they just set err
                    // without the formatted rule text.
                    columnData = CheckHelper.GetColumnValidateData("FZ020095", validateConfig, out errStr);
                    if (!string.IsNullOrEmpty(errStr))
                    {
                        errMsg.AppendLine(errStr);
                        err = false;
                    }
                    foreach (var item in lstEle)
                    {
                        if (string.IsNullOrEmpty(item.Value))
                        {
                            if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                            err = false;
                        }
                        else
                        {
                            lstValue = item.Value.Split(',').ToList();
                            foreach (var item_value in lstValue)
                            {
                                // An unknown token only breaks out of the token loop, so the
                                // repeat test below still runs on the same value and can add a
                                // second message.
                                if (!lstEnum.Contains(item_value))
                                {
                                    if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                                    err = false;
                                    break;
                                }
                            }
                            // GroupBy collects equal tokens, and any group larger than one is a
                            // repeat. This break leaves the loop over FZ020095 elements, so
                            // elements after the first one with a repeat are not checked.
                            if (lstValue.GroupBy(c => c).Count(c => c.Count() > 1) > 0)
                            {
                                if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                                err = false;
                                break;
                            }
                        }
                    }
                }

                //数据项【是否要求工程监理单位为资格预审合格的投标单位或其联合体成员核心业绩人承担的工程监理业务提供财务担保（FZ020086）】选“是”，则需填写该数据项【财务担保要求（FZ020087）】
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020086" && c.Value == "是") > 0)
                {
                    // The dependent item counts as filled when any FZ020087 element has non-empty
                    // text, so one filled copy satisfies the rule even if other copies are empty.
                    // The same trigger/dependent pattern repeats below, with each trigger compared
                    // to the exact string 是.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020087" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        // A configuration lookup error and the formatted rule message are both
                        // appended, so one missing item can add two lines. err is cleared in
                        // either case.
                        columnData = CheckHelper.GetColumnValidateData("FZ020087", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr))
                        {
                            errMsg.AppendLine(errStr);
                            err = false;
                        }
                        if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }
                }

                //数据项【是否要求工程监理单位为资格预审合格的投标单位或其联合体成员其他人员承担的工程监理业务提供财务担保（FZ020036）】选“是”，则需填写该数据项【财务担保要求（FZ020037）】
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020036" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020037" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        columnData = CheckHelper.GetColumnValidateData("FZ020037", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr))
                        {
                            errMsg.AppendLine(errStr);
                            err = false;
                        }
                        if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }
                }

                //数据项【是否要求招标人控制概算（施工预算）（FZ020054）】选“是”，则需填写该数据项【最高概算（施工预算）（FZ020055）】
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020054" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020055" && !string.IsNullOrEmpty(c.Value)) == 0)    
                    {
                        columnData = CheckHelper.GetColumnValidateData("FZ020055", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr))
                        {
                            errMsg.AppendLine(errStr);
                            err = false;
                        }
                        if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }
                }

                // FZ020063 set to 是 requires a non-empty FZ020064, following the same pattern as
                // the pairs above.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020063" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020064" && !string.IsNullOrEmpty(c.Value)) == 0)   
                    {
                        columnData = CheckHelper.GetColumnValidateData("FZ020064", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr))
                        {
                            errMsg.AppendLine(errStr);
                            err = false;
                        }
                        if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }
                }

                // FZ020090 set to 是 requires both FZ020056 and FZ020057. Each missing item is
                // reported separately, so when both are missing two messages are added.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020090" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020056" && !string.IsNullOrEmpty(c.Value)) == 0)   
                    {
                        columnData = CheckHelper.GetColumnValidateData("FZ020056", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr))
                        {
                            errMsg.AppendLine(errStr);
                            err = false;
                        }
                        if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020057" && !string.IsNullOrEmpty(c.Value)) == 0)   
                    {
                        columnData = CheckHelper.GetColumnValidateData("FZ020057", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr))
                        {
                            errMsg.AppendLine(errStr);
                            err = false;
                        }
                        if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }
                }

                // Tokens from every non-empty FZ020095 element are pooled, so a token in any copy
                // triggers its requirement. This pooling runs whatever FZ020031 holds, and it does
                // not validate the tokens itself.
                List<string> lstSign = new List<string>();
                lstEle = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020095").ToList();
                foreach (var item in lstEle)
                {
                    if (!string.IsNullOrEmpty(item.Value))
                    {
                        lstSign.AddRange(item.Value.Split(',').ToList());
                    }
                }
                //当数据项【签字人（FZ020095）】的值包含“1”时      
                if (lstSign.Count > 0)
                {
                    // Tokens 1, 2 and 4 each require one item: FZ020032, FZ020033 and FZ020034.
                    // Token 3 is checked only in CheckOtherForV16, which runs only for
                    // F_Ver1_6_2018.
                    if (lstSign.Contains("1"))
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020032" && !string.IsNullOrEmpty(c.Value)) == 0)
                        {
                            columnData = CheckHelper.GetColumnValidateData("FZ020032", validateConfig, out errStr);
                            if (!string.IsNullOrEmpty(errStr))
                            {
                                errMsg.AppendLine(errStr);
                                err = false;
                            }
                            if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                            err = false;
                        }
                    }
                    //当数据项【签字人（FZ020095）】的值包含“2”时
                    if (lstSign.Contains("2"))
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020033" && !string.IsNullOrEmpty(c.Value)) == 0)
                        {
                            columnData = CheckHelper.GetColumnValidateData("FZ020033", validateConfig, out errStr);
                            if (!string.IsNullOrEmpty(errStr))
                            {
                                errMsg.AppendLine(errStr);
                                err = false;
                            }
                            if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                            err = false;
                        }
                    }

                    //当数据项【签字人（FZ020095）】的值包含“4”时
                    if (lstSign.Contains("4"))
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020034" && !string.IsNullOrEmpty(c.Value)) == 0)
                        {
                            columnData = CheckHelper.GetColumnValidateData("FZ020034", validateConfig, out errStr);
                            if (!string.IsNullOrEmpty(errStr))
                            {
                                errMsg.AppendLine(errStr);
                                err = false;
                            }
                            if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                            err = false;
                        }
                    }
                }


                //当数据项【是否要求工程监理单位为资格预审合格的投标单位或其联合体成员参与工程监理业务的其它专业人员提供失信、被纳入失信被执行人名单情况的声明书（FZ020044）】的值取值为“是”时  
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020044" && c.Value == "是") > 0)
                {
                    // FZ020044 set to 是 requires the four items FZ020045 to FZ020048. Each empty
                    // one is reported on its own, so one trigger can add up to four messages.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020045" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        columnData = CheckHelper.GetColumnValidateData("FZ020045", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr))
                        {
                            errMsg.AppendLine(errStr);
                            err = false;
                        }
                        if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }

                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020046" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        columnData = CheckHelper.GetColumnValidateData("FZ020046", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr))
                        {
                            errMsg.AppendLine(errStr);
                            err = false;
                        }
                        if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }

                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020047" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        columnData = CheckHelper.GetColumnValidateData("FZ020047", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr))
                        {
                            errMsg.AppendLine(errStr);
                            err = false;
                        }
                        if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }

                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020048" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        columnData = CheckHelper.GetColumnValidateData("FZ020048", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr))
                        {
                            errMsg.AppendLine(errStr);
                            err = false;
                        }
                        if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }
                }

                //当数据项【是否要求工程监理单位为资格预审合格的投标单位或其联合体成员核心业绩人提供失信、被纳入失信被执行人名单情况的声明书（FZ020051）】的值取值为“是”时
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020051" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020052" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        columnData = CheckHelper.GetColumnValidateData("FZ020052", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr))
                        {
                            errMsg.AppendLine(errStr);
                            err = false;
                        }
                        if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }
                }
                //验证投标企业资质条件是否符合企业资质标准
                #region 验证投标企业资质条件
                JLZZHelper zzInfo = new JLZZHelper(packInfo.verInfo.dataVersion);
                // Every row of table FZ020074 must form a combination that JLZZHelper.FindZZ
                // accepts. The helper is built for the package's data version and called with true
                // here, while the director checks pass false. The three locals are reset for each
                // row, so a missing column is checked as an empty string instead of carrying over
                // the previous row's value.
                List<XElement> lstzzTable = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FZ020074").ToList();
                string bfjgname = "";
                string zlbds = "";
                string certificationbz = "";
                foreach (var item_zz in lstzzTable)
                {
                    if (item_zz.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var item_hzz in item_zz.Elements("数据行子目"))
                        {
                            bfjgname = "";
                            zlbds = "";
                            certificationbz = "";
                            ele = item_hzz.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FZ02007402");
                            if (ele != null) bfjgname = ele.Value;

                            ele = item_hzz.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FZ02007403");
                            if (ele != null) zlbds = ele.Value;

                            ele = item_hzz.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FZ02007404");
                            if (ele != null) certificationbz = ele.Value;

                            if (!zzInfo.FindZZ(bfjgname, zlbds, certificationbz, true))
                            {
                                errMsg.AppendLine("数据表【投标企业资质条件-资质条件（FZ020074）】下的数据列【企业资质和人员资格标准发布机构名称（FZ02007402）】、【类别（FZ02007403）】、【等级（FZ02007404）】对应关系不符合企业资质标准");
                                err = false;
                            }
                        }
                    }
                }
                #endregion
            }
            else if (packInfo.PackageType == WjType.FTB)
            {
                //验证投标阶段中相关人员的资质、证件验证类型、证件验证号码、证件有效期
                isExec = true;
                //验证数据表FT030014  投标人及证件信息 身份证，并且格式为18
                isExec = CheckSfzCdForSjb("FT030014", "FT03001406", "FT03001407", dataList, validateConfig, errMsg);
                // Each table's identity check runs on its own; a failure in one table does not
                // skip the next. Each helper stops after the first bad number in its own tables.
                if (!isExec) err = false;
                //验证数据表FT030018  拟担任总监理工程师个人情况 身份证，并且格式为18
                isExec = CheckSfzCdForSjb("FT030018", "FT03001805", "FT03001806", dataList, validateConfig, errMsg);
                if (!isExec) err = false;
                //验证数据表FT050024  拟担任总监理工程师代表个人情况 身份证，并且格式为18
                isExec = CheckSfzCdForSjb("FT050024", "FT05002405", "FT05002406", dataList, validateConfig, errMsg);
                if (!isExec) err = false;

                //验证数据表FT030018与FT030019、FT030020、FT030021、FT030022 的证件号必须一致，且数据表【拟担任总监理工程师个人情况表（FT030018）】 需必填 且唯一
                string colErrorInfo = "";
                // FT030018 must appear exactly once as a table, with exactly one row that has
                // exactly one non-empty FT03001806 column. That number becomes the reference for
                // four linked tables. If any step of this chain fails, the comparison across
                // tables is skipped entirely.
                if (dataList.Count(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT030018") != 1)
                {
                    errMsg.AppendLine("数据表【拟担任总监理工程师个人情况表（FT030018）】 需必填 且唯一");
                    err = false;
                }
                else
                {
                    ele = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT030018");
                    if (ele == null || ele.Elements("数据行子目").Count() != 1)
                    {
                        errMsg.AppendLine("数据表【拟担任总监理工程师个人情况表（FT030018）】 需必填 且只能有一条总监理工程师信息");
                        err = false;
                    }
                    else
                    {
                        // ele is reassigned to the FT03001806 column element, and the lambdas
                        // below compare against ele.Value. Reassigning ele for anything else
                        // before the four loops would change the reference number they use.
                        lstEle = ele.Elements("数据行子目").First().Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "FT03001806").ToList();
                        if (lstEle.Count != 1)
                        {
                            errMsg.AppendLine("数据表【证件号码（FT03001806）】 需必填 且唯一");
                            err = false;
                        }
                        else
                        {
                            ele = lstEle.First();
                            if (string.IsNullOrEmpty(ele.Value))
                            {
                                errMsg.AppendLine("数据表【证件号码（FT03001806）】 需必填");
                                err = false;
                            }
                            else
                            {
                                lstEle = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT030019").ToList();
                                // Each FT030019 row whose FT03001904 column differs from the
                                // reference is reported. A row without that column passes, because
                                // Count finds nothing to compare. FT030020, FT030021 and FT030022
                                // follow with their own column codes.
                                columnData = CheckHelper.GetTableColumnValidateData("FT030019", "FT03001904", validateConfig, out colErrorInfo);
                                if (!string.IsNullOrEmpty(colErrorInfo))
                                {
                                    errMsg.AppendLine(colErrorInfo);
                                    err = false;
                                }
                                foreach (var item_n in lstEle)
                                {
                                    foreach (var item_n1 in item_n.Elements("数据行子目"))
                                    {
                                        // One message per mismatching row, so three bad rows in a
                                        // table add three messages with the same text.
                                        if (item_n1.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FT03001904" && p.Value != ele.Value) > 0)
                                        {
                                            if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "1", true));
                                            err = false;
                                        }
                                    }
                                }

                                lstEle = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT030020").ToList();
                                columnData = CheckHelper.GetTableColumnValidateData("FT030020", "FT03002007", validateConfig, out colErrorInfo);
                                if (!string.IsNullOrEmpty(colErrorInfo))
                                {
                                    errMsg.AppendLine(colErrorInfo);
                                    err = false;
                                }
                                foreach (var item_n in lstEle)
                                {
                                    foreach (var item_n1 in item_n.Elements("数据行子目"))
                                    {
                                        if (item_n1.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FT03002007" && p.Value != ele.Value) > 0)
                                        {
                                            if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "1", true));
                                            err = false;
                                        }
                                    }
                                }

                                lstEle = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT030021").ToList();
                                columnData = CheckHelper.GetTableColumnValidateData("FT030021", "FT03002105", validateConfig, out colErrorInfo);
                                if (!string.IsNullOrEmpty(colErrorInfo))
                                {
                                    errMsg.AppendLine(colErrorInfo);
                                    err = false;
                                }
                                foreach (var item_n in lstEle)
                                {
                                    foreach (var item_n1 in item_n.Elements("数据行子目"))
                                    {
                                        if (item_n1.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FT03002105" && p.Value != ele.Value) > 0)
                                        {
                                            if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "1", true));
                                            err = false;
                                        }
                                    }
                                }

                                lstEle = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT030022").ToList();
                                columnData = CheckHelper.GetTableColumnValidateData("FT030022", "FT03002204", validateConfig, out colErrorInfo);
                                if (!string.IsNullOrEmpty(colErrorInfo))
                                {
                                    errMsg.AppendLine(colErrorInfo);
                                    err = false;
                                }
                                foreach (var item_n in lstEle)
                                {
                                    foreach (var item_n1 in item_n.Elements("数据行子目"))
                                    {
                                        if (item_n1.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FT03002204" && p.Value != ele.Value) > 0)
                                        {
                                            if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "1", true));
                                            err = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //验证数据表FT050024与FT050025、FT050026、FT050027 的证件号必须一致，且数据表【拟担任总监理工程师代表个人情况表（FT050024）】 需唯一，此表可为空
                colErrorInfo = "";
                // FT050024 may be absent, but it must not appear more than once. Each row's
                // FT05002406 number is collected into zjdbList, and the ID columns of FT050025,
                // FT050026 and FT050027 must each be found in that list. With no FT050024 rows,
                // any row in those tables that carries the ID column is reported, even when its
                // value is empty.
                if (dataList.Count(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT050024") > 1)
                {
                    errMsg.AppendLine("数据表【拟担任总监理工程师代表个人情况表（FT050024）】 需唯一");
                    err = false;
                }
                else
                {
                    ele = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT050024");
                    string zjhm = "";
                    List<string> zjdbList = new List<string>();
                    XElement xzjhm = null;
                    if (ele != null && ele.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var item_t in ele.Elements("数据行子目"))
                        {
                            // A row must carry exactly one FT05002406 column. Zero or two such
                            // columns are reported, and that row adds nothing to zjdbList.
                            if (item_t.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FT05002406") != 1)
                            {
                                errMsg.AppendLine("数据表【证件号码（FT05002406）】 需必填 且唯一");
                                err = false;
                            }
                            else
                            {
                                xzjhm = item_t.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT05002406");
                                if (xzjhm == null || string.IsNullOrEmpty(xzjhm.Value))
                                {
                                    errMsg.AppendLine("数据表【证件号码（FT05002406）】 需必填");
                                    err = false;
                                }
                                else
                                    zjdbList.Add(xzjhm.Value);
                            }
                        }
                    }

                    XElement xmc = null;
                    XElement xzg = null;

                    lstEle = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT050025").ToList();
                    columnData = CheckHelper.GetTableColumnValidateData("FT050025", "FT05002504", validateConfig, out colErrorInfo);
                    if (!string.IsNullOrEmpty(colErrorInfo))
                    {
                        errMsg.AppendLine(colErrorInfo);
                        err = false;
                    }
                    foreach (var item_n in lstEle)
                    {
                        foreach (var item_n1 in item_n.Elements("数据行子目"))
                        {
                            // List.Contains compares exact strings, so a difference in spacing or
                            // letter case counts as a mismatch.
                            if (item_n1.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FT05002504" && !zjdbList.Contains(p.Value)) > 0)
                            {
                                if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "1", true));
                                err = false;
                            }
                        }
                    }

                    lstEle = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT050026").ToList();
                    columnData = CheckHelper.GetTableColumnValidateData("FT050026", "FT05002607", validateConfig, out colErrorInfo);
                    if (!string.IsNullOrEmpty(colErrorInfo))
                    {
                        errMsg.AppendLine(colErrorInfo);
                        err = false;
                    }
                    foreach (var item_n in lstEle)
                    {
                        foreach (var item_n1 in item_n.Elements("数据行子目"))
                        {
                            if (item_n1.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FT05002607" && !zjdbList.Contains(p.Value)) > 0)
                            {
                                if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "1", true));
                                err = false;
                            }
                        }
                    }

                    lstEle = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT050027").ToList();
                    columnData = CheckHelper.GetTableColumnValidateData("FT050027", "FT05002704", validateConfig, out colErrorInfo);
                    if (!string.IsNullOrEmpty(colErrorInfo))
                    {
                        errMsg.AppendLine(colErrorInfo);
                        err = false;
                    }
                    foreach (var item_n in lstEle)
                    {
                        foreach (var item_n1 in item_n.Elements("数据行子目"))
                        {
                            if (item_n1.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FT05002704" && !zjdbList.Contains(p.Value)) > 0)
                            {
                                if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "1", true));
                                err = false;
                            }
                        }
                    }
                }

                //“数据项【工程监理单位为资格预审合格的投标单位或其联合体成员（是否委托专项工程（FT030004）】值为“是”，则代表人为两个或两个以上。
                bool hasTwoFromJL = false;
                // hasTwoFromJL records whether FT030004 is 是, and hasTwoFrom whether any FT030014
                // table has more than one row; the two must agree. For example, 是 with one bidder
                // row fails, any other value with two rows fails, and 是 with two rows passes.
                bool hasTwoFrom = false;
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT030004" && c.Value == "是") > 0)
                    hasTwoFromJL = true;
                lstEle = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT030014").ToList();
                foreach (var item_n in lstEle)
                {
                    if (item_n.Elements("数据行子目").Count() > 1)
                    {
                        hasTwoFrom = true;
                        break;
                    }
                }
                if (hasTwoFromJL != hasTwoFrom)
                {
                    columnData = CheckHelper.GetColumnValidateData("FT030004", validateConfig, out errStr);
                    if (!string.IsNullOrEmpty(errStr))
                    {
                        errMsg.AppendLine(errStr);
                        err = false;
                    }
                    if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                    err = false;
                }

                #region 修改内容：招标人是否为单位字数限制与签字人名称保持一致

                lstEle = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT020006").ToList();
                // Each character outside \x00-\xff is replaced by two asterisks, so wide
                // characters count as 2 toward the limit. Twenty wide characters plus 6 ASCII
                // characters measure 46 and pass. Twenty-six wide characters measure 52 and fail,
                // and so does an empty value.
                string ValidateVisualStringRegular = @"[^\x00-\xff]{1}";
                string hznr = "";
                foreach (var item in lstEle)
                {
                    hznr = item.Value;
                    hznr = Regex.Replace(hznr, ValidateVisualStringRegular, "**");

                    if (hznr.Length == 0 || hznr.Length > 50)
                    {
                        columnData = CheckHelper.GetColumnValidateData("FT020006", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr))
                        {
                            errMsg.AppendLine(errStr);
                            err = false;
                        }
                        if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        err = false;
                    }

                }
                #endregion
            }

            // Version checks run after the type checks for both package types, and each helper
            // branches on the package type itself. F_Ver1_0 to F_Ver1_2 also run
            // CheckOtherForZjlgcs. F_Ver1_3 and later run CheckOtherForV13, and only F_Ver1_6_2018
            // adds CheckOtherForV16. A version not listed, or an empty one, adds nothing.
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
            {
                string otherValidate = "";
                #region 按数据模板版本分验证内容
                switch (packInfo.verInfo.dataVersion)
                {
                    case "F_Ver1_0_2017":
                        otherValidate = CheckOtherForZjlgcs(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        otherValidate += CheckOtherForV10(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "F_Ver1_1_2017":                       
                        otherValidate = CheckOtherForZjlgcs(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        otherValidate += CheckOtherForV11(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "F_Ver1_2_2017":
                        otherValidate = CheckOtherForZjlgcs(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        otherValidate += CheckOtherForV11(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        otherValidate += CheckOtherForV12(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "F_Ver1_3_2018":
                        otherValidate = CheckOtherForV11(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        otherValidate += CheckOtherForV12(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        otherValidate += CheckOtherForV13(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "F_Ver1_4_2018":   //11-23批量出系统新增的模板按照1_3进行验证
                        otherValidate = CheckOtherForV11(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        otherValidate += CheckOtherForV12(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        otherValidate += CheckOtherForV13(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "F_Ver1_5_2018":          //2020年2月25日4中央部门批量出系统新增的模板按照1_3进行验证
                        otherValidate = CheckOtherForV11(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        otherValidate += CheckOtherForV12(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        otherValidate += CheckOtherForV13(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "F_Ver1_6_2018":          
                        otherValidate = CheckOtherForV11(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        otherValidate += CheckOtherForV12(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        otherValidate += CheckOtherForV13(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        otherValidate += CheckOtherForV16(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    default:
                        break;
                }
                #endregion
                // The helpers only return text. Any non-empty combined result is appended as one
                // block and fails the package, because this is the only point where their findings
                // reach err.
                if (!string.IsNullOrEmpty(otherValidate))
                {
                    errMsg.AppendLine(otherValidate);
                    err = false;
                }
            }

            if (!err) return "B002";
            else return "000";
        }

        /// <summary>
        /// 检验文件名称是否符合标准，返回消息码
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="packInfo"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public string CheckFileName(List<XElement> dataList, PackageInfo packInfo, string dstPath, out bool err, out StringBuilder errMsg)
        {
            // Checks the extracted folder tree at dstPath against the expected layout, collecting
            // every problem and returning "B002" or "000" like CheckOther.
            // Directory.GetDirectories is called on dstPath directly, so a path that does not
            // exist throws instead of being reported.
            err = true;
            errMsg = new StringBuilder();
            XElement ele = null;

            // bjbh and bdh are read from FZ020004 and FZ020005, or from FT000001 and FT000002 for
            // FTB, and joined as the required prefix of every listed file name. A missing item
            // leaves its part of the prefix empty.
            string bjbh = "";
            string bdh = "";
            string bjbhCode = "FZ020004";
            string bdhCode = "FZ020005";
            if (packInfo.PackageType == WjType.FTB)
            {//投标做特殊处理
                bjbhCode = "FT000001";
                bdhCode = "FT000002";
            }
            ele = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bjbhCode);
            if (ele != null) bjbh = ele.Value;
            ele = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bdhCode);
            if (ele != null) bdh = ele.Value;

            // The attachment table and column codes also depend on the package type. The rows list
            // the files expected in the 其他附件资料文件 folder.
            string tableCode = "FZ070081";
            string xhCode = "FZ07008101";
            string wjmcCode = "FZ07008102";
            string wjgsCode = "FZ07008103";
            if (packInfo.PackageType == WjType.FTB)
            {//投标做特殊处理
                tableCode = "FT000029";
                xhCode = "FT00002901";
                wjmcCode = "FT00002902";
                wjgsCode = "FT00002903";
            }
            //验证数据表中其它附件
            List<XElement> lstOther = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode).ToList();
            List<OtherFileInfo> lstOtherFileInfo = new List<OtherFileInfo>();
            OtherFileInfo otherInfo = null;
            foreach (var item in lstOther)
            {
                foreach (var item_hang in item.Elements("数据行子目"))
                {
                    // Each row becomes one OtherFileInfo. A sequence number that does not parse
                    // keeps its default, and a missing name or format column stays unset.
                    otherInfo = new OtherFileInfo();
                    ele = item_hang.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == xhCode);
                    if (ele != null)
                    {
                        int tmpxh = 0;
                        if (int.TryParse(ele.Value, out tmpxh)) otherInfo.SequenceNumber = tmpxh;
                    }
                    ele = item_hang.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == wjmcCode);
                    if (ele != null) otherInfo.FileName = ele.Value;

                    ele = item_hang.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == wjgsCode);
                    if (ele != null) otherInfo.FileFormat = ele.Value;

                    lstOtherFileInfo.Add(otherInfo);
                }
            }

            //验证文件结构  
            string folder = "";
            // The expected directories come from CheckHelper.GetVerifyInfo for this package.
            // Folders are matched by their last path segment with an exact comparison, while file
            // names below are compared upper-cased.
            VerifyInfo verInfo = CheckHelper.GetVerifyInfo(packInfo);
            // Only the immediate subfolders of dstPath are listed; files sitting directly in
            // dstPath are not examined anywhere in this method.
            List<string> dirList = Directory.GetDirectories(dstPath).ToList();
            List<FileInfo> lstFile = null;
            List<string> lstLack = null;
            List<string> lstMore = null;
            foreach (var dir in verInfo.DirectoryList)
            {
                //验证必交子文件夹

                folder = dirList.FirstOrDefault(c => Path.GetFileName(c) == dir.Name);

                // A required directory must exist. When it is missing, each required file in it is
                // also reported, so one absent folder can add several lines.
                if (dir.Required)
                {
                    if (dirList.Count == 0 || string.IsNullOrEmpty(folder))
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                        err = false;
                    }

                    lstFile = new List<FileInfo>();
                    if (!string.IsNullOrEmpty(folder))
                    {
                        DirectoryInfo di = new DirectoryInfo(folder);
                        // Files are gathered recursively, so a file in a nested folder is matched
                        // by its bare name as if it sat directly inside.
                        lstFile = di.GetFiles("*.*", SearchOption.AllDirectories).ToList();
                    }

                    if (dir.FileList != null && dir.FileList.Count > 0)
                    {
                        foreach (var item in dir.FileList)
                        {
                            if (item.Required)
                            {
                                // With no folder, each required file is reported as not found
                                // instead of misnamed, and the name check is skipped.
                                if (string.IsNullOrEmpty(folder))
                                {
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + item.Bz + item.Extension + "】未找到");
                                    err = false;
                                    continue;
                                }

                                // A required file must be named prefix + Name + Extension,
                                // ignoring case. With bjbh "A1", bdh "B2", Name "X" and Extension
                                // ".pdf", the file must be A1B2X.pdf in any casing.
                                if (lstFile.Count(c => c.Name.ToUpper() == (bjbh + bdh + item.Name + item.Extension).ToUpper()) == 0)
                                {
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + item.Bz + item.Extension + "】名称错误，标准的名称格式应为：“招标项目编号”+“" + item.Name + "”，扩展名为" + item.Extension);
                                    err = false;
                                    continue;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }

                        // Each file found must match some FileList entry by the same naming rule,
                        // whether that entry is required or not. In a required directory without a
                        // FileList, the files are not checked at all.
                        foreach (FileInfo item in lstFile)
                        {
                            if (dir.FileList.Count(c => item.Name.ToUpper() == (bjbh + bdh + c.Name + c.Extension).ToUpper()) == 0)
                            {
                                errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + item.Name + "】不是规定的文件");
                                err = false;
                            }
                        }
                    }
                }
                else if (dir.Name == "其他附件资料文件")
                {
                    //验证非必交子文件夹，到这里查询条件种类已经被全部筛选了，因此 除了“其他附件资料文件”下的文件外，大括号中的内容是不会执行的       
                    lstLack = new List<string>();
                    lstMore = new List<string>();
                    lstFile = new List<FileInfo>();

                    // A missing folder is an error only when the attachment table lists files.
                    // Otherwise lstFile stays empty and both difference lists come out empty.
                    if (lstOtherFileInfo.Count > 0 && string.IsNullOrEmpty(folder))
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                        err = false;
                    }

                    if (!string.IsNullOrEmpty(folder))
                    {
                        DirectoryInfo di = new DirectoryInfo(folder);
                        lstFile = di.GetFiles("*.*", SearchOption.AllDirectories).ToList();
                    }
                    // Expected names are FileName + "." + FileFormat, upper-cased. Except is a set
                    // difference, so duplicate rows or duplicate file names collapse and are
                    // reported at most once, in upper case. A row "report" with format "pdf"
                    // expects REPORT.PDF, and a found NOTES.TXT not in the table is reported as
                    // extra.
                    lstLack = lstOtherFileInfo.Select(c => (c.FileName + "." + c.FileFormat).ToUpper()).Except(lstFile.Select(c => c.Name.ToUpper())).ToList();
                    lstMore = lstFile.Select(c => c.Name.ToUpper()).Except(lstOtherFileInfo.Select(c => (c.FileName + "." + c.FileFormat).ToUpper())).ToList();

                    foreach (var xh in lstLack)
                    {
                        errMsg.AppendLine("数据表【附件（" + tableCode + "）】中规定的文件【" + xh + "】未在文件夹【" + dir.Name + "】中找到");
                        err = false;
                    }

                    foreach (var zb in lstMore)
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + zb + "】未在数据表【附件（" + tableCode + "）】中规定");
                        err = false;
                    }
                }

                //验证文件夹下的文件夹
                if (!string.IsNullOrEmpty(folder))
                {
                    // Direct subfolders of a found directory are allowed only if they have the
                    // same name as that directory; any other name is reported.
                    List<string> fileUnder = Directory.GetDirectories(folder).ToList();
                    foreach (var foldUnder in fileUnder)
                    {
                        if (Path.GetFileName(foldUnder) != dir.Name)
                        {
                            errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件夹【" + Path.GetFileName(foldUnder) + "】不是规定的文件夹");
                            err = false;
                        }
                    }
                }
            }

            //验证是否有不是规定的文件夹
            foreach (var buf in dirList)
            {
                // Finally, every top-level folder under dstPath must appear in the expected list,
                // so an extra folder is reported even when its contents would pass.
                if (verInfo.DirectoryList.Count(c => c.Name == Path.GetFileName(buf)) == 0)
                {
                    errMsg.AppendLine("文件夹【" + Path.GetFileName(buf) + "】不是规定的文件夹");
                    err = false;
                }
            }

            if (!err) return "B002";
            else return "000";
        }

        /// <summary>
        /// 在数据模板为1.0至1.2时检验总监理工程师资格条件
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <param name="validateConfig_Pbbf"></param>
        /// <param name="packInfo"></param>
        /// <returns></returns>
        public static string CheckOtherForZjlgcs(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // Director qualification check for the F_Ver1_0 to F_Ver1_2 templates, FZB only; FTB
            // returns an empty string. Rows of FZ020075 are read like the FZ020074 rows in
            // CheckOther. The specialty is limited to a fixed list when the publisher equals the
            // ministry string, and every row is checked with FindZZ(..., false).
            StringBuilder err = new StringBuilder();
            List<XElement> lstEle = null;
            XElement ele = null;
            if (packInfo.PackageType == WjType.FZB)
            {
                //验证资格体系发布是否按照规定发布
                #region 验证资格体系发布是否按照规定发布
                JLZZHelper zzInfo = new JLZZHelper(packInfo.verInfo.dataVersion);
                lstEle = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FZ020075").ToList();
                string bfjgname = "";
                string zlbds = "";
                string certificationbz = "";
                foreach (var item_zz in lstEle)
                {
                    if (item_zz.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var item_hzz in item_zz.Elements("数据行子目"))
                        {
                            bfjgname = "";
                            zlbds = "";
                            certificationbz = "";
                            ele = item_hzz.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FZ02007502");
                            if (ele != null) bfjgname = ele.Value;

                            ele = item_hzz.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FZ02007503");
                            if (ele != null) zlbds = ele.Value;

                            ele = item_hzz.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FZ02007504");
                            if (ele != null)
                            {
                                certificationbz = ele.Value;
                                // The specialty list applies only when the FZ02007504 column
                                // exists. A missing column skips the list, but FindZZ still runs
                                // with an empty specialty.
                                if (bfjgname == "中华人民共和国住房和城乡建设部")
                                {
                                    if (!CheckHelper.IsMatch(certificationbz, @"^(房屋建筑工程|冶炼工程|矿山工程|化工石油工程|水利水电工程|电力工程|农林工程|铁路工程|公路工程|港口与航道工程|航天航空工程|通讯工程|市政公用工程|机电安装工程)$"))
                                    {
                                        err.AppendLine("数据表【专业（FZ02007504）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（房屋建筑工程、冶炼工程、矿山工程、化工石油工程、水利水电工程、电力工程、农林工程、铁路工程、公路工程、港口与航道工程、航天航空工程、通讯工程、市政公用工程、机电安装工程） 枚举值参见：12.5总监理工程师注册专业定义");
                                    }
                                }
                            }

                            if (!zzInfo.FindZZ(bfjgname, zlbds, certificationbz, false))
                            {
                                // Only the message for the ministry publisher names the specialty
                                // column; for other publishers it names just the publisher and
                                // category.
                                if (bfjgname == "中华人民共和国住房和城乡建设部")
                                    err.AppendLine("数据表【总监理工程师资格条件-资格条件（FZ020075）】下的数据列【资格标准发布机构名称（FZ02007502）】、【类别（FZ02007503）】、【专业（FZ02007504）】对应关系不符合监理工程师资格标准");
                                else
                                    err.AppendLine("数据表【总监理工程师资格条件-资格条件（FZ020075）】下的数据列【资格标准发布机构名称（FZ02007502）】、【类别（FZ02007503）】对应关系不符合监理工程师资格标准");                            
                            }
                        }
                    }
                }
                #endregion
            }

            return err.ToString();
        }
        /// <summary>
        /// 在数据模板为1.0时检验的内容
        /// </summary>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <param name="validateConfig_Pbbf"></param>
        /// <param name="packInfo"></param>
        /// <returns></returns>
        public static string CheckOtherForV10(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // Checks added for the F_Ver1_0_2017 template, FZB only. Messages go into a local
            // builder and are returned, so an empty string means nothing failed.
            StringBuilder err = new StringBuilder();
            Data columnData = null;
            List<XElement> lstEle = null;
            XElement ele = null;
            string errStr = "";
            List<string> lstValue = null;
            if (packInfo.PackageType == WjType.FZB)
            {
                int ivalue = 0;
                //数据项【评标委员会组成人数（FP030002）】需等于数据项【评标委员会中招标人代表人数（FP030001）】与数据项【评标委员会中评标专家人数（FP030003）】之和
                int? num3 = null;
                int? num4 = null;
                XElement elenum1 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP030001");
                XElement elenum2 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP030002");
                XElement elenum3 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP030003");
                // num3 sums FP030001 and FP030003, and num4 holds FP030002. Values that do not
                // parse are ignored, not reported. With 1, 8 and 7 the sides are 8 and 8 and pass;
                // with 2, 8 and 7 they are 9 and 8 and fail. If nothing parses, no check runs.
                if (elenum1 != null)
                {
                    if (int.TryParse(elenum1.Value, out ivalue)) num3 = ivalue;
                }
                if (elenum2 != null)
                {
                    if (int.TryParse(elenum2.Value, out ivalue)) num4 = (num4.HasValue ? num4.Value + ivalue : ivalue);
                }
                if (elenum3 != null)
                {
                    if (int.TryParse(elenum3.Value, out ivalue)) num3 = (num3.HasValue ? num3.Value + ivalue : ivalue);
                }
                if (num3.HasValue || num4.HasValue)
                {
                    // This comparison reports a mismatch between the committee size and the sum of
                    // the representative count and the expert count. The two HasValue clauses
                    // require both sides to be present, and num3 adds FP030001 and FP030003 when
                    // either one parses.
                    if (!((!num3.HasValue || num4.HasValue) && (num3.HasValue || !num4.HasValue) && (num3.Value == num4.Value)))
                    {
                        err.AppendLine("数据项【评标委员会中招标人代表人数（FP030001）】与数据项【评标委员会中评标专家人数（FP030003）】之和需与数据项【评标委员会组成人数（FP030002）】一致");
                    }
                }

                //当数据表【评分细则（FP030016）】下的数据列【评审因素（FP03001602）】的值为“监理费报价”时，
                //数据列【各评审因素细分项（FP03001603）】的数据类型需为枚举类型，取值范围为：评分方法一、评分方法二
                List<XElement> lstTable = null;
                lstTable = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FP030016").ToList();
                foreach (var table in lstTable)
                {
                    if (table.HasElements)
                    {
                        foreach (var row in table.Elements("数据行子目"))
                        {
                            // Only rows whose FP03001602 equals 监理费报价 are checked. Each non-empty
                            // FP03001603 must be one of the two fixed strings, and the break
                            // limits each row to one message.
                            if (row.Elements("数据列子目").Count(p => p.Attribute("数据列代码").Value == "FP03001602" && p.Value == "监理费报价") > 0)
                            {
                                List<XElement> lstCol = row.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "FP03001603" && !string.IsNullOrEmpty(p.Value)).ToList();
                                foreach (XElement item in lstCol)
                                {
                                    if (item.Value != "评分方法一" && item.Value != "评分方法二")
                                    {
                                        err.AppendLine("当数据表【评分细则（FP030016）】下的数据列【评审因素（FP03001602）】的值为监理费报价时，数据列【各评审因素细分项（FP03001603）】的数据为枚举值，枚举（评分方法一、评分方法二） 枚举值参见：12.15监理费报价评分方法定义");
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                //数据项【是否适宜通过复核澄清方式确定中标人（FP030005）】选“是”，则需填写该数据项【复核澄清要求（FP030006）】
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP030005" && c.Value == "是") > 0)
                {
                    // These requirements apply only when a separate validateConfig_Pbbf was
                    // supplied. When it is null they are skipped without any message.
                    if (validateConfig_Pbbf != null)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP030006" && !string.IsNullOrEmpty(c.Value)) == 0)
                        {
                            columnData = CheckHelper.GetColumnValidateData("FP030006", validateConfig_Pbbf, out errStr);
                            if (!string.IsNullOrEmpty(errStr))
                            {
                                err.AppendLine(errStr);
                            }
                            if (columnData != null) err.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig_Pbbf.EnumDataList, "2", true));
                        }
                    }
                }

                //当数据项【开标方式（FZ020065）】取值为“采用复核澄清方式确定中标人”或“不采用复核澄清方式确定中标人”时，
                //应填写数据项【评审委员会成员及评审专家的选定方式、抽取方式、抽取条件和其他有关要求（FP030007）】，否则不需填写。
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020065" && (c.Value == "采用复核澄清方式确定中标人" || c.Value == "不采用复核澄清方式确定中标人")) > 0)
                {
                    // FZ020065 set to either of the two fixed strings requires FP030007, whose
                    // configuration is looked up in validateConfig_Pbbf.
                    if (validateConfig_Pbbf != null)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP030007" && !string.IsNullOrEmpty(c.Value)) == 0)
                        {
                            columnData = CheckHelper.GetColumnValidateData("FP030007", validateConfig_Pbbf, out errStr);
                            if (!string.IsNullOrEmpty(errStr)) err.AppendLine(errStr);
                            if (columnData != null) err.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.FTB)
            {
            }

            return err.ToString();
        }
        /// <summary>
        /// Checks for templates from F_Ver1_1_2017 on; CheckOther also calls it for F_Ver1_2 to
        /// F_Ver1_6, so any rule gated on a version list below runs only for those versions. For
        /// FZB it covers committee counts, conditional items, a numeric range, organisation codes
        /// and the FP030016 upper-score total. For FTB it reconciles fee totals and checks codes in
        /// four tables.
        /// </summary>
        public static string CheckOtherForV11(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder err = new StringBuilder();
            Data columnData = null;
            List<XElement> lstEle = null;
            XElement ele = null;
            string errStr = "";
            List<string> lstValue = null;
            decimal number;
            if (packInfo.PackageType == WjType.FZB)
            {
                // The committee count rule is limited to three versions, so F_Ver1_4 to F_Ver1_6
                // skip it even though they call this method. num5 sums FZ020101 and FZ020103 and
                // num6 holds FZ020102, traced as in CheckOtherForV10.
                if (packInfo.verInfo.dataVersion == "F_Ver1_1_2017" || packInfo.verInfo.dataVersion == "F_Ver1_2_2017" || packInfo.verInfo.dataVersion == "F_Ver1_3_2018")
                {
                    int ivalue = 0;
                    //数据项【评审委员会组成人数（FZ020102）】需等于数据项【评审委员会中招标人代表人数（FZ020101）】与数据项【评审委员会中评标专家人数（FZ020103）】之和
                    int? num5 = null;
                    int? num6 = null;
                    XElement elenumber5 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020101");
                    XElement elenumber6 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020102");
                    XElement elenumber7 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020103");
                    if (elenumber5 != null)
                    {
                        if (int.TryParse(elenumber5.Value, out ivalue)) num5 = ivalue;
                    }
                    if (elenumber6 != null)
                    {
                        if (int.TryParse(elenumber6.Value, out ivalue)) num6 = (num6.HasValue ? num6.Value + ivalue : ivalue);
                    }
                    if (elenumber7 != null)
                    {
                        if (int.TryParse(elenumber7.Value, out ivalue)) num5 = (num5.HasValue ? num5.Value + ivalue : ivalue);
                    }
                    if (num5.HasValue || num6.HasValue)
                    {
                        // A mismatch is reported when only one side parsed, or when both parsed
                        // and differ. The Value reads are reached only when both sides have
                        // values.
                        if (!((!num5.HasValue || num6.HasValue) && (num5.HasValue || !num6.HasValue) && (num5.Value == num6.Value)))
                        {
                            err.AppendLine("数据项【评标委员会中招标人代表人数（FZ020101）】与数据项【评标委员会中评标专家人数（FZ020103）】之和需与数据项【评标委员会中招标人代表人数（FZ020102）】一致");
                        }
                    }
                }

                //当数据项【开标方式（FZ020065）】取值为“采用复核澄清方式确定中标人”或“不采用复核澄清方式确定中标人”时，
                //应填写数据项【评审委员会成员及评审专家的选定方式、抽取方式、抽取条件和其他有关要求（FZ020106）】，否则不需填写。
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020065" && (c.Value == "采用复核澄清方式确定中标人" || c.Value == "不采用复核澄清方式确定中标人")) > 0)
                {
                    // As in CheckOtherForV10, this requirement is skipped when validateConfig_Pbbf
                    // is null, but the item configuration is read from validateConfig.
                    if (validateConfig_Pbbf != null)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020106" && !string.IsNullOrEmpty(c.Value)) == 0)
                        {
                            columnData = CheckHelper.GetColumnValidateData("FZ020106", validateConfig, out errStr);
                            if (!string.IsNullOrEmpty(errStr)) err.AppendLine(errStr);
                            if (columnData != null) err.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        }
                    }
                }

                //数据项【是否适宜通过复核澄清方式确定中标人（FZ020104）】选“是”，则需填写该数据项【复核澄清要求（FZ020105）】
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020104" && c.Value == "是") > 0)
                {
                    if (validateConfig_Pbbf != null)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020105" && !string.IsNullOrEmpty(c.Value)) == 0)
                        {
                            columnData = CheckHelper.GetColumnValidateData("FZ020105", validateConfig, out errStr);
                            if (!string.IsNullOrEmpty(errStr))
                            {
                                err.AppendLine(errStr);
                            }
                            if (columnData != null) err.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        }
                    }
                }

                //数据项【复核澄清要求（FZ020105）】的值为“合格+打分”时，则需填写数据项【复核澄清要求【“合格+打分”法时（FZ020107）】
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020105" && c.Value == "合格+打分") > 0)
                {
                    // 合格+打分 in FZ020105 requires FZ020107. Unlike the two rules above, this one
                    // does not depend on validateConfig_Pbbf.
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020107" && !string.IsNullOrEmpty(c.Value)) == 0)
                    {
                        columnData = CheckHelper.GetColumnValidateData("FZ020107", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr)) err.AppendLine(errStr);
                        if (columnData != null) err.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                    }
                }
                //数据项【回访调查或考核结果（FZ020100）】的值为0时
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020100" && c.Value == "0") > 0)
                {
                    // When FZ020100 is exactly "0", at least one of six items must be 是. If none
                    // is, all six items are reported, giving six messages for one failure.
                    if (dataList.Count(c => c.Name == "数据项子目" && (
                        c.Attribute("数据项代码").Value == "FZ020091" ||
                        c.Attribute("数据项代码").Value == "FZ020092" ||
                        c.Attribute("数据项代码").Value == "FZ020093" ||
                        c.Attribute("数据项代码").Value == "FZ020094" ||
                        c.Attribute("数据项代码").Value == "FZ020098" ||
                        c.Attribute("数据项代码").Value == "FZ020099"
                        ) && c.Value == "是") == 0)
                    {
                        columnData = CheckHelper.GetColumnValidateData("FZ020091", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr)) err.AppendLine(errStr);
                        if (columnData != null) err.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        columnData = CheckHelper.GetColumnValidateData("FZ020092", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr)) err.AppendLine(errStr);
                        if (columnData != null) err.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        columnData = CheckHelper.GetColumnValidateData("FZ020093", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr)) err.AppendLine(errStr);
                        if (columnData != null) err.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        columnData = CheckHelper.GetColumnValidateData("FZ020094", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr)) err.AppendLine(errStr);
                        if (columnData != null) err.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        columnData = CheckHelper.GetColumnValidateData("FZ020098", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr)) err.AppendLine(errStr);
                        if (columnData != null) err.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        columnData = CheckHelper.GetColumnValidateData("FZ020099", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr)) err.AppendLine(errStr);
                        if (columnData != null) err.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                    }
                }
                //数据项【见证单位名称（FZ020056）】的值为“阿拉伯数字”且不为空
                List<XElement> lstName = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020056" && !string.IsNullOrEmpty(c.Value)).ToList();
                // Each non-empty FZ020056 must parse as a decimal greater than 0 and at most 10.
                // So 10 passes, while 0, 10.5 and text fail. A configuration lookup error takes
                // the place of the range check instead of coming before it.
                if (lstName.Count > 0)
                {
                    columnData = CheckHelper.GetColumnValidateData("FZ020056", validateConfig, out errStr);
                    if (!string.IsNullOrEmpty(errStr))
                    {
                        err.AppendLine(errStr);
                    }
                    else
                    {
                        foreach (var item in lstName)
                        {
                            if (decimal.TryParse(item.Value, out number))
                            {
                                // The double negation reduces to number <= 0 or number > 10.
                                if (!(!(number <= 0) && !(number > 10)))
                                {
                                    if (columnData != null) err.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                                }
                            }
                            else
                            {
                                if (columnData != null) err.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                            }
                        }
                    }
                }

                //数据项【招标代理机构统一社会信用代码/组织机构代码（FZ020084）】有值时，组织机构代码检验，统一社会信用代码
                CheckJgdmzAndXydmForSjx("FZ020084", dataList, validateConfig, err);

                //数据项【招标人统一社会信用代码/组织机构代码（FZ020085）】有值时，组织机构代码检验，统一社会信用代码
                CheckJgdmzAndXydmForSjx("FZ020085", dataList, validateConfig, err);

                // Sums every parsable FP03001605 across all FP030016 tables and rows, and the
                // total must be exactly 100 when anything parsed. For example, 30, 50 and 20 pass,
                // while 30, 50 and 15 fail. Cells that do not parse are simply left out of the
                // total.
                List<XElement> lstTable = null;
                lstTable = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FP030016").ToList();
                if (lstTable.Count > 0)//数据表不为空，验证
                {
                    //验证“评分细则（FP030016）下的数据列【分值上限（FP03001605）】值总和为100
                    decimal? sumnum = null;
                    foreach (var table in lstTable)
                    {
                        if (table.Elements("数据行子目").Count() > 0)
                        {
                            lstEle = table.Elements("数据行子目").Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "FP03001605").ToList();
                            foreach (var item in lstEle)
                            {
                                if (decimal.TryParse(item.Value, out number))
                                {
                                    if (sumnum.HasValue)
                                        sumnum += number;
                                    else
                                        sumnum = number;
                                }
                            }
                        }
                    }
                    if (sumnum.HasValue && sumnum.Value != 100)
                    {
                        err.AppendLine("数据表【分值上限（FP03001605）】检验失败 数据表“评分细则”{FP030016}下数据列“分值上限”{FP03001605}合计需等于100。");
                    }
                }
            }
            else if (packInfo.PackageType == WjType.FTB)
            {
                // t3 and t2 sum the fee columns of FT020012 and FT020013, t1 is FT020009 and t4 is
                // FT020031, and missing values compare as 0. With table rows 40 and 50 (t3 = 90)
                // and a tax of 5.4, FT020009 must be 95.4.
                decimal? t1 = null;
                decimal? t2 = null;
                decimal? t3 = null;
                decimal? t4 = null;
                //验证数据表 监理投标报价明细表（依据工程规模计算）{FT020012}下数据列“监理费合价（万元）”{FT02001206}合计=监理费报价（万元）小写（FT020009）-增值税税金（万元）（FT020031）
                lstEle = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT020012").ToList();
                if (lstEle.Count > 0)//数据表不为空，验证
                {
                    foreach (var item in lstEle)
                    {
                        if (item.Elements("数据行子目").Count() > 0)
                        {
                            var le = item.Elements("数据行子目").Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "FT02001206").ToList();
                            foreach (var element in le)
                            {
                                if (decimal.TryParse(element.Value, out number))
                                {
                                    if (t3.HasValue) t3 += number;
                                    else t3 = number;
                                }
                            }
                        }
                    }
                    if (t3.HasValue)
                    {
                        // FT020009 and FT020031 are read inside each table block, so t1 and t4 are
                        // set only when that table produced a total.
                        var empt1 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT020009");
                        var empt3 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT020031");
                        if (empt1 != null)
                        {
                            if (decimal.TryParse(empt1.Value, out number)) t1 = number;
                        }
                        if (empt3 != null)
                        {
                            if (decimal.TryParse(empt3.Value, out number)) t4 = number;
                        }
                        // If both tables are filled, each must match on its own, so both sets of
                        // rows have to reach the same total.
                        if ((t1.HasValue ? t1.Value : 0) != (t3.HasValue ? t3.Value : 0) + (t4.HasValue ? t4.Value : 0))
                        {
                            err.AppendLine("数据项【监理费报价（万元）小写（FT020009）】检验失败 该数据项的值为“监理投标报价明细表（依据工程规模计算）”{FT020012}下数据列“监理费合价（万元）”{FT02001206}合计与“增值税税金（万元）”{FT020031}的值之和。");
                        }
                    }
                }

                //验证数据表 监理投标报价明细表（依据监理组人均产值计算）{FT020013}下数据列“监理费合价（万元）”{FT02001306}合计=监理费报价（万元）小写（FT020009）-增值税税金（万元）（FT020031）
                lstEle = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT020013").ToList();
                if (lstEle.Count > 0)//数据表不为空，验证
                {
                    foreach (var item in lstEle)
                    {
                        if (item.Elements("数据行子目").Count() > 0)
                        {
                            var le = item.Elements("数据行子目").Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "FT02001306").ToList();
                            foreach (var element in le)
                            {
                                if (decimal.TryParse(element.Value, out number))
                                {
                                    if (t2.HasValue) t2 += number;
                                    else t2 = number;
                                }
                            }
                        }
                    }
                    if (t2.HasValue)
                    {
                        var empt1 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT020009");
                        var empt3 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT020031");
                        if (empt1 != null)
                        {
                            if (decimal.TryParse(empt1.Value, out number)) t1 = number;
                        }
                        if (empt3 != null)
                        {
                            if (decimal.TryParse(empt3.Value, out number)) t4 = number;
                        }
                        if ((t1.HasValue ? t1.Value : 0) != (t2.HasValue ? t2.Value : 0) + (t4.HasValue ? t4.Value : 0))
                        {
                            err.AppendLine("数据项【监理费报价（万元）小写（FT020009）】检验失败 该数据项的值为“监理投标报价明细表（依据监理组人均产值计算）”{FT020013}下数据列“监理费合价（万元）”{FT02001306}合计与“增值税税金（万元）”{FT020031}的值之和。");
                        }
                    }
                }

                //投标报价验证
                //投标报价的格式(以元为单位，括号内小写)验证
                var empt10 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FT020010");

                // t1 is set only when a fee table produced a total, so the FT020010 check is
                // skipped when neither table has parsable values. The amount is multiplied by
                // 10000 before CheckHelper.GetUpperFromDecimal, so 95.4 becomes 954000. FT020010
                // must equal one of the returned strings exactly.
                if (t1.HasValue && empt10 != null && !string.IsNullOrEmpty(empt10.Value))
                {
                    List<string> lstMoney = CheckHelper.GetUpperFromDecimal(t1.Value * 10000);
                    if (!lstMoney.Contains(empt10.Value))
                    {
                        // A mismatch reports both FT020009 and FT020010, each with its own
                        // configuration lookup.
                        columnData = CheckHelper.GetColumnValidateData("FT020009", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr)) err.AppendLine(errStr);
                        if (columnData != null) err.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        columnData = CheckHelper.GetColumnValidateData("FT020010", validateConfig, out errStr);
                        if (!string.IsNullOrEmpty(errStr)) err.AppendLine(errStr);
                        if (columnData != null) err.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                    }
                }

                //数据表“投标人及证件信息（FT030014）”下的数据列【统一社会信用代码（FT03001402）】
                CheckJgdmzAndXydmForSjb("FT030014", "FT03001402", dataList, validateConfig, err);

                //数据表“拟担任主要专业人员资信情况（FT030015）”下的数据列【组织机构代码（FT03001501）】
                CheckJgdmzAndXydmForSjb("FT030015", "FT03001501", dataList, validateConfig, err);

                //数据表“工程监理单位为资格预审合格的投标单位其它成员资信情况（FT030016）”下的数据列【组织机构代码（FT03001601）】
                CheckJgdmzAndXydmForSjb("FT030016", "FT03001601", dataList, validateConfig, err);

                //数据表“拟担任其他主要专业人员资信情况（FT030017）”下的数据列【组织机构代码（FT03001701）】
                CheckJgdmzAndXydmForSjb("FT030017", "FT03001701", dataList, validateConfig, err);
            }
            return err.ToString();
        }
        /// <summary>
        /// Score-limit checks for templates from F_Ver1_2_2017 on, FZB only. Lower limits
        /// (FP03001604) and upper limits (FP03001605) of FP030016 rows are summed per scoring
        /// category. The sums are then compared with the declared items FP030019 to FP030024, and
        /// with fixed totals chosen by FZ020104.
        /// </summary>
        public static string CheckOtherForV12(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder err = new StringBuilder();
            Data columnData = null;
            List<XElement> lstEle = null;
            XElement ele = null;
            string errStr = "";
            List<string> lstValue = null;
            if (packInfo.PackageType == WjType.FZB)
            {
                //验证评分细则表中的相关数据
                #region 验证评分细则表中的相关数据
                lstEle = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FP030016").ToList();
                if (lstEle.Count > 0)
                {
                    List<XElement> lsths;
                    string scbzName = "";
                    decimal? zxfz = null;
                    decimal? zxxxfz = null;
                    decimal? jlfz = null;
                    decimal? jlxxfz = null;
                    decimal? tbfz = null;
                    decimal? tbxxfz = null;
                    decimal? zzxxfz = null;

                    foreach (var tablef in lstEle)
                    {
                        if (tablef.Elements("数据行子目").Count() > 0)
                        {
                            lsths = tablef.Elements("数据行子目").ToList();
                            foreach (var item_hang in lsths)
                            {
                                ele = item_hang.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FP03001602");
                                if (ele != null)
                                {
                                    scbzName = ele.Value;
                                    // Rows with an unlisted category add to no category sum. A
                                    // category with no parsable rows keeps a null sum, and every
                                    // comparison against it is skipped.
                                    if (scbzName == "资信业绩评分标准")
                                    {
                                        GetFzValueByCode("FP03001605", item_hang, ref zxfz);
                                        GetFzValueByCode("FP03001604", item_hang, ref zxxxfz);
                                    }
                                    else if (scbzName == "监理大纲评分标准")
                                    {
                                        GetFzValueByCode("FP03001605", item_hang, ref jlfz);
                                        GetFzValueByCode("FP03001604", item_hang, ref jlxxfz);
                                    }
                                    else if (scbzName == "投标报价评分标准")
                                    {
                                        GetFzValueByCode("FP03001605", item_hang, ref tbfz);
                                        GetFzValueByCode("FP03001604", item_hang, ref tbxxfz);
                                    }
                                }
                                // zzxxfz sums every row's lower limit whatever its category,
                                // including rows without FP03001602, so it is the lower total for
                                // the whole table.
                                GetFzValueByCode("FP03001604", item_hang, ref zzxxfz);
                            }
                        }
                    }

                    decimal tmpNum = 0;
                    //验证FP030019,FP030020,FP030021,FP030022是否与评分细则中的数据一致
                    ele = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP030019");
                    // Each declared item is compared only when it parses and its category sum
                    // exists. FP030019 to FP030021 are matched with lower sums, and FP030022 to
                    // FP030024 with upper sums.
                    if (ele != null && decimal.TryParse(ele.Value, out tmpNum))
                    {
                        if (zxxxfz.HasValue && zxxxfz.Value != tmpNum)
                        {
                            err.AppendLine("数据项【资信业绩评分下限（FP030019）】检验失败 该值与数据表“评分细则”{FP030016}下“评分标准”{FP03001602}为“资信业绩评分标准”的所有数据列“分值下限”{FP03001604}之和不相等。");
                        }
                    }
                    ele = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP030020");
                    if (ele != null && decimal.TryParse(ele.Value, out tmpNum))
                    {
                        if (jlxxfz.HasValue && jlxxfz.Value != tmpNum)
                        {
                            err.AppendLine("数据项【监理大纲评分下限（FP030020）】检验失败 该值与数据表“评分细则”{FP030016}下“评分标准”{FP03001602}为“监理大纲评分标准”的所有数据列“分值下限”{FP03001604}之和不相等。");
                        }
                    }
                    ele = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP030021");
                    if (ele != null && decimal.TryParse(ele.Value, out tmpNum))
                    {
                        if (tbxxfz.HasValue && tbxxfz.Value != tmpNum)
                        {
                            err.AppendLine("数据项【投标报价评分下限（FP030021）】检验失败 该值与数据表“评分细则”{FP030016}下“评分标准”{FP03001602}为“投标报价评分标准”的所有数据列“分值下限”{FP03001604}之和不相等。");
                        }
                    }
                    ele = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP030022");
                    if (ele != null && decimal.TryParse(ele.Value, out tmpNum))
                    {
                        if (zxfz.HasValue && zxfz.Value != tmpNum)
                        {
                            err.AppendLine("数据项【资信业绩评分上限（FP030022）】检验失败 该值与数据表“评分细则”{FP030016}下“评分标准”{FP03001602}为“资信业绩评分标准”的所有数据列“分值上限”{FP03001605}之和不相等。");
                        }
                    }
                    ele = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP030023");
                    if (ele != null && decimal.TryParse(ele.Value, out tmpNum))
                    {
                        if (jlfz.HasValue && jlfz.Value != tmpNum)
                        {
                            err.AppendLine("数据项【监理大纲评分上限（FP030023）】检验失败 该值与数据表“评分细则”{FP030016}下“评分标准”{FP03001602}为“监理大纲评分标准”的所有数据列“分值上限”{FP03001605}之和不相等。");
                        }
                    }
                    ele = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FP030024");
                    if (ele != null && decimal.TryParse(ele.Value, out tmpNum))
                    {
                        if (tbfz.HasValue && tbfz.Value != tmpNum)
                        {
                            err.AppendLine("数据项【投标报价评分上限（FP030024）】检验失败 该值与数据表“评分细则”{FP030016}下“评分标准”{FP03001602}为“投标报价评分标准”的所有数据列“分值上限”{FP03001605}之和不相等。");
                        }
                    }
                    ele = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020104");
                    if (ele != null)
                    {
                        // FZ020104 picks one of two fixed sets. With 是, the lower sums must be 16,
                        // 21 and 5 (total 42) and the upper sums 35, 55 and 10. Otherwise they
                        // must be 4, 31 and 15 (total 50) and 17, 63 and 20. Both upper sets add
                        // up to 100, as the CheckOtherForV11 total requires. All these checks are
                        // skipped when FZ020104 is absent.
                        bool isYes = ele.Value == "是" ? true : false;
                        if (zxxxfz.HasValue && zxxxfz.Value != (isYes ? 16 : 4))
                        {
                            err.AppendLine("数据表【分值下限（FP03001604）】检验失败 数据表“评分细则”{FP030016}下“评分标准”{FP03001602}为“资信业绩评分标准”的所有数据列“分值下限”{FP03001604}之和需等于" + (isYes ? 16 : 4) + "。");
                        }
                        if (jlxxfz.HasValue && jlxxfz.Value != (isYes ? 21 : 31))
                        {
                            err.AppendLine("数据表【分值下限（FP03001604）】检验失败 数据表“评分细则”{FP030016}下“评分标准”{FP03001602}为“监理大纲评分标准”的所有数据列“分值下限”{FP03001604}之和需等于" + (isYes ? 21 : 31) + "。");
                        }
                        if (tbxxfz.HasValue && tbxxfz.Value != (isYes ? 5 : 15))
                        {
                            err.AppendLine("数据表【分值下限（FP03001604）】检验失败 数据表“评分细则”{FP030016}下“评分标准”{FP03001602}为“投标报价评分标准”的所有数据列“分值下限”{FP03001604}之和需等于" + (isYes ? 5 : 15) + "。");
                        }
                        if (zxfz.HasValue && zxfz.Value != (isYes ? 35 : 17))
                        {
                            err.AppendLine("数据表【分值上限（FP03001605）】检验失败 数据表“评分细则”{FP030016}下“评分标准”{FP03001602}为“资信业绩评分标准”的所有数据列“分值上限”{FP03001605}之和需等于" + (isYes ? 35 : 17) + "。");
                        }
                        if (jlfz.HasValue && jlfz.Value != (isYes ? 55 : 63))
                        {
                            err.AppendLine("数据表【分值上限（FP03001605）】检验失败 数据表“评分细则”{FP030016}下“评分标准”{FP03001602}为“监理大纲评分标准”的所有数据列“分值上限”{FP03001605}之和需等于" + (isYes ? 55 : 63) + "。");
                        }
                        if (tbfz.HasValue && tbfz.Value != (isYes ? 10 : 20))
                        {
                            err.AppendLine("数据表【分值上限（FP03001605）】检验失败 数据表“评分细则”{FP030016}下“评分标准”{FP03001602}为“投标报价评分标准”的所有数据列“分值上限”{FP03001605}之和需等于" + (isYes ? 10 : 20) + "。");
                        }
                        if (zzxxfz.HasValue && zzxxfz.Value != (isYes ? 42 : 50))
                        {
                            err.AppendLine("数据表【分值下限（FP03001604）】检验失败 数据表“评分细则”{FP030016}下数据列“分值下限”{FP03001604}合计需等于" + (isYes ? 42 : 50) + "。");
                        }
                    }

                }
                #endregion
            }
            else if (packInfo.PackageType == WjType.FTB)
            {
            }

            return err.ToString();
        }
        /// <summary>
        /// Registered-specialty checks for templates from F_Ver1_3_2018 on. For FZB it repeats the
        /// FZ020075 row check, adds a second publisher with its own list, and uses a JLZZHelper
        /// built without a version. For FTB it checks the specialty column of FT030018 and FT050024
        /// rows against the list chosen by certificate name.
        /// </summary>
        public static string CheckOtherForV13(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder err = new StringBuilder();
            Data columnData = null;
            List<XElement> lstEle = null;
            XElement ele = null;
            string errStr = "";
            List<string> lstValue = null;

            if (packInfo.PackageType == WjType.FZB)
            {
                //验证总监理工程师资格条件
                #region 验证总监理工程师资格条件
                string ZzTxt1 = @"^(房屋建筑工程|冶炼工程|矿山工程|化工石油工程|水利水电工程|电力工程|农林工程|铁路工程|公路工程|港口与航道工程|航天航空工程|通讯工程|市政公用工程|机电安装工程)$";
                // Each pattern is an anchored alternation of whole specialty names, one list per
                // publisher.
                string ZzTxt2 = @"^(水工建筑|机电设备安装|金属结构设备安装|地质勘察|工程测量|水土保持|机电设备制造|金属结构设备制造|环境保护)$";
                JLZZHelper zzInfo = new JLZZHelper();
                string bfjgname = "";
                string zlbds = "";
                string certificationbz = "";
                lstEle = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FZ020075").ToList();
                foreach (var item_zz in lstEle)
                {
                    if (item_zz.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var item_hzz in item_zz.Elements("数据行子目"))
                        {
                            bfjgname = "";
                            zlbds = "";
                            certificationbz = "";
                            ele = item_hzz.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FZ02007502");
                            if (ele != null) bfjgname = ele.Value;

                            ele = item_hzz.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FZ02007503");
                            if (ele != null) zlbds = ele.Value;

                            ele = item_hzz.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FZ02007504");
                            if (ele != null)
                            {
                                certificationbz = ele.Value;
                                if (bfjgname == "中华人民共和国住房和城乡建设部")
                                {
                                    if (!CheckHelper.IsMatch(certificationbz, ZzTxt1))
                                    {
                                        err.AppendLine("数据表【专业（FZ02007504）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（房屋建筑工程、冶炼工程、矿山工程、化工石油工程、水利水电工程、电力工程、农林工程、铁路工程、公路工程、港口与航道工程、航天航空工程、通讯工程、市政公用工程、机电安装工程） 枚举值参见：12.5中华人民共和国住房和城乡建设部总监理工程师注册专业定义");
                                    }
                                }
                                else if (bfjgname == "中华人民共和国水利部")
                                {
                                    if (!CheckHelper.IsMatch(certificationbz, ZzTxt2))
                                    {
                                        err.AppendLine("数据表【专业（FZ02007504）】检验失败，数据格式：需必填 数据类型（string） 数据长度（100） 枚举：（水工建筑、机电设备安装、金属结构设备安装、地质勘察、工程测量、水土保持、机电设备制造、金属结构设备制造、环境保护） 枚举值参见：12.5中华人民共和国水利部总监理工程师注册专业定义");
                                    }
                                }
                            }

                            // FindZZ runs for every row, even after a specialty message, so one
                            // row can add two messages.
                            if (!zzInfo.FindZZ(bfjgname, zlbds, certificationbz, false))
                            {
                                if (bfjgname == "中华人民共和国住房和城乡建设部" || bfjgname == "中华人民共和国水利部")
                                    err.AppendLine("数据表【总监理工程师资格条件-资格条件（FZ020075）】下的数据列【资格标准发布机构名称（FZ02007502）】、【类别（FZ02007503）】、【专业（FZ02007504）】对应关系不符合监理工程师资格标准");
                                else
                                    err.AppendLine("数据表【总监理工程师资格条件-资格条件（FZ020075）】下的数据列【资格标准发布机构名称（FZ02007502）】、【类别（FZ02007503）】对应关系不符合监理工程师资格标准");
                            }
                        }
                    }
                }
                #endregion
            }
            else if (packInfo.PackageType == WjType.FTB)
            {
                //验证总监理工程师资格条件
                #region 验证总监理工程师资格条件
                string ZzTxt1 = @"^(房屋建筑工程|冶炼工程|矿山工程|化工石油工程|水利水电工程|电力工程|农林工程|铁路工程|公路工程|港口与航道工程|航天航空工程|通讯工程|市政公用工程|机电安装工程)$";
                string ZzTxt5 = @"^(水工建筑|机电设备安装|金属结构设备安装|地质勘察|工程测量|水土保持|机电设备制造|金属结构设备制造|环境保护)$";
                JLZZHelper zzInfo = new JLZZHelper();
                string gjzz = ""; //国家资质标准
                string jszc = "";//技术职称
                string zcz = ""; //注册专业
                lstEle = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT030018").ToList();
                foreach (var item_zz in lstEle)
                {
                    if (item_zz.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var item_hzz in item_zz.Elements("数据行子目"))
                        {
                            gjzz = "";
                            jszc = "";
                            zcz = "";
                            ele = item_hzz.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT03001808");
                            if (ele != null) gjzz = ele.Value;

                            // The FT03001810 value is checked only when the column exists, and
                            // only for the two listed certificate names; any other certificate
                            // skips the check.
                            ele = item_hzz.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT03001810");
                            if (ele != null)
                            {
                                zcz = ele.Value;
                                if (gjzz == "中华人民共和国注册监理工程师执业资格证书")
                                {
                                    if (!CheckHelper.IsMatch(zcz, ZzTxt1))
                                    {
                                        err.AppendLine("数据表【注册专业（FT03001810）】检验失败，数据格式：需必填 数据类型（string） 数据长度（50） 枚举：（房屋建筑工程、冶炼工程、矿山工程、化工石油工程、水利水电工程、电力工程、农林工程、铁路工程、公路工程、港口与航道工程、航天航空工程、通讯工程、市政公用工程、机电安装工程） 枚举值参见：12.5中华人民共和国住房和城乡建设部总监理工程师注册专业定义");
                                    }
                                }
                                else if (gjzz == "水利部水利工程建设监理工程师注册证书")
                                {
                                    if (!CheckHelper.IsMatch(zcz, ZzTxt5))
                                    {
                                        err.AppendLine("数据表【注册专业（FT03001810）】检验失败，数据格式：需必填 数据类型（string） 数据长度（50） 枚举：（水工建筑、机电设备安装、金属结构设备安装、地质勘察、工程测量、水土保持、机电设备制造、金属结构设备制造、环境保护） 枚举值参见：12.5中华人民共和国水利部总监理工程师注册专业定义");
                                    }
                                }
                            }
                        }
                    }
                }

                // The same rule is applied to the director-representative table, using columns
                // FT05002408 and FT05002410.
                lstEle = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "FT050024").ToList();
                foreach (var item_zz in lstEle)
                {
                    if (item_zz.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var item_hzz in item_zz.Elements("数据行子目"))
                        {
                            gjzz = "";
                            jszc = "";
                            zcz = "";
                            ele = item_hzz.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT05002408");
                            if (ele != null) gjzz = ele.Value;

                            ele = item_hzz.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "FT05002410");
                            if (ele != null)
                            {
                                zcz = ele.Value;
                                if (gjzz == "中华人民共和国注册监理工程师执业资格证书")
                                {
                                    if (!CheckHelper.IsMatch(zcz, ZzTxt1))
                                    {
                                        err.AppendLine("数据表【注册专业（FT05002410）】检验失败，数据格式：需必填 数据类型（string） 数据长度（50） 枚举：（房屋建筑工程、冶炼工程、矿山工程、化工石油工程、水利水电工程、电力工程、农林工程、铁路工程、公路工程、港口与航道工程、航天航空工程、通讯工程、市政公用工程、机电安装工程） 枚举值参见：12.5中华人民共和国住房和城乡建设部总监理工程师注册专业定义");
                                    }
                                }
                                else if (gjzz == "水利部水利工程建设监理工程师注册证书")
                                {
                                    if (!CheckHelper.IsMatch(zcz, ZzTxt5))
                                    {
                                        err.AppendLine("数据表【注册专业（FT05002410）】检验失败，数据格式：需必填 数据类型（string） 数据长度（50） 枚举：（水工建筑、机电设备安装、金属结构设备安装、地质勘察、工程测量、水土保持、机电设备制造、金属结构设备制造、环境保护） 枚举值参见：12.5中华人民共和国水利部总监理工程师注册专业定义");
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion
            }

            return err.ToString();
        }

        /// <summary>
        /// F_Ver1_6_2018 adds one FZB rule: if any FZ020095 value contains token 3, FZ020108 must
        /// be filled. Tokens are split on commas the same way as in CheckOther, so "1,3" triggers
        /// the rule and "13" does not.
        /// </summary>
        public static string CheckOtherForV16(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            StringBuilder err = new StringBuilder();
            List<XElement> lstEle = null;
            string errStr = "";
            Data columnData = null;
            if (packInfo.PackageType == WjType.FZB)
            {
                //数据项【签字人（FZ020095）】 的值包含“3” 那么 数据项【电子签名单位（FZ020108）】须填写
                List<string> lstValue = new List<string>();
                lstEle = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020095").ToList();
                foreach (var item in lstEle)
                {
                    if (!string.IsNullOrEmpty(item.Value))
                    {
                        lstValue.AddRange(item.Value.Split(',').ToList());
                    }
                }
                if (lstValue.Count > 0)
                {
                    if (lstValue.Contains("3"))
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "FZ020108" && !string.IsNullOrEmpty(c.Value)) == 0)
                        {
                            columnData = CheckHelper.GetColumnValidateData("FZ020108", validateConfig, out errStr);
                            if (!string.IsNullOrEmpty(errStr))
                            {
                                err.AppendLine(errStr);
                            }
                            if (columnData != null) err.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.FTB)
            {

            }
            return err.ToString();
        }

        /// <summary>
        /// 获取数据行中指定数据列的分值（总和）
        /// </summary>
        /// <param name="code">数据列代码</param>
        /// <param name="sjh">数据行</param>
        /// <param name="fzValue">总和</param>
        private static void GetFzValueByCode(string code, XElement sjh, ref decimal? fzValue)
        {
            // Adds the decimal value of the first matching column to fzValue. A missing cell or
            // one that does not parse leaves it unchanged, so the sum stays null until some value
            // parses. Starting from null, cells 5 then 3 give 5 and then 8.
            decimal tmpNum = 0;
            XElement xhzf = sjh.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == code);
            if (xhzf != null && decimal.TryParse(xhzf.Value, out tmpNum))
            {
                if (fzValue.HasValue)
                    fzValue += tmpNum;
                else
                    fzValue = tmpNum;
            }
        }

        /// <summary>
        /// Checks every 数据项子目 with the given code as a unified credit code or an organisation code.
        /// The configuration lookup runs first, so its error is appended even when no value exists.
        /// Empty values are skipped, 18-character values are accepted on length alone, 10-character
        /// values go to CheckJGDMIsValid, and any other length gets Error_LENGTH_JGDMORXYDM.
        /// </summary>
        private static void CheckJgdmzAndXydmForSjx(string code, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            string errorInfo = "";
            Data columnData = CheckHelper.GetColumnValidateData(code, validateConfig, out errorInfo);
            if (!string.IsNullOrEmpty(errorInfo)) errMsg.AppendLine(errorInfo);
            List<XElement> matches = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code).ToList();
            foreach (var item in matches)
            {
                if (!string.IsNullOrEmpty(item.Value))
                {
                    if (item.Value.Length == 18)
                    {
                        continue;
                    }
                    else if (item.Value.Length == 10)
                    {
                        // errorInfo is reused for the code result, so the configuration error
                        // reported above is not repeated here.
                        errorInfo = CheckJGDMIsValid(item.Value);
                        if (!string.IsNullOrEmpty(errorInfo))
                        {//若是组织机构代码未通过验证，则输出消息
                            if (columnData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true) + "。" + errorInfo);
                            else
                                errMsg.AppendLine(errorInfo);
                        }
                    }
                    else
                    {
                        if (columnData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true) + "。" + CheckOtherBussiness.Error_LENGTH_JGDMORXYDM);
                        else
                            errMsg.AppendLine(CheckOtherBussiness.Error_LENGTH_JGDMORXYDM);
                    }
                }
            }
        }

        /// <summary>
        /// Table form of the same code check. It scans every row of every sjbCode table for sjlCode
        /// columns and applies the same 18/10/other length rule. It passes "1" to GetCheckDataInfo
        /// where the item form passes "2".
        /// </summary>
        private static void CheckJgdmzAndXydmForSjb(string sjbCode, string sjlCode, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            List<XElement> lstTable = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == sjbCode).ToList();
            List<XElement> matches = null;
            Data columnData = null;
            string errorInfo = "";
            columnData = CheckHelper.GetTableColumnValidateData(sjbCode, sjlCode, validateConfig, out errorInfo);
            if (!string.IsNullOrEmpty(errorInfo)) errMsg.AppendLine(errorInfo);

            foreach (var item in lstTable)
            {
                if (item != null && item.HasElements)
                {
                    foreach (var row in item.Elements("数据行子目"))
                    {
                        matches = row.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == sjlCode).ToList();
                        foreach (var item2 in matches)
                        {
                            if (!string.IsNullOrEmpty(item2.Value))
                            {
                                if (item2.Value.Length == 18)
                                {
                                    continue;
                                }
                                else if (item2.Value.Length == 10)
                                {
                                    errorInfo = CheckJGDMIsValid(item2.Value);
                                    if (!string.IsNullOrEmpty(errorInfo))
                                    {//若是组织机构代码未通过验证，则输出消息
                                        if (columnData != null)
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "1", true) + "。" + errorInfo);
                                        else
                                            errMsg.AppendLine(errorInfo);
                                    }
                                }
                                else
                                {
                                    if (columnData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "1", true) + "。" + CheckOtherBussiness.Error_LENGTH_JGDMORXYDM);
                                    else
                                        errMsg.AppendLine(CheckOtherBussiness.Error_LENGTH_JGDMORXYDM);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks an organisation code made of eight digits or capital letters, a hyphen and one
        /// check character. It returns an empty string when the code is valid and a message
        /// otherwise. Only "" counts as empty, so a null argument throws when Length is read.
        /// </summary>
        public static string CheckJGDMIsValid(string jgdmz)
        {
            if (jgdmz != "")
            {
                if (jgdmz.Length != 10)
                {
                    return "组织机构代码位数不正确，正确格式（8位数字或字母  横杠  1位数字或字母“X”）：XXXXXXXX-X";
                }
                else
                {
                    // After the length check, the pattern fixes every position, so a lower-case
                    // letter, or a check character that is neither a digit nor X, fails here.
                    if (!Regex.IsMatch(jgdmz, "^[1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ]{8,8}[-]{1,1}[1234567890X]{1,1}"))
                    {
                        return "组织机构代码格式不正确，正确格式（8位数字或字母  横杠  1位数字或字母“X”）：XXXXXXXX-X";
                    }
                    else
                    {
                        // Each of the first eight characters is weighted by 3, 7, 9, 10, 5, 8, 4
                        // and 2. Digits count as their value and letters as their character code
                        // minus 55, so A counts as 10 and Z as 35.
                        int[] intWeight = new int[] { 3, 7, 9, 10, 5, 8, 4, 2 };
                        string code1;
                        int sum = 0;
                        int number;
                        string jym;
                        int jgy;

                        if (jgdmz.Substring(0, 3) == "PDY" && jgdmz.Substring(3, 5) != "00000")
                        {
                            for (int i = 0; i < 5; i++)
                            {
                                if (!char.IsDigit(char.Parse(jgdmz.Substring(3 + i, 1))))
                                {
                                    break;
                                }
                            }
                        }

                        for (int i = 0; i < 8; i++)
                        {
                            code1 = jgdmz.Substring(i, 1);
                            if (char.IsDigit(char.Parse(code1)))
                            {
                                sum = sum + (int.Parse(code1) * intWeight[i]);
                            }
                            else
                            {
                                number = Convert.ToInt32(char.Parse(code1)) - 55;
                                sum = sum + (number * intWeight[i]);
                            }
                        }
                        // The remainder r of the weighted sum divided by 11 gives the check
                        // character: 0 gives "0", 1 gives X (since 11 - 1 would be 10), and any
                        // other r gives 11 - r. For 12345678 the sum is 3+14+27+40+25+48+28+16 =
                        // 201, so r = 3 and 12345678-8 is valid.
                        jgy = sum % 11;
                        switch (jgy)
                        {
                            case 1:

                                jym = "X";
                                break;
                            case 0:
                                jym = "0";
                                break;
                            default:
                                jym = (11 - jgy).ToString();
                                break;
                        }
                        // On failure the message shows the found check character and the expected
                        // one, separated by <>.
                        if (jgdmz.Substring(9, 1) == jym)
                        {
                            return "";
                        }
                        else
                        {
                            return "组织机构代码校验位错误" + jgdmz.Substring(9, 1) + "<>" + jym;
                        }
                    }
                }
            }
            else
            {
                return "组织机构代码为空！";
            }
        }

        /// <summary>
        /// 验证招标阶段中 SJX 身份证格式UI一定是18位，后端需要增加
        /// </summary>
        /// <param name="zjlbCode"></param>
        /// <param name="zjhmCode"></param>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool CheckSfzCdForSjx(string zjlbCode, string zjhmCode, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            // Item-level identity check, called for FZB with FZ020082 and FZ020083. The type test
            // covers the whole document: if any zjlbCode item is exactly 身份证, every non-empty
            // zjhmCode item must be 18 characters long. The first failure appends its messages,
            // stops the loop and returns false.
            bool returnValue = true;
            // [\S\s] matches any character, so this pattern tests only the length: 17 or 19
            // characters fail, while letters in the number are not rejected here.
            string identityPattern = @"^[\S\s]{18}$";
            string errorInfo = "";
            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == zjlbCode && c.Value == "身份证") > 0)
            {
                List<XElement> matches = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == zjhmCode).ToList();
                foreach (var item in matches)
                {
                    if (!string.IsNullOrEmpty(item.Value))
                    {
                        if (!CheckHelper.IsMatch(item.Value, identityPattern))
                        {
                            Data columnData = CheckHelper.GetColumnValidateData(zjhmCode, validateConfig, out errorInfo);
                            if (!string.IsNullOrEmpty(errorInfo)) errMsg.AppendLine(errorInfo);
                            if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "2", true));
                            returnValue = false;
                            break;
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 验证投标阶段中 SJB 身份证格式UI一定是18位，后端需要增加
        /// </summary>
        /// <param name="sjbCode">数据表代码</param>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool CheckSfzCdForSjb(string sjbCode, string zjlbCode, string zjhmCode, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            // Row-level version of the identity check: a row is checked only when its own zjlbCode
            // column is 身份证, and then its zjhmCode columns must be 18 characters long. The method
            // returns at the first bad number in any sjbCode table, so later rows and tables are
            // not examined and each call reports at most one failure.
            bool returnValue = true;
            string identityPattern = @"^[\S\s]{18}$";
            List<XElement> lstTable = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == sjbCode).ToList();
            List<XElement> matches = null;
            Data columnData = null;
            string errorInfo = "";
            foreach (var item in lstTable)
            {
                if (item != null && item.HasElements)
                {
                    foreach (var row in item.Elements("数据行子目"))
                    {
                        if (row.Elements("数据列子目").Count(c => c.Attribute("数据列代码").Value == zjlbCode && c.Value == "身份证") > 0)
                        {
                            matches = row.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == zjhmCode).ToList();
                            foreach (var item2 in matches)
                            {
                                if (!string.IsNullOrEmpty(item2.Value))
                                {
                                    if (!CheckHelper.IsMatch(item2.Value, identityPattern))
                                    {
                                        columnData = CheckHelper.GetTableColumnValidateData(sjbCode, zjhmCode, validateConfig, out errorInfo);
                                        if (!string.IsNullOrEmpty(errorInfo)) errMsg.AppendLine(errorInfo);
                                        if (columnData != null) errMsg.AppendLine(CheckHelper.GetCheckDataInfo(columnData, validateConfig.EnumDataList, "1", true));
                                        returnValue = false;
                                        return returnValue;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return returnValue;
        }
    }
}
