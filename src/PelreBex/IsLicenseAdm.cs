using System;
using System.IO;
using System.Windows.Forms;
using QlmLicenseLib;

namespace PelreBex
{
    /// <summary>
    /// The console's licence import, offered when its own licence check fails (QlmMainFrm's load and
    /// its product-registration check). The user is told where a licence is expected and may pick a
    /// signed licence file; its keys are stored only when they validate for the console's product on
    /// this computer with the licence object the check itself uses. The check then decides as before:
    /// an unlicensed console stays unlicensed.
    /// </summary>
    public static class IsLicenseAdm
    {
        /// <summary>Nothing was imported (declined, or no file picked); the caller's check runs again.</summary>
        public const int ImportDeclined = 0;
        /// <summary>The picked file was refused (unsigned, altered, unreadable, or keys that do not validate) or the keys could not be stored.</summary>
        public const int ImportRefused = 1;
        /// <summary>The user chose to close the console.</summary>
        public const int ExitRequested = 10;
        /// <summary>The keys were stored: the console closes, and its next start reads and checks them (the check reads the stored keys once, when it is created).</summary>
        public const int ImportedRestart = 12;

        /// <summary>
        /// Offers the import: promptText is shown with Yes (pick a file in folder), No (go on without)
        /// and, when allowExit is set, Cancel (close the console); askUser false goes straight to the file choice.
        /// </summary>
        public static int ImportLicenseDb(QlmLicense license, string folder, string promptText, bool askUser, bool allowExit)
        {
            if (license == null)
                return ImportDeclined;
            if (askUser)
            {
                DialogResult answer = MessageBox.Show(TelroNex.MainForm, promptText, TelroNex.PRODUCT_NAME,
                    allowExit ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (answer == DialogResult.Cancel)
                    return ExitRequested;
                if (answer != DialogResult.Yes)
                    return ImportDeclined;
            }
            string licenseFile;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                    dialog.InitialDirectory = folder;
                dialog.CheckFileExists = true;
                if (dialog.ShowDialog(TelroNex.MainForm) != DialogResult.OK)
                    return ImportDeclined;
                licenseFile = dialog.FileName;
            }
            int result = ImportLicenseFile(license, licenseFile, out string message);
            if (result == ImportRefused)
                MessageBox.Show(TelroNex.MainForm, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return result;
        }

        /// <summary>
        /// Imports the keys of a signed licence file: its signature must verify with the licence's RSA
        /// public key, and its computer key (else its activation key) must validate for this computer
        /// (the computer name, as the console's check validates) before both keys are stored.
        /// </summary>
        public static int ImportLicenseFile(QlmLicense license, string licenseFile, out string message)
        {
            message = string.Empty;
            try
            {
                string computerID = Environment.MachineName;
                ILicenseInfo info = license.ReadLicenseFile(licenseFile, computerID, out message);
                if (info == null || info.Status == ReturnStatus.Error)
                    return ImportRefused;
                string activationKey = info.ActivationKey ?? string.Empty;
                string computerKey = info.ComputerKey ?? string.Empty;
                string key = string.IsNullOrEmpty(computerKey) ? activationKey : computerKey;
                if (string.IsNullOrEmpty(key))
                    return ImportRefused;
                message = license.ValidateLicenseEx(key, computerID);
                if (!license.IsValid())
                    return ImportRefused;
                if (!license.StoreKeysEx(activationKey, computerKey, out bool userLevelResult, out bool machineLevelResult, out string errorMessage))
                {
                    message = errorMessage;
                    return ImportRefused;
                }
                TelroNex.WriteInformation(licenseFile, 5, nameof(IsLicenseAdm));
                return ImportedRestart;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                TelroNex.WriteException(ex, 5, nameof(IsLicenseAdm));
                return ImportRefused;
            }
        }
    }
}
