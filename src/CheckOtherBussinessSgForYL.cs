/*
 * Builds the list of people and companies expected to sign an e-bid package from its parsed XML
 * data. GetLstSigner branches on the package type. CZB and CZY read single data items for the
 * tenderers, the agency and named persons, while CTB and CYS walk table rows for bidder or
 * applicant companies and their people. In each branch the company entries are read first and
 * remember one company name and code, which the later personal entries copy as their affiliation,
 * so the order of the lookups matters. Any other package type yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Selrivik.EbidFile.Business;

namespace Selrivik.EbidFile
{
    public partial class CheckOtherBussinessSgForYL: ICheckOther
    {
        /// <summary>
        /// dataList is searched flat with FirstOrDefault, so only the first element carrying a
        /// given code counts and later duplicates are ignored. isNoZbr only drops the tenderer
        /// entries in the CZB and CZY branches; the agency and personal entries are still built.
        /// Entries are appended in reading order, so each company comes before the people tied to
        /// it.
        /// </summary>
        public List<SignerInfo> GetLstSigner(List<XElement> dataList, PackageInfo packInfo,bool isNoZbr)
        {
            List<SignerInfo>                        lstSigner = new List<SignerInfo>();

            XElement                                element;
            // A fresh SignerInfo is created before each entry is filled, so reusing this variable
            // never changes objects already added to the list.
            SignerInfo                              signerinfo = null;

            // Affiliation handed from the company entries to the personal entries in the CZB and
            // CZY branches; each of those branches resets both to empty first.
            string                                  zbrname;
            string                                  zbrshxydm;

            if(packInfo.PackageType == WjType.CZB)
            {
                #region  招标文件
                zbrname="";
                zbrshxydm="";

                // The name test compares against an unqualified element name. Every 数据项子目 element
                // must carry a 数据项代码 attribute, because a missing one makes Attribute return null
                // and reading Value on it throws.
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03000006");            //招标人
                if(!isNoZbr && element != null)
                {
                    XElement                        element1;

                    element1 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03000007");        //招标人机构代码
                    // Names and codes are both comma-separated and are paired by position, so the
                    // i-th name takes the i-th code.
                    List<string>                    zbrlist=element.Value.Split(',').ToList();
                    List<string>                    zbrdmlist = new List<string>();
                    // Without the code item the list stays empty, which makes the count check
                    // below fail.
                    if (element1!=null)
                        zbrdmlist = element1.Value.Split(',').ToList();

                    // Split always returns at least one element, so a missing code item or a
                    // different number of codes skips every tenderer. For example, names "A,B"
                    // with codes "1,2" give two entries, but with codes "1" they give none.
                    if(zbrlist.Count == zbrdmlist.Count)
                    {
                        for (int i = 0; i < zbrlist.Count; i++)
                        {
                            signerinfo = new SignerInfo();
                            signerinfo.SigningMethod = "招标人";
                            signerinfo.SignerName = zbrlist[i];
                            signerinfo.SignerCode = zbrdmlist[i];
                            signerinfo.SignerIdentifier = "";
                            signerinfo.SignerType = "企业";
                            signerinfo.SignaturePosition = "";

                            lstSigner.Add(signerinfo);

                            // Only the first tenderer becomes the affiliation. With "A,B" and
                            // "1,2" that is A with code 1.
                            if (i == 0)
                            {
                                zbrname = signerinfo.SignerName;
                                zbrshxydm = signerinfo.SignerCode;
                            }
                        }
                    }
                }

                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03000008");            //招标代理机构名称
                // An agency item whose value is empty is treated as absent.
                if(element != null && !string.IsNullOrEmpty(element.Value))
                {
                    signerinfo = new SignerInfo();
                    signerinfo.SigningMethod = "招标代理机构";
                    signerinfo.SignerName = element.Value;

                    // The agency code is optional; without it SignerCode is left as the new object
                    // has it.
                    XElement                        xeagencycode=dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03000009");     //招标代理机构SHXYDM
                    if (xeagencycode != null)
                        signerinfo.SignerCode = xeagencycode.Value;
                    signerinfo.SignerIdentifier = "";
                    signerinfo.SignerType = "企业";
                    signerinfo.SignaturePosition = "";

                    lstSigner.Add(signerinfo);
                    // This overwrites the first tenderer, so the personal entries below belong to
                    // the agency whenever an agency name is present, and to the first tenderer
                    // only when it is not.
                    zbrname = signerinfo.SignerName;
                    zbrshxydm = signerinfo.SignerCode;
                }

                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03000010");            //“CZ03000010” 项目负责人姓名

                // Unlike the agency, this entry is added even when the name value is empty.
                if (element != null)
                {
                    signerinfo = new SignerInfo();
                    signerinfo.AffiliatedCompanyName = zbrname;
                    signerinfo.AffiliatedCreditCode = zbrshxydm;

                    signerinfo.SignerName = element.Value;
                    signerinfo.SigningMethod = "招标项目负责人";
                    signerinfo.SignerIdentifier = "";
                    XElement                            xeprojectcode = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03000012");      //项目负责人身份证
                    if (xeprojectcode != null)
                        signerinfo.SignerCode = xeprojectcode.Value;
                    signerinfo.SignerType = "个人";
                    signerinfo.SignaturePosition = "";
                    lstSigner.Add(signerinfo);
                }

                // The cost engineer entry exists only in this branch and shares the same
                // affiliation as the project leader.
                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03000013");            //“CZ03000013” 造价工程师姓名

                if (element != null)
                {
                    signerinfo = new SignerInfo();
                    signerinfo.AffiliatedCompanyName = zbrname;
                    signerinfo.AffiliatedCreditCode = zbrshxydm;

                    signerinfo.SignerName = element.Value;
                    signerinfo.SigningMethod = "造价工程师";
                    signerinfo.SignerIdentifier = "";
                    XElement                            xepersoncode = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CZ03000015");       //造价工程师身份证
                    if (xepersoncode != null)
                        signerinfo.SignerCode = xepersoncode.Value;
                    signerinfo.SignerType = "个人";
                    signerinfo.SignaturePosition = "";
                    lstSigner.Add(signerinfo);
                }
                #endregion
            }
            else if (packInfo.PackageType == WjType.CTB)
            {
                #region   投标文件
                string                                  tbrname;
                string                                  tbrshxydm;

                tbrname="";
                tbrshxydm="";

                // The bidder table is found by its 数据表代码 attribute, and its rows are the 数据行子目
                // children.
                element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT03020018");
                if(element != null)
                {
                    // Each row produces two entries: the bidder company and then its legal
                    // representative.
                    IEnumerable<XElement>               rowlist=element.Elements("数据行子目");
                    XElement                            xe=null;
                    foreach (var row in rowlist)
                    {
                        signerinfo = new SignerInfo();
                        signerinfo.SigningMethod = "投标人";

                        // Columns are matched by 数据列代码 within the row. A missing column leaves
                        // that property unset rather than failing.
                        xe = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302001802");
                        if (xe != null)
                            signerinfo.SignerName = xe.Value;
                        signerinfo.SignerIdentifier = "";
                        xe = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302001803");
                        if (xe != null)
                            signerinfo.SignerCode = xe.Value;
                        signerinfo.SignerType = "企业";
                        signerinfo.SignaturePosition = "";

                        lstSigner.Add(signerinfo);

                        xe = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302001805");
                        // This picks the bidder that the project leaders belong to: the only row,
                        // or any row whose column 05 reads 是. If several rows are flagged, the
                        // last one wins. With several rows and none flagged, both names stay
                        // empty. Count() walks the rows again on each pass.
                        if (rowlist.Count() == 1 || ( xe!=null && xe.Value=="是" ))
                        {
                            tbrname = signerinfo.SignerName;
                            tbrshxydm = signerinfo.SignerCode;
                        }

                        #region 添加投标法定代表人的数据
                        // The representative reads the same row, so it is tied to the company just
                        // added.
                        signerinfo = new SignerInfo();
                        signerinfo.SigningMethod = "法定代表人";

                        xe = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302001802");
                        if (xe != null)
                        {
                            signerinfo.AffiliatedCompanyName = xe.Value;
                            // The role is prefixed with the company name, so "X公司" gives
                            // "X公司法定代表人". Without column 02 the role stays the plain label.
                            signerinfo.SigningMethod = signerinfo.AffiliatedCompanyName + "法定代表人";
                        }
                        xe = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302001803");
                        if (xe != null)
                            signerinfo.AffiliatedCreditCode = xe.Value;
                        // Column 04 holds the representative's name and column 09 their code.
                        xe = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302001804");
                        if (xe != null)
                        {
                            signerinfo.SignerName = xe.Value;
                        }
                        signerinfo.SignerIdentifier = "";
                        xe = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302001809");
                        if (xe != null)
                            signerinfo.SignerCode = xe.Value;
                        signerinfo.SignerType = "个人";
                        signerinfo.SignaturePosition = "";

                        lstSigner.Add(signerinfo);

                        #endregion
                    }
                }

                // This table is read after the bidder table so that tbrname and tbrshxydm are
                // already final. Each row becomes one project leader.
                element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CT03020024");
                if(element != null)
                {
                    IEnumerable<XElement>               rowlist=element.Elements("数据行子目");
                    XElement                            xe=null;
                    foreach (var row in rowlist)
                    {
                        signerinfo = new SignerInfo();
                        signerinfo.SigningMethod = "项目负责人";
                        signerinfo.AffiliatedCompanyName = tbrname;
                        signerinfo.AffiliatedCreditCode = tbrshxydm;

                        // Column 01 holds the leader's name and column 15 their code.
                        xe = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302002401");
                        if (xe != null)
                            signerinfo.SignerName = xe.Value;
                        signerinfo.SignerIdentifier = "";
                        xe = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CT0302002415");
                        if (xe != null)
                            signerinfo.SignerCode = xe.Value;
                        signerinfo.SignerType = "个人";
                        signerinfo.SignaturePosition = "";

                        lstSigner.Add(signerinfo);
                    }
                }
                #endregion
            }
            else if (packInfo.PackageType == WjType.CZY)
            {
                #region  资格预审公告文件
                // This mirrors the CZB branch with CY codes, including the equal-count rule and
                // the agency override, but it has no cost engineer.
                zbrname="";
                zbrshxydm="";

                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03000006");            //招标人
                if(!isNoZbr && element != null)
                {
                    XElement                        element1;

                    element1 = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03000007");        //招标人机构代码
                    List<string>                    zbrlist=element.Value.Split(',').ToList();
                    List<string>                    zbrdmlist=new List<string>();
                    if (element1!=null)
                        zbrdmlist = element1.Value.Split(',').ToList();

                    if(zbrlist.Count == zbrdmlist.Count)
                    {
                        for (int i = 0; i < zbrlist.Count; i++)
                        {
                            signerinfo = new SignerInfo();
                            signerinfo.SigningMethod = "招标人";
                            signerinfo.SignerName = zbrlist[i];
                            signerinfo.SignerCode = zbrdmlist[i];
                            signerinfo.SignerIdentifier = "";
                            signerinfo.SignerType = "企业";
                            signerinfo.SignaturePosition = "";

                            lstSigner.Add(signerinfo);
                            if (i == 0)
                            {
                                zbrname = signerinfo.SignerName;
                                zbrshxydm = signerinfo.SignerCode;
                            }
                        }
                    }
                }

                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03000008");            //招标代理机构名称
                if(element != null && !string.IsNullOrEmpty(element.Value))
                {
                    signerinfo = new SignerInfo();
                    signerinfo.SigningMethod = "招标代理机构";
                    signerinfo.SignerName = element.Value;

                    XElement                            xeagencycode=dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03000009");     //招标代理机构SHXYDM
                    if (xeagencycode != null)
                        signerinfo.SignerCode = xeagencycode.Value;
                    signerinfo.SignerIdentifier = "";
                    signerinfo.SignerType = "企业";
                    signerinfo.SignaturePosition = "";

                    lstSigner.Add(signerinfo);
                    zbrname = signerinfo.SignerName;
                    zbrshxydm = signerinfo.SignerCode;
                }

                element = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03000010");            //“CY03000010” 项目负责人姓名

                if (element != null)
                {
                    signerinfo = new SignerInfo();
                    signerinfo.AffiliatedCompanyName = zbrname;
                    signerinfo.AffiliatedCreditCode = zbrshxydm;

                    signerinfo.SignerName = element.Value;
                    signerinfo.SigningMethod = "招标项目负责人";
                    signerinfo.SignerIdentifier = "";
                    XElement                            xeprojectcode=dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "CY03000012");      //项目负责人身份证
                    if (xeprojectcode != null)
                        signerinfo.SignerCode = xeprojectcode.Value;
                    signerinfo.SignerType = "个人";
                    signerinfo.SignaturePosition = "";
                    lstSigner.Add(signerinfo);
                }
                #endregion
            }
            else if (packInfo.PackageType == WjType.CYS)
            {
                #region  资格预审申请文件
                string                                  sqrname;
                string                                  sqrshxydm;

                sqrname="";
                sqrshxydm="";

                // Each applicant row produces an applicant company followed by its legal
                // representative.
                element = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "CS03040013");
                if(element != null)
                {
                    IEnumerable<XElement>               rowlist=element.Elements("数据行子目");
                    XElement                            xe=null;
                    foreach (var row in rowlist)
                    {
                        signerinfo = new SignerInfo();
                        signerinfo.SigningMethod = "申请人";

                        xe = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0304001302");
                        if (xe != null)
                            signerinfo.SignerName = xe.Value;
                        signerinfo.SignerIdentifier = "";
                        xe = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0304001303");
                        if (xe != null)
                            signerinfo.SignerCode = xe.Value;
                        signerinfo.SignerType = "企业";
                        signerinfo.SignaturePosition = "";

                        lstSigner.Add(signerinfo);
                        // Unlike the CTB branch, every row overwrites these values, but they are
                        // used at once for the same row's representative, so each representative
                        // gets its own applicant.
                        sqrname = signerinfo.SignerName;
                        sqrshxydm = signerinfo.SignerCode;

                        #region 添加申请法定代表人的数据
                        signerinfo = new SignerInfo();
                        // A null applicant name gives the plain label. Otherwise the name is
                        // prefixed, so "Y公司" gives "Y公司法定代表人".
                        signerinfo.SigningMethod = sqrname==null?"法定代表人": sqrname + "法定代表人";
                        signerinfo.AffiliatedCompanyName = sqrname;
                        signerinfo.AffiliatedCreditCode =sqrshxydm;

                        // Column 04 holds the representative's name and column 06 their code.
                        xe = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0304001304");
                        if (xe != null)
                            signerinfo.SignerName = xe.Value;
                        signerinfo.SignerIdentifier = "";
                        xe = row.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "CS0304001306");
                        if (xe != null)
                            signerinfo.SignerCode = xe.Value;
                        signerinfo.SignerType = "个人";
                        signerinfo.SignaturePosition = "";

                        lstSigner.Add(signerinfo);
                        #endregion
                    }
                }
                #endregion
            }
            // Package types outside the four handled ones return the empty list created at the
            // start.
            return lstSigner;
        }
    }
}
