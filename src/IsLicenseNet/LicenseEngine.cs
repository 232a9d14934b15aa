/*
 * Generates and verifies signed license keys. On the generating side, CreateLicense stores the
 * product data and BuildKeyList repeats the same steps for each key: GenerateKey lays out a header
 * and optional fields as text, and EncodeKey appends a signature from IsCrypto made with the
 * manager's Key. On the verifying side, Decode reads the license type from the first character and
 * undoes the leading-character mapping. It then hands over to DecodeProduct, which checks the
 * signature over the header fields with the manager's EncryptionKey and parses those fields back
 * into the engine's state. One set of license state serves both directions, along with a rolling
 * letter counter that changes how zero digits are written, and the engine needs an assigned
 * LicenseManager for keys, features and debug output.
 */
using System;
using System.Text;
using System.Collections;

using EvmeVia;
using Microsoft.AspNetCore.Http;



namespace IsLicenseNet
{
    /// <summary>
    /// Holds the state of one license at a time. SetLicenseData, ClearLicenseState and
    /// ApplyKeyState reset that state before filling it, but Decode does not clear fields whose
    /// flag is absent, so a value from an earlier call can survive a decode.
    /// </summary>
    public class LicenseEngine : LicenseEngineBase
    {
        /// <summary>
        /// Count of leading key characters that pass through arrNameBitsMap in EncodeKey and
        /// Decode, so EncodeKey needs a signed key of at least this many characters.
        /// </summary>
        private const int NUM_NAME_BITS = 25;

        private const int ID_PRODUCT_BITS = 21;
        private const int MAJOR_VERSION_BITS = 26;
        private const int MINOR_VERSION_BITS = 2;
        private const int MONTH_BITS = 5;
        private const int N_LICENSES_BITS = 17;
        private const int DURATION_BITS = 4;
        private const int FEATURES_BITS = 13;
        private const int VERSION_BITS = 6;

        private const string PREFIX = "-";
        private const char PREFIX_CHAR = '-';
        private const char CHAR_START_FEATURES = 'R';

        private const char CHAR_GUID_OFFSET = '\\';
        private const string CHAR_GUID_OFFSET_STRING = "\\";

        private const char UP_ONE_CHAR = '1';
        private const char DOWN_ONE_CHAR = '2';

        private const char FEATURE_0 = '5';
        private const char FEATURE_1 = '6';
        private const char FEATURE_2 = '7';
        private const char FEATURE_USERID_1 = 'M';
        private const string FEATURE_USERID_2 = "9";
        private const string FEATURE_USERID_S = "8";
        private const string FEATURE_USERID_R = "7";

        private const int NUM_FEATURE_BITS = 8;

        private const int MATRIX_SIZE = 16;

        private const int ENCRYPTION_KEY_EMBEDDED = 1;
        private const int ENCRYPTION_KEY_EXPLICIT = 2;
        private const int MACHINE_ID_EMBEDDED = 4;
        private const int CURR_DATE_EMBEDDED = 8;
        private const int HAS_TERMINAL_SERVICES = 16;
        private const int HAS_REMOTEAPP_FEATURE = 32;
        private const int HAS_REMOTE_DESKTOP_WEB_ACCESS_FEATURE = 64;
        private const int HAS_FLOATING_USERS = 128;

        //--------------------------------------------------------------------------------------------
        //	locals
        //--------------------------------------------------------------------------------------------
        private EvmeVia.IsCrypto objCrypto;
        /// <summary>
        /// Maps output position to source position for the first NUM_NAME_BITS characters.
        /// EncodeKey writes str[map[i]] at position i and Decode writes key[i] back at map[i], so
        /// the two steps undo each other only while the map is a permutation.
        /// </summary>
        private int[] arrNameBitsMap;
        private int[] arrNumBitsMap;
        /// <summary>
        /// Next letter that EncodeLetter writes in place of a '0' digit. It keeps advancing across
        /// calls and across keys, so encoding the same data twice gives different text, while
        /// DecodeLetter turns any such letter back into '0'.
        /// </summary>
        private int nNextLetter;
        private int nIDProduct;
        /// <summary>
        /// Prefix given to SetLicenseData and returned by Prefix(); Decode leaves it untouched.
        /// </summary>
        private string strID;
        private uint nLicenseID;
        private int nMajorVersion;
        private int nMinorVersion;
        private int[] arrFeatures;
        private DateTime expireDate;
        private int nExpirationDuration;
        private int nNumberOfLicenses;
        /// <summary>
        /// True only after DecodeProduct has parsed every field and the signature has verified;
        /// every reset path sets it to false.
        /// </summary>
        private bool bValid;
        private string strEncryptionKey;
        private string strMachineID;
        /// <summary>
        /// The underlying value is a character code: TryParseLicenseType casts the key's first
        /// character to it, GenerateKey writes it back as a character, and loadAFeatures switches
        /// on letters.
        /// </summary>
        private ELicenseType eLicenseType;
        /// <summary>
        /// Set by loadAFeatures from expiry data, or by Decode from the type letter through
        /// SetSCRUB. GenerateKey writes the duration and date fields only when this is true.
        /// </summary>
        private bool bEvaluation;
        /// <summary>
        /// Seed stored by CreateLicense; a seed of zero there means one is taken from the clock.
        /// </summary>
        private uint m_seed;
        //--------------------------------------------------------------------------------------------
        //	attribute property
        //--------------------------------------------------------------------------------------------
        private LicenceManager m_LicenseManager;

