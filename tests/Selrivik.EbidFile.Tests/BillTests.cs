/*
 * Runs the bill checker end to end on sample bills. CheckQdwj checks a tender bill alone (third
 * argument true), or a bid bill against the tender bill passed last. CheckZgxjQdwj checks a
 * maximum price bill against its tender bill. Each test works on a folder from Packages.Copy,
 * often with one text replacement in one file, and asserts the returned code and a fragment of
 * ErrMsg or LogMsg. The codes seen here are "000" for a pass, B001 for a schema failure, B002 for
 * a rule failure and B007 for an unknown bill version. Data-template bills also take a data
 * version and a file version before the tender path.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    /// <summary>
    /// 工程量清单：CheckQdwj（招标清单、投标清单对招标清单）与 CheckZgxjQdwj（最高投标限价清单对招标清单），
    /// 上海格式各清单版本及数据模板格式清单（公路养护、工程总承包）。样例在 tests/data/qd/〈清单版本〉（GC_〈清单版本〉：工程总承包的 Ver1.2-2020、Ver1.1-2024、1.1(2024) 清单）。
    /// </summary>
    public class BillTests
    {
        /// <summary>
        /// Each Shanghai-format bill version must pass as a tender bill and as a bid bill. It must
        /// also pass while the tender file is held open for reading by another handle, and after
        /// the whitespace between elements is stripped.
        /// </summary>
        [Theory]
        [InlineData("Ver_1_1_2016", "1.1(2016)")]
        [InlineData("Ver_1_2_2023", "1.2(2023)")]
        [InlineData("Ver_1_0_2018", "1.0(2018)")]
        [InlineData("Ver_1_1_2024_SL", "1.1(2024)")]
        [InlineData("Ver_2_0_2025", "2.0(2025)")]
        public void TenderBillAndBidBillAgainstItPass(string folder, string qdVersion)
        {
            // All later steps work on the folder Packages.Copy returns, and the whitespace rewrite
            // below edits its files in place.
            string dir = Packages.Copy("qd/" + folder);
            ICheckEbidFile check = new CheckEbidFile();
            // The tender bill alone must give "000" and a JSON log whose Result is true.
            Assert.Equal("000", check.CheckQdwj(Path.Combine(dir, "ZBQD.xml"), qdVersion, true));
            Assert.Contains("\"Result\":true", check.LogMsg);

            // The bid bill is checked against the tender bill given as the last argument. The same
            // checker instance is reused, and its LogMsg then holds the content-check log.
            Assert.Equal("000", check.CheckQdwj(Path.Combine(dir, "TBQD.xml"), qdVersion, false, Path.Combine(dir, "ZBQD.xml")));
            Assert.Contains("工程量清单文件内容检查", check.LogMsg);
            // No temp folder may remain in the bill's directory after the checks.
            Assert.False(Directory.Exists(Path.Combine(dir, "temp")));

            // The tender bill open in another program (for reading): the check only reads it.
            using (File.Open(Path.Combine(dir, "ZBQD.xml"), FileMode.Open, FileAccess.Read, FileShare.Read))
                Assert.Equal("000", check.CheckQdwj(Path.Combine(dir, "TBQD.xml"), qdVersion, false, Path.Combine(dir, "ZBQD.xml")));

            // The same bills written without whitespace between elements.
            foreach (string name in new[] { "ZBQD.xml", "TBQD.xml" })
                File.WriteAllText(Path.Combine(dir, name), Regex.Replace(File.ReadAllText(Path.Combine(dir, name)), @">\s+<", "><"));
            // Both checks rerun on the compacted files. The regex only collapses whitespace
            // between a '>' and the next '<', so text inside elements is kept.
            Assert.Equal("000", check.CheckQdwj(Path.Combine(dir, "ZBQD.xml"), qdVersion, true));
            Assert.Equal("000", check.CheckQdwj(Path.Combine(dir, "TBQD.xml"), qdVersion, false, Path.Combine(dir, "ZBQD.xml")));
        }

        /// <summary>A main material block outside a bill item (in a separate quotation) is no crash.</summary>
        [Theory]
        [InlineData("Ver_1_1_2016", "1.1(2016)")]
        [InlineData("Ver_1_2_2023", "1.2(2023)")]
        [InlineData("Ver_1_0_2018", "1.0(2018)")]
        [InlineData("Ver_1_1_2024_SL", "1.1(2024)")]
        public void TenderBillWithMaterialsOutsideAnItemPasses(string folder, string qdVersion)
        {
            // Appends an independent quotation block holding one main-material entry right after
            // the 分部分项 section, so the material sits outside every bill item.
            string dir = Packages.Copy("qd/" + folder, "ZBQD.xml", "</分部分项>",
                "</分部分项><独立报价明细><主要人材机明细><人材机明细-名称>钢筋</人材机明细-名称></主要人材机明细></独立报价明细>");
            CheckEbidFile check = new CheckEbidFile();
            // Assert.True takes ErrMsg as its failure text, so a failing run shows the checker's
            // reason.
            Assert.True(check.CheckQdwj(Path.Combine(dir, "ZBQD.xml"), qdVersion, true) == "000", check.ErrMsg);
        }

        /// <summary>
        /// Data-template bills (the 公路养护 samples and the GC_ 工程总承包 samples) take the bill version
        /// plus a data version and a file version. The GC_ rows pair bill versions Ver1.2-2020 and
        /// Ver1.1-2024 with the Q- data and file versions.
        /// </summary>
        [Theory]
        [InlineData("Ver_1_2_2020", "Ver1.2-2020", "C-Ver2.9-2020", "C-02-Ver1-2020")]
        [InlineData("Ver_1_0_2023", "Ver1.0-2023", "Q-Ver1.7-2023", "Q-01-Ver1.1-2023")]
        [InlineData("GC_Ver_1_2_2020", "Ver1.2-2020", "Q-Ver1.7-2023", "Q-01-Ver1.1-2023")]
        [InlineData("GC_Ver_1_1_2024", "Ver1.1-2024", "Q-Ver1.7-2023", "Q-01-Ver1.1-2023")]
        public void DataTemplateTenderBillAndBidBillPass(string folder, string qdVersion, string dataVersion, string fileVersion)
        {
            string dir = Packages.Copy("qd/" + folder);
            ICheckEbidFile check = new CheckEbidFile();
            // The argument order is: path, bill version, tender flag, data version, file version,
            // and then, for a bid, the tender path.
            Assert.Equal("000", check.CheckQdwj(Path.Combine(dir, "ZBQD.xml"), qdVersion, true, dataVersion, fileVersion));
            Assert.Equal("000", check.CheckQdwj(Path.Combine(dir, "TBQD.xml"), qdVersion, false, dataVersion, fileVersion, Path.Combine(dir, "ZBQD.xml")));
            Assert.Contains("\"Result\":true", check.LogMsg);
        }

        /// <summary>
        /// The 2.0(2025) maximum price bill must pass against the tender bill in the same folder.
        /// </summary>
        [Fact]
        public void MaximumPriceBillAgainstItsTenderBillPasses()
        {
            string dir = Packages.Copy("qd/Ver_2_0_2025");
            ICheckEbidFile check = new CheckEbidFile();
            Assert.Equal("000", check.CheckZgxjQdwj(Path.Combine(dir, "ZGXJQD.xml"), "2.0(2025)", Path.Combine(dir, "ZBQD.xml")));
            Assert.Contains("\"Result\":true", check.LogMsg);
        }
        /// <summary>
        /// A version string outside the recognised list gives B007, and ErrMsg echoes that version.
        /// </summary>
        [Fact]
        public void UnknownBillVersionIsRejected()
        {
            string dir = Packages.Copy("qd/Ver_2_0_2025");
            CheckEbidFile check = new CheckEbidFile();
            Assert.Equal("B007", check.CheckQdwj(Path.Combine(dir, "ZBQD.xml"), "2.0(2026)", true));
            Assert.Equal("不能识别的清单版本号：2.0(2026)", check.ErrMsg);
        }

        /// <summary>The bill schema: a quantity that is no number, a bill without its version.</summary>
        [Theory]
        [InlineData("Ver_1_1_2016", "1.1(2016)", "<工程量>20<", "<工程量>二十<", "'工程量' element is invalid")]
        [InlineData("Ver_2_0_2025", "2.0(2025)", " 版本号=\"2.0(2025)\"", "", "版本号")]
        public void TenderBillAgainstTheSchema(string folder, string qdVersion, string find, string replace, string message)
        {
            // In the first case the quantity 20 becomes 二十, which the schema rejects as not a
            // number. In the second case the 版本号 attribute is removed from the bill.
            string dir = Packages.Copy("qd/" + folder, "ZBQD.xml", find, replace);
            CheckEbidFile check = new CheckEbidFile();
            Assert.Equal("B001", check.CheckQdwj(Path.Combine(dir, "ZBQD.xml"), qdVersion, true));
            // ErrMsg carries a fixed heading plus the schema's own message, which the last
            // argument matches.
            Assert.Contains("清单文件检验不通过：该文件不符合XSD规范！", check.ErrMsg);
            Assert.Contains(message, check.ErrMsg);
        }

        /// <summary>The tender bill alone: a repeated 序号GUID, and the provisional materials of the items against the list of provisional materials.</summary>
        [Theory]
        [InlineData("Ver_1_1_2016", "1.1(2016)", "-0003-4000-8000-000000000003\"", "-0001-4000-8000-000000000001\"", "提示：该文件中以下序号GUID重复，请修正。")]
        [InlineData("Ver_1_1_2016", "1.1(2016)", "<材料暂估价明细项-数量>2<", "<材料暂估价明细项-数量>3<", "其他暂估材料中的【钢筋】暂估材料与【编码010515001001（序号1）】清单中的暂估材料明细不一致")]
        [InlineData("Ver_1_2_2023", "1.2(2023)", "<材料暂估价明细项-数量>2<", "<材料暂估价明细项-数量>3<", "提示：其他项目中的暂估材料与清单子目中的暂估材料不一致")]
        [InlineData("Ver_1_2_2023", "1.2(2023)", "<人材机明细-暂估单价>8<", "<人材机明细-暂估单价>9<", "清单材料暂估单价：9元，材料单价：8元")]
        [InlineData("Ver_1_0_2018", "1.0(2018)", "<人材机明细-暂估单价>8<", "<人材机明细-暂估单价>9<", "【人材机明细-暂估单价】与【人材机明细-单价】不一致")]
        [InlineData("Ver_1_0_2018", "1.0(2018)", "<材料暂估价明细项-数量>2<", "<材料暂估价明细项-数量>3<", "提示：其他项目中的暂估材料与清单子目中的暂估材料不一致")]
        [InlineData("Ver_1_1_2024_SL", "1.1(2024)", "<材料暂估价明细项-单位>t<", "<材料暂估价明细项-单位>kg<", "提示：其他项目中的暂估材料与清单子目中的暂估材料不一致")]
        [InlineData("Ver_2_0_2025", "2.0(2025)", "<材料暂估价明细项-数量>2<", "<材料暂估价明细项-数量>0<", "名称：钢筋）】下【材料暂估价明细项-数量】值需大于0")]
        public void TenderBillRulesReject(string folder, string qdVersion, string find, string replace, string message)
        {
            // Each case changes one value in the tender bill. The changes are: a 序号GUID made equal
            // to another; a provisional quantity 2 raised to 3 or set to 0; a unit t changed to
            // kg; or a provisional unit price 8 raised to 9, so it no longer matches the material
            // price 8.
            string dir = Packages.Copy("qd/" + folder, "ZBQD.xml", find, replace);
            CheckEbidFile check = new CheckEbidFile();
            // Since the expected code is B002 rather than B001, each edited value still passes the
            // schema and fails only a content rule.
            Assert.Equal("B002", check.CheckQdwj(Path.Combine(dir, "ZBQD.xml"), qdVersion, true));
            Assert.Contains(message, check.ErrMsg);
        }

        /// <summary>A bid bill whose item differs from the tender's bill, and one whose line total does not add up.</summary>
        [Theory]
        [InlineData("Ver_1_1_2016", "1.1(2016)")]
        [InlineData("Ver_1_2_2023", "1.2(2023)")]
        [InlineData("Ver_1_0_2018", "1.0(2018)")]
        [InlineData("Ver_1_1_2024_SL", "1.1(2024)")]
        [InlineData("Ver_2_0_2025", "2.0(2025)")]
        public void BidBillAgainstTenderBillAndItsTotals(string folder, string qdVersion)
        {
            // The bid quantity becomes 21 where the tender has 20. ErrMsg quotes the tender's 20
            // together with the neighbouring 清单项子目序号 node, which locates the item.
            string dir = Packages.Copy("qd/" + folder, "TBQD.xml", "<工程量>20<", "<工程量>21<");
            CheckEbidFile check = new CheckEbidFile();
            Assert.Equal("B002", check.CheckQdwj(Path.Combine(dir, "TBQD.xml"), qdVersion, false, Path.Combine(dir, "ZBQD.xml")));
            Assert.Contains("提示：该文件中以下内容与招标工程量清单文件不一致，请修正。", check.ErrMsg);
            Assert.Contains("<工程量>20</工程量>，相邻的含序号节点信息：<清单项子目序号 序号GUID=", check.ErrMsg);

            // A new copy where the bid's 合价 200 becomes 210, so the 分部分项 total no longer adds up.
            // The checker instance from the first half is reused.
            dir = Packages.Copy("qd/" + folder, "TBQD.xml", "<合价>200<", "<合价>210<");
            Assert.Equal("B002", check.CheckQdwj(Path.Combine(dir, "TBQD.xml"), qdVersion, false, Path.Combine(dir, "ZBQD.xml")));
            Assert.Contains("提示：报价验算不通过，【分部分项合计】验算不通过。", check.ErrMsg);
        }

        /// <summary>The bid bill's own breakdown: the composition of each item, the measures, the machines the tender asks for.</summary>
        [Theory]
        [InlineData("Ver_1_1_2016", "1.1(2016)", "<组成子目定额名称>钢筋制作安装</组成子目定额名称>", "", "提示：该文件中以下清单子目中缺失综合单价组成明细，请修正。")]
        [InlineData("Ver_1_0_2018", "1.0(2018)", "<组成子目定额名称>钢筋制作安装</组成子目定额名称>", "", "清单序号：1，清单编码：010515001001，清单名称：现浇构件钢筋")]
        [InlineData("Ver_1_2_2023", "1.2(2023)", "<人材机明细-合价>3.2<", "<人材机明细-合价>3.3<", "提示：该文件中以下清单子目中的综合单价分析明细一致性不通过，请修正。")]
        [InlineData("Ver_1_1_2024_SL", "1.1(2024)", "<人材机明细-合价>3.2<", "<人材机明细-合价>3.3<", "提示：该文件中以下清单子目中的综合单价分析明细一致性不通过，请修正。")]
        [InlineData("Ver_2_0_2025", "2.0(2025)", "<组成子目合价>10<", "<组成子目合价>9<", "的【综合单价（10）】与【清单综合单价组成子目明细】下【组成子目合价】之和（9）不一致")]
        [InlineData("Ver_2_0_2025", "2.0(2025)", "<措施项目清单构成明细子目-费率>5<", "<措施项目清单构成明细子目-费率>6<", "【措施项目清单构成明细子目-计算基础】和【措施项目清单构成明细子目-费率】的积（12）不一致")]
        [InlineData("Ver_2_0_2025", "2.0(2025)", "<人材机明细-合价>6<", "<人材机明细-合价>5<", "下的清单综合单价组成子目明细（编号：01-1-1-1)的价格A（10）与B（9）不一致")]
        public void BidBillBreakdownRulesReject(string folder, string qdVersion, string find, string replace, string message)
        {
            // The cases are: the composition name removed from an item, so its unit price
            // breakdown is missing; a material line total 3.2 raised to 3.3; a composition total
            // 10 lowered to 9, so the unit price 10 no longer equals the sum 9; a measure rate 5
            // raised to 6; and a material total 6 lowered to 5, which drops price B to 9 against
            // price A of 10.
            string dir = Packages.Copy("qd/" + folder, "TBQD.xml", find, replace);
            CheckEbidFile check = new CheckEbidFile();
            Assert.Equal("B002", check.CheckQdwj(Path.Combine(dir, "TBQD.xml"), qdVersion, false, Path.Combine(dir, "ZBQD.xml")));
            Assert.Contains(message, check.ErrMsg);
        }

        /// <summary>水利 bills: a machine of the tender's items must come with its price analysis in the bid.</summary>
        [Theory]
        [InlineData("Ver_1_0_2018", "1.0(2018)")]
        [InlineData("Ver_1_1_2024_SL", "1.1(2024)")]
        public void WaterBidMustPriceTheTendersMachines(string folder, string qdVersion)
        {
            // The machine block is inserted just before the end tag of the material list, and {0}
            // is filled with the machine's price analysis content.
            const string end = "</人工材料机械明细>";
            const string machine = "<主要人材机明细><人材机明细-名称>挖掘机</人材机明细-名称><人材机明细-单位>台班</人材机明细-单位>"
                + "<机械综合单价分析>{0}</机械综合单价分析></主要人材机明细>" + end;
            // In the tender bill the analysis stays empty, while in the bid it holds a shift price
            // of 500, and both bills pass.
            string dir = Packages.Copy("qd/" + folder, "ZBQD.xml", end, string.Format(machine, ""));
            Packages.Replace(dir, "TBQD.xml", end, string.Format(machine, "<台班单价>500</台班单价>"));
            CheckEbidFile check = new CheckEbidFile();
            Assert.Equal("000", check.CheckQdwj(Path.Combine(dir, "ZBQD.xml"), qdVersion, true));
            Assert.Equal("000", check.CheckQdwj(Path.Combine(dir, "TBQD.xml"), qdVersion, false, Path.Combine(dir, "ZBQD.xml")));

            // With the shift price removed, the bid leaves the tender's machine unpriced. ErrMsg
            // lists it as a pipe-separated row with name, item code and unit.
            Packages.Replace(dir, "TBQD.xml", "<台班单价>500</台班单价>", "");
            Assert.Equal("B002", check.CheckQdwj(Path.Combine(dir, "TBQD.xml"), qdVersion, false, Path.Combine(dir, "ZBQD.xml")));
            Assert.Contains("提示：机械未响应，具体如下，请修正。", check.ErrMsg);
            Assert.Contains("|挖掘机|010515001001||台班|", check.ErrMsg);
        }

        [Fact]
        public void MaximumPriceThatDiffersFromTheBillTotalIsRejected()
        {
            // The maximum price 283.4 becomes 300 and no longer matches the bill total. ErrMsg
            // reports the failed 投标总价 check with the 300 it read.
            string dir = Packages.Copy("qd/Ver_2_0_2025", "ZGXJQD.xml", "<最高投标限价-最高投标限价>283.4<", "<最高投标限价-最高投标限价>300<");
            CheckEbidFile check = new CheckEbidFile();
            Assert.Equal("B002", check.CheckZgxjQdwj(Path.Combine(dir, "ZGXJQD.xml"), "2.0(2025)", Path.Combine(dir, "ZBQD.xml")));
            Assert.Contains("提示：报价验算不通过，【投标总价】验算不通过。", check.ErrMsg);
            Assert.Contains("投标总价：300元", check.ErrMsg);
        }

        /// <summary>第200章的一行（GUID …0101，202-1 清理与掘除 10 m2，金额 0），招标清单与投标清单都有。</summary>
        private const string Chapter200 = "<数据表子目 数据表代码=\"QD020015\" 数据表名称=\"第200章 路基\"><数据行子目 行排序号=\"1\">"
            + "<数据列子目 数据列代码=\"QD02001501\" 数据列名称=\"GUID\">6f1c2a9e-0c55-4f0e-9a51-5b3b1d7e0101</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02001502\" 数据列名称=\"子目号\">202-1</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02001503\" 数据列名称=\"子目名称\">清理与掘除</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02001504\" 数据列名称=\"单位\">m2</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02001505\" 数据列名称=\"数量\">10</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02001506\" 数据列名称=\"单价\">0</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02001507\" 数据列名称=\"合价\">0</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02001508\" 数据列名称=\"所对父行的GUID\"></数据列子目></数据行子目></数据表子目>";
        /// <summary>材料暂估价表的一行，对应第100章的清单 …0001（投标清单）。</summary>
        private const string Material = "<数据表子目 数据表代码=\"QD020025\" 数据表名称=\"材料暂估价表\"><数据行子目 行排序号=\"1\">"
            + "<数据列子目 数据列代码=\"QD02002501\" 数据列名称=\"GUID\">6f1c2a9e-0c55-4f0e-9a51-5b3b1d7e0201</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02002504\" 数据列名称=\"单位\">t</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02002505\" 数据列名称=\"数量\">2</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02002506\" 数据列名称=\"单价\">40</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02002507\" 数据列名称=\"合价\">80</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02002508\" 数据列名称=\"所对父行的GUID\"></数据列子目>"
            + "<数据列子目 数据列代码=\"QD02002510\" 数据列名称=\"对应清单项的GUID\">6f1c2a9e-0c55-4f0e-9a51-5b3b1d7e0001</数据列子目></数据行子目></数据表子目>";
        /// <summary>专业工程暂估价表的一行（投标清单）。</summary>
        private const string Project = "<数据表子目 数据表代码=\"QD020027\" 数据表名称=\"专业工程暂估价表\"><数据行子目 行排序号=\"1\">"
            + "<数据列子目 数据列代码=\"QD02002701\" 数据列名称=\"GUID\">6f1c2a9e-0c55-4f0e-9a51-5b3b1d7e0301</数据列子目></数据行子目></数据表子目>";
        /// <summary>工程量清单单价分析表的一行，综合单价 = 人工 + 材料（投标清单）。</summary>
        private const string Analysis = "<数据表子目 数据表代码=\"QD020028\" 数据表名称=\"工程量清单单价分析表\"><数据行子目 行排序号=\"1\">"
            + "<数据列子目 数据列代码=\"QD02002801\" 数据列名称=\"GUID\">6f1c2a9e-0c55-4f0e-9a51-5b3b1d7e0401</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02002805\" 数据列名称=\"人工\">60</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02002806\" 数据列名称=\"材料\">40</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02002813\" 数据列名称=\"综合单价\">100</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02002814\" 数据列名称=\"对应清单项的GUID\">6f1c2a9e-0c55-4f0e-9a51-5b3b1d7e0001</数据列子目></数据行子目></数据表子目>";
        /// <summary>材料暂估价汇总表的一行，合价 = 2 × 45（投标清单）。</summary>
        private const string MaterialSummary = "<数据表子目 数据表代码=\"QD020029\" 数据表名称=\"材料暂估价汇总表\"><数据行子目 行排序号=\"1\">"
            + "<数据列子目 数据列代码=\"QD02002901\" 数据列名称=\"暂估数量\">2</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02002902\" 数据列名称=\"调整后数量\">45</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02002903\" 数据列名称=\"合价\">90</数据列子目></数据行子目></数据表子目>";
        /// <summary>专业工程暂估价汇总表的一行，合价 = 2 × 45（投标清单）。</summary>
        private const string ProjectSummary = "<数据表子目 数据表代码=\"QD020030\" 数据表名称=\"专业工程暂估价汇总表\"><数据行子目 行排序号=\"1\">"
            + "<数据列子目 数据列代码=\"QD02003002\" 数据列名称=\"暂估数量\">2</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02003004\" 数据列名称=\"调整后数量\">45</数据列子目>"
            + "<数据列子目 数据列代码=\"QD02003005\" 数据列名称=\"合价\">90</数据列子目></数据行子目></数据表子目>";

        /// <summary>Data-template bills (公路养护 layout): the summary totals, a required tender item, an item changed from the tender's bill.</summary>
        [Theory]
        [InlineData("Ver_1_2_2020", "Ver1.2-2020", "C-Ver2.9-2020", "C-02-Ver1-2020")]
        public void DataTemplateBillRulesReject(string folder, string qdVersion, string dataVersion, string fileVersion)
        {
            // One checker serves three edits, and each edit works on a new copy of the sample
            // folder.
            CheckEbidFile check = new CheckEbidFile();
            // Empties the value 5000, which makes the check fail for the 暂列金额 item (QD020012).
            string dir = Packages.Copy("qd/" + folder, "ZBQD.xml", ">5000<", "><");
            Assert.Equal("B002", check.CheckQdwj(Path.Combine(dir, "ZBQD.xml"), qdVersion, true, dataVersion, fileVersion));
            Assert.Contains("数据项【暂列金额（不含计日工总额）-金额（元）（QD020012）】检验失败", check.ErrMsg);

            // The bid value 5100 becomes 5101, and the 投标报价 item (QD020013) fails its check.
            dir = Packages.Copy("qd/" + folder, "TBQD.xml", ">5100<", ">5101<");
            Assert.Equal("B002", check.CheckQdwj(Path.Combine(dir, "TBQD.xml"), qdVersion, false, dataVersion, fileVersion, Path.Combine(dir, "ZBQD.xml")));
            Assert.Contains("数据项【投标报价-金额（元）（QD020013）】检验失败", check.ErrMsg);

            // Renames the bid item 保险费 to 保险. ErrMsg shows the bid's row first, then the tender's
            // row it no longer matches.
            dir = Packages.Copy("qd/" + folder, "TBQD.xml", ">保险费<", ">保险<");
            Assert.Equal("B002", check.CheckQdwj(Path.Combine(dir, "TBQD.xml"), qdVersion, false, dataVersion, fileVersion, Path.Combine(dir, "ZBQD.xml")));
            Assert.Contains("子目名称：保险，单位：总额", check.ErrMsg);
            Assert.Contains("子目名称：保险费，单位：总额，数量：1，所对父行的GUID：】内容不一致", check.ErrMsg);
        }

        /// <summary>
        /// Data-template bills (公路养护 layout): a bill with a row in one more table passes; the same row with one mistake
        /// gets the config's refusal or the checker's own message.
        /// </summary>
        [Theory]
        [InlineData(Chapter200, true, "数量\">10<", "数量\">十<", "数据列【数量（QD02001505）】检验失败")]
        [InlineData(Chapter200, true, ">清理与掘除<", ">清理<", "投标工程量清单数据表【第200章 路基（QD020015）】下的清单【GUID：6f1c2a9e-0c55-4f0e-9a51-5b3b1d7e0101，子目号：202-1，子目名称：清理，")]
        [InlineData(Material, false, "合价\">80<", "合价\">90<", "数据列【合价（QD02002507）】检验失败，数据格式：需必填 数据类型（decimal） 数据长度（18） GUID：6f1c2a9e-0c55-4f0e-9a51-5b3b1d7e0201")]
        [InlineData(Project, false, "7e0301<", "7e0001<", "数据表【专业工程暂估价表（QD020027）】下的数据列【GUID（QD02002701）】的值“6f1c2a9e-0c55-4f0e-9a51-5b3b1d7e0001”不唯一")]
        [InlineData(Analysis, false, "综合单价\">100<", "综合单价\">90<", "数据列【综合单价（QD02002813）】检验失败")]
        [InlineData(MaterialSummary, false, "合价\">90<", "合价\">91<", "数据列【合价（QD02002903）】检验失败")]
        [InlineData(ProjectSummary, false, "合价\">90<", "合价\">91<", "数据列【合价（QD02003005）】检验失败")]
        public void DataTemplateBillTableRows(string table, bool inTenderBill, string find, string replace, string message)
        {
            // Appends the given table at the end of 正文 in the bid. For Chapter200 the tender gets
            // the same table too, matching the constant's note that both bills carry it.
            string dir = Packages.Copy("qd/Ver_1_2_2020", "TBQD.xml", "</正文>", table + "</正文>");
            if (inTenderBill)
                Packages.Replace(dir, "ZBQD.xml", "</正文>", table + "</正文>");
            CheckEbidFile check = new CheckEbidFile();
            // Both bills must first pass with the added row, with LogMsg shown on failure, so the
            // later B002 comes from the single edit.
            Assert.True(check.CheckQdwj(Path.Combine(dir, "ZBQD.xml"), "Ver1.2-2020", true, "C-Ver2.9-2020", "C-02-Ver1-2020") == "000", check.LogMsg);
            Assert.True(check.CheckQdwj(Path.Combine(dir, "TBQD.xml"), "Ver1.2-2020", false, "C-Ver2.9-2020", "C-02-Ver1-2020", Path.Combine(dir, "ZBQD.xml")) == "000", check.LogMsg);

            // The single edit is one of these. Chapter200: quantity 10 becomes 十, or the name
            // 清理与掘除 becomes 清理 so it no longer matches the tender's row. Material: total 80
            // becomes 90 against 2 × 40. Project: the GUID becomes the …0001 item GUID and is
            // reported as not unique. Analysis: unit price 100 becomes 90 against 60 + 40. Either
            // summary: total 90 becomes 91 against 2 × 45.
            Packages.Replace(dir, "TBQD.xml", find, replace);
            Assert.Equal("B002", check.CheckQdwj(Path.Combine(dir, "TBQD.xml"), "Ver1.2-2020", false, "C-Ver2.9-2020", "C-02-Ver1-2020", Path.Combine(dir, "ZBQD.xml")));
            Assert.Contains(message, check.ErrMsg);
        }
    }
}
