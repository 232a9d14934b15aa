using QlmLicenseLib;
using System.Runtime.Versioning;
using System.Security;

namespace QlmLicenseLib
{
    internal class EncodingStringFactory
    {
        internal static SecureString CreateEncodingString()
        {
            // Adds characters one at a time, so no string literal for "Encoding" appears in the
            // code. The result is eight characters long.
            var retVal = SecureStringFactory.blft();
            SecureStringAppender.blfx(retVal, (char)69); // E
            SecureStringAppender.blfx(retVal, (char)110); // n
            SecureStringAppender.blfx(retVal, (char)99); // c
            SecureStringAppender.blfx(retVal, (char)111); // o
            SecureStringAppender.blfx(retVal, (char)100); // d
            SecureStringAppender.blfx(retVal, (char)105); // i
            SecureStringAppender.blfx(retVal, (char)110); // n
            SecureStringAppender.blfx(retVal, (char)103); // g
            return retVal;
        }
    }
}
