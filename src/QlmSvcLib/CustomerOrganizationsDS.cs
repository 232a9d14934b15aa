using System.Data;

namespace QlmSvcLib
{
    public partial class CustomerOrganizationsDS : DataSet
    {
        /// <summary>
        /// The table is created once here and exposed through the getter-only CustomerOrganizations
        /// property, so the property and the Tables entry are always the same object.
        /// </summary>
        public CustomerOrganizationsDS()
        {
            this.DataSetName = "CustomerOrganizationsDS";
            this.Tables.Add(this.CustomerOrganizations = new CustomerOrganizationsDataTable());
        }

        public CustomerOrganizationsDataTable CustomerOrganizations { get; }

        public partial class CustomerOrganizationsDataTable : QlmDataTable<CustomerOrganizationsRow>
        {
            /// <summary>
            /// The column names in this list are the keys the row properties below pass to Get and
            /// Set. Renaming a column here means renaming that string as well. Entries with no type
            /// word are read back as string.
            /// </summary>
            public CustomerOrganizationsDataTable() : base("CustomerOrganizations", b => new CustomerOrganizationsRow(b), "*OrganizationID int, OrganizationName, PrimaryContactID int, SecondaryContactID int, UserGroupID, OrganizationNotes, Domains, AllowOrganizationUsersToAcquireLicenses bool")
            {
            }
        }

        public partial class CustomerOrganizationsRow : QlmDataRow
        {
            internal CustomerOrganizationsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// OrganizationID has no null helper pair, unlike the contact, group, notes, domains
            /// and flag columns further down.
            /// </summary>
            public int OrganizationID { get => this.Get<int>("OrganizationID"); set => this.Set("OrganizationID", value); }

            public string OrganizationName { get => this.Get<string>("OrganizationName"); set => this.Set("OrganizationName", value); }

            public int PrimaryContactID { get => this.Get<int>("PrimaryContactID"); set => this.Set("PrimaryContactID", value); }

            public int SecondaryContactID { get => this.Get<int>("SecondaryContactID"); set => this.Set("SecondaryContactID", value); }

            public string UserGroupID { get => this.Get<string>("UserGroupID"); set => this.Set("UserGroupID", value); }

            public string OrganizationNotes { get => this.Get<string>("OrganizationNotes"); set => this.Set("OrganizationNotes", value); }

            public string Domains { get => this.Get<string>("Domains"); set => this.Set("Domains", value); }

            public bool AllowOrganizationUsersToAcquireLicenses { get => this.Get<bool>("AllowOrganizationUsersToAcquireLicenses"); set => this.Set("AllowOrganizationUsersToAcquireLicenses", value); }

            /// <summary>
            /// PrimaryContactID is an int and cannot represent a null column, so test this before
            /// reading the property.
            /// </summary>
            public bool IsPrimaryContactIDNull() => this.IsNull("PrimaryContactID");

            public void SetPrimaryContactIDNull() => this["PrimaryContactID"] = DBNull.Value;

            public bool IsSecondaryContactIDNull() => this.IsNull("SecondaryContactID");

            public void SetSecondaryContactIDNull() => this["SecondaryContactID"] = DBNull.Value;

            public bool IsUserGroupIDNull() => this.IsNull("UserGroupID");

            public void SetUserGroupIDNull() => this["UserGroupID"] = DBNull.Value;

            public bool IsOrganizationNotesNull() => this.IsNull("OrganizationNotes");

            public void SetOrganizationNotesNull() => this["OrganizationNotes"] = DBNull.Value;

            public bool IsDomainsNull() => this.IsNull("Domains");

            public void SetDomainsNull() => this["Domains"] = DBNull.Value;

            public bool IsAllowOrganizationUsersToAcquireLicensesNull() => this.IsNull("AllowOrganizationUsersToAcquireLicenses");

            public void SetAllowOrganizationUsersToAcquireLicensesNull() => this["AllowOrganizationUsersToAcquireLicenses"] = DBNull.Value;
        }
    }
}

