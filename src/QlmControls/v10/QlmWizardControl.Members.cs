using System.Diagnostics;
using System.IO;

namespace QlmControls.v10
{
    public partial class QlmWizardControl
    {
        // Members the wizard's pieces call and none declared.

        private void LogMessage(string message)
        {
            Trace.WriteLine(message, nameof(QlmWizardControl));
        }

        private void LogInfo(string message)
        {
            Trace.TraceInformation(message);
        }

        /// <summary>
        /// A key as the wizard shows it: grouped by the QlmFormatLicenseKey settings, or as given when formatting is off.
        /// </summary>
        private string FormatKey(string key)
        {
            if (!formatLicenseKey || string.IsNullOrEmpty(key))
            {
                return key;
            }
            return PelreBex.LicenseUtils.FormatLicenseKey(key, formatLicenseKeyGroupSize, formatLicenseKeyMaxGroupSize);
        }

        /// <summary>
        /// Loads the wizard's own settings file (settingsFolder, settingsFilename); nothing happens when there is none.
        /// </summary>
        public bool LoadSettings()
        {
            return LoadSettings(Path.Combine(settingsFolder, settingsFilename));
        }
    }
}
