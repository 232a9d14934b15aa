/*
 * Reads, deletes and checks the license keys kept for this license's guid, in whichever store
 * storeKeysTo selects: a per-user or machine file, the Windows registry, or a file under a common
 * data folder. Reading fetches one stored string, decrypts it where the default algorithm is in
 * force, and splits it on ';' into activation key, computer key and email. Deleting removes the
 * main key entry, the floating-license entry and the web service URI entry, or only the parts the
 * caller names. Settings validation and the ping both hand off to helpers: QlmLicensingRev3 checks
 * settings, and wsUtils shares the timeout used by the web calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using System.Threading.Tasks;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        #region Methods

        /// <summary>
        /// Removes every stored key for this guid from the active store and also drops the saved
        /// web service URI, returning whether the key removals succeeded.
        /// </summary>
        public virtual bool DeleteKeys(out string errorMessage)
        {
            string uri = string.Empty;
            errorMessage = string.Empty;
            bool ret = false;

            // In the file store, removal still goes through LicenseRegistry with storeKeysOption,
            // which decides how the entry is reached.
            if (storeKeysTo == EStoreKeysTo.EFile)
            {
                ret = LicenseRegistry.RemoveLicenseKeys(this.guid, this.OverrideKeyStoreRegistry, storeKeysOption, out errorMessage);
                // The &= makes the result true only if both the main entry and the floating entry
                // were removed; errorMessage keeps the message from this second call.
                ret &= LicenseRegistry.RemoveLicenseKeys(QlmConstants.FLOATING_REGISTRY + "_" + this.guid, this.OverrideKeyStoreRegistry, storeKeysOption, out errorMessage);
            }
            else if (storeKeysTo == EStoreKeysTo.ERegistry)
            {
                // Registry storage exists only on Windows NT platforms, so anywhere else the
                // method returns false before touching anything.
                if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
                {
                    return false;
                }

                ret = LicenseRegistry.RemoveLicenseKeys(this.guid, this.overrideKeyStoreRegistry, storeKeysOption, out errorMessage);
                ret &= LicenseRegistry.RemoveLicenseKeys(QlmConstants.FLOATING_REGISTRY + "_" + this.guid, this.overrideKeyStoreRegistry, storeKeysOption, out errorMessage);
            }
            else if (storeKeysTo == EStoreKeysTo.EFileCommonData)
            {
                // Common-data storage is addressed by folder plus file name, both taken from the
                // instance's configured common-data properties.
                string path = this.StoreKeysCommonDataFilename;
                string basePath = this.StoreKeysCommonDataFolder;
                IsCommonStore.ClearData(basePath, path, out errorMessage);
            }

            // The web service URI entry is removed in every store mode; its message goes to uri
            // and its result does not affect the return value.
            LicenseRegistry.RemoveLicenseKeys(QlmConstants.WEBSERVICE_URI_REGISTRY + "_" + this.guid, this.OverrideKeyStoreRegistry, storeKeysOption, out uri);

            return ret;
        }

        /// <summary>
        /// Deletes selected parts of the stored license. Both key flags together remove the whole
        /// entry; one flag alone removes just that key; the floating and proxy flags add further
        /// removals.
        /// </summary>
        public virtual bool DeleteKeysEx(bool deleteActivationKey, bool deleteComputerKey, bool deleteProxySettings, bool deleteFloatingSettings, out string errorMessage)
        {
            bool readPreviousVersionKeys;
            bool favorMachineLevelLicenseKey;
            string sectionName;
            string keyName;
            string trash;

            errorMessage = string.Empty;
            bool ret = false;

            if (storeKeysTo == EStoreKeysTo.EFile)
            {
                // With both flags set, the whole guid entry goes, which covers the activation and
                // computer keys together.
                if ((deleteActivationKey) && (deleteComputerKey))
                {
                    ret = LicenseRegistry.RemoveLicenseKeys(this.guid, this.OverrideKeyStoreRegistry, storeKeysOption, out errorMessage);
                }
                else if ((deleteActivationKey) || (deleteComputerKey))
                {
                    string key = string.Empty;
                    sectionName = string.Empty;
                    keyName = string.Empty;
                    // GetSectionKeyName supplies the suffixes for individual key names: the
                    // activation key uses keyName and the computer key uses sectionName.
                    GetSectionKeyName(out sectionName, out keyName);

                    // The key is deleted when either suffix is non-empty, so the chosen suffix
                    // itself may still be empty, giving just the bare constant prefix.
                    if (
                        (string.IsNullOrEmpty(sectionName) == false)
                        || (string.IsNullOrEmpty(keyName) == false)
                        )
                    {
                        // Only one flag can be true in this branch, so this picks the key for
                        // whichever one the caller set.
                        if (deleteActivationKey)
                        {
                            key = QlmConstants.ACTIVATION_KEY + keyName;
                        }
                        else if (deleteComputerKey)
                        {
                            key = QlmConstants.COMPUTER_KEY + sectionName;
                        }
                        ret = IsStore.ClearData(key, storeKeysOption, out errorMessage);
                    }
                }
                if (deleteFloatingSettings)
                {
                    // Because ret starts false, this result only counts when a key deletion
                    // earlier in the branch also ran and succeeded.
                    ret &= LicenseRegistry.RemoveLicenseKeys(QlmConstants.ID + this.guid + "2", this.OverrideKeyStoreRegistry, storeKeysOption, out errorMessage);
                }
            }
            else if (storeKeysTo == EStoreKeysTo.ERegistry)
            {
                if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
                {
                    return false;
                }
                if ((deleteActivationKey) && (deleteComputerKey))
                {
                    // Same whole-entry removal as the file branch, but through the
                    // overrideKeyStoreRegistry field rather than the property.
                    ret = LicenseRegistry.RemoveLicenseKeys(this.guid, overrideKeyStoreRegistry, storeKeysOption, out errorMessage);
                }
                else if ((deleteActivationKey) || (deleteComputerKey))
                {
                    string key = string.Empty;
                    bool write32 = false;
                    bool readFromPreviousVersion32 = false;
                    sectionName = string.Empty;
                    keyName = string.Empty;
                    GetSectionKeyName(out sectionName, out keyName);

                    if (
                        (string.IsNullOrEmpty(sectionName) == false)
                        || (string.IsNullOrEmpty(keyName) == false)
                        )
                    {
                        if (deleteActivationKey)
                        {
                            key = QlmConstants.ACTIVATION_KEY + keyName;
                        }
                        else if (deleteComputerKey)
                        {
                            key = QlmConstants.COMPUTER_KEY + sectionName;
                        }

                        // When storage encryption is ENone, the key name is still encrypted with
                        // the communication key before lookup, after logging the encryption
                        // warning, so the name matches the entry as this code expects it in the
                        // registry.
                        if (encryptionAlgorithm == QlmEncryptionAlgorigthm.ENone)
                        {
                            LogInfo(0, "StorageKeyEncryptionWarning", Resources.ResourceManagerInstance.GetString("StorageKeyEncryptionWarning"));
                            key = wsUtils.EncryptData(key, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                        }

                        ret = LicenseRegistry.RemoveLicenseKeys(key, this.overrideKeyStoreRegistry, storeKeysOption, out errorMessage);
                    }
                }
                if (deleteFloatingSettings)
                {
                    // The floating settings live under FLOATING_REGISTRY_guid in the registry,
                    // unlike the ID + guid + "2" name used in file mode.
                    ret &= LicenseRegistry.RemoveLicenseKeys(QlmConstants.FLOATING_REGISTRY + "_" + this.guid, this.overrideKeyStoreRegistry, storeKeysOption, out errorMessage);
                }
            }
            else if (storeKeysTo == EStoreKeysTo.EFileCommonData)
            {
                string path = this.StoreKeysCommonDataFilename;
                string basePath = this.StoreKeysCommonDataFolder;
                if ((deleteActivationKey) && (deleteComputerKey))
                {
                    // Both flags clear the whole common-data file for this folder and file name.
                    ret = IsCommonStore.ClearData(basePath, path, out errorMessage);
                }
                else if ((deleteActivationKey) || (deleteComputerKey))
                {
                    sectionName = string.Empty;
                    keyName = string.Empty;
                    GetSectionKeyName(out sectionName, out keyName);
                    if (
                        (string.IsNullOrEmpty(sectionName) == false)
                        || (string.IsNullOrEmpty(keyName) == false)
                        )
                    {
                        string key = string.Empty;
                        if (deleteActivationKey)
                        {
                            key = QlmConstants.ACTIVATION_KEY + keyName;
                        }
                        else if (deleteComputerKey)
                        {
                            key = QlmConstants.COMPUTER_KEY + sectionName;
                        }

                        if (encryptionAlgorithm == QlmEncryptionAlgorigthm.ENone)
                        {
                            LogInfo(0, "StorageKeyEncryptionWarning", Resources.ResourceManagerInstance.GetString("StorageKeyEncryptionWarning"));
                            key = wsUtils.EncryptData(key, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                        }

                        // For a single key, the possibly encrypted key name is passed where the
                        // file name goes in the whole-file clear above.
                        ret = IsCommonStore.ClearData(basePath, key, out errorMessage);

                    }
                }
                if (deleteFloatingSettings)
                {
                    // Floating settings use guid + "2" as the folder while keeping the configured
                    // file name.
                    basePath = this.guid + "2";
                    ret &= IsCommonStore.ClearData(basePath, path, out errorMessage);
                }
            }

            // Proxy settings are the saved web service URI entry; any error text goes to trash and
            // does not change the result.
            if (deleteProxySettings)
            {
                LicenseRegistry.RemoveLicenseKeys(QlmConstants.WEBSERVICE_URI_REGISTRY + "_" + this.guid, this.OverrideKeyStoreRegistry, storeKeysOption, out trash);
            }

            return ret;
        }

        /// <summary>
        /// Convenience form of ReadKeysEx that discards the stored email.
        /// </summary>
        public virtual bool ReadKeys(ref string activationKey, ref string computerKey)
        {
            string email = string.Empty;
            return this.ReadKeysEx(ref activationKey, ref computerKey, ref email);
        }

        /// <summary>
        /// Loads the stored string for this guid and splits it into keys. Returns true when either
        /// key is non-empty. email is only overwritten when a third part exists; otherwise it keeps
        /// the caller's value.
        /// </summary>
        public virtual bool ReadKeysEx(ref string activationKey, ref string computerKey, ref string email)
        {
            string key = string.Empty;
            // favorMachine is always true here, so the registry branch depends only on
            // storeKeysTo.
            bool favorMachine = true;

            activationKey = string.Empty;
            computerKey = string.Empty;

            if (storeKeysTo == EStoreKeysTo.EFile)
            {
                LogInfo(0, "ReadkeysFromPlainTextFile", Resources.ResourceManagerInstance.GetString("ReadkeysFromPlainTextFile") + ": " + this.guid);
                // The file store reads by guid and applies the machine-level preference and the
                // previous-version fallback flags.
                key = IsStore.ReadData(this.guid, this.favorMachineLevelLicenseKey, this.readPreviousVersionKeys);
            }
            else if ((storeKeysTo == EStoreKeysTo.ERegistry) && (favorMachine))
            {
                if (!(Environment.OSVersion.Platform == PlatformID.Win32NT))
                {
                    return false;
                }
                LogInfo(0, "ReadkeysFromRegistry", Resources.ResourceManagerInstance.GetString("ReadkeysFromRegistry") + ": " + this.guid);
                // favorMachineLevelLicenseKey is passed on to decide which registry level is
                // preferred when reading.
                key = LicenseRegistry.FindLicenseKey(this.guid, this.favorMachineLevelLicenseKey, this.overrideKeyStoreRegistry);

                // With the default algorithm the stored value is encrypted with the built-in key,
                // as StoreKeysEx2 writes it.
                if (encryptionAlgorithm == QlmEncryptionAlgorigthm.EEncryptionAlgorigthmDefault)
                {
                    LogInfo(0, "StorageKeyEncryptionWarning", Resources.ResourceManagerInstance.GetString("StorageKeyEncryptionWarning"));
                    string outVal = string.Empty;
                    string outError = string.Empty;
                    if (wsUtils.TryDecryptData(key, wsUtils.CommunicationEncryptionKey, encryptionEncoding, ref outVal, ref outError))
                    {
                        key = outVal;
                        LogInfo(0, "ReadkeysFromRegistry", Resources.ResourceManagerInstance.GetString("ReadkeysFromRegistry") + " (Decrypted)");
                    }
                    else if (encryptionAlgorithm == QlmEncryptionAlgorigthm.EEncryptionAlgorigthmDefault)
                    {
                        // A value that fails to decrypt is logged and emptied, so the method ends
                        // up returning false instead of splitting unreadable text.
                        LogEvent(1, 0, "ReadkeysFromRegistry", Resources.ResourceManagerInstance.GetString("ReadkeysFromRegistry") + " (WARNING)");
                        key = string.Empty;//should consider this key obsolete key
                    }
                }
            }
            else if (storeKeysTo == EStoreKeysTo.EFileCommonData)
            {
                LogInfo(0, "ReadkeysFromCommonDataFile", Resources.ResourceManagerInstance.GetString("ReadkeysFromCommonDataFile"));
                string path = this.StoreKeysCommonDataFilename;
                string basePath = this.StoreKeysCommonDataFolder;
                // Unlike the file mode, the common-data read is decrypted below under the default
                // algorithm, just as the registry read is.
                key = IsCommonStore.ReadData(basePath, path);
                if (encryptionAlgorithm == QlmEncryptionAlgorigthm.EEncryptionAlgorigthmDefault)
                {
                    LogInfo(0, "StorageKeyEncryptionWarning", Resources.ResourceManagerInstance.GetString("StorageKeyEncryptionWarning"));
                    string outVal = string.Empty;
                    string outError = string.Empty;
                    if (wsUtils.TryDecryptData(key, wsUtils.CommunicationEncryptionKey, encryptionEncoding, ref outVal, ref outError))
                    {
                        key = outVal;
                        LogInfo(0, "ReadkeysFromRegistry", Resources.ResourceManagerInstance.GetString("ReadkeysFromRegistry") + " (Decrypted)");
                    }
                    else
                    {
                        LogEvent(1, 0, "ReadkeysFromRegistry", Resources.ResourceManagerInstance.GetString("ReadkeysFromRegistry") + " (WARNING)");
                        key = string.Empty;//should consider this key obsolete key
                    }
                }
            }

            // Stored format is activation;computer;email. For example, "A1;C2;E3" yields "A1",
            // "C2" and "E3"; "A1" alone yields "A1" with an empty computer key; ";C2" still
            // returns true through the computer key.
            if (!string.IsNullOrEmpty(key))
            {
                // StringSplitOptions.None keeps empty parts, so the positions stay fixed even when
                // the activation key is blank.
                string[] keys = key.Split(new[] { ';' }, System.StringSplitOptions.None);
                if (keys.GetLength(0) > 0)
                {
                    activationKey = keys[0].ToString();
                    if (0 < keys.GetLength(0) && keys.Length > 1)
                    {
                        computerKey = keys[1].ToString();
                    }
                }
                if (0 < keys.GetLength(0) && keys.Length > 2)
                {
                    email = keys[2].ToString();
                }
            }

            // No decryption or parsing error is reported; an empty or failed read simply returns
            // false with both keys empty.
            return ((activationKey.Length > 0) || (computerKey.Length > 0)) ? true : false;
        }

        /// <summary>
        /// Loads a settings file as UTF-8 and checks it against this guid through QlmLicensingRev3.
        /// Any exception, such as a missing file, is logged, its message goes into errorMessage,
        /// and the method returns false.
        /// </summary>
        public virtual bool ValidateSettingsFile(string settingsFile, out string errorMessage)
        {
            string content;
            bool ret = false;

            errorMessage = string.Empty;
            try
            {
                LogInfo(0, "ValidateSettingsFile", Res.GetString("ValidateSettingsFileNow", settingsFile, this.guid));
                // Resolving to a full path makes relative names depend on the current directory;
                // the logged messages then show the resolved path.
                settingsFile = Path.GetFullPath(settingsFile);
                content = File.ReadAllText(settingsFile, Encoding.UTF8);
                ret = QlmLicensingRev3.ValidateSettingsContent(this.guid, content, out errorMessage);

                if (ret == false)
                {
                    LogEvent(1, 0, "ValidateSettingsFile", Res.GetString("ValidateSettingsFileFailed", settingsFile, this.guid, errorMessage));
                }
            }
            catch (Exception ex)
            {
                // The log entry is built before errorMessage is overwritten, so it records both
                // the exception text and any earlier validation message.
                LogEvent(1, 0, "ValidateSettingsFile", Res.GetString("ValidateSettingsFileException", settingsFile, this.guid, Utils.GetExMessage(ex), errorMessage));
                errorMessage = Utils.GetExMessage(ex);
            }
            return ret;
        }


        /// <summary>
        /// Validates settings text that is already in memory. A leading byte-order mark is removed
        /// first so the validator sees plain content.
        /// </summary>
        public virtual bool ValidateSettingsContent(string settingsContent, out string errorMessage)
        {
            System.Text.Encoding enc = null;
            string preamble = string.Empty;
            bool ret = false;
            errorMessage = string.Empty;

            try
            {
                if (QlmXmlUtils.HasBOM(settingsContent, out enc))
                {
                    // The preamble bytes are decoded as UTF-8 to get their length in characters;
                    // for a UTF-8 BOM, its three bytes decode to one character, so one character
                    // is removed.
                    preamble = Encoding.UTF8.GetString(enc.GetPreamble());
                    settingsContent = settingsContent.Remove(0, preamble.Length);
                    // Logs at most the first 100 characters, so short content cannot make
                    // Substring throw.
                    LogInfo(0, "ValidateSettingsContent", Res.GetString("ValidateSettingsContentFirstChar", settingsContent.Substring(0, Math.Min(100, settingsContent.Length))));
                }

                ret = QlmLicensingRev3.ValidateSettingsContent(this.guid, settingsContent, out errorMessage);
                if (ret == false)
                {
                    LogEvent(1, 0, "ValidateSettingsContent", Res.GetString("ValidateSettingsContentFailed", this.guid, errorMessage));
                }
            }
            catch (Exception ex)
            {
                LogEvent(1, 0, "ValidateSettingsContent", Res.GetString("ValidateSettingsContentException", this.guid, Utils.GetExMessage(ex), errorMessage));
                errorMessage = Utils.GetExMessage(ex);
            }
            return ret;
        }

        /// <summary>
        /// Reads keys through IsStore.ReadDataV3 whatever storeKeysTo is set to, with no decryption
        /// and no email part; the splitting and return rules match ReadKeysEx.
        /// </summary>
        public bool ReadKeysV3(ref string activationKey, ref string computerKey)
        {
            string key = string.Empty;
            activationKey = string.Empty;
            computerKey = string.Empty;

            key = IsStore.ReadDataV3(this.guid);
            if (!string.IsNullOrEmpty(key))
            {
                string[] keys = key.Split(new[] { ';' }, System.StringSplitOptions.None);
                if (keys.GetLength(0) > 0)
                {
                    activationKey = keys[0].ToString();
                    if (0 < keys.GetLength(0) && keys.Length > 1)
                    {
                        computerKey = keys[1].ToString();
                    }
                }
            }

            return ((activationKey.Length > 0) || (computerKey.Length > 0) ) ? true : false;
        }


        #endregion



        /// <summary>
        /// The timeout is held by the shared wsUtils instance, so setting it here affects every web
        /// call made through that object.
        /// </summary>
        public int Timeout
        {
            get
            {
                return wsUtils.Timeout;
            }
            set
            {
                wsUtils.Timeout = value;
            }
        }

        /// <summary>
        /// Checks that a license web service answers and reports its date. An empty URL falls back
        /// to DefaultWebServiceUrl; if that is empty too, the result is false.
        /// </summary>
        public bool PingEx(string webServiceUrl, out string response, out DateTime serverDate)
        {
            PingData pd = null;

            response = string.Empty;
            serverDate = DateTime.MinValue;

            if (string.IsNullOrEmpty(webServiceUrl))
            {
                webServiceUrl = DefaultWebServiceUrl;
            }

            if (string.IsNullOrEmpty(webServiceUrl))
            {
                return false;
            }

            // IISTimeoutSecs of -1 selects the synchronous Ping; any other value goes through
            // PingAsync with that many seconds.
            if (this.IISTimeoutSecs == -1)
            {
                return Ping(webServiceUrl, out response, out serverDate);
            }
            else
            {
                // Running the async ping on the thread pool keeps its continuations off the
                // caller's synchronization context, so the blocking wait below does not wait on a
                // context it holds.
                var cta = Task.Run(async () =>
                {
                    return await PingAsync(webServiceUrl, this.IISTimeoutSecs);
                }).ConfigureAwait(false);

                // GetAwaiter().GetResult() blocks until the ping finishes and rethrows any
                // exception from it directly, not wrapped in an AggregateException.
                pd = cta.GetAwaiter().GetResult();

                if (pd != null)
                {
                    response = pd.response;
                    serverDate = pd.serverDate;

                    // Success means the server returned a real date; a DateTime.MinValue date
                    // counts as a failed ping even though response is filled in.
                    return (DateTime.MinValue != pd.serverDate);
                }
            }

            return false;
        }
    }

}
