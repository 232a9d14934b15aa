/*
 * Finds cloud floating licenses whose last access is missing, older than a configured inactivity
 * window, or later than the current time, and deletes each one through the license web service,
 * counting successes and failures. ReclaimInactiveLicenses builds one QlmLicense set up with the
 * service URL and keys. It then queries two tables in turn, the license info table first and the
 * activation log table second, using the same cutoff. The two ReclaimResult tallies are summed
 * with the + operator. Rows from either query go through DeleteCloudFloatingLicense, which issues
 * the delete and parses the service reply. Query, row and delete failures are logged and turned
 * into counts or empty results, so one bad row does not stop a pass.
 */
using System;
using System.Data;
using QlmLicenseLib;
using QlmServerUtils;
using static PelreBex.TelroNex;
using static QlmLicenseLib.LicenseInfo;
using static QlmLicenseLib.QlmLicense;

namespace QlmServerUtils
{
    /// <summary>
    /// ReclaimResult
    /// </summary>
    public readonly struct ReclaimResult
    {
        /// <summary>
        /// The default struct has both counts at zero, and that zero value is what every
        /// early-return path hands back as an empty result.
        /// </summary>
        private readonly int _reclaimed;
        private readonly int _failed;

        /// <summary>
        /// Reclaimed
        /// </summary>
        public int Reclaimed => _reclaimed;
        /// <summary>
        /// Failed
        /// </summary>
        public int Failed => _failed;
        /// <summary>
        /// Total
        /// </summary>
        public int Total => Reclaimed + Failed;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReclaimResult"/> struct.
        /// </summary>
        /// <param name="reclaimed">The reclaimed.</param>
        /// <param name="failed">The failed.</param>
        public ReclaimResult(int reclaimed, int failed)
        {
            _reclaimed = reclaimed;
            _failed = failed;
        }

        /// <summary>
        /// Implements the operator +.
        /// </summary>
        /// <param name="a">a.</param>
        /// <param name="b">b.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static ReclaimResult operator +(ReclaimResult a, ReclaimResult b)
        {
            // Adding field by field lets the caller fold per-pass results: (3, 1) + (2, 0) gives
            // Reclaimed 5, Failed 1, Total 6.
            return new ReclaimResult(a.Reclaimed + b.Reclaimed, a.Failed + b.Failed);
        }
    }

    /// <summary>
    /// QlmCloudFloatingLicenseManager
    /// </summary>
    public class QlmCloudFloatingLicenseManager
    {

        private const string c_LocationOfThisClassName = nameof(QlmCloudFloatingLicenseManager);
        /// <summary>
        /// Pasted into the SQL text of both queries, so only rows with one of these three cloud
        /// license models are ever selected for deletion.
        /// </summary>
        private const string c_CloudFilterClause = @"LicenseModel IN ('permanent_cloud', 'trial_cloud', 'subscription_cloud')";
        private const string LicenseInfoTable = "qryLicenseInfo";
        private const string ActivationLogTable = "qryActivationLog";
        private const string LicenseIDField = "LicenseID";
        private const string IDField = "ID";
        private const int QlmSvcTimeoutMs = 1000;

        private readonly string m_webServiceUrl;
        private readonly string m_communicationEncryptionKey;
        private readonly string m_adminEncryptionKey;
        /// <summary>
        /// Minutes subtracted from the current time to form the cutoff. With 0 the cutoff equals
        /// now, so every non-null date is either at or before the cutoff or after now, and every
        /// cloud row is selected.
        /// </summary>
        private readonly int m_inactivityThresholdInMinutes;
        /// <summary>
        /// Written before and after each date literal in the generated SQL; the constructor falls
        /// back to a single quote when given null or empty.
        /// </summary>
        private readonly string m_sqlDateQuote;

