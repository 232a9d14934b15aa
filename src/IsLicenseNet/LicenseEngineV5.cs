/*
 * Builds and reads license product keys. To generate, SetSeedAndGenerate stores the license fields
 * through InitializeLicense, and HandleExpDate then picks the type prefix. GenerateKeys then calls
 * Encode for a clear-text field string and FormatKey to append an IsCrypto signature made with the
 * manager's LocalID and pass the result through the position map. To read, Decode reverses the
 * position map and takes the type from the first character. DecodeLicenseFields then checks the
 * signature and parses the fields back into this object and the manager's feature sets. The
 * LicenceManager must be assigned before any of these runs, and the zero-substitution letter
 * carries over between calls.
 */
using EvmeVia;
using System;
using System.Collections;
using System.Text;

namespace IsLicenseNet
{
    public class LicenseEngineV5 : LicenseEngineBase
    {
        #region Enums
        /// <summary>
        /// License type prefixes
        /// </summary>
        public enum ELicenseTypePrefix : int
        {
            /// <summary>
            /// Each value is the character that starts a key, and it names both the binding kind
            /// and whether the key is an evaluation. Every binding kind has a permanent letter and
            /// an evaluation letter.
            /// </summary>
            PrefixPermanentGeneric = 'G',
            PrefixEvaluationGeneric = 'E',
            PrefixPermanentActivation = 'A',
            PrefixEvaluationActivation = 'B',
            PrefixPermanentComputerName = 'C',
            PrefixEvaluationComputerName = 'D',
            PrefixPermanentUserDefined = 'U',
            PrefixEvaluationUserDefined = 'V'
        };
        #endregion

        #region Private members
        #region Constants
        private const int SIZE_DECODED_KEY = 21;
        /// <summary>
        /// The clear-text layout is read at fixed offsets: one prefix character, one version
        /// character, two flag characters, then two characters each for product, major and minor
        /// version. That gives the base length of 10 that DecodeLicenseFields starts from.
        /// </summary>
        private const int SIZE_ENCODED_KEY = 26;
        private const int SIZE_PROD_INFO = 2;
        private const int SIZE_PROD_VER = 5;
        private const int NUMBER_PRODUCT_KEY_PARTS = 4;
        private const int SIZE_DUR = 6;
        private const int SIZE_FEATURES = 4;
        private const int SIZE_NUM_LICENSES = 4;
        private const int SIZE_NUM_DAYS = 6;
        /// <summary>
        /// Keys shorter than this are rejected before the flags at offsets 2 and 3 are read.
        /// </summary>
        private const int MIN_KEY_LENGTH = 17;
        private const int SIZE_TIME_STAMP = 4;
        private const int SIZE_EXP_YEAR = 4;
        private const int SIZE_VAR_FEATURES = 3;
        private const int SIZE_VAR_MAINT_LOC = 13;
        private const int SIZE_EXP_DATE = 6;
        /// <summary>
        /// The signature is the last this-many characters of a key. DecodeLicenseFields verifies
        /// them against the leading field characters.
        /// </summary>
        private const int SIZE_CHECKSUM = 16;
        private const int SIZE_VAR_MINI_LIC = 2;
        private const int SIZE_VAR_MAINT = 2;
        private const string SEPARATOR = "-";
        private const char SEPARATORCHAR = '-';
        private const char KETEMPORAL = 'R';
        private const char barra = '\\';
        private const String BarraS = "\\";
        private const char CHAR_ONE = '1';
        private const char CHAR_TWO = '2';
        private const char CHAR_FIVE = '5';
        private const char CHAR_SIX = '6';
        private const char CHAR_SEVEN = '7';
        private const char CHAR_M = 'M';
        private const String STR_NINE = "9";
        private const String STR_EIGHT = "8";
        private const String STR_SEVEN = "7";
        #endregion

        #region Features Enumeration
        private const int FEATURE_LIST_SIZE = 8;
        private const int LICENSE_ENGINE_BITS = 16;
        // These are the flags that we will use in the selection of fields to
        // encode in the product key.
        private const int FLAG_FEATURES = 0x00000001;
        /// <summary>
        /// These bits are OR-ed into the flag field that Encode puts at offsets 2–3. Each set bit
        /// tells DecodeLicenseFields to expect one optional block: licenses adds 4 characters,
        /// features adds 8, days adds 3 and expiration adds 5.
        /// </summary>
        private const int FLAG_NUM_LICENSES = 0x00000002;
        private const int FLAG_DAYS_TO_EXP = 0x00000004;
        private const int FLAG_EXPIRATION = 0x00000008;
        private const int FLAG_MINOR_VERSION = 0x00000010;
        private const int FLAG_USER_SUPPLIED_INFO = 0x00000020;
        private const int FLAG_TIME_STAMP = 0x00000040;
        private const int FLAG_SUPPORT_VERSION = 0x00000080;
        private const int FEATURE_SET_COUNT = 4;
        private const int MAINT_LOCATION_NONE = 0;
        private const int MAINT_LOCATION = 0x0000003;
        private const int MAINT_EXPIRE_START = 0x00000006;
        /// <summary>
        /// Only this many leading characters go through nPositionMap. Characters after them stay in
        /// place in both FormatKey and Decode.
        /// </summary>
        private const int SCRAMBLED_LENGTH = 25;
        #endregion

