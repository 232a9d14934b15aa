using System;
using System.Collections;
using System.IO;

namespace IsLicenseNet
{
    /// <summary>
    /// Creates and validates license keys for one product. Keys are built and decoded by
    /// LicenseEngine and signed with the ECDSA private key (PrivateKey); validation checks the
    /// signature with the public key (PublicKey). In backward compatible mode a key the current
    /// engine refuses is tried with LicenseEngineV5, which checks its keys with the product's
    /// encryption key. Status values are the bits of QlmLicenseLib.ELicenseStatus.
    /// </summary>
    public class LicenceManager
    {
        /// <summary>
        /// Keys carry four feature sets, and every feature array here has this length.
        /// </summary>
        private const int NUM_FEATURE_SETS = 4;
        /// <summary>
        /// Status bits. A good result is exactly Permanent or Demo alone; any further bit marks a
        /// failure.
        /// </summary>
        private const int StatusNotSet = 1;
        private const int StatusPermanent = 2;
        private const int StatusDemo = 4;
        private const int StatusInvalid = 8;
        private const int StatusProductInvalid = 16;
        private const int StatusVersionInvalid = 32;
        private const int StatusExpired = 64;

        private readonly LicenseEngine engine;
        private readonly LicenseEngineV5 engineV5;
        private LicenseEngineBase decoded;
        private int[] features = new int[NUM_FEATURE_SETS];
        private int productId = -1;
        private int majorVersion;
        private int minorVersion;
        private string productName = string.Empty;
        private string encryptionKey = string.Empty;
        private string persistenceKey = string.Empty;
        /// <summary>
        /// The status stays NotSet until a validation runs. DefineProduct and
        /// ClearValidationResults restore it.
        /// </summary>
        private int licenseStatus = StatusNotSet;
        private DateTime installationDate = DateTime.MinValue;

        /// <summary>
        /// Both engines refer back to this manager for their keys. By default, generic keys are
        /// accepted and expiry is rounded to the end of its day.
        /// </summary>
        public LicenceManager()
        {
            engine = new LicenseEngine();
            engine.LicenseManager = this;
            engine.ClearLicenseState();
            engineV5 = new LicenseEngineV5();
            engineV5.LicenseManager = this;
            engineV5.ResetLicenseState();
            AllowGenericKeys = true;
            ExpiryDateRoundHoursUp = true;
            Version = string.Empty;
        }

        #region Keys and settings

        /// <summary>ECDSA private key (Base64) that signs new keys.</summary>
        public string PrivateKey { get; set; }

        /// <summary>ECDSA public key (Base64) that verifies keys.</summary>
        public string PublicKey { get; set; }

        /// <summary>Signing key of LicenseEngine.</summary>
        internal string Key => PrivateKey;

        /// <summary>Verification key of LicenseEngine.</summary>
        internal string EncryptionKey => PublicKey;

        /// <summary>Key of LicenseEngineV5: the product's encryption key.</summary>
        internal string LocalID => encryptionKey;

        public bool BackwardCompatible { get; set; }

        public bool AllowGenericKeys { get; set; }

        public bool EvaluationPerUser { get; set; }

        public int DateTamperingGracePeriod { get; set; }

        /// <summary>
        /// The date the license uses instead of the computer's clock for its offline checks
        /// (QlmLicense.SimulatedDateTime); DateTime.MinValue when not set. Expiry is always
        /// checked against the clock.
        /// </summary>
        public DateTime SimulatedDateTime { get; set; } = DateTime.MinValue;

        public bool ExpiryDateRoundHoursUp { get; set; }

        public string Version { get; set; }

        public string LogFile { get; set; }

        #endregion

        #region Product

        /// <summary>
        /// A negative id or empty encryption key returns false and leaves the current definition
        /// untouched. On success, a null name or persistence key becomes empty and any previous
        /// result is cleared.
        /// </summary>
        public bool DefineProduct(int productID, string productName, int majorVersion, int minorVersion, string encryptionKey, string persistenceKey)
        {
            if (productID < 0 || string.IsNullOrEmpty(encryptionKey))
                return false;

            this.productId = productID;
            this.productName = productName ?? string.Empty;
            this.majorVersion = majorVersion;
            this.minorVersion = minorVersion;
            this.encryptionKey = encryptionKey;
            this.persistenceKey = persistenceKey ?? string.Empty;
            ClearValidationResults();
            return true;
        }

