/*
 * Enforces a daily limit on forced logins and maintains the attempt records by calling SQL Server
 * stored procedures. Each method opens its own connection from the stored connection string and
 * disposes it afterwards. CheckForceLoginLimit returns a result object rather than throwing. The
 * two counting methods fall back to 0 on any error, so callers cannot tell a database failure from
 * a real zero.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace QlmServerUtils
{
    /// <summary>
    /// Manages force login functionality and rate limiting
    /// </summary>
    public class QlmForceLoginMgr
    {
        /// <summary>
        /// Holds the outcome of one limit check as reported by the database, or a locally built
        /// denial when the check could not run.
        /// </summary>
        public class ForceLoginResult
        {
            public bool CanForceLogin { get; set; }
            public string ErrorMessage { get; set; }
            public int CurrentAttempts { get; set; }
            public int MaxAttemptsPerDay { get; set; }
        }
        
        private readonly string connectionString;
        private readonly QlmServerPropertyMgr propertyMgr;
        public QlmForceLoginMgr(string connectionString)
        {
            this.connectionString = connectionString;
        }
        /// <summary>
        /// Passes the caller's limit to IsCheckForceLoginLimit and maps the first row it returns;
        /// the procedure supplies both the verdict and the attempt count, and this method adds only
        /// failure handling.
        /// </summary>
        public ForceLoginResult CheckForceLoginLimit(string userName, int maxForceLoginsPerDay, string ipAddress = null, string deviceId = null)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(this.connectionString))
                {
                    using (SqlCommand command = new SqlCommand("IsCheckForceLoginLimit", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@userName", userName);
                        command.Parameters.AddWithValue("@maxForceLogins", maxForceLoginsPerDay);
                        // An absent address or device id is sent as DBNull, because a parameter
                        // whose value is null counts as not supplied to the procedure.
                        command.Parameters.AddWithValue("@ipAddress", ipAddress != null ? (object)ipAddress : DBNull.Value);
                        command.Parameters.AddWithValue("@deviceId", deviceId != null ? (object)deviceId : DBNull.Value);
                        connection.Open();
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                return new ForceLoginResult
                                {
                                    CanForceLogin = Convert.ToBoolean(reader["CanForceLogin"]),
                                    ErrorMessage = Convert.ToString(reader["ErrorMessage"]),
                                    CurrentAttempts = Convert.ToInt32(reader["CurrentAttempts"]),
                                    MaxAttemptsPerDay = Convert.ToInt32(reader["MaxAttemptsPerDay"])
                                };
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing column or a value that cannot be converted,
                // denies the forced login and reports zero attempts against the caller's maximum.
                return new ForceLoginResult
                {
                    CanForceLogin = false,
                    ErrorMessage = "Force login check failed: " + ex.Message,
                    CurrentAttempts = 0,
                    MaxAttemptsPerDay = maxForceLoginsPerDay
                };
            }
            // Reached when the procedure returns no row: the login is denied without an exception
            // message.
            return new ForceLoginResult
            {
                CanForceLogin = false,
                ErrorMessage = "Force login check failed",
                CurrentAttempts = 0,
                MaxAttemptsPerDay = maxForceLoginsPerDay
            };
        }
        /// <summary>
        /// Asks IsCleanupForceLoginAttempts to drop attempts older than daysToKeep and returns the
        /// number it reports, or 0.
        /// </summary>
        public int CleanupOldAttempts(int daysToKeep = 7)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(this.connectionString))
                {
                    using (SqlCommand command = new SqlCommand("IsCleanupForceLoginAttempts", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@daysToKeep", daysToKeep);
                        connection.Open();
                        object result = command.ExecuteScalar();
                        // ExecuteScalar gives null when no row comes back, which maps to 0; a
                        // DBNull value makes Convert.ToInt32 throw, and the catch also turns that
                        // into 0.
                        return (result != null) ? Convert.ToInt32(result) : 0;
                    }
                }
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Sends only the user name, with no limit, address or device, and returns the count the
        /// procedure reports.
        /// </summary>
        public int GetTodaysAttempts(string userName)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(this.connectionString))
                {
                    using (SqlCommand command = new SqlCommand("IsGetTodaysForceLoginAttempts", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@userName", userName);
                        connection.Open();
                        object result = command.ExecuteScalar();
                        return (result != null) ? Convert.ToInt32(result) : 0;
                    }
                }
            }
            catch
            {
                return 0;
            }
        }
    }
}
