using System.Data;

namespace QlmSvcLib
{
    public partial class AnalyticsInstallsDs : DataSet
    {
        public AnalyticsInstallsDs()
        {
            this.DataSetName = "AnalyticsInstallsDs";
            this.Tables.Add(this.AnalyticsInstalls = new AnalyticsInstallsDataTable());
        }

        public AnalyticsInstallsDataTable AnalyticsInstalls { get; }

        public partial class AnalyticsInstallsDataTable : QlmDataTable<AnalyticsInstallsRow>
        {
            /// <summary>
            /// InstallID is the only column declared, and the row reads it by that name, so the two
            /// must stay the same.
            /// </summary>
            public AnalyticsInstallsDataTable() : base("AnalyticsInstalls", b => new AnalyticsInstallsRow(b), "*InstallID")
            {
            }
        }

        public partial class AnalyticsInstallsRow : QlmDataRow
        {
            internal AnalyticsInstallsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string InstallID { get => this.Get<string>("InstallID"); set => this.Set("InstallID", value); }
        }
    }
}
