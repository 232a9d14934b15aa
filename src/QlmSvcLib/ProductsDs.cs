using System.Data;

namespace QlmSvcLib
{
    public partial class ProductsDs : DataSet
    {
        /// <summary>
        /// A DataSet that holds the single Products table.
        /// </summary>
        public ProductsDs()
        {
            this.DataSetName = "ProductsDs";
            this.Tables.Add(this.Products = new ProductsDataTable());
        }

        public ProductsDataTable Products { get; }

        public partial class ProductsDataTable : QlmDataTable<ProductsRow>
        {
            /// <summary>
            /// ProductID is the key. Only ProductID, LicenseModel, ActivationDate, ExpiryDate and
            /// AvailableInServer are typed; every other column is a string.
            /// </summary>
            public ProductsDataTable() : base("Products", b => new ProductsRow(b), "*ProductID int, ProductName, MajorVersion, MinorVersion, ActivationDate DateTime, ExpiryDate DateTime, ProductIcon, Brief, DownloadFile, Comments, ProductGuid, EncryptionKey, PublicKey, PrivateKey, LicenseModel int, Features, Modules, Website, Culture, Template, Description, AvailableInServer bool, ActivationKeys, ComputerKeys")
            {
            }
        }

        public partial class ProductsRow : QlmDataRow
        {
            internal ProductsRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Getters throw StrongTypingException on DBNull. Every column except ProductID,
            /// ProductName, MajorVersion and MinorVersion has an Is...Null check below, to be
            /// called before reading.
            /// </summary>
            public int ProductID { get => this.Get<int>("ProductID"); set => this.Set("ProductID", value); }

            public string ProductName { get => this.Get<string>("ProductName"); set => this.Set("ProductName", value); }

            public string MajorVersion { get => this.Get<string>("MajorVersion"); set => this.Set("MajorVersion", value); }

            public string MinorVersion { get => this.Get<string>("MinorVersion"); set => this.Set("MinorVersion", value); }

            public DateTime ActivationDate { get => this.Get<DateTime>("ActivationDate"); set => this.Set("ActivationDate", value); }

            public DateTime ExpiryDate { get => this.Get<DateTime>("ExpiryDate"); set => this.Set("ExpiryDate", value); }

            public string ProductIcon { get => this.Get<string>("ProductIcon"); set => this.Set("ProductIcon", value); }

            public string Brief { get => this.Get<string>("Brief"); set => this.Set("Brief", value); }

            public string DownloadFile { get => this.Get<string>("DownloadFile"); set => this.Set("DownloadFile", value); }

            public string Comments { get => this.Get<string>("Comments"); set => this.Set("Comments", value); }

            public string ProductGuid { get => this.Get<string>("ProductGuid"); set => this.Set("ProductGuid", value); }

            public string EncryptionKey { get => this.Get<string>("EncryptionKey"); set => this.Set("EncryptionKey", value); }

            public string PublicKey { get => this.Get<string>("PublicKey"); set => this.Set("PublicKey", value); }

            public string PrivateKey { get => this.Get<string>("PrivateKey"); set => this.Set("PrivateKey", value); }

            public int LicenseModel { get => this.Get<int>("LicenseModel"); set => this.Set("LicenseModel", value); }

            public string Features { get => this.Get<string>("Features"); set => this.Set("Features", value); }

            public string Modules { get => this.Get<string>("Modules"); set => this.Set("Modules", value); }

            public string Website { get => this.Get<string>("Website"); set => this.Set("Website", value); }

            public string Culture { get => this.Get<string>("Culture"); set => this.Set("Culture", value); }

            public string Template { get => this.Get<string>("Template"); set => this.Set("Template", value); }

            public string Description { get => this.Get<string>("Description"); set => this.Set("Description", value); }

            public bool AvailableInServer { get => this.Get<bool>("AvailableInServer"); set => this.Set("AvailableInServer", value); }

            public string ActivationKeys { get => this.Get<string>("ActivationKeys"); set => this.Set("ActivationKeys", value); }

            public string ComputerKeys { get => this.Get<string>("ComputerKeys"); set => this.Set("ComputerKeys", value); }

