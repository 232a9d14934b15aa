using System.Data;

namespace QlmSvcLib
{
    public partial class AffiliateKeysDs : DataSet
    {
        public AffiliateKeysDs()
        {
            this.DataSetName = "AffiliateKeysDs";
            this.Tables.Add(this.AffiliateKeys = new AffiliateKeysDataTable());
        }

        public AffiliateKeysDataTable AffiliateKeys { get; }

        public partial class AffiliateKeysDataTable : QlmDataTable<AffiliateKeysRow>
        {
            /// <summary>
            /// Column names must match those the row properties read and the adapter SQL uses.
            /// NumEvalIssued and NumPermIssued are declared long, as the properties read them.
            /// </summary>
            public AffiliateKeysDataTable() : base("AffiliateKeys", b => new AffiliateKeysRow(b), "*AffiliateID, *ComputerID, NumEvalIssued long, NumPermIssued long")
            {
            }
        }

        public partial class AffiliateKeysRow : QlmDataRow
        {
            internal AffiliateKeysRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string AffiliateID { get => this.Get<string>("AffiliateID"); set => this.Set("AffiliateID", value); }

            public string ComputerID { get => this.Get<string>("ComputerID"); set => this.Set("ComputerID", value); }

            public long NumEvalIssued { get => this.Get<long>("NumEvalIssued"); set => this.Set("NumEvalIssued", value); }

            public long NumPermIssued { get => this.Get<long>("NumPermIssued"); set => this.Set("NumPermIssued", value); }
        }
    }
}

namespace QlmSvcLib.AffiliateKeysDsTableAdapters
{
    public partial class AffiliateKeysTableAdapter : QlmTableAdapter<AffiliateKeysDs.AffiliateKeysDataTable>
    {
        /// <summary>
        /// Each statement's position is the index the methods below pass: 0 all rows, 1 by
        /// ComputerID, 2 insert, 3 update, 4 delete. Reordering the list breaks them.
        /// </summary>
        public AffiliateKeysTableAdapter() : base(
            "SELECT * FROM AffiliateKeys",
            "SELECT * FROM AffiliateKeys WHERE ComputerID = ?",
            "INSERT INTO AffiliateKeys (AffiliateID, ComputerID, NumEvalIssued, NumPermIssued) VALUES (?, ?, ?, ?)",
            "UPDATE AffiliateKeys SET NumEvalIssued = ?, NumPermIssued = ? WHERE AffiliateID = ? AND ComputerID = ?",
            "DELETE FROM AffiliateKeys WHERE AffiliateID = ? AND ComputerID = ?")
        {
        }

        /// <summary>
        /// Returns the rows of the given computer, for every affiliate.
        /// </summary>
        public virtual int Fill(AffiliateKeysDs.AffiliateKeysDataTable dataTable, string ComputerID) => this.FillBy(dataTable, 1, ComputerID);

        public virtual int Insert(string AffiliateID, string ComputerID, long? NumEvalIssued, long? NumPermIssued) => this.Execute(2, AffiliateID, ComputerID, NumEvalIssued, NumPermIssued);

        /// <summary>
        /// Arguments follow the order of the ? placeholders, counts first and keys last, since
        /// OleDb binds ? placeholders by position, not by name.
        /// </summary>
        public virtual int Update(long? NumEvalIssued, long? NumPermIssued, string AffiliateID, string ComputerID) => this.Execute(3, NumEvalIssued, NumPermIssued, AffiliateID, ComputerID);

        public virtual int Delete(string AffiliateID, string ComputerID) => this.Execute(4, AffiliateID, ComputerID);
    }
}
