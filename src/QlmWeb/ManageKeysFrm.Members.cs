using System;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using QlmLicenseLib;
using QlmServerUtils;

namespace QlmWeb
{
    // Members the key list's pieces call and no piece declared, written plainly from their calls (README names each).
    public partial class ManageKeysFrm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm
    {
        /// <summary>
        /// The key check before a release: the key must validate with the connection's licence object; a key that
        /// does not is refused (ReleaseKey reports the exception as the row's error).
        /// </summary>
        private void ValidateKey(string activationKey, string computerID)
        {
            QlmLicense license = webUtils.DataConnection.GetLicenseObject();
            string message = license.ValidateLicenseEx(activationKey, computerID);
            if (!license.IsValid())
            {
                throw new InvalidOperationException(string.IsNullOrEmpty(message) ? ManageKeysMessages.GetInvalidCodeMessage() : message);
            }
        }

        /// <summary>A key sent to the server is never empty (ReleaseActivation checks it first).</summary>
        private static void PrepareLicenseStringToDB(string activationKey, global::QlmUIUtils.QlmDataConnection dataConnection)
        {
            if (string.IsNullOrEmpty(activationKey?.Trim()) || dataConnection == null)
            {
                throw new ArgumentException(ManageKeysMessages.GetString("NoRowSelected"));
            }
        }

        /// <summary>
        /// A guest is a console user that is not the profile's own user: searches are not stored on the server
        /// for it.
        /// </summary>
        private static bool IsGuest(string profileUserName, string userName)
        {
            return string.IsNullOrEmpty(userName) || !string.Equals(profileUserName, userName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The search row is laid out again when the form is shown or resized.</summary>
        private void PositionIntellisenseControl()
        {
            UpdateSearchLayout();
        }

        /// <summary>Selects every card of a layout view.</summary>
        private static void SelectAllRows(ColumnView view)
        {
            if (view == null)
            {
                return;
            }
            for (int rowHandle = 0; rowHandle < view.RowCount; rowHandle++)
            {
                view.SelectRow(rowHandle);
            }
        }

        /// <summary>The key list's header: the status bar's caption shows the current search text again.</summary>
        private void setViewHeaderHtml(string viewsFilesDir, string baseAttachmentWebURL, bool searchHistoricalData, bool mergeData)
        {
            statusBarItems.statusBarStaticTotal.Caption = statusText;
        }

        /// <summary>
        /// The activation's output file: the server's licence file of the activated key, written to the file the
        /// activation form names (no PDF writer stands in this code).
        /// </summary>
        private static void WriteLicenseFile(ActivationFrm activationFrm, QlmLicense license)
        {
            license.GetLicenseFile(string.Empty, activationFrm.ActivationKey, string.Empty, activationFrm.ComputerID, out string content);
            File.WriteAllText(activationFrm.LicenseFile, content ?? string.Empty);
        }

        /// <summary>
        /// The portal in the console's own browser window, shown beside this form (the other branch of the
        /// affiliates-portal command opens the default browser).
        /// </summary>
        private void OpenInBrowserWindow(string url)
        {
            IsBrowserUtils.IsWebBrowserFrm browserForm = new IsBrowserUtils.IsWebBrowserFrm();
            IsBrowserUtils.BrowserMethods.SetUrl(browserForm.axWebBrowser2, url);
            IsBrowserUtils.BrowserMethods.SetupBrowserWithUrl(this, browserForm);
        }

        /// <summary>The key list's server features: shows the refresh drop-down (its queries menu).</summary>
        private void ShowServerEcmBtn()
        {
            dropDownButton.DropDownControl = popupMenu;
            dropDownButton.Visible = true;
        }
    }

    /// <summary>The key list's memory of the last activated key (the setting the global search keeps it in).</summary>
    internal static class QlmTools
    {
        internal static void RememberActivationKey(string activationKey, string vendorName)
        {
            Properties.Settings.Default.globalSearchLastActivationKey = activationKey;
            Properties.Settings.Default.Save();
        }
    }

    /// <summary>
    /// The bulk update's support addresses: the console's administrator e-mails (backup administrators'
    /// list, ";" or "," separated). A key whose support e-mail is one of them is changed only to another of them.
    /// </summary>
    internal static class supportLib
    {
        internal static bool Contains(string email)
        {
            if (string.IsNullOrEmpty(email))
            {
                return false;
            }
            string admins = Properties.Settings.Default.backupAdminEmails ?? string.Empty;
            return admins.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Any(a => string.Equals(a.Trim(), email.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        internal static string MasterOnlyMessage() => ManageKeysMessages.GetString("MasterOnlyMessage");
    }

    /// <summary>The key list's data marks and enterprise store (ManageKeysFrm.LoadKeyGrid).</summary>
    internal sealed class kits4license
    {
        internal static readonly kits4license Instance = new kits4license();

        /// <summary>Marks with "$" the rows holding a "$" in any text value; keepDollars gets the number marked.</summary>
        internal static void ContainsDollarMarkForExists(object owner, DataTable table, string column, ref string keepDollars)
        {
            int marked = 0;
            foreach (DataRow row in table.Rows)
            {
                if (row.ItemArray.OfType<string>().Any(value => value.Contains("$")))
                {
                    row[column] = "$";
                    marked++;
                }
            }
            keepDollars = marked.ToString();
        }

        /// <summary>The products store of the console exists.</summary>
        internal bool psExists() => !string.IsNullOrEmpty(QlmApp.ProductsFile) && File.Exists(QlmApp.ProductsFile);

        /// <summary>The workgroup (domain) of this computer.</summary>
        internal string GetWorkgroupName() => Environment.UserDomainName;

        /// <summary>The grid control shows the workgroup as its text.</summary>
        internal static void EnableWaterMarkIf(GridView gridView)
        {
            if (gridView.GridControl != null)
            {
                gridView.GridControl.Text = Instance.GetWorkgroupName();
            }
        }
    }

    /// <summary>The console's start-up entry (ManageKeysFrm.CheckServiceAndStartup): the program copied into the Startup folder.</summary>
    internal static class ShortcutHelper
    {
        internal static void Update(string sourcePath, string startupPath, string targetPath, string name, bool overwrite, bool createFolder, bool onlyWhenPresent)
        {
            if (onlyWhenPresent && !File.Exists(sourcePath))
            {
                return;
            }
            if (createFolder)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(startupPath));
            }
            File.Copy(sourcePath, startupPath, overwrite);
        }
    }
}
