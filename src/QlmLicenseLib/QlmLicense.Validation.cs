namespace QlmLicenseLib
{
    public partial class QlmLicense
    {
        /// <summary>
        /// Re-reads the application's appSettings section from its configuration file, so that
        /// settings changed on disk apply to this validation.
        /// </summary>
        private void ReadAppSettingsConfigurationSection()
        {
            try
            {
                System.Configuration.ConfigurationManager.RefreshSection("appSettings");
            }
            catch (System.Configuration.ConfigurationErrorsException)
            {
            }
        }

        /// <summary>
        /// The earlier (v5) key scheme: the license manager tries it itself in backward compatible
        /// mode, so this reports whether that attempt accepted the key.
        /// </summary>
        private bool ValidateBackwardCompatible()
        {
            return netLicenseMgr.BackwardCompatible && netLicenseMgr.IsValid();
        }

        /// <summary>
        /// As ValidateBackwardCompatible, for generic keys of the earlier scheme: accepted only
        /// when the manager allows generic keys and its status is valid.
        /// </summary>
        private bool ValidateBackwardCompatibleEx()
        {
            return netLicenseMgr.BackwardCompatible && netLicenseMgr.AllowGenericKeys && netLicenseMgr.IsValid();
        }

        /// <summary>
        /// Validation text to append to the last validation message; none is kept by this
        /// library, so nothing is appended.
        /// </summary>
        private bool GetCombinedValidation(ref string combinedValidation)
        {
            return !string.IsNullOrEmpty(combinedValidation);
        }
    }
}
