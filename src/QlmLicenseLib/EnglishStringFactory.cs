/*
 * Builds the seven-character text that LicenseKeyCache.GetCachedKey places between the Canada and
 * Encoding pieces of its combined Encrypt argument.
 */
using QlmLicenseLib;
using System.Runtime.Versioning;
using System.Security;

namespace QlmLicenseLib
{
    internal class EnglishStringFactory
    {
        internal static SecureString CreateEnglishString()
        {
            var retVal = new SecureString();
            retVal.AppendChar((char)69); // E
            retVal.AppendChar((char)110); // n
            retVal.AppendChar((char)103); // g
            retVal.AppendChar((char)108); // l
            retVal.AppendChar((char)105); // i
            retVal.AppendChar((char)115); // s
            retVal.AppendChar((char)104); // h
            // MakeReadOnly is not called, so a caller could still append to the returned instance.
            return retVal;
        }
    }
}
