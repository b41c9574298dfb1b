/*
 * Drives the CheckEbidFile library from the command line through ICheckEbidFile. The first
 * argument picks a command, and each command calls one or more library methods and prints the code
 * they return along with the properties they set. verify and unpack call Initialize first, and
 * pack runs only after a successful unpack on the same instance. Usage errors and unknown commands
 * exit with 2; every other run exits with 0, whatever code the library gave.
 */
using System;
using System.IO;
using Selrivik.EbidFile;

namespace EbidHost
{
    /// <summary>
    /// Does the part of the COM client that loads CheckEbidFile: one command a job, each calling the library through
    /// ICheckEbidFile and printing what the client reads.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // With fewer than two arguments only the usage text is printed.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: EbidHost verify <package> <tempDir> | unpack <bid> <tender> <tempDir> [pack]"
                    + " | qd <bill> <qdVersion> [<tenderBill>] [<dataVersion> <fileVersion>] | zgxj <bill> <qdVersion> <tenderBill>"
                    + " | browse <package> <1|2> <jl|sg> | html <xml> <xsl> | file <path> | com <path>");
                return 2;
            }
            ICheckEbidFile check = new CheckEbidFile();
            switch (args[0])
            {
                case "verify":
                    Initialize(check, args[1], args[2]);
                    Print(check, check.FileVerify());
                    break;
                case "unpack":
                    Initialize(check, args[1], args[3]);
                    string code = check.FileUnPack(args[2]);
                    Print(check, code);
                    // Packing runs only when the unpack returned "000", and it passes back the
                    // LstDoc that the unpack left on the instance.
                    if (args.Length > 4 && args[4] == "pack" && code == "000")
                    {
                        Print(check, check.FilePack(check.LstDoc));
                    }
                    break;
                case "qd":
                    // The fixed part is qd, bill and qdVersion, which makes 3 arguments, so a
                    // tender bill at args[3] makes 4, or 6 when the two versions follow it. With 5
                    // there is no tender bill. The third CheckQdwj argument is true exactly when
                    // no tender bill was given.
                    string tenderBill = args.Length == 4 || args.Length == 6 ? args[3] : "";
                    // With 5 or 6 arguments the data and file versions are the last two, so they
                    // are read from the end whether or not a tender bill sits before them.
                    Print(check, args.Length >= 5
                        ? check.CheckQdwj(args[1], args[2], tenderBill == "", args[args.Length - 2], args[args.Length - 1], tenderBill)
                        : check.CheckQdwj(args[1], args[2], tenderBill == "", tenderBill));
                    break;
                case "zgxj":
                    Print(check, check.CheckZgxjQdwj(args[1], args[2], args[3]));
                    break;
                case "browse":
                    Console.WriteLine(check.Browse(args[1], args[2], args[3]));
                    Console.WriteLine("BrowsePath: " + check.GetBrowsePath());
                    Console.WriteLine("BrowseTree: " + check.GetBrowseTree());
                    break;
                case "html":
                    Console.WriteLine(check.Gethtmlforxml(args[1], args[2]));
                    break;
                case "file":
                    Console.WriteLine("FileName: " + check.GetFileName(args[1]));
                    Console.WriteLine("FileSize: " + check.GetFileSize(args[1]));
                    break;
                case "com":
                    // The container's questions: which safety options each interface supports and has enabled.
                    IObjectSafety safety = (IObjectSafety)check;
                    // For each interface ID the Get result and the options it reports are printed,
                    // and then Set is asked for mask 3 with the enabled value just read.
                    foreach (string iid in new[] { "00020400-0000-0000-C000-000000000046", "00000109-0000-0000-C000-000000000046", "00000000-0000-0000-C000-000000000046" })
                    {
                        Guid riid = new Guid(iid);
                        int supported = 0, enabled = 0;
                        int hr = safety.GetInterfaceSafetyOptions(ref riid, ref supported, ref enabled);
                        Console.WriteLine("{" + iid + "}: Get 0x" + hr.ToString("X8") + " supported " + supported + " enabled " + enabled
                            + ", Set 0x" + safety.SetInterfaceSafetyOptions(ref riid, 3, enabled).ToString("X8"));
                    }
                    Console.WriteLine("Version: " + check.Version);
                    // GetFileHashByPath is called through the concrete class, not through
                    // ICheckEbidFile.
                    Console.WriteLine("FileHash: " + ((CheckEbidFile)check).GetFileHashByPath(args[1]));
                    break;
                default:
                    Console.Error.WriteLine("unknown command: " + args[0]);
                    return 2;
            }
            return 0;
        }

        /// <summary>The packageType is the WjType number of the package's kind, taken from its extension.</summary>
        private static void Initialize(ICheckEbidFile check, string package, string tempDir)
        {
            // The extension without its dot is parsed as a WjType name, ignoring case, so "a.qtb"
            // gives WjType.QTB. An extension that names no member makes Enum.Parse throw.
            WjType type = (WjType)Enum.Parse(typeof(WjType), Path.GetExtension(package).TrimStart('.'), true);
            check.Initialize(package, (int)type, tempDir);
        }

        private static void Print(ICheckEbidFile check, string code)
        {
            Console.WriteLine("Code: " + code);
            Console.WriteLine("LogMsg: " + check.LogMsg);
            WriteIfSet("LstDoc", check.LstDoc);
            WriteIfSet("LstSigner", check.LstSigner);
            WriteIfSet("SignPackageName", check.SignPackageName);
            WriteIfSet("SignPackageHash", check.SignPackageHash);
        }

        private static void WriteIfSet(string name, string value)
        {
            // Null and empty values are left out, so only the properties that have a value appear.
            if (!string.IsNullOrEmpty(value))
            {
                Console.WriteLine(name + ": " + value);
            }
        }
    }
}