        /// <summary>
        /// The name bit map is the identity permutation of the first NUM_NAME_BITS positions, so
        /// the scramble in EncodeKey and its inverse in Decode keep every character in place.
        /// </summary>
        public LicenseEngine()
        {
            objCrypto = new IsCrypto();
            arrNameBitsMap = new int[NUM_NAME_BITS];
            for (int i = 0; i < NUM_NAME_BITS; i++)
                arrNameBitsMap[i] = i;
            nNextLetter = 'G';
        }
        //--------------------------------------------------------------------------------------------
        //	methods
        //--------------------------------------------------------------------------------------------

        internal void SetLicenseData(string prefix, int prod, int majorVer, int minorVer, int[] features, string strEncryptionKey, DateTime date, int expirationDuration, int NumberOfLicenses, ELicenseType a, string strMachineID)
        {
            // Clears bValid, the license ID and the evaluation flag before loadAFeatures runs. As
            // a result, evaluation is derived only from date and expirationDuration, and the type
            // letter a is remapped to its permanent or timed kind.
            strID = prefix;
            bValid = false;
            nIDProduct = prod;
            nMajorVersion = majorVer;
            nMinorVersion = minorVer;
            arrFeatures = features;
            this.strEncryptionKey = strEncryptionKey;
            nExpirationDuration = expirationDuration;
            this.strMachineID = strMachineID;
            nNumberOfLicenses = NumberOfLicenses;
            expireDate = date;
            nLicenseID = 0;
            eLicenseType = a;
            bEvaluation = false;
            loadAFeatures();
        }


        /// <summary>
        /// Resets to a default single-seat permanent state with product ID -1 and four zero feature
        /// words. loadAFeatures then sees no date and a duration of -1, so bEvaluation stays false
        /// and only the permanent mapping applies.
        /// </summary>
        internal void ClearLicenseState()
        {
            nMajorVersion = 0;
            bValid = false;
            nLicenseID = 0;
            expireDate = DateTime.MinValue;
            arrFeatures = new int[4];
            bEvaluation = false;
            nMinorVersion = 0;
            nIDProduct = -1;
            eLicenseType = ELicenseType.PermanentGeneric;
            nExpirationDuration = -1;
            strEncryptionKey = string.Empty;
            strMachineID = string.Empty;
            nNumberOfLicenses = 1;
            loadAFeatures();
        }

        /// <summary>
        /// Resets expiry, version, type and machine ID, but not product ID or license ID, then
        /// decodes str directly without Decode's first-letter scan or character unmapping. The type
        /// passed on is PermanentGeneric, and because strMachineID was just emptied, no machine ID
        /// joins the signed text.
        /// </summary>
        internal void ApplyKeyState(string str)
        {
            nMajorVersion = 0;
            bValid = false;
            expireDate = DateTime.MinValue;
            bEvaluation = false;
            nMinorVersion = 0;
            eLicenseType = ELicenseType.PermanentGeneric;
            nExpirationDuration = -1;
            strEncryptionKey = string.Empty;
            strMachineID = string.Empty;
            nNumberOfLicenses = 1;
            arrFeatures =  new int[4];

            DecodeProduct(str, "", "", ELicenseType.PermanentGeneric);
        }

        /// <summary>
        /// Decodes a license key
        /// </summary>
        /// <param name="encKey"></param>
        /// <param name="strEncryptionKey"></param>
        /// <returns></returns>
        public override bool Decode(string encKey, string strEncryptionKey)
        {
            // Null or empty input is rejected before the manager is touched.
            if (string.IsNullOrEmpty(encKey))
                return false;

            string key = encKey;
            // Every occurrence of a string-table text is removed from the working copy, while
            // TryParseLicenseType below still reads the first character of the unchanged encKey.
            key = key.Replace(StringTable.GetString2(55454), "");
            m_LicenseManager.DebugPrint(string.Format(StringTable.GetString2(50024), encKey));

            ELicenseType eType = ELicenseType.PermanentGeneric;
            bool bEval = false;
            // first scan the first letter of the name to determine key type
            TryParseLicenseType(encKey, ref eType, ref bEval);
            // Throws if stripping left the key empty, since this read sits outside any try block.
            char g = key[0];
            string prefix = g.ToString();
            if (eType == ELicenseType.PermanentComputerName)
                _ = Environment.MachineName;

            string encryptionKey = key;
            StringBuilder temp = new StringBuilder(key);
            m_LicenseManager.DebugPrint(string.Format(StringTable.GetString2(55440), encryptionKey));
            int keyLength = key.Length;
            // Keys shorter than 24 characters skip the unmapping and go on unchanged. Inside the
            // loop, offsets or target positions beyond the key's end are skipped instead of
            // failing.
            if (keyLength >= 24)
            {
                // undo the scrambling of the leading characters
                for (int offset = 0; offset < NUM_NAME_BITS; ++offset)
                {
                    if (offset >= key.Length)
                        continue;

                    char checksumChar = key[offset];
                    int position = arrNameBitsMap[offset];
                    if (position >= keyLength)
                        continue;

                    // Inverse of EncodeKey's scramble: the character read at offset goes back to
                    // the source position that the map recorded.
                    temp[position] = checksumChar;
                }
                encryptionKey = temp.ToString();
            }

            m_LicenseManager.DebugPrint(string.Format(StringTable.GetString2(55787), encryptionKey));
            // The evaluation flag comes from the first letter here, not from the decoded fields,
            // and DecodeProduct does not change it.
            SetSCRUB(bEval);
            // The result is both returned and kept in bValid for IsValid().
            return DecodeProduct(encryptionKey, strEncryptionKey, prefix, eType);
        }

