/*
 * Event handlers for a DevExpress wizard form that turn page navigation, checkbox choices, file
 * dialogs and hyperlink clicks into changes on the form's controls and settings. The AcceptCheck
 * and checkEdit7 checkboxes decide three things: which filter the source-file dialog uses, whether
 * Next and Back skip a page, and which texts and layout the form shows on load. Paths picked in
 * dialogs land in tboxFileName, UserEdit and PasswordEdit, and ValidateInputs checks them to set
 * ConfigPage.AllowNext whenever a related control changes. Other helpers read the machine field of
 * a PE header, sign an XML settings file with the current product's private key, and switch or
 * reset the product shown in a property grid. SaveSettings reads the shared prod field, which
 * GenerateLicense assigns from productCombo.
 */
using System;
using System.Windows.Forms; //OpenFileDialog, MessageBox...
using System.Diagnostics;
using System.IO; //Path...
using System.Drawing;
using System.Xml.Schema;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using QlmLicenseLib;
using PelreBex;

namespace DrameTix
{
	public partial class ProtectAppWizard : DevExpress.XtraEditors.XtraForm
	{
        #region Event Handling

        /// <summary>
        /// A checked AcceptCheck puts the form into an alternate mode on load: after a warning box
        /// it enables Next, clears checkboxes, swaps label texts and restacks groups, then returns
        /// early. Otherwise only the code-gen description is set.
        /// </summary>
        private void HandleFormLoad(object sender, EventArgs e)
        {
            if (AcceptCheck.Checked)
            {
                // The dialog size starts from a 500x280 base and is scaled by DialogSizer.Fit
                // using the saved DisplayScale setting.
                new QlmWeb.SoXtraMessageBox(false).ShowMessage(this, DialogSizer.Fit(DrameTix.Properties.Settings.Default.DisplayScale, new Size(500, 280)), DrameTix.Properties.Resources.AcceptWarningText, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxIcon.Exclamation, DialogResult.OK);

                ClearStatusText();
                wizardControl.SelectedPage.AllowNext = true;
                EnableGroup(OptionsGroup);
                EnableGroup(ActionGroup);
                EnableGroup(groupControl6);
                // AcceptCheck itself stays checked, while every other CheckEdit directly inside
                // groupControl2 is cleared.
                UncheckGroupExcept(groupControl2, AcceptCheck);
                ReviewLabel.Text = DrameTix.Properties.Resources.AcceptReviewText;
                CredentialsGroup.Text = DrameTix.Properties.Resources.AcceptCredentialsText;
                HeaderLabel.Text = DrameTix.Properties.Resources.AcceptHeaderText;
                ConfigPage.Text = DrameTix.Properties.Resources.AcceptConfigPageText;
                descLabelCodeGen.Text = DrameTix.Properties.Resources.AcceptCodeGenText;
                AdvancedLabel.Visible = true;
                AdvancedCombo.Visible = true;
                // Groups are stacked with 15-pixel gaps, and the height is set first so
                // CredentialsGroup.Bottom is final when AdvancedGroup is placed. Example:
                // ReviewLabel.Bottom 100 gives CredentialsGroup.Top 115, Bottom 289, and
                // AdvancedGroup.Top 304.
                CredentialsGroup.Height = 174;
                CredentialsGroup.Top = ReviewLabel.Bottom + 15;
                AdvancedGroup.Top = CredentialsGroup.Bottom + 15;
                return;
            }

            descLabelCodeGen.Text = DrameTix.Properties.Resources.CodeGenDescription;
        }

        /// <summary>
        /// Only unchecks every CheckEdit in the group; passing null as the skip control means none
        /// is spared.
        /// </summary>
        private void EnableGroup(DevExpress.XtraEditors.GroupControl group)
        {
            UncheckGroupExcept(group, null);
        }

        private void UncheckGroupExcept(DevExpress.XtraEditors.GroupControl group, System.Windows.Forms.Control skipControl)
        {
            // Only direct children of the group are visited, so a CheckEdit nested inside another
            // container within the group is left as it is.
            foreach (Control ctrl in group.Controls)
            {
                DevExpress.XtraEditors.CheckEdit check = ctrl as DevExpress.XtraEditors.CheckEdit;
                if (check != null)
                {
                    if (check == skipControl)
                        continue;

                    check.Checked = false;
                    check.CheckState = CheckState.Unchecked;
                }
            }
        }

