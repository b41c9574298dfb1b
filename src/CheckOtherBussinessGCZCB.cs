/*
 * Builds the list of signers (companies, agents and legal representatives) for a bid document
 * package from a flat list of XML data elements. GetLstSigner branches on the package type, and
 * four types are handled. Each branch finds elements by their code attribute, adds SignerInfo
 * entries in a fixed order, and keeps the name and code of an associated company in two local
 * strings. Personal signers added later in the same branch take that company as their affiliation.
 * Any other package type returns an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System;



namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessGCZCB : Selrivik.EbidFile.Business.ICheckOther
    {
        /// <summary>
        /// Message for a malformed company code: either an 18-digit unified social credit code or
        /// an organization code containing a hyphen, as in the two sample values.
        /// </summary>
        public const string Error_LENGTH_JGDMORXYDM = "填写统一社会信用代码时，该数据项的值为18位数字，如“000000000000000000”；填写组织机构代码时，该数据项的值为为含有“-”的字符串，如“00000000-0”";


        /// <summary>
        /// dataList holds item elements (数据项子目, keyed by 数据项代码) and table elements (数据表子目, keyed by
        /// 数据表代码). The lookups read the code attribute's Value directly, so an element with the
        /// matching name but without that attribute throws NullReferenceException. isNoZbr only
        /// suppresses the applicant-company entries of the QZB and QZY branches, and the agent
        /// sections there still run.
        /// </summary>
        public List<SignerInfo> GetLstSigner(List<XElement> dataList, PackageInfo packInfo, bool isNoZbr)
        {
            List<SignerInfo> lstSigner = new List<SignerInfo>();
            // Both locals are reused by every section, so each section reassigns them before use.
            XElement element = null;
            SignerInfo signer = null;
            if (packInfo.PackageType == WjType.QZB)
            {
                // The associated company starts empty and is set first by the applicant, then
                // possibly overwritten by the company agent below.
                string glqymc = "";
                string glqydm = "";
                //申请人  企业
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01000006");
                if (!isNoZbr && element != null)
                {
                    XElement dataDm = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01000104");//申请人统一社会信用代码
                    // Names and codes are parallel comma-separated lists. For example, names "A,B"
                    // with codes "a1,b1" produce two signers, A/a1 and B/b1.
                    List<string> qymc = element.Value.Split(',').ToList();
                    List<string> qydm = new List<string>();
                    if (dataDm != null)
                        qydm = dataDm.Value.Split(',').ToList();
                    // When the counts differ, no applicant is added at all. Split always returns
                    // at least one element, so a missing code item (count 0) never matches and
                    // skips every applicant.
                    if (qymc.Count == qydm.Count)
                    {
                        for (int i = 0; i < qymc.Count; i++)
                        {
                            signer = new SignerInfo();
                            signer.SigningMethod = element.Attribute("数据项名称").Value;
                            signer.SignerName = qymc[i];
                            signer.SignerCode = qydm[i];
                            signer.SignerIdentifier = "";
                            signer.SignerType = "企业";
                            signer.SignaturePosition = "";
                            lstSigner.Add(signer);
                            // Only the first listed applicant becomes the associated company.
                            if (i == 0)
                            {
                                glqymc = signer.SignerName;
                                glqydm = signer.SignerCode;
                            }
                        }
                    }
                }
                //申请代理人（企业）
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01000007");
                // A missing or empty agent-company item adds nothing and leaves the associated
                // company as the applicant.
                if (element != null && !string.IsNullOrEmpty(element.Value))
                {
                    signer = new SignerInfo();
                    signer.SigningMethod = element.Attribute("数据项名称").Value;
                    signer.SignerName = element.Value;
                    XElement dataDm = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01000105");//代理人统一社会信用代码
                    // If the code item is absent, SignerCode keeps SignerInfo's default.
                    if (dataDm != null)
                        signer.SignerCode = dataDm.Value;
                    signer.SignerIdentifier = "";
                    signer.SignerType = "企业";
                    signer.SignaturePosition = "";
                    lstSigner.Add(signer);
                    //关联企业取申请代理人企业
                    glqymc = signer.SignerName;
                    glqydm = signer.SignerCode;
                }

                //申请代理人（个人）
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01000008");
                // Unlike the company agent, this section has no empty-value check, so an empty
                // item still yields a personal signer with an empty name.
                if (element != null)
                {
                    signer = new SignerInfo();
                    // Gets whatever was set last above: the agent company, else the first
                    // applicant, else empty strings.
                    signer.AffiliatedCompanyName = glqymc;
                    signer.AffiliatedCreditCode = glqydm;
                    signer.SignerName = element.Value;
                    signer.SigningMethod = element.Attribute("数据项名称").Value;
                    signer.SignerIdentifier = "";
                    XElement dataDm = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QZ01000107");//代理人身份证号或港澳台证件代码
                    if (dataDm != null)
                        signer.SignerCode = dataDm.Value;
                    signer.SignerType = "个人";
                    signer.SignaturePosition = "";
                    lstSigner.Add(signer);
                }
            }
            else if (packInfo.PackageType == WjType.QTB)
            {
                // 投标人（联合体）
                string glqymc = "";
                string glqydm = "";
                // For QTB, signers come from one table whose rows are consortium members. Each row
                // yields a company signer followed by its legal representative.
                element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QT01060016");
                if (element != null)
                {
                    // Elements is evaluated lazily, so rows.Count() below re-enumerates the rows
                    // on every iteration.
                    var rows = element.Elements("数据行子目");

                    XElement rowThis = null;
                    foreach (var row in rows)
                    {
                        signer = new SignerInfo();
                        signer.SigningMethod = "投标人";
                        // Column 02 holds the company name and column 03 its code. Column 04 holds
                        // the representative's name and column 06 their code.
                        rowThis = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QT0106001602");
                        if (rowThis != null)
                        {
                            signer.SignerName = rowThis.Value;
                        }
                        signer.SignerIdentifier = "";
                        rowThis = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QT0106001603");
                        if (rowThis != null)
                            signer.SignerCode = rowThis.Value;
                        signer.SignerType = "企业";
                        signer.SignaturePosition = "";
                        lstSigner.Add(signer);
                        rowThis = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QT0106001607");
                        // A row becomes the associated company if it is the only row, or if column
                        // 07 reads "是". When several rows are marked, the last one wins.
                        if (rows.Count() == 1 || (rowThis != null && rowThis.Value == "是"))
                        {
                            glqymc = signer.SignerName;
                            glqydm = signer.SignerCode;
                        }
                        // 法定代表人
                        signer = new SignerInfo();
                        signer.SigningMethod = "法定代表人";
                        rowThis = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QT0106001602");
                        if (rowThis != null)
                        {
                            signer.AffiliatedCompanyName = rowThis.Value;
                            // The title is prefixed with the company name, e.g. company "X" gives
                            // "X法定代表人". If column 02 is missing, the bare title set above remains.
                            signer.SigningMethod = signer.AffiliatedCompanyName + "法定代表人";
                        }
                        rowThis = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QT0106001603");
                        if (rowThis != null)
                            signer.AffiliatedCreditCode = rowThis.Value;
                        rowThis = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QT0106001604");
                        if (rowThis != null)
                        {
                            signer.SignerName = rowThis.Value;
                        }
                        signer.SignerIdentifier = "";
                        rowThis = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QT0106001606");
                        if (rowThis != null)
                            signer.SignerCode = rowThis.Value;
                        signer.SignerType = "个人";
                        signer.SignaturePosition = "";
                        lstSigner.Add(signer);
                    }
                }
            }
            else if (packInfo.PackageType == WjType.QZY)
            {
                string glqymc = "";
                string glqydm = "";
                //申请人(企业)
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01000006");
                if (!isNoZbr && element != null)
                {
                    XElement dataDm = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01000007");//申请人统一社会信用代码
                    List<string> qymc = element.Value.Split(',').ToList();
                    List<string> qydm = new List<string>();
                    if (dataDm != null)
                        qydm = dataDm.Value.Split(',').ToList();
                    // The same all-or-nothing rule applies: mismatched name and code counts add no
                    // applicants.
                    if (qymc.Count == qydm.Count)
                    {
                        for (int i = 0; i < qymc.Count; i++)
                        {
                            signer = new SignerInfo();
                            signer.SigningMethod = element.Attribute("数据项名称").Value;
                            signer.SignerName = qymc[i];
                            signer.SignerCode = qydm[i];
                            signer.SignerIdentifier = "";
                            signer.SignerType = "企业";
                            signer.SignaturePosition = "";
                            lstSigner.Add(signer);
                            if (i == 0)
                            {
                                glqymc = signer.SignerName;
                                glqydm = signer.SignerCode;
                            }
                        }
                    }
                }
                //申请人(企业)代理机构
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01000008");
                // The agency item (08) is skipped when absent or empty. When present, its code
                // comes from item 09.
                if (element != null && !string.IsNullOrEmpty(element.Value))
                {
                    signer = new SignerInfo();
                    signer.SigningMethod = element.Attribute("数据项名称").Value;
                    signer.SignerName = element.Value;
                    XElement dataDm = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01000009");//代理人统一社会信用代码
                    if (dataDm != null)
                        signer.SignerCode = dataDm.Value;
                    signer.SignerIdentifier = "";
                    signer.SignerType = "企业";
                    signer.SignaturePosition = "";
                    lstSigner.Add(signer);
                    //关联企业取申请代理人企业
                    glqymc = signer.SignerName;
                    glqydm = signer.SignerCode;
                }

                //申请人个人代理机构
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01000010");
                // Personal agent (item 10) with ID code from item 12. It is added even when its
                // value is empty.
                if (element != null)
                {
                    signer = new SignerInfo();
                    // Uses the agency if one was found, else the first applicant, else empty
                    // strings.
                    signer.AffiliatedCompanyName = glqymc;
                    signer.AffiliatedCreditCode = glqydm;
                    signer.SignerName = element.Value;
                    signer.SigningMethod = element.Attribute("数据项名称").Value;
                    signer.SignerIdentifier = "";
                    XElement dataDm = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "QY01000012");//代理人身份证号或港澳台证件代码
                    if (dataDm != null)
                        signer.SignerCode = dataDm.Value;
                    signer.SignerType = "个人";
                    signer.SignaturePosition = "";
                    lstSigner.Add(signer);
                }
            }
            else if (packInfo.PackageType == WjType.QYS)
            {
                string glqymc = "";
                string glqydm = "";
                //申请人(企业)
                element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "QS01040017");
                if (element != null)
                {
                    var rows = element.Elements("数据行子目");

                    XElement rowThis = null;
                    foreach (var row in rows)
                    {
                        signer = new SignerInfo();
                        signer.SigningMethod = "申请人";
                        rowThis = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QS0104001702");
                        if (rowThis != null)
                            signer.SignerName = rowThis.Value;
                        signer.SignerIdentifier = "";
                        rowThis = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QS0104001703");
                        if (rowThis != null)
                            signer.SignerCode = rowThis.Value;
                        signer.SignerType = "企业";
                        signer.SignaturePosition = "";
                        lstSigner.Add(signer);
                        // Overwritten on every row, so each legal representative is tied to the
                        // company from its own row.
                        glqymc = signer.SignerName;
                        glqydm = signer.SignerCode;
                        //法人
                        signer = new SignerInfo();
                        // If column 02 is missing, glqymc holds SignerInfo's default name. The
                        // bare title is used only when that default is null.
                        signer.SigningMethod = ((glqymc == null) ? "法定代表人" : glqymc + "法定代表人");
                        signer.AffiliatedCompanyName = glqymc;
                        signer.AffiliatedCreditCode = glqydm;
                        rowThis = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QS0104001704");
                        if (rowThis != null)
                            signer.SignerName = rowThis.Value;
                        signer.SignerIdentifier = "";
                        rowThis = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "QS0104001709");
                        if (rowThis != null)
                            signer.SignerCode = rowThis.Value;
                        signer.SignerType = "个人";
                        signer.SignaturePosition = "";
                        lstSigner.Add(signer);
                    }
                }
            }
            // Entries stay in the order added: within each branch, companies come before the
            // personal signers that refer to them.
            return lstSigner;
        }
    }
}
