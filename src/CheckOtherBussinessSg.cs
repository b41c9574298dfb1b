/*
 * Builds the list of parties that must sign a bid document from a flat list of parsed XML
 * elements, and picks which data codes to read from the package type. In each of the four handled
 * package types, company signers are read first and person signers after them. The company name
 * and code found first are carried forward as the affiliation of the later person signers, so the
 * order of the blocks matters. Items are found by matching an element name plus a code attribute.
 * Any other package type gives an empty list. The class also holds a constant error message about
 * the expected format of a credit code or organization code.
 */
using Selrivik.EbidFile.Business;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessSg : ICheckOther
    {
        /// <summary>
        /// 施工相关错误常量提示
        /// </summary>
        public const string Error_LENGTH_JGDMORXYDM =
            "填写统一社会信用代码时，该数据项的值为18位数字，如“000000000000000000”；填写组织机构代码时，该数据项的值为为含有“-”的字符串，如“00000000-0”";

        /// <summary>
        /// 获取签章者信息
        /// </summary>
        public virtual List<SignerInfo> GetLstSigner(List<XElement> dataList, PackageInfo packInfo, bool isNoZbr)
        {
            // Filled in reading order and returned as is. It stays empty when the package type
            // matches none of the branches below.
            List<SignerInfo> lstSigner = new List<SignerInfo>();
            XElement element;
            SignerInfo signer;
            // Tender branch. The tenderer, agent, legal representative and signatory are each
            // looked up by their own CZ item code, and each matching element is expected to carry
            // the code attribute, since its Value is read without a null check.
            if (packInfo.PackageType == WjType.CZB) //招标
            {
                // These hold the affiliation given to the later person signers. They start empty,
                // take the first tenderer, and are then overwritten by the agent if one is
                // present.
                string zbrmc = "";
                string zbrdm = "";

                //招标人
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020002");

                //无招标人
                if (!isNoZbr && element != null)
                {
                    // This item holds the tenderer codes as a comma-separated string, paired by
                    // position with the comma-separated names in the tenderer item.
                    var dataValue = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020003");
                    // For example, names "A,B" with codes "111,222" split into two lists of two,
                    // giving signers A/111 and B/222.
                    List<string> zbrmcs = element.Value.Split(',').ToList();
                    List<string> zbrqxntys = new List<string>();
                    // Without the code item the code list stays empty. A split name string always
                    // has at least one entry, so the counts then differ and no tenderer is added.
                    if (dataValue != null)
                        zbrqxntys = dataValue.Value.Split(',').ToList();
                    // On any count mismatch, such as names "A,B" with codes "111", the whole
                    // tenderer block is skipped and zbrmc and zbrdm stay empty.
                    if (zbrmcs.Count == zbrqxntys.Count)
                    {
                        for (int i = 0; i < zbrmcs.Count; i++)
                        {
                            signer = new SignerInfo();
                            signer.SigningMethod = element.Attribute("数据项名称").Value;
                            signer.SignerName = zbrmcs[i];
                            signer.SignerCode = zbrqxntys[i];
                            signer.SignerIdentifier = "";
                            signer.SignerType = "企业";
                            signer.SignaturePosition = "";
                            lstSigner.Add(signer);

                            // Only the first tenderer becomes the affiliation for the person
                            // signers below.
                            if (i == 0)
                            {
                                zbrmc = signer.SignerName;
                                zbrdm = signer.SignerCode;
                            }
                        }
                    }
                }
                //代理人
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020004");

                // An agent item whose value is empty adds no signer and leaves the tenderer
                // affiliation in place.
                if (element != null && !string.IsNullOrEmpty(element.Value))
                {
                    signer = new SignerInfo();
                    signer.SigningMethod = element.Attribute("数据项名称").Value;
                    signer.SignerName = element.Value;
                    var zzjgdm = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01020005");

                    if (zzjgdm != null)
                        signer.SignerCode = zzjgdm.Value;

                    signer.SignerIdentifier = "";
                    signer.SignerType = "企业";
                    signer.SignaturePosition = "";
                    lstSigner.Add(signer);
                    // When present, the agent replaces the tenderer as the affiliation of the
                    // legal representative and the signatory.
                    zbrmc = signer.SignerName;
                    zbrdm = signer.SignerCode;
                }

                //招标人法定代表人
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01000088");

                // Unlike the agent, the legal representative is added even when its value is
                // empty, provided the item exists.
                if (element != null)
                {
                    signer = new SignerInfo();
                    signer.AffiliatedCompanyName = zbrmc;
                    signer.AffiliatedCreditCode = zbrdm;
                    signer.SignerName = element.Value;
                    signer.SigningMethod = element.Attribute("数据项名称").Value;
                    signer.SignerIdentifier = "";
                    // The ID number comes from a separate item and is left unset when that item is
                    // absent.
                    var zjhm = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01000090");

                    if (zjhm != null)
                        signer.SignerCode = zjhm.Value;

                    signer.SignerType = "个人";
                    signer.SignaturePosition = "";
                    lstSigner.Add(signer);
                }

                //签署人
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01000091");
                // The signatory follows the same pattern as the legal representative, with its own
                // name and ID item codes, and shares the same affiliation.
                if (element != null)
                {
                    signer = new SignerInfo();
                    signer.AffiliatedCompanyName = zbrmc;
                    signer.AffiliatedCreditCode = zbrdm;
                    signer.SignerName = element.Value;
                    signer.SigningMethod = element.Attribute("数据项名称").Value;
                    signer.SignerIdentifier = "";
                    var zjhm = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ01000093");

                    if (zjhm != null)
                        signer.SignerCode = zjhm.Value;

                    signer.SignerType = "个人";
                    signer.SignaturePosition = "";
                    lstSigner.Add(signer);
                }
            }
            else if (packInfo.PackageType == WjType.CTB) //投标文件
            {
                // Bid branch. Bidders come from table rows rather than comma-separated items. Each
                // row gives a company signer followed by that company's legal representative.
                string tbrmc = "";
                string tbrdm = "";
                //投标人
                element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020018");

                if (element != null)
                {
                    // Each data row is one bidder. Columns are matched by their column code within
                    // the row.
                    var lstTbr = element.Elements("数据行子目");
                    XElement d;

                    foreach (XElement item in lstTbr)
                    {
                        signer = new SignerInfo();
                        signer.SigningMethod = "投标人";
                        d = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102001802");

                        if (d != null)
                            signer.SignerName = d.Value;

                        signer.SignerIdentifier = "";
                        d = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102001803");

                        if (d != null)
                            signer.SignerCode = d.Value;

                        signer.SignerType = "企业";
                        signer.SignaturePosition = "";
                        lstSigner.Add(signer);
                        d = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102001805");
                        // A bidder becomes the project leader's affiliation when it is the only
                        // row or its flag column reads "是". If several rows are flagged the last
                        // one wins. With several rows and none flagged, tbrmc and tbrdm stay
                        // empty. Count() re-enumerates the rows on every pass.
                        if (lstTbr.Count() == 1 || (d != null && d.Value == "是"))
                        {
                            tbrmc = signer.SignerName;
                            tbrdm = signer.SignerCode;
                        }

                        //投标文件法定代表人
                        signer = new SignerInfo();
                        // This default label applies only when the company name column is missing;
                        // otherwise it is replaced with the company name followed by "法定代表人".
                        signer.SigningMethod = "法定代表人";
                        d = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102001802");
                        if (d != null)
                        {
                            signer.AffiliatedCompanyName = d.Value;
                            signer.SigningMethod = signer.AffiliatedCompanyName + "法定代表人";
                        }

                        d = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102001803");

                        if (d != null)
                            signer.AffiliatedCreditCode = d.Value;

                        d = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102001804");

                        if (d != null)
                        {
                            signer.SignerName = d.Value;
                        }

                        signer.SignerIdentifier = "";
                        // The representative's ID comes from column 09, while the company code
                        // comes from column 03.
                        d = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102001809");

                        if (d != null)
                            signer.SignerCode = d.Value;

                        signer.SignerType = "个人";
                        signer.SignaturePosition = "";
                        lstSigner.Add(signer);
                    }
                }

                //投标项目负责人
                element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT01020024");

                // Project leaders must be read after the bidder loop, because they take tbrmc and
                // tbrdm as it left them.
                if (element != null)
                {
                    var lstTbr = element.Elements("数据行子目");
                    XElement d;

                    foreach (XElement item in lstTbr)
                    {
                        signer = new SignerInfo();
                        signer.SigningMethod = "项目负责人";
                        signer.AffiliatedCompanyName = tbrmc;
                        signer.AffiliatedCreditCode = tbrdm;
                        // Column 01 of the leader table gives the name and column 14 gives the ID,
                        // each left unset when its column is missing.
                        d = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102002401");

                        if (d != null)
                            signer.SignerName = d.Value;

                        signer.SignerIdentifier = "";
                        d = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0102002414");

                        if (d != null)
                            signer.SignerCode = d.Value;

                        signer.SignerType = "个人";
                        signer.SignaturePosition = "";
                        lstSigner.Add(signer);
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CZY) //资格预审
            {
                // Prequalification branch. It follows the tender branch, with the CY item codes in
                // place of the CZ ones, but has no signatory block.
                string zbrmc = "";
                string zbrdm = "";
                //申请人
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020001");

                //无申请人
                if (!isNoZbr && element != null)
                {
                    // These comma-separated applicant codes are paired by position with the
                    // applicant names.
                    var zbrqxnty = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020002");
                    List<string> zbrmcs = element.Value.Split(',').ToList();
                    List<string> zbrqxntys = new List<string>();
                    if (zbrqxnty != null)
                        zbrqxntys = zbrqxnty.Value.Split(',').ToList();
                    // The same count rule as in the tender branch applies: a mismatch or a missing
                    // code item skips every applicant.
                    if (zbrmcs.Count == zbrqxntys.Count)
                    {
                        for (int i = 0; i < zbrmcs.Count; i++)
                        {
                            signer = new SignerInfo();
                            signer.SigningMethod = element.Attribute("数据项名称").Value;
                            signer.SignerName = zbrmcs[i];
                            signer.SignerCode = zbrqxntys[i];
                            signer.SignerIdentifier = "";
                            signer.SignerType = "企业";
                            signer.SignaturePosition = "";

                            lstSigner.Add(signer);
                            if (i == 0)
                            {
                                zbrmc = signer.SignerName;
                                zbrdm = signer.SignerCode;
                            }
                        }
                    }
                }
                //代理人
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020003");

                if (element != null && !string.IsNullOrEmpty(element.Value))
                {
                    signer = new SignerInfo();
                    signer.SigningMethod = element.Attribute("数据项名称").Value;
                    signer.SignerName = element.Value;
                    var zzjgdm = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01020004");

                    if (zzjgdm != null)
                        signer.SignerCode = zzjgdm.Value;

                    signer.SignerIdentifier = "";
                    signer.SignerType = "企业";
                    signer.SignaturePosition = "";
                    lstSigner.Add(signer);
                    // The agent, when present, replaces the first applicant as the affiliation of
                    // the legal representative.
                    zbrmc = signer.SignerName;
                    zbrdm = signer.SignerCode;
                }

                //法定代表人
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01000028");

                // Added whenever the item exists, with its ID taken from item CY01000030 if
                // present.
                if (element != null)
                {
                    signer = new SignerInfo();
                    signer.AffiliatedCompanyName = zbrmc;
                    signer.AffiliatedCreditCode = zbrdm;
                    signer.SignerName = element.Value;
                    signer.SigningMethod = element.Attribute("数据项名称").Value;

                    signer.SignerIdentifier = "";
                    var zjhm = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY01000030");

                    if (zjhm != null)
                        signer.SignerCode = zjhm.Value;

                    signer.SignerType = "个人";
                    signer.SignaturePosition = "";
                    lstSigner.Add(signer);
                }
            }
            else if (packInfo.PackageType == WjType.CYS) //施工
            {
                // Construction branch. Each applicant row gives a company signer and its legal
                // representative, and the representative is affiliated with its own row's company.
                string sqrmc = "";
                string sqrdm = "";
                //申请人
                element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS01040021");
                if (element != null)
                {
                    var lstSqr = element.Elements("数据行子目");
                    XElement d;

                    foreach (XElement item in lstSqr)
                    {
                        signer = new SignerInfo();
                        signer.SigningMethod = "申请人";
                        d = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0104002102");

                        if (d != null)
                            signer.SignerName = d.Value;

                        signer.SignerIdentifier = "";
                        d = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0104002103");

                        if (d != null)
                            signer.SignerCode = d.Value;

                        signer.SignerType = "企业";
                        signer.SignaturePosition = "";
                        lstSigner.Add(signer);
                        // These are overwritten on every row, so each representative gets the
                        // company from the same row rather than the first one.
                        sqrmc = signer.SignerName;
                        sqrdm = signer.SignerCode;

                        //申请人法定代表人
                        signer = new SignerInfo();
                        // The null check covers a row whose name column was absent and whose
                        // SignerName is therefore null. The label then falls back to the bare
                        // "法定代表人".
                        signer.SigningMethod = sqrmc == null ? "法定代表人" : sqrmc + "法定代表人";
                        signer.AffiliatedCompanyName = sqrmc;
                        signer.AffiliatedCreditCode = sqrdm;
                        d = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0104002104");

                        if (d != null)
                            signer.SignerName = d.Value;

                        signer.SignerIdentifier = "";
                        // The representative's ID comes from column 09 of the same row.
                        d = item.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0104002109");

                        if (d != null)
                            signer.SignerCode = d.Value;

                        signer.SignerType = "个人";
                        signer.SignaturePosition = "";
                        lstSigner.Add(signer);
                    }
                }
            }
            // Signers are returned in the order their blocks were read: company signers come
            // before the person signers that depend on them.
            return lstSigner;
        }
    }
}
