/*
 * Handles three toolbar actions on the key management form: bulk editing the selected keys on a
 * background worker, creating new keys through the issue wizard, and upgrading selected keys one
 * row at a time. Creating and upgrading follow the same path. Each collects messages into a
 * results form and shows it. On success it shows an info panel, rebuilds the key query, reloads
 * the grid and writes the new keys into the key text box. Bulk edit instead hands the selected
 * rows, the dialog, the license object and the results form to a BulkKeyUpdater, whose handlers do
 * the work and report progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.FluentDesignSystem;

// Added references
using PelreBex;
using QlmUIUtils;
using QlmControls;
using QlmLicenseLib;
using QlmServerUtils;

namespace QlmWeb
{
    /// <summary>
    /// This form manages license keys.
    /// </summary>
    public partial class ManageKeysFrm : DevExpress.XtraBars.FluentDesignSystem.FluentDesignForm
    {
        /// <summary>
        /// This method edits the selected license keys in the background while a progress form is shown.
        /// </summary>
        public void barBtnBulkEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The updater carries the state its worker handlers share: the parent form, the
            // license info and license object, the progress form and the worker itself.
            var bulkUpdater = new BulkKeyUpdater();
            bulkUpdater.ParentForm = this;

            // Create the main results form
            var resultsForm = new ResultsFrm();
            bulkUpdater.licenseInfo = new LicenseInfo();

            // 1. Validate user selection
            List<int> selectedRows = null;
            List<GridCellRef> selectedCells = null;
            // With no usable selection, a warning is shown and the method returns before the
            // license object is fetched or any dialog opens.
            if (!GetSelectedRows(activeView, false, out selectedRows, out selectedCells))
            {
                _ = XtraMessageBox.Show(this, Properties.Resources.strNoKeySelected, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            bulkUpdater.License = webUtils.DataConnection.GetLicenseObject();

            // Show the dialog to get the inputs from the user
            webUtils.DataConnection.SetOwnerWindow(this);
            // The dialog's customer lookup reads the customer cache: it is retrieved (or awaited) first.
            RetrieveCustomers(webUtils.DataConnection, this);
            var bulkDialog = new BulkUpdateFrm(webUtils.DataConnection);
            // Cancelling the dialog returns here, so no progress form or worker is created.
            if (bulkDialog.ShowDialog(this) != DialogResult.OK)
                return;

            // Set start position on the form
            bulkUpdater.progressForm = new QlmProgressFrm();
            // The progress bar gets one step per selected row, so selecting 5 rows gives a maximum
            // of 5.
            bulkUpdater.progressForm.SetMaximum(selectedRows.Count);
            bulkUpdater.progressForm.StartPosition = FormStartPosition.Manual;
            // The progress form opens at the bulk dialog's top-left corner, and the dialog is set
            // as its owner.
            bulkUpdater.progressForm.Location = new Point(bulkDialog.Left, bulkDialog.Top);
            bulkUpdater.progressForm.Owner = bulkDialog;
            bulkUpdater.progressForm.Show();

            var worker = new BackgroundWorker();
            bulkUpdater.worker = worker;
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += bulkUpdater.OnDoWork;
            worker.ProgressChanged += bulkUpdater.OnProgressChanged;
            worker.RunWorkerCompleted += bulkUpdater.OnWorkCompleted;
            // Cancel clicks go to the updater, which holds the worker; the worker accepts
            // cancellation because WorkerSupportsCancellation is set above.
            bulkUpdater.progressForm.CancelClicked += bulkUpdater.OnCancelClicked;

            // OnDoWork receives this array and must read it in this order: rows, dialog, license,
            // results form.
            worker.RunWorkerAsync(new object[] { selectedRows, bulkDialog, bulkUpdater.License, resultsForm });
        }

        public void barBtnCreateTrialKey_ItemClick(object sender, ItemClickEventArgs e) => _ = new CreateTrialKeyFrm().ShowDialog(this);

        /// <summary>
        /// This method retrieves the list of customers while a wait form is shown.
        /// </summary>
        public static void RetrieveCustomers(QlmDataConnection dataConnection, Form parentWindow)
        {
            // Nothing is shown when the cache is already loaded and no retrieval is running.
            // Otherwise the wait form covers either a synchronous refresh of an empty cache or a
            // call to RetrieveCustomers while a retrieval is still in progress.
            if (dataConnection.DsCustomers != null && !dataConnection.IsRetrievingCustomers)
                return;

            // The wait form's top-left corner is placed 123 left and 36 up from the window's
            // centre. For example, a window at 100,100 of size 800x600 gives 377,364.
            var waitScreenPosition = new Point(parentWindow.Left + (parentWindow.Width / 2) - 123, parentWindow.Top + (parentWindow.Height / 2) - 36);
            using (var waitFormManager = new SplashScreenManager(parentWindow, typeof(WaitForm1), true, true, SplashFormStartPosition.Manual, waitScreenPosition))
            {
                try
                {
                    waitFormManager.ShowWaitForm();
                    waitFormManager.SetWaitFormCaption(StringTable.GetString2(547022));
                    if (dataConnection.DsCustomers == null)
                        dataConnection.RefreshCustomerCache(QlmDataConnection.EWaitForProcess.WaitSync);
                    else if (dataConnection.IsRetrievingCustomers)
                        _ = dataConnection.RetrieveCustomers();
                }
                finally
                {
                    // The wait form closes even if the refresh throws, and the exception still
                    // reaches the caller.
                    waitFormManager.CloseWaitForm();
                }
            }
        }

        /// <summary>
        /// This method triggers the license creation wizard to manually generate a new license key.
        /// </summary>
        public void barBtnLicenseCreate_ItemClick(object sender, ItemClickEventArgs e)
        {
            var resultsForm = new ResultsFrm();

            var bShowResults = false;
            var bError = false;
            var bundleID = string.Empty;
            // A negative organization makes UpdateLicenseInfo skip the organization attribute, so
            // the -2 stays in effect unless the wizard supplies a value.
            var organizationID = -2;
            var license = default(QlmLicense);
            var keyString = string.Empty;
            try
            {
                webUtils.DataConnection.SetOwnerWindow(this);

                // Get the licensing wizard
                var issueForm = new IssueLicenseFrm(webUtils, QlmApp.productMgr);
                // Cancelling the wizard returns before anything is created or shown.
                if (issueForm.ShowDialog(this) != DialogResult.OK)
                    return;

                license = webUtils.DataConnection.GetLicenseObject();

                // Get the necessary information
                bundleID = issueForm.BundleID;
                organizationID = issueForm.OrganizationID;
                var webServiceUrl = issueForm.WebServiceUrl;
                Properties.Settings.Default.WebServiceUrl = webServiceUrl;
                var response = string.Empty;

                // The product is defined before the key call, so the keys are issued for the
                // product, version and name chosen in the wizard.
                license.DefineProduct(issueForm.ProductID, issueForm.ProductName, issueForm.MajorVersion, issueForm.MinorVersion, string.Empty, string.Empty);
                try
                {
                    // The extended call can generate several keys at once and writes the server
                    // reply for all of them into response.
                    license.CreateActivationKeyWithExpiryDateEx9(webServiceUrl, issueForm.Email, issueForm.SelectedFeatures, issueForm.NumKeysToGenerate,
                        issueForm.NumSeats, issueForm.FloatingSeats, issueForm.MultipleActivationsKey, issueForm.Version, string.Empty, issueForm.UserData1,
                        issueForm.AffiliateID, issueForm.ExpiryDate, issueForm.ExpiryDuration, issueForm.MaintenancePlanExpiryDate, issueForm.Generic, (ELicenseModel)issueForm.LicenseModel,
                        issueForm.Comment, issueForm.OrderStatus, issueForm.ProductProperties, issueForm.OrderID, out response);
                }
                catch (Exception)
                {
                    // Fallback when the extended call throws: the older call makes one key and
                    // has no floating seats, license model, maintenance plan, order or product
                    // properties, so a key created this way lacks those values.
                    license.CreateActivationKeyWithExpiryDateEx(webServiceUrl, issueForm.Email, issueForm.SelectedFeatures, issueForm.NumSeats,
                        issueForm.MultipleActivationsKey, issueForm.Version, string.Empty, issueForm.UserData1, issueForm.AffiliateID,
                        issueForm.ExpiryDate, issueForm.ExpiryDuration, out response);
                }

                // Add to data grid
                var resultDataMgr = QlmLicense.ParseAllResults(response, string.Empty, string.Empty, out keyString, ref bError);
                // ParseAllResults fills keyString with the created keys and sets bError on
                // failure; its items are then merged into the results form.
                resultsForm.ResultDataMgr.MergeItems(resultDataMgr);
                bShowResults = true;
            }
            catch (Exception ex)
            {
                // After an exception keyString is still empty, so only the results form is shown
                // and no follow-up runs.
                bShowResults = true;
                resultsForm.ResultDataMgr.AddItem(ex.Message, ResultData.EItemType.Error);
                TelroNex.m_evtLog.WriteException(ex, string.Format(StringTable.GetString2(555212), ex.Message), 85, StringTable.GetString2(555153));
            }

            // Show final results
            if (bShowResults)
            {
                _ = resultsForm.ShowDialog(this);
                // Follow-up steps run only when parsing reported no error and returned at least
                // one key.
                if (!bError && !string.IsNullOrEmpty(keyString))
                {
                    var keysText = string.Format(StringTable.GetString2(555120), keyString.Replace(StringTable.GetString2(555022), ""));
                    keysText = keysText.Replace(StringTable.GetString2(555346), "");
                    var separators = new string[] { StringTable.GetString2(625016) };
                    // The formatted key text is cleaned of two markers and split on a separator,
                    // dropping empty pieces, so each entry holds a single key.
                    var keys = keysText.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    var keyCount = keys.Length;
                    var keyPosition = 1;
                    var message = string.Empty;
                    foreach (var key in keys)
                    {
                        message += string.Format(StringTable.GetString2(555332), key);
                        // A separator goes between keys but not after the last one, so 3 keys give
                        // 2 separators.
                        if (keyPosition != keyCount)
                            message += StringTable.GetString2(625003);

                        // Bundle and organization are stored for each key in turn, and the loop
                        // continues whatever this call returns.
                        _ = UpdateLicenseInfo(license, key, bundleID, organizationID, out string updateError);
                        keyPosition++;
                    }
                    ShowInfoPanel(StringTable.GetString2(624376), message, true);

                    string query = null;
                    string filter = null;
                    // The query is rebuilt from the current search value, search field, activation
                    // filters and customer filter, so the grid reloads with the same filtering.
                    BuildKeysQuery(webUtils.DataConnection, GetSearchValue(), GetSearchField(), ActivateOnline, ActivateOffline, CustomerFilter, ref query, ref filter);
                    LoadKeys(query, filter, ActivateOnline, false);
                    // The whole keyString goes to the key box, not the split list.
                    ApplyKeyDetails(keyString);
                }
            }
        }

        /// <summary>
        /// This method stores the bundle and organization of a license key on the server.
        /// </summary>
        private bool UpdateLicenseInfo(QlmLicense license, string activationKey, string bundleID, int organizationID, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (license != null)
            {
                var licenseArguments = string.Empty;
                // Values are wrapped in single quotes inside double quotes. For example, bundle B1
                // with organization 7 gives <licenseArguments  BundleID="'B1'"
                // OrganizationID="'7'"  />.
                if (!string.IsNullOrEmpty(bundleID))
                    licenseArguments = string.Format(" BundleID=\"'{0}'\" ", bundleID);
                // Organization 0 is included; only negative values such as the -2 default are left
                // out.
                if (organizationID >= 0)
                    licenseArguments += string.Format(" OrganizationID=\"'{0}'\" ", organizationID);

                // With neither a bundle nor an organization there is no server call and the result
                // is false, so false means either nothing to store or a failed parse.
                if (!string.IsNullOrEmpty(licenseArguments))
                {
                    licenseArguments = string.Format("<licenseArguments {0} />", licenseArguments);
                    license.UpdateLicenseInfo(string.Empty, activationKey, licenseArguments, out string response);
                    ILicenseInfo licenseInfo = new LicenseInfo();
                    // Only the success flag and errorMessage are returned; the parsed license info
                    // is discarded.
                    return license.ParseResults(response, ref licenseInfo, ref errorMessage);
                }
            }
            return false;
        }

        /// <summary>
        /// This method shows the given keys and resets the bundle and organization selection.
        /// </summary>
        private void ApplyKeyDetails(string data)
        {
            try
            {
                // Resets the organization combo to the index of a fixed item and the bundle combo
                // to a fixed text. Any exception is logged rather than thrown to the caller.
                OrganizationComboBox.SelectedIndex = FindComboItemIndex(StringTable.GetString2(624123), OrganizationComboBox);
                BundleComboBox.Text = StringTable.GetString2(623956);
                KeyTextBox.Text = data;
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, string.Format(StringTable.GetString2(623943), string.Empty), 335, StringTable.GetString2(623873));
            }
        }

        /// <summary>
        /// This method triggers the license upgrade for the selected rows.
        /// </summary>
        public void barBtnLicenseUpgrade_ItemClick(object sender, ItemClickEventArgs e)
        {
            var resultsForm = new ResultsFrm();

            var bShowResults = false;
            var upgradedKeys = string.Empty;
            var bError = false;
            List<int> selectedRows = null;
            List<GridCellRef> selectedCells = null;
            if (!GetSelectedRows(activeView, true, out selectedRows, out selectedCells))
            {
                _ = XtraMessageBox.Show(this, QlmStrings.NoRowSelected, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var license = webUtils.DataConnection.GetLicenseObject();
            // Each row gets its own upgrade dialog; cancelling one skips only that row.
            for (var i = 0; i < selectedRows.Count; i++)
            {
                try
                {
                    var selectedRowIndex = selectedRows[i];
                    // The row's key data is read before the product lookup, because FindProduct
                    // needs its product ID and version.
                    var licenseInfo = InitLicenseInfo(license, activeView, selectedRowIndex);
                    var product = QlmApp.productMgr.FindProduct(licenseInfo.ProductID, licenseInfo.MajorVersion, licenseInfo.MinorVersion);
                    var upgradeFrm = new UpgradeLicenseFrm(webUtils.DataConnection, QlmApp.productMgr, product, licenseInfo);
                    if (upgradeFrm.ShowDialog(this) != DialogResult.OK)
                        continue;

                    var retStr = string.Empty;
                    // Both calls must succeed. Because && short-circuits, AppendKey runs only
                    // after a successful upgrade, and retStr is listed as information or as an
                    // error.
                    if (license.UpgradeLicenseEx(string.Empty, licenseInfo.ActivationKey, upgradeFrm.ProductID,
                        upgradeFrm.MajorVersion, upgradeFrm.MinorVersion, string.Empty, upgradeFrm.Features, upgradeFrm.ExpiryDate, upgradeFrm.ExpiryDuration,
                        upgradeFrm.Comment, out string newKey, out retStr) && AppendKey(ref upgradedKeys, newKey))
                    {
                        resultsForm.ResultDataMgr.AddItem(retStr, ResultData.EItemType.Information);
                    }
                    else
                    {
                        // One failed row sets bError for the whole batch. That suppresses the info
                        // panel and the reload even when other rows were upgraded.
                        bError = true;
                        resultsForm.ResultDataMgr.AddItem(retStr, ResultData.EItemType.Error);
                    }
                    bShowResults = true;
                }
                catch (Exception ex)
                {
                    // An exception in one row is listed and logged, and the loop moves on to the
                    // next row.
                    bShowResults = true;
                    resultsForm.ResultDataMgr.AddItem(ex.Message, ResultData.EItemType.Error);
                    TelroNex.m_evtLog.WriteException(ex, string.Format(StringTable.GetString2(623308), ex.Message), 85, StringTable.GetString2(623264));
                }
            }

            // Show final results
            if (bShowResults)
            {
                _ = resultsForm.ShowDialog(this);
                // Follow-up needs no failures and at least one key collected in upgradedKeys.
                if (!bError && upgradedKeys.Length > 0)
                {
                    var message = string.Format(StringTable.GetString2(630252), upgradedKeys.Replace(StringTable.GetString2(630230), ""));
                    ShowInfoPanel(StringTable.GetString2(630193), message, true);

                    string query = null;
                    string filter = null;
                    BuildKeysQuery(webUtils.DataConnection, GetSearchValue(), GetSearchField(), ActivateOnline, ActivateOffline, CustomerFilter, ref query, ref filter);
                    LoadKeys(query, filter, ActivateOnline, false);
                    ApplyKeyDetails(upgradedKeys);
                }
            }
        }

        /// <summary>
        /// This method returns the expiry date of the license key in the given row.
        /// </summary>
        private DateTime GetRowExpiryDate(List<int> selectedRows, int rowIndex, QlmLicense license)
        {
            // The initial DateTime.Now is always replaced by one of the two branches below.
            var exprDate = DateTime.Now;
            var keyString = GetRowCellText(activeView, rowIndex, StringTable.GetString2(638447));
            // The key is taken from the grid row and looked up through GetLicenseInfo; a null
            // result selects the grid fallback.
            DataRow drKey = GetLicenseInfo(license, keyString);
            // When the key is not found through GetLicenseInfo, the expiry date is read from the
            // grid cell instead of the license row.
            if (drKey == null)
                exprDate = QlmDataSheets.XtraGridUtils.GetDateValue(activeView, rowIndex, StringTable.GetString2(638420));
            else
                exprDate = Convert.ToDateTime(drKey[StringTable.GetString2(638420)]);
            // The date comes from the license row when the key was found, otherwise from the grid
            // cell for the same column.
            return exprDate;
        }
    }
}
