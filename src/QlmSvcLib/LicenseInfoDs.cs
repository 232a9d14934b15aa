using System.Data;

namespace QlmSvcLib
{
    public partial class LicenseInfoDs : DataSet
    {
        public LicenseInfoDs()
        {
            this.DataSetName = "LicenseInfoDs";
            this.Tables.Add(this.qryLicenseInfo = new qryLicenseInfoDataTable());
        }

        public qryLicenseInfoDataTable qryLicenseInfo { get; }

        public partial class qryLicenseInfoDataTable : QlmDataTable<qryLicenseInfoRow>
        {
            /// <summary>
            /// Columns typed int, DateTime or bool surface as non-nullable properties, so the
            /// property itself cannot show that a column is null. Untyped columns are strings. The
            /// names here must stay in step with the strings used by the properties below.
            /// </summary>
            public qryLicenseInfoDataTable() : base("qryLicenseInfo", b => new qryLicenseInfoRow(b), "*LicenseID int, ActivationKey, ComputerKey, ComputerID, UserID int, ProductID int, MajorVersion, MinorVersion, OrderDate DateTime, ActivationDate DateTime, LastAccessedDate DateTime, CreationDate DateTime, ActivationCount int, OrderID, Comment, MaintenanceRenewalDate DateTime, MaintenancePlanNotification bool, GenericLicense bool, ReleaseCount int, ReleaseDate DateTime, NumLicenses int, AvailableLicenses int, ComputerName, ClientVersion, Disabled bool, UserData1, AffiliateID, ReceiptID, SubscriptionExpiryDate DateTime, FloatingSeats int, FloatingLicenseLocation, Features, IP_Address, Properties, LicenseModel int, SubscriptionDuration int, OrderStatus int, ComputerType int, BundleID, LegacyKey, MaxReleaseCount int, MaxReleasePeriodInDays int, OrganizationID int, OfflineExpiryDate DateTime, ProductName, Email, FullName, Company, OrganizationName, Revoke bool")
            {
            }
        }

        public partial class qryLicenseInfoRow : QlmDataRow
        {
            internal qryLicenseInfoRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Not every column has an Is…Null helper. ComputerKey, UserID, OrderDate,
            /// LastAccessedDate, CreationDate, ActivationCount, ReleaseCount, OrganizationID,
            /// OfflineExpiryDate and Revoke have none. For the value-typed ones, call IsNull with
            /// the column name before reading.
            /// </summary>
            public int LicenseID { get => this.Get<int>("LicenseID"); set => this.Set("LicenseID", value); }

            public string ActivationKey { get => this.Get<string>("ActivationKey"); set => this.Set("ActivationKey", value); }

            public string ComputerKey { get => this.Get<string>("ComputerKey"); set => this.Set("ComputerKey", value); }

            public string ComputerID { get => this.Get<string>("ComputerID"); set => this.Set("ComputerID", value); }

            public int UserID { get => this.Get<int>("UserID"); set => this.Set("UserID", value); }

            public int ProductID { get => this.Get<int>("ProductID"); set => this.Set("ProductID", value); }

            public string MajorVersion { get => this.Get<string>("MajorVersion"); set => this.Set("MajorVersion", value); }

            public string MinorVersion { get => this.Get<string>("MinorVersion"); set => this.Set("MinorVersion", value); }

            public DateTime OrderDate { get => this.Get<DateTime>("OrderDate"); set => this.Set("OrderDate", value); }

            /// <summary>
            /// DateTime has no null value, so test IsActivationDateNull before reading a license
            /// that may never have been activated.
            /// </summary>
            public DateTime ActivationDate { get => this.Get<DateTime>("ActivationDate"); set => this.Set("ActivationDate", value); }

            public DateTime LastAccessedDate { get => this.Get<DateTime>("LastAccessedDate"); set => this.Set("LastAccessedDate", value); }

