/*
 * Runs the supervision checkers on whole packages. Each test builds a package from a fixture
 * folder through Packages and opens it. Tenders go through FileVerify. Bids go through FileUnPack,
 * given the tender's path. Valid packages return "000" and fill LstSigner and LstDoc; a broken
 * rule returns "B002" with the rule's wording in LogMsg. Failure cases change one value first, by
 * text replacement, by an XML callback, or by copying to a directory and zipping it. FilePack is
 * called only after a successful FileUnPack and takes the LstDoc it produced.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    /// <summary>
    /// Supervision packages (.FZB/.FTB): 2.12 through CheckOtherBussinessJL, 1.6 through CheckOtherBussiness.
    /// </summary>
    public class SupervisionTests
    {
        /// <summary>
        /// Tender and bid share the id 2501JL0001001, and the tests that pair them unpack cleanly.
        /// </summary>
        private const string Tender212 = "2501JL0001001.FZB";
        private const string Bid212 = "2501JL0001001.FTB";

        [Fact]
        public void VerifyTender212ListsTendererAndLegalRepresentative()
        {
            // The tender is checked alone; the tendering company and the legal representative must
            // each appear as a signer entry.
            var check = Packages.Open(Packages.Zip("jianli/fzb", Tender212));

            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SignerName\":\"上海示例建设发展有限公司\"", check.LstSigner);
            Assert.Contains("\"SignerName\":\"张三\"", check.LstSigner);
            Assert.Contains("2501JL0001001ZB.xml", check.LstDoc);
        }

        [Fact]
        public void UnpackBid212AgainstItsTenderThenRepack()
        {
            string tender = Packages.Zip("jianli/fzb", Tender212);
            string bid = Packages.Zip("jianli/ftb", Bid212);
            var check = Packages.Open(bid);

            // The bid is unpacked against the tender's package path; afterwards the signer list
            // names the bidder's legal representative as a signing method.
            Assert.Equal("000", check.FileUnPack(tender));
            Assert.Contains("\"SigningMethod\":\"上海示例监理咨询有限公司法定代表人\"", check.LstSigner);

            Assert.Equal("000", check.FilePack(check.LstDoc));
            // Repacking puts the signed package beside the bid, with _Sign after the id. The test
            // extracts it to confirm that the XML and the PDF of the bid body both sit under
            // 监理电子投标正文.
            string signed = Path.Combine(Path.GetDirectoryName(bid), "2501JL0001001_Sign.FTB");
            Assert.True(File.Exists(signed));
            string unzipped = Packages.NewDir();
            ZipFile.ExtractToDirectory(signed, unzipped);
            Assert.True(File.Exists(Path.Combine(unzipped, "监理电子投标正文", "2501JL0001001TB.xml")));
            Assert.True(File.Exists(Path.Combine(unzipped, "监理电子投标正文", "2501JL0001001TB.pdf")));
        }

        [Fact]
        public void Version16TenderAndBidGoThroughTheOlderChecker()
        {
            string tender = Packages.Zip("jianli/fzb16", "2501JL0002001.FZB");
            var zb = Packages.Open(tender);
            Assert.Equal("000", zb.FileVerify());
            // The older checker adds the agency and puts the person under it.
            Assert.Contains("\"SignerName\":\"上海示例招标代理有限公司\"", zb.LstSigner);
            // Under 1.6 the person's entry also carries the ID number and the agency as
            // AffiliatedCompanyName, in that order, so the whole fragment is matched.
            Assert.Contains("\"SignerName\":\"张三\",\"SignerCode\":\"310101198001010011\",\"AffiliatedCompanyName\":\"上海示例招标代理有限公司\"", zb.LstSigner);

            var tb = Packages.Open(Packages.Zip("jianli/ftb16", "2501JL0002001.FTB"));
            Assert.Equal("000", tb.FileUnPack(tender));
            Assert.Contains("\"SignerName\":\"李四\"", tb.LstSigner);
        }

        [Theory]
        [InlineData("jianli/fzb", "2501JL0001001.FZB", "FZ01020087")]
        [InlineData("jianli/fzb16", "2501JL0002001.FZB", "FZ020087")]
        public void TenderRequiringAFinancialGuaranteeMustDescribeIt(string folder, string fileName, string detail)
        {
            // Changing 是否要求提供财务担保 from 否 to 是 in ZB.xml, with no description added, makes the
            // guarantee item fail. Its code is FZ01020087 in 2.12 and FZ020087 in 1.6, because
            // item codes carry the prefix FZ0102 or FZ02.
            string package = Packages.Zip(folder, fileName, "ZB.xml", "是否要求提供财务担保\">否", "是否要求提供财务担保\">是");
            var check = Packages.Open(package);

            Assert.Equal("B002", check.FileVerify());
            Assert.Contains("数据项【财务担保要求（" + detail + "）】检验失败", check.LogMsg);
        }

        [Theory]
        [InlineData("jianli/fzb", "2501JL0001001.FZB", "FZ0102")]
        [InlineData("jianli/fzb16", "2501JL0002001.FZB", "FZ02")]
        public void TenderUsingTheSignerRuleVerifies(string folder, string fileName, string prefix)
        {
            // 否决条款 on, code "2" chosen and its signer given.
            string package = Packages.Zip(folder, fileName, root =>
            {
                // The 否决条款 item is added at the start of 正文 with 是, 0095 is set to "2", and 0033
                // gets a signer. With all three present, the tender must verify in both versions.
                root.Element("正文").AddFirst(new XElement("数据项子目", new XAttribute("数据项代码", prefix + "0031"), new XAttribute("数据项名称", "否决条款"), "是"));
                Packages.SetItem(root, prefix + "0095", "2");
                Packages.SetItem(root, prefix + "0033", "李四");
            });
            var check = Packages.Open(package);

            Assert.Equal("000", check.FileVerify());
        }

        [Fact]
        public void Bid212WithoutTheBondGuaranteeFlagIsRefused()
        {
            // Replacing the whole 是否为投标保函 element with an empty string removes FT01140038, so it
            // is reported as not found rather than as a wrong value.
            string dir = Packages.Copy("jianli/ftb", "TB.xml", "<数据项子目 章节序号=\"14\" 数据项代码=\"FT01140038\" 数据项名称=\"是否为投标保函\">否</数据项子目>", "");
            var check = Packages.Open(Packages.ZipDir(dir, Bid212));

            Assert.Equal("B002", check.FileUnPack(Packages.Zip("jianli/fzb", Tender212)));
            Assert.Contains("数据项【是否为投标保函（FT01140038）】未找到", check.LogMsg);
        }

        [Fact]
        public void BidMustMatchItsTender()
        {
            string tender = Packages.Zip("jianli/fzb", Tender212);

            // Another section number (files renamed to match it): the bid-against-tender check reports it.
            string dir = Packages.Copy("jianli/ftb", "TB.xml", "标段号\">001", "标段号\">002");
            // Renaming 001TB to 002TB and naming the package 2501JL0001002.FTB leaves 标段号 as the
            // only difference from the tender's 001.
            Packages.Rename(dir, "001TB", "002TB");
            var check = Packages.Open(Packages.ZipDir(dir, "2501JL0001002.FTB"));
            Assert.Equal("B002", check.FileUnPack(tender));
            Assert.Contains("数据项【标段号FT01000002（002）】 与选入的招标文件下数据项【标段号FZ01020005（001）】不一致", check.LogMsg);

            // From 2.11 on, a tender asking for a bid bond guarantee needs the bid to say it is one.
            string bondTender = Packages.Zip("jianli/fzb", Tender212, "ZB.xml", "投标保证金的形式\"><", "投标保证金的形式\">投标保函<");
            check = Packages.Open(Packages.Zip("jianli/ftb", Bid212));
            Assert.Equal("B002", check.FileUnPack(bondTender));
            Assert.Contains("数据项【是否为投标保函（FT01140038）】的值为“是”", check.LogMsg);
            Assert.Contains("必须包含附件名称为“投标保函”的 PDF 文件", check.LogMsg);

            // A tender package without the 监理电子招标正文 folder is reported, not a crash.
            check = Packages.Open(Packages.Zip("jianli/ftb", Bid212));
            // The survey tender lacks the supervision data folder; the result is B002 with a
            // message, not an exception.
            Assert.Equal("B002", check.FileUnPack(Packages.Zip("kancha/azb", Tender212)));
            Assert.Contains("监理招标电子文件中监理电子招标XML数据文件不存在", check.LogMsg);
        }

        [Theory]
        [InlineData("jianli/ftb", "2501JL0001001.FTB", "FT01030018")]
        [InlineData("jianli/ftb16", "2501JL0002001.FTB", "FT030018")]
        public void BidNamesExactlyOneChiefSupervisingEngineer(string folder, string fileName, string table)
        {
            // "jianli/ftb16" becomes "jianli/fzb16" and 2501JL0002001.FTB becomes
            // 2501JL0002001.FZB, which picks the matching tender.
            string tender = Packages.Zip(folder.Replace("ftb", "fzb"), Path.ChangeExtension(fileName, ".FZB"));
            // The chief engineer's row is given twice.
            string dir = Packages.Copy(folder);
            string bid = Directory.GetFiles(dir, "*TB.xml", SearchOption.AllDirectories).Single();
            string t = File.ReadAllText(bid);
            // The search starts at the table name, so start is the first row after it and end
            // falls just past that row's closing tag. Inserting the substring at end leaves two
            // identical rows side by side.
            int start = t.IndexOf("<数据行子目", t.IndexOf("拟担任总监理工程师个人情况表"));
            int end = t.IndexOf("</数据行子目>", start) + "</数据行子目>".Length;
            File.WriteAllText(bid, t.Insert(end, t.Substring(start, end - start)));
            var check = Packages.Open(Packages.ZipDir(dir, fileName));

            Assert.Equal("B002", check.FileUnPack(tender));
            Assert.Contains("数据表【拟担任总监理工程师个人情况表（" + table + "）】 需必填 且只能有一条总监理工程师信息", check.LogMsg);
        }
    }
}
