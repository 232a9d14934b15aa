using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.Common;
using System.IO;
using System.Security;
using QlmLicenseLib.qlmFloatingDataSetTableAdapters;
using System.Runtime.Versioning;
using static QlmLicenseLib.qlmFloatingDataSet;

namespace QlmLicenseLib
{
    [
        ComVisible(true),
        ToolboxItem(false),
        ProgId("Bratelor.QlmFloatingLicenseMgrDb"),
        Guid("41EF0AA7-C05A-4CCB-9C38-FBC2430755B5")
    ]
    public class QlmFloatingLicenseMgrDb : QlmFloatingBase
    {
        #region Declare variables

        private const string kClassName = "QlmFloatingLicenseMgrDb";
        private string _nodeName = string.Empty;
        private SecureString _secureDbPassword = new SecureString();
        #endregion  // Declare variables

        #region Constructors

        [SupportedOSPlatform("windows")]
        public QlmFloatingLicenseMgrDb()
        {
            computerName = Environment.MachineName;
            _nodeName = Environment.MachineName;
            licenseValidator = new QlmFloatingLicenseValidator(new QlmLicense(), QlmFloatingLicenseValidator.VersionHandling.AllowOlderVersion,
                majorVersion, minorVersion);
            QlmLicense.InitializeLogFile();
        }

        /// <summary>
        /// Creates a floating license manager based on the specified license for the specified node.
        /// </summary>
        /// <param name="license">Licensing object</param>
        /// <param name="nodeName">Name of node we want to make a floating license reservation for.</param>
        public QlmFloatingLicenseMgrDb(QlmLicense license, string nodeName)
        {
            licenseValidator = new QlmFloatingLicenseValidator(license);

            computerName = Environment.MachineName;
            _nodeName = nodeName;
            QlmLicense.InitializeLogFile();
        }

        /// <summary>
        /// Creates a floating license manager based on the specified license for the specified node.
        /// </summary>
        /// <param name="nodeName">Name of node we want to make a floating license reservation for.</param>
        /// <param name="license">Licensing object</param>
        [SupportedOSPlatform("windows")]
        public QlmFloatingLicenseMgrDb(string nodeName, QlmLicense license)
        {
            licenseValidator = new QlmFloatingLicenseValidator(license, QlmFloatingLicenseValidator.VersionHandling.AllowOlderVersion,
                majorVersion, minorVersion);

            computerName = Environment.MachineName;
            _nodeName = nodeName;
            QlmLicense.InitializeLogFile();
        }

        /// <summary>
        /// Creates a floating license manager using the specified settings file for the specified node.
        /// </summary>
        /// <param name="settingsFile">XML settings file generated with the Qlm license wizard.</param>
        /// <param name="nodeName">Name of node we want to make a floating license reservation for.</param>
        [SupportedOSPlatform("windows")]
        public QlmFloatingLicenseMgrDb(string settingsFile, string nodeName)
        {
            QlmLicense license = new QlmLicense();
            license.LoadSettings(Environment.ExpandEnvironmentVariables(settingsFile));

            // A stored license password replaces the default database password. If the conversion
            // fails, the default is kept.
            if (!Utils.IsNullOrEmpty(license.FloatingDbPassword))
            {
                try
                {
                    _secureDbPassword = ToSecureString(license.FloatingDbPassword);
                }
                catch  // just eat up the exception and use the default password instead
                {
                }
            }

            licenseValidator = new QlmFloatingLicenseValidator(license);

            _nodeName = nodeName;
            QlmLicense.InitializeLogFile();
        }

        /// <summary>
        /// Connects to a database using the specified db file  path and encryption password.
        /// </summary>
        /// <param name="dbPath">Path to database.</param>
        /// <param name="dbPassword">Database encryption password.</param>
        /// <param name="dbProvider">Name of database provider</param>
        /// <param name="settingsFile">XML settings file generated with the Qlm license wizard.</param>
        /// <param name="nodeName">Name of node we want to make a floating license reservation for.</param>
        [SupportedOSPlatform("windows")]
        public QlmFloatingLicenseMgrDb(string dbPath, string dbPassword, string dbProvider, string settingsFile, string nodeName)
        {
            QlmLicense license = new QlmLicense();
            license.LoadSettings(Environment.ExpandEnvironmentVariables(settingsFile));

            if (!Utils.IsNullOrEmpty(license.FloatingDbPassword))
            {
                // A password stored in the settings overrides the dbPassword argument.
                dbPassword = license.FloatingDbPassword;
            }

            licenseValidator = new QlmFloatingLicenseValidator(license);

            this.DbProvider = dbProvider;
            _nodeName = nodeName;

            // The database is initialized only when security is enforced. Otherwise the path and
            // password are not recorded here.
            if (EnforceDbSecurity)
            {
                InitializeDb(dbPath, dbPassword, false, out bool dummy, out string dummy1);
            }

            QlmLicense.InitializeLogFile();
        }

        /// <summary>
        /// Connects to a database using the specified db file  path and encryption password.
        /// </summary>
        /// <param name="dbPath">Path to database.</param>
        /// <param name="dbPassword">Database encryption password.</param>
        /// <param name="dbProvider">Name of database provider</param>
        /// <param name="license">Licensing object</param>
        /// <param name="nodeName">Name of node we want to make a floating license reservation for.</param>
        [SupportedOSPlatform("windows")]
        public QlmFloatingLicenseMgrDb(string dbPath, string dbPassword, string dbProvider, QlmLicense license, string nodeName)
        {
            licenseValidator = new QlmFloatingLicenseValidator(license);
            _nodeName = nodeName;
            this.DbProvider = dbProvider;

            InitializeDb(dbPath, dbPassword, false, out bool dummy, out string dummy1);

            QlmLicense.InitializeLogFile();
        }
        #endregion Constructors

        private void ResetNodeSettings()
        {
            computerName = Environment.MachineName;
        }

        private SecureString ToSecureString(string password)
        {
            // A null password throws, and the caller's catch turns that into keeping the default
            // password.
            if (password == null)
            {
                throw new ArgumentNullException(nameof(password));
            }

            SecureString securePassword = new SecureString();
            foreach (char c in password)
            {
                securePassword.AppendChar(c);
            }
            // The string is made read-only so it cannot be changed after it is built.
            securePassword.MakeReadOnly();
            return securePassword;
        }

        #region IQlmFloatingLicenseMgr specific properties:  NodeName

        public override string NodeName { get => _nodeName; set => _nodeName = value; }
        #endregion  // IQlmFloatingLicenseMgr specific properties:  NodeName

        #region IQlmFloatingLicenseMgr specific methods

        public override string GetFloatingNodeName() { return _nodeName; }