namespace QlmSvcLib.CustomerOrganizationsDSTableAdapters
{
    public partial class CustomerOrganizationsTableAdapter : QlmTableAdapter<CustomerOrganizationsDS.CustomerOrganizationsDataTable>
    {
        /// <summary>
        /// The index passed to GetBy, Scalar and Execute below is the position of a statement in
        /// this list, counting the first SELECT as zero. Inserting or reordering a statement shifts
        /// every call. Parameters bind to the ? marks by position, so the argument order in each
        /// call must follow the marks in its statement.
        /// </summary>
        public CustomerOrganizationsTableAdapter() : base(
            "SELECT * FROM CustomerOrganizations",
            "SELECT * FROM CustomerOrganizations WHERE OrganizationID = ?",
            "SELECT * FROM CustomerOrganizations WHERE OrganizationName = ?",
            "SELECT MAX(OrganizationID) FROM CustomerOrganizations",
            "SELECT OrganizationID FROM CustomerOrganizations WHERE OrganizationName = ?",
            "UPDATE CustomerOrganizations SET OrganizationName = ? WHERE OrganizationID = ?",
            "DELETE FROM CustomerOrganizations WHERE OrganizationID = ?",
            "DELETE FROM CustomerOrganizations",
            "INSERT INTO CustomerOrganizations (OrganizationID, OrganizationName, PrimaryContactID, SecondaryContactID, UserGroupID, OrganizationNotes, Domains, AllowOrganizationUsersToAcquireLicenses) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
            "UPDATE CustomerOrganizations SET OrganizationName = ?, PrimaryContactID = ?, SecondaryContactID = ?, UserGroupID = ?, OrganizationNotes = ?, Domains = ?, AllowOrganizationUsersToAcquireLicenses = ? WHERE OrganizationID = ?")
        {
        }

        public virtual CustomerOrganizationsDS.CustomerOrganizationsDataTable GetDataByID(int OrganizationID) => this.GetBy(1, OrganizationID);

        public virtual CustomerOrganizationsDS.CustomerOrganizationsDataTable GetDataByName(string OrganizationName) => this.GetBy(2, OrganizationName);

        /// <summary>
        /// MAX over an empty table is SQL NULL, so the result stays an object and must not be cast
        /// straight to int. With IDs 3 and 7 present it yields 7.
        /// </summary>
        public virtual object GetLastOrganizationID() => this.Scalar(3);

        /// <summary>
        /// A null from the lookup becomes null rather than 0, so a missing name can be told apart
        /// from an ID of 0.
        /// </summary>
        public virtual int? GetOrganizationIDByName(string OrganizationName) => this.Scalar(4, OrganizationName) is object id ? Convert.ToInt32(id) : (int?)null;

        /// <summary>
        /// The name comes first because it fills the SET mark, and the ID fills the WHERE mark.
        /// </summary>
        public virtual int UpdateOrganizationNameByID(string OrganizationName, int OrganizationID) => this.Execute(5, OrganizationName, OrganizationID);

        public virtual int DeleteOrganization(int OrganizationID) => this.Execute(6, OrganizationID);

        /// <summary>
        /// There is no filter, so every organization row is removed.
        /// </summary>
        public virtual int DeleteAllOrganizations() => this.Execute(7);

        /// <summary>
        /// The caller supplies OrganizationID. Nothing here generates it or checks it for
        /// duplicates.
        /// </summary>
        public virtual int AddOrganization(int OrganizationID, string OrganizationName, int? PrimaryContactID, int? SecondaryContactID, string UserGroupID, string OrganizationNotes, string Domains, bool? AllowOrganizationUsersToAcquireLicenses) => this.Execute(8, OrganizationID, OrganizationName, PrimaryContactID, SecondaryContactID, UserGroupID, OrganizationNotes, Domains, AllowOrganizationUsersToAcquireLicenses);

        /// <summary>
        /// OrganizationID is last to match the WHERE mark at the end of the UPDATE. Every other
        /// column is overwritten with the values passed.
        /// </summary>
        public virtual int UpdateOrganization(string OrganizationName, int? PrimaryContactID, int? SecondaryContactID, string UserGroupID, string OrganizationNotes, string Domains, bool? AllowOrganizationUsersToAcquireLicenses, int OrganizationID) => this.Execute(9, OrganizationName, PrimaryContactID, SecondaryContactID, UserGroupID, OrganizationNotes, Domains, AllowOrganizationUsersToAcquireLicenses, OrganizationID);
    }
}
