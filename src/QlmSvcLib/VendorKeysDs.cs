using System.Data;

namespace QlmSvcLib
{
    public partial class VendorKeysDs : DataSet
    {
        public VendorKeysDs()
        {
            this.DataSetName = "VendorKeysDs";
            this.Tables.Add(this.VendorKeys = new VendorKeysDataTable());
        }

        public VendorKeysDataTable VendorKeys { get; }

        public partial class VendorKeysDataTable : QlmDataTable<VendorKeysRow>
        {
            /// <summary>
            /// There is one row per vendor and computer pair, since the DELETE and UPDATE
            /// statements match on both IDs.
            /// </summary>
            public VendorKeysDataTable() : base("VendorKeys", b => new VendorKeysRow(b), "*VendorID, *ComputerID, NumEvalKeysIssued long, NumPermKeysIssued long")
            {
            }
        }

        public partial class VendorKeysRow : QlmDataRow
        {
            internal VendorKeysRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string VendorID { get => this.Get<string>("VendorID"); set => this.Set("VendorID", value); }

            public string ComputerID { get => this.Get<string>("ComputerID"); set => this.Set("ComputerID", value); }

            public long NumEvalKeysIssued { get => this.Get<long>("NumEvalKeysIssued"); set => this.Set("NumEvalKeysIssued", value); }

            public long NumPermKeysIssued { get => this.Get<long>("NumPermKeysIssued"); set => this.Set("NumPermKeysIssued", value); }
        }
    }
}

namespace QlmSvcLib.VendorKeysDsTableAdapters
{
    public partial class VendorKeysTableAdapter : QlmTableAdapter<VendorKeysDs.VendorKeysDataTable>
    {
        public VendorKeysTableAdapter() : base(
            "SELECT * FROM VendorKeys",
            "SELECT * FROM VendorKeys WHERE ComputerID = ?",
            "DELETE FROM VendorKeys WHERE VendorID = ? AND ComputerID = ?",
            "UPDATE VendorKeys SET NumEvalKeysIssued = ?, NumPermKeysIssued = ? WHERE VendorID = ? AND ComputerID = ?",
            "INSERT INTO VendorKeys (VendorID, ComputerID, NumEvalKeysIssued, NumPermKeysIssued) VALUES (?, ?, ?, ?)")
        {
        }

        /// <summary>
        /// Only ComputerID filters here, so the table is filled with that computer's rows for every
        /// vendor.
        /// </summary>
        public virtual int FillByComputerID(VendorKeysDs.VendorKeysDataTable dataTable, string ComputerID) => this.FillBy(dataTable, 1, ComputerID);

        public virtual int DeleteData(string VendorID, string ComputerID) => this.Execute(2, VendorID, ComputerID);

        /// <summary>
        /// The parameter order follows the UPDATE's placeholders: the two counts first, then the
        /// two IDs of the WHERE clause.
        /// </summary>
        public virtual int UpdateData(long? NumEvalKeysIssued, long? NumPermKeysIssued, string VendorID, string ComputerID) => this.Execute(3, NumEvalKeysIssued, NumPermKeysIssued, VendorID, ComputerID);

        /// <summary>
        /// The update runs first and the insert only when no row was changed. The result is 1 after
        /// an update, otherwise the insert's result.
        /// </summary>
        public virtual int InsertNewOrUpdateData(string VendorID, string ComputerID, long? NumEvalKeysIssued, long? NumPermKeysIssued) => this.UpdateData(NumEvalKeysIssued, NumPermKeysIssued, VendorID, ComputerID) > 0 ? 1 : this.Execute(4, VendorID, ComputerID, NumEvalKeysIssued, NumPermKeysIssued);
    }
}
