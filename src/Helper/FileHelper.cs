/*
 * Hashes files and lists folder contents for callers that work with file paths, using only
 * framework file and crypto APIs; the two methods share no state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace Selrivik.EbidFile.Helper
{
    /// <summary>
    /// 文件操作帮助类
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// 计算文件的SHA1值（40位大写十六进制，无分隔符）
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns>SHA1值</returns>
        public static string SHA1File(string path)
        {
            // FileShare.ReadWrite lets the file be hashed even while another process holds it open
            // for writing.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (SHA1 sha1 = SHA1.Create())
            {
                byte[] hash = sha1.ComputeHash(fs);
                // BitConverter gives uppercase pairs joined by dashes, such as "0A-1B-…", so
                // removing the dashes leaves 40 characters for the 20-byte digest.
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }

        /// <summary>
        /// 将文件夹（含子文件夹）下所有文件的完整路径加入列表
        /// </summary>
        /// <param name="dirPath">文件夹路径</param>
        /// <param name="files">文件列表</param>
        public static void GetAllFileByDirectoryPath(string dirPath, List<string> files)
        {
            // Appends to the caller's list without clearing it or removing duplicates, and a
            // missing folder throws instead of adding nothing.
            files.AddRange(Directory.GetFiles(dirPath, "*", SearchOption.AllDirectories));
        }
    }
}
