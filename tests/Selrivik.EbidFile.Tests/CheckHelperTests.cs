/*
 * Calls CheckHelper directly for two things: version comparison on file version strings, and the
 * folder and PDF size checks. The checks run on a small package built in a temp directory and
 * deleted afterwards. The package info describes a construction bid with a bill, so a 工程量清单 folder
 * is required.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Selrivik.EbidFile.Helper;
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    public class CheckHelperTests
    {
        /// <summary>
        /// C_Ver1_4_2019 sorts before C_Ver1_13_2019 because 4 &lt; 13 as numbers, even though "4"
        /// &gt; "13" as text. An empty version compares lower.
        /// </summary>
        [Theory]
        [InlineData("C_Ver1_4_2019", "C_Ver1_13_2019", -1)]
        [InlineData("C_Ver1_33_2019", "C_Ver1_33_2019", 0)]
        [InlineData("", "C_Ver1_33_2019", -1)]
        public void FileVersionDbComparesMajorThenMinorNumerically(string version, string compareTo, int sign)
        {
            Assert.Equal(sign, Math.Sign(CheckHelper.FileVersionDb(version, compareTo)));
        }

        [Fact]
        public void FileVersionDbForYsTakesTheRawFormAndThrowsOnAMalformedOne()
        {
            // 2.10 ranks above 2.0, and 1.6 ranks below 2.0. Without the Ver marker the version
            // cannot be parsed, and a FormatException escapes.
            Assert.True(CheckHelper.FileVersionDbForYs("F-Ver2.10-2020", "F-Ver2.0-2020") > 0);
            Assert.True(CheckHelper.FileVersionDbForYs("F-Ver1.6-2018", "F-Ver2.0-2020") < 0);
            Assert.Throws<FormatException>(() => CheckHelper.FileVersionDbForYs("F-2.0-2020", "F-Ver2.0-2020"));
        }

        private static PackageInfo NewBid()
        {
            return new PackageInfo { PackageType = WjType.CTB, Xmlb = EnumClass.XmType.Construction, zyType = EnumClass.ZyType.房建市政, IsHaveGclqd = true };
        }

        private static string NewPackageDir()
        {
            // The temp folder holds only the body folder with one XML and one PDF. The bill folder
            // is absent until a test adds it.
            string dir = Path.Combine(Path.GetTempPath(), "CheckHelperTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "施工电子投标正文"));
            File.WriteAllText(Path.Combine(dir, "施工电子投标正文", "A1B2TB.XML"), "<a/>");
            File.WriteAllText(Path.Combine(dir, "施工电子投标正文", "A1B2TB.PDF"), "%PDF");
            return dir;
        }

        [Fact]
        public void CheckFileHaveReportsARequiredFolderMissing()
        {
            string dir = NewPackageDir();
            try
            {
                string errMsg = "";
                List<FileInfo> files;
                // B004 names the missing folder. After the bill folder and its XML are added, the
                // call passes and lists the files from both folders.
                Assert.Equal("B004", CheckHelper.CheckFileHave(dir, NewBid(), ref errMsg, out files));
                Assert.Equal("文件夹【工程量清单】未找到", errMsg);

                Directory.CreateDirectory(Path.Combine(dir, "工程量清单"));
                File.WriteAllText(Path.Combine(dir, "工程量清单", "A1B2TBQD.XML"), "<a/>");
                errMsg = "";
                Assert.Equal("000", CheckHelper.CheckFileHave(dir, NewBid(), ref errMsg, out files));
                Assert.Equal("", errMsg);
                // The names are sorted ordinally, so the assertion does not depend on the order in
                // which files are enumerated.
                Assert.Equal(new[] { "A1B2TB.PDF", "A1B2TB.XML", "A1B2TBQD.XML" }, files.Select(c => c.Name).OrderBy(c => c, StringComparer.Ordinal));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CheckPDFSizeReportsAPdfOverItsLimit()
        {
            string dir = NewPackageDir();
            try
            {
                string errMsg;
                Assert.Equal("000", CheckHelper.CheckPDFSize(dir, NewBid(), false, out errMsg));
                Assert.Equal("", errMsg);

                // SetLength makes a sparse file: it reports the size without writing the data.
                using (FileStream fs = new FileStream(Path.Combine(dir, "施工电子投标正文", "A1B2TB.PDF"), FileMode.Open))
                    fs.SetLength(50L * 1024 * 1024 + 1);
                // The PDF is grown to 50 × 1024 × 1024 + 1 bytes, one byte over the limit, which
                // gives B006.
                Assert.Equal("B006", CheckHelper.CheckPDFSize(dir, NewBid(), false, out errMsg));
                Assert.Equal("文件夹【施工电子投标正文】下的文件【A1B2TB.PDF】大小不能超过50M", errMsg);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
