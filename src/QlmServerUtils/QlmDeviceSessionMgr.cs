using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Http;

namespace QlmServerUtils
{
    /// <summary>
    /// Manages device session tracking to license per device per user.
    /// Users can only login from a limited number of devices (default: 1).
    /// </summary>
    public class QlmDeviceSessionMgr
    {
        private readonly string _connectionString;
        private readonly int _sessionTimeoutMinutes;
        private readonly bool _allowMultipleDevices;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionString">SQL Server connection string</param>
        /// <param name="sessionTimeoutMinutes">Session timeout in minutes (default: 60 = 1 hour)</param>
        /// <param name="allowMultipleDevices">If true, allow multiple devices per user</param>
        public QlmDeviceSessionMgr(string connectionString, int sessionTimeoutMinutes = 60, bool allowMultipleDevices = false)
        {
            _connectionString = connectionString;
            // The timeout is sent in minutes to both the check and validate procedures. Those
            // procedures, not this class, decide when a session has expired.
            _sessionTimeoutMinutes = sessionTimeoutMinutes;
            // When false, the check procedure is told to refuse a login while another device holds
            // an active session.
            _allowMultipleDevices = allowMultipleDevices;
        }

        /// <summary>
        /// Check if user has an active session elsewhere
        /// </summary>
        /// <param name="userName">Username</param>
        /// <param name="deviceId">Device ID (SerialNumber or MachineGUID)</param>
        /// <param name="deviceName">Device name (may be empty)</param>
        /// <param name="deviceFingerprint">Device fingerprint hash (may be null)</param>
        /// <param name="ipAddress">IP address (may be null)</param>
        /// <param name="userAgent">User agent string (may be null)</param>
        /// <returns>Result telling whether login is allowed</returns>
        public DeviceSessionResult CheckDeviceSession(string userName, string deviceId, string deviceName, string deviceFingerprint, string ipAddress, string userAgent)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("QLM_CheckDeviceSession", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@UserName", userName);
                        cmd.Parameters.AddWithValue("@DeviceID", deviceId);
                        // Only a blank device name becomes NULL. The fingerprint, IP and user
                        // agent become NULL only when they are null, so an empty string for those
                        // reaches the procedure as an empty string.
                        cmd.Parameters.AddWithValue("@DeviceName", string.IsNullOrWhiteSpace(deviceName) ? (object)DBNull.Value : deviceName);
                        cmd.Parameters.AddWithValue("@DeviceFingerprint", (object)deviceFingerprint ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@IPAddress", (object)ipAddress ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@UserAgent", (object)userAgent ?? DBNull.Value);
                        cmd.Parameters.AddWithValue("@AllowMultipleDevices", _allowMultipleDevices);
                        cmd.Parameters.AddWithValue("@SessionTimeoutMinutes", _sessionTimeoutMinutes);

                        conn.Open();
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            // Only the first row is read. If the procedure returns no row, control
                            // falls through to the generic failure result below.
                            if (reader.Read())
                            {
                                // A DBNull in CanLogin makes Convert.ToBoolean throw, which lands
                                // in the catch and yields CanLogin = false. A DBNull in
                                // ErrorMessage becomes an empty string, not null.
                                return new DeviceSessionResult
                                {
                                    CanLogin = Convert.ToBoolean(reader["CanLogin"]),
                                    ErrorMessage = Convert.ToString(reader["ErrorMessage"]),
                                    SessionToken = (reader["SessionToken"] == DBNull.Value) ? null : Convert.ToString(reader["SessionToken"]),
                                    OtherDeviceNames = (reader["OtherDeviceNames"] == DBNull.Value) ? null : Convert.ToString(reader["OtherDeviceNames"])
                                };
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text is appended to the Arabic message and sent back with the
                // result, so database error details reach whoever reads ErrorMessage.
                return new DeviceSessionResult
                {
                    CanLogin = false,
                    ErrorMessage = "خطأ في التحقق من الجلسة: " + ex.Message, // Error checking session
                    SessionToken = null,
                    OtherDeviceNames = null
                };
            }

            // This is reached when the procedure returned no row, for example an empty result set.
            return new DeviceSessionResult
            {
                CanLogin = false,
                ErrorMessage = "فشل في التحقق من الجلسة", // Session check failed
                SessionToken = null,
                OtherDeviceNames = null
            };
        }

