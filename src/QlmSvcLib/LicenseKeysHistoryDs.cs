using System.Data;

namespace QlmSvcLib
{
    public partial class LicenseKeysHistoryDs : DataSet
    {
        /// <summary>
        /// A DataSet that holds the single LicenseKeysHistory table.
        /// </summary>
        public LicenseKeysHistoryDs()
        {
            this.DataSetName = "LicenseKeysHistoryDs";
            this.Tables.Add(this.LicenseKeysHistory = new LicenseKeysHistoryDataTable());
        }

        public LicenseKeysHistoryDataTable LicenseKeysHistory { get; }

        public partial class LicenseKeysHistoryDataTable : QlmDataTable<LicenseKeysHistoryRow>
        {
            /// <summary>
            /// ID is the key. ReleaseDate is the only DateTime column; the rest are strings. This
            /// row has no Is...Null checks, and every getter throws on DBNull, so test this[name]
            /// first.
            /// </summary>
            public LicenseKeysHistoryDataTable() : base("LicenseKeysHistory", b => new LicenseKeysHistoryRow(b), "*ID int, ActivationKey, ComputerID, ReleaseDate DateTime, QlmClientComputerID, QlmReleaseType")
            {
            }
        }

        public partial class LicenseKeysHistoryRow : QlmDataRow
        {
            internal LicenseKeysHistoryRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ID { get => this.Get<int>("ID"); set => this.Set("ID", value); }

            public string ActivationKey { get => this.Get<string>("ActivationKey"); set => this.Set("ActivationKey", value); }

            public string ComputerID { get => this.Get<string>("ComputerID"); set => this.Set("ComputerID", value); }

            public DateTime ReleaseDate { get => this.Get<DateTime>("ReleaseDate"); set => this.Set("ReleaseDate", value); }

            public string QlmClientComputerID { get => this.Get<string>("QlmClientComputerID"); set => this.Set("QlmClientComputerID", value); }

            public string QlmReleaseType { get => this.Get<string>("QlmReleaseType"); set => this.Set("QlmReleaseType", value); }
        }
    }
}
