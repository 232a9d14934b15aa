using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using QlmLicenseLib;
using QlmSvcLib;
using QlmSvcLib.AuditTrailDsTableAdapters;
using System;

namespace QlmServerUtils
{
    /// <summary>
    /// Provides methods to manage QlmAuditTrail lst objects. Thread safety: All static elements are thread safe.
    /// </summary>
    public class QlmAuditTrailMgr
    {
        /// <summary>
        /// The EAuditTrailIdentifier Enum defines event identifiers for the audit trail.
        /// </summary>
        public enum EAuditTrailIdentifier : int
        {
            ///<summary> General  - Privacy </summary>
            General_Privacy = 0,

            ///<summary> Portal  - License Update </summary>
            Portal_License_Update = 100,
            ///<summary> Portal  - License RenewSubscription </summary>
            Portal_License_RenewSubscription = 101,
            ///<summary> Portal  - License Activate </summary>
            Portal_License_Activate = 102,
            ///<summary> Portal  - License Deactivate </summary>
            Portal_License_Deactivate = 103,
            ///<summary> Portal  - License Delete </summary>
            Portal_License_Delete = 104,
            ///<summary> Portal  - License Create </summary>
            Portal_License_Create = 105,
            ///<summary> Portal  - License DownloadLicenseFile </summary>
            Portal_License_DownloadLicenseFile = 106,
            ///<summary> Portal  - License DownloadProductProperties </summary>
            Portal_License_DownloadProductProperties = 107,
            ///<summary> Portal  - License SendMail </summary>
            Portal_License_SendMail = 108,
            ///<summary> Portal  - License Export </summary>
            Portal_License_Export = 109,

            ///<summary> Portal  - Customer Create </summary>
            Portal_Customer_Create = 200,
            ///<summary> Portal  - Customer Edit </summary>
            Portal_Customer_Edit = 201,
            ///<summary> Portal  - Customer Delete </summary>
            Portal_Customer_Delete = 202,

            ///<summary> Portal  - Authentication Login </summary>
            Portal_Authentication_Login = 220,
            ///<summary> Portal  - Authentication Logout </summary>
            Portal_Authentication_Logout = 221,
            ///<summary> Portal  - Authentication ConcurrentSessionKickout </summary>
            Portal_Authentication_ConcurrentSessionKickout = 222,
            ///<summary> Portal  - Session_Timeout </summary>
            Portal_Session_Timeout = 230,

            ///<summary> Server - License Archive </summary>
            Server_License_Archive = 300,

            ///<summary> Server - Activation FailedAttempt </summary>
            Server_Activation_FailedAttempt = 301,
            ///<summary> Server - Activation FailedAttempt Expired </summary>
            Server_Activation_FailedAttempt_Expired = 302,
            Server_Activation_FailedAttempt_NoMoreLicenses = 303,
            Server_Activation_FailedAttempt_ComputerBlocked = 304,
            Server_Activation_FailedAttempt_ExceededMaxActivations = 305,
            Server_Activation_FailedAttempt_ExceededTrials = 306,
            Server_Activation_FailedAttempt_Revoked = 307,
            Server_Activation_FailedAttempt_WrongVersion = 308,
            Server_Activation_FailedAttempt_CountryBlocked = 309,

            ///<summary> Server - License edited </summary>
            Server_License_Updated = 311,

            ///<summary> Server - License deleted </summary>
            Server_License_Deleted = 312,

            ///<summary> Server - License revoked </summary>
            Server_License_Revoked = 313,

            Server_License_Created = 314,

            Server_License_Activated = 315,

            Server_License_Deactivated = 316,

            Server_License_Expiry_Updated = 310,

            Server_Property_Created = 321,
            Server_Property_Modified = 322,
            Server_Property_Deleted = 323,

            Server_Connection_Denied = 350,

            Server_Extension_Added = 351,
            Server_Extension_Removed = 352,
            Server_Extension_Modified = 353,

            Server_UserAccount_Added = 361,
            Server_UserAccount_Removed = 362,
            Server_UserAccount_Modified = 363,

            Server_UserGroup_Added = 371,
            Server_UserGroup_Removed = 372,
            Server_UserGroup_Modified = 373,