        /// <summary>
        /// Produces numKeys signed keys from the state set by CreateLicense. Returns an empty list,
        /// generating nothing, when the manager has no signing Key.
        /// </summary>
        internal ArrayList BuildKeyList(int numKeys)
        {
            string temp;
            int keyIndex;

            ArrayList retVal = new ArrayList();

            if (string.IsNullOrEmpty(m_LicenseManager.Key))
                return retVal;

            string curKey = string.Empty;
            for (keyIndex = 0; keyIndex < numKeys; ++keyIndex)
            {
                // EncodeKey returns an empty string when signing yields no signature, so the key
                // is regenerated, with new zero letters, until one succeeds.
                while (curKey.Length == 0)
                {
                    temp = GenerateKey();
                    curKey = EncodeKey(temp);
                }

                retVal.Add(curKey);
                // Cleared so that the while loop runs again for the next key.
                curKey = string.Empty;
            }

            return retVal;
        }

        /// <summary>
        /// Reads the type from the first character; a null or empty encKey throws inside the try
        /// and leaves PermanentGeneric. evaluation is only ever set to true here, so callers must
        /// initialise it to false.
        /// </summary>
        internal static void TryParseLicenseType(string encKey, ref ELicenseType a, ref bool evaluation)
        {
            ELicenseType aTemp = ELicenseType.PermanentGeneric;
            try
            {
                aTemp = (ELicenseType)encKey[0];
            }
            catch 
            {
            }
            a = aTemp;
            // Only these eight trial and evaluation kinds mark the key as evaluation; subscription
            // kinds leave the flag as it was.
            switch (a)
            {
                case ELicenseType.EvaluationComputerName:
                case ELicenseType.TrialComputerKey:
                case ELicenseType.EvaluationGeneric:
                case ELicenseType.TrialActivation:
                case ELicenseType.TrialCloudActivation:
                case ELicenseType.TrialCloudComputerKey:
                case ELicenseType.TrialFloatingActivation:
                case ELicenseType.TrialFloatingComputerKey:
                    evaluation = true;
                    break;
            }
        }

        /// <summary>
        /// Always returns true and does not check its arguments; the values are only stored for
        /// GenerateKey to read later.
        /// </summary>
        internal bool CreateLicense(string prefix, uint seed, int productID, int majorVersion, int minorVersion, int[] features, string strEncryptionKey, DateTime date, int expirationDuration, int NumberOfLicenses, ELicenseType a, string strMachineID)
        {

            if (seed == 0)
            {
                // Ticks is a 64-bit count, so the cast keeps only its low 32 bits under the
                // default unchecked arithmetic.
                m_seed = (uint)DateTime.Now.Ticks;
            }
            else
            {
                m_seed = seed;
            }

            this.SetLicenseData(prefix, productID, majorVersion, minorVersion, features, strEncryptionKey, date, expirationDuration, NumberOfLicenses, a, strMachineID);

            return true;
        }

