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

        /// <summary>A tender with one mistake is refused with the rule's own message.</summary>
        [Theory]
        // An empty required item (the data-template config).
        [InlineData("数据项代码=\"CZ04000002\" 数据项名称=\"标段号\">001<", "数据项代码=\"CZ04000002\" 数据项名称=\"标段号\"><", "数据项【标段号（CZ04000002）】检验失败")]
        // 有担保的澄清低价法 does not identify abnormally low prices.
        [InlineData("数据项名称=\"是否启用潜在异常低价识别\">否<", "数据项名称=\"是否启用潜在异常低价识别\">是<", "数据项【是否启用潜在异常低价识别（CZ04010153）】检验失败")]
        // One of the 主要单位工程一览表 needs a row.
        [InlineData("数据表代码=\"CZ04080113\"", "数据表代码=\"CZ04080112\"", "其中一张表中至少需要一行数据")]
        // The CP34 analysis table names only the review methods of the method's own table.
        [InlineData("形式性评审", "打分评审", "在招标人初步分析表中未找到评审方法为“打分评审”的评审标准")]
        public void TenderMistakeIsRefused(string oldText, string newText, string message)
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("shuili/czb", Id + ".CZB", "施工电子招标正文/" + Id + "ZB.xml", oldText, newText));

            Assert.Equal("B002", check.FileVerify());
            Assert.Contains(message, check.LogMsg);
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

        /// <summary>A bid with one mistake of its own is refused, whichever step finds it.</summary>
        [Theory]
        // The bid bill must keep every line of the tender bill (QDCheckForNewSL.CheckZBVsTB).
        [InlineData("ctb", "工程量清单/" + Id + "TBQD.xml", "<工程名称>某河道整治工程<", "<工程名称>某河道整治工程二期<", "该文件中以下内容与招标工程量清单文件不一致")]
        // The total in words must spell the total.
        [InlineData("ctb", "施工电子投标正文/" + Id + "TB.xml", ">零元整<", ">壹元整<", "数据项【大写（CT04030037）】检验失败")]
        [InlineData("ctb-sw", "施工电子投标正文/" + Id + "TB.xml", ">零元整<", ">壹元整<", "数据项【大写（CT04030037）】检验失败")]
        // The project team needs a 技术负责人.
        [InlineData("ctb", "施工电子投标正文/" + Id + "TB.xml", ">技术负责人<", ">施工员<", "【职务（CT0402002301）】检验失败")]
        public void BidMistakeIsRefused(string folder, string file, string oldText, string newText, string message)
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("shuili/" + folder, Id + ".CTB", folder + "/" + file, oldText, newText));

            Assert.Equal("B002", check.FileUnPack(Tender()));
            Assert.Contains(message, check.LogMsg);
        }

        [Fact]
        public void PrequalificationScoresMustAddUp()
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("shuili/czy", Id + ".CZY", "施工电子资格预审正文/" + Id + "ZY.xml", ">100<", ">90<"));

            Assert.Equal("B002", check.FileVerify());
            Assert.Contains("数据列【分值上限（CY0403012304）】该项值总和应为100，当前总和为：90", check.LogMsg);
        }
    }
}
