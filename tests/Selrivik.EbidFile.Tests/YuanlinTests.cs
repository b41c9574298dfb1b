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

        /// <summary>The 2% rule parses 概算造价 as any decimal and rounds to 6 decimals: one of four decimals verifies.</summary>
        [Fact]
        public void TenderWithAnEstimateOfFourDecimalsVerifies()
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("yuanlin/czb", Id + ".CZB", root => Packages.SetItem(root, "CZ03010024", "1000000.5678")));

            Assert.Equal("000", check.FileVerify());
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

        /// <summary>A tender or a prequalification with one mistake is refused with the rule's own message.</summary>
        [Theory]
        // An empty required item (the data-template config).
        [InlineData("CZB", "数据项代码=\"CZ03000002\" 数据项名称=\"标段号\">001<", "数据项代码=\"CZ03000002\" 数据项名称=\"标段号\"><", "标段号（CZ03000002）")]
        // 澄清低价法 needs a 总价合同.
        [InlineData("CZB", ">总价合同<", ">单价合同<", "合同类型（CZ03020073）")]
        // From C-Ver3.23 the CP26 method needs the 技术标澄清重点事项 table filled.
        [InlineData("CZB", "数据表代码=\"CZ03020099\"", "数据表代码=\"CZ03020098\"", "数据表【技术标澄清重点事项（CZ03020099）】内容不可为空")]
        // The tender and its bill must name the same 标段.
        [InlineData("CZB", ">某公园绿化工程<", ">某公园绿化工程二期<", "与【招标工程量清单XML数据文件】中的【工程名称（某公园绿化工程）】不一致")]
        // The version rule sets word their messages from the config: an answer of the 中小企业 chain (CZ03010178 to 181)
        // that the one before it does not call for (with CZ03010179 是, CZ03010180 then needs a value),
        [InlineData("CZB", "数据项名称=\"是否允许联合体投标\"><", "数据项名称=\"是否允许联合体投标\">是<", "数据项【是否允许联合体投标（CZ03010179）】检验失败")]
        [InlineData("CZB", "数据项名称=\"设置联合体参与投标预留比例\"><", "数据项名称=\"设置联合体参与投标预留比例\">50<", "数据项【设置联合体参与投标预留比例（CZ03010181）】检验失败")]
        // 澄清低价法 or not,
        [InlineData("CZB", ">详见招标文件<", "><", "数据项【采用澄清低价法时必填项（CZ03010185）】检验失败")]
        [InlineData("CZB", "数据项名称=\"是否采用澄清低价法\">是<", "数据项名称=\"是否采用澄清低价法\">否<", "数据项【不采用澄清低价法时必填项（CZ03010052）】检验失败")]
        // 最高投标限价 above 2% of 概算造价, and one that is no number (the config's refusal, not decimal.Parse's B005),
        [InlineData("CZB", ">20000<", ">20001<", "数据项【最高投标限价（CZ03010055）】检验失败")]
        [InlineData("CZB", ">20000<", ">零<", "数据项【最高投标限价（CZ03010055）】检验失败")]
        // 暗标 with 远程异地评标 (CZ03010193 then also needs a value), 标书电子文件上传 and its item, 异常低价处理 and
        // 定标方式, CZ03020194 and its item,
        [InlineData("CZB", ">有担保的澄清低价法<", ">综合评估法（采用暗标评审）<", "数据项【评标办法名称（CZ03030100）】检验失败")]
        [InlineData("CZB", "数据项名称=\"标书电子文件上传\"><", "数据项名称=\"标书电子文件上传\">否<", "数据项【标书电子文件上传（CZ03010191）】检验失败")]
        [InlineData("CZB", "数据项名称=\"标书电子文件上传时必填项\"><", "数据项名称=\"标书电子文件上传时必填项\">是<", "数据项【标书电子文件上传时必填项（CZ03010192）】检验失败")]
        [InlineData("CZB", "数据项名称=\"是否采用异常低价处理\"><", "数据项名称=\"是否采用异常低价处理\">是<", "数据项【定标方式（CZ03020082）】检验失败")]
        [InlineData("CZB", "数据项名称=\"是否填写CZ03020195\">否<", "数据项名称=\"是否填写CZ03020195\">是<", "数据项【CZ03020194为是时必填项（CZ03020195）】检验失败")]
        // The prequalification: the detailed criteria's scores add up to 100;
        [InlineData("CZY", ">100<", ">90<", "【分值上限（CY0303013404）】该项值总和应为100，当前值总和为90")]
        // CY03010116 是 needs both its items (CY03010045 too), 有限数量制 alone takes CY03030132, CY03020120 and
        // CY03020138 not 是 leave their items empty, and the 项目负责人 notice keeps its wording.
        [InlineData("CZY", "数据项名称=\"是否填写CY03010044及CY03010045\">否<", "数据项名称=\"是否填写CY03010044及CY03010045\">是<", "数据项【CY03010116为是时必填项一（CY03010044）】检验失败")]
        [InlineData("CZY", "数据项名称=\"有限数量制时必填项\"><", "数据项名称=\"有限数量制时必填项\">5<", "数据项【有限数量制时必填项（CY03030132）】检验失败")]
        [InlineData("CZY", "数据项名称=\"邀请建造前商设备制造商\"><", "数据项名称=\"邀请建造前商设备制造商\">是<", "数据项【邀请建造前商设备制造商（CY03020121）】检验失败")]
        [InlineData("CZY", "数据项名称=\"CY03020138为是时必填项\"><", "数据项名称=\"CY03020138为是时必填项\">是<", "数据项【CY03020138为是时必填项（CY03020139）】检验失败")]
        [InlineData("CZY", ">园林绿化施工企业项目负责人需在", ">项目负责人需在", "数据项【项目负责人信息报送要求（CY03010053）】检验失败")]
        public void VerifiedMistakeIsRefused(string kind, string oldText, string newText, string message)
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("yuanlin/" + kind.ToLower(), Id + "." + kind, Id + kind.Substring(1) + ".xml", oldText, newText));

            Packages.AssertRefused(check.FileVerify(), check, message);
        }

        /// <summary>
        /// A tender whose 拟采用评标办法 (CZ03030099) is of another method, with 评标办法编号 (CZ03030183) naming it, is read
        /// with that method's pbbf config (picked by its marker item) and refused with the rule of the method's branch.
        /// </summary>
        [Theory]
        // CP11 (marked by CP110006): CP110014 is not above 80.
        [InlineData("CP11", "数据项【不大于80的数值（CP110014）】检验失败", "CP110006", "评标办法", "", "CP110014", "不大于80的数值", "85")]
        // CP29 (CP290007) and CP30 (CP300009): CP290018 / CP300029 is half of CP290016 / CP300012 to one decimal (7.5 gives 3.8).
        [InlineData("CP29", "数据项【半数分值（CP290018）】检验失败", "CP290007", "评标办法", "", "CP290016", "CP290016", "7.5", "CP290018", "半数分值", "3.7", "CP290021", "CZ03010026有值时必填项", "")]
        [InlineData("CP30", "数据项【半数分值（CP300029）】检验失败", "CP300009", "评标办法", "", "CP300012", "CP300012", "7.5", "CP300029", "半数分值", "3.7", "CP300032", "CZ03010026有值时必填项", "")]
        public void TenderOfAnotherMethodIsRefusedByItsRule(string method, string message, params string[] items)
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("yuanlin/czb", Id + ".CZB", root =>
            {
                Packages.SetItem(root, "CZ03030183", method);
                Packages.EditPbbf(root, "CZ03030099", p => p.ReplaceNodes(Packages.Items(items)));
            }));

            Packages.AssertRefused(check.FileVerify(), check, message);
        }

        /// <summary>A bid that disagrees with the tender it is unpacked against is refused by CheckXmyzx.</summary>
        [Theory]
        // The 标段号 of the tender differs from the bid's.
        [InlineData("ctb", "数据项代码=\"CZ03000002\" 数据项名称=\"标段号\">001<", "数据项代码=\"CZ03000002\" 数据项名称=\"标段号\">002<", "数据项【标段号CT03000002（001）】 与选入的招标文件下数据项【标段号CZ03000002（002）】不一致")]
        [InlineData("ctb-js", "数据项代码=\"CZ03000002\" 数据项名称=\"标段号\">001<", "数据项代码=\"CZ03000002\" 数据项名称=\"标段号\">002<", "数据项【标段号CT03000002（001）】 与选入的招标文件下数据项【标段号CZ03000002（002）】不一致")]
        // A bid may only be made against a tender of its own 标准文本版本号.
        [InlineData("ctb", "标准文本版本号=\"C-Ver3.23-2021\"", "标准文本版本号=\"C-Ver3.22-2021\"", "选入招标文件的标准文本版本号（C-Ver3.22-2021）不在当前投标文件（C-Ver3.23-2021）允许的版本号内")]
        // Without 澄清低价法 in the tender, the bid names no 投标文件类型.
        [InlineData("ctb", "数据项名称=\"是否采用澄清低价法\">是<", "数据项名称=\"是否采用澄清低价法\">否<", "数据项【投标文件类型（CT03000042）】不填")]
        public void BidDisagreeingWithItsTenderIsRefused(string folder, string oldText, string newText, string message)
        {
            string tender = Packages.Zip("yuanlin/czb", Id + ".CZB", "施工电子招标正文/" + Id + "ZB.xml", oldText, newText);
            CheckEbidFile check = Packages.Open(Bid(folder));

            Packages.AssertRefused(check.FileUnPack(tender), check, message);
        }

        /// <summary>
        /// A tender whose 专业工程暂估价列表 (CZ03020088: 不含税价格, 增值税, 含税价格) agrees with its bill's 专业工程暂估价明细项
        /// verifies.
        /// </summary>
        [Fact]
        public void TenderWhoseProvisionalSumsAgreeWithItsBillVerifies()
        {
            string dir = Packages.Copy("yuanlin/czb");
            Packages.Replace(dir, "施工电子招标正文/" + Id + "ZB.xml", "<数据表子目 章节序号=\"2\" 数据表代码=\"CZ03020088\" 数据表名称=\"专业工程暂估价列表\"/>",
                "<数据表子目 章节序号=\"2\" 数据表代码=\"CZ03020088\" 数据表名称=\"专业工程暂估价列表\"><数据行子目 行排序号=\"1\">"
                + "<数据列子目 列排序号=\"1\" 数据列代码=\"CZ0302008802\" 数据列名称=\"专业工程名称\">景观照明</数据列子目>"
                + "<数据列子目 列排序号=\"2\" 数据列代码=\"CZ0302008806\" 数据列名称=\"不含税价格\">100</数据列子目>"
                + "<数据列子目 列排序号=\"3\" 数据列代码=\"CZ0302008807\" 数据列名称=\"增值税\">9</数据列子目>"
                + "<数据列子目 列排序号=\"4\" 数据列代码=\"CZ0302008808\" 数据列名称=\"含税价格\">109</数据列子目></数据行子目></数据表子目>");
            Packages.Replace(dir, "工程量清单/" + Id + "ZBQD.xml", "总合计=\"0\"/>",
                "总合计=\"0\"><工程项目-其他项目><暂估价信息><专业工程暂估价><专业工程暂估价明细项>"
                + "<专业工程暂估价明细项-专业工程名称>景观照明</专业工程暂估价明细项-专业工程名称><专业工程暂估价明细项-不含税价格>100</专业工程暂估价明细项-不含税价格>"
                + "<专业工程暂估价明细项-增值税>9</专业工程暂估价明细项-增值税><专业工程暂估价明细项-含税价格>109</专业工程暂估价明细项-含税价格>"
                + "</专业工程暂估价明细项></专业工程暂估价></暂估价信息></工程项目-其他项目></工程量清单>");
            CheckEbidFile check = Packages.Open(Packages.ZipDir(dir, Id + ".CZB"));

            Assert.Equal("000", check.FileVerify());
        }

        /// <summary>
        /// A bid unpacks whose bill carries 招标-复核人 before 投标人 (read on to the bill element), and a commercial bid
        /// without 是否为投标保函 (CT03010046, in no config) against a tender that asks for no 投标保函.
        /// </summary>
        [Theory]
        [InlineData("ctb", "工程量清单/" + Id + "TBQD.xml", "<投标人>", "<招标-复核人>王五</招标-复核人><投标人>")]
        [InlineData("ctb-sw", "工程量清单/" + Id + "TBQD.xml", "<投标人>", "<招标-复核人>王五</招标-复核人><投标人>")]
        [InlineData("ctb-sw", "施工电子投标正文/" + Id + "TB.xml", "<数据项子目 章节序号=\"1\" 数据项代码=\"CT03010046\" 数据项名称=\"是否为投标保函\">否</数据项子目>", "")]
        public void BidWithAnotherValidFormUnpacks(string folder, string file, string oldText, string newText)
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("yuanlin/" + folder, Id + ".CTB", folder + "/" + file, oldText, newText));

            Assert.Equal("000", check.FileUnPack(Tender()));
        }

        /// <summary>A bid with one mistake in its own data file is refused with the rule's own message.</summary>
        [Theory]
        // 是否联合体 是 needs the 联合体协议书 (V319, which the whole bid runs alike; here in the technical bid, tb_js config);
        [InlineData("ctb-js", "数据项名称=\"是否联合体\">否<", "数据项名称=\"是否联合体\">是<", "数据项【联合体协议书（CT03010055）】检验失败")]
        // 是否为投标保函 是 needs its 开立机构 and 编号 (V317, which the technical bid runs alike; here in the whole bid, tb config);
        [InlineData("ctb", "数据项名称=\"是否为投标保函\">否<", "数据项名称=\"是否为投标保函\">是<", "数据项【投标保函开立机构（CT03010044）】检验失败")]
        // a 身份证 of 17 characters, the agent's and a legal representative's;
        [InlineData("ctb-js", ">310101198501010044<", ">31010119850101004<", "数据项【被授权委托人证件号码（CT03010015）】检验失败")]
        [InlineData("ctb-js", ">310101197001010022<", ">31010119700101002<", "数据列【法定代表人身份证号（CT0302001809）】检验失败")]
        // a commercial bid's 大写 must agree with its 合计报价.
        [InlineData("ctb-sw", ">零元整<", ">壹元整<", "数据项【大写（CT03030037）】检验失败")]
        public void BidMistakeIsRefused(string folder, string oldText, string newText, string message)
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("yuanlin/" + folder, Id + ".CTB", folder + "/施工电子投标正文/" + Id + "TB.xml", oldText, newText));

            Packages.AssertRefused(check.FileUnPack(Tender()), check, message);
        }
    }
}