        /// <summary>
        /// A manager for the same product, keys and settings, with no validation result.
        /// </summary>
        public LicenceManager CloneDefinition()
        {
            // The copy gets no decoded key or features. installationDate is copied, so a duration
            // trial keeps its start.
            LicenceManager copy = new LicenceManager();
            copy.DefineProduct(productId, productName, majorVersion, minorVersion, encryptionKey, persistenceKey);
            copy.PrivateKey = PrivateKey;
            copy.PublicKey = PublicKey;
            copy.BackwardCompatible = BackwardCompatible;
            copy.AllowGenericKeys = AllowGenericKeys;
            copy.EvaluationPerUser = EvaluationPerUser;
            copy.DateTamperingGracePeriod = DateTamperingGracePeriod;
            copy.SimulatedDateTime = SimulatedDateTime;
            copy.ExpiryDateRoundHoursUp = ExpiryDateRoundHoursUp;
            copy.Version = Version;
            copy.LogFile = LogFile;
            copy.installationDate = installationDate;
            return copy;
        }

        #endregion

        #region Key creation

        public string CreateLicenseKey(DateTime expiryDate, int expiryDuration)
        {
            return CreateLicenseKeyEx4(expiryDate, expiryDuration, 1, ELicenseType.PermanentGeneric, string.Empty, new int[NUM_FEATURE_SETS]);
        }

        public string CreateLicenseKeyEx(ELicenseType licenseType, string computerID)
        {
            // No expiry date, and a duration of -1.
            return CreateLicenseKeyEx4(DateTime.MinValue, -1, 1, licenseType, computerID, new int[NUM_FEATURE_SETS]);
        }

        public string CreateLicenseKeyEx2(DateTime expiryDate, int expiryDuration, int numberOfLicenses, ELicenseType licenseType, string computerID)
        {
            return CreateLicenseKeyEx4(expiryDate, expiryDuration, numberOfLicenses, licenseType, computerID, new int[NUM_FEATURE_SETS]);
        }

        public string CreateLicenseKeyEx3(DateTime expiryDate, int expiryDuration, int numberOfLicenses, ELicenseType licenseType, string computerID, int features)
        {
            // The single value fills set 0; sets 1 to 3 are zero.
            return CreateLicenseKeyEx4(expiryDate, expiryDuration, numberOfLicenses, licenseType, computerID, new int[] { features, 0, 0, 0 });
        }

        /// <summary>
        /// The features are given as comma or semicolon separated entries, either "set:value" or
        /// plain values taken as sets 0, 1, 2 and 3 in order.
        /// </summary>
        public string CreateLicenseKeyEx5(DateTime expiryDate, int expiryDuration, int numberOfLicenses, ELicenseType licenseType, string computerID, string features)
        {
            int[] featureSets = new int[NUM_FEATURE_SETS];
            if (!string.IsNullOrEmpty(features))
            {
                // "0:5;2:9" sets set 0 to 5 and set 2 to 9, while "5,7" sets sets 0 and 1. A plain
                // entry takes its position among all entries, so "3:1,8" gives set 3 = 1 and set 1
                // = 8. Sets outside 0 to 3 are ignored, and non-numeric text throws
                // FormatException.
                string[] entries = features.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < entries.Length; i++)
                {
                    string[] parts = entries[i].Split(':');
                    int set = parts.Length > 1 ? int.Parse(parts[0].Trim()) : i;
                    if (set >= 0 && set < NUM_FEATURE_SETS)
                        featureSets[set] = int.Parse(parts[parts.Length - 1].Trim());
                }
            }
            return CreateLicenseKeyEx4(expiryDate, expiryDuration, numberOfLicenses, licenseType, computerID, featureSets);
        }

        /// <summary>
        /// Returns the new key, or an empty string when no product or no private key is set.
        /// </summary>
        public string CreateLicenseKeyEx4(DateTime expiryDate, int expiryDuration, int numberOfLicenses, ELicenseType licenseType, string computerID, int[] features)
        {
            if (productId < 0 || string.IsNullOrEmpty(PrivateKey))
                return string.Empty;

            // At most four sets are copied into a fresh array, shorter input is zero-padded, and
            // the caller's array is never kept. Features changes before the key is built.
            int[] featureSets = new int[NUM_FEATURE_SETS];
            if (features != null)
                Array.Copy(features, featureSets, Math.Min(features.Length, NUM_FEATURE_SETS));
            this.features = featureSets;

            engine.CreateLicense(string.Empty, 0, productId, majorVersion, minorVersion, featureSets, PublicKey, expiryDate,
                expiryDuration, numberOfLicenses, licenseType, computerID ?? string.Empty);
            // Only one key is built. When the engine yields none, the result is an empty string.
            ArrayList keys = engine.BuildKeyList(1);
            return keys.Count > 0 ? (string)keys[0] : string.Empty;
        }

