/*
 * Runs the survey (.AZB/.ATB) and the combined survey-design (.UZB/.UTB) checkers in one pattern.
 * A package is built from a fixture folder and opened. Tenders then go through FileVerify, and
 * bids go through FileUnPack with the tender's path. Rule cases change one piece of fixture text
 * and expect "B002" with a fragment of the rule's message in LogMsg; valid packages expect "000".
 * After a successful unpack, FilePack takes LstDoc and reports the signed package through
 * SignPackageName.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    /// <summary>
    /// 勘察（.AZB/.ATB，A-Ver1.10-2020）与勘察设计合并（.UZB/.UTB，U-Ver1.8-2022）：核验招标文件、按招标文件解包投标文件、封包。
    /// </summary>
    public class SurveyTests
    {
        /// <summary>
        /// Both tender ids end in section 001, the section the unchanged bid fixtures expect the
        /// tender to name.
        /// </summary>
        private const string KcTender = "2501KC0001001.AZB";
        private const string KcsjTender = "2501KS0001001.UZB";

        [Fact]
        public void SurveyTenderVerifies()
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("kancha/azb", KcTender));
            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SignerName\":\"张三\"", check.LstSigner);
            Assert.Contains("\"SigningMethod\":\"招标项目负责人\"", check.LstSigner);
            Assert.Contains("2501KC0001001ZB.xml", check.LstDoc);
        }

        [Fact]
        public void SurveyBidUnpacksAgainstItsTenderAndRepacks()
        {
            string tender = Packages.Zip("kancha/azb", KcTender);
            CheckEbidFile check = Packages.Open(Packages.Zip("kancha/atb", "2501KC0001001.ATB"));
            // After the unpack, the signers include the bidder's legal representative as a signing
            // method.
            Assert.Equal("000", check.FileUnPack(tender));
            Assert.Contains("\"SignerName\":\"王五\"", check.LstSigner);
            Assert.Contains("上海某某岩土勘察有限公司法定代表人", check.LstSigner);

            // The signed package name is the bid id with _Sign before .ATB, and the file must
            // exist on disk.
            Assert.Equal("000", check.FilePack(check.LstDoc));
            Assert.EndsWith("2501KC0001001_Sign.ATB", check.SignPackageName);
            Assert.True(File.Exists(check.SignPackageName));
        }

        [Theory]
        // 有招标代理机构时，其统一社会信用代码必填
        [InlineData("数据项名称=\"招标代理机构名称\"></数据项子目>", "数据项名称=\"招标代理机构名称\">上海某某招标代理有限公司</数据项子目>", "招标代理机构统一社会信用代码（AZ01000009）")]
        // 投标有效期至不得早于投标截止时间后4天
        [InlineData(">2026-04-10<", ">2026-01-13<", "投标有效期至（AZ01010038）")]
        // 举报方式须为 B.3.18 中的值且不重复
        [InlineData(">电话,信函<", ">电话,电话<", "举报方式（AZ01020060）")]
        // 评标办法：技术标否决投标条款须与应用文本一致
        [InlineData("&gt;勘察方案&lt;", "&gt;设计方案&lt;", "条款号为“1（2）”的评审标准的评审因素“设计方案”与应用文本中对应评审标准的评审因素“勘察方案”不一致")]
        // A-Ver1.9-2020 起商务标评分细则须有“信用得分”
        [InlineData("&gt;信用得分&lt;", "&gt;信用加分&lt;", "缺少评审因素为“信用得分”的评审标准")]
        public void SurveyTenderRuleRejects(string find, string replace, string message)
        {
            // Each case changes one fixture text in the tender's data file. Only a fragment of the
            // message is asserted: the failing item's name and code, or the rule's wording.
            CheckEbidFile check = Packages.Open(Packages.Zip("kancha/azb", KcTender, "B.xml", find, replace));
            Assert.Equal("B002", check.FileVerify());
            Assert.Contains(message, check.LogMsg);
        }

        [Theory]
        // 投标文件的标段号须与选入的招标文件一致
        [InlineData("数据项名称=\"标段号\">001<", "数据项名称=\"标段号\">002<", "002", "数据项【标段号AT01000002（002）】 与选入的招标文件下数据项【标段号AZ01000002（001）】不一致")]
        // 投标报价大写须与小写一致
        [InlineData(">壹拾万元整<", ">贰拾万元整<", "001", "投标报价（大写）（AT01020008）")]
        // 招标文件不要求投标保函时，是否为投标保函须为“否”
        [InlineData("数据项名称=\"是否为投标保函\">否<", "数据项名称=\"是否为投标保函\">是<", "001", "数据项【是否为投标保函（AT01050051）】的值必为“否”")]
        // 联合体投标时，投标人成员名单须多于一家
        [InlineData("数据项名称=\"是否联合体\">否<", "数据项名称=\"是否联合体\">是<", "001", "数据表【投标人成员名单（AT01060001）】下的数据数需大于一条")]
        public void SurveyBidRuleRejects(string find, string replace, string bdh, string message)
        {
            string tender = Packages.Zip("kancha/azb", KcTender);
            // The bid is copied so it can be edited and renamed. For bdh "002", Rename turns
            // 2501KC0001001 in the file names into 2501KC0001002, and ZipDir names the package
            // 2501KC0001002.ATB. For "001" the names stay as they were.
            string bid = Packages.Copy("kancha/atb", "B.xml", find, replace);
            Packages.Rename(bid, "2501KC0001001", "2501KC0001" + bdh);
            CheckEbidFile check = Packages.Open(Packages.ZipDir(bid, "2501KC0001" + bdh + ".ATB"));
            Assert.Equal("B002", check.FileUnPack(tender));
            Assert.Contains(message, check.LogMsg);
        }

        [Theory]
        [InlineData("kancha/atb", "2501KC0001001.ATB", "kancha/azb", KcTender, "AT01070043")]
        [InlineData("kanchasheji/utb", "2501KS0001001.UTB", "kanchasheji/uzb", KcsjTender, "UT01070043")]
        public void BidWithStandardFeeLinesUnpacks(string bidFolder, string bidName, string tenderFolder, string tenderName, string table)
        {
            // 标准计费项目的备注为空，A30002 的单位也为空
            string[] names = { "序号", "计费项目编码", "计费项目名称", "备注", "单位", "数量", "单价（元）", "费用（元）" };
            // Each row splits on '|' into eight values, mapped by index to a column name and to
            // the code table + "01" to "08". Row 2 splits as 2, A30002, 技术成果费, "", "", 1, 1000,
            // 1000, so its 备注 and 单位 are empty. Row 1 has 数量 10 × 单价 5.5 = 费用 55.
            string rows = string.Concat(new[] { "1|A10101|小螺纹钻,深度≤5m||m|10|5.5|55", "2|A30002|技术成果费|||1|1000|1000", "3|A10205|100~120m||m|2|10|20" }.Select(r =>
                "<数据行子目>" + string.Concat(r.Split('|').Select((v, i) => "<数据列子目 数据列代码=\"" + table + (i + 1).ToString("00") + "\" 数据列名称=\"" + names[i] + "\">" + v + "</数据列子目>")) + "</数据行子目>"));
            // The fee table goes in just before </正文>, so it is the last table of the bid body.
            // Its code, AT01070043 or UT01070043, prefixes every column code.
            string bid = Packages.Zip(bidFolder, bidName, "TB.xml", "</正文>",
                "<数据表子目 数据表代码=\"" + table + "\" 数据表名称=\"勘察费投标报价明细表\">" + rows + "</数据表子目></正文>");
            CheckEbidFile check = Packages.Open(bid);
            // Standard fee lines with empty 备注 and 单位 must not stop the unpack in either bid type.
            Assert.Equal("000", check.FileUnPack(Packages.Zip(tenderFolder, tenderName)));
        }

        [Fact]
        public void SurveyDesignTenderVerifies()
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("kanchasheji/uzb", KcsjTender));
            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SignerName\":\"赵六\"", check.LstSigner);
            Assert.Contains("2501KS0001001ZB.xml", check.LstDoc);
        }

        [Fact]
        public void SurveyDesignBidUnpacksAgainstItsTenderAndRepacks()
        {
            string tender = Packages.Zip("kanchasheji/uzb", KcsjTender);
            CheckEbidFile check = Packages.Open(Packages.Zip("kanchasheji/utb", "2501KS0001001.UTB"));
            Assert.Equal("000", check.FileUnPack(tender));
            Assert.Contains("\"SignerName\":\"孙八\"", check.LstSigner);

            Assert.Equal("000", check.FilePack(check.LstDoc));
            Assert.EndsWith("2501KS0001001_Sign.UTB", check.SignPackageName);
            Assert.True(File.Exists(check.SignPackageName));
        }

        [Theory]
        // 招标公告发布媒介须为规定的网站
        [InlineData(">上海市建设工程交易服务中心网站<", ">某某网站<", "招标公告发布媒介（UZ01020047）")]
        // 设计阶段须为 B.3.20 中的值
        [InlineData(">方案设计,初步设计<", ">方案设计,扩初设计<", "设计阶段（UZ01020071）")]
        // 工程类别决定评标办法的应用文本：建筑工程的设计技术标评分细则与市政公用工程的不同
        [InlineData(">市政公用工程<", ">建筑工程<", "数据表【设计技术标评分细则（UP010004）】下的数据校验不通过")]
        // 项目设计负责人资格为职称时，资格标准发布机构名称不填
        [InlineData("</正文>", "<数据表子目 数据表代码=\"UZ01010034\" 数据表名称=\"项目设计负责人资格要求-资格要求\"><数据行子目><数据列子目 数据列代码=\"UZ0101003402\" 数据列名称=\"资格标准发布机构名称\">某某</数据列子目><数据列子目 数据列代码=\"UZ0101003403\" 数据列名称=\"资格类别\">高级工程师</数据列子目></数据行子目></数据表子目></正文>",
            "数据列【资格标准发布机构名称（UZ0101003402）】检验失败")]
        // 项目总负责人资格不为职称时，资格标准发布机构名称必填（该列缺省亦然）
        [InlineData("</正文>", "<数据表子目 数据表代码=\"UZ01010030\" 数据表名称=\"项目总负责人资格要求-资格要求\"><数据行子目><数据列子目 数据列代码=\"UZ0101003003\" 数据列名称=\"资格类别\">注册建筑师</数据列子目></数据行子目></数据表子目></正文>",
            "数据列【资格标准发布机构名称（UZ0101003002）】当{UZ0101003003}的值为职称时，该项不填，否则必填")]
        public void SurveyDesignTenderRuleRejects(string find, string replace, string message)
        {
            // The last two cases append a whole qualification table before </正文>. One fills the
            // publishing body for a 职称 qualification; the other omits that column for a non-职称
            // one.
            CheckEbidFile check = Packages.Open(Packages.Zip("kanchasheji/uzb", KcsjTender, "B.xml", find, replace));
            Assert.Equal("B002", check.FileVerify());
            Assert.Contains(message, check.LogMsg);
        }

        [Theory]
        [InlineData("数据项名称=\"标段号\">001<", "数据项名称=\"标段号\">002<", "002", "数据项【标段号UT01000002（002）】 与选入的招标文件下数据项【标段号UZ01000002（001）】不一致")]
        [InlineData(">贰拾万元整<", ">壹拾万元整<", "001", "投标报价（大写）（UT01020008）")]
        // U-Ver1.7-2022 起：是否为投标保函为“是”时，保函开立机构必填
        [InlineData("数据项名称=\"是否为投标保函\">否<", "数据项名称=\"是否为投标保函\">是<", "001", "投标保函开立机构（UT01050049）")]
        public void SurveyDesignBidRuleRejects(string find, string replace, string bdh, string message)
        {
            string tender = Packages.Zip("kanchasheji/uzb", KcsjTender);
            // As in the survey bid cases, the copy is renamed to the section under test. The
            // second case lowers 贰拾万元整 to 壹拾万元整, so the written amount no longer agrees. The third
            // sets 是否为投标保函 to 是, which makes UT01050049 required.
            string bid = Packages.Copy("kanchasheji/utb", "B.xml", find, replace);
            Packages.Rename(bid, "2501KS0001001", "2501KS0001" + bdh);
            CheckEbidFile check = Packages.Open(Packages.ZipDir(bid, "2501KS0001" + bdh + ".UTB"));
            Assert.Equal("B002", check.FileUnPack(tender));
            Assert.Contains(message, check.LogMsg);
        }
    }
}
