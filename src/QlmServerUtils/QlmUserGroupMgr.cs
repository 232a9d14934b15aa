/*
 * Keeps an in-memory list of user groups and moves it between XML documents, DataSet XML text and
 * the Affiliates database table, which it reaches through generated table adapters. The XML load
 * clears mUserGroups before filling it, while the database and DataSet loads append to it. Callers
 * then edit the list or mark groups deleted, and TransferAffiliatesToDb adds, removes or updates
 * rows, writing audit records through QlmAuditTrailMgr. Group settings are stored in Affiliates
 * columns with other names, and DbFindAffiliate and AreDifferent apply the same column-to-property
 * pairing. Events go to the event log table, filtered by the static loggingLevel bitmask.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using DrameTix;
using PelreBex;
using IsVisualStudios;
using QlmLicenseLib;
using QlmServerHelper;
using QlmSvcLib;
using QlmSvcLib.AffiliatesDsTableAdapters;
using static QlmSvcLib.AffiliatesDs;

namespace QlmServerUtils;

#region class QlmUserGroupMgr

/// <summary>
/// Each instance holds one list of QlmUserGroup objects, and all instances share the static logging
/// level; no member here takes a lock around the list or that field.
/// </summary>
public class QlmUserGroupMgr
{
    /// <summary>
    /// Bitmask tested against the numeric value of each QlmApp.EventType in both LogEvent
    /// overloads. It is static, so each constructor given a non-null context overwrites it for
    /// every instance and for the static LogEvent, and the last such construction wins.
    /// </summary>
    public static int loggingLevel = 3;

    /// <summary>
    /// Used only in the LoadFromDb error text; the other log calls spell the class name as a
    /// literal.
    /// </summary>
    private const string classname = "QlmUserGroupMgr";
    /// <summary>
    /// Pattern shared by the XML writer and reader for NumKeysIssuedReset; SaveToXml formats it and
    /// LoadFromXmlDocument parses it with the invariant culture, so the text reads back the same on
    /// any machine culture.
    /// </summary>
    private const string dateFormat = "yyyy-MM-dd HH:mm:ss";
    /// <summary>
    /// May be null. When it is, or when its connection string is empty, every adapter created here
    /// keeps the connection string it was built with, and AuditTrail passes this null context on to
    /// GetCallingUser.
    /// </summary>
    private QlmContext mAppContext;
    /// <summary>
    /// The working set of groups: loads fill it, AddAffiliate and DeleteAffiliate edit it, and
    /// UserGroups hands out this same list, so changes made through that reference affect later
    /// saves and transfers.
    /// </summary>
    private List<QlmUserGroup> mUserGroups = new();
    /// <summary>
    /// Time of the last successful load from XML, the database or a DataSet; it stays MinValue
    /// until one succeeds, and nothing in this class reads it.
    /// </summary>
    private DateTime mLastUpdate = DateTime.MinValue;
    #region QlmUserGroupMgr

    /// <summary>
    /// Stores the context and copies its logging level into the static field, so creating a manager
    /// changes the logging level for every other instance too.
    /// </summary>
    public QlmUserGroupMgr(QlmServerHelper.QlmContext qlmContext)
    {
        mAppContext = qlmContext;
        if (qlmContext != null)
            loggingLevel = qlmContext.LoggingLevel;
    }

    #endregion
    #region LastUpdate

    /// <summary>
    /// Read/write for callers; a value set here is replaced with DateTime.Now by the next
    /// successful load.
    /// </summary>
    public DateTime LastUpdate
    {
        get => mLastUpdate;
        set => mLastUpdate = value;
    }

    #endregion

    #region DbGetAllAfilliates

    /// <summary>
    /// Reads every Affiliates row into a new DataSet. An empty table logs an Information event with
    /// ID 80 and returns null rather than an empty DataSet, so callers must test for null.
    /// </summary>
    public DataSet DbGetAllAfilliates()
    {
        DataSet ds;
        // As in every database method here, the adapter is created per call and pointed at the
        // context's connection string only when that string is non-empty.
        AffiliatesTableAdapter ta = new AffiliatesTableAdapter();
        if (mAppContext != null && !string.IsNullOrEmpty(mAppContext.SqlConnectionString))
            ta.Connection.ConnectionString = mAppContext.SqlConnectionString;
        AffiliatesDataTable dt = ta.GetData();
        if (dt.Rows.Count <= 0)
        {
            LogEvent("QlmUserGroupMgr", 80, QlmApp.EventType.Information, "QlmUserGroupMgr", "", "No rows were returned by AffiliatesTableAdapter");
            return null;
        }
        // The rows are copied into an array because DataSet.Merge takes a DataRow[]; merging into
        // the empty DataSet creates a table shaped like the rows' source table and copies them in.
        DataRow[] rows = new DataRow[dt.Rows.Count];
        ds = new DataSet();
        int i = 0;
        foreach (DataRow dr in dt.Rows)
            rows[i++] = dr;
        ds.Merge(rows);
        return ds;
    }

    #endregion
    #region ResetNumKeysIssues

    public bool ResetNumKeysIssues()
    {
        AffiliatesTableAdapter ta = new AffiliatesTableAdapter();
        if (mAppContext != null && !string.IsNullOrEmpty(mAppContext.SqlConnectionString))
            ta.Connection.ConnectionString = mAppContext.SqlConnectionString;
        // Runs the adapter's InitializeNumKeysIssued command and treats its result as an
        // affected-row count, so an empty table gives false even though the command ran.
        int rows = ta.InitializeNumKeysIssued();
        return rows > 0;
    }

    #endregion
    #region DbFindAffiliate

    /// <summary>
    /// Looks one group up in the database by ID without consulting mUserGroups. A null or empty ID,
    /// or an ID with no row, returns null; the ID is trimmed before the query.
    /// </summary>
    public QlmUserGroup DbFindAffiliate(string affiliateID)
    {
        QlmUserGroup affiliate = null;
        if (string.IsNullOrEmpty(affiliateID))
            return affiliate;
        affiliateID = affiliateID.Trim();

        AffiliatesTableAdapter ta = new AffiliatesTableAdapter();
        if (mAppContext != null && !string.IsNullOrEmpty(mAppContext.SqlConnectionString))
            ta.Connection.ConnectionString = mAppContext.SqlConnectionString;
        AffiliatesDataTable dt = new AffiliatesDataTable();
        // Fills the table with the rows the query returns for this ID; if there are several, only
        // the first is used.
        ta.Fill(dt, affiliateID);
        if (dt.Rows.Count <= 0)
            return affiliate;

        AffiliatesRow row = (AffiliatesRow)dt.Rows[0];
        // ExpirationDays comes from the MaxActivationsPerKey column and defaults to 1000 when that
        // column is absent or null, the same default LoadFromXmlDocument gives a missing
        // ExpirationDays attribute.
        long expirationDays = 1000;
        if (row.Table.Columns.Contains("MaxActivationsPerKey"))
            expirationDays = ColumnOr(row, "MaxActivationsPerKey", 1000);
        // LicAttempts is read from DefaultExpiryDuration (fallback -1), and the value named
        // numKeysIssued from DefaultMaintenancePlan (fallback 365); the latter goes into the slot
        // that SaveToXml writes out from DefaultMaintenancePlanDuration.
        long licAttempts = ColumnOr(row, "DefaultExpiryDuration", -1);
        long numKeysIssued = ColumnOr(row, "DefaultMaintenancePlan", 365);
        // The four tracking flags come from permission-named columns; the pairing is the same one
        // AreDifferent compares.
        bool trackAllLicenseAttempts = ColumnOr(row, "CanSeeAllData", false);
        bool trackLicenseErrors = ColumnOr(row, "CanEditLicense", false);
        bool trackLicenseExpired = ColumnOr(row, "CanSendMail", true);
        bool trackLicenseInvalid = ColumnOr(row, "MaintenancePlanEnabledByDefault", false);
        string vendorPortalUsername = string.Empty;
        // VendorPortalUsername and VendorPortalPassword live in the Searches and EmailTemplates
        // columns; an absent or null column gives an empty string.
        if (row.Table.Columns.Contains("Searches"))
            vendorPortalUsername = ColumnOr(row, "Searches", string.Empty);
        string vendorPortalPassword = string.Empty;
        if (row.Table.Columns.Contains("EmailTemplates"))
            vendorPortalPassword = ColumnOr(row, "EmailTemplates", string.Empty);

        // Arguments line up position for position with the constructor call in
        // LoadFromXmlDocument: MaxEvalKeysPerComputerID fills the NumActivationsIssued slot,
        // MaxTotalKeys the SeatsIssued slot, NumKeysIssued the SeatsUsed slot, Products the
        // HostIdentifier slot and CustomerID the AccessOptions slot. Missing or null numbers fall
        // back to -1 and counters to 0. ColumnOr throws when a stored value cannot be converted,
        // and nothing here catches it.
        affiliate = new QlmUserGroup(mAppContext, row.AffiliateID, row.AffiliateID,
                               (ColumnOr(row, "MaxEvalKeysPerComputerID", -1)),
                               (ColumnOr(row, "MaxPermKeysPerComputerID", -1)),
                               (ColumnOr(row, "MaxTotalKeys", -1)),
                               (ColumnOr(row, "NumKeysIssued", 0)),
                               (ColumnOr(row, "Products", string.Empty)),
                               (ColumnOr(row, "CanCreateKeys", true)),
                               (ColumnOr(row, "CanActivateKeys", true)),
                               (ColumnOr(row, "CanReleaseKeys", true)),
                               (ColumnOr(row, "CanDeleteKeys", false)),
                               (ColumnOr(row, "CanRevokeKeys", true)),
                               (ColumnOr(row, "CanRenewSubscription", true)),
                               (ColumnOr(row, "CanCreateCustomers", true)),
                               (ColumnOr(row, "CanDeleteCustomers", false)),
                               (ColumnOr(row, "CanExportKeys", true)),
                               expirationDays,
                               (ColumnOr(row, "CanSetExpiryDuration", true)),
                               licAttempts,
                               (ColumnOr(row, "CanSetExpiryDate", true)),
                               (ColumnOr(row, "CanSetMaintenancePlan", true)),
                               numKeysIssued,
                               (ColumnOr(row, "CanSetGenericLicense", false)),
                               trackAllLicenseAttempts, trackLicenseErrors, trackLicenseInvalid, trackLicenseExpired,
                               vendorPortalUsername, vendorPortalPassword,
                               (ColumnOr(row, "MaxPermKeys", -1)),
                               (ColumnOr(row, "MaxTrialKeys", -1)),
                               (ColumnOr(row, "MinTrialDuration", -1)),
                               (ColumnOr(row, "MaxTrialDuration", -1)),
                               (ColumnOr(row, "MaxActivationsInKey", -1)),
                               (ColumnOr(row, "MaxKeysPerCustomer", -1)),
                               (ColumnOr(row, "CanSetFloatingSeats", true)),
                               (ColumnOr(row, "CanSetFeatures", true)),
                               (ColumnOr(row, "CanSetProductProperties", true)),
                               (ColumnOr(row, "MaxExpiryDate", DateTime.MinValue)),
                               (ColumnOr(row, "MaxSubscriptionKeys", -1)),
                               (ColumnOr(row, "CustomerID", -1)),
                               (ColumnOr(row, "NumPermKeysIssued", 0)),
                               (ColumnOr(row, "NumTrialKeysIssued", 0)),
                               (ColumnOr(row, "NumSubscriptionKeysIssued", 0)),
                               (ColumnOr(row, "CanViewAnalytics", false)),
                               (ColumnOr(row, "CanSeeAllOrganizations", false)),
                               (ColumnOr(row, "CanLoginToMobileApp", false)),
                               (ColumnOr(row, "CanAccessLicenseServerEncryptionKeys", false)));
        // The group's GetExistingAccessOptions is called only when a non-empty connection string
        // is available; otherwise the group keeps what the constructor set.
        if (mAppContext != null && !string.IsNullOrEmpty(mAppContext.SqlConnectionString))
            affiliate.GetExistingAccessOptions(mAppContext.SqlConnectionString);
        return affiliate;
    }

    #endregion
    #region DbFindAffiliate

    /// <summary>
    /// Maps a customer ID to the AffiliateID of the first matching row. A negative ID skips the
    /// query, and both that case and a missing row return an empty string, never null.
    /// </summary>
    public string DbFindAffiliate(int customerID)
    {
        string affiliateID = string.Empty;

        AffiliatesTableAdapter ta = new AffiliatesTableAdapter();
        if (mAppContext != null && !string.IsNullOrEmpty(mAppContext.SqlConnectionString))
            ta.Connection.ConnectionString = mAppContext.SqlConnectionString;
        if (customerID >= 0)
        {
            AffiliatesDataTable dt = ta.GetByCustomerID(customerID);
            if (dt != null && dt.Rows.Count > 0)
            {
                AffiliatesRow row = (AffiliatesRow)dt.Rows[0];
                affiliateID = row.AffiliateID;
            }
        }
        return affiliateID;
    }

    #endregion

    #region DbDeleteAllAffiliates

    /// <summary>
    /// Runs the adapter's DeleteAllAffiliates command but leaves mUserGroups untouched, so a later
    /// TransferAffiliatesToDb adds back every group not marked deleted.
    /// </summary>
    public void DbDeleteAllAffiliates()
    {
        AffiliatesTableAdapter ta = new AffiliatesTableAdapter();
        if (mAppContext != null && !string.IsNullOrEmpty(mAppContext.SqlConnectionString))
            ta.Connection.ConnectionString = mAppContext.SqlConnectionString;
        ta.DeleteAllAffiliates();
    }

    #endregion
    #region DbGetNextAffiliateID

    /// <summary>
    /// Returns one more than GetLastAffiliateID, so 41 gives 42. A null or DBNull result converts
    /// to an empty string and yields 0; text that is not an integer makes Convert.ToInt32 throw,
    /// and nothing here catches it.
    /// </summary>
    public int DbGetNextAffiliateID()
    {
        AffiliatesTableAdapter ta = new AffiliatesTableAdapter();
        if (mAppContext != null && !string.IsNullOrEmpty(mAppContext.SqlConnectionString))
            ta.Connection.ConnectionString = mAppContext.SqlConnectionString;
        object obj = ta.GetLastAffiliateID();
        string str = Convert.ToString(obj);
        if (str.Length > 0)
        {
            int i = Convert.ToInt32(str);
            return i + 1;
        }
        return 0;
    }

    #endregion

    #region DbAddUserGroup

    /// <summary>
    /// Inserts one row built from the group's properties and returns the adapter's result, which
    /// TransferAffiliatesToDb treats as the affected-row count. The trimmed ID is passed twice, as
    /// key and as name, and a null AffiliateID throws. Long values are narrowed with (int) casts,
    /// which in the default unchecked context keep only the low 32 bits.
    /// </summary>
    public int DbAddUserGroup(QlmUserGroup affiliate)
    {
        AffiliatesTableAdapter ta = new AffiliatesTableAdapter();
        if (mAppContext != null && !string.IsNullOrEmpty(mAppContext.SqlConnectionString))
            ta.Connection.ConnectionString = mAppContext.SqlConnectionString;
        return ta.AddAffiliate(affiliate.AffiliateID.Trim(), affiliate.AffiliateID.Trim(), (int)affiliate.NumActivationsIssued,
                        (int)affiliate.NumActivationsUsed, (int)affiliate.SeatsIssued, (int)affiliate.SeatsUsed,
                        affiliate.HostIdentifier, affiliate.EnforceSeatLimit, affiliate.EnforceSeatLimitRev,
                        affiliate.EnforceSeatLimitNetwork, affiliate.EnforceNavSeatLimit, affiliate.EnforceVfSeatLimit,
                        affiliate.EnforceWebSeatLimit, affiliate.AllowTools, affiliate.EnforceServiceSeatLimit,
                        affiliate.EnforceDailySeatLimit, (int)affiliate.ExpirationDays, affiliate.EnforceMachineSeatLimit,
                        (int)affiliate.LicAttempts, affiliate.EnforceDockerBuildSeatLimit, affiliate.EnforceAccessOptionLimit,
                        (int)affiliate.DefaultMaintenancePlanDuration, affiliate.ValidateLicense, affiliate.TrackAllLicenseAttempts,
                        affiliate.TrackLicenseErrors, affiliate.TrackLicenseInvalid, affiliate.TrackLicenseExpired,
                        affiliate.VendorPortalUsername, affiliate.VendorPortalPassword,
                        (int)affiliate.Errors, (int)affiliate.InvalidErrors, (int)affiliate.InvalidIncrement,
                        (int)affiliate.InvalidPeriod, (int)affiliate.ErrorsIncrement, (int)affiliate.ErrorsPeriod,
                        affiliate.IncDailyForSingleUser, affiliate.EnforceQlmethodLimit, affiliate.EnforceProxyUsageLimit,
                        affiliate.NumKeysIssuedReset, (int)affiliate.RedistExpirationDays, affiliate.AccessOptions,
                        affiliate.EnableDockerImageLimit, affiliate.EnableInstalledNodeLimit,
                        affiliate.EnableTrackDockerImage, affiliate.EnableTrackInstalledNode);
    }

    #endregion
    #region DbUpdateUserGroup

    /// <summary>
    /// Rewrites the stored definition of the group. Unlike DbAddUserGroup it passes no SeatsUsed
    /// and places EnforceVfSeatLimit after ValidateLicense. Any exception, a null AffiliateID
    /// included, is logged as event 85 at Information level and swallowed, so the caller cannot
    /// tell whether the update took place.
    /// </summary>
    public void DbUpdateUserGroup(QlmUserGroup affiliate)
    {
        try
        {
            AffiliatesTableAdapter ta = new AffiliatesTableAdapter();
            if (mAppContext != null && !string.IsNullOrEmpty(mAppContext.SqlConnectionString))
                ta.Connection.ConnectionString = mAppContext.SqlConnectionString;
            // The trimmed ID fills the two leading arguments and the untrimmed ID is passed again
            // last; TransferAffiliatesToDb uses these same slots to pass a new ID first and the
            // current one last.
            ta.UpdateAffiliateDefinition(affiliate.AffiliateID.Trim(), affiliate.AffiliateID.Trim(), (int)affiliate.NumActivationsIssued,
                            (int)affiliate.NumActivationsUsed, (int)affiliate.SeatsIssued,
                            affiliate.HostIdentifier, affiliate.EnforceSeatLimit, affiliate.EnforceSeatLimitRev,
                            affiliate.EnforceSeatLimitNetwork, affiliate.EnforceNavSeatLimit,
                            affiliate.EnforceWebSeatLimit, affiliate.AllowTools, affiliate.EnforceServiceSeatLimit,
                            affiliate.EnforceDailySeatLimit, (int)affiliate.ExpirationDays, affiliate.EnforceMachineSeatLimit,
                            (int)affiliate.LicAttempts, affiliate.EnforceDockerBuildSeatLimit, affiliate.EnforceAccessOptionLimit,
                            (int)affiliate.DefaultMaintenancePlanDuration, affiliate.ValidateLicense, affiliate.EnforceVfSeatLimit,
                            affiliate.TrackAllLicenseAttempts, affiliate.TrackLicenseErrors,
                            affiliate.TrackLicenseInvalid, affiliate.TrackLicenseExpired,
                            affiliate.VendorPortalUsername, affiliate.VendorPortalPassword,
                            (int)affiliate.Errors, (int)affiliate.InvalidErrors, (int)affiliate.InvalidIncrement,
                            (int)affiliate.InvalidPeriod, (int)affiliate.ErrorsIncrement, (int)affiliate.ErrorsPeriod,
                            affiliate.IncDailyForSingleUser, affiliate.EnforceQlmethodLimit, affiliate.EnforceProxyUsageLimit,
                            affiliate.NumKeysIssuedReset, (int)affiliate.RedistExpirationDays, affiliate.AccessOptions,
                            affiliate.EnableDockerImageLimit, affiliate.EnableInstalledNodeLimit,
                            affiliate.EnableTrackDockerImage, affiliate.EnableTrackInstalledNode,
                            affiliate.AffiliateID);
        }
        catch (Exception eUpdate)
        {
            LogEvent("QlmUserGroupMgr", 85, QlmApp.EventType.Information, "QlmUserGroupMgr", "",
                            eUpdate.Message);
        }
    }

    #endregion

    #region AreDifferent

    /// <summary>
    /// Compares the group with a stored Affiliates row field by field and appends one line per
    /// difference to sb, returning true when at least one line was added. Each property is checked
    /// against the column it is stored in, with ColumnOr's fallback for null or absent columns;
    /// SeatsIssued 10 against MaxTotalKeys 5 appends "SeatsIssued changed from 5 to 10". sb must
    /// not be null once any difference exists.
    /// </summary>
    public bool AreDifferent(QlmUserGroup affiliate, AffiliatesRow drow, System.Text.StringBuilder sb)
    {
        bool bAreDifferent = false;
        // DefaultMaintenancePlanDuration is reported under the label NumKeysIssued, the same
        // attribute name SaveToXml writes it under.
        if (affiliate.DefaultMaintenancePlanDuration != (ColumnOr(drow, "DefaultMaintenancePlan", -1)))
            RecordChange("NumKeysIssued", affiliate.DefaultMaintenancePlanDuration, (ColumnOr(drow, "DefaultMaintenancePlan", -1)));
        if (affiliate.NumActivationsIssued != (ColumnOr(drow, "MaxEvalKeysPerComputerID", -1)))
            RecordChange("NumActivationsIssued", affiliate.NumActivationsIssued, (ColumnOr(drow, "MaxEvalKeysPerComputerID", -1)));
        if (affiliate.NumActivationsUsed != (ColumnOr(drow, "MaxPermKeysPerComputerID", -1)))
            RecordChange("NumActivationsUsed", affiliate.NumActivationsUsed, (ColumnOr(drow, "MaxPermKeysPerComputerID", -1)));
        if (affiliate.SeatsIssued != (ColumnOr(drow, "MaxTotalKeys", -1)))
            RecordChange("SeatsIssued", affiliate.SeatsIssued, (ColumnOr(drow, "MaxTotalKeys", -1)));
        if (affiliate.HostIdentifier != (ColumnOr(drow, "Products", string.Empty)))
            RecordChange("HostIdentifier", affiliate.HostIdentifier, (ColumnOr(drow, "Products", string.Empty)));
        if (affiliate.EnforceSeatLimit != (ColumnOr(drow, "CanCreateKeys", true)))
            RecordChange("EnforceSeatLimit", affiliate.EnforceSeatLimit, (ColumnOr(drow, "CanCreateKeys", true)));
        if (affiliate.EnforceSeatLimitRev != (ColumnOr(drow, "CanActivateKeys", true)))
            RecordChange("EnforceSeatLimitRev", affiliate.EnforceSeatLimitRev, (ColumnOr(drow, "CanActivateKeys", true)));
        if (affiliate.EnforceSeatLimitNetwork != (ColumnOr(drow, "CanReleaseKeys", true)))
            RecordChange("EnforceSeatLimitNetwork", affiliate.EnforceSeatLimitNetwork, (ColumnOr(drow, "CanReleaseKeys", true)));
        if (affiliate.EnforceNavSeatLimit != (ColumnOr(drow, "CanDeleteKeys", false)))
            RecordChange("EnforceNavSeatLimit", affiliate.EnforceNavSeatLimit, (ColumnOr(drow, "CanDeleteKeys", false)));
        if (affiliate.EnforceWebSeatLimit != (ColumnOr(drow, "CanRenewSubscription", true)))
            RecordChange("EnforceWebSeatLimit", affiliate.EnforceWebSeatLimit, (ColumnOr(drow, "CanRenewSubscription", true)));
        if (affiliate.AllowTools != (ColumnOr(drow, "CanCreateCustomers", true)))
            RecordChange("AllowTools", affiliate.AllowTools, (ColumnOr(drow, "CanCreateCustomers", true)));
        if (affiliate.EnforceServiceSeatLimit != (ColumnOr(drow, "CanDeleteCustomers", false)))
            RecordChange("EnforceServiceSeatLimit", affiliate.EnforceServiceSeatLimit, (ColumnOr(drow, "CanDeleteCustomers", false)));
        if (affiliate.EnforceDailySeatLimit != (ColumnOr(drow, "CanExportKeys", true)))
            RecordChange("EnforceDailySeatLimit", affiliate.EnforceDailySeatLimit, (ColumnOr(drow, "CanExportKeys", true)));
        // A null or absent MaxActivationsPerKey compares as -1 here, whereas DbFindAffiliate reads
        // the same column as 1000.
        if (affiliate.ExpirationDays != (ColumnOr(drow, "MaxActivationsPerKey", -1)))
            RecordChange("ExpirationDays", affiliate.ExpirationDays, (ColumnOr(drow, "MaxActivationsPerKey", -1)));
        if (affiliate.EnforceMachineSeatLimit != (ColumnOr(drow, "CanSetExpiryDuration", true)))
            RecordChange("EnforceMachineSeatLimit", affiliate.EnforceMachineSeatLimit, (ColumnOr(drow, "CanSetExpiryDuration", true)));
        if (affiliate.LicAttempts != (ColumnOr(drow, "DefaultExpiryDuration", -1)))
            RecordChange("LicAttempts", affiliate.LicAttempts, (ColumnOr(drow, "DefaultExpiryDuration", -1)));
        if (affiliate.EnforceDockerBuildSeatLimit != (ColumnOr(drow, "CanSetExpiryDate", true)))
            RecordChange("EnforceDockerBuildSeatLimit", affiliate.EnforceDockerBuildSeatLimit, (ColumnOr(drow, "CanSetExpiryDate", true)));
        if (affiliate.EnforceAccessOptionLimit != (ColumnOr(drow, "CanSetMaintenancePlan", true)))
            RecordChange("EnforceAccessOptionLimit", affiliate.EnforceAccessOptionLimit, (ColumnOr(drow, "CanSetMaintenancePlan", true)));
        if (affiliate.TrackLicenseInvalid != (ColumnOr(drow, "MaintenancePlanEnabledByDefault", false)))
            RecordChange("TrackLicenseInvalid", affiliate.TrackLicenseInvalid, (ColumnOr(drow, "MaintenancePlanEnabledByDefault", false)));
        if (affiliate.ValidateLicense != (ColumnOr(drow, "CanSetGenericLicense", false)))
            RecordChange("ValidateLicense", affiliate.ValidateLicense, (ColumnOr(drow, "CanSetGenericLicense", false)));
        if (affiliate.EnforceVfSeatLimit != (ColumnOr(drow, "CanRevokeKeys", true)))
            RecordChange("EnforceVfSeatLimit", affiliate.EnforceVfSeatLimit, (ColumnOr(drow, "CanRevokeKeys", true)));
        if (affiliate.TrackAllLicenseAttempts != (ColumnOr(drow, "CanSeeAllData", false)))
            RecordChange("TrackAllLicenseAttempts", affiliate.TrackAllLicenseAttempts, (ColumnOr(drow, "CanSeeAllData", false)));
        // A null CanEditLicense compares as true here, whereas DbFindAffiliate reads it as false.
        if (affiliate.TrackLicenseErrors != (ColumnOr(drow, "CanEditLicense", true)))
            RecordChange("TrackLicenseErrors", affiliate.TrackLicenseErrors, (ColumnOr(drow, "CanEditLicense", true)));
        if (affiliate.TrackLicenseExpired != (ColumnOr(drow, "CanSendMail", true)))
            RecordChange("TrackLicenseExpired", affiliate.TrackLicenseExpired, (ColumnOr(drow, "CanSendMail", true)));
        if (affiliate.VendorPortalUsername != (ColumnOr(drow, "Searches", string.Empty)))
            RecordChange("VendorPortalUsername", affiliate.VendorPortalUsername, (ColumnOr(drow, "Searches", string.Empty)));
        if (affiliate.VendorPortalPassword != (ColumnOr(drow, "EmailTemplates", string.Empty)))
            RecordChange("VendorPortalPassword", affiliate.VendorPortalPassword, (ColumnOr(drow, "EmailTemplates", string.Empty)));
        if (affiliate.Errors != (ColumnOr(drow, "MaxPermKeys", -1)))
            RecordChange("Errors", affiliate.Errors, (ColumnOr(drow, "MaxPermKeys", -1)));
        if (affiliate.InvalidErrors != (ColumnOr(drow, "MaxTrialKeys", -1)))
            RecordChange("InvalidErrors", affiliate.InvalidErrors, (ColumnOr(drow, "MaxTrialKeys", -1)));
        if (affiliate.InvalidIncrement != (ColumnOr(drow, "MinTrialDuration", -1)))
            RecordChange("InvalidIncrement", affiliate.InvalidIncrement, (ColumnOr(drow, "MinTrialDuration", -1)));
        if (affiliate.InvalidPeriod != (ColumnOr(drow, "MaxTrialDuration", -1)))
            RecordChange("InvalidPeriod", affiliate.InvalidPeriod, (ColumnOr(drow, "MaxTrialDuration", -1)));
        if (affiliate.ErrorsIncrement != (ColumnOr(drow, "MaxActivationsInKey", -1)))
            RecordChange("ErrorsIncrement", affiliate.ErrorsIncrement, (ColumnOr(drow, "MaxActivationsInKey", -1)));
        if (affiliate.ErrorsPeriod != (ColumnOr(drow, "MaxKeysPerCustomer", -1)))
            RecordChange("ErrorsPeriod", affiliate.ErrorsPeriod, (ColumnOr(drow, "MaxKeysPerCustomer", -1)));
        if (affiliate.IncDailyForSingleUser != (ColumnOr(drow, "CanSetFloatingSeats", true)))
            RecordChange("IncDailyForSingleUser", affiliate.IncDailyForSingleUser, (ColumnOr(drow, "CanSetFloatingSeats", true)));
        if (affiliate.EnforceQlmethodLimit != (ColumnOr(drow, "CanSetFeatures", true)))
            RecordChange("EnforceQlmethodLimit", affiliate.EnforceQlmethodLimit, (ColumnOr(drow, "CanSetFeatures", true)));
        if (affiliate.EnforceProxyUsageLimit != (ColumnOr(drow, "CanSetProductProperties", true)))
            RecordChange("EnforceProxyUsageLimit", affiliate.EnforceProxyUsageLimit, (ColumnOr(drow, "CanSetProductProperties", true)));
        // A null MaxExpiryDate compares as DateTime.MinValue, which is also the value
        // LoadFromXmlDocument gives an absent or unparsable NumKeysIssuedReset.
        if (affiliate.NumKeysIssuedReset != (ColumnOr(drow, "MaxExpiryDate", DateTime.MinValue)))
            RecordChange("NumKeysIssuedReset", affiliate.NumKeysIssuedReset, (ColumnOr(drow, "MaxExpiryDate", DateTime.MinValue)));
        if (affiliate.RedistExpirationDays != (ColumnOr(drow, "MaxSubscriptionKeys", -1)))
            RecordChange("RedistExpirationDays", affiliate.RedistExpirationDays, (ColumnOr(drow, "MaxSubscriptionKeys", -1)));
        // AccessOptions, an int, is stored in the CustomerID column.
        if (affiliate.AccessOptions != (ColumnOr(drow, "CustomerID", -1)))
            RecordChange("AccessOptions", affiliate.AccessOptions, (ColumnOr(drow, "CustomerID", -1)));
        if (affiliate.EnableDockerImageLimit != (ColumnOr(drow, "CanViewAnalytics", false)))
            RecordChange("EnableDockerImageLimit", affiliate.EnableDockerImageLimit, (ColumnOr(drow, "CanViewAnalytics", false)));
        if (affiliate.EnableInstalledNodeLimit != (ColumnOr(drow, "CanSeeAllOrganizations", false)))
            RecordChange("EnableInstalledNodeLimit", affiliate.EnableInstalledNodeLimit, (ColumnOr(drow, "CanSeeAllOrganizations", false)));
        if (affiliate.EnableTrackDockerImage != (ColumnOr(drow, "CanLoginToMobileApp", false)))
            RecordChange("EnableTrackDockerImage", affiliate.EnableTrackDockerImage, (ColumnOr(drow, "CanLoginToMobileApp", false)));
        if (affiliate.EnableTrackInstalledNode != (ColumnOr(drow, "CanAccessLicenseServerEncryptionKeys", false)))
            RecordChange("EnableTrackInstalledNode", affiliate.EnableTrackInstalledNode, (ColumnOr(drow, "CanAccessLicenseServerEncryptionKeys", false)));
        // The name compared is NewAffiliateID when set, else AffiliateID, both trimmed, matching
        // the ID TransferAffiliatesToDb writes. The comparison is case-sensitive, so a change of
        // case alone counts as a rename.
        string sAffiliateName = (string.IsNullOrEmpty(affiliate.NewAffiliateID) ? affiliate.AffiliateID.Trim() : affiliate.NewAffiliateID.Trim());
        if (sAffiliateName != drow.AffiliateID.Trim())
            RecordChange("AffiliateName", sAffiliateName, drow.AffiliateID.Trim());

        return bAreDifferent;

        // Local function that appends the old-to-new line and sets the captured result flag; the
        // old value is the stored one and the new value the in-memory one.
        void RecordChange(string propertyName, object newValue, object oldValue)
        {
            sb.AppendLine($"{propertyName} changed from {oldValue} to {newValue}");
            bAreDifferent = true;
        }
    }

    #endregion
    #region TransferAffiliatesToDb

    /// <summary>
    /// Pushes every in-memory group to the database, one adapter and one lookup for each group. The
    /// stored row is looked up by the current AffiliateID, not by NewAffiliateID. A missing row is
    /// added unless the group is marked deleted; a stored one is removed when it is. Audit entries
    /// for add and remove are written only when exactly one row was affected.
    /// </summary>
    public void TransferAffiliatesToDb(QlmAuditTrailMgr auditTrailMgr)
    {
        // Every group gets a new adapter and its own lookup query, so n groups cost at least n
        // database round trips, plus one for each write.
        foreach (QlmUserGroup affiliate in mUserGroups)
        {
            AffiliatesTableAdapter ta = new AffiliatesTableAdapter();
            if (mAppContext != null && !string.IsNullOrEmpty(mAppContext.SqlConnectionString))
                ta.Connection.ConnectionString = mAppContext.SqlConnectionString;
            AffiliatesRow row = null;
            // The lookup uses AffiliateID exactly as held; when several rows come back, only the
            // first is used.
            AffiliatesDataTable dt = ta.GetData(affiliate.AffiliateID);
            if (dt != null && dt.Rows.Count > 0)
                row = (AffiliatesRow)dt.Rows[0];
            if (row == null)
            {
                // A deleted group with no row is skipped. DbAddUserGroup runs only for live
                // groups, and a return of 1 gates the audit record. An exception from the insert
                // is not caught here, so it ends the loop and leaves the remaining groups
                // untransferred.
                if (!affiliate.IsDeleted && DbAddUserGroup(affiliate) == 1)
                {
                    AuditTrail(auditTrailMgr, mAppContext, "User Group added: " + affiliate.AffiliateID,
                        QlmAuditTrailMgr.EAuditTrailIdentifier.Server_UserGroup_Added);
                }
            }
            else if (affiliate.IsDeleted)
            {
                // Deletes by the held AffiliateID. The group stays in mUserGroups with IsDeleted
                // set, so a later transfer finds no row and skips it.
                if (ta.DeleteAffiliate(affiliate.AffiliateID) == 1)
                {
                    AuditTrail(auditTrailMgr, mAppContext, "User Group removed: " + affiliate.AffiliateID,
                        QlmAuditTrailMgr.EAuditTrailIdentifier.Server_UserGroup_Removed);
                }
            }
            else
            {
                // The target ID is the trimmed NewAffiliateID when one is set, which lets the
                // update rename the stored row; otherwise the trimmed current ID is written back.
                string affiliateID = string.Empty;
                if (string.IsNullOrEmpty(affiliate.NewAffiliateID))
                    affiliateID = affiliate.AffiliateID.Trim();
                else
                    affiliateID = affiliate.NewAffiliateID.Trim();
                // DefaultMaintenancePlanDuration narrowed to int for the update call.
                int xmlNumKeysIssued = (int)affiliate.DefaultMaintenancePlanDuration;
                System.Text.StringBuilder auditTrailMessage = new System.Text.StringBuilder();
                // The update runs only when AreDifferent reports a change, so an unchanged group
                // costs no write and no audit entry; the StringBuilder it fills becomes the audit
                // message.
                if (AreDifferent(affiliate, row, auditTrailMessage))
                {
                    // Same argument layout as DbUpdateUserGroup, except that the target ID fills
                    // the two leading slots and the trimmed current ID the last one. Exceptions
                    // are not caught here. The in-memory AffiliateID and NewAffiliateID are left
                    // unchanged afterwards.
                    ta.UpdateAffiliateDefinition(affiliateID, affiliateID, (int)affiliate.NumActivationsIssued,
                            (int)affiliate.NumActivationsUsed, (int)affiliate.SeatsIssued,
                            affiliate.HostIdentifier, affiliate.EnforceSeatLimit, affiliate.EnforceSeatLimitRev,
                            affiliate.EnforceSeatLimitNetwork, affiliate.EnforceNavSeatLimit,
                            affiliate.EnforceWebSeatLimit, affiliate.AllowTools, affiliate.EnforceServiceSeatLimit,
                            affiliate.EnforceDailySeatLimit, (int)affiliate.ExpirationDays, affiliate.EnforceMachineSeatLimit,
                            (int)affiliate.LicAttempts, affiliate.EnforceDockerBuildSeatLimit, affiliate.EnforceAccessOptionLimit,
                            xmlNumKeysIssued, affiliate.ValidateLicense, affiliate.EnforceVfSeatLimit,
                            affiliate.TrackAllLicenseAttempts, affiliate.TrackLicenseErrors,
                            affiliate.TrackLicenseInvalid, affiliate.TrackLicenseExpired,
                            affiliate.VendorPortalUsername, affiliate.VendorPortalPassword,
                            (int)affiliate.Errors, (int)affiliate.InvalidErrors, (int)affiliate.InvalidIncrement,
                            (int)affiliate.InvalidPeriod, (int)affiliate.ErrorsIncrement, (int)affiliate.ErrorsPeriod,
                            affiliate.IncDailyForSingleUser, affiliate.EnforceQlmethodLimit, affiliate.EnforceProxyUsageLimit,
                            affiliate.NumKeysIssuedReset, (int)affiliate.RedistExpirationDays, affiliate.AccessOptions,
                            affiliate.EnableDockerImageLimit, affiliate.EnableInstalledNodeLimit,
                            affiliate.EnableTrackDockerImage, affiliate.EnableTrackInstalledNode,
                            affiliate.AffiliateID.Trim());
                    // Written whatever the update call returns; the message is the multi-line list
                    // of changes.
                    AuditTrail(auditTrailMgr, mAppContext, auditTrailMessage.ToString(), QlmAuditTrailMgr.EAuditTrailIdentifier.Server_UserGroup_Modified);
                }
            }
        }
    }

    #endregion

    #region AffiliateIDExistsInXml

    /// <summary>
    /// Exact, case-sensitive membership test against the in-memory list only; the database is not
    /// consulted.
    /// </summary>
    public bool AffiliateIDExistsInXml(string affiliateID)
    {
        return ((mUserGroups != null) && (FindAffiliateByID(affiliateID) != null));
    }

    #endregion
    #region GenerateAffiliateID

    /// <summary>
    /// Builds an ID from the current tick count and a counter: tick 123456 gives "123456.1", then
    /// "123456.2" if that ID is taken. The tick count is read again on each pass, so a retry may
    /// start a new prefix. Environment.TickCount turns negative after about 24.9 days of uptime,
    /// which gives IDs beginning with '-'. Uniqueness is checked against mUserGroups alone.
    /// </summary>
    public string GenerateAffiliateID()
    {
        int increment = 1;
        string affiliateID = "1";
        bool done = false;
        while (!done)
        {
            affiliateID = Convert.ToString(Environment.TickCount) + "." + Convert.ToString(increment);
            if (AffiliateIDExistsInXml(affiliateID))
                increment++;
            else
                done = true;
        }
        return affiliateID;
    }

    #endregion
    #region AddAffiliate

    /// <summary>
    /// Appends without checking for an existing ID; the group reaches the database only through a
    /// later TransferAffiliatesToDb.
    /// </summary>
    public void AddAffiliate(QlmUserGroup affiliate)
    {
        mUserGroups.Add(affiliate);
    }

    #endregion
    #region DeleteAffiliate

    /// <summary>
    /// Removes the first entry equal to the argument and does nothing if there is none. A removed
    /// group is no longer visited by TransferAffiliatesToDb, so its database row stays; setting
    /// IsDeleted is what makes the transfer delete the row.
    /// </summary>
    public void DeleteAffiliate(QlmUserGroup affiliate)
    {
        mUserGroups.Remove(affiliate);
    }

    #endregion

    #region UserGroups

    /// <summary>
    /// The live list, not a copy: adding to or removing from it changes what is saved and
    /// transferred.
    /// </summary>
    public List<QlmUserGroup> UserGroups => mUserGroups;

    #endregion
    #region EditableUserGroups

    /// <summary>
    /// Builds a new list on every read, holding active, non-deleted groups other than the reserved
    /// ID in the literal below, which is matched case-insensitively. The list is new, but the group
    /// objects are shared, so edits to them show in mUserGroups.
    /// </summary>
    public List<QlmUserGroup> EditableUserGroups
    {
        get
        {
            List<QlmUserGroup> editableList = new List<QlmUserGroup>();
            foreach (QlmUserGroup affiliate in mUserGroups)
            {
                // Database and DataSet loads always set IsActive true, so only groups loaded from
                // XML or added by a caller can be inactive.
                if (!affiliate.IsActive)
                    continue;
                if (affiliate.IsDeleted)
                    continue;
                if (string.Compare(affiliate.AffiliateID, "(zAllowToolsAffiliate)", true) == 0)
                    continue;
                editableList.Add(affiliate);
            }
            return editableList;
        }
    }

    #endregion
    #region LoadFromXmlContent

    /// <summary>
    /// Parses an XML string and replaces the list through LoadFromXmlDocument. Empty content
    /// returns false without logging; null content throws inside the try and is logged as error 25,
    /// as are parse errors.
    /// </summary>
    public bool LoadFromXmlContent(string xmlContent)
    {
        bool ok = false;
        try
        {
            if (xmlContent.Length == 0)
                return false;
            XmlDocument doc = new XmlDocument();
            // A null resolver stops XmlDocument from fetching external DTDs or entities that the
            // content refers to.
            doc.XmlResolver = null;
            doc.LoadXml(xmlContent);
            ok = LoadFromXmlDocument(doc);
        }
        catch (Exception e)
        {
            TelroNex.WriteException(e, "Error - LoadFromXmlContent", 25, "QlmUserGroupMgr");
        }
        return ok;
    }

    #endregion
    #region LoadFromXml

    /// <summary>
    /// Loads from a file instead of a string. A missing file returns false with no log entry; a
    /// file that exists but cannot be read or parsed is logged as error 30.
    /// </summary>
    public bool LoadFromXml(string filename)
    {
        bool ok = false;
        try
        {
            if (!File.Exists(filename))
                return false;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(filename);
            ok = LoadFromXmlDocument(doc);
        }
        catch (Exception e)
        {
            TelroNex.WriteException(e, "Error - LoadFromXml/File not found", 30, "QlmUserGroupMgr");
        }
        return ok;
    }

    #endregion
    #region LoadFromDb

    /// <summary>
    /// Appends a group for every Affiliates row without clearing the list, so calling it twice, or
    /// after an XML load, leaves duplicate groups. Returns true only when at least one row was
    /// read; an empty table logs event 80.
    /// </summary>
    public bool LoadFromDb()
    {
        bool ok = false;
        try
        {
            AffiliatesTableAdapter ta = new AffiliatesTableAdapter();
            if (mAppContext != null && !string.IsNullOrEmpty(mAppContext.SqlConnectionString))
                ta.Connection.ConnectionString = mAppContext.SqlConnectionString;
            AffiliatesDataTable dt = ta.GetData();
            // LoadUserGroup logs and swallows its own errors, so a row that fails to convert is
            // skipped and ok is still set.
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                    LoadUserGroup(dr);
                mLastUpdate = DateTime.Now;

                ok = true;
            }
            if (!ok)
                LogEvent("QlmUserGroupMgr", 80, QlmApp.EventType.Information, "QlmUserGroupMgr", "", "No rows were returned by AffiliatesTableAdapter");
        }
        catch (Exception e)
        {
            TelroNex.WriteException(e, classname + ".LoadFromDb", 70, "QlmUserGroupMgr");
        }
        return ok;
    }

    #endregion
    #region LoadFromDataSet

    /// <summary>
    /// Parses DataSet XML text and appends a group for each row of its first table, without
    /// clearing the list. ok becomes true, and mLastUpdate is set, even when the text yields no
    /// DataSet or no tables; only an exception returns false.
    /// </summary>
    public bool LoadFromDataSet(string dataset)
    {
        bool ok = false;
        try
        {
            DataSet ds = new DataSet();
            ds = QlmXmlUtils.LoadDataSetFromXml(dataset);
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                    LoadUserGroup(dr);
            }
            ok = true;

            mLastUpdate = DateTime.Now;
        }
        catch (Exception e)
        {
            // The full DataSet text is included in the error message.
            TelroNex.WriteException(e, "Error - LoadFromDataSet: " + dataset, 60, "QlmUserGroupMgr");
        }
        return ok;
    }

    #endregion
    #region LoadUserGroup

    /// <summary>
    /// Turns one row into an active group, appends it to mUserGroups and returns it. If anything
    /// throws, it returns null and appends nothing, because the Add comes last. Columns are looked
    /// up by the QlmUserGroup property names, not the Affiliates column names DbFindAffiliate
    /// reads; a missing column gives -1, false, an empty string or MinValue.
    /// </summary>
    private QlmUserGroup LoadUserGroup(DataRow dr)
    {
        QlmUserGroup affiliate = null;
        try
        {
            // GetProperty returns an empty string rather than null, so a row without AffiliateID
            // becomes a group with an empty ID.
            string affiliateID = GetProperty(dr, "AffiliateID").Trim();

            // GetIntProperty unboxes to int exactly, so a column typed long, decimal or string
            // makes the cast throw and gives -1: a long column holding 5 loads as -1. Booleans
            // stored as text likewise load as false.
            long xmlNumActivationsIssued = GetIntProperty(dr, "NumActivationsIssued");
            long xmlNumActivationsUsed = GetIntProperty(dr, "NumActivationsUsed");
            long xmlSeatsIssued = GetIntProperty(dr, "SeatsIssued");
            long xmlErrors = GetIntProperty(dr, "Errors");
            long xmlInvalidErrors = GetIntProperty(dr, "InvalidErrors");
            long xmlRedistExpirationDays = GetIntProperty(dr, "RedistExpirationDays");
            long xmlInvalidIncrement = GetIntProperty(dr, "InvalidIncrement");
            long xmlInvalidPeriod = GetIntProperty(dr, "InvalidPeriod");
            long xmlErrorsIncrement = GetIntProperty(dr, "ErrorsIncrement");
            long xmlErrorsPeriod = GetIntProperty(dr, "ErrorsPeriod");

            string xmlHostIdentifier = GetProperty(dr, "HostIdentifier");
            bool xmlEnforceSeatLimit = GetBooleanProperty(dr, "EnforceSeatLimit");
            bool xmlEnforceSeatLimitRev = GetBooleanProperty(dr, "EnforceSeatLimitRev");
            bool xmlEnforceSeatLimitNetwork = GetBooleanProperty(dr, "EnforceSeatLimitNetwork");
            bool xmlEnforceNavSeatLimit = GetBooleanProperty(dr, "EnforceNavSeatLimit");
            bool xmlEnforceVfSeatLimit = GetBooleanProperty(dr, "EnforceVfSeatLimit");
            bool xmlAllowTools = GetBooleanProperty(dr, "AllowTools");
            bool xmlEnforceServiceSeatLimit = GetBooleanProperty(dr, "EnforceServiceSeatLimit");
            bool xmlEnforceDailySeatLimit = GetBooleanProperty(dr, "EnforceDailySeatLimit");
            long xmlExpirationDays = GetIntProperty(dr, "ExpirationDays");
            bool xmlEnforceMachineSeatLimit = GetBooleanProperty(dr, "EnforceMachineSeatLimit");
            long xmlLicAttempts = GetIntProperty(dr, "LicAttempts");
            DateTime xmlNumKeysIssuedReset = GetDateTimeProperty(dr, "NumKeysIssuedReset");
            bool xmlEnforceAccessOptionLimit = GetBooleanProperty(dr, "EnforceAccessOptionLimit");
            // The NumKeysIssued column fills the slot that SaveToXml writes out from
            // DefaultMaintenancePlanDuration.
            long xmlNumKeysIssued = GetIntProperty(dr, "NumKeysIssued");
            bool xmlValidateLicense = GetBooleanProperty(dr, "ValidateLicense");
            bool xmlTrackAllLicenseAttempts = GetBooleanProperty(dr, "TrackAllLicenseAttempts");
            bool xmlEnforceWebSeatLimit = GetBooleanProperty(dr, "EnforceWebSeatLimit");
            bool xmlEnforceDockerBuildSeatLimit = GetBooleanProperty(dr, "EnforceDockerBuildSeatLimit");
            bool xmlTrackLicenseErrors = GetBooleanProperty(dr, "TrackLicenseErrors");
            bool xmlTrackLicenseInvalid = GetBooleanProperty(dr, "TrackLicenseInvalid");
            bool xmlTrackLicenseExpired = GetBooleanProperty(dr, "TrackLicenseExpired");
            bool xmlIncDailyForSingleUser = GetBooleanProperty(dr, "IncDailyForSingleUser");
            bool xmlEnforceQlmethodLimit = GetBooleanProperty(dr, "EnforceQlmethodLimit");
            bool xmlEnforceProxyUsageLimit = GetBooleanProperty(dr, "EnforceProxyUsageLimit");
            bool xmlEnableDockerImageLimit = GetBooleanProperty(dr, "EnableDockerImageLimit");
            bool xmlEnableInstalledNodeLimit = GetBooleanProperty(dr, "EnableInstalledNodeLimit");
            bool xmlEnableTrackDockerImage = GetBooleanProperty(dr, "EnableTrackDockerImage");
            bool xmlEnableTrackInstalledNode = GetBooleanProperty(dr, "EnableTrackInstalledNode");
            string xmlVendorPortalUsername = GetProperty(dr, "VendorPortalUsername");
            string xmlVendorPortalPassword = GetProperty(dr, "VendorPortalPassword");
            int xmlAccessOptions = GetIntProperty(dr, "AccessOptions");
            // SeatsUsed and the three QlmethodsPerSeat counters fall back to -1 here when absent,
            // whereas LoadFromXmlDocument gives them 0.
            long xmlSeatsUsed = GetIntProperty(dr, "SeatsUsed");
            long xmlQlmethodsPerSeat = GetIntProperty(dr, "QlmethodsPerSeat");
            long xmlQlmethodsPerSeatRev = GetIntProperty(dr, "QlmethodsPerSeatRev");
            long xmlQlmethodsPerSeatNav = GetIntProperty(dr, "QlmethodsPerSeatNav");

            // Same positional layout as the other two constructor calls, with affiliateID passed
            // as both ID and name.
            affiliate = new QlmUserGroup(mAppContext,
                affiliateID, affiliateID,
                xmlNumActivationsIssued,
                xmlNumActivationsUsed,
                xmlSeatsIssued,
                xmlSeatsUsed,
                xmlHostIdentifier,
                xmlEnforceSeatLimit,
                xmlEnforceSeatLimitRev,
                xmlEnforceSeatLimitNetwork,
                xmlEnforceNavSeatLimit,
                xmlEnforceVfSeatLimit,
                xmlEnforceWebSeatLimit,
                xmlAllowTools,
                xmlEnforceServiceSeatLimit,
                xmlEnforceDailySeatLimit,
                xmlExpirationDays,
                xmlEnforceMachineSeatLimit,
                xmlLicAttempts,
                xmlEnforceDockerBuildSeatLimit,
                xmlEnforceAccessOptionLimit,
                xmlNumKeysIssued,
                xmlValidateLicense,
                xmlTrackAllLicenseAttempts,
                xmlTrackLicenseErrors,
                xmlTrackLicenseInvalid,
                xmlTrackLicenseExpired,
                xmlVendorPortalUsername,
                xmlVendorPortalPassword,
                xmlErrors,
                xmlInvalidErrors,
                xmlInvalidIncrement,
                xmlInvalidPeriod,
                xmlErrorsIncrement,
                xmlErrorsPeriod,
                xmlIncDailyForSingleUser,
                xmlEnforceQlmethodLimit,
                xmlEnforceProxyUsageLimit,
                xmlNumKeysIssuedReset,
                xmlRedistExpirationDays,
                xmlAccessOptions,
                xmlQlmethodsPerSeat,
                xmlQlmethodsPerSeatRev,
                xmlQlmethodsPerSeatNav,
                xmlEnableDockerImageLimit,
                xmlEnableInstalledNodeLimit,
                xmlEnableTrackDockerImage,
                xmlEnableTrackInstalledNode);
            // Rows from the database or a DataSet carry no IsActive, IsDeleted or NewAffiliateID;
            // this sets the group active and leaves the other two unset.
            affiliate.IsActive = true;

            mUserGroups.Add(affiliate);
        }
        catch (Exception e)
        {
            TelroNex.WriteException(e, "Error - LoadUserGroup", 65, "QlmUserGroupMgr");
        }
        return affiliate;
    }

    #endregion
    #region LoadFromXmlDocument

    /// <summary>
    /// Clears the list and rebuilds it from every UserGroups/UserGroup element, a path taken from
    /// the document node, so the root element must be UserGroups. If any element throws, for
    /// example because a missing AffiliateID or AffiliateName attribute makes the indexer return
    /// null, the groups read so far stay in the list and the method returns false.
    /// </summary>
    public bool LoadFromXmlDocument(XmlDocument doc)
    {
        bool ok = false;
        try
        {
            mUserGroups.Clear();
            foreach (XmlNode node in doc.SelectNodes("UserGroups/UserGroup"))
            {
                string affiliateID = node.Attributes["AffiliateID"].Value;
                string affiliateName = node.Attributes["AffiliateName"].Value;
                // Optional attributes are read through IsXmlUtils with the fallback shown, so an
                // element lacking an attribute gets that value.
                string newAffiliateID = IsXmlUtils.GetStringAttribute(node, "NewAffiliateID", "");
                bool isDeleted = IsXmlUtils.GetBoolAttribute(node, "IsDeleted", false);
                long numActivationsIssued = IsXmlUtils.GetInt32Attribute(node, "NumActivationsIssued", -1);
                long numActivationsUsed = IsXmlUtils.GetInt32Attribute(node, "NumActivationsUsed", -1);
                // SeatsIssued and ExpirationDays fall back to 1000 and NumKeysIssued to 365; most
                // other numbers fall back to -1 and the usage counters to 0.
                long seatsIssued = IsXmlUtils.GetInt32Attribute(node, "SeatsIssued", 1000);
                long errors = IsXmlUtils.GetInt32Attribute(node, "Errors", -1);
                long invalidErrors = IsXmlUtils.GetInt32Attribute(node, "InvalidErrors", -1);
                long redistExpirationDays = IsXmlUtils.GetInt32Attribute(node, "RedistExpirationDays", -1);
                long invalidIncrement = IsXmlUtils.GetInt32Attribute(node, "InvalidIncrement", -1);
                long invalidPeriod = IsXmlUtils.GetInt32Attribute(node, "InvalidPeriod", -1);
                long errorsIncrement = IsXmlUtils.GetInt32Attribute(node, "ErrorsIncrement", -1);
                long errorsPeriod = IsXmlUtils.GetInt32Attribute(node, "ErrorsPeriod", -1);
                long seatsUsed = IsXmlUtils.GetInt32Attribute(node, "SeatsUsed", 0);
                long qlmethodsPerSeat = IsXmlUtils.GetInt32Attribute(node, "QlmethodsPerSeat", 0);
                long qlmethodsPerSeatRev = IsXmlUtils.GetInt32Attribute(node, "QlmethodsPerSeatRev", 0);
                long qlmethodsPerSeatNav = IsXmlUtils.GetInt32Attribute(node, "QlmethodsPerSeatNav", 0);
                // A missing IsActive means active and a missing IsDeleted means not deleted, so a
                // bare element loads as a live group.
                bool isActive = IsXmlUtils.GetBoolAttribute(node, "IsActive", true);
                string hostIdentifier = IsXmlUtils.GetStringAttribute(node, "HostIdentifier", string.Empty);
                bool enforceSeatLimit = IsXmlUtils.GetBoolAttribute(node, "EnforceSeatLimit", true);
                bool enforceSeatLimitRev = IsXmlUtils.GetBoolAttribute(node, "EnforceSeatLimitRev", true);
                bool enforceSeatLimitNetwork = IsXmlUtils.GetBoolAttribute(node, "EnforceSeatLimitNetwork", true);
                bool enforceNavSeatLimit = IsXmlUtils.GetBoolAttribute(node, "EnforceNavSeatLimit", true);
                bool enforceVfSeatLimit = IsXmlUtils.GetBoolAttribute(node, "EnforceVfSeatLimit", true);
                bool enforceWebSeatLimit = IsXmlUtils.GetBoolAttribute(node, "EnforceWebSeatLimit", true);
                bool allowTools = IsXmlUtils.GetBoolAttribute(node, "AllowTools", true);
                bool enforceServiceSeatLimit = IsXmlUtils.GetBoolAttribute(node, "EnforceServiceSeatLimit", true);
                bool enforceDailySeatLimit = IsXmlUtils.GetBoolAttribute(node, "EnforceDailySeatLimit", true);
                long expirationDays = IsXmlUtils.GetInt32Attribute(node, "ExpirationDays", 1000);
                long licAttempts = IsXmlUtils.GetInt32Attribute(node, "LicAttempts", -1);
                bool enforceDockerBuildSeatLimit = IsXmlUtils.GetBoolAttribute(node, "EnforceDockerBuildSeatLimit", true);
                bool enforceAccessOptionLimit = IsXmlUtils.GetBoolAttribute(node, "EnforceAccessOptionLimit", true);
                long numKeysIssued = IsXmlUtils.GetInt32Attribute(node, "NumKeysIssued", 365);
                bool validateLicense = IsXmlUtils.GetBoolAttribute(node, "ValidateLicense", true);
                bool trackAllLicenseAttempts = IsXmlUtils.GetBoolAttribute(node, "TrackAllLicenseAttempts", false);
                bool trackLicenseErrors = IsXmlUtils.GetBoolAttribute(node, "TrackLicenseErrors", false);
                bool enforceMachineSeatLimit = IsXmlUtils.GetBoolAttribute(node, "EnforceMachineSeatLimit", true);
                bool trackLicenseExpired = IsXmlUtils.GetBoolAttribute(node, "TrackLicenseExpired", true);
                bool incDailyForSingleUser = IsXmlUtils.GetBoolAttribute(node, "IncDailyForSingleUser", true);
                bool enforceQlmethodLimit = IsXmlUtils.GetBoolAttribute(node, "EnforceQlmethodLimit", true);
                bool enforceProxyUsageLimit = IsXmlUtils.GetBoolAttribute(node, "EnforceProxyUsageLimit", true);
                bool enableDockerImageLimit = IsXmlUtils.GetBoolAttribute(node, "EnableDockerImageLimit", false);
                bool enableInstalledNodeLimit = IsXmlUtils.GetBoolAttribute(node, "EnableInstalledNodeLimit", false);
                bool enableTrackDockerImage = IsXmlUtils.GetBoolAttribute(node, "EnableTrackDockerImage", false);
                bool enableTrackInstalledNode = IsXmlUtils.GetBoolAttribute(node, "EnableTrackInstalledNode", false);
                string vendorPortalUsername = IsXmlUtils.GetStringAttribute(node, "VendorPortalUsername", string.Empty);
                string vendorPortalPassword = IsXmlUtils.GetStringAttribute(node, "VendorPortalPassword", string.Empty);
                bool trackLicenseInvalid = IsXmlUtils.GetBoolAttribute(node, "TrackLicenseInvalid", false);

                // NumKeysIssuedReset must match dateFormat exactly; missing, empty or differently
                // formatted text leaves DateTime.MinValue and is not logged.
                DateTime numKeysIssuedReset = DateTime.MinValue;
                string numKeysIssuedResetText = IsXmlUtils.GetStringAttribute(node, "NumKeysIssuedReset", "");
                if (!string.IsNullOrEmpty(numKeysIssuedResetText))
                {
                    try
                    {
                        numKeysIssuedReset = DateTime.ParseExact(numKeysIssuedResetText, dateFormat, CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                    }
                }
                int accessOptions = IsXmlUtils.GetInt32Attribute(node, "AccessOptions", -1);

                QlmUserGroup affiliate = new QlmUserGroup(mAppContext, affiliateID, affiliateName,
                    numActivationsIssued, numActivationsUsed, seatsIssued, seatsUsed, hostIdentifier,
                    enforceSeatLimit, enforceSeatLimitRev, enforceSeatLimitNetwork, enforceNavSeatLimit,
                    enforceVfSeatLimit, enforceWebSeatLimit, allowTools, enforceServiceSeatLimit,
                    enforceDailySeatLimit, expirationDays, enforceMachineSeatLimit, licAttempts,
                    enforceDockerBuildSeatLimit, enforceAccessOptionLimit, numKeysIssued, validateLicense,
                    trackAllLicenseAttempts, trackLicenseErrors, trackLicenseInvalid, trackLicenseExpired,
                    vendorPortalUsername, vendorPortalPassword,
                    errors, invalidErrors, invalidIncrement, invalidPeriod, errorsIncrement, errorsPeriod,
                    incDailyForSingleUser, enforceQlmethodLimit, enforceProxyUsageLimit,
                    numKeysIssuedReset, redistExpirationDays, accessOptions,
                    qlmethodsPerSeat, qlmethodsPerSeatRev, qlmethodsPerSeatNav,
                    enableDockerImageLimit, enableInstalledNodeLimit, enableTrackDockerImage, enableTrackInstalledNode);
                // Set after construction because the constructor call passes none of the three;
                // SaveToXml writes them back out.
                affiliate.NewAffiliateID = newAffiliateID;
                affiliate.IsActive = isActive;
                affiliate.IsDeleted = isDeleted;
                mUserGroups.Add(affiliate);
            }
            // Reached only after every element has loaded; mLastUpdate then records the load time.
            ok = true;
            mLastUpdate = DateTime.Now;
        }
        catch (Exception e)
        {
            TelroNex.WriteException(e, "Error - LoadFromXmlDocument", 35, "QlmUserGroupMgr");
        }
        return ok;
    }

    #endregion
    #region SaveToXml

    /// <summary>
    /// Writes the whole list, deleted and inactive groups included, so that the next load can apply
    /// them. NewAffiliateID is written only
    /// when set, so an unchanged group reads back with an empty one. Any exception is traced,
    /// returns false, and can leave a partly written file.
    /// </summary>
    public bool SaveToXml(string filename)
    {
        bool ok = false;
        try
        {
            using XmlTextWriter writer = new XmlTextWriter(filename, Encoding.UTF8);
            // Constructing the XmlTextWriter with a file name creates or truncates the file
            // immediately, so the previous content is gone even if writing fails later.
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteStartElement("UserGroups");
            foreach (QlmUserGroup affiliate in mUserGroups)
            {
                writer.WriteStartElement("UserGroup");
                writer.WriteAttributeString("AffiliateID", affiliate.AffiliateID);
                writer.WriteAttributeString("AffiliateName", affiliate.AffiliateName);
                if (!string.IsNullOrEmpty(affiliate.NewAffiliateID))
                    writer.WriteAttributeString("NewAffiliateID", affiliate.NewAffiliateID);
                // Booleans are written with bool.ToString, giving "True" or "False".
                writer.WriteAttributeString("IsDeleted", affiliate.IsDeleted.ToString());

                writer.WriteAttributeString("NumActivationsIssued", affiliate.NumActivationsIssued.ToString());
                writer.WriteAttributeString("NumActivationsUsed", affiliate.NumActivationsUsed.ToString());
                writer.WriteAttributeString("SeatsIssued", affiliate.SeatsIssued.ToString());
                writer.WriteAttributeString("Errors", affiliate.Errors.ToString());
                writer.WriteAttributeString("InvalidErrors", affiliate.InvalidErrors.ToString());
                writer.WriteAttributeString("RedistExpirationDays", affiliate.RedistExpirationDays.ToString());
                writer.WriteAttributeString("InvalidIncrement", affiliate.InvalidIncrement.ToString());
                writer.WriteAttributeString("InvalidPeriod", affiliate.InvalidPeriod.ToString());
                writer.WriteAttributeString("ErrorsIncrement", affiliate.ErrorsIncrement.ToString());
                writer.WriteAttributeString("ErrorsPeriod", affiliate.ErrorsPeriod.ToString());
                writer.WriteAttributeString("SeatsUsed", affiliate.SeatsUsed.ToString());
                writer.WriteAttributeString("IsActive", affiliate.IsActive.ToString());
                writer.WriteAttributeString("HostIdentifier", affiliate.HostIdentifier);
                writer.WriteAttributeString("EnforceSeatLimit", affiliate.EnforceSeatLimit.ToString());
                writer.WriteAttributeString("EnforceSeatLimitRev", affiliate.EnforceSeatLimitRev.ToString());
                writer.WriteAttributeString("EnforceSeatLimitNetwork", affiliate.EnforceSeatLimitNetwork.ToString());
                writer.WriteAttributeString("EnforceNavSeatLimit", affiliate.EnforceNavSeatLimit.ToString());
                writer.WriteAttributeString("EnforceWebSeatLimit", affiliate.EnforceWebSeatLimit.ToString());
                writer.WriteAttributeString("EnforceVfSeatLimit", affiliate.EnforceVfSeatLimit.ToString());
                writer.WriteAttributeString("AllowTools", affiliate.AllowTools.ToString());
                writer.WriteAttributeString("EnforceServiceSeatLimit", affiliate.EnforceServiceSeatLimit.ToString());
                writer.WriteAttributeString("EnforceDailySeatLimit", affiliate.EnforceDailySeatLimit.ToString());
                writer.WriteAttributeString("ExpirationDays", affiliate.ExpirationDays.ToString());
                writer.WriteAttributeString("EnforceMachineSeatLimit", affiliate.EnforceMachineSeatLimit.ToString());
                writer.WriteAttributeString("LicAttempts", affiliate.LicAttempts.ToString());
                // Written in dateFormat with the invariant culture, the exact form
                // LoadFromXmlDocument parses; a MinValue date is written too and reads back as
                // MinValue.
                writer.WriteAttributeString("NumKeysIssuedReset", affiliate.NumKeysIssuedReset.ToString(dateFormat, CultureInfo.InvariantCulture));
                writer.WriteAttributeString("EnforceDockerBuildSeatLimit", affiliate.EnforceDockerBuildSeatLimit.ToString());
                writer.WriteAttributeString("EnforceAccessOptionLimit", affiliate.EnforceAccessOptionLimit.ToString());
                // DefaultMaintenancePlanDuration is stored under the attribute name NumKeysIssued,
                // which LoadFromXmlDocument reads back into the same constructor slot.
                writer.WriteAttributeString("NumKeysIssued", affiliate.DefaultMaintenancePlanDuration.ToString());
                writer.WriteAttributeString("ValidateLicense", affiliate.ValidateLicense.ToString());
                writer.WriteAttributeString("TrackAllLicenseAttempts", affiliate.TrackAllLicenseAttempts.ToString());
                writer.WriteAttributeString("TrackLicenseErrors", affiliate.TrackLicenseErrors.ToString());
                writer.WriteAttributeString("TrackLicenseInvalid", affiliate.TrackLicenseInvalid.ToString());
                writer.WriteAttributeString("TrackLicenseExpired", affiliate.TrackLicenseExpired.ToString());
                writer.WriteAttributeString("IncDailyForSingleUser", affiliate.IncDailyForSingleUser.ToString());
                writer.WriteAttributeString("EnforceQlmethodLimit", affiliate.EnforceQlmethodLimit.ToString());
                writer.WriteAttributeString("EnforceProxyUsageLimit", affiliate.EnforceProxyUsageLimit.ToString());
                writer.WriteAttributeString("EnableDockerImageLimit", affiliate.EnableDockerImageLimit.ToString());
                writer.WriteAttributeString("EnableInstalledNodeLimit", affiliate.EnableInstalledNodeLimit.ToString());
                // Both vendor portal strings are written as held, the password included.
                writer.WriteAttributeString("VendorPortalUsername", affiliate.VendorPortalUsername);
                writer.WriteAttributeString("VendorPortalPassword", affiliate.VendorPortalPassword);
                writer.WriteAttributeString("AccessOptions", affiliate.AccessOptions.ToString());
                writer.WriteAttributeString("QlmethodsPerSeat", affiliate.QlmethodsPerSeat.ToString());
                writer.WriteAttributeString("QlmethodsPerSeatRev", affiliate.QlmethodsPerSeatRev.ToString());
                writer.WriteAttributeString("QlmethodsPerSeatNav", affiliate.QlmethodsPerSeatNav.ToString());
                writer.WriteAttributeString("EnableTrackDockerImage", affiliate.EnableTrackDockerImage.ToString());
                writer.WriteAttributeString("EnableTrackInstalledNode", affiliate.EnableTrackInstalledNode.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();

            ok = true;
        }
        catch (Exception e)
        {
            TelroNex.WriteException(e, "Error - SaveToXml - Filename: " + filename, 10, "QlmUserGroupMgr");
        }
        return ok;
    }

    #endregion
    #region SaveToXml(dataSet)

    /// <summary>
    /// Converts DataSet XML text straight into the user-group file format without touching
    /// mUserGroups. Each row of the first table becomes one element. A null DataSet or one with no
    /// tables still writes an empty UserGroups root and returns true; only an exception returns
    /// false.
    /// </summary>
    public bool SaveToXml(string filename, string dataSet)
    {
        bool ok = false;
        try
        {
            using XmlTextWriter writer = new XmlTextWriter(filename, Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            writer.WriteStartElement("UserGroups");
            DataSet ds = new DataSet();
            ds = QlmXmlUtils.LoadDataSetFromXml(dataSet);
            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    writer.WriteStartElement(@"UserGroup");
                    // AffiliateName repeats the ID, and no IsDeleted, IsActive or NewAffiliateID
                    // attribute is written, so reading the file back gives active, undeleted
                    // groups with no pending rename.
                    writer.WriteAttributeString("AffiliateID", GetProperty(dr, "AffiliateID").Trim());
                    writer.WriteAttributeString("AffiliateName", GetProperty(dr, "AffiliateID").Trim());
                    // Values are the column text from GetProperty: a missing or null column
                    // becomes an empty attribute, and numbers are formatted with the current
                    // culture.
                    writer.WriteAttributeString("NumActivationsIssued", GetProperty(dr, "NumActivationsIssued"));
                    writer.WriteAttributeString("NumActivationsUsed", GetProperty(dr, "NumActivationsUsed"));
                    writer.WriteAttributeString("SeatsIssued", GetProperty(dr, "SeatsIssued"));
                    writer.WriteAttributeString("SeatsUsed", GetProperty(dr, "SeatsUsed"));
                    writer.WriteAttributeString("HostIdentifier", GetProperty(dr, "HostIdentifier"));
                    writer.WriteAttributeString("EnforceSeatLimit", GetProperty(dr, "EnforceSeatLimit"));
                    writer.WriteAttributeString("EnforceSeatLimitRev", GetProperty(dr, "EnforceSeatLimitRev"));
                    writer.WriteAttributeString("EnforceSeatLimitNetwork", GetProperty(dr, "EnforceSeatLimitNetwork"));
                    writer.WriteAttributeString("EnforceNavSeatLimit", GetProperty(dr, "EnforceNavSeatLimit"));
                    writer.WriteAttributeString("EnforceVfSeatLimit", GetProperty(dr, "EnforceVfSeatLimit"));
                    writer.WriteAttributeString("EnforceWebSeatLimit", GetProperty(dr, "EnforceWebSeatLimit"));
                    writer.WriteAttributeString("AllowTools", GetProperty(dr, "AllowTools"));
                    writer.WriteAttributeString("EnforceServiceSeatLimit", GetProperty(dr, "EnforceServiceSeatLimit"));
                    writer.WriteAttributeString("EnforceDailySeatLimit", GetProperty(dr, "EnforceDailySeatLimit"));
                    writer.WriteAttributeString("ExpirationDays", GetProperty(dr, "ExpirationDays"));
                    // Formatted with the current culture rather than the invariant culture
                    // SaveToXml uses; a missing column writes MinValue in this format.
                    writer.WriteAttributeString("NumKeysIssuedReset", GetDateTimeProperty(dr, "NumKeysIssuedReset").ToString(dateFormat));
                    writer.WriteAttributeString("EnforceMachineSeatLimit", GetProperty(dr, "EnforceMachineSeatLimit"));
                    writer.WriteAttributeString("LicAttempts", GetProperty(dr, "LicAttempts"));
                    writer.WriteAttributeString("EnforceDockerBuildSeatLimit", GetProperty(dr, "EnforceDockerBuildSeatLimit"));
                    writer.WriteAttributeString("EnforceAccessOptionLimit", GetProperty(dr, "EnforceAccessOptionLimit"));
                    writer.WriteAttributeString("NumKeysIssued", GetProperty(dr, "NumKeysIssued"));
                    writer.WriteAttributeString("ValidateLicense", GetProperty(dr, "ValidateLicense"));
                    writer.WriteAttributeString("TrackAllLicenseAttempts", GetProperty(dr, "TrackAllLicenseAttempts"));
                    writer.WriteAttributeString("TrackLicenseErrors", GetProperty(dr, "TrackLicenseErrors"));
                    writer.WriteAttributeString("TrackLicenseInvalid", GetProperty(dr, "TrackLicenseInvalid"));
                    writer.WriteAttributeString("TrackLicenseExpired", GetProperty(dr, "TrackLicenseExpired"));
                    writer.WriteAttributeString("VendorPortalUsername", GetProperty(dr, "VendorPortalUsername"));
                    writer.WriteAttributeString("VendorPortalPassword", GetProperty(dr, "VendorPortalPassword"));
                    writer.WriteAttributeString("Errors", GetProperty(dr, "Errors"));
                    writer.WriteAttributeString("InvalidErrors", GetProperty(dr, "InvalidErrors"));
                    writer.WriteAttributeString("InvalidIncrement", GetProperty(dr, "InvalidIncrement"));
                    writer.WriteAttributeString("InvalidPeriod", GetProperty(dr, "InvalidPeriod"));
                    writer.WriteAttributeString("ErrorsIncrement", GetProperty(dr, "ErrorsIncrement"));
                    writer.WriteAttributeString("ErrorsPeriod", GetProperty(dr, "ErrorsPeriod"));
                    writer.WriteAttributeString("IncDailyForSingleUser", GetProperty(dr, "IncDailyForSingleUser"));
                    writer.WriteAttributeString("EnforceQlmethodLimit", GetProperty(dr, "EnforceQlmethodLimit"));
                    writer.WriteAttributeString("EnforceProxyUsageLimit", GetProperty(dr, "EnforceProxyUsageLimit"));
                    writer.WriteAttributeString("RedistExpirationDays", GetProperty(dr, "RedistExpirationDays"));
                    writer.WriteAttributeString("AccessOptions", GetProperty(dr, "AccessOptions"));
                    writer.WriteAttributeString("QlmethodsPerSeat", GetProperty(dr, "QlmethodsPerSeat"));
                    writer.WriteAttributeString("QlmethodsPerSeatRev", GetProperty(dr, "QlmethodsPerSeatRev"));
                    writer.WriteAttributeString("QlmethodsPerSeatNav", GetProperty(dr, "QlmethodsPerSeatNav"));
                    writer.WriteAttributeString("EnableDockerImageLimit", GetProperty(dr, "EnableDockerImageLimit"));
                    writer.WriteAttributeString("EnableInstalledNodeLimit", GetProperty(dr, "EnableInstalledNodeLimit"));
                    writer.WriteAttributeString("EnableTrackDockerImage", GetProperty(dr, "EnableTrackDockerImage"));
                    writer.WriteAttributeString("EnableTrackInstalledNode", GetProperty(dr, "EnableTrackInstalledNode"));
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();

            ok = true;
        }
        catch (Exception e)
        {
            TelroNex.WriteException(e, "Error - SaveToXml - Filename: " + filename, 40, "QlmUserGroupMgr");
        }
        return ok;
    }

    #endregion
    #region GetProperty

    /// <summary>
    /// Returns the column value as text, or an empty string when the column is missing or null. It
    /// never throws.
    /// </summary>
    /// <summary>
    /// The value of an Affiliates column of a stored row, converted to the type of whenNull; whenNull when the
    /// column is null or not in the row (the typed row declares only the key counters).
    /// </summary>
    private static T ColumnOr<T>(DataRow row, string column, T whenNull)
    {
        // Checks membership before IsNull, because DataRow.IsNull throws for a column name the
        // table does not have.
        if (!row.Table.Columns.Contains(column) || row.IsNull(column))
            return whenNull;
        // T is inferred from the fallback, so -1 and 365 select int. A value that does not fit,
        // such as a bigint above int.MaxValue read with an int fallback, throws OverflowException,
        // and other unconvertible values throw too; nothing here catches them.
        return (T)Convert.ChangeType(row[column], typeof(T), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Convert.ToString formats numbers and dates with the current culture. Used for the row ID in
    /// LoadUserGroup and for every attribute written by the DataSet overload of SaveToXml.
    /// </summary>
    private string GetProperty(DataRow dr, string property)
    {
        try
        {
            DataColumnCollection columns = dr.Table.Columns;
            if (columns.Contains(property) && !dr.IsNull(property))
                return Convert.ToString(dr[property]);
            return string.Empty;
        }
        catch
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Unboxes to long exactly, so only a column of type long yields its value. An int-typed column
    /// throws inside the try and gives -1, the same result as a missing or null column, so a stored
    /// -1 cannot be told apart.
    /// </summary>
    private long GetLongProperty(DataRow dr, string property)
    {
        try
        {
            DataColumnCollection columns = dr.Table.Columns;
            if (columns.Contains(property) && !dr.IsNull(property))
                return (long)dr[property];
        }
        catch
        {
            return -1;
        }
        return -1;
    }

    /// <summary>
    /// Same pattern for int: only an Int32 column returns its value; long, decimal or string
    /// columns give -1.
    /// </summary>
    private int GetIntProperty(DataRow dr, string property)
    {
        try
        {
            DataColumnCollection columns = dr.Table.Columns;
            if (columns.Contains(property) && !dr.IsNull(property))
                return (int)dr[property];
        }
        catch
        {
            return -1;
        }
        return -1;
    }

    /// <summary>
    /// Missing, null or non-DateTime columns give DateTime.MinValue, the same value
    /// LoadFromXmlDocument uses for an absent reset date.
    /// </summary>
    private DateTime GetDateTimeProperty(DataRow dr, string property)
    {
        try
        {
            DataColumnCollection columns = dr.Table.Columns;
            if (columns.Contains(property) && !dr.IsNull(property))
                return (DateTime)dr[property];
        }
        catch
        {
            return DateTime.MinValue;
        }
        return DateTime.MinValue;
    }

    /// <summary>
    /// Only a Boolean column returns its value; a missing, null or differently typed column gives
    /// false, so a flag stored as text or as an integer reads as off.
    /// </summary>
    private bool GetBooleanProperty(DataRow dr, string property)
    {
        try
        {
            DataColumnCollection columns = dr.Table.Columns;
            if (columns.Contains(property) && !dr.IsNull(property))
                return (bool)dr[property];
        }
        catch
        {
            return false;
        }
        return false;
    }

    #endregion

    #region FindAffiliate by ID

    /// <summary>
    /// Trims the argument but not the stored IDs and compares case-insensitively: " abc " finds
    /// "ABC" but not " ABC". A null argument throws from Trim.
    /// </summary>
    public QlmUserGroup FindAffiliate(string affiliateID)
    {
        affiliateID = affiliateID.Trim();
        foreach (QlmUserGroup affiliate in mUserGroups)
        {
            if (string.Compare(affiliateID, affiliate.AffiliateID, true) == 0)
                return affiliate;
        }
        return null;
    }

    #endregion
    #region FindAffiliateByID

    /// <summary>
    /// Exact, case-sensitive match without trimming; the first match wins, and null matches a group
    /// whose ID is null.
    /// </summary>
    public QlmUserGroup FindAffiliateByID(string affiliateID)
    {
        foreach (QlmUserGroup affiliate in mUserGroups)
        {
            if (affiliate.AffiliateID == affiliateID)
            {
                return affiliate;
            }
        }
        return null;
    }

    #endregion

    /// <summary>
    /// True when no group has a VendorPortalUsername, including when the list is empty; that is the
    /// property DbFindAffiliate fills from the Searches column.
    /// </summary>
    public bool AreAllSearchesEmpty()
    {
        foreach (QlmUserGroup userGroup in mUserGroups)
        {
            if (!String.IsNullOrEmpty(userGroup.VendorPortalUsername))
            {
                return false;
            }
        }

        return true;
    }

    #region LogEvent

    /// <summary>
    /// Writes one event-log row only when every bit of the type's value is set in loggingLevel.
    /// With loggingLevel 3, a type whose value is 2 is logged (3 &amp; 2 == 2) and one whose value
    /// is 4 is not (3 &amp; 4 == 0). Any failure, a null details string included, is swallowed, so
    /// logging never interrupts the caller.
    /// </summary>
    public void LogEvent(string source, int eventID, QlmApp.EventType type,
    string category, string user, string details)
    {
        QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter ta = default;
        try
        {
            int level = (int)type;
            if (((loggingLevel & level) == level))
            {
                ta = new QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter();
                if (mAppContext != null)
                {
                    if (!string.IsNullOrEmpty(mAppContext.SqlConnectionString))
                        ta.Connection.ConnectionString = mAppContext.SqlConnectionString;
                }
                // GetDefaultUser returns an empty string, so an empty user is stored as empty.
                if (string.IsNullOrEmpty(user))
                    user = GetDefaultUser();
                // The type is stored as a short, the details are trimmed and the timestamp is
                // local time.
                ta.Insert(source, eventID, (short)type, DateTime.Now, category, user, details.Trim());
            }
        }
        catch { }
    }

    #endregion
    #region LogEvent

    /// <summary>
    /// Static variant for callers without an instance. The connection string is always assigned,
    /// even when empty, instead of being kept as in the instance overload, and filtering uses the
    /// static loggingLevel set by the most recent constructor.
    /// </summary>
    public static void LogEvent(string sqlConnectionString, string source, int eventID, QlmApp.EventType type,
    string category, string user, string details)
    {
        try
        {
            int level = (int)type;
            if (((loggingLevel & level) == level))
            {
                QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter ta = new QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter();
                ta.Connection.ConnectionString = sqlConnectionString;
                if (string.IsNullOrEmpty(user))
                    user = GetDefaultUser();
                ta.Insert(source, eventID, (short)type, DateTime.Now, category, user, details.Trim());
            }
        }
        catch { }
    }

    #endregion
    #region GetDefaultUser

    private static string GetDefaultUser()
    {
        return string.Empty;
    }

    #endregion
    #region AuditTrail

    /// <summary>
    /// Records an audit entry with the enum's integer value as code and its name with underscores
    /// turned into dots as reason, so Server_UserGroup_Added becomes "Server.UserGroup.Added". The
    /// user comes from GetCallingUser with the given context. Any exception, a null auditTrailMgr
    /// included, is swallowed, so a failed audit never stops TransferAffiliatesToDb.
    /// </summary>
    private void AuditTrail(QlmAuditTrailMgr auditTrailMgr, QlmServerHelper.QlmContext qlmContext,
    string message, QlmAuditTrailMgr.EAuditTrailIdentifier id)
    {
        try
        {
            string reason = id.ToString().Replace('_', '.');
            auditTrailMgr.AddAuditTrailRecord((int)id, reason, message, QlmServerHelper.QlmContext.GetCallingUser(qlmContext));
        }
        catch (Exception)
        {
        }
    }
    #endregion
}

#endregion
