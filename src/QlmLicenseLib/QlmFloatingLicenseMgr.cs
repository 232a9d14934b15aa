/*
 * Keeps a floating license for a set of named nodes in one shared XML file. The document element
 * holds the license registration and the shared user data, and each activated node gets a Lic
 * child that records its name, registration date, offline flag, last-active time and offline
 * period. InitializeDb (called directly or by the db-path constructors) sets dbPath and the lock
 * file path that later calls use. Activation runs VerifyLicense, then ValidateLicense, then a node
 * lookup, then CleanLicense when all seats are taken, and finally AddNewNode. Each write loads,
 * changes and saves the document inside a LockFileManager scope on a lock file next to the store,
 * while node lookups read the file without the lock and retry on errors. After registration
 * changes a copy of the store is kept with an .activation suffix, and Xml_CreateNewXmlDocument
 * restores the store from it when the store file is missing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Xml;
using System.Xml.XPath;

namespace QlmLicenseLib
{
    /// <summary>
    /// Exposed to COM under the ProgId and Guid given and kept out of the designer toolbox.
    /// QlmFloatingBase supplies the fields used here that this class does not declare: dbPath,
    /// _nodeName, computerName, activationKey, computerKey, computerID, the version fields and
    /// licenseValidator.
    /// </summary>
    [ProgId("Bratelor.QlmFloatingLicenseMgr"), ToolboxItem(false), ComVisible(true)]
    [Guid("2864E28D-FDCA-4B34-AB15-2126E29610C2")]
    public class QlmFloatingLicenseMgr : QlmFloatingBase
    {

        #region constants

        /// <summary>
        /// Used as the class tag for debug log entries, as the log category of the offline checks
        /// and as the category of the validator's log callbacks.
        /// </summary>
        private const string FLOATING_CONST_KEY = "QlmFloatingLicenseMgr";

        // The XML store, as CreateFloatingLicenseFile writes it: the document element carries the
        // registration (db path, keys, versions) and the shared data as attributes, and holds one
        // Lic element for each activated node.
        private const string xmlTagDb_DbClass = FLOATING_CONST_KEY;
        private const string DebugLog_Category = FLOATING_CONST_KEY;
        /// <summary>
        /// Name of the document element; the XPath constants below are built from it, so renaming
        /// it changes where every read and write looks.
        /// </summary>
        private const string xmlTagDb_DocumentElement = "QlmFloatingLicense";
        /// <summary>
        /// Written as an empty child element of the document element by CreateFloatingLicenseFile.
        /// </summary>
        private const string xmlTagDb_ContentCheck = "ContentCheck";
        /// <summary>
        /// The registration, the parent of the Lic elements (xmlTagDb_LicenseManager) and the
        /// shared user data (xmlTagDb_Data, NamedNode_Data) all resolve to the same absolute path,
        /// the document element itself.
        /// </summary>
        private const string xmlTagDb_LicenseRegistration = "/" + xmlTagDb_DocumentElement;
        private const string xmlTagDb_LicenseManager = xmlTagDb_LicenseRegistration;
        private const string xmlTagDb_Data = xmlTagDb_LicenseRegistration;
        private const string NamedNode_Data = xmlTagDb_Data;
        private const string NamedNode_Lic = "Lic";
        /// <summary>
        /// Selects every Lic element under the document element; all per-node reads, counts and
        /// removals use this path.
        /// </summary>
        private const string xpath_NamedLicenses = xmlTagDb_LicenseManager + "/" + NamedNode_Lic;
        /// <summary>
        /// Holds the store path as written through Xml_EncryptDb, lowercased; VerifyLicense
        /// compares it with dbPath to tell whether the store sits where it was registered.
        /// </summary>
        private const string xmlTagDb_DatabasePath = "DatabasePath";
        /// <summary>
        /// The store path as passed to InitializeDb, not lowercased; VerifyLicense only uses it in
        /// the path mismatch message.
        /// </summary>
        private const string xmlAttrib_DecryptedDbPath = "DecryptedDbPath";
        private const string xmlAttrib_ActivationKey = "ActivationKey";
        private const string xmlAttrib_ComputerKey = "ComputerKey";
        private const string xmlAttrib_ComputerID = "ComputerID";
        private const string xmlAttrib_MajorVersion = "MajorVersion";
        private const string xmlAttrib_MinorVersion = "MinorVersion";
        private const string xmlAttrib_ProductID = "ProductID";
        private const string xmlAttrib_ProductVersion = "ProductVersion";
        private const string xml_LicenseTypeFlags = "LicenseTypeFlags";
        private const string xmlAttrib_UserData1 = "UserData1";
        private const string xmlAttrib_Nm = "Name";
        private const string NamedNode_RegDate = "RegDate";
        /// <summary>
        /// Per-node attributes. Offline holds a bool string. LastActive holds the time of the last
        /// offline or online switch and is also read as the start of the offline period.
        /// OfflinePeriod holds a number of whole days.
        /// </summary>
        private const string NamedNode_FlState = "Offline";
        private const string NamedNode_FlNmNodeActiveLast = "LastActive";
        private const string NamedNode_FlNmNodeVirtOfflinePeriod = "OfflinePeriod";
        private const string NamedNode_UserData1 = xmlAttrib_UserData1;
        /// <summary>
        /// RegDate is written with this format; CleanLicense parses it with this format first and
        /// falls back to xmlRegDateFormatAlt.
        /// </summary>
        private const string xmlRegDateFormat = USERDATA_DATEFORMAT;
        private const string xmlRegDateFormatAlt = DATE_FORMAT;
        /// <summary>
        /// LastActive values are written and parsed with this format under the invariant culture.
        /// </summary>
        private const string xmlDateTimeFormat = DATE_FORMAT;
        /// <summary>
        /// Gives one entry per node in Xml_ReadRegisteredNodes: the name, the USERDATA_SEPARATOR,
        /// the registration date and a closing ';', which GetNumberOfRegisteredNodes splits on. For
        /// nodes A and B this yields "A&lt;sep&gt;d1;B&lt;sep&gt;d2;".
        /// </summary>
        private const string xmlNodeListFormat = "{0}" + USERDATA_SEPARATOR + "{1};";
        private const string xmlValue_Zero = "0";
        /// <summary>
        /// bool.FalseString ("False") is the Offline value of a new Lic; bool.Parse reads it back
        /// as false.
        /// </summary>
        private static readonly string xmlValue_False = bool.FalseString;
        /// <summary>
        /// IsDbFileValid accepts a store only by this extension, compared without regard to case.
        /// </summary>
        private const string xmlDbFileExtension = ".xml";
        /// <summary>
        /// InitializeDb combines this name with the store's directory, so managers pointing at the
        /// same store use the same lock file path.
        /// </summary>
        private const string xmlLockFileName = "QlmFloatingLicense.lock";
        /// <summary>
        /// The activation copy lives at the store path plus this suffix: Store.xml gives
        /// Store.xml.activation.
        /// </summary>
        private const string xmlActivationFileSuffix = ".activation";
        /// <summary>
        /// Message texts read from the resources on each use; callers format them with a node name
        /// or a node count.
        /// </summary>
        private static string xmlTagDb_CannotLoadDoc { get { return Resources.xmlTagDb_CannotLoadDoc; } }
        private static string xmlError_NodeAlreadyActivated { get { return Resources.xmlError_NodeAlreadyActivated; } }
        private static string xmlError_NodeIsNotRegistered { get { return Resources.xmlError_NodeIsNotRegistered; } }
        private static string xmlError_MaxNumNodesReached { get { return Resources.xmlError_MaxNumNodesReached; } }
        
        #endregion

        #region fields
        
        /// <summary>
        /// Set only by InitializeDb, to a path in the store's directory. Until then it is empty,
        /// and the LockFileManager instances created by the write methods receive that empty path.
        /// </summary>
        private string _lockFilePath = string.Empty;
        private SecureString _password = new SecureString();
        #endregion

        #region constructors
              
        public QlmFloatingLicenseMgr()
        {
            // Uses this computer's name as the node name, so the manager registers the machine it
            // runs on unless a name is passed.
            _nodeName = Environment.MachineName;
            computerName = Environment.MachineName;
            // The validator is created with AllowOlderVersion handling and with this class's
            // LogError and LogMessage as its callbacks.
            licenseValidator = new QlmFloatingLicenseValidator(new QlmLicense(), QlmFloatingLicenseValidator.VersionHandling.AllowOlderVersion, LogError, LogMessage);
            // This constructor does not set dbPath. Store access needs InitializeDb or
            // CreateFloatingLicenseFile first, otherwise GetDbDataEx1 reports a missing db file.
            Xml_LoadCachedLicenseInfo();
        }
      
        /// <summary>
        /// Same as the default constructor but with an explicit node name, which is the Name
        /// written to and matched against Lic elements.
        /// </summary>
        public QlmFloatingLicenseMgr(string nodeName)
        {
            _nodeName = nodeName;
            computerName = Environment.MachineName;
            licenseValidator = new QlmFloatingLicenseValidator(new QlmLicense(), QlmFloatingLicenseValidator.VersionHandling.AllowOlderVersion, LogError, LogMessage);
            Xml_LoadCachedLicenseInfo();
        }

        public QlmFloatingLicenseMgr(string nodeName, QlmLicense license)
        {
            _nodeName = nodeName;
            // Uses the caller's license object as is; computerName is set to the machine name
            // again by Xml_LoadCachedLicenseInfo.
            licenseValidator = new QlmFloatingLicenseValidator(license, QlmFloatingLicenseValidator.VersionHandling.AllowOlderVersion, LogError, LogMessage);
            computerName = Environment.MachineName;
            Xml_LoadCachedLicenseInfo();
        }

        public QlmFloatingLicenseMgr(string nodeName, string settingsFile)
        {
            QlmLicense license;
            _nodeName = nodeName;
            license = new QlmLicense();
            // Environment variables in the settings path, such as %ProgramData%, are expanded
            // before the settings are loaded.
            license.LoadSettings(Environment.ExpandEnvironmentVariables(settingsFile));
            licenseValidator = new QlmFloatingLicenseValidator(license, QlmFloatingLicenseValidator.VersionHandling.AllowOlderVersion, LogError, LogMessage);
            Xml_LoadCachedLicenseInfo();
        }

        public QlmFloatingLicenseMgr(string nodeName, string dbPath, string dbPassword, string settingsFile)
        {
            QlmLicense license;
            string errorMessage;
            bool licenseRegistered;
            _nodeName = nodeName;
            license = new QlmLicense();
            license.LoadSettings(Environment.ExpandEnvironmentVariables(settingsFile));
            licenseValidator = new QlmFloatingLicenseValidator(license, QlmFloatingLicenseValidator.VersionHandling.AllowOlderVersion, LogError, LogMessage);
            // Opens the store without registering it. The success flag and error message are
            // discarded, so a bad path only shows up later, as failures of the store calls.
            InitializeDb(dbPath, dbPassword, false, out licenseRegistered, out errorMessage);
            Xml_LoadCachedLicenseInfo();
        }

        public QlmFloatingLicenseMgr(string nodeName, string dbPath, string dbPassword, QlmLicense license)
        {
            string errorMessage;
            bool licenseRegistered;
            _nodeName = nodeName;
            licenseValidator = new QlmFloatingLicenseValidator(license, QlmFloatingLicenseValidator.VersionHandling.AllowOlderVersion, LogError, LogMessage);
            // Same opening as the constructor above, with a license supplied by the caller instead
            // of a settings file.
            InitializeDb(dbPath, dbPassword, false, out licenseRegistered, out errorMessage);
            Xml_LoadCachedLicenseInfo();
        }

        #endregion

        #region public

        public override QlmLicenseLib.IQlmLicense QlmLicenseObject 
        {
            set
            {
                // Because of the cast, only QlmLicense instances can be assigned; any other
                // IQlmLicense implementation throws InvalidCastException.
                licenseValidator.License = (QlmLicense)value;
            }
        }

        public override string SettingsFile
        {
            set
            {
                QlmLicense license = new QlmLicense();
                license.LoadSettings(Environment.ExpandEnvironmentVariables(value));
                // Replaces the whole validator. Unlike the constructors, it passes only the
                // license, not the version handling and log callbacks.
                licenseValidator = new QlmFloatingLicenseValidator(license);
            }
        }
        public override string NodeName
        {
            // The node name this manager uses in IsOffline, the offline switches, AddNewNode locks
            // and SetUserData1; Lic names are matched against it without regard to case.
            get { return _nodeName; }
            set { _nodeName = value; }
        }

        public override string GetFloatingNodeName()
        {
            return _nodeName;
        }

        public override void SetFloatingNodeName(string nn)
        {
            _nodeName = nn;
        }

        public override FloatingDbType DbType
        {
            // Identifies this manager as the XML-file store.
            get { return FloatingDbType.DbXml; }
        }

        public override string GetActivationKey()
        {
            string  databasePath, decryptedDbPath, activationKey, computerKey, computerID;

            // Reads the key from the store file on each call, not from the cached activationKey
            // field; a failed read gives an empty string.
            if (GetDbData(out databasePath, out decryptedDbPath, out activationKey, out computerKey, out computerID, out _))
            {
                return activationKey;
            }

            return string.Empty;
        }
        
        public override bool InitializeDb(string dbPath, string dbPassword, bool registerDb, out bool licenseRegistered, out string errrorMessage)
        {
            string dbPathInDb, decryptedDbPath, dbActivationKey, dbComputerKey, dbComputerID, dbError;
            int dbMajorVersion, dbMinorVersion;
            bool result = false;
            errrorMessage = string.Empty;
            licenseRegistered = false;
            try
            {
                // Records the expanded store path and the lock path before any check, so both are
                // set even when a check below throws.
                string path = Environment.ExpandEnvironmentVariables(dbPath);
                this.dbPath = path;
                _lockFilePath = Path.Combine(Path.GetDirectoryName(path), xmlLockFileName);
                if (!File.Exists(path))
                {
                    throw new Exception(string.Format(Resources.Error_FileDoesntExist, path));
                }

                // A read-only store could not take the writes done by registration and activation,
                // so it is refused before anything is read.
                if ((File.GetAttributes(path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    throw new Exception(string.Format(Resources.Error_CannotLoadDbFile, path));
                }

                // The extension check uses the path as passed, not the expanded one.
                if (!IsDbFileValid(dbPath))
                {
                    throw new Exception(string.Format(Resources.Error_CouldNotOpenDbFile, path));
                }
                // Reads the registration attributes; if the document element cannot be found this
                // returns false and InitializeDb fails with the read error.
                bool getDbDataResult = GetDbDataEx1(out dbPathInDb, out decryptedDbPath, out dbActivationKey, out dbComputerKey, out dbComputerID, out dbMajorVersion, out dbMinorVersion, out dbError);
                if (!getDbDataResult)
                {
                    throw new Exception(string.Format(Resources.Error_OpeningDbFile, dbPath, dbError));
                }
                // An empty activation key means the store holds no license yet; the cached keys
                // and versions then keep their previous values. A store cleared by
                // UnregisterLicense, for example, gives licenseRegistered false.
                licenseRegistered = !string.IsNullOrEmpty(dbActivationKey);
                if (licenseRegistered)
                {
                    activationKey = dbActivationKey;
                    computerKey = dbComputerKey;
                    computerID = dbComputerID;
                    majorVersion = dbMajorVersion;
                    minorVersion = dbMinorVersion;
                    licenseValidator.MajorVersion = majorVersion;
                    licenseValidator.MinorVersion = minorVersion;
                }
                // Registration writes the store path twice: DatabasePath, lowercased through
                // Xml_EncryptDb, which VerifyLicense later compares with dbPath ignoring case, and
                // DecryptedDbPath as given. Both take the dbPath parameter before variable
                // expansion.
                if (registerDb)
                {
                    List<TagAttributeEntry> attValuePairs = new List<TagAttributeEntry>(2);
                    attValuePairs.Add(new TagAttributeEntry(xmlTagDb_LicenseRegistration, xmlTagDb_DatabasePath, Xml_EncryptDb(dbPath)));
                    attValuePairs.Add(new TagAttributeEntry(xmlTagDb_LicenseRegistration, xmlAttrib_DecryptedDbPath, dbPath));
                    result = Xml_AddNode(_nodeName, attValuePairs);
                }
                else
                {
                    result = true;
                }
                // The activation copy is refreshed after each successful open or registration, so
                // a later Xml_CreateNewXmlDocument can restore this state.
                if (result)
                {
                    StoreXmlFileActivation();
                }
            }
            catch(Exception e)
            {
                // Every failure above ends here: the exception text becomes the message and the
                // result stays false.
                errrorMessage = e.Message;
                Utils.DebugLog(1, 10, xmlTagDb_DbClass, e.Message);
            }

            return result;
        }

        public  override bool RegisterLicense(string activationKey, string computerKey, string computerID)
        {
            // Writes the keys and the validator's current version numbers onto the document
            // element. The cached key fields of this object are not changed here; VerifyLicense
            // reloads them from the file.
            bool result = true;
            int version;
            List<AttValuePair> attValuePairs = new List<AttValuePair>(3);
            attValuePairs.Add(new AttValuePair(xmlAttrib_ActivationKey, activationKey));
            attValuePairs.Add(new AttValuePair(xmlAttrib_ComputerKey, computerKey));
            attValuePairs.Add(new AttValuePair(xmlAttrib_ComputerID, computerID));
            version = licenseValidator.MajorVersion;
            attValuePairs.Add(new AttValuePair(xmlAttrib_MajorVersion, version.ToString()));
            version = licenseValidator.MinorVersion;
            attValuePairs.Add(new AttValuePair(xmlAttrib_MinorVersion, version.ToString()));
            // Xml_UpdateNode returns true or throws, so this is true whenever it returns; a store
            // without a document element is left unchanged.
            result &= Xml_UpdateNode(_nodeName, xmlTagDb_LicenseRegistration, attValuePairs);
            // The copy is refreshed after the write, so the restorable state carries the new
            // registration.
            StoreXmlFileActivation();
            return result;
        }

        public override bool UnregisterLicense()
        {
            bool result = true;
            // Clears the registration attributes by writing empty strings; the version attributes
            // then read back as -1. DatabasePath is kept, so VerifyLicense can still return
            // DbValid, and activation then stops at ValidateLicense because both keys are empty.
            List<AttValuePair> attValuePairs = new List<AttValuePair>(3);
            attValuePairs.Add(new AttValuePair(xmlAttrib_ActivationKey, string.Empty));
            attValuePairs.Add(new AttValuePair(xmlAttrib_ComputerKey, string.Empty));
            attValuePairs.Add(new AttValuePair(xmlAttrib_ComputerID, string.Empty));
            attValuePairs.Add(new AttValuePair(xmlAttrib_MajorVersion, string.Empty));
            attValuePairs.Add(new AttValuePair(xmlAttrib_MinorVersion, string.Empty));
            attValuePairs.Add(new AttValuePair(xmlAttrib_ProductID, string.Empty));
            attValuePairs.Add(new AttValuePair(xmlAttrib_ProductVersion, string.Empty));
            attValuePairs.Add(new AttValuePair(xml_LicenseTypeFlags, string.Empty));
            result &= Xml_UpdateNode(_nodeName, xmlTagDb_LicenseRegistration, attValuePairs);
            StoreXmlFileActivation();
            return result;
        }

        /// <summary>
        /// Stores a copy of the db file, without the license registration node, next to the db file.
        /// </summary>
        private void StoreXmlFileActivation()
        {
            // Deletes any old copy first, because File.Copy without overwrite throws when the
            // target exists; a failed delete is only logged. The copy is then reloaded, the
            // element at the registration path (the document element) is selected for removal and
            // the result is saved. Any exception is logged and not passed on, so callers get no
            // failure from this step.
            XmlDocument doc;
            XmlNode node;
            string  licenseFile = string.Concat(dbPath, xmlActivationFileSuffix);
            if (File.Exists(licenseFile))
            {
                try
                {
                    File.Delete(licenseFile);
                }
                catch(Exception e)
                {
                    Utils.DebugLog(1, 15, xmlTagDb_DbClass, e.Message);
                }
            }
            try
            {
                File.Copy(dbPath, licenseFile);
                doc = Xml_LoadDocument(licenseFile);
                node = doc.SelectSingleNode(xmlTagDb_LicenseRegistration);
                if (node != null)
                {
                    node.ParentNode.RemoveChild(node);
                    doc.Save(licenseFile);
                }
            }
            catch(Exception e)
            {
                Utils.DebugLog(1, 20, xmlTagDb_DbClass, e.Message);
            }
        }

        public override QlmActivationStatus ActivateFloatingLicense(string nodeName, out string message)
        {
            int maxNodes;
            int nodesActivated;
            int numRegisteredNodes;
            NodeInfo nodeInfo;
            message = string.Empty;
            QlmActivationStatus result = QlmActivationStatus.NoMoreLicenses;
            // VerifyLicense also refreshes the cached activationKey, computerKey and computerID
            // fields from the store, which ValidateLicense checks next; any status other than
            // DbValid is returned unchanged.
            result = VerifyLicense(out message);
            if (result != QlmActivationStatus.DbValid)
            {
                return result;
            }
            // maxNodes receives the license's NumberOfLicenses; the active count from
            // ValidateLicense is not used, because the count below comes from the node lookup.
            if ( !ValidateLicense(out maxNodes, out nodesActivated, out message) )
            {
                return QlmActivationStatus.InvalidLicense;
            }

            // With getCount true the lookup counts every Lic element, not only those up to the
            // match, so numRegisteredNodes is the full seat use.
            if (IsNodeRegistered(nodeName, true, out nodeInfo, out numRegisteredNodes))
            {
                result = QlmActivationStatus.AlreadyActivated;
                message = string.Format(xmlError_NodeAlreadyActivated, nodeName);
                int daysOffline = 0;
                // An already activated node whose offline period has run out is switched back
                // online. SetOfflineModeEx works on this manager's _nodeName, not on the nodeName
                // argument.
                if (nodeInfo.Offline)
                {
                    string errorMessage;
                    string offlineError;
                    if (IsOfflinePeriodExpired(nodeInfo.OfflineStartDate, nodeInfo.OfflineDuration, out daysOffline, out errorMessage))
                    {
                        SetOfflineModeEx(false, -1, out offlineError);
                    }
                }
            }
            else
            {
                int numRemovedNodes = 0;
                // Cleanup runs only when all seats are taken. CleanLicense returns the number of
                // nodes removed, or -1 when it removed none.
                if (numRegisteredNodes >= maxNodes)
                {
                    numRemovedNodes = CleanLicense();
                }
                // Example: 5 seats, 5 registered, 2 expired offline nodes removed gives 5 - 2 = 3
                // < 5, so the node is added. When nothing was removed, the -1 gives 5 - (-1) = 6
                // >= 5 and the call returns NoMoreLicenses.
                if (numRegisteredNodes - numRemovedNodes >= maxNodes)
                {
                    message = string.Format(xmlError_MaxNumNodesReached, numRegisteredNodes);
                    result = QlmActivationStatus.NoMoreLicenses;
                }
                else if (AddNewNode(nodeName))
                {
                    // AddNewNode checks the name again under the lock, so a node added by another
                    // process in the meantime also ends up reported as Activated here.
                    message = string.Format(Resources.Status_NodeActivated, nodeName);
                    result = QlmActivationStatus.Activated;
                }
                else
                {
                    result = QlmActivationStatus.FailedToActivate;
                }
            }
            return result;
        }

        public override bool ReleaseFloatingLicense(string nodeName, out string message)
        {
            bool result = false;
            message = string.Empty;
            try
            {
                bool wasOffline;
                string offlineError;
                // A release is refused while this manager's own node (_nodeName) is inside a
                // running offline period, whatever nodeName asks for; IsOffline clears an expired
                // period and the release goes ahead.
                if (IsOffline(out wasOffline, out offlineError))
                {
                    message = Resources.Error_FailedToReleaseLicense;
                    return false;
                }
                // RemoveNode deletes the first Lic whose Name matches without regard to case, and
                // returns false when none matches.
                if (RemoveNode(nodeName))
                {
                    message = string.Format(Resources.Status_LicenseReleased, nodeName);
                    result = true;
                }
                else
                {
                    message = string.Format(xmlError_NodeIsNotRegistered, nodeName);
                }
            }
            catch(Exception e)
            {
                // RemoveNode logs and rethrows, so lock or save failures end here with the
                // not-registered text followed by the exception message.
                message = string.Concat(string.Format(xmlError_NodeIsNotRegistered, nodeName), e.Message);
            }
            return result;
        }

        public override QlmActivationStatus IsFloatingLicenseActivated(string nodeName, out string message)
        {
            int numRegisteredNodes;
            QlmActivationStatus result = QlmActivationStatus.NotActivated;
            message = string.Empty;
            // Uses the same store check as activation; a node counts as activated just by having a
            // Lic element, whatever its offline state.
            result = VerifyLicense(out message);
            if (result != QlmActivationStatus.DbValid)
            {
                return result;
            }
            // If every lookup attempt throws, this reports NotActivated, exactly as for an unknown
            // node.
            if (IsNodeRegistered(nodeName, false, out numRegisteredNodes))
            {
                result = QlmActivationStatus.AlreadyActivated;
                message = string.Format(xmlError_NodeAlreadyActivated, nodeName);
            }
            else
            {
                result = QlmActivationStatus.NotActivated;
                message = string.Format(Resources.Status_NodeNotActivated, nodeName);
            }
            return result;
        }

        public override int GetNumberOfRegisteredNodes()
        {
            char[] c;
            string[] a;
            // Builds the "name<sep>date;" list and counts the non-empty pieces between semicolons,
            // so "A<sep>d1;B<sep>d2;" gives 2. If the store cannot be read after the retries, the
            // list is empty and the count is 0.
            string registeredNodes = Xml_GetRegisteredNodes();
            c = new char[] { ';' };
            a = registeredNodes.Split(c, StringSplitOptions.RemoveEmptyEntries);
            if (a != null)
            {
                return a.Length;
            }
            return -1;
        }

        public override string GetActivatedLicenses(out string message)
        {
            message = string.Empty;
            try
            {
                // Returns the whole document element as XML text, including the registration
                // attributes and every Lic child; the result is an empty string when that element
                // is not found.
                XmlDocument doc = Xml_LoadDocument();
                if (doc != null)
                {
                    XmlNode node = doc.SelectSingleNode(xmlTagDb_LicenseManager);
                    if (node == null)
                    {
                        return string.Empty;
                    }
                    return node.OuterXml;
                }
                message = string.Format(Resources.Error_DbFileNotFound, dbPath);
            }
            catch(Exception e)
            {
                message = e.Message;
                Utils.DebugLog(1, 210, Resources.Error_ErrorGettingActivatedLicenses, string.Format(Resources.lic_Mgr_ErrorMessage, e.Message));
            }

            return string.Empty;
        }

        /// <summary>
        /// Checks if a given file can be used as an XML db file.
        /// </summary>
        /// <param name="dbFile"></param>
        /// <returns></returns>
        public override bool IsDbFileValid(string dbFile)
        {
            // Only the file name is checked, not the content: "Store.XML" passes and
            // "store.xml.bak" does not.
            if (string.Compare(Path.GetExtension(dbFile), xmlDbFileExtension, true) == 0)
            {
                return true;
            }
            return false;
        }

        public override bool IsOffline(out bool wasOffline, out string errorMessage)
        {
            wasOffline = false;
            errorMessage = string.Empty;
            bool result = false;
            try
            {
                // For a registered node the answer comes from its Lic attributes; an unregistered
                // node is handed to the base class's IsNodeOffline.
                Utils.DebugLog(4, 100, DebugLog_Category, string.Format(Resources.Status_CheckingIfNodeIsOffline, _nodeName));
                NodeInfo nodeInfo = null;
                int numNodes = 0;
                 
                if (IsNodeRegistered(_nodeName, false, out nodeInfo, out numNodes))
                {
                    Utils.DebugLog(4, 120, DebugLog_Category, string.Format(Resources.Status_CheckingIfIsOfflineAmongRegisteredNodes1, _nodeName, numNodes));
                    // The result is true only while the period is running. Example: offline 2 days
                    // ago with a 3-day period gives 2 < 3, so true. After 3 whole days the period
                    // has expired, the node is switched back online and false is returned.
                    if (nodeInfo.Offline)
                    {
                        int daysOffline = 0;
                        result = !IsOfflinePeriodExpired(nodeInfo.OfflineStartDate, nodeInfo.OfflineDuration, out daysOffline, out errorMessage);
                        Utils.DebugLog(4, 125, DebugLog_Category, string.Format("Is node: {0} offline ? {1}", _nodeName, daysOffline));
                        if (result == false)
                        {
                            SetOfflineModeEx(false, -1, out string _);
                        }
                    }
                    else
                    {
                        Utils.DebugLog(4, 130, DebugLog_Category, string.Format(Resources.Status_CheckingIfNodeIsOfflineStatus, _nodeName));
                    }
                }
                else
                {
                    Utils.DebugLog(4, 135, DebugLog_Category, string.Format(Resources.Status_CheckingIfNodeIsOfflineIsNotRegister, _nodeName));
                    if (IsNodeOffline(out wasOffline, out errorMessage))
                    {
                        Utils.DebugLog(4, 140, DebugLog_Category, string.Format(Resources.Status_CheckingIfIsOfflineRegisterNodeIsSuccess, _nodeName));
                        result = true;
                    }
                    else
                    {
                        Utils.DebugLog(1, 145, DebugLog_Category, string.Format(Resources.Status_CheckingIfNodeIsOfflineStatus, _nodeName));
                    }
                }
            }
            catch(Exception e)
            {
                // Errors are logged and reported as not offline.
                Utils.DebugLog(1, 150, DebugLog_Category, string.Format(Resources.Error_CheckingIfNodeIsOffline, _nodeName, e.Message));
            }

            return result;
        }

        public override bool SetOfflineMode(bool offline, out string errorMessage)
        {
            // Requests the license's maximum offline duration as the period.
            return SetOfflineModeEx(offline, licenseValidator.License.FloatingLicenseMaxOfflineDuration, out errorMessage);
        }
        
        public override bool SetOfflineModeEx(bool offline, int offlineDuration, out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            try
            {
                // Requests above the license maximum are cut down: with a maximum of 7 days, a
                // request for 30 stores 7. Going online passes -1, which is stored as is unless
                // the maximum is lower.
                if (offlineDuration > licenseValidator.License.FloatingLicenseMaxOfflineDuration)
                {
                    offlineDuration = licenseValidator.License.FloatingLicenseMaxOfflineDuration;
                }
                // CanSetOfflineMode refuses offline mode for an unregistered node or a period of
                // zero or less; its error text is returned to the caller.
                if (CanSetOfflineMode(offline, offlineDuration, out errorMessage))
                {
                    List<AttValuePair> attValuePairs = new List<AttValuePair>(3);
                    attValuePairs.Add(new AttValuePair(NamedNode_FlState, Xml_EncryptValue(offline.ToString())));
                    // LastActive is stamped with the switch time; when going offline it marks the
                    // start of the period that IsOfflinePeriodExpired and CleanLicense measure
                    // from.
                    DateTime now = DateTime.Now;
                    attValuePairs.Add(new AttValuePair(NamedNode_FlNmNodeActiveLast, Xml_EncryptValue(now.ToString(xmlDateTimeFormat, CultureInfo.InvariantCulture))));
                    attValuePairs.Add(new AttValuePair(NamedNode_FlNmNodeVirtOfflinePeriod, Xml_EncryptValue(offlineDuration.ToString())));
                    // Updates only the Lic of _nodeName; if no Lic matches, nothing is saved and
                    // true is still returned.
                    result = Xml_UpdateNamedNode(_nodeName, attValuePairs);
                }
            }
            catch(Exception e)
            {
                errorMessage = string.Concat(errorMessage, e.Message);
            }

            return result;
        }

        public override bool GetUserData1(out string userData1, out string errorMessage)
        {
            bool result = false;
            userData1 = string.Empty;
            errorMessage = string.Empty;
            try
            {
                // Reads the shared user data from the document element, not from a node's Lic; an
                // absent attribute gives an empty string and true.
                XmlDocument doc = Xml_LoadDocument();
                if (doc == null)
                {
                    errorMessage = string.Format(Resources.Error_CannotLoadDbFile, dbPath);
                    return false;
                }
                XmlNode node = doc.SelectSingleNode(xmlTagDb_Data);
                if (node != null)
                {
                    try
                    {
                        string data1 = Xml_GetNodeAttributeValue(node, xmlAttrib_UserData1);
                        userData1 = Xml_DecryptValue(data1);
                        result = true;
                    }
                    catch(Exception e)
                    {
                        errorMessage = string.Format(Resources.Error_ReadingDbFile, dbPath, e.Message);
                        Utils.DebugLog(1, 60, xmlTagDb_DbClass, errorMessage);
                    }
                }
            }
            catch(Exception e)
            {
                // Load failures are logged and rethrown, while an error reading the attribute only
                // sets the message and returns false.
                errorMessage = string.Format(Resources.Error_LoadingDbFile, dbPath, e.Message);
                Utils.DebugLog(1, 5, xmlTagDb_DbClass, errorMessage);
                throw;
            }

            return result;
        }

        public override bool SetUserData1(string userData1, out string errorMsg)
        {
            List<AttValuePair> attrValuePairs;
            bool result = false;
            errorMsg = string.Empty;
            try
            {
                // Writes the shared value on the document element; _nodeName is only handed to the
                // lock file manager.
                userData1 = Xml_EncryptValue(userData1);
                attrValuePairs = new List<AttValuePair>(1);
                attrValuePairs.Add(new AttValuePair(xmlAttrib_UserData1, userData1));
                result = Xml_UpdateNode(_nodeName, NamedNode_Data, attrValuePairs);
            }
            catch(Exception e)
            {
                errorMsg = e.Message;
                result = false;
            }

            return result;
        }

        public override bool GetUserData1PerNode(string nodeName, out string userData1, out string errorMessage)
        {
            NodeInfo nodeInfo;
            int numNodes;
            errorMessage = string.Empty;
            userData1 = string.Empty;
            nodeInfo = null;
            // Reads once, without the retry wrapper, so a read error reaches the caller; an
            // unregistered node gives false with an empty message.
            if (Xml_IsNodeRegistered(nodeName, false, out nodeInfo, out numNodes))
            {
                userData1 = nodeInfo.UserData1;
                return true;
            }
            return false;
        }

        public override bool SetUserData1PerNode(string nodeName, string userData1, out string errorMessage)
        {
            List<AttValuePair> attrValuePairs;
            bool result = false;
            errorMessage = string.Empty;
            try
            {
                // Unlike SetUserData1, this writes UserData1 on the Lic of nodeName; when no Lic
                // matches, true is still returned and nothing is saved.
                userData1 = Xml_EncryptValue(userData1);
                attrValuePairs = new List<AttValuePair>(3);
                attrValuePairs.Add(new AttValuePair(NamedNode_UserData1, userData1));
                result = Xml_UpdateNamedNode(nodeName, attrValuePairs);
            }
            catch(Exception e)
            {
                errorMessage = string.Concat(errorMessage, e.Message);
            }

            return result;
        }

        public XmlDocument CreateFloatingLicenseFile(string file)
        {
            // Creates and saves a new store for file, and also points this manager at it by
            // setting dbPath. The keys are copied from the cached fields only when set, so a
            // manager without a license writes just the document element, its ContentCheck child
            // and DatabasePath.
            XmlDocument doc = new XmlDocument();
            dbPath = file;
            XmlElement  dbElement = doc.CreateElement(xmlTagDb_DocumentElement);
            doc.AppendChild(dbElement);
            XmlElement  chek = doc.CreateElement(xmlTagDb_ContentCheck);
            dbElement.AppendChild(chek);
            Xml_SaveValue(doc, dbElement, xmlTagDb_DatabasePath, Xml_EncryptDb(dbPath));
            
            if (!string.IsNullOrEmpty(activationKey))
            {
                Xml_SaveValue(doc, dbElement, xmlAttrib_ActivationKey, activationKey);
            }

            if (!string.IsNullOrEmpty(computerKey))
            {
                Xml_SaveValue(doc, dbElement, xmlAttrib_ComputerKey, computerKey);
            }
            if (!string.IsNullOrEmpty(computerID))
            {
                Xml_SaveValue(doc, dbElement, xmlAttrib_ComputerID, computerID);
            }
            try
            {
                // Save failures are logged and rethrown; the document is returned only after it
                // has been written.
                doc.Save(file);
            }
            catch(Exception e)
            {
                Utils.DebugLog(1, 40, xmlTagDb_DbClass, e.Message);
                throw;
            }
            
            return doc;
        }

        public override bool GetDbData(out string dbPathInDb, 
                                      out string dbDecryptedPathInDb, 
                                      out string activationKey, 
                                      out string computerKey, 
                                      out string computerID,
                                      out string errorMessage)
        {
            int majorVersion; int minorVersion;
            // The version numbers are read and dropped.
            return GetDbDataEx1(out dbPathInDb, out dbDecryptedPathInDb, out activationKey, out computerKey, out computerID, out majorVersion, out minorVersion, out errorMessage);
        }

        public override bool GetDbDataEx1(out string dbPathInDb,
                                      out string dbDecryptedPathInDb,
                                      out string activationKey,
                                      out string computerKey,
                                      out string computerID,
                                      out int majorVersion,
                                      out int minorVersion,
                                      out string errorMessage)
        {
            bool result = false;
            errorMessage = string.Empty;
            try
            {
                // Every output gets a default first, empty strings and -1 versions, so each early
                // return leaves them all defined.
                dbPathInDb = string.Empty;
                dbDecryptedPathInDb = string.Empty;
                activationKey = string.Empty;
                computerKey = string.Empty;
                computerID = string.Empty;
                majorVersion = -1;
                minorVersion = -1;
                // Both path checks return false with a message instead of throwing; a missing file
                // is not recreated here, unlike in Xml_LoadDocument.
                if (string.IsNullOrEmpty(dbPath))
                {
                    errorMessage = Resources.Error_DbFileMissing;
                    return false;
                }
                if (File.Exists(dbPath) == false)
                {
                    errorMessage = string.Format(Resources.Error_DbFileMissing, dbPath);
                    return false;
                }
                XmlDocument doc = Xml_LoadDocument();
                
                if (doc == null)
                {
                    errorMessage = string.Format(Resources.Error_CannotLoadDbFile, dbPath);
                    return false;
                }
                // The registration lives on the document element; the result is true only when
                // that element exists and its attributes were read.
                XmlNode node = doc.SelectSingleNode(xmlTagDb_LicenseRegistration);
                if (node != null)
                {
                    try
                    {
                        dbDecryptedPathInDb = Xml_GetNodeAttributeValue(node, xmlAttrib_DecryptedDbPath);
                        dbPathInDb = Xml_GetNodeAttributeValue(node, xmlTagDb_DatabasePath);
                        if (!string.IsNullOrEmpty(dbPathInDb))
                        {
                            // Xml_DecryptDb gives the stored path back unchanged, still lowercased
                            // as Xml_EncryptDb wrote it.
                            dbPathInDb = Xml_DecryptDb(dbPathInDb, dbPath);
                        }
                        activationKey = Xml_GetNodeAttributeValue(node, xmlAttrib_ActivationKey);
                        computerKey = Xml_GetNodeAttributeValue(node, xmlAttrib_ComputerKey);
                        computerID = Xml_GetNodeAttributeValue(node, xmlAttrib_ComputerID);
                        // Missing or non-numeric versions come back as -1, including the empty
                        // strings left by UnregisterLicense.
                        majorVersion = Xml_GetNodeAttributeValue(node, xmlAttrib_MajorVersion, -1);
                        minorVersion = Xml_GetNodeAttributeValue(node, xmlAttrib_MinorVersion, -1);
                        result = true;
                    }
                    catch(Exception e)
                    {
                        errorMessage = string.Format(Resources.Error_ReadingDbFile, dbPath, e.Message);
                        Utils.DebugLog(1, 60, xmlTagDb_DbClass, errorMessage);
                    }
                }
            }
            catch(Exception e)
            {
                // Outer failures are logged and rethrown: InitializeDb catches them, while
                // VerifyLicense passes them on to its caller.
                errorMessage = string.Format(Resources.Error_LoadingDbFile, dbPath, e.Message);
                Utils.DebugLog(1, 5, xmlTagDb_DbClass, errorMessage);
                throw;
            }

            return result;
        }

        /// <summary>
        /// Verifies the license.
        /// </summary>
        /// <returns></returns>
        public override bool ValidateLicense(out int totalNumLicenses, out int numActiveLicenses, out string errorMsg)
        {
            bool result = false;
            bool foundEnd;
            errorMsg = string.Empty;
            totalNumLicenses = -1;
            numActiveLicenses = -1;
            // Uses the cached fields that VerifyLicense or InitializeDb filled in; a license is
            // rejected early only when both the activation key and the computer key are empty.
            if (string.IsNullOrEmpty(activationKey))
            {
                if (string.IsNullOrEmpty(computerKey))
                {
                    errorMsg = string.Format(Resources.Error_FloatingRegKeyNotFoundInDbFile);
                    return false;
                }
            }
            foundEnd = false;
            // On success, totalNumLicenses is the license's seat count and numActiveLicenses is
            // the number of Lic elements in the store now; on failure both stay -1.
            if (licenseValidator.ValidateLicense(activationKey, computerKey, computerID, out foundEnd, out errorMsg))
            {
                totalNumLicenses = licenseValidator.License.NumberOfLicenses;
                numActiveLicenses = Xml_GetDbNumCurrentNodes();
                result = true;
            }

            return result;

        }

        #endregion

        #region private

        /// <summary>
        /// Set while the store is being cleaned (CleanLicense keeps and restores it).
        /// </summary>
        private bool DbAccessLocked { get; set; }

        /// <summary>
        /// Loads of the store are tried this many times, with this many milliseconds between tries,
        /// as the lock file is.
        /// </summary>
        private int Xml_NumDbLoadRetries()
        {
            // With 50 ms between tries, ten tries wait about half a second before a read gives up.
            return 10;
        }

        private int Xml_RetryDbLoadTimeout()
        {
            return 50;
        }

        /// <summary>
        /// Days after registration before a node is removed by CleanLicense; -1: never.
        /// </summary>
        private int GetTimeBeforeAutoRemove()
        {
            // With -1, CleanLicense skips the registration-age rule, so only expired offline nodes
            // are removed.
            return -1;
        }

        /// <summary>
        /// This build writes the store's values in plain text.
        /// </summary>
        private static bool IsNewLicenseVersion(QlmFloatingLicenseValidator validator)
        {
            // A true result makes Xml_EncryptDb, Xml_DecryptDb, Xml_EncryptValue and
            // Xml_DecryptValue return their input; Xml_EncryptDb still lowercases it.
            return true;
        }

        /// <summary>
        /// The element name of an XPath tag: its last step.
        /// </summary>
        private static string GetNameFromTag(string tag)
        {
            // Example: "/QlmFloatingLicense" gives "QlmFloatingLicense" and "a/b/Lic" gives "Lic".
            // A tag with no slash has LastIndexOf -1, so the whole tag is returned.
            return tag.Substring(tag.LastIndexOf('/') + 1);
        }

        /// <summary>
        /// An offline period ends once as many whole days as the period have passed since the node
        /// went offline, the rule CleanLicense applies.
        /// </summary>
        private bool IsOfflinePeriodExpired(DateTime offlineStartDate, int offlinePeriod, out int daysOffline, out string errorMessage)
        {
            errorMessage = string.Empty;
            // TimeSpan.Days counts whole days only: 3 days 20 hours gives 3, so a 3-day period has
            // expired and a 4-day period has not. A period of 0 or -1 counts as expired at once,
            // and so does a missing LastActive, which reads as DateTime.MinValue.
            daysOffline = (DateTime.Now - offlineStartDate).Days;
            return daysOffline >= offlinePeriod;
        }

        /// <summary>
        /// Going online is always allowed; going offline needs a registered node and a period.
        /// </summary>
        private bool CanSetOfflineMode(bool offline, int offlineDuration, out string errorMessage)
        {
            // The registration lookup retries like the others, so a store that cannot be read is
            // treated as not registered and offline mode is refused.
            errorMessage = string.Empty;
            if (!offline)
                return true;
            int numNodes;
            if (!IsNodeRegistered(_nodeName, false, out numNodes))
            {
                errorMessage = string.Format(xmlError_NodeIsNotRegistered, _nodeName);
                return false;
            }
            return offlineDuration > 0;
        }

        /// <summary>
        /// Log callbacks of the licence validator.
        /// </summary>
        private void LogError(string message)
        {
            // The EventLogEntryType value is passed as the log level: Error is 1 and Information
            // is 4, the same levels the other DebugLog calls here use for errors and status.
            Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 0, FLOATING_CONST_KEY, message);
        }

        private void LogMessage(string message)
        {
            Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Information, 0, FLOATING_CONST_KEY, message);
        }

        /// <summary>
        /// Loads cached license information
        /// </summary>
        private void Xml_LoadCachedLicenseInfo()
        {
            // Resets computerName to the machine name, which covers the constructors that do not
            // set it, and has the license read its cached info; a null license is skipped.
            computerName = Environment.MachineName;
            if (licenseValidator.License != null)
            {
                licenseValidator.License.ReadCachedLicenseInfo(string.Empty);
            }
        }

        /// <summary>
        /// Verifies the license stored in the db file.
        /// </summary>
        /// <returns></returns>
        private QlmActivationStatus VerifyLicense(out string message)
        {
            // The out arguments are this object's fields, so each call replaces the cached
            // activationKey, computerKey and computerID with what the store holds.
            QlmActivationStatus result;
            string dbPathInDb;
            string  decryptedDbPath;
            message = string.Empty;
            result = QlmActivationStatus.Undefined;

            if (GetDbData(out dbPathInDb, out decryptedDbPath, out activationKey, out computerKey, out computerID, out message))
            {
                // The stored path is lowercase, so the comparison ignores case: "Store.xml"
                // matches "store.xml".
                if (string.Compare(dbPathInDb, dbPath, true) == 0)
                {
                    if (File.Exists(dbPath))
                    {
                        return QlmActivationStatus.DbValid;
                    }
                    message = string.Format(Resources.Error_DbFileNotFound, dbPath);
                    return QlmActivationStatus.DbNotFound;
                }
                // The stored path differs from dbPath, or none was registered because InitializeDb
                // never ran with registerDb. Without a key the result is DbNoLicense; with a key
                // it is DbPathMismatch.
                if (string.IsNullOrEmpty(activationKey))
                {
                    result = QlmActivationStatus.DbNoLicense;
                    message = string.Format(Resources.Error_FloatingRegKeyNotFoundInDbFile);
                }
                else
                {
                    result = QlmActivationStatus.DbPathMismatch;
                    message = string.Format(Resources.Error_DbPathMismatch, decryptedDbPath, dbPath);
                }
            }
            else
            {
                message = string.Concat(message, string.Format(Resources.Error_VerifyingLicense, dbPath));
                // A failed read ends as DbNotFound unless the stored path had already been read
                // when the failure happened.
                if (string.IsNullOrEmpty(dbPathInDb))
                {
                    return QlmActivationStatus.DbNotFound;
                }
                if (!string.IsNullOrEmpty(activationKey) && !string.IsNullOrEmpty(computerID) && !string.IsNullOrEmpty(computerKey))
                {
                    result = QlmActivationStatus.Undefined;
                }
                else
                {
                    result = QlmActivationStatus.DbNoLicense;
                }
            }

            return result;
        }

        /// <summary>
        /// A missing store is recreated first, from the activation copy if there is one, so the
        /// loads below find a file.
        /// </summary>
        private XmlDocument Xml_LoadDocument()
        {
            XmlDocument doc = null;

            if (File.Exists(dbPath) == false)
            {
                doc = Xml_CreateNewXmlDocument();
            }

            // Xml_LoadDocument(string) returns null on any read or parse error, so a file being
            // rewritten by another process is tried up to ten times, 50 ms apart.
            int numAttempt = 0;
            while (numAttempt < Xml_NumDbLoadRetries())
            {
                try
                {
                    doc = Xml_LoadDocument(dbPath);
                    if (doc != null)
                    {
                        break;
                    }
                    Thread.Sleep(Xml_RetryDbLoadTimeout());
                }
                catch
                {
                    Thread.Sleep(Xml_RetryDbLoadTimeout());
                }
                ++numAttempt;
            }
            // As a last try the file is read once more inside the lock. If that also fails,
            // Xml_CreateNewXmlDocument rebuilds the store and writes it over the unreadable file.
            if (doc == null)
            {
                using (LockFileManager lockFile = new LockFileManager(_lockFilePath, _nodeName))
                {
                    doc = Xml_LoadDocument(dbPath);
                    if (doc == null)
                    {
                        doc = Xml_CreateNewXmlDocument();
                    }
                }
            }
            return doc;
        }

        private XmlDocument Xml_LoadDocument(string documentFile)
        {
            XmlDocument doc = null;
            try
            {
                // FileShare.ReadWrite lets the read go ahead while other processes have the file
                // open for writing; the bytes are read in full and then parsed from memory.
                using (FileStream file = new FileStream(documentFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    byte []    bytes = new byte[file.Length];
                    int     length = (int)file.Length;
                    int index = 0;
                    int read = 0;
                    // Read may return fewer bytes than asked, so the loop moves on until the
                    // length is used up or Read returns 0; 6000 bytes might arrive as 4096 and
                    // then 1904.
                    while (length > 0)
                    {
                        read = file.Read(bytes, index, length);
                        if (read == 0)
                        {
                            break;
                        }
                        index += read;
                        length -= read;
                    }
                    using (MemoryStream memStream = new MemoryStream(bytes))
                    {
                        doc = new XmlDocument();
                        doc.Load(memStream);
                    }
                }
            }
            catch(Exception e)
            {
                // Any error gives null, which callers answer with a retry or a rebuild.
                Utils.DebugLog(1, 25, xmlTagDb_DbClass, e.Message);
                doc = null;
            }

            return doc;
        }

        /// <summary>
        /// Appends an attribute to node; a failure is logged and the node is left without it.
        /// </summary>
        private void Xml_SaveValue(XmlDocument doc, XmlNode node, string attribute, string value)
        {
            try
            {
                XmlAttribute attrib = doc.CreateAttribute(attribute);
                attrib.Value = value;
                node.Attributes.Append(attrib);
            }
            catch(Exception e)
            {
                Utils.DebugLog(1, 30, xmlTagDb_DbClass, e.Message);
            }
        }

        private string Xml_EncryptDb(string dbPath)
        {
            string result = string.Empty;
            try
            {
                // The path is lowercased in both modes, so the stored value does not depend on how
                // the caller cased it.
                dbPath = dbPath.ToLowerInvariant();
                if (IsNewLicenseVersion(licenseValidator) == false)
                {
                    result = PelreBex.IsCrypt.Encrypt(dbPath, string.Concat(dbPath, SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey())), System.Text.Encoding.UTF8);
                }
                else
                {
                    result = dbPath;
                }
            }
            catch(Exception e)
            {
                Utils.DebugLog(1, 35, xmlTagDb_DbClass, e.Message);
            }

            return result;

        }

        private string Xml_DecryptDb( string encPath , string dbPath )
        {
            // On any error the input is returned, so a value that cannot be decrypted comes back
            // unchanged.
            dbPath = dbPath.ToLowerInvariant();
            try
            {
                if (IsNewLicenseVersion(licenseValidator) == false)
                {
                    return PelreBex.IsCrypt.Decrypt(encPath, string.Concat(dbPath, SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey())), System.Text.Encoding.UTF8);
                }
                return encPath;
            }
            catch{}

            return encPath;
        }

        private string Xml_EncryptValue(string value)
        {
            // Returns value unchanged while IsNewLicenseVersion is true; per-node flags, dates,
            // periods and user data pass through here.
            if (IsNewLicenseVersion(licenseValidator) == false)
            {
                return PelreBex.IsCrypt.Encrypt(value, SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey()), System.Text.Encoding.UTF8);
            }
            return value;
        }

        private string Xml_DecryptValue(string value)
        {
            if (IsNewLicenseVersion(licenseValidator) == false)
            {
                return PelreBex.IsCrypt.Decrypt(value, SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey()), System.Text.Encoding.UTF8);
            }
            return value;
        }

        /// <summary>
        /// Restores the db file from the activation copy if there is one, otherwise creates a new db file.
        /// </summary>
        /// <returns></returns>
        private XmlDocument Xml_CreateNewXmlDocument()
        {
            // Restoring writes the copy over any file at dbPath and reloads it; without a copy, a
            // new store is written from the cached keys.
            string activationFile = string.Concat(dbPath, xmlActivationFileSuffix);
            XmlDocument doc = null;
            if (File.Exists(activationFile))
            {
                File.Copy(activationFile, dbPath, true);
                doc = Xml_LoadDocument();
            }
            else
            {
                doc = CreateFloatingLicenseFile(dbPath);
            }
            return doc;
        }
        
        private bool Xml_AddNode(string nodeName, string tag, string attribute, string value)
        {
            // Sets one attribute on the element that tag selects, creating the attribute if
            // absent, and saves under the lock; failures are logged and rethrown, so the method
            // returns true or throws.
            try
            {
                using (LockFileManager lockFile = new LockFileManager(_lockFilePath, nodeName))
                {
                    XmlDocument doc = Xml_LoadDocument();
                    if (doc == null)
                    {
                        throw new Exception(xmlTagDb_CannotLoadDoc);
                    }
                    XmlNode node = doc.SelectSingleNode(tag);
                    if (node != null)
                    {
                        XmlAttribute attrib = null;
                        try
                        {
                            attrib = node.Attributes[attribute];
                            if (attrib == null)
                            {
                                attrib = doc.CreateAttribute(attribute);
                                node.Attributes.Append(attrib);
                            }
                        }
                        catch
                        {
                            attrib = doc.CreateAttribute(attribute);
                            node.Attributes.Append(attrib);
                        }
                        if (attrib != null)
                        {
                            attrib.Value = value;
                        }
                    }
                    else
                    {
                        string  _name = GetNameFromTag(tag);
                        XmlElement  _node = doc.CreateElement(_name);
                        XmlAttribute attrib = doc.CreateAttribute(attribute);
                        attrib.Value = value;
                        _node.Attributes.Append(attrib);
                    }
                    doc.Save(dbPath);
                }
            }
            catch(Exception e)
            {
                Utils.DebugLog(1, 45, xmlTagDb_DbClass, e.Message);
                throw;
            }

            return true;
        }

        private bool Xml_AddNode(string nodeName, List<TagAttributeEntry> xmlDataValues)
        {
            XmlNode node;
            string  name;
            try
            {
                // Sets each entry's attribute on the element its Tag selects and saves once for
                // the whole list under a single lock; InitializeDb uses it to write both path
                // attributes in one save.
                using (LockFileManager lockFile = new LockFileManager(_lockFilePath, nodeName))
                {
                    XmlDocument doc = Xml_LoadDocument();
                    node = null;
                    name = string.Empty;
                    foreach (TagAttributeEntry nv in xmlDataValues)
                    {
                        if (string.Compare(nv.Tag, name) != 0)
                        {
                            node = doc.SelectSingleNode(nv.Tag);
                        }
                        if (node != null)
                        {
                            XmlAttribute attrib = null;
                            try
                            {
                                attrib = node.Attributes[nv.Attribute];
                                if (attrib == null)
                                {
                                    attrib = doc.CreateAttribute(nv.Attribute);
                                    node.Attributes.Append(attrib);
                                }
                            }
                            catch
                            {
                                attrib = doc.CreateAttribute(nv.Attribute);
                                node.Attributes.Append(attrib);
                            }
                            if (attrib != null)
                            {
                                attrib.Value = nv.Value;
                            }
                        }
                        else
                        {
                            string  _name = GetNameFromTag(nv.Tag);
                            XmlElement _node = doc.CreateElement(_name);
                            XmlAttribute attrib = doc.CreateAttribute(nv.Attribute);
                            attrib.Value = nv.Value;
                            _node.Attributes.Append(attrib);
                        }
                    }
                    doc.Save(dbPath);
                }
            }
            catch(Exception e)
            {
                Utils.DebugLog(1, 50, xmlTagDb_DbClass, e.Message);
                throw;
            }

            return true;
        }

        private bool Xml_UpdateNode(string nodeName, string tag, List<AttValuePair> attValuePairs)
        {
            try
            {
                // Loads, changes and saves inside one lock scope, so the write is based on the
                // file state read under that lock. If tag selects no element, the file is not
                // saved and true is still returned.
                using (LockFileManager lockFile = new LockFileManager(_lockFilePath, nodeName))
                {
                    XmlDocument doc = Xml_LoadDocument();
                    XmlNode node = doc.SelectSingleNode(tag);
                    if (node != null)
                    {
                        foreach (AttValuePair nv in attValuePairs)
                        {
                            XmlAttribute attrib = null;
                            try
                            {
                                // The indexer gives null for a missing attribute; either way the
                                // attribute exists afterwards and receives the new value.
                                attrib = node.Attributes[nv.Attribute];
                                if (attrib == null)
                                {
                                    attrib = doc.CreateAttribute(nv.Attribute);
                                    node.Attributes.Append(attrib);
                                }
                            }
                            catch
                            {
                                attrib = doc.CreateAttribute(nv.Attribute);
                                node.Attributes.Append(attrib);
                            }
                            if (attrib != null)
                            {
                                attrib.Value = nv.Value;
                            }
                        }
                        doc.Save(dbPath);
                    }
                }
            }
            catch(Exception e)
            {
                Utils.DebugLog(1, 55, xmlTagDb_DbClass, e.Message);
                throw;
            }

            return true;
        }

        /// <summary>
        /// Updates the attributes of the named node that matches nodeName.
        /// </summary>
        private bool Xml_UpdateNamedNode(string nodeName, List<AttValuePair> attValuePairs)
        {
            try
            {
                // Scans the Lic elements for the first Name equal to nodeName without regard to
                // case, sets the pairs on it and saves; later Lic elements with the same name are
                // left as they are.
                using (LockFileManager lockFile = new LockFileManager(_lockFilePath, nodeName))
                {
                    XmlDocument doc = Xml_LoadDocument();
                    foreach (XmlNode node in doc.SelectNodes(xpath_NamedLicenses))
                    {
                        if (node != null)
                        {
                            XmlAttribute nameAttrib = node.Attributes[xmlAttrib_Nm];
                            if (string.Compare(nodeName, nameAttrib.Value, true) == 0)
                            {
                                foreach (AttValuePair nv in attValuePairs)
                                {
                                    XmlAttribute attrib = null;
                                    try
                                    {
                                        attrib = node.Attributes[nv.Attribute];
                                        if (attrib == null)
                                        {
                                            attrib = doc.CreateAttribute(nv.Attribute);
                                            node.Attributes.Append(attrib);
                                        }
                                    }
                                    catch
                                    {
                                        attrib = doc.CreateAttribute(nv.Attribute);
                                        node.Attributes.Append(attrib);
                                    }
                                    if (attrib != null)
                                    {
                                        attrib.Value = nv.Value;
                                    }
                                }
                                doc.Save(dbPath);
                                break;
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Utils.DebugLog(1, 95, xmlTagDb_DbClass, e.Message);
                throw;
            }

            return true;
        }

        /// <summary>
        /// Adds a named node for nodeName to the db unless it is already registered.
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        private bool AddNewNode(string nodeName)
        {
            int numRegisteredNodes;
            try
            {
                // If the activation copy is missing, it is made before the first node is added, so
                // the store can later be rebuilt with its registration.
                if (File.Exists(string.Concat(dbPath, xmlActivationFileSuffix)) == false)
                {
                    StoreXmlFileActivation();
                }
                using (LockFileManager lockFile = new LockFileManager(_lockFilePath, nodeName))
                {
                    // Checked again inside the lock, so a name registered by another process after
                    // the caller's check is not added twice; true is returned in that case.
                    if (IsNodeRegistered(nodeName, false, out numRegisteredNodes))
                    {
                        return true;
                    }
                    XmlDocument doc = Xml_LoadDocument();
                    // The parent is the document element. A new Lic starts online, with LastActive
                    // at DateTime.MinValue and an OfflinePeriod of 0.
                    XmlNode parent = doc.SelectSingleNode(xmlTagDb_LicenseManager);
                    XmlElement node = doc.CreateElement(NamedNode_Lic);
                    parent.AppendChild(node);
                    XmlAttribute attrib = doc.CreateAttribute(xmlAttrib_Nm);
                    attrib.Value = nodeName;
                    node.Attributes.Append(attrib);
                    attrib = doc.CreateAttribute(NamedNode_RegDate);
                    DateTime now = DateTime.Now;
                    // RegDate is formatted with the current culture; CleanLicense tries the
                    // invariant culture first when it parses it back.
                    attrib.Value = now.ToString(xmlRegDateFormat);
                    node.Attributes.Append(attrib);
                    attrib = doc.CreateAttribute(NamedNode_FlState);
                    attrib.Value = Xml_EncryptValue(xmlValue_False);
                    node.Attributes.Append(attrib);
                    attrib = doc.CreateAttribute(NamedNode_FlNmNodeActiveLast);
                    attrib.Value = Xml_EncryptValue(DateTime.MinValue.ToString(xmlRegDateFormat, CultureInfo.InvariantCulture));
                    node.Attributes.Append(attrib);
                    attrib = doc.CreateAttribute(NamedNode_FlNmNodeVirtOfflinePeriod);
                    attrib.Value = Xml_EncryptValue(xmlValue_Zero);
                    node.Attributes.Append(attrib);
                    doc.Save(dbPath);
                }
            }
            catch(Exception e)
            {
                Utils.DebugLog(1, 65, xmlTagDb_DbClass, e.Message);
                throw;
            }

            return true;
        }

        /// <summary>
        /// Removes the named node that matches nodeName from the db.
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        private bool RemoveNode(string nodeName)
        {
            bool result = false;
            try
            {
                // The navigator works over the loaded XmlDocument, so DeleteSelf edits that
                // document, which is then saved; only the first Lic with a matching Name is
                // removed.
                using (LockFileManager lockFile = new LockFileManager(_lockFilePath, nodeName))
                {
                    XmlDocument doc = Xml_LoadDocument();
                    XPathNodeIterator iterator = doc.CreateNavigator().Select(xpath_NamedLicenses);
                    while (iterator.MoveNext())
                    {
                        Utils.DebugLog(4, 205, xmlTagDb_DbClass, string.Format(Resources.Status_SearchingNodeToRemove, nodeName));
                        XPathNavigator sub = iterator.Current;
                        if (string.Compare(sub.GetAttribute(xmlAttrib_Nm, ""), nodeName, true) != 0)
                        {
                            continue;
                        }
                        Utils.DebugLog(4, 210, xmlTagDb_DbClass, string.Format(Resources.Status_RemovingNode, nodeName));
                        sub.DeleteSelf();
                        doc.Save(dbPath);
                        result = true;
                        break;
                    }
                }
            }
            catch(Exception e)
            {
                Utils.DebugLog(1, 70, xmlTagDb_DbClass, e.Message);
                throw;
            }

            return result;
        }

        private bool RemoveNodes(List<string> nodesToUnregister)
        {
            XPathNavigator nav;
            XPathNodeIterator iterator;
            bool deleted = false;
            try
            {
                // Takes the lock under this manager's node name and removes every listed name with
                // one load and one save; matched names are removed from the caller's list.
                using (LockFileManager lockFile = new LockFileManager(_lockFilePath, _nodeName))
                {
                    XmlDocument doc = Xml_LoadDocument();
                    nav = doc.CreateNavigator();
                    iterator = nav.Select(xpath_NamedLicenses);
                    while (iterator.MoveNext())
                    {
                        XPathNavigator sub = iterator.Current;
                        string  subName = sub.GetAttribute(xmlAttrib_Nm, "");
                        int     i = 0;
                        foreach (string item in nodesToUnregister)
                        {
                            if (string.Compare(subName, item, true) == 0)
                            {
                                sub.DeleteSelf();
                                // After each deletion the scan starts again from the first Lic.
                                // Example: list [B, D] with Lic A, B, C, D: B is removed and the
                                // scan restarts with [D]; A and C are passed over, D is removed,
                                // and the list ends empty.
                                iterator = nav.Select(xpath_NamedLicenses);
                                deleted = true;
                                nodesToUnregister.RemoveAt(i);
                                break;
                            }
                            ++i;
                        }
                    }

                    // The file is saved only when at least one element was removed, and the return
                    // value says whether that happened.
                    if (deleted)
                    {
                        doc.Save(dbPath);
                    }
                }
            }
            catch(Exception e)
            {
                Utils.DebugLog(1, 75, xmlTagDb_DbClass, e.Message);
                throw;
            }

            return deleted;

        }

        /// <summary>
        /// Retries the lookup up to ten times, 50 ms apart, when it throws. If every attempt
        /// throws, the result is false with a count of 0, the same as for an unregistered node in
        /// an empty store.
        /// </summary>
        private bool IsNodeRegistered(string nodeName, bool getCount, out int numRegisteredNodes)
        {
            NodeInfo nodeInfo;
            int nAttempts = 0;
            numRegisteredNodes = 0;
            
            while (nAttempts < Xml_NumDbLoadRetries())
            {
                try
                {
                    return Xml_IsNodeRegistered(nodeName, getCount, out nodeInfo, out numRegisteredNodes);
                }
                catch
                {
                    Thread.Sleep(Xml_RetryDbLoadTimeout());
                }
                ++nAttempts;
            }
            return false;
        }

        /// <summary>
        /// Same retries as the overload above, but also returns the node's details taken from its
        /// Lic.
        /// </summary>
        private bool IsNodeRegistered(string nodeName, bool getCount, out NodeInfo nodeInfo, out int numRegisteredNodes)
        {
            int nAttempts = 0;
            nodeInfo = null;
            numRegisteredNodes = 0;
            while (nAttempts < Xml_NumDbLoadRetries())
            {
                try
                {
                    Utils.DebugLog(4, 115, xmlTagDb_DbClass, string.Format("IsNodeRegistered for node {0}", _nodeName));

                    return Xml_IsNodeRegistered(nodeName, getCount, out nodeInfo, out numRegisteredNodes);
                }
                catch
                {
                    Thread.Sleep(Xml_RetryDbLoadTimeout());
                }
                ++nAttempts;
            }
            return false;
        }

        /// <summary>
        /// Removes the named nodes whose registration is too old or whose offline period is over.
        /// Returns the number of removed nodes, or -1 if none was removed.
        /// </summary>
        /// <returns></returns>
        private int CleanLicense()
        {
            int result = -1;
            // DbAccessLocked is cleared for the cleanup, and its earlier value is put back in the
            // finally block, also when an exception is rethrown.
            bool dbAccessLocked = DbAccessLocked;
            DbAccessLocked = false;
            try
            {
                // The scan reads a read-only snapshot of the file without the lock; the lock is
                // taken only when RemoveNodes deletes the collected names.
                XPathNavigator nav = new XPathDocument(dbPath).CreateNavigator();
                List<string>    list = new List<string>();
                XPathNodeIterator iterator = nav.Select(xpath_NamedLicenses);
                while (iterator.MoveNext())
                {
                    XPathNavigator sub = iterator.Current;
                    bool offline = Xml_GetNavigatorNodeAttributeValue(sub, NamedNode_FlState, false, true);
                    string namedLic = sub.GetAttribute(xmlAttrib_Nm, "");
                    bool removed = false;
                    // The age rule is off while GetTimeBeforeAutoRemove returns -1. When it is on,
                    // a registration date that parses in neither format also marks the node for
                    // removal.
                    if (GetTimeBeforeAutoRemove() != -1)
                    {
                        string regDate = sub.GetAttribute(NamedNode_RegDate, "");
                        if (!string.IsNullOrEmpty(regDate))
                        {
                            try
                            {
                                DateTime registered;
                                try
                                {
                                    registered = DateTime.ParseExact(regDate, xmlRegDateFormat, CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    registered = DateTime.ParseExact(regDate, xmlRegDateFormatAlt, null);
                                }
                                TimeSpan registeredSince = DateTime.Now - registered;
                                if (registeredSince.TotalDays > GetTimeBeforeAutoRemove())
                                {
                                    list.Add(namedLic);
                                    removed = true;
                                }
                            }
                            catch
                            {
                                list.Add(namedLic);
                                removed = true;
                            }
                        }
                    }
                    // An offline node is collected once the whole days since LastActive reach its
                    // period. With LastActive 5 days and 3 hours ago, a period of 5 gives 5 >= 5
                    // and the node is removed, while a period of 6 keeps it. Online nodes are not
                    // removed by this rule.
                    if (!removed & offline)
                    {
                        DateTime lastActive = Xml_GetNavigatorNodeAttributeValue(sub, NamedNode_FlNmNodeActiveLast, DateTime.MinValue, true);
                        int offlinePeriod = Xml_GetNavigatorNodeAttributeValue(sub, NamedNode_FlNmNodeVirtOfflinePeriod, -1, true);
                        TimeSpan offlineSince = DateTime.Now - lastActive;
                        if (offlineSince.Days >= offlinePeriod)
                        {
                            list.Add(namedLic);
                            removed = true;
                        }
                    }
                }
                if (list.Count > 0)
                {
                    // The count is taken before RemoveNodes, which takes matched entries out of
                    // the list; a name no longer present in the file still counts.
                    result = list.Count;
                    RemoveNodes(list);
                }
            }
            catch(Exception e)
            {
                Utils.DebugLog(1, 80, xmlTagDb_DbClass, e.Message);
                throw;
            }
            finally
            {
                DbAccessLocked = dbAccessLocked;
            }

            return result;
        }

        /// <summary>
        /// Checks if a nodeName is already registered in the Db.
        /// This is an expensive operation - do not use for potential muliple requests!
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="getCount"></param>
        /// <param name="nodeInfo"></param>
        /// <param name="numRegisteredNodes"></param>
        /// <returns></returns>
        private bool Xml_IsNodeRegistered(string nodeName, bool getCount, out NodeInfo nodeInfo, out int numRegisteredNodes)
        {
            string userData;
            bool result = false;
            numRegisteredNodes = 0;
            nodeInfo = null;
            try
            {
                // Reads the file without the lock. Every Lic raises the count, and the details
                // come from the first Lic whose Name equals nodeName without regard to case.
                XPathNodeIterator iterator = new XPathDocument(dbPath).CreateNavigator().Select(xpath_NamedLicenses);
                while (iterator.MoveNext())
                {
                    numRegisteredNodes = numRegisteredNodes + 1;
                    if (!result)
                    {
                        XPathNavigator sub = iterator.Current;
                        string name = sub.GetAttribute(xmlAttrib_Nm, "");
                        if (string.Compare(name, nodeName, true) == 0)
                        {
                            result = true;
                            nodeInfo = new NodeInfo();
                            nodeInfo.NodeName = name;
                            // UserData1 is read as raw text and then passed through
                            // Xml_DecryptValue; the other three attributes use the typed getters
                            // with defaults false, DateTime.MinValue and -1.
                            nodeInfo.Offline = Xml_GetNavigatorNodeAttributeValue(sub, NamedNode_FlState, false, true);
                            nodeInfo.OfflineStartDate = Xml_GetNavigatorNodeAttributeValue(sub, NamedNode_FlNmNodeActiveLast, DateTime.MinValue, true);
                            nodeInfo.OfflineDuration = Xml_GetNavigatorNodeAttributeValue(sub, NamedNode_FlNmNodeVirtOfflinePeriod, -1, true);
                            userData = Xml_GetNavigatorNodeAttributeValue(sub, NamedNode_UserData1, "", false);
                            nodeInfo.UserData1 = Xml_DecryptValue(userData);
                            // Without getCount the scan stops at the match, so the count is the
                            // match's position: for Lic A, B, C and nodeName "b" the count is 2,
                            // or 3 with getCount.
                            if (!getCount)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                // Errors are logged and rethrown, so the retrying IsNodeRegistered wrappers can
                // try again.
                Utils.DebugLog(1, 85, xmlTagDb_DbClass, e.Message);
                throw;
            }

            return result;
        }

        private string Xml_GetRegisteredNodes()
        {
            int numAttempt = 0;
            while (numAttempt < Xml_NumDbLoadRetries())
            {
                try
                {
                    // Retries like IsNodeRegistered; after ten failures the list is empty.
                    return Xml_ReadRegisteredNodes();
                }
                catch
                {
                    Thread.Sleep(Xml_RetryDbLoadTimeout());
                }
                ++numAttempt;
            }
            return string.Empty;
        }

        private int Xml_GetDbNumCurrentNodes()
        {
            try
            {
                // Counts the Lic elements; a read error is logged and reported as 0.
                return new XPathDocument(dbPath).CreateNavigator().Select(xpath_NamedLicenses).Count;
            }
            catch(Exception e)
            {
                Utils.DebugLog(1, 90, xmlTagDb_DbClass, e.Message);
            }
            return 0;
        }

        private string Xml_ReadRegisteredNodes()
        {
            string result = string.Empty;
            try
            {
                string name, regDate;
                XPathNodeIterator iterator = new XPathDocument(dbPath).CreateNavigator().Select(xpath_NamedLicenses);
                while (iterator.MoveNext())
                {
                    XPathNavigator sub = iterator.Current;
                    name = sub.GetAttribute(xmlAttrib_Nm, "");
                    regDate = sub.GetAttribute(NamedNode_RegDate, "");
                    // Entries are added in document order; read errors are rethrown so that
                    // Xml_GetRegisteredNodes can retry.
                    result = string.Concat(result, string.Format(xmlNodeListFormat, name, regDate));
                }
            }
            catch(Exception e)
            {
                Utils.DebugLog(1, 90, xmlTagDb_DbClass, e.Message);
                throw;
            }
            return result;
        }

        private void SaveXmlDocumentNav(XPathNavigator nav)
        {
            // Writes the navigator's subtree, indented, to dbPath and replaces the file; it takes
            // no lock of its own.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(dbPath, settings))
            {
                nav.WriteSubtree(writer);
                writer.Flush();
            }
        }

        private string Xml_GetNodeAttributeValue(XmlNode node, string attribute)
        {
            string result = string.Empty;
            try
            {
                // A missing attribute, or any error, gives an empty string.
                XmlAttribute attrib = node.Attributes[attribute];
                if (attrib != null)
                {
                    result = attrib.Value;
                }
            }
            catch
            {}

            return result;
        }

        private int Xml_GetNodeAttributeValue(XmlNode node, string attribute, int defaultValue)
        {
            int result = defaultValue;
            try
            {
                XmlAttribute attrib = node.Attributes[attribute];
                if (attrib != null)
                {
                    // int.Parse needs integer text: "3" gives 3, while empty or non-numeric text
                    // throws and leaves defaultValue.
                    result = int.Parse(attrib.Value);
                }
            }
            catch
            {}

            return result;
        }

        private bool Xml_GetNavigatorNodeAttributeValue(XPathNavigator sub, string att_name, bool defaultValue, bool encrypted)
        {
            bool result = defaultValue;
            string val = sub.GetAttribute(att_name, "");
            if (!string.IsNullOrEmpty(val))
            {
                try
                {
                    if (encrypted)
                    {
                        if (IsNewLicenseVersion(licenseValidator) == false)
                        {
                            val = Xml_DecryptValue(val);
                        }
                    }
                    // bool.Parse accepts True or False in any letter case; anything else leaves
                    // defaultValue.
                    result = bool.Parse(val);
                }
                catch
                {}
            }

            return result;
        }

        private DateTime Xml_GetNavigatorNodeAttributeValue(XPathNavigator sub, string att_name, DateTime defaultValue, bool encrypted)
        {
            DateTime result = defaultValue;
            string val = sub.GetAttribute(att_name, "");
            if (!string.IsNullOrEmpty(val))
            {
                try
                {
                    if (encrypted)
                    {
                        if (IsNewLicenseVersion(licenseValidator) == false)
                        {
                            val = Xml_DecryptValue(val);
                        }
                    }

                    // Only text in DATE_FORMAT under the invariant culture parses; other text
                    // leaves defaultValue, which is DateTime.MinValue for LastActive.
                    result = DateTime.ParseExact(val, xmlDateTimeFormat, CultureInfo.InvariantCulture);
                }
                catch
                {}
            }

            return result;
        }

        private int Xml_GetNavigatorNodeAttributeValue(XPathNavigator sub, string att_name, int defaultValue, bool encrypted)
        {
            int result = defaultValue;
            string val = sub.GetAttribute(att_name, "");
            if (!string.IsNullOrEmpty(val))
            {
                try
                {
                    if (encrypted)
                    {
                        if (IsNewLicenseVersion(licenseValidator) == false)
                        {
                            val = Xml_DecryptValue(val);
                        }
                    }

                    // Empty or non-integer text leaves defaultValue, which is -1 for
                    // OfflinePeriod.
                    result = int.Parse(val);
                }
                catch
                {}
            }

            return result;
        }

        private string Xml_GetNavigatorNodeAttributeValue(XPathNavigator sub, string att_name, string defaultValue, bool encrypted)
        {
            // Returns the attribute text, not defaultValue: GetAttribute gives an empty string for
            // a missing attribute, and that string is returned as is.
            string val = sub.GetAttribute(att_name, "");
            if (!string.IsNullOrEmpty(val))
            {
                try
                {
                    if (encrypted)
                    {
                        if (IsNewLicenseVersion(licenseValidator) == false)
                        {
                            val = Xml_DecryptValue(val);
                        }
                    }
                }
                catch
                {}
            }

            return val;
        }

        #endregion

        /// <summary>
        /// Name and value of one attribute to set, used by the update methods; the element is
        /// chosen separately, by a tag or a node name.
        /// </summary>
        internal class AttValuePair
        {
            public string Attribute;
            public string Value;

            public AttValuePair(string att, string val)
            {
                Attribute = att;
                Value = val;
            }
        }
    }
}
