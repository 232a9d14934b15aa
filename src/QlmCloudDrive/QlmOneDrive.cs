/*
 * Connects to a user's OneDrive through Microsoft Graph to upload files and download them, and
 * reads files behind shared OneDrive or SharePoint personal-site links. The constructor gets an
 * access token once through MSAL and keeps it in authResult, and every Graph call later uses it as
 * a bearer header. A static pair of cache callbacks persists the MSAL token cache to a per-user
 * encrypted file so that later runs can get tokens silently. Downloads are split into HTTP Range
 * requests, and DownloadProgress or CompleteProgress is raised after each chunk with the running
 * byte position.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Graph;
using Microsoft.Identity.Client;

namespace QlmCloudDrive
{
    /// <summary>
    /// Stores all Graph access in one token fetched at construction, so a token that expires during
    /// the object's lifetime is not renewed by any method here.
    /// </summary>
    public class QlmOneDrive : QlmCloudDrive
    {
        /// <summary>
        /// Holds the result of the constructor's sign-in, or null when sign-in failed or readOnly
        /// was requested. Write methods and ReadTextAsync throw when it is null.
        /// </summary>
        public AuthenticationResult authResult;
        /// <summary>
        /// The suffix is appended straight to the assembly path with no separator, so an assembly
        /// at C:\app\Lib.dll gives C:\app\Lib.dlltoken.cache.
        /// </summary>
        public static readonly string CacheFilePath = Assembly.GetExecutingAssembly().Location + "token.cache";
        /// <summary>
        /// Static, so every instance in the process serializes its reads and writes of the one
        /// cache file through this lock.
        /// </summary>
        private static readonly object FileLock = new object();

        public QlmOneDrive(string oneDriveClientID, bool readOnly)
        {
            // Blocks the calling thread until sign-in finishes. Running the call on the thread
            // pool keeps its continuations off any captured synchronization context. An exception
            // thrown before the try block in GetAuthToken reaches the caller wrapped in an
            // AggregateException.
            this.authResult = Task.Run(() => this.GetAuthToken(oneDriveClientID, readOnly)).Result;
        }

        /// <summary>
        /// Tries a silent token from the persisted cache first and falls back to an interactive
        /// account picker. Any other failure is swallowed, so the method returns whatever
        /// authResult holds, which may be null.
        /// </summary>
        private async Task<AuthenticationResult> GetAuthToken(string oneDriveClientID, bool readOnly)
        {
            var publicClientApp = PublicClientApplicationBuilder
                .Create(oneDriveClientID)
                .WithRedirectUri("https://login.microsoftonline.com/common/oauth2/nativeclient")
                .WithAuthority(AzureCloudInstance.AzurePublic, "common", true)
                .Build();

            // The callbacks must be registered before GetAccountsAsync, otherwise the cache would
            // be empty and no account from earlier runs could be found.
            publicClientApp.UserTokenCache.SetBeforeAccess(BeforeAccessNotification);
            publicClientApp.UserTokenCache.SetAfterAccess(AfterAccessNotification);

            // Returns before any token request, so read-only instances keep authResult as null.
            if (readOnly)
                return this.authResult;

            string[] scopes = { "Files.ReadWrite" };
            // Only the first cached account is used. With an empty cache it is null and the silent
            // call raises MsalUiRequiredException, which leads to the interactive prompt.
            var accounts = await publicClientApp.GetAccountsAsync();
            var firstAccount = accounts.FirstOrDefault();
            try
            {
                authResult = await publicClientApp.AcquireTokenSilent(scopes, firstAccount).ExecuteAsync();
            }
            catch (MsalUiRequiredException)
            {
                // A MsalUiRequiredException happened on AcquireTokenSilent.
                // If the token has no access on the resource, you might find the token in the cache,
                // but on http the service would response code 403 - Forbidden.
                // In that case, calling AcquireTokenInteractive might resolve the situation
                try
                {
                    // A failed or cancelled interactive sign-in is ignored and leaves authResult
                    // unchanged.
                    authResult = await publicClientApp.AcquireTokenInteractive(scopes)
                                                      .WithAccount(accounts.FirstOrDefault())
                                                      .WithPrompt(Prompt.SelectAccount)
                                                      .ExecuteAsync();
                }
                catch (MsalException)
                {
                }
            }
            catch (Exception)
            {
                // Case when we cannot validate the token (probably user is disconnected)
            }

            return this.authResult;
        }

        /// <summary>
        /// MSAL calls this before each cache read. A missing file gives a null blob, which loads an
        /// empty cache. The file is decrypted with Windows DPAPI for the current user, so only that
        /// user on that machine can read it.
        /// </summary>
        public static void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            lock (FileLock)
            {
                // The false argument keeps entries already in memory and merges in those loaded
                // from the file.
                args.TokenCache.DeserializeMsalV3(
                    System.IO.File.Exists(CacheFilePath)
                        ? ProtectedData.Unprotect(System.IO.File.ReadAllBytes(CacheFilePath), null, DataProtectionScope.CurrentUser)
                        : null, false
                        );
            }
        }

        /// <summary>
        /// MSAL calls this after each cache access. The file is rewritten only when tokens were
        /// added, refreshed or removed.
        /// </summary>
        public static void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            if (args.HasStateChanged) 
            {
                lock (FileLock)
                {
                    System.IO.File.WriteAllBytes(
                        CacheFilePath,
                        ProtectedData.Protect(args.TokenCache.SerializeMsalV3(), null, DataProtectionScope.CurrentUser));
                }
            }
        }

        /// <summary>
        /// Writes xmlContent to a local file at filename, reads it back, uploads it to the drive
        /// under the root path /folder/name, and then deletes the local copy.
        /// </summary>
        public override async Task<bool> WriteTextFileAsync(string filename, string folder, string xmlContent)
        {
            try
            {
                if (this.authResult == null)
                    throw new Exception("Unable to connect to Microsoft account");

                // The path is relative to the process's current directory, and any existing file
                // with that name is overwritten.
                System.IO.File.WriteAllText(filename, xmlContent);

                string filepath = System.IO.Path.GetFullPath(filename);
                // Only the file name is kept, so filename "C:\tmp\a.xml" with folder "keys"
                // uploads to "/keys/a.xml" under the drive root.
                string itemPath = "/" + folder + "/" + new System.IO.FileInfo(filename).Name;
                var httpClient = new HttpClient();
                // The token goes in the default headers because the Graph client below is built
                // with no authentication provider.
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("bearer", authResult.AccessToken);
                GraphServiceClient client = new GraphServiceClient(httpClient, null, "https://graph.microsoft.com/v1.0");

                // upload to the given folder of the drive
                var stream = new MemoryStream(System.IO.File.ReadAllBytes(filepath));
                // Fetches the signed-in user's drive to get its Id for the item path request.
                var drive = await client.Me.Drive.GetAsync();
                // A simple PUT of the whole content creates the item or replaces it, and missing
                // folders in the path are handled by the service.
                var result = await client.Drives[drive.Id].Items["root"].ItemWithPath(itemPath).Content.PutAsync(stream);

                // Failure to delete the local copy is ignored, because the upload has already
                // succeeded.
                try { System.IO.File.Delete(filename); }
                catch
                {
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Same flow as WriteTextFileAsync, but the local file is written from raw bytes.
        /// </summary>
        public override async Task<bool> WriteBinaryFileAsync(string filename, string folder, byte[] content)
        {
            try
            {
                if (this.authResult == null)
                    throw new Exception("Unable to connect to Microsoft account");

                System.IO.File.WriteAllBytes(filename, content);

                string filepath = System.IO.Path.GetFullPath(filename);
                string itemPath = "/" + folder + "/" + new System.IO.FileInfo(filename).Name;
                var httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("bearer", authResult.AccessToken);
                GraphServiceClient client = new GraphServiceClient(httpClient, null, "https://graph.microsoft.com/v1.0");

                // upload to the given folder of the drive
                var stream = new MemoryStream(System.IO.File.ReadAllBytes(filepath));
                var drive = await client.Me.Drive.GetAsync();
                var result = await client.Drives[drive.Id].Items["root"].ItemWithPath(itemPath).Content.PutAsync(stream);

                try { System.IO.File.Delete(filename); }
                catch
                {
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // returns the filename content
        public override async Task<string> ReadTextAsync(string filename)
        {
            // Fixed 1 KB ranges, so a 2500-byte file takes three requests of 1024, 1024 and 452
            // bytes at offsets 0, 1024 and 2048.
            long chunkSize = 1024;
            long totalDownloaded = 0;
            try
            {
                if (this.authResult == null)
                    throw new Exception("Unable to connect to Microsoft account");

                var httpClient = new HttpClient();
                httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("bearer", authResult.AccessToken);
                GraphServiceClient client = new GraphServiceClient(httpClient, null, "https://graph.microsoft.com/v1.0");
                
                var drive = client.Me.Drive.GetAsync().Result;
                // Searches only the immediate children of the drive root returned by this one
                // call, and takes the first item whose Name equals filename exactly, with case
                // counting.
                var file = client.Drives[drive.Id].Items["root"].Children.GetAsync().Result.Value.Where(x => x.Name == filename).ToList().FirstOrDefault();
                if (file == null) throw new Exception("File not found.");
                var fileID = file.Id;

                // Get file size and download chunks
                var fileInfo = client.Drives[drive.Id].Items[fileID].GetAsync().Result;
                // Uses the item's reported size to plan the ranges. A zero-byte file gives no
                // chunks, raises no event, and returns an empty string.
                long fileSize = (long)fileInfo.Size;
                int chunksTotal = (int)(fileSize / chunkSize);
                int leftoverBytes = (int)(fileSize % chunkSize);
                object downloadUrl;
                fileInfo.AdditionalData.TryGetValue("@microsoft.graph.downloadUrl", out downloadUrl);
                // Adds one short chunk when the size is not a multiple of 1024. For 2500 bytes
                // that is 2 full chunks plus 1 chunk of 452 bytes.
                int totalChunks = chunksTotal + (leftoverBytes > 0 ? 1 : 0);

                using (HttpClient downloadClient = new HttpClient())
                using (MemoryStream outputStream = new MemoryStream())
                {
                    for (int i = 0; i < totalChunks; i++)
                    {
                        // Only the last chunk can be shorter, and only when there is a remainder.
                        long requestSize = (i == totalChunks - 1 && leftoverBytes > 0) ? leftoverBytes : chunkSize;
                        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, (string)downloadUrl);
                        // HTTP byte ranges include both ends, so this requests requestSize
                        // bytes. For example, offset 0 with size 1024 asks for bytes 0 through
                        // 1023.
                        request.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(totalDownloaded, totalDownloaded + requestSize - 1); // byte range
                        using (HttpResponseMessage response = await downloadClient.SendAsync(request))
                        using (Stream stream = await response.Content.ReadAsStreamAsync())
                        {
                            // The loop copies whatever the response stream delivers until it ends,
                            // so the output depends on the bytes returned, not on requestSize.
                            byte[] bytes = new byte[requestSize];
                            int bytesRead;
                            do
                            {
                                bytesRead = stream.Read(bytes, 0, bytes.Length);
                                if (bytesRead > 0)
                                {
                                    outputStream.Write(bytes, 0, bytesRead);
                                }
                            } while (bytesRead > 0);
                        }
                        // The next offset follows the inclusive end just requested. With
                        // 1024-byte chunks the offsets are 0, 1024, 2048, and so on.
                        totalDownloaded += requestSize;
                        // DownloadedBytes carries a byte position, not a percentage. It is
                        // compared against fileSize to decide when the download counts as
                        // complete.
                        int downloadedBytes = (int)totalDownloaded;

                        // Only the chunk that reaches fileSize reports "Completed". For 2500 bytes
                        // the positions 1024 and 2048 report "Downloading", and 2500 reports
                        // "Completed".
                        if (downloadedBytes >= fileSize)
                        {
                            var eventArgs = new CloudDriveEventArgs();
                            eventArgs.DownloadedBytes = downloadedBytes;
                            eventArgs.Status = "Completed";
                            eventArgs.FileName = filename;
                            this.CompleteProgress(this, eventArgs);
                        }
                        else
                        {
                            var eventArgs = new CloudDriveEventArgs();
                            eventArgs.DownloadedBytes = downloadedBytes;
                            eventArgs.Status = "Downloading";
                            eventArgs.FileName = filename;
                            this.DownloadProgress(this, eventArgs);
                        }
                        // Prints the inclusive end offset of the range just requested.
                        Console.WriteLine(totalDownloaded - 1);
                    }

                    byte[] fileContentBytes = outputStream.ToArray();
                    // The content is decoded as UTF-8, the encoding WriteTextFileAsync writes.
                    return Encoding.UTF8.GetString(fileContentBytes);
                }
            }
            catch (Exception x) { throw x; }
        }

        // returns the filename content
        public override async Task<byte[]> ReadBinaryAsync(string filename)
        {
            // Same chunked download as ReadTextAsync, returning the raw bytes with no decoding.
            long chunkSize = 1024;
            long totalDownloaded = 0;
            try
            {
                // Without a cached token, the Graph client is built with no bearer header and no
                // exception is raised here. The failure surfaces when the first request is sent.
                var httpClient = new HttpClient();
                if (this.authResult != null)
                {
                    httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("bearer", authResult.AccessToken);
                }
                GraphServiceClient client = new GraphServiceClient(httpClient, null, "https://graph.microsoft.com/v1.0");

                var drive = client.Me.Drive.GetAsync().Result;
                var file = client.Drives[drive.Id].Items["root"].Children.GetAsync().Result.Value.Where(x => x.Name == filename).ToList().FirstOrDefault();
                if (file == null) throw new Exception("File not found.");
                var fileID = file.Id;

                // Get file size and download chunks
                var fileInfo = client.Drives[drive.Id].Items[fileID].GetAsync().Result;
                long fileSize = (long)fileInfo.Size;
                int chunksTotal = (int)(fileSize / chunkSize);
                int leftoverBytes = (int)(fileSize % chunkSize);
                object downloadUrl;
                fileInfo.AdditionalData.TryGetValue("@microsoft.graph.downloadUrl", out downloadUrl);
                int totalChunks = chunksTotal + (leftoverBytes > 0 ? 1 : 0);

                using (HttpClient downloadClient = new HttpClient())
                using (MemoryStream outputStream = new MemoryStream())
                {
                    for (int i = 0; i < totalChunks; i++)
                    {
                        long requestSize = (i == totalChunks - 1 && leftoverBytes > 0) ? leftoverBytes : chunkSize;
                        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, (string)downloadUrl);
                        request.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(totalDownloaded, totalDownloaded + requestSize - 1); // byte range
                        using (HttpResponseMessage response = await downloadClient.SendAsync(request))
                        using (Stream stream = await response.Content.ReadAsStreamAsync())
                        {
                            byte[] bytes = new byte[requestSize];
                            int bytesRead;
                            do
                            {
                                bytesRead = stream.Read(bytes, 0, bytes.Length);
                                if (bytesRead > 0)
                                {
                                    outputStream.Write(bytes, 0, bytesRead);
                                }
                            } while (bytesRead > 0);
                        }
                        // Advances by the size requested, not by the bytes actually received.
                        totalDownloaded += requestSize;
                        int downloadedBytes = (int)totalDownloaded;

                        if (downloadedBytes >= fileSize)
                        {
                            var eventArgs = new CloudDriveEventArgs();
                            eventArgs.DownloadedBytes = downloadedBytes;
                            eventArgs.Status = "Completed";
                            eventArgs.FileName = filename;
                            this.CompleteProgress(this, eventArgs);
                        }
                        else
                        {
                            var eventArgs = new CloudDriveEventArgs();
                            eventArgs.DownloadedBytes = downloadedBytes;
                            eventArgs.Status = "Downloading";
                            eventArgs.FileName = filename;
                            this.DownloadProgress(this, eventArgs);
                        }
                        Console.WriteLine(totalDownloaded - 1);
                    }

                    byte[] fileContentBytes = outputStream.ToArray();
                    // Returns the concatenated chunk bodies in request order.
                    return fileContentBytes;
                }
            }
            catch (Exception x) { throw x; }
        }

        /// <summary>
        /// True only for OneDrive for Business personal-site hosts, whose names contain
        /// "-my.sharepoint.com".
        /// </summary>
        private bool IsSharePointUrl(string url)
        {
            return (url.Contains(".sharepoint.com") && url.Contains("-my.sharepoint.com"));
        }

        /// <summary>
        /// Builds a Graph shares URL from a sharing link by the "u!" plus unpadded base64url rule:
        /// base64 of the UTF-8 bytes, with '=' padding trimmed, '/' changed to '_' and '+' changed
        /// to '-'.
        /// </summary>
        private string GetDrivesApiSharingId(string sharePointUrl)
        {
            try
            {
                string encodedUrl = Convert.ToBase64String(Encoding.UTF8.GetBytes(sharePointUrl));
                string base64Value = encodedUrl.TrimEnd('=').Replace('/', '_').Replace('+', '-');
                return string.Format("https://graph.microsoft.com/v1.0/shares/{0}/driveItem", "u!" + base64Value);
            }
            catch
            {
                // Falls back to the SharePoint download-page form if encoding throws.
                return ConvertSharePointLinkToSharingId(sharePointUrl);
            }
        }

        /// <summary>
        /// Scans path segments from the last one backwards and returns the first that contains a
        /// dot, unescaped, so "/personal/site/Documents/My%20File.xml" gives "My File.xml". Returns
        /// an empty string when no segment matches or the URL cannot be parsed.
        /// </summary>
        private string GetItemNameFromUrl(string sharePointUrl)
        {
            try
            {
                string[] parts = new Uri(sharePointUrl).AbsolutePath.Split('/');
                for (int i = parts.Length - 1; i >= 0; i--)
                {
                    string part = parts[i];
                    // Skips the "guestaccess.aspx" page segment, because it also contains a dot
                    // but is not the item name.
                    if (part.Contains(".") && !part.StartsWith("guestaccess.aspx"))
                    {
                        return Uri.UnescapeDataString(part);
                    }
                }
                return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Rewrites a personal-site sharing link into that site's download.aspx page, and returns
        /// the input unchanged when the path does not fit the expected shape.
        /// </summary>
        private string ConvertSharePointLinkToSharingId(string sharePointUrl)
        {
            // wrapped into a catch since it may through errors (like "'/' is an invalid end of a number.")
            try
            {
                Uri uri = new Uri(sharePointUrl);
                string host = uri.Host;
                string[] parts = uri.AbsolutePath.Split('/');
                // Because the absolute path begins with '/', parts[0] is empty, so a real
                // "personal" segment is found at index 1 or later.
                int parentFolderIndex = Array.IndexOf(parts, "personal");
                // Requires two segments after "personal": the site name and the share token.
                if (parentFolderIndex <= 0 || parentFolderIndex >= parts.Length - 2)
                    return sharePointUrl;

                string site = parts[parentFolderIndex + 1];
                string fileName = parts[parentFolderIndex + 2];
                string downloadUrl = $"https://{host}/personal/{site}/_layouts/15/download.aspx?share={fileName}";

                var query = HttpUtility.ParseQueryString(uri.Query);
                // Carries over the link's "e" query value only when it is present and not empty.
                if (!string.IsNullOrEmpty(query["e"]))
                    downloadUrl = downloadUrl + "&e=" + query["e"];

                return downloadUrl;
            }
            catch
            {
                return sharePointUrl;
            }
        }

        /// <summary>
        /// Maps a shared link to a directly downloadable URL: personal-site links go to the
        /// SharePoint download page, and any other link goes to the OneDrive shares content
        /// endpoint.
        /// </summary>
        public override string GetFileUrl(string url)
        {
            // SharePoint personal site
            if (IsSharePointUrl(url))
                return ConvertSharePointLinkToSharingId(url);

            // oneDriveShared
            var base64Value = Convert.ToBase64String(Encoding.UTF8.GetBytes(url)).TrimEnd('=').Replace('/', '_').Replace('+', '-');
            // The "u!" prefix marks the value as an encoded sharing URL for the shares endpoint.
            var encodedUrl = "u!" + base64Value;
            return string.Format(@"https://api.onedrive.com/v1.0/shares/{0}/root/content", encodedUrl);
        }

        /// <summary>
        /// Learns a shared file's name and size from the response headers of an unauthenticated
        /// GET, without reading the body.
        /// </summary>
        public override QlmCloudFileInfo GetFileInfo(string url)
        {
            QlmCloudFileInfo fileinfo = new QlmCloudFileInfo();
            string fileUrl = this.GetFileUrl(url);
            // OpenRead sends the request and fills ResponseHeaders, and the stream is disposed in
            // finally without being read.
            using (WebClient client = new WebClient())
            {
                Stream stream = null;
                try
                {
                    // Sends a fixed User-Agent header with the request.
                    client.Headers.Add("User-Agent", "Micr‌​osoft-Sync/17.0.3300‌​7.1216.0011 (OneDri‌​veFSKit)");
                    // Resolves the link through GetFileUrl first, so the same URL form is used
                    // here as in ReadBytesFromUrlAsync.
                    stream = client.OpenRead(fileUrl);
                    var headers = client.ResponseHeaders;
                    string contentDisposition = headers["Content-Disposition"];
                    string contentLength = headers["Content-Length"];
                    if (!string.IsNullOrEmpty(contentDisposition))
                        fileinfo.Name = new System.Net.Mime.ContentDisposition(contentDisposition).FileName;
                    if (!string.IsNullOrEmpty(contentLength))
                        fileinfo.Size = Convert.ToInt64(contentLength);
                    // Personal-site downloads may lack a Content-Disposition file name, so the
                    // name is taken from the URL path instead.
                    if (string.IsNullOrEmpty(fileinfo.Name) && IsSharePointUrl(url))
                        fileinfo.Name = GetItemNameFromUrl(url);
                }
                catch (Exception)
                {
                    // On any request failure a SharePoint link still gets a name from its URL and
                    // a size of 0. Other links get back the object as constructed.
                    if (IsSharePointUrl(url))
                    {
                        fileinfo.Name = GetItemNameFromUrl(url);
                        fileinfo.Size = 0;
                    }
                }
                finally
                {
                    if (stream != null)
                        stream.Dispose();
                }
            }
            return fileinfo;
        }

        /// <summary>
        /// Downloads a shared link in ranged chunks, sized from GetFileInfo, which means the URL is
        /// requested once for headers before the ranged requests begin.
        /// </summary>
        public override async Task<byte[]> ReadBytesFromUrlAsync(string url)
        {
            // With a known size the file is split into five parts plus a remainder, so 13 bytes
            // gives chunkSize 2, six full chunks and a final 1-byte chunk.
            int parts = 5;
            try
            {
                long totalDownloaded = 0;
                QlmCloudFileInfo fileInfo = this.GetFileInfo(url);
                long chunkSize;
                int totalChunks;
                int leftoverBytes = -1;
                // A size of 0 is handled the same as an unknown size.
                if (fileInfo.Size > 0)
                {
                    chunkSize = fileInfo.Size / parts;
                    // Files smaller than five bytes give a chunkSize of 0, so 5 MB is used
                    // instead. A 3-byte file then gets 0 full chunks and a 3-byte remainder, which
                    // makes one request.
                    if (chunkSize == 0)
                        chunkSize = 5242880;
                    totalChunks = (int)(fileInfo.Size / chunkSize);
                    leftoverBytes = (int)(fileInfo.Size % chunkSize);
                    if (leftoverBytes > 0)
                        totalChunks++;
                }
                else
                {
                    // unknown size: download until the server returns a short chunk
                    totalChunks = 1000;
                    chunkSize = 5242880;
                }

                string fileUrl = this.GetFileUrl(url);
                using (HttpClient downloadClient = new HttpClient())
                using (MemoryStream outputStream = new MemoryStream())
                {
                    for (int i = 0; i < totalChunks; i++)
                    {
                        // Uses the remainder only for the last chunk. When the size divides
                        // evenly, the last chunk is a full chunkSize.
                        long requestSize = (i == totalChunks - 1 && leftoverBytes != 0) ? leftoverBytes : chunkSize;
                        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, fileUrl);
                        // The same inclusive-range rule applies here: each request asks for
                        // requestSize bytes, and the offset advances by that much.
                        request.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(totalDownloaded, totalDownloaded + requestSize - 1); // byte range
                        using (HttpResponseMessage response = await downloadClient.SendAsync(request))
                        using (Stream stream = await response.Content.ReadAsStreamAsync())
                        {
                            byte[] bytes = new byte[requestSize];
                            int totalBytes = 0;
                            int bytesRead;
                            do
                            {
                                bytesRead = stream.Read(bytes, 0, bytes.Length);
                                totalBytes += bytesRead;
                                if (bytesRead > 0)
                                {
                                    outputStream.Write(bytes, 0, bytesRead);
                                }
                                else if (totalBytes < requestSize)
                                {
                                    // A response that ends short of requestSize means the file has
                                    // ended. Setting i to totalChunks makes the for loop exit
                                    // after this pass, which is how an unknown-size download
                                    // stops.
                                    i = totalChunks;
                                }
                            } while (bytesRead > 0);
                        }
                        // Counts the requested size even for a short final chunk, so the last
                        // progress position can go past the real file length.
                        totalDownloaded += requestSize;
                        int downloadedBytes = (int)totalDownloaded;

                        // When the size is unknown, Size is 0, so every chunk reports
                        // "Completed".
                        if (downloadedBytes >= fileInfo.Size)
                        {
                            var eventArgs = new CloudDriveEventArgs();
                            eventArgs.DownloadedBytes = downloadedBytes;
                            eventArgs.Status = "Completed";
                            if (this.CompleteProgress != null)
                                this.CompleteProgress(this, eventArgs);
                        }
                        else
                        {
                            var eventArgs = new CloudDriveEventArgs();
                            eventArgs.DownloadedBytes = downloadedBytes;
                            eventArgs.Status = "Downloading";
                            if (this.DownloadProgress != null)
                                this.DownloadProgress(this, eventArgs);
                        }
                        // Prints the inclusive end offset of the range just requested.
                        Console.WriteLine(totalDownloaded - 1);
                    }

                    byte[] fileContentBytes = outputStream.ToArray();
                    return fileContentBytes;
                }
            }
            catch (Exception x) { throw x; }
        }
    }
}
