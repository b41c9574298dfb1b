/*
 * Two comparers for DocInfo sets and lookups. DocInfoEquality treats two documents as equal when
 * their FilePath values match after ToLower, so "A.XML" and "a.xml" count as one file.
 * DocInfoHashEquality does the same with FileHash. GetHashCode returns 0 for null.
 */
using System;
using System.Collections.Generic;

namespace Selrivik.EbidFile
{
    public class DocInfoEquality : IEqualityComparer<DocInfo>
    {
        public bool Equals(DocInfo x, DocInfo y)
        {
            return x.FilePath.ToLower() == y.FilePath.ToLower();
        }

        public int GetHashCode(DocInfo obj)
        {
            if (obj == null)
            {
                return 0;
            }
            return obj.ToString().GetHashCode();
        }
    }

    public class DocInfoHashEquality : IEqualityComparer<DocInfo>
    {
        public bool Equals(DocInfo x, DocInfo y)
        {
            return x.FileHash.ToLower() == y.FileHash.ToLower();
        }

        public int GetHashCode(DocInfo obj)
        {
            if (obj == null)
            {
                return 0;
            }
            return obj.ToString().GetHashCode();
        }
    }
}
