using System.Data;

namespace QlmSvcLib
{
    public partial class IllegalComputersDs : DataSet
    {
        public IllegalComputersDs()
        {
            this.DataSetName = "IllegalComputersDs";
            this.Tables.Add(this.IllegalComputers = new IllegalComputersDataTable());
        }

        public IllegalComputersDataTable IllegalComputers { get; }

        public partial class IllegalComputersDataTable : QlmDataTable<IllegalComputersRow>
        {
            /// <summary>
            /// ID is a long here, unlike the int keys of the other tables, and Delete takes a long
            /// to match.
            /// </summary>
            public IllegalComputersDataTable() : base("IllegalComputers", b => new IllegalComputersRow(b), "*ID long")
            {
            }
        }

        public partial class IllegalComputersRow : QlmDataRow
        {
            internal IllegalComputersRow(DataRowBuilder builder) : base(builder)
            {
            }

            public long ID { get => this.Get<long>("ID"); set => this.Set("ID", value); }
        }
    }
}

namespace QlmSvcLib.IllegalComputersDsTableAdapters
{
    public partial class IllegalComputersTableAdapter : QlmTableAdapter<IllegalComputersDs.IllegalComputersDataTable>
    {
        public IllegalComputersTableAdapter() : base(
            "SELECT * FROM IllegalComputers",
            "INSERT INTO IllegalComputers (UserID, ActivationKey, ComputerKey, ComputerID, ComputerName, LastAccessedDate, QlmVersion, IPAddress, Reason, ComputerType, ClientVersion) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
            "DELETE FROM IllegalComputers WHERE ID = ?",
            "DELETE FROM IllegalComputers WHERE UserID = ? AND ComputerKey = ?")
        {
        }

        /// <summary>
        /// ID is not inserted. The eleven arguments follow the eleven marks in the INSERT in order.
        /// </summary>
        public virtual int Insert(int? UserID, string ActivationKey, string ComputerKey, string ComputerID, string ComputerName, DateTime? LastAccessedDate, string QlmVersion, string IPAddress, string Reason, int? ComputerType, string ClientVersion) => this.Execute(1, UserID, ActivationKey, ComputerKey, ComputerID, ComputerName, LastAccessedDate, QlmVersion, IPAddress, Reason, ComputerType, ClientVersion);

        public virtual int Delete(long ID) => this.Execute(2, ID);

        /// <summary>
        /// This deletes every entry for that UserID and ComputerKey pair, so a computer recorded
        /// several times is cleared in one call. The returned count reflects how many entries
        /// matched.
        /// </summary>
        public virtual int ResolveIllegalComputer(int? UserID, string ComputerKey) => this.Execute(3, UserID, ComputerKey);
    }
}
