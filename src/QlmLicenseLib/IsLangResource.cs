using System;
using System.Management;
using System.Text;
using System.Net.NetworkInformation;
using System.Security;
using System.Security.Cryptography;
using System.IO;

namespace QlmLicenseLib
{
    /// <summary>
    /// The class provides for the encryption and decryption of text strings.
    /// It uses the Rijndael (AES) algorithm to encrypt or decrypt the strings.
    /// </summary>
    public class IsLangResource
    {
        public IsLangResource()
        {

        }


        /// <summary> 
        /// Encrypt the specified clearData using the encryption key and the initialization vector provided.
        /// </summary> 
        /// <param name="clearData"></param> 
        /// <param name="Key"></param> 
        /// <param name="IV"></param> 
        /// <returns>byte array containing the encrypted data.
        /// </returns> 
        public static byte[] GetResource(byte[] clearData, byte[] Key, byte[] IV)
        {
          // Key must be 16, 24 or 32 bytes and IV 16 bytes, or the setters throw. With the default
          // PKCS7 padding, output rounds up to whole 16-byte blocks: 20 bytes in gives 32 out.
          MemoryStream ms = new MemoryStream();
            {
                Aes alg = Aes.Create();
                alg.Key = Key;
                alg.IV = IV;
                CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
                cs.Write(clearData, 0, clearData.Length);
                // Close writes the final padded block, so it must come before ToArray.
                cs.Close();
            }
            return ms.ToArray();

        }


        /// <summary> 
        /// Decrypt the specified cipherData using the encryption key and the initialization vector provided.
        /// </summary> 
        /// <param name="cipherData">
        /// The array of bytes containing the encrypted string to be decrypted.
        /// </param> 
        /// <param name="Key">
        /// The key to be used in the decryption.
        /// </param> 
        /// <param name="IV">
        /// The initialization vector used for the encryption.
        /// </param> 
        /// <returns>
        /// byte array containing the decrypted data.
        /// </returns> 
        public static byte[] SetResource(byte[] cipherData, byte[] Key, byte[] IV)
        {
          MemoryStream ms = new MemoryStream();
            {
                Aes alg = Aes.Create();
                alg.Key = Key;
                alg.IV = IV;
                // A wrong key, IV or corrupt data throws CryptographicException when Close strips
                // the padding.
                CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(cipherData, 0, cipherData.Length);
                cs.Close();
            }

            return ms.ToArray();
        }

        /// <summary>
        /// Closing the CryptoStream also closes the returned MemoryStream, so callers can use
        /// ToArray but not Read or Seek.
        /// </summary>
        public static MemoryStream SetResourceToMS(byte[] cipherData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();

            {
                Aes alg = Aes.Create();
                alg.Key = Key;
                alg.IV = IV;
                CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(cipherData, 0, cipherData.Length);
                cs.Close();
            }

            return ms;
        }


        /// <summary> 
        /// Encrypt the specified clearText using the secure string which on decode contains the password.
        /// </summary> 
        /// <param name="clearText">string containing the unencrypted string.</param> 
        /// <param name="Password">SecureString for the encryption.</param> 
        /// <returns>string containing the encrypted string.</returns> 
        public static string GetResource(string clearText, SecureString Password, Encoding encoding)
        {
            // The password becomes a plain managed string for this call; a null Password is passed
            // as an empty string.
            return PelreBex.IsCrypt.Encrypt(clearText, SecureStringToString(Password), encoding);
        }

        public static string SecureStringToString(SecureString ss)
        {
            if (ss == null)
                return string.Empty;
            string ret = string.Empty;
            IntPtr bstr = IntPtr.Zero;
            try
            {
                // The BSTR is an unmanaged copy, freed in finally with ZeroFreeBSTR, so it is
                // wiped even if conversion fails; any failure returns an empty string.
                bstr = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(ss);
                ret = System.Runtime.InteropServices.Marshal.PtrToStringUni(bstr);
            }
            catch
            {
                ret = "";
            }
            finally
            {
                if (bstr != IntPtr.Zero)
                    System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(bstr);
            }
            return ret;
        }


        /// <summary>
        /// A null s throws at ToCharArray. The caller owns the returned SecureString and should
        /// dispose it.
        /// </summary>
        public static SecureString StringToSecureString(string s)
        {
            SecureString ss = new SecureString();
            char[] raeText = s.ToCharArray();
            for (int i = 0; i < raeText.Length; i++)
            {
                ss.AppendChar(raeText[i]);
            }
            return ss;
        }
    }
}
