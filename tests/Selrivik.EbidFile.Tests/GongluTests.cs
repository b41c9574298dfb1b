/*
 * Runs the checker over two highway package sets, maintenance (GY) and construction (GL). In each
 * set the tender package must verify with "000", and the bid package must unpack against that
 * tender and then repack into a signed package. Each rule test builds a package from the test data
 * with one text in one XML file swapped for another, then expects code "B002" and a given message
 * in LogMsg. The bid theories can edit the bid, the tender or neither; a null file and texts leave
 * that side as it is. Verify and Unpack return the opened checker so that its log and lists can be
 * asserted after the call.
 */
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    /// <summary>
    /// 公路养护（C-Ver2.9-2020，CheckOtherBussinessSgForGLYH）与公路（C-Ver7.5-2022，CheckOtherBussinessSgForGL）的施工招标、投标文件：
    /// 校验招标文件，投标文件对照招标文件拆包，拆包后封包。
    /// </summary>
    public class GongluTests
    {
        /// <summary>
        /// Paths of the XML documents inside a package, relative to its root folder; they are
        /// passed as the file argument so an edit lands in the right document. ZB and ZBQD sit in
        /// the tender package, TB and TBQD in the bid package; GY and GL pick the set.
        /// </summary>
        private const string GlyhZb = "施工电子招标正文/2501GY0001001ZB.xml";
        private const string GlyhZbqd = "工程量清单/2501GY0001001ZBQD.xml";
        private const string GlyhTb = "施工电子投标正文/2501GY0001001TB.xml";
        private const string GlyhTbqd = "工程量清单/2501GY0001001TBQD.xml";
        private const string GlZb = "施工电子招标正文/2501GL0001001ZB.xml";
        private const string GlZbqd = "工程量清单/2501GL0001001ZBQD.xml";
        private const string GlTbqd = "工程量清单/2501GL0001001TBQD.xml";
        private const string GlTb = "施工电子投标正文/2501GL0001001TB.xml";

        /// <summary>清单第100章表的最后一行之后，与加在其后的一行（GUID …0002，101-2 竣工文件，金额 0）。</summary>
        private const string LastRow = "</数据行子目>\n    </数据表子目>";
        /// <summary>
        /// The GY row uses QD020014xx column codes and the GL row uses QD070014xx. Both carry the
        /// same GUID ending 0002, so adding the row to only one bill triggers the GUID-mismatch
        /// message in whichever direction was edited.
        /// </summary>
        private const string GlyhExtraRow = "</数据行子目>\n      <数据行子目 行排序号=\"2\">\n"
            + "        <数据列子目 数据列代码=\"QD02001401\" 数据列名称=\"GUID\">6f1c2a9e-0c55-4f0e-9a51-5b3b1d7e0002</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD02001402\" 数据列名称=\"子目号\">101-2</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD02001403\" 数据列名称=\"子目名称\">竣工文件</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD02001404\" 数据列名称=\"单位\">总额</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD02001405\" 数据列名称=\"数量\">1</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD02001406\" 数据列名称=\"单价\">0</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD02001407\" 数据列名称=\"合价\">0</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD02001408\" 数据列名称=\"所对父行的GUID\"></数据列子目>\n"
            + "      </数据行子目>\n    </数据表子目>";
        private const string GlExtraRow = "</数据行子目>\n      <数据行子目 行排序号=\"2\">\n"
            + "        <数据列子目 数据列代码=\"QD07001401\" 数据列名称=\"GUID\">6f1c2a9e-0c55-4f0e-9a51-5b3b1d7e0002</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD07001402\" 数据列名称=\"子目号\">101-2</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD07001403\" 数据列名称=\"子目名称\">竣工文件</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD07001404\" 数据列名称=\"单位\">总额</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD07001405\" 数据列名称=\"数量\">1</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD07001406\" 数据列名称=\"单价\">0</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD07001407\" 数据列名称=\"合价\">0</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD07001408\" 数据列名称=\"所对父行的GUID\"></数据列子目>\n"
            + "      </数据行子目>\n    </数据表子目>";

        /// <summary>公路招标文件的附件表，及其一行文件格式“exe”。</summary>
        private const string GlNoAttachment = "数据表代码=\"CZ07110114\" 数据表名称=\"附件\"/>";
        private const string GlExeAttachment = "数据表代码=\"CZ07110114\" 数据表名称=\"附件\"><数据行子目 行排序号=\"1\">"
            + "<数据列子目 数据列代码=\"CZ0711011401\" 数据列名称=\"序号\">1</数据列子目>"
            + "<数据列子目 数据列代码=\"CZ0711011402\" 数据列名称=\"文件名称\">说明</数据列子目>"
            + "<数据列子目 数据列代码=\"CZ0711011403\" 数据列名称=\"文件格式\">exe</数据列子目></数据行子目></数据表子目>";

        /// <summary>公路清单第100章表之后加一张第200章表（招标清单没有）。</summary>
        private const string GlRoadTable = "</数据行子目>\n    </数据表子目>\n"
            + "    <数据表子目 数据表代码=\"QD070015\" 数据表名称=\"第200章 路基\">\n"
            + "      <数据行子目 行排序号=\"1\">\n"
            + "        <数据列子目 数据列代码=\"QD07001501\" 数据列名称=\"GUID\">6f1c2a9e-0c55-4f0e-9a51-5b3b1d7e0003</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD07001504\" 数据列名称=\"单位\">m3</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD07001505\" 数据列名称=\"数量\">10</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD07001506\" 数据列名称=\"单价\">5</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD07001507\" 数据列名称=\"合价\">50</数据列子目>\n"
            + "        <数据列子目 数据列代码=\"QD07001508\" 数据列名称=\"所对父行的GUID\"></数据列子目>\n"
            + "      </数据行子目>\n    </数据表子目>";

        /// <summary>
        /// Returns the code through out so that the caller keeps the checker and can still read
        /// LogMsg, LstSigner and LstDoc filled during FileVerify.
        /// </summary>
        private static CheckEbidFile Verify(string package, out string code)
        {
            CheckEbidFile check = Packages.Open(package);
            code = check.FileVerify();
            return check;
        }

        /// <summary>
        /// The bid package is opened and the tender package path goes to FileUnPack; swapping the
        /// two arguments would unpack the wrong way round.
        /// </summary>
        private static CheckEbidFile Unpack(string bid, string tender, out string code)
        {
            CheckEbidFile check = Packages.Open(bid);
            code = check.FileUnPack(tender);
            return check;
        }

        /// <summary>
        /// Must follow a successful unpack, because it feeds the LstDoc list that the unpack filled
        /// back into FilePack. A pass needs "000", a non-empty hash and a package name ending in
        /// _Sign.CTB.
        /// </summary>
        private static void AssertPacks(CheckEbidFile check)
        {
            Assert.Equal("000", check.FilePack(check.LstDoc));
            Assert.False(string.IsNullOrEmpty(check.SignPackageHash));
            Assert.EndsWith("_Sign.CTB", check.SignPackageName);
        }

        #region 公路养护

        [Fact]
        public void GlyhTenderVerifies()
        {
            string code;
            // The two-argument Zip builds the package from the data folder with no edit.
            CheckEbidFile check = Verify(Packages.Zip("gonglu-yanghu/czb", "2501GY0001001.CZB"), out code);

            // LogMsg is passed as the failure message, so a broken package shows the checker's own
            // log in the test output.
            Assert.True(code == "000", check.LogMsg);
            // LstSigner is matched as text, so these asserts depend on its exact quoting and field
            // names.
            Assert.Contains("\"SigningMethod\":\"招标人\"", check.LstSigner);
            Assert.Contains("\"SignerName\":\"李四\"", check.LstSigner);
            Assert.Contains("2501GY0001001ZBQD.xml", check.LstDoc);
        }

        [Fact]
        public void GlyhBidUnpacksAgainstItsTenderAndRepacks()
        {
            string code;
            // Bid package first, tender package second; both are built unedited.
            CheckEbidFile check = Unpack(Packages.Zip("gonglu-yanghu/ctb", "2501GY0001001.CTB"), Packages.Zip("gonglu-yanghu/czb", "2501GY0001001.CZB"), out code);

            Assert.True(code == "000", check.LogMsg);
            Assert.Contains("\"SigningMethod\":\"上海某路桥养护工程有限公司法定代表人\"", check.LstSigner);
            Assert.Contains("\"SignerName\":\"赵六\"", check.LstSigner);
            AssertPacks(check);
        }

        /// <summary>招标文件：V26 评标办法编号、V29 投标保证金上限（仅 2.9）、2.2 起招标清单也须有暂列金额、配置的必填项；有招标代理机构时其信用代码等必填、CZ02020051 为“是”时 CZ02020052 须为 1、V21 条件必填项。</summary>
        [Theory]
        [InlineData(GlyhZb, ">CP10<", ">CP09<", "数据项【评标办法编号（CZ02030125）】的值（CP09）应与{CZ02030054}中定义的评标办法保持一致（CP10）。")]
        [InlineData(GlyhZb, "数据项名称=\"投标保证金\">2<", "数据项名称=\"投标保证金\">2.5<", "数据项【投标保证金（CZ02010040）】检验失败")]
        [InlineData(GlyhZbqd, ">5000<", "><", "数据项【暂列金额（不含计日工总额）-金额（元）（QD020012）】检验失败")]
        [InlineData(GlyhZb, "数据项名称=\"招标人\">上海某公路养护管理有限公司<", "数据项名称=\"招标人\"><", "数据项【招标人（CZ02000002）】检验失败，数据格式：需必填")]
        [InlineData(GlyhZb, "数据项名称=\"招标代理机构\"><", "数据项名称=\"招标代理机构\">上海某招标代理有限公司<", "数据项【招标代理机构统一社会信用代码（CZ02000005）】检验失败，数据格式：需必填")]
        [InlineData(GlyhZb, "</正文>", "<数据项子目 数据项代码=\"CZ02020051\" 数据项名称=\"CZ02020051\">是</数据项子目></正文>", "数据项【投标限价（CZ02020052）】检验失败，数据格式：需必填")]
        [InlineData(GlyhZb, "</正文>", "<数据项子目 数据项代码=\"CZ02040112\" 数据项名称=\"CZ02040112\">仲裁</数据项子目></正文>", "数据项【CZ02040112为“仲裁”时需必填的数据项（CZ02040113）】检验失败，数据格式：需必填")]
        public void GlyhTenderRuleRejects(string file, string oldText, string newText, string expected)
        {
            string code;
            // Example from the cases: putting a name into the empty agent field makes the agent's
            // credit code required, so the error names CZ02000005 and not the agent field. The
            // cases that replace </正文> append one item at the end of the body; setting CZ02020051
            // to 是 then makes CZ02020052 required.
            CheckEbidFile check = Verify(Packages.Zip("gonglu-yanghu/czb", "2501GY0001001.CZB", file, oldText, newText), out code);

            // "B002" is the rejection code here. Each case also checks its message, so the test
            // fails if a different rule rejects the package.
            Assert.Equal("B002", code);
            Assert.Contains(expected, check.LogMsg);
        }

        /// <summary>投标文件对照招标文件：保函与招标文件的投标保证金要求、投标清单与招标清单、清单的金额计算。</summary>
        [Theory]
        [InlineData(null, null, null, GlyhZb, "数据项名称=\"是否要求投标保证金\">是<", "数据项名称=\"是否要求投标保证金\">否<", "数据项【是否为投标保函（CT02010020）】的值为“否”。")]
        [InlineData(GlyhTb, "数据项名称=\"是否为投标保函\">是<", "数据项名称=\"是否为投标保函\">否<", null, null, null, "数据项【投标保证金-金额（CT02010018）】检验失败")]
        [InlineData(GlyhTbqd, ">保险费<", ">工程保险费<", null, null, null, "子目名称：工程保险费")]
        [InlineData(GlyhTbqd, "QD020012\" 数据项名称=\"暂列金额（不含计日工总额）-金额（元）\">5000<", "QD020012\" 数据项名称=\"暂列金额（不含计日工总额）-金额（元）\">4000<", null, null, null, "的值“4000”与招标工程量清单的值“5000”不一致")]
        [InlineData(GlyhTbqd, "数据列名称=\"合价\">100<", "数据列名称=\"合价\">90<", null, null, null, "数据列【合价（QD02001407）】检验失败")]
        [InlineData(GlyhTbqd, LastRow, GlyhExtraRow, null, null, null, "投标工程量清单数据表【第100章 总则（QD020014）】下的数据列【GUID（QD02001401）】的值“6f1c2a9e-0c55-4f0e-9a51-5b3b1d7e0002”不在对应招标工程量清单数据表下")]
        [InlineData(null, null, null, GlyhZbqd, LastRow, GlyhExtraRow, "招标工程量清单数据表【第100章 总则（QD020014）】下的数据列【GUID（QD02001401）】的值“6f1c2a9e-0c55-4f0e-9a51-5b3b1d7e0002”在对应投标工程量清单数据表下未找到")]
        public void GlyhBidRuleRejects(string bidFile, string bidOld, string bidNew, string tenderFile, string tenderOld, string tenderNew, string expected)
        {
            string code;
            // Example: setting the tender's bid-bond requirement to 否 while the bid still claims a
            // guarantee gives the CT02010018/CT02010020 messages. Changing one 合价 from 100 to 90
            // breaks the bill arithmetic and fails QD02001407.
            CheckEbidFile check = Unpack(Packages.Zip("gonglu-yanghu/ctb", "2501GY0001001.CTB", bidFile, bidOld, bidNew),
                Packages.Zip("gonglu-yanghu/czb", "2501GY0001001.CZB", tenderFile, tenderOld, tenderNew), out code);

            Assert.Equal("B002", code);
            Assert.Contains(expected, check.LogMsg);
        }

        [Fact]
        public void GlyhBidOfAnotherSectionIsRejected()
        {
            // Copy returns a folder path holding the bid with its section number set to 002.
            // Rename then changes the 2501GY0001001 part of file names to 2501GY0001002, so the
            // names agree with that number and only the comparison with the tender's 001 fails.
            string bid = Packages.Copy("gonglu-yanghu/ctb", GlyhTb, "数据项名称=\"标段号\">001<", "数据项名称=\"标段号\">002<");
            Packages.Rename(bid, "2501GY0001001", "2501GY0001002");
            string code;
            // ZipDir packs the edited folder under the name that matches the new section.
            CheckEbidFile check = Unpack(Packages.ZipDir(bid, "2501GY0001002.CTB"), Packages.Zip("gonglu-yanghu/czb", "2501GY0001001.CZB"), out code);

            Assert.Equal("B002", code);
            // The expected text has a space before 与 and must match the log exactly, because
            // Contains compares text literally.
            Assert.Contains("数据项【标段号CT02000002（002）】 与选入的招标文件下数据项【标段号CZ02010013（001）】不一致", check.LogMsg);
        }

        #endregion

        #region 公路

        [Fact]
        public void GlTenderVerifies()
        {
            string code;
            // The construction tender is built unedited; it must pass with its own signer and bill
            // listed.
            CheckEbidFile check = Verify(Packages.Zip("gonglu/czb", "2501GL0001001.CZB"), out code);

            Assert.True(code == "000", check.LogMsg);
            // Here the signer name is an organisation rather than a person, and the role is
            // 招标项目负责人.
            Assert.Contains("\"SignerName\":\"上海某公路建设发展有限公司\"", check.LstSigner);
            Assert.Contains("\"SigningMethod\":\"招标项目负责人\"", check.LstSigner);
            Assert.Contains("2501GL0001001ZBQD.xml", check.LstDoc);
        }

        [Fact]
        public void GlBidUnpacksAgainstItsTenderAndRepacks()
        {
            string code;
            // Bid and tender come from the gonglu data folders, in the same order as in the
            // maintenance tests.
            CheckEbidFile check = Unpack(Packages.Zip("gonglu/ctb", "2501GL0001001.CTB"), Packages.Zip("gonglu/czb", "2501GL0001001.CZB"), out code);

            Assert.True(code == "000", check.LogMsg);
            Assert.Contains("\"SignerName\":\"上海某路桥建设有限公司\"", check.LstSigner);
            Assert.Contains("\"SigningMethod\":\"项目负责人\"", check.LstSigner);
            AssertPacks(check);
        }

        /// <summary>招标文件：评标办法编号须与评标办法一致、V74 投标保证金上限、配置的必填项、中小企业份额不预留时不填比例、附件表列出的文件须在其他附件资料文件夹中。</summary>
        [Theory]
        [InlineData(GlZb, ">CP22<", ">CP23<", "数据项【评标办法编号（CZ07030120）】的值（CP23）应与{CZ07030053}中定义的评标办法保持一致（CP22）。")]
        [InlineData(GlZb, "数据项名称=\"投标保证金\">2<", "数据项名称=\"投标保证金\">2.5<", "数据项【投标保证金（CZ07010040）】检验失败")]
        [InlineData(GlZb, "数据项名称=\"标段号\">001<", "数据项名称=\"标段号\"><", "数据项【标段号（CZ07010013）】检验失败，数据格式：需必填")]
        [InlineData(GlZb, "数据项名称=\"中小企业预留份额比例\"><", "数据项名称=\"中小企业预留份额比例\">30<", "数据项【中小企业预留份额比例（CZ07010118）】检验失败")]
        [InlineData(GlZb, GlNoAttachment, GlExeAttachment, "数据表【附件（CZ07110114）】中规定的文件【说明.EXE】未在文件夹【其他附件资料文件】中找到")]
        public void GlTenderRuleRejects(string file, string oldText, string newText, string expected)
        {
            string code;
            // Examples: CP22 to CP23 no longer matches the method defined under CZ07030053.
            // Filling 30 into the SME share ratio is rejected when no share is reserved. Emptying
            // 标段号 fails the required-value check.
            CheckEbidFile check = Verify(Packages.Zip("gonglu/czb", "2501GL0001001.CZB", file, oldText, newText), out code);

            Assert.Equal("B002", code);
            Assert.Contains(expected, check.LogMsg);
        }

        /// <summary>
        /// 拟采用评标办法为 SgForGL 认得但未启用的评标办法（CP21，以 CP210008 标识；CP24 同）时，按该办法的 pbbf 配置读入，
        /// 由校验规则以“未启用”拒绝。
        /// </summary>
        [Fact]
        public void GlTenderOfAMethodNotInUseRejects()
        {
            string code;
            // This overload of Zip edits the parsed document root instead of swapping text. The
            // method number, the method name and the pbbf content under CZ07030053 are all set to
            // CP21, so the failure expected is the "not in use" one, not a number/method mismatch
            // like the one in GlTenderRuleRejects.
            CheckEbidFile check = Verify(Packages.Zip("gonglu/czb", "2501GL0001001.CZB", root =>
            {
                Packages.SetItem(root, "CZ07030120", "CP21");
                Packages.SetItem(root, "CZ07030054", "合理低价法");
                Packages.EditPbbf(root, "CZ07030053", p => p.ReplaceNodes(Packages.Items("CP210008", "评标办法", "")));
            }), out code);

            Assert.Equal("B002", code);
            // Only the not-in-use message is checked; the code must still be "B002".
            Assert.Contains("评标办法“合理低价法”未启用", check.LogMsg);
        }

        /// <summary>投标文件对照招标文件：联合体、保函与招标文件的要求，投标报价的大写，投标清单与招标清单。</summary>
        [Theory]
        [InlineData(null, null, null, GlZb, "数据项名称=\"是否接受联合体投标\">是<", "数据项名称=\"是否接受联合体投标\">否<", "数据项【是否联合体（CT07010010）】不填。")]
        [InlineData(null, null, null, GlZb, "数据项名称=\"是否设置投标保证金\">是<", "数据项名称=\"是否设置投标保证金\">否<", "数据项【是否为投标保函（CT07010027）】的值为“否”。")]
        [InlineData(GlTb, ">伍仟壹佰元整<", ">伍仟元整<", null, null, null, "数据项【投标报价（大写）（CT07040023）】检验失败")]
        [InlineData(GlTbqd, ">保险费<", ">工程保险费<", null, null, null, "子目名称：工程保险费")]
        [InlineData(GlTbqd, "数据项名称=\"第100章 总则-金额（元）\">100<", "数据项名称=\"第100章 总则-金额（元）\"><", null, null, null, "数据项【第100章 总则-金额（元）（QD070001）】检验失败")]
        [InlineData(GlTbqd, LastRow, GlRoadTable, null, null, null, "投标工程量清单表数据表【第200章 路基（QD070015）】下存在数据，但对应招标工程量清单表数据表下无数据")]
        [InlineData(GlTbqd, LastRow, GlExtraRow, null, null, null, "投标工程量清单数据表【第100章 总则（QD070014）】下的数据列【GUID（QD07001401）】的值“6f1c2a9e-0c55-4f0e-9a51-5b3b1d7e0002”不在对应招标工程量清单数据表下")]
        [InlineData(null, null, null, GlZbqd, LastRow, GlExtraRow, "招标工程量清单数据表【第100章 总则（QD070014）】下的数据列【GUID（QD07001401）】的值“6f1c2a9e-0c55-4f0e-9a51-5b3b1d7e0002”在对应投标工程量清单数据表下未找到")]
        public void GlBidRuleRejects(string bidFile, string bidOld, string bidNew, string tenderFile, string tenderOld, string tenderNew, string expected)
        {
            string code;
            // Examples: a tender that refuses joint bids requires CT07010010 to be blank.
            // Shortening 伍仟壹佰元整 to 伍仟元整 makes the written bid price disagree with the figure.
            // Emptying the chapter 100 amount fails QD070001.
            CheckEbidFile check = Unpack(Packages.Zip("gonglu/ctb", "2501GL0001001.CTB", bidFile, bidOld, bidNew),
                Packages.Zip("gonglu/czb", "2501GL0001001.CZB", tenderFile, tenderOld, tenderNew), out code);

            Assert.Equal("B002", code);
            Assert.Contains(expected, check.LogMsg);
        }

        [Fact]
        public void GlBidOfAnotherSectionIsRejected()
        {
            // Same steps as the maintenance case: change the section number in the bid body to
            // 002, rename files to 2501GL0001002, pack, then unpack against the unchanged 001
            // tender.
            string bid = Packages.Copy("gonglu/ctb", GlTb, "数据项名称=\"标段号\">001<", "数据项名称=\"标段号\">002<");
            Packages.Rename(bid, "2501GL0001001", "2501GL0001002");
            string code;
            CheckEbidFile check = Unpack(Packages.ZipDir(bid, "2501GL0001002.CTB"), Packages.Zip("gonglu/czb", "2501GL0001001.CZB"), out code);

            Assert.Equal("B002", code);
            // The bid side names CT07000002 and the tender side CZ07010013; the two documents use
            // different item codes for the section number.
            Assert.Contains("数据项【标段号CT07000002（002）】 与选入的招标文件下数据项【标段号CZ07010013（001）】不一致", check.LogMsg);
        }

        #endregion
    }
}
