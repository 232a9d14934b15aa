using System.Data;

namespace QlmSvcLib
{
    public partial class AuthTempCodeDs : DataSet
    {
        public AuthTempCodeDs()
        {
            this.DataSetName = "AuthTempCodeDs";
            this.Tables.Add(this.AuthTempCodes = new AuthTempCodesDataTable());
        }

        public AuthTempCodesDataTable AuthTempCodes { get; }

        public partial class AuthTempCodesDataTable : QlmDataTable<AuthTempCodesRow>
        {
            /// <summary>
            /// Four columns are declared, but the adapter also writes AuthValue, AuthMethod and
            /// EncryptedKey. Those cannot be reached through these rows.
            /// </summary>
            public AuthTempCodesDataTable() : base("AuthTempCodes", b => new AuthTempCodesRow(b), "AuthorizationCode, ActivationKey, ExpiryDate DateTime, FailedAttempts int")
            {
            }
        }

        public partial class AuthTempCodesRow : QlmDataRow
        {
            internal AuthTempCodesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string AuthorizationCode { get => this.Get<string>("AuthorizationCode"); set => this.Set("AuthorizationCode", value); }

            public string ActivationKey { get => this.Get<string>("ActivationKey"); set => this.Set("ActivationKey", value); }

            public DateTime ExpiryDate { get => this.Get<DateTime>("ExpiryDate"); set => this.Set("ExpiryDate", value); }

            public int FailedAttempts { get => this.Get<int>("FailedAttempts"); set => this.Set("FailedAttempts", value); }
        }
    }
}

namespace QlmSvcLib.AuthTempCodeDsTableAdapters
{
    public partial class AuthTempCodesTableAdapter : QlmTableAdapter<AuthTempCodeDs.AuthTempCodesDataTable>
    {
        /// <summary>
        /// Indices used below: 0 all, 1 by AuthorizationCode, 2 by ActivationKey, 3 insert, 4 and 5
        /// updates, 6 delete one code, 7 delete every code of a key.
        /// </summary>
        public AuthTempCodesTableAdapter() : base(
            "SELECT * FROM AuthTempCodes",
            "SELECT * FROM AuthTempCodes WHERE AuthorizationCode = ?",
            "SELECT * FROM AuthTempCodes WHERE ActivationKey = ?",
            "INSERT INTO AuthTempCodes (ActivationKey, AuthorizationCode, ExpiryDate, FailedAttempts, AuthValue, AuthMethod, EncryptedKey) VALUES (?, ?, ?, ?, ?, ?, ?)",
            "UPDATE AuthTempCodes SET AuthorizationCode = ?, ExpiryDate = ? WHERE ActivationKey = ? AND AuthValue = ?",
            "UPDATE AuthTempCodes SET AuthorizationCode = ?, ExpiryDate = ?, AuthMethod = ?, EncryptedKey = ? WHERE ActivationKey = ? AND AuthValue = ?",
            "DELETE FROM AuthTempCodes WHERE AuthorizationCode = ? AND ActivationKey = ?",
            "DELETE FROM AuthTempCodes WHERE ActivationKey = ?")
        {
        }

        public virtual AuthTempCodeDs.AuthTempCodesDataTable GetData(string AuthorizationCode) => this.GetBy(1, AuthorizationCode);

        /// <summary>
        /// Same query as GetDataByUniqueCustomerIdentifier; both select by ActivationKey.
        /// </summary>
        public virtual AuthTempCodeDs.AuthTempCodesDataTable Get(string ActivationKey) => this.GetBy(2, ActivationKey);

        public virtual AuthTempCodeDs.AuthTempCodesDataTable GetDataByUniqueCustomerIdentifier(string ActivationKey) => this.GetBy(2, ActivationKey);

        /// <summary>
        /// ActivationKey comes first, as in the INSERT column list, not in the order the table
        /// declares its columns.
        /// </summary>
        public virtual int InsertAuthCode(string ActivationKey, string AuthorizationCode, DateTime? ExpiryDate, int? FailedAttempts, string AuthValue, int? AuthMethod, string EncryptedKey) => this.Execute(3, ActivationKey, AuthorizationCode, ExpiryDate, FailedAttempts, AuthValue, AuthMethod, EncryptedKey);

        /// <summary>
        /// AuthorizationCode and ExpiryDate are the new values. The row is picked by ActivationKey
        /// and AuthValue together, so rows of the same key with another AuthValue stay as they are.
        /// </summary>
        public virtual int UpdateExpireTime(string AuthorizationCode, DateTime? ExpiryDate, string ActivationKey, string AuthValue) => this.Execute(4, AuthorizationCode, ExpiryDate, ActivationKey, AuthValue);

        /// <summary>
        /// Works as UpdateExpireTime does, and also sets AuthMethod and EncryptedKey.
        /// </summary>
        public virtual int UpdateEncryptedKey(string AuthorizationCode, DateTime? ExpiryDate, int? AuthMethod, string EncryptedKey, string ActivationKey, string AuthValue) => this.Execute(5, AuthorizationCode, ExpiryDate, AuthMethod, EncryptedKey, ActivationKey, AuthValue);

        /// <summary>
        /// Removes only the row matching both code and key, whereas DeleteKey removes every row of
        /// the key.
        /// </summary>
        public virtual int DeleteQuery(string AuthorizationCode, string ActivationKey) => this.Execute(6, AuthorizationCode, ActivationKey);

        public virtual int DeleteKey(string ActivationKey) => this.Execute(7, ActivationKey);
    }
}
