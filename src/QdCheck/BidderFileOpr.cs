using System;
using System.Collections.Generic;
using System.IO;

namespace Selrivik.EbidFile.QdCheck
{
    /// <summary>
    /// 招投标清单文件操作
    /// </summary>
    public static class BidderFileOpr
    {
        public static void FileClean(Stream source, string outFileName, string outDir, string[] names1, string[] names2)
        {
            throw new NotImplementedException();
        }

        public static List<ProvisionalMaterial> GetQdGLJList(string filePath, Stream stream)
        {
            throw new NotImplementedException();
        }
    }
}
