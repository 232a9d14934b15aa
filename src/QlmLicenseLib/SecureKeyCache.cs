/*
 * Derives a key once and caches it as a SecureString. Three helper classes each build a fixed
 * SecureString one character at a time. GetSecureKey turns them into plain text through
 * ToPlainString and joins them in the order country, language, encoding. It passes a fixed seed,
 * that joined string and UTF-8 to PelreBex.IsCrypt.Encrypt, then wraps the output with
 * IsLangResource.StringToSecureString.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Text;

namespace QlmLicenseLib
{
    internal class SecureKeyCache
    {
        /// <summary>
        /// Holds the derived key after the first successful call and stays null until then.
        /// </summary>
        static SecureString secureKey;

        internal static SecureString GetSecureKey()
        {
            // Derivation runs only while the cache is null, so every later call returns the same
            // SecureString instance.
            if (secureKey == null)
                secureKey = IsLangResource.StringToSecureString(PelreBex.IsCrypt.Encrypt("YOUR_KEY_SEED", string.Concat(ToPlainString(CountryNameSecret.GetCountrySecret()), ToPlainString(LanguageNameSecret.GetLanguageSecret()), ToPlainString(EncodingNameSecret.GetEncodingSecret())), Encoding.UTF8));
            return secureKey;
        }

        /// <summary>
        /// Copies the SecureString into an unmanaged BSTR and reads it back as a managed string.
        /// </summary>
        internal static string ToPlainString(SecureString value)
        {
            IntPtr valuePtr = IntPtr.Zero;
            try
            {
                valuePtr = Marshal.SecureStringToBSTR(value);
                return Marshal.PtrToStringBSTR(valuePtr);
            }
            finally
            {
                // Runs whether or not the read succeeds, so the unmanaged copy is overwritten with
                // zeros and released before the method exits.
                Marshal.ZeroFreeBSTR(valuePtr);
            }
        }
    }

    internal class CountryNameSecret
    {
        internal static SecureString GetCountrySecret()
        {
            // Each call returns a new instance, so the caller owns it and repeated calls never
            // share characters.
            SecureString str = new SecureString();
            str.AppendChar('C');
            str.AppendChar('a');
            str.AppendChar('n');
            str.AppendChar('a');
            str.AppendChar('d');
            str.AppendChar('a');
            return str;
        }
    }

    internal class LanguageNameSecret
    {
        internal static SecureString GetLanguageSecret()
        {
            SecureString str = new SecureString();
            str.AppendChar('E');
            str.AppendChar('n');
            str.AppendChar('g');
            str.AppendChar('l');
            str.AppendChar('i');
            str.AppendChar('s');
            str.AppendChar('h');
            return str;
        }
    }

    internal class EncodingNameSecret
    {
        internal static SecureString GetEncodingSecret()
        {
            SecureString str = new SecureString();
            str.AppendChar('E');
            str.AppendChar('n');
            str.AppendChar('c');
            str.AppendChar('o');
            str.AppendChar('d');
            str.AppendChar('i');
            str.AppendChar('n');
            str.AppendChar('g');
            return str;
        }
    }
}
