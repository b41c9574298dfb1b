/*
 * Exercises the checker on general construction packages. A tender (CZB), a prequalification
 * document (CZY) and an application (CYS) must verify with "000". A bid (CTB) must unpack against
 * the tender and repack into a signed file that exists on disk. Rule tests swap one text in one
 * XML file before packing and expect "B002" with a message naming the failing item. Tests that
 * change the bid's section number copy the bid folder, edit and rename it, then zip the folder.
 * The last test calls CheckQdwj directly on bill files and uses a fresh checker for each call, so
 * LogMsg holds that run only.
 */
using System.IO;
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    /// <summary>
    /// 施工通用（C-Ver5.16-2021，清单 Ver1.1-2024）：核验招标文件、资格预审文件、资格预审申请文件，按招标文件解包投标文件、封包，校验数据模版清单。
    /// </summary>
    public class TongyongTests
    {
        /// <summary>
        /// The section number is appended to this prefix to form file and package names; for
        /// example "2501TY0001" + "001" gives 2501TY0001001.
        /// </summary>
        private const string Bjbh = "2501TY0001";
        private const string Tender = "2501TY0001001.CZB";

        /// <summary>投标文件的投标保证金金额、有效期与是否为投标保函（否），及填上金额、有效期、改为“是”。</summary>
        private const string NoGuarantee = "数据项名称=\"投标保证金-金额\"></数据项子目>\n"
            + "    <数据项子目 章节序号=\"1\" 数据项代码=\"CT05010040\" 数据项名称=\"投标保证金-有效期\"></数据项子目>\n"
            + "    <数据项子目 章节序号=\"1\" 数据项代码=\"CT05010041\" 数据项名称=\"是否为投标保函\">否<";
        private const string Guarantee = "数据项名称=\"投标保证金-金额\">2</数据项子目>\n"
            + "    <数据项子目 章节序号=\"1\" 数据项代码=\"CT05010040\" 数据项名称=\"投标保证金-有效期\">90</数据项子目>\n"
            + "    <数据项子目 章节序号=\"1\" 数据项代码=\"CT05010041\" 数据项名称=\"是否为投标保函\">是<";

        /// <summary>招标清单最后一张表之后加一张分部分项工程量清单与计价表，其一行的合价（7）不等于工程量（2）乘综合单价（3）。</summary>
        private const string BillEnd = "</数据表子目>\n  </正文>";
        private const string BillWithWrongItem = "</数据表子目>\n"
            + "    <数据表子目 数据表代码=\"QD050019\" 数据表名称=\"分部分项工程量清单与计价表\">\n"
            + "      <数据行子目 行排序号=\"1\">\n"
            + "        <数据列子目 数据列代码=\"QD05001901\" 数据列名称=\"GUID\">3f2b8c1e-0d6a-4c51-9b7e-2a1d4e5f6a02</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD05001907\" 数据列名称=\"计量单位\">m3</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD05001908\" 数据列名称=\"工程量\">2</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD05001909\" 数据列名称=\"综合单价\">3</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD05001910\" 数据列名称=\"合价\">7</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD05001911\" 数据列名称=\"其中：人工费\"></数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD05001912\" 数据列名称=\"其中：暂估价\">0</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD05001914\" 数据列名称=\"父级GUID\"></数据列子目>\n"
            + "      </数据行子目>\n"
            + "    </数据表子目>\n  </正文>";

        /// <summary>招标清单最后一张表之后加一行分部分项清单（项目编码 010101001001）及其单价分析表行，分析表行的项目编码（…002）与所对清单项的不同。</summary>
        private const string BillWithAnalysisOfAnotherItem = "</数据表子目>\n"
            + "    <数据表子目 数据表代码=\"QD050019\" 数据表名称=\"分部分项工程量清单与计价表\"><数据行子目 行排序号=\"1\">"
            + "<数据列子目 数据列代码=\"QD05001901\" 数据列名称=\"GUID\">3f2b8c1e-0d6a-4c51-9b7e-2a1d4e5f6a02</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05001903\" 数据列名称=\"项目编码\">010101001001</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05001904\" 数据列名称=\"项目名称\">挖一般土方</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05001907\" 数据列名称=\"计量单位\">m3</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05001908\" 数据列名称=\"工程量\">2</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05001909\" 数据列名称=\"综合单价\">0</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05001910\" 数据列名称=\"合价\">0</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05001911\" 数据列名称=\"其中：人工费\"></数据列子目>"
            + "<数据列子目 数据列代码=\"QD05001912\" 数据列名称=\"其中：暂估价\">0</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05001914\" 数据列名称=\"父级GUID\"></数据列子目></数据行子目></数据表子目>\n"
            + "    <数据表子目 数据表代码=\"QD050033\" 数据表名称=\"工程量清单单价分析表\"><数据行子目 行排序号=\"1\">"
            + "<数据列子目 数据列代码=\"QD05003301\" 数据列名称=\"GUID\">3f2b8c1e-0d6a-4c51-9b7e-2a1d4e5f6a03</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05003303\" 数据列名称=\"项目编码\">010101001002</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05003304\" 数据列名称=\"项目名称\">挖一般土方</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05003305\" 数据列名称=\"人工费\">0</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05003306\" 数据列名称=\"材料费\">0</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05003308\" 数据列名称=\"其他费用\">0</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05003309\" 数据列名称=\"其他费用\">0</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05003310\" 数据列名称=\"其他费用\">0</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05003311\" 数据列名称=\"其他费用\">0</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05003312\" 数据列名称=\"综合单价\">0</数据列子目>"
            + "<数据列子目 数据列代码=\"QD05003313\" 数据列名称=\"对应清单项的GUID\">3f2b8c1e-0d6a-4c51-9b7e-2a1d4e5f6a02</数据列子目></数据行子目></数据表子目>\n  </正文>";

        /// <summary>评标办法的技术标评审方式（票决制）与其后的票决制详细评审表。</summary>
        private const string VotingTable = "票决制</数据项子目><数据表子目 数据表代码=\"CP180010\" 数据表名称=\"技术标详细评审表（票决制）\"><数据行子目 行排序号=\"1\">"
            + "<数据列子目 数据列代码=\"CP18001001\" 数据列名称=\"评审因素\">施工方案</数据列子目></数据行子目></数据表子目>";

        /// <summary>投标文件附件表，及其一行序号“x”、文件格式“exe”。</summary>
        private const string NoAttachment = "数据表代码=\"CT05040037\" 数据表名称=\"投标文件附件\"/>";
        private const string ExeAttachment = "数据表代码=\"CT05040037\" 数据表名称=\"投标文件附件\"><数据行子目 行排序号=\"1\">"
            + "<数据列子目 数据列代码=\"CT0504003701\" 数据列名称=\"序号\">x</数据列子目>"
            + "<数据列子目 数据列代码=\"CT0504003702\" 数据列名称=\"文件名称\">说明</数据列子目>"
            + "<数据列子目 数据列代码=\"CT0504003703\" 数据列名称=\"文件格式\">exe</数据列子目></数据行子目></数据表子目>";

        [Fact]
        public void TenderVerifies()
        {
            // The unedited tender must verify, list its signer and include its bill in LstDoc.
            CheckEbidFile check = Packages.Open(Packages.Zip("tongyong/czb", Tender));
            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SignerName\":\"张三\"", check.LstSigner);
            Assert.Contains("\"SigningMethod\":\"招标项目负责人\"", check.LstSigner);
            Assert.Contains("2501TY0001001ZBQD.xml", check.LstDoc);
        }

        [Fact]
        public void BidUnpacksAgainstItsTenderAndRepacks()
        {
            string tender = Packages.Zip("tongyong/czb", Tender);
            CheckEbidFile check = Packages.Open(Packages.Zip("tongyong/ctb", "2501TY0001001.CTB"));
            // The tender package path is given to FileUnPack; the bid was opened first.
            Assert.Equal("000", check.FileUnPack(tender));
            Assert.Contains("\"SigningMethod\":\"上海某某建筑工程有限公司法定代表人\"", check.LstSigner);
            Assert.Contains("\"SignerName\":\"赵六\"", check.LstSigner);

            // Packs the documents listed by the unpack. The signed file name is built from the
            // section's package name, and the file must exist afterwards.
            Assert.Equal("000", check.FilePack(check.LstDoc));
            Assert.EndsWith("2501TY0001001_Sign.CTB", check.SignPackageName);
            Assert.True(File.Exists(check.SignPackageName));
        }

        [Fact]
        public void PrequalificationAndApplicationVerify()
        {
            // Separate checker objects are used so that each document's signer list is read from
            // its own run.
            CheckEbidFile zy = Packages.Open(Packages.Zip("tongyong/czy", "2501TY0001001.CZY"));
            Assert.Equal("000", zy.FileVerify());
            Assert.Contains("\"SigningMethod\":\"招标项目负责人\"", zy.LstSigner);

            CheckEbidFile ys = Packages.Open(Packages.Zip("tongyong/cys", "2501TY0001001.CYS"));
            Assert.Equal("000", ys.FileVerify());
            Assert.Contains("\"SigningMethod\":\"申请人\"", ys.LstSigner);
        }

        /// <summary>
        /// Each case swaps the find text for the replace text in the package file whose name ends
        /// with fileEnd. Example: swapping VotingTable for "打分制&lt;/数据项子目&gt;" both switches to
        /// scoring and drops the voting table, so the scoring table becomes required.
        /// </summary>
        [Theory]
        // 必填的数据项为空
        [InlineData("ZB.xml", "数据项名称=\"招标人\">上海某某建设发展有限公司<", "数据项名称=\"招标人\"><", "招标人（CZ05000006）")]
        // C-Ver5.8-2021 起，不予受理的投标人不能选“1”
        [InlineData("ZB.xml", "数据项名称=\"不予受理的投标人\"><", "数据项名称=\"不予受理的投标人\">1,2<", "不予受理的投标人（CZ05010038）")]
        // 评标办法：技术标评审方式为打分制时，票决制的详细评审表不填
        [InlineData("ZB.xml", ">票决制<", ">打分制<", "技术标详细评审表（票决制）（CP180010）")]
        // 打分制而没有票决制的详细评审表时，打分制的表仍须填
        [InlineData("ZB.xml", VotingTable, "打分制</数据项子目>", "技术标详细评审表（打分制）（CP180016）")]
        // 票决制而没有票决制的详细评审表时，该表须填
        [InlineData("ZB.xml", VotingTable, "票决制</数据项子目>", "技术标详细评审表（票决制）（CP180010）")]
        // 工程量清单的数据项按清单配置校验
        [InlineData("ZBQD.xml", "数据项名称=\"总价\">100<", "数据项名称=\"总价\">一百<", "总价（QD050018）")]
        // 没有联合体备案时，中标单位持股比例不填
        [InlineData("ZB.xml", "数据项名称=\"中标单位持股比例\"><", "数据项名称=\"中标单位持股比例\">11<", "数据项【中标单位持股比例（CZ05020086）】检验失败")]
        // 经评审的合理低价法/最低价中标法不填投标报价预估
        [InlineData("ZB.xml", "数据项名称=\"投标报价预估\"><", "数据项名称=\"投标报价预估\">1<", "数据项【投标报价预估（CP180017）】检验失败")]
        // 清单表的合价须等于工程量乘综合单价
        [InlineData("ZBQD.xml", BillEnd, BillWithWrongItem, "数据列【合价（QD05001910）】检验失败")]
        // 单价分析表行的项目编码须与其所对清单项的一致
        [InlineData("ZBQD.xml", BillEnd, BillWithAnalysisOfAnotherItem, "数据列【项目编码（QD05003303）】检验失败")]
        public void TenderRuleRejects(string fileEnd, string find, string replace, string message)
        {
            // The message is matched as a fragment, usually the item name and code, so any failure
            // naming that item satisfies it.
            CheckEbidFile check = Packages.Open(Packages.Zip("tongyong/czb", Tender, fileEnd, find, replace));
            Assert.Equal("B002", check.FileVerify());
            Assert.Contains(message, check.LogMsg);
        }

        /// <summary>资格审查方法为合格制时，资格预审合格申请人数量不填。</summary>
        [Fact]
        public void PrequalificationRuleRejects()
        {
            // Entering 9 applicants into the qualified-applicant count is rejected under the
            // pass/fail review method.
            CheckEbidFile check = Packages.Open(Packages.Zip("tongyong/czy", "2501TY0001001.CZY", "ZY.xml",
                "数据项名称=\"资格预审合格申请人数量\"><", "数据项名称=\"资格预审合格申请人数量\">9<"));
            Assert.Equal("B002", check.FileVerify());
            Assert.Contains("数据项【资格预审合格申请人数量（CY05030083）】检验失败", check.LogMsg);
        }

        /// <summary>
        /// bdh sets the section used in file and package names. Only the first case uses 002; the
        /// others keep 001, so only the targeted rule fails.
        /// </summary>
        [Theory]
        // 投标文件的标段号须与选入的招标文件一致
        [InlineData("数据项名称=\"标段号\">001<", "数据项名称=\"标段号\">002<", "002", "数据项【标段号CT05000002（002）】 与选入的招标文件下数据项【标段号CZ05000002（001）】不一致")]
        // 投标报价大写须与小写一致
        [InlineData(">壹佰元整<", ">贰佰元整<", "001", "投标报价（大写）（CT05030036）")]
        // C-Ver5.13-2021 起：招标文件不要求投标保函时，是否为投标保函不能为“是”
        [InlineData(NoGuarantee, Guarantee, "001", "是否为投标保函（CT05010041）")]
        // C-Ver5.13-2021 起：不是投标保函时，投标保证金金额不填
        [InlineData("数据项名称=\"投标保证金-金额\"><", "数据项名称=\"投标保证金-金额\">2<", "001", "数据项【投标保证金-金额（CT05010039）】检验失败")]
        // 投标文件附件表列出的文件须在其他附件资料文件夹中
        [InlineData(NoAttachment, ExeAttachment, "001", "数据表【附件（CT05040037）】中规定的文件【说明.EXE】未在文件夹【其他附件资料文件】中找到")]
        // 项目管理机构须有安全负责人
        [InlineData(">安全负责人<", ">资料员<", "001", "职务（CT0502002301）")]
        public void BidRuleRejects(string find, string replace, string bdh, string message)
        {
            string tender = Packages.Zip("tongyong/czb", Tender);
            // Copy edits TB.xml in a copy of the bid folder and returns that folder, which Rename
            // and ZipDir then work on.
            string bid = Packages.Copy("tongyong/ctb", "TB.xml", find, replace);
            Packages.Rename(bid, Bjbh + "001", Bjbh + bdh);
            CheckEbidFile check = Packages.Open(Packages.ZipDir(bid, Bjbh + bdh + ".CTB"));
            // The tender is always the unedited 001 package, so each bid edit is judged against
            // the same tender.
            Assert.Equal("B002", check.FileUnPack(tender));
            Assert.Contains(message, check.LogMsg);
        }

        /// <summary>附件表的序号只按整数读取、文件名称.文件格式与文件夹中的文件不分大小写比对：序号“x”、文件格式“PDF”而有说明.PDF 的投标文件通过。</summary>
        [Fact]
        public void BidAttachmentInItsFolderIsAccepted()
        {
            string tender = Packages.Zip("tongyong/czb", Tender);
            // Only the format changes, from exe to PDF; the ordinal stays "x".
            string bid = Packages.Copy("tongyong/ctb", "TB.xml", NoAttachment, ExeAttachment.Replace(">exe<", ">PDF<"));
            Directory.CreateDirectory(Path.Combine(bid, "其他附件资料文件"));
            // An empty file is enough to pass, so only the file's name and place are relied on.
            File.WriteAllText(Path.Combine(bid, "其他附件资料文件", "说明.PDF"), "");
            CheckEbidFile check = Packages.Open(Packages.ZipDir(bid, "2501TY0001001.CTB"));
            Assert.Equal("000", check.FileUnPack(tender));
        }

        /// <summary>投标包中的清单也按通用清单的规则校验（CheckOtherForGCLQD）：总价须等于各部分之和。</summary>
        [Fact]
        public void BidBillInThePackageIsChecked()
        {
            string tender = Packages.Zip("tongyong/czb", Tender);
            // Raising the bill total from 100 to 120 makes it differ from the sum of its parts, so
            // the unpack rejects it before any repack.
            CheckEbidFile check = Packages.Open(Packages.Zip("tongyong/ctb", "2501TY0001001.CTB", "TBQD.xml", "数据项名称=\"总价\">100<", "数据项名称=\"总价\">120<"));
            Assert.Equal("B002", check.FileUnPack(tender));
            Assert.Contains("总价（QD050018）", check.LogMsg);
        }

        /// <summary>数据模版清单（Ver1.1-2024）：招标清单单独校验，投标清单按招标清单校验（CheckOtherForGCLQD）。</summary>
        [Fact]
        public void BillChecksAgainstTheTenderBill()
        {
            // Scratch folder for the bill files. The names match those used inside packages.
            string dir = Packages.NewDir();
            string zbqd = Path.Combine(dir, "2501TY0001001ZBQD.xml");
            string tbqd = Path.Combine(dir, "2501TY0001001TBQD.xml");
            // The tender bill is copied unchanged. The bid bill's text is kept in tbText so that
            // each later case rewrites the file from the original, with one edit at a time.
            File.Copy(Path.Combine(Packages.DataDir, "tongyong", "czb", "工程量清单", "2501TY0001001ZBQD.xml"), zbqd);
            string tbText = File.ReadAllText(Path.Combine(Packages.DataDir, "tongyong", "ctb", "工程量清单", "2501TY0001001TBQD.xml"));
            File.WriteAllText(tbqd, tbText);

            // true marks a tender bill checked on its own. The bid call passes false plus the
            // tender bill path to compare against; the version strings are the same in every call.
            Assert.Equal("000", new CheckEbidFile().CheckQdwj(zbqd, "Ver1.1-2024", true, "C-Ver5.16-2021", "C-05-Ver1.1-2021"));
            Assert.Equal("000", new CheckEbidFile().CheckQdwj(tbqd, "Ver1.1-2024", false, "C-Ver5.16-2021", "C-05-Ver1.1-2021", zbqd));

            // 总价须等于分部分项、措施项目与其他项目之和
            File.WriteAllText(tbqd, tbText.Replace("数据项名称=\"总价\">100<", "数据项名称=\"总价\">120<"));
            // A new checker is used so that LogMsg holds only this run. The parts still sum to 100
            // while the total reads 120.
            CheckEbidFile check = new CheckEbidFile();
            Assert.Equal("B002", check.CheckQdwj(tbqd, "Ver1.1-2024", false, "C-Ver5.16-2021", "C-05-Ver1.1-2021", zbqd));
            Assert.Contains("总价（QD050018）", check.LogMsg);

            // 措施项目合计须等于明细之和
            File.WriteAllText(tbqd, tbText.Replace("数据列名称=\"金额\">100<", "数据列名称=\"金额\">80<"));
            // Lowering one measure amount from 100 to 80 leaves the stated subtotal at its old
            // value, so QD050007 no longer equals the sum of its rows.
            check = new CheckEbidFile();
            Assert.Equal("B002", check.CheckQdwj(tbqd, "Ver1.1-2024", false, "C-Ver5.16-2021", "C-05-Ver1.1-2021", zbqd));
            Assert.Contains("单价措施项目费合计（QD050007）", check.LogMsg);
        }
    }
}
