/*
 * Builds and caches a SecureString used as a key. GetSecureKey joins the text of three fixed
 * SecureStrings, one from each provider class below, and passes it with a fixed first argument and
 * UTF-8 to IsCrypt.Encrypt. It then wraps the result back into a SecureString. ConvertToString
 * supplies the plain text of each piece, which briefly exposes the characters in an unmanaged BSTR
 * and a managed string.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using PelreBex;
using QlmLicenseLib;
using QlmSvcLib.AuthTempCodeDsTableAdapters;
using System.Text.Json;
using System.Xml.Serialization;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using DevExpress.XtraEditors;
using DevExpress.Utils.Drawing;
using DevExpress.XtraLayout.Utils;
using System.Reflection.Emit;
using System.Buffers;

namespace QlmLicenseLib
{
    internal class SecureKeyStore
    {
        /// <summary>
        /// Null until the first GetSecureKey call. After that, every call returns this same
        /// instance, so callers share it and the encryption is not repeated while the field holds a
        /// value.
        /// </summary>
        private static System.Security.SecureString _secureKey = null;
        internal static System.Security.SecureString GetSecureKey()
        {
            if (_secureKey == null)
            {
                // The three pieces are joined in a fixed order (Canada, English, Encoding), so
                // changing the order or any character changes the text handed to Encrypt and
                // therefore the resulting key.
                _secureKey = IsLangResource.StringToSecureString(PelreBex.IsCrypt.Encrypt("CONFIG_PASSWORD_PLACEHOLDER",
                    string.Concat(ConvertToString(CanadaStringProvider.CreateCanadaString()),
                                  ConvertToString(LanguageStringProvider.CreateEnglishString()),
                                  ConvertToString(EncodingStringProvider.CreateEncodingString())),
                    System.Text.Encoding.UTF8));
            }
            return _secureKey;
        }
        internal static string ConvertToString(System.Security.SecureString value)
        {
            IntPtr bstr = IntPtr.Zero;
            try
            {
                bstr = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(value);
                return System.Runtime.InteropServices.Marshal.PtrToStringBSTR(bstr);
            }
            finally
            {
                // Runs even when the copy or conversion throws. It zeroes the unmanaged copy
                // before freeing it so the plain text does not stay in native memory, but the
                // managed string returned above is not cleared.
                System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(bstr);
            }
        }
    }

    internal class CanadaStringProvider
    {
        internal static System.Security.SecureString CreateCanadaString()
        {
            System.Security.SecureString s = new System.Security.SecureString();
            s.AppendChar('C');
            s.AppendChar('a');
            s.AppendChar('n');
            s.AppendChar('a');
            s.AppendChar('d');
            s.AppendChar('a');
            return s;
        }
    }

    internal class LanguageStringProvider
    {
        internal static System.Security.SecureString CreateEnglishString()
        {
            System.Security.SecureString s = new System.Security.SecureString();
            s.AppendChar('E');
            s.AppendChar('n');
            s.AppendChar('g');
            s.AppendChar('l');
            s.AppendChar('i');
            s.AppendChar('s');
            s.AppendChar('h');
            return s;
        }
    }

    internal class EncodingStringProvider
    {
        internal static System.Security.SecureString CreateEncodingString()
        {
            System.Security.SecureString s = new System.Security.SecureString();
            s.AppendChar('E');
            s.AppendChar('n');
            s.AppendChar('c');
            s.AppendChar('o');
            s.AppendChar('d');
            s.AppendChar('i');
            s.AppendChar('n');
            s.AppendChar('g');
            return s;
        }
    }
}
