using System.Data;

namespace QlmSvcLib
{
    public partial class EventLogDs : DataSet
    {
        public EventLogDs()
        {
            this.DataSetName = "EventLogDs";
            this.Tables.Add(this.EventLog = new EventLogDataTable());
        }

        public EventLogDataTable EventLog { get; }

        public partial class EventLogDataTable : QlmDataTable<EventLogRow>
        {
            /// <summary>
            /// Only ID is mapped, so rows read through this table carry none of the columns that
            /// Insert writes.
            /// </summary>
            public EventLogDataTable() : base("EventLog", b => new EventLogRow(b), "*ID int")
            {
            }
        }

        public partial class EventLogRow : QlmDataRow
        {
            internal EventLogRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ID { get => this.Get<int>("ID"); set => this.Set("ID", value); }
        }
    }
}

namespace QlmSvcLib.EventLogDsTableAdapters
{
    public partial class EventLogTableAdapter : QlmTableAdapter<EventLogDs.EventLogDataTable>
    {
        public EventLogTableAdapter() : base(
            "SELECT * FROM EventLog",
            "INSERT INTO EventLog (Source, EventID, EventType, EventDate, Category, UserName, Details) VALUES (?, ?, ?, ?, ?, ?, ?)")
        {
        }

        /// <summary>
        /// ID is not among the inserted columns, so its value is assigned on the database side, not
        /// by the caller. The seven arguments follow the seven marks in order.
        /// </summary>
        public virtual int Insert(string Source, int? EventID, short? EventType, DateTime? EventDate, string Category, string UserName, string Details) => this.Execute(1, Source, EventID, EventType, EventDate, Category, UserName, Details);
    }
}
