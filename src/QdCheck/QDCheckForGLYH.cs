/*
 * Provides the check variant whose XSD validation calls XmlValidtion.XsdValidation with a final
 * argument of 2 and returns the flag that call writes. Both overrides pass their outcome through
 * an out error message; CheckZtbFile assigns it in a finally block.
 */
using System.IO;
using System.Text;
namespace Selrivik.EbidFile.QdCheck
{
    public class QDCheckForGLYH : QDCheckBase
    {
        public override bool CheckZtbFile(Stream stream, string zbqdPath, bool isZb, string tempPath, out string errMsg)
        {
            StringBuilder sb = new StringBuilder();
            bool result = true;
            try
            { }
            finally
            {
                errMsg = sb.ToString();
            }

            return result;
        }

        public override bool XsdValidation(Stream stream, PackageInfo packInfo, bool isCheck, out string errMsg, bool isZgxjwj = false)
        {
            bool result = true;
            // The validation result and message come back through the out parameters, so the
            // initial true is always replaced.
            XmlValidtion.XsdValidation(stream, packInfo, out result, out errMsg, 2);
            return result;
        }
    }
}
