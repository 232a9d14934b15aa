using System.Data;

namespace QlmSvcLib
{
    public partial class ServerPropertiesDs : DataSet
    {
        public ServerPropertiesDs()
        {
            this.DataSetName = "ServerPropertiesDs";
            this.Tables.Add(this.ServerProperties = new ServerPropertiesDataTable());
        }

        public ServerPropertiesDataTable ServerProperties { get; }

        public partial class ServerPropertiesDataTable : QlmDataTable<ServerPropertiesRow>
        {
            /// <summary>
            /// One PropertyName can occur under several categories, which is why each lookup and
            /// update comes in a by-name form and a by-name-and-category form.
            /// </summary>
            public ServerPropertiesDataTable() : base("ServerProperties", b => new ServerPropertiesRow(b), "*PropertyName, *Category, PropertyValue, PropertyType, Description")
            {
            }
        }

        public partial class ServerPropertiesRow : QlmDataRow
        {
            internal ServerPropertiesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string PropertyName { get => this.Get<string>("PropertyName"); set => this.Set("PropertyName", value); }

            public string Category { get => this.Get<string>("Category"); set => this.Set("Category", value); }

            public string PropertyValue { get => this.Get<string>("PropertyValue"); set => this.Set("PropertyValue", value); }

            public string PropertyType { get => this.Get<string>("PropertyType"); set => this.Set("PropertyType", value); }

            public string Description { get => this.Get<string>("Description"); set => this.Set("Description", value); }

            /// <summary>
            /// These constants spell the same column names as the accessors above; keep them equal
            /// when a column is renamed.
            /// </summary>
            public const string PropertyNameColumnName = "PropertyName";

            public const string PropertyValueColumnName = "PropertyValue";

            public const string PropertyTypeColumnName = "PropertyType";

            public const string DescriptionColumnName = "Description";
        }
    }
}

namespace QlmSvcLib.ServerPropertiesDsTableAdapters
{
    public partial class ServerPropertiesTableAdapter : QlmTableAdapter<ServerPropertiesDs.ServerPropertiesDataTable>
    {
        /// <summary>
        /// The index passed to GetBy and Execute below is the statement's position in this list,
        /// counting from 0. Inserting a statement shifts every later index.
        /// </summary>
        public ServerPropertiesTableAdapter() : base(
            "SELECT * FROM ServerProperties",
            "SELECT * FROM ServerProperties WHERE PropertyName = ?",
            "SELECT * FROM ServerProperties WHERE PropertyName = ? AND Category = ?",
            "UPDATE ServerProperties SET PropertyValue = ? WHERE PropertyName = ?",
            "UPDATE ServerProperties SET PropertyValue = ? WHERE PropertyName = ? AND Category = ?")
        {
        }

        public virtual ServerPropertiesDs.ServerPropertiesDataTable GetServerPropertyByPropertyName(string PropertyName) => this.GetBy(1, PropertyName);

        public virtual ServerPropertiesDs.ServerPropertiesDataTable GetServerPropertyByPropertyNameCategory(string PropertyName, string Category) => this.GetBy(2, PropertyName, Category);

        /// <summary>
        /// This matches on name only, so every row with this PropertyName gets the new value,
        /// whatever its category.
        /// </summary>
        public virtual int UpdateServerProperty(string PropertyValue, string PropertyName) => this.Execute(3, PropertyValue, PropertyName);

        /// <summary>
        /// Arguments fill the ? placeholders by position, so PropertyValue comes first even though
        /// the WHERE columns follow it.
        /// </summary>
        public virtual int UpdateServerPropertyCategory(string PropertyValue, string PropertyName, string Category) => this.Execute(4, PropertyValue, PropertyName, Category);
    }
}
