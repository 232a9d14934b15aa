/*
 * Looks up, validates and purges temporary authorization codes stored in the AuthTempCodes table,
 * each of which maps to an activation key. Each method creates a fresh AuthTempCodesTableAdapter
 * and points it at the connection string of the context given to the constructor, so a null
 * context makes the call fail inside its try block and report an error instead of throwing.
 * GetActivationKey classifies the rows for one code, deletes the rejected ones and then calls
 * RemoveExpiredEntries to sweep the whole table. Failures are logged through QlmDbUtils.LogEvent
 * and returned as a result value plus an error message.
 */
using QlmLicenseLib;
using System;
using System.Collections.Generic;
using System.Linq;
using QlmSvcLib;
using QlmSvcLib.LicenseKeysDsTableAdapters;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Management;
using QlmControls;
using DevExpress.XtraEditors.ViewInfo;
using PelreBex;
using DevExpress.Utils.MVVM;
using QlmSvcLib.AuthTempCodeDsTableAdapters;

namespace QlmServerUtils
{
    /// <summary>
    /// Provides methods to generate QlmAuthorizationCode objects. Thread safety: All static elements are thread safe.
    /// </summary>
    public class QlmAuthorizationCodeMgr
    {
        /// <summary>
        /// The EAuthorizationCodeResult type specifies the possible return values for <see cref="QlmAuthorizationCodeMgr.GetActivationKey"/>.
        /// </summary>
        public enum EAuthorizationCodeResult
        {
            ///<summary> Undefined state. </summary>
            Undefined,
            /// <summary> The authorization code is valid.  </summary>            
            Success,
            /// <summary> Authorization code was not found.  </summary>
            NotFound,
            /// <summary> Activation key has expired.   </summary>
            Expired,
            /// <summary> The maximum number of failed attempts is reached. </summary>
            TooManyFailedAttempts,
            /// <summary> Unknown error. </summary>   
            Unknown
        };

        private const string ModuleName = "QlmAuthorizationCodeMgr";
        private QlmServerHelper.QlmContext qlmContext;
        private int iLoggingLevel = 3;
        /// <summary>
        /// Compared with a strict greater-than in GetActivationKey: with a limit of 5, a row with 5
        /// failed attempts is still accepted and one with 6 is refused.
        /// </summary>
        private int iMaxFailedAttempts = 5;


        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        public QlmAuthorizationCodeMgr(QlmServerHelper.QlmContext qlmContext, int maxFailedAttempts, int loggingLevel)
        {
            iLoggingLevel = loggingLevel;
            iMaxFailedAttempts = maxFailedAttempts;
            this.qlmContext = qlmContext;
        }

        /// <summary>
        /// Returns the activation key from the specified authorization code. 
        /// </summary>
        public EAuthorizationCodeResult GetActivationKey(string authCode, out string activationKey, out string errorMessage)
        {
            AuthTempCodeDs.AuthTempCodesDataTable oAuthTempCodes = null;
            List<QlmAuthorizationCode> authorizationCodes = null;

            EAuthorizationCodeResult authorizationCodeResult = EAuthorizationCodeResult.Undefined;
            errorMessage = string.Empty;
            activationKey = string.Empty;

            try
            {
                AuthTempCodesTableAdapter oAdapter = new AuthTempCodesTableAdapter();

                oAdapter.Connection.ConnectionString = qlmContext.ConnectionString;

                // Loads only the rows whose code matches authCode. The loop below handles several
                // matching rows in turn.
                oAuthTempCodes = oAdapter.GetData(authCode);

                authorizationCodes = new List<QlmAuthorizationCode>();

                if (oAuthTempCodes != null)
                {
                    if (oAuthTempCodes.Count > 0)
                    {
                        // Rows are examined in the order returned, and the result reflects the
                        // last row inspected. Example: an expired row followed by a valid one
                        // gives Success with the second row's key, while a row with too many
                        // failures followed by an expired one gives Expired.
                        foreach (AuthTempCodeDs.AuthTempCodesRow oAuthTempCode in oAuthTempCodes)
                        {
                            if (oAuthTempCode.ExpiryDate < DateTime.Now)
                            {
                                //Expired                                
                                authorizationCodeResult = EAuthorizationCodeResult.Expired;
                                // Rejected rows are only collected here. They are deleted after
                                // the loop, matched by the code and their own activation key.
                                authorizationCodes.Add(new QlmAuthorizationCode(authCode, oAuthTempCode.ActivationKey, oAuthTempCode.ExpiryDate, oAuthTempCode.FailedAttempts));
                            }
                            else if (oAuthTempCode.FailedAttempts > iMaxFailedAttempts)
                            {
                                //Too many failed attempts
                                authorizationCodeResult = EAuthorizationCodeResult.TooManyFailedAttempts;
                                authorizationCodes.Add(new QlmAuthorizationCode(authCode, oAuthTempCode.ActivationKey, oAuthTempCode.ExpiryDate, oAuthTempCode.FailedAttempts));
                            }
                            else
                            {
                                authorizationCodeResult = EAuthorizationCodeResult.Success;
                                activationKey = oAuthTempCode.ActivationKey;
                                // Stops at the first usable row, so later rows for the same code
                                // are neither checked nor deleted. The matched row itself stays in
                                // the table, and DeleteAuthorizationCode can remove it by code and
                                // key.
                                break;
                            }
                        }
                    }
                    else
                    {
                        // An empty result and a null table are both reported as NotFound. Nothing
                        // is deleted for them apart from the expiry sweep below.
                        authorizationCodeResult = EAuthorizationCodeResult.NotFound;
                    }
                }
                else
                {
                    authorizationCodeResult = EAuthorizationCodeResult.NotFound;
                }

                // Deletes each rejected row, then sweeps expired rows across the whole table. The
                // sweep's own error message is discarded, so a failed sweep does not change the
                // result returned here.
                foreach (var authCodeItem in authorizationCodes)
                {
                    oAdapter.DeleteQuery(authCodeItem.AuthorizationCode, authCodeItem.ActivationKey);
                }

                //Clean expired records
                RemoveExpiredEntries(out string cleanupErrorMessage);
            }
            catch (Exception Ex)
            {
                // An exception anywhere in the try, including a null context or a failed delete
                // after a Success row was found, turns the result into Unknown. In that case
                // activationKey keeps whatever value was already assigned.
                authorizationCodeResult = EAuthorizationCodeResult.Unknown;
                errorMessage = string.Format("Could not read authorization code data for {0}. Error: {1}", authCode, Ex.ToString());
                QlmDbUtils.LogEvent(qlmContext, QlmResources.IDS_MSG_SELECTFROMAUTHTEMPCODES, iLoggingLevel, 5, QlmEventType.Error, ModuleName, String.Empty, errorMessage);
            }

            return authorizationCodeResult;
        }