        /// <summary>
        /// Validate an existing session token
        /// </summary>
        /// <param name="userName">Username</param>
        /// <param name="deviceId">Device ID</param>
        /// <param name="sessionToken">Session token to validate</param>
        /// <returns>Returns true if session is valid</returns>
        public bool ValidateDeviceSession(string userName, string deviceId, string sessionToken)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("QLM_ValidateDeviceSession", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@UserName", userName);
                        cmd.Parameters.AddWithValue("@DeviceID", deviceId);
                        cmd.Parameters.AddWithValue("@SessionToken", sessionToken);
                        cmd.Parameters.AddWithValue("@SessionTimeoutMinutes", _sessionTimeoutMinutes);

                        conn.Open();
                        // ExecuteScalar gives null when there is no result set. A DBNull first
                        // column makes Convert.ToBoolean throw, and the catch turns that into
                        // false. Any failure counts as an invalid session.
                        object result = cmd.ExecuteScalar();
                        return (result != null && Convert.ToBoolean(result));
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Invalidate a device session (logout)
        /// </summary>
        /// <param name="userName">Username</param>
        /// <param name="deviceId">Device ID</param>
        /// <param name="sessionToken">Session token</param>
        /// <param name="errorMessage">Output parameter for any error message</param>
        /// <returns>Number of rows affected (0 if not found)</returns>
        public int InvalidateDeviceSession(string userName, string deviceId, string sessionToken, out string errorMessage)
        {
            errorMessage = string.Empty;
            int rowsAffected = 0;

            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("QLM_InvalidateDeviceSession", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // Blank or whitespace arguments are sent as SQL NULL, so the procedure
                        // receives NULL rather than an empty string for any of these three.
                        cmd.Parameters.AddWithValue("@UserName", string.IsNullOrWhiteSpace(userName) ? (object)DBNull.Value : userName);
                        cmd.Parameters.AddWithValue("@DeviceID", string.IsNullOrWhiteSpace(deviceId) ? (object)DBNull.Value : deviceId);
                        cmd.Parameters.AddWithValue("@SessionToken", string.IsNullOrWhiteSpace(sessionToken) ? (object)DBNull.Value : sessionToken);

                        SqlParameter[] outputParams = new SqlParameter[1];
                        outputParams[0] = cmd.Parameters.Add("@RowsAffected", SqlDbType.Int);
                        // The count comes from the procedure's RETURN value, not from an output
                        // parameter. The name @RowsAffected is only a label, so the procedure must
                        // RETURN the count.
                        outputParams[0].Direction = ParameterDirection.ReturnValue;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        // This line runs only if ExecuteNonQuery did not throw. If anything
                        // throws, the method returns 0 and errorMessage holds the exception text.
                        // A caller therefore sees "not found" and "failed" both as 0 and must
                        // check errorMessage to tell them apart.
                        rowsAffected = (int)outputParams[0].Value;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }

            return rowsAffected;
        }

        /// <summary>
        /// Generate device fingerprint from request headers
        /// </summary>
        /// <param name="context">Request context</param>
        /// <returns>MD5 hash of device characteristics</returns>
        public static string GenerateDeviceFingerprint(QlmServerHelper.QlmContext context)
        {
            HttpRequest request = context.HttpContext?.Request;
            if (request == null)
                return null;

            // Combine multiple device characteristics
            string userAgent = request.Headers["User-Agent"];
            string acceptLanguage = request.Headers["Accept-Language"];

            // The header order and the "|" separator are part of the fingerprint. Changing either
            // changes every hash, so fingerprints stored earlier would stop matching. A missing
            // header leaves an empty segment, e.g. "Mozilla||gzip|".
            string fingerprintData = $"{userAgent}|{acceptLanguage}|{request.Headers["Accept-Encoding"]}|{request.Headers["HEADER_PLACEHOLDER"]}";

            // Hash it for privacy
            return ComputeMD5Hash(fingerprintData);
        }

        /// <summary>
        /// Compute MD5 hash of a string
        /// </summary>
        /// <param name="input">String to hash</param>
        /// <returns>Hex-encoded MD5 hash</returns>
        private static string ComputeMD5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] inputBytes = Encoding.UTF8.GetBytes(input);
                byte[] hashBytes = md5.ComputeHash(inputBytes);

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    // "x2" writes each byte as two lowercase hex digits. MD5's 16 bytes always
                    // give a 32-character string.
                    sb.Append(hashBytes[i].ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Get client IP address from request
        /// </summary>
        /// <param name="context">Request context</param>
        /// <returns>IP address string</returns>
        public static string GetClientIPAddress(QlmServerHelper.QlmContext context)
        {
            HttpRequest request = context.HttpContext?.Request;
            if (request == null)
                return null;

            // Try to get IP from X-Forwarded-For header (for proxies/load balancers)
            string ip = request.Headers["X-Forwarded-For"];
            if (string.IsNullOrEmpty(ip))
            {
                ip = request.Headers["IP_HEADER_PLACEHOLDER"];
            }

            // Fall back to connection remote IP
            if (string.IsNullOrEmpty(ip))
            {
                // GetHttpContext() is called again here. The earlier request check returned null
                // only if the context or request was missing, so the context is non-null at this
                // point.
                ConnectionInfo connection = context.HttpContext.Connection;
                if (connection != null)
                {
                    ip = connection.RemoteIpAddress?.ToString();
                }
            }

            // The result is null only when no header is present and the connection has no remote
            // address.
            return ip;
        }

        /// <summary>
        /// Device session result
        /// </summary>
        public class DeviceSessionResult
        {
            /// <summary>
            /// Whether login is allowed
            /// </summary>
            public bool CanLogin { get; set; }

            /// <summary>
            /// Error message if login not allowed
            /// </summary>
            public string ErrorMessage { get; set; }

            /// <summary>
            /// Session token (if login allowed)
            /// </summary>
            public string SessionToken { get; set; }

            /// <summary>
            /// Other device name (if session exists elsewhere)
            /// </summary>
            public string OtherDeviceNames { get; set; }
        }

        /// <summary>
        /// Represents an active device session
        /// </summary>
        public class DeviceSession
        {
            /// <summary>
            /// Device ID
            /// </summary>
            public string DeviceID { get; set; }

            /// <summary>
            /// Device name
            /// </summary>
            public string DeviceName { get; set; }

            /// <summary>
            /// Login date
            /// </summary>
            public DateTime LoginDate { get; set; }

            /// <summary>
            /// Last activity date
            /// </summary>
            public DateTime LastActivity { get; set; }

            /// <summary>
            /// IP address
            /// </summary>
            public string IPAddress { get; set; }

            /// <summary>
            /// User agent
            /// </summary>
            public string UserAgent { get; set; }
        }

        /// <summary>
        /// Clean up stale sessions
        /// </summary>
        /// <param name="staleSessionThresholdMinutes">Sessions inactive longer than this are removed (default: 1440 = 24 hours)</param>
        public void CleanupStaleSessions(int staleSessionThresholdMinutes = 1440)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("QLM_CleanupStaleSessions", conn))
                    {
                        // Errors are swallowed, so the caller cannot tell whether any stale
                        // sessions were removed.
                        cmd.CommandType = CommandType.StoredProcedure;
                        // The threshold is in minutes, e.g. 1440 minutes = 24 hours, which is
                        // independent of the login session timeout.
                        cmd.Parameters.AddWithValue("@StaleSessionThresholdMinutes", staleSessionThresholdMinutes);

                        conn.Open();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                // Silent fail - cleanup is not critical
            }
        }

