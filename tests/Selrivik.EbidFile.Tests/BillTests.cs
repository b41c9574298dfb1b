using System.IO;
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    /// <summary>
    /// 工程量清单：CheckQdwj（招标清单、投标清单对招标清单）与 CheckZgxjQdwj（最高投标限价清单对招标清单），
    /// 上海格式各清单版本及数据模板格式清单（公路养护、工程总承包）。样例在 tests/data/qd/〈清单版本〉。
    /// </summary>
    public class BillTests
    {
        /// <summary>
        /// Copies tests/data/qd/&lt;folder&gt; to a fresh temp dir (CheckQdwj makes and deletes a temp folder beside the bill)
        /// and returns the copy's path; in &lt;file&gt; <paramref name="find"/> is replaced by <paramref name="replace"/>.
        /// </summary>
        private static string Copy(string folder, string file = null, string find = null, string replace = null)
        {
            string dir = Packages.NewDir();
            foreach (string source in Directory.GetFiles(Path.Combine(Packages.DataDir, "qd", folder)))
            {
                File.Copy(source, Path.Combine(dir, Path.GetFileName(source)));
            }
            if (file != null)
            {
                string path = Path.Combine(dir, file);
                string text = File.ReadAllText(path);
                Assert.Contains(find, text);
                File.WriteAllText(path, text.Replace(find, replace));
            }
            return dir;
        }

        [Theory]
        [InlineData("Ver_1_1_2016", "1.1(2016)")]
        [InlineData("Ver_1_2_2023", "1.2(2023)")]
        [InlineData("Ver_1_0_2018", "1.0(2018)")]
        [InlineData("Ver_1_1_2024_SL", "1.1(2024)")]
        [InlineData("Ver_2_0_2025", "2.0(2025)")]
        public void TenderBillAndBidBillAgainstItPass(string folder, string qdVersion)
        {
            string dir = Copy(folder);
            ICheckEbidFile check = new CheckEbidFile();
            Assert.Equal("000", check.CheckQdwj(Path.Combine(dir, "ZBQD.xml"), qdVersion, true));
            Assert.Contains("\"Result\":true", check.LogMsg);

            Assert.Equal("000", check.CheckQdwj(Path.Combine(dir, "TBQD.xml"), qdVersion, false, Path.Combine(dir, "ZBQD.xml")));
            Assert.Contains("工程量清单文件内容检查", check.LogMsg);
            Assert.False(Directory.Exists(Path.Combine(dir, "temp")));
        }

        [Theory]
        [InlineData("Ver_1_2_2020", "Ver1.2-2020", "C-Ver2.9-2020", "C-02-Ver1-2020")]
        [InlineData("Ver_1_0_2023", "Ver1.0-2023", "Q-Ver1.7-2023", "Q-01-Ver1.1-2023")]
        public void DataTemplateTenderBillAndBidBillPass(string folder, string qdVersion, string dataVersion, string fileVersion)
        {
            string dir = Copy(folder);
            ICheckEbidFile check = new CheckEbidFile();
            Assert.Equal("000", check.CheckQdwj(Path.Combine(dir, "ZBQD.xml"), qdVersion, true, dataVersion, fileVersion));
            Assert.Equal("000", check.CheckQdwj(Path.Combine(dir, "TBQD.xml"), qdVersion, false, dataVersion, fileVersion, Path.Combine(dir, "ZBQD.xml")));
            Assert.Contains("\"Result\":true", check.LogMsg);
        }

        [Fact]
        public void MaximumPriceBillAgainstItsTenderBillPasses()
        {
            string dir = Copy("Ver_2_0_2025");
            ICheckEbidFile check = new CheckEbidFile();
            Assert.Equal("000", check.CheckZgxjQdwj(Path.Combine(dir, "ZGXJQD.xml"), "2.0(2025)", Path.Combine(dir, "ZBQD.xml")));
            Assert.Contains("\"Result\":true", check.LogMsg);
        }
    }
}
