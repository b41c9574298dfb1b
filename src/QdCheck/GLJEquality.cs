using System.Collections.Generic;

namespace Selrivik.EbidFile.QdCheck
{
    public class GLJEquality : IEqualityComparer<ProvisionalMaterial>
    {
        public bool Equals(ProvisionalMaterial x, ProvisionalMaterial y)
        {
            // Compares the identifying fields of a material or machinery line. The prices are
            // filled in by the bidder, so RCJPrice and ZGPrice are not compared; nor is RCJAmount.
            return x.BillGuid == y.BillGuid && x.BillIdx == y.BillIdx && x.RCJAttr == y.RCJAttr && x.RCJCode == y.RCJCode && x.RCJName == y.RCJName && x.BillCode == y.BillCode && x.RCJSpec == y.RCJSpec && x.RCJUnit == y.RCJUnit;
        }

        public int GetHashCode(ProvisionalMaterial obj)
        {
            if (obj == null)
            {
                return 0;
            }
            return obj.ToString().GetHashCode();
        }
    }
}
