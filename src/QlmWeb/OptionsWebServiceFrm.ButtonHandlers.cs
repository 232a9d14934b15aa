/*
 * Event handlers for the web service options dialog. They check the entered server and database
 * against string-table values before a URL is accepted, and test or apply a connection through
 * webUtils on currentProfile. They also upload or download products and queries, pick files, and
 * mask or unmask secret fields. Most handlers first copy control text into currentProfile and then
 * call webUtils. The test handler puts the profile URL back afterwards, and the download handler
 * writes its results log next to the products file.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;
using QlmControls;
using PelreBex;
using QlmServerUtils;
using DevExpress.XtraEditors;

namespace QlmWeb
{
    public partial class OptionsWebServiceFrm : XtraForm
    {
        /// <summary>
        /// Returns false only when the user declines the warning. An empty URL passes at once. A
        /// non-empty URL is questioned only if the trimmed server or database text matches its
        /// string-table entry (case-insensitive) and IsUrlAllowed rejects the URL. Answering Yes or
        /// closing the box keeps the input.
        /// </summary>
        private bool ValidateServiceInputs()
        {
            string server = DatabaseServer.Text;
            // Null text counts as empty so that Trim cannot throw.
            if (server == null)
                server = string.Empty;
            bool bServerMatches = string.Equals(server.Trim(), StringTable.GetString2(470818), StringComparison.OrdinalIgnoreCase);
            string database = DatabaseName.Text;
            if (database == null)
                database = string.Empty;
            bool bDatabaseMatches = string.Equals(database.Trim(), StringTable.GetString2(470228), StringComparison.OrdinalIgnoreCase);
            if (string.IsNullOrWhiteSpace(ServerUrl.Text))
                return true;
            if ((bServerMatches || bDatabaseMatches) && !IsUrlAllowed(ServerUrl.Text))
            {
                string message = StringTable.GetString2(470164);
                // If both fields match, both message parts are added, but the database suffix
                // replaces the server one because it is assigned last.
                string suffix = string.Empty;
                if (bServerMatches)
                {
                    message = message + StringTable.GetString2(470036);
                    suffix = StringTable.GetString2(468794);
                }
                if (bDatabaseMatches)
                {
                    message = message + StringTable.GetString2(467985);
                    suffix = StringTable.GetString2(468477);
                }
                message = message + suffix;
                if (XtraMessageBox.Show(this, message, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    // On No, the string-table target is opened through the shell before the dialog
                    // rejects the input.
                    Process.Start(new ProcessStartInfo(StringTable.GetString2(467664)) { UseShellExecute = true, WindowStyle = ProcessWindowStyle.Normal });
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts a URL whose host is a loopback name or address, and otherwise defers to
        /// IsPrivateAddress. Empty, relative or malformed text makes the Uri constructor throw, and
        /// the catch turns that into false.
        /// </summary>
        private bool IsUrlAllowed(string url)
        {
            if (string.IsNullOrEmpty(url)) return false;
            try
            {
                
                Uri uri = new Uri(url.Trim());
                string host = uri.Host;
                // Allow localhost, 127.0.0.1, ::1
                if (host.Equals("localhost", StringComparison.OrdinalIgnoreCase) ||
                    host == "127.0.0.1" || host == "::1")
                {
                    return true;
                }

                return IsPrivateAddress(uri);
            }
            catch
            {
                return false;
            }
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            // Settings are saved only when settingsChanged is set. The dialog then always closes with Cancel,
            // even after a save.
            if (settingsChanged) webUtils.WebServiceProfileManager.Save();
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Stores the trimmed URL in the profile, then validates with trimmed server and database
        /// values and a fresh results form.
        /// </summary>
        private void OnApplyClick(object sender, EventArgs e)
        {
            currentProfile.Url = ServerUrl.Text.Trim();
            ResultsFrm resultsFrm = new ResultsFrm();
            webUtils.ValidateConnection(currentProfile, DatabaseServer.Text.Trim(), DatabaseName.Text.Trim(), true, true, this, true, false, resultsFrm);
        }

        /// <summary>
        /// Tests the disaster-recovery URL by placing it in the profile for the duration of the
        /// check. The finally block puts ServerUrl back even if validation throws, so the profile
        /// is not left on the alternate URL. The restored URL is not trimmed, unlike in
        /// OnApplyClick.
        /// </summary>
        private void OnTestConnectionClick(object sender, EventArgs e)
        {
            try
            {
                currentProfile.Url = disasterRecoveryUrlEdit.Text;
                ResultsFrm resultsFrm = new ResultsFrm();
                webUtils.ValidateConnection(currentProfile, DatabaseServer.Text, DatabaseName.Text, true, true, this, true, false, resultsFrm);
            }
            finally
            {
                currentProfile.Url = ServerUrl.Text;
            }
        }

        /// <summary>
        /// Opens the file picker in the folder of the current path. Empty text skips
        /// GetDirectoryName, and a null or empty directory, as for a bare root, falls back to
        /// TelroNex.UserDir.
        /// </summary>
        private void OnBrowseInstallDirClick(object sender, EventArgs e)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();
            string filePath = displayNameEdit.Text;
            string folderPath = string.Empty;
            if (filePath.Length > 0)
                folderPath = Path.GetDirectoryName(filePath);
            if (string.IsNullOrEmpty(folderPath))
                folderPath = TelroNex.UserDir;
            fileDlg.InitialDirectory = folderPath;
            fileDlg.Filter = StringTable.GetString2(467812);
            fileDlg.FilterIndex = 1;
            // RestoreDirectory puts the process working directory back after the dialog closes.
            fileDlg.RestoreDirectory = true;
            if (fileDlg.ShowDialog(this) == DialogResult.OK)
            {
                displayNameEdit.Text = fileDlg.FileName;
            }
        }

        /// <summary>
        /// Same flow as OnBrowseInstallDirClick, but for profileDirEdit with its own filter.
        /// </summary>
        private void OnBrowseSecondaryDirClick(object sender, EventArgs e)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();
            string filePath = profileDirEdit.Text;
            string folderPath = string.Empty;
            if (filePath.Length > 0)
                folderPath = Path.GetDirectoryName(filePath);
            if (string.IsNullOrEmpty(folderPath))
                folderPath = TelroNex.UserDir;
            fileDlg.InitialDirectory = folderPath;
            fileDlg.Filter = StringTable.GetString2(467743);
            fileDlg.FilterIndex = 1;
            fileDlg.RestoreDirectory = true;
            if (fileDlg.ShowDialog(this) == DialogResult.OK)
            {
                profileDirEdit.Text = fileDlg.FileName;
            }
        }

        /// <summary>
        /// Uploads products for the profile selected in licenseComboBox after the user confirms.
        /// </summary>
        private void OnSyncProductClick(object sender, EventArgs e)
        {
            QlmServerUtils.QlmApp.EProductOverwriteOptions overwriteDecision = default;
            Version remoteQlmVersion = null;
            try
            {
                // Starts at zero ticks. If reading the setting fails, the empty catch leaves that
                // value.
                DateTime serverDateTime = new DateTime(0);
                try { serverDateTime = Properties.Settings.Default.CompanyProductsDefaultModifiedDate; } catch { }
                ApplyFormToProfile((QlmServerUtils.WebServiceProfile)licenseComboBox.SelectedItem);
                if (webUtils.PromptUploadProductsToServer(WebResources.ConfirmProductsUpload, out overwriteDecision))
                {
                    // SynchronizeWithServer may update serverDateTime through ref.
                    webUtils.SynchronizeWithServer(currentProfile, ref serverDateTime, this, ProductsSynchronization.NeedsUpload, true, false, overwriteDecision, out remoteQlmVersion);
                }
                // Runs whether or not the upload was confirmed, so a declined prompt writes back
                // the value just read. The setting is assigned here but not saved.
                Properties.Settings.Default.CompanyProductsDefaultModifiedDate = serverDateTime;
            }
            catch (Exception ex)
            {
                // Any failure is logged with event id 35 and not shown to the user.
                TelroNex.m_evtLog.WriteException(ex, 35, StringTable.GetString2(467110));
            }
        }

        /// <summary>
        /// Downloads products, and queries when syncRegistrationCheck is on, into the chosen files
        /// after confirmation. Each outcome is collected in one results form, which is written to a
        /// log and then shown. Any exception that escapes is shown as full exception text in a
        /// message box.
        /// </summary>
        private void OnRunSyncClick(object sender, EventArgs e)
        {
            try
            {
                string errorMessage = string.Empty;
                int itemCount = 0;
                bool bCreated = false;
                string message = string.Format(WebResources.ConfirmSynchronizeProfile, currentProfile.Name);
                QlmApp.EProductOverwriteOptions overwriteDecision = QlmApp.EProductOverwriteOptions.OverwriteAndDiscard;
                if (!webUtils.PromptUploadProductsToServer(message, out overwriteDecision))
                {
                    return;
                }
                // When the products file's folder is missing, the path is copied into the profile
                // and its folder is created. The edit is refreshed from the profile only if
                // creation succeeds.
                if (!Directory.Exists(Path.GetDirectoryName(displayNameEdit.Text)))
                {
                    currentProfile.ProductsFile = displayNameEdit.Text;
                    if (CreateFolderOf(currentProfile.ProductsFile))
                        displayNameEdit.Text = currentProfile.ProductsFile;
                }
                ResultsFrm resultsFrm = new ResultsFrm();
                // The download result is kept in the registrationSynchronized field, and the item
                // count is not used here.
                registrationSynchronized = webUtils.DownloadProduct(ServerUrl.Text, DatabaseName.Text, displayNameEdit.Text, true, overwriteDecision, resultsFrm, ref errorMessage, out itemCount);
                if (syncRegistrationCheck.Checked)
                {
                    // Same folder-creation step as for products, applied to the queries file.
                    if (!Directory.Exists(Path.GetDirectoryName(profileDirEdit.Text)))
                    {
                        currentProfile.QueriesFile = profileDirEdit.Text;
                        if (CreateFolderOf(currentProfile.QueriesFile))
                            profileDirEdit.Text = currentProfile.QueriesFile;
                    }
                    if (!webUtils.DownloadQueries(ServerUrl.Text, DatabaseName.Text, profileDirEdit.Text, out bCreated, ref errorMessage))
                        resultsFrm.ResultDataMgr.AddItem(errorMessage, QlmLicenseLib.ResultData.EItemType.Error);
                    else
                        resultsFrm.ResultDataMgr.AddItem(string.Format(WebResources.ProfileDirectorySynchronized, profileDirEdit.Text), QlmLicenseLib.ResultData.EItemType.Information);
                }
                // The log sits beside the products file with a .log extension, so products.xml
                // gives products.log. The path comes from currentProfile.ProductsFile, which this
                // method sets only when the folder was missing.
                string strLogFilePath = Path.ChangeExtension(currentProfile.ProductsFile, ".log");
                try
                {
                    // Writes one line per results item. If the write fails, an error item is added
                    // instead, so the dialog still opens.
                    File.WriteAllLines(strLogFilePath, resultsFrm.ListItems.Select(item => Convert.ToString(item.ItemValue)));
                    resultsFrm.ResultDataMgr.AddItem(string.Format(WebResources.DetailsSavedTo, strLogFilePath), QlmLicenseLib.ResultData.EItemType.Information);
                }
                catch (Exception logEx)
                {
                    resultsFrm.ResultDataMgr.AddItem(string.Format(StringTable.GetString2(467076), logEx.ToString()), QlmLicenseLib.ResultData.EItemType.Error);
                }
                resultsFrm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.ToString(), TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A PasswordChar of '\0' turns masking off and shows the text. Unchecking restores '*'.
        /// The four handlers below follow the same pattern for their own check box and field.
        /// </summary>
        private void OnShowPasswordChanged(object sender, EventArgs e)
        {
            if (showPasswordCheck.Checked)
            {
                char cPasswordChar = '\0';
                DatabaseServer.Properties.PasswordChar = cPasswordChar;
                return;
            }
            DatabaseServer.Properties.PasswordChar = '*';
        }

        private void OnShowSecondPasswordChanged(object sender, EventArgs e)
        {
            if (showSecondPasswordCheck.Checked)
            {
                char cPasswordChar = '\0';
                DatabaseName.Properties.PasswordChar = cPasswordChar;
                return;
            }
            DatabaseName.Properties.PasswordChar = '*';
        }

        private void OnShowAuthKeyChanged(object sender, EventArgs e)
        {
            if (showAuthKeyCheck.Checked)
            {
                char cPasswordChar = '\0';
                secretKeyEdit.Properties.PasswordChar = cPasswordChar;
                return;
            }
            secretKeyEdit.Properties.PasswordChar = '*';
        }

        private void OnShowTokenChanged(object sender, EventArgs e)
        {
            if (showTokenCheck.Checked)
            {
                char cPasswordChar = '\0';
                authEdit1.Properties.PasswordChar = cPasswordChar;
                return;
            }
            authEdit1.Properties.PasswordChar = '*';
        }

        /// <summary>
        /// Unlike the handlers above, this one reads authCheck2 and unmasks proxyPasswordEdit.
        /// </summary>
        private void OnShowSecretChanged(object sender, EventArgs e)
        {
            if (authCheck2.Checked)
            {
                char cPasswordChar = '\0';
                proxyPasswordEdit.Properties.PasswordChar = cPasswordChar;
                return;
            }
            proxyPasswordEdit.Properties.PasswordChar = '*';
        }
    }
}
