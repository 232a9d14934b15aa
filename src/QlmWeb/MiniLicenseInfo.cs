/*
 * Wraps a license record and an analytics record and exposes read-only views of the license
 * fields, plus the source the record came from. The static loader parses an XML string into a
 * DataSet. It then builds one instance per row of the first table through LicenseInfo.Initialize
 * and watches a BackgroundWorker for cancellation. Initialize(DataRow) is a separate path that
 * overwrites both records from a row's columns. Source and InstallID are the only settable
 * properties.
 */
namespace QlmWeb
{
    using QlmLicenseLib;
    using QlmServerUtils;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;

    public class MiniLicenseInfo
    {
        /// <summary>
        /// Held as the concrete LicenseInfo. The constructors cast their ILicenseInfo argument, so
        /// passing another implementation of the interface throws InvalidCastException.
        /// </summary>
        private LicenseInfo li;
        private SourceType source;
        /// <summary>
        /// Created with the instance, so InstallID and the analytics fields written by Initialize
        /// have a target even when the two-argument constructor is used.
        /// </summary>
        private QlmAspService.AnalyticsInfo ai = new QlmAspService.AnalyticsInfo();

        /// <summary>
        /// InstallID stays at the analytics record's own value until it is set later.
        /// </summary>
        public MiniLicenseInfo(SourceType source, ILicenseInfo li)
        {
            this.source = source;
            this.li = (LicenseInfo) li;
        }

        /// <summary>
        /// The install ID is stored in the analytics record, not in the license.
        /// </summary>
        public MiniLicenseInfo(SourceType source, ILicenseInfo li, string installID)
        {
            this.source = source;
            this.li = (LicenseInfo) li;
            this.ai.InstallID = installID;
        }

        public string ActivationKey =>
            this.li.ActivationKey;

        public DateTime ActivationDate =>
            this.li.ActivationDate;

        public string ClientVersion =>
            this.li.ClientVersion;

        public string Comment =>
            this.li.Comment;

        public string ComputerID =>
            this.li.ComputerID;

        public string ComputerName =>
            this.li.ComputerName;

        public string Company =>
            this.li.Company;

        public string Email =>
            this.li.Email;

        /// <summary>
        /// Returns empty without calling the product lookup when no features string is stored.
        /// Otherwise QlmProduct resolves the enabled features from this product ID, major and minor
        /// version and the raw features string, with ";" passed as the final argument.
        /// </summary>
        public string EnabledFeatures
        {
            get
            {
                if (string.IsNullOrEmpty(this.li.Features))
                {
                    return string.Empty;
                }
                return QlmProduct.GetEnabledFeatures(this.li.ProductID, this.li.MajorVersion, this.li.MinorVersion, this.li.Features, ";");
            }
        }

        /// <summary>
        /// The name refers to subscriptions, but it reads the license's ExpiryDate, which
        /// Initialize fills from the SubscriptionExpiryDate column.
        /// </summary>
        public DateTime SubscriptionExpiryDate =>
            this.li.ExpiryDate;

        public string FullName =>
            this.li.FullName;

        public string Features =>
            this.li.Features;

        public string IP_Address =>
            this.li.IP_Address;

        public string InstallID
        {
            get => 
                this.ai.InstallID;
            set => 
                this.ai.InstallID = value;
        }

        public DateTime MaintenanceRenewalDate =>
            this.li.MaintenanceRenewalDate;

        public int MajorVersion =>
            this.li.MajorVersion;

        public int MinorVersion =>
            this.li.MinorVersion;

        public int OrganizationID =>
            this.li.OrganizationID;

        public DateTime OrderDate =>
            this.li.OrderDate;

        public int ProductID =>
            this.li.ProductID;

        public string ProductName =>
            this.li.ProductName;

        public DateTime ReleaseDate =>
            this.li.ReleaseDate;

        /// <summary>
        /// Initialize sets RevokedLicense from the Disabled column.
        /// </summary>
        public bool Revoked =>
            this.li.RevokedLicense;

        public SourceType Source
        {
            get => 
                this.source;
            set => 
                this.source = value;
        }

        public string UserData =>
            this.li.UserData;

        public ELicenseModel LicenseModel =>
            this.li.LicenseModel;

