namespace IsLicenseNet
{
    /// <summary>
    /// Base class for QLM licenses.
    /// </summary>
    public class LicenseEngineBase
    {
        #region Private variables

        private readonly int qlmProductID;

        private readonly int qlmMajorVersion;

        private readonly int qlmMinorVersion;

        private readonly int qlmExpirationMonth;

        private readonly int qlmExpirationYear;

        private readonly int qlmExpirationDay;

        /// <summary>
        /// This date is stored apart from the day, month and year fields. Nothing here keeps them
        /// in step.
        /// </summary>
        private readonly DateTime qlmExpirationDate;

        private readonly int qlmExpirationDuration;

        private readonly int qlmNumberOfLicenses;

        private readonly string qlmEncryptionKey;

        /// <summary>
        /// The machine ID is the only field that can change after construction, through MachineID.
        /// </summary>
        private string qlmLicenseMachineID;

        private readonly ELicenseType qlmLicenseType;

        private readonly bool qlmLicenseEvaluation;

        private readonly ELicenseType qlmLicenseTypePrefix;

        #endregion Private variables

        #region Abstract methods

        /// <summary>
        /// Return decoded license data.
        /// </summary>
        /// <param name="encKey">encrypted key</param>
        /// <param name="strEncryptionKey">encryption key</param>
        /// <returns></returns>
        public virtual bool Decode(string encKey, string strEncryptionKey)
        {
            return false;
        }

        /// <summary>
        /// Return validity of license.
        /// </summary>
        /// <returns>True if license is valid, false otherwise.</returns>
        public virtual bool IsValid()
        {
            return false;
        }

        /// <summary>
        /// Return key prefix.
        /// </summary>
        /// <returns></returns>
        public virtual string Prefix()
        {
            return string.Empty;
        }

        /// <summary>
        /// Return license ID.
        /// </summary>
        /// <returns></returns>
        public virtual UInt32 LicenseID()
        {
            return 0;
        }

        /// <summary>
        /// Return feature set.
        /// </summary>
        /// <param name="featureSet"></param>
        /// <returns></returns>
        public virtual int Features(int featureSet)
        {
            return -1;
        }

        #endregion Abstract methods

        #region Properties

        /// <summary>
        /// Product ID.
        /// </summary>
        public virtual int ProductID
        {
            get
            {
                return qlmProductID;
            }
        }

        /// <summary>
        /// Major version.
        /// </summary>
        public virtual int MajorVersion
        {
            get
            {
                return qlmMajorVersion;
            }
        }

        /// <summary>
        /// Minor version.
        /// </summary>
        public virtual int MinorVersion
        {
            get
            {
                return qlmMinorVersion;
            }
        }

        /// <summary>
        /// Expiration month.
        /// </summary>
        public virtual int ExpirationMonth
        {
            get
            {
                return qlmExpirationMonth;
            }
        }

        /// <summary>
        /// Expiration year.
        /// </summary>
        public virtual int ExpirationYear
        {
            get
            {
                return qlmExpirationYear;
            }
        }

        /// <summary>
        /// Expiration day.
        /// </summary>
        public virtual int ExpirationDay
        {
            get
            {
                return qlmExpirationDay;
            }
        }

        /// <summary>
        /// Expiration date.
        /// </summary>
        public virtual DateTime ExpirationDate
        {
            get
            {
                return qlmExpirationDate;
            }
        }

        /// <summary>
        /// Expiration duration.
        /// </summary>
        public virtual int ExpirationDuration
        {
            get
            {
                return qlmExpirationDuration;
            }
        }

        /// <summary>
        /// Number of licenses.
        /// </summary>
        public virtual int NumberOfLicenses
        {
            get
            {
                return qlmNumberOfLicenses;
            }
        }

        /// <summary>
        /// Encryption key.
        /// </summary>
        public virtual string EncryptionKey
        {
            get
            {
                return qlmEncryptionKey;
            }
        }

        /// <summary>
        /// License machine ID.
        /// </summary>
        public virtual string MachineID
        {
            get
            {
                return qlmLicenseMachineID;
            }
            set
            {
                qlmLicenseMachineID = value;
            }
        }

        /// <summary>
        /// License type.
        /// </summary>
        public virtual ELicenseType LicenseType
        {
            get
            {
                return qlmLicenseType;
            }
        }

        /// <summary>
        /// License evaluation.
        /// </summary>
        public virtual bool IsEvaluation
        {
            get
            {
                return qlmLicenseEvaluation;
            }
        }

        /// <summary>
        /// Prefix license type.
        /// </summary>
        public virtual ELicenseType LicenseTypePrefix
        {
            get
            {
                return qlmLicenseTypePrefix;
            }
        }

        #endregion Properties
    }
}
