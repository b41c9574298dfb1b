using System;
using System.IO;
using System.IO.Compression;

namespace Selrivik.EbidFile.Tests
{
    /// <summary>
    /// Zips a sample package from tests/data and calls CheckEbidFile as the client does.
    /// </summary>
    internal static class Packages
    {
        public static readonly string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        /// <summary>Zips tests/data/&lt;folder&gt; into a fresh folder as &lt;fileName&gt; (e.g. "2501JG0001001.CZB") and returns its path.</summary>
        public static string Zip(string folder, string fileName)
        {
            string dir = NewDir();
            string package = Path.Combine(dir, fileName);
            ZipFile.CreateFromDirectory(Path.Combine(DataDir, folder), package);
            return package;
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
    }
}
