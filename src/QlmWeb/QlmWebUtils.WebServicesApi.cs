/*
 * The partial class sends administration requests to a license web service and drives the dialog
 * that edits the active web-service profile. Most request methods build a fresh QlmLicense from a
 * WebServiceProfile through CreateLicense, sometimes wrap it in an AdminLicenseClient, make one
 * server call, and return its boolean result, logging any exception instead of throwing. The Gmail
 * pair writes settings to the server as an XML fragment and reads them back into an object.
 * LoadWebServiceOptions shares CurrentWebServiceProfile, the server manager and application
 * settings with the rest of the class, swapping the profile, reconnecting, reloading products and
 * saving settings when the dialog is confirmed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QlmLicenseLib;
using System.Net.Mail;
using QlmUIUtils;
using QlmServerUtils;
using QlmControls;
using System.Security.Cryptography.X509Certificates;
using DevExpress.XtraEditors;
using System.Text.Json.Serialization;

namespace QlmWeb
{
    public partial class QlmWebUtils
    {
        #region Methods Impl

        /// <summary>
        /// Sends the Gmail settings held in PelreBex.TelroNex.soGmail to the current profile's
        /// server as one XML element holding five items: client ID, client secret, sender email,
        /// the service-account flag and the enabled flag. The result is whatever
        /// SetServerProperties returns. errorMessage is cleared first, so it is assigned before any
        /// call can throw. Unlike the methods below, nothing here catches exceptions.
        /// </summary>
        internal bool ValidateGmailLicense(out string errorMessage)
        {
            IsXmlArgument xmlCfgArg = null;
            errorMessage = string.Empty;
            xmlCfgArg = new IsXmlArgument();
            xmlCfgArg.AddFullElement(StringTable.GetString2(581243));
            new IsXmlItem(StringTable.GetString2(576301), StringTable.GetString2(575712), PelreBex.TelroNex.soGmail.ClientID, StringTable.GetString2(575697)).WriteTo(xmlCfgArg);
            new IsXmlItem(StringTable.GetString2(576301), StringTable.GetString2(581282), PelreBex.TelroNex.soGmail.ClientSecret, StringTable.GetString2(581250)).WriteTo(xmlCfgArg);
            new IsXmlItem(StringTable.GetString2(576301), StringTable.GetString2(581310), PelreBex.TelroNex.soGmail.SenderEmail, StringTable.GetString2(575697)).WriteTo(xmlCfgArg);
            // The service-account setting goes out in its integer form; Convert.ToInt32 maps a
            // boolean true to 1 and false to 0, so the item carries "1" or "0".
            int authMode = Convert.ToInt32(PelreBex.TelroNex.soGmail.UseServiceAccount);
            new IsXmlItem(StringTable.GetString2(576301), StringTable.GetString2(575613), authMode.ToString(), StringTable.GetString2(575587)).WriteTo(xmlCfgArg);
            bool enabled = PelreBex.TelroNex.soGmail.Enabled;
            // Lower-cased so that true is written as "true" rather than bool.ToString's "True".
            new IsXmlItem(StringTable.GetString2(576301), StringTable.GetString2(575548), enabled.ToString().ToLower(), StringTable.GetString2(581332)).WriteTo(xmlCfgArg);
            // Closes the element opened by AddFullElement; the fragment is taken only after this,
            // so it contains all five items.
            xmlCfgArg.EndFullElement();
            return CreateLicense(this.CurrentWebServiceProfile).SetServerProperties(string.Empty, xmlCfgArg.GetStringFragment(), out errorMessage);
        }

        /// <summary>
        /// Reads five server properties, all under the same section key, from the current profile's
        /// server into soGmailApi. Each read overwrites errorMessage, which is then ignored. The
        /// steps share one try block. A failure partway leaves the earlier fields set and the later
        /// ones untouched, and is only logged. Examples are a stored value that names no
        /// ImagesEmbedding member, or send-copy text other than true or false.
        /// </summary>
        internal void ApplyGmailSettings(PelreBex.SoGmailApi soGmailApi)
        {
            string errorMessage = null;
            string imagesEmbedding = null;
            string sendCopy = null;

            try
            {
                QlmLicense qlmData = CreateLicense(this.CurrentWebServiceProfile);
                soGmailApi.SenderName = qlmData.GetServerPropertyEx(string.Empty, StringTable.GetString2(581211), StringTable.GetString2(581161), out errorMessage);
                soGmailApi.SenderEmail = qlmData.GetServerPropertyEx(string.Empty, StringTable.GetString2(581211), StringTable.GetString2(581188), out errorMessage);
                soGmailApi.EmailSubject = qlmData.GetServerPropertyEx(string.Empty, StringTable.GetString2(581211), StringTable.GetString2(581134), out errorMessage);
                imagesEmbedding = qlmData.GetServerPropertyEx(string.Empty, StringTable.GetString2(581211), StringTable.GetString2(581618), out errorMessage);
                // Enum.Parse is case-sensitive here and accepts either an exact member name or a
                // numeric string. A null value throws, which lands in the catch below.
                soGmailApi.ImageHandling = (PelreBex.ImagesEmbedding)Enum.Parse(typeof(PelreBex.ImagesEmbedding), imagesEmbedding);
                sendCopy = qlmData.GetServerPropertyEx(string.Empty, StringTable.GetString2(581211), StringTable.GetString2(581146), out errorMessage);
                // Convert.ToBoolean accepts "true" or "false" in any case and turns null into
                // false. Any other text throws FormatException, so the copy flag keeps its earlier
                // value.
                soGmailApi.SendCopyToSender = Convert.ToBoolean(sendCopy);
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 460, StringTable.GetString2(581592));
            }
        }

        /// <summary>
        /// Does nothing unless parentForm is set. Otherwise it resets the title to the base text
        /// and appends a separator and the profile name when the current profile has a name.
        /// </summary>
        public void SetWindowTitle()
        {
            if (parentForm != null)
            {
                parentForm.Text = StringTable.GetString2(581561);
                // The profile name check goes through CurrentWebServiceProfile while the name
                // and URLs are read from webServiceProfile, so both must refer to the same profile.
                if (!string.IsNullOrEmpty(this.CurrentWebServiceProfile.Name))
                {
                    parentForm.Text = string.Concat(parentForm.Text, StringTable.GetString2(581527), webServiceProfile.Name);
                    if (string.Equals(webServiceProfile.Url, webServiceProfile.Url))
                    {
                        parentForm.Text = parentForm.Text + StringTable.GetString2(581510);
                    }
                }
            }
        }

        #endregion

        #region WebServices API

        /// <summary>
        /// Deletes a portal license key on the profile's server. The caller's returnMsg is passed
        /// on as the inner call's out argument. On an exception the method returns false and
        /// returnMsg may be left unchanged.
        /// </summary>
        public bool ReleasePortalLicense(WebServiceProfile wsp, string portalLicenseKey, ref string returnMsg)
        {
            bool bRet = false;
            try
            {
                AdminLicenseClient qlmData = GetProductMgr(wsp);
                if (qlmData != null)
                {
                    bRet = qlmData.DeletePortalLicenseKey(string.Empty, portalLicenseKey, out returnMsg);
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 290, StringTable.GetString2(581453));
            }
            return bRet;
        }

        /// <summary>
        /// Same pattern as ReleasePortalLicense, but removes a portal CAL. It logs under its own
        /// message.
        /// </summary>
        public bool ReleasePortalCAL(WebServiceProfile wsp, string portalCAL, ref string returnMsg)
        {
            bool bRet = false;
            try
            {
                AdminLicenseClient qlmData = GetProductMgr(wsp);
                if (qlmData != null)
                {
                    bRet = qlmData.RemovePortalCAL(string.Empty, portalCAL, out returnMsg);
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 290, StringTable.GetString2(580808));
            }
            return bRet;
        }

        /// <summary>
        /// Activates a portal license key through a client from BuildLicenseInfo, not
        /// GetProductMgr. The server call fills licenseInfo in place. Returns false when no client
        /// is returned or an exception is logged.
        /// </summary>
        public bool ActivatePortalLicense(WebServiceProfile wsp, string portalLicenseKey, ref ILicenseInfo licenseInfo)
        {
            bool bRet = false;
            try
            {
                // The attempt is logged before anything else, so even a failed or hanging call
                // leaves a record of the key, the server's ActiveUrl and whether the proxy was on.
                PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format("Activating portal license {0}. Server: {1}, ProxyEnabled: {2}", portalLicenseKey, wsp.ActiveUrl, QlmProxyData.proxyData.UseProxy), 400, "QlmWebUtils");
                AdminLicenseClient qlmData = BuildLicenseInfo(wsp);
                if (qlmData != null)
                {
                    bRet = qlmData.ActivatePortalLicenseKey(string.Empty, portalLicenseKey, ref licenseInfo);
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 290, "QlmWebUtils");
            }
            return bRet;
        }

        /// <summary>
        /// Activates an extension license for the given product, version and public key.
        /// licenseInfo is set to null first, so the out value is assigned even if the client is
        /// null or an exception is thrown before the server call.
        /// </summary>
        public bool ActivateExtensionLicense(WebServiceProfile wsp, string activationKey, string extensionName, int productID, int majorVersion, int minorVersion, string publicKey, out ILicenseInfo licenseInfo)
        {
            bool bRet = false;
            licenseInfo = null;
            try
            {
                PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format("Activating extension license {0}. Server: {1}, ProxyEnabled: {2}", activationKey, wsp.ActiveUrl, QlmProxyData.proxyData.UseProxy), 400, "QlmWebUtils");
                AdminLicenseClient qlmData = BuildLicenseInfo(wsp);
                if (qlmData != null)
                {
                    bRet = qlmData.ActivateExtensionLicenseKey(string.Empty, activationKey, extensionName, productID, majorVersion, minorVersion, publicKey, out licenseInfo);
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 290, "QlmWebUtils");
            }
            return bRet;
        }

        /// <summary>
        /// Validation counterpart of ActivateExtensionLicense, with the same shape. The caller sees
        /// null licenseInfo and false whenever the server call is not reached.
        /// </summary>
        public bool ValidateExtensionLicense(WebServiceProfile wsp, string activationKey, string extensionName, int productID, int majorVersion, int minorVersion, string publicKey, out ILicenseInfo licenseInfo)
        {
            bool bRet = false;
            licenseInfo = null;
            try
            {
                PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format("Validating extension license {0}. Server: {1}, ProxyEnabled: {2}", activationKey, wsp.ActiveUrl, QlmProxyData.proxyData.UseProxy), 400, "QlmWebUtils");
                AdminLicenseClient qlmData = BuildLicenseInfo(wsp);
                if (qlmData != null)
                {
                    bRet = qlmData.ValidateExtensionLicenseKey(string.Empty, activationKey, extensionName, productID, majorVersion, minorVersion, publicKey, out licenseInfo);
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 290, "QlmWebUtils");
            }
            return bRet;
        }

        /// <summary>
        /// Builds a new, separate QlmLicense on every call. It copies the profile's wsp.Url, both
        /// encryption keys and the saved UI language, sets Timeout to -1, and applies the shared
        /// proxy data with the profile's credentials as the last step.
        /// </summary>
        private QlmLicense CreateLicense(WebServiceProfile wsp)
        {
            QlmLicense qlmLicense = new QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
            qlmLicense.DefaultWebServiceUrl = wsp.Url;
            qlmLicense.CommunicationEncryptionKey = wsp.CommunicationEncryptionKey;
            qlmLicense.AdminEncryptionKey = wsp.AdminEncryptionKey;
            qlmLicense.CultureName = Properties.Settings.Default.Language;
            qlmLicense.Timeout = -1;
            global::QlmUIUtils.QlmDataConnection.SetupProxyServer(qlmLicense, QlmProxyData.proxyData, wsp.WSCredentials);
            return qlmLicense;
        }
        /// <summary>
        /// The administration client for the profile's server, set up as CreateLicense does.
        /// </summary>
        internal AdminLicenseClient GetProductMgr(WebServiceProfile wsp)
        {
            return new AdminLicenseClient(CreateLicense(wsp));
        }

        /// <summary>
        /// Reads the server's own license information and checks its activation key locally with a
        /// user-defined binding. The key counts as valid when the check passes or when it reports
        /// the key as locked. Returns false if an exception is logged.
        /// </summary>
        public bool ValidateServerLicense(WebServiceProfile wsp, string portalLicenseKey, bool replaceServerKey, ref string returnMsg)
        {
            bool bRet = false;
            try
            {
                QlmLicense qlmData = CreateLicense(wsp);
                string workingDir = string.Empty;
                // The working directory is ISCrypt's own when it is already set; otherwise it is
                // the folder containing this assembly.
                if (!string.IsNullOrEmpty(ISCrypt.GetWorkingDir()))
                    workingDir = ISCrypt.GetWorkingDir();
                else
                    workingDir = Path.GetDirectoryName(typeof(QlmWebUtils).Assembly.Location);
                // ISCrypt is initialized with the profile's admin encryption key before the server
                // is queried and the key is checked.
                ISCrypt.Initialize(workingDir, wsp.AdminEncryptionKey);

                string userName = string.Empty;
                string email = string.Empty;
                DateTime activationDate = DateTime.MinValue;
                DateTime expirationDate = DateTime.MinValue;
                string activationKey = string.Empty;
                string computerKey = string.Empty;
                string orderID = string.Empty;
                string activationkeys = string.Empty;
                // The values are passed by ref and start empty or at DateTime.MinValue. Any the
                // server leaves unassigned keep those defaults. Only activationKey is used
                // afterwards.
                qlmData.GetServerLicenseInfo(string.Empty, ref userName, ref email, ref activationDate, ref expirationDate, ref activationKey, ref computerKey, ref orderID, ref activationkeys);

                QLM.Internal.LicenseCheck licenseCheck = new QLM.Internal.LicenseCheck();
                bool locked = false;
                string publicKeyBase64 = string.Empty;
                bRet = Utilities.IsValidLicenseKey(licenseCheck, activationKey, string.Empty, ref publicKeyBase64, ELicenseBinding.UserDefined, ref locked, ref returnMsg);
                // A locked key is accepted. For example, if IsValidLicenseKey returns false with
                // locked true, the method returns true, and returnMsg keeps whatever the check
                // wrote.
                if (!bRet && locked)
                    bRet = true;
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 290, StringTable.GetString2(580785));
            }
            return bRet;
        }
        /// <summary>
        /// Ensures the server holds the requested portal CAL keys, activating them only when
        /// needed. Activation is skipped when the server already has keys and either replacement
        /// was not requested or the stored keys equal the requested ones, ignoring case. The
        /// working-directory and ISCrypt setup mirror ValidateServerLicense.
        /// </summary>
        public bool ActivatePortalCALs(WebServiceProfile wsp, string portalLicenseKeys, bool replaceServerKey, ref string returnMsg)
        {
            bool bRet = false;
            try
            {
                AdminLicenseClient qlmData = GetProductMgr(wsp);
                if (qlmData == null)
                    return false;

                string workingDir = string.Empty;
                if (!string.IsNullOrEmpty(ISCrypt.GetWorkingDir()))
                    workingDir = ISCrypt.GetWorkingDir();
                else
                    workingDir = Path.GetDirectoryName(typeof(QlmWebUtils).Assembly.Location);
                ISCrypt.Initialize(workingDir, wsp.AdminEncryptionKey);

                string userName = string.Empty;
                string email = string.Empty;
                DateTime activationDate = DateTime.MinValue;
                DateTime expirationDate = DateTime.MinValue;
                string activationKey = string.Empty;
                string computerKey = string.Empty;
                string orderID = string.Empty;
                string activationkeys = string.Empty;
                qlmData.GetServerLicenseInfo(string.Empty, ref userName, ref email, ref activationDate, ref expirationDate, ref activationKey, ref computerKey, ref orderID, ref activationkeys);

                // Worked cases: stored "ABC", replace true, requested "abc" compares equal, so
                // there is no server call and the result is true. Stored "ABC", replace true,
                // requested "XYZ" activates. Empty stored keys always activate, whatever the flag.
                if (!string.IsNullOrEmpty(activationkeys) && (!replaceServerKey || string.Compare(activationkeys, portalLicenseKeys, true) == 0))
                {
                    bRet = true;
                }
                else
                {
                    ILicenseInfo licenseInfo = new LicenseInfo();
                    bRet = qlmData.ActivatePortalCALs(string.Empty, portalLicenseKeys, ref licenseInfo);
                    // On a failed activation the message comes from the LicenseInfo the server
                    // call filled.
                    if (!bRet)
                        returnMsg = licenseInfo.ErrorMessage;
                }

                // Every success, whether activation was skipped or performed, ends with the same
                // fixed message and replaces any earlier text.
                if (bRet)
                    returnMsg = string.Format(StringTable.GetString2(580708));
            }
            catch (Exception ex)
            {
                // An exception returns false and is logged with event id 310. returnMsg may hold a
                // message from before the failure.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 310, StringTable.GetString2(580626));
            }
            return bRet;
        }

        /// <summary>
        /// Shows the web-service options dialog and applies its result. The return value is true on
        /// every path; whether the caller should reload is signalled through refreshData. Cancel
        /// restores the profile reference held before the dialog opened. Exceptions are logged with
        /// id 280.
        /// </summary>
        public bool LoadWebServiceOptions(bool topMost, out bool refreshData)
        {
            WebServiceProfile originalWsp = null;
            bool settingsChanged = false;
            bool bRet = true;
            refreshData = false;
            try
            {
                OptionsWebServiceFrm webOptions = new OptionsWebServiceFrm(parentForm, this);
                webOptions.TopMost = topMost;
                // Kept both to compare against the dialog's values and to restore on cancel.
                originalWsp = this.CurrentWebServiceProfile;
                if (webOptions.ShowDialog(parentForm) == DialogResult.OK)
                {
                    settingsChanged = webOptions.GetPortalLicenseSettingsChanged();
                    // A portal change is a case-insensitive difference in either the portal
                    // license key or the URL. A URL that differs only in letter case does not
                    // count.
                    bool portalLicChanged = ((string.Compare(originalWsp.PortalLicenseKey, webOptions.GetPortalLicense(), true) != 0)
                                             || (string.Compare(originalWsp.Url, webOptions.GetUrl(), true) != 0));
                    if (portalLicChanged)
                        webOptions.GetWebServiceProfileData().UsePrimarySite = true;

                    // A different data directory (compared ignoring case) or a portal change first
                    // synchronizes products with the server. It then repoints the product manager,
                    // the app's data path and the saved setting, and refreshes the customer cache
                    // without waiting.
                    if (string.Compare(webOptions.GetDataDirectory(), DataDirectory, true) != 0 | portalLicChanged)
                    {
                        Version dbVersion = null;
                        this.SynchronizeProductsWithServer(ProductsSynchronization.Undefined, true, out dbVersion);
                        QlmApp.productMgr.SetDataPath(webOptions.GetDataDirectory());
                        Properties.Settings settings = Properties.Settings.Default;
                        string dataDirectory = webOptions.GetDataDirectory();
                        QlmApp.DataPath = dataDirectory;
                        settings.DataDirectory = dataDirectory;
                        dataConnection.RefreshCustomerCache(QlmDataConnection.EWaitForProcess.DoNotWait);
                        settingsChanged = true;
                    }

                    // Settings are also marked changed when there is no current profile, or when
                    // both profiles have SQL settings with the same dbEngine.
                    if (this.CurrentWebServiceProfile == null
                        || (webOptions.GetWebServiceProfileData().SQLSettings != null
                            && this.CurrentWebServiceProfile.SQLSettings != null
                            && webOptions.GetWebServiceProfileData().SQLSettings.dbEngine == this.CurrentWebServiceProfile.SQLSettings.dbEngine))
                    {
                        settingsChanged = true;
                    }

                    // An existing profile is updated here; the else branch handles the first
                    // profile ever set.
                    if (this.CurrentWebServiceProfile != null)
                    {
                        if (portalLicChanged)
                        {
                            // The new profile is set before its key, portal URL and server value
                            // are written, because those writes go through
                            // CurrentWebServiceProfile and would otherwise land on the old
                            // profile.
                            this.CurrentWebServiceProfile = webOptions.GetWebServiceProfileData();
                            settingsChanged = true;
                            this.CurrentWebServiceProfile.PortalLicenseKey = webOptions.GetPortalLicense();
                            this.CurrentWebServiceProfile.CustomerPortalAPIUrl = webOptions.GetPortalServerUrl();
                            // A server manager is created only when none exists; otherwise the
                            // existing one is reused for the new profile.
                            if (this.GetServerManager() == null)
                                this.SetServerManager(this.CurrentWebServiceProfile.CreateServerManager(QlmProxyData.proxyData));
                            string errorMessage = string.Empty;
                            string connectError = string.Empty;
                            // Initialize and Refresh run only after a successful connection. Both
                            // error texts are discarded.
                            if (this.ConnectToServer(this.CurrentWebServiceProfile, true, ref connectError))
                            {
                                this.GetServerManager().Initialize(true, ref errorMessage);
                                this.GetServerManager().Refresh(true, ref errorMessage);
                            }
                        }
                        else
                            this.CurrentWebServiceProfile = webOptions.GetWebServiceProfileData();

                        // A different active profile name, compared ignoring case, is saved and
                        // triggers loading that profile's products file.
                        if (string.Compare(Properties.Settings.Default.ActiveProfile, webOptions.GetActiveProfile(), true) != 0)
                        {
                            Properties.Settings.Default.ActiveProfile = webOptions.GetActiveProfile();
                            this.LoadProducts(this.CurrentWebServiceProfile.ProductsFile);
                        }
                        // Scheduled tasks are reloaded for the profile's name whenever a non-blank
                        // portal license was entered, changed or not.
                        if (!string.IsNullOrWhiteSpace(webOptions.GetPortalLicense()))
                            scheduledTasksMgr.Load(this.CurrentWebServiceProfile.Name, ScheduledTask.ActionType.UI);
                        // Settings are written to disk only when something was marked changed.
                        if (settingsChanged)
                        {
                            Properties.Settings.Default.Save();
                            refreshData = true;
                        }
                    }
                    else
                    {
                        // With no previous profile, the dialog's profile is adopted
                        // unconditionally, connected and reloaded. It becomes the active profile
                        // and its products are loaded. Settings are not saved on this path.
                        this.CurrentWebServiceProfile = webOptions.GetWebServiceProfileData();
                        refreshData = true;
                        if (this.GetServerManager() == null)
                            this.SetServerManager(this.CurrentWebServiceProfile.CreateServerManager(QlmProxyData.proxyData));
                        string connectError = string.Empty;
                        if (this.ConnectToServer(this.CurrentWebServiceProfile, true, ref connectError))
                        {
                            string errorMessage = string.Empty;
                            this.GetServerManager().Reload(true, ref errorMessage);
                        }
                        Properties.Settings.Default.ActiveProfile = webOptions.GetActiveProfile();
                        this.LoadProducts(this.CurrentWebServiceProfile.ProductsFile);
                    }
                    // Every confirmed dialog ends with a UI refresh and refreshData set to true.
                    this.RefreshUI();
                    refreshData = true;
                }
                else
                    this.CurrentWebServiceProfile = originalWsp;
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 280, StringTable.GetString2(580575));
            }
            return bRet;
        }

        /// <summary>
        /// Loads both query sets and checks whether every source query name already exists in the
        /// target, stopping at the first missing one. If any is missing, the whole set is merged
        /// with two command values. If all names are present, nothing is merged, even if their
        /// definitions differ. An empty source merges nothing. Failures are logged together with
        /// both inputs.
        /// </summary>
        private void SyncQueries(string srcQueries, string tgtQueries)
        {
            try
            {
                IsQueriesMgr srcQueriesMgr = new IsQueriesMgr(null);
                srcQueriesMgr.LoadQueries(srcQueries);
                IsQueriesMgr tgtQueriesMgr = new IsQueriesMgr(null);
                tgtQueriesMgr.LoadQueries(tgtQueries);
                //
                // Iterate each query in the source manager.
                //
                bool foundAllSrcQueries = true;
                foreach (IsQuery queryItem in srcQueriesMgr.Queries)
                {
                    if (!tgtQueriesMgr.QueryExists(queryItem.Name))
                    {
                        foundAllSrcQueries = false;
                        break;
                    }
                }
                //
                // If all source queries are not found in the target manager, then bulk update the target queries
                //
                if (!foundAllSrcQueries)
                {
                    string[] cmdValues = { StringTable.GetString2(579899), StringTable.GetString2(579299) };
                    // MergeQueries is static and takes the raw source and target values again, not
                    // the managers loaded above.
                    IsQueriesMgr.MergeQueries(srcQueries, tgtQueries, cmdValues);
                }
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, string.Format(StringTable.GetString2(579265), srcQueries, tgtQueries), 395, StringTable.GetString2(579209));
            }
        }
        #endregion
    }
}
