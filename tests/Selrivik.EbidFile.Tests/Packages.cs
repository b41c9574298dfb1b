using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Selrivik.EbidFile.Tests
{
    /// <summary>
    /// Zips a sample package from tests/data (as it is, or a copy with its text or its main data file edited) and calls CheckEbidFile as the client does.
    /// </summary>
    internal static class Packages
    {
        public static readonly string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        /// <summary>
        /// Zips tests/data/&lt;folder&gt; into a fresh folder as &lt;fileName&gt; (e.g. "2501JG0001001.CZB") and returns its path;
        /// given <paramref name="fileEnd"/>, zips a <see cref="Copy"/> with that edit instead.
        /// </summary>
        public static string Zip(string folder, string fileName, string fileEnd = null, string find = null, string replace = null)
        {
            return ZipDir(fileEnd == null ? Path.Combine(DataDir, folder) : Copy(folder, fileEnd, find, replace), fileName);
        }

        /// <summary>Zips the folder into a fresh folder as &lt;fileName&gt; and returns its path.</summary>
        public static string ZipDir(string dir, string fileName)
        {
            string package = Path.Combine(NewDir(), fileName);
            ZipFile.CreateFromDirectory(dir, package);
            return package;
        }

        /// <summary>
        /// Copies tests/data/&lt;folder&gt; into a fresh folder under the sample's own name (…/ctb-sw/…) and returns the copy's path;
        /// given <paramref name="fileEnd"/>, <see cref="Replace"/>s <paramref name="find"/> by <paramref name="replace"/> in it.
        /// </summary>
        public static string Copy(string folder, string fileEnd = null, string find = null, string replace = null)
        {
            string source = Path.Combine(DataDir, folder);
            string dir = Path.Combine(NewDir(), Path.GetFileName(folder));
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(dir, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            if (fileEnd != null)
            {
                Replace(dir, fileEnd, find, replace);
            }
            return dir;
        }

        /// <summary>
        /// In every file under dir whose path ends with <paramref name="fileEnd"/> ("TB.xml", "工程量清单/2501JG0001001TBQD.XML";
        /// "ctb-sw/施工电子投标正文/…" for the bid's own file, not the technical bid's inside it), asserts that
        /// <paramref name="find"/> is there and replaces it by <paramref name="replace"/>.
        /// </summary>
        public static void Replace(string dir, string fileEnd, string find, string replace)
        {
            string[] files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories)
                .Where(c => c.Replace('\\', '/').EndsWith(fileEnd, StringComparison.Ordinal)).ToArray();
            Assert.NotEmpty(files);
            foreach (string file in files)
            {
                string text = File.ReadAllText(file);
                Assert.Contains(find, text);
                File.WriteAllText(file, text.Replace(find, replace));
            }
        }

        /// <summary>Renames the files under dir whose name has <paramref name="from"/> (e.g. the sample's 报建编号+标段号) to have <paramref name="to"/>.</summary>
        public static void Rename(string dir, string from, string to)
        {
            foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            {
                string name = Path.GetFileName(file);
                if (from != to && name.Contains(from))
                {
                    File.Move(file, Path.Combine(Path.GetDirectoryName(file), name.Replace(from, to)));
                }
            }
        }

        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ebid-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Initialize as the client does: the package type is the WjType of the extension.</summary>
        public static CheckEbidFile Open(string package)
        {
            var check = new CheckEbidFile();
            var type = (WjType)Enum.Parse(typeof(WjType), Path.GetExtension(package).TrimStart('.'), true);
            check.Initialize(package, (int)type, NewDir());
            return check;
        }

        /// <summary>
        /// Asserts that the check refused the package (B002, not a crash such as B005) and logged each of the messages (a
        /// rule's own or the config's refusal), with no config lookup failing (校验配置中未找到…).
        /// </summary>
        public static void AssertRefused(string result, CheckEbidFile check, params string[] messages)
        {
            Assert.Equal("B002", result);
            foreach (string message in messages)
            {
                Assert.Contains(message, check.LogMsg);
            }
            Assert.DoesNotContain("校验配置中未找到", check.LogMsg);
        }

        /// <summary>
        /// Verifies the tender of tests/data/&lt;folder&gt; with data items set (code, value, …: first the agency's name, then its
        /// code) and asserts the result: on "000" the agency is among the signers, otherwise <paramref name="message"/> is logged;
        /// either way no config lookup fails.
        /// </summary>
        public static void VerifyTenderNamingAnAgency(string folder, string fileName, string code, string message, params string[] items)
        {
            CheckEbidFile check = Open(Zip(folder, fileName, root =>
            {
                for (int i = 0; i < items.Length; i += 2)
                {
                    SetItem(root, items[i], items[i + 1]);
                }
            }));
            Assert.Equal(code, check.FileVerify());
            Assert.DoesNotContain("校验配置中未找到", check.LogMsg);
            if (message != null)
            {
                Assert.Contains(message, check.LogMsg);
            }
            else
            {
                Assert.Contains("\"SignerName\":\"" + items[1] + "\",\"SignerCode\":\"" + items[3] + "\"", check.LstSigner);
            }
        }

        /// <summary>Copies the sample, renames files (from → to), lets edit change the main data file's root and zips it as fileName.</summary>
        public static string Zip(string folder, string fileName, Action<XElement> edit, string from = null, string to = null)
        {
            string dir = Copy(folder);
            if (from != null)
            {
                Rename(dir, from, to);
            }
            string main = Directory.GetFiles(dir, "*", SearchOption.AllDirectories)
                .Single(c => c.EndsWith("ZB.xml", StringComparison.OrdinalIgnoreCase) || c.EndsWith("TB.xml", StringComparison.OrdinalIgnoreCase));
            XElement root = XElement.Load(main);
            edit(root);
            root.Save(main);
            return ZipDir(dir, fileName);
        }

        /// <summary>Sets a data item of a main data file (under 正文) or of an evaluation-method document (under its root).</summary>
        public static void SetItem(XElement root, string code, string value)
        {
            (root.Element("正文") ?? root).Elements("数据项子目").First(c => c.Attribute("数据项代码").Value == code).Value = value;
        }

        /// <summary>Sets the column of the given row (counted over every table that has the column).</summary>
        public static void SetColumn(XElement scope, string code, int row, string value)
        {
            scope.Descendants("数据列子目").Where(c => c.Attribute("数据列代码").Value == code).ElementAt(row).Value = value;
        }

        /// <summary>Data items of (code, name, value) triples, e.g. the items of an evaluation-method document.</summary>
        public static XElement[] Items(params string[] triples)
        {
            return Enumerable.Range(0, triples.Length / 3).Select(i => new XElement("数据项子目",
                new XAttribute("数据项代码", triples[3 * i]), new XAttribute("数据项名称", triples[3 * i + 1]), triples[3 * i + 2])).ToArray();
        }

        /// <summary>Edits the evaluation-method document carried by the item code.</summary>
        public static void EditPbbf(XElement root, string code, Action<XElement> edit)
        {
            XElement item = root.Element("正文").Elements("数据项子目").First(c => c.Attribute("数据项代码").Value == code);
            XElement pbbf = XElement.Parse(item.Value);
            edit(pbbf);
            item.ReplaceNodes(new XCData(pbbf.ToString()));
        }
    }
}
