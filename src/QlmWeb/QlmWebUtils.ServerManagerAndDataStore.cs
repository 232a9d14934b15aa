using System;
using System.IO;
using System.Xml.Serialization;
using PelreBex;
using QlmLicenseLib;
using QlmServerUtils;
using QlmUIUtils;

namespace QlmWeb
{
    public partial class QlmWebUtils
    {
        /// <summary>Skips the server version check after a ping (off unless a caller sets it).</summary>
        internal bool SkipServerVersionCheck { get; set; }

        /// <summary>
        /// The start-up data steps that run while Initialize still sees the first run (its finally
        /// clears FirstRun): the requested reset of the local settings, the move of the user files
        /// and the import of the shipped product files.
        /// </summary>
        private void InitializeData()
        {
            ResetLocalSettings();
            MigrateUserData();
            ImportProductFiles();
        }

        /// <summary>Switches the console to working without a server (connected = false) or back.</summary>
        private void UserOfflineMode(bool connected)
        {
            ConnectionOk = connected;
        }

        /// <summary>The hosted servers' domains are the licence library's list.</summary>
        private static string[] GetBratelorHostedDomains()
        {
            return QlmLicense.HostedServers;
        }

        /// <summary>Loads the profile's products file (QlmApp.ProductsFile) into the shared product list.</summary>
        private void InitProducts()
        {
            if (!string.IsNullOrEmpty(QlmApp.ProductsFile) && File.Exists(QlmApp.ProductsFile))
            {
                QlmApp.productMgr.Load(QlmApp.ProductsFile);
            }
        }

        // The mail senders kept in the console's settings, read the inverse way LoadOptions writes them
        // (secrets encrypted with TelroNex.ISGUIDE, image handling as int).
        private static string DecryptSetting(string cipherText)
        {
            return string.IsNullOrEmpty(cipherText) ? string.Empty : IsCrypt.Decrypt(cipherText, TelroNex.ISGUIDE);
        }

        /// <summary>
        /// The Gmail sender of the settings; with a credentials file, the sender reads its
        /// credentials from that file instead (SoGmailApi's own (file, service account) form).
        /// </summary>
        internal static SoGmailApi LoadSoGmailSettings(string credentialsFile, bool useServiceAccount)
        {
            if (!string.IsNullOrEmpty(credentialsFile))
            {
                return new SoGmailApi(credentialsFile, useServiceAccount);
            }
            Properties.Settings settings = Properties.Settings.Default;
            return new SoGmailApi(settings.gmailApiClientID, DecryptSetting(settings.GmailAccessSecret),
                settings.GmailCredentialUserEmail, useServiceAccount, (ImagesEmbedding)settings.GmailImages);
        }

        internal void SaveSoGmailSettings(SoGmailApi so)
        {
            Properties.Settings settings = Properties.Settings.Default;
            TelroNex.soGmail = so;
            settings.gmailApiClientID = so.ClientID;
            settings.GmailAccessSecret = string.IsNullOrEmpty(so.ClientSecret) ? string.Empty : IsCrypt.Encrypt(so.ClientSecret, TelroNex.ISGUIDE);
            settings.GmailCredentialUserEmail = so.SenderEmail;
            settings.GmailImages = (int)so.ImageHandling;
        }

        internal static SoGraphMail LoadSoGraphSettings()
        {
            Properties.Settings settings = Properties.Settings.Default;
            return new SoGraphMail(settings.GraphMailApplicationId, settings.GraphMailDirectoryId,
                DecryptSetting(settings.GraphMailAccessSecret), settings.GraphMailEmailSender, (ImagesEmbedding)settings.GraphMailImages);
        }

        internal void SaveSoGraphSettings(SoGraphMail so)
        {
            Properties.Settings settings = Properties.Settings.Default;
            TelroNex.soGraphMail = so;
            settings.GraphMailDirectoryId = so.TenantID;
            settings.GraphMailApplicationId = so.ClientID;
            settings.GraphMailAccessSecret = string.IsNullOrEmpty(so.ClientSecret) ? string.Empty : IsCrypt.Encrypt(so.ClientSecret, TelroNex.ISGUIDE);
            settings.GraphMailEmailSender = so.SenderEmail;
            settings.GraphMailImages = (int)so.ImageHandling;
        }

        internal static SmtpSender LoadSoSmtpSettings()
        {
            Properties.Settings settings = Properties.Settings.Default;
            SmtpSender so = new SmtpSender();
            so.SmtpServer = settings.SmtpHost;
            so.UserName = settings.SmtpUserId;
            so.UserEmail = settings.SmtpFrom;
            so.SmtpPort = settings.SmtpPort;
            so.LogonPassword = DecryptSetting(settings.SmtpPassword);
            so.SmtpRequiresSSL = settings.SmtpSslEnabled;
            return so;
        }