            public DateTime CreationDate { get => this.Get<DateTime>("CreationDate"); set => this.Set("CreationDate", value); }

            public int ActivationCount { get => this.Get<int>("ActivationCount"); set => this.Set("ActivationCount", value); }

            public string OrderID { get => this.Get<string>("OrderID"); set => this.Set("OrderID", value); }

            public string Comment { get => this.Get<string>("Comment"); set => this.Set("Comment", value); }

            public DateTime MaintenanceRenewalDate { get => this.Get<DateTime>("MaintenanceRenewalDate"); set => this.Set("MaintenanceRenewalDate", value); }

            public bool MaintenancePlanNotification { get => this.Get<bool>("MaintenancePlanNotification"); set => this.Set("MaintenancePlanNotification", value); }

            public bool GenericLicense { get => this.Get<bool>("GenericLicense"); set => this.Set("GenericLicense", value); }

            public int ReleaseCount { get => this.Get<int>("ReleaseCount"); set => this.Set("ReleaseCount", value); }

            public DateTime ReleaseDate { get => this.Get<DateTime>("ReleaseDate"); set => this.Set("ReleaseDate", value); }

            public int NumLicenses { get => this.Get<int>("NumLicenses"); set => this.Set("NumLicenses", value); }

            /// <summary>
            /// AvailableLicenses and NumLicenses are separate columns, and both can be null. Test
            /// their helpers before doing arithmetic with them.
            /// </summary>
            public int AvailableLicenses { get => this.Get<int>("AvailableLicenses"); set => this.Set("AvailableLicenses", value); }

            public string ComputerName { get => this.Get<string>("ComputerName"); set => this.Set("ComputerName", value); }

            public string ClientVersion { get => this.Get<string>("ClientVersion"); set => this.Set("ClientVersion", value); }

            /// <summary>
            /// A bool cannot express a null column, so test IsDisabledNull before treating this as
            /// false.
            /// </summary>
            public bool Disabled { get => this.Get<bool>("Disabled"); set => this.Set("Disabled", value); }

            public string UserData1 { get => this.Get<string>("UserData1"); set => this.Set("UserData1", value); }

            public string AffiliateID { get => this.Get<string>("AffiliateID"); set => this.Set("AffiliateID", value); }

            public string ReceiptID { get => this.Get<string>("ReceiptID"); set => this.Set("ReceiptID", value); }

            public DateTime SubscriptionExpiryDate { get => this.Get<DateTime>("SubscriptionExpiryDate"); set => this.Set("SubscriptionExpiryDate", value); }

            public int FloatingSeats { get => this.Get<int>("FloatingSeats"); set => this.Set("FloatingSeats", value); }

            public string FloatingLicenseLocation { get => this.Get<string>("FloatingLicenseLocation"); set => this.Set("FloatingLicenseLocation", value); }

            public string Features { get => this.Get<string>("Features"); set => this.Set("Features", value); }

            public string IP_Address { get => this.Get<string>("IP_Address"); set => this.Set("IP_Address", value); }

            public string Properties { get => this.Get<string>("Properties"); set => this.Set("Properties", value); }

            public int LicenseModel { get => this.Get<int>("LicenseModel"); set => this.Set("LicenseModel", value); }

            public int SubscriptionDuration { get => this.Get<int>("SubscriptionDuration"); set => this.Set("SubscriptionDuration", value); }

            public int OrderStatus { get => this.Get<int>("OrderStatus"); set => this.Set("OrderStatus", value); }

            public int ComputerType { get => this.Get<int>("ComputerType"); set => this.Set("ComputerType", value); }

            public string BundleID { get => this.Get<string>("BundleID"); set => this.Set("BundleID", value); }

            public string LegacyKey { get => this.Get<string>("LegacyKey"); set => this.Set("LegacyKey", value); }

            public int MaxReleaseCount { get => this.Get<int>("MaxReleaseCount"); set => this.Set("MaxReleaseCount", value); }

