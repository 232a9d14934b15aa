/*
 * Holds one licence record and fills it from three sources: a DataRow (Initialize and
 * InitializeFromActivationLog, through the GetValue, GetIntValue, GetDateValue and GetBoolValue
 * helpers), a server reply in XML (LoadLicenseXml), and XML written by XmlSerializer
 * (DeserializeFromXml). After LoadLicenseXml reads the reply, it sets Status by testing the
 * integer licenseStatus bit flags with IsKeyValid, IsTrue and IsLicenseValid. Dates live in
 * DateTime properties that XML ignores; paired string properties carry them in XML in fixed
 * formats, and JSON ignores those strings. Several public properties share one field, so writing
 * either name changes both. The DataRow and server-XML loaders catch their own exceptions and
 * leave defaults in place: -1 or -2 for numbers, DateTime.MinValue for dates and empty strings for
 * text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace QlmLicenseLib;

/// <summary>
/// The class is exposed to COM under the ProgId and Guid below, so COM clients bind to those
/// values. XmlRoot makes QuickLicenseManager the serialized root element, which is the same element
/// name LoadLicenseXml selects and DeserializeFromXml renames the root to.
/// </summary>
[ComVisible(true)]
[ProgId("Bratelor.LicenseInfo")]
[GuidAttribute("D40AFCE9-0904-4C99-9E25-4D98901DB4D6")]
[Serializable]
[ToolboxItem(false)]
[XmlRoot("QuickLicenseManager")]
public class LicenseInfo : ILicenseInfo, INotifyPropertyChanged
{
    /// <summary>
    /// Backs both ActivationKey, which raises PropertyChanged, and Keys, which writes the field
    /// without notification.
    /// </summary>
    private string activationKey = string.Empty;
    private bool usesAdminEncryption;
    private ELicenseModel licenseModel;
    /// <summary>
    /// -1 means no licence row has been loaded. Initialize writes the field directly and falls back
    /// to -1 when the LicenseID column is absent.
    /// </summary>
    private int licenseID = -1;
    private EComputerType computerType;
    /// <summary>
    /// One field behind ServerErrorCode, ServerResultCode, ServerErrorCodeValue and
    /// ServerResultCodeValue, so the error and result codes can never differ.
    /// </summary>
    private EServerErrorCode errorCode;
    private ELicenseEvent licenseEvent;
    private string computerKey = string.Empty;
    private string fullName = string.Empty;
    private string company = string.Empty;
    private string country = string.Empty;
    private string email = string.Empty;
    private string affiliateID = string.Empty;
    private EOrderStatus orderStatus;
    private string latestVersion = string.Empty;
    private string eligibleVersion = string.Empty;
    private string latestVersionUrl = string.Empty;
    private string latestVersionNotes = string.Empty;
    /// <summary>
    /// Set only by LoadLicenseXml and the ServerDate or ServerDateString setters. IsLicenseValid
    /// does not read it and uses the local clock instead.
    /// </summary>
    private DateTime serverDate = DateTime.MinValue;
    private string serverVersion = string.Empty;
    /// <summary>
    /// Stays NotSet until LoadLicenseXml decides Success or Error. SerializeToXml writes it under
    /// the "status" element.
    /// </summary>
    private ReturnStatus returnStatus = ReturnStatus.NotSet;
    /// <summary>
    /// ELicenseStatus bit flags stored as an int and tested with IsTrue. LoadLicenseXml overwrites
    /// the value from the reply, and IsLicenseValid may replace it with EKeyMachineInvalid.
    /// </summary>
    private int licenseStatus = (int)ELicenseStatus.EKeyPermanent;
    private int duration = -1;
    /// <summary>
    /// DateTime.MinValue marks a date as unset. The string properties then write it as "0001-01-01
    /// 00:00", and a date string that fails to parse comes back as MinValue.
    /// </summary>
    private DateTime expiryDate = DateTime.MinValue;
    private DateTime newExpiryDate = DateTime.MinValue;
    private DateTime releaseDate = DateTime.MinValue;
    private DateTime activationDate = DateTime.MinValue;
    private DateTime maintenanceRenewalDate = DateTime.MinValue;
    /// <summary>
    /// Shared by RegisteredComputerName and ComputerName.
    /// </summary>
    private string registeredComputerName = string.Empty;
    private string registeredComputerKey = string.Empty;
    /// <summary>
    /// Shared by RegisteredComputerID and ComputerID. LoadLicenseXml fills it from the reply, and
    /// IsLicenseValid compares it with the caller's computer ID.
    /// </summary>
    private string registeredComputerID = string.Empty;
    private string vendorID = string.Empty;
    private string warningMessage = string.Empty;
    /// <summary>
    /// Filled from the reply's "error" element, by IsLicenseValid when a check fails, or with an
    /// exception message by LoadLicenseXml.
    /// </summary>
    private string errorMessage = string.Empty;
    private string infoMessage = string.Empty;
    private string floatingLicenseLocation = string.Empty;
    private string features = string.Empty;
    /// <summary>
    /// newFeatures, newExpiryDate and newFloatingSeats keep their defaults unless a caller sets
    /// them. LicenseUpdatedOnServer treats any change from the default as an update.
    /// </summary>
    private string newFeatures = string.Empty;
    private string userData = string.Empty;
    private string orderID = string.Empty;
    /// <summary>
    /// Shared by ReceiptID and SubscriptionID. Both getters return it trimmed, while the stored
    /// value keeps its spaces.
    /// </summary>
    private string receiptID = string.Empty;
    private int productID = -1;
    private int majorVersion = -1;
    private int minorVersion = -1;
    private string productName = string.Empty;
    private int numLicenses = -1;
    private int floatingSeats = -1;
    private int newFloatingSeats = -1;
    private bool genericLicense;
    private bool revokedLicense;
    private int activationCount = -1;
    private string authorizationCode = string.Empty;
    private string comment = string.Empty;
    private string legacyKey = string.Empty;
    private int availableLicenses = -1;
    private DateTime orderDate = DateTime.MinValue;
    private string productProperties = string.Empty;
    private string bundleID = string.Empty;
    /// <summary>
    /// -2 is the unset value for both release limits, unlike the -1 used elsewhere. Initialize
    /// falls back to the same -2.
    /// </summary>
    private int maxReleaseCount = -2;
    private int maxReleasePeriodInDays = -2;
    private int organizationID = -1;
    private string organizationName = string.Empty;
    private string userAccountPwd = string.Empty;
    private int userID = -1;
    private int nonInstalledOrdersCount = -1;
    private string clientVersion = string.Empty;
    private DateTime offlineExpiryDate = DateTime.MinValue;
    /// <summary>
    /// Initialize reads it from the IP_Address column, or from IPAddress when the first column
    /// gives an empty value.
    /// </summary>
    private string ip_address = string.Empty;
    private DateTime lastAccessedDate = DateTime.MinValue;
    private int remainingDeactivations = -1;
    private bool enableMaintenancePlan;
    private string emailDistributionList = string.Empty;

    /// <summary>
    /// Every field starts from its initializer above. The XmlSerializer used in SerializeToXml and
    /// DeserializeFromXml needs this public parameterless constructor.
    /// </summary>
    public LicenseInfo()
    {
    }

    /// <summary>
    /// Copies one database row into the record. Each column is read through a helper that returns
    /// the given default when the column is absent, null or unconvertible. Each enum is parsed
    /// inside its own try, so one bad value leaves only that property unchanged and the rest are
    /// still read. The outer catch means no exception reaches the caller. A failure there stops the
    /// copy part-way, with earlier properties set and later ones untouched.
    /// </summary>
    public void Initialize(System.Data.DataRow dr)
    {
        try
        {
            ActivationDate = GetDateValue(dr, "ActivationDate");
            // Written to the field directly. The GetIntValue overload without a default yields -1
            // for a missing or non-numeric column.
            licenseID = GetIntValue(dr, "LicenseID");
            // The fallback is the current key, so a row without an ActivationKey column keeps the
            // key already held.
            ActivationKey = GetValue(dr, "ActivationKey", activationKey);
            MaintenanceRenewalDate = GetDateValue(dr, "MaintenanceRenewalDate");
            OfflineExpiryDate = GetDateValue(dr, "OfflineExpiryDate");
            ReleaseDate = GetDateValue(dr, "ReleaseDate");
            LastAccessedDate = GetDateValue(dr, "LastAccessedDate");
            Company = GetValue(dr, "Company", string.Empty);
            Country = GetValue(dr, "Country", string.Empty);
            ComputerKey = GetValue(dr, "ComputerKey", string.Empty);
            ComputerID = GetValue(dr, "ComputerID", "");
            ComputerName = GetValue(dr, "ComputerName", "");
            // The SubscriptionDuration column feeds Duration. A missing or unreadable value
            // becomes -1.
            Duration = GetIntValue(dr, "SubscriptionDuration");
            Email = GetValue(dr, "Email", string.Empty);
            ExpiryDate = GetDateValue(dr, "SubscriptionExpiryDate");
            Features = GetValue(dr, "Features", string.Empty);
            FloatingLicenseLocation = GetValue(dr, "FloatingLicenseLocation", string.Empty);
            FullName = GetValue(dr, "FullName", string.Empty);

            // "none" is only a fallback string. If Enum.Parse cannot match it or the column's
            // text, the catch leaves LicenseModel as it was.
            string licenseModelValue = GetValue(dr, "LicenseModel", "none");
            try
            {
                LicenseModel = (ELicenseModel)Enum.Parse(typeof(ELicenseModel), licenseModelValue);
            }
            catch
            {
            }

            OrderID = GetValue(dr, "OrderID", string.Empty);
            ReceiptID = GetValue(dr, "ReceiptID", string.Empty);
            ProductID = GetIntValue(dr, "ProductID", -1);
            MajorVersion = GetIntValue(dr, "MajorVersion", -1);
            MinorVersion = GetIntValue(dr, "MinorVersion", -1);
            NumLicenses = GetIntValue(dr, "NumLicenses", -1);
            FloatingSeats = GetIntValue(dr, "FloatingSeats", -1);
            UserData = GetValue(dr, "UserData1", "");
            AffiliateID = GetValue(dr, "AffiliateID", "");
            UserID = GetIntValue(dr, "UserID", -1);

            string computerType = GetValue(dr, "ComputerType", "");
            try
            {
                // An empty value is skipped instead of being left to throw in Enum.Parse, so
                // ComputerType stays unchanged.
                if (!string.IsNullOrEmpty(computerType))
                {
                    ComputerType = (EComputerType)Enum.Parse(typeof(EComputerType), computerType);
                }
            }
            catch
            {
            }

            string orderStatusValue = GetValue(dr, "OrderStatus", "");
            try
            {
                // A value starting with "E" is read as an EOrderStatus name. Any other value is
                // parsed as the OrderStatus enum and converted to EOrderStatus by its numeric
                // value.
                if (orderStatusValue.StartsWith("E"))
                {
                    OrderStatus = (EOrderStatus)Enum.Parse(typeof(EOrderStatus), orderStatusValue);
                }
                else
                {
                    OrderStatus = (EOrderStatus)(OrderStatus)Enum.Parse(typeof(OrderStatus), orderStatusValue);
                }
            }
            catch
            {
                // Last attempt: prefix "E" and remove all spaces, so "A B" becomes "EAB". If that
                // name does not exist either, OrderStatus stays unchanged.
                orderStatusValue = "E" + orderStatusValue.Trim().Replace(" ", "");
                try
                {
                    OrderStatus = (EOrderStatus)Enum.Parse(typeof(EOrderStatus), orderStatusValue);
                }
                catch
                {
                }
            }

            Comment = GetValue(dr, "Comment", "");
            LegacyKey = GetValue(dr, "LegacyKey", "");
            GenericLicense = GetBoolValue(dr, "GenericLicense", false);
            // The fallback here is 1, although the field starts at -1, so a row without the column
            // reports one available licence.
            AvailableLicenses = GetIntValue(dr, "AvailableLicenses", 1);
            // The row's Disabled column maps to RevokedLicense, matching its "disabled" XML
            // element name.
            RevokedLicense = GetBoolValue(dr, "Disabled", false);
            OrderDate = GetDateValue(dr, "OrderDate");
            ActivationCount = GetIntValue(dr, "ActivationCount", -1);
            ProductProperties = GetValue(dr, "Properties", "");
            BundleID = GetValue(dr, "BundleID", "");
            ProductName = GetValue(dr, "ProductName", "");
            MaxReleaseCount = GetIntValue(dr, "MaxReleaseCount", -2);
            MaxReleasePeriodInDays = GetIntValue(dr, "MaxReleasePeriodInDays", -2);
            OrganizationID = GetIntValue(dr, "OrganizationID", -1);
            OrganizationName = GetValue(dr, "OrganizationName", "");
            ClientVersion = GetValue(dr, "ClientVersion", "");
            IP_Address = GetValue(dr, "IP_Address", "");
            // Tests the field the IP_Address setter just wrote. The IPAddress column is read only
            // when the first column was missing, null or empty.
            if (string.IsNullOrEmpty(ip_address))
            {
                IP_Address = GetValue(dr, "IPAddress", "");
            }
            EmailDistributionList = GetValue(dr, "EmailDistributionList", "");
        }
        catch
        {
        }
    }

    /// <summary>
    /// Fills the record from an activation-log row using the same helpers and fallbacks as
    /// Initialize, but with a different set of columns. It also reads ActivationEmail and
    /// ActivationFullName, and leaves LicenseID, Company, Country and the organization, IP and
    /// bundle fields untouched. ComputerType and OrderStatus are parsed with less pre-checking than
    /// in Initialize, as noted below. All exceptions are swallowed.
    /// </summary>
    public void InitializeFromActivationLog(System.Data.DataRow dr)
    {
        try
        {
            ActivationDate = GetDateValue(dr, "ActivationDate");
            // Falls back to the key already held when the column is absent.
            ActivationKey = GetValue(dr, "ActivationKey", activationKey);
            ComputerKey = GetValue(dr, "ComputerKey", string.Empty);
            ComputerID = GetValue(dr, "ComputerID", "");
            ComputerName = GetValue(dr, "ComputerName", "");
            Duration = GetIntValue(dr, "SubscriptionDuration");
            Email = GetValue(dr, "Email", string.Empty);
            ExpiryDate = GetDateValue(dr, "SubscriptionExpiryDate");
            Features = GetValue(dr, "Features", string.Empty);
            FloatingLicenseLocation = GetValue(dr, "FloatingLicenseLocation", string.Empty);
            FullName = GetValue(dr, "FullName", string.Empty);
            // The only loader that fills ActivationEmail and ActivationFullName.
            ActivationEmail = GetValue(dr, "ActivationEmail", string.Empty);
            ActivationFullName = GetValue(dr, "ActivationFullName", string.Empty);

            string licenseModelValue = GetValue(dr, "LicenseModel", "none");
            try
            {
                LicenseModel = (ELicenseModel)Enum.Parse(typeof(ELicenseModel), licenseModelValue);
            }
            catch
            {
            }

            OrderID = GetValue(dr, "OrderID", string.Empty);
            ReceiptID = GetValue(dr, "ReceiptID", string.Empty);
            ProductID = GetIntValue(dr, "ProductID", -1);
            MajorVersion = GetIntValue(dr, "MajorVersion", -1);
            MinorVersion = GetIntValue(dr, "MinorVersion", -1);
            NumLicenses = GetIntValue(dr, "NumLicenses", -1);
            FloatingSeats = GetIntValue(dr, "FloatingSeats", -1);
            MaintenanceRenewalDate = GetDateValue(dr, "MaintenanceRenewalDate");
            OfflineExpiryDate = GetDateValue(dr, "OfflineExpiryDate");
            UserData = GetValue(dr, "UserData1", "");
            AffiliateID = GetValue(dr, "AffiliateID", "");
            MajorVersion = GetIntValue(dr, "MajorVersion", -1);
            MinorVersion = GetIntValue(dr, "MinorVersion", -1);
            UserID = GetIntValue(dr, "UserID", -1);

            string computerType = GetValue(dr, "ComputerType", "");
            try
            {
                // No empty check here. An empty or unknown value makes Enum.Parse throw, the catch
                // swallows it and ComputerType keeps its previous value.
                ComputerType = (EComputerType)Enum.Parse(typeof(EComputerType), computerType);
            }
            catch
            {
            }

            string orderStatusValue = GetValue(dr, "OrderStatus", "");
            try
            {
                // Tries only EOrderStatus names, with no OrderStatus-enum path. Text that fails
                // goes to the "E"-prefix retry below.
                OrderStatus = (EOrderStatus)Enum.Parse(typeof(EOrderStatus), orderStatusValue);
            }
            catch
            {
                orderStatusValue = "E" + orderStatusValue.Trim().Replace(" ", "");
                try
                {
                    OrderStatus = (EOrderStatus)Enum.Parse(typeof(EOrderStatus), orderStatusValue);
                }
                catch
                {
                }
            }

            GenericLicense = GetBoolValue(dr, "GenericLicense", false);
            AvailableLicenses = GetIntValue(dr, "AvailableLicenses", 1);
            RevokedLicense = GetBoolValue(dr, "Disabled", false);
            OrderDate = GetDateValue(dr, "OrderDate");
            ActivationCount = GetIntValue(dr, "ActivationCount", -1);
            ProductProperties = GetValue(dr, "Properties", "");
            ProductName = GetValue(dr, "ProductName", "");
        }
        catch
        {
        }
    }

    /// <summary>
    /// Parses text into EOrderStatus in two attempts: first as given, then with an "E" prefix and
    /// no spaces. When both fail it returns ENone, and it throws nothing for unknown names.
    /// </summary>
    public static EOrderStatus ParseOrderStatus(string orderStatus)
    {
        EOrderStatus status = EOrderStatus.ENone;
        try
        {
            status = (EOrderStatus)Enum.Parse(typeof(EOrderStatus), orderStatus);
        }
        catch
        {
            // Example: "A B" is retried as "EAB".
            orderStatus = "E" + orderStatus.Trim().Replace(" ", "");
            try
            {
                status = (EOrderStatus)Enum.Parse(typeof(EOrderStatus), orderStatus);
            }
            catch
            {
            }
        }
        return status;
    }

    /// <summary>
    /// Accepts the invariant forms "yyyy-MM-dd HH:mm:ss" and, failing that, "yyyy-MM-dd HH:mm".
    /// Empty, null or unmatched text returns DateTime.MinValue, because a failed TryParseExact sets
    /// its out value to MinValue.
    /// </summary>
    private DateTime ParseDate(string date)
    {
        DateTime result = DateTime.MinValue;
        try
        {
            if (!string.IsNullOrEmpty(date))
            {
                if (!DateTime.TryParseExact(date, "yyyy-MM-dd HH:mm:ss", (IFormatProvider)CultureInfo.InvariantCulture,
                        DateTimeStyles.None, out result))
                {
                    // The minute-precision form is tried only after the form with seconds fails.
                    // Its result is returned even when it fails too, which gives MinValue.
                    DateTime.TryParseExact(date, "yyyy-MM-dd HH:mm", (IFormatProvider)CultureInfo.InvariantCulture,
                        DateTimeStyles.None, out result);
                }
            }
        }
        catch
        {
        }
        return result;
    }

    /// <summary>
    /// Loads the record from a serialized DataSet string. It returns true only when at least one
    /// table with a row exists, and then only the first row of the first table is used. An empty
    /// data set returns false with an empty errorMessage, while an exception returns false with the
    /// exception's message.
    /// </summary>
    public bool LoadLicenseInfoFromDataset(string dataSet, out string errorMessage)
    {
        bool result = false;
        errorMessage = string.Empty;
        try
        {
            var ds = QlmXmlUtils.LoadDataSetFromXml(dataSet);
            if ((ds is not null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
            {
                DataRow dr = ds.Tables[0].Rows[0];
                // Initialize swallows its own errors, so true here does not mean every column was
                // readable.
                Initialize(dr);
                result = true;
            }
        }
        catch (Exception ex)
        {
            errorMessage = ex.Message;
        }

        return result;
    }

    /// <summary>
    /// Builds one LicenseInfo per row of the first table, in row order. An empty or table-less data
    /// set gives an empty list. If an exception occurs, the rows added before it stay in the
    /// returned list and errorMessage holds the message.
    /// </summary>
    public static List<ILicenseInfo> LoadLicenseInfoListFromDataset(string dataSet, out string errorMessage)
    {
        errorMessage = string.Empty;
        List<ILicenseInfo> result = new List<ILicenseInfo>();
        try
        {
            var ds = QlmXmlUtils.LoadDataSetFromXml(dataSet);
            if ((ds is not null) && (ds.Tables.Count > 0))
            {
                DataRowCollection rows = ds.Tables[0].Rows;
                if (rows != null)
                {
                    foreach (DataRow dr in rows)
                    {
                        // A new instance per row, so every entry starts from the field defaults
                        // instead of from the previous row's values.
                        ILicenseInfo licenseInfo = new LicenseInfo();
                        licenseInfo.Initialize(dr);
                        result.Add(licenseInfo);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            errorMessage = ex.Message;
        }

        return result;
    }

    /// <summary>
    /// Reads a server reply whose root is QuickLicenseManager, copies its elements into the record,
    /// then sets Status. The order matters: licenseStatus and RegisteredComputerID must be read
    /// before the final checks that use them. Any exception sets Status to Error with the exception
    /// text in ErrorMessage. Fields read before the failure keep their new values, while later ones
    /// keep their old values.
    /// </summary>
    public void LoadLicenseXml(string licenseXml, string computerID)
    {
        try
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With a null resolver, LoadXml does not fetch external DTDs or entities named in the
            // reply.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(licenseXml);
            XmlNode xmlLicenseRoot = xmlDoc.SelectSingleNode("QuickLicenseManager");
            // The reply's "status" element is the integer licence flag set, and it defaults to 0
            // when absent. SerializeToXml uses "status" for ReturnStatus instead. A status of 0
            // fails IsKeyValid, because IsTrue(0, x) is always true.
            licenseStatus = QlmXmlUtils.GetIntNodeValue(xmlLicenseRoot, "status", 0);
            ServerErrorCode = (EServerErrorCode)QlmXmlUtils.GetIntNodeValue(xmlLicenseRoot, "errorCode", 0);
            string strLicenseModel = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "licenseModel", "");
            if (!string.IsNullOrEmpty(strLicenseModel))
            {
                // Unlike Initialize, this parse is not guarded. An unknown model name jumps to the
                // outer catch, so every later element is left unread.
                LicenseModel = (ELicenseModel)Enum.Parse(typeof(ELicenseModel), strLicenseModel);
            }
            string strComputerType = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "computerType", "");
            if (!string.IsNullOrEmpty(strComputerType))
            {
                // Written to the field directly. An unknown name also ends the load through the
                // outer catch.
                computerType = (EComputerType)Enum.Parse(typeof(EComputerType), strComputerType);
            }
            string strExpDate = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "expiryDate", "");
            if (!string.IsNullOrEmpty(strExpDate))
            {
                // Dates are parsed only when the element has text. Absent elements keep the
                // previous value, and text in an unaccepted format becomes MinValue.
                ExpiryDate = ParseDate(strExpDate);
            }

            string strMaintRenewalDate = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "maintenanceRenewalDate", "");
            if (!string.IsNullOrEmpty(strMaintRenewalDate))
            {
                MaintenanceRenewalDate = ParseDate(strMaintRenewalDate);
            }

            string strOfflineExpiryDate = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "offlineExpiryDate", "");
            if (!string.IsNullOrEmpty(strOfflineExpiryDate))
            {
                OfflineExpiryDate = ParseDate(strOfflineExpiryDate);
            }

            string strLastAccessedDate = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "lastAccessedDate", "");
            if (!string.IsNullOrEmpty(strLastAccessedDate))
            {
                LastAccessedDate = ParseDate(strLastAccessedDate);
            }

            string strReleaseDate = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "releaseDate", "");
            if (!string.IsNullOrEmpty(strReleaseDate))
            {
                ReleaseDate = ParseDate(strReleaseDate);
            }
            string strActivateDate = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "activationDate", "");
            if (!string.IsNullOrEmpty(strActivateDate))
            {
                ActivationDate = ParseDate(strActivateDate);
            }
            string strServerDate = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "serverDate", "");
            if (!string.IsNullOrEmpty(strServerDate))
            {
                // The field is written directly. Only LoadLicenseXml and the ServerDate setters
                // update it.
                serverDate = ParseDate(strServerDate);
            }
            serverVersion = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "serverVersion", "");
            FloatingSeats = QlmXmlUtils.GetIntNodeValue(xmlLicenseRoot, "floatingSeats", 0);
            // The "numActivationsAllowed" element feeds NumLicenses and defaults to 1.
            // FloatingSeats defaults to 0 and AvailableLicenses to -1.
            NumLicenses = QlmXmlUtils.GetIntNodeValue(xmlLicenseRoot, "numActivationsAllowed", 1);
            AvailableLicenses = QlmXmlUtils.GetIntNodeValue(xmlLicenseRoot, "availableLicenses", -1);
            UserData = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "userData", "");
            // The reply's "computerID" becomes the registered ID that IsLicenseValid compares with
            // the caller's computer ID.
            RegisteredComputerID = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "computerID", "");
            // The "result" and "error" elements go straight into the message fields.
            // IsLicenseValid may then overwrite the error message.
            infoMessage = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "result", "");
            errorMessage = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "error", "");
            Features = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "features", "");
            Duration = QlmXmlUtils.GetIntNodeValue(xmlLicenseRoot, "duration", -1);
            ActivationKey = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "activationKey", "");
            // The reply names the computer key "pckey", the same element name the PcKey property
            // serializes under.
            ComputerKey = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "pckey", "");
            Company = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "userCompany", "");
            FullName = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "userFullName", "");
            Email = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "userEmail", "");
            OrganizationName = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "userOrganizationName", "");
            Country = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "country", "");
            ProductID = QlmXmlUtils.GetIntNodeValue(xmlLicenseRoot, "productID", -1);
            MajorVersion = QlmXmlUtils.GetIntNodeValue(xmlLicenseRoot, "majorVersion", -1);
            MinorVersion = QlmXmlUtils.GetIntNodeValue(xmlLicenseRoot, "minorVersion", -1);
            ProductProperties = QlmXmlUtils.GetStringNodeValue(xmlLicenseRoot, "productProperties", "");

            // Checks run in a fixed order: invalid flags give Error first, then a key awaiting
            // activation gives Success, and only then is the computer ID compared.
            if (!IsKeyValid(LicenseStatus))
            {
                returnStatus = ReturnStatus.Error;
            }
            else if (IsTrue(licenseStatus, (int)ELicenseStatus.EKeyNeedsActivation))
            {
                // Success here skips IsLicenseValid, so no computer ID comparison happens for a
                // key that still needs activation.
                returnStatus = ReturnStatus.Success;
            }
            else if (IsLicenseValid(computerID))
            {
                // IsLicenseValid can set ErrorMessage and rewrite licenseStatus as well as
                // returning the result.
                returnStatus = ReturnStatus.Success;
            }
            else
            {
                returnStatus = ReturnStatus.Error;
            }
        }
        catch (Exception ex)
        {
            // Also covers a missing root or malformed XML, and overwrites any message read
            // earlier.
            returnStatus = ReturnStatus.Error;
            errorMessage = ex.Message;
        }
    }

    /// <summary>
    /// Returns true if the returned license is valid.
    /// </summary>
    public bool IsLicenseValid(string computerID)
    {
        // A valid key status for this computer gives true; an expired key only until its expiry
        // date has passed.
        bool result = false;
        // The error text uses the resource format with the computer key when one is held,
        // otherwise with the activation key. licenseStatus is left as received.
        if (!IsKeyValid(licenseStatus))
        {
            if (string.IsNullOrEmpty(computerKey))
            {
                ErrorMessage = string.Format(Resources.ResourceText68, ActivationKey);
            }
            else
            {
                ErrorMessage = string.Format(Resources.ResourceText68, ComputerKey);
            }
            result = false;
        }
        else if (string.Compare(computerID, registeredComputerID, ignoreCase: true) != 0)
        {
            // The comparison ignores case, and null does not equal an empty string. On a mismatch
            // the stored flags are replaced, so later reads of LicenseStatus show
            // EKeyMachineInvalid instead of the server's value.
            licenseStatus = (int)ELicenseStatus.EKeyMachineInvalid;
            result = false;
        }
        else if (IsTrue(licenseStatus, (int)ELicenseStatus.EKeyExpired))
        {
            // The local variable hides the serverDate field, so days are counted against this
            // machine's clock.
            DateTime serverDate = DateTime.Now;
            // Days are rounded away from zero. An expiry 0.4 days in the past gives 0 and passes,
            // while 0.5 days in the past gives -1 and fails.
            int days = (int)Math.Round(expiryDate.Subtract(serverDate).TotalDays, MidpointRounding.AwayFromZero);
            if (days < 0)
            {
                // The "d" format is the current culture's short date pattern.
                ErrorMessage = string.Format(Resources.ResourceText61, expiryDate.ToString("d"));
                result = false;
            }
            else
            {
                result = true;
            }
        }
        else if (IsTrue(licenseStatus, (int)ELicenseStatus.EKeyNeedsActivation))
        {
            result = true;
        }
        else
        {
            // Remaining statuses pass only if their bits overlap the permanent or demo flag in the
            // subset sense IsTrue uses.
            result = IsTrue(licenseStatus, (int)ELicenseStatus.EKeyPermanent) || IsTrue(licenseStatus, (int)ELicenseStatus.EKeyDemo);
        }

        return result;
    }

    /// <summary>
    /// True when any of the three "new" values differs from its default: NewExpiryDate not
    /// MinValue, NewFeatures not empty, or NewFloatingSeats not -1.
    /// </summary>
    public bool LicenseUpdatedOnServer => NewExpiryDate != DateTime.MinValue || !string.IsNullOrEmpty(NewFeatures) ||
                                          NewFloatingSeats != -1;

    /// <summary>
    /// Returns false when the status matches any of the five flags below under IsTrue. Because
    /// IsTrue also accepts a status whose bits are a subset of a flag, a status of 0 counts as
    /// invalid too.
    /// </summary>
    private bool IsKeyValid(int _status)
    {
        var result = false;
        if (IsTrue(_status, (int)ELicenseStatus.EKeyRevoked) ||
            IsTrue(_status, (int)ELicenseStatus.EKeyMaintenancePlanNotAllowed) ||
            IsTrue(_status, (int)ELicenseStatus.EKeyTrialNotAllowed) ||
            IsTrue(_status, (int)ELicenseStatus.EKeyExpired) ||
            IsTrue(_status, (int)ELicenseStatus.EKeyInvalid))
        {
            result = false;
        }
        else
        {
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Returns true if all set bits of one value are also set in the other
    /// </summary>
    private bool IsTrue(int nVal1, int nVal2)
    {
        // The test works in both directions. With 6 and 2: 6 & 2 = 2, which equals the second
        // value, so true. With 5 and 2: 5 & 2 = 0, which equals neither, so false. With 0 and any
        // value the result is always true.
        if (((nVal1 & nVal2) == nVal1) ||
            ((nVal1 & nVal2) == nVal2))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the column's text via ToString. A column that is absent, DBNull, or throws on access
    /// gives the default.
    /// </summary>
    public string GetValue(DataRow dr, string property, string defaultValue)
    {
        try
        {
            // DataColumnCollection returns null for an unknown column name, so absent columns are
            // checked before the row is indexed.
            if ((dr.Table.Columns[property] != null) && (!dr.IsNull(property)))
            {
                return dr[property].ToString();
            }
        }
        catch
        {
        }

        return defaultValue;
    }

    /// <summary>
    /// No default parameter: an absent or null column gives DateTime.MinValue.
    /// </summary>
    public DateTime GetDateValue(DataRow dr, string property)
    {
        try
        {
            if ((dr.Table.Columns[property] != null) && (!dr.IsNull(property)))
            {
                // A direct cast, so a column holding a date as text throws InvalidCastException,
                // which the catch turns into MinValue.
                return (DateTime)dr[property];
            }
        }
        catch
        {
        }

        return DateTime.MinValue;
    }

    /// <summary>
    /// Same as the overload below with -1 fixed as the fallback.
    /// </summary>
    public int GetIntValue(DataRow dr, string property)
    {
        try
        {
            if ((dr.Table.Columns[property] != null) && (!dr.IsNull(property)))
            {
                object val = dr[property];
                if (val is int)
                {
                    return (int)dr[property];
                }

                // Non-int values go through their text. A long 5 gives "5" and then 5, while "abc"
                // or "3000000000" throws in Convert.ToInt32 and yields the fallback.
                return Convert.ToInt32(val.ToString());
            }
        }
        catch
        {
        }

        return -1;
    }

    /// <summary>
    /// Reads an int column. An Int32 value is returned as is, and other types are converted from
    /// their text. An absent, null or unconvertible value returns defaultValue.
    /// </summary>
    public int GetIntValue(DataRow dr, string property, int defaultValue)
    {
        try
        {
            if ((dr.Table.Columns[property] != null) && (!dr.IsNull(property)))
            {
                object val = dr[property];
                if (val is int)
                {
                    return (int)dr[property];
                }

                return Convert.ToInt32(val.ToString());
            }
        }
        catch
        {
        }

        return defaultValue;
    }

    /// <summary>
    /// A bool column is returned as is. Other values are converted from text, so "True" and "false"
    /// work, while "1" throws a FormatException and gives defaultValue.
    /// </summary>
    public bool GetBoolValue(DataRow dr, string property, bool defaultValue)
    {
        try
        {
            if ((dr.Table.Columns[property] != null) && (!dr.IsNull(property)))
            {
                object val = dr[property];
                if (val is bool)
                {
                    return (bool)dr[property];
                }

                return Convert.ToBoolean(val.ToString());
            }
        }
        catch
        {
        }

        return defaultValue;
    }

    /// <summary>
    /// No loader in this class sets it; only callers or deserialization write it.
    /// </summary>
    [XmlElement("warning")]
    public string WarningMessage
    {
        get => warningMessage;
        set => warningMessage = value;
    }

    [XmlElement("error")]
    public string ErrorMessage
    {
        get => errorMessage;
        set => errorMessage = value;
    }

    [XmlElement("result")]
    public string InfoMessage
    {
        get => infoMessage;
        set => infoMessage = value;
    }

    /// <summary>
    /// Raises PropertyChanged only when the value changes. Keys writes the same field without
    /// notification, and both are serialized, under "avkey" and "keys".
    /// </summary>
    [XmlElement("avkey")]
    public string ActivationKey
    {
        get => activationKey;
        set
        {
            if (activationKey != value)
            {
                activationKey = value;
                OnPropertyChanged("ActivationKey");
            }
        }
    }

    /// <summary>
    /// PcKey shares this field, so the value is serialized under both "computerKey" and "pckey". On
    /// deserialization, whichever element is applied last wins.
    /// </summary>
    [XmlElement("computerKey")]
    public string ComputerKey
    {
        get => computerKey;
        set => computerKey = value;
    }

    [XmlElement("registeredComputerName")]
    public string RegisteredComputerName
    {
        get => registeredComputerName;
        set => registeredComputerName = value;
    }

    [XmlElement("registeredComputerKey")]
    public string RegisteredComputerKey
    {
        get => registeredComputerKey;
        set => registeredComputerKey = value;
    }

    /// <summary>
    /// ComputerID is an alias for this field, so XML output carries it as both
    /// "registeredComputerID" and "computerID".
    /// </summary>
    [XmlElement("registeredComputerID")]
    public string RegisteredComputerID
    {
        get => registeredComputerID;
        set => registeredComputerID = value;
    }

    [XmlElement("userFullName")]
    public string FullName
    {
        get => fullName;
        set => fullName = value;
    }

    [XmlElement("userCompany")]
    public string Company
    {
        get => company;
        set => company = value;
    }

    [XmlElement("country")]
    public string Country
    {
        get => country;
        set => country = value;
    }

    [XmlElement("affiliateID")]
    public string AffiliateID
    {
        get => affiliateID;
        set => affiliateID = value;
    }

    /// <summary>
    /// Uses an ordinal comparison, so a change in letter case alone still raises PropertyChanged.
    /// </summary>
    [XmlElement("userEmail")]
    public string Email
    {
        get => email;
        set
        {
            if (!string.Equals(email, value, StringComparison.Ordinal))
            {
                email = value;
                OnPropertyChanged("Email");
            }
        }
    }

    [XmlElement("latestVersion")]
    public string LatestVersion
    {
        get => latestVersion;
        set => latestVersion = value;
    }

    [XmlElement("eligibleVersion")]
    public string EligibleVersion
    {
        get => eligibleVersion;
        set => eligibleVersion = value;
    }

    [XmlElement("latestVersionUrl")]
    public string LatestVersionUrl
    {
        get => latestVersionUrl;
        set => latestVersionUrl = value;
    }

    [XmlElement("latestVersionNotes")]
    public string LatestVersionNotes
    {
        get => latestVersionNotes;
        set => latestVersionNotes = value;
    }

    /// <summary>
    /// Hidden from XML. ServerDateString carries this value in serialized form.
    /// </summary>
    [XmlIgnore]
    public DateTime ServerDate
    {
        get => serverDate;
        set => serverDate = value;
    }

    /// <summary>
    /// In serialized output, "status" holds this ReturnStatus. In a server reply read by
    /// LoadLicenseXml, the same element name holds licence flags.
    /// </summary>
    [XmlElement("status")]
    public ReturnStatus Status
    {
        get => returnStatus;
        set => returnStatus = value;
    }

    /// <summary>
    /// The raw flag set. StatusText renders it as ELicenseStatus names.
    /// </summary>
    [XmlElement("licenseStatus")]
    public int LicenseStatus
    {
        get => licenseStatus;
        set => licenseStatus = value;
    }

    [XmlElement("duration")]
    public int Duration
    {
        get => duration;
        set => duration = value;
    }

    /// <summary>
    /// Notifies only on change. In XML it travels as ExpiryDateString.
    /// </summary>
    [XmlIgnore]
    public DateTime ExpiryDate
    {
        get => expiryDate;
        set
        {
            if (expiryDate != value)
            {
                expiryDate = value;
                OnPropertyChanged("ExpiryDate");
            }
        }
    }

    [XmlIgnore]
    public DateTime ReleaseDate
    {
        get => releaseDate;
        set => releaseDate = value;
    }

    [XmlElement("vendorID")]
    public string VendorID
    {
        get => vendorID;
        set => vendorID = value;
    }

    [XmlElement("usesAdminEncryption")]
    public bool UsesAdminEncryption
    {
        get => usesAdminEncryption;
        set => usesAdminEncryption = value;
    }

    [XmlElement("floatingLicenseLocation")]
    public string FloatingLicenseLocation
    {
        get => floatingLicenseLocation;
        set => floatingLicenseLocation = value;
    }

    [XmlIgnore]
    public DateTime ActivationDate
    {
        get => activationDate;
        set => activationDate = value;
    }

    [XmlElement("licenseID")]
    public int LicenseID
    {
        get => licenseID;
        set => licenseID = value;
    }

    [XmlIgnore]
    public DateTime MaintenanceRenewalDate
    {
        get => maintenanceRenewalDate;
        set => maintenanceRenewalDate = value;
    }

    [XmlElement("features")]
    public string Features
    {
        get => features;
        set => features = value;
    }

    [XmlElement("orderID")]
    public string OrderID
    {
        get => orderID;
        set => orderID = value;
    }

    /// <summary>
    /// Leading and trailing spaces are removed on read, so "  abc " is returned as "abc". A null
    /// field gives an empty string.
    /// </summary>
    [XmlElement("receiptID")]
    public string ReceiptID
    {
        get
        {
            if (!string.IsNullOrEmpty(receiptID))
            {
                return receiptID.Trim();
            }

            return string.Empty;
        }
        set => receiptID = value;
    }

    /// <summary>
    /// The getter reuses ReceiptID's trimming, and the setter writes the same field.
    /// </summary>
    [XmlElement("subscriptionID")]
    public string SubscriptionID
    {
        get => ReceiptID;
        set => receiptID = value;
    }

    /// <summary>
    /// Notifies only when the model actually changes.
    /// </summary>
    [XmlElement("licenseModel")]
    public ELicenseModel LicenseModel
    {
        get => licenseModel;
        set
        {
            if (licenseModel != value)
            {
                licenseModel = value;
                OnPropertyChanged("LicenseModel");
            }
        }
    }

    [XmlElement("productID")]
    public int ProductID
    {
        get => productID;
        set => productID = value;
    }

    [XmlElement("majorVersion")]
    public int MajorVersion
    {
        get => majorVersion;
        set
        {
            if (majorVersion != value)
            {
                majorVersion = value;
                OnPropertyChanged("MajorVersion");
            }
        }
    }

    [XmlElement("minorVersion")]
    public int MinorVersion
    {
        get => minorVersion;
        set
        {
            if (minorVersion != value)
            {
                minorVersion = value;
                OnPropertyChanged("MinorVersion");
            }
        }
    }

    [XmlElement("numLicenses")]
    public int NumLicenses
    {
        get => numLicenses;
        set
        {
            if (numLicenses != value)
            {
                numLicenses = value;
                OnPropertyChanged("NumLicenses");
            }
        }
    }

    [XmlElement("floatingSeats")]
    public int FloatingSeats
    {
        get => floatingSeats;
        set => floatingSeats = value;
    }

    /// <summary>
    /// ServerErrorCode and ServerResultCode are two names for one value. XML carries it as the
    /// integers errorCode and resultCode.
    /// </summary>
    [XmlIgnore]
    public EServerErrorCode ServerErrorCode
    {
        get => errorCode;
        set => errorCode = value;
    }

    [XmlIgnore]
    public EServerErrorCode ServerResultCode
    {
        get => errorCode;
        set => errorCode = value;
    }

    [XmlElement("authorizationCode")]
    public string AuthorizationCode
    {
        get => authorizationCode;
        set => authorizationCode = value;
    }

    [XmlElement("licenseEvent")]
    public ELicenseEvent LicenseEvent
    {
        get => licenseEvent;
        set => licenseEvent = value;
    }

    [XmlElement("userData")]
    public string UserData
    {
        get => userData;
        set => userData = value;
    }

    [XmlElement("computerType")]
    public EComputerType ComputerType
    {
        get => computerType;
        set => computerType = value;
    }

    [XmlElement("newFeatures")]
    public string NewFeatures
    {
        get => newFeatures;
        set => newFeatures = value;
    }

    [XmlIgnore]
    public DateTime NewExpiryDate
    {
        get => newExpiryDate;
        set => newExpiryDate = value;
    }

    [XmlElement("newFloatingSeats")]
    public int NewFloatingSeats
    {
        get => newFloatingSeats;
        set => newFloatingSeats = value;
    }

    /// <summary>
    /// Reads and writes registeredComputerID, the field IsLicenseValid compares.
    /// </summary>
    [XmlElement("computerID")]
    public string ComputerID
    {
        get => registeredComputerID;
        set => registeredComputerID = value;
    }

    /// <summary>
    /// Reads and writes registeredComputerName, the field behind RegisteredComputerName.
    /// </summary>
    [XmlElement("computerName")]
    public string ComputerName
    {
        get => registeredComputerName;
        set => registeredComputerName = value;
    }

    [XmlElement("orderStatus")]
    public EOrderStatus OrderStatus
    {
        get => orderStatus;
        set => orderStatus = value;
    }

    [XmlElement("comment")]
    public string Comment
    {
        get => comment;
        set => comment = value;
    }

    [XmlElement("legacyKey")]
    public string LegacyKey
    {
        get => legacyKey;
        set => legacyKey = value;
    }

    [XmlElement("genericLicense")]
    public bool GenericLicense
    {
        get => genericLicense;
        set => genericLicense = value;
    }

    /// <summary>
    /// Notifies only when the count changes.
    /// </summary>
    [XmlElement("availableLicenses")]
    public int AvailableLicenses
    {
        get => availableLicenses;
        set
        {
            if (availableLicenses != value)
            {
                availableLicenses = value;
                OnPropertyChanged("AvailableLicenses");
            }
        }
    }

    /// <summary>
    /// Serialized as "disabled", the same name as the database column Initialize reads.
    /// </summary>
    [XmlElement("disabled")]
    public bool RevokedLicense
    {
        get => revokedLicense;
        set
        {
            if (revokedLicense != value)
            {
                revokedLicense = value;
                OnPropertyChanged("RevokedLicense");
            }
        }
    }

    [XmlIgnore]
    public DateTime OrderDate
    {
        get => orderDate;
        set => orderDate = value;
    }

    [XmlElement("activationCount")]
    public int ActivationCount
    {
        get => activationCount;
        set => activationCount = value;
    }

    [XmlElement("productProperties")]
    public string ProductProperties
    {
        get => productProperties;
        set => productProperties = value;
    }

    [XmlElement("bundleID")]
    public string BundleID
    {
        get => bundleID;
        set => bundleID = value;
    }

    [XmlElement("productName")]
    public string ProductName
    {
        get => productName;
        set => productName = value;
    }

    [XmlElement("maxReleaseCount")]
    public int MaxReleaseCount
    {
        get => maxReleaseCount;
        set => maxReleaseCount = value;
    }

    [XmlElement("maxReleasePeriodInDays")]
    public int MaxReleasePeriodInDays
    {
        get => maxReleasePeriodInDays;
        set => maxReleasePeriodInDays = value;
    }

    [XmlElement("organizationID")]
    public int OrganizationID
    {
        get => organizationID;
        set => organizationID = value;
    }

    [XmlElement("userOrganizationName")]
    public string OrganizationName
    {
        get => organizationName;
        set => organizationName = value;
    }

    [XmlElement("userAccountPwd")]
    public string UserAccountPwd
    {
        get => userAccountPwd;
        set => userAccountPwd = value;
    }

    [XmlElement("userID")]
    public int UserID
    {
        get => userID;
        set => userID = value;
    }

    [XmlElement("nonInstalledOrdersCount")]
    public int NonInstalledOrdersCount
    {
        get => nonInstalledOrdersCount;
        set => nonInstalledOrdersCount = value;
    }

    /// <summary>
    /// Notification uses an ordinal comparison, so any change in the text counts.
    /// </summary>
    [XmlElement("clientVersion")]
    public string ClientVersion
    {
        get => clientVersion;
        set
        {
            if (!string.Equals(clientVersion, value, StringComparison.Ordinal))
            {
                clientVersion = value;
                OnPropertyChanged("ClientVersion");
            }
        }
    }

    [XmlIgnore]
    public DateTime OfflineExpiryDate
    {
        get => offlineExpiryDate;
        set => offlineExpiryDate = value;
    }

    [XmlElement("ip_address")]
    public string IP_Address
    {
        get => ip_address;
        set => ip_address = value;
    }

    [XmlIgnore]
    public DateTime LastAccessedDate
    {
        get => lastAccessedDate;
        set => lastAccessedDate = value;
    }

    [XmlElement("remainingDeactivations")]
    public int RemainingDeactivations
    {
        get => remainingDeactivations;
        set => remainingDeactivations = value;
    }

    [XmlElement("enableMaintenancePlan")]
    public bool EnableMaintenancePlan
    {
        get => enableMaintenancePlan;
        set => enableMaintenancePlan = value;
    }

    [XmlElement("emailDistributionList")]
    public string EmailDistributionList
    {
        get => emailDistributionList;
        set => emailDistributionList = value;
    }

    /// <summary>
    /// The getter writes minute precision. The setter parses with pingDateFormat, and text that
    /// does not match it becomes DateTime.MinValue.
    /// </summary>
    [XmlElement("serverDate")]
    [JsonIgnore]
    public string ServerDateString
    {
        get => ServerDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
        set => ServerDate = ParseDate(value, pingDateFormat);
    }

    /// <summary>
    /// MinValue is written as "0001-01-01 00:00". The setter passes a null provider to ParseDate,
    /// so the current culture applies.
    /// </summary>
    [XmlElement("expiryDate")]
    [JsonIgnore]
    public string ExpiryDateString
    {
        get => ExpiryDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
        set => ExpiryDate = ParseDate(value, "yyyy-MM-dd HH:mm");
    }

    [XmlElement("releaseDate")]
    [JsonIgnore]
    public string ReleaseDateString
    {
        get => ReleaseDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
        set => ReleaseDate = ParseDate(value, "yyyy-MM-dd HH:mm");
    }

    [XmlElement("activationDate")]
    [JsonIgnore]
    public string ActivationDateString
    {
        get => ActivationDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
        set => ActivationDate = ParseDate(value, "yyyy-MM-dd HH:mm");
    }

    [XmlElement("maintenanceRenewalDate")]
    [JsonIgnore]
    public string MaintenanceRenewalDateString
    {
        // The only date string that keeps seconds, in both directions.
        get => MaintenanceRenewalDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        set => MaintenanceRenewalDate = ParseDate(value, "yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// The integer view of errorCode used by XML. Any int is accepted, even one with no named
    /// EServerErrorCode member.
    /// </summary>
    [XmlElement("errorCode")]
    public int ServerErrorCodeValue
    {
        get => (int)errorCode;
        set => errorCode = (EServerErrorCode)value;
    }

    /// <summary>
    /// Same field as ServerErrorCodeValue, so a reply holding both elements keeps whichever was
    /// applied last.
    /// </summary>
    [XmlElement("resultCode")]
    public int ServerResultCodeValue
    {
        get => (int)errorCode;
        set => errorCode = (EServerErrorCode)value;
    }

    [XmlElement("newExpiryDate")]
    [JsonIgnore]
    public string NewExpiryDateString
    {
        get => NewExpiryDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
        set => NewExpiryDate = ParseDate(value, "yyyy-MM-dd HH:mm");
    }

    [XmlElement("orderDate")]
    [JsonIgnore]
    public string OrderDateString
    {
        get => OrderDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
        set => OrderDate = ParseDate(value, "yyyy-MM-dd HH:mm");
    }

    [XmlElement("offlineExpiryDate")]
    [JsonIgnore]
    public string OfflineExpiryDateString
    {
        get => OfflineExpiryDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
        set => OfflineExpiryDate = ParseDate(value, "yyyy-MM-dd HH:mm");
    }

    [XmlElement("lastAccessedDate")]
    [JsonIgnore]
    public string LastAccessedDateString
    {
        get => LastAccessedDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
        set => LastAccessedDate = ParseDate(value, "yyyy-MM-dd HH:mm");
    }

    [XmlElement("serverVersion")]
    public string ServerVersion
    {
        get => serverVersion;
        set => serverVersion = value;
    }

    /// <summary>
    /// An alias of activationKey that bypasses the ActivationKey change notification.
    /// </summary>
    [XmlElement("keys")]
    public string Keys
    {
        get => activationKey;
        set => activationKey = value;
    }

    /// <summary>
    /// An alias of computerKey.
    /// </summary>
    [XmlElement("pckey")]
    public string PcKey
    {
        get => computerKey;
        set => computerKey = value;
    }

    private string pingDateFormat = "yyyy-MM-ddTHH:mm:ssZ"; // ISO 8601 UTC

    private string activationEmail = string.Empty;

    /// <summary>
    /// Has no XmlElement attribute, so XmlSerializer uses the property name itself as the element
    /// name.
    /// </summary>
    public string ActivationEmail
    {
        get => activationEmail;
        set => activationEmail = value;
    }

    private string activationFullName = string.Empty;

    public string ActivationFullName
    {
        get => activationFullName;
        set => activationFullName = value;
    }

    /// <summary>
    /// The issue settings the console keeps with a licence (IssueLicenseFrm and its templates): stored
    /// and serialized beside the other fields.
    /// </summary>
    [XmlElement("maxVersion")]
    public int MaxVersion { get; set; }

    [XmlElement("numKeys")]
    public int NumKeys { get; set; }

    [XmlElement("noAutoGrantCRA")]
    public bool NoAutoGrantCRA { get; set; }

    [XmlElement("version")]
    public string Version { get; set; } = string.Empty;

    [XmlElement("reference")]
    public string Reference { get; set; } = string.Empty;

    [XmlElement("description")]
    public string Description { get; set; } = string.Empty;

    [XmlElement("maintenanceInfo")]
    public string MaintenanceInfo { get; set; } = string.Empty;

    [XmlElement("lookupValue")]
    public string LookupValue { get; set; } = string.Empty;

    [XmlElement("productOptions")]
    public string ProductOptions { get; set; } = string.Empty;

    [XmlElement("customData")]
    public string CustomData { get; set; } = string.Empty;

    [XmlElement("supportEmail")]
    public string SupportEmail { get; set; } = string.Empty;

    /// <summary>The licence status of the reply as text (its ELicenseStatus flags, e.g. "EKeyPermanent").</summary>
    [XmlIgnore]
    public string StatusText => ((ELicenseStatus)LicenseStatus).ToString();

    /// <summary>
    /// Serializes every public read-write property that is not XmlIgnore under the
    /// QuickLicenseManager root. Read-only members such as StatusText and LicenseUpdatedOnServer
    /// are left out. Writing through a StringWriter makes the declaration name UTF-16 as the
    /// encoding. A new serializer is built on every call.
    /// </summary>
    public string SerializeToXml()
    {
        XmlSerializer serializer = new XmlSerializer(typeof(LicenseInfo));
        string xmlInfo = "";
        using (StringWriter writer = new StringWriter())
        {
            using (XmlWriter xmlWriter = XmlWriter.Create(writer))
            {
                serializer.Serialize(xmlWriter, this);
                xmlInfo = writer.ToString();
            }
        }

        return xmlInfo;
    }

    public static LicenseInfo DeserializeFromXml(string xml)
    {
        // Replace root element with <licenseInfo> with <QuickLicenseManager>
        var newRootName = "QuickLicenseManager";
        // Element names are normalized first, then the root is renamed. For example,
        // <licenseInfo><LicenseID> becomes <QuickLicenseManager><licenseID>. The normalizer skips
        // the root, so the "licenseInfo" check in ReplaceRootElement still sees the original name.
        var newXmlFragment1 = NormalizeXmlElementNames(xml);
        var newXmlFragment2 = ReplaceRootElement(newXmlFragment1, newRootName);

        // The root must now be QuickLicenseManager, or XmlSerializer throws
        // InvalidOperationException. Child elements that match no serialized name are skipped
        // instead of failing.
        XmlSerializer serializer = new XmlSerializer(typeof(LicenseInfo));
        using (StringReader reader = new StringReader(newXmlFragment2))
        {
            var result = (LicenseInfo)serializer.Deserialize(reader);
            return result;
        }
    }

    /// <summary>
    /// Renames the root only when it is exactly "licenseInfo". XDocument.ToString leaves out any
    /// XML declaration, which the serializer does not need.
    /// </summary>
    static string ReplaceRootElement(string xmlFragment, string newRootName)
    {
        XDocument doc = XDocument.Parse(xmlFragment);
        XElement root = doc.Root;

        if (root != null && root.Name == "licenseInfo")
        {
            root.Name = newRootName;
        }

        return doc.ToString();
    }

    /// <summary>
    /// Lower-cases the first letter of every element name below the root, so &lt;FullName&gt;
    /// becomes &lt;fullName&gt;. Names already starting in lower case and all attributes are left
    /// as they are.
    /// </summary>
    static string NormalizeXmlElementNames(string xmlFragment)
    {
        XDocument doc = XDocument.Parse(xmlFragment);

        // Iterate through all descendant elements of the root
        foreach (XElement element in doc.Descendants())
        {
            // Skip root element
            if (element != doc.Root && char.IsUpper(element.Name.LocalName[0]))
            {
                // Convert the first letter to lowercase
                element.Name = element.Name.LocalName.Substring(0, 1).ToLower() +
                               element.Name.LocalName.Substring(1);
            }
        }

        return doc.ToString();
    }

    /// <summary>
    /// Raised only by the setters that compare old and new values: ActivationKey, Email,
    /// ExpiryDate, LicenseModel, MajorVersion, MinorVersion, NumLicenses, AvailableLicenses,
    /// RevokedLicense and ClientVersion.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// CallerMemberName fills in the calling member's name when none is passed. With no subscribers
    /// the method returns without raising the event.
    /// </summary>
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        if (PropertyChanged == null)
        {
            return;
        }

        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Parses with the exact format given and a null provider, so the current culture's calendar
    /// and separators apply. Any text that does not match, including empty text, returns
    /// DateTime.MinValue.
    /// </summary>
    private DateTime ParseDate(string dateValue, string dateFormat)
    {
        if (!DateTime.TryParseExact(dateValue, dateFormat, null, DateTimeStyles.None, out var result))
        {
            return DateTime.MinValue;
        }

        return result;
    }
}
