/*
 * Pairs a name with an ID number and compares pairs by value, so they can serve as dictionary or
 * set keys; Equals and GetHashCode both use the same two properties through the default comparers.
 */
using System;
using System.Collections.Generic;

namespace Selrivik.EbidFile.Helper
{
    /// <summary>
    /// 姓名与证件号码对，按值比较
    /// </summary>
    /// <typeparam name="TName">姓名类型</typeparam>
    /// <typeparam name="TId">证件号码类型</typeparam>
    public class NameIdPair<TName, TId> : IEquatable<NameIdPair<TName, TId>>
    {
        public NameIdPair(TName xm, TId sfz)
        {
            this.xm = xm;
            this.sfz = sfz;
        }

        /// <summary>
        /// 姓名
        /// </summary>
        public TName xm { get; set; }

        /// <summary>
        /// 证件号码
        /// </summary>
        public TId sfz { get; set; }

        public bool Equals(NameIdPair<TName, TId> other)
        {
            // A null argument is unequal without touching its properties.
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            // The default comparers treat two null values as equal, so two pairs that both have
            // null fields match.
            return EqualityComparer<TName>.Default.Equals(xm, other.xm) && EqualityComparer<TId>.Default.Equals(sfz, other.sfz);
        }

        public override bool Equals(object obj)
        {
            // Null or an object of any other type becomes null through the as cast, so the result
            // is false.
            return Equals(obj as NameIdPair<TName, TId>);
        }

        public override int GetHashCode()
        {
            // Null fields hash to 0, matching the null handling in Equals.
            int h1 = xm == null ? 0 : EqualityComparer<TName>.Default.GetHashCode(xm);
            int h2 = sfz == null ? 0 : EqualityComparer<TId>.Default.GetHashCode(sfz);
            // Multiplying first makes (1, 2) and (2, 1) hash differently: 1*397^2 is 399, while
            // 2*397^1 is 795. Because both properties are settable, changing one after the pair is
            // stored in a set or dictionary leaves it under a stale hash.
            return unchecked(h1 * 397 ^ h2);
        }
    }
}
