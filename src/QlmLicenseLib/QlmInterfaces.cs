using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace QlmLicenseLib
{
    /// <summary>
    /// Every interface here is ComVisible and so exported as a dual interface. COM clients bind to
    /// members by their position, so add new members at the end rather than inserting or reordering
    /// them; otherwise existing early-bound clients call the wrong slot.
    /// </summary>
    [ComVisible(true)]
    public interface IQlmOrganizationInfo
    {
        int OrganizationID { get; set; }
        string OrganizationName { get; set; }
        string OrganizationNotes { get; set; }
        int PrimaryContactID { get; set; }
        int SecondaryContactID { get; set; }
        string UserGroupID { get; set; }
        string Domains { get; set; }
        bool AllowOrganizationUsersToAcquireLicenses { get; set; }
    }

    [ComVisible(true)]
    public interface IQlmCustomerInfo
    {
        /// <summary>
        /// message is passed by ref, so text can go in as well as come back, unlike the out
        /// parameters used by most members in this file.
        /// </summary>
        bool ParseResults(string results, ref string message);
        string FullName { get; set; }
        string Email { get; set; }
        string Phone { get; set; }
        string Fax { get; set; }
        string Mobile { get; set; }
        string Company { get; set; }
        string Address1 { get; set; }
        string Address2 { get; set; }
        string State { get; set; }
        string Country { get; set; }
        string IpAddress { get; set; }
        string Zip { get; set; }
        string City { get; set; }
        string Notes { get; set; }
        string CreatedByAffiliate { get; set; }
        string CustomerID { get; set; }
        bool IncludeInMailList { get; set; }
        bool PrivacyConsent { get; set; }
        DateTime PrivacyConsentLastUpdate { get; set; }
        ECustomerEvent CustomerEvent { get; set; }
        IQlmOrganizationInfo OrganizationInfo { get; set; }
        int OrganizationID { get; set; }
        DateTime CreationDate { get; set; }
        DateTime ModifiedDate { get; set; }
        string LoginName { get; set; }
        string TransientData { get; set; }
        string UserData1 { get; set; }
        string ExternalID { get; set; }
        string EmailDistributionList { get; set; }
    }

    [ComVisible(true)]
    public interface IQlmArgument
    {
        string Name { get; set; }
        string Type { get; set; }
        string Value { get; set; }
    }

    [ComVisible(true)]
    public interface IQlmArguments
    {
        List<QlmArgument> ArgumentList { get; set; }
        string SerializeArguments();
        /// <summary>
        /// GetArgumentValue is generic, and COM does not expose generic methods, so only .NET
        /// callers can use it.
        /// </summary>
        T GetArgumentValue<T>(string argumentName, T defaultValue);
        void DeserializeQueryString(string urlArgs);
        string ToQueryString();
    }

    [ComVisible(true)]
    public interface IQlmCloudFloatingLicenseEventArgs
    {
        string ErrorMessage { get; set; }
        QlmCloudFloatingLicenseErrorCode ErrorCode { get; set; }
    }

    [ComVisible(true)]
    public interface IQlmHardware
    {
        bool RunningOnVM();
        bool RunningOnVMWare();
        bool RunningOnHyperV();
        bool RunningOnVirtualBox();
        bool RunningOnKVM();
        bool RunningOnTerminalServer();
        string GetLoggedInUser(out string errorMessage);
        string GetTerminalServerUniqueIdentifier();
        string GetFirstCPUID_Obsolete();
        string GetCPUIDs_Obsolete();
        string GetFirstVolumeSerialNumber();
        string GetVolumeSerialNumber(string volumeName);
        string GetSMBiosUUID();
        string GetFirstMACAddress();
        /// <summary>
        /// COM has no overloading, so the export gives each later overload a decorated name with a
        /// numeric suffix. COM clients must call the bool variants by those names, and adding an
        /// overload can change which name an existing one gets.
        /// </summary>
        string GetFirstMACAddress(bool stripSeparator);
        string GetMACAddresses();
        string GetMACAddresses(bool stripSeparator);
        string GetBiosUuid();
        string GetMotherBoardSerialNumber();
        string GetMotherBoardSerialNumberEx(out string errorMessage);
        string GetSystemEnclosureSerialNumber();
        string GetSystemEnclosureSerialNumberEx(out string errorMessage);
        string GetBIOSSerialNumber();
        string GetBIOSSerialNumberEx(out string errorMessage);
        string GetComputerSystemSerialNumber();
        string GetComputerSystemSerialNumberEx(out string errorMessage);
        string GetActiveDirectoryComputerDomain(out string errorMessage);
        string GetActiveDirectoryAppDomain(out string errorMessage);
        string GetMachineName();
        string GetOperatingSystem();
        string GetServiceLogonInfo(string serviceName);
        string GetUSBSerialNumber();
        string GetUSBSerialNumber(string path);
        bool IsValidIdentifier1(string identifier);
        bool IsValidIdentifier2(string identifier);
        string UniqueSystemIdentifierExceptions { get; set; }
        string GetUniqueSystemIdentifier1();
        string GetUniqueCombinedSystemIdentifier(int licenseBinding);
        string GetUniqueSystemIdentifier2();
        string GetUniqueSystemIdentifierEx2(out string decisionLog);
        string GetUniqueSystemIdentifierEx3(ECombinedLicenseBinding combinedLicenseBinding, out string decisionLog);
        bool IsRunningAsUwp();
        void AddInvalidUniqueSystemIdentifiers(string identifier);
        bool RunningInDockerContainer();
        bool IsInSubnet(string ipAddress, string subnetMask);
        string GetGeographicLocation(string serviceUrl, string ipAddress, string apiKey, out string json);
    }

    [ComVisible(true)]
    public interface IQlmCloudFloatingLicenseHelper
    {
        /// <summary>
        /// The helper receives a raw native function pointer. Whatever it points to must stay valid
        /// for as long as the helper may invoke it.
        /// </summary>
        void SetCloudFloatingLicenseCallback(System.IntPtr function_pointer);
        /// <summary>
        /// ActivationKey, ComputerID and ComputerKey each have a property and also a matching
        /// Get/Set method pair.
        /// </summary>
        string ActivationKey { get; set; }
        string GetActivationKey();
        void SetActivationKey(string activationKey);
        string ComputerID { get; set; }
        string GetComputerID();
        void SetComputerID(string computerID);
        string ComputerKey { get; set; }
        string GetComputerKey();
        void SetComputerKey(string computerKey);
        /// <summary>
        /// These three are write-only, so a caller cannot read back what it set.
        /// GetOfflineInformation is the way to read the offline period and start time.
        /// </summary>
        double OfflinePeriod { set; }
        int QlmTimerFrequency { set; }
        int QlmTimerDelayStart { set; }
        bool UseActivationCount { get; set; }
        /// <summary>
        /// Initalize stands as spelled. Renaming it changes the COM-visible name and breaks callers
        /// that bind by name.
        /// </summary>
        void Initalize(IQlmLicense license, string activationKey, string computerID, string computerKey);
        void StartTimer();
        void StopTimer();
        bool GoOffline(double period, out string errorMsg);
        bool GoOnline(bool testConnection, out string errorMessage);
        int GetNumRunningInstances();
        ILicenseInfo CheckoutLicense(out string message);
        bool CheckinLicense(out string message);
        void DeactivateAllExpiredLicenses();
        void ProcessOrphanedInstances(int numRunningInstances);
        QlmCloudFloatingLicenseErrorCode VerifyLicense(out string errorMessage);
        void QlmTimerEvent(System.Object stateInfo);
        bool GetOfflineInformation(out double period, out DateTime startTime);
    }

    [ComVisible(true)]
    public interface IQlmFloatingLicenseMgr
    {
        IQlmLicense QlmLicenseObject { get; set; }
        /// <summary>
        /// SettingsFile is write-only.
        /// </summary>
        string SettingsFile { set; }
        /// <summary>
        /// NodeName and DbProvider each also have a Get/Set method pair alongside the property.
        /// </summary>
        string NodeName { get; set; }
        string GetFloatingNodeName();
        void SetFloatingNodeName(string nn);
        bool ValidationTimerEnabled { get; set; }
        double ValidationTimerInterval { get; set; }
        int ConcurrentAccessRetries { get; set; }
        bool EnableAutomaticRegistration { get; set; }
        int WaitBetweenRetries { get; set; }
        int RemoveNodeTimeout { get; set; }
        string DbProvider { get; set; }
        string GetFloatingDBProvider();
        void SetFloatingDbProvider(string dbp);
        bool AllowDifferentVersions { get; set; }
        string GetActivationKey();
        string GetComputerKey();
        string GetComputerID();
        int GetMajorVersion();
        int GetMinorVersion();
        bool ValidateLicense(out int totalNumLicenses, out int numActiveLicenses, out string errorMsg);
        FloatingDbType DbType { get; }
        bool InitializeDb(string dbPath, string dbPassword, bool registerDb, out bool licenseRegistered, out string errorMessage);
        bool RegisterLicense(string activationKey, string computerKey, string computerID);
        bool UnregisterLicense();
        QlmActivationStatus ActivateFloatingLicense(string nodeName, out string message);
        bool ReleaseFloatingLicense(string nodeName, out string message);
        QlmActivationStatus IsFloatingLicenseActivated(string nodeName, out string message);
        int GetNumberOfRegisteredNodes();
        string GetActivatedLicenses(out string message);
        bool IsDbFileValid(string dbFile);
        bool PublishFloatingLicenseLocation(string webServiceUrl, string activationKey, string location);
        /// <summary>
        /// This overload adds errorMessage and is exported to COM under a decorated name.
        /// </summary>
        bool PublishFloatingLicenseLocation(string webServiceUrl, string activationKey, string location, out string errorMessage);
        QlmActivationStatus GetFloatingLicenseLocation(string webServiceUrl, out string location, out string errorMessage);
        bool GetDbData(out string dbPathInDb, out string dbDecryptedPathInDb, out string activationKey, out string computerKey, out string computerID, out string errorMessage);
        /// <summary>
        /// GetDbDataEx1 returns the out values of GetDbData plus majorVersion and minorVersion.
        /// </summary>
        bool GetDbDataEx1(out string dbPathInDb, out string dbDecryptedPathInDb, out string activationKey, out string computerKey, out string computerID, out int majorVersion, out int minorVersion, out string errorMessage);
        bool ValidateLicenseLocation(string dbLocation, bool skipValidationIfNoInternet, out QlmActivationStatus activationStatus, out string errorMessage);
        FloatingDbType GuessFloatingDbType(string path);
        bool StoreFloatingLicenseLocation(string floatingLicenseDbPath, out bool userLevelResult, out bool machineLevelResult, out string errorMessage);
        bool SetOfflineMode(bool offline, out string errorMessage);
        bool SetOfflineModeEx(bool offline, int offlineDuration, out string errorMessage);
        bool IsOffline(out bool wasOffline, out string errorMessage);
        bool IsOfflineNode(out bool wasOffline, out string errorMessage);
        bool IsNodeOffline(out bool wasOffline, out string message);
        bool ReadFloatingLicenseLocation(ref string floatingLicenseDbPath);
        bool GetUserData1(out string userData1, out string errorMsg);
        bool SetUserData1(string userData1, out string errorMsg);
        bool GetUserData1PerNode(string nodeName, out string userData1, out string errorMsg);
        bool SetUserData1PerNode(string userData1, string nodeName, out string errorMsg);
    }

    [ComVisible(true)]
    public interface IQlmProductProperties
    {
        IQlmProductProperty[] GetSortedList();
        bool ValidateSignature(string xmlValue, string publicKey, out string errorMessage);
        void Deserialize(string xmlContent);
        bool CheckEnforcedProperties(string enforceProductPropertiesXml, EProductPropertyEnforce enforce, out string errorMessage);
        string Serialize();
        void AddNewProductProperty();
        IQlmProductProperty AddProductProperty(string guid, string category, string name, string type, string help, string val);
        IQlmProductProperty AddProductPropertyEx1(string guid, string category, string name, string type, string help, string val, EProductPropertyEnforce enforce);
        void SetValues(string xmlValues);
        void SetValuesFromDefaultValues();
        bool FindProperty(string category, string name, QlmProductProperty skipPP);
        IQlmProductProperty GetPropertyByID(string id);
        /// <summary>
        /// The two GetProperty overloads return different types. The name-only form returns the
        /// concrete QlmProductProperty, and the category-and-name form returns the interface.
        /// </summary>
        QlmProductProperty GetProperty(string name);
        IQlmProductProperty GetProperty(string category, string name);
        void MergeProperties(IQlmProductProperties mergeProperties, bool alwaysMergeValue);
        void AddProductProperty(IQlmProductProperty pp);
        void RemoveProductProperty(IQlmProductProperty pp);
        void ClearProductProperties();
        /// <summary>
        /// Properties is a BindingList, so adding or removing through it raises ListChanged for
        /// anything bound to it.
        /// </summary>
        BindingList<IQlmProductProperty> Properties { get; set; }
        int Count { get; }
        IQlmProductProperty[] GetProperties();
        string BuildPropertiesDisplay();
        DateTime LastDefinitionUpdate { get; set; }
        DateTime LastValueUpdate { get; set; }
        string XmlValue { get; set; }
        string ActivationKey { get; set; }
    }
}
