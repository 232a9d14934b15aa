using System;

namespace QlmWeb
{
    /// <summary>
    /// Checks shared by the audit trail and server event log deletes.
    /// </summary>
    internal static class Util
    {
        /// <summary>The internet installer's server keeps its data in an MS Access file (the form's engine).</summary>
        internal static bool IsInternetInstaller(OptionsWebServiceFrm form)
        {
            return ConfigUtils.IsMsAccessDatabase(form);
        }

        /// <summary>Keeps a copy (.bak) of the profile's server settings file before the options write into it.</summary>
        internal static void BackupAppConfig(OptionsWebServiceFrm form)
        {
            string settingsFile = form.GetWebServiceProfileData()?.SettingsFile;
            if (!string.IsNullOrEmpty(settingsFile) && System.IO.File.Exists(settingsFile))
            {
                System.IO.File.Copy(settingsFile, settingsFile + ".bak", true);
            }
        }

        /// <summary>
        /// A delete filter is one WHERE condition, sent to the server with the admin key: a
        /// statement separator or comment in it is refused before any request is built. An empty
        /// filter passes (the callers treat it as "all").
        /// </summary>
        internal static void ValidateSqlFilter(string filter, string adminEncryptionKey)
        {
            if (string.IsNullOrEmpty(filter))
                return;
            if (filter.Contains(";") || filter.Contains("--") || filter.Contains("/*"))
                throw new ArgumentException(filter, nameof(filter));
        }
    }
}
