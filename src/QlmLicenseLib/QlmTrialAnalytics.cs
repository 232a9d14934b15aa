/*
 * Computes trial-to-purchase statistics from generated-license records. Load runs a SQL query
 * through the license web service, ordered by customer email and license date, and walks the rows
 * once. Consecutive rows are grouped per customer: by USERID when it reads as a non-negative int,
 * otherwise by email. Each finished group is sorted into converted, unconverted or no-trial by
 * comparing its last trial row with its last non-trial row. The counters, the three copy tables
 * and the report string are shared fields: counters are zeroed at the start of each Load, but the
 * report text keeps accumulating.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;

namespace QlmLicenseLib
{
    public class QlmTrialAnalytics
    {
        /// <summary>
        /// Replaced on every Load by the DataSet parsed from the query's XML; Load checks it for
        /// null and for an empty first table before using it.
        /// </summary>
        public DataSet dsTrials;
        /// <summary>
        /// Only appended to, by Load; ResetCounters does not clear it, so repeated Loads add to the
        /// same text.
        /// </summary>
        private string analysisReport;
        private int numTrials;
        private int numPurchases;
        private int numUnconvertedTrials;
        private int numPurchasesWithoutTrial;
        private int numPurchasesWithTrial;
        private int numConvertedTrials;
        private int numTrialsAfterPurchase;
        private int numErrors;
        /// <summary>
        /// Filled from QlmTrialInfo.ConversionPeriod values of converted customers; all three are
        /// zeroed by ResetCounters.
        /// </summary>
        private int averageConversionPeriod;
        private int minConversionPeriod;
        private int maxConversionPeriod;

        public string AnalysisReport
        {
            get
            {
                return analysisReport;
            }
            set
            {
                analysisReport = value;
            }
        }

        public int NumTrials
        {
            get
            {
                return numTrials;
            }
            set
            {
                numTrials = value;
            }
        }

        public int NumPurchases
        {
            get
            {
                return numPurchases;
            }
            set
            {
                numPurchases = value;
            }
        }

        public int NumUnconvertedTrials
        {
            get
            {
                return numUnconvertedTrials;
            }
            set
            {
                numUnconvertedTrials = value;
            }
        }

        public int NumPurchasesWithoutTrial
        {
            get
            {
                return numPurchasesWithoutTrial;
            }
            set
            {
                numPurchasesWithoutTrial = value;
            }
        }

        public int NumConvertedTrials
        {
            get
            {
                return numConvertedTrials;
            }
            set
            {
                numConvertedTrials = value;
            }
        }

        public int NumErrors
        {
            get
            {
                return numErrors;
            }
            set
            {
                numErrors = value;
            }
        }

        /// <summary>
        /// Returns -1 when there are no trials, 0 when none converted, otherwise the ratio; e.g. 3
        /// converted of 12 trials gives 0.25.
        /// </summary>
        public double ConversionRate
        {
            get
            {
                double result = -1;
                try
                {
                    if (NumTrials != 0)
                    {
                        if (NumConvertedTrials == 0)
                        {
                            return 0;
                        }
                        else
                        {
                            result = (double)NumConvertedTrials / (double)NumTrials;
                        }
                    }
                    else
                    {
                        return -1;
                    }
                }
                catch
                {
                }
                return result;
            }
        }

        public int AverageConversionPeriod
        {
            get
            {
                return averageConversionPeriod;
            }
            set
            {
                averageConversionPeriod = value;
            }
        }

        public int MinConversionPeriod
        {
            get
            {
                return minConversionPeriod;
            }
            set
            {
                minConversionPeriod = value;
            }
        }

        public int MaxConversionPeriod
        {
            get
            {
                return maxConversionPeriod;
            }
            set
            {
                maxConversionPeriod = value;
            }
        }

        public int NumTrialsAfterPurchase
        {
            get
            {
                return numTrialsAfterPurchase;
            }
            set
            {
                numTrialsAfterPurchase = value;
            }
        }

        public int NumPurchasesWithTrial
        {
            get
            {
                return numPurchasesWithTrial;
            }
            set
            {
                numPurchasesWithTrial = value;
            }
        }

        public DataTable ConvertedTrials
        {
            get
            {
                return convertedTrials;
            }
            set
            {
                convertedTrials = value;
            }
        }

        public DataTable UnConvertedTrials
        {
            get
            {
                return unConvertedTrials;
            }
            set
            {
                unConvertedTrials = value;
            }
        }

        public DataTable PurchasesWithoutTrial
        {
            get
            {
                return purchasesWithoutTrial;
            }
            set
            {
                purchasesWithoutTrial = value;
            }
        }

        /// <summary>
        /// Returns DateTime.MinValue when the column is missing, null or not a boxed DateTime;
        /// callers treat MinValue as "no date".
        /// </summary>
        private DateTime GetDateValue(DataRow dr, string fieldName)
        {
            DateTime result = DateTime.MinValue;
            try
            {
                result = (DateTime)dr[fieldName];
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Must run before a new pass because ProcessCustomerLicenses only adds to these fields;
        /// the report string and the three tables are not touched here.
        /// </summary>
        private void ResetCounters()
        {
            numTrials = 0;
            numPurchases = 0;
            numUnconvertedTrials = 0;
            numPurchasesWithoutTrial = 0;
            numPurchasesWithTrial = 0;
            numConvertedTrials = 0;
            numTrialsAfterPurchase = 0;
            numErrors = 0;
            averageConversionPeriod = 0;
            minConversionPeriod = 0;
            maxConversionPeriod = 0;
        }

        /// <summary>
        /// Classifies one customer's rows and adds to the shared counters and tables. The counters
        /// grow by row counts, not by one per customer: a group with two trial rows and one
        /// purchase row adds 2 to the trial-side counter and 1 to the purchase-side counter.
        /// </summary>
        private void ProcessCustomerLicenses(List<DataRow> customerLicenses, ref List<QlmTrialInfo> trialConversions, ref int totalConversionPeriod)
        {
            string text = default(string);
            int authorizedTime = default(int);
            // First call picks the last row whose LICENSETYPE is "Trial"; authorizedTime gets the
            // number of such rows.
            DataRow dataRow = GetLastLicense(customerLicenses, true, out authorizedTime, out text);
            if (string.IsNullOrEmpty(text) == false)
            {
                numErrors++;
                System.Diagnostics.Debug.WriteLine(text);
            }
            int authorizedTime2 = default(int);
            // Second call picks the last non-trial row; text is reused, which is fine because the
            // first message was already logged above.
            DataRow rawLicense = GetLastLicense(customerLicenses, false, out authorizedTime2, out text);
            if (string.IsNullOrEmpty(text) == false)
            {
                numErrors++;
                System.Diagnostics.Debug.WriteLine(text);
            }
            if (dataRow != null && rawLicense != null)
            {
                DateTime trialDate = GetDateValue(dataRow, "LICENSEDATE");
                DateTime licenseDate = GetDateValue(rawLicense, "LICENSEDATE");
                // Purchase date minus trial date; e.g. trial on the 1st and purchase on the 15th
                // gives 14 days, while the reverse order gives -14 and lands in the branch below.
                TimeSpan timeSpan = licenseDate - trialDate;
                // A trial dated after the purchase is not counted as a conversion; the whole group
                // is copied to the no-trial table instead.
                if (timeSpan.TotalDays < 0.0)
                {
                    numTrialsAfterPurchase += authorizedTime;
                    numPurchasesWithoutTrial += authorizedTime2;
                    AddRowsToTable(purchasesWithoutTrial, customerLicenses);
                    return;
                }
                numConvertedTrials += authorizedTime;
                numPurchasesWithTrial += authorizedTime2;
                AddRowsToTable(convertedTrials, customerLicenses);
                QlmTrialInfo item = new QlmTrialInfo(new QlmCustomerInfo(rawLicense), trialDate, licenseDate);
                trialConversions.Add(item);
                // A period of -1 skips the min, max and total updates, although the counters and
                // table above were already updated.
                int num = item.ConversionPeriod;
                if (num == -1)
                {
                    return;
                }
                // The minimum is only checked when the period does not raise the maximum, and it
                // starts at 0, so it changes only for periods not above 0.
                if (num > maxConversionPeriod)
                {
                    maxConversionPeriod = num;
                }
                else if (num <= minConversionPeriod)
                {
                    minConversionPeriod = num;
                }
                totalConversionPeriod += num;
                return;
            }
            // Only trial rows: the customer never bought.
            if (dataRow != null && rawLicense == null)
            {
                numUnconvertedTrials += authorizedTime;
                AddRowsToTable(unConvertedTrials, customerLicenses);
                return;
            }
            // Only purchase rows. A group with neither kind, such as the empty list on the first
            // call, falls through with no effect.
            if (dataRow == null && rawLicense != null)
            {
                numPurchasesWithoutTrial += authorizedTime2;
                AddRowsToTable(purchasesWithoutTrial, customerLicenses);
            }
        }

        private void AddRowsToBindingList(BindingList<DataRow> bl, List<DataRow> rows)
        {
            foreach (DataRow row in rows)
            {
                bl.Add(row);
            }
        }

        /// <summary>
        /// ImportRow copies each row, because a DataRow already owned by the source table cannot be
        /// added to another table; Load gives the target tables the source schema by cloning.
        /// </summary>
        private void AddRowsToTable(DataTable bl, List<DataRow> rows)
        {
            foreach (DataRow row in rows)
            {
                bl.ImportRow(row);
            }
        }

        /// <summary>
        /// Accumulates rows into customerLicenses until the grouping key changes, then processes
        /// the finished group and starts a new one with the current row. A non-negative orgID
        /// groups by that number; a negative one (GetIntValue's failure value) groups by the string
        /// instead. The caller passes USERID as orgID and the email as userid.
        /// </summary>
        private void ProcessRow(DataRow dr, int orgID, string userid, bool lastRow, ref int previous_orgid, ref string previous_userid, ref List<DataRow> customerLicenses, ref List<QlmTrialInfo> trialConversions, ref int totalConversionPeriod)
        {
            if (orgID >= 0)
            {
                // On the very first row previous_orgid is -1, so this triggers with an empty list,
                // which ProcessCustomerLicenses ignores.
                if (lastRow || orgID != previous_orgid)
                {
                    // lastRow forces the pending group to be processed, because no later key
                    // change would flush it.
                    ProcessCustomerLicenses(customerLicenses, ref trialConversions, ref totalConversionPeriod);
                    customerLicenses.Clear();
                    customerLicenses.Add(dr);
                    previous_orgid = orgID;
                    return;
                }
                customerLicenses.Add(dr);
                previous_orgid = orgID;
            }
            else
            {
                if (!lastRow)
                {
                    bool userChanged = previous_userid != userid;
                    bool noPreviousUser = string.IsNullOrEmpty(previous_userid);
                    // An empty previous key means this is the first string-keyed row, so it starts
                    // the group rather than flushing an empty one.
                    if (!userChanged || noPreviousUser)
                    {
                        customerLicenses.Add(dr);
                        previous_userid = userid;
                        return;
                    }
                }
                // Reached when the string key changed or on the final call.
                ProcessCustomerLicenses(customerLicenses, ref trialConversions, ref totalConversionPeriod);
                customerLicenses.Clear();
                previous_userid = userid;
                customerLicenses.Add(dr);
            }
        }
        /// <summary>
        /// Start empty with no columns; Load replaces them with schema clones only when the query
        /// returns rows, so after an empty result they keep the previous run's contents.
        /// </summary>
        private DataTable convertedTrials = new DataTable();
        private DataTable unConvertedTrials = new DataTable();
        private DataTable purchasesWithoutTrial = new DataTable();
        /// <summary>
        /// Runs the query, rebuilds every statistic and returns the parsed DataSet, or null when no
        /// DataSet could be built. The filter text is inserted into the WHERE clause as is.
        /// </summary>
        public DataSet Load(QlmLicense license, string filter)
        {
            DataRowCollection dataRowCollection = null;
            List<QlmTrialInfo> trialConversions = new List<QlmTrialInfo>();
            ResetCounters();
            string dataSetXml = string.Empty;
            string response = string.Empty;
            string query = "SELECT * FROM GENERATED_LICENSE";
            if (string.IsNullOrEmpty(filter) == false)
            {
                query = query + " WHERE " + filter;
            }
            // The ordering keeps one email's rows adjacent and in date order, which the grouping
            // in ProcessRow and the last-row choice in GetLastLicense rely on.
            query = query + " ORDER BY CustomerEmail, LicenseDate";
            response = QlmLicenseWebServiceExtensions.ExecuteSqlQuery(license, string.Empty, query, ref dataSetXml);
            dsTrials = QlmXmlUtils.LoadDataSetFromXml(dataSetXml);
            if (dsTrials != null && dsTrials.Tables.Count > 0 && dsTrials.Tables[0].Rows.Count > 0)
            {
                DataTable dt = dsTrials.Tables[0];
                // Clone copies only the schema, so the three result tables start empty but can
                // import rows from dt.
                convertedTrials = dt.Clone();
                unConvertedTrials = dt.Clone();
                purchasesWithoutTrial = dt.Clone();
                dataRowCollection = dsTrials.Tables[0].Rows;
                analysisReport += " " + $"Rows: {dsTrials.Tables[0].Rows.Count}";
                if (dataRowCollection == null)
                {
                    return dsTrials;
                }
                List<DataRow> customerLicenses = new List<DataRow>();
                string previousEmail = string.Empty;
                // Starts at -1 so the first non-negative USERID counts as a key change.
                int previousUserId = -1;
                int totalConversionPeriod = 0;
                int userId = -1;
                string customerEmail = string.Empty;
                foreach (DataRow item in dataRowCollection)
                {
                    customerEmail = GetStringValue(item, "CUSTOMEREMAIL");
                    userId = GetIntValue(item, "USERID");
                    string arg = GetStringValue(item, "ISTRIAL");
                    GetStringValue(item, "ORGANIZATIONTOULD");
                    // Rows with no readable LASTUPDATED are counted as errors and left out of both
                    // the counts and the grouping.
                    DateTime dateTime = GetDateValue(item, "LASTUPDATED");
                    if (dateTime != DateTime.MinValue)
                    {
                        // A row whose ISTRIAL text is exactly "False" adds to numTrials; any other
                        // text, including empty for null, adds to numPurchases. Grouping later
                        // uses LICENSETYPE, not this flag.
                        if (arg != "False")
                        {
                            numPurchases++;
                        }
                        else
                        {
                            numTrials++;
                        }
                        ProcessRow(item, userId, customerEmail, false, ref previousUserId, ref previousEmail, ref customerLicenses, ref trialConversions, ref totalConversionPeriod);
                        continue;
                    }
                    numErrors++;
                }
                // Final flush with a null row; the branch is chosen by the last row's USERID and
                // email.
                ProcessRow(null, userId, customerEmail, true, ref previousUserId, ref previousEmail, ref customerLicenses, ref trialConversions, ref totalConversionPeriod);
                if (numConvertedTrials > 0)
                {
                    // Rounded up: a total of 31 days over 4 converted trials gives 7.75, stored as
                    // 8.
                    double averagePeriod = (double)totalConversionPeriod / (double)numConvertedTrials;
                    averageConversionPeriod = (int)Math.Ceiling(averagePeriod);
                }
                else
                {
                    averageConversionPeriod = 0;
                }
                analysisReport += $" Trials:{numTrials} Purchases:{numPurchases}";
                analysisReport += $" Correlated:{numConvertedTrials} Uncorrelated:{numUnconvertedTrials} NoTrial:{numPurchasesWithoutTrial}";
                analysisReport += $" Errors:{numErrors}";
                // One line per conversion, listing the email, the two dates and the gap in days.
                foreach (QlmTrialInfo item2 in trialConversions)
                {
                    TimeSpan value = item2.PurchaseDate - item2.TrialDate;
                    analysisReport += $"{item2.CustomerInfo.Email}\twent on trial {item2.TrialDate}\tbought {item2.PurchaseDate}\t{value.TotalDays} days";
                }
            }
            return dsTrials;
        }

        /// <summary>
        /// Returns an empty string for null values, missing columns or any read error.
        /// </summary>
        private string GetStringValue(DataRow dr, string property)
        {
            string text = string.Empty;
            try
            {
                if (!dr.IsNull(property))
                {
                    text = dr[property].ToString();
                }
            }
            catch
            {
            }
            return text;
        }

        /// <summary>
        /// Returns -1 for null, missing or unreadable values. Unboxing with (int) only succeeds for
        /// a boxed Int32, so a column of another numeric type also yields -1 and sends ProcessRow
        /// to its email branch.
        /// </summary>
        private int GetIntValue(DataRow dr, string property)
        {
            int result = -1;
            try
            {
                if (!dr.IsNull(property))
                {
                    result = (int)dr[property];
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Returns the matching row that comes last in list order and counts the matches. Because
        /// minValue stays DateTime.MinValue, the comparison holds for every date, so each match
        /// replaces the previous one. Any caught exception message is returned, and the last one
        /// wins.
        /// </summary>
        private DataRow GetLastLicense(List<DataRow> customerLicenses, bool trial, out int numLicenses, out string errorMessage)
        {
            errorMessage = string.Empty;
            numLicenses = 0;
            DateTime minValue = DateTime.MinValue;
            DataRow result = null;
            foreach (DataRow customerLicense in customerLicenses)
            {
                // Read outside the try, so a missing LICENSETYPE column throws to the caller
                // instead of being reported through errorMessage.
                string value = customerLicense["LICENSETYPE"].ToString();
                if (trial)
                {
                    if (value != "Trial")
                    {
                        continue;
                    }
                    try
                    {
                        numLicenses++;
                        DateTime licenseDate = GetDateValue(customerLicense, "LicenseDate");
                        if (DateTime.Compare(minValue, licenseDate) <= 0)
                        {
                            result = customerLicense;
                        }
                        continue;
                    }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                        continue;
                    }
                }
                // Reached only when trial is false; every row whose type is not "Trial" counts as
                // a purchase.
                if (value != "Trial")
                {
                    try
                    {
                        numLicenses++;
                        DateTime licenseDate2 = GetDateValue(customerLicense, "LicenseDate");
                        if (DateTime.Compare(minValue, licenseDate2) <= 0)
                        {
                            result = customerLicense;
                        }
                        continue;
                    }
                    catch (Exception ex2)
                    {
                        errorMessage = ex2.Message;
                        continue;
                    }
                }
            }
            return result;
        }
    }
}
