using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    /// <summary>
    /// 房建市政 packages at C-Ver1.45-2019 with a 2.0(2025) bill: the tender (CheckOtherBussinessSg), the whole,
    /// technical and commercial bids against it (CheckXmyzx of Sg, SgJs, SgSw), the repack, the prequalification and
    /// the application.
    /// </summary>
    public class FangjianTests
    {
        private const string Id = "2501JG0001001";

        private static CheckEbidFile Tender(out string tender)
        {
            tender = Packages.Zip("fangjian/czb", Id + ".CZB");
            return Packages.Open(tender);
        }

        [Fact]
        public void TenderVerifies()
        {
            string tender;
            CheckEbidFile check = Tender(out tender);

            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SignerName\":\"上海示例建设有限公司\"", check.LstSigner);
            Assert.Contains("\"SigningMethod\":\"签署人\"", check.LstSigner);
            Assert.Contains(Id + "ZBQD.XML", check.LstDoc);
        }

        [Theory]
        [InlineData("ctb")]
        [InlineData("ctb-js")]
        [InlineData("ctb-sw")]
        public void BidUnpacksAgainstItsTender(string folder)
        {
            string tender;
            Tender(out tender);
            CheckEbidFile check = Packages.Open(Packages.Zip("fangjian/" + folder, Id + ".CTB"));

            Assert.Equal("000", check.FileUnPack(tender));
            // The commercial bid names no people: its signers come from the technical bid it carries.
            Assert.Contains("\"SignerName\":\"赵六\"", check.LstSigner);
            Assert.Contains("\"SigningMethod\":\"项目负责人\"", check.LstSigner);
            Assert.Equal(folder != "ctb-js", check.LstDoc.Contains(Id + "TBQD.XML"));
        }

        [Fact]
        public void BidRepacksAfterUnpack()
        {
            string tender;
            Tender(out tender);
            string bid = Packages.Zip("fangjian/ctb", Id + ".CTB");
            CheckEbidFile check = Packages.Open(bid);
            Assert.Equal("000", check.FileUnPack(tender));

            Assert.Equal("000", check.FilePack(check.LstDoc));
            Assert.True(File.Exists(check.SignPackageName), check.SignPackageName);
            string unzipped = Packages.NewDir();
            ZipFile.ExtractToDirectory(check.SignPackageName, unzipped);
            Assert.True(File.Exists(Path.Combine(unzipped, "施工电子投标正文", Id + "TB.XML")));
            Assert.True(File.Exists(Path.Combine(unzipped, "工程量清单", Id + "TBQD.XML")));
            Assert.True(File.Exists(Path.Combine(unzipped, "其他附件资料文件", "施工组织设计", "施工组织设计.PDF")));
        }

        /// <summary>The bid bill names its reviewer (招标-复核人) before the bidder: the items after it are still read.</summary>
        [Fact]
        public void BidBillNamingItsReviewerUnpacks()
        {
            string tender;
            Tender(out tender);
            CheckEbidFile check = Packages.Open(Packages.Zip("fangjian/ctb", Id + ".CTB", "ctb/工程量清单/" + Id + "TBQD.XML", "<投标人>", "<招标-复核人>孙八</招标-复核人><投标人>"));

            Assert.Equal("000", check.FileUnPack(tender));
        }

        /// <summary>
        /// A specialist provisional sum listed alike in the tender (CZ01020161) and its bill (专业工程暂估价明细项): the bill's
        /// 不含税价格, 增值税 and 含税价格 are read as the tender's columns 06, 07 and 08.
        /// </summary>
        [Fact]
        public void TenderListingItsBillsProvisionalSumVerifies()
        {
            string dir = Packages.Copy("fangjian/czb");
            Packages.Replace(dir, "ZB.XML", "</正文>", "<数据表子目 章节序号=\"2\" 数据表代码=\"CZ01020161\" 数据表名称=\"专业工程暂估价列表\"><数据行子目 行排序号=\"1\">"
                + "<数据列子目 列排序号=\"2\" 数据列代码=\"CZ0102016102\" 数据列名称=\"专业工程名称\">幕墙工程</数据列子目>"
                + "<数据列子目 列排序号=\"6\" 数据列代码=\"CZ0102016106\" 数据列名称=\"不含税价格\">100</数据列子目>"
                + "<数据列子目 列排序号=\"7\" 数据列代码=\"CZ0102016107\" 数据列名称=\"增值税\">9</数据列子目>"
                + "<数据列子目 列排序号=\"8\" 数据列代码=\"CZ0102016108\" 数据列名称=\"含税价格\">109</数据列子目></数据行子目></数据表子目></正文>");
            Packages.Replace(dir, "ZBQD.XML", "</工程量清单>", "<工程项目-其他项目><暂估价信息><专业工程暂估价><专业工程暂估价明细项>"
                + "<专业工程暂估价明细项-专业工程名称>幕墙工程</专业工程暂估价明细项-专业工程名称><专业工程暂估价明细项-不含税价格>100</专业工程暂估价明细项-不含税价格>"
                + "<专业工程暂估价明细项-增值税>9</专业工程暂估价明细项-增值税><专业工程暂估价明细项-含税价格>109</专业工程暂估价明细项-含税价格>"
                + "</专业工程暂估价明细项></专业工程暂估价></暂估价信息></工程项目-其他项目></工程量清单>");
            CheckEbidFile check = Packages.Open(Packages.ZipDir(dir, Id + ".CZB"));

            Assert.Equal("000", check.FileVerify());
        }

        [Fact]
        public void PrequalificationVerifies()
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("fangjian/czy", Id + ".CZY"));

            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SignerName\":\"上海示例建设有限公司\"", check.LstSigner);
            Assert.Contains(Id + "YSGS.XML", check.LstDoc);
        }

        [Fact]
        public void ApplicationVerifies()
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("fangjian/cys", Id + ".CYS"));

            Assert.Equal("000", check.FileVerify());
            Assert.Contains("\"SigningMethod\":\"上海示例施工有限公司法定代表人\"", check.LstSigner);
        }

        [Theory]
        // an empty required item (the data-template config)
        [InlineData("施工电子招标正文/" + Id + "ZB.XML", "数据项名称=\"标段号\">001<", "数据项名称=\"标段号\"><", "B002", "标段号（CZ01010074）")]
        // the method code must name the method the evaluation part defines
        [InlineData("施工电子招标正文/" + Id + "ZB.XML", ">CP05<", ">CP06<", "B002", "评标办法编号（CZ01020178）】的值（CP06）")]
        // the evaluation part is checked against the config of the method its marker CP050001 selects
        [InlineData("施工电子招标正文/" + Id + "ZB.XML", "数据项代码=\"CP050001\" 数据项名称=\"评标办法\">澄清低价法<", "数据项代码=\"CP050001\" 数据项名称=\"评标办法\"><", "B002", "评标办法（CP050001）】检验失败")]
        // with no marker the method code CZ01020178 selects the config, which then misses CP050001
        [InlineData("施工电子招标正文/" + Id + "ZB.XML", "数据项代码=\"CP050001\"", "数据项代码=\"CP050002\"", "B002", "评标办法（CP050001）】未找到")]
        // a method with no config for the version (the marker of CP12) is reported, not a crash
        [InlineData("施工电子招标正文/" + Id + "ZB.XML", "数据项代码=\"CP050001\"", "数据项代码=\"CP120015\"", "B005", "未读取到【拟采用评标办法】")]
        // the bill's tenderer must be the tender's
        [InlineData("工程量清单/" + Id + "ZBQD.XML", "<招标-招标人>上海示例建设有限公司<", "<招标-招标人>另一建设有限公司<", "B002", "【招标-招标人（另一建设有限公司）】不在数据项【招标人CZ01020002")]
        // from 1.20 option 4 of 履约评价不合格限制 needs the table of failed firms, here absent
        [InlineData("施工电子招标正文/" + Id + "ZB.XML", "数据项名称=\"履约评价不合格限制\"><", "数据项名称=\"履约评价不合格限制\">4<", "B002", "数据表【履约评价不合格单位名单（CZ01020146）】 当{CZ01020032}的值中有“4”时，此数据表必填。")]
        // the bill's schema
        [InlineData("工程量清单/" + Id + "ZBQD.XML", "<工程量>100<", "<工程量>一百<", "B001", "清单文件检验不通过：该文件不符合XSD规范！")]
        public void TenderRuleRejects(string file, string oldText, string newText, string code, string message)
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("fangjian/czb", Id + ".CZB", file, oldText, newText));

            Assert.Equal(code, check.FileVerify());
            Assert.Contains(message, check.LogMsg);
        }

        [Theory]
        // a legal representative's ID card number has 18 characters
        [InlineData("ctb", "施工电子投标正文/" + Id + "TB.XML", ">310101198001010011<", ">31010119800101001<", "法定代表人证件号码（CT0102001809）")]
        // the bid bill keeps everything the tender bill fixes
        [InlineData("ctb", "工程量清单/" + Id + "TBQD.XML", "<项目编码>010101001001<", "<项目编码>010101001002<", "与招标工程量清单文件不一致")]
        // the bid bill's totals add up
        [InlineData("ctb", "工程量清单/" + Id + "TBQD.XML", "<投标-投标总价>1250.00<", "<投标-投标总价>1300.00<", "【投标总价】验算不通过")]
        // the bid's duration is the bill's
        [InlineData("ctb", "施工电子投标正文/" + Id + "TB.XML", "数据项名称=\"工期\">180<", "数据项名称=\"工期\">181<", "数据项【工期CT01010031（181）】 与【投标工程量清单XML数据文件】中的【工期-日历天（180）】不一致")]
        // from 1.41 the chapter table lists the nine sections from 第二节 to 第十节
        [InlineData("ctb-js", "施工电子投标正文/" + Id + "TB.XML", ">第十节 新技术应用与创新<", ">第十一节 其他<", "（第二节至第十二节（除第三节中的拟分包计划）填写此表）：第十节 新技术应用与创新")]
        // the commercial bid's amount in words is its total's
        [InlineData("ctb-sw", "施工电子投标正文/" + Id + "TB.XML", ">壹仟贰佰伍拾元整<", ">壹仟贰佰元整<", "大写（CT01030041）")]
        public void BidRuleRejects(string folder, string file, string oldText, string newText, string message)
        {
            string tender;
            Tender(out tender);
            CheckEbidFile check = Packages.Open(Packages.Zip("fangjian/" + folder, Id + ".CTB", folder + "/" + file, oldText, newText));

            Assert.Equal("B002", check.FileUnPack(tender));
            Assert.Contains(message, check.LogMsg);
        }

        /// <summary>
        /// Zips a copy of tests/data/fangjian/&lt;folder&gt; whose file ending with fileEnd has the items of
        /// <paramref name="items"/> ("CODE=value;CODE=value") set to those values. An item the file lacks is added, a CP
        /// code to the evaluation part; a part beginning with "&lt;" is added as it is (a table).
        /// </summary>
        private static string ZipWith(string folder, string fileName, string fileEnd, string items)
        {
            string dir = Packages.Copy("fangjian/" + folder);
            string file = Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Single(c => c.Replace('\\', '/').EndsWith(fileEnd));
            string text = File.ReadAllText(file);
            foreach (string part in items.Split(';'))
            {
                if (part.StartsWith("<"))
                {
                    text = text.Replace("</正文>", part + "</正文>");
                    continue;
                }
                string code = part.Substring(0, part.IndexOf('='));
                string value = part.Substring(code.Length + 1);
                var item = new Regex("(数据项代码=\"" + code + "\" 数据项名称=\"[^\"]*\">)[^<]*<");
                string end = code.StartsWith("CP") ? "</拟采用评标办法>" : "</正文>";
                text = item.IsMatch(text)
                    ? item.Replace(text, "${1}" + value + "<")
                    : text.Replace(end, "<数据项子目 章节序号=\"1\" 数据项代码=\"" + code + "\" 数据项名称=\"" + code + "\">" + value + "</数据项子目>" + end);
            }
            File.WriteAllText(file, text);
            return Packages.ZipDir(dir, fileName);
        }

        /// <summary>
        /// Each rule of the tender's checker (CheckOther and the version rules through V141) that words its message with a
        /// config entry: the message names the entry.
        /// </summary>
        [Theory]
        // an agent makes its code and, from 1.20, its two items required
        [InlineData("CZ01020004=上海示例招标代理有限公司", "招标代理机构统一社会信用代码（CZ01020005）", "招标代理机构联系人（CZ01010078）", "招标代理机构联系电话（CZ01010079）")]
        // the options 2 and 3 of 履约评价不合格限制 make their items required
        [InlineData("CZ01020033=2,3", "履约评价不合格限制条件2（CZ01020035）", "履约评价不合格限制条件3（CZ01020036）")]
        [InlineData("CZ01020051=是;CZ01020052=", "最高投标限价（万元）（CZ01020052）")]
        [InlineData("CZ01020053=其他", "电子印章其他说明（CZ01020054）")]
        // an empty bound of 合理最低价下浮率 is not compared
        [InlineData("CZ01020065=;CZ01020066=5;CZ01020053=其他", "电子印章其他说明（CZ01020054）")]
        [InlineData("CZ01020056=是", "单价分摊费用（CZ01020057）", "投标保证金的形式（CZ01020086）")]
        [InlineData("CZ01020069=是", "分包工程最高限价（CZ01020070）", "分包工程最高限价下浮率（CZ01020071）")]
        [InlineData("CZ01020083=是", "暗标编制要求（CZ01020167）")]
        // an ID card number has 18 characters
        [InlineData("CZ01000089=身份证;CZ01000090=3101011970;CZ01000092=身份证;CZ01000093=3101011975", "法定代表人证件号码（CZ01000090）", "签署人证件号码（CZ01000093）")]
        [InlineData("CZ01010080=见公告", "公告备注（CZ01010080）")]
        [InlineData("CZ01020059=招标人会议室", "开标地点（CZ01020059）")]
        [InlineData("CZ01020017=现场领取", "招标文件获取方式（CZ01020017）")]
        [InlineData("CZ01020159=是;CZ01020032=否", "是否限制履约评价不合格单位（CZ01020032）")]
        // the deadline is at least four days after the publication
        [InlineData("CZ01020037=2025-06-28 09:00:00", "投标截止时间（CZ01020038）")]
        [InlineData("CZ01010187=是", "是否允许联合体投标（CZ01010174）")]
        [InlineData("CZ01010187=是;CZ01010174=是", "中小企业份额预留方式（CZ01010175）")]
        [InlineData("CZ01010187=是;CZ01010174=是;CZ01010175=联合体/分包预留;CZ01010176=20", "设置联合体参与投标预留比例（CZ01010176）")]
        [InlineData("CZ01010173=是;CZ01010174=是;CZ01010187=否", "是否允许中小企业以联合体形式参与投标（CZ01010187）")]
        [InlineData("CZ01020018=邀请招标;CZ01010190=综合评估法（采用暗标评审）", "评标办法（CZ01010190）", "是否要求投标担保（CZ01010192）")]
        [InlineData("CZ01020193=是", "技术部分补充要求（CZ01020194）")]
        [InlineData("CZ01020159=是;CZ01010198=否", "是否提供施工进度计划横道图（CZ01010198）")]
        [InlineData("CZ01010198=是", "施工进度计划横道图内容（CZ01010199）")]
        [InlineData("CZ01020210=是", "技术部分补充要求一（CZ01020213）", "技术部分补充要求二（CZ01020214）")]
        // the evaluation part's items
        [InlineData("CP050006=打分制", "技术标合格分（CP050007）")]
        [InlineData("CP050016=采用复核澄清方式确定中标人", "中标候选人数（CP050009）")]
        public void TenderItemRuleRejects(string items, params string[] entries)
        {
            CheckEbidFile check = Packages.Open(ZipWith("czb", Id + ".CZB", "ZB.XML", items));

            Packages.AssertRefused(check.FileVerify(), check, entries.Select(c => c + "】检验失败").ToArray());
        }

        /// <summary>
        /// A tender whose CZ01020178 names another method than the sample's CP05, its evaluation part holding that method's
        /// marker 〈method〉0001 (which picks the method's config) and the items of <paramref name="items"/>
        /// ("名称（CODE）=value" for a config entry, "CODE=value" for an item only read; a CZ code sets the main file's item):
        /// the rules of that method's branch reject it with the message of each entry.
        /// </summary>
        [Theory]
        // 中标候选人数 is required when the method's 投标担保方式 takes the 复核澄清 way (CheckOther)
        [InlineData("CP06", "中标候选人数（CP060014）=;CP060023=采用复核澄清方式确定中标人", "中标候选人数（CP060014）")]
        // it is 1 when the winner is named directly (V117)
        [InlineData("CP07", "中标候选人数（CP070015）=3;CP070024=直接确定中标人", "中标候选人数（CP070015）")]
        // the pass mark is parsed, 60 to 100 (V112); CheckOther's rule as for CP06
        [InlineData("CP08", "技术标合格分（CP080009）=55;中标候选人数（CP080010）=;CP080018=采用复核澄清方式确定中标人", "技术标合格分（CP080009）", "中标候选人数（CP080010）")]
        // V117 as for CP07; with 是否要求投标担保 是 the 投标担保方式 is the 复核澄清 one (V141)
        [InlineData("CP25", "CZ01010192=是;中标候选人数（CP250003）=2;投标担保方式（CP250005）=直接确定中标人", "中标候选人数（CP250003）", "投标担保方式（CP250005）")]
        // as for CP25, and the half score is parsed, half of CP270024 / CP280012 rounded to one place (V141)
        [InlineData("CP27", "CZ01010192=是;中标候选人数（CP270009）=2;投标担保方式（CP270016）=直接确定中标人;CP270024=37.5;半数分值（CP270025）=18", "中标候选人数（CP270009）", "投标担保方式（CP270016）", "半数分值（CP270025）")]
        [InlineData("CP28", "CZ01010192=是;中标候选人数（CP280015）=2;投标担保方式（CP280024）=直接确定中标人;CP280012=25.3;半数分值（CP280036）=12.6", "中标候选人数（CP280015）", "投标担保方式（CP280024）", "半数分值（CP280036）")]
        public void OtherMethodRuleRejects(string method, string items, params string[] entries)
        {
            CheckEbidFile check = Packages.Open(Packages.Zip("fangjian/czb", Id + ".CZB", root =>
            {
                Packages.SetItem(root, "CZ01020178", method);
                Packages.EditPbbf(root, "CZ01020142", pbbf =>
                {
                    pbbf.RemoveNodes();
                    pbbf.Add(Packages.Items(method + "0001", "评标办法", "澄清低价法"));
                    foreach (string part in items.Split(';'))
                    {
                        string key = part.Substring(0, part.IndexOf('='));
                        string value = part.Substring(key.Length + 1);
                        int open = key.IndexOf('（');
                        string code = open < 0 ? key : key.Substring(open + 1, key.Length - open - 2);
                        if (code.StartsWith("CZ"))
                            Packages.SetItem(root, code, value);
                        else
                            pbbf.Add(Packages.Items(code, open < 0 ? code : key.Substring(0, open), value));
                    }
                });
            }));

            Packages.AssertRefused(check.FileVerify(), check, entries.Select(c => c + "】检验失败").ToArray());
        }

        /// <summary>The same for the whole bid's rules (CheckOther, V135, V136, V141) and the technical bid's (V141 at 1.45 too).</summary>
        [Theory]
        [InlineData("ctb", "CT01010011=是", "联合体成员数（CT01020047）", "联合体协议书（CT01010060）")]
        [InlineData("ctb", "CT01010050=是", "投标保函出具机构（CT01010048）", "投标保函编号（CT01010049）")]
        // the 履约担保 rate (row 13 of the 投标函附录) is a number
        [InlineData("ctb-js", "<数据表子目 章节序号=\"1\" 数据表代码=\"CT01010017\" 数据表名称=\"投标函附录\"><数据行子目 行排序号=\"1\"><数据列子目 列排序号=\"1\" 数据列代码=\"CT0101001701\" 数据列名称=\"序号\">13</数据列子目><数据列子目 列排序号=\"4\" 数据列代码=\"CT0101001704\" 数据列名称=\"约定内容\">百分之五</数据列子目></数据行子目></数据表子目>", "约定内容（CT0101001704）")]
        public void BidItemRuleRejects(string folder, string items, params string[] entries)
        {
            string tender;
            Tender(out tender);
            CheckEbidFile check = Packages.Open(ZipWith(folder, Id + ".CTB", folder + "/施工电子投标正文/" + Id + "TB.XML", items));

            Packages.AssertRefused(check.FileUnPack(tender), check, entries.Select(c => c + "】检验失败").ToArray());
        }

        /// <summary>The same for the prequalification's (CheckOther, V117, V120, V141) and the application's rules.</summary>
        [Theory]
        [InlineData("czy", "CY01020003=上海示例招标代理有限公司", "招标代理机构统一社会信用代码（CY01020004）", "招标代理机构联系人（CY01010040）", "招标代理机构联系电话（CY01010041）")]
        [InlineData("czy", "CY01000029=身份证;CY01000030=3101011970", "法定代表人证件号码（CY01000030）")]
        [InlineData("czy", "CY01010049=见公告", "公告备注（CY01010049）")]
        // each deadline is at least four days after its publication
        [InlineData("czy", "CY01010037=2025-06-28;CY01010038=2025-06-30;CY01010044=2025-07-28;CY01010045=2025-07-30", "资格预审申请截止时间（CY01010038）", "投标截止时间（CY01010045）")]
        [InlineData("czy", "CY01010144=是", "联合体资格条件（CY01010145）")]
        // and it stays empty otherwise (the rule looked at a 水利 code)
        [InlineData("czy", "CY01010144=否;CY01010145=接受联合体", "联合体资格条件（CY01010145）")]
        [InlineData("cys", "CS01040032=身份证;CS01030020=3101011990", "授权代理人证件号码（CS01030020）")]
        [InlineData("cys", "<数据表子目 章节序号=\"4\" 数据表代码=\"CS01040026\" 数据表名称=\"项目负责人简历表\"><数据行子目 行排序号=\"1\"><数据列子目 列排序号=\"1\" 数据列代码=\"CS0104002613\" 数据列名称=\"证件类型\">身份证</数据列子目><数据列子目 列排序号=\"2\" 数据列代码=\"CS0104002614\" 数据列名称=\"项目负责人证件号码\">3101011985</数据列子目></数据行子目></数据表子目>", "项目负责人证件号码（CS0104002614）")]
        public void PrequalificationItemRuleRejects(string folder, string items, params string[] entries)
        {
            CheckEbidFile check = Packages.Open(ZipWith(folder, Id + (folder == "czy" ? ".CZY" : ".CYS"), folder == "czy" ? "ZY.XML" : "YS.XML", items));

            Packages.AssertRefused(check.FileVerify(), check, entries.Select(c => c + "】检验失败").ToArray());
        }

        /// <summary>The bid's 标段号 differs from its tender's (its bill, a copy of the tender bill, keeps the tender's).</summary>
        [Fact]
        public void BidForAnotherSectionIsRejected()
        {
            string tender;
            Tender(out tender);
            const string other = "2501JG0001002";
            string dir = Packages.Copy("fangjian/ctb", "施工电子投标正文/" + Id + "TB.XML", "数据项名称=\"标段号\">001<", "数据项名称=\"标段号\">002<");
            Packages.Rename(dir, Id, other);
            string bid = Packages.ZipDir(dir, other + ".CTB");
            CheckEbidFile check = Packages.Open(bid);

            Assert.Equal("B002", check.FileUnPack(tender));
            Assert.Contains("数据项【标段号CT01000002（002）】 与选入的招标文件下数据项【标段号CZ01010074（001）】不一致", check.LogMsg);
        }

        [Fact]
        public void CommercialBidWithoutItsTechnicalBidIsRejected()
        {
            string tender;
            Tender(out tender);
            string dir = Packages.Copy("fangjian/ctb-sw");
            Directory.Delete(Path.Combine(dir, "其他附件资料文件", "施工电子技术标资料"), true);
            string bid = Packages.ZipDir(dir, Id + ".CTB");
            CheckEbidFile check = Packages.Open(bid);

            Assert.Equal("B009", check.FileUnPack(tender));
            Assert.Contains("施工电子技术标资料", check.LogMsg);
        }

        /// <summary>
        /// The tender's 投标保证金的形式 (CZ01020086) is 投标保函 and both flags of the commercial bid say 是: from 1.41 its
        /// 附件 table (CT01040042) must list the 投标保函.
        /// </summary>
        [Theory]
        [InlineData("投标保函", "000")]
        [InlineData("投标保函及其基本账户证明", "B002")]
        public void CommercialBidListsItsGuarantee(string attachment, string code)
        {
            string tender = Packages.Zip("fangjian/czb", Id + ".CZB", "施工电子招标正文/" + Id + "ZB.XML", "数据项名称=\"标段号\">001</数据项子目>",
                "数据项名称=\"标段号\">001</数据项子目><数据项子目 章节序号=\"2\" 数据项代码=\"CZ01020086\" 数据项名称=\"投标保证金的形式\">投标保函</数据项子目>");
            const string file = "ctb-sw/施工电子投标正文/" + Id + "TB.XML";
            string dir = Packages.Copy("fangjian/ctb-sw", file, ">否<", ">是<");
            Packages.Replace(dir, file, "数据表名称=\"附件\"/>", "数据表名称=\"附件\"><数据行子目 行排序号=\"1\">"
                + "<数据列子目 列排序号=\"1\" 数据列代码=\"CT0104004201\" 数据列名称=\"序号\">1</数据列子目>"
                + "<数据列子目 列排序号=\"2\" 数据列代码=\"CT0104004202\" 数据列名称=\"文件名称\">" + attachment + "</数据列子目>"
                + "<数据列子目 列排序号=\"3\" 数据列代码=\"CT0104004203\" 数据列名称=\"文件格式\">PDF</数据列子目></数据行子目></数据表子目>");
            CheckEbidFile check = Packages.Open(Packages.ZipDir(dir, Id + ".CTB"));

            Assert.Equal(code, check.FileUnPack(tender));
            Assert.Equal(code != "000", check.LogMsg.Contains("数据表【附件（CT01040042）】件中必须包含附件名称为“投标保函”的 PDF 文件"));
        }

        /// <summary>From 1.39 FilePack moves 其他附件资料文件 whole: an application without it is refused at unpack, one with it packs.</summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ApplicationPacksOnlyWithItsAttachmentFolder(bool withFolder)
        {
            string dir = Packages.Copy("fangjian/cys");
            if (!withFolder)
                Directory.Delete(Path.Combine(dir, "其他附件资料文件"), true);
            CheckEbidFile check = Packages.Open(Packages.ZipDir(dir, Id + ".CYS"));

            Assert.Equal(withFolder ? "000" : "B004", check.FileUnPack());
            if (withFolder)
                Assert.Equal("000", check.FilePack(check.LstDoc));
            else
                Assert.Contains("文件夹【其他附件资料文件】未找到", check.LogMsg);
        }
    }
}
