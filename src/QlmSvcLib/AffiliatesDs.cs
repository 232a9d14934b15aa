using System.Data;

namespace QlmSvcLib
{
    public partial class AffiliatesDs : DataSet
    {
        public AffiliatesDs()
        {
            this.DataSetName = "AffiliatesDs";
            this.Tables.Add(this.Affiliates = new AffiliatesDataTable());
        }

        public AffiliatesDataTable Affiliates { get; }

        public partial class AffiliatesDataTable : QlmDataTable<AffiliatesRow>
        {
            /// <summary>
            /// NumSubscriptionKeysIssued is int while the other counts are long. The declared type
            /// and the property's Get&lt;T&gt; must stay the same.
            /// </summary>
            public AffiliatesDataTable() : base("Affiliates", b => new AffiliatesRow(b), "*AffiliateID, NumKeysIssued long, NumPermKeysIssued long, NumTrialKeysIssued long, NumSubscriptionKeysIssued int")
            {
            }
        }

        public partial class AffiliatesRow : QlmDataRow
        {
            internal AffiliatesRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string AffiliateID { get => this.Get<string>("AffiliateID"); set => this.Set("AffiliateID", value); }

            public long NumKeysIssued { get => this.Get<long>("NumKeysIssued"); set => this.Set("NumKeysIssued", value); }

            public long NumPermKeysIssued { get => this.Get<long>("NumPermKeysIssued"); set => this.Set("NumPermKeysIssued", value); }

            public long NumTrialKeysIssued { get => this.Get<long>("NumTrialKeysIssued"); set => this.Set("NumTrialKeysIssued", value); }

            public int NumSubscriptionKeysIssued { get => this.Get<int>("NumSubscriptionKeysIssued"); set => this.Set("NumSubscriptionKeysIssued", value); }

            /// <summary>
            /// The count columns can be set to a database null. These pairs test for it and write
            /// one through the indexer, bypassing Set. AffiliateID has no such pair.
            /// </summary>
            public bool IsNumKeysIssuedNull() => this.IsNull("NumKeysIssued");

            public void SetNumKeysIssuedNull() => this["NumKeysIssued"] = DBNull.Value;

            public bool IsNumPermKeysIssuedNull() => this.IsNull("NumPermKeysIssued");

            public void SetNumPermKeysIssuedNull() => this["NumPermKeysIssued"] = DBNull.Value;

            public bool IsNumTrialKeysIssuedNull() => this.IsNull("NumTrialKeysIssued");

            public void SetNumTrialKeysIssuedNull() => this["NumTrialKeysIssued"] = DBNull.Value;

            public bool IsNumSubscriptionKeysIssuedNull() => this.IsNull("NumSubscriptionKeysIssued");

            public void SetNumSubscriptionKeysIssuedNull() => this["NumSubscriptionKeysIssued"] = DBNull.Value;
        }
    }
}
