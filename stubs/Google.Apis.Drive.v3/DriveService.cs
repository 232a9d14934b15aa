// Stand-in for Google.Apis.Drive.v3, the client of the Google Drive web service: only the members
// src/QlmCloudDrive/QlmGoogleDrive.cs calls. The service is a real Google.Apis client service (it takes the
// caller's credential), but Drive cannot be reached from here, so every request throws GoogleApiException
// (service unavailable), the error path QlmGoogleDrive handles.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Google.Apis.Download;
using Google.Apis.Services;
using Google.Apis.Upload;

namespace Google.Apis.Drive.v3
{
    public class DriveService : BaseClientService
    {
        public DriveService(Initializer initializer) : base(initializer)
        {
            Files = new FilesResource(this);
        }

        public override string Name => "drive";
        public override string BaseUri => "https://www.googleapis.com/drive/v3/";
        public override string BasePath => "drive/v3/";
        public override IList<string> Features => new string[0];

        public virtual FilesResource Files { get; }

        /// <summary>The OAuth scopes the service asks for.</summary>
        public static class Scope
        {
            /// <summary>See, edit, create and delete all of the user's Drive files.</summary>
            public const string Drive = "https://www.googleapis.com/auth/drive";
        }

        internal GoogleApiException Unavailable(string request)
        {
            return new GoogleApiException(Name, request + ": the Google Drive service is not available.")
            {
                HttpStatusCode = HttpStatusCode.ServiceUnavailable
            };
        }
    }

    public class FilesResource
    {
        private readonly DriveService service;

        public FilesResource(DriveService service)
        {
            this.service = service;
        }

        /// <summary>Uploads stream as a new file described by body.</summary>
        public virtual CreateMediaUpload Create(Data.File body, Stream stream, string contentType)
        {
            return new CreateMediaUpload(service, body, stream, contentType);
        }

        /// <summary>Lists the files the signed-in account can see.</summary>
        public virtual ListRequest List()
        {
            return new ListRequest(service);
        }

        /// <summary>Reads a file's metadata (Execute) or its content (DownloadAsync).</summary>
        public virtual GetRequest Get(string fileId)
        {
            return new GetRequest(service, fileId);
        }

        public class CreateMediaUpload
        {
            private readonly DriveService service;

            public CreateMediaUpload(DriveService service, Data.File body, Stream contentStream, string contentType)
            {
                this.service = service;
                Body = body;
                ContentStream = contentStream;
                ContentType = contentType;
            }

            public Data.File Body { get; }
            public Stream ContentStream { get; }
            public string ContentType { get; }

            /// <summary>The fields of the new file to answer with.</summary>
            public virtual string Fields { get; set; }

            public Task<IUploadProgress> UploadAsync()
            {
                return Task.FromException<IUploadProgress>(service.Unavailable("files.create " + Body?.Name));
            }
        }

        public class ListRequest
        {
            private readonly DriveService service;

            public ListRequest(DriveService service)
            {
                this.service = service;
            }

            /// <summary>The fields of each listed file to answer with.</summary>
            public virtual string Fields { get; set; }

            /// <summary>The page to list, from the previous page's NextPageToken.</summary>
            public virtual string PageToken { get; set; }

            public Task<Data.FileList> ExecuteAsync()
            {
                return Task.FromException<Data.FileList>(service.Unavailable("files.list"));
            }
        }

        public class GetRequest
        {
            private readonly DriveService service;

            public GetRequest(DriveService service, string fileId)
            {
                this.service = service;
                FileId = fileId;
                MediaDownloader = new MediaDownloader(service);
            }

            public virtual string FileId { get; }

            /// <summary>The fields of the file to answer with, e.g. "size, name".</summary>
            public virtual string Fields { get; set; }

            /// <summary>Chunk size and progress events of DownloadAsync.</summary>
            public IMediaDownloader MediaDownloader { get; }

            public Data.File Execute()
            {
                throw service.Unavailable("files.get " + FileId);
            }

            public Task<Data.File> ExecuteAsync()
            {
                return Task.FromException<Data.File>(service.Unavailable("files.get " + FileId));
            }

            public Task<IDownloadProgress> DownloadAsync(Stream stream)
            {
                return Task.FromException<IDownloadProgress>(service.Unavailable("files.get " + FileId + " (content)"));
            }
        }
    }
}

namespace Google.Apis.Drive.v3.Data
{
    /// <summary>A Drive file's metadata.</summary>
    public class File
    {
        public virtual string Id { get; set; }
        public virtual string Name { get; set; }
        public virtual string MimeType { get; set; }
        /// <summary>Ids of the folders that hold the file.</summary>
        public virtual IList<string> Parents { get; set; }
        /// <summary>Size in bytes; none for Google's own document kinds.</summary>
        public virtual long? Size { get; set; }
        public virtual bool? Trashed { get; set; }
    }

    /// <summary>One page of a file listing.</summary>
    public class FileList
    {
        public virtual IList<File> Files { get; set; }
        public virtual string NextPageToken { get; set; }
    }
}