        public override void SetFloatingNodeName(string nn) { _nodeName = nn; }

        public override IQlmLicense QlmLicenseObject
        {
            set
            {
                licenseValidator.License = (QlmLicense)value;
            }
        }

        public override string SettingsFile
        {
            set
            {
                QlmLicense license = new QlmLicense();
                license.LoadSettings(Environment.ExpandEnvironmentVariables(value));

                licenseValidator = new QlmFloatingLicenseValidator(license);
            }
        }

        /// <summary>
        /// Get the current database type
        /// </summary>
        public override FloatingDbType DbType => this.DbProvider.ToLower().Contains("oledb") ? FloatingDbType.DbMsAccess : FloatingDbType.DbSql;

        public override string GetActivationKey()
        {
            if (!EnforceDbSecurity)
            {
                return string.Empty;
            }

            // An empty string is returned both when security is off and when the DbInfo row cannot
            // be read.
            if (GetDbData(out _, out _, out string activationKey, out _, out _, out _) != true)
            {
                return string.Empty;
            }

            return activationKey;
        }
        /// <summary>
        /// Initialize a database to be used with the floating server management component.
        /// </summary>
        /// <param name="dbPath">The path to the database. If db is MS Access, this is the complete path to the mdb file</param>
        /// <param name="dbPassword">New Access database encryption password</param>
        /// <param name="registerDb">Registers the database path in the database.</param>
        /// <param name="licenseRegistered">Returns true if a license is already registered in the database.</param>
        /// <param name="errorMessage">Returns any error messages.</param>
        [SupportedOSPlatform("windows")]
        public override bool InitializeDb(string dbPath, string dbPassword, bool registerDb, out bool licenseRegistered, out string errorMessage)
        {
            string databaseFile;
            string dbPathInDb;
            string decryptedDbPath;
            string actKeyString;
            string computerKeyString;
            string computerIdString;
            string dataErrorMessage;
            int majorVersionInDb;
            int minorVersionInDb;

            bool initializeResult = false;
            errorMessage = string.Empty;
            licenseRegistered = false;
            if (Utils.IsNullOrEmpty(dbPath))
            {
                return false;
            }
            try
            {
                databaseFile = Path.GetFullPath(dbPath);
                if (IsAccessDb(databaseFile))
                {
                    if (!File.Exists(databaseFile))
                    {
                        // These file checks apply only to Access databases. A missing or read-only
                        // file is turned into errorMessage by the catch block below.
                        throw new ArgumentException(QlmLicenseErrors.ELicenseDbFileNotFound.EnumDescription(databaseFile));
                    }

                    if ((File.GetAttributes(databaseFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        throw new ArgumentException(QlmLicenseErrors.ELicenseDbIsReadOnly.EnumDescription(databaseFile));
                    }
                }
                // dbPath is set before the provider is detected because GetOpenOleDbConnection
                // reads it.
                this.dbPath = databaseFile;

                _secureDbPassword = PelreBex.LicenseUtils.StringToSecureString(dbPassword);
                DetectDbProvider(databaseFile);

                // If no DbInfo row is found, the call only fails when registerDb is false. With
                // registerDb true, a DbInfo row is inserted further down.
                if (!GetDbDataEx1(out dbPathInDb, out decryptedDbPath, out actKeyString, out computerKeyString, out computerIdString, out majorVersionInDb, out minorVersionInDb, out dataErrorMessage))
                {
                    if (!registerDb)
                    {
                        throw new ArgumentException(QlmLicenseErrors.DBNotFound.EnumDescription(dbPath, this.DbProvider));
                    }
                }
                else
                {
                    // The stored key, computer data and version are copied into this instance only
                    // when an activation key is present. Otherwise the in-memory values are left
                    // as they were.
                    licenseRegistered = !Utils.IsNullOrEmpty(actKeyString);
                    if (licenseRegistered)
                    {
                        activationKey = actKeyString;
                        computerKey = computerKeyString;
                        computerID = computerIdString;
                        majorVersion = majorVersionInDb;
                        minorVersion = minorVersionInDb;

                        licenseValidator.MajorVersion = majorVersion;
                        licenseValidator.MinorVersion = minorVersion;
                    }
                }

                // The schema upgrade must run before any adapter reads the offline or version
                // columns that older databases lack. Its result is ignored.
                UpgradeDbSchema();

                if (registerDb)
                {
                    DbInfoTableAdapter tableAdapterDbInfo = new DbInfoTableAdapter();
                    tableAdapterDbInfo.Connection = GetOpenOleDbConnection();
                    int? dbInfoCount = tableAdapterDbInfo.CountQuery();
                    // If CountQuery returns null, the comparison with 0 is false and the update
                    // branch runs.
                    if (dbInfoCount == 0)
                    {
                        // A new DbInfo row records the path but an empty license; RegisterLicense
                        // fills in the key later.
                        initializeResult = tableAdapterDbInfo.InsertQuery(0, string.Empty, DateTime.Now, string.Empty, string.Empty, string.Empty, databaseFile, majorVersion, minorVersion) > 0;
                    }
                    else
                    {
                        initializeResult = tableAdapterDbInfo.UpdateDbPath(databaseFile) > 0;
                    }
                }
                else
                {
                    initializeResult = true;
                }

                if (initializeResult)
                {
                    // Node settings are reset only after a successful initialize. The computer
                    // name is refreshed.
                    ResetNodeSettings();
                }
            }
            catch (Exception ex)
            {
                Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 0, "InitializeDb", Utils.GetExceptionError(ex));
                errorMessage = Utils.GetExceptionError(ex);
            }
            return initializeResult;
        }
        /// <summary>
        /// Registers the License
        /// </summary>
        /// <param name="activationKey">Activation Key</param>
        /// <param name="computerKey">Computer Key</param>
        /// <param name="computerID">Computer ID</param>
        [SupportedOSPlatform("windows")]
        public override bool RegisterLicense(string activationKey, string computerKey, string computerID)
        {
            // Update the license in the database
            DbInfoTableAdapter tableAdapterDbInfo = new DbInfoTableAdapter();
            tableAdapterDbInfo.Connection = GetOpenOleDbConnection();
            DbInfoDataTable dtDbInfo = tableAdapterDbInfo.GetData();
            int dbId = 0;
            if (dtDbInfo.Rows.Count == 0)
            {
                // The insert writes the instance's current major and minor version, not values
                // passed in by the caller.
                dbId = tableAdapterDbInfo.InsertQuery(0, string.Empty, DateTime.Now, Utils.ToSafeString(activationKey), Utils.ToSafeString(computerKey), Utils.ToSafeString(computerID), Utils.ToSafeString(this.dbPath),
                    majorVersion, minorVersion);
            }
            else
            {
                dbId = tableAdapterDbInfo.UpdateLicense(Utils.ToSafeString(activationKey), Utils.ToSafeString(computerKey), Utils.ToSafeString(computerID), majorVersion, minorVersion);
            }
            return dbId > 0;
        }
        /// <summary>
        /// Unregisters the license
        /// </summary>
        [SupportedOSPlatform("windows")]
        public override bool UnregisterLicense()
        {
            // Update the license in the database
            DbInfoTableAdapter tableAdapterDbInfo = new DbInfoTableAdapter();
            tableAdapterDbInfo.Connection = GetOpenOleDbConnection();
            DbInfoDataTable dtDbInfo = tableAdapterDbInfo.GetData();
            int dbId = 0;
            if (dtDbInfo.Rows.Count == 0)
            {
                // An unregistered database stores -1 for both versions, the same value
                // GetDbDataEx1 returns for missing versions.
                dbId = tableAdapterDbInfo.InsertQuery(0, string.Empty, DateTime.Now, string.Empty, string.Empty, string.Empty, string.Empty, -1, -1);
            }
            else
            {
                dbId = tableAdapterDbInfo.UpdateLicense(string.Empty, string.Empty, string.Empty, -1, -1);
                if (dbId > 0)
                {
                    // The path is cleared only after the license update succeeds. ValidateDb then
                    // fails until the path is registered again.
                    tableAdapterDbInfo.UpdateDbPath(String.Empty);
                }
            }
            return dbId > 0;
        }
        /// <summary>
        /// Activate a floating license on a specified node. If requested license is already activated on specified node, a status of AlreadyActivated is returned.
        /// </summary>
        /// <param name="nodeName">Name of node we want to make a floating license reservation for.</param>
        /// <param name="message">Returns status message.</param>
        /// <returns>Possible return values are : Activated, AlreadyActivated, FailedToActivate, NoMoreLicenses, DbNotFound, InvalidLicense</returns>
        public override QlmActivationStatus ActivateFloatingLicense(string nodeName, out string message)
        {
            QlmActivationStatus success;
            DateTime now = DateTime.Now;
            message = string.Empty;
            success = QlmActivationStatus.NoMoreLicenses;

            if (!EnforceDbSecurity)
            {
                return QlmActivationStatus.DbNotFound;
            }

            if (!ValidateDb(out message))
            {
                return QlmActivationStatus.DbNotFound;
            }

            if (!ValidateLicense(out int maxNodes, out int activeNodes, out message))
            {
                return QlmActivationStatus.InvalidLicense;
            }

            ActivationLogTableAdapter tableAdapterActivationLog = GetTableAdapterActivationLog();

            // Determine if this license is already activated on this node
            ActivationLogDataTable dtActivationLog = tableAdapterActivationLog.GetDataByNodeName(nodeName);
            // A node that already has a row never takes a second seat. Its row is refreshed and
            // AlreadyActivated is returned whatever the seat count is.
            if (dtActivationLog.Count > 0)
            {
                ActivationLogRow alExisting = (ActivationLogRow)dtActivationLog.Rows[0];
                if (alExisting != null)
                {
                    NodeInfo nodeInfo = DbToNodeInfo(alExisting);
                    int minutesLeft = 0;
                    string expiredMessage = string.Empty;
                    string offlineMessage = string.Empty;
                    if (nodeInfo.Offline)
                    {
                        // An offline node whose offline period has run out is put back online. The
                        // row's offline flag is cleared and its offline duration is set to -1.
                        if (HasOfflineExpired(nodeInfo.OfflineStartDate, nodeInfo.OfflineDuration, out minutesLeft, out expiredMessage))
                        {
                            base.SetOfflineModeEx(false, -1, out offlineMessage);
                            tableAdapterActivationLog.UpdateForActivate(now, false, DateTime.MinValue, -1, nodeName);
                        }
                    }
                    else
                    {
                        // An online node has its row refreshed with the current
                        // time. The node keeps its seat and is still reported as already
                        // activated.
                        tableAdapterActivationLog.UpdateForActivate(now, false, DateTime.MinValue, -1, nodeName);
                    }
                }

                success = QlmActivationStatus.AlreadyActivated;
                message = QlmLicenseErrors.AlreadyActivatedNode.EnumDescription(computerName);
                return success;
            }

            // see if MaxNodes has been reached
            int numRemoved = 0;
            // The purge runs only once the seat limit is reached, so expired rows stay in the
            // table until a new node needs a seat.
            if (activeNodes >= maxNodes)
            {
                numRemoved = UnregisterExpiredNodes();
            }
            // UnregisterExpiredNodes returns -1 when nothing was removed, so numRemoved can be -1
            // here. Example: 5 active, 5 max and nothing expired gives 5 - (-1) = 6, which is
            // still at or above 5, so the limit holds. With 2 removed it gives 3, which is below
            // 5, so a seat is granted.
            if (activeNodes - numRemoved >= maxNodes)
            {
                message = QlmLicenseErrors.MaxNodesReached.EnumDescription(maxNodes);
                success = QlmActivationStatus.NoMoreLicenses;
            }
            else
            {
                // A new row starts online: hasOffline is false, offlineExpireDate is
                // DateTime.MinValue and userData is empty. Entry and expire dates are both set to
                // the current local time.
                if (tableAdapterActivationLog.Insert(computerName, nodeName, now, now, 1, string.Empty, false, DateTime.MinValue) > 0)
                {
                    message = QlmLicenseErrors.FloatingLicenseActivated.EnumDescription(computerName);
                    success = QlmActivationStatus.Activated;
                }
                else
                {
                    success = QlmActivationStatus.FailedToActivate;
                }
            }
            return success;
        }
        /// <summary>
        /// Release a floating licese activated on the specified node.
        /// </summary>
        /// <param name="nodeName">Name of node previously used to activate a floating license.</param>
        /// <param name="message">Returns status message.   Possible values are:  Successfully released floating license on node : %1., Failed to release floating license on node : %1., Named node, %1, not found.</param>
        /// <returns>Returns true is node was found and could be successfully released.</returns>
        public override bool ReleaseFloatingLicense(string nodeName, out string message)
        {
            bool success = false;
            message = string.Empty;
            if (!EnforceDbSecurity)
            {
                return false;   // we should not be calling this method if EnforceDbSecurity is false
            }

            // Release is refused while the node is offline, so a node never gives up its seat
            // while it is running offline.
            if (IsOffline(out bool wasOffline, out string offlineMessage))
            {
                message = QlmLicenseErrors.InvalidActivationData.EnumDescription();
                return false;
            }

            try
            {
                // Success means at least one row with that node name was deleted. The messages use
                // the local computer name, not nodeName.
                success = GetTableAdapterActivationLog().DeleteQuery(nodeName) > 0;

                if (success)
                {
                    message = QlmLicenseErrors.FloatingLicenseReleased.EnumDescription(computerName);
                }
                else
                {
                    message = QlmLicenseErrors.FloatingLicenseNotReleased.EnumDescription(computerName);
                }
            }
            catch (Exception ex)
            {
                message = QlmLicenseErrors.ELicenseNodeReleaseException.EnumDescription(computerName, Utils.GetExceptionError(ex));
            }

            return success;
        }
        /// <summary>
        /// Check whether a floating license has been activated on a specified node.
        /// </summary>
        /// <param name="nodeName">Name of node we want to make a floating license reservation for.</param>
        /// <param name="message">Returns status message.</param>
        /// <returns>Possible return values are : Not activated, AlreadyActivated, DbNotFound</returns>
        public override QlmActivationStatus IsFloatingLicenseActivated(string nodeName, out string message)
        {
            QlmActivationStatus licStatus = QlmActivationStatus.NotActivated;
            message = string.Empty;
            if (!EnforceDbSecurity)
            {
                return QlmActivationStatus.DbNotFound;
            }

            if (!ValidateDb(out message))
            {
                return QlmActivationStatus.DbNotFound;
            }
            // Determine if this license is already activated on this machine
            if (GetTableAdapterActivationLog().GetDataByNodeName(nodeName).Count > 0)
            {
                licStatus = QlmActivationStatus.AlreadyActivated;
                message = QlmLicenseErrors.AlreadyActivatedNode.EnumDescription(nodeName);
            }
            else
            {
                message = QlmLicenseErrors.NodeNotActivated.EnumDescription(nodeName);
            }
            return licStatus;
        }
        /// <summary>
        /// Get an XML list of activated nodes.
        /// </summary>
        /// <param name="message">Returns any error messages.</param>
        public override string GetActivatedLicenses(out string message)
        {
            message = string.Empty;
            string retVal = string.Empty;
            if (!EnforceDbSecurity)
            {
                return string.Empty;
            }

            try
            {
                ActivationLogTableAdapter _tableAdapter = GetTableAdapterActivationLog();
                if (_tableAdapter != null)
                {
                    ActivationLogDataTable _dataTable = _tableAdapter.GetData();
                    // An empty table gives an empty string with no message, not an empty <Nodes>
                    // element.
                    if (_dataTable != null && _dataTable.Rows.Count > 0)
                    {
                        QlmStringWriter qsw = new QlmStringWriter();
                        qsw.WriteStartElement("Nodes");

                        foreach (ActivationLogRow row in _dataTable.Rows)
                        {
                            qsw.WriteStartElement("Node");

                            qsw.WriteElementString("NodeName", Utils.ToSafeString(Convert.ToString(row["nodeName"])));
                            // This cast assumes expireDate is never DBNull. The nullable offline
                            // columns below are written with defaults instead: false,
                            // DateTime.MinValue and -1.
                            DateTime expireDate = (DateTime)row["expireDate"];
                            qsw.WriteElementString("expireDate", System.Xml.XmlConvert.ToString(expireDate, System.Xml.XmlDateTimeSerializationMode.RoundtripKind));

                            if (!row.IshasOfflineNull())
                            {
                                qsw.WriteElementString("hasOffline", Convert.ToString(row["hasOffline"]));
                            }
                            else
                            {
                                qsw.WriteElementString("hasOffline", System.Xml.XmlConvert.ToString(false));
                            }

                            if (!row.IsofflineExpireDateNull())
                            {
                                DateTime offlineExpireDate = (DateTime)row["offlineExpireDate"];
                                qsw.WriteElementString("offlineExpireDate", System.Xml.XmlConvert.ToString(offlineExpireDate, System.Xml.XmlDateTimeSerializationMode.RoundtripKind));
                            }
                            else
                            {
                                qsw.WriteElementString("offlineExpireDate", System.Xml.XmlConvert.ToString(DateTime.MinValue, System.Xml.XmlDateTimeSerializationMode.RoundtripKind));
                            }

                            if (!row.IsofflineDurationNull())
                            {
                                int offlineDuration = (int)row["offlineDuration"];
                                qsw.WriteElementString("offlineDuration", System.Xml.XmlConvert.ToString(offlineDuration));
                            }
                            else
                            {
                                qsw.WriteElementString("offlineDuration", System.Xml.XmlConvert.ToString((-1)));
                            }
                            qsw.WriteEndElement();
                        }
                        qsw.WriteEndElement();
                        retVal = qsw.ToString();
                    }
                }
                else
                {
                    message = QlmLicenseErrors.DBNotFound.EnumDescription(this.dbPath, this.DbProvider);
                }
            }
            catch (Exception ex)
            {
                message = Utils.GetExceptionError(ex);
                Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 0, "GetActivatedLicenses", Utils.GetExceptionError(ex));
            }
            return retVal;
        }