        private IsCrypto _isCrypto = new IsCrypto();

        /// <summary>
        /// FormatKey puts source character map[i] at output position i, and Decode writes input
        /// position i back to map[i]. Each is the inverse of the other for any permutation.
        /// </summary>
        private int[] nPositionMap;

        private int[] nvechConvert;
        /// <summary>
        /// This holds the next letter that EncodeHexZeros writes in place of a '0'. It is a field,
        /// so it keeps rotating across Encode calls, and repeated keys for the same data come out
        /// with different letters.
        /// </summary>
        private int nZeroChar;
        private string strLicensePrefix;
        /// <summary>
        /// Only set to 0 here and returned by LicenseID().
        /// </summary>
        private uint dwLicenseID;
        private int nProductID;
        private int nMajorVer;
        private int nMinorVer;
        /// <summary>
        /// Set by initialization and reset, but Encode and Features read feature values from the
        /// LicenceManager instead.
        /// </summary>
        private int[] nFeature;
        private DateTime expirationDate;
        private int nNumDays;

        private int nNumLisc;
        private bool bIsValid;
        /// <summary>
        /// Decoding never reads this; DecodeLicenseFields ignores the key passed to it.
        /// </summary>
        private string strEncryptionKey;
        /// <summary>
        /// For license types other than PermanentGeneric and PermanentActivation, the uppercase
        /// machine ID is added to the signed data, not to the key. Verifying such a key therefore
        /// needs the same ID set before Decode.
        /// </summary>
        private string strMachineID;
        private ELicenseType lType;

        // Evaluation or permanent license
        private bool bEvaluation;
        // Type of license in the product key 
        private ELicenseTypePrefix ucLicenseType;

        // Time Stamping
        private uint dwTimeStamp;
        /// <summary>
        /// Supplies LocalID (the signing key), feature-set storage and logging. Nearly every path
        /// dereferences it, so it must be assigned through LicenseManager first.
        /// </summary>
        private LicenceManager License;
        #endregion

        /// <summary>
        /// The position map is the identity permutation of the first SCRAMBLED_LENGTH positions,
        /// so FormatKey and Decode keep every character in place.
        /// </summary>
        public LicenseEngineV5()
        {
            nPositionMap = new int[SCRAMBLED_LENGTH];
            for (int i = 0; i < SCRAMBLED_LENGTH; i++)
                nPositionMap[i] = i;
            // Zero substitution starts at 'G', the first letter past the hex digits.
            // DecodeHexZeros depends on that to tell substitutes from real digits.
            nZeroChar = 'G';
        }

        #region Construction, initialization, and destruction
        /// <summary>
        /// Copies the caller's values into the fields. Other callers than SetSeedAndGenerate can
        /// use it directly. The feature array is stored by reference.
        /// </summary>
        internal void InitializeLicense(string prefix, int prod, int majorVer, int minorVer, int[] features, string strEncryptionKey,
                                        DateTime date, int expirationDuration, int NumberOfLicenses, ELicenseType a, string strMachineID)
        {
            strLicensePrefix = prefix;
            nProductID = prod;
            nMajorVer = majorVer;
            nMinorVer = minorVer;
            nFeature = features;
            this.strEncryptionKey = strEncryptionKey;
            expirationDate = DateTime.MinValue;
            nNumDays = expirationDuration;
            nNumLisc = NumberOfLicenses;
            lType = a;
            this.strMachineID = strMachineID;
            dwLicenseID = 0;
            bIsValid = false;
            // Evaluation is cleared here so that HandleExpDate derives it only from the new date
            // and duration.
            bEvaluation = false;
            ucLicenseType = ELicenseTypePrefix.PrefixPermanentGeneric;
            // The date must be stored before HandleExpDate, because a date other than MinValue
            // turns the license into an evaluation.
            expirationDate = date;
            HandleExpDate();
        }

        /// <summary>
        /// Restores defaults: product -1, duration -1 (no day count), one license and no date. With
        /// these values HandleExpDate keeps the license permanent and maps the type to a prefix.
        /// </summary>
        internal void ResetLicenseState()
        {
            nMajorVer = 0;
            nMinorVer = 0;
            nProductID = -1;
            dwLicenseID = 0;

            ucLicenseType = ELicenseTypePrefix.PrefixPermanentGeneric;
            nFeature = new int[NUMBER_PRODUCT_KEY_PARTS];

            bEvaluation = false;

            strEncryptionKey = "";
            expirationDate = DateTime.MinValue;
            nNumDays = -1;
            nNumLisc = 1;
            bIsValid = false;

            lType = ELicenseType.PermanentGeneric;
            strMachineID = "";

            HandleExpDate();
        }

