using System.Data;

namespace QlmSvcLib
{
    public partial class ComputerPropertiesDs : DataSet
    {
        public ComputerPropertiesDs()
        {
            this.DataSetName = "ComputerPropertiesDs";
            this.Tables.Add(this.ComputerProperties = new ComputerPropertiesDataTable());
        }

        public ComputerPropertiesDataTable ComputerProperties { get; }

        public partial class ComputerPropertiesDataTable : QlmDataTable<ComputerPropertiesRow>
        {
            /// <summary>
            /// LastUpdated is not declared here, even though the adapter's update and insert write
            /// it.
            /// </summary>
            public ComputerPropertiesDataTable() : base("ComputerProperties", b => new ComputerPropertiesRow(b), "*ActivationKey, *ComputerID, Blocked int")
            {
            }
        }

        public partial class ComputerPropertiesRow : QlmDataRow
        {
            internal ComputerPropertiesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ActivationKey { get => this.Get<string>("ActivationKey"); set => this.Set("ActivationKey", value); }

            public string ComputerID { get => this.Get<string>("ComputerID"); set => this.Set("ComputerID", value); }

            public int Blocked { get => this.Get<int>("Blocked"); set => this.Set("Blocked", value); }
        }
    }
}

namespace QlmSvcLib.ComputerPropertiesDsTableAdapters
{
    public partial class ComputerPropertiesTableAdapter : QlmTableAdapter<ComputerPropertiesDs.ComputerPropertiesDataTable>
    {
        /// <summary>
        /// Indices used below: 0 all, 1 by key, 2 by key and computer, 3 count, 4 delete, 5 update,
        /// 6 insert.
        /// </summary>
        public ComputerPropertiesTableAdapter() : base(
            "SELECT * FROM ComputerProperties",
            "SELECT * FROM ComputerProperties WHERE ActivationKey = ?",
            "SELECT * FROM ComputerProperties WHERE ActivationKey = ? AND ComputerID = ?",
            "SELECT COUNT(*) FROM ComputerProperties WHERE ActivationKey = ? AND ComputerID = ?",
            "DELETE FROM ComputerProperties WHERE ActivationKey = ? AND ComputerID = ?",
            "UPDATE ComputerProperties SET Blocked = ?, LastUpdated = ? WHERE ActivationKey = ? AND ComputerID = ?",
            "INSERT INTO ComputerProperties (ActivationKey, ComputerID, Blocked, LastUpdated) VALUES (?, ?, ?, ?)")
        {
        }

        public virtual ComputerPropertiesDs.ComputerPropertiesDataTable GetComputerPropertiesData() => this.GetBy(0);

        public virtual ComputerPropertiesDs.ComputerPropertiesDataTable GetComputerPropertiesByActivationKey(string ActivationKey) => this.GetBy(1, ActivationKey);

        public virtual ComputerPropertiesDs.ComputerPropertiesDataTable GetComputerPropertyDataByKeyAndIdData(string ActivationKey, string ComputerID) => this.GetBy(2, ActivationKey, ComputerID);

        /// <summary>
        /// Despite the name, this runs command 3, the COUNT(*), and returns the number of rows for
        /// this key and computer. The result is never null, since Convert.ToInt32 returns an int.
        /// </summary>
        public virtual int? UpdateQuery(string ActivationKey, string ComputerID) => Convert.ToInt32(this.Scalar(3, ActivationKey, ComputerID));

        public virtual int DeleteQuery(string ActivationKey, string ComputerID) => this.Execute(4, ActivationKey, ComputerID);

        /// <summary>
        /// Blocked and LastUpdated are the new values; key and computer pick the row, in
        /// placeholder order.
        /// </summary>
        public virtual int UpdateDataQuery(int? Blocked, DateTime? LastUpdated, string ActivationKey, string ComputerID) => this.Execute(5, Blocked, LastUpdated, ActivationKey, ComputerID);

        /// <summary>
        /// Arguments follow the insert's column order.
        /// </summary>
        public virtual int InsertQuery(string ActivationKey, string ComputerID, int? Blocked, DateTime? LastUpdated) => this.Execute(6, ActivationKey, ComputerID, Blocked, LastUpdated);
    }
}
