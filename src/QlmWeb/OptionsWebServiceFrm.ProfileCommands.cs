/*
 * Event handlers for an options form that manages web service profiles: adding, copying and
 * deleting profiles, deploying every installed profile, editing a grid of profile values,
 * deploying a product patch, and handling several popup list editors. Profiles live as
 * WebServiceProfile objects in licenseComboBox's items and in webUtils.WebServiceProfileManager,
 * and each Add or Remove on the manager is followed by Save so the stored list matches the combo.
 * Handlers share currentProfile as the profile being worked on. They mark pending changes through
 * settingsChanged, profilesChanged or OnSettingsChanged.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using QlmLicenseLib;
using QlmServerUtils;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static PelreBex.TelroNex;

namespace QlmWeb
{
    public partial class OptionsWebServiceFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Builds a profile from the combo text and asks for its name, offering the generated name
        /// as the default. On OK it stores the trimmed name, calls AddSelectedProfiles, then
        /// selects the profile by name. FindComboItemIndex returning -1 leaves the selection
        /// unchanged. settingsChanged is set only on OK, and any exception is logged under event 25
        /// without telling the user.
        /// </summary>
        private void AddProfile(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                var dlg = new PromptNameFrm();
                int index = -1;

                // Create a new configuration
                currentProfile = AddNewProfile(licenseComboBox.Text);

                // Get the name of the new configuration
                dlg.Name = currentProfile.Name;

                if (currentProfile != null && dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Set the profiles name
                    currentProfile.Name = dlg.Name.Trim();

                    AddSelectedProfiles();
                    index = FindComboItemIndex(currentProfile.Name, licenseComboBox);
                    if (index != -1)
                        licenseComboBox.SelectedIndex = index;

                    settingsChanged = true;
                }
            }
            catch (Exception ex)
            {
                m_evtLog.WriteException(ex, "Unable to add the Web Service configuration.", 25, "OptionsWebServiceFrm::btnConfigAdd_Click");
            }
        }

        /// <summary>
        /// Deletes the selected profile after a Yes/No confirmation. It does nothing when no item
        /// is selected.
        /// </summary>
        private void DeleteSelectedProfiles(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            int index = licenseComboBox.SelectedIndex;

            if (index != -1)
            {
                string sMsg = string.Format("Would you like to delete the selected Web Service configuration?", licenseComboBox.Text);

                if (DialogResult.Yes == MessageBox.Show(this, sMsg, PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    try
                    {
                        // There is no catch, so an error from Remove or Save propagates, but the
                        // finally block still restores the cursor.
                        Cursor = Cursors.WaitCursor;

                        // Delete the current configuration
                        webUtils.WebServiceProfileManager.Remove(licenseComboBox.Text); webUtils.WebServiceProfileManager.Save();
                        licenseComboBox.Properties.Items.RemoveAt(index);
                        settingsChanged = true;

                        // Keeps the selection in range after removal: with 3 items and index 2
                        // deleted, 2 remain and the index clamps to 1; deleting the only item
                        // gives count 0 and index -1, which clears the selection.
                        if (index > licenseComboBox.Properties.Items.Count - 1)
                            index = licenseComboBox.Properties.Items.Count - 1;

                        licenseComboBox.SelectedIndex = index;
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Counts the combo items whose configuration is installed; UpdateAllProfiles uses this as
        /// the progress total. Every item is cast to WebServiceProfile, so any other object in the
        /// combo would throw InvalidCastException.
        /// </summary>
        private int CountInstalledProfiles()
        {
            int count = 0;

            string sfiles = string.Empty;
            foreach (QlmServerUtils.WebServiceProfile wsp in licenseComboBox.Properties.Items)
            {
                if (IsProfileInstalled(wsp))
                {
                    sfiles = sfiles + wsp.Name + "\r\n";
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Single point for the installed test, shared by the counting pass and the deployment
        /// pass.
        /// </summary>
        private bool IsProfileInstalled(QlmServerUtils.WebServiceProfile wsp)
        {
            return wsp.IsConfigInstalled();
        }

        /// <summary>
        /// Deploys every installed profile behind a wait form after the user accepts the disk-space
        /// warning. DeployWebService returning false is only traced and the loop goes on, while an
        /// exception stops the remaining deployments.
        /// </summary>
        private void UpdateAllProfiles(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (MessageBox.Show(this, "Web Service deployment will require 24-35 MB for each deployed Web Service configuration.  If there is not 24-35 MB of disk space available, the deployment of the Web Service might fail.  A log file will be saved to the Web Service installation config directory..", PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // Places the wait form by subtracting fixed offsets from the centre of this form.
            Point location = new Point(Location.X + Width / 2 - 123, Location.Y + Height / 2 - 36);

            using (SplashScreenManager DlgWait = new SplashScreenManager(this, typeof(WaitForm1), true, true, SplashFormStartPosition.Default, location))
            {
                ResultsFrm resultsFrm = new ResultsFrm();
                try
                {
                    DlgWait.ShowWaitForm();

                    int iDc = 0;
                    int iCount = CountInstalledProfiles();

                    foreach (QlmServerUtils.WebServiceProfile profile in licenseComboBox.Properties.Items)
                    {
                        if (IsProfileInstalled(profile))
                        {
                            // iDc is incremented after the deploy, so with three installed
                            // profiles the messages read 0, 1 and 2 of 3.
                            DlgWait.SendCommand(WaitForm1.WaitFormCommand.UpdateStatus, string.Format("Deploying {0} of {1}", iDc, iCount, profile.Name));
                            if (DeployWebService(profile))
                                Trace.WriteLine(string.Format("{0}: Deployed", profile.Name));
                            else
                                Trace.WriteLine(string.Format("{0}: Not Deployed", profile.Name));

                            iDc++;
                        }
                    }
                }
                finally
                {
                    // The wait form is closed before the results dialog opens, and both run in
                    // finally, so the results dialog appears even when a deployment throws.
                    DlgWait.CloseWaitForm();
                    resultsFrm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Adds a grid row, sets Type to "Text" and Name from GetNewRowName, commits it, scrolls to
        /// it and opens its editor. The values are written through FocusedRowHandle, which relies
        /// on AddNewRow focusing the new row. Errors are logged under event 120.
        /// </summary>
        private void OnProfileGridInitialized(object sender, EventArgs e)
        {
            try
            {
                mainGridView.AddNewRow();
                mainGridView.SetRowCellValue(mainGridView.FocusedRowHandle, "Type", "Text");
                mainGridView.SetRowCellValue(mainGridView.FocusedRowHandle, "Name", GetNewRowName());
                mainGridView.UpdateCurrentRow();
                mainGridView.MakeRowVisible(mainGridView.FocusedRowHandle, true);
                mainGridView.ShowEditor();
                profilesChanged = true;
            }
            catch (Exception ex)
            {
                m_evtLog.WriteException(ex, 120, "OptionsWebServiceFrm::OnProfileGridInitialized");
            }
        }

        /// <summary>
        /// Removes the focused row once its Value cell counts as blank, so empty entries are not
        /// kept.
        /// </summary>
        private void OnProfileGridChanged(object sender, EventArgs e)
        {
            if (IsRowBlank(mainGridView.FocusedRowHandle))
            {
                mainGridView.DeleteRow(mainGridView.FocusedRowHandle);
                profilesChanged = true;
            }
        }

        /// <summary>
        /// Decides in order whether closing the editor is cancelled. A non-blank row cancels by
        /// default, the Type column is always cancelled, and the Name column is always allowed.
        /// Example: Name in a filled row is first cancelled and then reset to false; any other
        /// column closes only when the row is blank.
        /// </summary>
        private void OnProfileGridClosing(object sender, CancelEventArgs e)
        {
            if (!IsRowBlank(mainGridView.FocusedRowHandle))
                e.Cancel = true;

            string fieldName = mainGridView.FocusedColumn.FieldName;
            if (string.Compare(fieldName, "Type", true) == 0)
            {
                e.Cancel = true;
                return;
            }

            if (string.Compare(fieldName, "Name", true) == 0)
                e.Cancel = false;
        }

        /// <summary>
        /// A Value that is an empty string or "&lt;Empty&gt;" (any case) counts as blank. A null
        /// Value counts as not blank, so such rows are not deleted by OnProfileGridChanged.
        /// </summary>
        private bool IsRowBlank(int rowHandle)
        {
            bool blank = false;

            object value = mainGridView.GetRowCellValue(rowHandle, "Value");
            if (value != null)
            {
                string text = value.ToString();
                if (string.IsNullOrEmpty(text) || string.Compare(text, "<Empty>", true) == 0)
                    blank = true;
            }
            return blank;
        }

        /// <summary>
        /// Shows a wait cursor around EditProfile for currentProfile and restores it in finally
        /// even if EditProfile throws.
        /// </summary>
        private void OpenProfileDetails(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                EditProfile(currentProfile);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Creates a renamed copy of profile rather than changing it. The name prompt starts empty,
        /// and nothing happens unless the user confirms. The copy receives the form's values
        /// through ApplyFormToProfile, is loaded into the grid, saved in the manager, added to the
        /// combo and selected. Failures are logged under event 140 and shown to the user.
        /// </summary>
        private void EditProfile(QlmServerUtils.WebServiceProfile profile)
        {
            var dlg = new PromptNameFrm();
            dlg.Name = string.Empty;
            string newName = string.Empty;

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    QlmServerUtils.WebServiceProfile copy = new QlmServerUtils.WebServiceProfile(profile);

                    string name = dlg.Name;
                    copy.Name = name;
                    newName = name;

                    ApplyFormToProfile(copy);
                    // Clears the grid's binding before LoadProfileValues fills it from the copy.
                    mainGrid.DataSource = null;
                    LoadProfileValues(copy);

                    // The copy's products file is copied from the source only when it does not
                    // exist yet, and copy errors are swallowed so a missing source file does not
                    // block the new profile.
                    if (!File.Exists(copy.ProductsFile))
                    {
                        try
                        {
                            File.Copy(profile.ProductsFile, copy.ProductsFile);
                        }
                        catch
                        {
                        }
                    }

                    // Same rule for the queries file: copied only if absent, errors ignored.
                    if (!File.Exists(copy.QueriesFile))
                    {
                        try
                        {
                            File.Copy(profile.QueriesFile, copy.QueriesFile);
                        }
                        catch
                        {
                        }
                    }

                    webUtils.WebServiceProfileManager.Add(copy); webUtils.WebServiceProfileManager.Save();

                    licenseComboBox.Properties.Items.Add(copy);
                    licenseComboBox.SelectedItem = copy;
                    // displayNameEdit is given the products file path and profileDirEdit the
                    // queries file path.
                    displayNameEdit.Text = copy.ProductsFile;
                    profileDirEdit.Text = copy.QueriesFile;
                    UpdateControls();
                }
                catch (Exception ex)
                {
                    string msg = string.Format("Unable to copy the Web Service configuration {0} to {1}.\r\n{2}", profile.Name, newName, ex.Message);
                    m_evtLog.WriteInformation(msg, 140, "OptionsWebServiceFrm::EditProfile");
                    MessageBox.Show(this, msg, PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Opens the folder dialog at currentProfile.ConfigFolder. A chosen path goes into
        /// profileInfoEdit and raises OnSettingsChanged, while cancelling changes nothing.
        /// </summary>
        private void BrowseFolder(object sender, EventArgs e)
        {
            folderBrowserDialog.Description = "Please Select the Directory you would like to return";
            folderBrowserDialog.SelectedPath = currentProfile.ConfigFolder;

            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                profileInfoEdit.Text = folderBrowserDialog.SelectedPath;
                OnSettingsChanged(sender, e);
            }
        }

        /// <summary>
        /// Validates only the Name column: a value whose first character is a digit is rejected, so
        /// "1abc" fails while "abc" and an empty string pass.
        /// </summary>
        private void ValidateProfileCell(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            GridView view = sender as GridView;

            if (view.FocusedColumn.FieldName == "Name")
            {
                if (e.Value != null)
                {
                    string text = e.Value.ToString();
                    if (text.Length > 0 && char.IsDigit(text[0]))
                    {
                        e.Valid = false;
                        e.ErrorText = "License Version must be a whole number.";
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick a product version, starting from the current profile's version or
        /// empty when there is none. frmPatch.Filter is used as the patch code, which then needs a
        /// second confirmation whose default button is No.
        /// </summary>
        private void SelectProductVersion(object sender, EventArgs e)
        {
            string productVersion = (currentProfile == null) ? String.Empty : currentProfile.ProductVersion;

            using (SelectProductVersionFrm frmPatch = new SelectProductVersionFrm(QlmApp.productMgr, productVersion))
            {
                if (DialogResult.OK != frmPatch.ShowDialog(this))
                    return;

                string productPatchCode = frmPatch.Filter;

                if (DialogResult.Yes != MessageBox.Show(this, "You are about to deploy a patch to \"Web\" licenses.\r\n\r\nAre you sure you want to do this?", PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    return;

                QlmLicenseLib.QlmLicense QLMRegister = BuildLicense();
                string outputLog = string.Empty;
                bool patchSuccess = false;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Runs the upgrade with an empty first argument. If it throws, the message is
                    // shown and patchSuccess stays false.
                    patchSuccess = QLMRegister.UpgradeProductProperties(string.Empty, productPatchCode, out outputLog);
                }
                catch (Exception ex)
                {
                    // The cursor is reset both here and in finally, so the error box is shown with
                    // the normal cursor.
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(this, ex.Message, PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }

                // outputLog is shown either way, as information on success and as an error
                // otherwise. After an exception this second box holds whatever outputLog contains,
                // which is the empty string unless the call set it.
                if (patchSuccess)
                    MessageBox.Show(this, outputLog, PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show(this, outputLog, PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lets several controls share one change handler by passing their events to
        /// OnSettingsChanged.
        /// </summary>
        private void OnForwardedEvent(object sender, EventArgs e)
        {
            OnSettingsChanged(sender, e);
        }

        private void OnNoOpClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Warns when Repair is chosen, but the box only has OK, so the selection is not undone.
        /// </summary>
        private void OnRepairOptionChanged(object sender, EventArgs e)
        {
            if (repairOptionsCombo.SelectedItem != null)
            {
                if ((QlmLicenseLib.ERepairOptions)repairOptionsCombo.SelectedItem == QlmLicenseLib.ERepairOptions.Repair)
                    MessageBox.Show(this, "Are you sure you want to repair the license? This action is irreversible.", PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Each list editor uses the same pair of handlers. QueryResultValue supplies the popup's
        /// display text from the editor, and Closed stores the popup's EditValue back into it.
        /// </summary>
        private void OnFirstListQueryValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            e.Value = firstListEditor.GetStatusDescription();
        }

        private void OnFirstListClosed(object sender, CancelEventArgs e)
        {
            DevExpress.XtraEditors.PopupContainerEdit edit = (DevExpress.XtraEditors.PopupContainerEdit)sender;
            // EditValue must be non-null here, since ToString on null throws
            // NullReferenceException.
            firstListEditor.SetCachedStatusDescription(edit.EditValue.ToString());
        }

        private void OnSecondListQueryValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            e.Value = secondListEditor.GetStatusDescription();
        }

        private void OnSecondListClosed(object sender, CancelEventArgs e)
        {
            DevExpress.XtraEditors.PopupContainerEdit edit = (DevExpress.XtraEditors.PopupContainerEdit)sender;
            secondListEditor.SetCachedStatusDescription(edit.EditValue.ToString());
        }

        private void OnFifthListQueryValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            e.Value = fifthListEditor.GetStatusDescription();
        }

        private void OnFifthListClosed(object sender, CancelEventArgs e)
        {
            DevExpress.XtraEditors.PopupContainerEdit edit = (DevExpress.XtraEditors.PopupContainerEdit)sender;
            fifthListEditor.SetCachedStatusDescription(edit.EditValue.ToString());
        }

        /// <summary>
        /// The third list's pair works with passwordListEditor.
        /// </summary>
        private void OnThirdListQueryValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            e.Value = passwordListEditor.GetStatusDescription();
        }

        private void OnThirdListClosed(object sender, CancelEventArgs e)
        {
            DevExpress.XtraEditors.PopupContainerEdit edit = (DevExpress.XtraEditors.PopupContainerEdit)sender;
            passwordListEditor.SetCachedStatusDescription(edit.EditValue.ToString());
        }

        private void OnFourthListQueryValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            e.Value = fourthListEditor.GetStatusDescription();
        }

        private void OnFourthListClosed(object sender, CancelEventArgs e)
        {
            DevExpress.XtraEditors.PopupContainerEdit edit = (DevExpress.XtraEditors.PopupContainerEdit)sender;
            fourthListEditor.SetCachedStatusDescription(edit.EditValue.ToString());
        }

        /// <summary>
        /// The Glyph button switches the editor between masked and plain text, and other button
        /// kinds are ignored.
        /// </summary>
        private void OnButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DevExpress.XtraEditors.ButtonEdit editor = sender as DevExpress.XtraEditors.ButtonEdit;
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)
            {
                DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit properties = editor.Properties;
                // '\0' means no masking: '*' becomes '\0', which shows the text, and '\0' becomes
                // '*', which hides it.
                properties.PasswordChar = (editor.Properties.PasswordChar != '\0') ? '\0' : '*';

                // Switches the button image between index 0 and 1 to follow the masking state.
                e.Button.ImageOptions.ImageIndex = (e.Button.ImageOptions.ImageIndex == 0) ? 1 : 0;
            }
        }

        /// <summary>
        /// Copies the clicked license's activation key into gridFilterEdit. GetRow gives null for
        /// handles without a data row, and those clicks are ignored.
        /// </summary>
        private void OnLicenseRowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            ILicenseInfo lic = (ILicenseInfo)gridView.GetRow(e.RowHandle);
            if (lic != null)
                gridFilterEdit.Text = lic.ActivationKey;
        }

        /// <summary>
        /// UseShellExecute hands the link to the operating system, which opens it with the default
        /// handler for its scheme.
        /// </summary>
        private void OnHyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(e.Link, "");
            startInfo.UseShellExecute = true;
            startInfo.WindowStyle = ProcessWindowStyle.Normal;
            Process.Start(startInfo);
        }
    }
}