            public int MaxReleasePeriodInDays { get => this.Get<int>("MaxReleasePeriodInDays"); set => this.Set("MaxReleasePeriodInDays", value); }

            public int OrganizationID { get => this.Get<int>("OrganizationID"); set => this.Set("OrganizationID", value); }

            public DateTime OfflineExpiryDate { get => this.Get<DateTime>("OfflineExpiryDate"); set => this.Set("OfflineExpiryDate", value); }

            public string ProductName { get => this.Get<string>("ProductName"); set => this.Set("ProductName", value); }

            public string Email { get => this.Get<string>("Email"); set => this.Set("Email", value); }

            public string FullName { get => this.Get<string>("FullName"); set => this.Set("FullName", value); }

            public string Company { get => this.Get<string>("Company"); set => this.Set("Company", value); }

            public string OrganizationName { get => this.Get<string>("OrganizationName"); set => this.Set("OrganizationName", value); }

            public bool Revoke { get => this.Get<bool>("Revoke"); set => this.Set("Revoke", value); }

            /// <summary>
            /// The helpers below are in alphabetical order, not column order. Each test pairs with
            /// a setter that stores DBNull.
            /// </summary>
            public bool IsActivationKeyNull() => this.IsNull("ActivationKey");

            public void SetActivationKeyNull() => this["ActivationKey"] = DBNull.Value;

            public bool IsActivationDateNull() => this.IsNull("ActivationDate");

            public void SetActivationDateNull() => this["ActivationDate"] = DBNull.Value;

            public bool IsAffiliateIDNull() => this.IsNull("AffiliateID");

            public void SetAffiliateIDNull() => this["AffiliateID"] = DBNull.Value;

            public bool IsAvailableLicensesNull() => this.IsNull("AvailableLicenses");

            public void SetAvailableLicensesNull() => this["AvailableLicenses"] = DBNull.Value;

            public bool IsClientVersionNull() => this.IsNull("ClientVersion");

            public void SetClientVersionNull() => this["ClientVersion"] = DBNull.Value;

            public bool IsCommentNull() => this.IsNull("Comment");

            public void SetCommentNull() => this["Comment"] = DBNull.Value;

            public bool IsCompanyNull() => this.IsNull("Company");

            public void SetCompanyNull() => this["Company"] = DBNull.Value;

            public bool IsDisabledNull() => this.IsNull("Disabled");

            public void SetDisabledNull() => this["Disabled"] = DBNull.Value;

            public bool IsEmailNull() => this.IsNull("Email");

            public void SetEmailNull() => this["Email"] = DBNull.Value;

            public bool IsFeaturesNull() => this.IsNull("Features");

            public void SetFeaturesNull() => this["Features"] = DBNull.Value;

            public bool IsFloatingSeatsNull() => this.IsNull("FloatingSeats");

            public void SetFloatingSeatsNull() => this["FloatingSeats"] = DBNull.Value;

            public bool IsFullNameNull() => this.IsNull("FullName");

            public void SetFullNameNull() => this["FullName"] = DBNull.Value;

            public bool IsGenericLicenseNull() => this.IsNull("GenericLicense");

            public void SetGenericLicenseNull() => this["GenericLicense"] = DBNull.Value;

            public bool IsLegacyKeyNull() => this.IsNull("LegacyKey");

            public void SetLegacyKeyNull() => this["LegacyKey"] = DBNull.Value;

            public bool IsLicenseModelNull() => this.IsNull("LicenseModel");

            public void SetLicenseModelNull() => this["LicenseModel"] = DBNull.Value;

            public bool IsMaintenanceRenewalDateNull() => this.IsNull("MaintenanceRenewalDate");

            public void SetMaintenanceRenewalDateNull() => this["MaintenanceRenewalDate"] = DBNull.Value;

            public bool IsMajorVersionNull() => this.IsNull("MajorVersion");

            public void SetMajorVersionNull() => this["MajorVersion"] = DBNull.Value;