            /// <summary>
            /// ActivationDate, ExpiryDate, LicenseModel and AvailableInServer can only be cleared
            /// through their Set...Null methods. String properties are also cleared by assigning
            /// null.
            /// </summary>
            public bool IsActivationDateNull() => this.IsNull("ActivationDate");

            public void SetActivationDateNull() => this["ActivationDate"] = DBNull.Value;

            public bool IsActivationKeysNull() => this.IsNull("ActivationKeys");

            public void SetActivationKeysNull() => this["ActivationKeys"] = DBNull.Value;

            public bool IsAvailableInServerNull() => this.IsNull("AvailableInServer");

            public void SetAvailableInServerNull() => this["AvailableInServer"] = DBNull.Value;

            public bool IsBriefNull() => this.IsNull("Brief");

            public void SetBriefNull() => this["Brief"] = DBNull.Value;

            public bool IsCommentsNull() => this.IsNull("Comments");

            public void SetCommentsNull() => this["Comments"] = DBNull.Value;

            public bool IsComputerKeysNull() => this.IsNull("ComputerKeys");

            public void SetComputerKeysNull() => this["ComputerKeys"] = DBNull.Value;

            public bool IsCultureNull() => this.IsNull("Culture");

            public void SetCultureNull() => this["Culture"] = DBNull.Value;

            public bool IsDescriptionNull() => this.IsNull("Description");

            public void SetDescriptionNull() => this["Description"] = DBNull.Value;

            public bool IsDownloadFileNull() => this.IsNull("DownloadFile");

            public void SetDownloadFileNull() => this["DownloadFile"] = DBNull.Value;

            public bool IsEncryptionKeyNull() => this.IsNull("EncryptionKey");

            public void SetEncryptionKeyNull() => this["EncryptionKey"] = DBNull.Value;

            public bool IsExpiryDateNull() => this.IsNull("ExpiryDate");

            public void SetExpiryDateNull() => this["ExpiryDate"] = DBNull.Value;

            public bool IsFeaturesNull() => this.IsNull("Features");

            public void SetFeaturesNull() => this["Features"] = DBNull.Value;

            public bool IsLicenseModelNull() => this.IsNull("LicenseModel");

            public void SetLicenseModelNull() => this["LicenseModel"] = DBNull.Value;

            public bool IsModulesNull() => this.IsNull("Modules");

            public void SetModulesNull() => this["Modules"] = DBNull.Value;

            public bool IsPrivateKeyNull() => this.IsNull("PrivateKey");

            public void SetPrivateKeyNull() => this["PrivateKey"] = DBNull.Value;

            public bool IsProductGuidNull() => this.IsNull("ProductGuid");

            public void SetProductGuidNull() => this["ProductGuid"] = DBNull.Value;

            public bool IsProductIconNull() => this.IsNull("ProductIcon");

            public void SetProductIconNull() => this["ProductIcon"] = DBNull.Value;

            public bool IsPublicKeyNull() => this.IsNull("PublicKey");

            public void SetPublicKeyNull() => this["PublicKey"] = DBNull.Value;

            public bool IsTemplateNull() => this.IsNull("Template");

            public void SetTemplateNull() => this["Template"] = DBNull.Value;

            public bool IsWebsiteNull() => this.IsNull("Website");

            public void SetWebsiteNull() => this["Website"] = DBNull.Value;
        }
    }
}

namespace QlmSvcLib.ProductsDsTableAdapters
{
    public partial class ProductsTableAdapter : QlmTableAdapter<ProductsDs.ProductsDataTable>
    {
        /// <summary>
        /// Command 0 is the full select. The command builder also derives Insert, Update and Delete
        /// from it, so it must return ProductID or another unique column. Command 1 takes one
        /// parameter.
        /// </summary>
        public ProductsTableAdapter() : base(
            "SELECT * FROM Products",
            "SELECT * FROM Products WHERE ProductID = ?")
        {
        }

        /// <summary>
        /// Index 1 must match the order of the texts given to the base constructor. A null
        /// ProductID is sent as DBNull, and "= NULL" matches no row, so the result is empty.
        /// </summary>
        public virtual ProductsDs.ProductsDataTable GetDataByProductID(int? ProductID) => this.GetBy(1, ProductID);
    }
}
