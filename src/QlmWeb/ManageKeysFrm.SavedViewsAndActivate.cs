/*
 * Manages the saved layouts ("views") of the keys form and activates licenses for the selected key
 * rows. The status bar holds a view-type combo and a view-name combo. Changing the type
 * re-initialises the active view and calls LoadViewList, which fills the name combo from layout
 * files in a folder under the user directory. Choosing a name restores that file onto activeView
 * through ApplyViewLayout. Save and save-as write such files, save-as also adding the name to the
 * combo and the ManageKeysView setting, and delete removes the file and reloads the list.
 * Activation shows one dialog per selected key, calls the license library, can write a license
 * file, and merges every reply into a single results dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Layout;
using PelreBex;
using QlmLicenseLib;

namespace QlmWeb
{
    public partial class ManageKeysFrm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm
    {

        #region Views mgr.


        /// <summary>
        /// Fills the view type and view lists of the status bar and applies the selected view.
        /// </summary>
        private void LoadViewList()
        {
            try
            {
                // The view-type combo is set up only once, and an empty item list marks the first
                // call, so later calls neither add the two entries nor attach the handler again.
                RepositoryItemComboBox cbo = (RepositoryItemComboBox)statusBarItems.statusBarCboViewType.Edit;
                if (cbo.Items.Count == 0)
                {
                    cbo.Sorted = true;
                    cbo.ShowDropDown = ShowDropDown.SingleClick;
                    cbo.ImmediatePopup = true;
                    cbo.TextEditStyle = TextEditStyles.HideTextEditor;
                    cbo.Items.Add(StringTable.GetString2(524847));
                    cbo.Items.Add(StringTable.GetString2(536573));
                    // The handler is attached before EditValue is restored from the saved setting,
                    // so restoring it can raise statusBarCboViewType_EditValueChanged. That
                    // handler re-enters LoadViewList, and the nested call passes this guard
                    // because the items now exist.
                    statusBarItems.statusBarCboViewType.EditValueChanged += new EventHandler(statusBarCboViewType_EditValueChanged);
                    statusBarItems.statusBarCboViewType.EditValue = Properties.Settings.Default.ManageKeysViewType;
                }

                RepositoryItemComboBox cboViews = (RepositoryItemComboBox)statusBarItems.statusBarCboViews.Edit;
                string cboViewType = Convert.ToString(statusBarItems.statusBarCboViewType.EditValue);

                // Tag records the view type the name list was last loaded for. If the list is
                // filled and the type matches (ignoring case), nothing is reloaded.
                if (cboViews.Items.Count != 0 && String.Compare(Convert.ToString(cboViews.Tag), cboViewType, true) == 0)
                {
                    return;
                }

                cboViews.Items.Clear();
                // The name-changed handler is detached while items and EditValue are rebuilt, so
                // that filling the combo does not restore layouts one by one. Both the early
                // return and the normal end reattach it.
                statusBarItems.statusBarCboViews.EditValueChanged -= new EventHandler(statusBarCboViews_EditValueChanged);
                cboViews.Sorted = true;
                cboViews.ShowDropDown = ShowDropDown.SingleClick;
                cboViews.ImmediatePopup = true;
                cboViews.TextEditStyle = TextEditStyles.HideTextEditor;

                string viewDir = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(534347));
                // With no views folder there are no saved views, so the name list stays empty.
                if (Directory.Exists(viewDir) == false)
                {
                    statusBarItems.statusBarCboViews.EditValueChanged += new EventHandler(statusBarCboViews_EditValueChanged);
                    return;
                }

                // The file extension and the Tag for the next cache check depend on the view type.
                // Any value other than the second entry added above is treated as the first.
                string viewExt = StringTable.GetString2(534337);
                if (cboViewType == StringTable.GetString2(536573))
                {
                    viewExt = StringTable.GetString2(534342);
                    cboViews.Tag = StringTable.GetString2(536573);
                }
                else
                {
                    cboViews.Tag = StringTable.GetString2(524847);
                }

                string searchPattern = StringTable.GetString2(539719) + viewExt;
                // Only files matching the prefix plus the type's extension are listed, so each
                // type sees its own set of saved views.
                string[] files = Directory.GetFiles(viewDir, searchPattern);
                int i;
                for (i = 0; i < files.Length; i++)
                {
                    cboViews.Items.Add(Path.GetFileNameWithoutExtension(files[i]));
                }

                // The remembered view is selected if its file still exists for this type.
                // Otherwise the first file returned by GetFiles becomes the new remembered view,
                // which need not be the first entry of the sorted combo. With no files the setting
                // is left unchanged, and ApplyViewLayout then finds no file and returns.
                if (File.Exists(Path.Combine(viewDir, Properties.Settings.Default.ManageKeysView) + viewExt))
                {
                    statusBarItems.statusBarCboViews.EditValue = Properties.Settings.Default.ManageKeysView;
                }
                else if (files.Length != 0)
                {
                    string firstView = Path.GetFileNameWithoutExtension(files[0]);
                    Properties.Settings.Default.ManageKeysView = firstView;
                    statusBarItems.statusBarCboViews.EditValue = firstView;
                }

                // Because the name handler is still detached, the layout has to be applied
                // explicitly here.
                ApplyViewLayout(Properties.Settings.Default.ManageKeysView);
                statusBarItems.statusBarCboViews.EditValueChanged += new EventHandler(statusBarCboViews_EditValueChanged);
            }
            catch (System.Exception ex)
            {
                // Errors are logged, not rethrown, so a failed load leaves the form running with
                // whatever list was built so far.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, string.Format(StringTable.GetString2(540141)), 220, StringTable.GetString2(540102));
            }
        }

        /// <summary>
        /// Restores the layout of the active view from the saved view file.
        /// </summary>
        /// <param name="view">View file name without extension.</param>
        private void ApplyViewLayout(string view)
        {
            try
            {
                string viewDir = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(539201));
                string viewFile = Path.Combine(viewDir, view);
                // The same view name maps to different files depending on IsSpecialViewType, so
                // grid and layout variants of one name are stored side by side.
                if (IsSpecialViewType() == true)
                {
                    viewFile = viewFile + StringTable.GetString2(539207);
                }
                else
                {
                    viewFile = viewFile + StringTable.GetString2(539179);
                }

                // A missing file leaves the current layout untouched and does not change the
                // remembered view.
                if (File.Exists(viewFile) == false)
                {
                    return;
                }

                activeView.RestoreLayoutFromXml(viewFile);
                // A second path, with another extension, is built here only for the timestamp
                // check on grid layouts further down.
                viewFile = Path.Combine(viewDir, view) + StringTable.GetString2(539168);
                // The setting is taken from the combo's current value before the combo is set to
                // view. When this runs from the name-changed handler, both are the same name, and
                // setting an equal value does not change it.
                Properties.Settings.Default.ManageKeysView = Convert.ToString(statusBarItems.statusBarCboViews.EditValue);
                statusBarItems.statusBarCboViews.EditValue = view;

                // A layout view needs re-initialising after the restore, and it also restores its
                // detail view. The timestamp check below applies only to grid views.
                if (activeView is LayoutView)
                {
                    InitializeLayoutView();
                    LoadDetailView(view);
                    return;
                }

                // Grid layouts whose companion file was last written before a fixed cutoff get the
                // group panel and auto-filter row switched off. File.GetLastWriteTime returns a
                // very early placeholder time for a missing file, so a view without that file also
                // falls before the cutoff.
                if (File.GetLastWriteTime(viewFile) < new DateTime(2017, 6, 1))
                {
                    gridView.OptionsView.ShowGroupPanel = false;
                    gridView.OptionsView.ShowAutoFilterRow = false;
                }
            }
            catch (System.Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, string.Format(StringTable.GetString2(539161), view), 210, StringTable.GetString2(539137));
            }
        }

        /// <summary>
        /// Restores the layout of the detail view from the saved view file.
        /// </summary>
        /// <param name="view">View file name without extension.</param>
        private void LoadDetailView(string view)
        {
            try
            {
                // The detail layout sits under the user directory and is keyed by the same view
                // name as the main layout, with its own extension.
                string viewFile = Path.Combine(Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(538858)), view);
                viewFile = viewFile + StringTable.GetString2(538735);
                if (File.Exists(viewFile) == false)
                {
                    // Without a detail file, the detail view keeps its current layout.
                    return;
                }

                detailHelper.DetailView.RestoreLayoutFromXml(viewFile);
            }
            catch (System.Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, string.Format(StringTable.GetString2(539117), view), 275, StringTable.GetString2(543450));
            }
        }

        public void statusBarCboViews_EditValueChanged(object sender, EventArgs e)
        {
            // Applies the layout for the newly chosen name. ApplyViewLayout also updates the
            // remembered view.
            ApplyViewLayout(Convert.ToString(statusBarItems.statusBarCboViews.EditValue));
        }

        private bool IsSpecialViewType()
        {
            // This is an exact, case-sensitive match against one fixed string. Any other text,
            // including an empty value, counts as the non-special type.
            if (Convert.ToString(statusBarItems.statusBarCboViewType.EditValue) == StringTable.GetString2(543432))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void statusBarCboViewType_EditValueChanged(object sender, EventArgs e)
        {
            string cboViewType = Convert.ToString(statusBarItems.statusBarCboViewType.EditValue);
            // The type is stored first so that LoadViewList and later sessions read the new
            // choice.
            Properties.Settings.Default.ManageKeysViewType = cboViewType;
            // A case-insensitive match selects the layout view; any other value re-initialises the
            // grid view.
            if (String.Compare(cboViewType, StringTable.GetString2(543437), true) == 0)
            {
                this.InitializeLayoutView();
            }
            else
            {
                this.InitializeGridView();
            }

            // The Tag cache in LoadViewList makes this reload only when the type actually changed.
            this.LoadViewList();
        }

        public void statusBarButtonSaveView_ItemClick(object sender, ItemClickEventArgs e)
        {
            string viewDir = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(543340));
            // The views folder is created on first save, so LoadViewList can find it afterwards.
            if (Directory.Exists(viewDir) == false)
            {
                Directory.CreateDirectory(viewDir);
            }

            string fmt = StringTable.GetString2(543330);
            if (IsSpecialViewType() == true)
            {
                fmt = StringTable.GetString2(543335);
            }

            // This overwrites the file for the currently selected name, with the extension for the
            // current view type.
            string fileToSave = Convert.ToString(statusBarItems.statusBarCboViews.EditValue);
            string fileName1 = Path.Combine(viewDir, fileToSave) + fmt;
            activeView.SaveLayoutToXml(fileName1);
        }

        public void statusBarButtonSaveAsView_ItemClick(object sender, ItemClickEventArgs e)
        {
            PromptNameFrm prompt = default;
            string fmt = default;
            try
            {
                string viewDir = Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(543314));
                if (Directory.Exists(viewDir) == false)
                {
                    Directory.CreateDirectory(viewDir);
                }

                prompt = new PromptNameFrm(StringTable.GetString2(543304), StringTable.GetString2(543303));
                // The name starts empty, and only an OK result continues.
                prompt.Name = string.Empty;
                if (prompt.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                fmt = StringTable.GetString2(543267);
                if (IsSpecialViewType() == true)
                {
                    fmt = StringTable.GetString2(543256);
                }

                string viewFile = Path.Combine(viewDir, prompt.Name) + fmt;
                // Existence is checked before saving, so that overwriting an existing view does
                // not add its name to the combo a second time.
                bool isExist = File.Exists(viewFile);
                activeView.SaveLayoutToXml(viewFile);
                if (isExist == false)
                {
                    ((RepositoryItemComboBox)statusBarItems.statusBarCboViews.Edit).Items.Add(prompt.Name);
                }

                // Setting EditValue to the new name can raise the name-changed handler, which
                // re-applies the layout just saved.
                Properties.Settings.Default.ManageKeysView = prompt.Name;
                statusBarItems.statusBarCboViews.EditValue = prompt.Name;
            }
            catch (System.Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, string.Format(StringTable.GetString2(543250)), 215, StringTable.GetString2(543237));
            }
        }

        public void statusBarCboViewType_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        public void statusBarButtonDeleteView_ItemClick(object sender, ItemClickEventArgs e)
        {
            string viewFile = string.Empty;
            try
            {
                // The file to remove is built from the selected name and a fixed extension.
                // File.Delete does not throw when the file is absent.
                viewFile = Path.Combine(Path.Combine(PelreBex.TelroNex.UserDir, StringTable.GetString2(543533)), Convert.ToString(statusBarItems.statusBarCboViews.EditValue));
                viewFile = viewFile + StringTable.GetString2(543523);
                File.Delete(viewFile);

                RepositoryItemComboBox cboViews = (RepositoryItemComboBox)statusBarItems.statusBarCboViews.Edit;
                // Clearing the items defeats the Tag check in LoadViewList, forcing a full reload
                // from disk and the choice of a new current view.
                cboViews.Items.Clear();
                LoadViewList();
            }
            catch (System.Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, string.Format(StringTable.GetString2(543512), viewFile), 205, StringTable.GetString2(543488));
            }
        }

        public void barBtnLicenseActivate_ItemClick(object sender, ItemClickEventArgs e)
        {
            ResultsFrm resultsFrm = new ResultsFrm();
            QlmLicense myQlmLic = webUtils.DataConnection.GetLicenseObject();
            bool bActivated = false;
            bool bError = false;
            string response = string.Empty;
            string message = null;
            string viewsFilesDir = null;
            string baseAttachmentWebURL = null;
            List<int> ids = null;
            List<GridCellRef> cells = null;

            // GetSelectedRows fills ids with the selected rows; a false result shows a warning and
            // stops.
            if (GetSelectedRows(activeView, true, out ids, out cells) == false)
            {
                MessageBox.Show(this, Properties.Resources.strNoKeySelected, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The owner window is set once for the whole loop.
            webUtils.DataConnection.SetOwnerWindow(this);
            for (int i = 0; i < ids.Count; i++)
            {
                try
                {
                    int id = ids[i];
                    ActivationFrm activationFrm = new ActivationFrm(InitLicenseInfo(myQlmLic, activeView, id), webUtils.DataConnection, QlmServerUtils.QlmApp.productMgr, webUtils.DataConnection.affiliatesMgr);
                    // Cancelling any key's dialog ends the whole handler at once. Results already
                    // gathered for earlier keys are then not shown.
                    if (activationFrm.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }

                    // The key is remembered even if the activation calls below fail.
                    QlmTools.RememberActivationKey(activationFrm.ActivationKey, VendorName);
                    try
                    {
                        // The extended call defines the product and passes the affiliate. If any
                        // of these steps throws, the plain ActivateLicense call runs instead,
                        // without the affiliate, and fills the same response.
                        myQlmLic.DefineProduct(activationFrm.ProductID, activationFrm.ProductName, activationFrm.MajorVersion, activationFrm.MinorVersion, activationFrm.EncryptionKey, string.Empty);
                        myQlmLic.ApplicationVersion = string.Format(StringTable.GetString2(542974), activationFrm.MajorVersion, activationFrm.MinorVersion);
                        myQlmLic.ActivateLicenseEx(string.Empty, activationFrm.ActivationKey, activationFrm.ComputerID, activationFrm.ComputerName, activationFrm.Version, activationFrm.UserData1, activationFrm.AffiliateID, out response);
                    }
                    catch (System.Exception)
                    {
                        myQlmLic.ActivateLicense(string.Empty, activationFrm.ActivationKey, activationFrm.ComputerID, activationFrm.ComputerName, activationFrm.Version, activationFrm.UserData1, out response);
                    }

                    // A license file is written only when a path was given. A product properties
                    // file takes precedence over a plain license file. The plain file overwrites
                    // any existing file and is UTF-8 without a byte order mark. A write error is
                    // shown, but the loop goes on to parse and record the response.
                    if (string.IsNullOrEmpty(activationFrm.LicenseFile) == false)
                    {
                        try
                        {
                            if (activationFrm.GenerateProductPropertiesFile == true)
                            {
                                WriteLicenseFile(activationFrm, myQlmLic);
                            }
                            else if (activationFrm.GenerateLicenseFile == true)
                            {
                                string content = null;
                                myQlmLic.GetLicenseFile(string.Empty, activationFrm.ActivationKey, string.Empty, activationFrm.ComputerID, out content);
                                using (StreamWriter sw = new StreamWriter(activationFrm.LicenseFile, false, new UTF8Encoding(false)))
                                {
                                    sw.Write(content);
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show(this, ex.Message, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    // bError is passed by ref and shared by every iteration, so its value after
                    // the last key decides whether the keys are refreshed below.
                    ResultDataMgr results = QlmLicense.ParseAllResults(response, string.Empty, string.Empty, true, out message, ref bError);
                    resultsFrm.ResultDataMgr.MergeItems(results);
                    bActivated = true;
                }
                catch (System.Exception ex)
                {
                    // Failures still set bActivated, so the results dialog opens and shows this
                    // error entry. response holds whatever the last activation call returned.
                    bActivated = true;
                    string errMsg = string.Format(StringTable.GetString2(542948), ex.Message, response);
                    PelreBex.TelroNex.m_evtLog.WriteInformation(errMsg, 90, StringTable.GetString2(542966));
                    resultsFrm.ResultDataMgr.AddItem(errMsg, ResultData.EItemType.Error);
                }
            }

            // Both the success path and the error path set bActivated, so the warning branch is
            // reached only when the loop ran for no ids.
            if (bActivated == true)
            {
                resultsFrm.ShowDialog(this);
                if (bError == false)
                {
                    RefreshKeys();
                    // Both the key list and the view header are refreshed only when parsing
                    // reported no error.
                    setViewHeaderHtml(viewsFilesDir, baseAttachmentWebURL, ActivateOnline, false);
                }
            }
            else
            {
                MessageBox.Show(this, Properties.Resources.strNoKeySelected, PelreBex.TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion
    }
}
