/*
 * Verifies passwords stored in several legacy membership layouts alongside ASP.NET Core Identity
 * hashes, and always creates new hashes with the Identity hasher. VerifyHashedPassword picks a
 * path by the stored string's prefix. The legacy paths end in one salted SHA-1 check, and a legacy
 * match returns SuccessRehashNeeded so the caller can re-save the password in Identity format.
 * Static helpers build and recognise the same prefixes for migration code, compare security
 * answers, and mark a user in the database as needing a reset.
 */
using Microsoft.AspNetCore.Identity;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace QlmServerUtils
{
    /// <summary>
    /// Stateless apart from the wrapped Identity hasher, so one instance can serve any number of
    /// users; TUser is only passed through to that hasher.
    /// </summary>
    public class MembershipPasswordHasher<TUser> : IPasswordHasher<TUser> where TUser : class
    {
        private readonly PasswordHasher<TUser> _identityHasher;

        /// <summary>
        /// Each prefix tags a stored string's layout; VerifyHashedPassword and the static helpers
        /// must agree on these exact texts, so changing one breaks existing rows.
        /// </summary>
        private const string membershipPrefix = "MEMBERSHIP_V1:";
        private const string resetPrefix = "NEEDS_RESET:";
        private const string sqlPrefix = "$MEMBERSHIP$v1$";
        private const string clearPrefix = "$MEMBERSHIP$CLEAR$";
        private const string encryptedPrefix = "$MEMBERSHIP$ENCRYPTED$";
        private const string unknownPrefix = "$MEMBERSHIP$UNKNOWN$";
        private const string MIGRATION_PREFIX = "$MIGRATED$";

        public MembershipPasswordHasher()
        {
            // Passing null options gives the Identity hasher its default settings.
            _identityHasher = new PasswordHasher<TUser>(null);
        }

        public string HashPassword(TUser user, string password)
        {
            // Always use Identity V3 for new passwords
            return _identityHasher.HashPassword(user, password);
        }

        /// <summary>
        /// The prefix checks run before the Identity fallback, so a tagged string is never handed
        /// to the Identity hasher. Reset, encrypted and unknown tags always fail, which forces
        /// those users through a reset flow.
        /// </summary>
        public PasswordVerificationResult VerifyHashedPassword(TUser user, string hashedPassword, string providedPassword)
        {
            if (string.IsNullOrEmpty(hashedPassword))
                return PasswordVerificationResult.Failed;

            // Skip users marked as needing password reset
            if (hashedPassword.StartsWith(resetPrefix) ||
                hashedPassword.StartsWith(encryptedPrefix) ||
                hashedPassword.StartsWith(unknownPrefix))
                return PasswordVerificationResult.Failed;

            // Clear, SQL and membership tags are distinct texts, so at most one of these branches
            // can match a given string.
            if (hashedPassword.StartsWith(clearPrefix))
                return VerifyClearTextPassword(hashedPassword, providedPassword);

            if (hashedPassword.StartsWith(sqlPrefix))
                return VerifySqlMembershipPassword(hashedPassword, providedPassword);

            if (hashedPassword.StartsWith(membershipPrefix))
                return VerifyCodeMembershipPassword(hashedPassword, providedPassword);

            // A migrated string looks like "$MIGRATED$S$MEMBERSHIP$v1$H", with salt S and hash H;
            // a string with no inner SQL tag fails here.
            if (hashedPassword.StartsWith(MIGRATION_PREFIX))
                return TryParseMigrated(hashedPassword, out var salt, out var hash) && VerifySaltedPassword(providedPassword, hash, salt)
                    ? PasswordVerificationResult.SuccessRehashNeeded
                    : PasswordVerificationResult.Failed;

            // Handle Identity V3 format and other formats
            return _identityHasher.VerifyHashedPassword(user, hashedPassword, providedPassword);
        }

        /// <summary>
        /// The Substring cannot throw after the prefix check, so the catch only guards unexpected
        /// failures; any error counts as a failed match.
        /// </summary>
        private PasswordVerificationResult VerifyClearTextPassword(string hashedPassword, string providedPassword)
        {
            try
            {
                var storedPassword = hashedPassword.Substring(clearPrefix.Length);

                // Comparison is ordinal and case-sensitive, unlike the security-answer paths.
                if (string.Equals(storedPassword, providedPassword, StringComparison.Ordinal))
                    return PasswordVerificationResult.SuccessRehashNeeded;

                return PasswordVerificationResult.Failed;
            }
            catch
            {
                return PasswordVerificationResult.Failed;
            }
        }

        private PasswordVerificationResult VerifySqlMembershipPassword(string hashedPassword, string providedPassword)
        {
            try
            {
                // Expects "salt$hash" after the prefix. Base64 never contains '$', so exactly two
                // parts are required, and any extra '$' fails.
                var parts = hashedPassword.Substring(sqlPrefix.Length).Split('$');
                if (parts.Length != 2)
                    return PasswordVerificationResult.Failed;

                var saltBase64 = parts[0];
                var hashBase64 = parts[1];

                if (VerifySaltedPassword(providedPassword, hashBase64, saltBase64))
                    return PasswordVerificationResult.SuccessRehashNeeded;

                return PasswordVerificationResult.Failed;
            }
            catch
            {
                return PasswordVerificationResult.Failed;
            }
        }

        private PasswordVerificationResult VerifyCodeMembershipPassword(string hashedPassword, string providedPassword)
        {
            try
            {
                // Format: MEMBERSHIP_V1:BASE64({hashBase64}|{saltBase64})
                var content = hashedPassword.Substring(membershipPrefix.Length);
                // Unlike the SQL layout, the payload is itself Base64 and holds hash first, then
                // salt, split at the first '|'. Invalid Base64 throws and the catch returns
                // Failed.
                var contentBytes = Convert.FromBase64String(content);
                var contentString = Encoding.UTF8.GetString(contentBytes);

                var separatorIndex = contentString.IndexOf('|');
                if (separatorIndex < 0)
                    return PasswordVerificationResult.Failed;

                var hashBase64 = contentString.Substring(0, separatorIndex);
                var saltBase64 = contentString.Substring(separatorIndex + 1);

                if (VerifySaltedPassword(providedPassword, hashBase64, saltBase64))
                    return PasswordVerificationResult.SuccessRehashNeeded;

                return PasswordVerificationResult.Failed;
            }
            catch
            {
                return PasswordVerificationResult.Failed;
            }
        }

        /// <summary>
        /// Shared check for every legacy layout: SHA-1 over the decoded salt bytes followed by the
        /// password as UTF-16LE. Bad Base64 in either field returns false instead of throwing.
        /// </summary>
        private static bool VerifySaltedPassword(string password, string storedHashBase64, string saltBase64)
        {
            try
            {
                var salt = Convert.FromBase64String(saltBase64);
                var storedHash = Convert.FromBase64String(storedHashBase64);

                // Compute hash of salt followed by password
                var saltBytes = Encoding.Unicode.GetBytes(password);
                // For a 16-byte salt and the password "ab" (4 UTF-16 bytes), the buffer is 20
                // bytes: salt at 0–15, password at 16–19.
                var allBytes = new byte[salt.Length + saltBytes.Length];

                Buffer.BlockCopy(salt, 0, allBytes, 0, salt.Length);
                Buffer.BlockCopy(saltBytes, 0, allBytes, salt.Length, saltBytes.Length);

                var computedHash = SHA1.Create().ComputeHash(allBytes);

                // FixedTimeEquals returns false when the lengths differ, so a stored hash that is
                // not 20 bytes never matches.
                return CryptographicOperations.FixedTimeEquals(computedHash, storedHash);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Splits at the first ordinal occurrence of the SQL tag. Both outputs are empty when it
        /// returns false, and a salt that contained that tag would be split early.
        /// </summary>
        private static bool TryParseMigrated(string value, out string saltBase64, out string hashBase64)
        {
            saltBase64 = string.Empty;
            hashBase64 = string.Empty;
            var content = value.Substring(MIGRATION_PREFIX.Length);
            var index = content.IndexOf(sqlPrefix, StringComparison.Ordinal);
            if (index < 0)
                return false;
            saltBase64 = content.Substring(0, index);
            hashBase64 = content.Substring(index + sqlPrefix.Length);
            return true;
        }

        /// <summary>
        /// Builds the layout that TryParseMigrated reads back: WrapMembershipHash("H", "S") gives
        /// "$MIGRATED$S$MEMBERSHIP$v1$H".
        /// </summary>
        public static string WrapMembershipHash(string membershipPasswordHash, string passwordSalt)
        {
            return $"{MIGRATION_PREFIX}{passwordSalt}{sqlPrefix}{membershipPasswordHash}";
        }

        /// <summary>
        /// The bare reset tag is recognised by NeedsPasswordReset and always rejected by
        /// VerifyHashedPassword.
        /// </summary>
        public static string CreatePasswordResetMarker()
        {
            return resetPrefix;
        }

        /// <summary>
        /// Matches the same three tags that VerifyHashedPassword rejects outright; null or empty
        /// gives false.
        /// </summary>
        public static bool NeedsPasswordReset(string hashedPassword)
        {
            return !string.IsNullOrEmpty(hashedPassword) &&
                   (hashedPassword.StartsWith(resetPrefix) ||
                    hashedPassword.StartsWith(encryptedPrefix) ||
                    hashedPassword.StartsWith(unknownPrefix));
        }

        // Check if this is a membership password format
        public static bool IsMembershipFormat(string hashedPassword)
        {
            // The migrated tag is not included, so wrapped hashes return false here.
            return !string.IsNullOrEmpty(hashedPassword) &&
                   (hashedPassword.StartsWith(membershipPrefix) ||
                    hashedPassword.StartsWith(sqlPrefix) ||
                    hashedPassword.StartsWith(clearPrefix));
        }

        // Check if this is already a valid Identity password
        public static bool IsIdentityFormat(string hashedPassword)
        {
            if (string.IsNullOrEmpty(hashedPassword))
                return false;

            // Identity V3 hashes start with a 0x01 format byte, which Base64-encodes to a leading
            // "AQ".
            return hashedPassword.StartsWith("AQ") ||
                   hashedPassword.StartsWith("AAA");
        }

        /// <summary>
        /// Verify security answer that may be in either format:
        /// - Membership format: "$MEMBERSHIP$v1$SALT_BASE64$HASH_BASE64"
        /// - Migrated format: salt and hash (or plain text) after the migration prefix
        /// - Legacy format: Plain text (for backward compatibility)
        /// </summary>
        public static bool VerifySecurityAnswer(string storedAnswer, string providedAnswer)
        {
            // Either side null or empty returns false, so an empty answer never matches, even a
            // stored empty one.
            if (string.IsNullOrEmpty(storedAnswer) || string.IsNullOrEmpty(providedAnswer))
                return false;

            // Handle membership format: $MEMBERSHIP$v1$SALT_BASE64$HASH_BASE64
            if (storedAnswer.StartsWith(sqlPrefix))
            {
                // Security-answer hashes are computed on the lowercased answer, which makes them
                // case-insensitive, unlike passwords.
                return VerifyMembershipSecurityAnswer(storedAnswer, providedAnswer);
            }

            if (storedAnswer.StartsWith(MIGRATION_PREFIX))
            {
                // Verify salt and hash after the migration prefix, else compare the remaining text (case-insensitive)
                if (TryParseMigrated(storedAnswer, out var salt, out var hash))
                    return VerifySaltedPassword(providedAnswer.ToLowerInvariant(), hash, salt);
                // Reached only when no inner SQL tag is found; the rest of the text is compared
                // case-insensitively and, unlike the legacy path below, without trimming.
                var migratedPart = storedAnswer.Substring(MIGRATION_PREFIX.Length);
                return string.Equals(migratedPart, providedAnswer, StringComparison.OrdinalIgnoreCase);
            }

            // Legacy plain text comparison (case-insensitive)
            return storedAnswer.Trim().Equals(providedAnswer.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Verify security answer in membership format: $MEMBERSHIP$v1$SALT_BASE64$HASH_BASE64
        /// </summary>
        private static bool VerifyMembershipSecurityAnswer(string membershipFormat, string providedAnswer)
        {
            try
            {
                var content = membershipFormat.Substring(sqlPrefix.Length);
                // Same "salt$hash" rule as the password path: anything other than two parts
                // returns false.
                var parts = content.Split('$');

                // Expected: SALT_BASE64$HASH_BASE64
                if (parts.Length != 2)
                    return false;

                var saltBase64 = parts[0];
                var hashBase64 = parts[1];

                // Verify using the same salted password logic
                return VerifySaltedPassword(providedAnswer.ToLowerInvariant(), hashBase64, saltBase64);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Wrap answer hash in migration format.
        /// </summary>
        public static string WrapSecurityAnswer(string membershipAnswerHash, string passwordSalt)
        {
            // Produces the same layout as WrapMembershipHash, so VerifySecurityAnswer's migrated
            // branch can parse it.
            return $"{MIGRATION_PREFIX}{passwordSalt}{sqlPrefix}{membershipAnswerHash}";
        }

        /// <summary>
        /// Check if security answer is already hashed.
        /// </summary>
        public static bool IsHashedSecurityAnswer(string securityAnswer)
        {
            if (string.IsNullOrEmpty(securityAnswer))
                return false;

            // Only the SQL and membership tags count; a migrated answer returns false.
            return securityAnswer.StartsWith(sqlPrefix) || securityAnswer.StartsWith(membershipPrefix);
        }

        // Legacy method for compatibility - marks old users as needing reset
        public static async Task<bool> InvalidateOldMembershipPasswordAsync(string connectionString, string username)
        {
            // Returns false for missing arguments, for a user name with no Subscribers row, or on
            // any database error.
            if (string.IsNullOrEmpty(connectionString) || string.IsNullOrEmpty(username))
                return false;

            try
            {
                using var connection = new Microsoft.Data.SqlClient.SqlConnection(connectionString);

                // One batch keeps the subscriber's ID in a table variable, sets the membership
                // hash to the reset tag, nulls the subscriber password, then returns the kept ID.
                // User name matches are case-sensitive through the collation.
                var storedProc = $@" 
                        DECLARE @RC int 
                        DECLARE @app uniqueidentifier
                        declare @userid uniqueidentifier = NULL
  
                        -- Get the subscriber record  
                        DECLARE @subscriber TABLE (ID uniqueidentifier, UserName nvarchar(256), Password nvarchar(128), PasswordSalt nvarchar(16))  
                        INSERT INTO @subscriber  
                        SELECT ID, UserName, NULL, PasswordSalt FROM Subscribers WHERE UserName = @username COLLATE SQL_Latin1_General_CP1_CS_AS  
  
                        -- Update membership password hash to reset flag  
                        UPDATE m SET PasswordHash = '{resetPrefix}'   
                        FROM Subscribers s   
                        INNER JOIN dbo.aspnet_Users u ON s.ID = u.UserId 
                        INNER JOIN dbo.aspnet_Membership m on u.UserId = m.UserId 
                        WHERE UserName = @username COLLATE SQL_Latin1_General_CP1_CS_AS  
  
                        -- Update QlmLicenseServerV8 with NULL password  
                        UPDATE Subscribers SET Password = NULL WHERE UserName = @username COLLATE SQL_Latin1_General_CP1_CS_AS
                        SELECT TOP 1 ID FROM @subscriber";

                await connection.OpenAsync();

                Guid userId;
                using (var command = new Microsoft.Data.SqlClient.SqlCommand(storedProc, connection))
                {
                    command.Parameters.AddWithValue("username", username);
                    var result = await command.ExecuteScalarAsync();

                    if (result == null || result == DBNull.Value)
                        return false;

                    // ExecuteScalar takes the first column of the first result row, which is the
                    // ID captured before the updates ran.
                    userId = (Guid)result;
                }

                // The second statement moves the aspnet_Users row to a new ID derived from the old
                // one, and it runs only after the batch has found a subscriber.
                var userGuid = MembershipPasswordHasher<TUser>.AscGuid(userId);
                using (var command = new Microsoft.Data.SqlClient.SqlCommand("UPDATE aspnet_Users SET UserId = @newUserId WHERE UserId = @userId", connection))
                {
                    command.Parameters.AddWithValue("@userId", userId);
                    command.Parameters.AddWithValue("@newUserId", userGuid);
                    await command.ExecuteNonQueryAsync();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the GUID with only its last hex digit increased by one, wrapping F to 0.
        /// </summary>
        private static Guid AscGuid(Guid guid)
        {
            string idNoCurlies = guid.ToString().ToUpper();
            char lastChar = idNoCurlies[idNoCurlies.Length - 1];
            // The text is uppercase, so hex letters map from 'A' upward: 'C' gives 12.
            int hexval = (lastChar >= '0' && lastChar <= '9') ? lastChar - '0' : lastChar - 'A' + 10;

            // With 'F': 15 + 1 = 16, and 16 % 16 = 0, so the new last character is '0'.
            hexval = (hexval + 1) % 16;
            char newLastChar = (char)((hexval < 10) ? ('0' + hexval) : ('A' + hexval - 10));

            // The default GUID text is 36 characters, so the first 35 are kept and the replaced
            // digit is appended.
            string modifiedGuid = idNoCurlies.Substring(0, 35) + newLastChar;
            return Guid.Parse(modifiedGuid);
        }
    }
}
