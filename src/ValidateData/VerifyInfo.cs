/*
 * Describes an expected directory layout as a tree: VerifyInfo lists the top-level VerifyDirectory
 * nodes, and each node holds its own VerifyFile entries and child directories, so nesting can go
 * to any depth.
 */
using System.Collections.Generic;
using Selrivik.EbidFile.Config;

namespace Selrivik.EbidFile.ValidateData
{
    public class VerifyInfo
    {
        public List<VerifyDirectory> DirectoryList;
    }

    public class VerifyDirectory
    {
        public bool Required { set; get; }

        public bool IsSign { set; get; }

        public string Name { set; get; }

        public bool IsSwb { set; get; }

        public List<VerifyFile> FileList;
        /// <summary>
        /// This has the same type as the enclosing class, which is what makes the tree recursive.
        /// </summary>
        public List<VerifyDirectory> DirectoryList;
    }

    public class VerifyFile
    {
        public bool Required { set; get; }

        public string Name { set; get; }

        public string Bz { set; get; }

        public long MaxLength { set; get; }

        public string Extension { set; get; }

        public bool IsCheck { set; get; }

        public bool IsBjbhBdhName { set; get; }
    }
}
