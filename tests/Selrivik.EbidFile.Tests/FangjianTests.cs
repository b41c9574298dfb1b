using System.IO;
using System.IO.Compression;
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    /// <summary>
    /// 房建市政 packages at C-Ver1.45-2019 with a 2.0(2025) bill: the tender (CheckOtherBussinessSg), the whole,
    /// technical and commercial bids against it (CheckXmyzx of Sg, SgJs, SgSw), the repack, the prequalification and
    /// the application.
    /// </summary>
    public class FangjianTests
    {
        private const string Id = "2501JG0001001";

        private static CheckEbidFile Tender(out string tender)
        {
            tender = Packages.Zip("fangjian/czb", Id + ".CZB");
            return Packages.Open(tender);
        }

        [Fact]
        public void TenderVerifies()
        {
            string tender;
            CheckEbidFile check = Tender(out tender);

            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SignerName\":\"上海示例建设有限公司\"", check.LstSigner);
            Assert.Contains("\"SigningMethod\":\"签署人\"", check.LstSigner);
            Assert.Contains(Id + "ZBQD.XML", check.LstDoc);
        }

        [Theory]
        [InlineData("ctb")]
        [InlineData("ctb-js")]
        [InlineData("ctb-sw")]
        public void BidUnpacksAgainstItsTender(string folder)
        {
            string tender;
            Tender(out tender);
            CheckEbidFile check = Packages.Open(Packages.Zip("fangjian/" + folder, Id + ".CTB"));

            Assert.Equal("000", check.FileUnPack(tender));
            // The commercial bid names no people: its signers come from the technical bid it carries.
            Assert.Contains("\"SignerName\":\"赵六\"", check.LstSigner);
            Assert.Contains("\"SigningMethod\":\"项目负责人\"", check.LstSigner);
            Assert.Equal(folder != "ctb-js", check.LstDoc.Contains(Id + "TBQD.XML"));
        }

        [Fact]
        public void BidRepacksAfterUnpack()
        {
            string tender;
            Tender(out tender);
            string bid = Packages.Zip("fangjian/ctb", Id + ".CTB");
            CheckEbidFile check = Packages.Open(bid);
            Assert.Equal("000", check.FileUnPack(tender));

            Assert.Equal("000", check.FilePack(check.LstDoc));
            Assert.True(File.Exists(check.SignPackageName), check.SignPackageName);
            string unzipped = Packages.NewDir();
            ZipFile.ExtractToDirectory(check.SignPackageName, unzipped);
            Assert.True(File.Exists(Path.Combine(unzipped, "施工电子投标正文", Id + "TB.XML")));
            Assert.True(File.Exists(Path.Combine(unzipped, "工程量清单", Id + "TBQD.XML")));
            Assert.True(File.Exists(Path.Combine(unzipped, "其他附件资料文件", "施工组织设计", "施工组织设计.PDF")));
        }

        [Fact]
        public void PrequalificationVerifies()
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("fangjian/czy", Id + ".CZY"));

            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SignerName\":\"上海示例建设有限公司\"", check.LstSigner);
            Assert.Contains(Id + "YSGS.XML", check.LstDoc);
        }

        [Fact]
        public void ApplicationVerifies()
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("fangjian/cys", Id + ".CYS"));

            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SigningMethod\":\"上海示例施工有限公司法定代表人\"", check.LstSigner);
        }

        [Theory]
        // an empty required item (the data-template config)
        [InlineData("施工电子招标正文/" + Id + "ZB.XML", "数据项名称=\"标段号\">001<", "数据项名称=\"标段号\"><", "B002", "标段号（CZ01010074）")]
        // the method code must name the method the evaluation part defines
        [InlineData("施工电子招标正文/" + Id + "ZB.XML", ">CP05<", ">CP06<", "B002", "评标办法编号（CZ01020178）】的值（CP06）")]
        // the evaluation part is checked against the config of the method its marker CP050001 selects
        [InlineData("施工电子招标正文/" + Id + "ZB.XML", ">澄清低价法</数据项子目></拟采用评标办法>", "></数据项子目></拟采用评标办法>", "B002", "评标办法（CP050001）】检验失败")]
        // with no marker the method code CZ01020178 selects the config, which then misses CP050001
        [InlineData("施工电子招标正文/" + Id + "ZB.XML", "数据项代码=\"CP050001\"", "数据项代码=\"CP050002\"", "B002", "评标办法（CP050001）】未找到")]
        // the bill's tenderer must be the tender's
        [InlineData("工程量清单/" + Id + "ZBQD.XML", "<招标-招标人>上海示例建设有限公司<", "<招标-招标人>另一建设有限公司<", "B002", "【招标-招标人（另一建设有限公司）】不在数据项【招标人CZ01020002")]
        // the bill's schema
        [InlineData("工程量清单/" + Id + "ZBQD.XML", "<工程量>100<", "<工程量>一百<", "B001", "清单文件检验不通过：该文件不符合XSD规范！")]
        public void TenderRuleRejects(string file, string oldText, string newText, string code, string message)
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("fangjian/czb", Id + ".CZB", file, oldText, newText));

            Assert.Equal(code, check.FileVerify());
            Assert.Contains(message, check.LogMsg);
        }

        [Theory]
        // a legal representative's ID card number has 18 characters
        [InlineData("ctb", "施工电子投标正文/" + Id + "TB.XML", ">310101198001010011<", ">31010119800101001<", "法定代表人证件号码（CT0102001809）")]
        // the bid bill keeps everything the tender bill fixes
        [InlineData("ctb", "工程量清单/" + Id + "TBQD.XML", "<项目编码>010101001001<", "<项目编码>010101001002<", "与招标工程量清单文件不一致")]
        // the bid bill's totals add up
        [InlineData("ctb", "工程量清单/" + Id + "TBQD.XML", "<投标-投标总价>1250.00<", "<投标-投标总价>1300.00<", "【投标总价】验算不通过")]
        // the bid's duration is the bill's
        [InlineData("ctb", "施工电子投标正文/" + Id + "TB.XML", "数据项名称=\"工期\">180<", "数据项名称=\"工期\">181<", "数据项【工期CT01010031（181）】 与【投标工程量清单XML数据文件】中的【工期-日历天（180）】不一致")]
        // from 1.41 the chapter table lists the nine sections from 第二节 to 第十节
        [InlineData("ctb-js", "施工电子投标正文/" + Id + "TB.XML", ">第十节 新技术应用与创新<", ">第十一节 其他<", "（第二节至第十二节（除第三节中的拟分包计划）填写此表）：第十节 新技术应用与创新")]
        // the commercial bid's amount in words is its total's
        [InlineData("ctb-sw", "施工电子投标正文/" + Id + "TB.XML", ">壹仟贰佰伍拾元整<", ">壹仟贰佰元整<", "大写（CT01030041）")]
        public void BidRuleRejects(string folder, string file, string oldText, string newText, string message)
        {
            string tender;
            Tender(out tender);
            CheckEbidFile check = Packages.Open(Packages.Zip("fangjian/" + folder, Id + ".CTB", folder + "/" + file, oldText, newText));

            Assert.Equal("B002", check.FileUnPack(tender));
            Assert.Contains(message, check.LogMsg);
        }

        /// <summary>The bid's 标段号 differs from its tender's (its bill, a copy of the tender bill, keeps the tender's).</summary>
        [Fact]
        public void BidForAnotherSectionIsRejected()
        {
            string tender;
            Tender(out tender);
            const string other = "2501JG0001002";
            string dir = Packages.Copy("fangjian/ctb", "施工电子投标正文/" + Id + "TB.XML", "数据项名称=\"标段号\">001<", "数据项名称=\"标段号\">002<");
            Packages.Rename(dir, Id, other);
            string bid = Packages.ZipDir(dir, other + ".CTB");
            CheckEbidFile check = Packages.Open(bid);

            Assert.Equal("B002", check.FileUnPack(tender));
            Assert.Contains("数据项【标段号CT01000002（002）】 与选入的招标文件下数据项【标段号CZ01010074（001）】不一致", check.LogMsg);
        }

        [Fact]
        public void CommercialBidWithoutItsTechnicalBidIsRejected()
        {
            string tender;
            Tender(out tender);
            string dir = Packages.Copy("fangjian/ctb-sw");
            Directory.Delete(Path.Combine(dir, "其他附件资料文件", "施工电子技术标资料"), true);
            string bid = Packages.ZipDir(dir, Id + ".CTB");
            CheckEbidFile check = Packages.Open(bid);

            Assert.Equal("B009", check.FileUnPack(tender));
            Assert.Contains("施工电子技术标资料", check.LogMsg);
        }

        /// <summary>
        /// The tender's 投标保证金的形式 (CZ01020086) is 投标保函 and both flags of the commercial bid say 是: from 1.41 its
        /// 附件 table (CT01040042) must list the 投标保函.
        /// </summary>
        [Theory]
        [InlineData("投标保函", "000")]
        [InlineData("投标保函及其基本账户证明", "B002")]
        public void CommercialBidListsItsGuarantee(string attachment, string code)
        {
            string tender = Packages.Zip("fangjian/czb", Id + ".CZB", "施工电子招标正文/" + Id + "ZB.XML", "数据项名称=\"标段号\">001</数据项子目>",
                "数据项名称=\"标段号\">001</数据项子目><数据项子目 章节序号=\"2\" 数据项代码=\"CZ01020086\" 数据项名称=\"投标保证金的形式\">投标保函</数据项子目>");
            const string file = "ctb-sw/施工电子投标正文/" + Id + "TB.XML";
            string dir = Packages.Copy("fangjian/ctb-sw", file, ">否<", ">是<");
            Packages.Replace(dir, file, "数据表名称=\"附件\"/>", "数据表名称=\"附件\"><数据行子目 行排序号=\"1\">"
                + "<数据列子目 列排序号=\"1\" 数据列代码=\"CT0104004201\" 数据列名称=\"序号\">1</数据列子目>"
                + "<数据列子目 列排序号=\"2\" 数据列代码=\"CT0104004202\" 数据列名称=\"文件名称\">" + attachment + "</数据列子目>"
                + "<数据列子目 列排序号=\"3\" 数据列代码=\"CT0104004203\" 数据列名称=\"文件格式\">PDF</数据列子目></数据行子目></数据表子目>");
            CheckEbidFile check = Packages.Open(Packages.ZipDir(dir, Id + ".CTB"));

            Assert.Equal(code, check.FileUnPack(tender));
            Assert.Equal(code != "000", check.LogMsg.Contains("数据表【附件（CT01040042）】件中必须包含附件名称为“投标保函”的 PDF 文件"));
        }

        /// <summary>From 1.39 FilePack moves 其他附件资料文件 whole: an application without it is refused at unpack, one with it packs.</summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ApplicationPacksOnlyWithItsAttachmentFolder(bool withFolder)
        {
            string dir = Packages.Copy("fangjian/cys");
            if (!withFolder)
                Directory.Delete(Path.Combine(dir, "其他附件资料文件"), true);
            CheckEbidFile check = Packages.Open(Packages.ZipDir(dir, Id + ".CYS"));

            Assert.Equal(withFolder ? "000" : "B004", check.FileUnPack());
            if (withFolder)
                Assert.Equal("000", check.FilePack(check.LstDoc));
            else
                Assert.Contains("文件夹【其他附件资料文件】未找到", check.LogMsg);
        }
    }
}