        /// <summary>
        /// Clears decoded fields and parses str as an already unscrambled key. Product and license
        /// IDs are not reset here. Machine ID is empty and the type is PermanentGeneric, so the
        /// signed data never includes a machine ID on this path.
        /// </summary>
        internal void ParseLicenseString(string str)
        {
            nMajorVer = 0;
            nMinorVer = 0;
            nFeature = new int[NUMBER_PRODUCT_KEY_PARTS];
            strEncryptionKey = "";
            expirationDate = DateTime.MinValue;
            nNumDays = -1;
            nNumLisc = 1;
            strMachineID = "";
            bIsValid = false;
            lType = ELicenseType.PermanentGeneric;
            bEvaluation = false;
            ucLicenseType = ELicenseTypePrefix.PrefixPermanentGeneric;

            DecodeLicenseFields(str, "", "", ELicenseType.PermanentGeneric);
        }

        /// <summary>
        /// Only the first character counts. An empty string throws when indexed, and that exception
        /// is swallowed, so the result is PermanentGeneric, not evaluation. A character that
        /// matches no prefix gives PermanentGeneric with evaluation true.
        /// </summary>
        internal static void ParseLicenseType(string encKey, ref ELicenseType licenseType, ref bool evaluation)
        {
            var prefix = ELicenseTypePrefix.PrefixPermanentGeneric;
            try
            { prefix = (ELicenseTypePrefix)encKey[0]; }
            catch { }
            switch (prefix)
            {
                case ELicenseTypePrefix.PrefixPermanentGeneric: licenseType = ELicenseType.PermanentGeneric; evaluation = false; break;
                case ELicenseTypePrefix.PrefixPermanentActivation: licenseType = ELicenseType.PermanentActivation; evaluation = false; break;
                // Each evaluation prefix maps to the same license type as its permanent pair and
                // differs only in the evaluation flag. For example, 'B' gives PermanentActivation
                // with evaluation true.
                case ELicenseTypePrefix.PrefixEvaluationActivation: licenseType = ELicenseType.PermanentActivation; evaluation = true; break;
                case ELicenseTypePrefix.PrefixPermanentComputerName: licenseType = ELicenseType.PermanentComputerName; evaluation = false; break;
                case ELicenseTypePrefix.PrefixEvaluationComputerName: licenseType = ELicenseType.PermanentComputerName; evaluation = true; break;
                case ELicenseTypePrefix.PrefixEvaluationGeneric: licenseType = ELicenseType.PermanentGeneric; evaluation = true; break;
                case ELicenseTypePrefix.PrefixPermanentUserDefined: licenseType = ELicenseType.PermanentComputerKey; evaluation = false; break;
                case ELicenseTypePrefix.PrefixEvaluationUserDefined: licenseType = ELicenseType.PermanentComputerKey; evaluation = true; break;
                default: licenseType = ELicenseType.PermanentGeneric; evaluation = true; break;
            }
        }

        #endregion

        internal bool SetSeedAndGenerate(string prefix, uint seed, int productID, int majorVersion, int minorVersion, int[] features,
                                  string strEncryptionKey, DateTime date, int expirationDuration, int NumberOfLicenses, ELicenseType a, string strMachineID)
        {
            // A zero seed falls back to the clock. Casting Ticks to uint keeps only the low 32
            // bits.
            if (seed != 0)
                dwTimeStamp = seed;
            else
                dwTimeStamp = (uint)DateTime.Now.Ticks;
            InitializeLicense(prefix, productID, majorVersion, minorVersion, features,
                                              strEncryptionKey, date, expirationDuration, NumberOfLicenses, a, strMachineID);
            // Always true; the call only stores state, and keys are made later by GenerateKeys.
            return true;
        }

