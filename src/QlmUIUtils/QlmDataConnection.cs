/*
 * Wraps one server connection, given by a WebServiceProfile and proxy data, for the console UI. It
 * builds license client objects set up with the profile's URL, encryption keys, proxy and
 * credentials. It uses them to fill in-memory caches of affiliates, organizations, vendors, user
 * accounts and customers, and to run server commands such as field schemas, queries, email
 * template transfer, database upgrade or repair, and version and licence checks. Assigning a
 * different profile object to CurrentWebServiceProfile reloads server info and force-refreshes
 * four of the caches. Customers load either on the calling thread or on a background worker, with
 * customersRetrieved, customersRetrievedEvent and the worker's IsBusy tracking that load.
 */
using System;
using System.Data;
using System.Linq;
using QlmLicenseLib;
using QlmServerUtils;
using System.Threading;
using System.ComponentModel;
using System.IO;
using DevExpress.XtraEditors;
using QlmControls;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid;
using BaseUI;


namespace QlmUIUtils
{
    /// <summary>
    /// One instance per connected server. The fields customers, customersRetrieved and
    /// customersRetrievedEvent are read and written both by the calling thread and by the customers
    /// worker's DoWork thread, with no locks.
    /// </summary>
    public class QlmDataConnection
    {
        private const string LogSource = nameof(QlmDataConnection);
        /// <summary>
        /// Chosen by callers of RefreshCustomerCache. WaitSync loads customers on the calling
        /// thread. WaitAsync starts the worker and blocks for up to five minutes on
        /// customersRetrievedEvent. DoNotWait starts the worker and returns at once.
        /// </summary>
        public enum EWaitForProcess
        {
            WaitSync, WaitAsync, DoNotWait
        }

        /// <summary>
        /// The Initialize* methods replace these managers with new instances on each reload, so a
        /// caller that kept an older reference still sees the older list.
        /// </summary>
        public IsQueriesMgr queriesMgr;
        public QlmUserGroupMgr affiliatesMgr;
        public QlmOrganizationMgr orgMgr;
        public QlmVendorsMgr vendorsMgr;
        public QlmUserAccountsMgr userAccountsMgr;

        /// <summary>
        /// Set by the constructor directly and by the CurrentWebServiceProfile setter; only the
        /// setter triggers a reload of server info and caches.
        /// </summary>
        private QlmServerUtils.WebServiceProfile currentWsp;
        /// <summary>
        /// Starts false and changes only through ConnectionOk. Every Initialize* method and
        /// GetDashboardLicenseInfo return early while it is false.
        /// </summary>
        private bool connectionOk;
        /// <summary>
        /// Used by GetFieldList, the email template methods, RepairActivationIconsistencies,
        /// UpgradeDatabase and DownloadProducts. GetLicenseObject and ExecuteQuery use the static
        /// QlmProxyData.proxyData instead.
        /// </summary>
        private QlmLicenseLib.QlmProxyData currentProxyData;
        /// <summary>
        /// Cached customers DataSet. RefreshCustomerCache sets it to null before each reload, so
        /// null means not loaded yet, loading, or a load that failed.
        /// </summary>
        private DataSet customers;
        /// <summary>
        /// Recreated by InitializeCustomersWorker when a previous run did not finish within
        /// DefaultLoadCustomersTimeout.
        /// </summary>
        private AbortableBackgroundWorker customersWorker;
        /// <summary>
        /// Milliseconds, so 60000 is one minute. Used for the busy-worker wait in
        /// RefreshCustomerCache and restored to loadCustomersTimeout after each worker run.
        /// </summary>
        private const int DefaultLoadCustomersTimeout = 60000;
        /// <summary>
        /// Non-null only while a WaitAsync call of RefreshCustomerCache is blocked on it. While it
        /// is set, any further RefreshCustomerCache call returns without starting a load.
        /// </summary>
        private System.Threading.AutoResetEvent customersRetrievedEvent;
        /// <summary>
        /// True when no worker load is running. CustomersWorker_DoWork sets it false on the worker
        /// thread and back to true in its finally block.
        /// </summary>
        private bool customersRetrieved = true;
        /// <summary>
        /// Polling limit for RetrieveCustomers, in milliseconds. RefreshCustomerCache raises it to
        /// 300000 for WaitAsync, and the completion handler resets it to the default.
        /// </summary>
        private int loadCustomersTimeout = DefaultLoadCustomersTimeout;
        /// <summary>
        /// Starts as an empty DbInfo rather than null, so the freshness checks can read it before
        /// InitServerInfo has reached the server.
        /// </summary>
        private QlmLicenseLib.DbInfo serverInfo = new QlmLicenseLib.DbInfo();
        /// <summary>
        /// Local time (DateTime.Now) of the last customers download. MinValue until the first
        /// download.
        /// </summary>
        private DateTime lastCustomersUpdate = DateTime.MinValue;

