using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    /// <summary>
    /// 园林绿化 packages at C-Ver3.23-2021 with a 2.0(2025) bill: the tender (CheckOtherBussinessSgForYL), the whole,
    /// technical and commercial bids against it (SgForYL, SgForYLJs, SgForYLSw), the repack, the prequalification and
    /// the application.
    /// </summary>
    public class YuanlinTests
    {
        private const string Id = "2501YL0001001";

        private static string Tender()
        {
            return Packages.Zip("yuanlin/czb", Id + ".CZB");
        }

        private static string Bid(string folder)
        {
            return Packages.Zip("yuanlin/" + folder, Id + ".CTB");
        }

        [Fact]
        public void TenderVerifies()
        {
            CheckEbidFile check = Packages.Open(Tender());

            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SignerName\":\"某市园林管理处\",\"SignerCode\":\"12310000425000123X\"", check.LstSigner);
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
            Assert.Contains("\"SignerName\":\"某园林建设有限公司\",\"SignerCode\":\"91310000MA1K000001\"", check.LstSigner);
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
            CheckEbidFile check = Packages.Open(Packages.Zip("yuanlin/czy", Id + ".CZY"));

            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SignerName\":\"某市园林管理处\"", check.LstSigner);
            Assert.Contains(Id + "ZY.xml", check.LstDoc);
        }

        [Fact]
        public void ApplicationVerifies()
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("yuanlin/cys", Id + ".CYS"));

            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SigningMethod\":\"申请人\"", check.LstSigner);
            Assert.Contains("\"SigningMethod\":\"某园林建设有限公司法定代表人\"", check.LstSigner);
        }

        /// <summary>A tender with one mistake is refused with the rule's own message.</summary>
        [Theory]
        // An empty required item (the data-template config).
        [InlineData("数据项代码=\"CZ03000002\" 数据项名称=\"标段号\">001<", "数据项代码=\"CZ03000002\" 数据项名称=\"标段号\"><", "标段号（CZ03000002）")]
        // 澄清低价法 needs a 总价合同.
        [InlineData(">总价合同<", ">单价合同<", "合同类型（CZ03020073）")]
        // From C-Ver3.23 the CP26 method needs the 技术标澄清重点事项 table filled.
        [InlineData("数据表代码=\"CZ03020099\"", "数据表代码=\"CZ03020098\"", "数据表【技术标澄清重点事项（CZ03020099）】内容不可为空")]
        // The tender and its bill must name the same 标段.
        [InlineData(">某公园绿化工程<", ">某公园绿化工程二期<", "与【招标工程量清单XML数据文件】中的【工程名称（某公园绿化工程）】不一致")]
        public void TenderMistakeIsRefused(string oldText, string newText, string message)
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("yuanlin/czb", Id + ".CZB", "施工电子招标正文/" + Id + "ZB.xml", oldText, newText));

            Assert.Equal("B002", check.FileVerify());
            Assert.Contains(message, check.LogMsg);
        }

        /// <summary>A bid that disagrees with the tender it is unpacked against is refused by CheckXmyzx.</summary>
        [Theory]
        // The 标段号 of the tender differs from the bid's.
        [InlineData("ctb", "数据项代码=\"CZ03000002\" 数据项名称=\"标段号\">001<", "数据项代码=\"CZ03000002\" 数据项名称=\"标段号\">002<", "数据项【标段号CT03000002（001）】 与选入的招标文件下数据项【标段号CZ03000002（002）】不一致")]
        [InlineData("ctb-js", "数据项代码=\"CZ03000002\" 数据项名称=\"标段号\">001<", "数据项代码=\"CZ03000002\" 数据项名称=\"标段号\">002<", "数据项【标段号CT03000002（001）】 与选入的招标文件下数据项【标段号CZ03000002（002）】不一致")]
        // A bid may only be made against a tender of its own 标准文本版本号.
        [InlineData("ctb", "标准文本版本号=\"C-Ver3.23-2021\"", "标准文本版本号=\"C-Ver3.22-2021\"", "选入招标文件的标准文本版本号（C-Ver3.22-2021）不在当前投标文件（C-Ver3.23-2021）允许的版本号内")]
        // Without 澄清低价法 in the tender, the bid names no 投标文件类型.
        [InlineData("ctb", ">是</数据项子目>", ">否</数据项子目>", "数据项【投标文件类型（CT03000042）】不填")]
        public void BidDisagreeingWithItsTenderIsRefused(string folder, string oldText, string newText, string message)
        {
            string tender = Packages.Zip("yuanlin/czb", Id + ".CZB", "施工电子招标正文/" + Id + "ZB.xml", oldText, newText);
            CheckEbidFile check = Packages.Open(Bid(folder));

            Assert.Equal("B002", check.FileUnPack(tender));
            Assert.Contains(message, check.LogMsg);
        }

        [Fact]
        public void CommercialBidWithAWrongUpperCaseTotalIsRefused()
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("yuanlin/ctb-sw", Id + ".CTB", "ctb-sw/施工电子投标正文/" + Id + "TB.xml", ">零元整<", ">壹元整<"));

            Assert.Equal("B002", check.FileUnPack(Tender()));
            Assert.Contains("数据项【大写（CT03030037）】检验失败", check.LogMsg);
        }

        [Fact]
        public void PrequalificationScoresMustAddUp()
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("yuanlin/czy", Id + ".CZY", "施工电子资格预审正文/" + Id + "ZY.xml", ">100<", ">90<"));

            Assert.Equal("B002", check.FileVerify());
            Assert.Contains("【分值上限（CY0303013404）】该项值总和应为100，当前值总和为90", check.LogMsg);
        }
    }
}
