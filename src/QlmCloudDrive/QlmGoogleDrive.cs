/*
 * Implements the cloud drive over the Google Drive v3 API using a service account. Init must run
 * first: it loads a certificate from a local path or by download, then builds the credential that
 * every later call places on a newly created DriveService. Writes stage the content in a local
 * file, upload it into a folder and delete the staged copy. Reads find a file either by an ID
 * taken from a Drive URL or by exact name across all listed pages, then download it in 1 MiB
 * pieces while raising the progress delegates. ReadBytesFromPublicUrlAsync instead fetches a URL
 * directly with HTTP range requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using System.IO;
using System.Net;
using System.Net.Http;
using Google.Apis.Drive.v3;
using System.Security.Cryptography.X509Certificates;
using Google.Apis.Download;
using Google.Apis.Upload;
using System.Web;
using System.Collections.Specialized;
using System.Net.Mail;
using MimeKit;

namespace QlmCloudDrive
{
    public class QlmGoogleDrive : QlmCloudDrive
    {
        /// <summary>
        /// Null until Init gets past its early return. Services built before then carry no
        /// credential.
        /// </summary>
        private ServiceAccountCredential serviceAccountCredential;
        private string appName;

        public QlmGoogleDrive():base()
        { }

        public string AppName
        {
            get { return appName; }
            set { appName = value; }
        }

        /// <summary>
        /// Returns early, leaving both the credential and AppName untouched, when the key path or
        /// the account email is empty. Environment variables in the path are expanded, so a path
        /// such as %APPDATA%\key.p12 works. The certificate is opened with a fixed password and the
        /// Exportable flag, and the credential is scoped to full Drive access.
        /// </summary>
        public void Init(string appName, string keyFilePath, string serviceAccountEmail)
        {
            if (string.IsNullOrEmpty(keyFilePath) || string.IsNullOrEmpty(serviceAccountEmail))
            {
                return;
            }

            this.appName = appName;
            string[] scopes = new string[]{ DriveService.Scope.Drive };

            X509Certificate2 cert = null;
            byte[] certData = null;

            if (!string.IsNullOrEmpty(keyFilePath))
            {
                keyFilePath = System.Environment.ExpandEnvironmentVariables(keyFilePath);

                // Uri.IsFile is true for absolute local and UNC paths, so only web addresses reach
                // the download branch.
                if (IsLocalPath(keyFilePath))
                {
                    if (File.Exists(keyFilePath))
                    {
                        certData = System.IO.File.ReadAllBytes(keyFilePath);
                    }
                }
                else
                {
                    certData = this.DownloadCertificate(keyFilePath);
                }

                cert = new X509Certificate2(certData, "notasecret", X509KeyStorageFlags.Exportable);

                ServiceAccountCredential.Initializer init = new ServiceAccountCredential.Initializer(serviceAccountEmail)
                {
                    Scopes = scopes
                };

                this.serviceAccountCredential = new ServiceAccountCredential(init.FromCertificate(cert));
            }
        }

        /// <summary>
        /// Reads the whole key file into memory. Network errors propagate to Init's caller.
        /// </summary>
        private byte[] DownloadCertificate(string certPath)
        {
            using (var webClient = new WebClient())
            {
                return webClient.DownloadData(new Uri(certPath));
            }
        }
        
        /// <summary>
        /// The filename doubles as a local staging path, and relative paths resolve against the
        /// current directory. The text is written there, uploaded under the Drive folder ID given
        /// in folder, then deleted. The MIME type is guessed from the extension by MimeKit. Returns
        /// false if the upload ends in any status other than Completed. Errors from writing the
        /// file or sending the request propagate.
        /// </summary>
        public async override Task<bool> WriteTextFileAsync(string filename, string folder, string xmlContent)
        {
            try
            {
                var service = new DriveService(new BaseClientService.Initializer()
                {
                    HttpClientInitializer = this.serviceAccountCredential,
                    ApplicationName = this.AppName
                });

                File.WriteAllText(filename, xmlContent);
                // This is the full path of the file just written.
                string localfile = Path.GetFullPath(filename);

                var driveFile = new Google.Apis.Drive.v3.Data.File();
                driveFile.Name = Path.GetFileName(filename);
                driveFile.MimeType = MimeTypes.GetMimeType(localfile);
                driveFile.Parents = new List<string> { folder };
                
                IUploadProgress uploadProgress;
                // The stream is closed before the delete below. An open handle would make the
                // delete fail, and the empty catch would hide that failure.
                using (var stream = new System.IO.FileStream(localfile, System.IO.FileMode.Open))
                {
                    var request = service.Files.Create(driveFile, stream, driveFile.MimeType);
                    // Asks the API to return only the new file's ID, keeping the response small.
                    request.Fields = "id";
                    uploadProgress = await request.UploadAsync();
                }

                // Deletion failures are ignored, so a staged copy can be left behind. The delete
                // runs before the status check, so the copy is removed whether or not the upload
                // completed.
                try { File.Delete(filename); }catch (Exception) { }
                if (uploadProgress.Status != UploadStatus.Completed)
                {
                    return false;
                }

                
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
          
        }

        /// <summary>
        /// Uses the same staging, upload and cleanup steps as WriteTextFileAsync, with the bytes
        /// written as they are. An existing local file with the same name is overwritten.
        /// </summary>
        public async override Task<bool> WriteBinaryFileAsync(string filename, string folder, byte[] content)
        {
            try
            {
                var service = new DriveService(new BaseClientService.Initializer()
                {
                    HttpClientInitializer = this.serviceAccountCredential,
                    ApplicationName = this.AppName
                });

                File.WriteAllBytes(filename, content);
                string localfile = Path.GetFullPath(filename);

                var driveFile = new Google.Apis.Drive.v3.Data.File();
                driveFile.Name = Path.GetFileName(filename);
                driveFile.MimeType = MimeTypes.GetMimeType(localfile);
                driveFile.Parents = new List<string> { folder };

                IUploadProgress uploadProgress;
                using (var stream = new System.IO.FileStream(localfile, System.IO.FileMode.Open))
                {
                    var request = service.Files.Create(driveFile, stream, driveFile.MimeType);
                    request.Fields = "id";
                    uploadProgress = await request.UploadAsync();
                }

                try { File.Delete(filename); } catch (Exception) { }
                if (uploadProgress.Status != UploadStatus.Completed)
                {
                    return false;
                }


                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Finds files whose name equals filename exactly and that are not in the trash. Downloads
        /// the first one in listing order and decodes it as UTF-8. With duplicate names, the other
        /// matches are ignored. No match throws File not found.
        /// </summary>
        public async override Task<string> ReadTextAsync(string filename)
        {
            try
            {
                var service = new DriveService(new BaseClientService.Initializer()
                {
                    HttpClientInitializer = this.serviceAccountCredential,
                    ApplicationName = this.AppName
                });

                // Every page of the listing is searched, with the trashed flag fetched for each file.
                var allFiles = await ListAllFiles(service);
                // Trashed is a nullable bool, so it is compared with != true; a file whose flag is
                // missing counts as not trashed.
                List<Google.Apis.Drive.v3.Data.File> file = allFiles.Where(x => (x.Name == filename && x.Trashed != true)).ToList<Google.Apis.Drive.v3.Data.File>();
                if (file.Count > 0)
                {
                    foreach (var f in file)
                    {
                        Encoding encoding = Encoding.UTF8;
                        byte[] fileContentsAsBytes = await this.DownloadFile(service, f.Id, filename);
                        return encoding.GetString(fileContentsAsBytes);
                    }
                    return "";
                }
                else
                {
                    throw new Exception("File not found.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// The filename must parse as an absolute URI. For a web URL, the Drive ID is taken from it
        /// and that file is downloaded directly. For a file URI, or a web URL with no ID, the last
        /// path segment is used as a name, and the first untrashed file with exactly that name is
        /// downloaded. Example: C:\data\license.xml searches for license.xml.
        /// </summary>
        public async override Task<byte[]> ReadBinaryAsync(string filename)
        {
            try
            {
                var service = new DriveService(new Google.Apis.Services.BaseClientService.Initializer()
                {
                    HttpClientInitializer = this.serviceAccountCredential,
                    ApplicationName = this.AppName
                });

                var uri = new Uri(filename);
                string fileId = string.Empty;

                if (!uri.IsFile)
                {
                    fileId = this.GetFileIdFromUrl(filename);
                }

                if (string.IsNullOrEmpty(fileId))
                {
                    MemoryStream ms = new MemoryStream();
                    var allFiles = await ListAllFiles(service);
                    string searchName = Path.GetFileName(uri.LocalPath);
                    List<Google.Apis.Drive.v3.Data.File> file = allFiles.Where(x => (x.Name == searchName && x.Trashed != true)).ToList<Google.Apis.Drive.v3.Data.File>();
                    if (file.Count > 0)
                    {
                        foreach (var f in file)
                        {
                            return await this.DownloadFile(service, f.Id, filename);
                        }
                    }
                    else
                    {
                        throw new Exception("File not found.");
                    }
                    return ms.ToArray();
                }
                else
                {
                    return await DownloadFile(service, fileId, null) ;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        private string GetFileIdFromUrl(string url)
        {
            Regex regex = new Regex(@"\/d\/(.+)\/", RegexOptions.IgnoreCase);
            string fileId = regex.Match(url).ToString().TrimStart(new char[] {'/','d'}).Trim('/');
            if(string.IsNullOrEmpty(fileId))
            {
                Uri myUri = new Uri(url);
                NameValueCollection parameters = HttpUtility.ParseQueryString(myUri.Query);
                try
                {
                    fileId = parameters["id"];
                }
                catch { }
            }
            return fileId;
        }

        /// <summary>
        /// Unlike ReadBinaryAsync, this has no name-search fallback. The URL must carry an ID in
        /// one of the two forms GetFileIdFromUrl recognises.
        /// </summary>
        public async override Task<byte[]> ReadBytesFromUrlAsync(string url)
        {
            try
            {
                var fileId = this.GetFileIdFromUrl(url);
               

                var service = new DriveService(new BaseClientService.Initializer()
                {
                    HttpClientInitializer = this.serviceAccountCredential,
                    ApplicationName = this.AppName
                });

                return await this.DownloadFile(service, fileId, null);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Requests only the size and name fields. A missing Size is reported as 0.
        /// </summary>
        private async Task<long> GetFileSize(DriveService driveService,string url)
        {
            var fileId = this.GetFileIdFromUrl(url);

            var request = driveService.Files.Get(fileId);
            request.Fields = "size, name";
            var file = await request.ExecuteAsync();

            if (file.Size.HasValue)
            {
                return file.Size.Value;
            }

            return 0;
        }

        /// <summary>
        /// Uses a blocking Execute call and swallows every failure, so the caller always gets an
        /// object. With a bad URL or ID, Name stays null and Size stays 0. With a missing size,
        /// Size.Value throws after Name is already set, leaving the name filled in and Size at 0.
        /// </summary>
        public override QlmCloudFileInfo GetFileInfo(string url)
        {
            QlmCloudFileInfo cfi = new QlmCloudFileInfo();
            
            try
            {
                var driveService = new DriveService(new BaseClientService.Initializer()
                {
                    HttpClientInitializer = this.serviceAccountCredential,
                    ApplicationName = this.AppName
                });

                var fileId = this.GetFileIdFromUrl(url);

                if (!string.IsNullOrEmpty(fileId))
                {
                    var request = driveService.Files.Get(fileId);

                    if (request != null)
                    {
                        request.Fields = "size, name";
                        var file = request.Execute();

                        if (file != null)
                        {
                            cfi.Name = file.Name;
                            cfi.Size = file.Size.Value;
                        }
                    }
                }
            }
            catch
            { }
            
            return cfi;
        }

        /// <summary>
        /// Downloads use the given URL exactly as it was passed in.
        /// </summary>
        public override string GetFileUrl(string url)
        {
            return url;
        }

        /// <summary>
        /// Downloads with HTTP range requests instead of the Drive client, splitting a known size
        /// into about five pieces. Example: Size 1003 gives chunkSize 200, 1003/200 = 5 full chunks
        /// and a remainder of 3, so 6 requests, the last sized 3. Sizes under 5 make size/5 zero,
        /// so 5 MiB is used instead: Size 3 gives 0 full chunks plus 1 for the remainder. An
        /// unknown size (0) allows up to 1000 requests of 5 MiB, cut short by the first empty
        /// response.
        /// </summary>
        public async Task<byte[]> ReadBytesFromPublicUrlAsync(string url)
        {
            try
            {
                int numOfChunks = 5;
                long offset = 0;
                QlmCloudFileInfo cfi = this.GetFileInfo(url);
                long chunkSize = 0;
                int numberOfChunks = -1;
                int lastChunkSize = -1;
               

                if (cfi.Size > 0)
                {
                    chunkSize = cfi.Size / numOfChunks;
                    if(chunkSize == 0)
                    {
                        chunkSize = 5 * 1024 * 1024;
                    }
                    numberOfChunks = Convert.ToInt32(cfi.Size / chunkSize);
                    lastChunkSize = Convert.ToInt32(cfi.Size % chunkSize);
                    if (lastChunkSize > 0)
                    {
                        numberOfChunks = numberOfChunks + 1;
                    }
                }
                else
                {
                    numberOfChunks = 1000;
                    chunkSize = 5 * 1024 * 1024; //chunk size = 5 MB
                }
                
                string fileUrl = this.GetFileUrl(url);
                using (MemoryStream ms = new MemoryStream())
                {
                    for (int i = 0; i < numberOfChunks; i++)
                    {
                        if (i == numberOfChunks - 1)
                        {
                            if(lastChunkSize != 0)
                            {
                                chunkSize = lastChunkSize;
                            }
                        }
                        
                        HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, fileUrl);
                        // Range ends are inclusive, so bytes offset through offset+chunkSize are
                        // requested, which is chunkSize+1 bytes. The offset step of chunkSize+1
                        // below resumes at the next byte. Example: the first range is 0-200 and
                        // the next is 201-401.
                        message.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(offset, chunkSize + offset);

                        using (var client = new System.Net.Http.HttpClient())
                        {
                            HttpResponseMessage response = await client.SendAsync(message);
                            using (Stream content = await response.Content.ReadAsStreamAsync())
                            {
                                // The buffer only limits the size of each read. The loop drains
                                // the whole response, which may take several reads.
                                byte[] bArray = new byte[chunkSize];
                                int bytesRead;
                                // The stream length before this response, used to tell an empty
                                // response apart from the normal end of a non-empty one.
                                long chunkStart = ms.Length;

                                do
                                {
                                    bytesRead = content.Read(bArray, 0, bArray.Length);
                                    if (bytesRead > 0)
                                    {
                                        ms.Write(bArray, 0, bytesRead);
                                    }
                                    else if (ms.Length == chunkStart)
                                    {
                                        // An empty response shrinks the loop bound so no further
                                        // chunks are requested.
                                        numberOfChunks = i;
                                    }

                                }
                                while (bytesRead > 0);
                            }

                        }

                        offset = offset + chunkSize + 1;
                        // Index of the last byte requested, compared with the known size to choose
                        // between the Completed and Downloading notifications. With an unknown
                        // size of 0, every chunk reports Completed.
                        int downloadedBytes = Convert.ToInt32(offset - 1);

                        if (downloadedBytes >= cfi.Size)
                        {
                            CloudDriveEventArgs dia = new CloudDriveEventArgs() { DownloadedBytes = downloadedBytes, Status = "Completed" };

                            if (this.CompleteProgress != null)
                            {
                                this.CompleteProgress(this, dia);
                            }
                        }
                        else
                        {
                            CloudDriveEventArgs dia = new CloudDriveEventArgs() { DownloadedBytes = downloadedBytes, Status = "Downloading" };

                            if (this.DownloadProgress != null)
                            {
                                this.DownloadProgress(this, dia);
                            }
                        }

                        Console.WriteLine((offset - 1));

                    }
                    return ms.ToArray();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Lists every page of the account's files, with the trashed flag of each.
        /// </summary>
        private static async Task<List<Google.Apis.Drive.v3.Data.File>> ListAllFiles(DriveService service)
        {
            var listRequest = service.Files.List();
            // The trashed field must stay in this list. Without it, Trashed comes back null and
            // the != true filters in the read methods would keep trashed files.
            listRequest.Fields = "nextPageToken, files(id, name, trashed)";
            var allFiles = new List<Google.Apis.Drive.v3.Data.File>();
            // Follows NextPageToken until the API returns none, so each page of the listing costs
            // one request.
            do
            {
                var fileslist = await listRequest.ExecuteAsync();
                allFiles.AddRange(fileslist.Files);
                listRequest.PageToken = fileslist.NextPageToken;
            }
            while (!string.IsNullOrEmpty(listRequest.PageToken));
            return allFiles;
        }

        /// <summary>
        /// fileName only labels the progress events and is null for downloads started from an ID.
        /// NotStarted and Downloading go to DownloadProgress, and Completed goes to
        /// CompleteProgress. A Failed status raises no event; the method then throws the
        /// downloader's exception, or a generic one when there is none.
        /// </summary>
        private async Task<byte[]> DownloadFile(DriveService driveService, string fileId, string fileName)
        {
            var request = driveService.Files.Get(fileId);
            // Progress callbacks come about once per 1 MiB piece.
            request.MediaDownloader.ChunkSize = 1 << 20; // 1 MiB
            MemoryStream downloadStream = new MemoryStream();
            request.MediaDownloader.ProgressChanged += progress =>
            {
                switch (progress.Status)
                {
                    case DownloadStatus.NotStarted:
                    case DownloadStatus.Downloading:
                        {
                            CloudDriveEventArgs dia = new CloudDriveEventArgs() { DownloadedBytes = progress.BytesDownloaded, Status = progress.Status.ToString(), FileName = fileName };

                            if (this.DownloadProgress != null)
                            {
                                this.DownloadProgress(this, dia);
                            }

                            break;
                        }
                    case DownloadStatus.Completed:
                        {
                            CloudDriveEventArgs dia = new CloudDriveEventArgs() { DownloadedBytes = progress.BytesDownloaded, Status = progress.Status.ToString(), FileName = fileName };

                            if (this.CompleteProgress != null)
                            {
                                this.CompleteProgress(this, dia);
                            }
                            break;
                        }
                }
            };

            var downloadProgress = await request.DownloadAsync(downloadStream);
            if (downloadProgress.Status != DownloadStatus.Completed)
            {
                throw downloadProgress.Exception ?? new Exception("Download failed.");
            }
            return downloadStream.ToArray();
        }
        /// <summary>
        /// True for absolute local or UNC paths. A string that is not an absolute URI, such as a
        /// bare relative path, makes the Uri constructor throw.
        /// </summary>
        private static bool IsLocalPath(string p)
        {
            return new Uri(p).IsFile;
        }
    }
}
