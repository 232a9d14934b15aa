using System;
using System.Collections.Generic;
using System.Globalization;

using PelreBex;

namespace QlmServerUtils
{
    /// <summary>
    /// Represents the parameters created be the ECC and RSA crypto services.
    /// </summary>
    public class QlmKeyPair
    {
        public QlmKeyPair()
        {
        }

        public QlmKeyPair(String puk, String prk, DateTime rotationDate)
        {
            PublicKey = puk;
            PrivateKey = prk;
            RotationDate = rotationDate;
        }

        private string puk;
        public string PublicKey
        {
            get { return puk; }
            set { puk = value; }
        }

        private string prk;
        public string PrivateKey
        {
            get { return prk; }
            set { prk = value; }
        }

        private DateTime rotationDate = DateTime.MinValue;
        public DateTime RotationDate
        {
            get { return rotationDate; }
            set { rotationDate = value; }
        }
    }


    /// <summary>
    /// Manages the related keys rotations and back dated encrypted assets.
    /// </summary>
    public class QlmKeysManager
    {
        private const String LogSource = "QlmKeysManager";
        private const string KeyPairSeparator = ";;";
        private const string FieldSeparator = "!!";

        public QlmKeyPair EccKey
        {
            get { return eccKey; }
            set { eccKey = value; }
        }

        public QlmKeyPair RsaKey
        {
            get { return rsaKey; }
            set { rsaKey = value; }
        }

        public List<QlmKeyPair> PreviousEccKeys
        {
            get { return previousEccKeys; }
            set { previousEccKeys = value; }
        }

        public List<QlmKeyPair> PreviousRSAKeys
        {
            get { return previousRsaKeys; }
            set { previousRsaKeys = value; }
        }

        public string EncryptionKey
        {
            get { return encryptionKey; }
            set { encryptionKey = value; }
        }

        public string SerializePreviousEncryptionKeys(bool includeKeyRollDate, bool includePrivateKey, bool encryptData)
        {
            String val = String.Empty;
            foreach (QlmKeyPair kp in previousEccKeys)
            {
                val += QlmKeysManager.ConcatenateEncryptionKeyPair(kp, includeKeyRollDate, includePrivateKey, encryptData);
            }
            return val;
        }

        public string SerializePreviousMEncryptionKeys(bool includeKeyRollDate, bool includePrivateKey, bool encryptData)
        {
            String val = String.Empty;
            foreach (QlmKeyPair kp in previousRsaKeys)
            {
                val += QlmKeysManager.ConcatenateEncryptionKeyPair(kp, includeKeyRollDate, includePrivateKey, encryptData);
            }
            return val;
        }


        public List<QlmKeyPair> DeserializePreviousEncryptionKeys(string val)
        {
            List<QlmKeyPair> res = new List<QlmKeyPair>();
            string[] arrSep = new string[] { QlmKeysManager.KeyPairSeparator };
            string[] arrKeySep = new string[] { QlmKeysManager.FieldSeparator };
            string[] arrVal = null;
            string[] arrKvRes = null;
            int i = 0;
            string keyVal;
            DateTime rotationDate;
            string cryptoKey;

            arrVal = val.Split(arrSep, StringSplitOptions.RemoveEmptyEntries);

            for (i = 0; i < arrVal.Length; i++)
            {
                keyVal = arrVal[i];
                try
                {
                    arrKvRes = keyVal.Split(arrKeySep, StringSplitOptions.None);
                    cryptoKey = String.Empty;
                    rotationDate = DateTime.MinValue;
                    if (arrKvRes.Length > 1)
                    {
                        if (!String.IsNullOrEmpty(arrKvRes[1]))
                        {
                            try
                            {
                                rotationDate = DateTime.ParseExact(arrKvRes[1], QlmLicenseLib.QlmLicense.DATE_FORMAT, CultureInfo.InvariantCulture);
                            }
                            catch (Exception e)
                            {
                                TelroNex.WriteError(String.Format("{0}: {1}", arrKvRes[1], e.ToString()), 21, QlmKeysManager.LogSource);
                            }
                        }
                        if (arrKvRes.Length > 2)
                        {
                            cryptoKey = IsCrypt.Decrypt(arrKvRes[2], TelroNex.ISGUIDE);
                        }
                    }
                    res.Add(new QlmKeyPair(arrKvRes[0], cryptoKey, rotationDate));
                }
                catch (Exception e)
                {
                    TelroNex.WriteError(String.Format("{0}: {1}", i, e.ToString()), 20, QlmKeysManager.LogSource);
                }
            }
            return res;
        }

        public static string ConcatenateEncryptionKeyPair(QlmKeyPair kp, bool includeKeyRollDate, bool includePrivateKey, bool encryptData)
        {
            String val = kp.PublicKey;
            if (includeKeyRollDate)
            {
                val = val + QlmKeysManager.FieldSeparator + kp.RotationDate.ToString(QlmLicenseLib.QlmLicense.DATE_FORMAT);
            }
            if (includePrivateKey)
            {
                if (encryptData)
                {
                    val = val + QlmKeysManager.FieldSeparator + IsCrypt.Encrypt(kp.PrivateKey ?? string.Empty, TelroNex.ISGUIDE);
                }
                else
                {
                    val = val + QlmKeysManager.FieldSeparator + kp.PrivateKey;
                }
            }
            val = val + QlmKeysManager.KeyPairSeparator;
            return val;
        }

        /// <summary>
        /// The EccKey in Qlm KeyPair format
        /// </summary>
        private QlmKeyPair eccKey = new QlmKeyPair();

        /// <summary>
        /// The RSA in Qlm KeyPair format
        /// </summary>
        private QlmKeyPair rsaKey = new QlmKeyPair();

        /// <summary>
        /// Key use to encrypt data before saving to a repository
        /// </summary>
        private String encryptionKey = String.Empty;

        private List<QlmKeyPair> previousEccKeys = new List<QlmKeyPair>();

        private List<QlmKeyPair> previousRsaKeys = new List<QlmKeyPair>();
    }
}
