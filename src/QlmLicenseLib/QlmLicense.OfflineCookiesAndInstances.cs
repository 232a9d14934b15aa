using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;

namespace QlmLicenseLib
{

    public partial class QlmLicense : IQlmLicense, IDisposable
    {

        private TimeSpan GetOfflineDuration(out DateTime dateOfLastCheck)
        {
            DateTime computerDate = default;
            computerDate = DateTime.Now;
            dateOfLastCheck = DateTime.MinValue;
            if (this.SimulatedDateTime != DateTime.MinValue)
            {
                computerDate = this.SimulatedDateTime;
                dateOfLastCheck = computerDate;
            }

            string storedDate = string.Empty;
            if (this.ReadCookie("LastCheckDate", "Value", 1, out storedDate))
            {
                try
                {
                    // The stored date is tried as "yyyy-MM-dd" first, then as "MM/dd/yyyy", both
                    // with the invariant culture. If neither parses, the value set above is kept
                    // and only a log entry is written.
                    try
                    {
                        dateOfLastCheck = DateTime.ParseExact(storedDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        //try a second date format
                        dateOfLastCheck = DateTime.ParseExact(storedDate, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                    }
                }
                catch (Exception ex)
                {
                    LogEvent(1, 544, "GetTimeDifferenceFromNtpServer", string.Format("Could not read date from ntpServerAdress:{0}. Informational Message:{1}", storedDate, Utils.GetExMessage(ex)));
                }
            }

            // Subtracting gives a TimeSpan. If dateOfLastCheck is still DateTime.MinValue, the
            // span is very large.
            return computerDate - dateOfLastCheck;
        }

        /// <summary>
        /// This function checks to see if the current license has gone through its maximum offline days since the last time it was validated. 
        /// To set the maximum amount of offline days that a license can run 'flag offline', read the <see cref="QlmLicense.CheckOutForOfflineUsage" /> function.
        /// </summary>
        /// <param name="returnMsg">An error message if the function returns true, otherwise nothing.</param>
        /// <returns>This function returns true, if the available license has not been validated in the 'x' number of days that this license will run unattended.
        /// Otherwise this function returns false.</returns>
        public bool ExceededOfflineDuration(ref string returnMsg)
        {
            // A value of -1 means offline use is unlimited, so the offline day count is never
            // looked at.
            if (this.maxDaysOffline == -1)
            {
                return false;
            }
            else if ((this.maxDaysOffline == 0 ? 1 : 0) != 0)
            {
                //no offline usage allowed
                return true;
            }
            else
            {
                // The comparison is strict, so the last allowed day still passes. With
                // maxDaysOffline 30, a count of 30 returns false and a count of 31 returns true.
                if (this.GetDaysOffline(out bool updateCookie) > this.maxDaysOffline)
                {
                    // returnMsg is set only on this path. When the result is false, or when
                    // maxDaysOffline is 0, the caller's value is left as it was.
                    returnMsg = string.Format(Res.GetString("EXCEEDEDOFFLINEDURATION"), this.productName);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the configured maxDaysOffline unless this computer has a ComputerID and the key
        /// matches it. Only then does a MaxDaysOfflineApplied value other than -1 take over.
        /// </summary>
        private int ResolveOfflineDays(string activationKey, string computerKey)
        {
            int result = this.maxDaysOffline;
            if (!string.IsNullOrEmpty(this.computerID))
            {
                bool computerKeyMatched = false;
                // A non-empty computerKey is checked first. The activationKey is used for the
                // match only when no computer key is given.
                if ((string.IsNullOrEmpty(computerKey) ? 1 : 0) == 0)
                {
                    computerKeyMatched = this.CheckComputerKeyMatchesComputerID(computerKey);
                }
                else
                {
                    computerKeyMatched = this.CheckComputerKeyMatchesComputerID(activationKey);
                }
                // An applied value of -1 is skipped here, so it cannot turn a limited default into
                // unlimited use.
                if (computerKeyMatched && this.MaxDaysOfflineApplied != -1)
                {
                    result = this.MaxDaysOfflineApplied;
                }
            }
            return result;
        }

        /// <summary>
        /// This is an extension of the <see cref="QlmLicenseLib.QlmLicense.ExceededOfflineDuration(ref string)" /> function above.
        /// The additional parameters <paramref name="activationKey"/> and <paramref name="computerKey"/> allow the applied 'Max Offline Days' value to be used
        /// when the computer key matches this computer.
        /// </summary>
        /// <param name="activationKey">Required. Product license for which to check max number of offline days</param>
        /// <param name="computerKey">computerkey of computer in which this license is allowed</param>
        /// <param name="returnMsg">An error message if the function returns true, otherwise nothing.</param>
        /// <returns>This function returns true, if the available license has not been validated in the 'x' number of days that this license will run unattended.
        /// Otherwise this function returns false.</returns>
        public bool ExceededOfflineDurationEx(string activationKey, string computerKey, ref string returnMsg)
        {
            // Same rules as ExceededOfflineDuration: -1 is unlimited, 0 is no offline use,
            // otherwise the limit is strict. The only difference is that the limit may be the
            // applied value for this computer.
            int maxDaysOffline = this.ResolveOfflineDays(activationKey, computerKey);
            if (maxDaysOffline == -1)
            {
                return false;
            }
            else if ((maxDaysOffline == 0 ? 1 : 0) != 0)
            {
                //no offline usage allowed
                return true;
            }
            else
            {
                if (this.GetDaysOffline(out bool updateCookie) > maxDaysOffline)
                {
                    returnMsg = string.Format(Res.GetString("EXCEEDEDOFFLINEDURATION"), this.productName);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Stores a string (encrypted if configured) in the configured key store: an XML file, the registry or the common data folder
        /// </summary>
        /// <param name="data">The string to store</param>
        /// <param name="cookieName">A nickname you want to give this string you want to store</param>
        /// <param name="index">If set to -1, this cookieValue is the only one stored under cookieName, 
        /// else the value is stored at this position among the values stored under cookieName</param>
        /// <param name="userLevelResult">True if value was stored in User hive, else false</param>
        /// <param name="machineLevelResult">True if value was stored in Computer hive, else false (only if run with sufficient privileges)</param>
        /// <param name="errorMessage">An error message if the function returns False, else empty</param>
        /// <returns>True if successful, else false. If true, check 'userLevelResult' and 'machineLevelResult' to see if operation was successful in each specific hive</returns>
        public bool StoreCookie(string data, string cookieName, int index, out bool userLevelResult, out bool machineLevelResult, out string errorMessage)
        {
            string allCookiesStr;
            string prevCookieStr;
            List<string> cookiesArr;
            bool boolResult = true;

            errorMessage = string.Empty;
            userLevelResult = machineLevelResult = false;
            allCookiesStr = string.Empty;
            cookiesArr = null;
            prevCookieStr = string.Empty;

            //if the index is -1 then its the only cookie, 
            //else we need to read the existing string, split it and overwrite the value at the index position.
            if (index != -1)
            {
                //read the existing cookie
                this.ReadCookie(cookieName, -1, out prevCookieStr);

                //check if previous cookies store exists, if yes, we need to overwrite the cookie located at index 
                if (!string.IsNullOrEmpty(prevCookieStr))
                {
                    // Indexed values share one stored string, separated by '|'. A value that
                    // itself contains '|' will shift the positions of every value after it.
                    cookiesArr = prevCookieStr.Split('|').ToList<string>();
                }
                else
                {
                    cookiesArr = new List<string>();
                }

                //check if index is out of range
                if (cookiesArr.Count < index)
                {
                    //check how many gaps we need to add
                    for (int I = 0; I <= index; I++)
                    {
                        if (cookiesArr.Count < (I + 1))
                        {
                            cookiesArr.Insert(I, "");
                        }
                    }
                }
            }

            // cookiesArr is null when index is -1. The null-conditional keeps this log call from
            // throwing in that case.
            LogEvent(4, 160, "StoreCookie", string.Format("cookiesArr.Count:{0}", cookiesArr?.Count));

            if (cookiesArr != null)
            {
                // The list is rebuilt in order, putting data at position index, so the other
                // positions keep their values.
                for (int I = 0; I <= cookiesArr.Count - 1; I++)
                {
                    if ((I == index))
                    {
                        allCookiesStr = string.Concat(allCookiesStr, data); //replace cookieValue and do not shift
                    }
                    else
                    {
                        allCookiesStr = string.Concat(allCookiesStr, cookiesArr[I]);
                    }

                    if (I != (cookiesArr.Count - 1))
                    {
                        allCookiesStr = string.Concat(allCookiesStr, "|");
                    }
                }

                //index beyond the existing values: append the new value after the existing cookie
                if (index >= cookiesArr.Count)
                {
                    if ((string.IsNullOrEmpty(prevCookieStr) ? 1 : 0) == 0)
                    {
                        allCookiesStr = string.Concat(prevCookieStr, "|");
                    }
                    allCookiesStr = string.Concat(allCookiesStr, data); //add cookie
                }
            }
            else
            {
                // With index -1 the whole stored value is replaced by data, and any earlier
                // indexed values are lost.
                allCookiesStr = data;
            }

            // Encryption covers the whole joined string, not each value on its own. ReadCookie
            // decrypts before splitting for the same reason.
            if (this.encryptionAlgorithm != QlmEncryptionAlgorigthm.ENone)
            {
                //encrypt content
                data = this.wsUtils.EncryptData(allCookiesStr, this.EncryptionKey, this.encryptionEncoding);
            }
            else
            {
                data = allCookiesStr;
            }

            // The registry store is only used on Windows.
            bool isWindowsPlatform = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
            if (this.StoreKeysLocation == EStoreKeysTo.EFile)
            {
                LogEvent(4, 150, "StoreCookie", string.Format("Using XML store. cookieValue:{0}", data));

                boolResult = IsStore.WriteData(this.guid + "." + cookieName, data, storeKeysOption, out userLevelResult, out machineLevelResult, out errorMessage);

            }
            else if ((this.storeKeysTo == EStoreKeysTo.ERegistry) && (isWindowsPlatform))
            {
                LogEvent(4, 155, "StoreCookie", string.Format("Using Registry store. cookieValue:{0}", data));

                boolResult = LicenseRegistry.StoreLicenseKey(this.guid + "." + cookieName, data, storeKeysOption, write32bitRegistryEntries, overrideKeyStoreRegistry, out userLevelResult, out machineLevelResult, out errorMessage);
            }
            else if ((this.StoreKeysLocation == EStoreKeysTo.EFileCommonData))
            {
                var storeDirPath = this.StoreKeysCommonDataFolder;
                var cmDataFileName = this.StoreKeysCommonDataFilename + "." + cookieName;

                // The common data folder has a single result, so it is copied to both the
                // user-level and machine-level flags.
                userLevelResult = machineLevelResult = boolResult = IsCommonStore.WriteData(storeDirPath, cmDataFileName, data, out errorMessage);
            }
            // If no store branch matches, boolResult stays true while both level results stay
            // false.
            return boolResult;
        }

        /// <summary>
        /// Reads a stored cookie from the configured key store
        /// </summary>
        /// <param name="cookieName">A valid nickname configured before, the one under which the session string was stored</param>
        /// <param name="index">If set to -1, the whole stored value is returned, 
        /// else the value stored at this position is returned</param>
        /// <param name="data">A string, containing the read session</param>
        /// <returns>True if the string was successfully read, else false</returns>
        public bool ReadCookie(string cookieName, int index, out string data)
        {
            string decryptMessage = default, errorMessage = default;
            string[] arr;

            data = string.Empty;

            if (this.StoreKeysLocation == EStoreKeysTo.EFile)
            {
                string fileName = this.guid + "." + cookieName;

                LogEvent(4, 125, "ReadCookie", String.Format("Using XML store. cookieValue:{0}", fileName));
                // The XML and registry loaders are given the system key and vector. The optional
                // EncryptionKey layer is removed further below.
                data = IsStore.ReadData(fileName);
            }
            else
            {
                if (this.StoreKeysLocation == EStoreKeysTo.ERegistry)
                {
                    // On platforms other than Windows, a registry store cannot be read, so the
                    // method reports that nothing was found.
                    if (((Environment.OSVersion.Platform == PlatformID.Win32NT) ? 1 : 0) == 0)
                    {
                        return false;
                    }
                    string registryName = this.guid + "." + cookieName;
                    LogEvent(4, 130, "ReadCookie", String.Format("Using Registry store. cookieValue:{0}", registryName));
                    data = LicenseRegistry.FindLicenseKey(registryName, favorMachineLevelLicenseKey, overrideKeyStoreRegistry);
                }
                else if (this.StoreKeysLocation == EStoreKeysTo.EFileCommonData)
                {
                    string storeDirPath = this.StoreKeysCommonDataFolder;
                    string cmDataFileName = this.StoreKeysCommonDataFilename + "." + cookieName;

                    data = IsCommonStore.ReadData(storeDirPath, cmDataFileName);
                }
            }

            if (this.encryptionAlgorithm != QlmEncryptionAlgorigthm.ENone)
            {
                LogEvent(4, 135, "ReadCookie", String.Format("cookieName: {0} cookieValue: {1} (decrypting...)", cookieName, data));

                //decrypt contents
                if (this.wsUtils.TryDecryptData(data, this.EncryptionKey, this.encryptionEncoding, ref decryptMessage, ref errorMessage))
                {
                    data = decryptMessage;
                    LogEvent(4, 140, "ReadCookie", string.Format("cookieName: {0} cookieValue: {1}", cookieName, "***"));
                }
                else
                {
                    LogEvent(1, 145, "ReadCookie", string.Format("Internal error while reading cookieName: {0}", cookieName));
                    data = "";
                }
            }

            //parse data here to pull out 'cookie' item in 'index' position
            if ((string.IsNullOrEmpty(data) ? 1 : 0) == 0 && index != -1)
            {

                arr = data.Split('|');
                if (index < arr.Length)
                {
                    // Only a single indexed value is passed through Tools.unmarkSecureString. When
                    // index is -1, the whole string is returned as stored.
                    data = arr[index];
                }
                else
                {
                    //index value was out of range, return empty string
                    data = "";
                }
            }

            // An empty value counts as not found, even if an empty string was stored on purpose.
            return (data.Length > 0);


        }

        public virtual void DeleteCookie(string cookieName)
        {
            string errorMessage = default;

            // Errors from the delete helpers are collected in errorMessage but not returned to the
            // caller.
            if (this.storeKeysTo == EStoreKeysTo.EFile)
            {
                IsStore.ClearData(this.guid + "." + cookieName, storeKeysOption, out errorMessage);
            }
            else if (this.storeKeysTo == EStoreKeysTo.ERegistry)
            {
                // Outside Windows the registry delete is skipped without any error.
                if (((Environment.OSVersion.Platform == PlatformID.Win32NT) ? 1 : 0) == 0)
                {
                    return;
                }

                LicenseRegistry.RemoveLicenseKeys(this.guid + "." + cookieName, this.overrideKeyStoreRegistry, storeKeysOption, out errorMessage);
            }
            else if ((this.storeKeysTo == EStoreKeysTo.EFileCommonData))
            {
                string storeDirPath = this.StoreKeysCommonDataFolder;
                string cmDataFileName = this.StoreKeysCommonDataFilename + "." + cookieName;

                IsCommonStore.ClearData(storeDirPath, cmDataFileName, out errorMessage);
            }
        }

        public virtual string CreateDeactivationCode(string activationKey, string computerID, ELicenseBinding licenseBinding)
        {
            // When no computer ID is given, it is worked out locally from the requested binding.
            if (string.IsNullOrEmpty(computerID))
            {
                computerID = this.GetComputerID(licenseBinding);
            }
            // DateTime.Today goes into the encryption, so the code made for the same key and
            // computer can be different on another day.
            return QlmMisc.CreateDeactivationCode(activationKey, computerID, this.EncryptionKey, DateTime.Today);
        }

        /// <summary>
        /// Provides the number of instances of this application running on this computer.
        /// </summary>
        /// <returns>a number determining how many instances this product is running on this computer</returns>
        public virtual int GetNumberOfRunningInstances()
        {
            return this.GetNumberOfRunningInstancesEx1(false);
        }

        /// <summary>
        /// Provides the number of instances of this application running on this computer.
        /// </summary>
        /// <param name="perSessionOnly">Only count instances running in the current session</param>
        /// <returns>a number determining how many instances this product is running on this computer</returns>
        public virtual int GetNumberOfRunningInstancesEx1(bool perSessionOnly)
        {
            int result = 0;
            try
            {
                // Instances are matched by the file name of the first command-line argument,
                // without its extension. The comparison with process names ignores case. Any
                // program with that name is counted, and the calling process is included.
                string instanceName = Path.GetFileName(Environment.GetCommandLineArgs()[0]);
                instanceName = Path.GetFileNameWithoutExtension(instanceName);
                int currentSessionId = -1;
                // The session ID is only looked up when it is needed for filtering.
                if (perSessionOnly)
                {
                    currentSessionId = Process.GetCurrentProcess().SessionId;
                }
                Process[] processes = Process.GetProcesses();
                foreach (Process p in processes)
                {
                    if (string.Compare(p.ProcessName, instanceName, true) == 0)
                    {
                        if (perSessionOnly)
                        {
                            if (currentSessionId == p.SessionId)
                            {
                                result++;
                            }
                        }
                        else
                        {
                            result++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as being denied access to a process, ends the count. The
                // method then returns only what was counted so far.
                LogEvent(1, 680, "GetNumberOfRunningInstances", string.Format("Internal error.{0}", Utils.GetExMessage(ex)));
            }
            return result;
        }

        public virtual Process[] GetRunningInstances()
        {
            List<Process> processesfound = default;
            Process[] processes = default;
            int i = default;
            Process p = default;
            // The array starts with one null slot. If an exception happens before the assignment
            // below, that one-element array with a null entry is what gets returned.
            Process[] processesArray = new Process[1];
            try
            {
                string instanceName = Path.GetFileName(Environment.GetCommandLineArgs()[0]);
                instanceName = Path.GetFileNameWithoutExtension(instanceName);
                processesfound = new List<Process>();
                processes = Process.GetProcesses();
                for (i = 0; i <= processes.Length - 1; i++)
                {
                    p = processes[i];
                    if ((string.Compare(p.ProcessName, instanceName, true) == 0))
                    {
                        processesfound.Add(p);
                    }
                }
                if (processesfound.Count > 0)
                {
                    Array.Resize(ref processesArray, processesfound.Count);
                    processesArray = processesfound.ToArray();
                }
                else
                {
                    // When no process matches, the result is null rather than an empty array, so
                    // callers must check for null.
                    processesArray = null;
                }
            }
            catch (Exception ex)
            {
                LogEvent(1, 681, "GetRunningInstances", string.Format("Internal error.{0}", Utils.GetExMessage(ex)));
            }
            return processesArray;
        }

        /// <summary>
        /// Checks out a floating offline license to be used for off-line usage
        /// </summary>
        /// <param name="webServiceUrl">Override the configurations WS URL (default)</param>
        /// <param name="activationKey">Your valid Server License</param>
        /// <param name="computerID">string representation of the ComputerCode(KeyCode)</param>
        /// <param name="offlineExpiryDate">An invalid date means offline right of usage indefinetly licensed, 
        /// else, a valid expiry date ask the user to check-in back before the expiry date.
        /// The client must check-in back before offlineExpiryDate is reached, or else he will no longer be able
        /// to check out licenses by offline methods</param>
        /// <param name="errorMessage">An error message if the function returns false</param>
        /// <returns>A boolean indicating if the operation was successful</returns>
        public bool CheckOutForOfflineUsage(string webServiceUrl, string activationKey, string computerID, DateTime offlineExpiryDate, out string errorMessage)
        {
            string encryptedData = default;
            string returnResult = string.Empty;
            errorMessage = string.Empty; //clear any previously set error message
            bool boolResult = false;
            ILicenseInfo remoteResult;
            try
            {
                // These checks run before anything is sent. An exception from them, other than a
                // WebException, reaches the caller.
                this.DisplayNagDialog();
                this.RefreshOnlineLicense(webServiceUrl);

                //encrypt sensitive data
                encryptedData = wsUtils.EncryptData(activationKey, this.wsUtils.CommunicationEncryptionKey, this.encryptionEncoding);

                // If the app configuration allows it, the offline transaction is handled locally
                // with the stored credentials. Otherwise the web service is called and waited on
                // synchronously through .Result.
                if (this.UseNetCoreServer(webServiceUrl))
                {
                    returnResult = QlmLicenseWebServiceExtensions.CheckOutForOfflineUsage(this, this.GetWebServiceUrl(webServiceUrl), encryptedData, computerID, offlineExpiryDate);
                }
                else
                {
                    returnResult = this.CreateServiceClient(webServiceUrl, this.guid, this.enableSoapExtension).CheckOutForOfflineUsageAsync(QlmWebServiceUtils.soapExtension, encryptedData, computerID, offlineExpiryDate).Result.response;
                }

            }
            catch (WebException webEx)
            {
                // A network failure is turned into a status string. That string then goes through
                // the same response parsing as a real reply and yields the errorMessage.
                returnResult = this.ConstructErrorResponse(Resources.WebException, webEx, webServiceUrl);
            }

            //process web response
            remoteResult = new LicenseInfo();

            // Success depends only on how the response parses. errorMessage is filled from it.
            if (this.ParseResults(returnResult, ref remoteResult, ref errorMessage))
            {
                boolResult = true;
            }

            return boolResult;
        }

        /// <summary>
        /// Checks if the provided license type is an activation license. Activation licenses 
        /// are the following types:
        /// - Activation
        /// - Cloud (online) Activation.
        /// - Floating Activation
        /// </summary>
        public bool IsActivationLicense(ELicenseType licenseType)
        {
            return IsAnActivationLicense(licenseType);
        }

        /// <summary>
        /// Checks if the type of license is a generic license (trial and permanent)
        /// </summary>
        public bool IsGenericLicense(ELicenseType licenseType)
        {
            // Only PermanentGeneric and Trial count as generic. Every other type, including the
            // activation types, returns false.
            return (licenseType == ELicenseType.PermanentGeneric || licenseType == ELicenseType.Trial);
        }
        /// <summary>
        /// Checks if the license type is an activation license and returns true if it is. Activation licenses 
        /// are:
        /// - Activation
        /// - Cloud (online) Activation.
        /// - Floating Activation
        /// </summary>
        public static bool IsAnActivationLicense(ELicenseType licenseType)
        {
            // Any type not listed here, such as the generic types, is not an activation license.
            return (licenseType == ELicenseType.Activation ||
                licenseType == ELicenseType.PermanentFloatingActivation ||
                        licenseType == ELicenseType.SubscriptionFloatingActivation ||
                            licenseType == ELicenseType.TrialFloatingActivation ||
                                licenseType == ELicenseType.PermanentCloudActivation ||
                                    licenseType == ELicenseType.SubscriptionCloudActivation ||
                                        licenseType == ELicenseType.TrialCloudActivation ||
                                            licenseType == ELicenseType.SubscriptionActivation ||
                                                licenseType == ELicenseType.TrialActivation);
        }

        public void ClearValidationResults()
        {
            this.netLicenseMgr.ClearValidationResults();
        }

    }

}
