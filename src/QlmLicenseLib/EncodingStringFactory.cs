/*
 * Builds the eight-character text that LicenseKeyCache.GetCachedKey appends last when forming the
 * combined string it passes to IsCrypt.Encrypt.
 */
using QlmLicenseLib;
using System.Runtime.Versioning;
using System.Security;

namespace QlmLicenseLib
{
    internal class EncodingStringFactory
    {
        internal static SecureString CreateEncodingString()
        {
            var retVal = new SecureString();
            // Characters are appended one at a time from numeric codes, so the word never appears
            // as one string literal.
            retVal.AppendChar((char)69); // E
            retVal.AppendChar((char)110); // n
            retVal.AppendChar((char)99); // c
            retVal.AppendChar((char)111); // o
            retVal.AppendChar((char)100); // d
            retVal.AppendChar((char)105); // i
            retVal.AppendChar((char)110); // n
            retVal.AppendChar((char)103); // g
            return retVal;
        }
    }
}
