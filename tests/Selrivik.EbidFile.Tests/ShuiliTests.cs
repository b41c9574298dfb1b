using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    /// <summary>
    /// 水利 packages at C-Ver4.21-2021 with a 1.1(2024) bill (QDCheckForSL's schema, then QDCheckForNewSL): the tender
    /// (CheckOtherBussinessSgForSL), the whole, technical and commercial bids against it (SgForSL, SgForSLJs,
    /// SgForSLSw), the repack, the prequalification and the application.
    /// </summary>
    public class ShuiliTests
    {
        private const string Id = "2501SL0001001";

        private static string Tender()
        {
            return Packages.Zip("shuili/czb", Id + ".CZB");
        }

        private static string Bid(string folder)
        {
            return Packages.Zip("shuili/" + folder, Id + ".CTB");
        }

        [Fact]
        public void TenderVerifies()
        {
            CheckEbidFile check = Packages.Open(Tender());

            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SignerName\":\"某区水务局\",\"SignerCode\":\"11310000002400123K\"", check.LstSigner);
            Assert.Contains("\"SigningMethod\":\"招标项目负责人\"", check.LstSigner);
            Assert.Contains(Id + "ZBQD.xml", check.LstDoc);
        }

        [Theory]
        [InlineData("ctb", true)]
        [InlineData("ctb-js", false)]
        [InlineData("ctb-sw", true)]
        public void BidUnpacksAgainstItsTender(string folder, bool hasBill)
        {
            CheckEbidFile check = Packages.Open(Bid(folder));

            Assert.Equal("000", check.FileUnPack(Tender()));
            // The commercial bid's bidder and project leader come from the technical bid it carries.
            Assert.Contains("\"SignerName\":\"某水利建设有限公司\",\"SignerCode\":\"91310000MA1K000001\"", check.LstSigner);
            Assert.Contains("\"SignerName\":\"赵六\"", check.LstSigner);
            Assert.Equal(hasBill, check.LstDoc.Contains(Id + "TBQD.xml"));
        }

        [Theory]
        [InlineData("ctb")]
        [InlineData("ctb-sw")]
        public void BidRepacksAfterUnpack(string folder)
        {
            string bid = Bid(folder);
            CheckEbidFile check = Packages.Open(bid);
            Assert.Equal("000", check.FileUnPack(Tender()));

            Assert.Equal("000", check.FilePack(check.LstDoc));
            string signed = Path.Combine(Path.GetDirectoryName(bid), Id + "_Sign.CTB");
            Assert.EndsWith(Id + "_Sign.CTB", check.SignPackageName);
            string unzipped = Packages.NewDir();
            ZipFile.ExtractToDirectory(signed, unzipped);
            Assert.True(File.Exists(Path.Combine(unzipped, "施工电子投标正文", Id + "TB.xml")));
            Assert.True(File.Exists(Path.Combine(unzipped, "工程量清单", Id + "TBQD.xml")));
            Assert.NotEmpty(Directory.GetFiles(Path.Combine(unzipped, "其他附件资料文件"), "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void PrequalificationVerifies()
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("shuili/czy", Id + ".CZY"));

            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SignerName\":\"某区水务局\"", check.LstSigner);
            Assert.Contains(Id + "ZY.xml", check.LstDoc);
        }

        [Fact]
        public void ApplicationVerifies()
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("shuili/cys", Id + ".CYS"));

            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SigningMethod\":\"申请人\"", check.LstSigner);
            Assert.Contains("\"SigningMethod\":\"某水利建设有限公司法定代表人\"", check.LstSigner);
        }

        /// <summary>
        /// A tender, prequalification or application (verified alone) with one mistake is refused with the rule's own
        /// messages, worded from the config's entries (none of them 校验配置中未找到…).
        /// </summary>
        [Theory]
        // Tender: an empty required item (the data-template config).
        [InlineData("czb", "数据项代码=\"CZ04000002\" 数据项名称=\"标段号\">001<", "数据项代码=\"CZ04000002\" 数据项名称=\"标段号\"><", "数据项【标段号（CZ04000002）】检验失败")]
        // An ID card number of 身份证 has 18 characters.
        [InlineData("czb", "数据项名称=\"招标项目负责人证件号码\">310101198001010011<", "数据项名称=\"招标项目负责人证件号码\">31010119800101001<", "数据项【招标项目负责人证件号码（CZ04000012）】检验失败")]
        // Items a tender needs by what another item says.
        [InlineData("czb", "数据项名称=\"招标代理机构\"><", "数据项名称=\"招标代理机构\">某招标代理有限公司<", "数据项【招标代理机构统一社会信用代码（CZ04000009）】检验失败", "数据项【招标代理机构联系人（CZ04010049）】检验失败", "数据项【招标代理机构联系电话（CZ04010050）】检验失败")]
        [InlineData("czb", "数据项名称=\"是否设置招标控制价\">否<", "数据项名称=\"是否设置招标控制价\">是<", "数据项【招标控制价（CZ04010023）】检验失败")]
        [InlineData("czb", "数据项名称=\"联合体资格条件\"><", "数据项名称=\"联合体资格条件\">2,3<", "数据项【施工人员总人数（CZ04010041）】检验失败", "数据项【机械设备总台数（CZ04010042）】检验失败")]
        [InlineData("czb", "数据项名称=\"是否线上开标\">是<", "数据项名称=\"是否线上开标\">否<", "数据项【合同关联方（CZ04020081）】检验失败")]
        [InlineData("czb", "数据项名称=\"是否设置投标保证金\">否<", "数据项名称=\"是否设置投标保证金\">是<", "数据项【投标保证金金额（CZ04010055）】检验失败", "数据项【投标保证金的形式（CZ04020080）】检验失败")]
        [InlineData("czb", "数据项名称=\"是否有补充说明\">否<", "数据项名称=\"是否有补充说明\">是<", "数据项【补充说明（CZ04020073）】检验失败")]
        [InlineData("czb", "数据项名称=\"合同类型\"><", "数据项名称=\"合同类型\">其他<", "数据项【其他合同类型（CZ04020077）】检验失败")]
        [InlineData("czb", "数据项名称=\"定标方式\"><", "数据项名称=\"定标方式\">定标方式二<", "数据项【定标方式说明（CZ04020089）】检验失败")]
        [InlineData("czb", "数据项名称=\"是否设置比例限制\">否<", "数据项名称=\"是否设置比例限制\">是<", "数据项【比例限制说明（CZ04020091）】检验失败", "数据项【比例上限（CZ04020092）】检验失败")]
        [InlineData("czb", "数据项名称=\"是否预留份额面向中小企业\"><", "数据项名称=\"是否预留份额面向中小企业\">是<", "数据项【是否预留份额面向中小企业（CZ04010143）】检验失败", "数据项【中小企业份额预留方式（CZ04010144）】检验失败")]
        [InlineData("czb", "数据项名称=\"中小企业份额预留方式\"><", "数据项名称=\"中小企业份额预留方式\">联合体/分包预留<", "数据项【中小企业预留比例（CZ04010145）】检验失败")]
        [InlineData("czb", "数据项名称=\"是否采用有担保的澄清低价法\">否<", "数据项名称=\"是否采用有担保的澄清低价法\">是<", "数据项【合同类型（CZ04020076）】检验失败", "数据项【有担保的澄清低价法约定（CZ04010155）】检验失败")]
        [InlineData("czb", "数据项名称=\"其他评标办法约定\">无<", "数据项名称=\"其他评标办法约定\"><", "数据项【其他评标办法约定（CZ04010052）】检验失败")]
        [InlineData("czb", "数据项名称=\"是否有补充内容\">否<", "数据项名称=\"是否有补充内容\">是<", "数据项【补充内容（CZ04020157）】检验失败")]
        // Items a tender leaves empty or alike by what another item says.
        [InlineData("czb", "数据项名称=\"是否设置联合体资格条件\"><", "数据项名称=\"是否设置联合体资格条件\">是<", "数据项【是否设置联合体资格条件（CZ04010037）】检验失败")]
        [InlineData("czb", ">有担保的澄清低价法<", ">综合评估法方法A<", "数据项【评标办法名称（CZ04030111）】检验失败")]
        [InlineData("czb", "数据项名称=\"是否设置特殊条件\"><", "数据项名称=\"是否设置特殊条件\">是<", "数据项【是否设置特殊条件（CZ04010151）】检验失败", "数据项【特殊条件内容（CZ04010152）】检验失败")]
        // 有担保的澄清低价法 does not identify abnormally low prices; 定标方式二 goes with those that do.
        [InlineData("czb", "数据项名称=\"是否启用潜在异常低价识别\">否<", "数据项名称=\"是否启用潜在异常低价识别\">是<", "数据项【是否启用潜在异常低价识别（CZ04010153）】检验失败", "数据项【定标方式（CZ04020088）】检验失败")]
        // Texts that name the platform, and a deadline four days after publication.
        [InlineData("czb", "数据项名称=\"招投标交易场所\"><", "数据项名称=\"招投标交易场所\">某交易中心<", "数据项【招投标交易场所（CZ04010045）】检验失败")]
        [InlineData("czb", "数据项名称=\"获取招标文件方式\"><", "数据项名称=\"获取招标文件方式\">现场领取<", "数据项【获取招标文件方式（CZ04010046）】检验失败")]
        [InlineData("czb", "数据项名称=\"递交投标文件方式\"><", "数据项名称=\"递交投标文件方式\">现场递交<", "数据项【递交投标文件方式（CZ04010051）】检验失败")]
        [InlineData("czb", "数据项名称=\"开标地点\"><", "数据项名称=\"开标地点\">某会议室<", "数据项【开标地点（CZ04010054）】检验失败")]
        [InlineData("czb", ">2025-01-22 09:00<", ">2025-01-05 09:00<", "数据项【投标截止时间（CZ04010048）】检验失败")]
        // A date that the config's pattern lets through but that is no day (2025 has no 29 February).
        [InlineData("czb", ">2025-01-02 09:00<", ">2025-02-29 09:00<", "数据项【招标文件公开发布时间（CZ04010047）】检验失败")]
        // A table the tender needs by what an item says, left without rows.
        [InlineData("czb", "数据项名称=\"联合体资格条件\"><", "数据项名称=\"联合体资格条件\">4<", "数据表【履约评价不合格单位名单（CZ04010043）】 当{CZ04010037}的值中有“4”时，此数据表必填。")]
        [InlineData("czb", "数据项名称=\"是否有中标人自行施工范围内不得分包的非主体非关键工作\">否<", "数据项名称=\"是否有中标人自行施工范围内不得分包的非主体非关键工作\">是<", "数据表【中标人自行施工范围内不得分包的非主体非关键工作（CZ04020071）】 当{CZ04020070}的值为“是”时，该表必填。")]
        // One of the 主要单位工程一览表 needs a row.
        [InlineData("czb", "数据表代码=\"CZ04080113\"", "数据表代码=\"CZ04080112\"", "其中一张表中至少需要一行数据")]
        // The CP34 analysis table names only the review methods of the method's own table.
        [InlineData("czb", "形式性评审", "打分评审", "在招标人初步分析表中未找到评审方法为“打分评审”的评审标准")]
        // Prequalification: the 分值上限 add up to 100.
        [InlineData("czy", ">100<", ">90<", "数据列【分值上限（CY0403012304）】该项值总和应为100，当前总和为：90")]
        // An ID card number of 身份证 has 18 characters.
        [InlineData("czy", "数据项名称=\"招标项目负责人证件号码\">310101198001010011<", "数据项名称=\"招标项目负责人证件号码\">31010119800101001<", "数据项【招标项目负责人证件号码（CY04000012）】检验失败")]
        // Items it needs, or leaves empty, by what another item says.
        [InlineData("czy", "数据项名称=\"招标代理机构\"><", "数据项名称=\"招标代理机构\">某招标代理有限公司<", "数据项【招标代理机构统一社会信用代码（CY04000009）】检验失败", "数据项【招标代理机构联系人（CY04010036）】检验失败", "数据项【招标代理机构联系电话（CY04010037）】检验失败")]
        [InlineData("czy", "数据项名称=\"是否设置补充资格条件\">否<", "数据项名称=\"是否设置补充资格条件\">是<", "数据项【补充资格条件（CY04010042）】检验失败", "数据项【补充资格条件说明（CY04010043）】检验失败")]
        [InlineData("czy", "数据项名称=\"资格审查方法\">合格制（方法一）<", "数据项名称=\"资格审查方法\">有限数量制<", "数据项【有限数量制金额下限（CY04030121）】检验失败")]
        [InlineData("czy", "数据项名称=\"是否要求提交初步施工组织设计\">否<", "数据项名称=\"是否要求提交初步施工组织设计\">是<", "数据项【初步施工组织设计要求（CY04050093）】检验失败")]
        [InlineData("czy", "数据项名称=\"补充说明\"><", "数据项名称=\"补充说明\">某说明<", "数据项【补充说明（CY04010125）】检验失败")]
        [InlineData("czy", "数据项名称=\"履约保证金数额\"><", "数据项名称=\"履约保证金数额\">100<", "数据项【履约保证金数额（CY04020110）】检验失败")]
        [InlineData("czy", "数据项名称=\"现场开启地点\"><", "数据项名称=\"现场开启地点\">某会议室<", "数据项【现场开启地点（CY04020058）】检验失败")]
        [InlineData("czy", "数据项名称=\"合同关联方\"><", "数据项名称=\"合同关联方\">上级公司<", "数据项【合同关联方（CY04020059）】检验失败")]
        // Texts that name the platform, and deadlines four days after publication.
        [InlineData("czy", "数据项名称=\"资格预审申请文件开启地点\"><", "数据项名称=\"资格预审申请文件开启地点\">某会议室<", "数据项【资格预审申请文件开启地点（CY04010041）】检验失败")]
        [InlineData("czy", "数据项名称=\"开标地点\"><", "数据项名称=\"开标地点\">某会议室<", "数据项【开标地点（CY04010049）】检验失败")]
        [InlineData("czy", ">2025-01-22 09:00<", ">2025-01-05 09:00<", "数据项【资格预审申请截止时间（CY04010035）】检验失败")]
        [InlineData("czy", ">2025-02-21 09:00<", ">2025-02-04 09:00<", "数据项【投标截止时间（CY04010046）】检验失败")]
        [InlineData("czy", ">2025-01-02 09:00<", ">2025-02-29 09:00<", "数据项【资格预审文件公开发布时间（CY04010034）】检验失败")]
        // Application: an ID card number of 身份证 has 18 characters.
        [InlineData("cys", ">310101198201010077<", ">31010119820101007<", "数据项【被授权委托人证件号码（CS04030011）】检验失败")]
        [InlineData("cys", ">310101197001010022<", ">31010119700101002<", "数据列【法定代表人证件号码（CS0404001306）】检验失败")]
        public void MistakeIsRefused(string folder, string oldText, string newText, params string[] messages)
        {
            // The main data file of czb is …ZB.xml, of czy …ZY.xml, of cys …YS.xml.
            string main = Id + folder.Substring(1).ToUpperInvariant() + ".xml";
            CheckEbidFile check = Packages.Open(Packages.Zip("shuili/" + folder, Id + "." + folder.ToUpperInvariant(), main, oldText, newText));

            Packages.AssertRefused(check.FileVerify(), check, messages);
        }

        /// <summary>
        /// A tender whose 拟采用评标办法 (CZ04030110) is another method, picked by its marker item or (CP31 to CP33) by the
        /// 评标办法编号 (CZ04030147) naming it, with one mistake, is refused with that method's rule message (worded from its
        /// pbbf config, when the rule looks the item up). 是否限定评标办法 (CZ04010036) is 否, as the methods other than the
        /// two low-price ones need. Items are given as code, name, value.
        /// </summary>
        [Theory]
        // CP15 经评审的合理低价法: under 打分制（一） (CP150006) CP150007 is filled.
        [InlineData("CP15", "数据项【打分制（一）评审要求（CP150007）】检验失败", "CP150006", "技术标评审办法", "打分制（一）", "CP150007", "打分制（一）评审要求", "")]
        // CP16 综合评估法（一）: CP160011 and CP160007 add up to 100.
        [InlineData("CP16", "数据项【评分分值（CP160011）】检验失败", "CP160011", "评分分值", "60", "CP160007", "分值", "30", "CP160013", "合格分值", "50")]
        // CP17 综合评估法（二）: CP170013 is at least 10 below CP170011.
        [InlineData("CP17", "数据项【合格分值（CP170013）】检验失败", "CP170011", "评分分值", "60", "CP170004", "分值", "40", "CP170013", "合格分值", "55")]
        // CP31 经评审的合理低价法: CP310012 is half of CP310011.
        [InlineData("CP31", "数据项【履约担保金额的50%（CP310012）】检验失败", "CP310011", "履约担保金额", "100", "CP310012", "履约担保金额的50%", "40")]
        // CP33 综合评估法方法B (its config, like CP32's, names no item): the 技术标详细评审表 (CP330005) adds up to 100.
        [InlineData("CP33", "数据表【适用于采用综合评标法方法B的技术标详细评审表（CP330005）】下的数据校验不通过：")]
        public void TenderOfAnotherMethodIsCheckedByItsRules(string method, string message, params string[] items)
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("shuili/czb", Id + ".CZB", root =>
            {
                Packages.SetItem(root, "CZ04030147", method);
                Packages.SetItem(root, "CZ04010036", "否");
                Packages.EditPbbf(root, "CZ04030110", p => p.ReplaceNodes(Packages.Items(items)));
            }));

            Packages.AssertRefused(check.FileVerify(), check, message);
        }

        /// <summary>A bid that disagrees with the tender it is unpacked against is refused by CheckXmyzx.</summary>
        [Theory]
        // The 标段号 of the tender differs from the bid's.
        [InlineData("ctb", "数据项代码=\"CZ04000002\" 数据项名称=\"标段号\">001<", "数据项代码=\"CZ04000002\" 数据项名称=\"标段号\">002<", "数据项【标段号CT04000002（001）】 与选入的招标文件下数据项【标段号CZ04000002（002）】不一致")]
        [InlineData("ctb-js", "数据项代码=\"CZ04000002\" 数据项名称=\"标段号\">001<", "数据项代码=\"CZ04000002\" 数据项名称=\"标段号\">002<", "【标段号CZ04000002（002）】不一致")]
        // A bid may only be made against a tender of its own 标准文本版本号.
        [InlineData("ctb", "标准文本版本号=\"C-Ver4.21-2021\"", "标准文本版本号=\"C-Ver4.20-2021\"", "选入招标文件的标准文本版本号（C-Ver4.20-2021）不在当前投标文件（C-Ver4.21-2021）允许的版本号内")]
        // Without 有担保的澄清低价法 (CP34) in the tender, the bid names no 投标文件类型.
        [InlineData("ctb", ">CP34<", ">CP31<", "数据项【投标文件类型（CT04000058）】不填")]
        public void BidDisagreeingWithItsTenderIsRefused(string folder, string oldText, string newText, string message)
        {
            string tender = Packages.Zip("shuili/czb", Id + ".CZB", "施工电子招标正文/" + Id + "ZB.xml", oldText, newText);
            CheckEbidFile check = Packages.Open(Bid(folder));

            Assert.Equal("B002", check.FileUnPack(tender));
            Assert.Contains(message, check.LogMsg);
        }

        /// <summary>A bid unpacked against a tender package without its 施工电子招标正文 folder is refused with a message.</summary>
        [Theory]
        [InlineData("ctb")]
        [InlineData("ctb-js")]
        [InlineData("ctb-sw")]
        public void BidAgainstATenderWithoutItsBodyIsRefused(string folder)
        {
            string dir = Packages.Copy("shuili/czb");
            Directory.Delete(Path.Combine(dir, "施工电子招标正文"), true);
            CheckEbidFile check = Packages.Open(Bid(folder));

            Packages.AssertRefused(check.FileUnPack(Packages.ZipDir(dir, Id + ".CZB")), check, "施工招标电子文件中施工电子招标XML数据文件不存在");
        }

        /// <summary>
        /// A bid without 是否为投标保函 (CT04010046, in no config) against a tender whose 投标保证金的形式 is 投标保函 is
        /// refused as one whose flag is not 是.
        /// </summary>
        [Theory]
        [InlineData("ctb")]
        [InlineData("ctb-sw")]
        public void BidWithoutItsGuaranteeFlagIsRefused(string folder)
        {
            string tender = Packages.Zip("shuili/czb", Id + ".CZB", "施工电子招标正文/" + Id + "ZB.xml", "数据项名称=\"投标保证金的形式\"><", "数据项名称=\"投标保证金的形式\">投标保函<");
            CheckEbidFile check = Packages.Open(Packages.Zip("shuili/" + folder, Id + ".CTB", folder + "/施工电子投标正文/" + Id + "TB.xml", "<数据项子目 章节序号=\"1\" 数据项代码=\"CT04010046\" 数据项名称=\"是否为投标保函\">否</数据项子目>", ""));

            Packages.AssertRefused(check.FileUnPack(tender), check, "当招标文件【投标保证金的形式（CZ04020080）】的值为“投标保函”时，数据项【是否为投标保函（CT04010046）】的值为“是”。");
        }

        /// <summary>A bid with one mistake of its own is refused, whichever step finds it, with its own messages.</summary>
        [Theory]
        // The bid bill must keep every line of the tender bill (QDCheckForNewSL.CheckZBVsTB).
        [InlineData("ctb", "工程量清单/" + Id + "TBQD.xml", "<工程名称>某河道整治工程<", "<工程名称>某河道整治工程二期<", "该文件中以下内容与招标工程量清单文件不一致")]
        // The total in words must spell the total.
        [InlineData("ctb", "施工电子投标正文/" + Id + "TB.xml", ">零元整<", ">壹元整<", "数据项【大写（CT04030037）】检验失败")]
        [InlineData("ctb-sw", "施工电子投标正文/" + Id + "TB.xml", ">零元整<", ">壹元整<", "数据项【大写（CT04030037）】检验失败")]
        // The project team needs a 技术负责人.
        [InlineData("ctb", "施工电子投标正文/" + Id + "TB.xml", ">技术负责人<", ">施工员<", "【职务（CT0402002301）】检验失败")]
        // An ID card number of 身份证 has 18 characters.
        [InlineData("ctb", "施工电子投标正文/" + Id + "TB.xml", "数据项名称=\"被授权委托人证件号码\">310101198201010077<", "数据项名称=\"被授权委托人证件号码\">31010119820101007<", "数据项【被授权委托人证件号码（CT04010015）】检验失败")]
        [InlineData("ctb-js", "施工电子投标正文/" + Id + "TB.xml", "数据项名称=\"被授权委托人证件号码\">310101198201010077<", "数据项名称=\"被授权委托人证件号码\">31010119820101007<", "数据项【被授权委托人证件号码（CT04010015）】检验失败")]
        [InlineData("ctb", "施工电子投标正文/" + Id + "TB.xml", ">310101197001010022<", ">31010119700101002<", "数据列【法定代表人证件号码（CT0402001809）】检验失败")]
        [InlineData("ctb-js", "施工电子投标正文/" + Id + "TB.xml", ">310101197001010022<", ">31010119700101002<", "数据列【法定代表人证件号码（CT0402001809）】检验失败")]
        // A 投标保函 is named; a joint bid has its agreement.
        [InlineData("ctb", "施工电子投标正文/" + Id + "TB.xml", "数据项名称=\"是否为投标保函\">否<", "数据项名称=\"是否为投标保函\">是<", "数据项【投标保函编号（CT04010044）】检验失败", "数据项【投标保函出具机构（CT04010045）】检验失败")]
        [InlineData("ctb-sw", "施工电子投标正文/" + Id + "TB.xml", "数据项名称=\"是否为投标保函\">否<", "数据项名称=\"是否为投标保函\">是<", "数据项【投标保函编号（CT04010044）】检验失败", "数据项【投标保函出具机构（CT04010045）】检验失败")]
        [InlineData("ctb-js", "施工电子投标正文/" + Id + "TB.xml", "数据项名称=\"是否联合体\">否<", "数据项名称=\"是否联合体\">是<", "数据项【联合体协议书（CT04010057）】检验失败")]
        public void BidMistakeIsRefused(string folder, string file, string oldText, string newText, params string[] messages)
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("shuili/" + folder, Id + ".CTB", folder + "/" + file, oldText, newText));

            Packages.AssertRefused(check.FileUnPack(Tender()), check, messages);
        }
    }
}
