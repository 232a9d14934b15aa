/*
 * Lazily builds one SecureString: the three factory strings are turned into plain text and joined,
 * then IsCrypt.Encrypt gets a string-table entry, that joined text and UTF-8, and its result is
 * wrapped back into a SecureString.
 */
using QlmLicenseLib;
using System;
using System.Runtime.Versioning;
using System.Security;
using System.Text;

namespace QlmLicenseLib
{
    internal class LicenseKeyCache
    {
        static SecureString cachedKey;

        internal static SecureString GetCachedKey()
        {
            // Computed only on the first call; later calls return the same instance, so callers
            // must not dispose it.
            if (cachedKey is null)
                cachedKey = IsLangResource.StringToSecureString(PelreBex.IsCrypt.Encrypt(
                    StringTable.GetString2(585542),
                    string.Concat(
                        SecureStringToText(CanadaStringFactory.CreateCanadaString()),
                        SecureStringToText(EnglishStringFactory.CreateEnglishString()),
                        SecureStringToText(EncodingStringFactory.CreateEncodingString())),
                    Encoding.UTF8));
            return cachedKey;
        }

        internal static string SecureStringToText(SecureString value)
        {
            var ptr = IntPtr.Zero;
            try
            {
                ptr = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(value);
                return System.Runtime.InteropServices.Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                // Zeroes and frees the unmanaged copy after the managed string is made, so the
                // plain text remains only in the returned string.
                System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(ptr);
            }
        }
    }
}
