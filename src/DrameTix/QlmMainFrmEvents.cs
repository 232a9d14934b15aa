using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using PelreBex;
using QlmServerUtils;

namespace DrameTix
{
    public partial class QlmMainFrm
    {
        /// <summary>
        /// Opens the key management screen behind a busy indicator, and only when the access check
        /// on qlmWebUtils passes and the data connection check succeeds. Any exception is written to
        /// the event log and not shown to the user.
        /// </summary>
        void HandleManageKeysClick(Object sender, ItemClickEventArgs a)
        {
            string sErrMsg = "";

            try
            {
                if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
                    return;

                // The error text is cleared before the connection check so that a message can only
                // come from that call, which fills it through the ref argument.
                sErrMsg = "";
                ShowForm(manageKeysFrm, true);

                if (dataConnection.ValidateInstalledVersion(true, ref sErrMsg))
                {
                    // Reached only when the connection check returns true; on failure, control
                    // falls through to the error message and the screen is not opened.
                    ActivateChildForm(manageKeysFrm);
                }
                else if (sErrMsg.Length > 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, sErrMsg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }

                // Runs on both the success and failure paths so that the busy state set before the
                // check is always cleared. An exception thrown earlier skips this call.
                UpdateBarItemVisibility(manageKeysFrm, false);
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(11804), 25, StringTable.GetString2(12276));
            }
        }

#if KEYS_ITEM_COMMAND
        // Nothing wires this command and ManageKeysFrm has no item handler for it: left out of the build.
        void HandleKeysItemClick(Object sender, ItemClickEventArgs a)
        {
            Holder386.Invoke(manageKeysFrm, sender, a);
        }
#endif

        void HandleKeysExportClick(Object sender, ItemClickEventArgs a)
        {
            manageKeysFrm.barBtnLicensePrint_ItemClick(sender, a);
        }

#if CUSTOMERS_ITEM_COMMAND
        // Nothing wires this command and CustomersFrm has no item handler for it: left out of the build.
        void HandleCustomersItemClick(Object sender, ItemClickEventArgs a)
        {
            Holder388.Invoke(customersForm, sender, a);
        }
#endif

        void HandleCustomersExportClick(Object sender, ItemClickEventArgs a)
        {
            customersForm.barBtnCustomerPrint_ItemClick(sender, a);
        }

#if CUSTOMERS_IMPORT_COMMAND
        // Nothing wires this command and CustomersFrm has no import: left out of the build.
        void HandleCustomersImportClick(Object sender, ItemClickEventArgs a)
        {
            Holder390.Invoke(customersForm, sender, a);
        }
#endif

#if BACKUP_ITEM_COMMAND
        // Nothing wires this command and BackupRestoreFrm has no item handler for it: left out of the build.
        /// <summary>
        /// Backup has no busy indicator, unlike the other guarded actions; it only needs the access
        /// check.
        /// </summary>
        void HandleBackupItemClick(Object sender, ItemClickEventArgs a)
        {
            if ((qlmWebUtils != null && qlmWebUtils.ConnectionOk))
                Holder391.Invoke(backupRestoreForm, sender, a);
        }
#endif

        void HandleCustomersEditClick(Object sender, ItemClickEventArgs a)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
                return;

            // The customer actions below share one pattern: check access, set the busy state, run
            // the action, clear the busy state. There is no try/finally, so an exception in the
            // action leaves the busy state in place.
            ShowForm(customersForm, true);
            customersForm.barBtnCustomerEdit_ItemClick(sender, a);
            UpdateBarItemVisibility(customersForm, false);
        }

        void HandleCustomersDeleteClick(Object sender, ItemClickEventArgs a)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
                return;

            ShowForm(customersForm, true);
            customersForm.barBtnCustomerDelete_ItemClick(sender, a);
            UpdateBarItemVisibility(customersForm, false);
        }

        void HandleCustomersRefreshClick(Object sender, ItemClickEventArgs a)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
                return;

            ShowForm(customersForm, true);
            customersForm.barBtnCustomerRefresh_ItemClick(sender, a);
            UpdateBarItemVisibility(customersForm, false);
        }

#if CUSTOMERS_FILTER_COMMAND
        // CustomersFrm has no filter command (its search is HandleCustomersSearchClick): left out of the build.
        void HandleCustomersFilterClick(Object sender, ItemClickEventArgs a)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
                return;

            ShowForm(customersForm, true);
            Holder395.Invoke(customersForm, sender, a);
            UpdateBarItemVisibility(customersForm, false);
        }