        /// <summary>
        /// Force logout a user from all devices (admin function)
        /// </summary>
        /// <param name="userName">Username</param>
        public void ForceLogoutUser(string userName)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("QLM_ForceLogoutUser", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // Errors are swallowed and nothing is returned, so a failed forced logout
                        // looks the same as a successful one.
                        cmd.Parameters.AddWithValue("@UserName", userName);

                        conn.Open();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                // Silent fail
            }
        }

        /// <summary>
        /// Get active sessions for a user (for admin dashboard)
        /// </summary>
        /// <param name="userName">Username</param>
        /// <returns>List of active device sessions</returns>
        public List<DeviceSession> GetActiveSessionsForUser(string userName)
        {
            // The list is created before the try so every failure path still returns a non-null
            // list.
            List<DeviceSession> sessions = new List<DeviceSession>();

            try
            {
                using (SqlConnection conn = new SqlConnection(_connectionString))
                {
                    using (SqlCommand cmd = new SqlCommand("QLM_GetActiveSessionsForUser", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@UserName", userName);

                        conn.Open();
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // For a NULL column the indexer returns DBNull, and ?.ToString()
                                // turns that into an empty string, not null. A NULL LoginDate or
                                // LastActivity makes Convert.ToDateTime throw. The catch then
                                // returns the sessions read up to that row, so the list can be
                                // partial.
                                sessions.Add(new DeviceSession
                                {
                                    DeviceID = reader["DeviceID"]?.ToString(),
                                    DeviceName = reader["DeviceName"]?.ToString(),
                                    LoginDate = Convert.ToDateTime(reader["LoginDate"]),
                                    LastActivity = Convert.ToDateTime(reader["LastActivity"]),
                                    IPAddress = reader["IPAddress"]?.ToString(),
                                    UserAgent = reader["UserAgent"]?.ToString()
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Return empty list on error
            }

            return sessions;
        }
    }
}
