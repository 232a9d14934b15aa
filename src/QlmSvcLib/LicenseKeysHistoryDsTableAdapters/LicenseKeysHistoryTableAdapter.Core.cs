using System.Data.OleDb;

namespace QlmSvcLib.LicenseKeysHistoryDsTableAdapters
{
    // The adapter's core: InitAdapter builds its data adapter, InitCommandCollection its query commands.
    public partial class LicenseKeysHistoryTableAdapter
    {
        private OleDbDataAdapter dataAdapter;
        private OleDbConnection _connection;
        private OleDbCommand[] commands;

        public LicenseKeysHistoryTableAdapter()
        {
            this.ClearBeforeFill = true;
        }

        public bool ClearBeforeFill { get; set; }

        protected internal OleDbDataAdapter Adapter
        {
            get
            {
                if (this.dataAdapter == null)
                    this.InitAdapter();
                return this.dataAdapter;
            }
        }

        public OleDbConnection Connection
        {
            get => this._connection ?? (this._connection = TableAdapterHelper.NewConnection());
            set
            {
                // Assigned before the loops so that commands built while reading Adapter or
                // CommandCollection use the new connection.
                this._connection = value;
                // Any of the three adapter commands may be unset, so null ones are skipped instead
                // of throwing.
                foreach (OleDbCommand command in new[] { this.Adapter.InsertCommand, this.Adapter.DeleteCommand, this.Adapter.UpdateCommand })
                {
                    if (command != null)
                        command.Connection = value;
                }
                foreach (OleDbCommand command in this.CommandCollection)
                    command.Connection = value;
            }
        }

        protected OleDbCommand[] CommandCollection
        {
            get
            {
                if (this.commands == null)
                    this.InitCommandCollection();
                return this.commands;
            }
        }
    

        public virtual LicenseKeysHistoryDs.LicenseKeysHistoryDataTable ReleasedLicensesEnum(string ActivationKey, DateTime? ReleaseDate)
        {
            // This command is built on every call rather than taken from CommandCollection. It
            // therefore always uses the current Connection, and the Connection setter never has to
            // reach it.
            OleDbCommand command = TableAdapterHelper.Commands(this.Connection, new[] { "SELECT * FROM LicenseKeysHistory WHERE ActivationKey = ? AND ReleaseDate >= ? ORDER BY ReleaseDate" })[0];
            var dataTable = new LicenseKeysHistoryDs.LicenseKeysHistoryDataTable();
            // A null ReleaseDate is sent as DBNull, and a >= comparison with NULL is never true in
            // SQL, so the table comes back empty. Rows come back oldest first.
            this.Adapter.SelectCommand = TableAdapterHelper.SetValues(command, new object[] { ActivationKey, ReleaseDate });
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}
