using System.Data;

namespace QlmSvcLib
{
    public partial class qryOrganizationsDs : DataSet
    {
        public qryOrganizationsDs()
        {
            this.DataSetName = "qryOrganizationsDs";
            this.Tables.Add(this.qryOrganizations = new qryOrganizationsDataTable());
        }

        public qryOrganizationsDataTable qryOrganizations { get; }

        public partial class qryOrganizationsDataTable : QlmDataTable<qryOrganizationsRow>
        {
            /// <summary>
            /// OrganizationID is the only int column and the key of GetDataByOrganizationID.
            /// AllowOrganizationUsersToAcquireLicenses is the only bool column.
            /// </summary>
            public qryOrganizationsDataTable() : base("qryOrganizations", b => new qryOrganizationsRow(b), "*OrganizationID int, OrganizationName, PrimaryContact, SecondaryContact, UserGroupID, OrganizationNotes, Domains, AllowOrganizationUsersToAcquireLicenses bool")
            {
            }
        }

        public partial class qryOrganizationsRow : QlmDataRow
        {
            internal qryOrganizationsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int OrganizationID { get => this.Get<int>("OrganizationID"); set => this.Set("OrganizationID", value); }

            public string OrganizationName { get => this.Get<string>("OrganizationName"); set => this.Set("OrganizationName", value); }

            public string PrimaryContact { get => this.Get<string>("PrimaryContact"); set => this.Set("PrimaryContact", value); }

            public string SecondaryContact { get => this.Get<string>("SecondaryContact"); set => this.Set("SecondaryContact", value); }

            public string UserGroupID { get => this.Get<string>("UserGroupID"); set => this.Set("UserGroupID", value); }

            public string OrganizationNotes { get => this.Get<string>("OrganizationNotes"); set => this.Set("OrganizationNotes", value); }

            public string Domains { get => this.Get<string>("Domains"); set => this.Set("Domains", value); }

            public bool AllowOrganizationUsersToAcquireLicenses { get => this.Get<bool>("AllowOrganizationUsersToAcquireLicenses"); set => this.Set("AllowOrganizationUsersToAcquireLicenses", value); }

            /// <summary>
            /// Each Is...Null and Set...Null pair lets callers test for and store DBNull in one
            /// nullable column. OrganizationID and OrganizationName have no such pair.
            /// </summary>
            public bool IsPrimaryContactNull() => this.IsNull("PrimaryContact");

            /// <summary>
            /// DBNull.Value is written through the indexer because the typed setter only takes a
            /// string.
            /// </summary>
            public void SetPrimaryContactNull() => this["PrimaryContact"] = DBNull.Value;

            public bool IsSecondaryContactNull() => this.IsNull("SecondaryContact");

            public void SetSecondaryContactNull() => this["SecondaryContact"] = DBNull.Value;

            public bool IsUserGroupIDNull() => this.IsNull("UserGroupID");

            public void SetUserGroupIDNull() => this["UserGroupID"] = DBNull.Value;

            public bool IsOrganizationNotesNull() => this.IsNull("OrganizationNotes");

            public void SetOrganizationNotesNull() => this["OrganizationNotes"] = DBNull.Value;

            public bool IsDomainsNull() => this.IsNull("Domains");

            public void SetDomainsNull() => this["Domains"] = DBNull.Value;

            /// <summary>
            /// Check this first when reading the column, since a bool property cannot carry DBNull.
            /// </summary>
            public bool IsAllowOrganizationUsersToAcquireLicensesNull() => this.IsNull("AllowOrganizationUsersToAcquireLicenses");

            public void SetAllowOrganizationUsersToAcquireLicensesNull() => this["AllowOrganizationUsersToAcquireLicenses"] = DBNull.Value;
        }
    }
}

namespace QlmSvcLib.qryOrganizationsDsTableAdapters
{
    public partial class qryOrganizationsTableAdapter : QlmTableAdapter<qryOrganizationsDs.qryOrganizationsDataTable>
    {
        /// <summary>
        /// Statement 1 is the keyed lookup used by GetDataByOrganizationID.
        /// </summary>
        public qryOrganizationsTableAdapter() : base(
            "SELECT * FROM qryOrganizations",
            "SELECT * FROM qryOrganizations WHERE OrganizationID = ?")
        {
        }

        public virtual qryOrganizationsDs.qryOrganizationsDataTable GetDataByOrganizationID(int OrganizationID) => this.GetBy(1, OrganizationID);
    }
}
