using System.Data;

namespace QlmSvcLib
{
    public partial class QueriesDs : DataSet
    {
        public QueriesDs()
        {
            this.DataSetName = "QueriesDs";
            // The table is created once here and handed to the read-only Queries property, so
            // Queries and Tables["Queries"] always refer to the same table.
            this.Tables.Add(this.Queries = new QueriesDataTable());
        }

        public QueriesDataTable Queries { get; }

        public partial class QueriesDataTable : QlmDataTable<QueriesRow>
        {
            /// <summary>
            /// The bool and int columns named here must match the Get&lt;bool&gt; and
            /// Get&lt;int&gt; calls in QueriesRow. Rename or retype a column in both places.
            /// </summary>
            public QueriesDataTable() : base("Queries", b => new QueriesRow(b), "*ItemName, ItemDesc, SqlWhere, SqlOrder, CaseSensitive bool, ShowGross bool, QueryKind int, SqlJoin, SqlFrom")
            {
            }
        }

        public partial class QueriesRow : QlmDataRow
        {
            internal QueriesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string ItemName { get => this.Get<string>("ItemName"); set => this.Set("ItemName", value); }

            public string ItemDesc { get => this.Get<string>("ItemDesc"); set => this.Set("ItemDesc", value); }

            public string SqlWhere { get => this.Get<string>("SqlWhere"); set => this.Set("SqlWhere", value); }

            public string SqlOrder { get => this.Get<string>("SqlOrder"); set => this.Set("SqlOrder", value); }

            public bool CaseSensitive { get => this.Get<bool>("CaseSensitive"); set => this.Set("CaseSensitive", value); }

            public bool ShowGross { get => this.Get<bool>("ShowGross"); set => this.Set("ShowGross", value); }

            public int QueryKind { get => this.Get<int>("QueryKind"); set => this.Set("QueryKind", value); }

            public string SqlJoin { get => this.Get<string>("SqlJoin"); set => this.Set("SqlJoin", value); }

            public string SqlFrom { get => this.Get<string>("SqlFrom"); set => this.Set("SqlFrom", value); }
        }
    }
}

namespace QlmSvcLib.QueriesDsTableAdapters
{
    public partial class QueriesTableAdapter : QlmTableAdapter<QueriesDs.QueriesDataTable>
    {
        /// <summary>
        /// Statement 0 is the full-table select. Adapters that add statements after it address them
        /// by their position in this list.
        /// </summary>
        public QueriesTableAdapter() : base(
            "SELECT * FROM Queries")
        {
        }
    }
}
