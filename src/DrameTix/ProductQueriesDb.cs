using System.IO;
using PelreBex;
using QlmServerUtils;

namespace DrameTix
{
    /// <summary>
    /// The console's product and query files in the user folder (the profile defaults products.xml and
    /// queries.xml). An empty argument takes the default.
    /// </summary>
    internal static class ProductQueriesDb
    {
        internal static bool ExistsProductsDb(string folder, string productsFile, string queriesFile)
        {
            return File.Exists(UserPath(folder, productsFile, WebServiceProfile.DEFAULT_PRODUCTS_FILEPATH))
                && File.Exists(UserPath(folder, queriesFile, WebServiceProfile.DEFAULT_EMBEDED_QUERIES_FILEPATH));
        }

        /// <summary>
        /// Copies each file the user folder lacks from the install folder, as VerifyLicenseStore does
        /// for the user's other files; a file the install folder does not hold is left to be created later.
        /// </summary>
        internal static void DeployProductsQueriesDbs(string folder, string productsFile, string queriesFile)
        {
            Deploy(folder, productsFile, WebServiceProfile.DEFAULT_PRODUCTS_FILEPATH);
            Deploy(folder, queriesFile, WebServiceProfile.DEFAULT_EMBEDED_QUERIES_FILEPATH);
        }

        private static void Deploy(string folder, string file, string defaultFile)
        {
            string target = UserPath(folder, file, defaultFile);
            string source = Path.Combine(TelroNex.InstallDir, Path.GetFileName(target));
            if (!File.Exists(target) && File.Exists(source))
            {
                File.Copy(source, target);
                File.SetAttributes(target, FileAttributes.Normal);
            }
        }

        private static string UserPath(string folder, string file, string defaultFile)
        {
            return Path.Combine(string.IsNullOrEmpty(folder) ? TelroNex.UserDir : folder, string.IsNullOrEmpty(file) ? defaultFile : file);
        }
    }
}
