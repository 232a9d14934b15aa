namespace QlmLicenseLib
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Net.NetworkInformation;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Principal;
    using System.Text;
    using System.Threading.Tasks;
    using System.Xml;
    using IsLicenseNet;

    /// <summary>
    /// Provides access to QLM license functionality including activation, validation, and management.
    /// </summary>
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether multibyte character support is enabled for atom identification.
        /// </summary>
        public bool EnableMultibyte
        {
            get { return enableMultibyte; }
            set { enableMultibyte = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether client language detection is enabled when using web services.
        /// </summary>
        public bool EnableClientLanguageDetection 
        { 
            get { return wsUtils.EnableClientLanguageDetection; } 
            set { wsUtils.EnableClientLanguageDetection = value; } 
        }

        /// <summary>
        /// Gets or sets the culture name used for client language detection and localized operations.
        /// </summary>
        public string CultureName
        { 
            get { return wsUtils.CultureName; } 
            set { wsUtils.CultureName = value; } 
        }

        /// <summary>
        /// Gets or sets the IP address of the client to be used in QLM operations and logging.
        /// </summary>
        public string ClientIpAddress
        {
            get { return wsUtils.ClientIpAddress; }
            set { wsUtils.ClientIpAddress = value; }
        }

        /// <summary>
        /// Gets or sets private key used when generating signature.
        /// </summary>
        public string PrivateKey
        {
            [System.Security.SecuritySafeCritical]
            get { return this.netLicenseMgr.PrivateKey; }
            [System.Security.SecuritySafeCritical]
            set { this.netLicenseMgr.PrivateKey = value; }
        }

        /// <summary>
        /// Gets or sets public key used when validating signature.
        /// </summary>
        public string PublicKey
        {
            [System.Security.SecuritySafeCritical]
            get { return this.netLicenseMgr.PublicKey; }
            [System.Security.SecuritySafeCritical]
            set { this.netLicenseMgr.PublicKey = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether PHP backward compatible encryption/decryption alogrithm is enabled.
        /// </summary>
        public bool BackwardCompatible
        {
            [System.Security.SecuritySafeCritical]
            get { return this.netLicenseMgr.BackwardCompatible; }
            [System.Security.SecuritySafeCritical]
            set { this.backwardCompatible = value; this.netLicenseMgr.BackwardCompatible = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether generic keys are allowed in validation.
        /// </summary>
        public bool AllowGenericKeys
        {
            [System.Security.SecuritySafeCritical]
            get { return this.netLicenseMgr.AllowGenericKeys; }
            [System.Security.SecuritySafeCritical]
            set { this.netLicenseMgr.AllowGenericKeys = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether evaluaiton period is tracked per user account.
        /// </summary>
        public bool EvaluationPerUser
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return netLicenseMgr.EvaluationPerUser;
            }
            [System.Security.SecuritySafeCritical]
            set { this.netLicenseMgr.EvaluationPerUser = value; }
        }

        /// <summary>
        /// Gets or sets the grace period for date tampering detection in days.
        /// </summary>
        public int DateTamperingGracePeriod
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                // In web service mode the getter always reports 1, and the setter ignores the
                // value.
                return (!this.IsWebService()) ? this.netLicenseMgr.DateTamperingGracePeriod : 1;
            }
            [System.Security.SecuritySafeCritical]
            set
            {
                if (!this.IsWebService())
                {
                    this.netLicenseMgr.DateTamperingGracePeriod = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the encryption key override used for license decryption.
        /// </summary>
        public string OverrideEncryptionKey
        {
            get { return overrideEncryptionKey; }
            set { overrideEncryptionKey = value; }
        }

        /// <summary>
        /// Gets or sets the web service credentials for authentication.
        /// </summary>
        public WebServiceCredentials WSCredentials
        {
            get 
            { 
                // When wsUtils is null the getter returns null and the setter does nothing. The
                // other wsUtils-backed properties have no such check.
                if (wsUtils != null)
                {
                    return wsUtils.WSCredentials; 
                }

                return null;
            }
            set 
            {
                if (wsUtils != null)
                {
                    wsUtils.WSCredentials = value;
                }
            }
        }

        #endregion

        #region Method

        void PingWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            var ps = (PingData)e.Argument;
            // The out arguments write straight into the fields of the shared PingData, which is
            // the object PingAsync returns.
            this.Ping(ps.webServiceUrl, out ps.response, out ps.serverDate);
            e.Result = ps;
        }

        void PingWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                var result = e.Result;
            }
        }

        public async Task<PingData> PingAsync(string webServiceUrl, int timeout)
        {
            var tcs = new TaskCompletionSource<PingData>();

            var worker = new BackgroundWorker();

            // These defaults are what a caller sees when no reply arrives: a null response and a
            // DateTime.MinValue server date.
            var ps = new PingData { webServiceUrl = webServiceUrl, response = null, serverDate = DateTime.MinValue };
            worker.WorkerReportsProgress = false;
            worker.WorkerSupportsCancellation = false;
            worker.DoWork += PingWorkerDoWork;
            // The task completes with the same ps object that PingWorkerDoWork filled through its
            // out arguments. It does not use e.Result, so the two handlers do not depend on each
            // other's order.
            worker.RunWorkerCompleted += (s, args) => tcs.TrySetResult(ps);
            worker.RunWorkerCompleted += PingWorkerCompleted;
            worker.RunWorkerAsync(ps);

            if (timeout > 0)
            {
                // The timeout is in seconds and is clamped first so that multiplying by 1000
                // cannot overflow an int: the largest wait is 2147483 × 1000 = 2147483000 ms. If
                // the delay wins, ps is returned while the worker may still be writing to it, so
                // response can still be null and serverDate can still be DateTime.MinValue.
                await Task.WhenAny(tcs.Task, Task.Delay(Math.Min(timeout, int.MaxValue / 1000) * 1000));
                return ps;
            }

            // A timeout of zero or less waits for the worker with no limit.
            return await tcs.Task;
        }
        #endregion

        /// <summary>
        /// Compares two feature arrays to determine if they are identical.
        /// </summary>
        /// <param name="features1">First feature array to compare.</param>
        /// <param name="features2">Second feature array to compare.</param>
        /// <returns>true if arrays are identical; otherwise, false.</returns>
        public bool CompareFeatures(int[] features1, int[] features2)
        {
            // Two null arrays compare as not equal. Arrays are compared element by element in
            // order.
            if (features1 == null && features2 == null)
            {
                return false;
            }

            if (features1 == null && features2 != null)
            {
                return false;
            }

            if (features1 != null && features2 == null)
            {
                return false;
            }

            // Arrays of different lengths never match, even if the extra entries are zero.
            if (features1.Length != features2.Length)
            {
                return false;
            }

            for (int i = 0; i < features1.Length; i++)
            {
                if (features1[i] != features2[i])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Converts integer array feature list to a string representation.
        /// </summary>
        /// <param name="features">Feature array to convert.</param>
        /// <returns>String representation of features.</returns>
        public string ConvertFeaturesToString(int[] features)
        {
            var result = string.Empty;

            // A null array gives the same empty string as an array with no matching bits.
            if (features == null)
            {
                return string.Empty;
            }

            try
            {
                // Only sets 0-3 and the eight bit values in FEATURES are written out. Bits outside
                // FEATURES are dropped, and a set with no matching bits is left out of the string.
                // An array shorter than four throws inside the try.
                for (int j = 0; j < 4; j++)
                {
                    var f = 0;
                    for (int i = 0; i < 8; i++)
                    {
                        if ((features[j] & FEATURES[i]) == FEATURES[i])
                        {
                            f += FEATURES[i];
                        }
                    }
                    if (f > 0)
                    {
                        result += string.Format("{0}:{1};", j.ToString("0"), f.ToString("0")); 
                    }
                }
            }
            catch{}
            return result;
        }

        /// <summary>
        /// Converts a feature string in "NN:NN fmt to feature set and feature ID values.
        /// </summary>
        /// <param name="featureString">Feature string in 'NN:NN' format.</param>
        /// <param name="featureSet">Output parameter containing the feature set number.</param>
        /// <param name="featureID">Output parameter containing the feature ID.</param>
        /// <returns>true if conversion is successful; otherwise, false.</returns>
        public bool ConvertFeatureStringToIDs(string featureString, out int featureSet, out int featureID)
        {
            featureSet = -1;
            featureID = -1;
            var ret = false;
            var seppExtArr = new char[] { ',', ';' };
            var sep = new char[] { ':' };

            if (!string.IsNullOrWhiteSpace(featureString))
            {
                // Every entry is parsed in turn, and a later entry overwrites an earlier one, so
                // the last entry that parses wins. For example, "1:4;2:8" yields set 2 and ID 8.
                var fts = featureString.Split(seppExtArr, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < fts.Length; j++)
                {
                    var ft = fts[j];
                    try
                    {
                        var ftArr = ft.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                        featureSet = Convert.ToInt32(ftArr[0]);
                        // The result becomes true as soon as the set number parses, even if the ID
                        // is missing or bad. In that case featureID keeps -1 or the value from an
                        // earlier entry.
                        ret = true;
                        featureID = Convert.ToInt32(ftArr[1]);
                    }
                    catch
                    {

                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Converts a string representation of features to a feature array.
        /// </summary>
        /// <param name="featureList">String containing feature specifications.</param>
        /// <returns>Integer array representing the parsed features.</returns>
        public int[] ConvertFeaturesToArray(string featureList)
        {
            var seppExtArr = new char[] { ',', ';' };
            var sep = new char[] { ':' };
            // The result always has four sets, and they stay all zero for null, empty or
            // whitespace input.
            var result = new int[4];
            if (!string.IsNullOrWhiteSpace(featureList))
            {
                var fts = featureList.Split(seppExtArr, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < fts.Length; j++)
                {
                    var ft = fts[j];
                    try
                    {
                        var featureSet = Convert.ToInt32(ft.Split(sep, StringSplitOptions.RemoveEmptyEntries)[0]);
                        var featureID = Convert.ToInt32(ft.Split(sep, StringSplitOptions.RemoveEmptyEntries)[1]);
                        // IDs are ORed into their set, so repeated or split entries merge. For
                        // example, "0:1,0:4;2:8" gives {5,0,8,0}. A set index outside 0-3, a
                        // missing ID or a non-numeric part throws, and only that entry is skipped.
                        result[featureSet] |= featureID;
                    }
                    catch
                    {

                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Formats a license  with the specified separators and validation.
        /// </summary>
        /// <param name="licenseKey">License  to format.</param>
        /// <param name="groupSize">Size of each group in the formatted output.</param>
        /// <param name="maxGroupSize">Maximum separators allowed between groups.</param>
        /// <returns>Formatted license in groups</returns>
        public static string FormatLicenseKey(string licenseKey, int groupSize, int maxGroupSize)
        {
            // The static and instance forms call the same helper with the same arguments.
            return PelreBex.LicenseUtils.FormatLicenseKey(licenseKey, groupSize, maxGroupSize);
        }

        /// <summary>
        /// Formats a license key with the specified separators and validation.
        /// </summary>
        /// <param name="licenseKey">License key to format.</param>
        /// <param name="groupSize">Size of each group in the formatted output.</param>
        /// <param name="maxGroupSize">Maximum group size allowed between groups.</param>
        /// <returns>Formatted license key string.</returns>
        public string FormatLicenseKeyEx(string licenseKey, int groupSize, int maxGroupSize)
        {
            return PelreBex.LicenseUtils.FormatLicenseKey(licenseKey, groupSize, maxGroupSize);
        }

        /// <summary>
        /// Determines whether current user is a member of Administrators group
        /// </summary>
        public bool IsUserAdministrator()
        {
            // Without full trust the method returns false at once and never queries the Windows
            // identity.
            if (!AppDomain.CurrentDomain.IsFullyTrusted)
            {
                return false;
            }

            try
            {
                var currentUser = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                // IsInRole reads the current process token, so under UAC a process that is not
                // elevated can report false for an administrator account.
                return currentUser.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Gets or sets the maximum allowed offline duration for floating licenses.
        /// </summary>
        public int FloatingLicenseMaxOfflineDuration
        {
            get
            {
                return floatingLicenseMaxOfflineDuration;
            }
            set
            {
                floatingLicenseMaxOfflineDuration = value;
            }
        }

        /// <summary>
        /// Gets or sets the file path for floating license database storage.
        /// </summary>
        public string FloatingLicenseDbPath
        {
            get
            {
                return floatingLicenseDbPath;
            }
            set
            {
                floatingLicenseDbPath = value;
            }
        }

        /// <summary>
        /// Loads QLM settings from an XML string and applies them to this license manager instance.
        /// </summary>
        /// <param name="settingsXml">XML string containing QLM settings.</param>
        /// <exception cref="QlmException">Thrown when XML content is empty or invalid.</exception>
        public void LoadSettingsXml(string settingsXml)
        {
            // Only null or empty input reaches this throw. Whitespace-only text goes on to
            // LoadXml, which throws an XmlException instead.
            if (String.IsNullOrEmpty(settingsXml))
            {
                throw new QlmExceptionDebugger(string.Format("{0}/{1}", _("Empty XML settings string"), settingsXml));
            }
            // Only the first 100 characters are logged, so long settings text is not written out
            // in full.
            LogInfo(0, "QlmLicense.LoadSettingsXml", _("Loading QLM settings from XML string:") + settingsXml.Substring(0, Math.Min(100, settingsXml.Length)));

            Encoding encoding;
            if (QlmXmlUtils.HasBOM(settingsXml, out encoding))
            {
                // When the text declares UTF-8, characters are removed from the start to match the
                // length of the encoding's preamble decoded as UTF-8. This strips a leading byte
                // order mark before parsing.
                var newString = Encoding.UTF8.GetString(encoding.GetPreamble());
                settingsXml = settingsXml.Remove(0, newString.Length);
                LogInfo(0, "QlmLicense.LoadSettingsXml", _("Loading new settings:") + settingsXml.Substring(0, Math.Min(100, settingsXml.Length)));
            }

            var tmpDoc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while parsing.
            tmpDoc.XmlResolver = null;

            tmpDoc.LoadXml(settingsXml);
            LogInfo(0, "QlmLicense.LoadSettingsXml", _("XML settings string parsed."));
            LoadSettings(tmpDoc);
            LogInfo(0, "QlmLicense.LoadSettingsXml", _("Settings loaded from XML string."));
        }

        /// <summary>
        /// Loads QLM settings from an XML file and applies them to this license manager instance.
        /// </summary>
        /// <param name="settingsXmlFile">Path to the XML file containing QLM settings.</param>
        /// <exception cref="QlmException">Thrown when file path is invalid or file doesn't exist.</exception>
        public void LoadSettings(string settingsXmlFile)
        {
            // The path is resolved before the existence check, so the error message shows the
            // resolved path.
            settingsXmlFile = string.IsNullOrEmpty(settingsXmlFile) ? settingsXmlFile : Path.GetFullPath(settingsXmlFile);
            if (string.IsNullOrEmpty(settingsXmlFile) || !File.Exists(settingsXmlFile))
            {
                var s = string.Format("{0} {1}", _("QLM settings file not found:"), settingsXmlFile);
                LogEvent(1, 0, "QlmLicense.LoadSettings", s);
                throw new QlmExceptionDebugger(s);
            }
            var tmpDoc = new XmlDocument();
            using (XmlTextReader tmpReader = new XmlTextReader(settingsXmlFile))
            {
                // This is set on the reader as well, because the document loads through the
                // reader.
                tmpReader.XmlResolver = null;
                tmpDoc.Load(tmpReader);
                LogInfo(0, "QlmLicense.LoadSettings", string.Format("{0} {1}", _("Settings loaded from XML file:"), settingsXmlFile));

                // Settings are applied while the reader is still open; the file is released only
                // after LoadSettingsXmlDoc returns.
                LoadSettings(tmpDoc);
            }
        }

        private string ReadEncryptedXmlValue(XmlNamespaceManager nsmgr, XmlNode topNode, string xmlEPropName,
                                             string xmlPropName)
        {
            var data = ReadStringSetting(nsmgr, topNode, xmlEPropName, string.Empty);

            var result = string.Empty;

            if (!string.IsNullOrEmpty(data))
            {
                // A value ending in '=' is treated as Base64 and decoded with encryptionEncoding;
                // any other value is used as it is.
                result = data.EndsWith("=") ? encryptionEncoding.GetString(Convert.FromBase64String(data)) : data;
            }

            // The plain property is read only when the encrypted one is missing or decodes to an
            // empty string, so the encrypted value takes precedence.
            if (string.IsNullOrEmpty(result))
            {
                if (!string.IsNullOrEmpty(xmlPropName))
                {
                    result = ReadStringSetting(nsmgr, topNode, xmlPropName, string.Empty);
                }
            }

            return result;
        }
    }
}