        /// <summary>
        /// Builds the clear text key prior to encryption
        /// </summary>
        /// <returns></returns>
        private string Encode()
        {
            int o;
            string strProductKey = String.Empty;
            int feature = 0; // bit vector containing which data is encoded
            StringBuilder sb = new StringBuilder();

            // Product, major and minor are written with no zero substitution. DecodeLicenseFields
            // reads each one back as two characters with int.Parse.
            sb.Append(ConvertInt32(ProductID, StringTable.GetString2(55744)));
            sb.Append(ConvertInt32(MajorVersion, StringTable.GetString2(55744)));
            sb.Append(ConvertInt32(MinorVersion, StringTable.GetString2(55744)));

            int nNumLicenses = nNumLisc;
            // A single license is the default on decode, so the count block and its flag are only
            // added for more than one.
            if (nNumLicenses > 1)
            {
                strProductKey = ConvertInt32(nNumLicenses, StringTable.GetString2(55722));
                sb.Append(EncodeHexZeros(strProductKey));
                feature |= FLAG_NUM_LICENSES;
            }

            bool evaluation = IsEvaluation;
            // Days to expiry are only written for evaluations. Permanent keys never carry the
            // block even if a duration is set.
            if (evaluation && ExpirationDuration > 0)
            {
                int duration = ExpirationDuration;
                // 4095 is the largest value three hex digits hold, which matches the three
                // characters DecodeLicenseFields reads. For example, 5000 days is written as 4095.
                if (duration > 4095)
                    duration = 4095;
                strProductKey = ConvertInt32(duration, StringTable.GetString2(55682));
                sb.Append(EncodeHexZeros(strProductKey));
                feature |= FLAG_DAYS_TO_EXP;
            }

            // One nonzero feature set is enough to set the flag. After that all four sets are
            // written, because the decoder reads a fixed 8-character block, two characters per
            // set.
            for (o = 0; o < NUMBER_PRODUCT_KEY_PARTS; o++)
            {
                if (License.GetFeatures(o) != 0)
                    feature |= FLAG_FEATURES;
            }

            if ((feature & FLAG_FEATURES) == FLAG_FEATURES)
            {
                for (o = 0; o < NUMBER_PRODUCT_KEY_PARTS; o++)
                {
                    strProductKey = ConvertInt32(License.GetFeatures(o), StringTable.GetString2(55685));
                    sb.Append(EncodeHexZeros(strProductKey));
                }
            }

            if (evaluation)
            {
                DateTime expDate = ExpirationDate;
                // Only dates strictly between the years 2000 and 3000 are encoded. Any other date
                // leaves the expiration flag clear, so the key carries no date.
                if (expDate != DateTime.MinValue && expDate.Year > 2000 && expDate.Year < 3000)
                {
                    feature |= FLAG_EXPIRATION;
                    int day = ExpirationDay;
                    int month = ExpirationMonth;
                    int year = ExpirationYear;
                    // The year is stored as an offset from 2000 and capped at 255, the largest
                    // value two hex digits hold. For example, 2031 becomes 31, and 2300 is written
                    // as 255.
                    year = year - 2000;
                    if (year > 255)
                        year = 255;
                    // The decoder reads the month as one hex character with no zero substitution,
                    // then two substituted characters each for day and year.
                    sb.Append(ConvertInt32(month, StringTable.GetString2(55672)));
                    sb.Append(EncodeHexZeros(ConvertInt32(day, StringTable.GetString2(55685))));
                    sb.Append(EncodeHexZeros(ConvertInt32(year, StringTable.GetString2(55685))));
                }
            }

            // The three inserts at index 0 run in reverse order. The result starts with the prefix
            // character, then the value 8 that the decoder reads as the version character at
            // offset 1, then the two flag characters at offsets 2–3, then the body.
            sb.Insert(0, EncodeHexZeros(ConvertInt32(feature, StringTable.GetString2(55685))));
            sb.Insert(0, ConvertInt32(8, StringTable.GetString2(55672)));
            sb.Insert(0, (char)ucLicenseType);

            return sb.ToString();
        }

        /// <summary>
        /// Returns an empty list when the manager has no LocalID, because no signature can be made;
        /// a zero or negative count also returns an empty list. Each key comes from a new Encode
        /// call, so each one uses fresh zero-substitution letters.
        /// </summary>
        internal ArrayList GenerateKeys(int numKeys)
        {
            string strChecksum;
            int i;
            ArrayList pkList = new ArrayList();
            if (String.IsNullOrEmpty(License.LocalID))
                return pkList;


            string strFormattedKey = string.Empty;


            for (i = 0; i < numKeys; i++)
            {
                // FormatKey returns an empty string when signing yields nothing, so this loop
                // repeats Encode and FormatKey until a key is produced.
                while (strFormattedKey.Length == 0)
                {
                    strChecksum = Encode();
                    strFormattedKey = FormatKey(strChecksum);
                }
                pkList.Add(strFormattedKey);
                strFormattedKey = string.Empty;
            }

            return pkList;
        }

        /// <summary>
        /// Appends the checksum to the clear text key and scrambles the result
        /// </summary>
        private string FormatKey(string str)
        {
            // Empty stays the result whenever SignMessage returns null or empty, and GenerateKeys
            // takes that as a request to try again.
            string strFormattedKey = string.Empty;
            string strMachine = MachineID;
            License.WriteLog(StringTable.GetString2(55260) + "****");
            ELicenseType lic = LicenseType;
            string data = str;
            // Generic and activation keys are signed on their fields alone. Other types also sign
            // the uppercase machine ID, which ties the key to that machine, but the ID itself is
            // never put in the key.
            if (lic != ELicenseType.PermanentGeneric && lic != ELicenseType.PermanentActivation)
            {
                if (!string.IsNullOrEmpty(strMachine))
                {
                    strMachine = strMachine.ToUpper();
                    data = data + strMachine;
                }
            }

            // The signature is appended after the fields. DecodeLicenseFields takes the last
            // SIZE_CHECKSUM characters as the signature to verify.
            string strChecksum = _isCrypto.SignMessage(data, License.LocalID);
            if (!string.IsNullOrEmpty(strChecksum))
            {
                str = str + strChecksum;
                StringBuilder sb = new StringBuilder(str.Length);
                int keyLength = str.Length;
                int i;
                // Indexing str through the map needs the signed string to be at least
                // SCRAMBLED_LENGTH characters long. Inserting at index i on a builder of length i
                // appends, so the builder is filled in order.
                for (i = 0; i < SCRAMBLED_LENGTH; i++)
                    sb.Insert(i, str[nPositionMap[i]].ToString());
                for (i = SCRAMBLED_LENGTH; i < keyLength; i++)
                    sb.Insert(i, str[i].ToString());
                strFormattedKey = sb.ToString();
            }

            License.WriteLog(StringTable.GetString2(59999) + strFormattedKey);
            return strFormattedKey;
        }

