/*
 * Brings the license administration workspace up against one web service profile: it copies saved
 * settings into shared static configuration, loads local stores and profiles, picks a profile by
 * name, falls back to a default profile or an initial setup dialog, and then pings the server.
 * Only when the ping succeeds does UpdateProgress load products, server information, the product
 * synchronization in SynchronizeProducts, scheduled tasks and the dashboard, in that order. State
 * is shared through CurrentWebServiceProfile, DataDirectory, ConnectionOk, profileManager and the
 * status bar, so later steps read what earlier steps set. BuildLicenseInfo and
 * GetNumberOfPortalCALs query a profile's server, and IsFeatureEnabled gates features on the
 * license state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using QlmLicenseLib;
using QlmServerUtils;
using QlmUIUtils;
using PelreBex;

namespace QlmWeb
{
    public partial class QlmWebUtils
    {
        /// <summary>
        /// Configures an admin client with the profile's URL, proxy and credentials, both
        /// encryption keys and the saved locale, but returns null when the profile URL is empty, so
        /// callers must treat null as "no server configured".
        /// </summary>
        internal AdminLicenseClient BuildLicenseInfo(WebServiceProfile wsp)
        {
            AdminLicenseClient client = new AdminLicenseClient();
            client.DefaultWebServiceUrl = wsp.Url;
            QlmDataConnection.SetupProxyServer(client, QlmProxyData.proxyData, wsp.WSCredentials);
            client.AdminEncryptionKey = wsp.AdminEncryptionKey;
            client.CommunicationEncryptionKey = wsp.CommunicationEncryptionKey;
            client.CultureName = Properties.Settings.Default.locale;
            if (wsp.Url.Length == 0)
            {
                return null;
            }
            return client;
        }

        /// <summary>
        /// Returns -1 both when the profile has no URL and when the server call throws, because i
        /// keeps its initial value; any exception is swallowed and the response text is discarded.
        /// </summary>
        public int GetNumberOfPortalCALs(WebServiceProfile wsp)
        {
            string response = null;
            int i = -1;

            AdminLicenseClient client = BuildLicenseInfo(wsp);
            if (client == null)
            {
                return i;
            }
            try
            {
                i = client.GetNumberOfPortalCALs(string.Empty, out response);
            }
            catch
            {
            }
            return i;
        }

        /// <summary>
        /// With validateConnectivity false only settings, local stores and profiles are loaded;
        /// with it true a profile is chosen, pinged, and on success the products and dashboard are
        /// loaded. Exceptions from the last step, LicenseKeyLockManager, are the only ones not
        /// caught here.
        /// </summary>
        public void Initialize(string webServiceProfileName,
            bool showProgress, bool validateConnectivity)
        {
            // Passed by ref to LicenseKeyLockManager at the end of the method, starting false for
            // each call.
            bool portalLimitWarningShown = false;
            TelroNex.m_evtLog.WriteInformation(
                StringTable.GetString2(509007) + webServiceProfileName,
                315, StringTable.GetString2(508937));

            int statusBarProgressValue = 0;

            Properties.Settings settings 
                = Properties.Settings.Default;
            
            // Any exception in this block is logged by the catch below and execution then
            // continues at the status bar step after the finally, so a failure while loading
            // stores or finding the profile still leads to the default profile or setup dialog.
            try
            {
                // Populate the dashboardRecentOrders value from settings
                QlmApp.dashboardRecentOrders
                    = settings.RecentOrders;

                // Populate the dashboardUpcomingRenewals value from settings
                QlmApp.dashboardUpcomingRenewals
                    = settings.UpcomingMaintenanceRenewals;

                // Populate the activeCustomerThreshold value from settings
                QlmApp.activeCustomerThreshold
                    = settings.ActiveUserThreshold;

                // Populate the SQL Settings from config fields
                SqlConfig.dbEngine 
                    = settings.dbEngine;
                SqlConfig.sqlDateFieldFormat 
                    = settings.sqlDateFieldFormat;
                SqlConfig.sqlDateQuote 
                    = settings.sqlDateQuote;
                SqlConfig.sqlDateTimeFormat 
                    = settings.sqlDateTimeFormat;
                SqlConfig.sqlDateValueFormat 
                    = settings.sqlDateValueFormat;

                // The handler is added once per call to Initialize, so calling Initialize more
                // than once registers ApplyProductsFile more than once.
                QlmProductMgr.OnProductsUpdated
                    += new QlmProductMgr.ProductsUpdatedEventHandler(ApplyProductsFile);
                InitializeData();

                // Progress only advances when a status bar exists; the two steps of 5 take it from
                // 0 to 10 here, then 15 and 20 in the blocks below. Without a status bar the value
                // stays 0 and UpdateProgress starts from 0.
                if (StatusBar != null)
                {
                    statusBarProgressValue += 5;
                    StatusBar.statusBarProgress.EditValue
                        = statusBarProgressValue;
                    statusBarProgressValue += 5;
                    StatusBar.statusBarProgress.EditValue
                        = statusBarProgressValue;
                    StatusBar.statusBarProgress.Refresh();
                }

                TelroNex.m_evtLog.WriteInformation(
                    StringTable.GetString2(508933) + webServiceProfileName,
                    320, StringTable.GetString2(508937));

                // Load all local stores
                LoadLocalStores();
                // Profiles must be loaded before any profileManager.Find call below, including the
                // default-profile lookup in the second try block.
                profileManager.Load();
                TelroNex.m_evtLog.WriteInformation(
                    string.Format(StringTable.GetString2(509376)),
                    325, StringTable.GetString2(508937));

                if (StatusBar != null)
                {
                    statusBarProgressValue += 5;
                    StatusBar.statusBarProgress.EditValue
                        = statusBarProgressValue;
                    StatusBar.statusBarProgress.Refresh();
                }

                // Returning here still runs the finally that clears FirstRun, but skips everything
                // after the try: no progress form, no profile choice, no ping and no license key
                // check.
                if (!validateConnectivity)
                {
                    TelroNex.m_evtLog.WriteInformation(
                        string.Format(StringTable.GetString2(509188)),
                        330, StringTable.GetString2(508937));
                    return;
                }
                // A named profile is only looked up when profiles exist and a name was given.
                // Otherwise CurrentWebServiceProfile keeps whatever value it already had, and the
                // fallback branch below decides what to use.
                if (profileManager.WebServiceProfiles != null
                    && profileManager.WebServiceProfiles.Count > 0
                    && webServiceProfileName.Length > 0)
                {
                    // Find can return null, for example for a name that no profile has; the error
                    // is logged and the fallback branch in the next try block then handles the
                    // null profile.
                    CurrentWebServiceProfile = profileManager.Find(webServiceProfileName);
                    if (CurrentWebServiceProfile != null)
                    {
                        // DataDirectory holds the products file path itself, which is why later
                        // code tests it with File.Exists.
                        DataDirectory = CurrentWebServiceProfile.ProductsFile;
                        QlmApp.ProductsFile = CurrentWebServiceProfile.ProductsFile;
                        InitProducts();
                        TelroNex.m_evtLog.WriteInformation(
                            StringTable.GetString2(514422) + webServiceProfileName,
                            335, StringTable.GetString2(508937));
                    }
                    else
                    {
                        TelroNex.m_evtLog.WriteError(
                            StringTable.GetString2(512184)
                                + webServiceProfileName,
                            270, StringTable.GetString2(508937));
                    }
                }
                else
                {
                    // CurrentWebServiceProfile is left unchanged here, so the fallback test below
                    // decides from the name and the existing value.
                    TelroNex.m_evtLog.WriteError(
                        string.Format(StringTable.GetString2(512139)),
                        375, StringTable.GetString2(508937));
                }
            }
            catch (Exception e)
            {
                TelroNex.m_evtLog.WriteException(
                    e, StringTable.GetString2(512047), 69,
                    StringTable.GetString2(508937));
            }
            finally
            {
                // FirstRun is cleared whether or not initialization succeeded, and a failing Save
                // is ignored, so the saved flag may still read true on the next start.
                if (settings.FirstRun)
                {
                    settings.FirstRun = false;
                    try
                    {
                        settings.Save();
                    }
                    catch { }
                }
            }

            if (StatusBar != null)
            {
                statusBarProgressValue += 5;
                StatusBar.statusBarProgress.EditValue
                    = statusBarProgressValue;
                StatusBar.statusBarProgress.Refresh();
            }
            IsUIUtils.ProgressBarFrm progressBarFrm = null;
            string label = string.Empty;
            try
            {
                if (showProgress)
                {
                    // The dialog is anchored a third of the width and a quarter of the height into
                    // the parent; a parent at (100, 50) sized 900 by 600 gives (400, 200).
                    Point formCenter = new Point(
                        parentForm.Location.X + (parentForm.Width / 3),
                        parentForm.Location.Y + (parentForm.Height / 4));
                    progressBarFrm
                        = new IsUIUtils.ProgressBarFrm(parentForm, formCenter,
                            new Size(400, 111),
                            WebResources.InitializingTitle,
                            WebResources.InitializingLabel);
                }
                // An empty or null name takes this branch even when a profile was found earlier,
                // and so does a name that matched no profile.
                if (string.IsNullOrEmpty(webServiceProfileName)
                    || CurrentWebServiceProfile == null)
                {
                    TelroNex.m_evtLog.WriteInformation(
                        string.Format(StringTable.GetString2(512410)),
                        340, StringTable.GetString2(508937));
                    // The default profile is looked up by a fixed name from the string table; if
                    // it exists it is used without showing any dialog.
                    CurrentWebServiceProfile
                        = profileManager.Find(StringTable.GetString2(520051));
                    if (CurrentWebServiceProfile != null)
                    {
                        TelroNex.m_evtLog.WriteInformation(
                            string.Format(StringTable.GetString2(520035)),
                            380, StringTable.GetString2(508937));
                        DataDirectory = CurrentWebServiceProfile.ProductsFile;
                        QlmApp.ProductsFile = CurrentWebServiceProfile.ProductsFile;
                        // validateConnectivity is always true here, since the false case returned
                        // earlier, so the proxy setup always runs on this path, with false as its
                        // second argument where the other two calls pass true.
                        if (validateConnectivity)
                        {
                            InitProxySetup(CurrentWebServiceProfile, false, ref label);
                        }
                    }
                    else
                    {
                        TelroNex.m_evtLog.WriteInformation(
                            string.Format(StringTable.GetString2(516383)),
                            385, StringTable.GetString2(508937));
                        // Shown only when neither the named nor the default profile exists; the
                        // dialog gets profileManager so a profile it creates can be found by the
                        // name it reports.
                        InitialSetupFrm initialSetupFrm
                            = new InitialSetupFrm(this, profileManager);
                        try
                        {
                            DialogResult dialogResult
                                = initialSetupFrm.ShowDialog(parentForm);
                            // Cancelling, choosing no profile, or choosing a name that Find cannot
                            // resolve all switch to offline mode, each with the same argument
                            // false.
                            if (dialogResult == DialogResult.OK)
                            {
                                if (string.IsNullOrEmpty(initialSetupFrm.WebServiceProfile))
                                {
                                    UserOfflineMode(false);
                                }
                                else
                                {
                                    CurrentWebServiceProfile = profileManager.Find(initialSetupFrm.WebServiceProfile);
                                    if (CurrentWebServiceProfile != null)
                                    {
                                        DataDirectory = CurrentWebServiceProfile.ProductsFile;
                                        QlmApp.ProductsFile = CurrentWebServiceProfile.ProductsFile;
                                        InitProxySetup(CurrentWebServiceProfile, true, ref label);
                                    }
                                    else
                                    {
                                        UserOfflineMode(false);
                                    }
                                }
                            }
                            else
                            {
                                UserOfflineMode(false);
                            }
                            initialSetupFrm.Close();
                            Thread.Sleep(10);
                        }
                        finally
                        {
                            // Disposal runs even if ShowDialog or the profile handling throws,
                            // after which the outer catch logs the exception.
                            if (initialSetupFrm != null)
                            {
                                initialSetupFrm.Dispose();
                            }
                        }
                    }
                }
                else
                {
                    if (validateConnectivity)
                    {
                        // A failed proxy setup is only logged; the ping below still runs against
                        // the same profile.
                        if (!InitProxySetup(CurrentWebServiceProfile, true, ref label))
                        {
                            TelroNex.m_evtLog.WriteError(
                                StringTable.GetString2(523890)
                                    + CurrentWebServiceProfile,
                                350, StringTable.GetString2(508937));
                        }
                        else
                        {
                            TelroNex.m_evtLog.WriteInformation(
                                StringTable.GetString2(523966)
                                    + CurrentWebServiceProfile,
                                345, StringTable.GetString2(508937));
                        }
                    }
                }
                // The value logged here is ConnectionOk from before the test, not the result of the
                // test on the next line.
                TelroNex.m_evtLog.WriteInformation(
                    StringTable.GetString2(523832) + CurrentWebServiceProfile + ConnectionOk,
                    360, StringTable.GetString2(508937));
                // CurrentWebServiceProfile is dereferenced here without a null check. On the
                // initial-setup path it can still be null when the dialog is cancelled or the new
                // profile is not found, and the resulting exception is caught by the catch below,
                // so ConnectionOk keeps its previous value.
                ConnectionOk = Ping(CurrentWebServiceProfile, false, out label);
                // The ping result is mirrored into DataConnection so code using the data
                // connection sees the same connectivity state as this class.
                DataConnection.ConnectionOk = ConnectionOk;
                // Data loading runs only after a successful ping; its exceptions are shown to the
                // user in a message box instead of being logged, and ConnectionOk stays true.
                if (ConnectionOk)
                {
                    try
                    {
                        UpdateProgress(statusBarProgressValue, progressBarFrm);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(parentForm, e.Message,
                            TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception e)
            {
                TelroNex.m_evtLog.WriteException(
                    e, StringTable.GetString2(512047), 70,
                    StringTable.GetString2(508937));
            }
            finally
            {
                // The progress form is created only when showProgress is true and is shown only
                // inside UpdateProgress, but it is closed here on every path.
                if (showProgress)
                {
                    if (progressBarFrm != null)
                    {
                        progressBarFrm.Close();
                    }
                }
            }

            // When the server cannot be reached but a profile is chosen, keys are loaded locally
            // and checked by LicenseKeyLockManager; a false result throws out of Initialize, since
            // this code is outside both try blocks.
            if (!ConnectionOk)
            {
                if (CurrentWebServiceProfile != null)
                {
                    KeysMgr.Load();
                    if (!LicenseKeyLockManager(true, ref portalLimitWarningShown))
                    {
                        throw new Exception(StringTable.GetString2(524233)
                            + webServiceProfile.Name);
                    }
                }
            }
        }

        /// <summary>
        /// statusBarProgressValue is passed by value, so the caller's copy does not change;
        /// starting from 20 the status bar shows 25, 30, 35 and 40, while the dialog bar shows 20,
        /// 40, 50 and 60.
        /// </summary>
        private void UpdateProgress(int statusBarProgressValue, IsUIUtils.ProgressBarFrm progressBarFrm)
        {
            int progressBarValue = 0;
            string response = null;
            string serverInfo = null;

            // Unlike Initialize, the value is raised even without a status bar, and the
            // null-conditional Refresh is skipped when there is none.
            statusBarProgressValue += 5;
            if (StatusBar != null) StatusBar.statusBarProgress.EditValue = statusBarProgressValue;
            StatusBar?.statusBarProgress.Refresh();
            if (progressBarFrm != null)
            {
                progressBarFrm.Show();
            }

            // Products, server info and the profile save come first, using
            // CurrentWebServiceProfile, which the successful ping guarantees was usable.
            LoadProducts(CurrentWebServiceProfile.ProductsFile);
            DataConnection.InitServerInfo(CurrentWebServiceProfile);
            profileManager.Save();

            statusBarProgressValue += 5;
            if (StatusBar != null) StatusBar.statusBarProgress.EditValue = statusBarProgressValue;
            StatusBar?.statusBarProgress.Refresh();
            if (progressBarFrm != null)
            {
                progressBarValue += 20;
                progressBarFrm.SetProgress(WebResources.InitializingLabel, progressBarValue);
            }

            // The Uri is built and discarded only to check the profile URL; a malformed or empty
            // URL throws UriFormatException, which the caller shows in its message box, and the
            // remaining steps are skipped.
            new Uri(CurrentWebServiceProfile.Url);

            // When the profile's products file is missing, a file under the user directory is used
            // instead; SynchronizeProducts does nothing if that file is missing too.
            if (!File.Exists(DataDirectory))
            {
                DataDirectory = Path.Combine(TelroNex.UserDir, StringTable.GetString2(467895));
            }

            statusBarProgressValue += 5;
            if (StatusBar != null) StatusBar.statusBarProgress.EditValue = statusBarProgressValue;
            StatusBar?.statusBarProgress.Refresh();
            if (progressBarFrm != null)
            {
                progressBarValue += 20;
                progressBarFrm.SetProgress(WebResources.SynchronizingProducts, progressBarValue);
            }
            SynchronizeProducts();

            statusBarProgressValue += 5;
            if (StatusBar != null) StatusBar.statusBarProgress.EditValue = statusBarProgressValue;
            StatusBar?.statusBarProgress.Refresh();
            if (progressBarFrm != null)
            {
                progressBarValue += 10;
                progressBarFrm.SetProgress(WebResources.LoadingScheduledTasks, progressBarValue);
            }
            // Replaces any previous scheduled tasks manager with a new one owned by the parent
            // form, after product synchronization has finished.
            scheduledTasksMgr
                = new ScheduledTasksMgr(parentForm);

            statusBarProgressValue += 5;
            if (StatusBar != null) StatusBar.statusBarProgress.EditValue = statusBarProgressValue;
            StatusBar?.statusBarProgress.Refresh();
            if (progressBarFrm != null)
            {
                progressBarValue += 10;
                progressBarFrm.SetProgress(WebResources.LoadingDashboard, progressBarValue);
            }
            LoadDashboard();
        }

        /// <summary>
        /// Works on the file at DataDirectory: it loads it, synchronizes with the server, and may
        /// reload and upload once more before reporting the update with the profile's VendorID.
        /// </summary>
        private void SynchronizeProducts()
        {
            Version pricePointUpdate = null;
            ProductsSynchronization productsSynchronization;
            Version localVersion;
            Version minimumVersion;

            if (File.Exists(DataDirectory))
            {
                // The first load passes false and the reload for old files passes true; only the
                // synchronization result decides whether the second load happens.
                QlmApp.productMgr.Load(DataDirectory, false);

                pricePointUpdate = null;
                productsSynchronization
                    = SynchronizeProductsWithServer(
                        ProductsSynchronization.Undefined,
                        true, out pricePointUpdate);

                if (productsSynchronization == ProductsSynchronization.NeedsUpload)
                {
                    localVersion = QlmApp.productMgr.GetProductFileVersion(DataDirectory);
                    // A file of version 2.0 compares below 2.1 and is reloaded; a file of version
                    // 2.1 or 3.0 is not.
                    minimumVersion = new Version(2, 1);
                    // A full reload followed by a second upload only happens for files with no
                    // version or a version older than 2.1, and only when IsServerVersionSupported accepts the
                    // price point update returned by the first upload. The result of the second
                    // upload is ignored.
                    if ((localVersion == null || localVersion < minimumVersion)
                        && IsServerVersionSupported(pricePointUpdate))
                    {
                        QlmApp.productMgr.Load(DataDirectory, true);
                        SynchronizeProductsWithServer(ProductsSynchronization.Undefined,
                            true, out pricePointUpdate);
                    }
                }
                // Runs once per call, whether or not an upload or reload happened, but only when
                // the products file exists.
                QlmProductMgr.ProductsUpdated(DataDirectory, string.Empty,
                    CurrentWebServiceProfile.VendorID, StringTable.GetString2(467125));
            }
        }

        /// <summary>
        /// Checks only two license states; each shows its own message and returns false, and every
        /// other state, including any unknown one, enables the feature.
        /// </summary>
        public bool IsFeatureEnabled()
        {
            string message;

            if (TelroNex.LicenseStatus == TelroNex.ELicenseState.LicenseExpired)
            {
                message = WebResources.LicenseExpiredMessage;
                // The expired case uses a warning icon and the invalid case an exclamation icon,
                // both with the product name as caption and the parent form as owner.
                MessageBox.Show(parentForm, message,
                    TelroNex.PRODUCT_NAME,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (TelroNex.LicenseStatus == TelroNex.ELicenseState.LicenseInvalid)
            {
                string msg = WebResources.LicenseInvalidMessage;
                MessageBox.Show(parentForm, msg,
                    TelroNex.PRODUCT_NAME,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }
    }
}
