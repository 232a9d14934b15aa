/*
 * Holds one user group's key quotas, issued-key counters and permission flags, and reads and
 * updates its key counts in the database through typed table adapters. The constructors copy
 * values into fields and take the connection string from a context. Each data method then opens
 * its own adapter on that string. AddLicenseKey and ReleaseLicense read per-computer counts
 * through GetAffilateData and then write them back. CanGenerateKeys and UpdateNumberOfIssuedKeys
 * read the group-wide counts through GetTotalNumberOfIssuedKeys. A quota of -1 turns off every
 * limit these methods check. The alias properties near the end have no storage of their own; each
 * forwards to one of the main properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using System.Text;
using System.Windows.Forms;

using static QlmServerUtils.QlmApp;
using QlmSvcLib;
using QlmSvcLib.AffiliateKeysDsTableAdapters;
using QlmSvcLib.AffiliatesDsTableAdapters;
using QlmSvcLib.LicenseInfoDsTableAdapters;
using QlmLicenseLib;

namespace QlmServerUtils
{
  #region Public
  /// <summary>
  /// XmlSerializer writes every public read-write property. That includes each alias property, so a
  /// shared value appears under two or three element names. ConnectionString has no getter, and
  /// qlmContext is a private field, so neither is written.
  /// </summary>
  [Serializable]
  [XmlRootAttribute("QlmUserGroup")]
  // Means user group if using multiple licenses
  public class QlmUserGroup : IComparable<QlmUserGroup>, IComparable
  {
    const string THIS_MODULE = "QlmUserGroup";

    #region CompareTo

    /// <summary>
    /// Orders groups by the stored affiliateID field, and a null ID sorts first. Examples: "B"
    /// against null gives 1, null against "B" gives -1, and two nulls give 0. A null other always
    /// gives 1.
    /// </summary>
    public int CompareTo(QlmUserGroup other)
    {
      if (other == null)
        return 1;

      // "Other" may not be set. In this case just compare the against each other
      if (affiliateID == null)
      {
        // Both IDs are unset, so the groups count as equal instead of falling through to the
        // one-sided checks below.
        if (other.affiliateID == null)
          return 0;
      }
      if (affiliateID == null)
        return -1;
      if (other.affiliateID == null)
        return 1;

      // string.CompareTo is culture-aware and case-sensitive, so "abc" and "ABC" do not compare
      // equal here. The static Compare method below does treat them as equal.
      return this.affiliateID.CompareTo(other.affiliateID);
    }
    #endregion

    #region IComparable Members

    /// <summary>
    /// The `as` cast turns null, and any object that is not a QlmUserGroup, into null, so such
    /// arguments sort before this group (result 1).
    /// </summary>
    public int CompareTo(object obj)
    {
      return this.CompareTo(obj as QlmUserGroup);
    }
    #endregion

    #region Properties

    #region Selected

    /// <summary>
    /// Held only in memory; none of the data methods in this class read or store it.
    /// </summary>
    bool selected = false;
    public bool Selected
    {
      get
      {
        return this.selected;
      }

      set
      {
        this.selected = value;
      }
    }
    #endregion

    #region AffiliateID

    string affiliateID;
    public string AffiliateID
    {
      get
      {
        // An unset ID reads as an empty string, so callers such as the table-adapter queries never
        // receive null from this getter.
        if (this.affiliateID == null)
          return String.Empty;
        return this.affiliateID.Trim();
      }

      set
      {
        // Trim() needs a non-null value; to clear the ID, assign an empty string.
        this.affiliateID = value.Trim();
      }
    }
    #endregion

    #region AffiliateNewID

    /// <summary>
    /// Held only in memory and reached through NewAffiliateID as well; no data method here reads
    /// it.
    /// </summary>
    string affiliateNewID;
    public string AffiliateNewID
    {
      get
      {
        // Same pattern as AffiliateID: an unset value reads as empty, and a set value is returned
        // trimmed.
        if (this.affiliateNewID == null)
          return String.Empty;
        return this.affiliateNewID.Trim();
      }

      set
      {
        this.affiliateNewID = value.Trim();
      }
    }
    #endregion

    #region Deleted

    /// <summary>
    /// In-memory flag, also reached through IsDeleted; no method here acts on it.
    /// </summary>
    bool deleted = false;
    public bool Deleted
    {
      get
      {
        return this.deleted;
      }

      set
      {
        this.deleted = value;
      }
    }
    #endregion

    #region Name

    /// <summary>
    /// Backs AffiliateName. The setter trims, so null cannot be assigned, and an unset name reads
    /// as empty.
    /// </summary>
    string name;
    public string AffiliateName
    {
      get
      {
        if (this.name == null)
          return String.Empty;
        return this.name.Trim();
      }

      set
      {
        this.name = value.Trim();
      }
    }
    #endregion

    #region MaxEvalKeysPerComputerID

    /// <summary>
    /// Per-computer trial limit. AddLicenseKey and CanGenerateEvalKeys skip the check when it is
    /// -1.
    /// </summary>
    long maxEvalKeysPerComputerID = -1;
    public long MaxEvalKeysPerComputerID
    {
      get
      {
        return this.maxEvalKeysPerComputerID;
      }

      set
      {
        this.maxEvalKeysPerComputerID = value;
      }
    }
    #endregion

    #region MaxPermKeysPerComputerID

    /// <summary>
    /// Per-computer permanent-key limit. AddLicenseKey and CanGeneratePermKeys skip the check when
    /// it is -1.
    /// </summary>
    long maxPermKeysPerComputerID = -1;
    public long MaxPermKeysPerComputerID
    {
      get
      {
        return this.maxPermKeysPerComputerID;
      }

      set
      {
        this.maxPermKeysPerComputerID = value;
      }
    }
    #endregion

    #region MaxTotalKeys

    /// <summary>
    /// Group-wide cap on all keys, checked in CanGenerateKeys; -1 turns that check off.
    /// </summary>
    long maxTotalKeys = -1;
    public long MaxTotalKeys
    {
      get
      {
        return this.maxTotalKeys;
      }

      set
      {
        this.maxTotalKeys = value;
      }
    }
    #endregion

    #region NumKeysIssued

    /// <summary>
    /// In-memory copy. CanGenerateKeys and UpdateNumberOfIssuedKeys read the stored Affiliates row
    /// instead, so this value can differ from the database.
    /// </summary>
    long numKeysIssued = 0;
    public long NumKeysIssued
    {
      get
      {
        return this.numKeysIssued;
      }
      set
      {
        this.numKeysIssued = value;
      }
    }
    #endregion

    #region NumPermKeysIssued

    /// <summary>
    /// Like NumKeysIssued, this is only the value passed to the constructor; the quota checks read
    /// the stored counter.
    /// </summary>
    long numPermKeysIssued = 0;
    public long NumPermKeysIssued
    {
      get
      {
        return this.numPermKeysIssued;
      }
      set
      {
        this.numPermKeysIssued = value;
      }
    }
    #endregion

    #region NumTrialKeysIssued

    long numTrialKeysIssued = 0;
    public long NumTrialKeysIssued
    {
      get
      {
        return this.numTrialKeysIssued;
      }
      set
      {
        this.numTrialKeysIssued = value;
      }
    }
    #endregion

    #region NumSubscriptionKeysIssued

    long numSubscriptionKeysIssued = 0;
    public long NumSubscriptionKeysIssued
    {
      get
      {
        return this.numSubscriptionKeysIssued;
      }
      set
      {
        this.numSubscriptionKeysIssued = value;
      }
    }
    #endregion

    #region Editable

    bool editable = true;
    public bool Editable
    {
      get
      {
        return this.editable;
      }
      set
      {
        this.editable = value;
      }
    }
    #endregion

    #region Products

    /// <summary>
    /// A semicolon-separated product list, split by GetVisibleProductList. The getter trims, but
    /// the setter stores the value as given and accepts null.
    /// </summary>
    string products;
    public string Products
    {
      get
      {
        // Null reads as empty, so ToString and GetVisibleProductList always see a string.
        if (this.products == null)
          return String.Empty;
        return this.products.Trim();
      }

      set
      {
        this.products = value;
      }
    }
    #endregion

    #region MaxPermKeys

    /// <summary>
    /// Group-wide permanent-key cap. CanGenerateKeys uses it for every model other than trial,
    /// basicTrial and subscription; -1 turns it off.
    /// </summary>
    long maxPermKeys = -1;
    public long MaxPermKeys
    {
      get
      {
        return this.maxPermKeys;
      }
      set
      {
        this.maxPermKeys = value;
      }
    }
    #endregion

    #region MaxTrialKeys

    /// <summary>
    /// Group-wide trial cap, applied to trial and basicTrial in CanGenerateKeys; -1 turns it off.
    /// </summary>
    long maxTrialKeys = -1;
    public long MaxTrialKeys
    {
      get
      {
        return this.maxTrialKeys;
      }
      set
      {
        this.maxTrialKeys = value;
      }
    }
    #endregion

    #region MaxSubscriptionKeys

    /// <summary>
    /// Group-wide subscription cap, applied in CanGenerateKeys; -1 turns it off.
    /// </summary>
    long maxSubscriptionKeys = -1;
    public long MaxSubscriptionKeys
    {
      get
      {
        return this.maxSubscriptionKeys;
      }
      set
      {
        this.maxSubscriptionKeys = value;
      }
    }
    #endregion

    #region MinTrialDuration

    /// <summary>
    /// Stored and carried by the constructor; no check in this class reads it.
    /// </summary>
    long minTrialDuration = -1;
    public long MinTrialDuration
    {
      get
      {
        return this.minTrialDuration;
      }
      set
      {
        this.minTrialDuration = value;
      }
    }
    #endregion

    #region MaxTrialDuration

    long maxTrialDuration = -1;
    public long MaxTrialDuration
    {
      get
      {
        return this.maxTrialDuration;
      }
      set
      {
        this.maxTrialDuration = value;
      }
    }
    #endregion

    #region MaxActivationsInKey

    long maxActivationsInKey = -1;
    public long MaxActivationsInKey
    {
      get
      {
        return this.maxActivationsInKey;
      }
      set
      {
        this.maxActivationsInKey = value;
      }
    }
    #endregion

    #region CustomerID

    /// <summary>
    /// Defaults to -1. GetExistingAccessOptions overwrites it from the stored row when that row has
    /// a non-null CustomerID.
    /// </summary>
    int customerID = -1;
    public int CustomerID
    {
      get
      {
        return this.customerID;
      }
      set
      {
        this.customerID = value;
      }
    }
    #endregion

    #region CanCreateKeys

    /// <summary>
    /// Like the other Can* flags that default to true, this one is stored and passed through the
    /// full constructor but not enforced by any method here.
    /// </summary>
    bool canCreateKeys = true;
    public bool CanCreateKeys
    {
      get
      {
        return this.canCreateKeys;
      }
      set
      {
        this.canCreateKeys = value;
      }
    }
    #endregion

    #region CanActivateKeys

    bool canActivateKeys = true;
    public bool CanActivateKeys
    {
      get
      {
        return this.canActivateKeys;
      }
      set
      {
        this.canActivateKeys = value;
      }
    }
    #endregion

    #region CanReleaseKeys

    bool canReleaseKeys = true;
    public bool CanReleaseKeys
    {
      get
      {
        return this.canReleaseKeys;
      }
      set
      {
        this.canReleaseKeys = value;
      }
    }
    #endregion

    #region CanDeleteKeys

    bool canDeleteKeys = true;
    public bool CanDeleteKeys
    {
      get
      {
        return this.canDeleteKeys;
      }
      set
      {
        this.canDeleteKeys = value;
      }
    }
    #endregion

    #region CanRevokeKeys

    bool canRevokeKeys = true;
    public bool CanRevokeKeys
    {
      get
      {
        return this.canRevokeKeys;
      }
      set
      {
        this.canRevokeKeys = value;
      }
    }
    #endregion

    #region CanRenewSubscription

    bool canRenewSubscription = true;
    public bool CanRenewSubscription
    {
      get
      {
        return this.canRenewSubscription;
      }
      set
      {
        this.canRenewSubscription = value;
      }
    }
    #endregion

    #region CanCreateCustomers

    bool canCreateCustomers = true;
    public bool CanCreateCustomers
    {
      get
      {
        return this.canCreateCustomers;
      }
      set
      {
        this.canCreateCustomers = value;
      }
    }
    #endregion

    #region CanDeleteCustomers

    bool canDeleteCustomers = true;
    public bool CanDeleteCustomers
    {
      get
      {
        return this.canDeleteCustomers;
      }
      set
      {
        this.canDeleteCustomers = value;
      }
    }
    #endregion

    #region CanExportKeys

    bool canExportKeys = true;
    public bool CanExportKeys
    {
      get
      {
        return this.canExportKeys;
      }
      set
      {
        this.canExportKeys = value;
      }
    }
    #endregion

    #region MaxReactivationsPerKey

    // This setting is used to block a license key after a certain number of retrys for an activation.
    long maxReactivationsPerKey = 1000;
    /// <summary>
    /// CanActivateLicense compares a key's release count to this value with &lt;=. With the default
    /// of 1000, a count of 1000 still activates and 1001 is refused; -1 skips the lookup.
    /// </summary>
    public long MaxReactivationsPerKey
    {
      get
      {
        return this.maxReactivationsPerKey;
      }
      set
      {
        this.maxReactivationsPerKey = value;
      }
    }
    #endregion

    #region CanSetExpiryDuration

    bool canSetExpiryDuration = true;
    public bool CanSetExpiryDuration
    {
      get
      {
        return this.canSetExpiryDuration;
      }
      set
      {
        this.canSetExpiryDuration = value;
      }
    }
    #endregion

    #region DefaultExpiryDuration

    long defaultExpiryDuration = -1;
    public long DefaultExpiryDuration
    {
      get
      {
        return this.defaultExpiryDuration;
      }
      set
      {
        this.defaultExpiryDuration = value;
      }
    }
    #endregion

    #region MaxExpiryDate

    /// <summary>
    /// MinValue is the unset default; no method here compares dates against it.
    /// </summary>
    DateTime maxExpiryDate = DateTime.MinValue;
    public DateTime MaxExpiryDate
    {
      get
      {
        return this.maxExpiryDate;
      }
      set
      {
        this.maxExpiryDate = value;
      }
    }
    #endregion

    #region CanSetExpiryDate

    bool canSetExpiryDate = true;
    public bool CanSetExpiryDate
    {
      get
      {
        return this.canSetExpiryDate;
      }
      set
      {
        this.canSetExpiryDate = value;
      }
    }
    #endregion

    #region CanSetMaintenancePlan

    bool canSetMaintenancePlan = true;
    public bool CanSetMaintenancePlan
    {
      get
      {
        return this.canSetMaintenancePlan;
      }
      set
      {
        this.canSetMaintenancePlan = value;
      }
    }
    #endregion

    #region DefaultMaintenancePlanDuration

    /// <summary>
    /// Defaults to 365; the full constructor fills it from its defaultMaintenancePlan parameter.
    /// </summary>
    long defaultMaintenancePlanDuration = 365;
    public long DefaultMaintenancePlanDuration
    {
      get
      {
        return this.defaultMaintenancePlanDuration;
      }
      set
      {
        this.defaultMaintenancePlanDuration = value;
      }
    }
    #endregion

    #region MaintenancePlanEnabledByDefault

    bool maintenancePlanEnabledByDefault = true;
    public bool MaintenancePlanEnabledByDefault
    {
      get
      {
        return this.maintenancePlanEnabledByDefault;
      }
      set
      {
        this.maintenancePlanEnabledByDefault = value;
      }
    }
    #endregion

    #region CanSetGenericLicense

    bool canSetGenericLicense = true;
    public bool CanSetGenericLicense
    {
      get
      {
        return this.canSetGenericLicense;
      }
      set
      {
        this.canSetGenericLicense = value;
      }
    }
    #endregion

    #region CanSeeAllData

    /// <summary>
    /// Defaults to false, unlike most permission flags in this class.
    /// </summary>
    bool canSeeAllData = false;
    public bool CanSeeAllData
    {
      get
      {
        return this.canSeeAllData;
      }
      set
      {
        this.canSeeAllData = value;
      }
    }
    #endregion

    #region CanEditLicense

    bool canEditLicense = true;
    public bool CanEditLicense
    {
      get
      {
        return this.canEditLicense;
      }
      set
      {
        this.canEditLicense = value;
      }
    }
    #endregion

    #region CanSendMail

    bool canSendMail = true;
    public bool CanSendMail
    {
      get
      {
        return this.canSendMail;
      }
      set
      {
        this.canSendMail = value;
      }
    }
    #endregion

    #region Searches

    /// <summary>
    /// Starts as an empty string, but the setter does no null check or trim, so null can be stored
    /// and returned.
    /// </summary>
    string searches = String.Empty;
    public string Searches
    {
      get
      {
        return this.searches;
      }
      set
      {
        this.searches = value;
      }
    }
    #endregion

    #region EmailTemplates

    /// <summary>
    /// Same storage rules as Searches: stored and returned exactly as assigned.
    /// </summary>
    string emailTemplates = String.Empty;
    public string EmailTemplates
    {
      get
      {
        return this.emailTemplates;
      }
      set
      {
        this.emailTemplates = value;
      }
    }
    #endregion

    #region MaxKeysPerCustomer

    /// <summary>
    /// Defaults to -1 and is only stored here; CanGenerateKeys does not check it.
    /// </summary>
    long maxKeysPerCustomer = -1;
    public long MaxKeysPerCustomer
    {
      get
      {
        return this.maxKeysPerCustomer;
      }
      set
      {
        this.maxKeysPerCustomer = value;
      }
    }
    #endregion

    #region CanSetFloatingSeats

    bool canSetFloatingSeats = true;
    public bool CanSetFloatingSeats
    {
      get
      {
        return this.canSetFloatingSeats;
      }
      set
      {
        this.canSetFloatingSeats = value;
      }
    }
    #endregion

    #region CanSetFeatures

    bool canSetFeatures = true;
    public bool CanSetFeatures
    {
      get
      {
        return this.canSetFeatures;
      }
      set
      {
        this.canSetFeatures = value;
      }
    }
    #endregion

    #region CanSetProductProperties

    bool canSetProductProperties = true;
    public bool CanSetProductProperties
    {
      get
      {
        return this.canSetProductProperties;
      }
      set
      {
        this.canSetProductProperties = value;
      }
    }
    #endregion

    #region CanViewAnalytics
    /// <summary>
    /// Defaults to false, as do the next two flags and CanAccessLicenseServerEncryptionKeys.
    /// </summary>
    bool canViewAnalytics = false;
    public bool CanViewAnalytics
    {
      get
      {
        return this.canViewAnalytics;
      }
      set
      {
        this.canViewAnalytics = value;
      }
    }
    #endregion

    #region CanSeeAllOrganizations
    bool canSeeAllOrganizations = false;
    public bool CanSeeAllOrganizations
    {
      get
      {
        return this.canSeeAllOrganizations;
      }
      set
      {
        this.canSeeAllOrganizations = value;
      }
    }
    #endregion

    #region CanLoginToMobileApp
    bool canLoginToMobileApp = false;
    public bool CanLoginToMobileApp
    {
      get
      {
        return this.canLoginToMobileApp;
      }
      set
      {
        this.canLoginToMobileApp = value;
      }
    }
    #endregion

    #endregion

    #region Constructors

    /// <summary>
    /// Set only by the two data constructors; only its ConnectionString is read, and only at
    /// construction.
    /// </summary>
    QlmServerHelper.QlmContext qlmContext;

    /// <summary>
    /// XmlSerializer needs this constructor. A group built this way has an empty connection string
    /// until ConnectionString is assigned, and every data method uses that string.
    /// </summary>
    public QlmUserGroup()
    {
    }

    // Used when setting/adding user groups (customers)
    public QlmUserGroup(QlmServerHelper.QlmContext qlmContext,
      String affiliateID, String name,
      long maxEvalKeysPerComputerID,
      long maxPermKeysPerComputerID,
      long maxTotalKeys,
      long numKeysIssued,
      string products)
    {
      this.qlmContext = qlmContext;
      // A null context, or one with an empty connection string, leaves connectionString at its
      // empty default.
      if (qlmContext != null)
      {
        if (!String.IsNullOrEmpty(qlmContext.ConnectionString))
          this.connectionString = qlmContext.ConnectionString;
      }
      // affiliateID and name must be non-null because both are trimmed here.
      this.affiliateID = affiliateID.Trim();
      this.name = name.Trim();
      this.maxEvalKeysPerComputerID = maxEvalKeysPerComputerID;
      this.maxPermKeysPerComputerID = maxPermKeysPerComputerID;
      this.maxTotalKeys = maxTotalKeys;
      this.numKeysIssued = numKeysIssued;
      // products is stored untrimmed, matching the Products setter; the getter trims on read.
      this.products = products;
    }

    // Used when changing user groups (customers)
    public QlmUserGroup(QlmServerHelper.QlmContext qlmContext,
        String affiliateID, String name,
        long maxEvalKeysPerComputerID,
        long maxPermKeysPerComputerID,
        long maxTotalKeys,
        long numKeysIssued,
        string products,
        bool canCreateKeys,
        bool canActivateKeys,
        bool canReleaseKeys,
        bool canDeleteKeys,
        bool canRevokeKeys,
        bool canRenewSubscription,
        bool canCreateCustomers,
        bool canDeleteCustomers,
        bool canExportKeys,
        long maxReactivationsPerKey,
        bool canSetExpiryDuration,
        long defaultExpiryDuration,
        bool canSetExpiryDate,
        bool canSetMaintenancePlan,
        long defaultMaintenancePlan,
        bool canSetGenericLicense,
        bool canSeeAllData,
        bool canEditLicense,
        bool maintenancePlanEnabledByDefault,
        bool canSendMail,
        string searches,
        string emailTemplates,

        long maxPermKeys,
        long maxTrialKeys,
        long minTrialDuration,
        long maxTrialDuration,
        long maxActivationsInKey,
        long maxKeysPerCustomer,
        bool canSetFloatingSeats,
        bool canSetFeatures,
        bool canSetProductProperties,
        DateTime maxExpiryDate,
        long maxSubscriptionKeys,
        int customerID,
        long numPermKeysIssued,
        long numTrialKeysIssued,
        long numSubscriptionKeysIssued,

        bool canViewAnalytics,
        bool canSeeAllOrganizations,
        bool canLoginToMobileApp,
        bool canAccessLicenseServerEncryptionKeys
        )
    {
      // Same connection handling as the shorter constructor. Fields with no parameter keep their
      // defaults: selected, deleted, editable, affiliateNewID and IsActive.
      this.qlmContext = qlmContext;
      if (qlmContext != null)
      {
        if (!String.IsNullOrEmpty(qlmContext.ConnectionString))
          this.connectionString = qlmContext.ConnectionString;
      }
      this.affiliateID = affiliateID.Trim();
      this.name = name.Trim();
      this.maxEvalKeysPerComputerID = maxEvalKeysPerComputerID;
      this.maxPermKeysPerComputerID = maxPermKeysPerComputerID;
      this.maxTotalKeys = maxTotalKeys;
      this.numKeysIssued = numKeysIssued;
      this.products = products;
      this.canCreateKeys = canCreateKeys;
      this.canActivateKeys = canActivateKeys;
      this.canReleaseKeys = canReleaseKeys;
      this.canDeleteKeys = canDeleteKeys;
      this.canRevokeKeys = canRevokeKeys;
      this.canRenewSubscription = canRenewSubscription;
      this.canCreateCustomers = canCreateCustomers;
      this.canDeleteCustomers = canDeleteCustomers;
      this.canExportKeys = canExportKeys;
      this.maxReactivationsPerKey = maxReactivationsPerKey;
      this.canSetExpiryDuration = canSetExpiryDuration;
      this.defaultExpiryDuration = defaultExpiryDuration;
      this.canSetExpiryDate = canSetExpiryDate;
      this.canSetMaintenancePlan = canSetMaintenancePlan;
      // The defaultMaintenancePlan parameter fills defaultMaintenancePlanDuration.
      this.defaultMaintenancePlanDuration = defaultMaintenancePlan;
      this.canSetGenericLicense = canSetGenericLicense;
      this.canSeeAllData = canSeeAllData;
      this.canEditLicense = canEditLicense;
      this.maintenancePlanEnabledByDefault = maintenancePlanEnabledByDefault;
      this.canSendMail = canSendMail;
      this.searches = searches;
      this.emailTemplates = emailTemplates;

      this.maxPermKeys = maxPermKeys;
      this.maxTrialKeys = maxTrialKeys;
      this.minTrialDuration = minTrialDuration;
      this.maxTrialDuration = maxTrialDuration;
      this.maxActivationsInKey = maxActivationsInKey;
      this.maxKeysPerCustomer = maxKeysPerCustomer;
      this.canSetFloatingSeats = canSetFloatingSeats;
      this.canSetFeatures = canSetFeatures;
      this.canSetProductProperties = canSetProductProperties;
      this.maxExpiryDate = maxExpiryDate;
      this.maxSubscriptionKeys = maxSubscriptionKeys;
      this.customerID = customerID;
      this.numPermKeysIssued = numPermKeysIssued;
      this.numTrialKeysIssued = numTrialKeysIssued;
      this.numSubscriptionKeysIssued = numSubscriptionKeysIssued;
      this.canViewAnalytics = canViewAnalytics;
      this.canSeeAllOrganizations = canSeeAllOrganizations;
      this.canLoginToMobileApp = canLoginToMobileApp;
      // The last parameter fills the flag declared near the end of the class, after the data
      // methods.
      this.canAccessLicenseServerEncryptionKeys = canAccessLicenseServerEncryptionKeys;
    }
    #endregion

    #region ToString
    /// <summary>
    /// Returns the trimmed product list, not the ID or name. Log entries that print this group
    /// therefore show its products.
    /// </summary>
    public override string ToString()
    {
      return this.Products;
    }
    #endregion

    #region AffilateData methods

    #region ConnectionString

    /// <summary>
    /// This setter is the only way to give a group a connection string after the parameterless
    /// constructor or XML deserialization.
    /// </summary>
    string connectionString = string.Empty;
    public string ConnectionString
    {
      set
      {
        this.connectionString = value;
      }
    }
    #endregion

    #region GetAffilateData

    /// <summary>
    /// Reads the per-computer issued counts. Fill is passed only computerID, and only the first row
    /// returned is used. When no row comes back, the ref values are left untouched and the result
    /// is false, so callers start them at 0.
    /// </summary>
    public bool GetAffilateData(string computerID, ref long numIssuedEvalKeys, ref long numIssuedPermKeys)
    {
      AffiliateKeysDs.AffiliateKeysDataTable affiliateKeysTable = null;
      AffiliateKeysDs.AffiliateKeysRow affiliateKeyRow = null;
      bool success = false;

      AffiliateKeysTableAdapter affiliateKeysTableAdapter = new AffiliateKeysTableAdapter();
      // Each call builds a new adapter and points it at this group's connection string; nothing is
      // cached between calls.
      QlmSvcLib.QQlmUtils.SetConnectionString(affiliateKeysTableAdapter.Connection, connectionString);
      affiliateKeysTable = new AffiliateKeysDs.AffiliateKeysDataTable();
      affiliateKeysTableAdapter.Fill(affiliateKeysTable, computerID);

      // If no row, skip
      if (affiliateKeysTable.Rows.Count > 0)
      {
        // Only the first row counts; if the query returns more rows, they are ignored.
        affiliateKeyRow = (AffiliateKeysDs.AffiliateKeysRow)affiliateKeysTable.Rows[0];
        numIssuedEvalKeys = affiliateKeyRow.NumEvalIssued;
        numIssuedPermKeys = affiliateKeyRow.NumPermIssued;
        success = true;
      }
      return success;
    }
    #endregion

    #region DeleteKey

    public bool DeleteKey(string computerID)
    {
      AffiliateKeysTableAdapter affiliateKeysTableAdapter = new AffiliateKeysTableAdapter();
      QlmSvcLib.QQlmUtils.SetConnectionString(affiliateKeysTableAdapter.Connection, connectionString);
      // Deletes by this group's trimmed AffiliateID and the computer ID; true when at least one
      // row was removed.
      return affiliateKeysTableAdapter.Delete(this.AffiliateID, computerID) > 0;
    }
    #endregion

    #region AddLicenseKey

    /// <summary>
    /// Adds one key to the per-computer counts: it reads them, raises the matching counter by one,
    /// checks the per-computer limits, then updates or inserts the row. On a limit failure nothing
    /// is written and errorMessage is set.
    /// </summary>
    public bool AddLicenseKey(string computerID, ELicenseType licenseType, int numLicenses, ref string errorMessage)
    {
      long numEvalIssued = 0;
      long numPermIssued = 0;

      // An empty computer ID succeeds without touching the database. computerID must not be null,
      // because .Length is read.
      if (computerID.Length <= 0)
        return true;

      // found decides between Update and Insert below. With no row, both counts start at 0, so a
      // first trial key gives eval 1 and perm 0.
      bool found = this.GetAffilateData(computerID, ref numEvalIssued, ref numPermIssued);

      // Every license type other than Trial counts against the permanent counter.
      if (licenseType == ELicenseType.Trial)
        numEvalIssued++;
      else
        numPermIssued++;

      // The check runs after the increment, so a limit of N allows N keys. Example with limit 3:
      // stored 2 becomes 3, which passes; stored 3 becomes 4, which fails.
      if (this.MaxEvalKeysPerComputerID != -1 && numEvalIssued > this.MaxEvalKeysPerComputerID)
      {
        errorMessage = Res.GetString("ErrMaxNumEvalKeysPerComputerID");
        return false;
      }

      if (this.MaxPermKeysPerComputerID != -1 && numPermIssued > this.MaxPermKeysPerComputerID)
      {
        errorMessage = Res.GetString("ErrMaxNumPermKeysPerComputerID");
        return false;
      }

      long numRows = 0;

      AffiliateKeysTableAdapter affiliateKeysTableAdapter = new AffiliateKeysTableAdapter();
      QlmSvcLib.QQlmUtils.SetConnectionString(affiliateKeysTableAdapter.Connection, connectionString);
      // Only an existing row is updated; a new computer gets a fresh row with both counts.
      if (found)
      {
        numRows = affiliateKeysTableAdapter.Update(numEvalIssued, numPermIssued, this.AffiliateID, computerID);
      }
      else
      {
        numRows = affiliateKeysTableAdapter.Insert(this.AffiliateID, computerID, numEvalIssued, numPermIssued);
      }

      bool success = (numRows > 0);

      // A write that changes no rows is logged and returns false; errorMessage is not set on this
      // path.
      if (!success)
      {
        QlmComputerPropertyMgr.LogEvent(connectionString, "1026", 20, EventType.Error, "1001", "", 
          QlmLicenseLib.Res.GetString("ErrCantUpdateAffiliateKeys", this.ToString(), computerID));
      }

      return success;
    }
    #endregion

    #region ReleaseLicense

    /// <summary>
    /// Lowers the counter that matches the license type by one. An update happens only when a row
    /// exists, so a computer with no row returns false and nothing is inserted. errorMessage is not
    /// assigned here.
    /// </summary>
    public bool ReleaseLicense(string computerID, ELicenseType licenseType, ref string errorMessage)
    {
      long numEvalIssued = 0;
      long numPermIssued = 0;

      // Get numbers

      bool found = this.GetAffilateData(computerID, ref numEvalIssued, ref numPermIssued);

      // Mirrors AddLicenseKey: Trial lowers the eval count, and every other type lowers the
      // permanent count.
      if (licenseType == ELicenseType.Trial)
        numEvalIssued--;
      else
        numPermIssued--;

      AffiliateKeysTableAdapter affiliateKeysTableAdapter = new AffiliateKeysTableAdapter();
      QlmSvcLib.QQlmUtils.SetConnectionString(affiliateKeysTableAdapter.Connection, connectionString);
      long numRows = 0;

      if (found)
        numRows = affiliateKeysTableAdapter.Update(numEvalIssued, numPermIssued, this.AffiliateID, computerID);

      return numRows > 0;
    }
    #endregion

    #region DeleteLicense

    /// <summary>
    /// Passes a negative increment to UpdateNumberOfIssuedKeys. Example: decrement 2 lowers the
    /// total and the model counter by 2, each floored at 0.
    /// </summary>
    public bool DeleteLicense(int decrement, ELicenseModel licenseModel)
    {
      return this.UpdateNumberOfIssuedKeys(-decrement, licenseModel);
    }
    #endregion

    #region GetAffilateKeys

    /// <summary>
    /// Copies this group's license-info rows into a new DataSet. The result is null, not an empty
    /// DataSet, when there are no rows, so callers must check for null.
    /// </summary>
    public DataSet GetAffilateKeys()
    {
      DataSet ds = new DataSet();

      qryLicenseInfoTableAdapter qryLicenseInfoTableAdapter = new qryLicenseInfoTableAdapter();
      QlmSvcLib.QQlmUtils.SetConnectionString(qryLicenseInfoTableAdapter.Connection, connectionString);

      LicenseInfoDs.qryLicenseInfoDataTable qryLicenseInfoTable = new LicenseInfoDs.qryLicenseInfoDataTable();

      qryLicenseInfoTableAdapter.Fill(qryLicenseInfoTable, this.AffiliateID);

      // The array is sized to the row count and filled in order by index j.
      DataRow[] rows = new DataRow[qryLicenseInfoTable.Rows.Count];
      int j = 0;

      if (qryLicenseInfoTable.Rows.Count > 0)
      {
        foreach (DataRow row in qryLicenseInfoTable.Rows)
        {
          rows[j] = row;
          j++;
        }

        // DataSet.Merge with a row array adds the rows' table schema to the new DataSet and copies
        // the rows into it.
        ds.Merge(rows);
        return ds;
      }

      return null;
    }
    #endregion

    #region CanGenerateEvalKeys

    /// <summary>
    /// Checks the stored count before issuing, without adding one. Example with limit 3: 2 issued
    /// gives true, 3 issued gives false. The out value stays 0 when there is no limit or no
    /// computer ID, and also when no row exists.
    /// </summary>
    public bool CanGenerateEvalKeys(string computerID, int numLicenses, out long numIssuedEvalKeys)
    {
      numIssuedEvalKeys = 0;

      // With no limit, or no computer ID to count against, the call succeeds without a database
      // read.
      if (this.MaxEvalKeysPerComputerID == -1 || String.IsNullOrEmpty(computerID))
        return true;

      long numIssuedPermKeys = 0;

      GetAffilateData(computerID, ref numIssuedEvalKeys, ref numIssuedPermKeys);

      return (numIssuedEvalKeys < this.MaxEvalKeysPerComputerID);
    }
    #endregion

    #region CanGeneratePermKeys

    /// <summary>
    /// Permanent-key twin of CanGenerateEvalKeys: it compares the stored count with &lt; and skips
    /// the check under the same conditions.
    /// </summary>
    public bool CanGeneratePermKeys(string computerID, int numLicenses, out long numIssuedPermKeys)
    {
      numIssuedPermKeys = 0;

      if (this.MaxPermKeysPerComputerID == -1 || String.IsNullOrEmpty(computerID))
        return true;

      long numIssuedEvalKeys = 0;

      GetAffilateData(computerID, ref numIssuedEvalKeys, ref numIssuedPermKeys);

      return (numIssuedPermKeys < this.MaxPermKeysPerComputerID);
    }
    #endregion

    #region CanGenerateKeys
    // Returns true if customer has access

    public bool CanGenerateKeys(int numberOfKeys, ELicenseModel licenseModel,
      out bool maxPermReached, out bool maxTrialReached, out bool maxSubscriptionReached,
      out long numKeysIssued, out long numPermKeysIssued, out long numTrialKeysIssued, out long numSubscriptionKeysIssued)
    {
      // Result of the total-cap check. No out parameter reports it, so a refusal caused only by
      // the total returns false with all three model flags false.
      bool maxReached = false;

      maxPermReached = false;
      maxTrialReached = false;
      maxSubscriptionReached = false;

      numKeysIssued = 0;
      numPermKeysIssued = 0;
      numTrialKeysIssued = 0;
      numSubscriptionKeysIssued = 0;

      // When all four caps are -1, the method returns true with every out count at 0 and no
      // database read.
      if (this.maxTotalKeys == -1 && this.maxTrialKeys == -1 && this.maxPermKeys == -1 && this.maxSubscriptionKeys == -1)
        return true;

      // The counts come from the stored Affiliates row, not from this object's NumKeysIssued-style
      // properties.
      numKeysIssued = GetTotalNumberOfIssuedKeys(out numPermKeysIssued, out numTrialKeysIssued, out numSubscriptionKeysIssued);

      // Example: maxTotalKeys 100, 98 issued and 3 requested gives 101 > 100, so the total cap is
      // reached.
      if (this.maxTotalKeys != -1)
        maxReached = numKeysIssued + numberOfKeys > this.maxTotalKeys;

      // basicTrial and trial are checked against the trial quota, subscription against the
      // subscription quota, and every other model against the permanent quota.
      // UpdateNumberOfIssuedKeys only raises the trial counter for trial, not for basicTrial,
      // so for basicTrial keys this check reads a counter that this class does not raise.
      if (licenseModel == ELicenseModel.basicTrial || licenseModel == ELicenseModel.trial)
      {
        QlmComputerPropertyMgr.LogEvent(connectionString, "1026", 25, EventType.Verbose, "1001", "",
        "CanGenerateKeys: licenseModel=" + licenseModel + ", maxTrialKeys=" + this.maxTrialKeys);

        if (this.maxTrialKeys != -1)
          maxTrialReached = numTrialKeysIssued + numberOfKeys > this.maxTrialKeys;
      }
      else if (licenseModel == ELicenseModel.subscription)
      {
        QlmComputerPropertyMgr.LogEvent(connectionString, "1026", 30, EventType.Verbose, "1001", "",
        "CanGenerateKeys: licenseModel=" + licenseModel + ", maxSubscriptionKeys=" + this.maxSubscriptionKeys);
        if (this.maxSubscriptionKeys != -1)
          maxSubscriptionReached = numSubscriptionKeysIssued + numberOfKeys > this.maxSubscriptionKeys;
      }
      else
      {
        QlmComputerPropertyMgr.LogEvent(connectionString, "1026", 35, EventType.Verbose, "1001", "",
        "CanGenerateKeys: licenseModel=" + licenseModel + ", maxPermKeys=" + this.maxPermKeys);

        if (this.maxPermKeys != -1)
          maxPermReached = numPermKeysIssued + numberOfKeys > this.maxPermKeys;
      }
      // false when any cap would be exceeded. The model flags tell the caller which per-model
      // quota was hit.
      return !(maxReached || maxPermReached || maxTrialReached || maxSubscriptionReached);
    }
    #endregion

    #region GetTotalNumberOfIssuedKeys
    // Get the numbers again, but this time no per computer ID is extracted

    public long GetTotalNumberOfIssuedKeys(out long numPermKeys, out long numTrialKeys, out long numSubscriptionKeys)
    {
      // Reads the group's Affiliates row by AffiliateID. The total is returned, and the three
      // model counts come back as out values. A missing row, or a null column, yields 0 for that
      // count.
      AffiliatesDs.AffiliatesRow affiliateRow = null;

      AffiliatesTableAdapter affiliatesTableAdapter = new AffiliatesTableAdapter();
      QlmSvcLib.QQlmUtils.SetConnectionString(affiliatesTableAdapter.Connection, connectionString);
      AffiliatesDs.AffiliatesDataTable affiliateTable = affiliatesTableAdapter.GetData(this.AffiliateID);

      // Starts at 0 and is replaced only by a non-null column, so the conversion below always
      // receives a value.
      long? numberOfIssuedKeys = 0;
      numPermKeys = 0;
      numTrialKeys = 0;
      numSubscriptionKeys = 0;

      if (affiliateTable.Rows.Count > 0)
      {
        affiliateRow = (AffiliatesDs.AffiliatesRow)affiliateTable.Rows[0];
        if (!affiliateRow.IsNumKeysIssuedNull())
          numberOfIssuedKeys = affiliateRow.NumKeysIssued;
        if (!affiliateRow.IsNumPermKeysIssuedNull())
          numPermKeys = affiliateRow.NumPermKeysIssued;
        else
          numPermKeys = 0;

        if (!affiliateRow.IsNumTrialKeysIssuedNull())
          numTrialKeys = affiliateRow.NumTrialKeysIssued;
        else
          numTrialKeys = 0;

        if (!affiliateRow.IsNumSubscriptionKeysIssuedNull())
          numSubscriptionKeys = affiliateRow.NumSubscriptionKeysIssued;
        else
          numSubscriptionKeys = 0;
      }
      return Convert.ToInt64(numberOfIssuedKeys);
    }
    #endregion

    #region UpdateNumberOfIssuedKeys
    
    /// <summary>
    /// Read-modify-write of the group's counters. Stored negatives are first raised to 0. The
    /// increment is then added to the total and to the matching model counter, and each result is
    /// floored at 0. Example: total 5, trial 2 and increment -3 for trial store total 2 and trial
    /// 0.
    /// </summary>
    public bool UpdateNumberOfIssuedKeys(int increment, ELicenseModel licenseModel)
    {
      long numPermIssued = 0;
      long numTrialIssued = 0;
      long numSubscriptionIssued = 0;

      long numKeysIssued = this.GetTotalNumberOfIssuedKeys(out numPermIssued, out numTrialIssued, out numSubscriptionIssued);
      if (numKeysIssued < 0)
        numKeysIssued = 0;
      if (numPermIssued < 0)
        numPermIssued = 0;
      if (numTrialIssued < 0)
        numTrialIssued = 0;
      if (numSubscriptionIssued < 0)
        numSubscriptionIssued = 0;

      long newNumKeysIssued = numKeysIssued + increment;
      if (newNumKeysIssued < 0)
        newNumKeysIssued = 0;

      // A failure while writing this first log entry is swallowed so the update still runs. The
      // log call after the write is not guarded.
      try
      {
        QlmComputerPropertyMgr.LogEvent(connectionString, "1009", 5, EventType.Information, "1001", "", "Update NumKeysIssued for " + this.ToString() + ":" + newNumKeysIssued);
      }
      catch { }

      AffiliatesTableAdapter affiliatesTableAdapter = new AffiliatesTableAdapter();
      QlmSvcLib.QQlmUtils.SetConnectionString(affiliatesTableAdapter.Connection, connectionString);

      int rows = 0;
      
      // Only the total and the counter for the matching model are written; the other model
      // counters are left as stored. Every model other than trial and subscription, including
      // basicTrial, updates the permanent counter.
      if (licenseModel == ELicenseModel.trial)
      {
        numTrialIssued = numTrialIssued + increment;
        if (numTrialIssued < 0)
          numTrialIssued = 0;
        rows = affiliatesTableAdapter.UpdateNumTrialKeysIssued(newNumKeysIssued, numTrialIssued, this.AffiliateID);
      } else if (licenseModel == ELicenseModel.subscription)
      {
        numSubscriptionIssued = numSubscriptionIssued + increment;
        if (numSubscriptionIssued < 0)
          numSubscriptionIssued = 0;
        // This adapter method takes int arguments, so both values are narrowed to int here, unlike
        // the trial and permanent branches.
        rows = affiliatesTableAdapter.UpdateNumSubscriptionKeysIssued((int)newNumKeysIssued, (int)numSubscriptionIssued, this.AffiliateID);
      }
      else
      {
        numPermIssued = numPermIssued + increment;
        if (numPermIssued < 0)
          numPermIssued = 0;
        rows = affiliatesTableAdapter.UpdateNumPermKeysIssued(newNumKeysIssued, numPermIssued, this.AffiliateID);
      }

      QlmComputerPropertyMgr.LogEvent(connectionString, "1009", 10, EventType.Information, "1001", "", "Update NumKeysIssued for " + this.ToString() + ":" + newNumKeysIssued + ", NumRows" + rows);

      // false when no row matched this AffiliateID.
      return rows != 0;
    }
    #endregion

    #region GetVisibleProductList

    public string[] GetVisibleProductList()
    {
      // Splits on ';' and drops empty entries without trimming, so "A;;B;" gives ["A", "B"]. An
      // empty Products value gives an empty array.
      return this.Products.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
    }
    #endregion

    #region CanSeeProduct

    public bool CanSeeProduct(QlmProduct product, string[] productList)
    {
      // The group whose ID equals the license server key, ignoring case, sees every product no
      // matter what the list holds.
      if (String.Compare(this.affiliateID, QlmHelper.LicenseServerKey, true) == 0)
        return true;

      // The product's ToString() value and each list entry are trimmed and compared without regard
      // to case, so " abc" matches "ABC ".
      string productId = (product.ToString()).Trim();
      for (int i = 0; i < productList.Length; i++)
      {
        string prod = productList[i].Trim();
        if (String.Compare(productId, prod, true) == 0)
          return true;
      }
      return false;
    }
    #endregion

    #region CanActivateLicense
    // The reactivation check is used to block a license key after a certain number of retrys for an
    // activation. See MaxReactivationsPerKey
    public bool CanActivateLicense(string activationKey)
    {
      // Starts false, so any exception during the lookup is logged and the method refuses
      // activation.
      bool canActivate = false;

      try
      {
        // No limit. Return immediatly
        if (maxReactivationsPerKey == -1)
          return true;

        QlmSvcLib.LicenseKeysHistoryDsTableAdapters.LicenseKeysHistoryTableAdapter licenseKeysHistoryTableAdapter = new QlmSvcLib.LicenseKeysHistoryDsTableAdapters.LicenseKeysHistoryTableAdapter();
        QlmSvcLib.QQlmUtils.SetConnectionString(licenseKeysHistoryTableAdapter.Connection, connectionString);
        // A null count is treated as 0, so a key with no release history passes whenever the limit
        // is 0 or more.
        int? count = licenseKeysHistoryTableAdapter.GetNumberOfReleasesPerActivationKey(activationKey);
        canActivate = count.GetValueOrDefault() <= maxReactivationsPerKey;
      }
      catch (Exception ex)
      {
        QlmComputerPropertyMgr.LogEvent(connectionString, "1026", 15, EventType.Error, "1001", "", ex.Message);
      }
      return canActivate;
    }
    #endregion

    #region Compare

    /// <summary>
    /// Treats two IDs as the same group when they match ignoring case, or when both are "empty".
    /// Empty here means null, "", or the license server key. Example: null and "" are not equal
    /// strings, but both are empty, so the result is true.
    /// </summary>
    static public bool Compare(string affiliateID1, string affiliateID2)
    {
      if (String.Compare(affiliateID1, affiliateID2, true) == 0)
        return true;

      bool emptyAffiliate1 = false;

      if (String.IsNullOrEmpty(affiliateID1) || String.Compare(affiliateID1, QlmHelper.LicenseServerKey, true) == 0)
        emptyAffiliate1 = true;

      bool emptyAffiliate2 = false;

      if (String.IsNullOrEmpty(affiliateID2) || String.Compare(affiliateID2, QlmHelper.LicenseServerKey, true) == 0)
        emptyAffiliate2 = true;

      if (emptyAffiliate1 && emptyAffiliate2)
        return true;

      return false;
    }
    #endregion

    #region CanAccessLicenseServerEncryptionKeys

    /// <summary>
    /// Defaults to false and is set by the last parameter of the full constructor.
    /// </summary>
    bool canAccessLicenseServerEncryptionKeys = false;
    public bool CanAccessLicenseServerEncryptionKeys
    {
      get
      {
        return this.canAccessLicenseServerEncryptionKeys;
      }
      set
      {
        this.canAccessLicenseServerEncryptionKeys = value;
      }
    }
    #endregion

    #region Names used by QlmUserGroupMgr

    // QlmUserGroupMgr reads and writes the group's settings under these names, in the order of the full
    // constructor above (its loaders call that constructor); each stands for the member named beside it.
    public long NumActivationsIssued { get => this.MaxEvalKeysPerComputerID; set => this.MaxEvalKeysPerComputerID = value; }
    /// <summary>
    /// None of these aliases has storage. Setting SeatsUsed changes NumKeysIssued, and setting
    /// HostIdentifier changes Products and so ToString. XmlSerializer writes both names. If an XML
    /// document gives them different values, whichever element is read later sets the shared field.
    /// </summary>
    public long NumActivationsUsed { get => this.MaxPermKeysPerComputerID; set => this.MaxPermKeysPerComputerID = value; }
    public long SeatsIssued { get => this.MaxTotalKeys; set => this.MaxTotalKeys = value; }
    public long SeatsUsed { get => this.NumKeysIssued; set => this.NumKeysIssued = value; }
    /// <summary>
    /// Writes through the Products setter, so the value is stored untrimmed and null is accepted.
    /// </summary>
    public string HostIdentifier { get => this.Products; set => this.Products = value; }
    public bool EnforceSeatLimit { get => this.CanCreateKeys; set => this.CanCreateKeys = value; }
    public bool EnforceSeatLimitRev { get => this.CanActivateKeys; set => this.CanActivateKeys = value; }
    public bool EnforceSeatLimitNetwork { get => this.CanReleaseKeys; set => this.CanReleaseKeys = value; }
    public bool EnforceNavSeatLimit { get => this.CanDeleteKeys; set => this.CanDeleteKeys = value; }
    public bool EnforceVfSeatLimit { get => this.CanRevokeKeys; set => this.CanRevokeKeys = value; }
    public bool EnforceWebSeatLimit { get => this.CanRenewSubscription; set => this.CanRenewSubscription = value; }
    public bool AllowTools { get => this.CanCreateCustomers; set => this.CanCreateCustomers = value; }
    public bool EnforceServiceSeatLimit { get => this.CanDeleteCustomers; set => this.CanDeleteCustomers = value; }
    public bool EnforceDailySeatLimit { get => this.CanExportKeys; set => this.CanExportKeys = value; }
    /// <summary>
    /// Shares MaxReactivationsPerKey, the limit CanActivateLicense checks, so -1 here turns that
    /// check off.
    /// </summary>
    public long ExpirationDays { get => this.MaxReactivationsPerKey; set => this.MaxReactivationsPerKey = value; }
    public bool EnforceMachineSeatLimit { get => this.CanSetExpiryDuration; set => this.CanSetExpiryDuration = value; }
    public long LicAttempts { get => this.DefaultExpiryDuration; set => this.DefaultExpiryDuration = value; }
    public bool EnforceDockerBuildSeatLimit { get => this.CanSetExpiryDate; set => this.CanSetExpiryDate = value; }
    public bool EnforceAccessOptionLimit { get => this.CanSetMaintenancePlan; set => this.CanSetMaintenancePlan = value; }
    public bool ValidateLicense { get => this.CanSetGenericLicense; set => this.CanSetGenericLicense = value; }
    public bool TrackAllLicenseAttempts { get => this.CanSeeAllData; set => this.CanSeeAllData = value; }
    public bool TrackLicenseErrors { get => this.CanEditLicense; set => this.CanEditLicense = value; }
    public bool TrackLicenseInvalid { get => this.MaintenancePlanEnabledByDefault; set => this.MaintenancePlanEnabledByDefault = value; }
    public bool TrackLicenseExpired { get => this.CanSendMail; set => this.CanSendMail = value; }
    public string VendorPortalUsername { get => this.Searches; set => this.Searches = value; }
    public string VendorPortalPassword { get => this.EmailTemplates; set => this.EmailTemplates = value; }
    public long Errors { get => this.MaxPermKeys; set => this.MaxPermKeys = value; }
    public long InvalidErrors { get => this.MaxTrialKeys; set => this.MaxTrialKeys = value; }
    public long InvalidIncrement { get => this.MinTrialDuration; set => this.MinTrialDuration = value; }
    public long InvalidPeriod { get => this.MaxTrialDuration; set => this.MaxTrialDuration = value; }
    public long ErrorsIncrement { get => this.MaxActivationsInKey; set => this.MaxActivationsInKey = value; }
    public long ErrorsPeriod { get => this.MaxKeysPerCustomer; set => this.MaxKeysPerCustomer = value; }
    public bool IncDailyForSingleUser { get => this.CanSetFloatingSeats; set => this.CanSetFloatingSeats = value; }
    public bool EnforceQlmethodLimit { get => this.CanSetFeatures; set => this.CanSetFeatures = value; }
    public bool EnforceProxyUsageLimit { get => this.CanSetProductProperties; set => this.CanSetProductProperties = value; }
    /// <summary>
    /// The DateTime alias of MaxExpiryDate; its unset default is MinValue.
    /// </summary>
    public DateTime NumKeysIssuedReset { get => this.MaxExpiryDate; set => this.MaxExpiryDate = value; }
    public long RedistExpirationDays { get => this.MaxSubscriptionKeys; set => this.MaxSubscriptionKeys = value; }
    /// <summary>
    /// Shares CustomerID, which GetExistingAccessOptions can overwrite from the database.
    /// </summary>
    public int AccessOptions { get => this.CustomerID; set => this.CustomerID = value; }
    public long QlmethodsPerSeat { get => this.NumPermKeysIssued; set => this.NumPermKeysIssued = value; }
    public long QlmethodsPerSeatRev { get => this.NumTrialKeysIssued; set => this.NumTrialKeysIssued = value; }
    public long QlmethodsPerSeatNav { get => this.NumSubscriptionKeysIssued; set => this.NumSubscriptionKeysIssued = value; }
    public bool EnableDockerImageLimit { get => this.CanViewAnalytics; set => this.CanViewAnalytics = value; }
    public bool EnableInstalledNodeLimit { get => this.CanSeeAllOrganizations; set => this.CanSeeAllOrganizations = value; }
    public bool EnableTrackDockerImage { get => this.CanLoginToMobileApp; set => this.CanLoginToMobileApp = value; }
    public bool EnableTrackInstalledNode { get => this.CanAccessLicenseServerEncryptionKeys; set => this.CanAccessLicenseServerEncryptionKeys = value; }
    /// <summary>
    /// Goes through the AffiliateNewID setter, which trims, so null cannot be assigned.
    /// </summary>
    public string NewAffiliateID { get => this.AffiliateNewID; set => this.AffiliateNewID = value; }
    public bool IsDeleted { get => this.Deleted; set => this.Deleted = value; }
    /// <summary>
    /// Unlike the other aliases, this one has its own storage. It defaults to true, is set by no
    /// constructor and is read by no method here.
    /// </summary>
    public bool IsActive { get; set; } = true;

    // QlmWeb.EditAffiliatesFrm edits the group's settings under these names. Its first-commit getters are
    // proxies lettered in the order of the full constructor (lpl.. = maxEvalKeysPerComputerID.., lqv = the
    // DateTime maxExpiryDate, lqw = maxSubscriptionKeys); each setter writes the control its getter fills,
    // and the form's checks (Quota + BatchSize + Priority <= MaxDownloads) are the perm/trial/subscription
    // quotas against the total. Each name stands for the member named beside it.
    public long MaxSessions { get => this.MaxEvalKeysPerComputerID; set => this.MaxEvalKeysPerComputerID = value; }
    /// <summary>
    /// This second set overlaps the first. MaxSessions and NumActivationsIssued both forward to
    /// MaxEvalKeysPerComputerID, so writing through either name changes the value the other reads.
    /// </summary>
    public long MaxUploads { get => this.MaxPermKeysPerComputerID; set => this.MaxPermKeysPerComputerID = value; }
    public long MaxDownloads { get => this.MaxTotalKeys; set => this.MaxTotalKeys = value; }
    public bool CanExportData { get => this.CanCreateKeys; set => this.CanCreateKeys = value; }
    public bool CanManageGroups { get => this.CanActivateKeys; set => this.CanActivateKeys = value; }
    public bool CanSchedule { get => this.CanReleaseKeys; set => this.CanReleaseKeys = value; }
    public bool CanAudit { get => this.CanDeleteKeys; set => this.CanDeleteKeys = value; }
    public bool CanRunReport { get => this.CanRevokeKeys; set => this.CanRevokeKeys = value; }
    public bool CanSendEmail { get => this.CanRenewSubscription; set => this.CanRenewSubscription = value; }
    public bool CanAccessApi { get => this.CanCreateCustomers; set => this.CanCreateCustomers = value; }
    public bool CanUseBilling { get => this.CanDeleteCustomers; set => this.CanDeleteCustomers = value; }
    public bool CanManageAffiliates { get => this.CanExportKeys; set => this.CanExportKeys = value; }
    /// <summary>
    /// The same field as ExpirationDays: the reactivation limit used by CanActivateLicense.
    /// </summary>
    public long MaxQueries { get => this.MaxReactivationsPerKey; set => this.MaxReactivationsPerKey = value; }
    public bool CanViewLogs { get => this.CanSetExpiryDuration; set => this.CanSetExpiryDuration = value; }
    public long MaxReports { get => this.DefaultExpiryDuration; set => this.DefaultExpiryDuration = value; }
    public bool CanManageUsers { get => this.CanSetExpiryDate; set => this.CanSetExpiryDate = value; }
    public bool CanManageTemplates { get => this.CanSetMaintenancePlan; set => this.CanSetMaintenancePlan = value; }
    /// <summary>
    /// Reaches DefaultMaintenancePlanDuration, which has no name in the first alias set.
    /// </summary>
    public long MaxExports { get => this.DefaultMaintenancePlanDuration; set => this.DefaultMaintenancePlanDuration = value; }
    public bool CanDelete { get => this.CanSetGenericLicense; set => this.CanSetGenericLicense = value; }
    public bool CanEdit { get => this.CanSeeAllData; set => this.CanSeeAllData = value; }
    public bool CanImportData { get => this.CanEditLicense; set => this.CanEditLicense = value; }
    public bool AllowExport { get => this.MaintenancePlanEnabledByDefault; set => this.MaintenancePlanEnabledByDefault = value; }
    public bool CanView { get => this.CanSendMail; set => this.CanSendMail = value; }
    public long Quota { get => this.MaxPermKeys; set => this.MaxPermKeys = value; }
    public long BatchSize { get => this.MaxTrialKeys; set => this.MaxTrialKeys = value; }
    public long Delay { get => this.MinTrialDuration; set => this.MinTrialDuration = value; }
    public long Retry { get => this.MaxTrialDuration; set => this.MaxTrialDuration = value; }
    public long Timeout { get => this.MaxActivationsInKey; set => this.MaxActivationsInKey = value; }
    public long Limit { get => this.MaxKeysPerCustomer; set => this.MaxKeysPerCustomer = value; }
    public bool AllowBulk { get => this.CanSetFloatingSeats; set => this.CanSetFloatingSeats = value; }
    /// <summary>
    /// MaxSubscriptionKeys, the subscription cap checked in CanGenerateKeys.
    /// </summary>
    public long Priority { get => this.MaxSubscriptionKeys; set => this.MaxSubscriptionKeys = value; }
    // The form's third selection list beside Searches and EmailTemplates (set on a new group with them): the products.
    public string Permissions { get => this.Products; set => this.Products = value; }

    // Re-reads the group's customer ID from its stored row; a group without a row keeps its own.
    public void GetExistingAccessOptions(string sqlConnectionString)
    {
      // Uses the connection string passed in, not the one stored on the group.
      AffiliatesTableAdapter ta = new AffiliatesTableAdapter();
      QlmSvcLib.QQlmUtils.SetConnectionString(ta.Connection, sqlConnectionString);
      QlmSvcLib.AffiliatesDs.AffiliatesDataTable dt = ta.GetData(this.AffiliateID);
      // Only the first row is read. A table without a CustomerID column, or a null value, leaves
      // the current CustomerID unchanged.
      if (dt.Rows.Count > 0 && dt.Columns.Contains("CustomerID") && !dt.Rows[0].IsNull("CustomerID"))
        this.CustomerID = Convert.ToInt32(dt.Rows[0]["CustomerID"]);
    }
    #endregion

    #endregion AffilateData methods
  }
  #endregion
}