        /// <summary>
        /// QlmCloudFloatingLicenseManager
        /// </summary>
        /// <param name="webServiceUrl">webServiceUrl</param>
        /// <param name="communicationEncryptionKey">communicationEncryptionKey</param>
        /// <param name="adminEncryptionKey">adminEncryptionKey</param>
        /// <param name="inactivityThresholdInMinutes">inactivityThresholdInMinutes</param>
        /// <param name="sqlDateQuote">sqlDateQuote</param>
        public QlmCloudFloatingLicenseManager(
            string webServiceUrl,
            string communicationEncryptionKey,
            string adminEncryptionKey,
            int inactivityThresholdInMinutes,
            string sqlDateQuote = "'"
        )
        {
            m_webServiceUrl = webServiceUrl;
            m_communicationEncryptionKey = communicationEncryptionKey;
            m_adminEncryptionKey = adminEncryptionKey;
            m_inactivityThresholdInMinutes = inactivityThresholdInMinutes;
            m_sqlDateQuote = string.IsNullOrEmpty(sqlDateQuote) ? "'" : sqlDateQuote;
        }

        /// <summary>
        /// ReclaimInactiveLicenses
        /// </summary>
        /// <returns>
        /// The result of the operation.
        /// </returns>
        public ReclaimResult ReclaimInactiveLicenses()
        {
            m_evtLog.WriteInformation($@"Reclaiming cloud floating licenses that have not been used in the past {m_inactivityThresholdInMinutes} minutes", 5700, c_LocationOfThisClassName);

            // Starts at zero counts, so an exception before either pass adds anything still
            // returns (0, 0).
            ReclaimResult totalResult = new();
            QlmLicense? license = null;

            try
            {
                // One license object is shared by both queries and every delete, and the finally
                // block disposes it whether or not an exception escapes.
                license = new QlmLicense();

                DateTime now = DateTime.Now;
                string nowStr = now.ToString(QlmLicense.DATE_FORMAT);

                // The cutoff string is computed once and shared by both layouts; the legacy pass
                // takes its own now when it runs, so check-ins during the modern pass are not selected.
                DateTime cutoff = now.AddMinutes(-m_inactivityThresholdInMinutes);
                string cutoffStr = cutoff.ToString(QlmLicense.DATE_FORMAT);

                // The URL and keys must be set before either pass runs, because the query client
                // and each delete call are built on this same object.
                license.DefaultWebServiceUrl = m_webServiceUrl;
                license.CommunicationEncryptionKey = m_communicationEncryptionKey;
                license.AdminEncryptionKey = m_adminEncryptionKey;

                // Both passes share this try block. An exception thrown by the modern pass outside
                // its row loop, for example while parsing the response, skips the legacy pass
                // entirely.
                totalResult += ReclaimLicensesFromModernDB(license, cutoffStr, nowStr);
                totalResult += ReclaimLicensesFromLegacyDB(license, cutoffStr, nowStr);
            }
            catch (Exception e)
            {
                // The totals logged and returned afterwards hold only what was added before the
                // exception.
                m_evtLog.WriteError($@"Exception while trying to reclaim licenses: {e.ToString()}", 5705, c_LocationOfThisClassName);
            }
            finally
            {
                license?.Dispose();
            }

            m_evtLog.WriteInformation($@"ReclaimInactiveLicenses results. Reclaimed: {totalResult.Reclaimed} Failed: {totalResult.Failed}", 5706, c_LocationOfThisClassName);
            return totalResult;
        }

