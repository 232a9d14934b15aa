using System;
using System.Collections.Generic;
using System.IO;
using PelreBex;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace QlmWeb
{
    public partial class OptionsWebServiceFrm
    {
        /// <summary>The dialog edits the console's current profile.</summary>
        private void LoadCurrentProfile()
        {
            currentProfile = webUtils.CurrentWebServiceProfile;
        }

        /// <summary>
        /// One entry of a profile's portal licence keys: the key itself, trimmed. No second (fallback)
        /// key is written beside a key anywhere in this code, so none is given.
        /// </summary>
        private static void SplitPortalLicenseKey(string value, ref string key, ref string fallbackKey)
        {
            key = (value ?? string.Empty).Trim();
            fallbackKey = string.Empty;
        }

        /// <summary>A private network address (10/8, 172.16/12, 192.168/16, IPv6 unique-local); a host name is not one.</summary>
        private static bool IsPrivateAddress(Uri uri)
        {
            System.Net.IPAddress address;
            if (!System.Net.IPAddress.TryParse(uri.Host.Trim('[', ']'), out address))
            {
                return false;
            }
            byte[] b = address.GetAddressBytes();
            if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                return (b[0] & 0xFE) == 0xFC;
            }
            return b[0] == 10 || (b[0] == 172 && b[1] >= 16 && b[1] <= 31) || (b[0] == 192 && b[1] == 168);
        }

        /// <summary>Creates the missing folder of a file; true when the folder stands afterwards.</summary>
        private static bool CreateFolderOf(string file)
        {
            try
            {
                string folder = System.IO.Path.GetDirectoryName(file);
                if (string.IsNullOrEmpty(folder))
                {
                    return false;
                }
                System.IO.Directory.CreateDirectory(folder);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Copies an editor's text to the clipboard (nothing when it is empty).</summary>
        private static void CopyToClipboard(TextEdit edit)
        {
            if (!string.IsNullOrEmpty(edit.Text))
            {
                Clipboard.SetText(edit.Text);
            }
        }

        /// <summary>The apply button is enabled while there are changes to apply.</summary>
        private void UpdateControls()
        {
            applyButton.Enabled = settingsChanged;
        }

        /// <summary>A new profile of that name, added to the profiles (the caller names it and saves).</summary>
        private QlmServerUtils.WebServiceProfile AddNewProfile(string name)
        {
            QlmServerUtils.WebServiceProfile profile = new QlmServerUtils.WebServiceProfile();
            profile.Name = name;
            webUtils.WebServiceProfileManager.Add(profile);
            return profile;
        }

        /// <summary>The portal licence keys of the grid become the profile's key list (';' between keys, as it is read).</summary>
        private void ApplyPortalLicenses(QlmServerUtils.WebServiceProfile profile)
        {
            if (portalLicenseKeyList.Count > 0)
            {
                profile.PortalLicenseKeys = string.Join(";", portalLicenseKeyList.ConvertAll(license => license.ActivationKey));
            }
        }

        /// <summary>
        /// Installing the web service on a server machine (its installer downloaded and run there) is
        /// not in this code: nothing is deployed and false is answered.
        /// </summary>
        private bool DeployWebService(QlmServerUtils.WebServiceProfile profile)
        {
            TelroNex.m_evtLog.WriteWarning(profile.Name, 82, "OptionsWebServiceFrm");
            return false;
        }

        /// <summary>
        /// The products file of the profile: browse picks it; validate asks the server whether its
        /// products match the console's (ValidateProductsXml) and gives the server's message.
        /// </summary>
        private void AutomaticConfigurationSetUp(bool browse, bool validate, ref string message)
        {
            if (browse)
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.FileName = displayNameEdit.Text;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        displayNameEdit.Text = dialog.FileName;
                    }
                }
            }
            if (validate)
            {
                string result;
                BuildLicense().VerifyProductsFileSync(ServerUrl.Text, out result);
                message = result;
            }
        }

        /// <summary>The searches (queries) file of the profile loads: its name when it does, else the reason.</summary>
        private void CheckSearchesFile(ref string message)
        {
            string file = profileDirEdit.Text;
            message = File.Exists(file) && new QlmServerUtils.IsQueriesMgr().LoadQueries(file)
                ? file : string.Format(StringResources.SearchesFileNotValid, file);
        }

        /// <summary>The portal's tables folder exists (created when missing).</summary>
        private static void GetWebTables(string tablesFolder, bool azureService)
        {
            Directory.CreateDirectory(tablesFolder);
        }

        /// <summary>
        /// Copies the portal's common files (the source folder's files) into the root folder, keeping
        /// files already there; the files copied come back in files.
        /// </summary>
        private void CopyCommonFiles(string rootFolder, string dbHost, string dbCatalog, string dbUser, string dbPassword,
            string communicationKey, string adminKey, string serverUrl, bool azureService, string appUrl, ref List<string> files)
        {
            files = new List<string>();
            Directory.CreateDirectory(rootFolder);
            if (!Directory.Exists(SourceFolder.Text))
            {
                return;
            }
            foreach (string source in Directory.GetFiles(SourceFolder.Text))
            {
                string target = Path.Combine(rootFolder, Path.GetFileName(source));
                if (!File.Exists(target))
                {
                    File.Copy(source, target);
                    files.Add(target);
                }
            }
        }

        /// <summary>A new settings row's name: "Setting" and the row number.</summary>
        private string GetNewRowName()
        {
            int number = mainGridView.RowCount;
            return "Setting" + number;
        }

        /// <summary>Refreshes the portal licences grid and fits its columns.</summary>
        private void UpdateLicenseGridView()
        {
            licenseGrid.RefreshDataSource();
            gridView.BestFitColumns();
        }
    }
}