            public bool IsMaxReleaseCountNull() => this.IsNull("MaxReleaseCount");

            public void SetMaxReleaseCountNull() => this["MaxReleaseCount"] = DBNull.Value;

            public bool IsMaxReleasePeriodInDaysNull() => this.IsNull("MaxReleasePeriodInDays");

            public void SetMaxReleasePeriodInDaysNull() => this["MaxReleasePeriodInDays"] = DBNull.Value;

            public bool IsMinorVersionNull() => this.IsNull("MinorVersion");

            public void SetMinorVersionNull() => this["MinorVersion"] = DBNull.Value;

            public bool IsNumLicensesNull() => this.IsNull("NumLicenses");

            public void SetNumLicensesNull() => this["NumLicenses"] = DBNull.Value;

            public bool IsOrderIDNull() => this.IsNull("OrderID");

            public void SetOrderIDNull() => this["OrderID"] = DBNull.Value;

            public bool IsOrderStatusNull() => this.IsNull("OrderStatus");

            public void SetOrderStatusNull() => this["OrderStatus"] = DBNull.Value;

            public bool IsOrganizationNameNull() => this.IsNull("OrganizationName");

            public void SetOrganizationNameNull() => this["OrganizationName"] = DBNull.Value;

            public bool IsProductIDNull() => this.IsNull("ProductID");

            public void SetProductIDNull() => this["ProductID"] = DBNull.Value;

            public bool IsProductNameNull() => this.IsNull("ProductName");

            public void SetProductNameNull() => this["ProductName"] = DBNull.Value;

            public bool IsPropertiesNull() => this.IsNull("Properties");

            public void SetPropertiesNull() => this["Properties"] = DBNull.Value;

            public bool IsReceiptIDNull() => this.IsNull("ReceiptID");

            public void SetReceiptIDNull() => this["ReceiptID"] = DBNull.Value;

            public bool IsReleaseDateNull() => this.IsNull("ReleaseDate");

            public void SetReleaseDateNull() => this["ReleaseDate"] = DBNull.Value;

            public bool IsSubscriptionDurationNull() => this.IsNull("SubscriptionDuration");

            public void SetSubscriptionDurationNull() => this["SubscriptionDuration"] = DBNull.Value;

            public bool IsSubscriptionExpiryDateNull() => this.IsNull("SubscriptionExpiryDate");

            public void SetSubscriptionExpiryDateNull() => this["SubscriptionExpiryDate"] = DBNull.Value;

            public bool IsUserData1Null() => this.IsNull("UserData1");

            public void SetUserData1Null() => this["UserData1"] = DBNull.Value;
        }
    }
}

namespace QlmSvcLib.LicenseInfoDsTableAdapters
{
    public partial class qryLicenseInfoTableAdapter : QlmTableAdapter<LicenseInfoDs.qryLicenseInfoDataTable>
    {
        /// <summary>
        /// Statement indexes count from zero in this order: 1 filters by ActivationKey and 2 by
        /// AffiliateID.
        /// </summary>
        public qryLicenseInfoTableAdapter() : base(
            "SELECT * FROM qryLicenseInfo",
            "SELECT * FROM qryLicenseInfo WHERE ActivationKey = ?",
            "SELECT * FROM qryLicenseInfo WHERE AffiliateID = ?")
        {
        }

        /// <summary>
        /// This returns a table, not a row. It is empty when no license has that key and holds
        /// every match otherwise, so callers must check the row count.
        /// </summary>
        public virtual LicenseInfoDs.qryLicenseInfoDataTable GetLicenseInfo(string ActivationKey) => this.GetBy(1, ActivationKey);

        /// <summary>
        /// This loads into the table the caller passes instead of creating a new one.
        /// </summary>
        public virtual int Fill(LicenseInfoDs.qryLicenseInfoDataTable dataTable, string AffiliateID) => this.FillBy(dataTable, 2, AffiliateID);
    }
}