        /// <summary>
        /// Reclaims inactive licenses from the modern database format.
        /// </summary>
        private ReclaimResult ReclaimLicensesFromModernDB(QlmLicense license, string cutoffStr, string nowStr)
        {
            string response = string.Empty, errorMsg = string.Empty, sql = string.Empty;

            // With a 30-minute threshold and now at 10:00, the cutoff is 09:30. Rows dated 09:20
            // or with no date are selected, 09:45 is not, and 10:05 is selected because it lies
            // after now.
            sql = $@"SELECT * FROM {LicenseInfoTable} WHERE {c_CloudFilterClause} AND (LastAccessedDate IS NULL OR LastAccessedDate <= {m_sqlDateQuote}{cutoffStr}{m_sqlDateQuote} OR LastAccessedDate > {m_sqlDateQuote}{nowStr}{m_sqlDateQuote})";

            m_evtLog.WriteInformation(@"Modern DB - Retrieving inactive cloud floating licenses", 5707, c_LocationOfThisClassName);

            // A failed query yields (0, 0) rather than an exception, so the caller still goes on
            // to the legacy pass.
            if (!new AdminLicenseClient(license).QueryDataSetBySql(m_webServiceUrl, sql, out response, out errorMsg))
            {
                m_evtLog.WriteError($@"Modern DB - Error retrieving cloud floating licenses: {errorMsg}", 5708, c_LocationOfThisClassName);
                return new ReclaimResult();
            }

            // Only the first table of the returned data set is read. A response that yields no
            // data set or no tables is handled like an empty result.
            DataRowCollection rows = QlmXmlUtils.LoadDataSetFromXml(response) is DataSet ds && ds.Tables.Count > 0 ? ds.Tables[0].Rows : null;
            if (rows == null || rows.Count == 0)
            {
                m_evtLog.WriteInformation($@"Modern DB - No cloud floating licenses found", 5709, c_LocationOfThisClassName);
                return new ReclaimResult();
            }

            m_evtLog.WriteInformation($@"Modern DB - Processing {rows.Count} cloud floating licenses", 5710, c_LocationOfThisClassName);

            int reclaimed = 0, failed = 0;
            foreach (DataRow row in rows)
            {
                try
                {
                    LicenseInfo licInfo = new LicenseInfo();
                    // If Initialize throws on a malformed row, the catch below counts that row as
                    // failed and the loop continues with the next one.
                    licInfo.Initialize(row);
                    bool result = DeleteCloudFloatingLicense(
                        license,
                        licInfo.ActivationKey,
                        licInfo.ComputerID,
                        licInfo.ComputerKey,
                        licInfo.LastAccessedDate
                    );
                    // A false from the delete covers a skipped row with no computer identity, a
                    // parse error, and a caught exception alike.
                    if (result) reclaimed++; else failed++;
                }
                catch (Exception ex)
                {
                    failed++;
                    m_evtLog.WriteError($@"Modern DB - Exception processing row: {ex.ToString()}", 5711, c_LocationOfThisClassName);
                }
            }
            return new ReclaimResult(reclaimed, failed);
        }

