/*
 * Wraps System.IO.Compression to unpack archives and to pack a single file or a whole folder into
 * a new zip; packing failures are logged through LogHelper and thrown again wrapped.
 * UnZipfolderstr extracts entry by entry and checks every entry path with EnsureInsideDirectory
 * before writing anything. It rewrites XML entries by moving an embedded XML payload into the body
 * element, and returns the relative paths it extracted.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using System.IO.Compression;
using System.Xml;

namespace Selrivik.EbidFile.Helper
{
    public class ZipFileHelper
    {
        /// <summary>
        /// 解压zip文件
        /// </summary>
        /// <param name="zipFile">zip文件路径</param>
        /// <param name="dstPath">目标文件夹</param>
        public static bool UnZipFiles(string zipFile, string dstPath)
        {
            if (!File.Exists(zipFile))
            {
                throw new Exception(string.Format("Cannot find file '{0}'", zipFile));
            }
            // ExtractToDirectory throws when any target file already exists, so this only works
            // into a folder without those files. It returns true, or else throws.
            ZipFile.ExtractToDirectory(zipFile, dstPath);
            return true;
        }

        /// <summary>
        /// 打包成zip文件,打包单个文件
        /// </summary>
        /// <param name="sourceFileName">要打包的文件</param>
        /// <param name="zipFilePath">zip文件路径</param>
        /// <param name="entryName">压缩包内部文件名称</param>
        public static void DoZipFile(string sourceFileName, string zipFilePath, string entryName)
        {
            if (!File.Exists(sourceFileName))
            {
                throw new Exception(string.Format("Cannot find file '{0}'", sourceFileName));
            }
            // The old archive is deleted first, so Update mode creates a new zip that holds only
            // this one entry.
            if (File.Exists(zipFilePath)) File.Delete(zipFilePath);
            if (string.IsNullOrEmpty(entryName))
            {
                entryName = Path.GetFileName(sourceFileName);
            }

            try
            {
                using (ZipArchive archive = ZipFile.Open(zipFilePath, ZipArchiveMode.Update))
                {
                    archive.CreateEntryFromFile(sourceFileName, entryName);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteError(ex);
                throw new Exception(string.Format("Exception during processing {0}", ex));
            }
        }

        /// <summary>
        /// 打包成zip文件,打包整个文件夹
        /// </summary>
        /// <param name="sourceDirectoryName">要打包的文件夹</param>
        /// <param name="destinationArchiveFileName">zip文件路径</param>
        /// <param name="compressionLevel">压缩质量</param>
        /// <param name="includeBaseDirectory">包含要打包的文件夹</param>
        public static void DoZipFiles(string sourceDirectoryName, string destinationArchiveFileName, CompressionLevel compressionLevel = CompressionLevel.Optimal, bool includeBaseDirectory = true)
        {
            if (!Directory.Exists(sourceDirectoryName))
            {
                throw new Exception(string.Format("Cannot find directory '{0}'", sourceDirectoryName));
            }
            // CreateFromDirectory throws when the target already exists, so any old archive is
            // removed first. With includeBaseDirectory set, the folder's own name becomes the
            // top-level entry.
            if (File.Exists(destinationArchiveFileName)) File.Delete(destinationArchiveFileName);
                
            try
            {
                ZipFile.CreateFromDirectory(sourceDirectoryName, destinationArchiveFileName, compressionLevel, includeBaseDirectory);
            }
            catch (Exception ex)
            {
                LogHelper.WriteError(ex);
                throw new Exception(string.Format("Exception during processing {0}", ex));
            }
        }

        /// <summary>
        /// 解压zip文件
        /// </summary>
        /// <param name="zipFile">zip文件路径</param>
        /// <param name="dstPath">目标文件夹</param>
        public static List<string> UnZipfolderstr(string zipFile, string dstPath)
        {
            if (!File.Exists(zipFile))
            {
                throw new Exception(string.Format("Cannot find file '{0}'", zipFile));
            }
            List<string> fileandfodername = new List<string>();
            using (FileStream zipToOpen = new FileStream(zipFile, FileMode.Open, FileAccess.Read))
            {
                using (ZipArchive archive = new ZipArchive(zipToOpen))
                {
                    foreach (var entry in archive.Entries)
                        {
                        // Entry names use '/', which is converted to '\' so they match Windows
                        // paths and the splitting below.
                        string fileorfoldername = entry.FullName.Replace("/", "\\");//有的文件名为tion/dinwe/1069_2_1_B3/1069_2_1_B3_T31579530_Doc.xml
                        // Throws IOException for any entry that would resolve outside dstPath,
                        // before any folder or file is created for it.
                        EnsureInsideDirectory(dstPath, fileorfoldername);
                        // A name containing a dot is treated as a file, and any other name as a
                        // folder.
                        if (fileorfoldername.Contains("."))
                        {
                            if (!Directory.Exists(Path.Combine(dstPath, fileorfoldername)))
                            {
                                string lujin = "";
                                for (int a = 0; a < fileorfoldername.Split('\\').Length - 1; a++)
                                {
                                    lujin = lujin + fileorfoldername.Split('\\')[a] + "\\";
                                }
                                Directory.CreateDirectory(Path.Combine(dstPath, lujin));
                            }
                            // XML entries are loaded with DTDs prohibited and no resolver, so no
                            // external content is fetched while they are read.
                            if (fileorfoldername.Contains(".xml")) {
                                XmlDocument docxml = new XmlDocument();
                                XmlTextReader XmlTextReader = new XmlTextReader(entry.Open());
                                XmlTextReader.XmlResolver = null;
                                XmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
                                docxml.Load(XmlTextReader);
                                System.Xml.XPath.XPathNavigator docnav = docxml.CreateNavigator();
                                // For each 数据项子目 element with code FZ030080, its text loses the
                                // gb2312 declaration and is then cleared. The remaining markup is
                                // appended as XML to every 正文 element; AppendChild parses it as a
                                // fragment and throws when it is not well-formed.
                                foreach (System.Xml.XPath.XPathNavigator nav1 in docnav.Select("//正文/数据项子目[@数据项代码='FZ030080']"))
                                {
                                    string guolvnav1 = nav1.Value;
                                    guolvnav1 = guolvnav1.Replace(@"<?xml version=""1.0"" encoding=""gb2312""?>", "");
                                    ///去除附件IDxml中的xml标记
                                    nav1.SetValue("");
                                    foreach (System.Xml.XPath.XPathNavigator nav2 in docnav.Select("//正文"))// 在当前选定节点处附加子级;
                                    {
                                        nav2.AppendChild(guolvnav1);
                                    }
                                }
                                // The rewritten document replaces the entry's own bytes at the
                                // target path.
                                XmlWriter XmlWriter = XmlWriter.Create(Path.Combine(dstPath,fileorfoldername));
                                docnav.WriteSubtree(XmlWriter);
                                XmlWriter.Close();
                            }
                            else
                            {
                                // Entries that are not XML are extracted with overwrite enabled.
                                entry.ExtractToFile(Path.Combine(dstPath, fileorfoldername),true);
                            }
                        }
                        else
                        {
                            if (!Directory.Exists(Path.Combine(dstPath, fileorfoldername)))
                            {
                                Directory.CreateDirectory(Path.Combine(dstPath, fileorfoldername));
                            }
                        }
                        fileandfodername.Add(fileorfoldername);
                    }
                }
            }
            //去除元素中为文件，目录中相应的list
            List<string> romove = new List<string>();
            // Removes each folder name that occurs as a substring in any file name, so the result
            // keeps files and only those folders in which no file was extracted.
            foreach (var fo in fileandfodername.Where(a => !a.Contains(".")))
            {
                if (fileandfodername.Any(a => a.Contains(".") && a.Contains(fo)))
                    romove.Add(fo);
            }
            fileandfodername.RemoveAll(a => romove.Contains(a));
            return fileandfodername;
        }

        /// <summary>
        /// Resolves both paths to full form, trims trailing separators, and requires the entry path
        /// to equal the base path or to start with it followed by a separator, ignoring case. For
        /// example, with base C:\out, ..\x.txt resolves to C:\x.txt and throws. The separator check
        /// also stops C:\out2\x from passing. An empty dstPath means the current directory.
        /// </summary>
        private static void EnsureInsideDirectory(string dstPath, string relativePath)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(dstPath) ? "." : dstPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(Path.Combine(basePath + Path.DirectorySeparatorChar, relativePath)).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            if (!string.Equals(fullPath, basePath, StringComparison.OrdinalIgnoreCase)
                && !fullPath.StartsWith(basePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException(string.Format("Entry '{0}' is outside the target directory", relativePath));
            }
        }
    }
}
