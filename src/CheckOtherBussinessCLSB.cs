/*
 * Builds the list of parties who must sign a package from its parsed XML data, choosing the rules
 * by package type. For RZB packages it reads flat data items matched by item code. For RTB
 * packages it walks the rows of one data table and matches cells by column code. Any other package
 * type yields an empty list. The class also holds a message text describing the expected
 * organisation code formats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Selrivik.EbidFile.Business;

namespace Selrivik.EbidFile {
    public partial class CheckOtherBussinessCLSB : ICheckOther {
        /// <summary>
        /// Message text giving the two accepted code formats: an 18-digit unified social credit
        /// code, or an organisation code that contains a hyphen.
        /// </summary>
        public const string Error_LENGTH_JGDMORXYDM = @"填写统一社会信用代码时，该数据项的值为18位数字，如“000000000000000000”；填写组织机构代码时，该数据项的值为为含有“-”的字符串，如“00000000-0”";

        #region 签章数据
        /// <summary>
        /// 获取签章数据
        /// </summary>
        /// <param name="dataList">业务数据集合</param>
        /// <param name="packInfo">业务报文类型</param>
        /// <param name="isNoZbr">是否无招标人业务</param>
        /// <returns></returns>
        public List<SignerInfo> GetLstSigner(List<XElement> dataList, PackageInfo packInfo, bool isNoZbr) {
            // Signers are appended in the order they are found, so the list order follows the
            // steps below.
            List<SignerInfo> lstSigner = new List<SignerInfo>();
            XElement data = null;
            SignerInfo info = null;
            if(packInfo.PackageType == WjType.RZB) {
                //获取招标项目对应的数据
                string tenderee = "";
                string tendereeCode = "";
                data = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000007");//招标人/招标单位/采购人（名称）数据
                if(data != null) {
                    //招标人数据
                    XElement tendereeCodeXml = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000008");//招标单位/采购人统一社会信用代码或组织机构代码
                    // Names and codes are parallel comma-separated lists; "A,B" with "c1,c2"
                    // yields two tenderee signers, A/c1 and B/c2.
                    List<string> lstName = data.Value.Split(',').ToList();
                    List<string> lstCode = new List<string>();
                    if(tendereeCodeXml != null) lstCode = tendereeCodeXml.Value.Split(',').ToList();
                    // Counts must match or no tenderee signer is added. If the code item is
                    // absent, lstCode stays empty while Split always returns at least one name, so
                    // nothing is added.
                    if(lstName.Count == lstCode.Count) {
                        for(int i = 0, count = lstName.Count ; i < count ; i++) {
                            info = new SignerInfo();
                            info.SigningMethod = "招标人";
                            info.SignerName = lstName[i];
                            info.SignerCode = lstCode[i];
                            info.SignerIdentifier = "";
                            info.SignerType = "企业";
                            info.SignaturePosition = "";
                            lstSigner.Add(info);
                            // Only the first tenderee becomes the default affiliation for the
                            // project lead.
                            if(i == 0) {
                                tenderee = info.SignerName;
                                tendereeCode = info.SignerCode;
                            }
                        }
                    }
                }
                //招标代理机构
                data = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000009");
                // An agency is added only when its name is non-empty; its code stays unset if
                // RZ01000010 is missing, and it then overrides the tenderee as the project lead's
                // affiliation.
                if(data != null && !string.IsNullOrEmpty(data.Value)) {
                    info = new SignerInfo();
                    info.SigningMethod = "招标代理机构";
                    info.SignerName = data.Value;
                    XElement dataCode = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000010");
                    if(dataCode != null) info.SignerCode = dataCode.Value;
                    info.SignerIdentifier = "";
                    info.SignerType = "企业";
                    info.SignaturePosition = "";
                    lstSigner.Add(info);
                    tenderee = info.SignerName;
                    tendereeCode = info.SignerCode;
                }
                //招标项目负责人数据
                data = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000011");
                // The project lead is added even when the item value is empty. Its affiliation is
                // the agency if present, otherwise the first tenderee, otherwise empty strings.
                if(data != null) {
                    info = new SignerInfo();
                    info.AffiliatedCompanyName = tenderee;
                    info.AffiliatedCreditCode = tendereeCode;
                    info.SignerName = data.Value;
                    info.SigningMethod = "招标项目负责人";
                    info.SignerIdentifier = "";
                    XElement dataIdCode = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "RZ01000013");
                    if(dataIdCode != null) info.SignerCode = dataIdCode.Value;
                    info.SignerType = "个人";
                    info.SignaturePosition = "";
                    lstSigner.Add(info);
                }
            }
            else if(packInfo.PackageType == WjType.RTB) {
                string tenderee = "";
                string tendereeCode = "";
                //获取投标人对应的数据
                data = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "RT01080027");
                // Each row of table RT01080027 produces two signers in turn: the bidding company,
                // then its legal representative.
                if(data != null) {
                    //投标人数据
                    IEnumerable<XElement> data11 = data.Elements("数据行子目");
                    XElement data12 = null;
                    foreach(XElement dataRow in data11) {
                        info = new SignerInfo();
                        info.SigningMethod = "投标人";
                        // Cells are looked up by column code within the row, so a missing column
                        // just leaves that field unset.
                        data12 = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0108002702");
                        if(data12 != null) info.SignerName = data12.Value;
                        info.SignerIdentifier = "";
                        data12 = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0108002703");
                        if(data12 != null) info.SignerCode = data12.Value;
                        info.SignerType = "企业";
                        info.SignaturePosition = "";
                        lstSigner.Add(info);
                        //仅有一行或"投标人是否为牵头人"为是时，取该投标单位的名称、统一社会信用代码或组织机构代码
                        data12 = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0108002705");
                        // A row counts as the lead when it is the only row or its RT0108002705
                        // cell is "是"; with several rows marked "是", the last one wins.
                        if(data11.Count() == 1 || (data12 != null && data12.Value == "是")) {
                            tenderee = info.SignerName;
                            tendereeCode = info.SignerCode;
                        }
                        //法定代表人数据
                        info = new SignerInfo();
                        info.SigningMethod = "法定代表人";
                        data12 = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0108002702");
                        if(data12 != null) {
                            info.AffiliatedCompanyName = data12.Value;
                            // When the company name is present, the signing method is prefixed
                            // with it, so company "X" gives "X法定代表人"; otherwise it stays the plain
                            // label.
                            info.SigningMethod = info.AffiliatedCompanyName + "法定代表人";
                        }
                        data12 = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0108002703");
                        if(data12 != null) info.AffiliatedCreditCode = data12.Value;
                        data12 = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0108002704");
                        if(data12 != null) {
                            info.SignerName = data12.Value;
                        }
                        info.SignerIdentifier = "";
                        data12 = dataRow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "RT0108002709");
                        if(data12 != null) info.SignerCode = data12.Value;
                        info.SignerType = "个人";
                        info.SignaturePosition = "";
                        lstSigner.Add(info);
                    }
                }
            }
            // Empty when the package type is neither RZB nor RTB, or when none of the expected
            // items or table are present.
            return lstSigner;
        }
        #endregion
    }
}
