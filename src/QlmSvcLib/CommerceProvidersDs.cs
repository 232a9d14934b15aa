using System.Data;

namespace QlmSvcLib
{
    public partial class CommerceProvidersDs : DataSet
    {
        public CommerceProvidersDs()
        {
            this.DataSetName = "CommerceProvidersDs";
            this.Tables.Add(this.CommerceProviders = new CommerceProvidersDataTable());
        }

        public CommerceProvidersDataTable CommerceProviders { get; }

        public partial class CommerceProvidersDataTable : QlmDataTable<CommerceProvidersRow>
        {
            /// <summary>
            /// Prov_IsEnabled is declared bool and Prov_UseSerialNumbersRepository int, matching
            /// the Get&lt;bool&gt; and Get&lt;int&gt; of their properties; the other columns are
            /// read as strings. A type changed here must change in its property too.
            /// </summary>
            public CommerceProvidersDataTable() : base("CommerceProviders", b => new CommerceProvidersRow(b), "*Prov_Name, Prov_IsEnabled bool, Prov_FriendlyName, Prov_Qlm_Shortcut, Prov_Qlm_Url, Prov_Secret, Prov_UseSerialNumbersRepository int, Prov_ProductIdReplacement, Prov_ConnString, Prov_SpParams1, Prov_StoredProc, Prov_XmlParams1")
            {
            }
        }

        public partial class CommerceProvidersRow : QlmDataRow
        {
            internal CommerceProvidersRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Prov_Name { get => this.Get<string>("Prov_Name"); set => this.Set("Prov_Name", value); }

            public bool Prov_IsEnabled { get => this.Get<bool>("Prov_IsEnabled"); set => this.Set("Prov_IsEnabled", value); }

            public string Prov_FriendlyName { get => this.Get<string>("Prov_FriendlyName"); set => this.Set("Prov_FriendlyName", value); }

            public string Prov_Qlm_Shortcut { get => this.Get<string>("Prov_Qlm_Shortcut"); set => this.Set("Prov_Qlm_Shortcut", value); }

            public string Prov_Qlm_Url { get => this.Get<string>("Prov_Qlm_Url"); set => this.Set("Prov_Qlm_Url", value); }

            public string Prov_Secret { get => this.Get<string>("Prov_Secret"); set => this.Set("Prov_Secret", value); }

            public int Prov_UseSerialNumbersRepository { get => this.Get<int>("Prov_UseSerialNumbersRepository"); set => this.Set("Prov_UseSerialNumbersRepository", value); }

            public string Prov_ProductIdReplacement { get => this.Get<string>("Prov_ProductIdReplacement"); set => this.Set("Prov_ProductIdReplacement", value); }

            public string Prov_ConnString { get => this.Get<string>("Prov_ConnString"); set => this.Set("Prov_ConnString", value); }

            public string Prov_SpParams1 { get => this.Get<string>("Prov_SpParams1"); set => this.Set("Prov_SpParams1", value); }

            public string Prov_StoredProc { get => this.Get<string>("Prov_StoredProc"); set => this.Set("Prov_StoredProc", value); }

            public string Prov_XmlParams1 { get => this.Get<string>("Prov_XmlParams1"); set => this.Set("Prov_XmlParams1", value); }

            /// <summary>
            /// Every column except Prov_Name has a null test and setter pair. The setters write a
            /// database null through the indexer rather than through Set.
            /// </summary>
            public bool IsProv_IsEnabledNull() => this.IsNull("Prov_IsEnabled");

            public void SetProv_IsEnabledNull() => this["Prov_IsEnabled"] = DBNull.Value;

            public bool IsProv_FriendlyNameNull() => this.IsNull("Prov_FriendlyName");

            public void SetProv_FriendlyNameNull() => this["Prov_FriendlyName"] = DBNull.Value;

            public bool IsProv_Qlm_ShortcutNull() => this.IsNull("Prov_Qlm_Shortcut");

            public void SetProv_Qlm_ShortcutNull() => this["Prov_Qlm_Shortcut"] = DBNull.Value;

            public bool IsProv_Qlm_UrlNull() => this.IsNull("Prov_Qlm_Url");

            public void SetProv_Qlm_UrlNull() => this["Prov_Qlm_Url"] = DBNull.Value;

            public bool IsProv_SecretNull() => this.IsNull("Prov_Secret");

            public void SetProv_SecretNull() => this["Prov_Secret"] = DBNull.Value;

            public bool IsProv_UseSerialNumbersRepositoryNull() => this.IsNull("Prov_UseSerialNumbersRepository");

            public void SetProv_UseSerialNumbersRepositoryNull() => this["Prov_UseSerialNumbersRepository"] = DBNull.Value;

            public bool IsProv_ProductIdReplacementNull() => this.IsNull("Prov_ProductIdReplacement");

            public void SetProv_ProductIdReplacementNull() => this["Prov_ProductIdReplacement"] = DBNull.Value;

            public bool IsProv_ConnStringNull() => this.IsNull("Prov_ConnString");

            public void SetProv_ConnStringNull() => this["Prov_ConnString"] = DBNull.Value;

            public bool IsProv_SpParams1Null() => this.IsNull("Prov_SpParams1");

            public void SetProv_SpParams1Null() => this["Prov_SpParams1"] = DBNull.Value;

            public bool IsProv_StoredProcNull() => this.IsNull("Prov_StoredProc");

            public void SetProv_StoredProcNull() => this["Prov_StoredProc"] = DBNull.Value;

            public bool IsProv_XmlParams1Null() => this.IsNull("Prov_XmlParams1");

            public void SetProv_XmlParams1Null() => this["Prov_XmlParams1"] = DBNull.Value;
        }
    }
}

namespace QlmSvcLib.CommerceProvidersDsTableAdapters
{
    public partial class CommerceProvidersTableAdapter : QlmTableAdapter<CommerceProvidersDs.CommerceProvidersDataTable>
    {
        /// <summary>
        /// Only the select-all statement, index 0, is defined. This adapter has no insert, update
        /// or delete statement.
        /// </summary>
        public CommerceProvidersTableAdapter() : base(
            "SELECT * FROM CommerceProviders")
        {
        }
    }
}
