/*
 * Builds one shared SecureString on first use by passing a string-table entry and the three
 * provider words, joined in order, to Encrypt with UTF-8. The result is cached in a static field
 * for later calls.
 */
using System;

namespace QlmLicenseLib {
    using System.Security;

    internal class SecretCache
    {
        static SecureString cachedSecret;

        internal static SecureString GetSecret()
        {
            // The value is built only while the field is null; after the first assignment, every
            // call returns that same instance.
            if (cachedSecret == null)
                cachedSecret = IsLangResource.StringToSecureString(PelreBex.IsCrypt.Encrypt(
                    StringTable.GetString2(693753),
                    string.Concat(
                        ToPlainString(CanadaValueProvider.GetCanadaValue()),
                        ToPlainString(EnglishValueProvider.GetEnglishValue()),
                        ToPlainString(EncodingValueProvider.GetEncodingValue())),
                    System.Text.Encoding.UTF8));
            return cachedSecret;
        }

        internal static string ToPlainString(SecureString value)
        {
            System.IntPtr X1 = System.IntPtr.Zero;
            try
            {
                // Copies the protected characters into an unmanaged BSTR so that PtrToStringBSTR
                // can read them back as an ordinary managed string.
                X1 = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(value);
                return System.Runtime.InteropServices.Marshal.PtrToStringBSTR(X1);
            }
            finally
            {
                // Runs even when the conversion throws, zeroing the unmanaged copy before freeing
                // it.
                System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(X1);
            }
        }
    }
}