        internal void SaveSoSmtpSettings(SmtpSender so)
        {
            Properties.Settings settings = Properties.Settings.Default;
            TelroNex.smtpSender = so;
            settings.SmtpHost = so.SmtpServer;
            settings.SmtpUserId = so.UserName;
            settings.SmtpFrom = so.UserEmail;
            settings.SmtpPort = so.SmtpPort;
            settings.SmtpPassword = string.IsNullOrEmpty(so.LogonPassword) ? string.Empty : IsCrypt.Encrypt(so.LogonPassword, TelroNex.ISGUIDE);
            settings.SmtpSslEnabled = so.SmtpRequiresSSL;
        }

        private ServerManager serverManager;

        /// <summary>The server manager of the current profile (null until one is set).</summary>
        internal ServerManager GetServerManager()
        {
            return serverManager;
        }

        internal void SetServerManager(ServerManager manager)
        {
            serverManager = manager;
            if (manager != null)
            {
                DataConnection = manager.Connection;
            }
        }

        /// <summary>
        /// Points the data connection at the profile and checks the server answers; the reason of a
        /// failure is returned in errorMessage.
        /// </summary>
        internal bool ConnectToServer(WebServiceProfile wsp, bool showError, ref string errorMessage)
        {
            string label = string.Empty;
            if (!InitProxySetup(wsp, showError, ref label))
            {
                errorMessage = label;
                return false;
            }
            string pingError;
            bool connected = Ping(wsp, showError, out pingError);
            errorMessage = pingError;
            return connected;
        }
    }

    /// <summary>
    /// The server manager a profile creates: the data connection to its server, with the
    /// (bool force, ref string error) loads of the server's shared lists (affiliates,
    /// organizations, vendors) that the console keeps.
    /// </summary>
    internal class ServerManager
    {
        internal ServerManager(QlmDataConnection connection)
        {
            Connection = connection;
        }

        internal QlmDataConnection Connection { get; }

        internal QlmLicense License => Connection.GetLicenseObject();

        internal bool Initialize(bool force, ref string errorMessage)
        {
            bool ok = Connection.InitializeAffiliates(force, ref errorMessage);
            ok &= Connection.InitializeOrganizations(force, ref errorMessage);
            ok &= Connection.InitializeVendors(force, ref errorMessage);
            return ok;
        }

        internal bool Refresh(bool force, ref string errorMessage)
        {
            Connection.InitServerInfo(Connection.CurrentWebServiceProfile);
            return Initialize(force, ref errorMessage);
        }

        internal bool Reload(bool force, ref string errorMessage)
        {
            return Refresh(force, ref errorMessage);
        }
    }

    internal static class ServerManagerProfile
    {
        /// <summary>A profile's server manager: a data connection to the profile's server.</summary>
        internal static ServerManager CreateServerManager(this WebServiceProfile wsp, QlmProxyData proxyData)
        {
            return new ServerManager(new QlmDataConnection(wsp, proxyData));
        }
    }

    /// <summary>
    /// The console's local state between runs: the server connection error flag, the reset
    /// request for the local settings, the data folder. Kept as XML in the user folder.
    /// </summary>
    public class DataStore
    {
        private static DataStore instance;

        public static DataStore Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Load();
                }
                return instance;
            }
        }

        public bool IsWsConnectionError { get; set; }

        public bool ResetSettings { get; set; }

        public bool SettingsWereReset { get; set; }

        public string DataFolder { get; set; }

        [XmlIgnore]
        public WebAppState WebApp { get; } = new WebAppState();

        private static string FileName => Path.Combine(TelroNex.UserDir, "DataStore.xml");

        private static DataStore Load()
        {
            try
            {
                if (File.Exists(FileName))
                {
                    using (var stream = File.OpenRead(FileName))
                    {
                        return (DataStore)new XmlSerializer(typeof(DataStore)).Deserialize(stream);
                    }
                }
            }
            catch (Exception ex)
            {
                TelroNex.m_evtLog.WriteException(ex, 100, nameof(DataStore));
            }
            return new DataStore();
        }

        public void Save()
        {
            using (var stream = File.Create(FileName))
            {
                new XmlSerializer(typeof(DataStore)).Serialize(stream, this);
            }
        }

        public class WebAppState
        {
            public Properties.Settings Settings => Properties.Settings.Default;
        }
    }

    /// <summary>The connection test's resource strings (no .resx: a string is its own name).</summary>
    internal static class ConnectionSettings
    {
        internal static class Messages
        {
            internal static string VendorCredentialsMismatch => nameof(VendorCredentialsMismatch);
        }
    }
}
