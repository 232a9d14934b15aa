/*
 * Builds the six-character text that LicenseKeyCache.GetCachedKey puts first in the combined
 * string it passes to IsCrypt.Encrypt.
 */
using QlmLicenseLib;
using System.Runtime.Versioning;
using System.Security;

namespace QlmLicenseLib
{
    internal class CanadaStringFactory
    {
        internal static SecureString CreateCanadaString()
        {
            // Each call builds a fresh SecureString, so every caller gets its own instance.
            var retVal = new SecureString();
            retVal.AppendChar((char)67); // C
            retVal.AppendChar((char)97); // a
            retVal.AppendChar((char)110); // n
            retVal.AppendChar((char)97); // a
            retVal.AppendChar((char)100); // d
            retVal.AppendChar((char)97); // a
            return retVal;
        }
    }
}
