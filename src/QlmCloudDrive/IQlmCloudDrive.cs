using System.Linq;
using System.Security;
using System.Threading.Tasks;

namespace QlmCloudDrive 
{
    // This interface is meant to be implemented by the customer in order to gain access to their cloud drive.
    public interface IQlmCloudDrive
    {
        /// <summary>
        /// Method to create a file from within QLM
        /// </summary>
        /// <param name="filename">Name to be given to the file</param>
        /// <param name="folder">Folder within the cloud drive, where the file is to be created in.</param>
        /// <param name="xmlContent">Content to be saved to the file</param>
        /// <returns>True if the operation was successful, False otherwise</returns>
        Task<bool> WriteTextFileAsync(string filename, string folder, string xmlContent);

        /// <summary>
        /// Method to create a file from within QLM
        /// </summary>
        /// <param name="filename">Name to be given to the file</param>
        /// <param name="folder">Folder within the cloud drive, where the file is to be created in.</param>
        /// <param name="content">Content to be saved to the file</param>
        /// <returns>True if the operation was successful, False otherwise</returns>
        Task<bool> WriteBinaryFileAsync(string filename, string folder, byte[] content);

        /// <summary>
        /// Method to retrieve the content of a file from within QLM
        /// </summary>
        /// <param name="filename">Full name (including path) of the file</param>
        /// <returns>The content of the file</returns>
        Task<string?> ReadTextAsync(string filename);

        /// <summary>
        /// Method to retrieve the content of a file from within QLM
        /// </summary>
        /// <param name="filename">Full name (including path) of the file</param>
        /// <returns>The content of the file</returns>
        Task<byte[]?> ReadBinaryAsync(string filename);

        /// <summary>
        /// Method for QLM to retrieve the content from a URL
        /// </summary>
        /// <param name="url">URL to retrieve content from</param>
        /// <returns>The content retrieved</returns>
        Task<byte[]?> ReadBytesFromUrlAsync(string url); 

        /// <summary>
        /// Called to retrieve information about a file
        /// </summary>
        /// <param name="url">The absolute path and name of the file</param>
        /// <returns>File information</returns>
        QlmCloudFileInfo GetFileInfo(string url); 
    }
}
