using QlmLicenseLib;
using System.Runtime.Versioning;
using System.Security;

namespace QlmLicenseLib
{
    internal class CanadaStringFactory
    {
        internal static SecureString CreateCanadaString()
        {
            // Adds characters one at a time, so no string literal for "Canada" appears in the
            // code. The result is six characters long.
            var retVal = SecureStringFactory.blft();
            SecureStringAppender.blfx(retVal, (char)67); // C
            SecureStringAppender.blfx(retVal, (char)97); // a
            SecureStringAppender.blfx(retVal, (char)110); // n
            SecureStringAppender.blfx(retVal, (char)97); // a
            SecureStringAppender.blfx(retVal, (char)100); // d
            SecureStringAppender.blfx(retVal, (char)97); // a
            return retVal;
        }
    }
}