        #endregion

        #region Validation

        public bool ValidateLicense(string licenseKey, ref string result)
        {
            return ValidateLicense(licenseKey, string.Empty, false, false, ref result);
        }

        /// <summary>
        /// Decodes and checks the key for this product, version, computer and date. The status
        /// is EKeyPermanent or EKeyDemo for a valid key, else the bits of what failed. skipWrites
        /// keeps the first validation date of a duration trial from being recorded.
        /// </summary>
        public bool ValidateLicense(string licenseKey, string computerID, bool skipWrites, bool skipExpiryValidation, ref string result)
        {
            // Every call starts from NotSet, so a failed call leaves no older result behind.
            ClearValidationResults();
            // result holds the decimal status, e.g. "8".
            if (productId < 0 || string.IsNullOrEmpty(licenseKey))
            {
                licenseStatus = StatusInvalid;
                result = licenseStatus.ToString();
                return false;
            }

            string key = licenseKey.Trim();
            engine.MachineID = computerID ?? string.Empty;
            bool valid = false;
            try
            {
                // Decode errors count as invalid. They are only logged, and only when LogFile is
                // set.
                valid = engine.Decode(key, PublicKey) && engine.IsValid();
            }
            catch (Exception e)
            {
                DebugPrint(e.Message);
            }
            // The current engine is kept here even on failure. The old engine replaces it only
            // when its format succeeds.
            decoded = engine;

            if (!valid && BackwardCompatible)
            {
                engineV5.MachineID = computerID ?? string.Empty;
                try
                {
                    valid = engineV5.Decode(key, encryptionKey) && engineV5.IsValid();
                }
                catch (Exception e)
                {
                    DebugPrint(e.Message);
                }
                if (valid)
                    decoded = engineV5;
            }

            // A generic key refused by AllowGenericKeys is reported as plain Invalid with no
            // features. When valid is false, decoded is not read.
            if (!valid || (!AllowGenericKeys && decoded.LicenseType == ELicenseType.PermanentGeneric))
            {
                features = new int[NUM_FEATURE_SETS];
                licenseStatus = StatusInvalid;
                decoded = null;
            }
            else
            {
                // Failures are ORed onto the base bit. For example, a demo key for another product
                // gives 4 | 8 | 16 = 28, and the call returns false.
                licenseStatus = decoded.IsEvaluation ? StatusDemo : StatusPermanent;

                if (decoded.ProductID != productId)
                    licenseStatus |= StatusInvalid | StatusProductInvalid;

                if (decoded.MajorVersion != majorVersion || decoded.MinorVersion != minorVersion)
                    licenseStatus |= StatusInvalid | StatusVersionInvalid;

                // The first validation of a duration trial records the current time as its start,
                // even if the product or version bits failed. The start is held in this instance
                // only.
                if (decoded.IsEvaluation && decoded.ExpirationDuration > 0 && installationDate == DateTime.MinValue && !skipWrites)
                    installationDate = DateTime.Now;

                // Only evaluation keys are marked expired; permanent keys are never checked here.
                // Expiry uses the clock, not SimulatedDateTime.
                if (!skipExpiryValidation && decoded.IsEvaluation && DaysLeft < 0)
                    licenseStatus |= StatusExpired;
            }

            result = licenseStatus.ToString();
            // True only for exactly 2 or 4.
            return licenseStatus == StatusPermanent || licenseStatus == StatusDemo;
        }

        public void ClearValidationResults()
        {
            licenseStatus = StatusNotSet;
            decoded = null;
            features = new int[NUM_FEATURE_SETS];
        }

        /// <summary>
        /// This overrides the status without touching the decoded key or features.
        /// </summary>
        public void SetProperty(int status)
        {
            licenseStatus = status;
        }

        public int GetStatus()
        {
            return licenseStatus;
        }

        public int LicenseStatus
        {
            get { return licenseStatus; }
            set { licenseStatus = value; }
        }