        #region Decode
        /// <summary>
        /// Decodes a product key
        /// </summary>
        /// <param name="encKey"></param>
        /// <param name="strEncryptionKey"></param>
        /// <returns></returns>
        public override bool Decode(string encKey, string strEncryptionKey)
        {
            // These locals shadow the evaluation field. ParseLicenseType fills them, and
            // SetEvaluation later copies the result into the field.
            ELicenseType lic = ELicenseType.PermanentGeneric;
            bool bEvaluation = false;
            String t = null;
            StringBuilder s = null;
            // An empty or null key is rejected before any field is touched, so the previous state
            // is kept.
            if (string.IsNullOrEmpty(encKey)) return false;

            string unencryptedKey = encKey;
            // The configured substring is removed everywhere before unscrambling, so the position
            // map works on the bare characters.
            unencryptedKey = unencryptedKey.Replace(StringTable.GetString2(56098), "");
            License.WriteLog(string.Format(StringTable.GetString2(56183), encKey));
            // The type is read from the raw key, while the prefix character comes from the
            // stripped key.
            ParseLicenseType(encKey, ref lic, ref bEvaluation);
            char prefixChar = unencryptedKey[0];
            string strPrefix = prefixChar.ToString();

            t = unencryptedKey;
            s = new StringBuilder(unencryptedKey);
            License.WriteLog(string.Format(StringTable.GetString2(55525), t));
            int keyLength = unencryptedKey.Length;
            // Keys of 24 characters or more are passed back through the inverse map, while shorter
            // ones go on as they are. The checks skip any map position that falls beyond the key,
            // so no index goes out of range.
            if (keyLength >= 24)
            {
                for (int m = 0; m < SCRAMBLED_LENGTH; m++)
                {
                    if (m >= unencryptedKey.Length)
                        continue;
                    char keyChar = unencryptedKey[m];
                    int position = nPositionMap[m];
                    if (position >= keyLength)
                        continue;
                    s[position] = keyChar;
                }
                t = s.ToString();
            }

            License.WriteLog(string.Format(StringTable.GetString2(55481), t));
            // Evaluation comes from the prefix letter here, not from the decoded date or duration.
            SetEvaluation(bEvaluation);
            return DecodeLicenseFields(t, strEncryptionKey, strPrefix, lic);
        }
        #endregion
        #region Data Fields Support
        #region HandleExpDate
        /// <summary>
        /// Sets evaluation when a date other than MinValue or a positive day count is present; it
        /// never clears it, so callers reset it first. It then picks the prefix letter from the
        /// license type's numeric value.
        /// </summary>
        private void HandleExpDate()
        {
            if (expirationDate != DateTime.MinValue)
            {
                // if an Expiration date has been set then we should set an evaluation
                bEvaluation = true;
            }

            if (nNumDays > 0)
            {
                // if the days until expiration has been set then we should set an evaluation
                bEvaluation = true;
            }

            if (bEvaluation)
            {
                // The type's numeric value is compared with character codes. 'A', 'B' and 'F' all
                // map to the evaluation activation prefix. Values that match no case are cast
                // straight to a prefix.
                switch ((int)lType)
                {
                    case 'A':
                    case 'B':
                    case 'F':
                        ucLicenseType = ELicenseTypePrefix.PrefixEvaluationActivation; break;
                    case 'C': ucLicenseType = ELicenseTypePrefix.PrefixEvaluationComputerName; break;
                    case 'U':
                    case 'V':
                        ucLicenseType = ELicenseTypePrefix.PrefixEvaluationUserDefined; break;
                    case 'G': ucLicenseType = ELicenseTypePrefix.PrefixEvaluationGeneric; break;
                    default: ucLicenseType = (ELicenseTypePrefix)lType; break;
                }
            }
            else
            {
                // In the permanent branch, only 'A', 'C', 'U' and 'G' are mapped; any other value,
                // 'B' and 'V' included, is cast unchanged to a prefix.
                switch ((int)lType)
                {
                    case 'A': ucLicenseType = ELicenseTypePrefix.PrefixPermanentActivation; break;
                    case 'C': ucLicenseType = ELicenseTypePrefix.PrefixPermanentComputerName; break;
                    case 'U': ucLicenseType = ELicenseTypePrefix.PrefixPermanentUserDefined; break;
                    case 'G': ucLicenseType = ELicenseTypePrefix.PrefixPermanentGeneric; break;
                    default: ucLicenseType = (ELicenseTypePrefix)lType; break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the next numDigits characters and advances dataPointer past them. If too few
        /// remain, it returns empty and leaves the pointer alone, and int.Parse on that empty
        /// string then throws into the caller's catch.
        /// </summary>
        private string RetrieveFiles(string key, int numDigits, ref int dataPointer)
        {
            if (dataPointer + numDigits > key.Length)
                return String.Empty;
            string extractedKey = key.Substring(dataPointer, numDigits);
            dataPointer = dataPointer + numDigits;

            return extractedKey;
        }

        /// <summary>
        /// Returns true when the key parsed after a good signature check; bIsValid is also false if
        /// the day block is too short. Any exception, such as a bad hex digit, an impossible date
        /// or a key too short for its blocks, ends in false.
        /// </summary>
        private bool DecodeLicenseFields(string strKey, string strEncryptionKey, string strPrefix, ELicenseType lic)
        {
            bool bValid = true;
            bIsValid = false;
            lType = lic;
            string strTemp;
            int dataPointer = 0;
            int produktKeyLen;
            try
            {
                produktKeyLen = strKey.Length;
                if (produktKeyLen == 0)
                {
                    strTemp = string.Format(StringTable.GetString2(59798));
                    License.WriteLog(strTemp);
                    return (false);
                }

                if (produktKeyLen < MIN_KEY_LENGTH)
                {
                    strTemp = string.Format(StringTable.GetString2(59705));
                    License.WriteLog(strTemp);
                    return (false);
                }

                if (string.IsNullOrEmpty(License.LocalID))
                {
                    strTemp = string.Format(StringTable.GetString2(59668));
                    License.WriteLog(strTemp);
                    return (false);
                }

                // Flags sit at offsets 2–3 and are undone from zero substitution before hex
                // parsing. For example, "G9" becomes "09", which is 9 and means features plus
                // expiration.
                long flags = Convert.ToInt64(DecodeHexZeros(strKey.Substring(2, 2)), 16);

                // The length counts only the fields the flags announce. Using the flag value 9 as
                // an example, 10 + 8 + 5 gives 23 signed characters.
                int expectedProductKeyLen = 10;
                if ((flags & FLAG_NUM_LICENSES) == FLAG_NUM_LICENSES)
                    expectedProductKeyLen += 4;
                if ((flags & FLAG_FEATURES) == FLAG_FEATURES)
                    expectedProductKeyLen += 8;
                if ((flags & FLAG_DAYS_TO_EXP) == FLAG_DAYS_TO_EXP)
                    expectedProductKeyLen += 3;
                if ((flags & FLAG_EXPIRATION) == FLAG_EXPIRATION)
                    expectedProductKeyLen += 5;

                if (strKey.Length < expectedProductKeyLen)
                {
                    strTemp = string.Format(StringTable.GetString2(59097));
                    License.WriteLog(strTemp);
                    return (false);
                }
                // Only the leading field characters are checked against the signature. The
                // signature is taken from the very end of the key.
                string data = strKey.Substring(0, expectedProductKeyLen);
                string parsedData = strKey.Substring(produktKeyLen - SIZE_CHECKSUM, SIZE_CHECKSUM);
                // The machine ID must have been set through MachineID before decoding, with the
                // same value used when the key was signed. It is uppercased so case differences
                // between the two do not change the signed data.
                if (strMachineID.Length > 0 && lic != ELicenseType.PermanentGeneric && lic != ELicenseType.PermanentActivation)
                {
                    strMachineID = strMachineID.ToUpper();
                    data = data + strMachineID;
                }
                if (parsedData.Length != SIZE_CHECKSUM)
                    return (false);
                License.WriteLog(string.Format(StringTable.GetString2(59000), data));
                try
                {
                    // A failed check or any exception from verification returns false without
                    // changing the decoded fields.
                    if (!_isCrypto.VerifyMessage(parsedData, data, License.LocalID))
                    {
                        License.WriteLog(string.Format(StringTable.GetString2(58964), "****"));
                        return (false);
                    }
                }
                catch
                {
                    return (false);
                }

                License.WriteLog(string.Format(StringTable.GetString2(58880)));

                // The value is discarded, but the Substring throws when the key is shorter than
                // the fields plus SIZE_CHECKSUM. The outer catch turns that into false.
                _ = strKey.Substring(expectedProductKeyLen, SIZE_CHECKSUM);
                string licenseData = strKey;
                License.WriteLog(string.Format(StringTable.GetString2(58651), licenseData));
                dataPointer = 0;
                // Skips the prefix character, whose type was already taken by Decode.
                RetrieveFiles(licenseData, 1, ref dataPointer);
                string strVersion = ConvertHexToDecimal(RetrieveFiles(licenseData, 1, ref dataPointer), 1, 4);
                License.WriteLog(string.Format(StringTable.GetString2(59224), strVersion));
                // Skips the two flag characters that were already parsed above.
                RetrieveFiles(licenseData, 2, ref dataPointer);

                strPrefix = RetrieveFiles(licenseData, SIZE_PROD_INFO, ref dataPointer);
                nProductID = int.Parse(strPrefix);

                strPrefix = RetrieveFiles(licenseData, SIZE_PROD_INFO, ref dataPointer);
                nMajorVer = int.Parse(strPrefix);

                strPrefix = RetrieveFiles(licenseData, SIZE_PROD_INFO, ref dataPointer);
                nMinorVer = int.Parse(strPrefix);

                // The license count starts from the configured default and is only replaced when
                // the count block is present.
                string strNumLicenses = StringTable.GetString2(58657);
                if ((flags & FLAG_NUM_LICENSES) == FLAG_NUM_LICENSES)
                {
                    string strLicenses = DecodeHexZeros(RetrieveFiles(licenseData, 4, ref dataPointer));
                    strNumLicenses = ConvertHexToDecimal(strLicenses, 1, 4);
                }
                nNumLisc = int.Parse(strNumLicenses);

                if ((flags & FLAG_DAYS_TO_EXP) == FLAG_DAYS_TO_EXP)
                {
                    string strDuration = DecodeHexZeros(RetrieveFiles(licenseData, 3, ref dataPointer));
                    strDuration = ConvertHexToDecimal(strDuration, 1, 3);
                    // A day block that converts to fewer than three characters marks the license
                    // invalid. Parsing still goes on, and the method still returns true.
                    if (strDuration.Length < 3)
                        bValid = false;
                    nNumDays = int.Parse(strDuration);
                }

                if ((flags & FLAG_FEATURES) == FLAG_FEATURES)
                {
                    // The block holds four two-character hex values, each undone from zero
                    // substitution. Each value is stored in the manager under its set index, so
                    // Features returns decoded values and not nFeature.
                    string strFeatures = RetrieveFiles(licenseData, 8, ref dataPointer);
                    int featurePointer = 0;
                    for (long featureSet = 0; featureSet < NUMBER_PRODUCT_KEY_PARTS; featureSet++)
                    {
                        string strFeature = DecodeHexZeros(strFeatures.Substring(featurePointer, 2));
                        featurePointer += 2;
                        strFeature = ConvertHexToDecimal(strFeature, 1, 4);
                        License.SetFeatures(featureSet, int.Parse(strFeature));
                    }
                }

                if ((flags & FLAG_EXPIRATION) == FLAG_EXPIRATION)
                {
                    string strExpiration = RetrieveFiles(licenseData, 5, ref dataPointer);
                    if (!string.IsNullOrEmpty(strExpiration))
                    {
                        // Month is one hex character, so 1–12 read as 1–C. Day and year are two
                        // substituted hex characters each, and the year is an offset from 2000.
                        string strMonth = ConvertHexToDecimal(strExpiration.Substring(0, 1), 1, 1);
                        string strDay = ConvertHexToDecimal(DecodeHexZeros(strExpiration.Substring(1, 2)), 1, 2);
                        string strYear = ConvertHexToDecimal(DecodeHexZeros(strExpiration.Substring(3, 2)), 1, 2);
                        int day = int.Parse(strDay);
                        int month = int.Parse(strMonth);
                        int year = int.Parse(strYear) + 2000;
                        // Out-of-range values leave the date unchanged. A day that passes this
                        // check but does not exist in the month, such as 31 in April, makes
                        // DateTime throw, and the outer catch returns false.
                        if (day >= 1 && day <= 31 && month >= 1 && month <= 12 && year >= 1999 && year < 3000)
                            expirationDate = new DateTime(year, month, day, 23, 59, 59);
                    }
                }

                if (!bValid)
                    License.WriteLog(string.Format(StringTable.GetString2(58052)));
                else
                    License.WriteLog(string.Format(StringTable.GetString2(58352)));
                // The flag is stored only after every field was read. The catch below forces it to
                // false.
                this.bIsValid = bValid;
            }
            catch (Exception e)
            {
                License.WriteLog(string.Format(StringTable.GetString2(58240) + e.Message));
                this.bIsValid = false;

                return false;
            }
            return true;
        }

        /// <summary>
        /// Splits strKey into nNumParts equal pieces, with any leftover characters from the integer
        /// division ignored. Each piece is read as hex and formatted with a width pattern built
        /// from nSizeOfLongPart. Every caller here passes one part, so the whole string becomes one
        /// number.
        /// </summary>
        private string ConvertHexToDecimal(string strKey, int nNumParts, int nSizeOfLongPart)
        {
            string result = string.Empty;
            int partSize = strKey.Length / nNumParts;
            int position = 0;
            for (int part = 0; part < nNumParts; part++)
            {
                string strPart = strKey.Substring(position, partSize);
                // An empty piece adds nothing, so empty input returns empty, and a later int.Parse
                // on it throws. A character that is not hex makes Convert.ToUInt32 throw.
                if (strPart.Length != 0)
                {
                    uint value = Convert.ToUInt32(strPart, 16);
                    result = result + string.Format(string.Format(StringTable.GetString2(59571), nSizeOfLongPart), value);
                }
                position += partSize;
            }
            return result;
        }

        private void SetEvaluation(bool bVal)
        {
            bEvaluation = bVal;
        }

        private string ConvertInt32(int number, string format)
        {
            return number.ToString(format);
        }

        /// <summary>
        /// Replaces every '0' with a rotating letter between 'G' and 'Z'
        /// </summary>
        /// <param name="hexValue"></param>
        /// <returns></returns>
        private string EncodeHexZeros(string hexValue)
        {
            StringBuilder sb = new StringBuilder();
            int i;

            // Worked example with the rotating letter at 'G': "0A0" becomes "GAH", and the next
            // zero will use 'J' because 'I' is skipped.
            for (i = 0; i < hexValue.Length; i++)
            {
                char ucChar = hexValue[i];
                if (ucChar == '0')
                {
                    sb.Append((char)nZeroChar);
                    nZeroChar++;
                    // After 'Z' it wraps back to 'G'. The letters I, L and O are stepped over
                    // whenever the counter lands on them.
                    if (nZeroChar > 'Z')
                        nZeroChar = 'G';
                    else if (nZeroChar == 'I' || nZeroChar == 'L' || nZeroChar == 'O')
                        nZeroChar++;
                }
                else
                    sb.Append(ucChar);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Turns every letter from 'G' on back into '0'
        /// </summary>
        /// <param name="hexValue"></param>
        /// <returns></returns>
        private string DecodeHexZeros(string hexValue)
        {
            StringBuilder sb = new StringBuilder();
            char ucChar;
            int i;

            for (i = 0; i < hexValue.Length; i++)
            {
                ucChar = hexValue[i];
                // This is an ordinal comparison, so every character at or above 'G', lowercase
                // letters included, becomes '0'. Hex digits 0–9 and A–F pass through unchanged.
                if (ucChar < 'G')
                    sb.Append(ucChar);
                else
                    sb.Append('0');
            }

            return sb.ToString();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reflects the last DecodeLicenseFields run; a successful parse with a short day block
        /// still reports false here.
        /// </summary>
        public override bool IsValid()
        {
            return bIsValid;
        }

        public override string Prefix()
        {
            return strLicensePrefix;
        }

        public override uint LicenseID()
        {
            return dwLicenseID;
        }

        public override int ProductID
        {
            get { return nProductID; }
        }

        public override int MajorVersion
        {
            get { return nMajorVer; }
        }

        public override int MinorVersion
        {
            get { return nMinorVer; }
        }

        /// <summary>
        /// Reads from the LicenceManager, so the value is whatever DecodeLicenseFields or other
        /// callers last stored there.
        /// </summary>
        public override int Features(int featureSet)
        {
            return License.GetFeatures(featureSet);
        }

        /// <summary>
        /// Returns -1 for every date part while no expiration date is set, which is represented as
        /// MinValue.
        /// </summary>
        public override int ExpirationMonth
        {
            get
            {
                if (expirationDate != DateTime.MinValue)
                    return expirationDate.Month;
                return -1;
            }
        }

        public override int ExpirationYear
        {
            get
            {
                if (expirationDate != DateTime.MinValue)
                    return expirationDate.Year;
                return -1;
            }
        }

        public override int ExpirationDay
        {
            get
            {
                if (expirationDate != DateTime.MinValue)
                    return expirationDate.Day;
                return -1;
            }
        }

        public override DateTime ExpirationDate
        {
            get { return expirationDate; }
        }

        public override int ExpirationDuration
        {
            get { return nNumDays; }
        }

        public override int NumberOfLicenses
        {
            get { return nNumLisc; }
        }

        public override string EncryptionKey
        {
            get { return strEncryptionKey; }
        }

        /// <summary>
        /// Must be set before decoding a machine-bound key, because DecodeLicenseFields adds it to
        /// the signed data it verifies.
        /// </summary>
        public override string MachineID
        {
            get { return strMachineID; }
            set { strMachineID = value; }
        }

        public override ELicenseType LicenseType
        {
            get { return lType; }
        }

        /// <summary>
        /// Set by HandleExpDate during initialization, and from the prefix letter in Decode.
        /// </summary>
        public override bool IsEvaluation
        {
            get { return bEvaluation; }
        }

        public ELicenseTypePrefix LicenseTypePrefix
        {
            get { return ucLicenseType; }
        }

        /// <summary>
        /// Assign this before generating or decoding; signing, verification, feature storage and
        /// logging all go through it.
        /// </summary>
        public LicenceManager LicenseManager
        {
            get { return License; }
            set { License = value; }
        }
        #endregion
    }
}
