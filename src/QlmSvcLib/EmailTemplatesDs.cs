using System.Data;

namespace QlmSvcLib
{
    public partial class EmailTemplatesDs : DataSet
    {
        public EmailTemplatesDs()
        {
            this.DataSetName = "EmailTemplatesDs";
            this.Tables.Add(this.EmailTemplates = new EmailTemplatesDataTable());
        }

        public EmailTemplatesDataTable EmailTemplates { get; }

        public partial class EmailTemplatesDataTable : QlmDataTable<EmailTemplatesRow>
        {
            /// <summary>
            /// The modified column that the adapter writes is not loaded into this table.
            /// </summary>
            public EmailTemplatesDataTable() : base("EmailTemplates", b => new EmailTemplatesRow(b), "*name, subject, body")
            {
            }
        }

        public partial class EmailTemplatesRow : QlmDataRow
        {
            internal EmailTemplatesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string name { get => this.Get<string>("name"); set => this.Set("name", value); }

            public string subject { get => this.Get<string>("subject"); set => this.Set("subject", value); }

            public string body { get => this.Get<string>("body"); set => this.Set("body", value); }
        }
    }
}

namespace QlmSvcLib.EmailTemplatesDsTableAdapters
{
    public partial class EmailTemplatesTableAdapter : QlmTableAdapter<EmailTemplatesDs.EmailTemplatesDataTable>
    {
        public EmailTemplatesTableAdapter() : base(
            "SELECT * FROM EmailTemplates",
            "SELECT * FROM EmailTemplates WHERE name = ?",
            "SELECT * FROM EmailTemplates ORDER BY name",
            "DELETE FROM EmailTemplates",
            "UPDATE EmailTemplates SET subject = ?, body = ?, modified = ? WHERE name = ?",
            "INSERT INTO EmailTemplates (name, subject, body, modified) VALUES (?, ?, ?, ?)")
        {
        }

        public virtual EmailTemplatesDs.EmailTemplatesDataTable GetEmailTemplateByName(string name) => this.GetBy(1, name);

        public virtual EmailTemplatesDs.EmailTemplatesDataTable GetAllEmailTemplatesSorted() => this.GetBy(2);

        /// <summary>
        /// The DELETE has no WHERE clause, so every template is removed, not only old ones.
        /// </summary>
        public virtual int DeleteOldTemplates() => this.Execute(3);

        /// <summary>
        /// The UPDATE runs first, and the INSERT runs only when the UPDATE touched no row. The
        /// arguments are reordered because name fills the last mark of the UPDATE but the first
        /// mark of the INSERT. Any update count above zero is reported as 1.
        /// </summary>
        public virtual int UpsertEmailTemplate(string name, string subject, string body, DateTime? modified) => this.Execute(4, subject, body, modified, name) > 0 ? 1 : this.Execute(5, name, subject, body, modified);
    }
}
