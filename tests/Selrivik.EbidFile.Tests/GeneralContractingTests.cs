/*
 * Checks 工程总承包 sample packages (tender, prequalification, application and the whole, technical and
 * commercial bids) with CheckEbidFile. Each test takes a sample folder, zips it as is or after
 * editing its text or its main XML, and opens it through Packages.Open, where the file extension
 * picks the WjType. It then calls FileVerify, or FileUnPack against a freshly zipped tender, and
 * reads the return code ("000" passes, "B002" refuses) and the LogMsg, LstSigner and LstDoc it
 * fills. Every package and work folder is new per call, so the only state tests share is the
 * constants.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    /// <summary>
    /// 工程总承包（Q-Ver1.7-2023）：核验招标文件、资格预审文件、资格预审申请文件；按招标文件解包投标文件（整本、技术标、商务标）并封包。
    /// </summary>
    public class GeneralContractingTests
    {
        /// <summary>
        /// Sample file names begin with this value followed by 001. BidRuleRejects renames
        /// Bjbh+"001" to Bjbh+bdh, and PrequalificationRuleRejects builds its package name from it.
        /// </summary>
        private const string Bjbh = "2501ZC0001";
        /// <summary>
        /// The extension QZB is parsed case-insensitively into WjType by Packages.Open, so the name
        /// alone decides which kind of check runs.
        /// </summary>
        private const string Tender = "2501ZC0001001.QZB";

        [Fact]
        public void TenderVerifies()
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("zongchengbao/qzb", Tender));
            Assert.Equal("000", check.FileVerify());
            // LstSigner is matched as text, so these fragments depend on the exact quoting and key
            // spelling the checker writes.
            Assert.Contains("\"SignerName\":\"吴十\"", check.LstSigner);
            Assert.Contains("\"SigningMethod\":\"招标项目负责人\"", check.LstSigner);
            Assert.Contains("2501ZC0001001ZB.xml", check.LstDoc);
        }

        /// <summary>整本、技术标、商务标（其技术标在其他附件资料文件下，签章人取自技术标的数据表）各自解包后封包。</summary>
        [Theory]
        [InlineData("zongchengbao/qtb", true)]
        [InlineData("zongchengbao/qtb-js", false)]
        [InlineData("zongchengbao/qtb-sw", true)]
        public void BidUnpacksAgainstItsTenderAndRepacks(string folder, bool hasBill)
        {
            string tender = Packages.Zip("zongchengbao/qzb", Tender);
            CheckEbidFile check = Packages.Open(Packages.Zip(folder, "2501ZC0001001.QTB"));
            // The bid is checked against the tender path it is given. Each call here zips a new
            // copy of the same sample tender.
            Assert.Equal("000", check.FileUnPack(tender));
            Assert.Contains("\"SigningMethod\":\"上海某某工程总承包有限公司法定代表人\"", check.LstSigner);
            // Only the technical-only sample (qtb-js) carries no bill file, which gives false for
            // that row.
            Assert.Equal(hasBill, check.LstDoc.Contains("2501ZC0001001TBQD.xml"));

            // FilePack takes the LstDoc filled by the FileUnPack just above, so it must follow a
            // successful unpack on the same instance.
            Assert.Equal("000", check.FilePack(check.LstDoc));
            // The expected name is the original package name with _Sign inserted before the
            // extension. The next assertion checks that the file was actually written.
            Assert.EndsWith("2501ZC0001001_Sign.QTB", check.SignPackageName);
            Assert.True(File.Exists(check.SignPackageName));
        }

        [Fact]
        public void PrequalificationAndApplicationVerify()
        {
            // Each package gets its own CheckEbidFile instance, so results from the QZY check
            // cannot leak into the QYS one.
            CheckEbidFile zy = Packages.Open(Packages.Zip("zongchengbao/qzy", "2501ZC0001001.QZY"));
            Assert.Equal("000", zy.FileVerify());
            Assert.Contains("\"SignerName\":\"吴十\"", zy.LstSigner);

            CheckEbidFile ys = Packages.Open(Packages.Zip("zongchengbao/qys", "2501ZC0001001.QYS"));
            Assert.Equal("000", ys.FileVerify());
            Assert.Contains("\"SigningMethod\":\"申请人\"", ys.LstSigner);
        }

        /// <summary>
        /// Packages.Replace asserts that find occurs in every file ending with fileEnd before
        /// replacing it. A sample that no longer holds the text fails at setup rather than passing
        /// silently.
        /// </summary>
        [Theory]
        // 必填的数据项为空
        [InlineData("ZB.xml", "数据项名称=\"招标人\">上海某某城市建设有限公司<", "数据项名称=\"招标人\"><", "招标人（QZ01000006）")]
        // 多选数据项的值须在枚举 B.3.3 中
        [InlineData("ZB.xml", ">设计,施工<", ">设计,监理<", "工程总承包范围（QZ01020044）")]
        // 多选数据项的值不能重复
        [InlineData("ZB.xml", ">设计,施工<", ">设计,设计<", "工程总承包范围（QZ01020044）")]
        // 评标办法的数据项按评标办法配置校验
        [InlineData("ZB.xml", ">综合评估法<", "><", "评标办法（QP010001）")]
        // 综合评估法（QP02，以 QP020001 选定评标办法配置）：QP020012 不为“高于评标基准价每1%扣分，低于评标基准价的得0分”时 QP020013 必填
        [InlineData("ZB.xml", "<数据项子目 数据项代码=\"QP010001\" 数据项名称=\"评标办法\">综合评估法</数据项子目>", "<数据项子目 数据项代码=\"QP020001\" 数据项名称=\"评标办法\">综合评估法</数据项子目><数据项子目 数据项代码=\"QP020004\" 数据项名称=\"设计建议（完成方案设计后招标）满分分值\"></数据项子目><数据项子目 数据项代码=\"QP020005\" 数据项名称=\"设计建议（完成初步设计后招标）满分分值\"></数据项子目><数据项子目 数据项代码=\"QP020013\" 数据项名称=\"投标报价评分扣分值\"></数据项子目><数据项子目 数据项代码=\"QP020014\" 数据项名称=\"高于评标基准价每1%扣分值\"></数据项子目>", "数据项【投标报价评分扣分值（QP020013）】检验失败")]
        // 预留份额方式为“联合体形式预留”时，联合体中中小企业的份额必填（QZ01020152）
        [InlineData("ZB.xml", "数据项名称=\"预留份额方式\"><", "数据项名称=\"预留份额方式\">联合体形式预留<", "联合体中中小企业合同份额占比（QZ01020152）")]
        // 同一逻辑分组内同一机构发布的勘察资质，企业资质标准版本应相同
        [InlineData("ZB.xml", "</正文>", "<数据表子目 数据表代码=\"QZ01010112\" 数据表名称=\"投标人勘察资质要求-资质要求\"><数据行子目><数据列子目 数据列代码=\"QZ0101011202\" 数据列名称=\"资质标准发布机构名称\">中华人民共和国住房和城乡建设部</数据列子目><数据列子目 数据列代码=\"QZ0101011203\" 数据列名称=\"类别\">工程勘察综合资质</数据列子目><数据列子目 数据列代码=\"QZ0101011204\" 数据列名称=\"等级\">甲级</数据列子目><数据列子目 数据列代码=\"QZ0101011205\" 数据列名称=\"逻辑分组\">1</数据列子目><数据列子目 数据列代码=\"QZ0101011206\" 数据列名称=\"企业资质标准版本\">住建部勘察2013</数据列子目></数据行子目><数据行子目><数据列子目 数据列代码=\"QZ0101011202\" 数据列名称=\"资质标准发布机构名称\">中华人民共和国住房和城乡建设部</数据列子目><数据列子目 数据列代码=\"QZ0101011203\" 数据列名称=\"类别\">工程勘察综合资质</数据列子目><数据列子目 数据列代码=\"QZ0101011204\" 数据列名称=\"等级\">甲级</数据列子目><数据列子目 数据列代码=\"QZ0101011205\" 数据列名称=\"逻辑分组\">1</数据列子目><数据列子目 数据列代码=\"QZ0101011206\" 数据列名称=\"企业资质标准版本\">住建部勘察2001</数据列子目></数据行子目></数据表子目></正文>", "企业资质标准版本（QZ0101011206）】检验失败")]
        public void TenderRuleRejects(string fileEnd, string find, string replace, string message)
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("zongchengbao/qzb", Tender, fileEnd, find, replace));
            Assert.Equal("B002", check.FileVerify());
            Assert.Contains(message, check.LogMsg);
            // Config-lookup failures also go into LogMsg. This guard makes sure the refusal came
            // from the rule itself.
            Assert.DoesNotContain("校验配置中未找到", check.LogMsg);
        }

        /// <summary>资审文件递交截止时间只在有 QZ01010027 时读取（其后至少4天），未填的招标文件通过（招标配置 QZ01010028 非必填），有 QZ01010027 时也通过。</summary>
        [Theory]
        [InlineData("><")]
        [InlineData("></数据项子目><数据项子目 章节序号=\"1\" 数据项代码=\"QZ01010027\" 数据项名称=\"开标日期\">2025-03-01<")]
        public void TenderWithoutItsPrequalificationDeadlineVerifies(string replace)
        {
            // The first case empties the deadline value. The second empties it and appends a
            // QZ01010027 item dated 2025-03-01 after it; both must still verify.
            CheckEbidFile check = Packages.Open(Packages.Zip("zongchengbao/qzb", Tender, "ZB.xml", ">2025-03-10 17:00:00<", replace));
            Assert.Equal("000", check.FileVerify());
        }

        /// <summary>综合评估法：详细评审标准（QP020010）中分值下限未填的行不作不低于分值上限 50% 的校验（不沿用上一行的下限）。</summary>
        [Fact]
        public void TenderWithAScoringRowWithoutALowerLimitVerifies()
        {
            // Each string is factor|lower|upper. "项目管理组织方案二||40" splits into ["项目管理组织方案二", "",
            // "40"], giving the row with an empty lower limit. The first row's 50 is within 50% of
            // its 60 upper limit.
            string rows = string.Concat(new[] { "项目管理组织方案一|50|60", "项目管理组织方案二||40" }.Select(r => r.Split('|')).Select(v =>
                "<数据行子目><数据列子目 数据列代码=\"QP02001002\" 数据列名称=\"评分因素\">" + v[0] + "</数据列子目><数据列子目 数据列代码=\"QP02001004\" 数据列名称=\"分值下限\">" + v[1]
                + "</数据列子目><数据列子目 数据列代码=\"QP02001005\" 数据列名称=\"分值上限\">" + v[2] + "</数据列子目></数据行子目>"));
            // EditPbbf parses the XML held inside item QZ01030108 and lets ReplaceNodes swap all
            // its children for these items and the QP020010 table, then stores it back as CDATA.
            // The method therefore carries only what is listed here, with QP020013 set to 1.
            CheckEbidFile check = Packages.Open(Packages.Zip("zongchengbao/qzb", Tender, root => Packages.EditPbbf(root, "QZ01030108", pbbf => pbbf.ReplaceNodes(
                Packages.Items("QP020001", "评标办法", "综合评估法", "QP020002", "项目管理组织方案满分分值", "100", "QP020004", "设计建议（完成方案设计后招标）满分分值", "",
                    "QP020005", "设计建议（完成初步设计后招标）满分分值", "", "QP020013", "投标报价评分扣分值", "1", "QP020014", "高于评标基准价每1%扣分值", ""),
                XElement.Parse("<数据表子目 数据表代码=\"QP020010\" 数据表名称=\"详细评审标准\">" + rows + "</数据表子目>")))));
            Assert.Equal("000", check.FileVerify());
        }

        /// <summary>招标代理机构有值时，其信用代码、地址、联系人、联系电话及（Q-Ver1.7-2023 起）电子邮箱必填。</summary>
        [Theory]
        [InlineData("daili@example.cn", "000", null)]
        [InlineData("", "B002", "招标代理机构电子邮箱（QZ01010146）")]
        public void TenderNamingAnAgencyNeedsItsDetails(string email, string code, string message)
        {
            // Items are code/value pairs. On a "000" result the helper expects items[1] as
            // SignerName and items[3] as SignerCode, so the agency name and credit code must come
            // first.
            Packages.VerifyTenderNamingAnAgency("zongchengbao/qzb", Tender, code, message,
                "QZ01000007", "上海某某招标代理有限公司", "QZ01000105", "91310000MA1K000099", "QZ01020047", "上海市某某路1号",
                "QZ01010029", "钱七", "QZ01010030", "021-60000000", "QZ01010146", email);
        }

        [Theory]
        // 投标文件的标段号须与选入的招标文件一致（CheckXmyzx）
        [InlineData("zongchengbao/qtb", "TB.xml", "数据项名称=\"标段号\">001<", "数据项名称=\"标段号\">002<", "002", "B002", "数据项【标段号QT01000002（002）】 与选入的招标文件下数据项【标段号QZ01000002（001）】不一致")]
        // Q-Ver1.7-2023：整本与技术标的投标总价大写须与小写一致
        [InlineData("zongchengbao/qtb", "TB.xml", ">贰佰捌拾叁元肆角整<", ">贰佰元整<", "001", "B002", "投标总价（大写）（QT01020008）")]
        // 拟任项目负责人基本情况表必填
        [InlineData("zongchengbao/qtb", "TB.xml", "数据表代码=\"QT01060022\"", "数据表代码=\"QT01060099\"", "001", "B002", "数据表【拟任项目负责人基本情况表（QT01060022）】 需必填 且唯一")]
        // 文件须按投标文件的报建编号与标段号命名
        [InlineData("zongchengbao/qtb", "TB.xml", "数据项名称=\"标段号\">001<", "数据项名称=\"标段号\">001<", "002", "B002", "文件【投标工程量清单.XML】名称错误，标准的名称格式应为：“招标项目编号”+“TBQD”，扩展名为.XML")]
        // 2.0(2025) 清单：投标总价须等于各项合计
        [InlineData("zongchengbao/qtb", "TBQD.xml", "<投标-投标总价>283.4<", "<投标-投标总价>300<", "001", "B002", "【投标总价】验算不通过")]
        // Q-Ver1.7-2023：整本与商务标的投标概算须等于其分项之和（投标配置、商务标配置 QT01150030）
        [InlineData("zongchengbao/qtb", "TB.xml", "数据项名称=\"投标概算\"><", "数据项名称=\"投标概算\">283.4<", "001", "B002", "投标概算（QT01150030）")]
        [InlineData("zongchengbao/qtb-sw", "qtb-sw/工程总承包电子投标正文/2501ZC0001001TB.xml", "数据项名称=\"投标概算\"><", "数据项名称=\"投标概算\">283.4<", "001", "B002", "投标概算（QT01150030）")]
        // 委托代理人证件类型为身份证时，证件号码为18位（技术标配置 QT01030013）
        [InlineData("zongchengbao/qtb-js", "TB.xml", "数据项名称=\"委托代理人证件号码\"><", "数据项名称=\"委托代理人证件号码\">12345</数据项子目><数据项子目 数据项代码=\"QT01030011\" 数据项名称=\"委托代理人姓名\">钱七</数据项子目><数据项子目 数据项代码=\"QT01030012\" 数据项名称=\"委托代理人证件类型\">身份证</数据项子目><数据项子目 数据项代码=\"QT01030043\" 数据项名称=\"委托人联系方式\">13800000000<", "001", "B002", "委托代理人证件号码（QT01030013）")]
        public void BidRuleRejects(string folder, string fileEnd, string find, string replace, string bdh, string code, string message)
        {
            string tender = Packages.Zip("zongchengbao/qzb", Tender);
            // The copy keeps the sample's folder name. The edit is applied to every file whose
            // path ends with fileEnd.
            string bid = Packages.Copy(folder, fileEnd, find, replace);
            // When bdh is "001", from equals to and nothing is renamed. In the fourth case the
            // find and replace text are equal, so only the file names change to 002 while the data
            // still says 001.
            Packages.Rename(bid, Bjbh + "001", Bjbh + bdh);
            // The package name also uses bdh, so it matches the renamed files inside.
            CheckEbidFile check = Packages.Open(Packages.ZipDir(bid, Bjbh + bdh + ".QTB"));
            Assert.Equal(code, check.FileUnPack(tender));
            Assert.Contains(message, check.LogMsg);
            Assert.DoesNotContain("校验配置中未找到", check.LogMsg);
        }

        /// <summary>带清单的投标文件（整本、商务标）须与投标工程量清单一致（CheckXmyzx）；商务标的投标人、法定代表人取自其技术标投标文件。</summary>
        [Theory]
        [InlineData("zongchengbao/qtb", "TBQD.xml", "<工程报建号>2501ZC0001<", "<工程报建号>2501ZC0002<", "数据项【报建编号QT01000001（2501ZC0001）】 与【投标工程量清单XML数据文件】中的【工程报建号（2501ZC0002）】不一致")]
        [InlineData("zongchengbao/qtb", "TBQD.xml", "<标段号>001<", "<标段号>002<", "数据项【标段号QT01000002（001）】 与【投标工程量清单XML数据文件】中的【标段号（002）】不一致")]
        [InlineData("zongchengbao/qtb", "TBQD.xml", "<投标人>上海某某工程总承包有限公司<", "<投标人>上海某某建设有限公司<", "数据表【投标人成员名单（QT01060016）】下的数据列【投标人名称（QT0106001602）】不包含【投标工程量清单XML数据文件】中的【投标人（上海某某建设有限公司）】")]
        [InlineData("zongchengbao/qtb", "TBQD.xml", "人>郑一<", "人>王五<", "数据表【投标人成员名单（QT01060016）】下的数据列【法定代表人QT0106001604（郑一）】不包含【投标工程量清单XML数据文件】中的【投标-投标人法定代表人或其授权人（王五）】")]
        [InlineData("zongchengbao/qtb-sw", "qtb-sw/工程总承包电子投标正文/2501ZC0001001TB.xml", "数据项名称=\"投标总价\">283.4<", "数据项名称=\"投标总价\">283.5<", "数据项【投标总价QT01020009（283.5）】 与【投标工程量清单XML数据文件】中的【工程量清单-总合计（283.4）】不一致")]
        [InlineData("zongchengbao/qtb-sw", "电子投标文件/工程总承包电子投标正文/2501ZC0001001TB.xml", "数据列名称=\"法定代表人\">郑一<", "数据列名称=\"法定代表人\">王五<", "技术标投标文件中数据表【投标人成员名单（QT01060016）】下的数据列【法定代表人QT0106001604（王五）】不包含【投标工程量清单XML数据文件】中的【投标-投标人法定代表人或其授权人（郑一）】")]
        public void BidDisagreesWithItsBill(string folder, string fileEnd, string find, string replace, string message)
        {
            string tender = Packages.Zip("zongchengbao/qzb", Tender);
            // For qtb-sw, a fileEnd starting with "qtb-sw/" selects the commercial bid's own
            // TB.xml. A fileEnd starting with "电子投标文件/" selects the technical bid file it carries.
            CheckEbidFile check = Packages.Open(Packages.Zip(folder, "2501ZC0001001.QTB", fileEnd, find, replace));
            Assert.Equal("B002", check.FileUnPack(tender));
            Assert.Contains(message, check.LogMsg);
        }

        /// <summary>
        /// 带其他版本清单的投标文件（Ver1.2-2020 为公路养护格式、Ver1.1-2024 为通用格式的数据模板清单，1.1(2024) 为上海格式；
        /// 样例清单在 tests/data/qd/GC_〈清单版本〉）解包后封包；清单中的一处错误：合计不平（清单规则），
        /// 数据模板清单的合计与投标总价不一致、上海格式清单的投标人与投标文件不一致（CheckXmyzx）。
        /// </summary>
        [Theory]
        [InlineData("GC_Ver_1_2_2020", "Ver1.2-2020", "（不含计日工总额）-金额（元）\">283.4<", "（不含计日工总额）-金额（元）\">283.5<", "数据项【投标报价-金额（元）（QD020013）】检验失败")]
        [InlineData("GC_Ver_1_2_2020", "Ver1.2-2020", ">283.4<", ">283.5<", "数据项【投标总价QT01020009（283.4）】 与【投标工程量清单XML数据文件】中的数据项【投标报价-金额（元）QD020013（283.5）】不一致")]
        [InlineData("GC_Ver_1_1_2024", "Ver1.1-2024", "其他项目费合计\">283.4<", "其他项目费合计\">283.5<", "数据项【总价（QD050018）】检验失败")]
        [InlineData("GC_Ver_1_1_2024", "Ver1.1-2024", ">283.4<", ">283.5<", "数据项【投标总价QT01020009（283.4）】 与【投标工程量清单XML数据文件】中的数据项【总价QD050018（283.5）】不一致")]
        [InlineData("GC_Ver_1_1_2024_SL", "1.1(2024)", "<投标人>上海某某工程总承包有限公司<", "<投标人>上海某某建设有限公司<", "不包含【投标工程量清单XML数据文件】中的【投标人（上海某某建设有限公司）】")]
        public void BidWithABillOfEachVersion(string folder, string qdVersion, string find, string replace, string message)
        {
            string tender = Packages.Zip("zongchengbao/qzb", Tender);
            // Every TB.xml under the copy gets the bill version attribute of the sample bill, so
            // the checker reads the bill in that format.
            string bid = Packages.Copy("zongchengbao/qtb", "TB.xml", "工程量清单文件版本号=\"2.0(2025)\"", "工程量清单文件版本号=\"" + qdVersion + "\"");
            // The copied file overwrites the 2.0(2025) bill in the bid, keeping its standard name.
            File.Copy(Path.Combine(Packages.DataDir, "qd", folder, "TBQD.xml"), Path.Combine(bid, "工程量清单", "2501ZC0001001TBQD.xml"), true);
            CheckEbidFile check = Packages.Open(Packages.ZipDir(bid, "2501ZC0001001.QTB"));
            Assert.Equal("000", check.FileUnPack(tender));
            // The untouched copy must both unpack and repack before the same folder is edited for
            // the failing pass.
            Assert.Equal("000", check.FilePack(check.LstDoc));

            // string.Replace changes every occurrence. Replacing ">283.4<" moves all totals
            // together, so the bill still balances but differs from the bid's total. Matching only
            // the 不含计日工 or 其他项目费合计 line leaves the bill's own sums unequal.
            Packages.Replace(bid, "TBQD.xml", find, replace);
            // The edited folder is zipped into a new package and opened with a new instance, so
            // nothing from the first pass carries over.
            check = Packages.Open(Packages.ZipDir(bid, "2501ZC0001001.QTB"));
            Assert.Equal("B002", check.FileUnPack(tender));
            Assert.Contains(message, check.LogMsg);
        }

        /// <summary>商务标不校验投标总价大写（该规则只对整本与技术标）。</summary>
        [Fact]
        public void CommercialBidSkipsTheCapitalAmountRule()
        {
            string tender = Packages.Zip("zongchengbao/qzb", Tender);
            // The amount in words is changed to a wrong value in the commercial bid's own file. A
            // "000" result shows that rule does not run for this package type.
            CheckEbidFile check = Packages.Open(Packages.Zip("zongchengbao/qtb-sw", "2501ZC0001001.QTB", "qtb-sw/工程总承包电子投标正文/2501ZC0001001TB.xml", ">贰佰捌拾叁元肆角整<", ">贰佰元整<"));
            Assert.Equal("000", check.FileUnPack(tender));
        }

        [Theory]
        // 详细审查标准的分值上限之和须为100
        [InlineData("zongchengbao/qzy", ".QZY", "ZY.xml", "数据列名称=\"分值上限\">60<", "数据列名称=\"分值上限\">50<", "数据表【详细审查标准（QY01030103）】下数据列【分值上限（QY0103010304）】在此表中该项值总和应为 100")]
        // 不允许联合体时，联合体的要求不填
        [InlineData("zongchengbao/qzy", ".QZY", "ZY.xml", "数据项名称=\"联合体资质要求\"><", "数据项名称=\"联合体资质要求\">施工总承包一级<", "联合体资质要求（QY01010026）")]
        // Q-Ver1.1-2023 起：委托代理人的四项须同时填写
        [InlineData("zongchengbao/qys", ".QYS", "YS.xml", ">13800000000<", "><", "【代理人联系方式（QS01030029）】其中一个有值时，其他项必填。")]
        // 不是园林绿化工程总承包时，申请人资质要求必填（资格预审配置 QY01010028）
        [InlineData("zongchengbao/qzy", ".QZY", "ZY.xml", "<数据项子目 章节序号=\"1\" 数据项代码=\"QY01010028\"", "<数据项子目 章节序号=\"1\" 数据项代码=\"QY01010112\" 数据项名称=\"是否为园林绿化工程总承包\">否</数据项子目><数据项子目 章节序号=\"1\" 数据项代码=\"QY01010028\"", "申请人资质要求（QY01010028）")]
        public void PrequalificationRuleRejects(string folder, string ext, string fileEnd, string find, string replace, string message)
        {
            // The name is Bjbh + "001" + ext, e.g. "2501ZC0001001.QZY". The extension makes
            // Packages.Open choose the prequalification or application check.
            CheckEbidFile check = Packages.Open(Packages.Zip(folder, Bjbh + "001" + ext, fileEnd, find, replace));
            Assert.Equal("B002", check.FileVerify());
            Assert.Contains(message, check.LogMsg);
            Assert.DoesNotContain("校验配置中未找到", check.LogMsg);
        }
    }
}
