using System.Data;

namespace QlmSvcLib
{
    public partial class AuditTrailDs : DataSet
    {
        public AuditTrailDs()
        {
            this.DataSetName = "AuditTrailDs";
            this.Tables.Add(this.AuditTrail = new AuditTrailDataTable());
        }

        public AuditTrailDataTable AuditTrail { get; }

        public partial class AuditTrailDataTable : QlmDataTable<AuditTrailRow>
        {
            /// <summary>
            /// Only ID is declared. The event fields go through the adapter's insert, not through
            /// these rows.
            /// </summary>
            public AuditTrailDataTable() : base("AuditTrail", b => new AuditTrailRow(b), "*ID int")
            {
            }
        }

        public partial class AuditTrailRow : QlmDataRow
        {
            internal AuditTrailRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ID { get => this.Get<int>("ID"); set => this.Set("ID", value); }
        }
    }
}

namespace QlmSvcLib.AuditTrailDsTableAdapters
{
    public partial class AuditTrailTableAdapter : QlmTableAdapter<AuditTrailDs.AuditTrailDataTable>
    {
        /// <summary>
        /// Index 0 selects all rows and index 1 inserts. ID is left out of the insert's column
        /// list.
        /// </summary>
        public AuditTrailTableAdapter() : base(
            "SELECT * FROM AuditTrail",
            "INSERT INTO AuditTrail (EventID, EventCategory, EventDescription, EventDate, EventOwner) VALUES (?, ?, ?, ?, ?)")
        {
        }

        /// <summary>
        /// Arguments follow the insert's placeholder order.
        /// </summary>
        public virtual int Insert(int? EventID, string EventCategory, string EventDescription, DateTime? EventDate, string EventOwner) => this.Execute(1, EventID, EventCategory, EventDescription, EventDate, EventOwner);
    }
}