        /// <summary>
        /// Builds the unsigned key text: a header of type character, key version and flag field,
        /// then product ID, major and minor version, then optional fields in the order licenses,
        /// duration, features and date, which is the order DecodeProduct reads them. The flag bits
        /// are 1 for features, 2 for licenses, 4 for duration and 8 for date. DecodeProduct adds 4,
        /// 3, 8 and 5 characters for them to a 10-character base, so each formatted field must have
        /// exactly that width.
        /// </summary>
        private string GenerateKey()
        {
            int index;
            int flags = 0;
            int numberOfLicenses;
            string sTemp;
            StringBuilder retString = new StringBuilder();

            retString.Append(GiveStringNumber(ProductID, StringTable.GetString2(54789)));
            retString.Append(GiveStringNumber(MajorVersion, StringTable.GetString2(54789)));
            retString.Append(GiveStringNumber(MinorVersion, StringTable.GetString2(54789)));

            numberOfLicenses = nNumberOfLicenses;
            // A single license writes no field and sets no flag; the decoder then falls back to
            // its default count.
            if (numberOfLicenses > 1)
            {
                sTemp = GiveStringNumber(numberOfLicenses, StringTable.GetString2(55270));
                retString.Append(EncodeLetter(sTemp));
                flags |= 2;
            }

            bool evaluation = IsEvaluation;
            if (evaluation && ExpirationDuration > 0)
            {
                int duration = ExpirationDuration;
                // Capped at 4095 so the value fits in three hex digits, the width DecodeProduct
                // reads for this field.
                if (duration > 4095)
                    duration = 4095;

                sTemp = GiveStringNumber(duration, StringTable.GetString2(55257));
                retString.Append(EncodeLetter(sTemp));
                flags |= 4;
            }

            // Features come from the manager, not from the array passed to CreateLicense. All four
            // words are written if any one of them is non-zero; for example, words 0, 5, 0, 0 set
            // flag 1 and add four fields.
            for (index = 0; index < 4; ++index)
            {
                if (m_LicenseManager.GetFeatures(index) != 0)
                    flags |= 1;
            }

            if ((flags & 1) == 1)
            {
                for (index = 0; index < 4; ++index)
                {
                    sTemp = GiveStringNumber(m_LicenseManager.GetFeatures(index), StringTable.GetString2(60004));
                    retString.Append(EncodeLetter(sTemp));
                }
            }

            if (evaluation)
            {
                DateTime expiration = ExpirationDate;
                // Only years 2001 to 2999 are written. The year is stored as an offset from 2000
                // and capped at 255, so 2027 becomes 27.
                if (expiration != DateTime.MinValue && expiration.Year > 2000 && expiration.Year < 3000)
                {
                    flags |= 8;

                    int day = ExpirationDay;
                    int month = ExpirationMonth;
                    int year = ExpirationYear;
                    year -= 2000;
                    if (year > 255)
                        year = 255;

                    // The month is not letter-encoded, matching DecodeProduct, which reads its
                    // single character without DecodeLetter; day and year do go through
                    // EncodeLetter.
                    retString.Append(GiveStringNumber(month, StringTable.GetString2(59960)));
                    retString.Append(EncodeLetter(GiveStringNumber(day, StringTable.GetString2(60004))));
                    retString.Append(EncodeLetter(GiveStringNumber(year, StringTable.GetString2(60004))));
                }
            }

            // header: license type, key version and the flags of the optional fields
            retString.Insert(0, EncodeLetter(GiveStringNumber(flags, StringTable.GetString2(60004))));
            // Each Insert goes to index 0, so these lines run in reverse of the final layout: the
            // type character comes first, then this version field, then the flag field inserted
            // just above.
            retString.Insert(0, GiveStringNumber(8, StringTable.GetString2(59960)));
            retString.Insert(0, (char)(int)eLicenseType);

            return retString.ToString();
        }

        /// <summary>
        /// Signs the field text using the manager's Key, with the upper-cased machine ID appended
        /// for machine-bound types, and appends the signature to the unsigned text only; the
        /// machine ID itself never appears in the key. An empty signature yields an empty result,
        /// which BuildKeyList treats as a retry.
        /// </summary>
        private string EncodeKey(string str)
        {
            string retVal = string.Empty;
            string machineID = MachineID;
            m_LicenseManager.DebugPrint(StringTable.GetString2(59896));
            ELicenseType licenseType = LicenseType;
            string attemptKey = str;

            switch (licenseType)
            {
                case ELicenseType.PermanentGeneric:
                case ELicenseType.PermanentActivation:
                case ELicenseType.SubscriptionActivation:
                case ELicenseType.TrialActivation:
                case ELicenseType.PermanentFloatingActivation:
                case ELicenseType.TrialFloatingActivation:
                case ELicenseType.SubscriptionFloatingActivation:
                case ELicenseType.PermanentCloudActivation:
                case ELicenseType.TrialCloudActivation:
                case ELicenseType.SubscriptionCloudActivation:
                    break;
                default:
                    // Every type not listed above is machine-bound; if no machine ID is set, the
                    // text is signed as it is.
                    if (!string.IsNullOrEmpty(machineID))
                    {
                        machineID = machineID.ToUpperInvariant();
                        attemptKey = attemptKey + machineID;
                    }
                    break;
            }

            string signature = objCrypto.SignMessage(attemptKey, m_LicenseManager.Key);
            if (!string.IsNullOrEmpty(signature))
            {
                str = str + signature;
                int len = str.Length;
                int index;
                StringBuilder maskTemp = new StringBuilder(str.Length);

                // scramble the leading characters through the name bit map
                for (index = 0; index < NUM_NAME_BITS; ++index)
                {
                    // Needs at least NUM_NAME_BITS characters in str, or the indexing throws. With
                    // the identity map from the constructor, the output equals the input.
                    maskTemp.Insert(index, str[arrNameBitsMap[index]].ToString());
                }

                // Characters past the mapped range are copied unchanged.
                for (index = NUM_NAME_BITS; index < len; ++index)
                {
                    maskTemp.Insert(index, str[index].ToString());
                }

                retVal = maskTemp.ToString();
            }

            m_LicenseManager.DebugPrint(string.Concat(StringTable.GetString2(59827), retVal));
            return retVal;
        }

        /// <summary>
        /// Cuts strKey into nNumParts decimal pieces of nSizeOfLongPart characters each, reads each
        /// piece as a 64-bit unsigned number, and appends it formatted with a string-table pattern
        /// sized to the piece, in upper case. Substring throws if strKey is shorter than nNumParts
        /// times nSizeOfLongPart.
        /// </summary>
        private string ConvertLongPartsToHex(string strKey, int nNumParts, int nSizeOfHexPart, int nSizeOfLongPart)
        {
            string retVal = string.Empty;
            int dataPointer = 0;

            for (int part = 0; part < nNumParts; part++)
            {
                string longPart = strKey.Substring(dataPointer, nSizeOfLongPart);
                if (longPart.Length != 0)
                {
                    ulong value = Convert.ToUInt64(longPart);
                    string hexPart = string.Format(string.Format(StringTable.GetString2(58901), longPart.Length), value);
                    hexPart = hexPart.ToUpper();
                    retVal = retVal + hexPart;
                }
                dataPointer += nSizeOfLongPart;
            }

            return retVal;
        }