        /// <summary>
        /// Reclaims inactive licenses from the legacy database format.
        /// </summary>
        private ReclaimResult ReclaimLicensesFromLegacyDB(QlmLicense license, string cutoffStr, string nowStr)
        {
            string response = string.Empty, errorMsg = string.Empty;
            string sql;
            // The incoming nowStr is replaced before use, so the caller's value affects only the
            // modern query, while cutoffStr is kept as passed.
            nowStr = DateTime.Now.ToString(QlmLicense.DATE_FORMAT);

            // Same filter as the modern query, applied to activation log rows, so a row here and
            // in the license info table can both lead to a delete for one key.
            sql = $@"SELECT * FROM {ActivationLogTable} WHERE {c_CloudFilterClause} AND (LastAccessedDate IS NULL OR LastAccessedDate <= {m_sqlDateQuote}{cutoffStr}{m_sqlDateQuote} OR LastAccessedDate > {m_sqlDateQuote}{nowStr}{m_sqlDateQuote})";

            m_evtLog.WriteInformation(@"Legacy DB - Retrieving inactive cloud activation logs", 5715, c_LocationOfThisClassName);

            if (!new AdminLicenseClient(license).QueryDataSetBySql(m_webServiceUrl, sql, out response, out errorMsg))
            {
                m_evtLog.WriteError($@"Modern DB - Error retrieving inactive cloud activation logs: {errorMsg}", 5716, c_LocationOfThisClassName);
                return new ReclaimResult();
            }

            DataRowCollection rows = QlmXmlUtils.LoadDataSetFromXml(response) is DataSet ds && ds.Tables.Count > 0 ? ds.Tables[0].Rows : null;
            if (rows == null || rows.Count == 0)
            {
                m_evtLog.WriteInformation($@"Modern DB - No inactive cloud floating licenses found", 5717, c_LocationOfThisClassName);
                return new ReclaimResult();
            }

            m_evtLog.WriteInformation($@"Modern DB - Processing {rows.Count} cloud licenses", 5718, c_LocationOfThisClassName);

            int reclaimed = 0, failed = 0;
            foreach (DataRow row in rows)
            {
                try
                {
                    LicenseInfo activationLog = new LicenseInfo(); activationLog.InitializeFromActivationLog(row);
                    // Rows without an activation key are skipped and counted in neither total, so
                    // Total can be lower than the number of rows fetched.
                    if (string.IsNullOrEmpty(activationLog.ActivationKey))
                    {
                        continue;
                    }

                    bool result = DeleteCloudFloatingLicense(
                        license,
                        activationLog.ActivationKey,
                        activationLog.ComputerID,
                        activationLog.ComputerKey,
                        activationLog.LastAccessedDate
                    );
                    if (result) reclaimed++; else failed++;
                }
                catch (Exception ex)
                {
                    // Counting here keeps the loop going, so one bad activation log row costs a
                    // single failure rather than the rest of the pass.
                    failed++;
                    m_evtLog.WriteError($@"Modern DB - Exception processing row: {ex.ToString()}", 5719, c_LocationOfThisClassName);
                }
            }
            return new ReclaimResult(reclaimed, failed);
        }

        /// <summary>
        /// Deletes a cloud floating license by its activation key.
        /// Returns true on success, false on failure.
        /// </summary>
        private bool DeleteCloudFloatingLicense(
            QlmLicense license,
            string activationKey,
            string computerID,
            string computerKey,
            DateTime lastAccessedDate)
        {
            // The row is rejected only when both the computer ID and the computer key are empty;
            // either one alone is enough to go ahead with the delete. The false result makes
            // callers count it as failed.
            if (string.IsNullOrEmpty(computerID) && string.IsNullOrEmpty(computerKey))
            {
                m_evtLog.WriteWarning($@"ActivationKey {activationKey} has ComputerID but not ComputerKey. Skipping", 5730, c_LocationOfThisClassName);
                return false;
            }

            m_evtLog.WriteInformation($@"Deleting license for activation key '{activationKey}' (ComputerID: '{computerID}', LastAccessedDate: {lastAccessedDate.ToString(QlmLicense.DATE_FORMAT)})", 5731, c_LocationOfThisClassName);

            try
            {
                string response = string.Empty;
                // The outcome is judged by parsing the response text below, not by anything this
                // call returns directly.
                license.DeleteLicense(m_webServiceUrl, activationKey, computerID, computerKey, false, false, out response);

                ILicenseInfo licenseInfo = new LicenseInfo();
                string errorMsg = string.Empty;
                // licenseInfo is filled by reference but never read afterwards; only the boolean
                // result and errorMsg decide what is logged and returned.
                if (!license.ParseResults(response, ref licenseInfo, ref errorMsg))
                {
                    m_evtLog.WriteError($@"Error during CloudSqlExecuteBackEndResponse for activation key '{activationKey}' (ComputerID: '{computerID}'): {errorMsg}", 5732, c_LocationOfThisClassName);
                    return false;
                }

                m_evtLog.WriteInformation($@"Successfully deleted license for activation key '{activationKey}' (ComputerID: '{computerID}')", 5733, c_LocationOfThisClassName);
                return true;
            }
            catch (Exception e)
            {
                // Any exception from the delete or the parse becomes false, so callers see one
                // more failure and their row loops keep going.
                m_evtLog.WriteError($@"Exception deleting license for activation key '{activationKey}' (ComputerID: '{computerID}'): {e.ToString()}", 5734, c_LocationOfThisClassName);
                return false;
            }
        }
    }
}
