/*
 * Declares the COM-visible contracts through which analytics, dashboard, license, news and
 * offline-period data are exchanged. IQlmAnalytics records and queries installs keyed by an
 * install ID string and holds an IQlmLicense object. It reports failure through bool results with
 * error text in out or ref parameters, and fills a caller's IAnalyticsInfo from a results string
 * through ParseResults. IDashboardInfo and IDashboardLicenseInfo load themselves from a results
 * string in the same way, while ILicenseInfo can be filled from a DataRow, license XML or a data
 * set string. Fixed Guid attributes keep the COM identities of the interfaces that carry them
 * stable.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Diagnostics.Metrics;
using System.Data.SqlTypes;
using QlmAspService;

namespace QlmLicenseLib
{
    /// <summary>
    /// AddInstall and AddInstallEx create an install record, and the update, remove and
    /// last-accessed calls then take its install ID back as their first argument.
    /// </summary>
    [ComVisible(true)]
    [Guid("390E609D-B4D7-4898-8781-0DCD4DCC64D1")]
    public interface IQlmAnalytics
    {
        [ComVisible(true)]
        IQlmLicense QlmLicenseObject { get; set; }
        /// <summary>
        /// installID is passed by ref, so an implementation can read the caller's value and write
        /// another back; the bool result reports success.
        /// </summary>
        bool AddInstall(string softwareVersion, string osVersion, string computerName, string computerID, string activationKey, string computerKey, bool trial, string productName, int majorVersion, int minorVersion, ref string installID);
        /// <summary>
        /// The Ex forms take the same arguments plus three free-form custom data strings;
        /// UpdateInstallEx extends UpdateInstall in the same way.
        /// </summary>
        bool AddInstallEx(string softwareVersion, string osVersion, string computerName, string computerID, string activationKey, string computerKey, bool trial, string productName, int majorVersion, int minorVersion, string customData1, string customData2, string customData3, ref string installID);
        bool UpdateInstall(string installID, string softwareVersion, string osVersion, string computerName, string computerID, string activationKey, string computerKey, bool trial, string productName, int majorVersion, int minorVersion);
        bool UpdateInstallEx(string installID, string softwareVersion, string osVersion, string computerName, string computerID, string activationKey, string computerKey, bool trial, string productName, int majorVersion, int minorVersion, string customData1, string customData2, string customData3);
        bool UpdateLastAccessedDate(string installID);
        /// <summary>
        /// C# requires an implementation to assign an out parameter on every return, so the error
        /// text can be read whatever the bool result.
        /// </summary>
        bool RemoveInstall(string installID, out string errorMessage);
        /// <summary>
        /// Each query returns a DataSet and reports failure text through its out parameter; the two
        /// per-day forms take a dateField string besides the filter.
        /// </summary>
        System.Data.DataSet GetInstalls(string filter, out string errorMessage);
        System.Data.DataSet GetInstallsByDay(string filter, string dateField, out string errorMessage);
        System.Data.DataSet GetUsersPerDay(string filter, string dateField, out string errorMessage);
        /// <summary>
        /// Writes into the IAnalyticsInfo the caller passes rather than returning a new object;
        /// message is by ref so the method can replace it.
        /// </summary>
        bool ParseResults(string results, IAnalyticsInfo analyticsInfo, ref string message);
        bool WriteInstallID(string installID, out string errorMsg);
        string ReadInstallID(out string errorMsg);
        string GetOperatingSystem();

    }
    
         
    /// <summary>
    /// The only COM-visible interface here without a Guid attribute, so COM sees an interface ID
    /// the runtime generates for the type.
    /// </summary>
    [ComVisible(true)]
    public interface IAnalyticsInfo
    {
        string WarningMessage { get; set; }
        string ErrorMessage { get; set; }
        string InfoMessage { get; set; }
        string ActivationKey { get; set; }
        string ComputerKey { get; set; }
        DateTime ExpiryDate { get; set; }
        DateTime InstallDate { get; set; }
        DateTime UninstallDate { get; set; }
        DateTime LastAccessedDate { get; set; }
        string InstallID { get; set; }
        string CustomData1 { get; set; }
        string CustomData2 { get; set; }
        string CustomData3 { get; set; }
        string ComputerName { get; set; }
        string ComputerID { get; set; }
        int IdleDays { get; set; }
        int DaysInstalled { get; set; }
        int DaysUsed { get; set; }
    }

    [ComVisible(true)]
    [Guid("5A5E1254-5383-49A7-8602-0E6E95E0039B")]
    public interface IDashboardInfo
    {
        int TotalOrders { get; set; }
        int TotalCustomers { get; set; }
        int TodaysOrders { get; set; }
        int YesterdaysOrders { get; set; }
        int RecentOrders { get; set; }
        int UpcomingRenewals { get; set; }
        int NonActivatedOrders { get; set; }
        int RecentActivations { get; set; }
        int RecentDeactivations { get; set; }
        int ActiveLicensesCount { get; set; }
        int PendingVerificationCount { get; set; }
        int TrialLicensesCount { get; set; }
        int TrialLicensesProductCount { get; set; }
        int ActiveComputersCount { get; set; }
        /// <summary>
        /// Get-only, unlike every other count here, so a client cannot assign it and its value
        /// comes from the implementing object.
        /// </summary>
        int ActivatedOrdersCount { get; }
        bool ParseResults(string results, ref string message);
    }

    [ComVisible(true)]
    [Guid("8EDEECF3-1207-44C6-8A51-7E2EFBD00EAB")]
    public interface IDashboardLicenseInfo
    {
        int TotalLicenses { get; set; }
        int UsedLicenses { get; set; }
        string LatestVersion { get; set; }
        string FraudDetectionMessage { get; set; }
        bool ValidLicense { get; set; }
        string RegisteredComputers { get; set; }
        /// <summary>
        /// Hidden from COM because generic types such as List&lt;T&gt; cannot be exposed through
        /// COM; .NET callers still see it.
        /// </summary>
        [ComVisible(false)]
        List<QlmNewsArticle> News { get; set; }
        bool InternetConnection { get; set; }
        bool ParseLicenseInfo(string results, ref string message);
    }

    /// <summary>
    /// Offers four ways in: Initialize and InitializeFromActivationLog take a DataRow,
    /// LoadLicenseXml takes license XML with a computer ID, and LoadLicenseInfoFromDataset takes a
    /// data set as a string.
    /// </summary>
    [ComVisible(true)]
    [Guid("0D3E6CA7-7960-4E43-A678-B909E035850F")]
    public interface ILicenseInfo
    {
        string StatusText { get; }
        void Initialize(DataRow dr);
        void LoadLicenseXml(string licenseXml, string computerID);
        bool IsLicenseValid(string computerID);

        /// <summary>
        /// DefaultValue attributes only tell designers and serializers which value counts as the
        /// default; they do not set the property, so an implementation has to assign these values
        /// itself.
        /// </summary>
        [DefaultValue("false")] bool LicenseUpdatedOnServer { get; }
        [DefaultValue("")]string WarningMessage { get; set; }
        [DefaultValue("")]string ErrorMessage { get; set; }
        [DefaultValue("")]string InfoMessage { get; set; }
        [DefaultValue("")]string ActivationKey { get; set; }
        [DefaultValue("")]string Company { get; set; }
        [DefaultValue("")]string ComputerKey { get; set; }
        [DefaultValue("")]string Email { get; set; }
        [DefaultValue("")]string FullName { get; set; }
        [DefaultValue("")]string AffiliateID { get; set; }
        [DefaultValue("")]string LatestVersion { get; set; }
        [DefaultValue("")]string EligibleVersion { get; set; }
        [DefaultValue("")]string LatestVersionUrl { get; set; }
        [DefaultValue("")]string LatestVersionNotes { get; set; }
        DateTime ServerDate { get; set; }
        /// <summary>
        /// Held as int rather than ELicenseStatus, so it can carry any OR of that flag enum's bits,
        /// e.g. EKeyPermanent (2) | EKeyExpired (64) = 66.
        /// </summary>
        [DefaultValue(ELicenseStatus.EKeyNotSet)] int LicenseStatus { get; set; }
        /// <summary>
        /// Inside QlmLicenseLib this name binds to QlmLicenseLib.ReturnStatus, because a type
        /// declared in the enclosing namespace takes precedence over one brought in by the using of
        /// QlmAspService.
        /// </summary>
        [DefaultValue(ReturnStatus.NotSet)] ReturnStatus Status { get; set; }
        [DefaultValue("")]string RegisteredComputerKey { get; set; }
        [DefaultValue("")] string RegisteredComputerName { get; set; }
        [DefaultValue("")] string RegisteredComputerID { get; set; }
        [DefaultValue("-1")] int Duration { get; set; }
        DateTime ExpiryDate { get; set; }
        DateTime ReleaseDate { get; set; }
        [DefaultValue("")] string VendorID { get; set; }
        [DefaultValue("false")] bool UsesAdminEncryption { get; set; }
        [DefaultValue("")] string FloatingLicenseLocation { get; set; }
        DateTime ActivationDate { get; set; }
        [DefaultValue("")] string Features { get; set; }
        [DefaultValue("")] string OrderID { get; set; }
        [DefaultValue("")] string ReceiptID { get; set; }
        [DefaultValue("")] string SubscriptionID { get; set; }
        [DefaultValue(ELicenseModel.none)] ELicenseModel LicenseModel { get; set; }
        [DefaultValue(-1)] int ProductID { get; set; }
        [DefaultValue(-1)] int MajorVersion { get; set; }
        [DefaultValue(-1)] int MinorVersion { get; set; }
        [DefaultValue(-1)] int NumLicenses { get; set; }
        [DefaultValue(-1)] int FloatingSeats { get; set; }
        EServerErrorCode ServerErrorCode { get; set; }
        [DefaultValue("")] string AuthorizationCode { get; set; }
        DateTime MaintenanceRenewalDate { get; set; }

        ELicenseEvent LicenseEvent { get; set; }
        string UserData { get; set; }
        EComputerType ComputerType { get; set; }
        string NewFeatures { get; set; }
        DateTime NewExpiryDate { get; set; }
        int NewFloatingSeats { get; set; }
        
        string ComputerID { get; set; }
        string ComputerName { get; set; }

        EOrderStatus OrderStatus { get; set; }
        string Comment { get; set; }

        string LegacyKey { get; set; }
        bool GenericLicense { get; set; }
        int AvailableLicenses { get; set; }
        bool RevokedLicense { get; set; }
        DateTime OrderDate { get; set; }
        int ActivationCount { get; set; }
        string ProductProperties { get; set; }
        string BundleID { get; set; }
        string ProductName { get; set; }
        int MaxReleaseCount { get; set; }
        int MaxReleasePeriodInDays { get; set; }
        [DefaultValue("")]string Country { get; set; }
        bool LoadLicenseInfoFromDataset(string dataSet, out string errorMessage);
        string UserAccountPwd { get; set; }
        int UserID { get; set; }
        int OrganizationID { get; set; }
        string OrganizationName { get; set; }
        
        int NonInstalledOrdersCount { get; set; }
        
        string ClientVersion { get; set; }
        void InitializeFromActivationLog(DataRow dr);
        string IP_Address { get; set; }
        int RemainingDeactivations { get; set; }
        bool EnableMaintenancePlan { get; set; }
        string EmailDistributionList { get; set; }
        string ActivationEmail { get; set; }
        string ActivationFullName { get; set; }
        int LicenseID { get; set; }
    } 

    [ComVisible(true)]
    [Guid("ADB7CE8F-8469-4AD6-9909-7289028B4CAB")]
    public interface INewsArticle
    {
        string Title { get; set; }
        string Body { get; set; }
        DateTime PublishedDate { get; set; }
        DateTime ExpiryDate { get; set; }
        int ViewOrder { get; set; }
        string ImageUrl { get; set; }
        string Url { get; set; }
    }

    /// <summary>
    /// InterfaceIsIUnknown exposes the interface only through early-bound IUnknown vtable calls, so
    /// late-bound IDispatch clients such as scripts cannot call it.
    /// </summary>
    [ComVisible(true)]
    [Guid("82557609-96E7-4ED5-A143-ABA93F97E385")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOfflinePeriodExceeded_EventArgs
    {
        string ErrorMessage { get; set; }
        int OfflinePeriod { get; set; }
        EServerErrorCode ErrorCode { get; set; }
    }
}
