using System.Data;

namespace QlmSvcLib
{
    public partial class LicenseKeysDs : DataSet
    {
        /// <summary>
        /// A DataSet that holds the single LicenseKeys table. The table is created once here and
        /// never replaced, which is why the property has no setter.
        /// </summary>
        public LicenseKeysDs()
        {
            this.DataSetName = "LicenseKeysDs";
            // The property and Tables["LicenseKeys"] are the same object, because the new table is
            // assigned and added in one statement.
            this.Tables.Add(this.LicenseKeys = new LicenseKeysDataTable());
        }

        public LicenseKeysDataTable LicenseKeys { get; }

        public partial class LicenseKeysDataTable : QlmDataTable<LicenseKeysRow>
        {
            /// <summary>
            /// ID is the only key column, marked by the leading *. Columns with no type are
            /// strings. A misspelled type name also falls back to string, and the typed getter
            /// below would then fail its cast. A new column here needs a property below with
            /// exactly the same name.
            /// </summary>
            public LicenseKeysDataTable() : base("LicenseKeys", b => new LicenseKeysRow(b), "*ID int, ActivationKey, ComputerKey, ComputerID, UserID int, ProductID int, MajorVersion, MinorVersion, OrderDate DateTime, ActivationDate DateTime, LastAccessedDate DateTime, CreationDate DateTime, ActivationCount int, OrderID, Comment, MaintenanceRenewalDate DateTime, MaintenancePlanNotification bool, GenericLicense bool, ReleaseCount int, ReleaseDate DateTime, NumLicenses int, AvailableLicenses int, ComputerName, ClientVersion, Disabled bool, UserData1, AffiliateID, ReceiptID, SubscriptionExpiryDate DateTime, FloatingSeats int, FloatingLicenseLocation, Features, IP_Address, Properties, LicenseModel int, SubscriptionDuration int, OrderStatus int, ComputerType int, BundleID, LegacyKey, MaxReleaseCount int, MaxReleasePeriodInDays int, OrganizationID int, OfflineExpiryDate DateTime")
            {
            }
        }

        public partial class LicenseKeysRow : QlmDataRow
        {
            /// <summary>
            /// Only the table creates rows, through the factory passed to its base, so this
            /// constructor can stay internal.
            /// </summary>
            internal LicenseKeysRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Every getter throws StrongTypingException when the column holds DBNull. That
            /// includes ID, UserID and the other int, bool and DateTime columns.
            /// </summary>
            public int ID { get => this.Get<int>("ID"); set => this.Set("ID", value); }

            public string ActivationKey { get => this.Get<string>("ActivationKey"); set => this.Set("ActivationKey", value); }

            public string ComputerKey { get => this.Get<string>("ComputerKey"); set => this.Set("ComputerKey", value); }

            public string ComputerID { get => this.Get<string>("ComputerID"); set => this.Set("ComputerID", value); }

            public int UserID { get => this.Get<int>("UserID"); set => this.Set("UserID", value); }

            public int ProductID { get => this.Get<int>("ProductID"); set => this.Set("ProductID", value); }

            public string MajorVersion { get => this.Get<string>("MajorVersion"); set => this.Set("MajorVersion", value); }

            public string MinorVersion { get => this.Get<string>("MinorVersion"); set => this.Set("MinorVersion", value); }

            /// <summary>
            /// A newly added row holds DBNull in every column, so reading a date before it is set
            /// throws.
            /// </summary>
            public DateTime OrderDate { get => this.Get<DateTime>("OrderDate"); set => this.Set("OrderDate", value); }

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

            public int AvailableLicenses { get => this.Get<int>("AvailableLicenses"); set => this.Set("AvailableLicenses", value); }

            public string ComputerName { get => this.Get<string>("ComputerName"); set => this.Set("ComputerName", value); }

            public string ClientVersion { get => this.Get<string>("ClientVersion"); set => this.Set("ClientVersion", value); }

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

            /// <summary>
            /// Only Features, FloatingSeats, LicenseModel, MaintenanceRenewalDate, NumLicenses,
            /// SubscriptionDuration and SubscriptionExpiryDate have these checks. For any other
            /// column, test this[name] for DBNull directly.
            /// </summary>
            public bool IsFeaturesNull() => this.IsNull("Features");

            /// <summary>
            /// For string columns, assigning null through the property has the same effect, since
            /// Set stores null as DBNull. Value-type columns can only be cleared through these
            /// methods.
            /// </summary>
            public void SetFeaturesNull() => this["Features"] = DBNull.Value;

            public bool IsFloatingSeatsNull() => this.IsNull("FloatingSeats");

            public void SetFloatingSeatsNull() => this["FloatingSeats"] = DBNull.Value;

            public bool IsLicenseModelNull() => this.IsNull("LicenseModel");

            public void SetLicenseModelNull() => this["LicenseModel"] = DBNull.Value;

            public bool IsMaintenanceRenewalDateNull() => this.IsNull("MaintenanceRenewalDate");

            public void SetMaintenanceRenewalDateNull() => this["MaintenanceRenewalDate"] = DBNull.Value;

            public bool IsNumLicensesNull() => this.IsNull("NumLicenses");

            public void SetNumLicensesNull() => this["NumLicenses"] = DBNull.Value;

            public bool IsSubscriptionDurationNull() => this.IsNull("SubscriptionDuration");

            public void SetSubscriptionDurationNull() => this["SubscriptionDuration"] = DBNull.Value;

            public bool IsSubscriptionExpiryDateNull() => this.IsNull("SubscriptionExpiryDate");

            public void SetSubscriptionExpiryDateNull() => this["SubscriptionExpiryDate"] = DBNull.Value;
        }
    }
}
