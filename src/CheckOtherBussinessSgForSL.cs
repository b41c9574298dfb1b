/*
 * Turns the parsed data elements of a tender-related document into an ordered list of SignerInfo
 * records, with one branch per package type read from PackageInfo.PackageType. Flat entries named
 * 数据项子目 are looked up by their 数据项代码 attribute. Table entries named 数据表子目 are walked row by row
 * through their 数据行子目 and 数据列子目 children. Inside each branch, the locals zbrName and zbrCode carry
 * a company chosen earlier in that branch forward as the affiliated company of later personal
 * signers, so the order of the lookups decides which company that is. Package types other than
 * CZB, CTB, CZY and CYS yield an empty list.
 */
using Selrivik.EbidFile.Business;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessSgForSL : ICheckOther
    {
        /// <summary>
        /// Returns the signer list for one package. isNoZbr suppresses only the 招标人 entries of the
        /// CZB and CZY branches; the agency and the people after it are still added. Each lookup
        /// reads the code attribute's Value directly. Any matching-named element scanned before a
        /// match must therefore carry its code attribute, or the lookup throws a
        /// NullReferenceException.
        /// </summary>
        public List<SignerInfo> GetLstSigner(List<XElement> dataList, PackageInfo packInfo, bool isNoZbr)
        {
            // Signers are appended in the order the branch visits them, so list order is part of
            // the result. In CZB that order is the inviters, then the agency, then the tender
            // project leader, then the cost engineer.
            List<SignerInfo> signers = new List<SignerInfo>();
            XElement value = null;
            SignerInfo signer = null;

            // In CZB, zbrName and zbrCode start empty. They become the first inviter, are
            // overwritten by the agency if one is present, and are then copied into the two
            // personal signers that follow.
            if (packInfo.PackageType == WjType.CZB)
            {
                var zbrName = "";
                var zbrCode = "";
                //招标人
                value = dataList.FirstOrDefault(c => c.Name == "数据项子目"
                 && c.Attribute("数据项代码").Value == "CZ04000006");
                // Names and codes are parallel comma-separated lists. A missing code item leaves
                // codes empty, and Split always returns at least one entry, so the equal-count
                // check below then fails and no inviter is added.
                if (!isNoZbr && value != null)
                {
                    XElement dmValue = dataList.FirstOrDefault(c =>
                  c.Name == "数据项子目"
                  && c.Attribute("数据项代码").Value == "CZ04000007");

                    // Example: names "A,B" with codes "1,2" give two 招标人 signers, (A,1) and (B,2),
                    // and A/1 become the affiliation. Names "A,B" with the single code "1" fail
                    // the count check and add nobody.
                    List<string> names = value.Value.Split(',').ToList();
                    List<string> codes = new List<string>();
                    if (dmValue != null)
                        codes = dmValue.Value.Split(',').ToList();
                    //根据招标人个数，所有招标人不论个人机构一起签章
                    if (names.Count == codes.Count)
                    {
                        for (int i = 0; i < names.Count; i++)
                        {
                            signer = new SignerInfo();
                            signer.SigningMethod = "招标人";
                            signer.SignerName = names[i];
                            signer.SignerCode = codes[i];
                            signer.SignerIdentifier = "";
                            signer.SignerType = "企业";
                            signer.SignaturePosition = "";
                            signers.Add(signer);
                            // Only the first inviter becomes the affiliation; later inviters are
                            // added as signers but never affiliate anyone.
                            if (i == 0)
                            {
                                zbrName = signer.SignerName;
                                zbrCode = signer.SignerCode;
                            }
                        }
                    }
                }

                //招标代理机构
                value = dataList.FirstOrDefault(c =>
                c.Name == "数据项子目"
                && c.Attribute("数据项代码").Value == "CZ04000008");
                // An agency item with an empty value is skipped, so it neither adds a signer nor
                // replaces the inviter as affiliation. When the CZ04000009 code item is absent,
                // SignerCode is simply not assigned.
                if (value != null && !string.IsNullOrEmpty(value.Value))
                {
                    signer = new SignerInfo();
                    signer.SigningMethod = "招标代理机构";
                    signer.SignerName = value.Value;
                    XElement orgValue = dataList.FirstOrDefault(c =>
                    c.Name == "数据项子目"
                    && c.Attribute("数据项代码").Value == "CZ04000009");
                    if (orgValue != null)
                        signer.SignerCode = orgValue.Value;
                    signer.SignerIdentifier = "";
                    signer.SignerType = "企业";
                    signer.SignaturePosition = "";
                    signers.Add(signer);
                    // Because this runs after the inviter loop, the agency wins. With inviter A
                    // and agency G, the project leader and cost engineer below are affiliated with
                    // G; with neither present, they get empty strings.
                    zbrName = signer.SignerName;
                    zbrCode = signer.SignerCode;
                }

                //招标项目负责人
                value = dataList.FirstOrDefault(c =>
                c.Name == "数据项子目"
                && c.Attribute("数据项代码").Value == "CZ04000010");
                // Unlike the agency, this signer is added whenever the item exists, even if its
                // value is empty.
                if (value != null)
                {
                    signer = new SignerInfo();
                    // At this point the affiliation is the agency if present, otherwise the first
                    // inviter, otherwise empty.
                    signer.AffiliatedCompanyName = zbrName;
                    signer.AffiliatedCreditCode = zbrCode;
                    signer.SignerName = value.Value;
                    signer.SigningMethod = "招标项目负责人";
                    signer.SignerIdentifier = "";
                    XElement perValue = dataList.FirstOrDefault(c =>
                    c.Name == "数据项子目"
                    && c.Attribute("数据项代码").Value == "CZ04000012");
                    if (perValue != null)
                        signer.SignerCode = perValue.Value;
                    signer.SignerType = "个人";
                    signer.SignaturePosition = "";
                    signers.Add(signer);
                }

                //造价工程师
                value = dataList.FirstOrDefault(c =>
                c.Name == "数据项子目"
                && c.Attribute("数据项代码").Value == "CZ04000013");
                // Follows the same pattern as the tender project leader, with its own name item
                // and the CZ04000015 code item, and it shares the same affiliation.
                if (value != null)
                {
                    signer = new SignerInfo();
                    signer.AffiliatedCompanyName = zbrName;
                    signer.AffiliatedCreditCode = zbrCode;
                    signer.SignerName = value.Value;
                    signer.SigningMethod = "造价工程师";
                    signer.SignerIdentifier = "";
                    XElement perValue = dataList.FirstOrDefault(c =>
                    c.Name == "数据项子目"
                    && c.Attribute("数据项代码").Value == "CZ04000015");
                    if (perValue != null)
                        signer.SignerCode = perValue.Value;
                    signer.SignerType = "个人";
                    signer.SignaturePosition = "";
                    signers.Add(signer);
                }
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                // In CTB, the affiliation is the lead bidder found in table CT04020018, and it
                // feeds the project-leader rows read afterwards from table CT04020024. The two
                // table lookups must stay in this order.
                var zbrName = "";
                var zbrCode = "";
                //投标人和法人
                value = dataList.FirstOrDefault(c =>
                c.Name == "数据表子目"
                && c.Attribute("数据表代码").Value == "CT04020018");
                if (value != null)
                { 
                    // Each row yields two signers back to back, the bidder company and then its
                    // legal representative, so the list alternates company and person row by row.
                    var allRows = value.Elements("数据行子目");
                    XElement dataValue = null;
                    //有几个投标人循环几次
                    foreach (var rowData in allRows)
                    {
                        signer = new SignerInfo();
                        signer.SigningMethod = "投标人";
                        // A missing name or code column leaves that property unassigned, but the
                        // signer is still added.
                        dataValue = rowData.Elements("数据列子目").FirstOrDefault(p =>
                        p.Attribute("数据列代码").Value == "CT0402001802");
                        if (dataValue != null)
                            signer.SignerName = dataValue.Value;
                        signer.SignerIdentifier = "";
                        dataValue = rowData.Elements("数据列子目").FirstOrDefault(p =>
                        p.Attribute("数据列代码").Value == "CT0402001803");
                        if (dataValue != null)
                            signer.SignerCode = dataValue.Value;
                        signer.SignerType = "企业";
                        signer.SignaturePosition = "";
                        signers.Add(signer);
                        // A row becomes the affiliation when it is the only row or its
                        // CT0402001805 column reads 是. If several rows are flagged, the last one
                        // wins; if there are several rows and none is flagged, the affiliation
                        // stays empty. Because Elements is lazy, allRows.Count() re-enumerates the
                        // rows on every iteration.
                        dataValue = rowData.Elements("数据列子目").FirstOrDefault(p =>
                        p.Attribute("数据列代码").Value == "CT0402001805");
                        //只有一个投标人或者设置自己投标人为主投标人
                        if (allRows.Count() == 1 || (dataValue != null && dataValue.Value == "是"))
                        {
                            zbrName = signer.SignerName;
                            zbrCode = signer.SignerCode;
                        }

                        // The legal representative reuses the row's company name and code columns
                        // as its affiliation. It takes its own name from column CT0402001804 and
                        // its own code from column CT0402001809.
                        signer = new SignerInfo();
                        signer.SigningMethod = "法定代表人";
                        dataValue = rowData.Elements("数据列子目").FirstOrDefault(p =>
                        p.Attribute("数据列代码").Value == "CT0402001802");
                        if (dataValue != null)
                        {
                            signer.AffiliatedCompanyName = dataValue.Value;
                            // SigningMethod embeds the company name, so company X gives "X法定代表人".
                            // Without that column, it stays the bare "法定代表人" set above.
                            signer.SigningMethod = signer.AffiliatedCompanyName + "法定代表人";
                        }
                        dataValue = rowData.Elements("数据列子目").FirstOrDefault(p =>
                        p.Attribute("数据列代码").Value == "CT0402001803");
                        if (dataValue != null)
                            signer.AffiliatedCreditCode = dataValue.Value;
                        dataValue = rowData.Elements("数据列子目").FirstOrDefault(p =>
                        p.Attribute("数据列代码").Value == "CT0402001804");
                        if (dataValue != null)
                        {
                            signer.SignerName = dataValue.Value;
                        }
                        signer.SignerIdentifier = "";
                        dataValue = rowData.Elements("数据列子目").FirstOrDefault(p =>
                        p.Attribute("数据列代码").Value == "CT0402001809");
                        if (dataValue != null)
                            signer.SignerCode = dataValue.Value;
                        signer.SignerType = "个人";
                        signer.SignaturePosition = "";
                        signers.Add(signer);

                    }
                }

                //项目负责人
                value = dataList.FirstOrDefault(c =>
                c.Name == "数据表子目"
                && c.Attribute("数据表代码").Value == "CT04020024");
                // Every project-leader row gets the same affiliation, the lead bidder chosen
                // above, whichever bidder the row actually belongs to.
                if (value != null)
                {
                    var allRows = value.Elements("数据行子目");
                    XElement dataValue = null;
                    //有几个项目负责人循环几次
                    foreach (var rowData in allRows)
                    {
                        signer = new SignerInfo();
                        signer.SigningMethod = "项目负责人";
                        signer.AffiliatedCompanyName = zbrName;
                        signer.AffiliatedCreditCode = zbrCode;
                        dataValue = rowData.Elements("数据列子目").FirstOrDefault(p =>
                        p.Attribute("数据列代码").Value == "CT0402002401");
                        if (dataValue != null)
                            signer.SignerName = dataValue.Value;
                        signer.SignerIdentifier = "";
                        dataValue = rowData.Elements("数据列子目").FirstOrDefault(p =>
                        p.Attribute("数据列代码").Value == "CT0402002405");
                        if (dataValue != null)
                            signer.SignerCode = dataValue.Value;
                        signer.SignerType = "个人";
                        signer.SignaturePosition = "";
                        signers.Add(signer);
                    }
                }
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                // CZY repeats the CZB steps with CY-prefixed item codes and has no cost engineer,
                // so its affiliation rules and the effect of isNoZbr are the same.
                var zbrName = "";
                var zbrCode = "";
                //招标人
                value = dataList.FirstOrDefault(c => c.Name == "数据项子目"
                 && c.Attribute("数据项代码").Value == "CY04000006");
                // As in CZB, names and codes must split into equal counts; otherwise no inviter is
                // added and the affiliation stays empty unless an agency follows.
                if (!isNoZbr && value != null)
                {
                    XElement dmValue = dataList.FirstOrDefault(c =>
                    c.Name == "数据项子目"
                    && c.Attribute("数据项代码").Value == "CY04000007");

                    List<string> names = value.Value.Split(',').ToList();
                    List<string> codes = new List<string>();
                    if (dmValue != null)
                        codes = dmValue.Value.Split(',').ToList();
                    //根据招标人个数，所有招标人不论个人机构一起签章
                    if (names.Count == codes.Count)
                    {
                        for (int i = 0; i < names.Count; i++)
                        {
                            signer = new SignerInfo();
                            signer.SigningMethod = "招标人";
                            signer.SignerName = names[i];
                            signer.SignerCode = codes[i];
                            signer.SignerIdentifier = "";
                            signer.SignerType = "企业";
                            signer.SignaturePosition = "";
                            signers.Add(signer);
                            if (i == 0)
                            {
                                zbrName = signer.SignerName;
                                zbrCode = signer.SignerCode;
                            }
                        }
                    }
                }

                //招标代理机构
                value = dataList.FirstOrDefault(c =>
                c.Name == "数据项子目"
                && c.Attribute("数据项代码").Value == "CY04000008");
                // An empty agency value is skipped here too, leaving the first inviter as the
                // affiliation.
                if (value != null && !string.IsNullOrEmpty(value.Value))
                {
                    signer = new SignerInfo();
                    signer.SigningMethod = "招标代理机构";
                    signer.SignerName = value.Value;
                    XElement orgValue = dataList.FirstOrDefault(c => 
                    c.Name == "数据项子目"
                    && c.Attribute("数据项代码").Value == "CY04000009");
                    if (orgValue != null)
                        signer.SignerCode = orgValue.Value;
                    signer.SignerIdentifier = "";
                    signer.SignerType = "企业";
                    signer.SignaturePosition = "";
                    signers.Add(signer);
                    // The agency overrides the first inviter as the affiliation for the tender
                    // project leader below.
                    zbrName = signer.SignerName;
                    zbrCode = signer.SignerCode;
                }

                //招标项目负责人
                value = dataList.FirstOrDefault(c =>
                c.Name == "数据项子目"
                && c.Attribute("数据项代码").Value == "CY04000010");
                // This signer is added whenever the item exists, even with an empty name. Its code
                // comes from CY04000012 when that item is present.
                if (value != null)
                {
                    signer = new SignerInfo();
                    signer.AffiliatedCompanyName = zbrName;
                    signer.AffiliatedCreditCode = zbrCode;
                    signer.SignerName = value.Value;
                    signer.SigningMethod = "招标项目负责人";
                    signer.SignerIdentifier = "";
                    XElement perValue = dataList.FirstOrDefault(c =>
                    c.Name == "数据项子目"
                    && c.Attribute("数据项代码").Value == "CY04000012");
                    if (perValue != null)
                        signer.SignerCode = perValue.Value;
                    signer.SignerType = "个人";
                    signer.SignaturePosition = "";
                    signers.Add(signer);
                }
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
                // CYS reads applicants and their legal representatives from table CS04040013,
                // using the same two-signers-per-row layout as CTB.
                var zbrName = "";
                var zbrCode = "";
                //申请人和法人
                value = dataList.FirstOrDefault(c =>
                c.Name == "数据表子目"
                && c.Attribute("数据表代码").Value == "CS04040013");
                if (value != null)
                {
                    var allRows = value.Elements("数据行子目");
                    XElement dataValue = null;
                    //有几个申请人循环几次
                    foreach (var rowData in allRows)
                    {
                        // For each row, the applicant's company name comes from CS0404001302 and
                        // its code from CS0404001303. The legal representative's name comes from
                        // CS0404001304 and its code from CS0404001306.
                        signer = new SignerInfo();
                        signer.SigningMethod = "申请人";
                        dataValue = rowData.Elements("数据列子目").FirstOrDefault(p =>
                        p.Attribute("数据列代码").Value == "CS0404001302");
                        if (dataValue != null)
                            signer.SignerName = dataValue.Value;
                        signer.SignerIdentifier = "";
                        dataValue = rowData.Elements("数据列子目").FirstOrDefault(p =>
                        p.Attribute("数据列代码").Value == "CS0404001303");
                        if (dataValue != null)
                            signer.SignerCode = dataValue.Value;
                        signer.SignerType = "企业";
                        signer.SignaturePosition = "";
                        signers.Add(signer);
                        zbrName = signer.SignerName;
                        zbrCode = signer.SignerCode;
                        dataValue = rowData.Elements("数据列子目").FirstOrDefault(p =>
                        p.Attribute("数据列代码").Value == "CS0404001307");
                        //只有一个申请人或者设置自己申请人为主申请人
                        if (allRows.Count() == 1 || (dataValue != null && dataValue.Value == "是"))
                        {
                            zbrName = signer.SignerName;
                            zbrCode = signer.SignerCode;
                        }

                        // The legal representative takes the row's company name and code as its
                        // affiliation; its SigningMethod becomes that company name followed by
                        // 法定代表人, as in CTB.
                        signer = new SignerInfo();
                        signer.SigningMethod = "法定代表人";
                        dataValue = rowData.Elements("数据列子目").FirstOrDefault(p =>
                        p.Attribute("数据列代码").Value == "CS0404001302");
                        if (dataValue != null)
                        {
                            signer.AffiliatedCompanyName = dataValue.Value;
                            signer.SigningMethod = signer.AffiliatedCompanyName + "法定代表人";
                        }
                        dataValue = rowData.Elements("数据列子目").FirstOrDefault(p =>
                        p.Attribute("数据列代码").Value == "CS0404001303");
                        if (dataValue != null)
                            signer.AffiliatedCreditCode = dataValue.Value;
                        dataValue = rowData.Elements("数据列子目").FirstOrDefault(p =>
                        p.Attribute("数据列代码").Value == "CS0404001304");
                        if (dataValue != null)
                        {
                            signer.SignerName = dataValue.Value;
                        }
                        signer.SignerIdentifier = "";
                        dataValue = rowData.Elements("数据列子目").FirstOrDefault(p =>
                        p.Attribute("数据列代码").Value == "CS0404001306");
                        if (dataValue != null)
                            signer.SignerCode = dataValue.Value;
                        signer.SignerType = "个人";
                        signer.SignaturePosition = "";
                        signers.Add(signer);
                    }
                }
            }
            // For an unrecognized package type, or when no item or table matches, the result is an
            // empty list, not null.
            return signers;
        }
    }
}
