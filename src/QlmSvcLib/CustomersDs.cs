using System.Data;

namespace QlmSvcLib
{
    public partial class CustomersDs : DataSet
    {
        public CustomersDs()
        {
            this.DataSetName = "CustomersDs";
            this.Tables.Add(this.Customers = new CustomersDataTable());
        }

        public CustomersDataTable Customers { get; }

        public partial class CustomersDataTable : QlmDataTable<CustomersRow>
        {
            /// <summary>
            /// Only these columns are loaded. OrganizationID, which LinkCustomerToOrganization
            /// writes, is not among them, so a link cannot be read back through CustomersRow.
            /// </summary>
            public CustomersDataTable() : base("Customers", b => new CustomersRow(b), "*UserID int, Email, FullName, FirstName, LastName, CompanyName, Phone, Address1, Address2, City, State, Zip, Country")
            {
            }
        }

        public partial class CustomersRow : QlmDataRow
        {
            internal CustomersRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// UserID is the only column here without a null helper pair. Every string column below
            /// can be null and has one.
            /// </summary>
            public int UserID { get => this.Get<int>("UserID"); set => this.Set("UserID", value); }

            public string Email { get => this.Get<string>("Email"); set => this.Set("Email", value); }

            public string FullName { get => this.Get<string>("FullName"); set => this.Set("FullName", value); }

            public string FirstName { get => this.Get<string>("FirstName"); set => this.Set("FirstName", value); }

            public string LastName { get => this.Get<string>("LastName"); set => this.Set("LastName", value); }

            public string CompanyName { get => this.Get<string>("CompanyName"); set => this.Set("CompanyName", value); }

            public string Phone { get => this.Get<string>("Phone"); set => this.Set("Phone", value); }

            public string Address1 { get => this.Get<string>("Address1"); set => this.Set("Address1", value); }

            public string Address2 { get => this.Get<string>("Address2"); set => this.Set("Address2", value); }

            public string City { get => this.Get<string>("City"); set => this.Set("City", value); }

            public string State { get => this.Get<string>("State"); set => this.Set("State", value); }

            public string Zip { get => this.Get<string>("Zip"); set => this.Set("Zip", value); }

            public string Country { get => this.Get<string>("Country"); set => this.Set("Country", value); }

            public bool IsEmailNull() => this.IsNull("Email");

            public void SetEmailNull() => this["Email"] = DBNull.Value;

            public bool IsFullNameNull() => this.IsNull("FullName");

            public void SetFullNameNull() => this["FullName"] = DBNull.Value;

            public bool IsFirstNameNull() => this.IsNull("FirstName");

            public void SetFirstNameNull() => this["FirstName"] = DBNull.Value;

            public bool IsLastNameNull() => this.IsNull("LastName");

            public void SetLastNameNull() => this["LastName"] = DBNull.Value;

            public bool IsCompanyNameNull() => this.IsNull("CompanyName");

            public void SetCompanyNameNull() => this["CompanyName"] = DBNull.Value;

            public bool IsPhoneNull() => this.IsNull("Phone");

            public void SetPhoneNull() => this["Phone"] = DBNull.Value;

            public bool IsAddress1Null() => this.IsNull("Address1");

            public void SetAddress1Null() => this["Address1"] = DBNull.Value;

            public bool IsAddress2Null() => this.IsNull("Address2");

            public void SetAddress2Null() => this["Address2"] = DBNull.Value;

            public bool IsCityNull() => this.IsNull("City");

            public void SetCityNull() => this["City"] = DBNull.Value;

            public bool IsStateNull() => this.IsNull("State");

            public void SetStateNull() => this["State"] = DBNull.Value;

            public bool IsZipNull() => this.IsNull("Zip");

            public void SetZipNull() => this["Zip"] = DBNull.Value;

            public bool IsCountryNull() => this.IsNull("Country");

            public void SetCountryNull() => this["Country"] = DBNull.Value;
        }
    }
}

namespace QlmSvcLib.CustomersDsTableAdapters
{
    public partial class CustomersTableAdapter : QlmTableAdapter<CustomersDs.CustomersDataTable>
    {
        /// <summary>
        /// Statement indexes count from zero in this order: 1 is the e-mail lookup and 2 is the
        /// organization link.
        /// </summary>
        public CustomersTableAdapter() : base(
            "SELECT * FROM Customers",
            "SELECT * FROM Customers WHERE Email = ?",
            "UPDATE Customers SET OrganizationID = ? WHERE CompanyName = ?")
        {
        }

        /// <summary>
        /// The result is empty when no customer has that e-mail, and holds all of them when several
        /// share it.
        /// </summary>
        public virtual CustomersDs.CustomersDataTable GetDataByEmail(string Email) => this.GetBy(1, Email);

        /// <summary>
        /// This matches on CompanyName, so every customer with exactly that company name is linked
        /// in one call. The returned count can be zero or more than one. OrganizationID comes first
        /// because it fills the SET mark.
        /// </summary>
        public virtual int LinkCustomerToOrganization(int? OrganizationID, string CompanyName) => this.Execute(2, OrganizationID, CompanyName);
    }
}