        /// <summary>
        /// Splits strKey into nNumParts equal hex pieces, parses each as a 32-bit unsigned number,
        /// and appends it formatted with a string-table pattern sized by nSizeOfLongPart. Leftover
        /// characters from an uneven split are dropped; for example, seven characters in two parts
        /// give two pieces of three. An empty piece is skipped, and a piece longer than eight hex
        /// digits or containing letters from G upward throws, so letter-encoded fields must pass
        /// through DecodeLetter first.
        /// </summary>
        private string ConvertHexPartsToLong(string strKey, int nNumParts, int nSizeOfLongPart)
        {
            string retVal = string.Empty;
            int partLength = strKey.Length / nNumParts;
            int dataPointer = 0;

            for (int part = 0; part < nNumParts; part++)
            {
                string hexPart = strKey.Substring(dataPointer, partLength);
                if (hexPart.Length != 0)
                {
                    uint value = Convert.ToUInt32(hexPart, 16);
                    string longPart = string.Format(string.Format(StringTable.GetString2(59291), nSizeOfLongPart), value);
                    retVal = retVal + longPart;
                }
                dataPointer += partLength;
            }

            return retVal;
        }

        /// <summary>
        /// Sets the evaluation flag directly, bypassing the derivation in loadAFeatures.
        /// </summary>
        private void SetSCRUB(bool bVal)
        {
            bEvaluation = bVal;
        }

        /// <summary>
        /// Expands a year string. Negative values and four-character strings are returned as
        /// parsed; two-character strings 96 to 99 become 1996 to 1999 and the rest get 2000 added,
        /// so "07" gives 2007. Other lengths are returned unchanged, and non-numeric text throws
        /// from int.Parse.
        /// </summary>
        private int Xlate(string year)
        {
            int a = int.Parse(year);
            if (a < 0)
            {
                return a;
            }

            if (year.Length == 4)
            {
                return a;
            }

            if (year.Length == 2)
            {
                if (a >= 96 && a <= 99)
                {
                    a = a + 1900;
                }
                else
                {
                    a = a + 2000;
                }
            }

            return a;
        }

        /// <summary>
        /// Formats with the current culture. The width of each field comes from the string-table
        /// format passed in, and DecodeProduct depends on those widths.
        /// </summary>
        private string GiveStringNumber(int number, string format)
        {
            return number.ToString(format);
        }

        /// <summary>
        /// Replaces every '0' with a letter from the rolling counter; all other characters pass
        /// through unchanged.
        /// </summary>
        private string EncodeLetter(string hexValue)
        {
            var tempString = new StringBuilder();
            for (int i = 0; i < hexValue.Length; i++)
            {
                char tempChar = hexValue[i];
                if (tempChar == '0')
                {
                    // every zero is replaced by the next letter from G to Z, skipping I, L and O
                    tempString.Append((char)nNextLetter);
                    nNextLetter++;
                    if (nNextLetter > 'Z')
                    {
                        nNextLetter = 'G';
                    }
                    else if (nNextLetter == 'I' || nNextLetter == 'L' || nNextLetter == 'O')
                    {
                        nNextLetter++;
                    }
                }
                else
                {
                    tempString.Append(tempChar);
                }
            }

            return tempString.ToString();
        }

        /// <summary>
        /// Turns every character from 'G' upward, lower-case letters included, back into '0',
        /// undoing EncodeLetter whichever letter was used. Hex digits A to F and numerals pass
        /// through.
        /// </summary>
        private string DecodeLetter(string hexValue)
        {
            var tempString = new StringBuilder();
            for (int i = 0; i < hexValue.Length; i++)
            {
                char tempChar = hexValue[i];
                if (tempChar >= 'G')
                {
                    tempString.Append('0');
                }
                else
                {
                    tempString.Append(tempChar);
                }
            }

            return tempString.ToString();
        }

