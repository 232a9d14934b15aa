using DevExpress.Data.Helpers;
using DevExpress.XtraEditors;
using QlmLicenseLib;
using QlmSvcLib.AuthTempCodeDsTableAdapters;
using System;

namespace QlmServerUtils
{
    /// <summary>
    /// Contains information about an authorization code. Thread safety: All static elements are thread safe.
    /// </summary>
    public class QlmAuthorizationCode
    {
        private string _authorizationCode;
        private string _activationKey;
        private DateTime _expiryDate;
        private int _failedAttempts;

        /// <summary>
        /// Constructs a new QlmAuthorizationCode instance.
        /// </summary>
        public QlmAuthorizationCode(string authorizationCode, string activationKey, DateTime expiryDate, int failedAttempts)
        {
            _authorizationCode = authorizationCode;
            _activationKey = activationKey;
            _expiryDate = expiryDate;
            _failedAttempts = failedAttempts;
        }

        /// <summary>
        /// Gets or sets the QlmAuthorizationCode property.
        /// </summary>
        public string AuthorizationCode
        {
            get { return _authorizationCode; }
            set { _authorizationCode = value; }
        }

        /// <summary>
        /// Gets or sets the ActivationKey property.
        /// </summary>
        public string ActivationKey
        {
            get { return _activationKey; }
            set { _activationKey = value; }
        }

        /// <summary>
        /// Gets or sets the ExpiryDate property.
        /// </summary>
        public DateTime ExpiryDate
        {
            get { return _expiryDate; }
            set { _expiryDate = value; }
        }

        /// <summary>
        /// Gets or sets the FailedAttempts property.
        /// </summary>
        public int FailedAttempts
        {
            get { return _failedAttempts; }
            set { _failedAttempts = value; }
        }


    }
}
