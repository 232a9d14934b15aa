/*
 * Launches companion license tools and injects license code into a Visual Studio project chosen by
 * the user. TestLicenseWizard and TestMauiWizard read the product and web-service profile from the
 * combos and ask the license server for the key root directory. They then start a tool from the
 * install directory, passing that directory and the wizard's language as arguments.
 * BrowseAndGenerateCode backs up the picked project file, adds a version-specific code file, any
 * target-specific helper files and every entry of productListNames, then saves once. Page changes
 * and product imports refill the product combo, and the property grid helpers reset or commit
 * edits on the selected product.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace DrameTix {
    public partial class ProtectAppWizard : XtraForm {

        /// <summary>
        /// True when the form is hosted by the designer rather than running, so callers can skip
        /// runtime-only work.
        /// </summary>
        protected bool IsInDesignMode
        {
            get
            {
                // LicenseManager.UsageMode is tested as well as DesignMode because DesignMode is
                // still false while a designer is running the constructor.
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || DesignMode)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Starts QlmLicense.exe for the selected product. The exe must exist in the install
        /// directory, a product must be selected, and the server must return a key root directory;
        /// otherwise the method stops before launching anything.
        /// </summary>
        public void TestLicenseWizard() {
            // Filled through the ref argument below; it stays empty if the server call fails.
            string licenseKeysRootDir = "";

            string moduleStateExe = Path.Combine(PelreBex.TelroNex.InstallDir, "QlmLicense.exe");
            // A missing exe is reported as an error, and nothing else is read or started.
            if (!File.Exists(moduleStateExe)) {
                XtraMessageBox.Show(this, string.Format("Unable to find QlmLicense.exe at path {0}", moduleStateExe), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            QlmServerUtils.QlmProduct qlmProduct = (QlmServerUtils.QlmProduct)this.productCombo.EditValue;
            QlmServerUtils.WebServiceProfile wsProfile = (QlmServerUtils.WebServiceProfile)this.profileCombo.EditValue;

            // With no product selected the method returns without any message.
            if (qlmProduct != null) {
                if (GenLicenseFilesWA.GetLicenseKeyRootPathFromLicenseServer(this, qlmProduct, wsProfile, ref licenseKeysRootDir)) {
                    // The directory is quoted so paths with spaces stay one argument, e.g. C:\My
                    // Keys becomes LicenseKeysRootDir="C:\My Keys".
                    string extraArgs = string.Format("LicenseKeysRootDir=\"{0}\"", licenseKeysRootDir);
                    if (wizardControl2 != null) {
                        string currentCultureName = "";
                        QlmControls.v10.QlmWizardControl.ESupportedLocales currentCulture = wizardControl2.QlmLanguageCode;
                        currentCultureName = currentCulture.ToString();
                        if (!String.IsNullOrEmpty(currentCultureName)) {
                            // The case-insensitive compare drops the IsGlobalizer locale, so only
                            // a real language adds CurrentLanguage after a space.
                            if (string.Compare(currentCultureName, "IsGlobalizer", true) != 0) {
                                extraArgs += string.Format(" CurrentLanguage=\"{0}\"", currentCultureName);
                            }
                        }
                    }
                    Utils.SetupStartProcess(moduleStateExe, extraArgs, true, System.Diagnostics.ProcessWindowStyle.Normal);
                }
                else {
                    XtraMessageBox.Show(this, string.Format("Unable to get License Keys root directory from QlmLicenseServer. Please contact support."), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Same flow as TestLicenseWizard, but it checks for and starts
        /// QlmConfigureProtectedMAUI.exe with the same LicenseKeysRootDir and CurrentLanguage
        /// arguments.
        /// </summary>
        public void TestMauiWizard() {
            string licenseKeysRootDir = "";

            string moduleStateExe = Path.Combine(PelreBex.TelroNex.InstallDir, "QlmConfigureProtectedMAUI.exe");
            if (!File.Exists(moduleStateExe)) {
                XtraMessageBox.Show(this, string.Format("Unable to find QlmConfigureProtectedMAUI.exe at path {0}", moduleStateExe), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            QlmServerUtils.QlmProduct qlmProduct = (QlmServerUtils.QlmProduct)this.productCombo.EditValue;
            QlmServerUtils.WebServiceProfile wsProfile = (QlmServerUtils.WebServiceProfile)this.profileCombo.EditValue;

            if (qlmProduct != null) {
                if (GenLicenseFilesWA.GetLicenseKeyRootPathFromLicenseServer(this, qlmProduct, wsProfile, ref licenseKeysRootDir)) {
                    string extraArgs = string.Format("LicenseKeysRootDir=\"{0}\"", licenseKeysRootDir);
                    if (wizardControl2 != null) {
                        string currentCultureName = "";
                        QlmControls.v10.QlmWizardControl.ESupportedLocales currentCulture = wizardControl2.QlmLanguageCode;
                        currentCultureName = currentCulture.ToString();
                        if (!String.IsNullOrEmpty(currentCultureName)) {
                            if (string.Compare(currentCultureName, "IsGlobalizer", true) != 0) {
                                extraArgs += string.Format(" CurrentLanguage=\"{0}\"", currentCultureName);
                            }
                        }
                    }
                    Utils.SetupStartProcess(moduleStateExe, extraArgs, true, System.Diagnostics.ProcessWindowStyle.Normal);
                }
                else {
                    XtraMessageBox.Show(this, string.Format("Unable to get License Keys root directory from QlmLicenseServer. Please contact support."), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void WizardSelectedPageChanged(object sender, EventArgs e) {
            // When ValidateChildren reports true the wizard is forced back to the welcome page and the step's
            // state is reset, instead of clearing the grid and product list below.
            if (ValidateChildren()) {
                this.wizardControl.SelectedPage = this.WelcomePage;
                ReleaseProfileComboBox();
                ClearStatusText();
                LoadPageControls();
                RefreshPropertyGrid();
                return;
            }
            // The property grid and the product combo are emptied before the profile and product
            // lists are filled again.
            this.qlmProductProperties.SelectedObject = null;
            this.productCombo.Properties.Items.Clear();
            PopulateWebServiceProfiles();
            PopulateProducts();
        }

        private void OnIdleTick(object sender, EventArgs e) {
        }

        /// <summary>
        /// Refills the product combo and tries to keep the product that was selected before. Any
        /// exception from the refill or reselection is shown as a format error instead of
        /// propagating.
        /// </summary>
        private void ImportProductDefinitions(string productsFilename, string queriesFilename, string vendorID, string initiator) {
            try {
                // The combo text is captured before PopulateProducts so the same product can be
                // selected again afterwards.
                string selectedProductName = this.productCombo.Text;
                PopulateProducts();
                SelectProductByName(selectedProductName);
            }
            catch (Exception ex) {
                XtraMessageBox.Show(this, string.Format("Protection data may not have the correct format. This app may not contain a proper QLM-protected license data.\r{0}", ex.Message), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Selects the first combo item whose string form starts with productName, in list order.
        /// For example, "Pro" matches whichever of "Pro 2" and "Professional" comes first. A null
        /// or empty name, or no match, leaves the current selection unchanged.
        /// </summary>
        private void SelectProductByName(string productName) {
            if (string.IsNullOrEmpty(productName))
                return;

            if (this.productCombo.Properties.Items.Count > 0) {
                foreach (QlmServerUtils.QlmProduct prod in this.productCombo.Properties.Items) {
                    if (Convert.ToString(prod).StartsWith(productName)) {
                        this.productCombo.EditValue = prod;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Adds license code to a project file the user picks. It checks that the file is writable,
        /// copies it to a timestamped backup, chooses a code file from install data by the
        /// project's target framework, and adds files and settings through VisualStudioHelper. It
        /// saves once, then reports the backup and a summary.
        /// </summary>
        private void BrowseAndGenerateCode(object sender, EventArgs e) {
            string projectFile = null;
            IsVisualStudios.VisualStudioHelper vsHelper = null;
            string codeFile = null;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            string backupFile = string.Empty;

            openFileDialog.InitialDirectory = this.dataPathTbox.Text;
            openFileDialog.Filter = StringTable.GetString2(114528);
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() != DialogResult.OK) {
                return;
            }
            projectFile = openFileDialog.FileName;

            // The read-only check runs before the backup is made, so a locked project gets neither
            // a copy nor any edit.
            if ((File.GetAttributes(projectFile) & FileAttributes.ReadOnly) != 0) {
                XtraMessageBox.Show(this, string.Format(StringTable.GetString2(113839), projectFile), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try {
                // The backup path keeps the project's directory and extension and inserts a fixed
                // tag and the current time between the base name and the extension.
                backupFile = string.Format(StringTable.GetString2(113793),
                    Path.GetDirectoryName(projectFile),
                    Path.GetFileNameWithoutExtension(projectFile),
                    StringTable.GetString2(113755),
                    DateTime.Now.ToString(StringTable.GetString2(112899)),
                    Path.GetExtension(projectFile));
                // File.Copy without an overwrite flag throws if that backup path already exists.
                // The catch then aborts before the project is touched.
                File.Copy(projectFile, backupFile);
            }
            catch (Exception ex) {
                XtraMessageBox.Show(this, string.Format(StringTable.GetString2(111770), projectFile, ex.Message), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try {
                this.Cursor = Cursors.WaitCursor;
                // The helper is built from the project path; its TargetVersion decides which code
                // file is injected below.
                vsHelper = new IsVisualStudios.VisualStudioHelper(projectFile);

                if (vsHelper.TargetVersion == IsVisualStudios.VisualStudioHelper.DotNetVersion.DotNet4) {
                    codeFile = Path.Combine(PelreBex.TelroNex.InstallDir, StringTable.GetString2(111721));
                }
                else if (vsHelper.TargetVersion == IsVisualStudios.VisualStudioHelper.DotNetVersion.DotNet6) {
                    codeFile = Path.Combine(PelreBex.TelroNex.InstallDir, StringTable.GetString2(118636));
                }
                else if (vsHelper.TargetVersion == IsVisualStudios.VisualStudioHelper.DotNetVersion.DotNet7) {
                    codeFile = Path.Combine(PelreBex.TelroNex.InstallDir, StringTable.GetString2(115482));
                }
                else if (vsHelper.TargetVersion == IsVisualStudios.VisualStudioHelper.DotNetVersion.DotNet8) {
                    codeFile = Path.Combine(PelreBex.TelroNex.InstallDir, StringTable.GetString2(114843));
                }
                else if (vsHelper.TargetVersion == IsVisualStudios.VisualStudioHelper.DotNetVersion.DotNetStd) {
                    codeFile = Path.Combine(PelreBex.TelroNex.InstallDir, StringTable.GetString2(114814));
                }
                else if (vsHelper.TargetVersion == IsVisualStudios.VisualStudioHelper.DotNetVersion.DotNetCore) {
                    codeFile = Path.Combine(PelreBex.TelroNex.InstallDir, StringTable.GetString2(114769));
                }
                else {
                    // Any TargetVersion not matched above falls back to this default code file.
                    codeFile = Path.Combine(PelreBex.TelroNex.InstallDir, StringTable.GetString2(114741));
                }

                if (!File.Exists(codeFile)) {
                    XtraMessageBox.Show(this, string.Format(StringTable.GetString2(114696), codeFile), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // target selects what is injected: DotNet adds the single version-specific code file,
                // VC adds it plus a second helper file chosen by whether the project targets
                // DotNet4.
                if (target == QlmUIUtils.CodeGenerator.CodeGenTarget.DotNet) {
                    // A false return from AddFile shows an error, but the run goes on to the
                    // product files and Save.
                    if (!vsHelper.AddFile(projectFile, codeFile)) {
                        XtraMessageBox.Show(this, string.Format(StringTable.GetString2(115093), codeFile), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else if (target == QlmUIUtils.CodeGenerator.CodeGenTarget.VC) {
                    vsHelper.AddFile(projectFile, codeFile);
                    string extraCodeFile;
                    if (vsHelper.TargetVersion == IsVisualStudios.VisualStudioHelper.DotNetVersion.DotNet4) {
                        extraCodeFile = Path.Combine(PelreBex.TelroNex.InstallDir, StringTable.GetString2(115008));
                    }
                    else {
                        extraCodeFile = Path.Combine(PelreBex.TelroNex.InstallDir, StringTable.GetString2(114966));
                    }
                    vsHelper.AddFile(projectFile, extraCodeFile);
                }

                // Each entry in productListNames is added even when the check above finds it missing; the
                // message is informational and does not skip the file.
                foreach (string authFile in productListNames) {
                    if (!File.Exists(authFile)) {
                        XtraMessageBox.Show(this, string.Format(StringTable.GetString2(114696), authFile), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    vsHelper.AddFile(projectFile, authFile);
                }

                // For VC, two project settings are added after all files, each taken from the
                // string table.
                if (target == QlmUIUtils.CodeGenerator.CodeGenTarget.VC) {
                    string projectSetting = StringTable.GetString2(122566);
                    vsHelper.AddProjectSetting(projectFile, projectSetting);
                    projectSetting = StringTable.GetString2(122501);
                    vsHelper.AddProjectSetting(projectFile, projectSetting);
                }

                // All edits are saved in one call at the end. An exception from any earlier step
                // skips Save and goes to the catch, leaving the backup copy on disk.
                vsHelper.Save();
            }
            catch (Exception ex) {
                // The message names only the project's file name plus the exception text and is
                // shown with a download-page option.
                string errorMessage = string.Format(StringTable.GetString2(122424), Path.GetFileName(projectFile), ex.Message);
                ShowMessageWithSupportLink(errorMessage, PelreBex.TelroNex.PRODUCT_NAME);
                return;
            }
            finally {
                // The wait cursor is restored even when the catch returns early.
                this.Cursor = Cursors.Default;
            }

            if (!string.IsNullOrEmpty(backupFile)) {
                XtraMessageBox.Show(this, string.Format(StringTable.GetString2(122703), backupFile), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // The summary lists every entry of productListNames by file name only, followed by the backup path
            // when one was created.
            string summary = string.Format(StringTable.GetString2(122110));
            // Each entry contributes only its file name; for example, C:\keys\app.lic adds app.lic
            // through the line format.
            for (int i = 0; i < productListNames.Count; i++) {
                summary += string.Format(StringTable.GetString2(122023), Path.GetFileName(productListNames[i]));
            }
            if (!string.IsNullOrEmpty(backupFile)) {
                summary += string.Format(StringTable.GetString2(121972), backupFile);
            }
            XtraMessageBox.Show(this, summary, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows an HTML-enabled message with OK and Cancel, where Cancel is relabeled to open the
        /// download page in the default browser.
        /// </summary>
        private void ShowMessageWithSupportLink(string message, string caption) {
            XtraMessageBoxArgs args = new XtraMessageBoxArgs(null, null, message, caption, null, null, 0, DevExpress.Utils.DefaultBoolean.Default, default(MessageBeepSound));
            args.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            args.Buttons = new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
            // The Showing handler runs before display and renames the Cancel button.
            args.Showing += OnMessageShowing;

            // Choosing the relabeled Cancel button opens the URL held in the string table; OK
            // simply closes.
            if (XtraMessageBox.Show(args) == DialogResult.Cancel) {
                IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(121386), "", false, System.Diagnostics.ProcessWindowStyle.Normal, true);
            }
        }

        private void OnMessageShowing(object sender, XtraMessageShowingArgs e) {
            // Only the caption changes; the button still returns DialogResult.Cancel, which
            // ShowMessageWithSupportLink checks.
            e.Buttons[DialogResult.Cancel].Text = "Open Download Page";
        }

        private void OnPopupMenuShowing(object sender, DevExpress.XtraVerticalGrid.Events.PopupMenuShowingEventArgs e) {

        }

        private void OnResetPropertyClick(object sender, EventArgs e) {
            // The property to reset is the grid's selected item; its value lives on the SelectedObject.
            System.Windows.Forms.GridItem selectedGridItem = qlmProductProperties.SelectedGridItem;
            // The descriptor comes from the selected grid item, so a reset applies to whichever
            // property row is currently selected.
            PropertyDescriptor selectedObjectProperty = selectedGridItem.PropertyDescriptor;
            // Properties that cannot be reset on the selected object are left untouched, and the
            // selection is not changed.
            if (selectedObjectProperty.CanResetValue(qlmProductProperties.SelectedObject)) {
                selectedObjectProperty.ResetValue(qlmProductProperties.SelectedObject);
                // The same item is selected again after the value is reset.
                selectedGridItem.Select();
            }
        }

        /// <summary>
        /// Ends an in-progress edit so the grid shows the committed value. It acts only when the
        /// focused row is an editor row, and any exception from closing or refreshing is swallowed.
        /// </summary>
        private void RefreshPropertyGrid() {
            try {
                // Change the UI to a non-editing mode
                if(this.qlmProductProperties.FocusedRow as DevExpress.XtraVerticalGrid.Rows.PGridEditorRow != null) {
                    this.qlmProductProperties.CloseEditor();
                    this.qlmProductProperties.Refresh();
                }
            }
            catch {
                // Don't do anything
            }
        }

        private void OnFormShown(object sender, EventArgs e) {

        }
    }
}