        public bool IsValid()
        {
            // 1 (NotSet) gives false. 6, with both base bits set, gives true, but ValidateLicense
            // never sets that.
            return (licenseStatus & (StatusPermanent | StatusDemo)) != 0 && (licenseStatus & ~(StatusPermanent | StatusDemo)) == 0;
        }

        public bool IsEvaluation()
        {
            return decoded != null && decoded.IsEvaluation;
        }

        #endregion

        #region Results of the last validation

        /// <summary>
        /// With no decoded key these return the defined product's values; after a success they
        /// return the key's.
        /// </summary>
        public int ProductId => decoded != null ? decoded.ProductID : productId;

        public int MajorVersion => decoded != null ? decoded.MajorVersion : majorVersion;

        public int MinorVersion => decoded != null ? decoded.MinorVersion : minorVersion;

        public ELicenseType LicenseType => decoded != null ? decoded.LicenseType : ELicenseType.Undefined;

        public int NumberOfLicenses => decoded != null ? decoded.NumberOfLicenses : 0;

        public int Duration => decoded != null ? decoded.ExpirationDuration : -1;

        public DateTime InstallationDate => installationDate;

        /// <summary>
        /// The expiry date in the key, or for a duration trial the first validation date plus
        /// the duration; DateTime.MinValue when the key does not expire.
        /// </summary>
        public DateTime Expiration
        {
            get
            {
                if (decoded == null)
                    return DateTime.MinValue;
                if (decoded.ExpirationDate != DateTime.MinValue)
                    return decoded.ExpirationDate;
                // A trial first validated on day 1 with a duration of 30 ends at 23:59:59 on day
                // 30.
                if (decoded.ExpirationDuration > 0 && installationDate != DateTime.MinValue)
                    return installationDate.Date.AddDays(decoded.ExpirationDuration).AddSeconds(-1);
                return DateTime.MinValue;
            }
        }

        public DateTime ExpiryDate
        {
            get
            {
                DateTime expiry = Expiration;
                if (expiry == DateTime.MinValue || !ExpiryDateRoundHoursUp)
                    return expiry;
                // This moves the expiry to the last second of its day, e.g. 14:00 becomes
                // 23:59:59.
                return expiry.Date.AddDays(1).AddSeconds(-1);
            }
        }

        /// <summary>Whole days to the expiry date; -1 once it has passed, 0 on its last day.</summary>
        public int DaysLeft
        {
            get
            {
                DateTime expiry = ExpiryDate;
                // A key that never expires gives 0, the same as the last day. DaysLeft alone
                // cannot tell the two apart.
                if (expiry == DateTime.MinValue)
                    return 0;
                // The grace period, in days, only delays the -1; the count below ignores it.
                if (expiry.AddDays(DateTamperingGracePeriod) < DateTime.Now)
                    return -1;
                // Expiry tomorrow gives 1 and today gives 0.
                return (int)(expiry.Date - DateTime.Today).TotalDays;
            }
        }

        /// <summary>
        /// This is the live array, so writes to it change this manager's features until the next
        /// validation replaces it.
        /// </summary>
        public int[] Features => features;

        public int GetFeatures(int featureSet)
        {
            return featureSet >= 0 && featureSet < NUM_FEATURE_SETS ? features[featureSet] : 0;
        }

        internal int GetFeatureSet(int featureSet)
        {
            return GetFeatures(featureSet);
        }

        internal void SetFeatures(long featureSet, int value)
        {
            if (featureSet >= 0 && featureSet < NUM_FEATURE_SETS)
                features[featureSet] = value;
        }

        public bool IsFeatureEnabled(int featureSet, int featureID)
        {
            // Every bit of featureID must be set, and 0 is never enabled. With a set value of 6,
            // id 2 gives true and id 3 gives false.
            return featureID != 0 && (GetFeatures(featureSet) & featureID) == featureID;
        }

        #endregion

        #region Log

        internal void DebugPrint(string message)
        {
            WriteLog(message);
        }

        internal void WriteLog(string message)
        {
            if (string.IsNullOrEmpty(LogFile))
                return;
            try
            {
                // The timestamp uses the sortable "s" format. I/O and access failures are
                // swallowed so logging cannot stop validation. Other exceptions from the path
                // propagate.
                File.AppendAllText(LogFile, DateTime.Now.ToString("s") + " " + message + Environment.NewLine);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        #endregion
    }
}