        /// <summary>
        /// Returns an empty list when the XML gives no dataset or no tables. Any exception ends the
        /// loop, puts its message in errorMessage and returns the rows converted before the
        /// failure. For example, a failure on the third row returns two items. Returns null with
        /// e.Cancel set when the worker reports cancellation.
        /// </summary>
        public static List<MiniLicenseInfo> LoadMiniLicenseInfoListFromDataset(BackgroundWorker worker, DoWorkEventArgs e, SourceType srcType, string dataSet, out string errorMessage)
        {
            errorMessage = string.Empty;
            List<MiniLicenseInfo> list = new List<MiniLicenseInfo>();
            try
            {
                DataSet dataSetFromXml = QlmXmlUtils.LoadDataSetFromXml(dataSet);
                if ((dataSetFromXml != null) && (dataSetFromXml.Tables.Count > 0))
                {
                    DataRowCollection rows = dataSetFromXml.Tables[0].Rows;
                    if (rows != null)
                    {
                        int num = 0;
                        foreach (DataRow row in rows)
                        {
                            num++;
                            ILicenseInfo info = new LicenseInfo();
                            info.Initialize(row);
                            // For Analytics rows the versions come from ProductMajorVersion and
                            // ProductMinorVersion, overriding what Initialize set. Each conversion
                            // is tried in turn: if ProductMajorVersion is 5 and
                            // ProductMinorVersion is missing, MajorVersion becomes 5 and
                            // MinorVersion keeps its earlier value.
                            if (srcType == SourceType.Analytics)
                            {
                                try
                                {
                                    info.MajorVersion = Convert.ToInt32(row["ProductMajorVersion"]);
                                    info.MinorVersion = Convert.ToInt32(row["ProductMinorVersion"]);
                                }
                                catch
                                {
                                }
                            }
                            // The InstallID column is read for every source type. A row without
                            // that column throws, and the outer catch turns this into
                            // errorMessage. A DBNull value becomes an empty string.
                            list.Add(new MiniLicenseInfo(srcType, info, row["InstallID"].ToString()));
                            // Cancellation is checked after each add, and a cancel discards the
                            // partial list rather than returning it.
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return null;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                errorMessage = exception.Message;
            }
            return list;
        }

        /// <summary>
        /// Refills the wrapped license and the analytics record from a row through the LicenseInfo
        /// column helpers. Column names differ from property names, for example IPAddress feeds
        /// IP_Address and SoftwareVersion feeds ClientVersion. An exception ends the method
        /// silently: columns read before the failure are updated and the rest stay as they were.
        /// </summary>
        public void Initialize(DataRow dr)
        {
            try
            {
                // Set through the property, so the value lands in the analytics record.
                this.InstallID = this.li.GetValue(dr, "InstallID", "");
                this.li.IP_Address = this.li.GetValue(dr, "IPAddress", "");
                this.li.ClientVersion = this.li.GetValue(dr, "SoftwareVersion", "");
                this.li.Country = this.li.GetValue(dr, "Country", "");
                // Install, uninstall and last-accessed dates, the day counters and the custom data
                // go to the analytics record; the other columns go to the license.
                this.ai.InstallDate = this.li.GetDateValue(dr, "InstalledDate");
                this.ai.UninstallDate = this.li.GetDateValue(dr, "UninstallDate");
                this.li.ActivationKey = this.li.GetValue(dr, "ActivationKey", "");
                this.li.ComputerID = this.li.GetValue(dr, "ComputerID", "");
                this.li.ComputerKey = this.li.GetValue(dr, "ComputerKey", string.Empty);
                this.li.ProductName = this.li.GetValue(dr, "ProductName", "");
                this.li.MajorVersion = this.li.GetIntValue(dr, "MajorVersion", -1);
                this.li.MinorVersion = this.li.GetIntValue(dr, "MinorVersion", -1);
                this.ai.LastAccessedDate = this.li.GetDateValue(dr, "LastAccessedDate");
                this.ai.IdleDays = this.li.GetIntValue(dr, "IdleDays");
                this.ai.DaysInstalled = this.li.GetIntValue(dr, "DaysInstalled");
                this.ai.DaysUsed = this.li.GetIntValue(dr, "DaysUsed");
                // These columns hold the analytics custom data fields.
                this.ai.CustomData1 = this.li.GetValue(dr, "CustomData1", "");
                this.ai.CustomData2 = this.li.GetValue(dr, "CustomData2", "");
                this.ai.CustomData3 = this.li.GetValue(dr, "CustomData3", "");
                this.li.FullName = this.li.GetValue(dr, "FullName", string.Empty);
                this.li.Email = this.li.GetValue(dr, "Email", string.Empty);
                this.li.Company = this.li.GetValue(dr, "Company", string.Empty);
                // When Company is empty, OrganizationName is used, so rows that carry only an
                // organization still show a company.
                if (string.IsNullOrEmpty(this.li.Company))
                {
                    this.li.Company = this.li.GetValue(dr, "OrganizationName", string.Empty);
                }
                this.li.ActivationDate = this.li.GetDateValue(dr, "ActivationDate");
                this.li.ExpiryDate = this.li.GetDateValue(dr, "SubscriptionExpiryDate");
                // Enum.Parse matches member names case-sensitively and also accepts numeric
                // strings. An empty or unknown value throws, and the catch keeps the previous
                // ComputerType without stopping the rest of the row.
                string eComputerTypeVal = this.li.GetValue(dr, "ComputerType", "");
                try
                {
                    this.li.ComputerType = (EComputerType) Enum.Parse(typeof(EComputerType), eComputerTypeVal);
                }
                catch
                {
                }
                // The "none" default goes through the same Enum.Parse. If it fails, the previous
                // LicenseModel is kept.
                string eLicenseModelVal = this.li.GetValue(dr, "LicenseModel", "none");
                try
                {
                    this.li.LicenseModel = (ELicenseModel) Enum.Parse(typeof(ELicenseModel), eLicenseModelVal);
                }
                catch
                {
                }
                this.li.OrderDate = this.li.GetDateValue(dr, "OrderDate");
                this.li.MaintenanceRenewalDate = this.li.GetDateValue(dr, "MaintenanceRenewalDate");
                this.li.Features = this.li.GetValue(dr, "Features", string.Empty);
                this.li.ProductID = this.li.GetIntValue(dr, "ProductID", -1);
                this.li.RevokedLicense = this.li.GetBoolValue(dr, "Disabled", false);
                this.li.AffiliateID = this.li.GetValue(dr, "AffiliateID", "");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Names the table or log a record came from. In the loader only Analytics changes
        /// behaviour, by reading the product version columns.
        /// </summary>
        public enum SourceType
        {
            LicenseKeys,
            LicenseKeysHistory,
            LicenseKeys_Analytics,
            LicenseKeysHistory_Analytics,
            ActivationLog,
            Analytics,
            AnalyticsHistory,
            AuditTrail,
            EventLog
        }
    }
}
