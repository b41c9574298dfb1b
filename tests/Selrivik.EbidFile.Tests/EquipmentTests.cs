/*
 * Tests open sample equipment and material tender and bid packages, check them, and assert on the
 * result code and the checker's logs. Packages.Zip builds a package from a test-data folder, first
 * editing its XML through a callback or a text replacement. Packages.Open wraps that package in a
 * checker. Tenders go through FileVerify, and bids through FileUnPack against a zipped tender. The
 * outcome is then read from LstSigner, LstDoc and LogMsg. FilePack runs only after an unpack,
 * because it takes the LstDoc that the unpack filled.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    /// <summary>
    /// Equipment/material packages (.RZB/.RTB) at R-Ver1.7-2021 through CheckOtherBussinessCLSB, the tender with its
    /// 综合评估法 (RP01) evaluation-method part, run as the client does.
    /// </summary>
    public class EquipmentTests
    {
        private const string Tender = "2501CL0001001.RZB";
        private const string Bid = "2501CL0001001.RTB";

        [Fact]
        public void VerifyTender()
        {
            // The tender is zipped from its sample folder under the package name and opened as a
            // checker; "000" is the code every passing case expects.
            var check = Packages.Open(Packages.Zip("cailiao/rzb", Tender));
            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SignerName\":\"王五\",\"SignerCode\":\"310101198001010011\",\"AffiliatedCompanyName\":\"上海某某置业有限公司\"", check.LstSigner);
            Assert.Contains("2501CL0001001ZB.xml", check.LstDoc);
        }

        [Fact]
        public void UnpackBidAgainstTenderThenPack()
        {
            var check = Packages.Open(Packages.Zip("cailiao/rtb", Bid));
            // Unpacking the bid against the tender lets the bid's items be compared with the
            // tender's data.
            Assert.Equal("000", check.FileUnPack(Packages.Zip("cailiao/rzb", Tender)));
            Assert.Contains("\"SignerName\":\"孙八\",\"SignerCode\":\"310104197601010044\",\"AffiliatedCompanyName\":\"上海某某机电设备有限公司\"", check.LstSigner);

            // FilePack is given the document list that FileUnPack produced, so it has to follow a
            // successful unpack.
            Assert.Equal("000", check.FilePack(check.LstDoc));
            // The packed files keep their kind: the main data file is signed by its value.
            Assert.Contains("\"SignType\":2,\"FileType\":1", check.LstDoc);
            string unzipped = Packages.NewDir();
            // SignPackageName is the package FilePack wrote; extracting it shows the folder each
            // packed file landed in.
            ZipFile.ExtractToDirectory(check.SignPackageName, unzipped);
            Assert.True(File.Exists(Path.Combine(unzipped, "材料设备电子投标正文", "2501CL0001001TB.xml")));
        }

        [Fact]
        public void BidAgainstATenderWithoutItsDataFileIsRefusedWithTheMessages()
        {
            string tender = Packages.Copy("cailiao/rzb");
            // Single() fails the test unless exactly one copy of the tender data file exists, so
            // the removal is unambiguous.
            File.Delete(Directory.GetFiles(tender, "2501CL0001001ZB.xml", SearchOption.AllDirectories).Single());
            var check = Packages.Open(Packages.Zip("cailiao/rtb", Bid));

            // Losing the data file yields both messages: one for reading the tender's identifiers,
            // and one for the price table the bid can no longer match.
            Packages.AssertRefused(check.FileUnPack(Packages.ZipDir(tender, Tender)), check,
                "读取材料设备招标电子文件中材料设备电子招标XML数据文件中的报建编号标段号出现异常", "数据表【分项报价表（RT01070020）】须按招标文件中的材料/设备需求一览表报价");
        }

        [Fact]
        public void TenderRejectsAnEvaluationMethodThatBreaksTheRp01Rules()
        {
            // The callback edits the XML root; EditPbbf edits the evaluation-method part held
            // under RZ01030082.
            string package = Packages.Zip("cailiao/rzb", Tender, root => Packages.EditPbbf(root, "RZ01030082", p =>
            {
                // 报价评分标准的分值下限之和不高于35分，分值上限之和为100
                Packages.SetColumn(p, "RP01000405", 2, "36");
                // After this edit the expected message reports 105 as the sum of the upper bounds,
                // against the required 100.
                Packages.SetColumn(p, "RP01000406", 2, "55");
                // 评审程序须覆盖应用文本的每一步
                p.Elements("数据表子目").First(c => c.Attribute("数据表代码").Value == "RP010001").Elements("数据行子目").Last().Remove();
                // RP010007 须为 RP010008 的一半，按评标办法配置给出说明
                Packages.SetItem(p, "RP010007", "25");
            }));
            var check = Packages.Open(package);
            Assert.Equal("B002", check.FileVerify());
            Assert.Contains("条款分类为“报价评分标准”，对应所有分值下限的和（36）不高于35分", check.LogMsg);
            Assert.Contains("所有分值上限{RP01000406}之和（105）应为100", check.LogMsg);
            Assert.Contains("缺失评审程序为“总得分（总分100分）”的评审程序", check.LogMsg);
            // Only the item's label is asserted, so the wording of the explanation can change
            // without breaking the test.
            Assert.Contains("技术部分评分合格线（分）（RP010007）", check.LogMsg);
        }

        [Fact]
        public void TenderRejectsAnRp02PassMarkThatIsNotHalfTheMaximum()
        {
            // 经评审的最低投标价法（RP02，以 RP020005 选定评标办法配置）：RP020010 须为 RP020011 的一半，按评标办法配置给出说明
            string package = Packages.Zip("cailiao/rzb", Tender, root =>
            {
                // Switching the method item to RP02 and replacing the whole evaluation part with
                // three items sends the tender down the RP02 rules; 40 is not half of 100, which
                // would be 50.
                Packages.SetItem(root, "RZ01030094", "RP02");
                Packages.EditPbbf(root, "RZ01030082", p => p.ReplaceNodes(Packages.Items(
                    "RP020005", "评标办法", "经评审的最低投标价法",
                    "RP020011", "技术详细评审满分分值", "100",
                    "RP020010", "技术详细评审合格分值", "40")));
            });
            var check = Packages.Open(package);
            Assert.Equal("B002", check.FileVerify());
            Assert.Contains("数据项【技术详细评审合格分值（RP020010）】检验失败", check.LogMsg);
            // The absence of this message shows the RP02 config was found, so the refusal comes
            // from the rule itself and not from a missing config.
            Assert.DoesNotContain("校验配置中未找到", check.LogMsg);
        }

        [Fact]
        public void TenderRejectsAnAgentRuleLeftOpen()
        {
            // 不接受代理商投标时，“投标人为代理商”须列为否决情形
            string package = Packages.Zip("cailiao/rzb", Tender, root => Packages.SetItem(root, "RZ01010111", "否"));
            // Only this one item is changed, and that alone must lead to B002.
            var check = Packages.Open(package);
            Assert.Equal("B002", check.FileVerify());
            Assert.Contains("投标人为代理商的否决投标（RZ01010111）", check.LogMsg);
        }

        /// <summary>招标代理机构有值时，其信用代码、联系人、联系电话必填（RZ01000010、RZ01010038、RZ01010039 在招标配置中）。</summary>
        [Theory]
        [InlineData("021-60000000", "000", null)]
        [InlineData("", "B002", "招标代理机构联系电话（RZ01010039）")]
        public void TenderNamingAnAgencyNeedsItsDetails(string phone, string code, string message)
        {
            // Code and value pairs name the agency and its details; an empty phone must give B002
            // with the phone's label, while a filled one gives "000" and no message.
            Packages.VerifyTenderNamingAnAgency("cailiao/rzb", Tender, code, message,
                "RZ01000009", "上海某某招标代理有限公司", "RZ01000010", "91310000MA1K000099", "RZ01010038", "钱七", "RZ01010039", phone);
        }

        /// <summary>集中采购的招标文件不填报建编号、标段号，以集中采购招标交易登记号命名（招标配置不要求 RZ01000001、RZ01000002）。</summary>
        [Fact]
        public void CentralizedTenderLeavesItsBuildNumberEmpty()
        {
            // The trailing pair passes the sample's identifier and the centralized registration
            // number it is replaced by.
            string package = Packages.Zip("cailiao/rzb", "JC2501001.RZB", root =>
            {
                Packages.SetItem(root, "RZ01000001", "");
                Packages.SetItem(root, "RZ01000002", "");
                Packages.SetItem(root, "RZ01000106", "JC2501001");
                Packages.SetItem(root, "RZ01000107", "否");
                Packages.SetItem(root, "RZ01010032", "是");
                // The purchase list table has two rows, each holding a build number, a section
                // name and a row number.
                XElement list = new XElement("数据表子目", new XAttribute("章节序号", "1"), new XAttribute("数据表代码", "RZ01010033"), new XAttribute("数据表名称", "集中采购招标项目清单"));
                foreach (string[] row in new[] { new[] { "2501CL0001", "某某项目电梯采购", "1" }, new[] { "2501CL0002", "某某二期电梯采购", "2" } })
                {
                    list.Add(new XElement("数据行子目",
                        new XElement("数据列子目", new XAttribute("数据列代码", "RZ0101003301"), new XAttribute("数据列名称", "报建编号"), row[0]),
                        new XElement("数据列子目", new XAttribute("数据列代码", "RZ0101003303"), new XAttribute("数据列名称", "标段名称"), row[1]),
                        new XElement("数据列子目", new XAttribute("数据列代码", "RZ0101003307"), new XAttribute("数据列名称", "表格序号"), row[2])));
                }
                // The list is placed before the first existing table of 正文.
                root.Element("正文").Elements("数据表子目").First().AddBeforeSelf(list);
            }, "2501CL0001001", "JC2501001");
            var check = Packages.Open(package);
            Assert.Equal("000", check.FileVerify());
        }

        [Fact]
        public void BidIsCheckedAgainstItsTender()
        {
            string bid = Packages.Zip("cailiao/rtb", "2501CL0001002.RTB", root =>
            {
                // Two separate faults are introduced, so two messages are expected: a section
                // number that differs from the tender's 001, and a unit in column 0 that no longer
                // matches the tender's demand list.
                Packages.SetItem(root, "RT01000002", "002");
                // 分项报价表须按招标文件的材料需求一览表报价
                Packages.SetColumn(root, "RT0107002003", 0, "件");
            }, "2501CL0001001", "2501CL0001002");
            var check = Packages.Open(bid);
            Assert.Equal("B002", check.FileUnPack(Packages.Zip("cailiao/rzb", Tender)));
            Assert.Contains("数据项【标段号RT01000002（002）】 与选入的招标文件下数据项【标段号RZ01000002（001）】不一致", check.LogMsg);
            Assert.Contains("数据表【分项报价表（RT01070020）】须按招标文件中的材料/设备需求一览表报价", check.LogMsg);
        }

        [Fact]
        public void BidRejectsATotalThatDiffersFromItsPricedItems()
        {
            // 13000 is written as the total, away from the sum of the priced rows.
            string bid = Packages.Zip("cailiao/rtb", Bid, root => Packages.SetItem(root, "RT01070033", "13000"));
            var check = Packages.Open(bid);
            Assert.Equal("B002", check.FileUnPack(Packages.Zip("cailiao/rzb", Tender)));
            Assert.Contains("项目总价（元）（RT01070033）", check.LogMsg);
        }

        /// <summary>投标报价的大写须为小写金额的大写之一（RT01020011、RT01020026 在投标配置中）。</summary>
        [Theory]
        [InlineData(">壹万贰仟元整<", ">壹万叁仟元整<", "投标报价（含税，大写）（RT01020011）")]
        [InlineData(">壹万元整<", ">玖仟元整<", "投标报价（不含税，大写）（RT01020026）")]
        public void BidRejectsAnAmountInWordsThatDisagreesWithItsFigure(string find, string replace, string message)
        {
            // The text replacement applies to the file ending in TB.xml; the > and < around each
            // amount make it match a whole element value.
            var check = Packages.Open(Packages.Zip("cailiao/rtb", Bid, "TB.xml", find, replace));
            Assert.Equal("B002", check.FileUnPack(Packages.Zip("cailiao/rzb", Tender)));
            Assert.Contains(message, check.LogMsg);
            // Asserting this message is absent shows both amount-in-words entries exist in the bid
            // config.
            Assert.DoesNotContain("校验配置中未找到", check.LogMsg);
        }
    }
}
