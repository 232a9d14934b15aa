/*
 * Validates activation keys and computer keys against the license database, and records refused or
 * suspicious activations in a history of illegal computers. ValidateLicense drives the flow: it
 * loads the master license row, stops on missing, unknown or revoked keys, and resolves the
 * product through GetProductInfoFromKey. It then checks both keys with LicenseValidator and,
 * except for generic and trial licenses, compares registered computers with the seat count through
 * ComputerExists and ComputerActivated, optionally activating the computer through
 * StoreComputerKey. Outcomes are kept in instance fields read back through the properties, so one
 * instance reflects only the most recent validation, and concurrent calls on one instance would
 * overwrite each other's results. IsCountryBlocked is independent: it maps an IP to a country and
 * matches it against a configured list.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using QlmLicenseLib;
using QlmServerHelper;
using QlmSvcLib;
using QlmSvcLib.LicenseKeysDsTableAdapters;
using QlmSvcLib.LicenseInfoDsTableAdapters;

namespace QlmServerUtils
{
    // Implements tests for fraudulent behaviour
    public class QlmFraudDetection
    {
        /// <summary>
        /// Coarse outcome kept in mStatus. ValidateLicense writes it only on its failure paths, so
        /// check the method's return value as well.
        /// </summary>
        public enum StatusValue
        {
            NotSet = 0,
            ErrorMissingArguments = 1,
            ErrorProductNotFound = 2,
            ErrorLicenseKeyInvalid = 3,
            SuccessLicenseKeyValid = 4,
            ErrorKeyRevoked = 5,            // The activation key is revoked
            ErrorKeyNotFound = 6,           // The activation key is not found
            ErrorLicenseExpired = 7         //The license key has expired
        }

        /// <summary>
        /// Component name passed to LogEvent by WriteLicenseInfoResult and GetLicenseInfoFromDb;
        /// the other methods pass string-table names instead.
        /// </summary>
        string mComponent = "QlmFraudDetection";
        /// <summary>
        /// Connection used for the where-clause queries in ComputerActivated, ComputerExists and
        /// KeyRevoked, and for the provider checks on its connection string. The table adapters use
        /// mQlmContext.ConnectionString instead. When it is null, ComputerActivated and
        /// ComputerExists return false without querying.
        /// </summary>
        DbConnection mDbConnection;
        /// <summary>
        /// Web service address used only by StoreComputerKey to activate a computer remotely.
        /// </summary>
        string mWebServiceUrl;
        /// <summary>
        /// Handed to every blank license built by GenerateBlankLicense for the activation call.
        /// </summary>
        string mCommunicationEncryptionKey;
        QlmFraudDetection.StatusValue mStatus;
        /// <summary>
        /// Combined result of the computer-key and activation-key checks in ValidateLicense; a
        /// detected expiry later sets it back to false.
        /// </summary>
        bool mLicenseKeyValid;
        string mLicenseKeyValidationMessage = String.Empty;
        /// <summary>
        /// Seats reported by the last validated license. After a successful seat check it is
        /// replaced by the database NumLicenses when that value is positive.
        /// </summary>
        int mNumberOfLicenses;
        /// <summary>
        /// Number of rows in mRegisteredComputersDataSet whose computer-key column is non-empty,
        /// recounted by RetrieveComputerKeys and raised by one when a refused computer is appended.
        /// </summary>
        int mNumCopiesInstalled;
        /// <summary>
        /// Registered-computer rows from ComputerExists. It is set to null when the license row has
        /// no value in the checked column, and extended with a placeholder row for a refused
        /// computer.
        /// </summary>
        DataSet mRegisteredComputersDataSet;

        /// <summary>
        /// Validator for the product found from the computer key, or from the activation key when
        /// there is none; its license drives IsDemoLicense, LicenseType, the expiry and the feature
        /// and seat comparisons.
        /// </summary>
        LicenseValidator mLicenseValidator;
        /// <summary>
        /// Validator for the activation key: a separate instance when a computer key is also given,
        /// otherwise the same object as mLicenseValidator.
        /// </summary>
        LicenseValidator mCustomProductLicenseValidator;
        QlmProduct mProduct;

        // Some images to display
        string mSuccess = String.Empty;
        string mError = String.Empty;
        string mWarning = String.Empty;
        /// <summary>
        /// Set by ValidateLicense to one of the three caller-supplied values; all three are empty
        /// until the caller assigns them.
        /// </summary>
        string mCurrentStatusImage = String.Empty;

        QlmProductMgr mProductMgr;
        QlmServerPropertyMgr mSpMgr;
        private QlmContext mQlmContext;
        /// <summary>
        /// Default replaced by the constructor argument and passed to every LogEvent call.
        /// </summary>
        int mLoggingLevel = 3;
        /// <summary>
        /// When true, ValidateLicense may register an unknown computer on the spot if seats remain
        /// and the caller asked for autoActivate.
        /// </summary>
        bool mForceActivation = true;
        /// <summary>
        /// Passed to LogEvent, and used by ValidateLicense as the address argument that
        /// FraudDetectionHelper records.
        /// </summary>
        string mCaller = String.Empty;

        // Constructor
        public QlmFraudDetection(QlmContext qlmContext, string webServiceUrl, string communicationEncryptionKey,
                                    DbConnection dbConnection, QlmProductMgr productMgr, QlmServerPropertyMgr spMgr,
                                    int loggingLevel, string caller)
        {
            // Only stores the collaborators. No query runs and nothing is checked here, so a null
            // connection shows up later as failed lookups.
            mDbConnection = dbConnection;
            mProductMgr = productMgr;
            mSpMgr = spMgr;
            mLoggingLevel = loggingLevel;
            mQlmContext = qlmContext;
            mWebServiceUrl = webServiceUrl;
            mCommunicationEncryptionKey = communicationEncryptionKey;
            mCaller = caller;
        }

        /// <summary>
        /// Not reset at the start of ValidateLicense, so after a success it keeps the value from an
        /// earlier call, or NotSet.
        /// </summary>
        public QlmFraudDetection.StatusValue Status
        {
            get { return mStatus; }
        }

        public string SuccessImage
        {
            get { return mSuccess; }
            set { mSuccess = value; }
        }

        public string ErrorImage
        {
            get { return mError; }
            set { mError = value; }
        }

        public string WarningImage
        {
            get { return mWarning; }
            set { mWarning = value; }
        }

        /// <summary>
        /// Empty until ValidateLicense picks mSuccess, mWarning or mError.
        /// </summary>
        public string CurrentStatusImage 
        {
          get { return mCurrentStatusImage; }
        }

        public bool LicenseKeyValid
        {
            get { return mLicenseKeyValid; }
        }

        /// <summary>
        /// Cleared at the start of each ValidateLicense; afterwards it holds the last explanation
        /// chosen, including exception text from the catch block.
        /// </summary>
        public string LicenseKeyValidationMessage
        {
          get { return mLicenseKeyValidationMessage; }
        }

        public int NumberOfLicenses
        {
          get { return mNumberOfLicenses; }
        }

        public string ProductName
        {
            // Empty string until GetProductInfoFromKey resolves a product.
            get { return ((mProduct != null) ? mProduct.Name : String.Empty); }
        }

        public QlmProduct Product
        {
            get { return mProduct; }
        }

        /// <summary>
        /// May be null, or may hold an appended placeholder row after a refused computer.
        /// </summary>
        public DataSet RegisteredComputersDataSet
        {
            get { return mRegisteredComputersDataSet; }
        }

        /// <summary>
        /// Treats the license status as bit flags and is true when the status and EKeyDemo are
        /// subsets of one another (see AreFeaturesProvided). It is false before any validator
        /// exists.
        /// </summary>
        public bool IsDemoLicense
        {
          get
          {
            if (this.mLicenseValidator != null && this.mLicenseValidator.license != null)
            {
              ELicenseStatus status = this.mLicenseValidator.license.GetStatus();
              return AreFeaturesProvided((int)status, (int)ELicenseStatus.EKeyDemo);
            }

            return false;
          }
        }

        /// <summary>
        /// Falls back to Activation before a license has been validated.
        /// </summary>
        public ELicenseType LicenseType
        {
          get
          {
            if (this.mLicenseValidator != null && this.mLicenseValidator.license != null)
              return this.mLicenseValidator.license.LicenseType;
            return ELicenseType.Activation;
          }
        }

        /// <summary>
        /// Reports EKeyNotFound until a validator with a license exists.
        /// </summary>
        public int LicenseStatus
        {
          get
          {
            if (mLicenseValidator != null && mLicenseValidator.license != null)
              return (int)mLicenseValidator.license.GetStatus();

            return (int)ELicenseStatus.EKeyNotFound;
          }
        }
        /// <summary>
        /// ValidateLicense uses a positive value to show the trial-days message, and zero to show
        /// the expiry date instead.
        /// </summary>
        public int DemoDuration
        {
          get
          {
            if (this.mLicenseValidator != null && this.mLicenseValidator.license != null)
              return this.mLicenseValidator.license.Duration;
            return 0;
          }
        }

        /// <summary>
        /// MinValue when no validator exists.
        /// </summary>
        public DateTime DemoExpiryDate
        {
          get
          {
            if (this.mLicenseValidator != null && this.mLicenseValidator.license != null)
              return this.mLicenseValidator.license.ExpiryDate;

            return DateTime.MinValue;
          }
        }

        public int NumCopiesInstalled
        {
          get { return mNumCopiesInstalled; }
        }

        public bool ForceActivation
        {
            get
            {
                return mForceActivation;
            }
            set
            {
                mForceActivation = value;
            }
        }

        // Private
        bool GetProductInfoFromKey(string activationKey, string computerKey, string computerId)
        {
            // Sets mProduct. With no computer key it searches by activation key; with one it
            // searches by computer key first and retries with the activation key when that finds
            // nothing. If no product is found it sets ErrorProductNotFound, the error image and
            // the message, then returns false. An exception is logged and also yields false, but
            // leaves the status fields unchanged.
            bool result = false;

            try
            {
                // Fresh blank license handed to FindProduct as working state and shared by both
                // lookups below.
                QlmLicenseLib.QlmLicense license = new QlmLicenseLib.QlmLicense(false, String.Empty, String.Empty, String.Empty, false);

                if (String.IsNullOrEmpty(computerKey))
                {
                    QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(145014), mLoggingLevel, 105,
                        QlmEventType.Information, StringTable.GetString2(144938), mCaller,
                        String.Format(StringTable.GetString2(144917), activationKey));
                    mProduct = QlmDbUtils.FindProduct(this.mQlmContext, mProductMgr, activationKey, computerId, license);
                }
                else
                {
                    // Read the product for the computer key
                    mProduct = QlmDbUtils.FindProduct(this.mQlmContext, mProductMgr, computerKey, computerId, license);
                    // Null here means the computer key did not map to a product; the activation
                    // key is tried next with the same license object.
                    if (mProduct == null)
                    {
                        QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(145014), mLoggingLevel, 125,
                            QlmEventType.Information, StringTable.GetString2(144938), mCaller,
                            String.Concat(StringTable.GetString2(145237), computerKey, StringTable.GetString2(145182), computerId));
                        mProduct = QlmDbUtils.FindProduct(this.mQlmContext, mProductMgr, activationKey, computerId, license);
                    }
                }

                // Every lookup tried above returned null.
                if (mProduct == null)
                {
                    QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(145014), mLoggingLevel, 10, QlmEventType.Error, StringTable.GetString2(144938), mCaller,
                        String.Format(StringTable.GetString2(145152), activationKey));
                    mStatus = QlmFraudDetection.StatusValue.ErrorProductNotFound;
                    mCurrentStatusImage = mError;
                    mLicenseKeyValidationMessage = Constants.ActivationProductNotFound;
                    result = false;
                    return result;
                }

                result = true;
            }
            catch (Exception ex)
            {
                QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(145014), mLoggingLevel, 60, QlmEventType.Error, StringTable.GetString2(144938), mCaller,
                    String.Format("Exception in GetProductInfoFromKey {0} activationKey {1} computerKey {2} computerId {3}", ex.Message, activationKey, computerKey, computerId));
            }

            return result;
        }

        private LicenseInfoDs.qryLicenseInfoRow GetLicenseDbInfo(QlmContext qlmContext, string activationKey)
        {
            // Reads the license view for the key through a table adapter on the context's
            // connection string, and returns its first row or null when there is none. It has no
            // try block, so database errors reach ValidateLicense's catch.
            QlmSvcLib.LicenseInfoDsTableAdapters.qryLicenseInfoTableAdapter ta = new QlmSvcLib.LicenseInfoDsTableAdapters.qryLicenseInfoTableAdapter();
            ta.Connection.ConnectionString = qlmContext.ConnectionString;
            var res = ta.GetLicenseInfo(activationKey);
            LicenseInfoDs.qryLicenseInfoRow result = null;
            if (res != null && res.Rows.Count > 0)
            {
                // Only the first row is used when the view returns several.
                result = (LicenseInfoDs.qryLicenseInfoRow)res.Rows[0];
            }
            return result;
        }

        /// <summary>
        /// Runs the checks in a fixed order and returns true only when all of them pass. The order
        /// is: missing keys, master row, revocation, product, computer key, activation key, then
        /// (for non-generic, non-trial licenses) seat use, activation of this computer, key
        /// mismatch and expiry. Besides the return value, status and serverErrorCode are outputs,
        /// and the fields behind the properties are updated. When isResult is not null it receives
        /// database values that differ from, or add to, what the key itself carries.
        /// </summary>
        public bool ValidateLicense(string activationKey,
                                                string computerKey,
                                                string computerId,
                                                string computerName,
                                                string qlmVersion,
                                                bool autoActivate,
                                                QlmLicenseLib.EComputerType computerType,
                                                string clientVersion,
                                                bool requireComputerKeyMatch,
                                                bool allowGenericKeys,
                                                Qlmsvc.IsResult isResult,
                                                out int status,
                                                out QlmLicenseLib.EServerErrorCode serverErrorCode)
        {
            bool  result = false;
            bool  keyFound = false;
            string reason = null;

            mLicenseKeyValidationMessage = String.Empty;
            // Defaults chosen so any early return reports a missing key and an unknown server
            // error, unless the branch overrides them.
            status = (int)ELicenseStatus.EKeyNotFound;
            serverErrorCode = QlmLicenseLib.EServerErrorCode.UnknownError;

            DateTime expiryDate;
            DateTime maintenancePlanDate;
            string features;
            int floatingSeatsInDb;
            int numLicensesInDb;

          try
          {
            QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 170, QlmEventType.Information, StringTable.GetString2(144854), mCaller, "Evaluate Product Key");

            // Both keys empty leaves nothing to validate, so it fails with License_NotProvided and
            // the warning image.
            if ((string.IsNullOrEmpty(activationKey)) && (string.IsNullOrEmpty(computerKey)))
            {
              serverErrorCode = QlmLicenseLib.EServerErrorCode.License_NotProvided;
              mStatus = StatusValue.ErrorMissingArguments;
              this.mCurrentStatusImage = this.mWarning;
              this.mLicenseKeyValidationMessage = QlmLicenseLib.Constants.MissingActivationKeyOrComputerKey;
              QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 15, QlmEventType.Error, StringTable.GetString2(144854), mCaller, String.Format(StringTable.GetString2(144111)));

              return false;
            }

            // The master row is required before anything else; without it the key is reported as
            // not found with the warning image.
            LicenseInfoDs.qryLicenseInfoRow masterRecordDbRow = GetLicenseDbInfo(qlmContext: this.mQlmContext, activationKey: activationKey);

            if (masterRecordDbRow == null)
            {
              serverErrorCode = QlmLicenseLib.EServerErrorCode.License_NotFound;
              mStatus = StatusValue.ErrorKeyNotFound;
              this.mCurrentStatusImage = this.mWarning;
              this.mLicenseKeyValidationMessage = String.Format(Constants.KeyNotFound, activationKey);
              QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 16, QlmEventType.Error, StringTable.GetString2(144854), mCaller, String.Concat(StringTable.GetString2(143544), activationKey, StringTable.GetString2(143532)));

              return false;
            }

            // License model stored in the database, used later to decide whether an over-limit
            // request belongs to a cloud license. A value that cannot be converted leaves it at
            // none.
            ELicenseModel dbLicenseModel = ELicenseModel.none;

            if (!masterRecordDbRow.IsLicenseModelNull())
            {
              try
              {
                dbLicenseModel = (ELicenseModel)Enum.ToObject(typeof(ELicenseModel), masterRecordDbRow.LicenseModel);
              }
              catch { }
            }
            // Written before the revocation check, so a revoked key still returns its license
            // details to isResult.
            WriteLicenseInfoResult(qlmContext: this.mQlmContext, b: isResult, masterRecordDbRow: masterRecordDbRow);
            // Revocation is the only branch that reports EKeyRevoked through status.
            if (masterRecordDbRow != null && masterRecordDbRow.Revoke)
            {
              serverErrorCode = QlmLicenseLib.EServerErrorCode.License_Revoked;
              mStatus = StatusValue.ErrorKeyRevoked;
              this.mCurrentStatusImage = this.mError;
              this.mLicenseKeyValidationMessage = String.Format(Constants.KeyRevoked, activationKey);
              QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 135, QlmEventType.Error, StringTable.GetString2(144854), mCaller, this.mLicenseKeyValidationMessage);
              status = (int)ELicenseStatus.EKeyRevoked;
              return false;
            }

            // GetProductInfoFromKey has already set mStatus; this branch adds the server error
            // code and rewrites the message.
            if (!this.GetProductInfoFromKey(activationKey, computerKey, computerId))
              {
                serverErrorCode = QlmLicenseLib.EServerErrorCode.License_ProductNotFound;
                this.mCurrentStatusImage = this.mError;
                this.mLicenseKeyValidationMessage = String.Format(Constants.ActivationProductNotFound);
                QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 137, QlmEventType.Error, StringTable.GetString2(144854), mCaller, this.mLicenseKeyValidationMessage);
                return false;
              }

            // allowGenericKeys is passed to every validator built in this method.
            this.mLicenseValidator = new LicenseValidator(this.mProduct, allowGenericKeys);

            // Starts true so that, without a computer key, the outcome depends only on the
            // activation-key check below.
            this.mLicenseKeyValid = true;

            // The computer-key check writes straight into mLicenseKeyValidationMessage and the
            // status output.
            if (!String.IsNullOrEmpty(computerKey))
            {
                this.mLicenseKeyValid =
                    QlmDbUtils.CheckKeys(this.mLicenseValidator, activationKey, computerKey, computerId, true, true,
                        ref keyFound,
                        ref this.mLicenseKeyValidationMessage, ref status);

                // Seat count from the computer-key license; it is replaced below when the
                // activation-key check runs.
                this.mNumberOfLicenses = this.mLicenseValidator.license.NumberOfLicenses;

                QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 110, QlmEventType.Information, StringTable.GetString2(144854), mCaller,
                  String.Format("Evaluating computer key {0} - {1} validation result {2}, reason {3}", computerKey, computerId, this.mLicenseKeyValid.ToString(), this.mLicenseKeyValidationMessage));
            }

            // Reached only with an activation key and a passing computer-key check. Every other
            // case falls to the else branch and fails.
            if (!String.IsNullOrEmpty(activationKey) && this.mLicenseKeyValid)
            {
                QlmLicenseLib.QlmLicense actLicense;
                QlmProduct actProduct;
                // With a computer key, the activation key is resolved to its own product and
                // validator, kept apart from the computer-key product held in mLicenseValidator.
                // The method fails when no product matches the activation key.
                if (!String.IsNullOrEmpty(computerKey))
                {
                    actLicense = new QlmLicenseLib.QlmLicense(false, String.Empty, String.Empty, String.Empty, false);
                    actProduct = QlmDbUtils.FindProduct(this.mQlmContext, this.mProductMgr, activationKey, computerId, actLicense);
                    if (actProduct != null)
                    {
                        mCustomProductLicenseValidator = new LicenseValidator(actProduct, allowGenericKeys);
                    }
                    else
                    {
                        QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 130, QlmEventType.Error, StringTable.GetString2(144854), mCaller,
                        String.Format(StringTable.GetString2(143407), activationKey));

                        mStatus = QlmFraudDetection.StatusValue.ErrorProductNotFound;
                        this.mCurrentStatusImage = this.mError;
                        this.mLicenseKeyValidationMessage = Constants.ActivationProductNotFound;
                        serverErrorCode = QlmLicenseLib.EServerErrorCode.License_ProductNotFound;
                        return false;
                    }
                }
                else
                {
                    QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 175, QlmEventType.Information, StringTable.GetString2(144854), mCaller,
                                                      "Computer key not supplied.");

                    // Without a computer key, the one validator serves both roles.
                    mCustomProductLicenseValidator = this.mLicenseValidator;
                }

                // The activation-key check writes into local message and status variables, so the
                // computer-key results already written take precedence. The &= makes both checks
                // required: for example, a valid computer key with an invalid activation key gives
                // false.
                string outMessage = string.Empty;
                int outStatus = (int)ELicenseStatus.EKeyNotFound;
                this.mLicenseKeyValid &=
                QlmDbUtils.CheckKeys(this.mCustomProductLicenseValidator, activationKey, string.Empty, string.Empty, true, false,
                    ref keyFound,
                 ref outMessage,
                 ref outStatus);

                // mNumberOfLicenses now reflects the activation-key license, replacing the value
                // from the computer-key check.
                this.mNumberOfLicenses = this.mCustomProductLicenseValidator.license.NumberOfLicenses;
                // When a computer key was checked, status keeps the computer-key status; only a
                // lone activation key reports its own status.
                if (String.IsNullOrEmpty(computerKey))
                {
                    status = outStatus;
                }

                QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 115, QlmEventType.Information, StringTable.GetString2(144854), mCaller,
                String.Format("Evaluating activation key {0} numLicenses {1} - message {2} and keyValidation {3} and statusValue {4}", activationKey, this.mNumberOfLicenses, this.mLicenseKeyValidationMessage, this.mLicenseKeyValid.ToString(), outStatus.ToString()));

                // The activation-key message is used when no message exists yet or when the
                // combined check failed, so a failure explanation replaces any computer-key
                // message.
                if (String.IsNullOrEmpty(this.mLicenseKeyValidationMessage) || !this.mLicenseKeyValid)
                {
                    this.mLicenseKeyValidationMessage = outMessage;
                }
            }
            else
            {
                // Reached when the activation key is empty or the computer key failed. A valid
                // computer key alone still fails here; the first log entry covers that case and
                // the second logs the computer-key failure. Status is then forced to EKeyNotFound,
                // overwriting what CheckKeys wrote.
                if (this.mLicenseKeyValid)
                {
                    QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 140, QlmEventType.Error, StringTable.GetString2(144854), mCaller,
                                                          String.Format(StringTable.GetString2(143655)));
                }
                else
                {
                    QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 141, QlmEventType.Error, StringTable.GetString2(144854), mCaller,
                                                          this.mLicenseKeyValidationMessage);
                }

                this.mLicenseKeyValid = false;
                this.mStatus = QlmFraudDetection.StatusValue.ErrorLicenseKeyInvalid;
                this.mCurrentStatusImage = mError;
                status = (int)ELicenseStatus.EKeyNotFound;
                serverErrorCode = QlmLicenseLib.EServerErrorCode.License_NotValid;
                return false;
            }

            QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 55, QlmEventType.Information, StringTable.GetString2(144854), mCaller,
                String.Format(StringTable.GetString2(151319), activationKey, computerKey, computerId,
                    this.mLicenseValidator.license.NumberOfLicenses.ToString(),
                    this.mLicenseKeyValidationMessage, this.mLicenseKeyValid.ToString()));

            // Only the activation-key check can fail at this point, since a computer-key failure
            // has already returned above.
            if (!this.mLicenseKeyValid)
            {
                this.mCurrentStatusImage = mError;
                QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 20, QlmEventType.Error, StringTable.GetString2(144854), mCaller,
                    String.Format(StringTable.GetString2(150673), activationKey, computerKey, computerId,
                        this.mLicenseValidator.license.NumberOfLicenses.ToString(),
                        this.mLicenseKeyValidationMessage, this.mLicenseKeyValid.ToString()));
                return false;
            }

            // Provisional success. The seat, activation, mismatch and expiry checks below can
            // still set result to false.
            this.mCurrentStatusImage = mSuccess;
            result = true;

            // Default message only when neither check produced one; a count of 0 or 1 uses the
            // singular form.
            if (this.mLicenseKeyValidationMessage.Length == 0)
            {
                if (this.NumberOfLicenses <= 1)
                    this.mLicenseKeyValidationMessage = String.Format(Constants.LicenseValidForComputer, this.NumberOfLicenses, this.ProductName);
                else
                    this.mLicenseKeyValidationMessage = String.Format(Constants.LicenseValidForComputers, this.NumberOfLicenses, this.ProductName);
            }

            // Demo licenses replace the message: a positive duration gives the remaining trial
            // days, otherwise the license's expiry date is shown.
            if (this.IsDemoLicense)
            {
                this.mCurrentStatusImage = mSuccess;
                if (this.DemoDuration > 0)
                    this.mLicenseKeyValidationMessage = String.Format(Constants.TrialDaysRemaining, this.DemoDuration, this.ProductName);
                else
                    this.mLicenseKeyValidationMessage = String.Format(Constants.SubscriptionExpiryDate, this.DemoExpiryDate.ToShortDateString(), this.ProductName);
            }

            SetProductInfo(this.mProduct, qlmVersion);

            // Generic and trial licenses skip all seat and computer matching, so result stays true
            // from here.
            if (this.mLicenseValidator.license.LicenseType == ELicenseType.PermanentGeneric ||
                this.mLicenseValidator.license.LicenseType == ELicenseType.Trial)
            {
              QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 180,
                QlmEventType.Information, StringTable.GetString2(144854), mCaller,
                String.Format("Don't match computer keys to generic keys, license type '{0}'",
                  this.mLicenseValidator.license.LicenseType));
            }
            else
            {
              // The -1 values stay in place when ComputerExists cannot read the license row.
              // Installed copies are never negative, so numberOfLicenses = -1 makes the over-limit
              // test below true (for example, 0 copies > -1), and an unreadable seat count is
              // treated as exhausted.
              bool computerFound = false;
              Int32 userID = -1;
              int availableLicenses = -1;
              int numberOfLicenses = -1;
              bool computerKeyMismatch = false;

              // ComputerExists fills the registered computers, user ID and seat counts by
              // reference, and may rewrite activationKey. A false result (unknown key, no
              // connection or a lookup error) is handled in the final else.
              if (ComputerExists(ref activationKey, computerKey, ref this.mRegisteredComputersDataSet, ref userID, ref availableLicenses, ref numberOfLicenses))
              {
                this.mNumCopiesInstalled = RetrieveComputerKeys(this.mRegisteredComputersDataSet);

                // A specific computer can be checked only when both an ID and a computer key are
                // given; otherwise the computer counts as found and only the seat count is
                // enforced.
                if (!String.IsNullOrEmpty(computerId) && !String.IsNullOrEmpty(computerKey))
                {
                  computerFound = ComputerActivated(ref activationKey, computerId, computerKey, false, requireComputerKeyMatch, out computerKeyMismatch);
                }
                else
                {
                  computerFound = true;
                }

                if (!computerFound)
                {
                  QlmDbUtils.LogEvent(mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 30, QlmEventType.Information, StringTable.GetString2(144854), mCaller,
                    String.Format(StringTable.GetString2(150960), computerId, activationKey, computerKey, this.mNumCopiesInstalled, numberOfLicenses));

                  // Auto-activation needs ForceActivation, an activation key, a free seat and the
                  // caller's autoActivate flag: for example, 2 copies with 3 licenses activates,
                  // while 3 with 3 does not. StoreComputerKey refreshes the counts by reference,
                  // and ComputerActivated is then asked again to confirm the registration in the
                  // database.
                  if (this.mForceActivation && !String.IsNullOrEmpty(activationKey) && this.mNumCopiesInstalled < numberOfLicenses && autoActivate)
                  {
                    StoreComputerKey(ref activationKey, computerKey, computerId, computerName, qlmVersion, computerType, ref userID, ref availableLicenses, ref numberOfLicenses);
                    computerFound = ComputerActivated(ref activationKey, computerId, computerKey, false, requireComputerKeyMatch, out computerKeyMismatch);
                  }

                  if (!computerFound)
                  {
                    QlmDbUtils.LogEvent(mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 40, QlmEventType.Warning, StringTable.GetString2(144854), mCaller,
                      String.Format(StringTable.GetString2(150132), computerId, activationKey, computerKey, this.mNumCopiesInstalled, numberOfLicenses));

                    // The refused computer is appended as a placeholder row and counted, so the
                    // over-limit test below includes it. With 3 licenses and 3 copies the count
                    // becomes 4 > 3, and the request is handled as exceeding the license.
                    if (this.mRegisteredComputersDataSet != null && this.mRegisteredComputersDataSet.Tables.Count > 0)
                    {
                      DataTable t = this.mRegisteredComputersDataSet.Tables[0];
                      DataRow newRow = t.NewRow();
                      newRow[StringTable.GetString2(150512)] = String.Concat(computerId, StringTable.GetString2(150507));
                      t.Rows.Add(newRow);

                      this.mNumCopiesInstalled++;
                    }

                    result = false;
                  }
                  else
                  {
                    QlmDbUtils.LogEvent(mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 45, QlmEventType.Information, StringTable.GetString2(144854), mCaller,
                      String.Format(StringTable.GetString2(150479), computerId, activationKey, computerKey, this.mNumCopiesInstalled, numberOfLicenses));
                  }
                }

                // The over-limit branch comes first, so it wins over not-found and key mismatch. A
                // negative availableLicenses triggers it even when the copies are within
                // numberOfLicenses.
                if (this.mNumCopiesInstalled > numberOfLicenses || availableLicenses < 0)
                {
                  QlmDbUtils.LogEvent(mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 46, QlmEventType.Error, StringTable.GetString2(144854), mCaller,
                    String.Format(StringTable.GetString2(148130), computerId, activationKey, computerKey, this.mNumCopiesInstalled, numberOfLicenses));

                  // The refusal is stored as an illegal computer, with mCaller recorded as the
                  // user address.
                  reason = String.Format(Constants.NoMoreActivationsReason, numberOfLicenses, this.mNumCopiesInstalled);
                  FraudDetectionHelper(userID, activationKey, computerKey, computerId, computerName, qlmVersion, mCaller, reason, computerType, clientVersion);
                  this.mCurrentStatusImage = mError;
                  result = false;

                  // The error code for the client is chosen in order. A cloud license (by database
                  // model or by computer key) gets NoMoreActivations; otherwise the first server
                  // property, when set, gives Illegal, and a product with no website gives
                  // Illegal. After that, the second server property (true by default) gives
                  // NoMoreActivations, and anything else gives Illegal.
                  if (QlmLicense.IsLicenseModelCloudLicense(dbLicenseModel) || QlmLicense.IsLicenseKeyCloudLicense(computerKey))
                  {
                    serverErrorCode = QlmLicenseLib.EServerErrorCode.License_NoMoreActivations;

                    QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 215,
                      QlmEventType.Information, StringTable.GetString2(144854), mCaller,
                      $"{StringTable.GetString2(147998)}{serverErrorCode}");
                  }
                  else if (mSpMgr.GetServerProperty(String.Empty, StringTable.GetString2(148441), StringTable.GetString2(148279), false))
                  {
                    serverErrorCode = QlmLicenseLib.EServerErrorCode.License_Illegal;

                    QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 220,
                      QlmEventType.Information, StringTable.GetString2(144854), mCaller,
                      $"{StringTable.GetString2(147686)}{serverErrorCode}");
                  }
                  else if (String.IsNullOrEmpty(this.mProduct.Website))
                  {
                    serverErrorCode = QlmLicenseLib.EServerErrorCode.License_Illegal;

                    QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 225,
                      QlmEventType.Information, StringTable.GetString2(144854), mCaller,
                      $"{StringTable.GetString2(147504)}{serverErrorCode}");
                  }
                  else if (mSpMgr.GetServerProperty(String.Empty, StringTable.GetString2(148441), StringTable.GetString2(147908), true))
                  {
                    serverErrorCode = QlmLicenseLib.EServerErrorCode.License_NoMoreActivations;

                    QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 230,
                      QlmEventType.Information, StringTable.GetString2(144854), mCaller,
                      $"{StringTable.GetString2(147848)}{serverErrorCode}");
                  }
                  else
                  {
                    serverErrorCode = QlmLicenseLib.EServerErrorCode.License_Illegal;

                    QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 235,
                      QlmEventType.Information, StringTable.GetString2(144854), mCaller,
                      $"{StringTable.GetString2(147725)}{serverErrorCode}");
                  }

                  // The message reports licensed seats against copies counted, using the singular
                  // form for 0 or 1 seats.
                  if (numberOfLicenses <= 1)
                    this.mLicenseKeyValidationMessage = String.Format(Constants.NumberOfMoreActivation, numberOfLicenses, this.mProduct.Name, this.mNumCopiesInstalled);
                  else
                    this.mLicenseKeyValidationMessage = String.Format(Constants.NumberOfMoreActivations,
                      numberOfLicenses, this.mProduct.Name, this.mNumCopiesInstalled);
                }
                else if (!computerFound)
                {
                  // Seats remain, but this computer is not activated and was not auto-activated,
                  // so the attempt is recorded and refused with License_NotActivatedOnServer.
                  QlmDbUtils.LogEvent(mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 47, QlmEventType.Error, StringTable.GetString2(144854), mCaller,
                    String.Format(StringTable.GetString2(155265), computerId, activationKey, computerKey, this.mNumCopiesInstalled, numberOfLicenses));

                  FraudDetectionHelper(userID, activationKey, computerKey, computerId, computerName, qlmVersion, mCaller, Constants.ComputerNotActivatedReason, computerType, clientVersion);
                  serverErrorCode = QlmLicenseLib.EServerErrorCode.License_NotActivatedOnServer;
                  this.mCurrentStatusImage = mError;
                  this.mLicenseKeyValidationMessage = Constants.KeyComputerNotActivated;
                  result = false;
                }
                else if (computerKeyMismatch)
                {
                  // The computer ID is registered, but under a different computer key; this is
                  // only detected when requireComputerKeyMatch is true.
                  QlmDbUtils.LogEvent(mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 150, QlmEventType.Error, StringTable.GetString2(144854), mCaller,
                    String.Format(StringTable.GetString2(155625), computerId, activationKey, computerKey, this.mNumCopiesInstalled, numberOfLicenses));

                  FraudDetectionHelper(userID, activationKey, computerKey, computerId, computerName, qlmVersion, mCaller, Constants.ComputerNotActivatedReason, computerType, clientVersion);
                  serverErrorCode = QlmLicenseLib.EServerErrorCode.License_ComputerKeyMismatch;
                  this.mCurrentStatusImage = mError;
                  this.mLicenseKeyValidationMessage = Constants.KeyComputerActivationMismatchForce;
                  result = false;
                }
                else
                {
                  // Success path. The message uses numberOfLicenses from the database row read by
                  // ComputerExists, not mNumberOfLicenses.
                  if (numberOfLicenses <= 1)
                    this.mLicenseKeyValidationMessage = String.Format(Constants.LicenseValidForComputer, numberOfLicenses, this.ProductName);
                  else
                    this.mLicenseKeyValidationMessage = String.Format(Constants.LicenseValidForComputers, numberOfLicenses, this.ProductName);

                  // Reads the license-keys row for the expiry, maintenance, features and seat
                  // values; missing values come back as MinValue, empty or -1.
                  LicenseKeysDs.LicenseKeysRow licenseRow = GetLicenseInfoFromDb(activationKey, out expiryDate, out maintenancePlanDate, out features, out floatingSeatsInDb, out numLicensesInDb);

                  // isResult receives the license model name and the maintenance date only when
                  // the row exists.
                  if (licenseRow != null && isResult != null)
                  {
                    if (!licenseRow.IsLicenseModelNull())
                    {
                      ELicenseModel licenseModel = (ELicenseModel)(int)licenseRow.LicenseModel;
                      isResult.WriteUniqueResult(StringTable.GetString2(153938), licenseModel.ToString());
                    }

                    if (!licenseRow.IsMaintenanceRenewalDateNull())
                    {
                      // The maintenance date is sent as a date only, unlike the date-and-time form
                      // used by WriteLicenseInfoResult.
                      isResult.WriteUniqueResult(StringTable.GetString2(153883), licenseRow.MaintenanceRenewalDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                    }
                  }

                  // A value of -1 (missing) leaves the validator's seat count in place.
                  if (numLicensesInDb > 0)
                  {
                    this.mNumberOfLicenses = numLicensesInDb;
                  }

                  // MinValue means no subscription expiry is recorded, so the expiry text and the
                  // expiry check are skipped.
                  if (expiryDate > DateTime.MinValue)
                  {
                    this.mLicenseKeyValidationMessage = String.Concat(this.mLicenseKeyValidationMessage, StringTable.GetString2(151661), String.Format(Constants.SubscriptionExpiryDate, expiryDate.ToShortDateString()));

                    // The database expiry is sent to the client when it differs from the date in
                    // the key by a day or more in either direction. For example, a key ending two
                    // days before the database date gives 48 hours, so the database date is
                    // written.
                    TimeSpan ts = expiryDate - this.mLicenseValidator.license.ExpiryDate;

                    if (Math.Abs(ts.TotalHours) >= 24.0 && isResult != null)
                    {
                      isResult.WriteUniqueResultEx(StringTable.GetString2(151663), expiryDate.ToString("yyyy-MM-dd"));
                    }

                    // Check if we have expired
                    if (expiryDate < DateTime.Now.AddSeconds(-1))
                    {
                      serverErrorCode = QlmLicenseLib.EServerErrorCode.License_Expired;
                      this.mLicenseKeyValidationMessage = String.Format(Constants.KeyExpired, expiryDate.ToShortDateString());
                      result = false;
                      this.mLicenseKeyValid = false;
                      this.mStatus = StatusValue.ErrorLicenseExpired;
                      this.mCurrentStatusImage = this.mError;
                      status = (int)ELicenseStatus.EKeyExpired;
                    }
                  }

                  QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 48, QlmEventType.Information, StringTable.GetString2(144854), mCaller,
                      String.Format(StringTable.GetString2(151645), expiryDate.ToString("dd/MM/yyyy"),
                        this.mLicenseValidator.license.ExpiryDate.ToString("dd/MM/yyyy"), this.mNumberOfLicenses));

                  // Maintenance text is appended only when the license has not just been found
                  // expired.
                  if (maintenancePlanDate != DateTime.MinValue && serverErrorCode != QlmLicenseLib.EServerErrorCode.License_Expired)
                  {
                    this.mLicenseKeyValidationMessage = String.Concat(this.mLicenseKeyValidationMessage, StringTable.GetString2(151661), String.Format(Constants.MaintenancePlanExpiryDate, maintenancePlanDate.ToShortDateString()));
                  }

                  // Feature strings are compared exactly. When they differ, the database value
                  // goes to isResult, and an empty value is sent as "none".
                  string licenseFeatures = this.mLicenseValidator.license.GetFeaturesAsString();
                  if (licenseFeatures != features && isResult != null)
                  {
                    if (String.IsNullOrEmpty(features))
                    {
                      features = "none";
                    }
                    isResult.WriteUniqueResultEx(StringTable.GetString2(151858), features);
                  }

                  QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 49, QlmEventType.Information, StringTable.GetString2(144854), mCaller,
                      String.Format(StringTable.GetString2(158916), features, licenseFeatures));

                  // Compares the seats in the key with the floating seats in the database,
                  // treating 1 in the key and 0 in the database as equal. For example, a key with
                  // 5 and a database with 3 writes "3"; a missing database value is written as
                  // "-1".
                  int licenseSeats = this.mLicenseValidator.license.NumberOfLicenses;
                  if (licenseSeats != floatingSeatsInDb)
                  {
                    if (!(licenseSeats == 1 && floatingSeatsInDb == 0) && isResult != null)
                    {
                      isResult.WriteUniqueResultEx(StringTable.GetString2(158833), floatingSeatsInDb.ToString());
                    }
                  }

                  QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 51, QlmEventType.Information, StringTable.GetString2(144854), mCaller,
                      String.Format(StringTable.GetString2(158790), floatingSeatsInDb, licenseSeats));
                }
              }
              else
              {
                // No license was found for the key, so the attempt is recorded and refused as not
                // activated on the server.
                FraudDetectionHelper(userID, activationKey, computerKey, computerId, computerName, qlmVersion, mCaller, Constants.ComputerNotActivatedReason, computerType, clientVersion);

                this.mCurrentStatusImage = mError;
                serverErrorCode = QlmLicenseLib.EServerErrorCode.License_NotActivatedOnServer;
                result = false;
                this.mLicenseKeyValidationMessage = Constants.KeyComputerNotActivated;
              }
            }
          }
          catch (Exception ex)
          {
            // Any exception refuses the request with the exception's message; serverErrorCode and
            // status keep whatever values they had reached.
            mCurrentStatusImage = mError;
            mLicenseKeyValidationMessage = ex.Message;
            result = false;
            QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(144868), mLoggingLevel, 50, QlmEventType.Error, StringTable.GetString2(144854), mCaller,
              String.Format(StringTable.GetString2(159211), ex.Message, activationKey, computerKey));
          }

            return result;
        }

        private void WriteLicenseInfoResult(QlmContext qlmContext, Qlmsvc.IsResult b, LicenseInfoDs.qryLicenseInfoRow masterRecordDbRow)
        {
          // Copies each non-null column of the master row into b under fixed names, skipping null
          // columns rather than writing them empty. Booleans are lowercased and dates use
          // invariant yyyy-MM-dd formats. An exception stops the copying but keeps the fields
          // already written.
          try
          {
            if (masterRecordDbRow != null && b != null)
            {
              if (!masterRecordDbRow.IsCompanyNull())
              {
                b.WriteUniqueResultEx("userCompany", masterRecordDbRow.Company);
              }
              if (!masterRecordDbRow.IsOrganizationNameNull())
              {
                b.WriteUniqueResultEx("userOrganizationName", masterRecordDbRow.OrganizationName);
              }

              if (!masterRecordDbRow.IsFullNameNull())
              {
                b.WriteUniqueResultEx("userFullName", masterRecordDbRow.FullName);
              }

              if (!masterRecordDbRow.IsEmailNull())
              {
                b.WriteUniqueResultEx("userEmail", masterRecordDbRow.Email);
              }

              if (!masterRecordDbRow.IsProductIDNull())
              {
                b.WriteUniqueResultEx("productID", masterRecordDbRow.ProductID.ToString());
              }

              if (!masterRecordDbRow.IsProductNameNull())
              {
                b.WriteUniqueResultEx("productName", masterRecordDbRow.ProductName);
              }

              if (!masterRecordDbRow.IsMajorVersionNull())
              {
                b.WriteUniqueResultEx("majorVersion", masterRecordDbRow.MajorVersion);
              }

              if (!masterRecordDbRow.IsMinorVersionNull())
              {
                b.WriteUniqueResultEx("minorVersion", masterRecordDbRow.MinorVersion);
              }

              if (!masterRecordDbRow.IsFeaturesNull())
              {
                b.WriteUniqueResultEx("features", masterRecordDbRow.Features);
              }

              if (!masterRecordDbRow.IsSubscriptionDurationNull())
              {
                b.WriteUniqueResultEx("duration", masterRecordDbRow.SubscriptionDuration.ToString());
              }

              if (!masterRecordDbRow.IsFloatingSeatsNull())
              {
                b.WriteUniqueResultEx("floatingSeats", masterRecordDbRow.FloatingSeats.ToString());
              }

              if (!masterRecordDbRow.IsNumLicensesNull())
              {
                b.WriteUniqueResultEx("numLicenses", masterRecordDbRow.NumLicenses.ToString());
              }

              if (!masterRecordDbRow.IsAvailableLicensesNull())
              {
                b.WriteUniqueResultEx("availableLicenses", masterRecordDbRow.AvailableLicenses.ToString());
              }

              if (!masterRecordDbRow.IsActivationKeyNull())
              {
                b.WriteUniqueResultEx("avkey", masterRecordDbRow.ActivationKey);
              }

              if (!masterRecordDbRow.IsUserData1Null())
              {
                b.WriteUniqueResultEx("userData", masterRecordDbRow.UserData1);
              }

              if (!masterRecordDbRow.IsPropertiesNull())
              {
                b.WriteUniqueResultEx("productProperties", masterRecordDbRow.Properties);
              }

              if (!masterRecordDbRow.IsOrderIDNull())
              {
                b.WriteUniqueResultEx("orderID", masterRecordDbRow.OrderID);
              }

              if (!masterRecordDbRow.IsOrderStatusNull())
              {
                b.WriteUniqueResultEx("orderStatus", masterRecordDbRow.OrderStatus.ToString());
              }

              if (!masterRecordDbRow.IsCommentNull())
              {
                b.WriteUniqueResultEx("comment", masterRecordDbRow.Comment);
              }

              if (!masterRecordDbRow.IsGenericLicenseNull())
              {
                // Boolean.ToString gives "True" or "False"; lowercasing sends "true" or "false".
                b.WriteUniqueResultEx("genericLicense", masterRecordDbRow.GenericLicense.ToString().ToLower());
              }

              if (!masterRecordDbRow.IsDisabledNull())
              {
                b.WriteUniqueResultEx("disabled", masterRecordDbRow.Disabled.ToString().ToLower());
              }

              if (!masterRecordDbRow.IsLegacyKeyNull())
              {
                b.WriteUniqueResultEx("legacyKey", masterRecordDbRow.LegacyKey);
              }

              if (!masterRecordDbRow.IsAffiliateIDNull())
              {
                b.WriteUniqueResultEx("affiliateID", masterRecordDbRow.AffiliateID);
              }

              if (!masterRecordDbRow.IsReceiptIDNull())
              {
                b.WriteUniqueResultEx("receiptID", masterRecordDbRow.ReceiptID);
              }

              if (!masterRecordDbRow.IsMaintenanceRenewalDateNull())
              {
                // The maintenance renewal date includes seconds; the other dates stop at minutes.
                b.WriteUniqueResultEx("maintenanceRenewalDate", masterRecordDbRow.MaintenanceRenewalDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
              }

              if (!masterRecordDbRow.IsSubscriptionExpiryDateNull())
              {
                b.WriteUniqueResultEx("expiryDate", masterRecordDbRow.SubscriptionExpiryDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
              }

              if (!masterRecordDbRow.IsActivationDateNull())
              {
                b.WriteUniqueResultEx("activationDate", masterRecordDbRow.ActivationDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
              }

              if (!masterRecordDbRow.IsReleaseDateNull())
              {
                b.WriteUniqueResultEx("releaseDate", masterRecordDbRow.ReleaseDate.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
              }

              if (!masterRecordDbRow.IsLicenseModelNull())
              {
                b.WriteUniqueResultEx("licenseModel", masterRecordDbRow.LicenseModel.ToString());
              }
            }
          }
          catch (Exception ex)
          {
            QlmDbUtils.LogEvent(qlmContext, mComponent, mLoggingLevel, 145,
              QlmEventType.Error, "WriteLicenseInfoResult", string.Empty, ex.Message);
          }
        }

        private LicenseKeysDs.LicenseKeysRow GetLicenseInfoFromDb(string activationKey, out DateTime expiryDate, out DateTime maintenancePlanDate, out string features, out int floatingSeatsInDb, out int numLicensesInDb)
        {
            // Defaults mark missing values: MinValue dates, empty features and -1 counts. The
            // method returns the first row for the key, or null, and returns the row even when
            // some fields could not be read.
            expiryDate = DateTime.MinValue;
            maintenancePlanDate = DateTime.MinValue;
            features = string.Empty;
            floatingSeatsInDb = -1;
            numLicensesInDb = -1;
            LicenseKeysDs.LicenseKeysRow row = null;
            try
            {
                LicenseKeysTableAdapter ta = new QlmSvcLib.LicenseKeysDsTableAdapters.LicenseKeysTableAdapter();
                ta.Connection.ConnectionString = this.mQlmContext.ConnectionString;
                LicenseKeysDs.LicenseKeysDataTable tbl = null;

                tbl = ta.GetDataByActivationKey(activationKey);

                if (tbl != null && tbl.Rows.Count > 0)
                {
                    row = (LicenseKeysDs.LicenseKeysRow)tbl.Rows[0];

                    // Retrieve the subscription expiry date
                    try
                    {
                        // The expiry date is read only when the duration column has a value; a
                        // failing read leaves MinValue.
                        if (!row.IsSubscriptionDurationNull())
                        {
                            expiryDate = row.SubscriptionExpiryDate;
                        }
                    }
                    catch { }

                    // Retrieve the maintenance expiry date
                    if (!row.IsMaintenanceRenewalDateNull())
                    {
                        maintenancePlanDate = row.MaintenanceRenewalDate;
                    }

                    if (!row.IsFeaturesNull())
                    {
                        features = row.Features;
                    }

                    if (!row.IsFloatingSeatsNull())
                    {
                        floatingSeatsInDb = row.FloatingSeats;
                    }
                    if (!row.IsNumLicensesNull())
                    {
                        numLicensesInDb = row.NumLicenses;
                    }
                }
            }
            catch (Exception ex)
            {
                // The row may already be assigned when the exception occurs, and it is still
                // returned.
                QlmDbUtils.LogEvent(this.mQlmContext, mComponent, mLoggingLevel, 145, QlmEventType.Error, "FraudDetection.GetLicenseInfoFromDb", mCaller, String.Format("Exception getting expiry dates for the license {0}. Error: {1}", activationKey, ex.Message));
            }
            return row;
        }

        private void SetProductInfo(QlmProduct p, string qlmVersion)
        {
            string logMsgProductInfo = String.Empty;

            if (!String.IsNullOrEmpty(qlmVersion))
            {
                logMsgProductInfo = String.Format("QLM version {0}", qlmVersion);
            }
            if (!String.IsNullOrEmpty(QlmDbUtils.GetProductString(p)))
            {
                logMsgProductInfo = String.Concat(logMsgProductInfo, String.Format("  Product Id {0}", QlmDbUtils.GetProductString(p)));
            }
        }

        // Records the validation in the history, looking up the activation key first when it is missing
        private void FraudDetectionHelper(int userID,
                                              string activationKey,
                                              string computerKey,
                                              string computerId,
                                              string computerName,
                                              string qlmVersion,
                                              string userAddress,
                                              string reason,
                                              QlmLicenseLib.EComputerType computerType,
                                              string clientVersion)
        {
          // With no activation key, ComputerActivated searches the history by computer ID and
          // fills activationKey by reference from a fallback match, so the illegal-computer record
          // carries that key. The mismatch result is ignored, and the record is stamped with local
          // time.
          bool computerKeyMismatch = false;
          if (string.IsNullOrEmpty(activationKey))
          {
            ComputerActivated(ref activationKey, computerId, computerKey, true, true, out computerKeyMismatch);
          }
          QlmDbUtils.InsertIllegalComputer(mQlmContext, userID, activationKey, computerKey, computerId, computerName, DateTime.Now,
            qlmVersion, userAddress, reason, computerType, clientVersion);
        }

        private bool UsesAlternateProvider()
        {
            // True when the connection string contains either of two string-table markers, which
            // makes ComputerActivated use a different computer-ID condition. The search is
            // case-sensitive.
            if (mDbConnection.ConnectionString.IndexOf(StringTable.GetString2(160424), 0) != -1 ||
                mDbConnection.ConnectionString.IndexOf(StringTable.GetString2(160389), 0) != -1)
            {
                return true;
            }

            return false;
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: "a'b"
            // becomes "a''b". Null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        // This should answer the question is computer at all activated on server
        private bool ComputerActivated(ref string activationKey, string computerId, string computerKey, bool searchHistory, bool requireComputerKeyMatch, out bool computerKeyMismatch)
        {
            // Answers whether a computer ID is registered, optionally for a given activation key.
            // It builds a where clause from the key and the ID, queries a primary source (the
            // history variant when searchHistory is set), then queries a fallback when that finds
            // no rows. Only a fallback match can fill an empty activationKey by reference. With
            // requireComputerKeyMatch, the computer key on the first row is compared
            // case-sensitively with the supplied one, and a mismatch still returns true.
            string spName = null;
            string fallbackSpName = null;
            bool result = false;

            computerKeyMismatch = false;

            try
            {
                // Without a computer ID there is nothing to match, so it returns false before any
                // query.
                if (string.IsNullOrEmpty(computerId))
                {
                    return false;
                }

                if (mDbConnection == null)
                {
                    return false;
                }

                string whereClause = string.Empty;

                if (!string.IsNullOrEmpty(activationKey))
                {
                    // The activation-key condition comes first, so the joining text below is
                    // needed only when it is present.
                    whereClause = String.Concat(whereClause, String.Format(StringTable.GetString2(160353), EscapeSqlValue(activationKey)));
                }

                if (!string.IsNullOrEmpty(computerId))
                {
                    if (whereClause.Length > 0)
                    {
                        whereClause = String.Concat(whereClause, StringTable.GetString2(232233));
                    }

                    if (UsesAlternateProvider())
                    {
                        whereClause = String.Concat(whereClause, String.Format(StringTable.GetString2(232227), EscapeSqlValue(computerId)));
                    }
                    else
                    {
                        whereClause = String.Concat(whereClause, String.Format(StringTable.GetString2(231644), EscapeSqlValue(computerId)));
                    }
                }
                // The prefix is added after both conditions so that it precedes the whole clause.
                whereClause = String.Concat(StringTable.GetString2(230208), whereClause);

                spName = StringTable.GetString2(230193);
                fallbackSpName = StringTable.GetString2(230189);
                if (searchHistory)
                {
                    spName = StringTable.GetString2(230171);
                }

                // Any returned row counts as a match, as ValidResult only checks the row count.
                DataSet ds = QlmDbUtils.GetDataSet(mQlmContext, mDbConnection, spName, whereClause);
                result = ValidResult(ds);
                QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(229608), mLoggingLevel, 75, QlmEventType.Verbose, StringTable.GetString2(229594), mCaller,
                    String.Format(StringTable.GetString2(235071), spName, whereClause, result.ToString(), mDbConnection.Database));

                // The fallback source is tried with the same where clause.
                if (!result)
                {
                    ds = QlmDbUtils.GetDataSet(mQlmContext, mDbConnection, fallbackSpName, whereClause);
                    result = ValidResult(ds);
                    QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(229608), mLoggingLevel, 80, QlmEventType.Verbose, StringTable.GetString2(229594), mCaller,
                        String.Format(StringTable.GetString2(235071), fallbackSpName, whereClause, result.ToString(), mDbConnection.Database));

                    if (result)
                    {
                        DataRow row = ds.Tables[0].Rows[0];
                        // An activation key supplied by the caller is never replaced; only an
                        // empty one is filled from the row.
                        if (String.IsNullOrEmpty(activationKey))
                        {
                            activationKey = row[StringTable.GetString2(235448)].ToString();
                        }

                        if (requireComputerKeyMatch)
                        {
                            string computerKeyOutput = row[StringTable.GetString2(235446)].ToString();
                            computerKeyMismatch = String.Compare(computerKey, computerKeyOutput) != 0;
                            QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(229608), mLoggingLevel, 165, QlmEventType.Information, StringTable.GetString2(229594), mCaller,
                                String.Format(StringTable.GetString2(235368), computerKey, computerKeyOutput, computerKeyMismatch));
                        }
                    }
                }
                else if (requireComputerKeyMatch)
                {
                    // Only the first matching row's computer key is compared, even if several rows
                    // match.
                    string computerKeyOutput = ds.Tables[0].Rows[0][StringTable.GetString2(235446)].ToString();
                    computerKeyMismatch = String.Compare(computerKey, computerKeyOutput) != 0;
                    QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(229608), mLoggingLevel, 160, QlmEventType.Information, StringTable.GetString2(229594), mCaller,
                        String.Format(StringTable.GetString2(235368), computerKey, computerKeyOutput, computerKeyMismatch));
                }
            }
            catch (Exception ex)
            {
                QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(229608), mLoggingLevel, 155, QlmEventType.Error, StringTable.GetString2(229594), mCaller,
                    String.Format(StringTable.GetString2(234963), activationKey, computerId, ex.Message));
            }

            return result;
        }

        // Returns the number of computer keys retrieved
        // see ComputerExists
        private int RetrieveComputerKeys(DataSet ds)
        {
          // Counts rows of the first table whose computer-key column is non-empty; DBNull becomes
          // "" and is not counted. A null dataset or an empty table gives 0, and an exception
          // returns the count reached so far.
          int numKeys = 0;

          try
          {
            if ((ds == null) || (ds.Tables.Count == 0) || (ds.Tables[0].Rows.Count == 0))
            {
              return 0;
            }

            DataTable computerSessionstable = ds.Tables[0];

            foreach (DataRow ComputerSession in computerSessionstable.Rows)
            {
              if (!String.IsNullOrEmpty(ComputerSession[StringTable.GetString2(234441)].ToString()))
              {
                numKeys++;
              }
            }
          }
          catch (Exception ex)
          {
            QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(234409), mLoggingLevel, 95, QlmEventType.Error, StringTable.GetString2(240787), mCaller, String.Format("Error retrieving computer keys. Error message {0}", ex.Message));
          }

          return numKeys;
        }

        private bool ComputerExists(ref string activationKey, string computerKey, ref DataSet ds,
                                    ref Int32 userID,
                                    ref int availableLicenses,
                                    ref int numberOfLicenses)
        {
          // Finds the license for an activation key or, failing that, for a computer key, and
          // returns whether it was found. With an activation key, if the registered-computers
          // source has rows, ds keeps them and a second query supplies userID and seat counts; if
          // not, the second query alone supplies them and ds becomes that license row. With only a
          // computer key, it takes the activation key from the matching row, updates the caller's
          // key and repeats the search with it.
          string spName = null;
          bool keyFound = false;

          try
            {
                if (mDbConnection == null)
                {
                    return false;
                }

                if (string.IsNullOrEmpty(activationKey) && string.IsNullOrEmpty(computerKey))
                {
                    return false;
                }

                if (!string.IsNullOrEmpty(activationKey))
                {
                    string whereClause = String.Format(StringTable.GetString2(240675), EscapeSqlValue(activationKey));
                    whereClause = String.Concat(whereClause, StringTable.GetString2(241141));
                    whereClause = String.Concat(StringTable.GetString2(241149), whereClause);
                    spName = StringTable.GetString2(240655);
                    // The same where clause is reused for the second source when this one returns
                    // nothing.
                    ds = QlmDbUtils.GetDataSet(mQlmContext, mDbConnection, spName, whereClause);

                    if (!ValidResult(ds))
                    {
                        spName = StringTable.GetString2(241072);
                        ds = QlmDbUtils.GetDataSet(mQlmContext, mDbConnection, spName, whereClause);
                        if (ValidResult(ds))
                        {
                            keyFound = true;
                            try
                            {
                                DataRow row = ds.Tables[0].Rows[0];
                                // These casts expect integer columns. A failure is swallowed and
                                // leaves the caller's earlier values, which are -1 from
                                // ValidateLicense.
                                userID = (int)row[StringTable.GetString2(238986)];
                                availableLicenses = (int)row[StringTable.GetString2(239020)];
                                numberOfLicenses = (int)row[StringTable.GetString2(239006)];

                                // When the license row has no value in this column, ds becomes
                                // null, so no registered computers are counted and the caller's
                                // copy count becomes 0.
                                if (row.IsNull(StringTable.GetString2(238977)))
                                {
                                    ds = null;
                                }
                                else if (String.IsNullOrEmpty(row[StringTable.GetString2(238977)].ToString()))
                                {
                                    ds = null;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        // Rows exist, so the key counts as known even if the follow-up query for
                        // the counts fails.
                        keyFound = true;
                        DataSet licenseDs = QlmDbUtils.GetDataSet(mQlmContext, mDbConnection, StringTable.GetString2(241072), whereClause);
                        if (ValidResult(licenseDs))
                        {
                            try
                            {
                                DataRow row = licenseDs.Tables[0].Rows[0];
                                userID = (int)row[StringTable.GetString2(238986)];
                                availableLicenses = (int)row[StringTable.GetString2(239020)];
                                numberOfLicenses = (int)row[StringTable.GetString2(239006)];
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(computerKey))
                {
                    string whereClause = String.Format(StringTable.GetString2(238966), EscapeSqlValue(computerKey));
                    whereClause = String.Concat(whereClause, StringTable.GetString2(241141));
                    whereClause = String.Concat(StringTable.GetString2(241149), whereClause);
                    spName = StringTable.GetString2(240655);
                    ds = QlmDbUtils.GetDataSet(mQlmContext, mDbConnection, spName, whereClause);

                    if (!ValidResult(ds))
                    {
                        spName = StringTable.GetString2(241072);
                        ds = QlmDbUtils.GetDataSet(mQlmContext, mDbConnection, spName, whereClause);
                    }

                    if (ValidResult(ds))
                    {
                        try
                        {
                            // The repeat call enters the activation-key branch because the key is
                            // now non-empty, so it goes at most one level deep; the recovered key
                            // flows back to the caller through ref.
                            activationKey = ds.Tables[0].Rows[0][StringTable.GetString2(245518)].ToString();
                            if (!String.IsNullOrEmpty(activationKey))
                            {
                                keyFound = ComputerExists(ref activationKey, computerKey, ref ds, ref userID, ref availableLicenses, ref numberOfLicenses);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only traced, and keyFound reflects the progress made before the
                // exception.
                Trace.WriteLine(ex.Message);
            }

            return keyFound;
        }

        // Helper for StoreComputerKey
        private QlmLicenseLib.QlmLicense GenerateBlankLicense(QlmProduct p)
        {
            // Builds a license that knows the product and the communication key but holds no key,
            // which is enough to call the activation service. p must not be null.
            QlmLicenseLib.QlmLicense license = new QlmLicenseLib.QlmLicense(false, String.Empty, String.Empty, String.Empty, false);
            license.CommunicationEncryptionKey = mCommunicationEncryptionKey;
            license.DefineProduct(p.ID, p.Name, p.MajorVersion, p.MinorVersion, p.EncryptionKey, p.GUID);

            return license;
        }

        // Computer was found for the activation, but the computer id wasn't stored
        // Do that now.
        private bool StoreComputerKey(ref string activationKey, string computerKey, string computerId, string computerName, string qlmVersion, QlmLicenseLib.EComputerType computerType,
                                        ref int userID,
                                        ref int availableLicenses,
                                        ref int numberOfLicenses)
        {
          // Activates the computer through the web service with the activation key and the
          // computer ID; no computer key is sent. If the response parses, it refreshes the
          // registered computers, user ID and seat counts by reference and recounts the copies.
          // ValidateLicense does not use the return value and confirms the activation with
          // ComputerActivated afterwards.
          bool result = false;

          try
            {
              QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(245142), mLoggingLevel, 35, QlmEventType.Information, StringTable.GetString2(245066), mCaller,
                  String.Format(StringTable.GetString2(244992), computerId, activationKey, computerKey, this.mNumCopiesInstalled, numberOfLicenses));

              QlmLicenseLib.QlmLicense license = GenerateBlankLicense(this.mProduct);
              string response = string.Empty;
              license.ActivateLicenseForUserEx2(mWebServiceUrl, activationKey, string.Empty, computerId, computerName, qlmVersion, string.Empty, string.Empty, computerType, true, out response);

              if (mDbConnection.ConnectionString.IndexOf(StringTable.GetString2(243140), 0) != -1)
              {
                  // For connection strings containing this marker, the thread waits five seconds
                  // before re-querying, which delays every such auto-activation by that amount.
                  Thread.Sleep(5000);
              }

              ILicenseInfo licenseInfo = new LicenseInfo();
              string message = string.Empty;

              if (license.ParseResults(response, ref licenseInfo, ref message))
              {
                  // Refreshes the caller's userID and seat counts through the ref parameters, so
                  // the checks in ValidateLicense see the new registration.
                  ComputerExists(ref activationKey, computerKey, ref this.mRegisteredComputersDataSet, ref userID, ref availableLicenses, ref numberOfLicenses);

                  if (this.mRegisteredComputersDataSet != null && this.mRegisteredComputersDataSet.Tables.Count > 0)
                  {
                      this.mNumCopiesInstalled = RetrieveComputerKeys(this.mRegisteredComputersDataSet);
                  }

                  QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(245142), mLoggingLevel, 85, QlmEventType.Information, StringTable.GetString2(245066), mCaller,
                      String.Format(StringTable.GetString2(242977), this.mNumCopiesInstalled));
              }
              else
              {
                  QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(245142), mLoggingLevel, 90, QlmEventType.Error, StringTable.GetString2(245066), mCaller,
                      String.Format(StringTable.GetString2(248999), message));
              }
            }
            catch (Exception ex)
            {
                QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(245142), mLoggingLevel, 65, QlmEventType.Error, StringTable.GetString2(245066), mCaller,
                    String.Format(StringTable.GetString2(248965), ex.Message, activationKey, computerKey, computerId));
            }

            return result;
        }

        private bool ValidResult(DataSet d)
        {
            // True only when the dataset has a first table with at least one row; null or
            // table-less datasets give false.
            bool result = false;

            if (d != null && d.Tables.Count > 0)
            {
                DataTable t = d.Tables[0];
                if (t != null)
                {
                    result = t.Rows.Count > 0;
                }
            }

            return result;
        }

        // Evaluate if product license includes particular features
        // Uses bit masks
        private bool AreFeaturesProvided(int nLicense, int nRequirement)
        {
            // True when the set bits of one value all lie within the other. For example, license 6
            // (110) with requirement 2 (010) gives 6 & 2 = 2, which equals the requirement, so the
            // result is true; 4 with 2 gives 0, which matches neither, so it is false. A license
            // value of 0 always yields true, because 0 & x equals 0.
            if (((nLicense & nRequirement) == nLicense) || ((nLicense & nRequirement) == nRequirement))
            {
                return true;
            }

            return false;
        }

        private bool KeyRevoked(string activationKey, out bool keyNotFound)
        {
          // Reads a flag column for the key with a direct command on mDbConnection. An empty key,
          // or a query that returns no rows, sets keyNotFound. An unreadable column gives false,
          // and any other error returns false with keyNotFound left false.
          bool result = false;
          keyNotFound = false;

          if (string.IsNullOrEmpty(activationKey))
          {
              keyNotFound = true;
              return result;
          }

          try
          {
              DbCommand cmnd = mDbConnection.CreateCommand();
              string sql = String.Format(StringTable.GetString2(248848), EscapeSqlValue(activationKey));
              cmnd.CommandText = sql;
              using (DbDataReader reader = cmnd.ExecuteReader())
              {
                  if (reader.Read())
                  {
                      try
                      {
                          result = (bool)reader[StringTable.GetString2(249310)];
                      }
                      catch
                      {
                          result = false;
                      }
                  }
                  else
                  {
                      keyNotFound = true;
                  }
              }
          }
          catch
          {
          }

          return result;
        }

        public bool IsCountryBlocked(string userIP, string serverPropertyCategory, string serverPropertyName, out string message)
        {
            // Returns true only when the IP's country appears in the list stored under the given
            // server property. Every missing setting, skipped IP, unresolved country or empty list
            // returns false, and message is set only on a match.
            string lookupError;
            message = String.Empty;

            try
            {
                QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(249137), mLoggingLevel, 185, QlmEventType.Verbose, StringTable.GetString2(249123), String.Empty,
                    String.Format(StringTable.GetString2(249108), userIP));

                if (String.IsNullOrEmpty(userIP))
                {
                    return false;
                }

                // With no lookup service address configured, the check is turned off.
                string serviceAddress = mSpMgr.GetServerProperty(String.Empty, StringTable.GetString2(248806), StringTable.GetString2(248799), String.Empty);
                if (String.IsNullOrEmpty(serviceAddress))
                {
                    return false;
                }

                string serviceKey = mSpMgr.GetServerProperty(String.Empty, StringTable.GetString2(248806), StringTable.GetString2(248735), String.Empty);

                // Two addresses from the string table are not looked up and are treated as not
                // blocked.
                if (userIP != StringTable.GetString2(248696) && userIP != StringTable.GetString2(248690))
                {
                    string countryCode = QlmHardwareServer.GetCountryCode(serviceAddress, userIP, serviceKey, out lookupError);
                    // A country that cannot be resolved lets the request through.
                    if (String.IsNullOrEmpty(countryCode))
                    {
                        return false;
                    }

                    string blockedCountries = mSpMgr.GetServerProperty(String.Empty, serverPropertyCategory, serverPropertyName, String.Empty);
                    if (!String.IsNullOrEmpty(blockedCountries))
                    {
                        // Entries may be separated by semicolons or commas, empty entries are
                        // dropped, and the match ignores case. For example, "US;ca,,DE" gives US,
                        // ca and DE, and the code "CA" matches "ca".
                        char[] separators = new char[] { ';', ',' };
                        string[] countries = blockedCountries.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                        QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(249137), mLoggingLevel, 190, QlmEventType.Verbose, StringTable.GetString2(249123), String.Empty,
                            String.Format(StringTable.GetString2(248645), blockedCountries.Length, blockedCountries, countryCode));

                        for (int i = 0; i < countries.Length; i++)
                        {
                            if (String.Compare(countries[i], countryCode, true) == 0)
                            {
                                message = String.Format(StringTable.GetString2(248027), 7);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(249137), mLoggingLevel, 195, QlmEventType.Verbose, StringTable.GetString2(249123), String.Empty,
                            StringTable.GetString2(247931));
                    }
                }
                else
                {
                    QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(249137), mLoggingLevel, 200, QlmEventType.Verbose, StringTable.GetString2(249123), String.Empty,
                        String.Format(StringTable.GetString2(248310), userIP));
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and fall through to false, so the request is not blocked.
                QlmDbUtils.LogEvent(this.mQlmContext, StringTable.GetString2(249137), mLoggingLevel, 205, QlmEventType.Error, StringTable.GetString2(249123), String.Empty, ex.Message);
            }

            return false;
        }
    }
}
