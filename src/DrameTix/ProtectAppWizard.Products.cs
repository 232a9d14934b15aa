/*
 * Fills the web-service profile and product drop-downs, finds the settings file stored on disk for
 * the chosen product, and loads it into wizardControl2 when the product changes.
 * TryFindProductsFile decides where a product's file lives. ResolveProductKey and
 * RefreshProductDetails build on it to pick which file to load. PopulateProducts reads whatever
 * profile profileCombo holds when it runs, so products are filtered by vendor only if a profile is
 * already selected. Other members copy a required file to an output folder, set the server URL on
 * the wizard, and switch layout items by page and target language.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using PelreBex;
using QlmServerUtils;
using QlmWeb;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraLayout.Utils;
using System.IO;
using static QlmUIUtils.CodeGenerator;
namespace DrameTix
{
    public partial class ProtectAppWizard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Copies a.Filename into targetFolder, or into its a.Folder subfolder. An existing file is
        /// overwritten only after the user confirms. The destination is added to savedFiles only
        /// when the copy succeeds, and copy errors are shown in a message box rather than thrown.
        /// </summary>
        private void CopyRequiredFile(string targetFolder, RequiredFile a, List<string> savedFiles)
        {
            string msg;
            // For example, target "C:\Out" with Folder "lib" gives "C:\Out\lib".
            if (!string.IsNullOrEmpty(a.Folder)) targetFolder = Path.Combine(targetFolder, a.Folder);

            string destinationPath = Path.Combine(targetFolder, Path.GetFileName(a.Filename));
            if (System.IO.File.Exists(destinationPath))
            {
                msg = string.Format(IsLanguageResource.IsString_29933, destinationPath);
                // Button2 (No) is the default, so pressing Enter keeps the existing file;
                // declining returns without touching savedFiles.
                if (XtraMessageBox.Show(this, msg, TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No) return;
            }
            // File.Copy does not create missing directories, so the folder is made first.
            if (!System.IO.Directory.Exists(targetFolder)) System.IO.Directory.CreateDirectory(targetFolder);
            try
            {
                // Overwrite is true because the user has already agreed to replace any existing
                // file.
                System.IO.File.Copy(a.Filename, destinationPath, true);
                savedFiles.Add(destinationPath);
            }
            catch (Exception ex)
            {
                msg = string.Format(IsLanguageResource.IsString_29934, ex.Message);
                XtraMessageBox.Show(this, msg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnBrowseFolderClicked(object sender, EventArgs e)
        {
            folderBrowserDialog1.Description = IsLanguageResource.IsString_32910;
            // BaseDirectory ends with a separator, so GetDirectoryName only trims it: "C:\App\"
            // becomes "C:\App".
            folderBrowserDialog1.SelectedPath = System.IO.Path.GetDirectoryName(AppContext.BaseDirectory);
            if (System.Windows.Forms.DialogResult.OK == folderBrowserDialog1.ShowDialog(this))
            {
                dataPathTbox.Text = folderBrowserDialog1.SelectedPath;
                // Only a confirmed choice changes the path and re-evaluates the wizard buttons;
                // Cancel leaves both untouched.
                ConfigureWizardButtons();
            }
        }

        protected bool PopulateProducts()
        {
            bool retVal;
            try
            {
                string ptag;
                bool filterByTag;
                QlmServerUtils.WebServiceProfile profile;
                String productFile;
                filterByTag = false;
                ptag = string.Empty;
                profile = (QlmServerUtils.WebServiceProfile)profileCombo.SelectedItem;
                if (profile != null)
                {
                    ptag = profile.VendorID;
                    // Filtering applies only when VendorID is non-empty and does not contain
                    // "WEB", a case-sensitive test: "ABC" filters, "ABCWEB" does not.
                    if ((!string.IsNullOrEmpty(ptag)) && (!ptag.Contains("WEB with webId".Trim())) && (!ptag.Contains("WEB".Trim()))) filterByTag = true;
                }
                productCombo.Properties.Items.Clear();
                webUrlDDL.Properties.Items.Clear();
                foreach (QlmProduct item in QlmApp.productMgr.Products.Values)
                {
                    // The vendor match ignores case, so "abc" and "ABC" are treated as the same
                    // vendor.
                    if (!filterByTag || (string.Compare(ptag, item.VendorID, true) == 0))
                    {
                        // Only products with CategoryID 0 are listed.
                        if (item.CategoryID == 0)
                        {
                            productCombo.Properties.Items.Add(item);
                            // webUrlDDL receives only the listed products that also have a
                            // settings file on disk, so it can hold fewer items than productCombo.
                            if (TryFindProductsFile(item, profile, out productFile)) webUrlDDL.Properties.Items.Add(item);
                        }
                    }
                }
                if (productCombo.Properties.Items.Count > 0)
                {
                    productCombo.SelectedIndex = 0;
                    webUrlDDL.SelectedIndex = 0;
                    // On the first call the handler is attached after the index is set, so that
                    // selection does not trigger RefreshProductDetails. The -=/+= pair keeps
                    // exactly one subscription across repeated calls.
                    productCombo.SelectedIndexChanged -= new EventHandler(OnProductSelectionChanged);
                    productCombo.SelectedIndexChanged += new EventHandler(OnProductSelectionChanged);
                }
                retVal = true;
            }
            catch (Exception ex)
            {
                // Errors are logged with code 15 and reported to the caller as false instead of
                // being rethrown.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 15, "PopulateProducts");
                retVal = false;
            }
            return retVal;
        }

        protected bool PopulateWebServiceProfiles()
        {
            bool retVal;
            try
            {
                profileCombo.Properties.Items.Clear();
                profileCombo.Properties.Items.AddRange(WebServiceProfile.WebServiceProfiles);

                if (profileCombo.Properties.Items.Count > 0)
                {
                    if (webUtils != null)
                    {
                        if (webUtils.CurrentWebServiceProfile.Url != null)
                        {
                            // The profile is selected by setting Text to the current profile's Url
                            // rather than by index.
                            profileCombo.Text = webUtils.CurrentWebServiceProfile.Url;
                        }
                        else
                        {
                            profileCombo.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        profileCombo.SelectedIndex = 0;
                    }
                }

                retVal = true;
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 20, "PopulateWebServiceProfiles");
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the file path for the highest Major.Minor version among products sharing
        /// product.ID that have a file. For example, if versions 2.1 and 3.0 both have files, the
        /// 3.0 path wins. If none is found and anyProduct is set, it falls back to any product with
        /// a file. Returns an empty string when nothing is found.
        /// </summary>
        private string ResolveProductKey(QlmProduct product, QlmServerUtils.WebServiceProfile profile, bool anyProduct)
        {
            string productFile;
            string fullPath;
            System.Version productFileVersion;

            productFile = string.Empty;
            productFileVersion = null;
            foreach (QlmProduct item in QlmApp.productMgr.Products.Values)
            {
                try
                {
                    if (item.ID == product.ID)
                    {
                        if (TryFindProductsFile(item, profile, out fullPath))
                        {
                            if (productFileVersion == null)
                            {
                                // The first match seeds the comparison; later matches replace it
                                // only if strictly newer.
                                productFileVersion = new System.Version(item.MajorVersion, item.MinorVersion);
                                productFile = fullPath;
                            }
                            else
                            {
                                System.Version version = new System.Version(item.MajorVersion, item.MinorVersion);
                                if (version > productFileVersion)
                                {
                                    productFileVersion = version;
                                    productFile = fullPath;
                                }
                            }
                        }
                    }
                }
                catch { }
            }

            if ((String.IsNullOrEmpty(productFile)) && anyProduct)
            {
                // find any version if we can't find a particular version
                foreach (QlmProduct item in QlmApp.productMgr.Products.Values)
                {
                    try
                    {
                        if (TryFindProductsFile(item, profile, out fullPath))
                        {
                            // Later matches overwrite earlier ones, so the last product in
                            // dictionary order that has a file wins, whatever its ID.
                            productFile = fullPath;
                        }
                    }
                    catch { }
                }
            }

            return productFile;
        }

        /// <summary>
        /// Checks two candidates in order: &lt;UserDir&gt;/&lt;data folder&gt;/&lt;profile
        /// Guid&gt;/&lt;UniqueID&gt;&lt;suffix&gt;, then the profile-independent &lt;data
        /// folder&gt;/&lt;VendorID&gt;_&lt;suffix&gt;. When neither exists, productsFile still
        /// holds the second candidate.
        /// </summary>
        private bool TryFindProductsFile(QlmProduct product, QlmServerUtils.WebServiceProfile profile, out String productsFile)
        {
            bool retVal;
            String dataDir = Path.Combine(TelroNex.UserDir, IsLanguageResource.IsString_28188);
            String targetDir = dataDir;
            // Without a profile, the first candidate sits directly in the data folder.
            if (profile != null) targetDir = Path.Combine(dataDir, profile.Guid);
            productsFile = String.Concat(Path.Combine(targetDir, product.UniqueID), IsLanguageResource.IsString_29935);
            retVal = System.IO.File.Exists(productsFile);
            if (!retVal)
            {
                productsFile = String.Concat(Path.Combine(dataDir, String.Concat(product.VendorID, '_')), IsLanguageResource.IsString_29935);
                retVal = System.IO.File.Exists(productsFile);
            }
            return retVal;
        }

        private void OnProductSelectionChanged(object sender, EventArgs a)
        {
            RefreshProductDetails();
        }

        /// <summary>
        /// Stores the selected product in prod and loads its settings file into wizardControl2. It
        /// tries the direct file first, then the newest version with the same ID. If only the
        /// any-product search is reached, altLic becomes false and no settings are loaded, whatever
        /// that search returns.
        /// </summary>
        private void RefreshProductDetails()
        {
            prod = (QlmProduct)productCombo.SelectedItem;
            Boolean altLic = true;
            if (prod != null)
            {
                QlmServerUtils.WebServiceProfile profile = (QlmServerUtils.WebServiceProfile)profileCombo.SelectedItem;
                string productFile = string.Empty;
                if (!TryFindProductsFile(prod, profile, out productFile))
                {
                    productFile = ResolveProductKey(prod, profile, false);
                    if (string.IsNullOrEmpty(productFile))
                    {
                        productFile = ResolveProductKey(prod, profile, true);
                        altLic = false;
                    }
                }
                // File.Exists also guards against an empty path from a failed search.
                if (altLic && File.Exists(productFile)) wizardControl2.LoadSettings(productFile);
                // The property grid is refreshed even when no file was loaded.
                qlmProductProperties.Refresh();
            }
        }

        private void OnGenerateClicked(object sender, EventArgs a)
        {
            // The Express edition does not generate code; clicking does nothing.
            if (codeGenEdition == QlmUIUtils.CodeGenerator.QlmEdition.Express) return;

            GenerateLicensingCode();
        }

        /// <summary>
        /// Pushes the selected profile's name and URL into wizardControl2; with no profile
        /// selected, nothing changes.
        /// </summary>
        private void UpdateWizardOptions()
        {
            QlmServerUtils.WebServiceProfile profile = (QlmServerUtils.WebServiceProfile)profileCombo.SelectedItem;
            if (profile != null)
            {
                QlmWizardDashboardFunctions.SetAppIdRegistryProfile(wizardControl2, profile.Name);
                wizardControl2.QlmLicenseServerUrl = profile.Url;
                // The server URL is only rebuilt when _updateWebTables is set. ProfileName and
                // LicenseServerUrl are always updated.
                if (_updateWebTables) ConfigureServerUrl(profile.Url);
                SyncPropertyGridWithWizard();
                qlmProductProperties.Refresh();
            }
        }

        private void ConfigureServerUrl(String licenseServerUrl)
        {
            String url;
            // The whole URL is lowercased before the resource text is removed, so the removal is
            // effectively case-insensitive, and the path is lowercased too.
            url = licenseServerUrl.ToLower().Replace(IsLanguageResource.IsString_28166, "");
            // The QlmWebUtils.LICENSE_SERVER_1 suffix is appended to the result.
            url = String.Concat(url, QlmWebUtils.LICENSE_SERVER_1);
            wizardControl2.QlmWebServiceUrl = url;
        }

        private void OnWizardPageChanged(object sender, WizardPageChangedEventArgs a)
        {
            if (wizardControl.SelectedPage == OptionsPage)
            {
                // BeginInvoke queues RunStageThree on the message loop, so it runs after this
                // page-change event has finished rather than inside it.
                BeginInvoke(new MethodInvoker(RunStageThree));
            }
            else
            {
                // Every other page resyncs its controls, then layout, then editor appearance, in
                // that order.
                SyncPageControls();
                LayoutControls();
                ApplyEditorAppearance();
            }
        }

        /// <summary>
        /// VB6 and VBA targets always hide the license group regardless of visible. The Other
        /// target leaves it as it is, and all remaining targets follow visible.
        /// </summary>
        void SetTargetVisibility(bool visible)
        {
            QlmUIUtils.CodeGenerator.CodeGenTarget codeGenTarget;
            folderNameLabel.Visible = visible;
            PathLabel.Visible = visible;
            codeGenTarget = GetTargetLanguage();
            switch (codeGenTarget)
            {
                case QlmUIUtils.CodeGenerator.CodeGenTarget.VB6:
                case QlmUIUtils.CodeGenerator.CodeGenTarget.VBA_Access:
                case QlmUIUtils.CodeGenerator.CodeGenTarget.VBA_Excel:
                    licenseGroupItem.Visibility = LayoutVisibility.Never;
                    break;
                case QlmUIUtils.CodeGenerator.CodeGenTarget.Other: // others
                    break;
                default:
                    licenseGroupItem.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
                    break;
            }
            PathLabel.Visible = visible;
        }
    }
}