        /// <summary>
        /// Connect to the server using given user credentials.
        /// </summary>
        /// <param name="wsp">Selected server profile</param>
        public QlmDataConnection(WebServiceProfile wsp, QlmProxyData proxyData)
        {
            // Receives the responses of the two Initialize calls below; it is not used afterwards.
            string errorMessage = string.Empty;
            try
            {
                // Information entry for the start of construction, with event id 115.
                PelreBex.TelroNex.m_evtLog.WriteInformation("QlmDataConnection::QlmDataConnection", 115, LogSource);
                // Must come first, because IsRetrievingCustomers and RefreshCustomerCache
                // dereference customersWorker even when the rest of the constructor fails.
                InitializeCustomersWorker();
                // Assigned to the field, not through the property, so construction does not
                // trigger the setter's reload of server info and caches.
                currentWsp = wsp;
                currentProxyData = proxyData;
                // With no profile, the queries manager is built without SQL date settings and no
                // cache is touched.
                if(wsp != null)
                {
                    // The query manager takes its date quoting, date and time formats and database
                    // engine from the profile's SQL settings.
                    queriesMgr = new IsQueriesMgr(null, wsp.SQLSettings.sqlDateQuote,
                        wsp.SQLSettings.sqlDateFieldFormat,
                        wsp.SQLSettings.sqlDateTimeFormat,
                        wsp.SQLSettings.sqlDateValueFormat,
                        wsp.SQLSettings.dbEngine);
                    // connectionOk is still false at this point, so both calls only log and return
                    // false; the caches are filled by later calls made after ConnectionOk is set.
                    InitializeAffiliates(false, ref errorMessage);
                    InitializeOrganizations(false, ref errorMessage);
                }
                else
                {
                    queriesMgr = new IsQueriesMgr(null);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so the object can exist with queriesMgr
                // still null if the failure came before that assignment.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, LogSource, 110, LogSource);
            }
        }

        /// <summary>
        /// Wires both worker events. Called from the constructor and again after a timed-out worker
        /// is aborted and disposed, so each new worker gets the same handlers.
        /// </summary>
        private void InitializeCustomersWorker()
        {
            customersWorker = new AbortableBackgroundWorker();
            customersWorker.RunWorkerCompleted += CustomersWorker_RunWorkerCompleted;
            customersWorker.DoWork += CustomersWorker_DoWork;
            return;
        }

        /// <summary>
        /// Load common informtion related to currently connected server.
        /// </summary>
        /// <param name="wsp"></param>
        public void InitServerInfo(WebServiceProfile wsp)
        {
            // Any failure leaves the previous serverInfo in place, including the
            // NullReferenceException from a null wsp.
            try
            {
                // Builds its client from CurrentWebServiceProfile but queries wsp.Url. The setter
                // assigns currentWsp before calling here, so both refer to the same profile in
                // that path.
                QlmLicenseLib.QlmLicense licenseObject = GetLicenseObject();
                // A null reply keeps the old serverInfo, so serverInfo is never set to null here.
                serverInfo = licenseObject.GetServerInfoEx5(wsp.Url) ?? serverInfo;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Initialize Affiliates cache so that we can use GetCmdLineAffiliate() anytime without accessing the server.
        /// This function can/should be called at start-up.
        /// </summary>
        /// <param name="force">whether or not a force download of central affiliates must be done</param>
        /// <param name="response"></param>
        /// <returns>True il all is well, otherwise False</returns>
        public bool InitializeAffiliates(bool force, ref string response)
        {
            // Stays false unless loading the downloaded XML succeeds. A download failure is
            // reported only through response.
            bool ok = false;
            response = string.Empty;

            // Nothing is downloaded until a caller has set ConnectionOk to true.
            if (!ConnectionOk) {
                PelreBex.TelroNex.m_evtLog.WriteInformation("Not initializing QlmUsersAffiliates because Connection is not Ok.", 140, LogSource);
                return false;
            }

            // The cache is kept only when the call is not forced, serverInfo and affiliatesMgr
            // exist, UserGroups holds at least one entry, and isOutOfDate(LastUpdate,
            // LastAffiliatesUpdate) returns true. An empty or missing list always leads to a
            // download.
            if(!force)
            {
                if(serverInfo != null)
                {
                    // we should have affiliates management list because server info was found
                    if(affiliatesMgr != null)
                    {
                        // check if we have a cache
                        if(affiliatesMgr.UserGroups != null)
                        {
                            if(affiliatesMgr.UserGroups.Count > 0)
                            {
                                // we have some affiliate so check if they are up to date
                                if(QlmOrganizationMgr.isOutOfDate(affiliatesMgr.LastUpdate, serverInfo.LastAffiliatesUpdate))
                                {
                                    PelreBex.TelroNex.m_evtLog.WriteInformation("Not initializing QlmUsersAffiliates because there is nothing to update.", 120, LogSource);
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            // UTC ticks make the temporary file name differ between calls; two string-table parts
            // are appended after the tick count.
            System.DateTime now = DateTime.UtcNow;
            long ticks = now.Ticks;
            string fileName = string.Concat(ticks.ToString(), StringTable.GetString2(350838), StringTable.GetString2(350817));

            // The temporary file lives in TelroNex.UserDir and is removed in the finally block.
            string downloadFileName = Path.Combine(PelreBex.TelroNex.UserDir, fileName);
            try
            {
                // The old manager is replaced before the download. If anything below throws,
                // affiliatesMgr is left as this new, empty manager.
                affiliatesMgr = new QlmUserGroupMgr(null);
                QlmLicenseLib.QlmLicense license = GetLicenseObject();
                DateTime serverModified = DateTime.MinValue;
                String affiliatesData = string.Empty;
                // Fills affiliatesData and serverModified by reference and response as an out
                // value; serverModified is not used afterwards.
                license.DownloadAffiliates(CurrentWebServiceProfile.Url, ref serverModified, ref affiliatesData, out response);
                // setup affiliates
                affiliatesMgr.SaveToXml(downloadFileName, affiliatesData);
                ok = affiliatesMgr.LoadFromXml(downloadFileName);
            }
            catch (Exception ex)
            {
                // The exception text is appended to whatever the server response already held.
                response = response + ex.Message;
                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(350791), 5, LogSource);
            }
            finally
            {
                // so that it will be deleted and not present a problem later
                if (File.Exists(downloadFileName))
                {
                    // Errors while deleting the temporary file are ignored, so a file still locked
                    // is left behind.
                    try
                    {
                        File.Delete(downloadFileName);
                    }
                    catch
                    {
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// Initialize organizations cache so that we can use getOrganizations() anytime without accessing the server.
        /// This function can/should be called at start-up.
        /// </summary>
        /// <param name="force">whether or not a force download of central organizations must be done</param>
        /// <param name="response"></param>
        /// <returns>True il all is well, otherwise False</returns>
        public bool InitializeOrganizations(bool force, ref string response)
        {
            // As in InitializeAffiliates, true is returned only when parsing the downloaded
            // content succeeds.
            bool ok = false;
            response = string.Empty;
			
            // Gated on ConnectionOk like the other Initialize methods; the log text reused here
            // names affiliates.
            if (!ConnectionOk) {
                PelreBex.TelroNex.m_evtLog.WriteInformation("Not initializing QlmUsersAffiliates because Connection is not Ok.", 140, LogSource);
                return false;
            }
			
            // Same rule as for affiliates: a non-forced call keeps a non-empty organizations list
            // when isOutOfDate(LastUpdate, LastOrganizationsUpdate) returns true.
            if(!force)
            {
                if(orgMgr != null)
                {
                    if(serverInfo != null)
                    {
                        // check if we have a cache
                        if(orgMgr.Organizations != null)
                        {
                            if(orgMgr.Organizations.Count > 0)
                            {
                                // we have some organizations so check if they are up to date
                                if(QlmOrganizationMgr.isOutOfDate(orgMgr.LastUpdate, serverInfo.LastOrganizationsUpdate))
                                {
                                    PelreBex.TelroNex.m_evtLog.WriteInformation("Not initializing Affiliates because there is nothing to update.", 120, LogSource);
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            System.DateTime now = DateTime.UtcNow;
            long ticks = now.Ticks;
            // A temporary name is built as for affiliates, but the organizations are parsed
            // straight from the downloaded string. The finally block deletes a file of that name
            // only if one exists.
            string fileName = string.Concat(ticks.ToString(), StringTable.GetString2(350338), StringTable.GetString2(350343));

            string downloadFileName = Path.Combine(PelreBex.TelroNex.UserDir, fileName);
            try
            {
                // A new manager replaces the old one before the download, so a failed download
                // leaves an empty organizations list.
                orgMgr = new QlmOrganizationMgr(null);
                QlmLicenseLib.QlmLicense license = GetLicenseObject();
                DateTime serverModified = DateTime.MinValue;
                String organizationsData = string.Empty;
                // Uses the current profile's URL; the response text goes out to the caller through
                // response.
                license.DownloadOrganizations(CurrentWebServiceProfile.Url, ref serverModified, ref organizationsData, out response);
                // setup organizations
                ok = orgMgr.LoadFromXmlContent(organizationsData);
            }
            catch (Exception ex)
            {
                // Exception text is appended to response, and the exception is logged with a
                // string-table source.
                response = response + ex.Message;
                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(350267), 5, LogSource);
            }
            finally
            {
                // so that it will be deleted and not present a problem later
                if (File.Exists(downloadFileName))
                {
                    try
                    {
                        File.Delete(downloadFileName);
                    }
                    catch
                    {
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// Initialize vendors cache so that they appear in the various GUI components
        /// This function can/should be called at start-up.
        /// </summary>
        /// <param name="force">whether or not a force download of central vendors must be done</param>
        /// <param name="response"></param>
        /// <returns></returns>
        public bool InitializeVendors(bool force, ref string response)
        {
            // Set from the vendors manager's own result; the catch path leaves it false.
            bool ok = false;
            response = string.Empty;
            try
            {
                // The connection check sits inside the try here, unlike in the other Initialize
                // methods, but behaves the same.
                if (!ConnectionOk)
                {
                    PelreBex.TelroNex.m_evtLog.WriteInformation("Not initializing Vendors because Connection is not Ok.", 145, LogSource);
                    return false;
                }
				
                // Vendors have no server timestamp check. Once Initialized is true, only a forced
                // call downloads them again.
                if (!force)
                {
                    if (vendorsMgr != null)
                    {
                        if (vendorsMgr.Initialized)
                        {
                            PelreBex.TelroNex.m_evtLog.WriteInformation("Not initializing Vendors because there is nothing to update.", 125, LogSource);
                            return true;
                        }
                    }
                }
                // The fresh manager downloads and loads the vendors itself, writing error text
                // into response.
                vendorsMgr = new QlmVendorsMgr(null);
                QlmLicenseLib.QlmLicense license = GetLicenseObject();
                ok = vendorsMgr.InitializeVendors(license, CurrentWebServiceProfile.Url, ref response);
                // Set whatever InitializeVendors returned, so a failed download is not retried
                // without force.
                vendorsMgr.Initialized = true;
                // Returns the download result while Initialized stays true either way.
                return ok;
            }
            catch (Exception ex)
            {
                response = response + ex.Message;
                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(355921), 5, LogSource);
            }

            // Reached only after an exception, with ok still false.
            return ok;
        }

        /// <summary>
        /// Initialize user accounts cache so that we can use getAccountInfo() anytime without accessing the server.
        /// This function can/should be called at start-up.
        /// </summary>
        /// <param name="force">whether or not a force download of user accounts must be done</param>
        /// <param name="errorMessage"></param>
        /// <returns>True il all is well, otherwise False</returns>
        public bool InitializeUserAccounts(bool force, ref string errorMessage)
        {
            string affiliatesResponse;
            string accountsResponse;
            string response;
            QlmLicenseLib.QlmLicense license;
            ILicenseInfo lic;
            string accountsData;
            // Starts true so that the affiliates result can be combined into it with &=.
            bool ok = true;
            errorMessage = string.Empty;
			
            // Like the other loaders, nothing happens until ConnectionOk is true.
            if (!ConnectionOk) {
                PelreBex.TelroNex.m_evtLog.WriteInformation("Not initializing QlmUsersAccountInfo because Connection is not Ok.", 150, LogSource);
                return false;
            }
			
            // check if we must initialize user accounts management
            if (!force)
            {
                // check if user account management has cache
                if (userAccountsMgr != null)
                {
                    // The cache flag is set at the end of every attempt that gets that far, so a
                    // non-forced call skips the download after any earlier try, successful or not.
                    if (userAccountsMgr.isCacheSet())
                    {
                        PelreBex.TelroNex.m_evtLog.WriteInformation("Not initializing QlmUsersAccountInfo because there is nothing to update.", 130, LogSource);
                        return true;
                    }
                }
            }

            affiliatesResponse = string.Empty;
            accountsResponse = string.Empty;
            response = string.Empty;
            license = GetLicenseObject();
            lic = new QlmLicenseLib.LicenseInfo();
            // Affiliates are refreshed first with the same force flag. Their response is parsed,
            // and any parse message goes into errorMessage.
            ok &= InitializeAffiliates(force, ref affiliatesResponse);
            if (!license.ParseResults(affiliatesResponse, ref lic, ref response))
            {
                errorMessage = errorMessage + response;
            }

            try
            {
                // The manager comes from a static factory; its arguments are passed as they stand.
                userAccountsMgr = QlmUserAccountsMgr.getUserAccountsMgr(null, -1, 3);
                // download most recent accounts list and initialize local management
                accountsData = string.Empty;
                // The URL comes from CurrentWebServiceProfile, so a null profile throws here and
                // is caught below.
                license.DownloadUserAccounts(CurrentWebServiceProfile.Url, ref accountsData, out accountsResponse);
                response = string.Empty;
                // ok is reassigned from this parse. An earlier affiliates failure then shows only
                // in errorMessage, not in the return value.
                if (!license.ParseResults(accountsResponse, ref lic, ref response))
                {
                    errorMessage = errorMessage + response;
                    ok = false;
                }
                else
                {
                    ok = true;
                }
                // With empty account data the manager is left as the factory returned it. The
                // result then rests only on the parse above.
                if (!string.IsNullOrEmpty(accountsData))
                {
                    string initError = string.Empty;
                    ok &= userAccountsMgr.initializeFromXML(accountsData, ref initError);
                    errorMessage = errorMessage + initError;
                }
                // Marks the cache even when parsing or loading failed. A later non-forced call
                // then skips the download.
                userAccountsMgr.setCacheSet(true);
            }
            catch (Exception ex)
            {
                // On any exception the method returns false, with the message appended to
                // errorMessage.
                ok = false;
                errorMessage = errorMessage + ex.Message;
                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(431932), 65, LogSource);
            }
            return ok;
        }

        /// <summary>
        /// Get information about the dashboard parts of user licenses key.
        /// </summary>
        /// <param name="activationKey"></param>
        /// <param name="computerKey"></param>
        /// <param name="computerID"></param>
        /// <returns></returns>
        public QlmLicenseLib.IDashboardLicenseInfo GetDashboardLicenseInfo(string activationKey, string computerKey, string computerID)
        {
            QlmLicenseLib.IDashboardLicenseInfo licInfo = null;
            // Returns null without contacting any server while the connection is not marked OK.
            if (!ConnectionOk)
            {
                PelreBex.TelroNex.m_evtLog.WriteInformation("Skipping GetDashboardLicenseInfo because connection is not Ok.", 160, LogSource);
                return null;
            }


            try
            {

                // The check goes to QlmApp.LicenseCheck's default web service URL, not to the
                // connected profile's URL.
                QLM.Internal.LicenseCheck licCheck = new QLM.Internal.LicenseCheck(false, false);
                    licInfo =  licCheck.GetDashboardLicenseInfo(
                       QlmServerUtils.QlmApp.LicenseCheck.DefaultWebServiceUrl,
                        activationKey,
                        computerKey,
                        computerID);
            }
            catch (Exception licenseEx)
            {
                // Failures are only logged, and the caller receives null.
                PelreBex.TelroNex.m_evtLog.WriteError(licenseEx.Message, 15, LogSource);
            }
            return licInfo;
        }

        /// <summary>
        /// connection to the server could not be established (network access, system errors)
        /// </summary>
        public bool ConnectionOk
        {
            // A plain flag. Callers set it after a successful connection to enable the Initialize
            // methods.
            get { return connectionOk; }
            set { connectionOk = value; }
        }
		
        /// <summary>
        /// Forwards to the current profile. With no profile it reads as empty, and a value set then
        /// is discarded.
        /// </summary>
        public string CommunicationEncryptionKey
        {
            get
            {
                if (CurrentWebServiceProfile != null)
                    return CurrentWebServiceProfile.CommunicationEncryptionKey;
                return string.Empty;
            }
            set
            {
                if (CurrentWebServiceProfile != null)
                    CurrentWebServiceProfile.CommunicationEncryptionKey = value;
            }
        }

        /// <summary>
        /// Same forwarding as CommunicationEncryptionKey, for the admin key.
        /// </summary>
        public string AdminEncryptionKey
        {
            get
            {
                if (CurrentWebServiceProfile != null)
                    return CurrentWebServiceProfile.AdminEncryptionKey;
                return string.Empty;
            }
            set
            {
                if (CurrentWebServiceProfile != null)
                    CurrentWebServiceProfile.AdminEncryptionKey = value;
            }
        }

        /// <summary>
        /// Assigning a different profile object reloads server info, then affiliates,
        /// organizations, vendors and user accounts, all forced.
        /// </summary>
        public QlmServerUtils.WebServiceProfile CurrentWebServiceProfile
        { 
            get { return currentWsp; }
            set
            {

                // Compared by reference: reassigning the same object, even after editing it,
                // reloads nothing, while an equal copy does reload.
                bool isDifferent = !ReferenceEquals(currentWsp, value);
                currentWsp = value;
                if (isDifferent)
                {
                    // Each Initialize call clears this string first, so only the last call's text
                    // remains, and it is then dropped.
                    string err = string.Empty;
                    // Server info is refreshed before the caches so that later non-forced
                    // freshness checks compare against this server's timestamps.
                    InitServerInfo(value);

                    InitializeAffiliates(true, ref err);

                    InitializeOrganizations(true, ref err);

                    InitializeVendors(true, ref err);

                    // InitializeUserAccounts also calls InitializeAffiliates with force, so
                    // affiliates are downloaded a second time in this sequence.
                    InitializeUserAccounts(true, ref err);

                }
            }
        }
        /// <summary>
        /// Set proxy server settings from server Info.
        /// </summary>
        /// <param name="license">license object with appropriate security setting (privilege key)</param>
        /// <param name="proxyData">proxy server information retrieved from registry settings</param>
        /// <param name="wsc">user credentials</param>
        public static void SetupProxyServer(QlmLicenseLib.QlmLicense license, QlmLicenseLib.QlmProxyData proxyData, QlmLicenseLib.WebServiceCredentials wsc)
        {
            // There are two proxy settings. The server with its login and password
            // applies when enabled, and the URL with its port applies under the same UseProxy flag.
            // Both or neither apply.
            if (proxyData != null)
            {
                // Proxy host, user name and decrypted password are set only when the proxy is
                // enabled and an address is present.
                if (proxyData.UseProxy)
                {
                    if (proxyData.ProxyAddress != null && proxyData.ProxyAddress.Length > 0)
                    {
                        license.ProxyHost = proxyData.ProxyAddress;
                        license.ProxyUser = proxyData.ProxyUsername;
                        // The stored password is decrypted with TelroNex.ISGUIDE before it is
                        // handed to the license object.
                        license.ProxyPassword = PelreBex.IsCrypt.Decrypt(proxyData.ProxyPassword, PelreBex.TelroNex.ISGUIDE);
                    }
                }
            }
            // The same address also becomes ProxyUrl. The port is applied only when ProxyPort
            // parses as an integer; otherwise license.ProxyPort keeps its previous value.
            if (proxyData != null && proxyData.UseProxy)
            {
                if (!string.IsNullOrEmpty(proxyData.ProxyAddress))
                {
                    license.ProxyUrl = proxyData.ProxyAddress;
                    Int32 proxyPort = -1;
                    if (int.TryParse(proxyData.ProxyPort, out proxyPort))
                    {
                        license.ProxyPort = proxyPort;
                    }
                }
            }
            // Credentials are assigned even when proxyData is null or the proxy is disabled.
            license.WSCredentials = wsc;
        }


        /// <summary>
        /// Execute the 'getfieldlist' command and get result.
        /// </summary>
        /// <param name="wsp"></param>
        /// <param name="table"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public string GetFieldList(QlmServerUtils.WebServiceProfile wsp, String table, ref string errorMessage)
        {
            string mydataSet = string.Empty;
            // AdminLicenseClient is passed to SetupProxyServer, which takes a QlmLicense, so it is
            // used here as that license type.
            QlmLicenseLib.AdminLicenseClient license = new QlmLicenseLib.AdminLicenseClient();
            // A null profile returns an empty string and leaves errorMessage unchanged.
            if (wsp == null)
            {
                return string.Empty;
            }
            try
            {
                // An empty profile URL falls back to the current profile's URL. The admin key
                // below always comes from the current profile, whatever wsp is.
                if (wsp.Url.Length != 0)
                {
                    license.DefaultWebServiceUrl = wsp.Url;
                }
                else
                {
                    license.DefaultWebServiceUrl = CurrentWebServiceProfile.Url;
                }
                license.AdminEncryptionKey = CurrentWebServiceProfile.AdminEncryptionKey;

                // The proxy comes from the connection's own proxy data, while the credentials come
                // from wsp.
                SetupProxyServer(license, currentProxyData, wsp.WSCredentials);
                // The schema for the table comes back through mydataSet. It stays empty if the
                // call throws.
                license.GetLicenseInfoSchema(license.DefaultWebServiceUrl, table, out mydataSet);
            }
            catch (Exception ex)
            {
                // The error text combines the URL used and the exception message; the method still
                // returns whatever mydataSet holds.
                errorMessage = string.Format(BaseUI.Resources.Resources.strWebServiceCallFailedCmdMessage, license.DefaultWebServiceUrl, ex.Message);
                PelreBex.TelroNex.m_evtLog.WriteError(errorMessage, 15, LogSource);
            }
            return mydataSet;
        } 
        /// <summary>
        /// Gets information about database fields
        /// </summary>
        /// <param name="wsp"></param>
        /// <param name="errorMessage"></param>
        /// <returns>xml string array for licenses fields</returns>
        public string GetLicensesFieldList(QlmServerUtils.WebServiceProfile wsp, ref string errorMessage)
        {
            // Asks GetFieldList for the schema of the licenses table.
            return GetFieldList(wsp, QlmDataSource.QlmDatabase.LICENSES_TABLE_NAME, ref errorMessage);
        }
        
        /// <summary>
        /// Gets information about database fields
        /// </summary>
        /// <param name="wsp"></param>
        /// <param name="errorMessage"></param>
        /// <returns>xml string array for customers fields</returns>
        public string GetCustomersFieldList(QlmServerUtils.WebServiceProfile wsp, ref string errorMessage)
        {
            // Asks GetFieldList for the schema of the customers table.
            return GetFieldList(wsp, QlmDataSource.QlmDatabase.CUSTOMERS_TABLE_NAME, ref errorMessage);

        }
        /// <summary>
        /// Gets the customer email information of a dataset
        /// </summary>
        /// <returns> The dataset.</returns>
        public DataSet GetCustomerEmails()
        {
            DataSet ds = null;
            try
            {
                // Unlike most methods here, failures are logged and then rethrown to the caller.
                ds = GetLicenseObject(CurrentWebServiceProfile).GetCustomerEmails(string.Empty);
                return ds;
            }
            catch(Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 30, LogSource);
                throw;
            }
        }

        /// <summary>
        /// Retrieve information for customers from web service.
        /// </summary>
        /// <returns></returns>
        public DataSet GetCustomersInfo()
        {
            String xmlResults = string.Empty;
            DataSet custDS = null;
            try
            {
                // Server info is reloaded on every call, because the cache decision below depends
                // on LastCustomersUpdate.
                InitServerInfo(currentWsp);

                if(customers != null)
                {
                    // When isOutOfDate(lastCustomersUpdate, LastCustomersUpdate) returns true, the
                    // cached set is returned with no download.
                    if(QlmOrganizationMgr.isOutOfDate(lastCustomersUpdate, serverInfo.LastCustomersUpdate))
                    {
                        return customers;
                    }
                }

                QlmLicenseLib.QlmLicense license = GetLicenseObject(CurrentWebServiceProfile);

                xmlResults = string.Empty;
                // All four filter arguments are empty; the raw XML result in xmlResults is not
                // used.
                custDS = license.GetCustomersInfo(string.Empty, string.Empty, string.Empty, string.Empty, out xmlResults);

                // Local time is stored here, while the server's timestamp is compared against it
                // on the next call.
                lastCustomersUpdate = DateTime.Now;
                // The organizations cache is refreshed with the same license object after every
                // customers download.
                RefreshOrganizationsCache(license);

                // The new set is returned but not stored; RefreshCustomerCache and
                // CustomersWorker_DoWork assign it to customers.
                return custDS;
            }
            catch(Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 30, LogSource);
                // Exceptions are logged and rethrown. CustomersWorker_DoWork swallows them, while
                // a WaitSync refresh lets them reach its caller.
                throw;
            }
        }

        /// <summary>
        /// Reload the organizations cache when the server holds newer organizations.
        /// </summary>
        /// <param name="license"></param>
        private void RefreshOrganizationsCache(QlmLicenseLib.QlmLicense license)
        {
            // Uses the same isOutOfDate test as InitializeOrganizations to decide whether to keep
            // the current list.
            if(orgMgr != null)
            {
                // check if we have a cache
                if(QlmOrganizationMgr.isOutOfDate(orgMgr.LastUpdate, serverInfo.LastOrganizationsUpdate))
                {
                    return;
                }
            }
            // A null license argument is replaced by a client built for the current profile.
            if(license == null)
            {
                license = GetLicenseObject(CurrentWebServiceProfile);
            }
            System.DateTime serverModified = DateTime.MinValue;
            string organizationsData = string.Empty;
            string response = string.Empty;
            license.DownloadOrganizations(string.Empty, ref serverModified, ref organizationsData, out response);
            QlmLicenseLib.ILicenseInfo lic = new QlmLicenseLib.LicenseInfo();
            string errorMessage = string.Empty;
            // Only a response that parses as success clears the list. A failed download keeps the
            // old organizations.
            if (license.ParseResults(response, ref lic, ref errorMessage))
            {
                // Reloads into the existing manager instance, unlike InitializeOrganizations,
                // which creates a new one.
                orgMgr.Organizations.Clear();
                orgMgr.LoadFromXmlContent(organizationsData);
            }
        }

        /// <summary>
        /// Sends the email templates to the server
        /// </summary>
        /// <param name="emailTemplatesFolder">path to the folder that contains the email templates</param>
        /// <returns>True if the email templates were sent</returns>
        public bool UploadEmailTemplates(string emailTemplatesFolder)
        {
            string response = null;
            bool result = false;
            try
            {
                // Built by hand rather than through GetLicenseObject, so the proxy comes from
                // currentProxyData.
                QlmLicenseLib.AdminLicenseClient license = new QlmLicenseLib.AdminLicenseClient();
                license.DefaultWebServiceUrl = CurrentWebServiceProfile.Url;
                license.AdminEncryptionKey = CurrentWebServiceProfile.AdminEncryptionKey;
                
                SetupProxyServer(license, currentProxyData, CurrentWebServiceProfile.WSCredentials);

                // The package is written as email_templates.zip inside the templates folder itself
                // and then read whole as bytes.
                string emailTemplates = Path.Combine(emailTemplatesFolder, "email_templates.zip");
                new QlmEmailTemplatesMgr(null, CurrentWebServiceProfile.CommunicationEncryptionKey, string.Empty).PackageEmailTemplates(emailTemplates, emailTemplatesFolder);
                using (StreamReader reader = File.OpenText(emailTemplates))
                {
                    byte[] bytes = File.ReadAllBytes(emailTemplates);
                    // A refusal is turned into an exception carrying the server's response. The
                    // catch logs and rethrows it, so the method either returns true or throws.
                    if (!license.SetEmailTemplates(string.Empty, bytes, out response))
                    {
                        throw new Exception(response);
                    }
                    result = true;
                }
            }
            catch(Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 80, LogSource);
                throw;
            }
            return result;
        }

        public bool DownloadEmailTemplates(string emailTemplatesFolder)
        {
            bool result = false;
            string response = null;
            try
            {
                QlmLicenseLib.AdminLicenseClient license = new QlmLicenseLib.AdminLicenseClient();
                license.DefaultWebServiceUrl = CurrentWebServiceProfile.Url;
                license.AdminEncryptionKey = CurrentWebServiceProfile.AdminEncryptionKey;
                SetupProxyServer(license, currentProxyData, CurrentWebServiceProfile.WSCredentials);
                byte[] bytes = null;
                // A refusal throws with the server response as its message. The catch logs it and
                // rethrows.
                if (!license.DownloadEmailTemplates(string.Empty, ref bytes, out response))
                {
                    throw new Exception(response);
                }
                // An existing local file is backed up (copied to .bak) before the download replaces it.
                bool doBackup = false;
                if (File.Exists(Path.Combine(emailTemplatesFolder, "email_templates.zip")))
                {
                    doBackup = true;
                }
                if (doBackup)
                {
                    // The third argument of File.Copy overwrites an existing .bak, so only the
                    // latest backup is kept.
                    File.Copy(Path.Combine(emailTemplatesFolder, "email_templates.zip"), Path.Combine(emailTemplatesFolder, "email_templates.zip.bak"), true);
                }
                // The downloaded bytes are unpacked into the same folder.
                new QlmEmailTemplatesMgr(null, CurrentWebServiceProfile.CommunicationEncryptionKey, string.Empty).UnpackageEmailTemplates(bytes, emailTemplatesFolder, false);
            }
            catch (Exception ex)
            {
                PelreBex.TelroNex.m_evtLog.WriteException(ex, 85, LogSource);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Check if database needs upgrade in server at specified web service
        /// </summary>
        /// <param name="wsp">address of web service url and credentials</param>
        /// <param name="errorMessage">whether or not information is available such as web server not accessible</param>
        /// <returns></returns>
        public bool DatabaseNeedsUpgrade(QlmServerUtils.WebServiceProfile wsp, ref string errorMessage)
        {
            
            bool result = false;
            string strServerDatabaseVersion;
            string dataSet = null;
            string serverName = null;
            string serverState = null;
            string stateFile = null;
            string strServerVersion;
            System.DateTime productsModified;
            System.DateTime vendorsModified;
            errorMessage = string.Empty;
            // Built outside the try, so a null wsp throws to the caller instead of being reported
            // in errorMessage.
            QlmLicenseLib.QlmLicense license = GetLicenseObject(wsp);
            try
            {
                strServerDatabaseVersion = string.Empty;
                productsModified = DateTime.MinValue;
                vendorsModified = DateTime.MinValue;
                strServerVersion = string.Empty;
                try
                {
                    // The newer call supplies separate database and server versions. Any exception
                    // switches to the older call.
                    license.GetServerInfoEx2(wsp.Url, out strServerDatabaseVersion, out strServerVersion, out productsModified, out _, out _, out _, out _, out _, out _, out _, out _);
                }
                catch
                {
                    // fallback on old method.
                    license.GetServerInfo(string.Empty, out strServerDatabaseVersion, out _, out productsModified, out _);
                    // With the older call both versions are the same string, so the comparison
                    // below yields no upgrade.
                    strServerVersion = strServerDatabaseVersion;
                }
                // An empty server version counts as needing an upgrade and is logged as a missing
                // server.
                if (strServerVersion.Length == 0)
                {
                    result = true;
                    PelreBex.TelroNex.m_evtLog.WriteError(StringManager.Resources.NoServerErrorMessage, 70, LogSource);
                }
                else if (!string.IsNullOrEmpty(strServerDatabaseVersion))
                {
                    // A version string that Version cannot parse throws; the outer catch then sets
                    // errorMessage and the result stays false.
                    Version serverVersion = new Version(strServerVersion);
                    Version m_ServerDatabaseVersion = new Version(strServerDatabaseVersion);
                    // Example: server "5.0.2" against database "4.9" gives true. Also "4.9.0"
                    // against "4.9" gives true, because Version treats a missing build number as
                    // -1.
                    result = serverVersion > m_ServerDatabaseVersion ? true : false;
                    if (result)
                    {
                        string errMsg = string.Format(StringManager.Resources.DatabaseNeedsUpgrade, m_ServerDatabaseVersion, serverVersion);
                        PelreBex.TelroNex.m_evtLog.WriteWarning(errMsg, 75, LogSource);
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(BaseUI.Resources.Resources.strWebServiceCallFailedCmdMessage, license.DefaultWebServiceUrl, ex.Message);
                PelreBex.TelroNex.m_evtLog.WriteError(errorMessage, 35, LogSource);
            }
            return result;
        }

        /// <summary>
        /// Determines products synchronization state.
        /// </summary>
        /// <param name="wsp">The WSP.</param>
        /// <param name="lastLocalUpdate">The last local update.</param>
        /// <param name="serverVersion"></param>
        /// <returns>
        /// Products synchronization state.
        /// </returns>
        public QlmServerUtils.ProductsSynchronization GetProductsState(QlmServerUtils.WebServiceProfile wsp, System.DateTime lastLocalUpdate, out Version serverVersion)
        {
            // This default is also the result when any exception reaches the catch.
            QlmServerUtils.ProductsSynchronization result = QlmServerUtils.ProductsSynchronization.NeedsUpload;
            serverVersion = new Version(0, 0);
            QlmLicenseLib.QlmLicense license = GetLicenseObject(wsp);
            try
            {
                string dbVersion = string.Empty;
                string dataSet = null;

                System.DateTime productsModified = DateTime.MinValue;
                System.DateTime vendorsModified = DateTime.MinValue;
                string strServerVersion = string.Empty;
                string serverName = null;
                string serverState = null;
                string stateFile = null;

                // GetServerInfoEx2 is tried first. If it throws, the older GetServerInfo is used
                // instead; it leaves strServerVersion empty, so serverVersion stays 0.0.
                try
                {
                    license.GetServerInfoEx2(wsp.Url, out dbVersion, out strServerVersion, out productsModified, out _, out _, out _, out _, out _, out _, out _, out _);
                }
                catch
                {
                    // fallback on old method.
                    license.GetServerInfo(string.Empty, out dbVersion, out _, out productsModified, out _);
                }
                // A version string that new Version cannot parse is ignored, and serverVersion
                // stays 0.0.
                if (!string.IsNullOrEmpty(strServerVersion))
                {
                    try
                    {  // the below may fail if the version is not yet in that format
                        serverVersion = new Version(strServerVersion);
                    }
                    catch
                    {
                    }
                }
                // A server with no product modification time is treated as needing an upload.
                if (productsModified == DateTime.MinValue)
                {
                    result = QlmServerUtils.ProductsSynchronization.NeedsUpload;
                }
                else
                {
                    // Local minus server time, with one minute of tolerance either way. Local
                    // 10:00 and server 10:05 gives -5 minutes, so NeedsDownload; local 10:00:30
                    // and server 10:00 gives 0.5, so Synchronized.
                    TimeSpan ts = lastLocalUpdate - productsModified;
                    if (ts.TotalMinutes < -1)
                    {
                        result = QlmServerUtils.ProductsSynchronization.NeedsDownload;
                    }
                    else if (ts.TotalMinutes > 1)
                    {
                        result = QlmServerUtils.ProductsSynchronization.NeedsUpload;
                    }
                    else
                    {
                        result = QlmServerUtils.ProductsSynchronization.Synchronized;
                    }
                }
            }
            catch (Exception ex)
            {
                string errorMessage = string.Format(BaseUI.Resources.Resources.strWebServiceCallFailedCmdMessage, license.DefaultWebServiceUrl, ex.Message);
                PelreBex.TelroNex.m_evtLog.WriteError(errorMessage, 40, LogSource);
            }
            return result;
        }

        /// <summary>
        /// Repair Activation Ids or activation products links for WebServiceProfile.
        /// </summary>
        /// <param name="serviceUrl">The web service url, the current one when empty.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        public bool RepairActivationIconsistencies(string serviceUrl, ref string errorMessage)
        {
            bool updated = false;
            errorMessage = string.Empty;
            // Built by hand with currentProxyData and the current profile's credentials.
            QlmLicenseLib.AdminLicenseClient license = new QlmLicenseLib.AdminLicenseClient();
            try
            {
                // A null or empty URL falls back to the current profile's URL.
                if (serviceUrl != null && serviceUrl.Length > 0)
                {
                    license.DefaultWebServiceUrl = serviceUrl;
                }
                else
                {
                    license.DefaultWebServiceUrl = CurrentWebServiceProfile.Url;
                }
                SetupProxyServer(license, currentProxyData, CurrentWebServiceProfile.WSCredentials);
                string dataSetLRids = string.Empty;
                string queryresult = string.Empty;
                license.GetDataSetEx(serviceUrl, QlmDataSource.QlmDatabase.LICENSES_TABLE_NAME, string.Empty, ref dataSetLRids, out queryresult);
            }
            catch (Exception ex)
            {
                // Only failures are reported, through errorMessage. The return value stays false.
                errorMessage = string.Format(BaseUI.Resources.Resources.strWebServiceCallFailedCmdMessage, license.DefaultWebServiceUrl, ex.Message);
                PelreBex.TelroNex.m_evtLog.WriteError(errorMessage, 45, LogSource);
            }
            return updated;
        }

        /// <summary>
        /// Execute the 'upgradedb' command.
        /// </summary>
        /// <param name="serviceUrl"></param>
        /// <param name="repairOptions"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public string UpgradeDatabase(string serviceUrl, QlmLicenseLib.ERepairOptions repairOptions, ref string errorMessage)
        {
            string returnedDataSetString = string.Empty;
            errorMessage = string.Empty;
            QlmLicenseLib.AdminLicenseClient license = new QlmLicenseLib.AdminLicenseClient();
            try
            {
                // Same URL rule as RepairActivationIconsistencies: an empty argument means the
                // current profile's URL.
                if (serviceUrl != null && serviceUrl.Length > 0)
                {
                    license.DefaultWebServiceUrl = serviceUrl;
                }
                else
                {
                    license.DefaultWebServiceUrl = CurrentWebServiceProfile.Url;
                }
                SetupProxyServer(license, currentProxyData, CurrentWebServiceProfile.WSCredentials);
                // RepairLicense's string result becomes errorMessage, and the data set string
                // comes back through the out parameter.
                errorMessage = license.RepairLicense(string.Empty, PelreBex.TelroNex.SOFTWARE_VERSION, repairOptions, out returnedDataSetString);

            }
            catch (Exception ex)
            {
                errorMessage = string.Format(BaseUI.Resources.Resources.strWebServiceCallFailedCmdMessage, license.DefaultWebServiceUrl, ex.Message);
                PelreBex.TelroNex.m_evtLog.WriteError(errorMessage, 45, LogSource);
            }
            return returnedDataSetString;
        }
        /// <summary>
        /// Download the products by running the 'upgradedb' command without repairs.
        /// </summary>
        /// <param name="serviceUrl"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public string DownloadProducts(string serviceUrl, ref string errorMessage)
        {
            string returnedDataSetString = string.Empty;
            errorMessage = string.Empty;
            QlmLicenseLib.AdminLicenseClient license = new QlmLicenseLib.AdminLicenseClient();
            try
            {
                if (serviceUrl != null && serviceUrl.Length > 0)
                {
                    license.DefaultWebServiceUrl = serviceUrl;
                }
                else
                {
                    license.DefaultWebServiceUrl = CurrentWebServiceProfile.Url;
                }
                SetupProxyServer(license, currentProxyData, CurrentWebServiceProfile.WSCredentials);
                // Runs the same command with ERepairOptions.NoRepair. Its string result is not
                // kept, so errorMessage is set only when an exception occurs.
                license.RepairLicense(string.Empty, PelreBex.TelroNex.SOFTWARE_VERSION, QlmLicenseLib.ERepairOptions.NoRepair, out returnedDataSetString);
            }
            catch (Exception ex)
            {
                errorMessage = string.Format(BaseUI.Resources.Resources.strWebServiceCallFailedCmdMessage, license.DefaultWebServiceUrl, ex.Message);
                PelreBex.TelroNex.m_evtLog.WriteError(errorMessage, 50, LogSource);
            }
            return returnedDataSetString;
        }

        /// <summary>
        /// Gets the return value from a 'getauxinfoa' command.
        /// </summary>
        /// <param name="license">The license.</param>
        /// <param name="table">The table.</param>
        /// <param name="query">The query.</param>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        private long GetLastKeyValue(QlmLicenseLib.QlmLicense license, string table, string query, string key)
        {
            string errorMessage = null;
            QlmLicenseLib.ILicenseInfo lic;
            string response;
            long result = -1;
            string filter = string.Empty;
            try
            {
                if (string.IsNullOrEmpty(query))
                {
                    // The filter is built from the PAR_EXTRAFILTER format with the key name and
                    // -1, optionally after the caller's query.
                    filter = string.Format(ConstDefinitions.PAR_EXTRAFILTER, key, result);
                }
                else
                {
                    filter = query + string.Format(ConstDefinitions.PAR_EXTRAFILTER, key, result);
                }
                string returnedDataSetString = string.Empty;
                // Asks for a single row; the server's status comes back in errorMessage.
                license.GetCompressedDataSetEx(string.Empty, table, filter, 1, ref returnedDataSetString, out errorMessage);
                lic = new QlmLicenseLib.LicenseInfo();
                response = string.Empty;
                PelreBex.TelroNex.m_evtLog.WriteInformation("License check failed:" + errorMessage, 65, LogSource);
                // The status text is parsed as a result; only a success leads to reading the
                // returned XML.
                if (license.ParseResults(errorMessage, ref lic, ref response))
                {
                    System.Data.DataSet myDS = QlmXmlUtils.LoadDataSetFromXml(returnedDataSetString);
                    if (myDS != null)
                    {
                        if (myDS.Tables.Count > 0)
                        {
                            DataTable dt = myDS.Tables[0];
                            if (dt != null)
                            {
                                if (dt.Rows.Count > 0)
                                {
                                    // The first row's key value is the result. It stays -1 when
                                    // there is no row, the parse fails or anything throws.
                                    result = Convert.ToInt64(myDS.Tables[0].Rows[0][key]);
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The failure message includes the filter used.
                string newMessage = string.Format(StringTable.GetString2(442496), filter, ex.Message);
                PelreBex.TelroNex.m_evtLog.WriteError(newMessage, 70, LogSource);
            }
            return result;
        }
        /// <summary>
        /// Execute 'getauxinfoa' query in batches.
        /// </summary>
        /// <param name="license"></param>
        /// <param name="table"></param>
        /// <param name="query"></param>
        /// <param name="dataSet"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        private bool GetDataSetInBatches(QlmLicenseLib.QlmLicense license, string table, string query, out string dataSet, out string response)
        {
            System.Data.DataSet getauxInfoDs = null;
            string extraKey = string.Empty;
            QlmLicenseLib.ILicenseInfo lic;
            string parseMessage;
            bool ok = false;
            response = string.Empty;
            dataSet = string.Empty;
            long extraValue = 0;
            // Licenses rows are paged on MiscData2; every other table uses MiscData1.
            if (string.Compare(table, QlmDataSource.QlmDatabase.LICENSES_TABLE_NAME, true) == 0)
            {
                extraKey = CustomerDisplayInfo.MiscData2;
            }
            else
            {
                extraKey = CustomerDisplayInfo.MiscData1;
            }
            // The paging bound comes from one preliminary query. It is -1 when that query fails.
            long getAuxExtraCnt = GetLastKeyValue(license, table, query, extraKey);
            string filter = string.Empty;

            try
            {
                //fetch 10k rows at a time and loop until we reach the end
                do
                {
                    // The filter is rebuilt from the caller's query on each pass.
                    // PAR_GETSTARTINDEX is added only when that query is not empty.
                    filter = query;
                    if (!string.IsNullOrEmpty(filter))
                    {
                        filter = filter + ConstDefinitions.PAR_GETSTARTINDEX;
                    }
                    // The first pass uses PAR_EXTRAFILTER with the bound; later passes use
                    // PAR_EXTRAFILTERCONTINUE with the last key seen and the same bound.
                    if (extraValue == 0)
                    {
                        filter = filter + string.Format(ConstDefinitions.PAR_EXTRAFILTER, extraKey, getAuxExtraCnt);
                    }
                    else
                    {
                        filter = filter + string.Format(ConstDefinitions.PAR_EXTRAFILTERCONTINUE, extraKey, extraValue, getAuxExtraCnt);
                        // Reset so the loop ends unless this batch returns rows that set a new
                        // positive key.
                        extraValue = 0;
                    }
                    // Batches hold up to 10000 rows, and each call replaces dataSet with the
                    // latest raw reply.
                    license.GetCompressedDataSetEx(string.Empty, table, filter, 10000, ref dataSet, out response);
                    lic = new QlmLicenseLib.LicenseInfo();
                    PelreBex.TelroNex.m_evtLog.WriteInformation("License check failed:" + response, 75, LogSource);
                    parseMessage = string.Empty;
                    if (license.ParseResults(response, ref lic, ref parseMessage))
                    {
                        // ok becomes true after the first batch that parses as success, and later
                        // failures do not clear it.
                        ok = true;
                        System.Data.DataSet myDS = QlmXmlUtils.LoadDataSetFromXml(dataSet);
                        if (myDS != null)
                        {
                            if (myDS.Tables.Count > 0)
                            {
                                DataTable dt = myDS.Tables[0];
                                if (dt != null)
                                {
                                    if (dt.Rows.Count > 0)
                                    {
                                        int stcnt = myDS.Tables[0].Rows.Count;
                                        // The last row's key drives the next pass. For example, a
                                        // batch ending at key 10000 makes the next filter continue
                                        // from 10000, and an empty batch or a key of 0 ends the
                                        // loop.
                                        extraValue = (int)myDS.Tables[0].Rows[stcnt - 1][extraKey];
                                        // consolidate all the results and return a dataset that has all the info we need
                                        if (getauxInfoDs == null)
                                        {
                                            // The first non-empty batch becomes the accumulator,
                                            // and later batches are merged into it.
                                            getauxInfoDs = myDS;
                                        }
                                        else
                                        {
                                            // consolidate myDS into getauxInfoDs
                                            getauxInfoDs.Merge(myDS);
                                        }
                                    }
                                }
                            }                            
                        }
                        PelreBex.TelroNex.m_evtLog.WriteInformation("Fetched 10000 rows.", 80, LogSource);
                    }
                } while (extraValue > 0);
                // When no batch returned rows, dataSet keeps the last raw reply instead of merged
                // XML.
                if (getauxInfoDs != null) 
                {
                    dataSet = getauxInfoDs.GetXml();
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop; ok keeps the value it had reached.
                PelreBex.TelroNex.m_evtLog.WriteException(ex, StringTable.GetString2(396424), 85, LogSource);
            }
            return ok;
        }

        /// <summary>
        /// Execute a query and get result.
        /// </summary>
        /// <param name="query"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool ExecuteQuery(string table, string query, bool searchHistoricalData, bool searchActivationLog, bool getDataSetInBatches, out string dataSet, out string result)
        {
            bool ok = false;
            dataSet = string.Empty;
            result = string.Empty;
            // Only an empty table name or the activated-products or licenses tables are
            // redirected; any other table is queried as given.
            bool useDefaultTable = string.IsNullOrEmpty(table) ||
                string.Compare(table, QlmDataSource.QlmDatabase.ACTIVATEDPRODUCTS_TABLE_NAME, true) == 0 ||
                string.Compare(table, QlmDataSource.QlmDatabase.LICENSES_TABLE_NAME, true) == 0;
            if (useDefaultTable)
            {
                // Historical searches go to the activation data table. Both other branches choose
                // activated products, so "Licenses" with no flags is queried as activated
                // products.
                if (searchHistoricalData)
                {
                    table = QlmDataSource.QlmDatabase.ACTIVATIONDATA_TABLE_NAME;
                }
                else if (searchActivationLog)
                {
                    table = QlmDataSource.QlmDatabase.ACTIVATEDPRODUCTS_TABLE_NAME;
                }
                else
                {
                    table = QlmDataSource.QlmDatabase.ACTIVATEDPRODUCTS_TABLE_NAME;
                }
            }

            try
            {
                // A fresh client with the admin key from AdminEncryptionKey and the static proxy
                // data; no communication key is set here.
                QlmLicenseLib.QlmLicense lic = new QlmLicenseLib.QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
                lic.DefaultWebServiceUrl = CurrentWebServiceProfile.Url;
                lic.AdminEncryptionKey = AdminEncryptionKey;
                SetupProxyServer(lic, QlmLicenseLib.QlmProxyData.proxyData, CurrentWebServiceProfile.WSCredentials);
                PelreBex.TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(395691), query, table), 55, LogSource);
                if (getDataSetInBatches)
                {
                    // The batch method's own success flag is not used. Server errors come back
                    // only in result.
                    GetDataSetInBatches(lic, table, query, out dataSet, out result);
                }
                else
                {
                    lic.GetDataSetEx(string.Empty, table, query, ref dataSet, out result);
                }
                // True means no exception reached this method, not that the server accepted the
                // query.
                ok = true;
            }
            catch (Exception ex)
            {
                // The error text carries the query, the exception message and any partial result
                // and data set.
                result = string.Format(StringManager.Resources.WebServiceCallFailedCmdMessage, query, ex.Message, result, dataSet);
                PelreBex.TelroNex.m_evtLog.WriteError(result, 60, LogSource);
            }
            return ok;
        } 

        /// <summary>
        /// Checks the installed console against the connected server: the console's version
        /// (TelroNex.SOFTWARE_VERSION) must be at least the server's (ServerInfo's web service
        /// version, else its product version), compared by major and minor version.
        /// </summary>
        /// <param name="showMessage">Show the message here (it is then not handed back).</param>
        /// <param name="message">Why the check failed.</param>
        /// <returns>True when nothing is wrong or a version is not known, otherwise False</returns>
        public bool ValidateInstalledVersion(bool showMessage, ref string message)
        {
            // The web service version is preferred and the product version is the fallback. A null
            // serverInfo yields null, which TryParse rejects.
            string serverText = serverInfo == null ? null
                : (string.IsNullOrEmpty(serverInfo.WebServiceVersion) ? serverInfo.ProductVersion : serverInfo.WebServiceVersion);
            Version installedVersion;
            Version serverVersion;
            // If either version cannot be parsed, the check passes.
            if (!Version.TryParse(PelreBex.TelroNex.SOFTWARE_VERSION, out installedVersion) || !Version.TryParse(serverText, out serverVersion))
            {
                return true;
            }
            // Only major and minor are compared. Installed 6.1 against server 6.0.5 passes, 6.0.1
            // against 6.0.9 passes, and 5.9 against 6.0 fails.
            if (installedVersion.Major > serverVersion.Major
                || (installedVersion.Major == serverVersion.Major && installedVersion.Minor >= serverVersion.Minor))
            {
                return true;
            }
            message = string.Format(StringManager.Resources.InstalledVersionOlderMessage, installedVersion, serverVersion);
            // The message is logged and, when requested, shown and then cleared.
            ShowCheckMessage(showMessage, ref message, 90);
            return false;
        }

        /// <summary>
        /// Checks the expiry of the connected server's licence (ServerInfo.LicenseKey) through the
        /// console's licence check (QlmApp.LicenseCheck).
        /// </summary>
        /// <param name="showMessage">Show the message here (it is then not handed back).</param>
        /// <param name="message">Why the check failed.</param>
        /// <returns>True when the server gave no licence key or its licence has not expired; False
        /// when the check refuses the key or its expiry date has passed</returns>
        public bool ValidateExpirationDate(bool showMessage, ref string message)
        {
            // Without server info or a licence key there is nothing to check, so the check passes.
            if (serverInfo == null || string.IsNullOrEmpty(serverInfo.LicenseKey))
            {
                return true;
            }
            string error = string.Empty;
            QlmLicenseLib.ILicenseInfo info = null;
            try
            {
                // Uses the shared licence checker and its default URL, not the connected profile.
                QLM.Internal.LicenseCheck licCheck = QlmServerUtils.QlmApp.LicenseCheck;
                info = licCheck.GetLicenseInfo(licCheck.DefaultWebServiceUrl, serverInfo.LicenseKey, ref error);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            // A null result, whether from an exception or a refusal, fails the check with the
            // checker's error text.
            if (info == null)
            {
                message = error;
                ShowCheckMessage(showMessage, ref message, 95);
                return false;
            }
            // MinValue means no expiry. Dates are compared without time, so a licence expiring
            // today still passes.
            if (info.ExpiryDate != DateTime.MinValue && info.ExpiryDate.Date < DateTime.Today)
            {
                message = string.Format(StringManager.Resources.ServerLicenseExpiredMessage, info.ExpiryDate);
                ShowCheckMessage(showMessage, ref message, 95);
                return false;
            }
            return true;
        }

        private void ShowCheckMessage(bool showMessage, ref string message, int eventId)
        {
            // Always logged as a warning with the given event id, whether or not it is shown.
            PelreBex.TelroNex.m_evtLog.WriteWarning(message, eventId, LogSource);
            // After showing, message is cleared so the caller does not display it a second time.
            if (showMessage && !string.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show(ownerWindow, message, PelreBex.TelroNex.PRODUCT_NAME, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                message = string.Empty;
            }
        }

        /// <summary>
        /// Null until SetOwnerWindow is called.
        /// </summary>
        private System.Windows.Forms.IWin32Window ownerWindow;

        /// <summary>
        /// The window the connection's messages are shown over (none: the active window).
        /// </summary>
        public void SetOwnerWindow(System.Windows.Forms.IWin32Window owner)
        {
            ownerWindow = owner;
        }

        /// <summary>
        /// The messages of an exception and of each inner exception, one a line.
        /// </summary>
        public static string GetAllExceptionMessages(Exception ex)
        {
            System.Text.StringBuilder messages = new System.Text.StringBuilder();
            // Walks from the outer exception inwards. An outer "A" with inner "B" gives "A", a
            // newline, then "B"; a null ex gives an empty string.
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                // A newline goes between messages only, never before the first.
                if (messages.Length > 0)
                {
                    messages.AppendLine();
                }
                messages.Append(e.Message);
            }
            return messages.ToString();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public QlmLicenseLib.QlmLicense GetLicenseObject()
        {
            // Uses the current profile; the overload dereferences it, so a null profile throws.
            return GetLicenseObject(CurrentWebServiceProfile);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="wsp">web service profile for service</param>
        /// <returns></returns>
        public QlmLicenseLib.QlmLicense GetLicenseObject(QlmServerUtils.WebServiceProfile wsp)
        {
            // A new client for each call, with both keys, the URL, the static proxy data and the
            // profile's credentials.
            QlmLicenseLib.QlmLicense license = new QlmLicenseLib.QlmLicense(false, string.Empty, string.Empty, string.Empty, false);
            license.CommunicationEncryptionKey = wsp.CommunicationEncryptionKey;
            license.AdminEncryptionKey = wsp.AdminEncryptionKey;
            license.DefaultWebServiceUrl = wsp.Url;
            SetupProxyServer(license, QlmLicenseLib.QlmProxyData.proxyData, wsp.WSCredentials);
            return license;
        }
        /// <summary>
        /// Direct access to the cache with no waiting; it can be null while a load is running.
        /// </summary>
        public DataSet DsCustomers
        {
            get { return customers; }
            set { customers = value; }
        }
        
        
        public DataSet RetrieveCustomers()
        {
            try
            {
                // wait while customers information is being retrieved
                int loadCustomersTimeout = this.loadCustomersTimeout;
                int totalWait = 0;
                int oneTickMs = 500;
                // Polls every 500 ms while the worker is busy, pumping window messages so the UI
                // stays responsive. With 60000 this is at most 120 sleeps.
                while(IsRetrievingCustomers && totalWait < loadCustomersTimeout)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(oneTickMs);
                    totalWait += oneTickMs;
                }
            }
            catch
            {}
            // Returns whatever is cached, which can be null after a timeout or a failed load.
            return customers;
        }
        public bool IsRetrievingCustomers
        {
            // Reflects the current worker only; after a timeout the replacement worker starts
            // idle.
            get { return customersWorker.IsBusy; }
        }

        public int LoadCustomersTimeout
        {
            // In milliseconds. RefreshCustomerCache and the completion handler overwrite it.
            get { return loadCustomersTimeout; }
            set { loadCustomersTimeout = value; }
        }

        /// <summary>
        /// Server Info such as the database size, maximum number of users, etc.
        /// </summary>
        public QlmLicenseLib.DbInfo ServerInfo
        {
            get { return serverInfo; }
            set { serverInfo = value; }
        }


        /// <summary>
        /// Wait for the customers retrieval to finish.
        /// </summary>
        /// <param name="maxWait"></param>
        /// <returns>True if the retrieval finished in time otherwise False</returns>
        private bool WaitForCustomersRetrieval(int maxWait)
        {
            int totalWait = 0;
            int oneTickMs = 500;
            // Polls the flag every 500 ms without pumping messages. With maxWait 60000 it returns
            // false after the 121st sleep, at 60500 ms.
            while (!customersRetrieved)
            {
                Thread.Sleep(oneTickMs);
                totalWait += oneTickMs;
                if (totalWait > maxWait)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Retrieve updated customers from server.
        /// </summary>
        /// <param name="wait">Whether to wait for the return of the server</param>
        public void RefreshCustomerCache(QlmDataConnection.EWaitForProcess wait)
        {

            // A WaitAsync load is already blocked on the event. The cache is cleared and no second
            // load is started.
            if (customersRetrievedEvent != null)
            {
                // we already are waiting so we don't need to start another process for this.
                customers = null;
                return;
            }
            // A busy worker gets up to 60 s to finish. If it finishes, its data is kept and no new
            // load starts; if not, it is aborted and replaced.
            if (customersWorker.IsBusy)
            {
                if (!WaitForCustomersRetrieval(DefaultLoadCustomersTimeout))
                {
                    // the previous retrieval did not finish in time so start over with a new worker
                    customersWorker.Abort();
                    customersWorker.Dispose();
                    InitializeCustomersWorker();
                }
                else
                {
                    return;
                }
            }
            
            // Cleared so that RetrieveCustomers and DsCustomers see null until the new data
            // arrives.
            customers = null;
            if(wait == QlmDataConnection.EWaitForProcess.WaitSync)
            {
                // Runs on the calling thread, so exceptions from GetCustomersInfo reach the
                // caller.
                customers = GetCustomersInfo();
                return;
            }

            if (wait == QlmDataConnection.EWaitForProcess.WaitAsync)
            {
                // Raised before the start so that RetrieveCustomers callers polling meanwhile wait
                // up to five minutes.
                loadCustomersTimeout = 300000;  // five minutes
                // Created before RunWorkerAsync so that DoWork's finally block can find and signal
                // it.
                customersRetrievedEvent = new System.Threading.AutoResetEvent(false);
            }
            // With DoNotWait the method returns right after this call.
            customersWorker.RunWorkerAsync();       // start retrieving customers from database

            if (wait == QlmDataConnection.EWaitForProcess.WaitAsync)
            {
                loadCustomersTimeout = 300000;  // five minutes
                // Blocks up to 300000 ms; whether the wait timed out is not checked.
                customersRetrievedEvent.WaitOne(loadCustomersTimeout);
                // Cleared so that later RefreshCustomerCache calls are not turned away by the
                // check at the top.
                customersRetrievedEvent = null;
            }
        }
        /// <summary>
        /// Start retrieving customers from web service 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomersWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                
                // Set on the worker thread. Until it runs, customersRetrieved can still read true
                // just after RunWorkerAsync.
                customersRetrieved = false;
                // Any exception is swallowed, leaving customers null.
                customers = GetCustomersInfo();
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                // inform waiting main thread processing done
                if (customersRetrievedEvent != null)
                {
                    // Releases a WaitAsync caller whether the load succeeded or failed.
                    customersRetrievedEvent.Set();
                }
                customersRetrieved = true;
            }
        }

        /// <summary>
        /// Processing done. Reset the retrieval state.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomersWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(StringTable.GetString2(393780));
            customersRetrieved = true;
            // Restores the one-minute polling limit after a WaitAsync load raised it.
            loadCustomersTimeout = DefaultLoadCustomersTimeout;
            return;
        }
    }
}