#endif

        void HandleCustomersSearchClick(Object sender, ItemClickEventArgs a)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
                return;

            ShowForm(customersForm, true);
            customersForm.btnSearch_Click(sender, a);
            UpdateBarItemVisibility(customersForm, false);
        }

        void HandleCustomersPrintClick(Object sender, ItemClickEventArgs a)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
                return;

            ShowForm(customersForm, true);
            customersForm.barBtnCustomerPrint_ItemClick(sender, a);
            UpdateBarItemVisibility(customersForm, false);
        }

        void HandleLicenseItemClick(Object sender, ItemClickEventArgs a)
        {
            // The cast gives null when the sender is not a RibbonControl, and null is passed on as
            // is.
            DevExpress.XtraBars.Ribbon.RibbonControl? ribbon = sender as DevExpress.XtraBars.Ribbon.RibbonControl;

            ShowLicenseForm(ribbon);
            ActivateChildForm(LicenseForm);
            LicenseForm.Activate(sender, a);
        }

        /// <summary>
        /// Save goes only to the key or customer screen when that screen is active; for any other
        /// active form the click does nothing.
        /// </summary>
        void HandleActiveFormSaveClick(Object sender, ItemClickEventArgs a)
        {
            if ((Object)ActiveForm == (Object)manageKeysFrm)
            {
                manageKeysFrm.statusBarButtonSaveView_ItemClick(sender, a);
                return;
            }
#if CUSTOMERS_SAVE_VIEW
            // CustomersFrm keeps no views to save: left out of the build.
            else if ((Object)ActiveForm == (Object)customersForm)
            {
                Holder400.Invoke(customersForm, sender, a);
            }
#endif
        }

        void HandleActiveFormPrintClick(Object sender, ItemClickEventArgs a)
        {
            if ((Object)ActiveForm == (Object)manageKeysFrm)
            {
                manageKeysFrm.barBtnLicensePrint_ItemClick(sender, a);
                return;
            }
            else if ((Object)ActiveForm == (Object)customersForm)
            {
                customersForm.barBtnCustomerPrint_ItemClick(sender, a);
            }
        }

        /// <summary>
        /// Unlike save and print, export first requires the access check to pass.
        /// </summary>
        void HandleActiveFormExportClick(Object sender, ItemClickEventArgs a)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
                return;

            if ((Object)ActiveForm == (Object)manageKeysFrm)
            {
                manageKeysFrm.barBtnLicensePrint_ItemClick(sender, a);
            }
            else if ((Object)ActiveForm == (Object)customersForm)
            {
                customersForm.barBtnCustomerPrint_ItemClick(sender, a);
            }
        }

        void OpenCompanyWebsite(Object sender, ItemClickEventArgs a)
        {
            IsBrowserUtils.BrowserMethods.OpenDefaultBrowserWithUrlParams(TelroNex.COMPANY_URL, "", false, ProcessWindowStyle.Normal, true);
        }

        void HandleHelpRequest(Object sender, ItemClickEventArgs a)
        {
            HelpEventArgs hlp;

            hlp = new HelpEventArgs(new Point(0));
            hlp.Handled = false;
            OnHelpRequested(hlp);
        }

        /// <summary>
        /// The theme setting is read before and after the relaunch. RefreshDisplay runs only when the
        /// setting is unchanged, so the step must stay between the two reads.
        /// </summary>
        void ReloadMainForm(Object sender, ItemClickEventArgs a)
        {
            String sPrevSetting = DrameTix.Properties.Settings.Default.colorTheme;

            new QuickLicenseMgr.PreferencesFrm(this).ShowDialog(this);
            UpdateLoggingOptions();

            if (sPrevSetting == DrameTix.Properties.Settings.Default.colorTheme)
            {
                RefreshDisplay();
            }

            // Reloads the settings from the registry after the relaunch, then updates the ribbon
            // item found by the string-table name from the current context.
            DrameTix.Properties.Settings.Default.Reload();
#if RIBBON_ITEM_FROM_SETTING
            // Which ribbon item (a hidden name) takes which setting is not told by the code: left out of the build.
            Holder263.Invoke(Holder262.Invoke(RibbonItemsAccessor.Invoke(RibbonControl), StringTable.GetString2(11467)), Holder265.Invoke(DrameTix.Properties.Settings.Default));
#endif
        }

#if USER_ROLES
        // The user-role check and the keys admin screen it opens are not in the code (no roles in src): left out of the build.
        void HandleKeysAdminClick(Object sender, ItemClickEventArgs a)
        {
            if (!(qlmWebUtils != null && qlmWebUtils.ConnectionOk))
                return;

            // The role check passes the value 2 together with the user role; if it fails, the user
            // gets an information message and the admin screen is not opened.
            if (SingletonHolder3372.Invoke(UserRoleProvider.Invoke(), 2))
            {
                ShowForm(manageKeysFrm, true);
                Holder410.Invoke(manageKeysFrm, sender, a);
                UpdateBarItemVisibility(manageKeysFrm, false);
            }
            else
            {
                String sMsg = string.Format(StringTable.GetString2(11389));
                DevExpress.XtraEditors.XtraMessageBox.Show(this, sMsg, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

#endif
        /// <summary>
        /// A dark theme gets both the dark small and dark large image sets, and every other
        /// darkness value gets the light sets. The two sets are always switched together.
        /// </summary>
        void ApplyThemeImages()
        {
            if (QlmApp.ThemeDarkness(DrameTix.Properties.Settings.Default.colorTheme) == QlmApp.EThemeDarkness.Dark)
            {
                RibbonControl.Images = darkImages;
                RibbonControl.LargeImages = darkLargeImages;
            }
            else
            {
                RibbonControl.Images = lightImages;
                RibbonControl.LargeImages = lightLargeImages;
            }

            // The key screen may not exist yet when this runs, so its theme is updated only if it
            // is present.
            if (manageKeysFrm != null)
            {
                manageKeysFrm.ColorTheme = DrameTix.Properties.Settings.Default.colorTheme;
            }
        }

        void ShowAboutBox(Object sender, ItemClickEventArgs a)
        {
            Close();
        }

        void ShowSupportDialog(Object sender, ItemClickEventArgs a)
        {
            OnSupportClick(sender, a);
        }
    }
}
