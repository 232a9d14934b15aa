/*
 * Declares the progress and metadata types used by the cloud drive code, plus a base drive.
 * CloudDriveEventArgs carries the progress that a backend reports through the two public
 * delegates. From, SharedWith and FileSystemBase are plain property bags describing a stored item,
 * its owner, its sharing state and its timestamps. QlmCloudDrive implements IQlmCloudDrive with
 * virtual methods that do no work. A backend such as the Google drive overrides them and raises
 * the delegates while downloading.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using Google.Apis.Drive.v3;
using System.Security.Cryptography.X509Certificates;
using Google.Apis.Download;
using System.Web;

namespace QlmCloudDrive
{
    /// <summary>
    /// Progress snapshot passed to DownloadProgress and CompleteProgress. The Google drive fills
    /// Status with texts such as Downloading or Completed. It leaves FileName null for downloads
    /// started from a URL.
    /// </summary>
    public class CloudDriveEventArgs : EventArgs
    {
        private long _size;
        private long _downloaded_bytes;
        private string _status;
        private string _filename;

        public long Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public long DownloadedBytes
        {
            get { return _downloaded_bytes; }
            set { _downloaded_bytes = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public string FileName
        {
            get { return _filename; }
            set { _filename = value; }
        }

        /// <summary>
        /// Share of the file downloaded so far, 0 to 100 (0 while the size is unknown).
        /// </summary>
        public int ProgressPercentage
        {
            // Example: Size 200 and DownloadedBytes 50 give 50*100/200 = 25. The multiplication
            // comes before the division, so integer division keeps precision, and the Size check
            // avoids dividing by zero. The Google drive's event args never set Size, so for them
            // this reads 0.
            get { return _size > 0 ? (int)(_downloaded_bytes * 100L / _size) : 0; }
        }
 
    }

    /// <summary>
    /// Wraps a single owner identifier string and serves as the from property of FileSystemBase.
    /// </summary>
    public class From
    {
        private string _id;
        
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

    }
    

    /// <summary>
    /// Wraps a single access string and serves as the shared_with property of FileSystemBase.
    /// </summary>
    public class SharedWith
    {
        private string _access;
        
        public string access
        {
            get { return _access; }
            set { _access = value; }
        }
       

    }

    /// <summary>
    /// Property bag with no validation or logic: every setter accepts any value, including null for
    /// the reference types.
    /// </summary>
    public class FileSystemBase
    {
        private string _id;
        private From _from;
        private string _name;
        private string _description;
        private string _parent_id;
        /// <summary>
        /// An int here, while QlmCloudFileInfo.Size is a long, so sizes above int.MaxValue don't
        /// fit in this type.
        /// </summary>
        private int _size;
        private string _upload_location;
        private int _comments_count;
        private Boolean _comments_enabled;
        private Boolean _is_embeddable;
        private int _count;
        private string _link;
        private string _type;
        private SharedWith _shared_with;

        /// <summary>
        /// These three hold DateTime.MinValue until they are set.
        /// </summary>
        private DateTime _created_time;
        private DateTime _updated_time;
        private DateTime _client_updated_time;

        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        public From from
        {
            get { return _from; }
            set { _from = value; }
        }

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        public string parent_id
        {
            get { return _parent_id; }
            set { _parent_id = value; }
        }
        public int size
        {
            get { return _size; }
            set { _size = value; }
        }

        public string upload_location
        {
            get { return _upload_location; }
            set { _upload_location = value; }
        }

        public int comments_count
        {
            get { return _comments_count; }
            set { _comments_count = value; }
        }

        public bool comments_enabled
        {
            get { return _comments_enabled; }
            set { _comments_enabled = value; }
        }
        public bool is_embeddable
        {
            get { return _is_embeddable; }
            set { _is_embeddable = value; }
        }

        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        public string link
        {
            get { return _link; }
            set { _link = value; }
        }

        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        public SharedWith shared_with
        {
            get { return _shared_with; }
            set { _shared_with = value; }
        }

        public DateTime created_time
        {
            get { return _created_time; }
            set { _created_time = value; }
        }
        public DateTime updated_time
        {
            get { return _updated_time; }
            set { _updated_time = value; }
        }
        public DateTime client_updated_time
        {
            get { return _client_updated_time; }
            set { _client_updated_time = value; }
        }
    }
    /// <summary>
    /// Base drive with no backend: writes report false, text reads give an empty string, and the
    /// byte reads complete with a null result.
    /// </summary>
    public class QlmCloudDrive: IQlmCloudDrive
    {
        /// <summary>
        /// Public delegate fields rather than events, so any holder can assign, replace or invoke
        /// them. Code raising them must check for null first, as the Google drive does.
        /// </summary>
        public EventHandler<CloudDriveEventArgs> DownloadProgress;
        public EventHandler<CloudDriveEventArgs> CompleteProgress;

        /// <summary>
        /// The Google override returns true only when the upload reaches the Completed status.
        /// </summary>
        public virtual Task<bool> WriteTextFileAsync(string filename,string folder, string xmlContent)
        {
            return Task.FromResult(false);
        }

        public virtual Task<bool> WriteBinaryFileAsync(string filename, string folder, byte[] content)
        {
            return Task.FromResult(false);
        }

        public virtual Task<string> ReadTextAsync(string filename)
        {
            return Task.FromResult(string.Empty);
        }

        public virtual Task<byte[]> ReadBinaryAsync(string filename)
        {
            return Task.FromResult<byte[]>(null);
        }

        /// <summary>
        /// The Google override always returns an object, possibly holding only default values.
        /// Callers that handle both drives must therefore allow for null as well as for an empty
        /// result.
        /// </summary>
        public virtual QlmCloudFileInfo GetFileInfo(string url)
        {
            return null;
        }


        /// <summary>
        /// The Google override hands the input back unchanged.
        /// </summary>
        public virtual string GetFileUrl(string url)
        {
            return string.Empty;
        }


        public virtual Task<byte[]> ReadBytesFromUrlAsync(string url)
        {
            return Task.FromResult<byte[]>(null);
        }
    }
}
