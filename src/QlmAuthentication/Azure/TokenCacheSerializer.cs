/*
 * Keeps the MSAL token cache of the current Windows user in a file under the application's user
 * data folder, encrypted with DPAPI. EnableSerialization connects two callbacks to a token cache.
 * Before each access, the cache is reloaded from the file. After an access that changed the cache,
 * it is written back. Both callbacks take the same lock, so file reads and writes made through
 * them in this process don't interleave.
 */
using System.Resources;
using System.Windows.Forms;
using System.Reflection;
using QlmLicenseLib;
using MimeKit;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

using System.Data.SqlClient;
using System.Data.OleDb;
using System.Xml.Serialization;
using System.IO;
using System.Security.Cryptography;
using DevExpress.Utils;

using Microsoft.Identity.Client;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using Microsoft.Identity.Client;

namespace QlmAuthentication.Azure
{
    internal static class TokenCacheSerializer
    {
        /// <summary>
        /// Path to the token cache
        /// </summary>
        public static readonly string CacheFilePath =
            Application.UserAppDataPath + @"\msalcache.bin3";

        /// <summary>
        /// Shared by both callbacks so that a load and a save made through them cannot overlap.
        /// </summary>
        private static readonly object FileLock = new object();

        public static void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            lock (FileLock)
            {
                // With no file yet, null is passed so the cache starts empty. Otherwise the bytes
                // are decrypted with the current user's DPAPI scope before loading.
                args.TokenCache.DeserializeMsalV3(File.Exists(CacheFilePath)
                        ? ProtectedData.Unprotect(File.ReadAllBytes(CacheFilePath),
                                                  null,
                                                  DataProtectionScope.CurrentUser)
                        : null);
            }
        }

        /// <summary>
        /// Unchanged accesses, such as a silent lookup that finds a valid token, skip the write, so
        /// the file is rewritten only after real updates.
        /// </summary>
        public static void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            // if the access operation resulted in a cache update
            if (args.HasStateChanged)
            {
                lock (FileLock)
                {
                    // reflect changes in the persistent store
                    File.WriteAllBytes(CacheFilePath,
                                       ProtectedData.Protect(args.TokenCache.SerializeMsalV3(),
                                                                  null,
                                                                  DataProtectionScope.CurrentUser)
                                      );
                }
            }
        }

        /// <summary>
        ///  Enable the token cache serialization
        /// </summary>
        /// <param name="tokenCache">Token cache</param>
        internal static void EnableSerialization(ITokenCache tokenCache)
        {
            // Both callbacks are needed. With only the before-access one, updates never reach
            // disk. With only the after-access one, the in-memory cache is never reloaded from the
            // file.
            tokenCache.SetBeforeAccess(BeforeAccessNotification);
            tokenCache.SetAfterAccess(AfterAccessNotification);
        }
    }
}
