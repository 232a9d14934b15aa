using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using OtpNet;
using QRCoder;
using PelreBex;
using QlmSvcLib.AuthTempCodeDsTableAdapters;

namespace QlmServerUtils
{
    /// <summary>
    /// Provides utility methods for multi-factor authentication (MFA) using QR Codes
    /// and Microsoft Authenticator (TOTP).
    /// Handles generation, validation, and management of secure authentication keys.
    /// </summary>
    public class QlmMFAUtils
    {
        /// <summary>
        /// Creates a QR Code image in Base64 format for secure authentication enrollment.
        /// The QR Code encodes the provided key and email information in a compatible format.
        /// </summary>
        /// <param name="encryptedKey">Encrypted secret key for TOTP validation.</param>
        /// <param name="email">Email address for authentication.</param>
        /// <returns>Base64-encoded PNG string representing the QR Code.</returns>
        public static string CreateQRCode(string encryptedKey, string email)
        {
            // The payload carries whatever key string the caller passes; SendCode passes the clear
            // key, not an encrypted one, so the QR image exposes the secret itself.
            string authCode = $"AUTHCODE;E:{encryptedKey};USER:{email}";

            // Generate QR Code
            using (var qrGenerator = new QRCodeGenerator())
            using (var qrCodeData = qrGenerator.CreateQrCode(authCode, QRCodeGenerator.ECCLevel.Q))
            using (var qrCode = new QRCode(qrCodeData).GetGraphic(20))
            using (var stream = new MemoryStream())
            {
                // GetGraphic(20) draws 20 pixels per module, so the PNG grows with the payload
                // length and the ECC level Q.
                qrCode.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>
        /// Generates a new secret key for the specified user, to be used for verification
        /// and QR code generation in MFA/TOTP.
        /// </summary>
        public static string CreateKey(string email)
        {
            // 20 random bytes is 160 bits, which Base32 encodes as exactly 32 characters with no
            // padding.
            byte[] randomBytes = new byte[20];
            var rng = System.Security.Cryptography.RandomNumberGenerator.Create();
            rng.GetBytes(randomBytes);

            // The email's Base32 form is appended after the random part, so the full key is 32
            // characters plus the encoded email and varies in length per user.
            var key = Base32Encoding.ToString(randomBytes);
            byte[] emailBytes = Encoding.UTF8.GetBytes(email);
            string k = Base32Encoding.ToString(emailBytes);

            // Verification decodes this whole string, so the email bytes become part of the TOTP
            // secret; changing a user's email does not change an existing key.
            return key + k;
        }

        /// <summary>
        /// Verifies a Microsoft Authenticator (TOTP) code for a given email address, using the
        /// encrypted secret key stored in the database and the provided data encryption string.
        /// </summary>
        /// <param name="email">Email address linked to the Microsoft Authenticator.</param>
        /// <param name="authCode">TOTP code entered by the user.</param>
        /// <param name="connectionString">Database connection string.</param>
        /// <param name="dataEncryptionString">Encryption key used to decrypt the secret key.</param>
        /// <returns>True if the code is valid, otherwise false.</returns>
        public static bool VerifyMicrosoftAuthCode(string email, string authCode, string connectionString, string dataEncryptionString)
        {
            bool verified = false;

            string encryptedKey = GetEncryptedKey(email, connectionString);
            // An empty encryptedKey (no record found) is still passed to decryption; what that
            // returns depends on QVEncryptionUtils.
            string decryptedKeyBase64 = DecryptKey(encryptedKey, dataEncryptionString);
            // The decrypted text is Base32, not Base64, despite the variable name; decoding must
            // match how CreateKey produced it.
            byte[] secretKey = Base32Encoding.ToBytes(decryptedKeyBase64);

            // Create a TOTP instance with 30-second window, six-digit codes, and SHA1
            // hash is needed for compatibility
            // https://learn.microsoft.com/en-us/entra/identity/authentication/how-to-security-info-register-apps
            var totp = new Totp(secretKey, 30, OtpHashMode.Sha1, 6);

            // Verify the provided code
            if (totp.VerifyTotp(authCode, out long timeStepMatched, new VerificationWindow()))
            {
                verified = true;
            }

            return verified;
        }

        /// <summary>
        /// Prepares the key and QR code for multi-factor authentication (MFA) via TOTP/QR code.
        /// Generates or retrieves the encrypted key and prepares all relevant outputs.
        /// </summary>
        public static void SendCode(string email, string connectionString, string dataEncryptionKey, out string key, out string encryptedKey, out string emailQRCode, out string errorMessage)
        {
            errorMessage = String.Empty;
            emailQRCode = null;
            key = String.Empty;
            encryptedKey = String.Empty;
            // An existing stored key is reused, so calling this again re-shows the same enrollment
            // QR rather than issuing a new secret.
            encryptedKey = GetEncryptedKey(email, connectionString);

            if (String.IsNullOrEmpty(encryptedKey))
            {
                // A newly created key is only returned here, not stored; the caller must save
                // encryptedKey or the next call will create a different key.
                key = CreateKey(email);
                encryptedKey = EncryptKey(key, dataEncryptionKey);

                // EncryptKey returns null when the round trip fails; in that case emailQRCode
                // stays null and key still holds the unsaved clear key.
                if (String.IsNullOrEmpty(encryptedKey))
                {
                    errorMessage = "Unable to encrypt the authentication key.";
                    return;
                }
            }
            else
            {
                key = DecryptKey(encryptedKey, dataEncryptionKey);
            }
            emailQRCode = QlmMFAUtils.CreateQRCode(key, email);
        }

        /// <summary>
        /// Encrypts the provided clear-text key using the specified encryption key
        /// and verifies the decryption.
        /// </summary>
        public static string EncryptKey(string key, string enncryptionKey)
        {
            string encryptedKey = IsCrypt.Encrypt(key, enncryptionKey);

            // Verify data encryption
            string decryptedKey = IsCrypt.Decrypt(encryptedKey, enncryptionKey);
            // Decrypting right after encrypting catches a key or cipher mismatch before a value is
            // stored that could never be read back.
            if (key == decryptedKey)
            {
                return encryptedKey;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Retrieves, from the database, the encrypted key to be used for TOTP validation
        /// for the specified user. If no key is found, returns String.Empty.
        /// </summary>
        public static string GetEncryptedKey(string email, string connectionString)
        {
            AuthTempCodesTableAdapter authTempCodesTableAdapter = new AuthTempCodesTableAdapter();
            // With a null or empty connection string the adapter keeps its built-in connection
            // setting.
            if (!String.IsNullOrEmpty(connectionString))
            {
                QlmSvcLib.QQlmUtils.SetConnectionString(authTempCodesTableAdapter.Connection, connectionString);
            }

            var rows = authTempCodesTableAdapter.Get(email).AsEnumerable();

            // Find the Microsoft Authenticator record among the rows of that email
            var row = rows.FirstOrDefault(row => row.Field<string>("AuthTempCodeType") == "Microsoft");
            string encryptedKey = string.Empty;
            if (row != null)
            {
                encryptedKey = Convert.ToString(row["EncryptedKey"]);
            }

            return encryptedKey;
        }

        /// <summary>
        /// Decrypts the provided key using the specified encryption key.
        /// </summary>
        public static string DecryptKey(string key, string encryptionKey)
        {
            return IsCrypt.Decrypt(key, encryptionKey);
        }

        /// <summary>
        /// Deletes the TOTP record of the specified email when it holds no encrypted key,
        /// so that a new one can be created for MFA/TOTP enrollment.
        /// </summary>
        /// <param name="email">User's email address linked to the Microsoft Authenticator.</param>
        /// <param name="connectionString">Database connection string.</param>
        public static void DeleteAndResendQR(string email, string connectionString)
        {
            AuthTempCodesTableAdapter authTempCodesTableAdapter = new AuthTempCodesTableAdapter();
            if (!String.IsNullOrEmpty(connectionString))
            {
                QlmSvcLib.QQlmUtils.SetConnectionString(authTempCodesTableAdapter.Connection, connectionString);
            }

            // The rows are fetched here and then fetched again inside GetEncryptedKey, so this
            // does two reads of the same email.
            var rows = authTempCodesTableAdapter.Get(email).AsEnumerable();

            // Find the Microsoft Authenticator record among the rows of that email
            var row = rows.FirstOrDefault(row => row.Field<string>("AuthTempCodeType") == "Microsoft");
            if (row != null)
            {
                // There is a record associated to that email
                string encryptedKey = GetEncryptedKey(email, connectionString);
                if (String.IsNullOrEmpty(encryptedKey))
                {
                    // Record is invalid and should be removed so it can be replaced by a new one
                    authTempCodesTableAdapter.DeleteKey(email);
                }
            }
        }
    }
}
