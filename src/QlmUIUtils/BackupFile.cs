/*
 * Describes one file in a backup set: whether it is selected, its path, size and creation time. It
 * also gives names derived from the path and a test that tells a table backup from the job's log
 * file.
 */
using System.Windows.Forms;

using QlmLicenseLib;

namespace QlmUIUtils
{
    public class BackupFile
    {
        bool selected;
        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }
        string filename;
        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        /// <summary>
        /// The file name without folder or extension; C:\Backup\Customers.xml gives Customers.
        /// TableName below returns the same value.
        /// </summary>
        public string BaseFilename
        {
            get
            {
                return System.IO.Path.GetFileNameWithoutExtension(filename);
            }
        }

        public string TableName
        {
            get
            {
                return System.IO.Path.GetFileNameWithoutExtension(filename);
            }
        }

        long fileSize;
        public long FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }

        public System.DateTime CreationTime { get; set; }

        /// <summary>
        /// A table's backup file, as against the job's own log file (BackupLog.xml, which BackupSet.LoadFiles also leaves out).
        /// </summary>
        public bool IsBackupFile
        {
            get
            {
                // The prefix test lower-cases the name first, so BackupLog.xml and backuplog.xml
                // both count as the log. A missing filename is not a backup file.
                return !string.IsNullOrEmpty(filename) && !BaseFilename.ToLower().StartsWith("backuplog");
            }
        }
    }
}
