using System.Data.OleDb;

namespace QlmSvcLib.LicenseKeysDsTableAdapters
{
    // The adapter's core: its connection, data adapter and query commands.
    public partial class LicenseKeysTableAdapter
    {
        /// <summary>
        /// This holds every column except ID, so Insert and the SET part of Update never write ID.
        /// The 43 names here give Insert 43 ? marks.
        /// </summary>
        private const string Columns = "ActivationKey, ComputerKey, ComputerID, UserID, ProductID, MajorVersion, MinorVersion, OrderDate, ActivationDate, " +
            "LastAccessedDate, CreationDate, ActivationCount, OrderID, Comment, MaintenanceRenewalDate, MaintenancePlanNotification, GenericLicense, " +
            "ReleaseCount, ReleaseDate, NumLicenses, AvailableLicenses, ComputerName, ClientVersion, Disabled, UserData1, AffiliateID, ReceiptID, " +
            "SubscriptionExpiryDate, FloatingSeats, FloatingLicenseLocation, Features, IP_Address, Properties, LicenseModel, SubscriptionDuration, " +
            "OrderStatus, ComputerType, BundleID, LegacyKey, MaxReleaseCount, MaxReleasePeriodInDays, OrganizationID, OfflineExpiryDate";

        // The columns that Update and Delete compare with the values first loaded.
        private const string Originals = "ID, ActivationKey, ComputerKey, ComputerID, UserID, ProductID, MajorVersion, MinorVersion, OrderDate, " +
            "ActivationDate, LastAccessedDate, CreationDate, ActivationCount, OrderID, Comment, MaintenanceRenewalDate, MaintenancePlanNotification, " +
            "GenericLicense, ReleaseCount, ReleaseDate, NumLicenses, AvailableLicenses, ComputerName, ClientVersion, Disabled, AffiliateID, ReceiptID, " +
            "SubscriptionExpiryDate, FloatingSeats, FloatingLicenseLocation, Features, IP_Address, LicenseModel, SubscriptionDuration, OrderStatus, " +
            "ComputerType, BundleID, LegacyKey, MaxReleaseCount, MaxReleasePeriodInDays, OrganizationID, OfflineExpiryDate";

        private OleDbDataAdapter _adapter;
        private OleDbConnection _connection;
        private OleDbCommand[] _commandCollection;

        public LicenseKeysTableAdapter()
        {
            this.ClearBeforeFill = true;
        }

        public bool ClearBeforeFill { get; set; }

        protected internal OleDbDataAdapter Adapter
        {
            get
            {
                if (this._adapter == null)
                {
                    // Parameter counts follow the ? marks. Delete has 83: the ID, then a flag and
                    // a value for each of the 41 other compared columns. Update has 126: the 43
                    // SET values first, then the 83 of the WHERE. Insert has 43. UserData1 and
                    // Properties are written but never compared.
                    OleDbCommand[] commands = TableAdapterHelper.Commands(this.Connection, new[] {
                        TableAdapterHelper.Insert("LicenseKeys", Columns),
                        TableAdapterHelper.Update("LicenseKeys", Columns, Originals),
                        TableAdapterHelper.Delete("LicenseKeys", Originals) });
                    // The adapter starts with command 0, the full-table select, as its select
                    // command. GetBy replaces it on each call.
                    this._adapter = new OleDbDataAdapter(this.CommandCollection[0]) { InsertCommand = commands[0], UpdateCommand = commands[1], DeleteCommand = commands[2] };
                }
                return this._adapter;
            }
        }

        public OleDbConnection Connection
        {
            get => this._connection ?? (this._connection = TableAdapterHelper.NewConnection());
            set
            {
                // _connection is assigned first. Reading Adapter or CommandCollection below may
                // build them, and they must pick up this connection rather than create a default
                // one.
                this._connection = value;
                foreach (OleDbCommand command in new[] { this.Adapter.InsertCommand, this.Adapter.UpdateCommand, this.Adapter.DeleteCommand })
                    command.Connection = value;
                foreach (OleDbCommand command in this.CommandCollection)
                    command.Connection = value;
            }
        }

        protected OleDbCommand[] CommandCollection => this._commandCollection ?? (this._commandCollection = TableAdapterHelper.Commands(this.Connection, new[] {
            "SELECT * FROM LicenseKeys",
            "SELECT * FROM LicenseKeys WHERE ActivationKey = ?",
            "SELECT * FROM LicenseKeys WHERE OrderID = ?" }));

        public virtual LicenseKeysDs.LicenseKeysDataTable GetDataByActivationKey(string ActivationKey) => this.GetBy(1, ActivationKey);

        public virtual LicenseKeysDs.LicenseKeysDataTable GetDataByOrderID(string OrderID) => this.GetBy(2, OrderID);

        private LicenseKeysDs.LicenseKeysDataTable GetBy(int command, string value)
        {
            var dataTable = new LicenseKeysDs.LicenseKeysDataTable();
            // The cached command is reused, so its parameter value and SelectCommand both stay as
            // set here until the next query.
            this.Adapter.SelectCommand = TableAdapterHelper.SetValues(this.CommandCollection[command], new object[] { value });
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}