        /// <summary>
        /// Is database file compatible with this provider
        /// </summary>
        /// <param name="dbFile">Path of the database file.</param>
        public override bool IsDbFileValid(string dbFile)
        {
            // Only SQLite extensions are accepted here, so Access files are not reported as valid
            // by this check.
            if (string.Compare(Path.GetExtension(dbFile), SqliteCompact.SqliteExt, true) == 0 ||
                string.Compare(Path.GetExtension(dbFile), DbUtils.SqliteExt, true) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determine if a client node is in offline mode.
        /// </summary>
        /// <param name="wasOffline">A boolean flag indicating whether the node was, at least once, in offline mode.</param>
        /// <param name="errorMessage">Returns error message in case of failure.</param>
        /// <returns>Returns true is node is on offline mode.</returns>
        public override bool IsOffline(out bool wasOffline, out string errorMessage)
        {
            NodeInfo nodeInfo = null;
            bool retVal = false;
            errorMessage = string.Empty;
            wasOffline = false;
            try
            {
                // The locally stored offline state takes priority. The database row is read only
                // when that state is not valid.
                bool value = IsNodeOffline(out wasOffline, out errorMessage);
                if (value)
                {
                    retVal = true;
                }
                else
                {
                    nodeInfo = GetActiveNodeInfo();
                    if (nodeInfo != null)
                    {
                        if (nodeInfo.Offline)
                        {
                            // A node counts as offline only while its row is marked offline and its
                            // offline window has not run out. A missing row means online.
                            retVal = !HasOfflineExpired(nodeInfo.OfflineStartDate, nodeInfo.OfflineDuration, out int minutesLeft, out errorMessage);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return retVal;
        }
        /// <summary>
        /// Set a computer node to offline mode
        /// </summary>
        /// <param name="offline">A value indicating whether the node is offline or not.</param>
        /// <param name="errorMessage">Returns any error messages.</param>
        /// <returns>Returns true if node was set to the specified mode.</returns>
        public override bool SetOfflineMode(bool offline, out string errorMessage)
        {
            var allowedTimeSpan = licenseValidator.License.FloatingLicenseMaxOfflineDuration;
            return SetOfflineModeEx(offline, allowedTimeSpan, out errorMessage);
        }

        /// <summary>
        /// Set a computer node to offline mode
        /// </summary>
        /// <param name="offline">A value indicating whether the node is offline or not.</param>
        /// <param name="offlineDuration">Duration (in mins) for being in offline mode.</param>
        /// <param name="errorMessage">Returns any error messages.</param>
        /// <returns>Returns true if node was set to the specified mode.</returns>
        public override bool SetOfflineModeEx(bool offline, int offlineDuration, out string errorMessage)
        {
            bool retVal = false;
            errorMessage = string.Empty;
            if (!EnforceDbSecurity)
            {
                return false;   // we should not be calling this method if EnforceDbSecurity is false
            }

            try
            {
                var allowedTimeSpan = licenseValidator.License.FloatingLicenseMaxOfflineDuration;
                // The requested duration is capped at the license's allowed offline span. Example:
                // if 600 minutes is requested and 240 are allowed, 240 is stored.
                if (offlineDuration > allowedTimeSpan)
                {
                    offlineDuration = allowedTimeSpan;
                }

                // The local offline state is set first. The database row is updated only if that
                // step succeeds, and a failed update leaves the local state already changed.
                if (base.SetOfflineModeEx(offline, offlineDuration, out errorMessage))
                {
                    // The row is keyed by this instance's node name, not by the computer name.
                    retVal = GetTableAdapterActivationLog().UpdateOffline(offline, DateTime.Now, offlineDuration, _nodeName) > 0;
                }
            }
            catch (Exception ex)
            {
                errorMessage = string.Concat(errorMessage, Utils.GetExceptionError(ex));
            }
            return retVal;
        }
        /// <summary>
        /// Get the value of user data string 1. Information about userData1 was set by the author of the database. 
        /// It contains information about database version and other parameters entered by the author.
        /// </summary>
        /// <param name="userData1">Upon return, it contains UserData1 value entered by the database author.</param>
        /// <param name="errorMsg">Returns any error messages encountered.</param>        
        [SupportedOSPlatform("windows")]
        public override bool GetUserData1(out string userData1, out string errorMsg)
        {
            userData1 = string.Empty;
            errorMsg = string.Empty;
            bool retVal = false;

            try
            {
                DbInfoTableAdapter tableAdapterDbInfo = new DbInfoTableAdapter();
                tableAdapterDbInfo.Connection = GetOpenOleDbConnection();
                DbInfoDataTable dtDbInfo = tableAdapterDbInfo.GetData();
                if ((dtDbInfo != null) && (dtDbInfo.Rows.Count > 0))
                {
                    DbInfoRow dr = (DbInfoRow)dtDbInfo.Rows[0];
                    if (!dr.IsuserData1Null())
                    {
                        // The value is stored encrypted, so a null column gives false with no
                        // error message.
                        userData1 = this.DecryptUserData(dr.userData1);
                        retVal = true;
                    }
                }
                else
                {
                    errorMsg = "No database information found.";
                }
            }
            catch (Exception ex)
            {
                errorMsg = Utils.GetExceptionError(ex);
            }

            return retVal;

        }
        /// <summary>
        /// Set user data 1 with the specified value. Information about userData1 was set by the author of the database. 
        /// It contains information about database version and other parameters entered by the author.
        /// </summary>
        /// <param name="userData1">UserData1 value entered by the database author.</param>
        /// <param name="errorMsg">Returns any error messages encountered.</param>
        [SupportedOSPlatform("windows")]
        public override bool SetUserData1(string userData1, out string errorMsg)
        {
            errorMsg = string.Empty;
            bool retVal = false;

            try
            {
                DbInfoTableAdapter tableAdapterDbInfo = new DbInfoTableAdapter();
                tableAdapterDbInfo.Connection = GetOpenOleDbConnection();
                // The update's second argument is the current local time, written with the new
                // encrypted value.
                if (tableAdapterDbInfo.UpdateUserData1(this.EncryptUserData(userData1), DateTime.Now) > 0)
                {
                    retVal = true;
                }
                else
                {
                    errorMsg = "Failed to update the user data.";
                }
            }
            catch (Exception ex)
            {
                errorMsg = Utils.GetExceptionError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Get the value of user data string 1 per Node. Information about userData1 was set by the author of the database. 
        /// It contains information about database version and other parameters entered by the author.
        /// </summary>
        /// <param name="nodeName">Node Name</param>
        /// <param name="userData1">Upon return, it contains UserData1 value entered by the database author.</param>
        /// <param name="errorMsg">Returns any error messages encountered.</param>
        public override bool GetUserData1PerNode(string nodeName, out string userData1, out string errorMsg)
        {
            userData1 = string.Empty;
            errorMsg = string.Empty;
            bool retVal = false;

            try
            {
                ActivationLogTableAdapter tableAdaptor = new ActivationLogTableAdapter();
                tableAdaptor.Connection = GetOpenOleDbConnection();
                ActivationLogDataTable dtbl = tableAdaptor.GetDataByNodeName(nodeName);
                if ((dtbl != null) && (dtbl.Rows.Count > 0))
                {
                    ActivationLogRow dr = (ActivationLogRow)dtbl.Rows[0];
                    if (!dr.IsuserData1Null())
                    {
                        userData1 = this.DecryptUserData(dr.userData1);
                        retVal = true;
                    }
                }
                else
                {
                    errorMsg = "No activation found for the node.";
                }
            }
            catch (Exception ex)
            {
                errorMsg = Utils.GetExceptionError(ex);
            }

            return retVal;

        }
        /// <summary>
        /// Set user data 1 with the specified value per Node. 
        /// Information about userData1 was set by the author of the database. 
        /// It contains information about database version and other parameters entered by the author.
        /// </summary>
        /// <param name="nodeName">Node Name</param>
        /// <param name="userData1">UserData1 value entered by the database author.</param>
        /// <param name="errorMsg">Returns any error messages encountered.</param>
        [SupportedOSPlatform("windows")]
        public override bool SetUserData1PerNode(string nodeName, string userData1, out string errorMsg)
        {
            errorMsg = string.Empty;
            bool retVal = false;

            try
            {
                ActivationLogTableAdapter tableAdaptor = new ActivationLogTableAdapter();
                tableAdaptor.Connection = GetOpenOleDbConnection();
                // Zero updated rows, for example when the node has no activation, is reported as a
                // failure.
                if (tableAdaptor.UpdateUserData1(this.EncryptUserData(userData1), nodeName) > 0)
                {
                    retVal = true;
                }
                else
                {
                    errorMsg = "Failed to update the user data for the node.";
                }
            }
            catch (Exception ex)
            {
                errorMsg = Utils.GetExceptionError(ex);
            }

            return retVal;
        }

        [SupportedOSPlatform("windows")]
        private OleDbConnection GetOpenOleDbConnection()
        {
            OleDbConnection conn = new OleDbConnection();

            // ACE connections leave out "Persist Security Info=False" and log at Info level. Both
            // branches keep the password out of the logged text.
            if (this.DbProvider.ToLower().Contains("ace"))
            {
                conn.ConnectionString = string.Format("Provider={0};Data Source={1};Jet OLEDB:Database Password={2};", this.DbProvider, this.dbPath, PelreBex.LicenseUtils.SecureStringToString(_secureDbPassword));
                Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 0, "GetOpenOleDbConnection", string.Format("Provider={0};Data Source={1}", this.DbProvider, this.dbPath));
                return conn;
            }

            conn.ConnectionString = string.Format("Provider={0};Data Source={1};Jet OLEDB:Database Password={2};Persist Security Info=False;", this.DbProvider, this.dbPath, PelreBex.LicenseUtils.SecureStringToString(_secureDbPassword));
            Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 0, "GetOpenOleDbConnection", string.Format("Provider={0};Data Source={1}", this.DbProvider, this.dbPath));

            return conn;
        }
        /// <summary>
        /// Get database information from database
        /// </summary>
        /// <param name="_dbPathInDb">Database path stored in the database.</param>
        /// <param name="_dbDecryptedPathInDb">Database path stored in the database.</param>
        /// <param name="_activationKey">Activation key stored in the database.</param>
        /// <param name="_computerKey">Computer key stored in the database.</param>
        /// <param name="_computerID">Computer ID stored in the database.</param>
        /// <param name="_errorMessage">Returns any error messages.</param>
        [SupportedOSPlatform("windows")]
        public override bool GetDbData(out string _dbPathInDb, out string _dbDecryptedPathInDb, out string _activationKey, out string _computerKey, out string _computerID, out string _errorMessage)
        {
            return GetDbDataEx1(out _dbPathInDb, out _dbDecryptedPathInDb, out _activationKey, out _computerKey, out _computerID, out _, out _, out _errorMessage);
        }

        [SupportedOSPlatform("windows")]
        /// <summary>
        /// Get database information from database
        /// </summary>
        /// <param name="_dbPathInDb">Database path stored in the database.</param>
        /// <param name="_dbDecryptedPathInDb">Database path stored in the database.</param>
        /// <param name="_activationKey">Activation key stored in the database.</param>
        /// <param name="_computerKey">Computer key stored in the database.</param>
        /// <param name="_computerID">Computer ID stored in the database.</param>
        /// <param name="_majorVersion">Major version stored in the database.</param>
        /// <param name="_minorVersion">Minor version stored in the database.</param>
        /// <param name="_errorMessage">Returns any error messages.</param>
        public override bool GetDbDataEx1(out string _dbPathInDb, out string _dbDecryptedPathInDb, out string _activationKey, out string _computerKey, out string _computerID, out int _majorVersion, out int _minorVersion, out string _errorMessage)
        {
            DbInfoRow dr = null;
            bool retVal = false;
            _errorMessage = string.Empty;
            _dbPathInDb = string.Empty;
            _majorVersion = -1;
            _activationKey = string.Empty;
            _computerID = string.Empty;
            _computerKey = string.Empty;
            _dbDecryptedPathInDb = string.Empty;
            _minorVersion = -1;
            try
            {
                DbInfoTableAdapter tableAdapterDbInfo = new DbInfoTableAdapter();
                tableAdapterDbInfo.Connection = GetOpenOleDbConnection();
                DbInfoDataTable dtDbInfo = tableAdapterDbInfo.GetData();
                if (dtDbInfo.Rows.Count > 0)
                {
                    dr = (DbInfoRow)dtDbInfo.Rows[0];
                    if (dr != null)
                    {
                        _activationKey = Utils.ToSafeString(Convert.ToString(dr["activationKey"]));
                        _computerKey = Utils.ToSafeString(Convert.ToString(dr["computerKey"]));
                        _computerID = Utils.ToSafeString(Convert.ToString(dr["computerID"]));
                        if (!dr.IsmajorVersionNull())
                        {
                            _majorVersion = dr.majorVersion;
                        }
                        if (!dr.IsminorVersionNull())
                        {
                            _minorVersion = dr.minorVersion;
                        }
                        // The stored path is returned as both the raw and the "decrypted" value.
                        // No decryption is done.
                        string dbFile = _dbPathInDb = _dbDecryptedPathInDb = Utils.ToSafeString(Convert.ToString(dr["dbPath"]));
                    }
                    // True means a DbInfo row exists, even if its key fields are empty.
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 0, "GetDbConfiguration", Utils.GetExceptionError(ex));
                _errorMessage = Utils.GetExceptionError(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Determines the database provider to use for the specified database file.
        /// </summary>
        private bool DetectDbProvider(string dbPath)
        {
            bool retVal = false;
            if (!EnforceDbSecurity)
            {
                return false;
            }

            if (IsAccessDb(dbPath))
            {
                // The ACE provider is tried first only for extensions starting with ".acc". Every
                // Access file, ACE failures included, falls back to Jet 4.0.
                if (Path.GetExtension(dbPath).ToLower().StartsWith(".acc"))
                {
                    this.DbProvider = "Microsoft.ACE.OLEDB.12.0";
                    if (TestDbExistance(this.DbProvider))
                    {
                        return true;
                    }
                }

                this.DbProvider = "Microsoft.Jet.OLEDB.4.0";
                if (TestDbExistance(this.DbProvider))
                {
                    retVal = true;
                }
                return retVal;
            }

            // A non-Access path always reports false, even though the provider is still switched
            // to SqlClient.
            this.DbProvider = "System.Data.SqlClient";
            return retVal;
        }
        /// <summary>
        /// Tests the existance of the mdb file and table DbInfo
        /// </summary>
        /// <param name="testProvider">Provider being tested.</param>
        [SupportedOSPlatform("windows")]
        private bool TestDbExistance(string testProvider)
        {
            bool retVal = true;
            try
            {
                using (DbInfoTableAdapter tableAdapterDbInfo = new DbInfoTableAdapter())
                {
                    tableAdapterDbInfo.Connection = GetOpenOleDbConnection();
                    tableAdapterDbInfo.GetData();
                }
            }
            catch (Exception ex)
            {
                // Only this one HResult counts as "database not found". Any other exception leaves
                // the result true, so the provider is still accepted.
                if (Utils.GetHResult(ex) == -2146233079) // Unspecified error
                {
                    retVal = false;
                }
            }

            return retVal;
        }

        [SupportedOSPlatform("windows")]
        private bool ValidateDb(out string message)
        {
            message = string.Empty;
            bool bValidation = false;
            try
            {
                DbInfoTableAdapter tableAdapterDbInfo = new DbInfoTableAdapter();
                tableAdapterDbInfo.Connection = GetOpenOleDbConnection();
                DbInfoDataTable dtDbInfo = tableAdapterDbInfo.GetData();
                // Only the first DbInfo row is used. Its key and computer data overwrite the
                // instance fields even when path validation fails.
                if (dtDbInfo.Count > 0)
                {
                    DbInfoRow dr = (DbInfoRow)dtDbInfo.Rows[0];
                    if (dr != null)
                    {
                        this.activationKey = Utils.ToSafeString(Convert.ToString(dr["activationKey"]));
                        this.computerKey = Utils.ToSafeString(Convert.ToString(dr["computerKey"]));
                        this.computerID = Utils.ToSafeString(Convert.ToString(dr["computerID"]));
                        string pathInDb = Utils.ToSafeString(Convert.ToString(dr["dbPath"]));
                        if (Utils.IsNullOrEmpty(pathInDb))
                        {
                            message = QlmLicenseErrors.DBPathNotFound.EnumDescription();
                        }
                        else if (string.Compare(pathInDb, dbPath, true) == 0)
                        {
                            bValidation = true;
                        }
                        else
                        {
                            // This message is built in place instead of coming from
                            // QlmLicenseErrors.
                            message = "The database path does not match the registered path: " + pathInDb;
                        }
                    }
                    else
                    {
                        message = QlmLicenseErrors.DBNotInitialized.EnumDescription();
                    }
                }
                else
                {
                    message = QlmLicenseErrors.DBNotInitialized.EnumDescription();
                }
            }
            catch (Exception ex)
            {
                message = Utils.GetExceptionError(ex);
            }
            return bValidation;
        }

        /// <summary>
        /// Columns that are null keep NodeInfo's defaults. Any exception while copying is
        /// swallowed, so a partly filled object can be returned.
        /// </summary>
        private NodeInfo DbToNodeInfo(ActivationLogRow row)
        {
            NodeInfo nodeInfo = null;
            if (row != null)
            {
                try
                {
                    nodeInfo = new NodeInfo();
                    nodeInfo.NodeName = row.nodeName;
                    if (!row.IsentryDateNull())
                    {
                        nodeInfo.ActivationDate = row.entryDate;
                    }
                    if (!row.IsexpireDateNull())
                    {
                        nodeInfo.ExpirationDate = row.expireDate;
                    }
                    if (!row.IshasOfflineNull())
                    {
                        nodeInfo.Offline = row.hasOffline;
                    }
                    if (!row.IsofflineExpireDateNull())
                    {
                        nodeInfo.OfflineStartDate = row.offlineExpireDate;
                    }
                    if (!row.IsofflineDurationNull())
                    {
                        nodeInfo.OfflineDuration = row.offlineDuration;
                    }
                }
                catch
                {
                }
            }
            return nodeInfo;
        }

        private NodeInfo GetActiveNodeInfo()
        {
            NodeInfo nodeInfo = null;
            if (!EnforceDbSecurity)
            {
                return nodeInfo;
            }

            try
            {
                // Only the first row for this node is read.
                ActivationLogDataTable _dataTable = GetTableAdapterActivationLog().GetDataByNodeName(_nodeName);
                if (_dataTable.Count > 0)
                {
                    ActivationLogRow row = (ActivationLogRow)_dataTable.Rows[0];
                    nodeInfo = DbToNodeInfo(row);
                }
            }
            catch (Exception)
            {
            }
            return nodeInfo;
        }

        public override bool ValidateLicense(out int totalNumLicenses, out int numActiveLicenses, out string errorMsg)
        {
            ActivationLogTableAdapter tableAdapterActivationLog;
            bool retVal = false;

            errorMsg = string.Empty;
            numActiveLicenses = 0;
            totalNumLicenses = 0;

            if (!this.EnforceDbSecurity)
            {
                errorMsg = QlmLicenseErrors.ActivationKeyMissing.EnumDescription();
                return false;   // we should not be calling this method if EnforceDbSecurity is false
            }

            // This uses the key cached on the instance by InitializeDb or ValidateDb. If neither
            // has run, the key is empty and validation fails.
            if (Utils.IsNullOrEmpty(activationKey))
            {
                errorMsg = QlmLicenseErrors.ActivationKeyMissing.EnumDescription();
                return false;
            }

            bool dummy = false;
            // The seat total comes from the license's floating node count, and the active count
            // comes from the database. Neither is compared with the other here.
            if (licenseValidator.ValidateLicense(activationKey, computerKey, computerID, out dummy, out errorMsg))
            {
                totalNumLicenses = Convert.ToInt32(licenseValidator.License.NumberOfLicenses);
                tableAdapterActivationLog = GetTableAdapterActivationLog();
                numActiveLicenses = Convert.ToInt32(tableAdapterActivationLog.ActiveNodeCount());
                retVal = true;
            }
            return retVal;
        }
        [SupportedOSPlatform("windows")]
        private ActivationLogTableAdapter GetTableAdapterActivationLog()
        {
            ActivationLogTableAdapter tableAdaptor = new ActivationLogTableAdapter();
            tableAdaptor.Connection = GetOpenOleDbConnection();
            return tableAdaptor;
        }

        /// <summary>
        /// Determines whether the current provider or the specified file is an MS Access database.
        /// </summary>
        private bool IsAccessDb(string dbPath)
        {
            // A provider name containing "oledb" makes every path count as Access. Otherwise the
            // file must exist and end in .mdb or .accdb.
            bool isAccess = this.DbProvider.ToLower().Contains("oledb");
            if (!isAccess && !Utils.IsNullOrEmpty(dbPath) && File.Exists(dbPath))
            {
                string extension = Path.GetExtension(dbPath).ToLower();
                if (extension == ".mdb" || extension == ".accdb")
                {
                    isAccess = true;
                }
            }
            return isAccess;
        }

        /// <summary>
        /// Adds the columns that are missing from older database schemas.
        /// </summary>
        [SupportedOSPlatform("windows")]
        private bool UpgradeDbSchema()
        {
            bool result = true;
            DbConnection qlmDbConnection = null;

            try
            {
                // A new connection is built from the connection string, and this method opens and
                // disposes it itself.
                qlmDbConnection = new OleDbConnection(GetOpenOleDbConnection().ConnectionString);
                if (qlmDbConnection != null)
                {
                    qlmDbConnection.Open();
                }

                // An empty path is passed so that only the current provider name decides the
                // database type.
                if (IsAccessDb(string.Empty))
                {
                    ZallaTra.ZallaTraFactory.InitializeSyntax("MSACCESS");
                }
                else
                {
                    ZallaTra.ZallaTraFactory.InitializeSyntax("SQLSERVER");
                }

                string message = string.Empty;
                // Each AddColumn result is combined with &=, so one failure makes the whole
                // upgrade return false, but the remaining columns are still tried. The message
                // variable keeps only the last column's text.
                result &= AddColumn("ActivationLog", "hasOffline", "BIT", "0", true, qlmDbConnection, out message);
                result &= AddColumn("ActivationLog", "offlineExpireDate", "DATETIME", "", true, qlmDbConnection, out message);
                result &= AddColumn("ActivationLog", "offlineDuration", "INT", "", true, qlmDbConnection, out message);
                result &= AddColumn("DbInfo", "majorVersion", "INT", "", true, qlmDbConnection, out message);
                result &= AddColumn("DbInfo", "minorVersion", "INT", "", true, qlmDbConnection, out message);
            }
            catch (Exception ex)
            {
                Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 0, "UpgradeDbSchema", Utils.GetExceptionError(ex));
                result = false;
            }
            finally
            {
                if (qlmDbConnection != null)
                {
                    qlmDbConnection.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Adds a column to a table unless it already exists.
        /// </summary>
        private bool AddColumn(string table, string fieldName, string dataType, string defaultValue, bool allowNull, DbConnection qlmConn, out string message)
        {
            bool result = false;
            message = string.Empty;
            if (!ZallaTra.IsDbUtils.ColumnExists(qlmConn, table, fieldName, ref message))
            {
                result = ZallaTra.ZallaTraFactory.AddColumn(qlmConn, table, fieldName, dataType, defaultValue, string.Empty, allowNull, out message);
                if (result)
                {
                    message = string.Format("Column {1} was added to table {0}.", table, fieldName);
                }
            }
            else
            {
                message = string.Format("Column {1} already exists in table {0}.", table, fieldName);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Removes nodes whose time to live or offline period has expired from the activation log
        /// and returns the number of removed nodes, or -1 if none was removed.
        /// </summary>
        private int UnregisterExpiredNodes()
        {
            ActivationLogDataTable dtActivationLog;
            DateTime entrydate;
            TimeSpan ttlspan;
            bool oktodelete;
            int retIds = -1;

            if (!EnforceDbSecurity)
            {
                return 0;
            }

            // The previous connection flag is saved and restored in the finally block, so the
            // caller's setting survives even when an exception is rethrown.
            bool wasConnectionOpen = this.SqlNoConnectionOpen;

            this.SqlNoConnectionOpen = false;

            try
            {
                List<string> nodesToUnregister = new List<string>();
                dtActivationLog = GetTableAdapterActivationLog().GetData();

                if (dtActivationLog.Count > 0)
                {
                    foreach (ActivationLogRow row in dtActivationLog.Rows)
                    {
                        entrydate = row.entryDate;
                        // This subtracts a stored entry date from UTC "now". The offline check
                        // below uses local "now", so the two expiry tests do not use the same
                        // clock.
                        ttlspan = DateTime.UtcNow.Subtract(entrydate);
                        oktodelete = false;

                        // A TtlMinutes of -1 turns the time-to-live check off. Only offline expiry
                        // can then remove a node.
                        if (this.RemoveNodeTimeout != -1 && ttlspan.TotalMinutes > this.RemoveNodeTimeout)
                        {
                            nodesToUnregister.Add(row.nodeName);
                            oktodelete = true;
                        }

                        // A node already marked for deletion by TTL is skipped here, so the same
                        // name is never added to the list twice.
                        if (!oktodelete && row.hasOffline)
                        {
                            TimeSpan offlineSpan = DateTime.Now.Subtract(row.offlineExpireDate);
                            // The offline check reads the row's hasOffline and offlineDuration
                            // values directly. It is inside the method's try block, so a failure
                            // here is logged and rethrown.
                            if (offlineSpan.TotalMinutes >= row.offlineDuration)
                            {
                                nodesToUnregister.Add(row.nodeName);
                            }
                        }
                    }
                }

                if (nodesToUnregister.Count > 0)
                {
                    retIds = nodesToUnregister.Count;
                    // Rows are deleted by node name one at a time. If a delete fails the exception
                    // is rethrown, and the rows deleted before it stay deleted.
                    CleanExpiredOfflineNodes(nodesToUnregister);
                }
            }
            catch (Exception ex)
            {
                Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 0, "UnregisterExpiredNodes", Utils.GetExceptionError(ex));
                throw;
            }
            finally
            {
                this.SqlNoConnectionOpen = wasConnectionOpen;
            }

            return retIds;
        }
        /// <summary>
        /// Unregister the expired Nodes
        /// </summary>
        /// <param name="nodesToUnregister">Names of the nodes to remove.</param>
        private bool CleanExpiredOfflineNodes(List<string> nodesToUnregister)
        {
            bool retIds = false;
            if (!EnforceDbSecurity)
            {
                return false;
            }
            try
            {
                ActivationLogTableAdapter activationLogTableAdapter = GetTableAdapterActivationLog();

                foreach (string item in nodesToUnregister)
                {
                    activationLogTableAdapter.DeleteQuery(item);
                }
            }
            catch (Exception ex)
            {
                Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Warning, 0, "CleanExpiredOfflineNodes", Utils.GetExceptionError(ex));
                throw;
            }
            return retIds;
        }

        #endregion // IQlmFloatingLicenseMgr specific methods

        #region Database settings

        /// <summary>
        /// The manager's operations run their checks on the database (registered path, registered
        /// licence, seat count) while this is true and refuse while it is false. It is always true:
        /// nothing in this library turns the checks off.
        /// </summary>
        private bool EnforceDbSecurity { get; } = true;

        /// <summary>
        /// Whether database calls may leave their connection open; UnregisterExpiredNodes clears it
        /// for its scan and puts the caller's value back.
        /// </summary>
        private bool SqlNoConnectionOpen { get; set; }

        /// <summary>
        /// The SQLite database file extension that IsDbFileValid accepts; src names no other value,
        /// so both names hold the common one.
        /// </summary>
        private static class SqliteCompact
        {
            internal const string SqliteExt = ".sqlite";
        }

        private static class DbUtils
        {
            internal const string SqliteExt = SqliteCompact.SqliteExt;
        }
        #endregion // Database settings
    }
}