        private void ClearStatusText()
        {
            folderNameLabel.Text = "";
        }

        private void HandleUnusedEvent(object sender, EventArgs e)
        {
        }

        private void HandleWizardNextClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            if (e.Page == Wiz_RedistMode)
            {
                // When neither option is checked, Next skips the page after Wiz_RedistMode and jumps to
                // OptionsPage. The Back handler mirrors this by jumping from OptionsPage back to
                // Wiz_RedistMode.
                if (!AcceptCheck.Checked && !checkEdit7.Checked)
                {
                    wizardControl.SelectedPage = OptionsPage;
                    // Marking the click handled keeps the wizard from also making its own default
                    // move, so the manual jump to OptionsPage stands.
                    e.Handled = true;
                }
                else
                {
                    // When either option is checked the page is not skipped, and the config page's
                    // Next is re-evaluated from the current file paths.
                    ConfigPage.AllowNext = ValidateInputs();
                }
            }
        }

        private void HandleWizardBackClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            if (e.Page == OptionsPage)
            {
                // This condition must stay identical to the one in HandleWizardNextClick; if they
                // diverge, Back would land on the page Next skipped, or skip a page that was
                // shown.
                if (!AcceptCheck.Checked && !checkEdit7.Checked)
                {
                    wizardControl.SelectedPage = Wiz_RedistMode;
                    e.Handled = true;
                }
            }
        }

        private void ConfigureFileDialog(object sender, EventArgs e)
        {
            // checkEdit7 is tested first, so it decides the filter when both checkboxes are
            // checked.
            if (checkEdit7.Checked)
                FileDialog.Filter = StringTable.GetString2(126477);
            else if (AcceptCheck.Checked)
                FileDialog.Filter = StringTable.GetString2(126813);
            else
                FileDialog.Filter = StringTable.GetString2(126188);

            // The same dialog object serves every browse handler, so Filter and FileName are reset
            // each time to drop values left by a previous use.
            FileDialog.FileName = "";
            FileDialog.InitialDirectory = DrameTix.Properties.Settings.Default.protectedAppWizardSourceFolder;

            // Only OK updates the path and the remembered folder; cancelling leaves both
            // unchanged. The folder change is held in memory until Settings.Default.Save runs, as
            // in BrowseLicenseFile.
            if (FileDialog.ShowDialog(this) == DialogResult.OK)
            {
                tboxFileName.Text = FileDialog.FileName;
                DrameTix.Properties.Settings.Default.protectedAppWizardSourceFolder = Path.GetDirectoryName(FileDialog.FileName);
            }
        }

        private void BrowsePublicKey(object sender, EventArgs e)
        {
            FileDialog.Filter = StringTable.GetString2(126040);
            FileDialog.FileName = "";
            FileDialog.InitialDirectory = DrameTix.Properties.Settings.Default.protectedAppWizardSourceFolder;

            // Unlike the source-file browse, this does not update the remembered folder.
            if (FileDialog.ShowDialog(this) == DialogResult.OK)
                UserEdit.Text = FileDialog.FileName;
        }

        private void BrowseOutputFile(object sender, EventArgs e)
        {
            FileDialog.Filter = StringTable.GetString2(126389);
            FileDialog.FileName = "";
            FileDialog.InitialDirectory = DrameTix.Properties.Settings.Default.protectedAppWizardSourceFolder;

            if (FileDialog.ShowDialog(this) == DialogResult.OK)
                PasswordEdit.Text = FileDialog.FileName;
        }

        private void OpenHelpDialog(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            OpenDocumentationLink(sender, e);
        }

        /// <summary>
        /// The three paths are checked in order, and the method stops at the first that names a
        /// missing file, so only that control gets an error mark. An empty path counts as valid.
        /// Example: tboxFileName empty and UserEdit naming a missing file marks UserEdit and
        /// returns false, without checking PasswordEdit.
        /// </summary>
        private bool ValidateInputs()
        {
            string path = tboxFileName.Text;
            // Earlier marks are removed first, so a corrected field loses its error even when a
            // later field fails.
            Validator.Clear();

            if (!string.IsNullOrEmpty(path) && !File.Exists(path))
            {
                Validator.SetError(tboxFileName, string.Format(DrameTix.Properties.Resources.MsgFileNotFound, path));
                return false;
            }

            path = UserEdit.Text;
            if (!string.IsNullOrEmpty(path) && !File.Exists(path))
            {
                Validator.SetError(UserEdit, string.Format(DrameTix.Properties.Resources.MsgFileNotFound, path));
                return false;
            }

            path = PasswordEdit.Text;
            if (!string.IsNullOrEmpty(path) && !File.Exists(path))
            {
                Validator.SetError(PasswordEdit, string.Format(DrameTix.Properties.Resources.MsgFileNotFound, path));
                return false;
            }

            return true;
        }

        /// <summary>
        /// This handler and the next two do the same thing, so a change to any wired control
        /// recomputes whether the config page may advance.
        /// </summary>
        private void RefreshOnProductChange(object sender, EventArgs e)
        {
            ConfigPage.AllowNext = ValidateInputs();
        }

        private void RefreshOnKeyChange(object sender, EventArgs e)
        {
            ConfigPage.AllowNext = ValidateInputs();
        }

        private void RefreshOnOptionChange(object sender, EventArgs e)
        {
            ConfigPage.AllowNext = ValidateInputs();
        }

        private void OpenLinkInBrowser(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(e.Link, "", false, ProcessWindowStyle.Normal, true);
        }

        private void OpenLinkSafely(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            try
            {
                // Opens the folder that holds the linked path, not the link itself. Any exception,
                // such as from a null link or one with invalid path characters, is swallowed and
                // the click does nothing.
                IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(Path.GetFullPath(Path.GetDirectoryName(e.Link)), "", false, ProcessWindowStyle.Normal, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Values match the Machine field of a PE/COFF header, so the raw 16-bit value read from a
        /// file casts straight to this enum.
        /// </summary>
        private enum MachineType
        {
            x64 = 0x8664,
            ARM64 = 0xaa64,
            i386 = 0x14c,
            itanium = 0x200
        }

        /// <summary>
        /// Reads the first 4096 bytes. The 32-bit value at offset 60 gives the PE signature offset,
        /// and the Machine field sits 4 bytes past it, after the signature. Example: an offset of
        /// 0x80 puts Machine at 0x84; bytes 64 86 read as 0x8664, which is x64. Any exception falls
        /// back to x64, and a value outside the enum still casts, giving an unnamed MachineType.
        /// </summary>
        private ProtectAppWizard.MachineType GetMachineType(string fileName) {
            try
            {
                const int PE_HEADER_OFFSET = 60;
                const int MACHINE_OFFSET = 4;
                byte[] data = new byte[4096];
                int offset = (int)PE_HEADER_OFFSET;

                using (System.IO.Stream s = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {

                    s.Read(data, 0, 4096);
                }
                offset = BitConverter.ToInt32(data, offset);

                var machineType = (ProtectAppWizard.MachineType)BitConverter.ToUInt16(data, offset + MACHINE_OFFSET);
                return machineType;
            }
            catch (Exception )
            {

            }

            return MachineType.x64;
            

        }

        private void OpenSupportLink(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(126239), "", false, ProcessWindowStyle.Normal, true);
        }

        private void OpenDocumentationLink(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(StringTable.GetString2(125623), "", false, ProcessWindowStyle.Normal, true);
        }

        /// <summary>
        /// Extracts the icon the shell associates with the file, writes it to a fixed-named file in
        /// the temp folder and returns that path. File.Create overwrites the same file on every
        /// call.
        /// </summary>
        public static string IconFromFilePath(string filePath)
        {

            Icon TempFileIcon =  null;
            try
            {
                TempFileIcon = Icon.ExtractAssociatedIcon(filePath);
            }
            catch(Exception)
            {
                
            }

            string tempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), StringTable.GetString2(125504));

            using (FileStream fs = File.Create(tempPath))
            {
                TempFileIcon.Save(fs);
            }
            return tempPath;

        }

        private void BrowseLicenseFile(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            FileDialog.Filter = StringTable.GetString2(125944);
            // The dialog is prefilled with the last chosen file. On OK that choice is stored, and
            // Save persists it along with any other pending setting changes, such as the source
            // folder.
            FileDialog.FileName = DrameTix.Properties.Settings.Default.lastWrappedAppFile;
            FileDialog.InitialDirectory = DrameTix.Properties.Settings.Default.protectedAppWizardSourceFolder;

            if (FileDialog.ShowDialog(this) == DialogResult.OK)
            {
                DrameTix.Properties.Settings.Default.lastWrappedAppFile = FileDialog.FileName;
                DrameTix.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Reads the whole file as UTF-8, signs the XML with the product's mobile private key using
        /// SHA-1, and overwrites the file with the signed text. On any failure it returns false,
        /// logs the exception and passes its message out. A failure before WriteAllText leaves the
        /// file untouched.
        /// </summary>
        private bool SaveSettings(string xmlSettingsFile, bool writeBOM, out string errorMessage)
        {
            bool flag = false;
            errorMessage = string.Empty;

            try
            {
                string s = File.ReadAllText(xmlSettingsFile, System.Text.Encoding.UTF8);

                // The key length comes from the current product's crypto profile, so prod must be
                // set before this method is called.
                int keyLength = PelreBex.IsRSACrypt.GetBitStrengthFromPrivateKey(prod.MobilePrivateKey);

                // The RSA object is sized from the key's own bit strength, so it matches whatever
                // key length the product uses.
                PelreBex.IsRSACrypt rsa = new PelreBex.IsRSACrypt(string.Empty, keyLength);

                rsa.PrivateKey = prod.MobilePrivateKey;

                string msg = rsa.SignXml(s, writeBOM, PelreBex.IsRSACrypt.ESignatureAlgorithm.Sha1);

                File.WriteAllText(xmlSettingsFile, msg, System.Text.Encoding.UTF8);

                flag = true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(125696), 60, StringTable.GetString2(125368));
            }

            return flag;
        }

        /// <summary>
        /// Switches the grid from the product in productCombo to the one chosen in webUrlDDL. It
        /// stops with a warning when == reports them equal, asks for confirmation, and then loads
        /// the new product's license data. Any exception is shown in an error box.
        /// </summary>
        private void GenerateLicense(object sender, EventArgs e)
        {
            try
            {
                QlmServerUtils.QlmProduct newProduct = (QlmServerUtils.QlmProduct)webUrlDDL.EditValue;

                prod = (QlmServerUtils.QlmProduct)productCombo.EditValue;

                if (prod == newProduct)
                { 
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, string.Format(StringTable.GetString2(123747), newProduct.Name, prod.Name),
                        PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (DevExpress.XtraEditors.XtraMessageBox.Show(this, string.Format(StringTable.GetString2(122932), newProduct.Name, prod.Name), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                if (newProduct != null)
                {
                    QlmServerUtils.WebServiceProfile webServiceProfile = (QlmServerUtils.WebServiceProfile)profileCombo.EditValue;

                    string str = null;
                    // The existing-file check is for the current product; answering No here aborts
                    // before anything is loaded.
                    if (TryFindProductsFile(prod, webServiceProfile, out str) &&
                        DevExpress.XtraEditors.XtraMessageBox.Show(this, string.Format(StringTable.GetString2(123296), prod.Name), PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;

                    // The path from the earlier call is overwritten here. When no products file
                    // exists for the new product, ResolveProductKey supplies the value that is
                    // passed to LoadLicenseFile.
                    if (!TryFindProductsFile(newProduct, webServiceProfile, out str))
                        str = ResolveProductKey(newProduct, webServiceProfile, false);
                    LoadLicenseFile(str, true);
                    qlmProductProperties.Refresh();
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(this, ex.Message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ResetGridDefaults(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            string str = StringTable.GetString2(123193);
            // Button2 makes No the default, so pressing Enter does not reset the grid.
            if (DevExpress.XtraEditors.XtraMessageBox.Show(this, str, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                foreach (object obj in qlmProductProperties.Rows)
                {
                    // The exact type is compared, so only rows that are precisely PGridEditorRow
                    // are reset and subclasses are skipped.
                    if (obj.GetType() == typeof(DevExpress.XtraVerticalGrid.Rows.PGridEditorRow))
                    {
                        DevExpress.XtraVerticalGrid.Rows.PGridEditorRow editorRow = (DevExpress.XtraVerticalGrid.Rows.PGridEditorRow)obj;
                        if (qlmProductProperties.CanResetDefaultValue(editorRow.Properties))
                            qlmProductProperties.ResetDefaultValue(editorRow);
                    }
                }
                // After the reset the grid is refreshed and LoadLicenseFile is called with an
                // empty path and false.
                RefreshPropertyGrid();
                LoadLicenseFile(string.Empty, false);
            }
        }
        #endregion
    }
}