            Server_Organization_Added = 381,
            Server_Organization_Removed = 382,
            Server_Organization_Modified = 383,

            Server_Products_Uploaded = 391,

            Server_ProductProperties_Uploaded = 395,
            Server_ProductProperties_Upgraded = 396,

            ///<summary> Portal  - Organization Create </summary>
            Portal_Organization_Create = 400,
            ///<summary> Portal  - Organization Edit </summary>
            Portal_Organization_Edit = 401,
            ///<summary> Portal  - Organization Delete </summary>
            Portal_Organization_Delete = 402,

            CustomerSite_TrialRequest_Refused = 1000,
            CustomerSite_Deactivation_Refused_InvalidVerificationCode = 1001,
            CustomerSite_Deactivation_Refused_DeactivationPeriodRule = 1002,
            CustomerSite_TrialRequest_EmailSent = 1003,
            CustomerSite_TrialRequest_EmailFailed = 1004,
            CustomerSite_TrialRequest_Refused_BlockedIpAddress = 1005,
            CustomerSite_TrialRequest_Refused_BlockedCountry = 1006,
            CustomerSite_TrialRequest_Refused_BannedDomain = 1007,
            CustomerSite_TrialRequest_Refused_DisposableEmail = 1008,
            CustomerSite_TrialRequest_Refused_GenericEmail = 1009,
            CustomerSite_TrialRequest_Refused_ExistingIpAddress = 1010,
            CustomerSite_EmailKeys_Sent = 1011,
            CustomerSite_EmailKeys_Failed = 1012,

            ScheduledTask_EmailSent = 1101,
            ScheduledTask_EmailFailed = 1102,

        }

        private const string ModuleName = "QlmAuditTrailMgr";
        private QlmServerHelper.QlmContext qlmContext;
        private int iLoggingLevel = 3;
        
        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        public QlmAuditTrailMgr(QlmServerHelper.QlmContext qlmContext, int loggingLevel)
        {
            iLoggingLevel = loggingLevel;
            this.qlmContext = qlmContext;            
        }

        /// <summary>
        /// Creates a new audit trail record.
        /// </summary>        
        public bool AddAuditTrailRecord(int eventID, string eventCategory, string eventDescription, string eventOwner)
        {
            bool bRetVal = false;
            try
            {
                AuditTrailTableAdapter oAdapter = new AuditTrailTableAdapter();

                // With no context or an empty connection string, the shared adapter keeps whatever
                // connection string it held before.
                if (qlmContext != null)
                {
                    if (!string.IsNullOrEmpty(qlmContext.ConnectionString))
                    { 
                        oAdapter.Connection.ConnectionString = qlmContext.ConnectionString;
                    }
                }


                // The timestamp is local server time, not UTC.
                bRetVal = oAdapter.Insert(eventID, eventCategory, eventDescription, DateTime.Now, eventOwner) > 0 ? true : false;
            }
            catch (Exception Ex)
            {
                string sError = "Could not create Audit Trail entry. Error:" + Ex.ToString();
                // The last argument passed is 15 here, where QlmAuthorizationCodeMgr passes 5.
                QlmDbUtils.LogEvent(qlmContext, QlmResources.IDS_MSG_INSERTINTOAUDITTRAIL, iLoggingLevel, 15, QlmEventType.Error, ModuleName, String.Empty, sError);
            }

            return bRetVal;
        }


        /// <summary>
        /// Records a privacy consent answer as a General_Privacy event, using this class's module
        /// name as the event category.
        /// </summary>
        public static void LogPrivacyConsent(QlmServerHelper.QlmContext qlmContext, string customerEmail, bool privacyConsent, int loggingLevel, string user)
        {
            var instance = new QlmAuditTrailMgr(qlmContext, loggingLevel);
            // The returned success value is discarded, so a failed insert leaves no sign to the
            // caller beyond the log entry.
            instance.AddAuditTrailRecord((int)EAuditTrailIdentifier.General_Privacy, ModuleName,
                  string.Format("Privacy consent answer for '{0}': {1}", customerEmail, privacyConsent), user);
        }

    }
}
