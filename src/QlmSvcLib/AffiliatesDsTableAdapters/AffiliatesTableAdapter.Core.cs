using System.Data.OleDb;

namespace QlmSvcLib.AffiliatesDsTableAdapters
{
    // The adapter's core: InitCommands builds its data adapter, InitializeCommands its query commands.
    public partial class AffiliatesTableAdapter
    {
        private OleDbDataAdapter dataAdapter;
        private OleDbConnection _connection;
        private OleDbCommand[] commandSet;

        public AffiliatesTableAdapter()
        {
            // Fill empties the table first, unless a caller turns this off to add rows to those
            // already there.
            this.ClearBeforeFill = true;
        }

        public bool ClearBeforeFill { get; set; }

        protected internal OleDbDataAdapter Adapter
        {
            get
            {
                // Built on first use, so nothing is set up until a command is needed.
                if (this.dataAdapter == null)
                    this.InitCommands();
                return this.dataAdapter;
            }
        }

        public OleDbConnection Connection
        {
            // Created on first read when none was assigned.
            get => this._connection ?? (this._connection = TableAdapterHelper.NewConnection());
            set
            {
                this._connection = value;
                // Reading Adapter here builds the commands first if needed, so the new connection
                // reaches them. The select commands are not in this list; they get the connection
                // through CommandCollection below.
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
                if (this.commandSet == null)
                    this.InitializeCommands();
                return this.commandSet;
            }
        }

        public virtual int Fill(AffiliatesDs.AffiliatesDataTable dataTable)
        {
            // Every query shares the adapter's select command, so each fill sets its own before
            // running.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if (this.ClearBeforeFill)
                dataTable.Clear();
            return this.Adapter.Fill(dataTable);
        }

        /// <summary>
        /// Fills a new table, so ClearBeforeFill has no effect here.
        /// </summary>
        public virtual AffiliatesDs.AffiliatesDataTable GetData()
        {
            var dataTable = new AffiliatesDs.AffiliatesDataTable();
            this.Adapter.SelectCommand = this.CommandCollection[0];
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    

        public virtual int Fill(AffiliatesDs.AffiliatesDataTable dataTable, string AffiliateID)
        {
            // Command 6 takes AffiliateID and command 7 takes CustomerID; InitializeCommands must
            // keep them at those positions.
            this.Adapter.SelectCommand = TableAdapterHelper.SetValues(this.CommandCollection[6], new object[] { AffiliateID });
            if (this.ClearBeforeFill)
                dataTable.Clear();
            return this.Adapter.Fill(dataTable);
        }

        public virtual AffiliatesDs.AffiliatesDataTable GetData(string AffiliateID)
        {
            var dataTable = new AffiliatesDs.AffiliatesDataTable();
            this.Fill(dataTable, AffiliateID);
            return dataTable;
        }

        public virtual AffiliatesDs.AffiliatesDataTable GetByCustomerID(int? CustomerID)
        {
            var dataTable = new AffiliatesDs.AffiliatesDataTable();
            this.Adapter.SelectCommand = TableAdapterHelper.SetValues(this.CommandCollection[7], new object[] { CustomerID });
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
    }
}
