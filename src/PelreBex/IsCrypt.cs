#nullable disable
using System;
using System.Security.Cryptography;
using System.IO;
using System.Security;
using System.Runtime.InteropServices;

namespace PelreBex
{
    public class IsCrypt
    {
        private const string ClsName = "IsCrypt";

        public IsCrypt()
        { }

        /// <summary>
        /// The Key and IV must have sizes valid for AES. The Aes defaults apply, which are CBC mode
        /// with PKCS7 padding.
        /// </summary>
        public static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new();

            Aes cryptor = Aes.Create();
            cryptor.Key = Key;
            cryptor.IV = IV;

            //encrypt and stream write to the  memory stream
            CryptoStream cs = new CryptoStream(ms, cryptor.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            // Closing flushes the final padded block. Reading before this point would miss it.
            cs.Close();

            // ToArray still works after the underlying MemoryStream has been closed.
            return ms.ToArray();
        }

        /// <summary>
        /// Encrypts text with a pass phrase: the AES key is the SHA-256 hash of the pass phrase and
        /// the IV the first 16 bytes of the hash of the key. The result is Base64.
        /// </summary>
        public static string Encrypt(string clearText, string password)
        {
            return Encrypt(clearText, password, System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// As Encrypt(string, string), the text taken as bytes of the given encoding.
        /// </summary>
        public static string Encrypt(string clearText, string password, System.Text.Encoding encoding)
        {
            byte[] key, iv;
            DeriveKey(password, out key, out iv);
            return Convert.ToBase64String(Encrypt(encoding.GetBytes(clearText), key, iv));
        }

        /// <summary>
        /// Decrypts text made by Encrypt(string, string) with the same pass phrase.
        /// </summary>
        public static string Decrypt(string cipherText, string password)
        {
            return Decrypt(cipherText, password, System.Text.Encoding.UTF8);
        }

        public static string Decrypt(string cipherText, string password, System.Text.Encoding encoding)
        {
            byte[] key, iv;
            DeriveKey(password, out key, out iv);
            return encoding.GetString(Decrypt(Convert.FromBase64String(cipherText), key, iv));
        }

        /// <summary>
        /// Encrypts bytes with a pass phrase, as Encrypt(string, string) does text.
        /// </summary>
        public static byte[] Encrypt(byte[] clearData, string password)
        {
            byte[] key, iv;
            DeriveKey(password, out key, out iv);
            return Encrypt(clearData, key, iv);
        }

        public static byte[] Decrypt(byte[] cipherData, string password)
        {
            byte[] key, iv;
            DeriveKey(password, out key, out iv);
            return Decrypt(cipherData, key, iv);
        }

        private static void DeriveKey(string password, out byte[] key, out byte[] iv)
        {
            using (SHA256 sha = SHA256.Create())
            {
                key = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password ?? string.Empty));
                iv = new byte[16];
                Array.Copy(sha.ComputeHash(key), iv, 16);
            }
        }

        public static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {
            byte[] bytResult = null;
            try
            {
                MemoryStream ms = new();

                Aes cryptor = Aes.Create();
                cryptor.Key = Key;
                cryptor.IV = IV;

                //Decrypt and stream write it to memory
                CryptoStream cs = new CryptoStream(ms, cryptor.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(cipherData, 0, cipherData.Length);
                cs.Close();

                bytResult = ms.ToArray();
            }
            catch (Exception ex)
            {
                // Logs only when an event log has been set up, then rethrows to the caller.
                if (TelroNex.m_evtLog != null) TelroNex.m_evtLog.WriteException(ex, 10, ClsName + ".Decrypt() - Exception");
                throw ex;
            }
            return bytResult;
        }

        public static string SecureStringToString(SecureString ss)
        {
            string s = string.Empty;
            IntPtr ptr = IntPtr.Zero;
            try
            {
                ptr = Marshal.SecureStringToGlobalAllocUnicode(ss);
                s = Marshal.PtrToStringUni(ptr);
            }
            catch { s = ""; }
            finally
            {
                // Zeroes the unmanaged plaintext copy before freeing it.
                if (ptr != IntPtr.Zero) Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
            return s;
        }
        public static SecureString StringToSecureString(string s)
        {
            SecureString ss = new SecureString();

            char[] c = s.ToCharArray();
            foreach (char chr in c)
            { ss.AppendChar(chr); }

            return ss;
        }
    }
}
