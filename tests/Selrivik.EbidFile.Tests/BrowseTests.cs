/*
 * Exercises the browsing and helper calls of CheckEbidFile on sample packages and files. Browse
 * unzips a package and builds a JSON tree, and Gethtmlforxml renders a data file through an XSL
 * sheet. GetFileName and GetFileSize describe a file, and the interface safety and hash calls
 * return fixed answers. The size and hash calls return an empty string for a file that does not
 * exist.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    /// <summary>
    /// Browsing a package, turning a data file into HTML, describing a file, and the COM container's calls.
    /// </summary>
    public class BrowseTests
    {
        private static readonly string MainXml = Path.Combine(Packages.DataDir, "jianli", "fzb16", "监理电子招标正文", "2501JL0002001ZB.xml");
        private static readonly string MainPdf = Path.Combine(Packages.DataDir, "jianli", "fzb16", "监理电子招标正文", "2501JL0002001ZB.pdf");

        [Fact]
        public void BrowseUnzipsBesideThePackageAndBuildsItsTree()
        {
            // Packages.Zip builds the .FZB package from the sample folder. Browse with "1" and
            // "jl" returns an empty string on success.
            string package = Packages.Zip("jianli/fzb16", "2501JL0002001.FZB");
            var check = new CheckEbidFile();

            Assert.Equal("", check.Browse(package, "1", "jl"));
            // The package is unzipped next to itself, into a folder named after the package
            // without its extension, and GetBrowsePath returns that folder.
            string dir = Path.Combine(Path.GetDirectoryName(package), "2501JL0002001");
            Assert.Equal(dir, check.GetBrowsePath());
            Assert.StartsWith("[{\"id\":1,\"text\":\"招标文件\",\"state\":null,\"children\":[{\"id\":11,\"text\":\"监理电子招标正文\"", check.GetBrowseTree());
            Assert.Contains("\"text\":\"2501JL0002001ZB.xml\"", check.GetBrowseTree());
            // The evaluation-method part of the main data file is inlined under 正文 as elements.
            string xml = File.ReadAllText(Path.Combine(dir, "监理电子招标正文", "2501JL0002001ZB.xml"));
            Assert.Contains("<拟采用评标办法><数据项子目 数据项代码=\"FP010001\" 数据项名称=\"评标办法\">综合评估法</数据项子目></拟采用评标办法></正文>", xml);
        }

        [Fact]
        public void BrowseOfAnotherKindReturnsTheError()
        {
            string package = Packages.Zip("jianli/ftb16", "2501JL0002001.FTB");

            // An .FTB package browsed with "2" and "kc" gives a message starting with 错误 instead
            // of an empty string.
            Assert.StartsWith("错误", new CheckEbidFile().Browse(package, "2", "kc"));
        }

        [Fact]
        public void GethtmlforxmlShowsTheItemsAndTheInlinedEvaluationMethod()
        {
            string html = new CheckEbidFile().Gethtmlforxml(MainXml, Path.Combine(Packages.DataDir, "browse", "data.xsl"));

            Assert.Contains("<h1>监理电子招标文件</h1>", html);
            Assert.Matches("<td>报建编号</td>\\s*<td>2501JL0002</td>", html);
            Assert.Matches("<h2>拟采用评标办法</h2>\\s*<table>\\s*<tr>\\s*<td>评标办法</td>\\s*<td>综合评估法</td>", html);
        }

        [Fact]
        public void GetFileNameAndGetFileSizeDescribeAFile()
        {
            var check = new CheckEbidFile();

            Assert.Equal("2501JL0002001ZB.pdf", check.GetFileName(MainPdf));
            // The sample PDF is reported as 1 KB, and a file that does not exist gives an empty
            // string.
            Assert.Equal("1 KB", check.GetFileSize(MainPdf));
            Assert.Equal("", check.GetFileSize(Path.Combine(Packages.NewDir(), "absent.pdf")));
        }

        [Fact]
        public void ContainerCallsAnswerSafetyAndHash()
        {
            var check = new CheckEbidFile();
            int supported = 0, enabled = 0;

            // For the dispatch interface ID the call reports 3 supported and 1 enabled, and
            // setting 1 is accepted. For the persistence stream ID it reports 2 enabled, and
            // setting 2 is accepted.
            Guid dispatch = new Guid("00020400-0000-0000-C000-000000000046");
            Assert.Equal(0, check.GetInterfaceSafetyOptions(ref dispatch, ref supported, ref enabled));
            Assert.Equal(3, supported);
            Assert.Equal(1, enabled);
            Assert.Equal(0, check.SetInterfaceSafetyOptions(ref dispatch, 1, 1));

            Guid persistStream = new Guid("00000109-0000-0000-C000-000000000046");
            Assert.Equal(0, check.GetInterfaceSafetyOptions(ref persistStream, ref supported, ref enabled));
            Assert.Equal(2, enabled);
            Assert.Equal(0, check.SetInterfaceSafetyOptions(ref persistStream, 2, 2));

            Guid unknown = new Guid("00000000-0000-0000-C000-000000000046");
            // Any other interface ID gets the same error code from both calls.
            Assert.Equal(unchecked((int)0x80004002), check.GetInterfaceSafetyOptions(ref unknown, ref supported, ref enabled));
            Assert.Equal(unchecked((int)0x80004002), check.SetInterfaceSafetyOptions(ref unknown, 1, 1));

            // The expected value is the SHA-1 of the PDF bytes in hex without dashes. The
            // comparison ignores case, so either letter case from the checker passes.
            string sha1;
            using (var sha = SHA1.Create())
                sha1 = BitConverter.ToString(sha.ComputeHash(File.ReadAllBytes(MainPdf))).Replace("-", "");
            Assert.Equal(sha1, check.GetFileHashByPath(MainPdf), StringComparer.OrdinalIgnoreCase);
            Assert.Equal("", check.GetFileHashByPath(Path.Combine(Packages.NewDir(), "absent.pdf")));
        }
    }
}
