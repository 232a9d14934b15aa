using System.Data;

namespace QlmSvcLib
{
    public partial class VendorsDS : DataSet
    {
        public VendorsDS()
        {
            this.DataSetName = "VendorsDS";
            this.Tables.Add(this.Vendors = new VendorsDataTable());
        }

        public VendorsDataTable Vendors { get; }

        public partial class VendorsDataTable : QlmDataTable<VendorsRow>
        {
            public VendorsDataTable() : base("Vendors", b => new VendorsRow(b), "*VEN_VendorID, VEN_Name, VEN_pPackageAlgorithm, VEN_pPackage, VEN_pPackageContainer, VEN_AesInitVector, NumIssuedKeys long")
            {
            }
        }

        public partial class VendorsRow : QlmDataRow
        {
            internal VendorsRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string VEN_VendorID { get => this.Get<string>("VEN_VendorID"); set => this.Set("VEN_VendorID", value); }

            public string VEN_Name { get => this.Get<string>("VEN_Name"); set => this.Set("VEN_Name", value); }

            public string VEN_pPackageAlgorithm { get => this.Get<string>("VEN_pPackageAlgorithm"); set => this.Set("VEN_pPackageAlgorithm", value); }

            public string VEN_pPackage { get => this.Get<string>("VEN_pPackage"); set => this.Set("VEN_pPackage", value); }

            public string VEN_pPackageContainer { get => this.Get<string>("VEN_pPackageContainer"); set => this.Set("VEN_pPackageContainer", value); }

            public string VEN_AesInitVector { get => this.Get<string>("VEN_AesInitVector"); set => this.Set("VEN_AesInitVector", value); }

            public long NumIssuedKeys { get => this.Get<long>("NumIssuedKeys"); set => this.Set("NumIssuedKeys", value); }
        }
    }
}

namespace QlmSvcLib.VendorsDSTableAdapters
{
    public partial class VendorsTableAdapter : QlmTableAdapter<VendorsDS.VendorsDataTable>
    {
        /// <summary>
        /// Statement indices used below: 0 all, 1 by ID, 2 max ID, 3 insert, 4 reset counts, 5 set
        /// one count, 6 delete all.
        /// </summary>
        public VendorsTableAdapter() : base(
            "SELECT * FROM Vendors",
            "SELECT * FROM Vendors WHERE VEN_VendorID = ?",
            "SELECT MAX(VEN_VendorID) FROM Vendors",
            "INSERT INTO Vendors (VEN_VendorID, VEN_Name, VEN_pPackage, VEN_pPackageAlgorithm, VEN_pPackageContainer, VEN_AesInitVector) VALUES (?, ?, ?, ?, ?, ?)",
            "UPDATE Vendors SET NumIssuedKeys = 0",
            "UPDATE Vendors SET NumIssuedKeys = ? WHERE VEN_VendorID = ?",
            "DELETE FROM Vendors")
        {
        }

        public virtual int FillByVendorID(VendorsDS.VendorsDataTable dataTable, string VEN_VendorID) => this.FillBy(dataTable, 1, VEN_VendorID);

        public virtual VendorsDS.VendorsDataTable GetDataByVendorID(string VEN_VendorID) => this.GetBy(1, VEN_VendorID);

        /// <summary>
        /// MAX over an empty table gives NULL, and Convert.ToString turns null or DBNull into an
        /// empty string, so callers never get null here.
        /// </summary>
        public virtual string GetMaxVendorID() => Convert.ToString(this.Scalar(2));

        /// <summary>
        /// The INSERT lists VEN_pPackage before VEN_pPackageAlgorithm, unlike the table's column
        /// order, and the arguments follow the INSERT. NumIssuedKeys is not set by this statement.
        /// </summary>
        public virtual int Insert(string VEN_VendorID, string VEN_Name, string VEN_pPackage, string VEN_pPackageAlgorithm, string VEN_pPackageContainer, string VEN_AesInitVector) => this.Execute(3, VEN_VendorID, VEN_Name, VEN_pPackage, VEN_pPackageAlgorithm, VEN_pPackageContainer, VEN_AesInitVector);

        /// <summary>
        /// There is no WHERE clause, so this zeroes NumIssuedKeys on every vendor row.
        /// </summary>
        public virtual int ResetNumKeysIssued() => this.Execute(4);

        public virtual int UpdateNumIssuedKeysByVendorID(long? NumIssuedKeys, string VEN_VendorID) => this.Execute(5, NumIssuedKeys, VEN_VendorID);

        /// <summary>
        /// This removes every vendor row.
        /// </summary>
        public virtual int DeleteAll() => this.Execute(6);
    }
}
