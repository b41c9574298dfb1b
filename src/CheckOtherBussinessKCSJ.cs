/*
 * Validates the survey-and-design parts of tender (UZB) and bid (UTB) packages held as flat lists
 * of XML elements: scalar items are 数据项子目 keyed by 数据项代码, and tables are 数据表子目 whose 数据行子目 rows
 * hold 数据列子目 cells keyed by 数据列代码. CheckOther runs the rules for the package type. It appends each
 * failure to one StringBuilder and clears one success flag, then adds the cumulative version rules
 * of CheckOtherForV16, V17 and V18 and maps the flag to B002 or 000. CheckXmyzx compares a bid
 * shell with the tender XML on disk, CheckFileName compares the unpacked folders with the expected
 * layout, and GetLstSigner derives the signer list from the same data.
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
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace Selrivik.EbidFile
{
    /// <summary>
    /// 勘察设计行业业务部分核验接口
    /// </summary>
    public class CheckOtherBussinessKCSJ: ICheckOther
    {
        /// <summary>
        /// 检验失败代码
        /// </summary>
        public const string Error_LENGTH_JGDMORXYDM = "填写统一社会信用代码时，该数据项的值为18位数字，如“000000000000000000”；填写组织机构代码时，该数据项的值为为含有“-”的字符串，如“00000000-0”";

        /// <summary>
        /// 获取提交签章列表
        /// </summary>
        /// <param name="dataList">标书数据</param>
        /// <param name="packInfo">文件包信息</param>
        /// <param name="isNoZbr">是否不要招标人（勘察设计项目）</param>
        /// <returns>签章列表</returns>
        public List<SignerInfo> GetLstSigner(List<XElement> dataList,PackageInfo packInfo,bool isNoZbr)
        {
            // Entries are added in document order. For a tender package the order is the
            // tenderers, then the agency, then the project leader. For a bid package each member
            // row adds a company entry and then a legal-representative entry, and each proposed
            // project leader is added after that. Any other package type returns an empty list.
            List<SignerInfo> lstQz = new List<SignerInfo>();
            XElement item = null;
            SignerInfo item1 = null;
            // The package type decides where signers come from: scalar items for tender packages,
            // table rows for bid packages.
            if (packInfo.PackageType == WjType.UZB)
            {
                // glqymc and glshxydm hold the company that the project-leader entry is attached
                // to. The tenderer loop fills them, and the agency block may overwrite them, so
                // the agency wins when both exist.
                var glqymc = "";
                var glshxydm = "";
                // UZ01000006 holds the tenderer names as one comma-separated string, and
                // UZ01000007 holds the matching codes in the same order.
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01000006" );
                if (item != null)
                {
                    var item1List = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01000007" );
                    // Split(',') always returns at least one element, so an empty value yields one
                    // empty name rather than an empty list. The query expression only copies the
                    // parts into a list.
                    var lstqzr = (from c in item.Value.Split(',').ToList() select c).ToList(); 
                    var jgdmList = new List<string>();
                    // Without a UZ01000007 element the code list stays empty, so the length
                    // comparison below fails and no tenderer is added.
                    if(item1List != null)
                        jgdmList = (from c in item1List.Value.Split(',').ToList() select c).ToList();
                    // Names and codes are paired by position only when both lists have the same
                    // length. For example, "A,B" with "c1,c2" gives two 招标人 entries (A/c1 and
                    // B/c2), while "A,B" with "c1" gives none and adds no message.
                    if (lstqzr.Count == jgdmList.Count)
                    {
                        for (int i = 0; i < lstqzr.Count; i++)
                        {
                            item1 = new SignerInfo ();
                            item1.SigningMethod = "招标人";
                            item1.SignerName = lstqzr[i] ;
                            item1.SignerCode = jgdmList[i] ;
                            item1.SignerIdentifier = "";
                            item1.SignerType = "企业";
                            item1.SignaturePosition = "";
                            lstQz.Add(item1);

                            // Only the first tenderer becomes the default affiliation for the
                            // project leader added at the end of this branch.
                            if (i == 0)
                            {
                                glqymc = item1.SignerName;
                                glshxydm = item1.SignerCode;
                            }
                        }
                    }
                }
                // The agency is added only when its name is non-empty. Its code is optional:
                // SignerCode stays unset if UZ01000009 is missing.
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01000008");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                {
                    item1 = new SignerInfo();
                    item1.SigningMethod = "招标代理机构";
                    item1.SignerName = item.Value;
                    var jgdm = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01000009" );
                    if(jgdm!=null)
                        item1.SignerCode = jgdm.Value;
                    item1.SignerIdentifier = "";
                    item1.SignerType = "企业";
                    item1.SignaturePosition = "";
                    lstQz.Add(item1);
                    // This overwrites the affiliation taken from the first tenderer, so when an
                    // agency is present the project leader is tied to the agency and not to a
                    // tenderer.
                    glqymc = item1.SignerName;
                    glshxydm = item1.SignerCode;
                }
                // Unlike the agency, the project leader is added whenever the UZ01000010 element
                // exists, even if it is empty. Its code comes from UZ01000012, and its affiliation
                // is whatever glqymc and glshxydm hold at this point.
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01000010" );
                if (item != null  )
                {
                    item1 = new SignerInfo();
                    item1.AffiliatedCompanyName = glqymc;
                    item1.AffiliatedCreditCode = glshxydm;
                    item1.SignerName = item.Value;
                    item1.SigningMethod="招标项目负责人";
                    item1.SignerIdentifier = "";
                    var jgdm = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01000012" );
                    if(jgdm!=null)
                        item1.SignerCode = jgdm.Value;
                    item1.SignerType = "个人";
                    item1.SignaturePosition = "";
                    lstQz.Add(item1);
                }

            }
            else if (packInfo.PackageType == WjType.UTB)
            {
                // These hold the affiliation for the project leaders further down. They are set
                // inside the member loop, so the member table UT01060019 must be processed before
                // UT01060024.
                var glqymc = "";
                var glshxydm = "";

                // Only the first UT01060019 table is read here. CheckOther separately requires
                // that exactly one such table exists.
                item = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UT01060019"  );

                if (item != null)
                {
                   // Each row yields two entries: the member company (投标人) and its legal
                   // representative.
                   var htsjmxList = item.Elements("数据行子目");
                    XElement dataRow = null;
                    foreach (var rows in htsjmxList)
                    {
                        item1 = new SignerInfo();
                        item1.SigningMethod = "投标人";
                        // Column UT0106001902 supplies the company name and UT0106001903 its code.
                        // A missing cell leaves the property at its default instead of failing.
                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UT0106001902" );
                        if(dataRow != null)
                            item1.SignerName = dataRow.Value;
                        item1.SignerIdentifier = "";

                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UT0106001903" );
                        if(dataRow!=null)
                             item1.SignerCode = dataRow.Value;
                        item1.SignerType = "企业";
                        item1.SignaturePosition = "";

                        lstQz.Add(item1);

                        //牵头单位或第一家则认为是总投标人，免去联合体添加证件操作
                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UT0106001907" );
                        // The affiliation comes from a sole member, or from any row whose
                        // UT0106001907 cell is exactly 是. If several rows are flagged, the last
                        // one wins. If there are several rows and none is flagged, the affiliation
                        // stays empty.
                        if (htsjmxList.Count() == 1 || ( dataRow != null && dataRow.Value == "是"))
                        {
                            glqymc = item1.SignerName;
                            glshxydm = item1.SignerCode;
                        }

                        //法定代表人，由投标人带出来的单位名称进行赋值
                        item1 = new SignerInfo();
                        // The label starts as 法定代表人. When the name cell exists it becomes the
                        // company name followed by 法定代表人, so for company X the label reads X法定代表人.
                        item1.SigningMethod = "法定代表人";
                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UT0106001902" );
                        if (dataRow != null)
                        {
                            item1.AffiliatedCompanyName = dataRow.Value;
                            item1.SigningMethod = item1.AffiliatedCompanyName + "法定代表人";
                        }
                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UT0106001903" );
                        if (dataRow != null)
                            item1.AffiliatedCreditCode = dataRow.Value;
                        // The representative's own name comes from UT0106001904 and their code
                        // from UT0106001906. The affiliation fields reuse the same company name
                        // and code cells as the company entry above.
                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UT0106001904" );
                        if (dataRow != null)
                        {
                            item1.SignerName = dataRow.Value;
                        }
                        item1.SignerIdentifier = "";
                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UT0106001906" );
                        if (dataRow != null)
                            item1.SignerCode = dataRow.Value;
                        item1.SignerType = "个人";
                        item1.SignaturePosition = "";
                        lstQz.Add(item1);
                    }

                }
                //拟任项目负责人，关联投标人单位
                item = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UT01060024");
                // Each row of the first UT01060024 table adds one 项目负责人 entry, affiliated with the
                // company chosen in the member loop. If there is no member table, or no lead was
                // found among several rows, the affiliation strings stay empty.
                if (item != null)
                {
                    var htsjmxList = item.Elements("数据行子目");
                    XElement dataRow = null;
                    foreach (var rows in htsjmxList)
                    {
                        item1 = new SignerInfo();

                        item1.SigningMethod = "项目负责人";

                        item1.AffiliatedCompanyName = glqymc;
                        item1.AffiliatedCreditCode = glshxydm;

                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UT0106002401" );
                        if (dataRow != null)
                            item1.SignerName = dataRow.Value;
                        item1.SignerIdentifier = "";
                        dataRow = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UT0106002406" );
                        if (dataRow != null)
                            item1.SignerCode = dataRow.Value;
                        item1.SignerType = "个人";
                        item1.SignaturePosition = "";
                        lstQz.Add(item1);
                    }


                }

            }
            // Every entry built here has SignerIdentifier and SignaturePosition set to empty
            // strings. Only names, codes, types, labels and affiliations vary.
            return lstQz;
        }
        /// <summary>
        /// 其他业务检验
        /// </summary>
        /// <param name="dataList">标书数据</param>
        /// <param name="validateConfig">检验配置</param>
        /// <param name="packInfo">文件包信息</param>
        /// <param name="err">是否检验失败</param>
        /// <param name="errMsg">检验失败原因</param>
        /// <param name="isNotZbr">不要招标人的项目，是否前端需要进行“在线申请证书”操作（不做下载操作） </param>
        /// <returns>错误代码</returns>
        public string CheckOther(List<XElement> dataList, ValidateConfig validateConfig ,ValidateConfig validateConfig_Pbbf, PackageInfo packInfo, out bool err, out StringBuilder errMsg,out bool isNotZbr)
        {
            // isNotZbr is always false for this class. err starts true and every failing rule
            // below sets it false, while errMsg collects the reasons. The code returned at the end
            // depends only on err.
            isNotZbr = false;//勘察设计都需要附件所有前端需要进行证书下载
            err = true;
            errMsg = new StringBuilder();
            //报文规范 B.3.16 身份证号码的检查 一代身份证的检验问题
            Data enumData = null;
            List<XElement> xmllist = null;
            var item = new XElement("root");
            string msg = "";
            List<string> dicList=null;
            decimal calcCost;
            // Tender-package rules. Each rule runs independently: a failure appends text and
            // clears err but never stops later rules, so one file can report many problems at
            // once.
            if (packInfo.PackageType == WjType.UZB)
            {
                // succ is reused for each identity-document check, and it can only turn err off,
                // never back on.
                bool succ = true;
                ///B.5.3	身份证号码3
                /// 项目负责人-身份证  项目负责人身份证号码  英文 18 需必填 
                /// 招标项目联系人身份证  招标项目联系人身份证 英文 18 需必填
                succ = CheckSfzCdForSjx("UZ01000011", "UZ01000012", dataList, validateConfig, errMsg);
                if (!succ)
                    err = false;

                //勘察设计招标文件编制规则
                //UZ01000008	招标代理机构名称
                //UZ01000009	招标代理机构统一社会信用代码
                //UZ01020054	招标代理地址-省
                //UZ01020055	招标代理地址-市
                //UZ01020056	招标代理地址-区/县

                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01000008" && !string.IsNullOrEmpty(c.Value)) > 0)
                {
                    // The agency's code and its three address parts become mandatory only when an
                    // agency name is given. An empty or absent UZ01000008 skips all four checks.
                    CheckSjxBwk("UZ01000009", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("UZ01020054", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("UZ01020055", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("UZ01020056", dataList, validateConfig, ref errMsg, ref err);
                }

                //UZ01010018	是否允许投标人几个公司组成联合体投标

                //UZ01010019	允许投标人几个公司组成联合体投标
                //UZ01010020	最多允许几家单位牵头
                //UZ01010021	最多允许几家单位成员
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01010018" && c.Value == "是") > 0)
                {
                    // The consortium limits UZ01010019 to UZ01010021 are required only when
                    // UZ01010018 is exactly 是. Any other value, or no element at all, leaves them
                    // optional.
                    CheckSjxBwk("UZ01010019", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("UZ01010020", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("UZ01010021", dataList, validateConfig, ref errMsg, ref err);
                }

                //UZ01010037	投标截止时间
                //UZ01010038	投标有效期至
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01010037"  );
                // A date that cannot be read skips this comparison.
                if(item!=null && DateTime.TryParse(item.Value, out DateTime dataSort))
                {
                     item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01010038" );
                     if (item != null && DateTime.TryParse(item.Value, out DateTime ksDate))
                     {
                        //投标有效期至不得早于投标截止时间后4天，这里用Date，减少时间影响
                         if (dataSort.Date.AddDays(4)>ksDate.Date)
                         {
                             // This branch is reached when the validity end date is earlier than
                             // the deadline date plus four days. For example, a deadline on day 10
                             // with validity to day 13 gives day 14 > day 13 and fails, while
                             // validity to day 14 passes. The failure text comes from UZ01010038's
                             // config entry.
                             enumData = CheckHelper.GetColumnValidateData("UZ01010038" , validateConfig, out msg);
                             if (!string.IsNullOrEmpty(msg))
                             {
                               errMsg.AppendLine(msg);
                               err = false;
                             }
                             if (enumData != null)
                               errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2"));
                             err = false;
                         }
                     }
 
                }



                //投标保证金退还截止时间 UZ01010045
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01010044" && c.Value == "是")>0)
                { 
                    // When UZ01010044 is 是, both UZ01010045 and UZ01020073 must hold non-empty
                    // values.
                    CheckSjxBwk("UZ01010045",dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("UZ01020073", dataList, validateConfig, ref errMsg, ref err);
                }

                //UZ01020047的值必须为上海市建设工程交易服务中心网站
                string tsnr = "上海市建设工程交易服务中心网站"; //获取的信息
                // UZ01020047 must equal tsnr exactly. An absent element counts zero matches and
                // fails too, unlike most rules here, which pass when an element is missing.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020047" && c.Value == tsnr) == 0)
                {
                    // As in most rules here, up to two texts are appended: the lookup message msg
                    // when the config lookup reports one, and GetCheckDataInfo's text when a Data
                    // entry is found. err is cleared whether or not either text exists.
                    enumData = CheckHelper.GetColumnValidateData("UZ01020047", validateConfig, out msg);
                    if (!string.IsNullOrEmpty(msg))
                        errMsg.AppendLine(msg);
                    if (enumData != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2"));
                    err = false;
                }

                //同时选中这两个选项 UZ01020051
                dicList= new List<string>() { "采用绿色建筑", "采用装配式建筑", "既不采用（或不适用）绿色建筑，也不采用（或不适用）装配式建筑" }; 
                // UZ01020051 is a comma-separated selection drawn from the three entries of
                // dicList.
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020051"  );
                if (item != null)
                {
                    var selValue = (from c in item.Value.Split(',').ToList() select c).ToList();
                    // The value passes only when every part is in dicList, there are at most two
                    // parts, none repeats, and the third dicList entry is not combined with
                    // another. The two positive options together pass, while one positive option
                    // plus the third entry fails. An empty value splits to one empty string, which
                    // is not in dicList, so it fails.
                    if (!(!selValue.Any(c => !dicList.Contains(c)) && selValue.Count <3 && selValue.Count == selValue.Distinct().Count()) || (selValue.Count==2 && selValue.Contains("既不采用（或不适用）绿色建筑，也不采用（或不适用）装配式建筑")))
                    {                         
                        enumData = CheckHelper.GetColumnValidateData("UZ01020051", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            errMsg.AppendLine(msg);
                            err = false;
                        }
                        if (enumData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }

                //举报方式 B.3.18
                CheckEnumMultiple("UZ01020060", "B.3.18", validateConfig, dataList, ref errMsg, ref err); 

                // Each 是 switch (UZ01020063, 65, 67 and 69) makes the item directly after it (64,
                // 66, 68 and 70) mandatory. Any other value leaves that item optional.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020063" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("UZ01020064", dataList, validateConfig, ref errMsg, ref err);
                }
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020065" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("UZ01020066", dataList, validateConfig, ref errMsg, ref err);
                }
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020067" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("UZ01020068", dataList, validateConfig, ref errMsg, ref err);
                }
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020069" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("UZ01020070", dataList, validateConfig, ref errMsg, ref err);
                }

                // UZ01020071 may hold only distinct values from enum list B.3.20.
                // CheckEnumMultiple skips the check when the item is empty or absent.
                CheckEnumMultiple("UZ01020071", "B.3.20", validateConfig, dataList, ref errMsg, ref err);
                // UZ01020074	定标方式
                //若{UZ01020074}为“定标方式二”或“定标方式三”时，{UZ01020075}必填
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020074" && (c.Value == "定标方式二" || c.Value == "定标方式三")) > 0)
                {
                    // Only 定标方式二 or 定标方式三 make UZ01020075 mandatory. Other values, or no
                    // UZ01020074 element, leave it optional.
                    CheckSjxBwk("UZ01020075", dataList, validateConfig, ref errMsg, ref err);
                }
                // UZ01020078 is tied to UZ01020076 in both directions. It is mandatory when
                // UZ01020076 is 是, and it is reported when it holds any value otherwise, including
                // when UZ01020076 is absent.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020076" && c.Value == "是") > 0)
                {
                    CheckSjxBwk("UZ01020078", dataList, validateConfig, ref errMsg, ref err);
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020078" && !string.IsNullOrEmpty(c.Value)) > 0)
                    {
                        enumData = CheckHelper.GetColumnValidateData("UZ01020078", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            errMsg.AppendLine(msg);
                            err = false;
                        }
                        if (enumData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }

                //创优质工程奖及以上奖项 B.3.23
                CheckEnumMultiple("UZ01020081", "B.3.23", validateConfig, dataList, ref errMsg, ref err);
                //工程优质奖等级 B.3.25
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020082" && c.Value == "建筑工程") > 0)
                {
                    // When UZ01020082 is 建筑工程, the three award-level items UZ01020083 to
                    // UZ01020085 become mandatory. Their enum membership is checked just below
                    // whatever the project type.
                    CheckSjxBwk("UZ01020083", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("UZ01020084", dataList, validateConfig, ref errMsg, ref err);
                    CheckSjxBwk("UZ01020085", dataList, validateConfig, ref errMsg, ref err);
                }
                CheckEnumMultiple("UZ01020083", "B.3.25", validateConfig, dataList, ref errMsg, ref err);
                //国优工程优质奖等级 B.3.26
                CheckEnumMultiple("UZ01020084", "B.3.26", validateConfig, dataList, ref errMsg, ref err);
                //省部优工程优质奖等级 B.3.27
                if (Helper.CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "U_Ver1_1_2022") >= 0)
                {
                    // The B.3.27 check on UZ01020085 applies only when CheckHelper.FileVersionDb
                    // ranks the data version at or above U_Ver1_1_2022.
                    CheckEnumMultiple("UZ01020085", "B.3.27", validateConfig, dataList, ref errMsg, ref err);
                }
                // kcFind serves both the qualification table UZ01010026 and the engineer table
                // UZ01010032 below. zzList maps a group number (UZ0101002605) to a map from
                // publisher to standard version, so that rows of one group from one publisher can
                // be compared.
                KCZZHelper kcFind = new KCZZHelper();
                Dictionary<string, Dictionary<string, string>> zzList = new Dictionary<string, Dictionary<string, string>>();
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UZ01010026").ToList();
                string zzbzfbjgmc = "";
                string zclb = "";
                string zzdj = "";
                string zzbh = "";
                string zzgzbh = "";
                // Every UZ01010026 table and every row in it is checked. The per-row strings are
                // reset first so that a missing cell never inherits the previous row's value.
                foreach (var sjh in xmllist)
                {
                    if (sjh.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var sjhdrow in sjh.Elements("数据行子目"))
                        {
                            zzbzfbjgmc = "";
                            zclb = "";
                            zzdj = "";
                            zzbh = "";
                            zzgzbh = "";
                            item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101002602" );
                            if (item != null)
                                zzbzfbjgmc = item.Value;
                            item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101002603" );
                            if (item != null)
                                zclb = item.Value;
                            item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101002604" );
                            if (item != null)
                                zzdj = item.Value;
                            
                            // The publisher, category and level must form a combination that
                            // KCZZHelper.FindZZ accepts. The last argument is true here and false
                            // for UZ01010032 below.
                            if (!kcFind.FindZZ(zzbzfbjgmc, zclb, zzdj, true))
                            {
                                errMsg.AppendLine("数据表【投标人勘察资质要求-资质要求（UZ01010026）】下的数据列【资质标准发布机构名称（UZ0101002602）】、【类别（UZ0101002603）】、【等级（UZ0101002604）】对应关系不符合企业资质标准");
                                err = false;
                            }

                            item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101002605" );
                            if (item != null)
                                zzbh = item.Value;
                            item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101002606" );
                            if (item != null)
                                zzgzbh = item.Value;
                            // The first row of a group and publisher pair stores its version, and
                            // later rows must repeat it. For example, group 1 rows (P, v1) then
                            // (P, v2) append the version message, while (P, v1) then (Q, v2) adds
                            // Q to the group without a message. An empty group number is a key
                            // like any other.
                            if (zzList.Keys.Contains(zzbh))
                            {
                                if (zzList[zzbh].Keys.Contains(zzbzfbjgmc))
                                {
                                    if (zzList[zzbh][zzbzfbjgmc] != zzgzbh)
                                    {
                                        errMsg.AppendLine("数据表【投标人勘察资质要求-资质要求（UZ01010026）】下的数据列【企业资质标准版本（UZ0101002606）】检验失败，数据格式：需必填 数据类型（string） 数据长度（50） 枚举：（住建部勘察2013）。同一逻辑分组内的资质要求，属于同一机构发布的企业资质标准的，它们的企业资质标准版本应相同。枚举值参见：B.3.7 企业资质标准版本定义。");
                                    }
                                }
                                else
                                { zzList[zzbh].Add(zzbzfbjgmc, zzgzbh); }
                            }
                            else
                            {
                                Dictionary<string, string> dic3 = new Dictionary<string, string>();
                                dic3.Add(zzbzfbjgmc, zzgzbh);
                                zzList.Add(zzbh, dic3);
                            }
                        }
                    }
                }
                // The design table UZ01010028 uses the same grouping with a fresh zzList, so
                // survey groups and design groups never mix.
                SJZZHelper sjFind = new SJZZHelper();
                zzList = new Dictionary<string, Dictionary<string, string>>();
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UZ01010028").ToList();
                string zzxl = "";
                foreach (var sjh in xmllist)
                {
                    if (sjh.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var sjhdrow in sjh.Elements("数据行子目"))
                        {
                            zzbzfbjgmc = "";
                            zzxl = "";
                            zclb = "";
                            zzdj = "";
                            zzbh = "";
                            zzgzbh = "";
                            item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101002803" );
                            if (item != null)
                                zzxl = item.Value;//序列
                            var zzCode = "";
                            var zclbCode = "";
                            // The series value picks which column holds the category. For 工程设计综合资质
                            // the category is read from the series column itself and zclbCode
                            // stays empty, so the message names no extra column. An unrecognised
                            // series leaves zzCode empty, no cell matches it, and zclb stays
                            // empty.
                            switch (zzxl)
                            {
                                case "工程设计综合资质":
                                    zzCode = "UZ0101002803";
                                    break;
                                case "工程设计行业资质":
                                    zzCode = "UZ0101002804";
                                    zclbCode = "、【工程设计行业资质（UZ0101002804）】";
                                    break;
                                case "工程设计专业资质":
                                    zzCode = "UZ0101002805";
                                    zclbCode = "、【工程设计专业资质（UZ0101002805）】";
                                    break;
                                case "工程设计专项资质":
                                    zzCode = "UZ0101002806";
                                    zclbCode = "、【工程设计专项资质（UZ0101002806）】";
                                    break;
                                case "建筑工程设计事务所":
                                    zzCode = "UZ0101002807";
                                    zclbCode = "、【建筑工程设计事务所（UZ0101002807）】";
                                    break;
                            }
                            item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101002802" );
                            if (item != null)
                                zzbzfbjgmc = item.Value;
                            item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == zzCode  );
                            if (item != null)
                                zclb = item.Value;
                            item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101002808" );
                            if (item != null)
                                zzdj = item.Value;

                            // SJZZHelper.FindZZ also receives the series, so the same category and
                            // level can be valid under one series and invalid under another.
                            if (!sjFind.FindZZ(zzbzfbjgmc, zclb, zzdj, zzxl))
                            {
                                errMsg.AppendLine("数据表【投标人设计资质要求-资质要求（UZ01010028）】下的数据列【资质标准发布机构名称（UZ0101002802）】、【序列（UZ0101002803）】" + zclbCode + "、【等级（UZ0101002808）】对应关系不符合企业资质标准");
                                err = false;
                            }
                            item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101002809" );
                            if (item != null)
                                zzbh = item.Value;
                            item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101002810" );
                            if (item != null)
                                zzgzbh = item.Value;
                            if (zzList.Keys.Contains(zzbh))
                            {
                                if (zzList[zzbh].Keys.Contains(zzbzfbjgmc))
                                {
                                    if (zzList[zzbh][zzbzfbjgmc] != zzgzbh)
                                    {
                                        errMsg.AppendLine("数据表【投标人设计资质要求-资质要求（UZ01010028）】下的数据列【企业资质标准版本（UZ0101002810）】检验失败，数据格式：需必填 数据类型（string） 数据长度（50） 枚举：（住建部设计2007）。同一逻辑分组内的资质要求，属于同一机构发布的企业资质标准的，它们的企业资质标准版本应相同。枚举值参见：B.3.7 企业资质标准版本定义。");
                                    }
                                }
                                else
                                { zzList[zzbh].Add(zzbzfbjgmc, zzgzbh); }
                            }
                            else
                            {
                                Dictionary<string, string> dic3 = new Dictionary<string, string>();
                                dic3.Add(zzbzfbjgmc, zzgzbh);
                                zzList.Add(zzbh, dic3);
                            }
                        }
                    }
                }
                // In UZ01010030, the level UZ0101003005 is required only when the category is
                // 注册建筑师 or 注册结构工程师. Rows without a category cell are skipped entirely.
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UZ01010030").ToList();
                foreach (var sjh in xmllist)
                {
                    if (sjh.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var sjhdrow in sjh.Elements("数据行子目"))
                        {
                            item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101003003" );
                            if (item != null)
                            {
                                var zw1 = item.Value;

                                if (zw1 == "注册建筑师" || zw1 == "注册结构工程师")
                                {
                                    item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101003005"  );
                                    if (item == null || string.IsNullOrEmpty(item.Value))
                                    {
                                        errMsg.AppendLine("数据表【项目总负责人资格要求-资格要求（UZ01010030）】下的数据列【等级（UZ0101003005）】当{UZ0101003003}的值为“注册建筑师”或“注册结构工程师”时，该项为必填，否则为非必填。枚举值参见 B.3.15 项目负责人资格等级定义。");
                                        err = false;
                                    }
                                }
                            }
                        }
                    }
                }
                // zslb is never assigned a value, so UZ01010032 rows are checked with an empty
                // third argument and the false flag. Only the publisher and category must be a
                // pair that KCZZHelper accepts.
                zzbzfbjgmc = "";
                zclb = "";
                string zslb = "";
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UZ01010032").ToList();
                foreach (var sjh in xmllist)
                {
                    if (sjh.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var sjhdrow in sjh.Elements("数据行子目"))
                        {
                            zzbzfbjgmc = "";
                            zclb = "";
                            zslb = "";
                            item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101003202" );
                            if (item != null)
                                zzbzfbjgmc = item.Value;
                            item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101003203" );
                            if (item != null)
                                zclb = item.Value;
                            if (!kcFind.FindZZ(zzbzfbjgmc, zclb, zslb, false))
                            {
                                errMsg.AppendLine("数据表【项目勘察负责人资格要求-资格要求（UZ01010032）】下的数据列【资格标准发布机构名称（UZ0101003202）】、【类别（UZ0101003203）】对应关系不符合勘察工程师资格标准");
                                err = false;
                            }
                        }
                    }
                }

                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UZ01010034").ToList();
                foreach (var sjh in xmllist)
                {
                    if (sjh.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var sjhdrow in sjh.Elements("数据行子目"))
                        {
                            // zcItem is the category cell of a UZ01010034 row. Every rule for the
                            // row depends on it, so a row without this cell is not checked at all.
                            var zcItem = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101003403");
                            if (zcItem!=null && ( zcItem.Value == "注册建筑师" || zcItem.Value == "注册结构工程师"))
                            {
                                item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101003405");
                                if (item == null || string.IsNullOrEmpty(item.Value))
                                {
                                    errMsg.AppendLine("数据表【项目设计负责人资格要求-资格要求（UZ01010034）】下的数据列【等级（UZ0101003405）】当{UZ0101003403}的值为“注册建筑师”或“注册结构工程师”时，该项为必填，否则为非必填。枚举值参见 B.3.15 项目负责人资格等级定义。");
                                    err = false;
                                }
                            }
                            if (zcItem != null )
                            {
                                item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101003402");
                                enumData = CheckHelper.GetTableColumnValidateData("UZ01010034", "UZ0101003402", validateConfig, out msg);
                                if (!string.IsNullOrEmpty(msg))
                                {
                                    errMsg.AppendLine(msg);
                                    err = false;
                                }
                                // For the titles 高级工程师 and 工程师 the publisher cell UZ0101003402
                                // must be empty; for any other category it must be filled. Both
                                // outcomes report through the UZ0101003402 config entry looked up
                                // just above, once per row.
                                if (zcItem.Value == "高级工程师" || zcItem.Value == "工程师")
                                {

                                    if (item != null && !string.IsNullOrEmpty(item.Value))
                                    {
                                        if (enumData != null)
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "1"));
                                        err = false;
                                    }
                                }
                                else
                                {
                                    if (item == null || string.IsNullOrEmpty(item.Value)  )
                                    {
                                        if (enumData != null)
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "1"));
                                        err = false;
                                    }
                                }
                                // 工程师 also requires the specialty UZ0101003404 to be exactly 园林. A
                                // missing cell fails as well.
                                if (zcItem.Value == "工程师")
                                {
                                    item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101003404");
                                    if (item== null || item.Value != "园林")
                                    {
                                        errMsg.AppendLine("数据表【项目设计负责人资格要求-资格要求（UZ01010034）】下的数据列【专业（UZ0101003404）】当{UZ0101003403}的值为“工程师”时，该项为枚举，枚举：（园林），枚举值参见 B.3.31工程师专业定义。");
                                        err = false;
                                    }
                                }
                            }

                        }
                        
                    }
                }
                // BidScoringChecker is built from the project type UZ01020082 (empty when absent)
                // and the data version. It then checks seven scoring tables from UP010003 to
                // UP010010 in turn, and each non-empty result is appended under a heading naming
                // its table.
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020082"  );
                BidScoringChecker kcsjPfbz = new BidScoringChecker(item == null ? "" : item.Value, packInfo.verInfo.dataVersion);
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UP010003").ToList();
                msg = kcsjPfbz.CheckTechnicalRejectItems(xmllist);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine("数据表【技术标否决投标评审表（UP010003）】下的数据校验不通过：");
                    // Append is used here, not AppendLine. The checker's text is added as
                    // returned, so its own line breaks decide the layout under the heading.
                    errMsg.Append(msg);
                    err = false;
                }
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UP010004").ToList();
                msg = kcsjPfbz.CheckTechnicalDesignScores(xmllist, packInfo.verInfo.dataVersion);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine("数据表【设计技术标评分细则（UP010004）】下的数据校验不通过：");
                    errMsg.Append(msg);
                    err = false;
                }
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UP010005").ToList();
                msg = kcsjPfbz.CheckSurveyTechnicalScores(xmllist, packInfo.verInfo.dataVersion);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine("数据表【勘察技术标评分细则（UP010005）】下的数据校验不通过：");
                    errMsg.Append(msg);
                    err = false;
                }
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UP010006").ToList();
                msg = kcsjPfbz.CheckCommercialRejectItems(xmllist);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine("数据表【商务标否决投标评审表（UP010006）】下的数据校验不通过：");
                    errMsg.Append(msg);
                    err = false;
                }
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UP010007").ToList();
                msg = kcsjPfbz.CheckCommercialDesignScores(xmllist, packInfo.verInfo.dataVersion);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine("数据表【设计商务标评分细则（UP010007）】下的数据校验不通过：");
                    errMsg.Append(msg);
                    err = false;
                }
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UP010008").ToList();
                msg = kcsjPfbz.CheckSurveyCommercialScores(xmllist, packInfo.verInfo.dataVersion);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine("数据表【勘察商务标评分细则（UP010008）】下的数据校验不通过：");
                    errMsg.Append(msg);
                    err = false;
                }
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UP010010").ToList();
                msg = kcsjPfbz.CheckCreditScores(xmllist, packInfo.verInfo.dataVersion);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine("数据表【信用评价评分细则（UP010010）】下的数据校验不通过：");
                    errMsg.Append(msg);
                    err = false;
                }
            }
            else if (packInfo.PackageType == WjType.UTB)
            {
                // Bid-package rules. They follow the same accumulate-and-clear-err pattern as the
                // tender branch.
                bool succ = true;

                ///B.5.3	身份证号码3
                /// 项目负责人-身份证  项目负责人身份证号码  英文 18 需必填 
                /// 招标项目联系人身份证  招标项目联系人身份证 英文 18 需必填
                succ = CheckSfzCdForSjx("UT01030016", "UT01030017", dataList, validateConfig, errMsg);
                if (!succ)
                    err = false;

                /// 投标人成员名单-身份证   统一社会信用代码 文本 18，组织机构代码 文本 10 需必填 
                /// * 字段级别：单列。如果[（【投标人成员名单（UT01060019）】的数据列【证件类别（UT0106001905）】为身份证）且（【投标人成员名单（UT01060019）】的数据列【证件号码（UT0106001906）】不空）]则录入规则为 文本18位 ，否则文本字符不限且不做长度限制。
                succ = CheckSfzCdForSjb("UT01060019", "UT0106001905", "UT0106001906", dataList, validateConfig, errMsg);
                if (!succ)
                    err = false;
                succ = CheckSfzCdForSjb("UT01060023", "UT0106002304", "UT0106002305", dataList, validateConfig, errMsg);
                if (!succ)
                    err = false;
                //拟任项目负责人基本情况表-身份证 证件号码，🆔 文本 不限 需必填 （字段级别：单列。如果{【拟任项目负责人基本情况表（UT01060024）】的数据列【证件类别（UT0106002405）】}为身份证}）且{【拟任项目负责人基本情况表（UT01060024）】的数据列【证件号码（UT0106002406）】不空}则录入规则为文本18位，否则文本字符不限且不做长度限制。）
                //而且这一项不在招标文件的，故取数据项，而响应文件的取表
                succ = CheckSfzCdForSjb("UT01060024", "UT0106002405", "UT0106002406", dataList, validateConfig, errMsg);
                if (!succ)
                    err = false;

                // The agent group UT01030015, 16 and 17 is all-or-nothing, and from U_Ver1_5_2022
                // on (by FileVersionDb) it also includes UT01030048. Once any member has a value,
                // any present member that is empty fails. An element that is missing entirely is
                // not counted as empty, so it does not trigger the message.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01030015" && !string.IsNullOrEmpty(c.Value)) > 0 ||
                    dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01030017" && !string.IsNullOrEmpty(c.Value)) > 0 ||
                    dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01030016" && !string.IsNullOrEmpty(c.Value)) > 0 ||
                    dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01030048" && !string.IsNullOrEmpty(c.Value)) > 0  )
                {
                    if (CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "U_Ver1_5_2022") >= 0)
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01030015" && string.IsNullOrEmpty(c.Value)) > 0 ||
                       dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01030017" && string.IsNullOrEmpty(c.Value)) > 0 ||
                       dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01030016" && string.IsNullOrEmpty(c.Value)) > 0 ||
                       dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01030048" && string.IsNullOrEmpty(c.Value)) > 0 )
                        {
                            errMsg.AppendLine("当数据项【授权代理人姓名（UT01030015）】、【授权代理人身份证件号码（UT01030017）】、【授权代理人证件类型（UT01030016）】、【委托人联系方式（UT01030048）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                    else
                    {
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01030015" && string.IsNullOrEmpty(c.Value)) > 0 ||
                       dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01030017" && string.IsNullOrEmpty(c.Value)) > 0 ||
                       dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01030016" && string.IsNullOrEmpty(c.Value)) > 0)
                        {
                            errMsg.AppendLine("当数据项【授权代理人姓名（UT01030015）】、【授权代理人身份证件号码（UT01030017）】、【授权代理人证件类型（UT01030016）】其中一个有值时，其他项必填。");
                            err = false;
                        }
                    }
                }

                // ys is the amount UT01020009 and defaults to 0 when the item is absent or empty.
                // decimal.Parse throws on non-numeric text, which ends CheckOther with an
                // exception instead of a message.
                decimal ys = 0;

                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01020009"  );
                if (item != null)
                    if (  !string.IsNullOrEmpty(item.Value) )
                        ys = decimal.Parse(item.Value);
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01020008");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                { 
                    // UT01020008 must be one of the strings that CheckHelper.GetUpperFromDecimal
                    // returns for ys. When UT01020009 is missing, ys is 0 and the comparison is
                    // made against the forms returned for zero.
                    var lstValue = CheckHelper.GetUpperFromDecimal(ys);
                    if (!lstValue.Contains(item.Value))
                    { 
                        enumData = CheckHelper.GetColumnValidateData("UT01020008"  , validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                            errMsg.AppendLine(msg); 
                        if (enumData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2"));
                        err = false;
                    }
                }
                // Two sum rules follow. UT01020010 must equal UT01070034 plus UT01070039 to 42,
                // and UT01070034 itself must equal the sum of UT01070035 to 38. Missing or empty
                // items count as 0. For example, 34 = 100, 39 = 20, 40 = 30 with 41 and 42 empty
                // requires UT01020010 = 150, and 35 to 38 must add up to 100.
                decimal htfy = 0;
                decimal htfyfz = 0;
                decimal fy = 0;
                decimal fyfz = 0;
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01020010");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                    htfy = decimal.Parse(item.Value);

                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01070034");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                {
                    fy = decimal.Parse(item.Value);
                    // fy serves twice: as the subtotal compared with items 35 to 38, and as one
                    // term of htfyfz.
                    htfyfz += fy;
                }
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01070035");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                    fyfz += decimal.Parse(item.Value);
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01070036");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                    fyfz += decimal.Parse(item.Value);
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01070037");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                    fyfz += decimal.Parse(item.Value);
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01070038");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                    fyfz += decimal.Parse(item.Value);
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01070039");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                    htfyfz += decimal.Parse(item.Value);
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01070040");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                    htfyfz += decimal.Parse(item.Value);
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01070041");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                    htfyfz += decimal.Parse(item.Value);
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01070042");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                    htfyfz += decimal.Parse(item.Value);
                // The comparison is exact decimal equality, so 150 and 150.00 are equal but
                // 150.001 is not.
                if (htfy != htfyfz)
                {
                    enumData = CheckHelper.GetColumnValidateData("UT01020010" , validateConfig, out msg);
                    if (!string.IsNullOrEmpty(msg))
                        errMsg.AppendLine(msg);
                    if (enumData != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2"));
                    err = false;
                }
                if (fy != fyfz)
                {
                    enumData = CheckHelper.GetColumnValidateData("UT01070034" , validateConfig, out msg);
                    if (!string.IsNullOrEmpty(msg))
                        errMsg.AppendLine(msg);
                    if (enumData != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2"));
                    err = false;

                }
                // UT01020011 must equal the sum of UT01070028 to UT01070031, with missing or empty
                // items counted as 0 as above.
                decimal fzz = 0;
                decimal fzzfz = 0;
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01020011");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                    fzz = decimal.Parse(item.Value);
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01070028");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                    fzzfz += decimal.Parse(item.Value);
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01070029");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                    fzzfz += decimal.Parse(item.Value);
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01070030");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                    fzzfz += decimal.Parse(item.Value);
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01070031");
                if (item != null && !string.IsNullOrEmpty(item.Value))
                    fzzfz += decimal.Parse(item.Value);
                if (fzz != fzzfz)
                {
                    enumData = CheckHelper.GetColumnValidateData("UT01020011" , validateConfig, out msg);
                    if (!string.IsNullOrEmpty(msg))
                        errMsg.AppendLine(msg);
                    if (enumData != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2"));
                    err = false;
                }

                // 投标人成员。其中牵头单位有且只有一家
                if (dataList.Count(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UT01060019") != 1)
                {
                    // Both zero tables and two or more tables land here. Every member-dependent
                    // check in the else branch is then skipped, including the consortium rules and
                    // the cross-table code checks.
                    errMsg.AppendLine("数据表【投标人成员名单（UT01060019）】 需必填 且唯一" );
                    err = false;
                }
                else
                {
                    item = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UT01060019");
                    // item cannot be null here, because exactly one UT01060019 table was just
                    // counted.
                    if (item.Elements("数据行子目").Count() == 0)
                    {
                        errMsg.AppendLine("数据表【投标人成员名单（UT01060019）】 需必填" );
                        err = false;
                    }
                    else
                    {
                        // tbdwList maps each credit code (UT0106001903) to its company name
                        // (UT0106001902, or empty if absent). It is the reference list for every
                        // cross-table check below. ltdwcs counts rows whose UT0106001907 cell is
                        // 是.
                        Dictionary<string, string> tbdwList = new Dictionary<string, string>();
                        int ltdwcs = 0;
                        foreach (var rows in item.Elements("数据行子目").ToList())
                        {
                            if (rows.Elements("数据列子目").Count(p=>p.Attribute("数据列代码").Value == "UT0106001907" && p.Value== "是") >0)
                            {
                                ltdwcs = ltdwcs + 1;
                            }
                            //同一文档中，不允许重复
                            foreach (var rs in rows.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "UT0106001903").ToList())
                            {
                                // A repeated code is reported once per repeat and is not added
                                // again, so tbdwList.Count is the number of distinct codes, not
                                // rows. A row without a code cell adds nothing.
                                if (tbdwList.Keys.Contains(rs.Value))
                                {
                                    errMsg.AppendLine("数据表【投标人成员名单（UT01060019）】下的数据列【统一社会信用代码（UT0106001903）】存在重复的值");
                                    err = false;
                                }
                                else
                                {
                                    var dw = rows.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UT0106001902");
                                    tbdwList.Add(rs.Value, dw == null ? "" : dw.Value);
                                }
                            }
                        }

                        // bool1 records that UT01040018 is exactly 是. With 是, at least two
                        // distinct codes and at least one lead are needed; otherwise at most one
                        // distinct code is allowed. More than one lead fails in either case.
                        var bool1 = false;
                        if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01040018" && c.Value == "是") > 0)
                        {
                            bool1 = true;
                            if (tbdwList.Count<2)
                            {
                                errMsg.AppendLine("当【是否联合体】（UT01040018）的值为是时,数据表【投标人成员名单（UT01060019）】下的数据数需大于一条");
                                err = false;
                            }
                            if (ltdwcs == 0)
                            {
                                errMsg.AppendLine("当【是否联合体】（UT01040018）的值为是时,数据表【投标人成员名单（UT01060019）】下需有牵头单位");
                                err = false;
                            }
                        }
                        else
                        {
                            if (tbdwList.Count > 1)
                            {
                                errMsg.AppendLine("当【是否联合体】（UT01040018）的值为否时,数据表【投标人成员名单（UT01060019）】下的数据数只能有一条");
                                err = false;
                            }
                        }
                        if (ltdwcs > 1)
                        {
                            errMsg.AppendLine("数据表【投标人成员名单（UT01060019）】下的数据列【是否牵头单位（UT0106001907）】牵头单位不能超过一家");
                            err = false;
                        }
                       

                        //（项目经理所属的企业，如果在投标人成员名单的统一社会信用代码清单内）
                        xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UT01060020").ToList();
                        // Tables UT01060020, UT01060021 and UT01060022 each name a company by
                        // credit code in their 01 column. Every such value must be one of the
                        // member codes, and each offending row appends the config text for that
                        // column.
                        enumData = CheckHelper.GetTableColumnValidateData("UT01060020", "UT0106002001", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            errMsg.AppendLine(msg);
                            err = false;
                        }
                        foreach (var sjh in xmllist)
                        {
                            foreach (var sjhdrow in sjh.Elements("数据行子目"))
                            {
                                if (sjhdrow.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "UT0106002001" && !tbdwList.Keys.Contains(p.Value)).Count() > 0)
                                {
                                    if (enumData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "1"));
                                    err = false;
                                }
                            }
                        }
                        //（机构授权）代理人所属的企业，如果在投标人成员名单的统一社会信用代码清单内）
                        xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UT01060021").ToList();
                        enumData = CheckHelper.GetTableColumnValidateData("UT01060021", "UT0106002101", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            errMsg.AppendLine(msg);
                            err = false;
                        }
                        foreach (var sjh in xmllist)
                        {
                            foreach (var sjhdrow in sjh.Elements("数据行子目"))
                            {
                                if (sjhdrow.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "UT0106002101" && !tbdwList.Keys.Contains(p.Value)).Count() > 0)
                                {
                                    if (enumData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "1"));
                                    err = false;
                                }
                            }
                        }

                        //（法人授权）代理人所属的企业，如果在投标人成员名单的统一社会信用代码清单内）
                        xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UT01060022").ToList();
                        enumData = CheckHelper.GetTableColumnValidateData("UT01060022", "UT0106002201", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            errMsg.AppendLine(msg);
                            err = false;
                        }
                        foreach (var sjh in xmllist)
                        {
                            foreach (var sjhdrow in sjh.Elements("数据行子目"))
                            {
                                if (sjhdrow.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "UT0106002201" && !tbdwList.Keys.Contains(p.Value)).Count() > 0)
                                {
                                    if (enumData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "1"));
                                    err = false;
                                }
                            }
                        }
                        //检查UT01040047 联合体成员单位职责分工
                        xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UT01040047").ToList();
                        enumData = CheckHelper.GetTableColumnValidateData("UT01040047", "UT0104004703", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            errMsg.AppendLine(msg);
                            err = false;
                        }
                        // bool2 turns true as soon as UT01040047 has any row, even a row without a
                        // code cell. tbColdw is keyed on code plus duty text, so a company may
                        // appear with different duties but not twice with the same duty.
                        var bool2 = false;
                        var tbColdw = new Dictionary<string, string>() ;
                        foreach (var sjh in xmllist)
                        {
                            foreach (var sjhdrow in sjh.Elements("数据行子目"))
                            {
                                bool2 = true;
                                item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UT0104004703" );
                                if(item!=null)
                                {
                                    // An unknown code gets a message quoting the value. A known
                                    // code must also have its member's name repeated exactly in
                                    // UT0104004702.
                                    if (!tbdwList.Keys.Contains(item.Value))
                                    {
                                        errMsg.AppendLine("数据表【联合体成员单位职责分工（UT01040047）】下数据列【统一社会信用代码（UT0104004703）】中的值“" + item.Value + "”不在数据表【投标人成员名单（UT01060019）】中");
                                        err = false;
                                    }
                                    else
                                    {
                                        var dm = item.Value;
                                        var mc = tbdwList[item.Value];
                                        item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UT0104004702" );
                                        if (item == null || mc != item.Value)
                                        {
                                            errMsg.AppendLine("数据表【联合体成员单位职责分工（UT01040047）】下数据列【单位名称（UT0104004702）】与数据表【投标人成员名单（UT01060019）】中的不一致");
                                            err = false;
                                        }
                                        item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UT0104004704");
                                        var zzfg = item == null ? "" : item.Value;
                                        if (tbColdw.Keys.Contains(dm + zzfg))
                                        {
                                            errMsg.AppendLine("单位“" + mc + "”在数据表【联合体成员单位职责分工（UT01040047）】下存在重复的联合体成员单位职责分工信息");
                                            err = false;
                                        }
                                        else
                                            tbColdw.Add(dm + zzfg,dm);

                                    }
 
                                }
                            }
                        }
                        // When the division table has rows, every member code must appear in at
                        // least one row whose code was accepted. Missing members are listed as
                        // name（code）, joined with 、.
                        if (bool2)
                        { 
                            var dmlist = (from c in tbColdw select c.Value).ToList();
                            var dwlist = (from c in tbdwList where !dmlist.Contains(c.Key) select c ).ToList();
                            if (dwlist.Count > 0)
                            { 
                                errMsg.AppendLine(string.Format("投标人“{0}”未在数据表【联合体成员单位职责分工（UT01040047）】中设置",string.Join("、", (from c in dwlist select c.Value + "（" + c.Key + "）").ToList())));
                                err = false;
                            }
                        }

                        // The consortium flag and the division table must agree: 是 requires rows,
                        // and anything else forbids them.
                        if (bool1 && !bool2)
                        {
                            errMsg.AppendLine("当【是否联合体】（UT01040018）的值为“是”时,数据表【联合体成员单位职责分工（UT01040047）】不能为空");
                            err = false;
                        }
                        else if (!bool1 & bool2)
                        {
                            errMsg.AppendLine("当【是否联合体】（UT01040018）的值不为“否”时,数据表【联合体成员单位职责分工（UT01040047）】不填");
                            err = false;
                        }
                    }
                }


                //校验项目负责人基本信息表中的身份证件号码是否在项目负责人基本信息表中存在（UT01060025和UT01060026）
                if (dataList.Count(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UT01060024") != 1)
                {
                    // This follows the same shape as the member table: exactly one UT01060024
                    // table with rows is needed before its identity numbers are gathered.
                    errMsg.AppendLine("数据表【拟任项目负责人基本情况表（UT01060024）】 需必填 且唯一");
                    err = false;
                }
                else
                {
                    item = dataList.FirstOrDefault(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UT01060024");
                    if (item == null || item.Elements("数据行子目").Count() == 0)
                    {
                        errMsg.AppendLine("数据表【拟任项目负责人基本情况表（UT01060024）】 需必填");
                        err = false;
                    }
                    else
                    {
                        // zjhList gathers the identity numbers from UT0106002406; repeats are
                        // reported and kept only once. Rows of UT01060025 and UT01060026 may then
                        // reference only these numbers in their 01 column.
                        List<string> zjhList = new List<string>();
                        foreach (var rows in item.Elements("数据行子目").ToList())
                        {
                            foreach (var rs in rows.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "UT0106002406").ToList())
                            {
                                if (zjhList.Contains(rs.Value))
                                {
                                    errMsg.AppendLine("数据表【拟任项目负责人基本情况表（UT01060024）】下的数据列【证件号码（UT0106002406）】存在重复的值");
                                    err = false;
                                }
                                else
                                    zjhList.Add(rs.Value);
                            }
                        }

                        //校验执业信息表（勘察设计行业）UT01060025 中的证件号码须在拟任项目负责人基本情况表中
                        xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UT01060025").ToList();
                        enumData = CheckHelper.GetTableColumnValidateData("UT01060025", "UT0106002501", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            errMsg.AppendLine(msg);
                            err = false;
                        }
                        foreach (var sjh in xmllist)
                        {
                            foreach (var sjhdrow in sjh.Elements("数据行子目"))
                            {
                                if (sjhdrow.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "UT0106002501" && !zjhList.Contains(p.Value)).Count() > 0)
                                {
                                    if (enumData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "1"));
                                    err = false;
                                }
                            }
                        }

                        //UT01060026 中的证件号码须在拟任项目负责人基本情况表中
                        xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UT01060026").ToList();
                        enumData = CheckHelper.GetTableColumnValidateData("UT01060026", "UT0106002601", validateConfig, out msg);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            errMsg.AppendLine(msg);
                            err = false;
                        }
                        foreach (var sjh in xmllist)
                        {
                            foreach (var sjhdrow in sjh.Elements("数据行子目"))
                            {
                                if (sjhdrow.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == "UT0106002601" && !zjhList.Contains(p.Value)).Count() > 0)
                                {
                                    if (enumData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "1"));
                                    err = false;
                                }
                            }
                        }
                    }
                }

                //勘察费投标报价明细表，费用应等于数量与单价的乘积
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UT01070043").ToList();
                // Each row of UT01070043 is read with First(), so a row missing any of the seven
                // columns throws. Convert.ToDecimal also throws on non-numeric quantity, price or
                // cost. feeHelper receives feeMsg too, so anything it adds appears under the same
                // heading.
                FeeItemHelper feeHelper = new FeeItemHelper();
                KCJfxmInfo feeItem = null;
                StringBuilder feeMsg = new StringBuilder();
                foreach (var sjh in xmllist)
                {
                    foreach (var sjhdrow in sjh.Elements("数据行子目"))
                    {
                        feeItem = new KCJfxmInfo();
                        feeItem.Code = sjhdrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UT0107004302").Value;
                        feeItem.ItemName = sjhdrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UT0107004303").Value;
                        feeItem.Unit = sjhdrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UT0107004305").Value;
                        feeItem.Remark = sjhdrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UT0107004304").Value;
                        feeItem.Quantity = Convert.ToDecimal(sjhdrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UT0107004306").Value);
                        feeItem.UnitPrice = Convert.ToDecimal(sjhdrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UT0107004307").Value);
                        feeItem.Cost = Convert.ToDecimal(sjhdrow.Elements("数据列子目").First(p => p.Attribute("数据列代码").Value == "UT0107004308").Value);
                        feeHelper.CheckJfxm(feeItem, feeMsg);
                        // The cost must equal quantity × unit price, rounded half away from zero
                        // to two decimals. For example, 3 × 12.345 = 37.035 rounds to 37.04, so a
                        // stated cost of 37.03 is reported with both values.
                        calcCost = decimal.Round(feeItem.Quantity * feeItem.UnitPrice, 2, MidpointRounding.AwayFromZero);
                        if (calcCost != feeItem.Cost)
                        {
                            feeMsg.AppendLine(string.Format("编码为“{0}”的计费项目下【费用（元）（UT0107004308）】的值（{1}）应等于【数量（UT0107004306）】和 【单价（元）（UT0107004307）】两项的值的乘积（{2}）", feeItem.Code, feeItem.Cost, calcCost));
                        }
                    }
                }
                // The fee messages are added under one heading, and only when at least one row
                // produced text.
                if (feeMsg.Length > 0)
                {
                    errMsg.AppendLine("数据表【勘察费投标报价明细表（UT01070043）】下的数据校验不通过：");
                    errMsg.Append(feeMsg.ToString());
                    err = false;
                }
            }

            // Version rules are cumulative: U_Ver1_6_2022 runs V16, U_Ver1_7_2022 adds V17, and
            // U_Ver1_8_2022 adds V18. Any other version string, or an empty one, runs no extra
            // rules. These methods return text only, so any text at all counts as a failure here.
            if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion))
            {
                msg = "";
                switch (packInfo.verInfo.dataVersion)
                {
                    case "U_Ver1_6_2022":
                        msg += CheckOtherForV16(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "U_Ver1_7_2022":
                        msg += CheckOtherForV16(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        msg += CheckOtherForV17(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                    case "U_Ver1_8_2022":
                        msg += CheckOtherForV16(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        msg += CheckOtherForV17(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        msg += CheckOtherForV18(dataList, validateConfig, validateConfig_Pbbf, packInfo);
                        break;
                }

                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine(msg);
                    err = false;
                }
            }
             
            // B002 when any rule cleared err, 000 otherwise. The reasons are in errMsg.
            string code = "";
            if (!err)
                code = "B002";
            else
                code = "000";

            return code;
        }
        /// <summary>
        /// v16标准版专有检验规则
        /// </summary>
        /// <param name="dataList">文件数据信息</param>
        /// <param name="validateConfig">数据检验信息</param>
        /// <returns>检验失败原因</returns>
        public static string CheckOtherForV16(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // Only tender packages are checked here; bid packages get an empty string. No flag is
            // kept, because the caller treats any returned text as a failure.
            StringBuilder errMsg = new StringBuilder();
            List<XElement> xmllist = null;
            var item = new XElement("root");
            string msg = "";
            Data enumData = null;

            if (packInfo.PackageType == WjType.UZB)
            {
                // For each UZ01010030 row with a category cell, the publisher cell UZ0101003002
                // must be empty when the category UZ0101003003 is 高级工程师 or 工程师, and filled for
                // every other category.
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UZ01010030").ToList();
                //设计要求项目负责人中，人员模块不需要填写
                item = null;
                foreach (var sjh in xmllist)
                {
                    if (sjh.Elements("数据行子目").Count() > 0)
                    {
                        foreach (var sjhdrow in sjh.Elements("数据行子目"))
                        {
                            item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101003003" );
                            if (item != null)
                            {
                                var zw1 = item.Value;
                                item = sjhdrow.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UZ0101003002");
                                if (zw1 == "高级工程师" || zw1 == "工程师")
                                {
                                    if (item != null && !string.IsNullOrEmpty(item.Value))
                                        errMsg.AppendLine("数据表【项目总负责人资格要求-资格要求（UZ01010030）】下的数据列【资格标准发布机构名称（UZ0101003002）】当{UZ0101003003}的值为职称时，该项不填。");
                                }
                                else
                                {
                                    if (item == null || string.IsNullOrEmpty(item.Value))
                                        errMsg.AppendLine("数据表【项目总负责人资格要求-资格要求（UZ01010030）】下的数据列【资格标准发布机构名称（UZ0101003002）】当{UZ0101003003}的值为职称时，该项不填，否则必填。");
                                }
                            } 
 
                        }
                    }
                }
            }

            return errMsg.ToString();
        }
        /// <summary>
        /// v17标准版专有检验规则
        /// </summary>
        /// <param name="dataList">文件数据信息</param>
        /// <param name="validateConfig">数据检验信息</param>
        /// <returns>检验失败原因</returns>
        public string CheckOtherForV17(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // Codes of failing items are collected in lst and turned into config-driven text at
            // the end, so the order of lst is the order of the messages.
            StringBuilder errMsg = new StringBuilder();
            StringBuilder msg = new StringBuilder();
            Data enumData = null;
            XElement item = null;
            string code = "";
            List<string> lst = new List<string>();
            List<XElement> xmllist = null;
            if (packInfo.PackageType == WjType.UZB)
            {
                item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01010045");
                if (item != null && !string.IsNullOrEmpty(item.Value)) 
                {
                    // The deposit UZ01010045 may not exceed 2% of UZ01010019, rounded half away
                    // from zero to six decimals. With 1,000,000 the limit is 20,000, so 20,000
                    // passes and 20,000.01 fails. If either value is empty or absent the rule is
                    // skipped, and non-numeric text makes Decimal.Parse throw.
                    var bzj = Decimal.Parse(item.Value);
                    item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01010019");
                    if (item != null && !string.IsNullOrEmpty(item.Value))
                    {
                        var amount = Decimal.Parse(item.Value);
                        if (bzj > Math.Round(amount * 0.02m, 6, MidpointRounding.AwayFromZero))
                        {
                            lst.Add("UZ01010045");
                        }
                    }
                }
            }
            else if (packInfo.PackageType == WjType.UTB)
            {
                // For bids, UT01050049 and UT01050050 must both be filled when UT01050051 is 是,
                // and both be empty otherwise. Absent elements never fail either way.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01050051" && c.Value == "是") > 0  )
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01050049" && string.IsNullOrEmpty(c.Value)) > 0) lst.Add("UT01050049");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01050050" && string.IsNullOrEmpty(c.Value)) > 0) lst.Add("UT01050050");
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01050049" && !string.IsNullOrEmpty(c.Value)) > 0) lst.Add("UT01050049");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UT01050050" && !string.IsNullOrEmpty(c.Value)) > 0) lst.Add("UT01050050");
                }
            }
            // Codes starting with UP are resolved against validateConfig_Pbbf and all others
            // against validateConfig. ConfigTemp is reset for every code, so one UP code does not
            // affect the next code.
            var ConfigTemp = validateConfig;
            foreach (var vlue in lst)
            {
                if (!string.IsNullOrEmpty(vlue) && vlue.StartsWith("UP"))
                    ConfigTemp = validateConfig_Pbbf;
                else
                    ConfigTemp = validateConfig;
                enumData = CheckHelper.GetColumnValidateData(vlue  , ConfigTemp, out code);
                if (!string.IsNullOrEmpty(code))
                {
                    errMsg.AppendLine(code);
                }
                if (enumData != null)
                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, ConfigTemp.EnumDataList, "2"));
            }
            return errMsg.ToString();
        }
        /// <summary>
        /// v18标准版专有检验规则
        /// </summary>
        /// <param name="dataList">文件数据信息</param>
        /// <param name="validateConfig">数据检验信息</param>
        /// <returns>检验失败原因</returns>
        public string CheckOtherForV18(List<XElement> dataList, ValidateConfig validateConfig, ValidateConfig validateConfig_Pbbf, PackageInfo packInfo)
        {
            // Only tender packages are checked. Failing item codes are collected in lst, while
            // table findings are written straight into errMsg.
            StringBuilder errMsg = new StringBuilder();
            StringBuilder msg = new StringBuilder();
            Data enumData = null;
            XElement item = null;
            string code = "";
            List<string> lst = new List<string>();
            List<XElement> xmllist = null;
            if (packInfo.PackageType == WjType.UZB)
            {
                // With UZ01020092 set to 是, UZ01020071 must be exactly 方案设计, UZ01020093 and
                // UZ01050094 to UZ01050098 must be filled, and a UZ01020082 other than 建筑工程
                // reports code UZ01020092. Otherwise UZ01020093 must be empty. Absent elements
                // never fail these checks.
                if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020092" && c.Value == "是") > 0)
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020071" && c.Value != "方案设计") > 0) lst.Add("UZ01020071");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020093" && string.IsNullOrEmpty(c.Value)) > 0) lst.Add("UZ01020093");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01050094" && string.IsNullOrEmpty(c.Value)) > 0) lst.Add("UZ01050094");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01050095" && string.IsNullOrEmpty(c.Value)) > 0) lst.Add("UZ01050095");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01050096" && string.IsNullOrEmpty(c.Value)) > 0) lst.Add("UZ01050096");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01050097" && string.IsNullOrEmpty(c.Value)) > 0) lst.Add("UZ01050097");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01050098" && string.IsNullOrEmpty(c.Value)) > 0) lst.Add("UZ01050098");
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020082" && c.Value != "建筑工程") > 0) lst.Add("UZ01020092");
                }
                else
                {
                    if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020093" && !string.IsNullOrEmpty(c.Value)) > 0) lst.Add("UZ01020093");
                }

                // Each UZ01050099 table with no rows fails when UZ01020092 is 是. With no table at
                // all, nothing is reported by this loop.
                xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == "UZ01050099").ToList();
                foreach (var sjh in xmllist)
                {
                    if (sjh.Elements("数据行子目").Count() == 0 && dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == "UZ01020092" && c.Value == "是") > 0)
                    {
                        errMsg.AppendLine("数据表【BIM应用项清单（UZ01050099）】校验不通过：若{BZ01020078}为“是”，则该表必填。");
                    }
                }

                // SJBIMHelper is built for the data version and checks the same list of UZ01050099
                // tables. Any text it returns goes under a single heading.
                SJBIMHelper kcsjBim = new SJBIMHelper(packInfo.verInfo.dataVersion);
                msg.Clear();
                msg.Append(kcsjBim.CheckBIMQd(xmllist));
                if (msg.Length > 0)
                {
                    errMsg.AppendLine("数据表【BIM应用项清单（UZ01050099）】下的数据校验不通过：");
                    errMsg.Append(msg.ToString());
                }
            }
            var ConfigTemp = validateConfig;
            foreach (var vlue in lst)
            {
                if (!string.IsNullOrEmpty(vlue) && vlue.StartsWith("UP"))
                    ConfigTemp = validateConfig_Pbbf;
                else
                    ConfigTemp = validateConfig;
                enumData = CheckHelper.GetColumnValidateData(vlue , ConfigTemp, out code);
                if (!string.IsNullOrEmpty(code))
                {
                    errMsg.AppendLine(code);
                }
                if (enumData != null)
                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, ConfigTemp.EnumDataList, "2"));
            }
            return errMsg.ToString();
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
        public static string CheckXmyzx(Stream xmlStream, PackageInfo packInfo, string packPath,out bool err, out string msg)
        { 
            // This checks that a bid's shell XML agrees with the tender file it was built against:
            // version compatibility, report code, section number and the bid-bond rules. It
            // returns B002 or 000 like CheckOther, with every message joined into msg.
            err = true;
            msg="";
            StringBuilder errMsg = new StringBuilder();
            // Both lines rewind the stream to its start, so the stream must be seekable; Seek
            // throws on one that is not.
            xmlStream.Seek(0, SeekOrigin.Begin);
            xmlStream.Position = 0;
            XElement item = null;
            XmxxInfo xmxxInfo = new XmxxInfo();
            // code is reused, first as the item code being looked up and finally as the return
            // value.
            string code = "";
            string zbbjbh = "";
            string zbdh = "";
            string version = "";
            // isTbbh, zbbjbh, zbdh and version come from the tender file and are compared with the
            // bid shell later. For tender packages they stay false or empty.
            var isTbbh = false;
            if (packInfo.PackageType == WjType.UTB)
            { 
                // For bids, the tender XML is looked up in the 勘察设计合并电子招标正文 folder under zbwj
                // inside packPath, with the path joined by backslashes. The first file whose
                // lower-cased path ends in zb.xml is used.
                var fileList = Directory.Exists(packPath + "\\zbwj\\勘察设计合并电子招标正文") ? Directory.GetFiles(packPath + "\\zbwj\\勘察设计合并电子招标正文") : new string[0];
                var zbFile = fileList.FirstOrDefault(c => c.ToLower().EndsWith("zb.xml"));
                // An empty folder is reported here, but the load below still runs. With no
                // matching file zbFile is null, XElement.Load throws, and the catch adds a second
                // message.
                if (fileList.Length == 0)
                {
                    errMsg.AppendLine("勘察设计合并电子招标文件中勘察设计合并电子招标XML数据文件不存在");
                    err = false;
                }
                try
                {
                    var xmlObji = System.Xml.Linq.XElement.Load(zbFile);
                    // A missing version attribute or 正文 element throws NullReferenceException,
                    // which the catch turns into a message. Any field not yet read stays empty.
                    version = xmlObji.Attribute("标准文本版本号").Value;
                    //获取报件编号
                    item = xmlObji.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "UZ01000001" );
                    if (item != null)
                        zbbjbh = item.Value;
                    //获取标段号
                    item = xmlObji.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "UZ01000002");
                    if (item != null)
                        zbdh = item.Value;
                    //是否投标保函
                    item = xmlObji.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "UZ01020073");
                    if (item != null)
                    {
                        // isTbbh is true only when the deposit form is exactly 投标保函.
                        isTbbh = item.Value == "投标保函";
                    } 
                }
                catch (Exception ex)
                {
                    errMsg.AppendLine("读取勘察设计合并招标电子文件中勘察设计合并电子招标XML数据文件中的报建编号标段号出现异常：" + ex.Message);
                    err = false;
                }
            }
            // The shell is parsed from the rewound stream. A parse failure here is outside the
            // try, so it propagates to the caller.
            using (XmlReader xmlReader = XmlReader.Create(xmlStream))
            {
                XElement sjh = XElement.Load(xmlReader);
                
                try
                { 
                    xmxxInfo.version = new VerInfo();
                    // The bid's own version attribute must exist. The try below has only a
                    // finally, so a missing attribute propagates after the tree is cleared.
                    xmxxInfo.version.dataVersion = sjh.Attribute("标准文本版本号").Value;

                    // 报建编号
                    code = "UT01000001";
                    // The report code and section number use UZ codes for tender packages and UT
                    // codes otherwise.
                    if (packInfo.PackageType == WjType.UZB)
                        code = "UZ01000001";

                    item = sjh.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code );
                    if (item != null )
                        xmxxInfo.ReportCode = item.Value; 

                    // 标段号
                    code = "UT01000002";
                    if (packInfo.PackageType == WjType.UZB)
                        code = "UZ01000002";

                    item = sjh.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == code );
                    if (item != null )
                        xmxxInfo.BidSectionNo = item.Value; 

                    if (packInfo.PackageType == WjType.UZB)
                    {

                    }
                    else
                    { 

                        // From U_Ver1_7_2022 on (compared using packInfo's version, not the
                        // shell's), UT01050051 must be 是 exactly when the tender's deposit form is
                        // 投标保函. An absent UT01050051 counts as not 是.
                        if (!string.IsNullOrEmpty(packInfo.verInfo.dataVersion) && CheckHelper.FileVersionDb(packInfo.verInfo.dataVersion, "U_Ver1_7_2022") >= 0)
                        {
                            item = sjh.Element("正文").Elements("数据项子目").FirstOrDefault(c => c.Attribute("数据项代码").Value == "UT01050051"); 
                            if (isTbbh)
                            {
                                if (item == null || item.Value != "是")
                                {
                                    errMsg.AppendLine("当招标文件【投标保证金形式（UZ01020073）】的值为“投标保函”时，数据项【是否为投标保函（UT01050051）】的值必为“是”。");
                                    err = false;
                                }
                            }
                            else
                            {
                                if (item != null && item.Value == "是")
                                {
                                    errMsg.AppendLine("当招标文件【投标保证金形式（UZ01020073）】的值不为“投标保函”时，数据项【是否为投标保函（UT01050051）】的值必为“否”。");
                                    err = false;
                                }
                            }
                        }

                        // A bid-bond tender also needs an attachment row in UT01110046 named
                        // exactly 投标保函. The break leaves only the row loop, so later tables are
                        // still scanned, but ifhzbzs stays true.
                        if (isTbbh)
                        {
                            var ifhzbzs = false;
                            var xmllist = sjh.Element("正文").Elements("数据表子目").Where(c => c.Attribute("数据表代码").Value == "UT01110046").ToList();
                            foreach (var sjh1 in xmllist)
                            {
                                if (sjh1.Elements("数据行子目").Count() > 0)
                                {
                                    foreach (var sjhdrow1 in sjh1.Elements("数据行子目"))
                                    {
                                        item = sjhdrow1.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == "UT0111004602" );
                                        if (item !=null && item.Value == "投标保函")
                                        {
                                            ifhzbzs = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (ifhzbzs == false)
                            {
                                errMsg.AppendLine("当招标文件【投标保证金形式（UZ01020073）】的值为“投标保函”时，数据表【投标文件附件（UT01110046）】件中必须包含附件名称为“投标保函”的 PDF 文件。");
                                err = false;
                            }
                        }
                    }
                    
                }
                finally
                {
                    // The loaded tree is cleared whether or not the checks above threw.
                    sjh.RemoveAll();
                    sjh = null;
                }
                if (packInfo.PackageType == WjType.UZB)
                { }
                else
                {
                    // Version compatibility is checked only when both versions are non-empty, and
                    // the list from VerConfigKcsj picks the mode. A null list demands equal
                    // strings. An empty list demands that FileVersionDbForYs(bid version, tender
                    // version) is not negative. A non-empty list must contain the tender version.
                    if (!string.IsNullOrEmpty(version) && !string.IsNullOrEmpty(xmxxInfo.version.dataVersion) )
                    {
                        var lstVer = VerConfigKcsj.GetFileVersionForCheckTbwjAndZbwjAgreement(xmxxInfo.version.dataVersion);
                        //为空则为严格判断
                        if (lstVer == null)
                        {
                            if (version != xmxxInfo.version.dataVersion)
                            {
                                errMsg.AppendLine(string.Format("投标文件的标准文本版本号（{0}）与选入的招标文件的标准文本版本号（{1}）需保持一致", xmxxInfo.version.dataVersion,version));
                                err = false;
                            }
                        }
                        else if (lstVer.Count == 0) //如果为空白则就大于等于判断
                        {
                            if (CheckHelper.FileVersionDbForYs(xmxxInfo.version.dataVersion, version) < 0)
                            {
                                errMsg.AppendLine(string.Format("投标文件的标准文本版本号（{0}）不能低于选入的招标文件的标准文本版本号（{1}）", xmxxInfo.version.dataVersion, version));
                                err = false;
                            }
                        }
                        else//如果不为空，招标文件的版本号必须在list里面
                        {
                            if (!lstVer.Contains(version))
                            {
                                errMsg.AppendLine(string.Format("选入招标文件的标准文本版本号（{0}）不在当前投标文件（{1}）允许的版本号内（{2}）", version, xmxxInfo.version.dataVersion, string.Join("、",lstVer)));
                                err = false;
                            }
                        }
                    }

                    // Both codes must match the tender's values exactly. When the tender file
                    // could not be read, the tender values are empty, so any non-empty bid value
                    // fails.
                    if (xmxxInfo.ReportCode != zbbjbh)
                    {
                        errMsg.AppendLine(string.Format("数据项【报建编号UT01000001（{0}）】 与选入的招标文件下数据项【报建编号UZ01000001（{1}）】不一致", xmxxInfo.ReportCode, zbbjbh));
                        err = false;
                    }
                    if (xmxxInfo.BidSectionNo != zbdh)
                    {
                        errMsg.AppendLine(string.Format("数据项【标段号UT01000002（{0}）】 与选入的招标文件下数据项【标段号UZ01000002（{1}）】不一致", xmxxInfo.BidSectionNo, zbdh));
                        err = false;
                    }
                }
            }
            msg = errMsg.ToString();
            //有错误则返回B002  错误码
            if (!err)
                code = "B002";
            else
                code = "000";
            return code;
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
            // This checks the unpacked tree against CheckHelper.GetVerifyInfo: required folders
            // and the exactly named files in them, the optional 其他附件资料文件 folder against the
            // attachment table, nested folders, and unexpected top-level folders. Every problem is
            // appended, and the code is B002 or 000.
            err = true;
            errMsg = new StringBuilder();

            XElement item = null;
            string bjbh = "";
            string bdh = "";
            // Tender and bid packages differ only in the item and table codes used. The defaults
            // are the tender codes.
            string bjbhCode = "UZ01000001";
            string bdhCode = "UZ01000002";

            if (packInfo.PackageType == WjType.UTB)
            {
                bjbhCode = "UT01000001";
                bdhCode = "UT01000002";
            }
            //报建编号
            item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bjbhCode  );
            if (item != null)
                bjbh = item.Value;
            //标段号
            item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == bdhCode  );
            if (item != null)
                bdh = item.Value;

            string tableCode = "UZ01070087";
            string xhCode = "UZ0107008701";
            string wjmcCode = "UZ0107008702";
            string wjgsCode = "UZ0107008703";
            if (packInfo.PackageType == WjType.UTB)
            {
                tableCode = "UT01110046";
                xhCode = "UT0111004601";
                wjmcCode = "UT0111004602";
                wjgsCode = "UT0111004603";
            }
            // Every row of the attachment table becomes an OtherFileInfo. A sequence number that
            // is not an integer is left at its default, and missing cells leave the name or format
            // unset.
            var xmllist = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == tableCode ).ToList();
            //招标文件附件数据表对应关系
            List<OtherFileInfo> oFileInfo = new List<OtherFileInfo>();
            OtherFileInfo oFile = null;
            int num = 0;
            foreach (var sjh in xmllist)
            {
                foreach (var sjhdrow in sjh.Elements("数据行子目"))
                {
                    oFile = new OtherFileInfo();
                    item = sjhdrow.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == xhCode );
                    if (item != null)
                    {
                        // num is shared across rows, but its value is copied only when TryParse
                        // succeeds for the current row.
                        if (int.TryParse(item.Value, out num))
                            oFile.SequenceNumber = num;
                    }
                    item = sjhdrow.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == wjmcCode);
                    if (item != null)
                        oFile.FileName = item.Value;
                    item = sjhdrow.Elements("数据列子目").FirstOrDefault(c => c.Attribute("数据列代码").Value == wjgsCode);
                    if (item != null)
                        oFile.FileFormat = item.Value;
                    oFileInfo.Add(oFile);
                }
            }
            string path = "";
            var verifyInfo = CheckHelper.GetVerifyInfo(packInfo);
            // Only the direct subfolders of dstPath are listed. Each expected directory is matched
            // to one of them by exact folder name.
            List<string> folders = Directory.GetDirectories(dstPath).ToList();
            List<FileInfo> files = null;
            foreach (var dir in verifyInfo.DirectoryList)
            {
                path = folders.FirstOrDefault(c => Path.GetFileName(c) == dir.Name);
                if (dir.Required)//必要项
                {
                    // A missing required folder is reported here, and each of its required files
                    // is then reported as missing too.
                    if (folders.Count == 0 || string.IsNullOrEmpty(path))
                    {
                        errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                        err = false;
                    }
                    files = new List<FileInfo>();
                    if (!string.IsNullOrEmpty(path))
                    {
                        DirectoryInfo folder = new DirectoryInfo(path);
                        // Files are collected from the folder and all its subfolders, so a file in
                        // a nested folder must also carry one of the listed names.
                        files = folder.GetFiles("*.*", SearchOption.AllDirectories).ToList();

                    }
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
                                    // The expected file name is report code + section number +
                                    // file.Name + file.Extension, compared case-insensitively.
                                    // With report code A1, section 01, name ZB and extension .XML,
                                    // the file must be A101ZB.XML in any letter case.
                                    errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + file.Bz + file.Extension + "】名称错误，标准的名称格式应为：“招标项目编号”+“" + file.Name + "”，扩展名为" + file.Extension);
                                    err = false;
                                }
                            }
                        }
                        foreach (var fileInfo in files)
                        {
                            // Every file found must match one listed name built the same way.
                            // Extra files are reported one by one.
                            if (dir.FileList.Count(c => fileInfo.Name.ToUpper() == (bjbh + bdh + c.Name + c.Extension).ToUpper()) == 0)
                            {
                                errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + fileInfo.Name + "】不是规定的文件");
                                err = false;
                            }
                        }
                    }
                }
                else //非必填
                {
                    // Of the optional folders, only 其他附件资料文件 is checked. The folder becomes
                    // required as soon as the attachment table has rows.
                    if (dir.Name == "其他附件资料文件") //其他附件资料文件
                    {
                        var ylczwj = new List<string>();
                        var zbwjml = new List<string>();
                        files = new List<FileInfo>();
                        if (oFileInfo.Count > 0 && string.IsNullOrEmpty(path))
                        {
                            errMsg.AppendLine("文件夹【" + dir.Name + "】未找到");
                            err = false;
                        }
                        if (!string.IsNullOrEmpty(path))
                        {
                            DirectoryInfo folder = new DirectoryInfo(path);
                            files = folder.GetFiles("*.*", SearchOption.AllDirectories).ToList();
                        }
                        // The names declared in the table (FileName + "." + FileFormat) and the
                        // actual file names are upper-cased and compared as sets in both
                        // directions. Except also drops duplicates. For example, a table listing
                        // a.pdf and b.pdf against a folder holding A.PDF and c.pdf reports B.PDF
                        // as missing and C.PDF as undeclared.
                        ylczwj = oFileInfo.Select(c => (c.FileName + "." + c.FileFormat).ToUpper()).Except(files.Select(c => c.Name.ToUpper())).ToList();
                        zbwjml = files.Select(c => c.Name.ToUpper()).Except(oFileInfo.Select(c => (c.FileName + "." + c.FileFormat).ToUpper())).ToList();
                        foreach (var xh in ylczwj)
                        {
                            errMsg.AppendLine("数据表【"+(packInfo.PackageType == WjType.UTB?"投标文件附件":"招标文件附件")+"（" + tableCode + "）】中规定的文件【" + xh + "】未在文件夹【" + dir.Name + "】中找到");
                            err = false;
                        }
                        foreach (var zb in zbwjml)
                        {
                            errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件【" + zb + "】未在数据表【" + (packInfo.PackageType == WjType.UTB?"投标文件附件":"招标文件附件") + "（" + tableCode + "）】中规定");
                            err = false;
                        }
                    }
                }
                //以上文件检验通过检验文件夹下文件夹中含有规定外容文件夹的情况
                if (!string.IsNullOrEmpty(path))
                {
                    // Inside an expected folder, the only accepted subfolder is one with the same
                    // name as the folder itself. Any other subfolder is reported.
                    var folders1 = Directory.GetDirectories(path).ToList();
                    foreach (var dir1 in folders1)
                    {
                        if (Path.GetFileName(dir1) != dir.Name)
                        {
                            errMsg.AppendLine("文件夹【" + dir.Name + "】下的文件夹【" + Path.GetFileName(dir1) + "】不是规定的文件夹");
                            err = false;
                        }
                    }
                }
            }
            //以上都检验通过后，目录下不能含有非规定的文件夹
            foreach (var floder in folders)
            {
                // Top-level folders whose names are not in the verify list are reported.
                if (verifyInfo.DirectoryList.Count(c => c.Name == Path.GetFileName(floder)) == 0)
                {
                    errMsg.AppendLine("文件夹【" + Path.GetFileName(floder) + "】不是规定的文件夹");
                    err = false;
                }
            }

            string code = "";
            if (!err)
                code = "B002";
            else
                code = "000";

            return code;
        }
        /// <summary>
        /// 检验当前数据项值是否在局部枚举中
        /// </summary>
        /// <param name="code"></param>
        /// <param name="mjbh"></param>
        /// <param name="validateConfig"></param>
        /// <param name="dataList"></param>
        /// <param name="errMsg"></param>
        /// <param name="err"></param>
        private void CheckEnumMultiple(string code, string mjbh, ValidateConfig validateConfig, List<XElement> dataList, ref StringBuilder errMsg, ref bool err)
        {
            // This looks up the enum list whose Id is mjbh. If no list has that Id, FirstOrDefault
            // returns null and the property access throws, so callers must pass Ids present in
            // validateConfig.
            List<string> dicList = validateConfig.EnumDataList.Where(p => p.Id == mjbh).FirstOrDefault().valueList.Select(c => c.Value).ToList();

            string msg = "";
            XElement item = dataList.FirstOrDefault(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code  );
            // Empty or absent items pass. Otherwise every comma-separated value must be in the
            // list and none may repeat: with list {a, b}, "a,b" passes while "a,a" and "a,c" fail.
            // Values are compared as written, so a space after a comma makes a value unknown.
            if ( item != null && !string.IsNullOrEmpty(item.Value))
            {
                var selValue = (from c in item.Value.Split(',').ToList() select c).ToList();
                if (selValue.Any(c => !dicList.Contains(c))    || !(selValue.Count == selValue.Distinct().Count())  )
                {
                    Data enumData = CheckHelper.GetColumnValidateData(code  , validateConfig, out msg);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        errMsg.AppendLine(msg);
                        err = false;
                    }
                    if (enumData != null)
                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2"));
                    err = false;
                }
            }
        }
        /// <summary>
        /// 检验数据项不能为空，为空则记录检验失败原因
        /// </summary>
        /// <param name="code"></param>
        /// <param name="dataList"></param>
        /// <param name="validateConfig"></param>
        /// <param name="errMsg"></param>
        /// <param name="err"></param>
        private void CheckSjxBwk(string code, List<XElement> dataList, ValidateConfig validateConfig, ref StringBuilder errMsg, ref bool err)
        {
            string msg = "";
            // The check passes as soon as any element with this code has a non-empty value; an
            // absent element fails the same way as an empty one. errMsg and err belong to the
            // caller, so failures accumulate in CheckOther's result.
            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code && !string.IsNullOrEmpty(c.Value)) == 0)
            {
                Data enumData = CheckHelper.GetColumnValidateData(code, validateConfig, out msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    errMsg.AppendLine(msg);
                    err = false;
                }
                if (enumData != null)
                    errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2"));
                err = false;
            }
        }
        /// <summary>
        /// 根据数据列代码累加分值
        /// </summary>
        /// <param name="code">数据列的code</param>
        /// <param name="sjh">数据行</param>
        /// <param name="fzValue">累计分值</param>
        private static void GetFzValueByCode(string code, XElement sjh, ref decimal? fzValue)
        {
            // Adds the numeric value of column code in row sjh to fzValue. null means nothing has
            // been added yet, so the first parsable value replaces it instead of being added to a
            // default. Missing or non-numeric cells leave fzValue unchanged: null, then 5, then x,
            // then 2.5 gives 7.5.
            decimal temp = 0;
            XElement item = sjh.Elements("数据列子目").FirstOrDefault(p => p.Attribute("数据列代码").Value == code);
            if (item != null && decimal.TryParse(item.Value, out temp))
            { 
                if (fzValue != null)
                {
                    fzValue += temp;
                }
                else
                    fzValue = temp;
            }
        }
        /// <summary>
        /// 勘察设计文件中有些项需检验统一社会信用代码校验、组织机构代码校验
        /// </summary>
        /// <param name="code">数据代码</param>
        /// <param name="dataList">文件数据信息</param>
        /// <param name="errMsg">检验失败原因</param>
        /// <returns>检验组织机构代码与统一社会信用代码是否通过</returns>
        private static bool CheckJgdmzAndXydmForSjx(string code, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            string msg = "";
            // A config lookup message for code ends the check at once with false, before any value
            // is examined.
            Data enumData = CheckHelper.GetColumnValidateData(code  , validateConfig, out msg);
            if (!string.IsNullOrEmpty(msg))
            {
                errMsg.AppendLine(msg);
                return false;
            }
            var fzValueList = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == code).ToList();
            foreach (var item in fzValueList)
            {
                if (!string.IsNullOrEmpty(item.Value))
                {
                    // Values are classified by length only. Eighteen characters pass without
                    // further checks, ten characters go through CheckJGDMIsValid, and any other
                    // non-empty length fails with Error_LENGTH_JGDMORXYDM. Empty values are
                    // skipped, and the first failure returns false, so later values are not
                    // checked.
                    if (item.Value .Length == 18)
                    { }
                    else if (item.Value.Length == 10)
                    {
                        //验证组织结构代码
                        msg = CheckJGDMIsValid(item.Value);
                        if (!string.IsNullOrEmpty(msg))
                        {
                            if (enumData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2") + "。" + msg);
                            else
                                errMsg.AppendLine(msg);
                            return false;
                        }
                    }
                    else
                    {
                        if (enumData != null)
                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2") + "。" + Error_LENGTH_JGDMORXYDM  );
                        else
                            errMsg.AppendLine(Error_LENGTH_JGDMORXYDM );
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 勘察设计文件中有些项需检验统一社会信用代码校验、组织机构代码校验
        /// </summary>
        /// <param name="sjbCode">数据表代码</param>
        /// <param name="sjlCode">数据列代码</param>
        /// <param name="dataList">文件数据信息</param>
        /// <param name="errMsg">检验失败原因</param>
        /// <returns>检验组织机构代码与统一社会信用代码是否通过</returns>
        private static bool CheckJgdmzAndXydmForSjb(string sjbCode, string sjlCode, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            // This is the table form of the same length rule, applied to column sjlCode in every
            // row of every sjbCode table. A config lookup message is appended, but unlike the item
            // form checking continues. As elsewhere in this class, table-column data is paired
            // with "1" and item data with "2".
            var sjbList = dataList.Where(c => c.Name=="数据表子目" && c.Attribute("数据表代码").Value == sjbCode).ToList();

            List<XElement> fzValueList = null;
            string msg = "";
            Data enumData = null;
            enumData = CheckHelper.GetTableColumnValidateData(sjbCode, sjlCode, validateConfig, out msg);
            if (!string.IsNullOrEmpty(msg))
                errMsg.AppendLine(msg);
            foreach (var sjh in sjbList)
            {
                if (sjh != null && sjh.HasElements)
                {
                    foreach (var item in sjh.Elements("数据行子目"))
                    {
                        fzValueList = item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == sjlCode).ToList();
                        foreach (var fzValue in fzValueList)
                        {
                            if (!string.IsNullOrEmpty(fzValue.Value))
                            {
                                if (fzValue.Value.Length == 18)
                                { }
                                else if (fzValue.Value.Length == 10)
                                {
                                    //验证组织结构代码
                                    msg = CheckJGDMIsValid(fzValue.Value);
                                    if (!string.IsNullOrEmpty(msg))
                                    {
                                        if (enumData != null)
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "1") + "。" + msg);
                                        else
                                            errMsg.AppendLine(msg);
                                        return false;
                                    }
                                }
                                else
                                {
                                    if (enumData != null)
                                        errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "1") + "。" + Error_LENGTH_JGDMORXYDM );
                                    else
                                        errMsg.AppendLine(Error_LENGTH_JGDMORXYDM  );
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 组织机构验证核心方法
        /// </summary>
        /// <param name="jgdmz">组织结构代码值</param>
        /// <returns>检验失败原因，如果为空，则校验通过</returns>
        public static string CheckJGDMIsValid(string jgdmz)
        {
            // Returns an empty string on success and a reason otherwise. An empty input has its
            // own message.
            if (jgdmz != "")
            {
                if (jgdmz.Length != 10)
                {
                    return "组织机构代码位数不正确，正确格式（8位数字或字母  横杠  1位数字或字母“X”）：XXXXXXXX-X";
                }
                // The pattern requires eight uppercase letters or digits, a hyphen, and a digit or
                // X. It is not anchored at the end, but the length check above already fixes the
                // value at ten characters. Lowercase letters fail.
                if (!Regex.IsMatch(jgdmz, "^[1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ]{8,8}[-]{1,1}[1234567890X]{1,1}"))
                {
                    return "组织机构代码格式不正确，正确格式（8位数字或字母  横杠  1位数字或字母“X”）：XXXXXXXX-X";
                }
                // Weights for the first eight characters, applied position by position in the loop
                // below.
                int[] xs = new int[8] { 3, 7, 9, 10, 5, 8, 4, 2 };
                string temp;
                int t = 0;
                int i;
                //校验码为字母时 字母对应的数字=ASCII码(A~Z 的数字减去65+10)
                string lastChar;
                if (jgdmz.Substring(0, 3) == "PDY" && jgdmz.Substring(3, 5) != "00000")
                {
                    for (int u = 0; u < 5; u++)
                    {
                        if (!char.IsDigit(Char.Parse(jgdmz.Substring(3 + u, 1))))
                        {
                            break;
                        }
                    }
                }
                // Digits count as their own value, and uppercase letters count as their character
                // code minus 55, so A is 10 and Z is 35. For 12345678 the sum is 1×3 + 2×7 + 3×9 +
                // 4×10 + 5×5 + 6×8 + 7×4 + 8×2 = 201.
                for (i = 0; i < 8; i++)
                {
                    temp = jgdmz.Substring(i, 1);
                    if (char.IsDigit(Char.Parse(temp)))
                    {
                        t = t + int.Parse(temp) * xs[i];
                    }
                    else
                    {
                        int tt = Convert.ToInt32(char.Parse(temp)) - 55;
                        t = t + tt * xs[i];
                    }
                }
                // The expected check character follows from t mod 11: 1 gives X, 0 gives 0, and
                // any other remainder r gives 11 − r. For 201, 201 mod 11 = 3, so the check
                // character must be 8 and 12345678-8 passes.
                i = t % 11;
                switch (i)
                {
                    case 1: lastChar = "X"; break;
                    case 0: lastChar = "0"; break;
                    default: lastChar = (11 - i).ToString(); break;
                }
                // Position 9 is the character after the hyphen. A mismatch is reported as the
                // given character, then <>, then the expected one.
                if (jgdmz.Substring(9, 1) == lastChar)
                {
                    return "";//检验成功
                }
                else
                {
                    return "组织机构代码校验位错误" + jgdmz.Substring(9, 1) + "<>" + lastChar;
                }
            }
            else
                return "组织机构代码为空！";
        }
        /// <summary>
        /// 校验数据项是身份证类型身份证格式是否正确
        /// </summary>
        /// <param name="zjlbCode">数据项的code证件类别</param>
        /// <param name="zjhmCode">数据项的code证件号码</param>
        /// <param name="dataList">数据信息</param>
        /// <param name="errMsg">错误信息</param>
        public static bool CheckSfzCdForSjx(string zjlbCode, string zjhmCode, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            // Any 18 characters match, letters or symbols included, so only the length is checked.
            // The rule applies only if some item zjlbCode equals 身份证. Every non-empty zjhmCode
            // value is then tested, and the first mismatch appends the config text and returns
            // false.
            string sfzRegular = @"^[\S\s]{18}$";//18位
            string msg = "";
            if (dataList.Count(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == zjlbCode  && c.Value == "身份证") > 0)
            {
                var xmllist = dataList.Where(c => c.Name == "数据项子目" && c.Attribute("数据项代码").Value == zjhmCode).ToList();
                foreach (var item in xmllist)
                {
                    if (!string.IsNullOrEmpty(item.Value))
                    {
                        if (!CheckHelper.IsMatch(item.Value , sfzRegular))
                        {
                            Data enumData = CheckHelper.GetColumnValidateData( zjhmCode, validateConfig , out msg);
                            if (!string.IsNullOrEmpty(msg))
                                errMsg.AppendLine(msg);
                            if (enumData != null)
                                errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "2"));
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 校验数据表中是身份证类型的身份证格式是否正确
        /// </summary>
        /// <param name="sjbCode">数据表代码</param>
        /// <param name="zjlbCode">数据列的code证件类别</param>
        /// <param name="zjhmCode">数据列的code证件号码</param>
        /// <param name="dataList">数据信息</param>
        /// <param name="errMsg">错误信息</param>
        public static bool CheckSfzCdForSjb(string sjbCode, string zjlbCode, string zjhmCode, List<XElement> dataList, ValidateConfig validateConfig, StringBuilder errMsg)
        {
            // This is the row-level form: the 18-character rule applies to zjhmCode cells only in
            // rows whose own zjlbCode cell is 身份证, so rows with other document types may hold any
            // length. The first mismatch in any table stops the scan and returns false.
            string sfzRegular = @"^[\S\s]{18}$";//18位
            var sjbList = dataList.Where(c => c.Name == "数据表子目" && c.Attribute("数据表代码").Value == sjbCode).ToList();
            List<XElement> xmllist = null;
            string msg = "";
            Data enumData = null;
            foreach (var sjh in sjbList)
            {
                // A table element with no child elements has HasElements false and is skipped.
                if (sjh != null && sjh.HasElements)
                {
                    foreach (var item in sjh.Elements("数据行子目"))
                    {
                        if (item.Elements("数据列子目").Count(c => c.Attribute("数据列代码").Value == zjlbCode && c.Value == "身份证") > 0)
                        {
                            //取代码
                            xmllist = item.Elements("数据列子目").Where(p => p.Attribute("数据列代码").Value == zjhmCode).ToList();
                            foreach (var sjsj in xmllist)
                            {
                                if (!string.IsNullOrEmpty(sjsj.Value))
                                { 
                                    if (!CheckHelper.IsMatch(sjsj.Value, sfzRegular))
                                    {
                                        enumData = CheckHelper.GetTableColumnValidateData(sjbCode, zjhmCode, validateConfig , out msg);
                                        if (!string.IsNullOrEmpty(msg))
                                            errMsg.AppendLine(msg);
                                        if (enumData != null)
                                            errMsg.AppendLine(CheckHelper.GetCheckDataInfo(enumData, validateConfig.EnumDataList, "1"));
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
    }
}
