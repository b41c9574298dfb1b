/*
 * Builds the list of signers expected on a bid file from its parsed XML data elements, choosing
 * one of four rule sets by the package type. Enterprise signers come from single data items
 * (tenderee, agency) or from table rows (bidders, applicants). Each branch keeps a local company
 * name and credit code, taken from an earlier enterprise signer, and stamps them as the
 * affiliation of the individual signers added after it. The order of the lookups inside a branch
 * therefore matters. A package type that matches none of the branches yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessSgForTY : Selrivik.EbidFile.Business.ICheckOther
    {
        /// <summary>
        /// 获取签名人信息的列表
        /// </summary>
        /// <param name="dataList">文件数据列表</param>
        /// <param name="packInfo">包的信息</param>
        /// <param name="isNoZbr">无项目负责人参数</param>
        /// <returns></returns>
        public List<SignerInfo> GetLstSigner(List<XElement> dataList, PackageInfo packInfo, bool isNoZbr)
        {
            // Signers are appended in the order the branches find them. This order is kept in the
            // returned list, and it is empty when nothing matches.
            List<SignerInfo> lstSigner = new List<SignerInfo>();
            XElement dataItem = null;
            SignerInfo signer = null;

            //CB包
            if (packInfo.PackageType == WjType.CZB)
            {
                // Name and credit code of the company that later individual signers belong to.
                // Until an enterprise signer sets them they stay empty strings, so the individuals
                // get "" as their affiliation.
                string glqyMc = "";
                string glqyUscc = "";
                //招标人            
                dataItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05000006");//单个
                // When isNoZbr is true the tenderee is skipped entirely. Affiliation then depends
                // only on the agency.
                if (!isNoZbr && dataItem != null)
                {
                    var dataItem7 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05000007");
                    // Names and codes are parallel comma lists without trimming, so "A, B" gives "
                    // B". For example, names "A,B" with codes "1,2" yield two tenderee signers
                    // (A/1, B/2).
                    List<string> zbrNameList = dataItem.Value.Split(',').ToList();
                    List<string> zbrCodeList = new List<string> { };
                    if (dataItem7 != null)
                        zbrCodeList = dataItem7.Value.Split(',').ToList();
                    // A count mismatch adds no tenderee at all. Names "A,B" with codes "1" give 2
                    // versus 1, and a missing code item leaves an empty list against at least one
                    // name, so both cases add nothing.
                    if (zbrNameList.Count == zbrCodeList.Count)
                    {
                        for (int j = 0; j < zbrNameList.Count; j++)
                        {
                            signer = new SignerInfo();
                            signer.SigningMethod = "招标人";
                            signer.SignerName = zbrNameList[j];
                            signer.SignerCode = zbrCodeList[j];
                            signer.SignerIdentifier = "";
                            signer.SignerType = "企业";
                            signer.SignaturePosition = "";
                            lstSigner.Add(signer);
                            // Only the first tenderee becomes the affiliated company. With "A,B"
                            // the later individuals would be tied to A unless an agency follows.
                            if (j == 0)
                            {
                                glqyMc = signer.SignerName;
                                glqyUscc = signer.SignerCode;
                            }
                        }
                    }
                }

                //招标代理机构            
                dataItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05000008");//单个
                // An empty agency value is treated like a missing one. Because this runs after the
                // tenderee block, a present agency replaces the tenderee as the affiliated
                // company.
                if (dataItem != null && !string.IsNullOrEmpty(dataItem.Value))
                {
                    signer = new SignerInfo();
                    signer.SigningMethod = "招标代理机构";
                    signer.SignerName = dataItem.Value;
                    // If the code item is absent, SignerCode is never assigned here. That
                    // unassigned value is then copied as the affiliated credit code below.
                    var dataItem9 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05000009");
                    if (dataItem9 != null)
                        signer.SignerCode = dataItem9.Value;
                    signer.SignerIdentifier = "";
                    signer.SignerType = "企业";
                    signer.SignaturePosition = "";
                    lstSigner.Add(signer);
                    glqyMc = signer.SignerName;
                    glqyUscc = signer.SignerCode;
                }

                //招标项目负责人
                dataItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05000010");//单个
                // This signer is tied to whatever was set last. That is the agency if one was
                // found, otherwise the first tenderee, otherwise empty strings.
                if (dataItem != null)
                {
                    signer = new SignerInfo();
                    signer.AffiliatedCompanyName = glqyMc;
                    signer.AffiliatedCreditCode = glqyUscc;
                    signer.SignerName = dataItem.Value;
                    signer.SigningMethod = "招标项目负责人";
                    signer.SignerIdentifier = "";
                    var itemTemp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05000012");
                    if (itemTemp != null)
                        signer.SignerCode = itemTemp.Value;
                    signer.SignerType = "个人";
                    signer.SignaturePosition = "";
                    lstSigner.Add(signer);
                }

                //造价工程师
                dataItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05000013");//单个
                // The cost engineer follows the same affiliation rule as the project leader. Its
                // code comes from a separate data item.
                if (dataItem != null)
                {
                    signer = new SignerInfo();
                    signer.AffiliatedCompanyName = glqyMc;
                    signer.AffiliatedCreditCode = glqyUscc;
                    signer.SignerName = dataItem.Value;
                    signer.SigningMethod = "造价工程师";
                    signer.SignerIdentifier = "";
                    var itemTemp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ05000015");
                    if (itemTemp != null)
                        signer.SignerCode = itemTemp.Value;
                    signer.SignerType = "个人";
                    signer.SignaturePosition = "";
                    lstSigner.Add(signer);
                }
            }

            // Bidder packages read tables instead of single items. Each table is a 数据表子目 element
            // holding 数据行子目 rows whose cells are 数据列子目 elements matched by 数据列代码.
            if (packInfo.PackageType == WjType.CTB)
            {
                var glqyMc = "";
                var glqyUscc = "";
                //投标人
                dataItem = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT05020018");//单个
                if (dataItem != null)
                {
                    var dataRows = dataItem.Elements("数据行子目");
                    XElement dataColumn = null;

                    // Each row adds two signers back to back, the bidder enterprise and then its
                    // legal representative. For two rows the list grows bidder1, rep1, bidder2,
                    // rep2.
                    foreach (XElement dataRow in dataRows)
                    {
                        signer = new SignerInfo();
                        signer.SigningMethod = "投标人";
                        dataColumn = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0502001802");
                        if (dataColumn != null)
                            signer.SignerName = dataColumn.Value;
                        signer.SignerIdentifier = "";
                        dataColumn = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0502001803");
                        if (dataColumn != null)
                            signer.SignerCode = dataColumn.Value;
                        signer.SignerType = "企业";
                        signer.SignaturePosition = "";
                        lstSigner.Add(signer);
                        dataColumn = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0502001805");
                        // A single row always becomes the affiliated company. With several rows,
                        // only rows whose flag column equals "是" qualify, and the last such row
                        // wins. If no row is flagged, the affiliation stays empty. Count()
                        // re-enumerates the rows on each iteration.
                        if (dataRows.Count() == 1 || (dataColumn != null && dataColumn.Value == "是"))
                        {
                            glqyMc = signer.SignerName;
                            glqyUscc = signer.SignerCode;
                        }

                        //法定代表人
                        signer = new SignerInfo();
                        signer.SigningMethod = "法定代表人";
                        dataColumn = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0502001802");
                        if (dataColumn != null)
                        {
                            signer.AffiliatedCompanyName = dataColumn.Value;
                            // The company name is prefixed onto the role. For a company named X
                            // the method becomes "X法定代表人", and without the name column it stays
                            // "法定代表人".
                            signer.SigningMethod = signer.AffiliatedCompanyName + "法定代表人";
                        }
                        dataColumn = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0502001803");
                        if (dataColumn != null)
                            signer.AffiliatedCreditCode = dataColumn.Value;
                        dataColumn = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0502001804");
                        if (dataColumn != null)
                        {
                            signer.SignerName = dataColumn.Value;
                        }
                        signer.SignerIdentifier = "";
                        dataColumn = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0502001809");
                        if (dataColumn != null)
                            signer.SignerCode = dataColumn.Value;
                        signer.SignerType = "个人";
                        signer.SignaturePosition = "";
                        lstSigner.Add(signer);
                    }
                }

                //项目负责人
                dataItem = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT05020024");//单个
                // The project leader table is read after the bidder table so the affiliation
                // chosen there is already set. Every leader row gets the same company.
                if (dataItem != null)
                {
                    var dataRows = dataItem.Elements("数据行子目");
                    XElement dataColumn = null;

                    foreach (XElement dataRow in dataRows)
                    {
                        signer = new SignerInfo();
                        signer.SigningMethod = "项目负责人";
                        signer.AffiliatedCompanyName = glqyMc;
                        signer.AffiliatedCreditCode = glqyUscc;
                        dataColumn = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0502002401");
                        if (dataColumn != null)
                            signer.SignerName = dataColumn.Value;
                        signer.SignerIdentifier = "";
                        dataColumn = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0502002405");
                        if (dataColumn != null)
                            signer.SignerCode = dataColumn.Value;
                        signer.SignerType = "个人";
                        signer.SignaturePosition = "";
                        lstSigner.Add(signer);
                    }
                }
            }

            //CZ包
            if (packInfo.PackageType == WjType.CZY)
            {
                // Mirrors the CZB branch with CY item codes for tenderee, agency and project
                // leader. There is no cost engineer in this branch.
                string glqyMc = "";
                string glqyUscc = "";
                //招标人            
                dataItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY05000006");//单个
                // Same tenderee rules as above: it is skipped when isNoZbr is true, and nothing is
                // added when the name and code counts differ.
                if (!isNoZbr && dataItem != null)
                {
                    var dataItem7 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY05000007");
                    List<string> zbrNameList = dataItem.Value.Split(',').ToList();
                    List<string> zbrCodeList = new List<string> { };
                    if (dataItem7 != null)
                        zbrCodeList = dataItem7.Value.Split(',').ToList();
                    if (zbrNameList.Count == zbrCodeList.Count)
                    {
                        for (int j = 0; j < zbrNameList.Count; j++)
                        {
                            signer = new SignerInfo();
                            signer.SigningMethod = "招标人";
                            signer.SignerName = zbrNameList[j];
                            signer.SignerCode = zbrCodeList[j];
                            signer.SignerIdentifier = "";
                            signer.SignerType = "企业";
                            signer.SignaturePosition = "";
                            lstSigner.Add(signer);
                            // The first tenderee pair becomes the default affiliation for the
                            // project leader.
                            if (j == 0)
                            {
                                glqyMc = signer.SignerName;
                                glqyUscc = signer.SignerCode;
                            }
                        }
                    }
                }

                //招标代理机构            
                dataItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY05000008");//单个
                // A non-empty agency overrides the tenderee as the affiliation, exactly as in the
                // CZB branch.
                if (dataItem != null && !string.IsNullOrEmpty(dataItem.Value))
                {
                    signer = new SignerInfo();
                    signer.SigningMethod = "招标代理机构";
                    signer.SignerName = dataItem.Value;
                    var dataItem9 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY05000009");
                    if (dataItem9 != null)
                        signer.SignerCode = dataItem9.Value;
                    signer.SignerIdentifier = "";
                    signer.SignerType = "企业";
                    signer.SignaturePosition = "";
                    lstSigner.Add(signer);
                    glqyMc = signer.SignerName;
                    glqyUscc = signer.SignerCode;
                }

                //招标项目负责人
                dataItem = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY05000010");//单个
                // The project leader is affiliated with the agency if one was found, otherwise
                // with the first tenderee.
                if (dataItem != null)
                {
                    signer = new SignerInfo();
                    signer.AffiliatedCompanyName = glqyMc;
                    signer.AffiliatedCreditCode = glqyUscc;
                    signer.SignerName = dataItem.Value;
                    signer.SigningMethod = "招标项目负责人";
                    signer.SignerIdentifier = "";
                    var itemTemp = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY05000012");
                    if (itemTemp != null)
                        signer.SignerCode = itemTemp.Value;
                    signer.SignerType = "个人";
                    signer.SignaturePosition = "";
                    lstSigner.Add(signer);
                }
            }

            //施招许可申请
            if (packInfo.PackageType == WjType.CYS)
            {
                string glqyMc = "";
                string glqyUscc = "";
                //申请人
                dataItem = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS05040013");//单个
                if (dataItem != null)
                {
                    var dataRows = dataItem.Elements("数据行子目");
                    XElement dataColumn = null;

                    foreach (XElement dataRow in dataRows)
                    {
                        signer = new SignerInfo();
                        signer.SigningMethod = "申请人";
                        dataColumn = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0504001302");
                        if (dataColumn != null)
                            signer.SignerName = dataColumn.Value;
                        signer.SignerIdentifier = "";
                        dataColumn = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0504001303");
                        if (dataColumn != null)
                            signer.SignerCode = dataColumn.Value;
                        signer.SignerType = "企业";
                        signer.SignaturePosition = "";
                        lstSigner.Add(signer);
                        // Each applicant row overwrites the affiliation. The flagged check below
                        // assigns the same values again for that row.
                        glqyMc = signer.SignerName;
                        glqyUscc = signer.SignerCode;
                        dataColumn = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0504001307");
                        // The flag column for applicants is 07, where the bidder table used 05.
                        if (dataRows.Count() == 1 || (dataColumn != null && dataColumn.Value == "是"))
                        {
                            glqyMc = signer.SignerName;
                            glqyUscc = signer.SignerCode;
                        }

                        //法定代表人
                        signer = new SignerInfo();
                        signer.SigningMethod = "法定代表人";
                        dataColumn = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0504001302");
                        if (dataColumn != null)
                        {
                            signer.AffiliatedCompanyName = dataColumn.Value;
                            // The role becomes the applicant name plus "法定代表人" only when the name
                            // column exists. The representative's own code is read from column 06.
                            signer.SigningMethod = signer.AffiliatedCompanyName + "法定代表人";
                        }
                        dataColumn = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0504001303");
                        if (dataColumn != null)
                            signer.AffiliatedCreditCode = dataColumn.Value;
                        dataColumn = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0504001304");
                        if (dataColumn != null)
                        {
                            signer.SignerName = dataColumn.Value;
                        }
                        signer.SignerIdentifier = "";
                        dataColumn = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0504001306");
                        if (dataColumn != null)
                            signer.SignerCode = dataColumn.Value;
                        signer.SignerType = "个人";
                        signer.SignaturePosition = "";
                        lstSigner.Add(signer);
                    }
                }
            }

            // The list holds only the signers of the matching branch, in the order they were
            // found.
            return lstSigner;
        }
    }
}
