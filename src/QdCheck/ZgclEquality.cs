/*
 * Two ProvisionalMaterial comparers for hash-based lookups: ZgclEquality matches bill identity
 * plus RCJ attribute, code, name, spec, unit, price and ZGPrice; ZgclListEquality omits attribute,
 * code and ZGPrice but adds RCJAmount.
 */
using System.Collections.Generic;

namespace Selrivik.EbidFile.QdCheck
{
    public class ZgclEquality : IEqualityComparer<ProvisionalMaterial>
    {
        public bool Equals(ProvisionalMaterial x, ProvisionalMaterial y)
        {
            // String fields use ordinal == comparison, so two null values count as equal.
            return x.BillGuid == y.BillGuid && x.BillIdx == y.BillIdx && x.RCJAttr == y.RCJAttr && x.RCJCode == y.RCJCode && x.RCJName == y.RCJName && x.BillCode == y.BillCode && x.RCJSpec == y.RCJSpec && x.RCJUnit == y.RCJUnit && x.RCJPrice == y.RCJPrice && x.ZGPrice == y.ZGPrice;
        }

        public int GetHashCode(ProvisionalMaterial obj)
        {
            if(obj == null)
            {
                return 0;
            }
            // ProvisionalMaterial declares no ToString, so every non-null instance gets the same
            // hash and Equals alone tells rows apart.
            return obj.ToString().GetHashCode();
        }
    }

    public class ZgclListEquality : IEqualityComparer<ProvisionalMaterial>
    {
        public bool Equals(ProvisionalMaterial x, ProvisionalMaterial y)
        {
            return x.BillGuid == y.BillGuid && x.BillIdx == y.BillIdx && x.RCJName == y.RCJName && x.BillCode == y.BillCode && x.RCJSpec == y.RCJSpec && x.RCJUnit == y.RCJUnit && x.RCJPrice == y.RCJPrice && x.RCJAmount == y.RCJAmount;
        }

        public int GetHashCode(ProvisionalMaterial obj)
        {
            if (obj == null)
            {
                return 0;
            }
            // Same single shared hash as ZgclEquality, leaving the field checks to Equals.
            return obj.ToString().GetHashCode();
        }
    }
}
