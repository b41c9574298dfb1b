/*
 * Runs design tender and bid packages through CheckEbidFile the way the client does. Packages.Zip
 * builds a package from a sample folder, optionally editing its main data file first, and
 * Packages.Open returns the checker for that package. A tender goes through FileVerify, and a bid
 * goes through FileUnPack against its tender and then FilePack. Results are "000" or B002, with
 * signers in LstSigner, documents in LstDoc and the reasons in LogMsg.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    /// <summary>
    /// Design packages (.BZB/.BTB): 设计通用 at B-Ver1.15-2020 (CheckOtherBussinessSJ) and 设计建筑师负责制 at
    /// B-Ver2.2-2025 (CheckOtherBussinessSJForJzs), run as the client does.
    /// </summary>
    public class DesignTests
    {
        private const string Tender = "2501SJ0001001.BZB";
        private const string Bid = "2501SJ0001001.BTB";

        [Theory]
        [InlineData("sheji/bzb")]
        [InlineData("sheji/bzb-jzs")]
        public void VerifyTender(string folder)
        {
            // Both the general and the architect tender must pass. The agency appears as the
            // signing method, and the project lead is listed under the agency.
            var check = Packages.Open(Packages.Zip(folder, Tender));
            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SigningMethod\":\"招标代理机构\"", check.LstSigner);
            // 有招标代理机构时，招标项目负责人关联到代理机构
            Assert.Contains("\"SignerName\":\"王五\",\"SignerCode\":\"310101198001010011\",\"AffiliatedCompanyName\":\"上海某某招标代理有限公司\"", check.LstSigner);
            Assert.Contains("2501SJ0001001ZB.xml", check.LstDoc);
        }

        [Theory]
        [InlineData("sheji/btb", "sheji/bzb")]
        [InlineData("sheji/btb-jzs", "sheji/bzb-jzs")]
        public void UnpackBidAgainstTenderThenPack(string bidFolder, string tenderFolder)
        {
            var check = Packages.Open(Packages.Zip(bidFolder, Bid));
            // FileUnPack takes the tender package the bid was made for. FilePack then packs the
            // documents listed in LstDoc and writes SignPackageName, a zip whose body folder holds
            // the bid XML.
            Assert.Equal("000", check.FileUnPack(Packages.Zip(tenderFolder, Tender)));
            Assert.Contains("\"SignerName\":\"钱七\",\"SignerCode\":\"310104198501010033\",\"AffiliatedCompanyName\":\"上海某某建筑设计研究院有限公司\"", check.LstSigner);

            Assert.Equal("000", check.FilePack(check.LstDoc));
            string unzipped = Packages.NewDir();
            ZipFile.ExtractToDirectory(check.SignPackageName, unzipped);
            Assert.True(File.Exists(Path.Combine(unzipped, "设计电子投标正文", "2501SJ0001001TB.xml")));
        }

        [Theory]
        // 技术标否决投标评审表：评审标准须与应用文本一致
        [InlineData("BP01000104", 0, "投标文件格式有误。", "条款号为“1（1）”的评审标准“投标文件格式有误。”与应用文本中对应评审标准")]
        // 技术标评分细则（有效投标人大于5家）：细分项分值之和须等于该评审因素的分值
        [InlineData("BP01000208", 1, "20", "评审因素为“建筑总体设计”的下所有评审因素细分项的分值上限之和（20）应等于应用文本中该类评审因素的分值上限（26）")]
        // 技术标评分细则（有效投标人小于等于5家）：分值下限之和为40
        [InlineData("BP01000504", 6, "2", "所有评审因素分值下限{BP01000504}之和（41）应为40")]
        // 商务标评分细则：信用得分与应用文本比对
        [InlineData("BP01000405", 5, "4", "评审因素为“信用得分”的评审标准的评审因素分值上限“4”与应用文本中对应评审标准的评审因素分值上限“5”不一致")]
        public void GeneralTenderRejectsAnEvaluationTableThatDiffersFromTheText(string column, int row, string value, string message)
        {
            // EditPbbf edits the content of item BZ01020074, and SetColumn puts one value into the
            // given column and row. Each case breaks one rule, for example detail scores summing
            // to 20 against the factor's 26, or lower limits summing to 41 instead of 40.
            string package = Packages.Zip("sheji/bzb", Tender, root => Packages.EditPbbf(root, "BZ01020074", p => Packages.SetColumn(p, column, row, value)));
            var check = Packages.Open(package);
            Assert.Equal("B002", check.FileVerify());
            Assert.Contains(message, check.LogMsg);
        }

        [Fact]
        public void TenderRejectsAQualificationGradeAndABimListLeftEmpty()
        {
            string package = Packages.Zip("sheji/bzb", Tender, root =>
            {
                // Sets the grade to 乙级, which fails the qualification standard. It also sets
                // BZ01020078 to 是 and adds an empty BIM list table, which that answer makes
                // required.
                Packages.SetColumn(root, "BZ0101002808", 0, "乙级");
                Packages.SetItem(root, "BZ01020078", "是");
                root.Element("正文").Add(new XElement("数据表子目", new XAttribute("数据表代码", "BZ01050099"), new XAttribute("数据表名称", "BIM应用项清单")));
            });
            var check = Packages.Open(package);
            Assert.Equal("B002", check.FileVerify());
            Assert.Contains("【等级（BZ0101002808）】对应关系不符合企业资质标准", check.LogMsg);
            Assert.Contains("数据表【BIM应用项清单（BZ01050099）】校验不通过：若{BZ01020078}为“是”，则该表必填。", check.LogMsg);
        }

        [Fact]
        public void ArchitectTenderChecksItsOwnScoringTables()
        {
            // B-02 goes through BidScoringRuleHelper: 技术标分值上限之和须在40至50之间
            string package = Packages.Zip("sheji/bzb-jzs", Tender, root => Packages.EditPbbf(root, "BZ02020095", p => Packages.SetColumn(p, "BP02000905", 0, "14")));
            var check = Packages.Open(package);
            Assert.Equal("B002", check.FileVerify());
            Assert.Contains("所有评审因素分值上限{BP02000905}之和（52）应大于等于40，小于等于50", check.LogMsg);
            Assert.Contains("建筑师团队综合评估法技术标评分细则（BP020009）", check.LogMsg);
        }

        [Theory]
        [InlineData("sheji/bzb", "BZ01")]
        [InlineData("sheji/bzb-jzs", "BZ02")]
        public void TenderNamingTwoTenderersListsBoth(string folder, string prefix)
        {
            string package = Packages.Zip(folder, Tender, root =>
            {
                // Two names and two codes, comma separated in matching order, must yield a signer
                // entry for the second tenderer as well.
                Packages.SetItem(root, prefix + "000006", "上海某某置业有限公司,上海某某城投有限公司");
                Packages.SetItem(root, prefix + "000007", "913101150000000001,91310115000000009X");
            });
            var check = Packages.Open(package);
            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SignerName\":\"上海某某城投有限公司\",\"SignerCode\":\"91310115000000009X\"", check.LstSigner);
        }

        [Theory]
        // 设计方案综合评估法：评分细则为 BP020011、BP020012（tests/data/sheji/pbbf-sjfa.xml）
        [InlineData("8", "000", "")]
        [InlineData("十", "B002", "数据列【评审因素分值上限（BP02001105）】检验失败")]
        public void DesignPlanTenderIsCheckedByItsOwnTables(string firstUpperLimit, string code, string message)
        {
            // Loads the design-plan scoring tables and puts them in place of the evaluation
            // content. The value 8 passes, while 十 fails the decimal column; for the passing case
            // the message is empty, so the Contains check always holds.
            XElement plan = XElement.Load(Path.Combine(Packages.DataDir, "sheji", "pbbf-sjfa.xml"));
            Packages.SetColumn(plan, "BP02001105", 0, firstUpperLimit);
            string package = Packages.Zip("sheji/bzb-jzs", Tender, root => Packages.EditPbbf(root, "BZ02020095", p => p.ReplaceNodes(plan.Elements())));
            var check = Packages.Open(package);
            Assert.Equal(code, check.FileVerify());
            Assert.Contains(message, check.LogMsg);
        }

        [Fact]
        public void BidWhoseSectionDiffersFromItsTenderIsRejected()
        {
            // The bid's section BT01000002 is set to 002 while the tender's stays 001, so
            // FileUnPack rejects the pair.
            string bid = Packages.Zip("sheji/btb", "2501SJ0001002.BTB", root => Packages.SetItem(root, "BT01000002", "002"), "2501SJ0001001", "2501SJ0001002");
            var check = Packages.Open(bid);
            Assert.Equal("B002", check.FileUnPack(Packages.Zip("sheji/bzb", Tender)));
            Assert.Contains("数据项【标段号BT01000002（002）】 与选入的招标文件下数据项【标段号BZ01000002（001）】不一致", check.LogMsg);
        }

        [Fact]
        public void ArchitectBidAgainstAGeneralTenderIsRejectedForItsVersion()
        {
            // An architect bid at B-Ver2.2-2025 lists only that version as allowed, so the general
            // tender at B-Ver1.15-2020 is rejected.
            var check = Packages.Open(Packages.Zip("sheji/btb-jzs", Bid));
            Assert.Equal("B002", check.FileUnPack(Packages.Zip("sheji/bzb", Tender)));
            Assert.Contains("选入招标文件的标准文本版本号（B-Ver1.15-2020）不在当前投标文件（B-Ver2.2-2025）允许的版本号内（B-Ver2.2-2025）", check.LogMsg);
        }
    }
}
