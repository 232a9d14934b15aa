using QlmLicenseLib;
using System.Runtime.Versioning;
using System.Security;

namespace QlmLicenseLib
{
    internal class EnglishStringFactory
    {
        internal static SecureString CreateEnglishString()
        {
            // Adds characters one at a time, so no string literal for "English" appears in the
            // code. The result is seven characters long.
            var retVal = SecureStringFactory.blft();
            SecureStringAppender.blfx(retVal, (char)69); // E
            SecureStringAppender.blfx(retVal, (char)110); // n
            SecureStringAppender.blfx(retVal, (char)103); // g
            SecureStringAppender.blfx(retVal, (char)108); // l
            SecureStringAppender.blfx(retVal, (char)105); // i
            SecureStringAppender.blfx(retVal, (char)115); // s
            SecureStringAppender.blfx(retVal, (char)104); // h
            return retVal;
        }
    }
}