        /// <summary>
        /// Marks the license as evaluation when an expiry date or a positive duration is set, but
        /// never clears the flag, so callers must reset bEvaluation first. It then maps the type
        /// letter to a concrete kind; for example, 'F' becomes PermanentActivation without expiry
        /// data and SubscriptionActivation with it, and letters with no case keep their value.
        /// </summary>
        private void loadAFeatures()
        {
            if (expireDate != DateTime.MinValue)
            {
                bEvaluation = true;
            }
            if (nExpirationDuration > 0)
            {
                bEvaluation = true;
            }

            if (bEvaluation == false)
            {
                // Several letters share a kind here; for example, 'A', 'B' and 'F' all become
                // PermanentActivation.
                switch ((int)eLicenseType)
                {
                    case (int)'A':
                        eLicenseType = ELicenseType.PermanentActivation;
                        break;
                    case (int)'C':
                        eLicenseType = ELicenseType.PermanentComputerName;
                        break;
                    case (int)'U':
                        eLicenseType = ELicenseType.PermanentComputerKey;
                        break;
                    case (int)'G':
                        eLicenseType = ELicenseType.PermanentGeneric;
                        break;
                    case (int)'K':
                        eLicenseType = ELicenseType.PermanentFloatingActivation;
                        break;
                    case (int)'N':
                        eLicenseType = ELicenseType.PermanentFloatingComputerKey;
                        break;
                    case (int)'R':
                        eLicenseType = ELicenseType.PermanentCloudActivation;
                        break;
                    case (int)'W':
                        eLicenseType = ELicenseType.PermanentCloudComputerKey;
                        break;
                    case (int)'F':
                        eLicenseType = ELicenseType.PermanentActivation;
                        break;
                    case (int)'J':
                        eLicenseType = ELicenseType.PermanentComputerKey;
                        break;
                    case (int)'M':
                        eLicenseType = ELicenseType.PermanentFloatingActivation;
                        break;
                    case (int)'Q':
                        eLicenseType = ELicenseType.PermanentFloatingComputerKey;
                        break;
                    case (int)'T':
                        eLicenseType = ELicenseType.PermanentCloudActivation;
                        break;
                    case (int)'Y':
                        eLicenseType = ELicenseType.PermanentCloudComputerKey;
                        break;
                    case (int)'B':
                        eLicenseType = ELicenseType.PermanentActivation;
                        break;
                    case (int)'S':
                        eLicenseType = ELicenseType.PermanentCloudActivation;
                        break;
                    case (int)'X':
                        eLicenseType = ELicenseType.PermanentCloudComputerKey;
                        break;
                    case (int)'V':
                        eLicenseType = ELicenseType.PermanentComputerKey;
                        break;
                    case (int)'L':
                        eLicenseType = ELicenseType.PermanentFloatingActivation;
                        break;
                    case (int)'P':
                        eLicenseType = ELicenseType.PermanentFloatingComputerKey;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // The timed table has no case for 'K', 'N', 'R', 'V' or 'W', so those letters keep
                // their value when evaluation is set.
                switch ((int)eLicenseType)
                {
                    case (int)'A':
                        eLicenseType = ELicenseType.TrialActivation;
                        break;
                    case (int)'B':
                        eLicenseType = ELicenseType.TrialActivation;
                        break;
                    case (int)'C':
                        eLicenseType = ELicenseType.EvaluationComputerName;
                        break;
                    case (int)'F':
                        eLicenseType = ELicenseType.SubscriptionActivation;
                        break;
                    case (int)'G':
                        eLicenseType = ELicenseType.EvaluationGeneric;
                        break;
                    case (int)'J':
                        eLicenseType = ELicenseType.SubscriptionComputerKey;
                        break;
                    case (int)'L':
                        eLicenseType = ELicenseType.TrialFloatingActivation;
                        break;
                    case (int)'M':
                        eLicenseType = ELicenseType.SubscriptionFloatingActivation;
                        break;
                    case (int)'P':
                        eLicenseType = ELicenseType.TrialFloatingComputerKey;
                        break;
                    case (int)'Q':
                        eLicenseType = ELicenseType.SubscriptionFloatingComputerKey;
                        break;
                    case (int)'S':
                        eLicenseType = ELicenseType.TrialCloudActivation;
                        break;
                    case (int)'T':
                        eLicenseType = ELicenseType.SubscriptionCloudActivation;
                        break;
                    case (int)'U':
                        eLicenseType = ELicenseType.TrialComputerKey;
                        break;
                    case (int)'X':
                        eLicenseType = ELicenseType.TrialCloudComputerKey;
                        break;
                    case (int)'Y':
                        eLicenseType = ELicenseType.SubscriptionCloudComputerKey;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the next numDigits characters and advances dataPointer. If the field would run
        /// past the end, it returns an empty string without advancing, which makes the later
        /// parsing of that field throw, so DecodeProduct fails through its catch.
        /// </summary>
        private string DecodeAField(string key, int numDigits, ref int dataPointer)
        {
            string rString;
            if (dataPointer + numDigits > key.Length)
            {
                return string.Empty;
            }

            rString = key.Substring(dataPointer, numDigits);
            dataPointer = dataPointer + numDigits;
            return rString;
        }

        /// <summary>
        /// Checks the key length and the manager's EncryptionKey, reads the flag field to work out
        /// how long the fields are, and verifies the last 16 characters as a signature over those
        /// fields before parsing the fields into engine state. A failed signature does not stop
        /// parsing: the fields are still stored, and only the result and bValid become false. Any
        /// exception, whether from a short key, bad digits or an impossible date, returns false
        /// with bValid cleared.
        /// </summary>
        private bool DecodeProduct(string strKey, string strEncryptionKey, string strPrefix, ELicenseType a)
        {
            bool retVal = true;
            int namelength;
            int FTLength;
            long x;

            bValid = false;
            eLicenseType = a;
            try
            {
                // check validity
                namelength = strKey.Length;
                if (namelength == 0)
                {
                    m_LicenseManager.DebugPrint(string.Format(StringTable.GetString2(58094)));
                    return false;
                }

                // At least 17 characters are required, so the 16-character signature slice below
                // leaves at least one character before it.
                if (namelength < 17)
                {
                    m_LicenseManager.DebugPrint(string.Format(StringTable.GetString2(57966)));
                    return false;
                }

                // Verification uses the manager's EncryptionKey, not the strEncryptionKey
                // argument.
                if (string.IsNullOrEmpty(m_LicenseManager.EncryptionKey))
                {
                    m_LicenseManager.DebugPrint(string.Format(StringTable.GetString2(57896)));
                    return false;
                }

                // Characters 2 and 3 hold the flag field, after the type and version characters.
                // For example, "GB" decodes to "0B", which is 11, meaning flags 1, 2 and 8.
                x = Convert.ToInt64(DecodeLetter(strKey.Substring(2, 2)), 16);

                // The base of 10 covers type 1, version 1, flags 2 and three 2-character numbers;
                // with flags 11 the length becomes 10 + 4 + 8 + 5 = 27.
                FTLength = 10;
                // number of licenses
                if ((x & 2) == 2)
                    FTLength = FTLength + 4;

                // features
                if ((x & 1) == 1)
                    FTLength = FTLength + 8;

                // expiration duration
                if ((x & 4) == 4)
                    FTLength = FTLength + 3;

                // expiration date
                if ((x & 8) == 8)
                    FTLength = FTLength + 5;

                if (strKey.Length < FTLength)
                {
                    m_LicenseManager.DebugPrint(string.Format(StringTable.GetString2(58215)));
                    return false;
                }

                string headerBits = strKey.Substring(0, FTLength);
                // The signature is taken from the end of the key, independent of FTLength.
                string signature = strKey.Substring(namelength - 16, 16);

                // Machine-bound types sign the fields plus the upper-cased machine ID, so the key
                // verifies only when MachineID holds the same value before decoding. A null
                // strMachineID throws here and fails the decode.
                if (strMachineID.Length > 0 &&
                    a != ELicenseType.PermanentGeneric &&
                    a != ELicenseType.PermanentActivation &&
                    a != ELicenseType.SubscriptionActivation &&
                    a != ELicenseType.TrialActivation &&
                    a != ELicenseType.PermanentFloatingActivation &&
                    a != ELicenseType.TrialFloatingActivation &&
                    a != ELicenseType.SubscriptionFloatingActivation &&
                    a != ELicenseType.PermanentCloudActivation &&
                    a != ELicenseType.TrialCloudActivation &&
                    a != ELicenseType.SubscriptionCloudActivation &&
                    a != ELicenseType.EvaluationGeneric)
                {
                    strMachineID = strMachineID.ToUpperInvariant();
                    headerBits = headerBits + strMachineID;
                }

                if (signature.Length != 16)
                    return false;

                m_LicenseManager.DebugPrint(string.Format(StringTable.GetString2(58159), headerBits));
                try
                {
                    // A failed or throwing verification clears retVal, but parsing continues, so
                    // the fields below are still filled from the key.
                    if (!objCrypto.VerifyMessage(signature, headerBits, m_LicenseManager.EncryptionKey))
                    {
                        m_LicenseManager.DebugPrint(string.Format(StringTable.GetString2(57569), string.Empty));
                        retVal = false;
                    }
                }
                catch
                {
                    retVal = false;
                }
                m_LicenseManager.DebugPrint(string.Format(StringTable.GetString2(57444)));

                // The discarded slice throws unless at least 16 characters follow the fields,
                // sending short keys to the catch below.
                _ = strKey.Substring(FTLength, 16);
                string key = strKey;
                m_LicenseManager.DebugPrint(string.Format(StringTable.GetString2(57755), key));

                int dataPointer = 0;
                // license type
                DecodeAField(key, 1, ref dataPointer);
                // The version character is converted only for the debug output; for the type and
                // flag fields, only the advance of dataPointer matters.
                string version = ConvertHexPartsToLong(DecodeAField(key, 1, ref dataPointer), 1, 4);
                m_LicenseManager.DebugPrint(string.Format(StringTable.GetString2(57831), version));
                // flags
                DecodeAField(key, 2, ref dataPointer);

                // Product ID, major and minor version are two characters each and are parsed as
                // decimal without DecodeLetter, so a letter in these fields throws.
                string productID = DecodeAField(key, 2, ref dataPointer);
                nIDProduct = int.Parse(productID);
                string majorVersion = DecodeAField(key, 2, ref dataPointer);
                nMajorVersion = int.Parse(majorVersion);
                string minorVersion = DecodeAField(key, 2, ref dataPointer);
                nMinorVersion = int.Parse(minorVersion);

                // This default text from the string table is what gets parsed when flag 2 is
                // absent.
                string numLics = StringTable.GetString2(57773);
                if ((x & 2) == 2)
                {
                    string encodedLics = DecodeLetter(DecodeAField(key, 4, ref dataPointer));
                    numLics = ConvertHexPartsToLong(encodedLics, 1, 4);
                }
                nNumberOfLicenses = int.Parse(numLics);

                if ((x & 4) == 4)
                {
                    string encodedDuration = DecodeLetter(DecodeAField(key, 3, ref dataPointer));
                    string duration = ConvertHexPartsToLong(encodedDuration, 1, 3);
                    // A converted duration shorter than three characters marks the key invalid,
                    // but the value is still stored.
                    if (duration.Length < 3)
                        retVal = false;

                    nExpirationDuration = int.Parse(duration);
                }

                if ((x & 1) == 1)
                {
                    string featureList = DecodeAField(key, 8, ref dataPointer);
                    string[] features = new string[4];
                    int featurePointer = 0;
                    // Four 2-character letter-encoded hex words; for example, "GA" becomes "0A",
                    // read as hex 10. The results are stored in the manager, not in arrFeatures.
                    for (int index = 0; index < 4; index++)
                    {
                        features[index] = DecodeLetter(featureList.Substring(featurePointer, 2));
                        featurePointer += 2;
                        features[index] = ConvertHexPartsToLong(features[index], 1, 4);
                    }

                    for (long featureSet = 0; featureSet < 4; featureSet++)
                    {
                        m_LicenseManager.SetFeatures(featureSet, int.Parse(features[featureSet]));
                    }
                }

                if ((x & 8) == 8)
                {
                    // Five characters: month 1, day 2, year offset 2.
                    string dateField = DecodeAField(key, 5, ref dataPointer);
                    if (!string.IsNullOrEmpty(dateField))
                    {
                        int fieldPointer = 0;
                        int fieldLength = 1;
                        string monthField = ConvertHexPartsToLong(dateField.Substring(fieldPointer, fieldLength), 1, fieldLength);
                        fieldPointer += fieldLength;
                        fieldLength = 2;
                        string dayField = ConvertHexPartsToLong(DecodeLetter(dateField.Substring(fieldPointer, fieldLength)), 1, fieldLength);
                        fieldPointer += fieldLength;
                        fieldLength = 2;
                        string yearField = ConvertHexPartsToLong(DecodeLetter(dateField.Substring(fieldPointer, fieldLength)), 1, fieldLength);

                        int day = int.Parse(dayField);
                        int month = int.Parse(monthField);
                        int year = int.Parse(yearField) + 2000;

                        // Out-of-range parts leave expireDate unchanged. A combination such as day
                        // 31 in a 30-day month passes this check, makes the DateTime constructor
                        // throw, and fails the decode.
                        if (day >= 1 && day <= 31 && month >= 1 && month <= 12 && year >= 1999 && year < 3000)
                        {
                            // The expiry is set to the last second of that day.
                            expireDate = new DateTime(year, month, day, 23, 59, 59);
                        }
                    }
                }

                if (!retVal)
                {
                    m_LicenseManager.DebugPrint(string.Format(StringTable.GetString2(57713)));
                }
                else
                {
                    m_LicenseManager.DebugPrint(string.Format(StringTable.GetString2(270)));
                }
                bValid = retVal;
            }
            catch (System.Exception ex)
            {
                m_LicenseManager.DebugPrint(string.Format(StringTable.GetString2(5802) + ex.Message));
                bValid = false;
                return false;
            }

            return retVal;
        }

        /// <summary>
        /// Reflects the last decode only; SetLicenseData and the reset methods set it to false.
        /// </summary>
        public override bool IsValid()
        {
            return bValid;
        }

        public override string Prefix()
        {
            return strID;
        }

        public override uint LicenseID()
        {
            return nLicenseID;
        }

        public override int ProductID
        {
            get { return nIDProduct; }
        }

        public override int MajorVersion
        {
            get { return nMajorVersion; }
        }

        public override int MinorVersion
        {
            get { return nMinorVersion; }
        }

        /// <summary>
        /// Reads from the manager, where DecodeProduct stores decoded feature words.
        /// </summary>
        public override int Features(int featureSet)
        {
            return m_LicenseManager.GetFeatureSet(featureSet);
        }

        /// <summary>
        /// Returns -1 when no expiry date is set, that is, while expireDate is DateTime.MinValue;
        /// ExpirationYear and ExpirationDay behave the same way.
        /// </summary>
        public override int ExpirationMonth
        {
            get
            {

                if (expireDate != DateTime.MinValue)
                {
                    return expireDate.Month;
                }
                return -1;
            }
        }

        public override int ExpirationYear
        {
            get
            {
                if (expireDate != DateTime.MinValue)
                {
                    return expireDate.Year;
                }
                return -1;
            }
        }

        public override int ExpirationDay
        {
            get
            {
                if (expireDate != DateTime.MinValue)
                {
                    return expireDate.Day;
                }
                return -1;
            }
        }

        public override DateTime ExpirationDate
        {
            get { return expireDate; }
        }

        /// <summary>
        /// Is -1 after the reset methods; only positive values count as an evaluation duration in
        /// loadAFeatures and GenerateKey.
        /// </summary>
        public override int ExpirationDuration
        {
            get { return nExpirationDuration; }
        }

        public override int NumberOfLicenses
        {
            get { return nNumberOfLicenses; }
        }

        public override string EncryptionKey
        {
            get { return strEncryptionKey; }
        }

        /// <summary>
        /// Must be set before encoding or decoding a machine-bound key, because both directions
        /// append it to the signed text.
        /// </summary>
        public override string MachineID
        {
            get { return strMachineID; }
            set { strMachineID = value; }
        }

        public override ELicenseType LicenseType
        {
            get { return eLicenseType; }
        }

        public override bool IsEvaluation
        {
            get { return bEvaluation; }
        }

        /// <summary>
        /// Must be assigned before Decode, BuildKeyList or Features is used, since they dereference
        /// it without a null check.
        /// </summary>
        public LicenceManager LicenseManager
        {
            get { return m_LicenseManager; }
            set { m_LicenseManager = value; }
        }
    }

}