        /// <summary>
        /// Removes entries that have expired.
        /// </summary>
        public bool RemoveExpiredEntries(out string errorMessage)
        {
            AuthTempCodeDs.AuthTempCodesDataTable oAuthTempCodes = null;
            List<QlmAuthorizationCode> authorizationCodes = null;
            bool bRetVal = false;
            errorMessage = string.Empty;

            try
            {
                AuthTempCodesTableAdapter oAdapter = new AuthTempCodesTableAdapter();

                oAdapter.Connection.ConnectionString = qlmContext.ConnectionString;

                // The parameterless query is used here, unlike the per-code lookup in
                // GetActivationKey, and every row it returns is checked.
                oAuthTempCodes = oAdapter.GetData();

                authorizationCodes = new List<QlmAuthorizationCode>();

                if (oAuthTempCodes != null)
                {
                    if (oAuthTempCodes.Count > 0)
                    {
                        foreach (AuthTempCodeDs.AuthTempCodesRow oAuthTempCode in oAuthTempCodes)
                        {
                            var expiryDate = oAuthTempCode.ExpiryDate;                            

                            // A row is queued only if its expiry is before now and is not exactly
                            // midnight of today. Example at 14:00: an expiry of today 09:30 is
                            // removed, today 00:00 is kept, and any time yesterday is removed.
                            if (expiryDate < DateTime.Now) // Check if the record is expired
                            {
                                // Add to list only if not already today
                                if (expiryDate != DateTime.Today)
                                {
                                    authorizationCodes.Add(new QlmAuthorizationCode(oAuthTempCode.AuthorizationCode, oAuthTempCode.ActivationKey, oAuthTempCode.ExpiryDate, oAuthTempCode.FailedAttempts));
                                }
                            }                            
                        }
                    }
                }

                foreach (var authCodeItem in authorizationCodes)
                {
                    oAdapter.DeleteQuery(authCodeItem.AuthorizationCode, authCodeItem.ActivationKey);
                }
                // True means the pass completed, including when nothing was expired or deleted.
                // False is returned only after an exception, with errorMessage filled.
                bRetVal = true;
            }
            catch (Exception Ex)
            {
                errorMessage = "Could not remove expired entries. Error: " + Ex.ToString();
                QlmDbUtils.LogEvent(qlmContext, QlmResources.IDS_MSG_REMOVEEXPIREDAUTHTEMPCODE, iLoggingLevel, 5, QlmEventType.Error, ModuleName, String.Empty, errorMessage);
            }

            return bRetVal;
        }

        /// <summary>
        /// Deletes the authorization code that matches the specified values.
        /// </summary>
        public bool DeleteAuthorizationCode(string authCode, string activationKey, out string errorMessage)
        {            
            bool bRetVal = false;
            errorMessage = string.Empty;

            try
            {
                AuthTempCodesTableAdapter oAdapter = new AuthTempCodesTableAdapter();

                oAdapter.Connection.ConnectionString = qlmContext.ConnectionString;

                // The number of affected rows is ignored, so true reports only that the delete ran
                // without an exception, not that a matching row existed.
                oAdapter.DeleteQuery(authCode, activationKey);

                bRetVal = true;
            }
            catch (Exception Ex)
            {
                errorMessage = "Could not delete authorization code:" + authCode + ". Error: " + Ex.ToString();
                QlmDbUtils.LogEvent(qlmContext, QlmResources.IDS_MSG_AUTHCODE_NOT_DELETED, iLoggingLevel, 5, QlmEventType.Error, ModuleName, String.Empty, errorMessage);
            }

            return bRetVal;
        }
    }
}
