/*
 * Stores a data file's bytes, optionally encrypted, in a named NTFS alternate data stream of a
 * target file, and reads them back. PackagePdf reads the file through GetFile, encrypts it when a
 * key is given, and appends the result to the stream. UnpackagePdf opens that stream name and
 * decrypts with its key, so both calls need the same stream name and key.
 */
using System.Windows.Forms;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml.XPath;
using Trinet.Core.IO.Ntfs;

namespace QlmLicenseLib
{
    public class QlmAlternateStreamPacker
    {
        public static void PackagePdf(string pdfViewerSrc, string targetFile, string dataFile, string encryptionKey, string streamName)
        {
            byte[] data = GetFile(dataFile);
            
            // This optional step further encrypts the data using the same encryption as the license data, for
            // any extra security.
            if (!string.IsNullOrEmpty(encryptionKey))
                data = PelreBex.IsCrypt.Encrypt(data, encryptionKey);
            
            // The "file:stream" path addresses an NTFS alternate data stream, so the main content
            // of targetFile is left as it is.
            using (FileStream BFS = File.Open(targetFile + ":" + streamName, FileMode.OpenOrCreate))
            {
                // Seeking to the end appends, so packing twice into one stream keeps the earlier
                // bytes ahead of the new ones.
                BFS.Seek(0, SeekOrigin.End);
                BFS.Write(data, 0, data.Length);
            }
        }

        public static byte[] UnpackagePdf(string pdfViewerSrc, string encryptionKey, string streamName)
        {
            FileInfo fi = new FileInfo(pdfViewerSrc);
            // Returned as null when the named stream does not exist.
            byte[] streamData = null;
            
            if (fi.AlternateDataStreamExists(streamName))
            {
                using (FileStream BFS = File.Open(fi.FullName + ":" + streamName, FileMode.Open))
                {
                    streamData = new byte[BFS.Length];
                    if (BFS.Read(streamData, 0, (int) BFS.Length) == BFS.Length)
                    {
                        if (!string.IsNullOrEmpty(encryptionKey))
                            streamData = PelreBex.IsCrypt.Decrypt(streamData, encryptionKey);
                    }
                }
            }

            return streamData;
        }

        private static byte[] GetFile(string filename)
        {
            FileStream fs = null;
            byte[] buffer = null;
            
            try
            {
                fs = File.OpenRead(filename);
                // The int cast limits the file to int.MaxValue bytes.
                buffer = new byte[fs.Length];
                fs.Read(buffer, 0, (int) fs.Length);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            
            return buffer;
        }
    }
}
