using System;
using System.Linq;
using System.Data;
using System.Runtime.InteropServices;

#if !NETSTANDARD
namespace QlmLicenseLib
{
    /// <summary>
    /// Class that can be used to prototype cloud floating licenses.
    /// This class is a wrapper around QlmLicense class.
    /// </summary>
    [ProgId("Bratelor.QlmCloudFloatingLicenseHelper")]
    [ComVisible(true)]
    [Guid("E38572D1-A149-40F7-9353-5F676F6379C2")]
    [System.ComponentModel.DesignTimeVisible(false)]
    [System.ComponentModel.ToolboxItem(false)]
    public class QlmCloudFloatingLicenseHelper : IQlmCloudFloatingLicenseHelper
    {
        private QlmLicense license = null;
        private string activationKey = null;
        private string computerID = null;
        private string computerKey = null;
        private System.Threading.Timer qlmTimer = null;
        private EComputerType computerType;
        private double offlinePeriod = -1;
        private int qlmTimerFrequency = 60;     // In minutes or -1 to disable
        private int qlmTimerDelayStart = 2;     // In minutes
        private int minTimerFrequencyHostedServers = 180; // 3 hours - minimum timer frequency for use with hosted servers
        private bool useActivationCount = true; // use activation count or not for this floating license scheme
        private QlmCloudFloatingLicenseEventArgs eventArgs = new QlmCloudFloatingLicenseEventArgs();
        private bool inTimerCallback = false;
        private const string THIS_MODULE = "QlmCloudFloatingLicenseHelper";

        public QlmCloudFloatingLicenseCallback eventHandlerCallback;

        public void SetCloudFloatingLicenseCallback(System.IntPtr function_pointer)
        {
            eventHandlerCallback = (QlmCloudFloatingLicenseCallback)Marshal.GetDelegateForFunctionPointer(
            function_pointer, typeof(QlmCloudFloatingLicenseCallback));
        }

        public string ActivationKey
        {
            get { return activationKey; }
            set
            {
                activationKey = value;
            }
        }

        public string GetActivationKey()
        {
            return activationKey;
        }

        public void SetActivationKey(string activationKey)
        {
            this.activationKey = activationKey;
        }

        public string ComputerID
        {
            get { return computerID; }
            set
            {
                computerID = value;
            }
        }

        public string GetComputerID()
        {
            return computerID;
        }

        public void SetComputerID(string computerID)
        {
            this.computerID = computerID;
        }

        public string ComputerKey
        {
            get { return computerKey; }
            set
            {
                computerKey = value;
            }
        }

        public string GetComputerKey()
        {
            return computerKey;
        }

        public void SetComputerKey(string computerKey)
        {
            this.computerKey = computerKey;
        }

        public double OfflinePeriod
        {
            set { offlinePeriod = value;  }            
        }

        /// <summary>
        /// Raises the timer frequency to the minimum allowed for hosted servers.
        /// </summary>
        private void ValidateTimerFrequency()
        {
            if(QlmLicense.IsBratelorHostedServer(license.DefaultWebServiceUrl) &&
                (qlmTimerFrequency < minTimerFrequencyHostedServers && qlmTimerFrequency != -1))
            {
                qlmTimerFrequency = minTimerFrequencyHostedServers;
            }
        }

        public int QlmTimerFrequency
        {
            set 
            {
                qlmTimerFrequency = value;
                ValidateTimerFrequency();
            }
        }

        public int QlmTimerDelayStart
        {
            set 
            {
                if(value <= 0)
                    qlmTimerDelayStart = 1;
                else qlmTimerDelayStart = value;
            }
        }

        public bool UseActivationCount
        {
            get { return useActivationCount; }
            set { useActivationCount = value; }
        }

        public QlmCloudFloatingLicenseHelper() 
        {
        }

        public QlmCloudFloatingLicenseHelper(QlmLicense license, string activationKey, string computerID, string computerKey)
        {
            Initalize(license, activationKey, computerID, computerKey);
        }

        public QlmCloudFloatingLicenseHelper(QlmLicense license, string activationKey, string computerID, string computerKey, 
            int timerDelayStart, int timerFrequency)
        {
            qlmTimerDelayStart = timerDelayStart;
            qlmTimerFrequency = timerFrequency;
            Initalize(license, activationKey, computerID, computerKey);
        }

        public void Initalize(IQlmLicense license, string activationKey, string computerID, string computerKey)
        {
            this.license = (QlmLicense)license;

            // When activation key and computer key are  blank/not supplied we are running as an embedded license
            if (string.IsNullOrEmpty(activationKey) && string.IsNullOrEmpty(computerKey))
            {
                string embeddedActivationKey = string.Empty;
                string embeddedComputerKey = string.Empty;
                this.license.ReadKeys(ref embeddedActivationKey, ref embeddedComputerKey);
                this.activationKey = embeddedActivationKey;
                this.computerKey = embeddedComputerKey;
            }
            else
            {
                this.activationKey = activationKey;
                this.computerKey = computerKey;
            }
            this.computerID = computerID;
            QlmHardware hardware = new QlmHardware();
            this.computerType = hardware.RunningOnVM() ? EComputerType.VM : EComputerType.PC;
            StartTimer();
        }

        private void InitTimer()
        {
            if (qlmTimer == null)
                StartTimer();
        }

        public void StartTimer()
        {
            ValidateTimerFrequency();
            int period = qlmTimerFrequency == -1 ? System.Threading.Timeout.Infinite : qlmTimerFrequency * 60 * 1000;
            if (qlmTimer == null)
            {
                qlmTimer = new System.Threading.Timer(QlmTimerEvent, this, qlmTimerDelayStart * 60 * 1000, period);
            }
            else if (qlmTimer != null)
                qlmTimer.Change(qlmTimerDelayStart * 60 * 1000, period);
        }

        public void StopTimer()
        {
            if (qlmTimer != null)
                qlmTimer.Change(-1, -1);
        }

        public bool GoOffline(double period, out string errorMsg)
        {
            errorMsg = string.Empty;
            bool ret = false;

            DateTime serverUTCNow;
            string error;
            // Only return successful if we are actually online
            //  return ret - will tell user of this function if we were able to successfully go offline
            bool isOnline = license.PingEx(string.Empty, out error, out serverUTCNow);
            if (isOnline)
            {
                DateTime fGoOfflineDate = DateTime.UtcNow.AddMinutes(period);
                bool success = license.CheckOutForOfflineUsage(string.Empty, ActivationKey, ComputerID, fGoOfflineDate, out errorMsg);
                if (success)
                {
                    double timeOffline;
                    DateTime startDate;
                    if(GetOfflineInformation(out timeOffline, out startDate))
                    {
                        OfflinePeriod = period;
                        StoreTimeOffline(period, startDate);
                    }
                    else
                    {
                        OfflinePeriod = period;
                        StoreTimeOffline(period, DateTime.Now);
                    }
                    ret = true;
                }
                else
                {
                    Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 690, THIS_MODULE, $"GoOffline - Error: {errorMsg}");
                }
            }
            else
            {
                Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 705, THIS_MODULE, $"GoOffline - Failed to go offline because we're already offline. Error: {error}");
            }
            return ret;
        }

        public bool GoOnline(bool testConnection, out string errorMessage)
        {
            bool ret = false;
            errorMessage = string.Empty;

            // The connection is always tested
            testConnection = true; 

            if (testConnection)
            {
                DateTime serverUTCNow;
                ret = license.PingEx(string.Empty, out errorMessage, out serverUTCNow);
                if (ret)
                {
                    // Report back to server we're no longer offline
                    double offlinePeriod;
                    DateTime startTime;
                    bool hasOfflineInfo = GetOfflineInformation(out offlinePeriod, out startTime);
                    if (hasOfflineInfo)
                    {
                        license.CheckOutForOfflineUsage(string.Empty, ActivationKey, ComputerID, DateTime.MinValue, out errorMessage);
                    }
                    OfflinePeriod = -1;
                    license.DeleteCookie("cl_to");
                }
            }
            return ret;
        }

        public virtual int GetNumRunningInstances()
        {
            return license.GetNumberOfRunningInstancesEx1(false);
        }

        public virtual ILicenseInfo CheckoutLicense(out string message)
        {
            message = string.Empty;
            ILicenseInfo retInfo = new LicenseInfo();
            retInfo.Status = ReturnStatus.Error;

            if (license == null)
            {
                message = Resources.Res_CBFL_QlmLicenseNotRegistered;
                return retInfo;
            }

            double offlinePeriod;
            DateTime startTime;
            bool hasOfflineInfo = GetOfflineInformation(out offlinePeriod, out startTime);
            if (hasOfflineInfo)
            {
                string activationKey = string.Empty;
                string computerKey = string.Empty;
                license.ReadKeys(ref activationKey, ref computerKey);
                if (!string.IsNullOrEmpty(activationKey) && !string.IsNullOrEmpty(computerKey))
                {
                    QlmCloudFloatingLicenseErrorCode errorCode;
                    string errorMsg;
                    if (!TimeOfflineExceeded(out errorMsg, out errorCode))
                    {
                        retInfo.ActivationKey = activationKey;
                        retInfo.ComputerKey = computerKey;
                        this.offlinePeriod = offlinePeriod;
                        retInfo.Status = ReturnStatus.Success;
                        return retInfo;
                    }
                }
            }

            string regMessage;
            license.ActivateLicenseForUserEx3
                            (
                                string.Empty,
                                ActivationKey,
                                string.Empty,
                                computerID,
                                Environment.MachineName,
                                license.Version,
                                string.Empty, 
                                string.Empty, 
                                computerType, 
                                true,
                                useActivationCount,
                                out regMessage
                            );
            if (license.ParseResults(regMessage, ref retInfo, ref message))
            {
                string errorMsg;
                GoOnline(false, out errorMsg);
                this.ComputerKey = retInfo.ComputerKey;
                license.StoreKeys(this.ActivationKey, this.ComputerKey);
                retInfo.Status = ReturnStatus.Success;

                // Validate license
                license.ValidateLicenseEx(this.ComputerKey, this.computerID);
            }

            return retInfo;
        }

        public virtual bool CheckinLicense(out string message)
        {
            if (license == null)
            {
                message = Resources.Res_CBFL_QlmLicenseNotRegistered;
                return false;
            }

            message = string.Empty;
            bool ret = false;
            try
            {
                double offlinePeriod = 0;
                DateTime startDate = DateTime.Now;
                if (GetOfflineInformation(out offlinePeriod, out startDate))
                {
                    // Offline period still exists - no need to release it
                    QlmCloudFloatingLicenseErrorCode errorCode;
                    string errorMsg;
                    if (!TimeOfflineExceeded(out errorMsg, out errorCode))
                    {
                        return true;
                    }
                }

                string resultMessage = string.Empty;
                license.ReleaseLicense(string.Empty, ActivationKey, ComputerID, ComputerKey, false, useActivationCount, out resultMessage);
                ILicenseInfo returnInfo = new LicenseInfo();
                ret = license.ParseResults(resultMessage, ref returnInfo, ref message);
                if (!ret)
                {
                    if (returnInfo.ServerErrorCode == EServerErrorCode.License_Release_NotActivated)
                        ret = true;
                }
                string errorMessage = string.Empty;
                if (!license.DeleteKeysEx(false, true, false, true, out errorMessage))
                    message += errorMessage;
            }
            catch (Exception e)
            {
                message += e.Message;
            }
            return ret;
        }

        public virtual void DeactivateAllExpiredLicenses()
        {
            string errorMsg;
            string resultMessage;

            ILicenseInfo info = license.GetLicenseInfo(string.Empty, ActivationKey, false, out errorMsg, out resultMessage);
            if (info != null)
            {
                if (info.NumLicenses == 1)
                {
                    license.ReleaseLicense(string.Empty, ActivationKey, info.ComputerID, string.Empty, false, false, out resultMessage);
                }
                else
                {
                    // Get the activation log
                    // Release each license whose offline expiry date has passed
                    license.GetActivationLog(string.Empty, ActivationKey, ref errorMsg, out resultMessage);

                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        DataSet dataSet = QlmXmlUtils.LoadDataSetFromXml(errorMsg);
                        if(dataSet != null)
                        {
                            if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                            {
                                DataRowCollection rows = dataSet.Tables[0].Rows;
                                if (rows != null)
                                {
                                    foreach (DataRow row in rows)
                                    {
                                        string cid = (string)row["ComputerID"];
                                        if (!row.IsNull("OfflineExpiryDate") && (DateTime)row["OfflineExpiryDate"] < DateTime.UtcNow)
                                            license.ReleaseLicense(string.Empty, ActivationKey, cid, string.Empty, false, false, out resultMessage);
                                    }
                                }
                            }
                        }
                        else
                        {
                            throw new Exception(Resources.Res_CBFL_GetLicenseInfoFailed);
                        }
                    }
                }
            }
        }

        public virtual void ProcessOrphanedInstances(int numRunningInstances)
        {
            if (useActivationCount)
            {
                // See if there are any license instances that  have closed or crashed without releasing their floating license
                if (numRunningInstances == -1)
                    numRunningInstances = GetNumRunningInstances();

                string errorMsg;
                string resultMessage;
                ILicenseInfo info = license.GetLicenseInfo(string.Empty, ActivationKey, false, out errorMsg, out resultMessage);
                if (info != null)
                {
                    int licenseCount = -1;
                    if (info.NumLicenses == 1)
                    {
                        licenseCount = info.ActivationCount;
                    }
                    else
                    {
                        ILicenseInfo activationInfo = license.GetActivationLogLicenseInfo(string.Empty, ActivationKey, ComputerID, out errorMsg, out resultMessage);
                        if (activationInfo != null)
                        {
                            licenseCount = activationInfo.ActivationCount;
                        }
                    }

                    if (licenseCount != -1 && numRunningInstances != -1)
                    {
                        if (numRunningInstances < licenseCount)
                        {
                            // Release licenses still held on this computer so the license counter is correct
                            for (int i = 0; i < (licenseCount - numRunningInstances); i++)
                            {
                                license.ReleaseLicense(string.Empty, ActivationKey, ComputerID, ComputerKey, false, true, out resultMessage);
                            }
                        }
                        else
                        {
                            // This shouldnt happen - but if it does we need to reactivate licenses on this system to release them from other systems
                            for (int i = 0; i < (numRunningInstances - licenseCount); i++)
                            {
                                string regMessage;
                                license.ActivateLicenseForUserEx3
                                    (
                                        string.Empty,
                                        ActivationKey,
                                        string.Empty,
                                        computerID,
                                        Environment.MachineName,
                                        license.Version,
                                        string.Empty,
                                        string.Empty,
                                        computerType,
                                        true,
                                        true,
                                        out regMessage
                                    );
                            }
                        }
                    }
                }
            }
        }

        public event QlmCloudFloatingLicenseEventHandler QlmCloudFloatingLicenseEvent;

        public event QlmCloudFloatingLicenseEventHandler OnCloudFloatingLicenseEvent
        {
            add
            {
                if (QlmCloudFloatingLicenseEvent == null)
                {
                    QlmCloudFloatingLicenseEvent += value;
                    return;
                }
                lock (QlmCloudFloatingLicenseEvent)
                {
                    if (QlmCloudFloatingLicenseEvent == null)
                        QlmCloudFloatingLicenseEvent += value;
                }
            }
            remove
            {
                if (QlmCloudFloatingLicenseEvent != null)
                {
                    lock (QlmCloudFloatingLicenseEvent)
                    {
                        QlmCloudFloatingLicenseEvent -= value;
                    }
                }
            }
        }

        private void FireEvents(IQlmCloudFloatingLicenseEventArgs args)
        {
            if (QlmCloudFloatingLicenseEvent != null)
                QlmCloudFloatingLicenseEvent(this, ref args);

            if (eventHandlerCallback != null)
            {
                try
                {
                    Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.SuccessAudit, 735, THIS_MODULE, $"Cloud Floating License Firing eventHandlerCallback.");
                    eventHandlerCallback(ref args);
                    Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.SuccessAudit, 736, THIS_MODULE, $"Cloud Floating License Fired eventHandlerCallback.");
                }
                catch (System.Exception e)
                {
                    Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 740, THIS_MODULE, $"Cloud Floating License Error Firing eventHandlerCallback: {e.Message}.");
                }
            }            
            else
            {
                Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.SuccessAudit, 765, THIS_MODULE, $"Cloud Floating License eventHandlerCallback is not set.");
            }
        }

        /// <summary>
        /// Main function to implement Cloud floating licenses.
        /// Checks the offline period and verifies that this license is activated on the server.
        /// </summary>
        public QlmCloudFloatingLicenseErrorCode VerifyLicense(out string errorMessage)
        {
            QlmCloudFloatingLicenseErrorCode errorCode = QlmCloudFloatingLicenseErrorCode.Undefined;
            errorMessage = string.Empty;
            try
            {
                double offlinePeriod; DateTime startTime;
                if (GetOfflineInformation(out offlinePeriod, out startTime))
                {
                    Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.SuccessAudit, 725, THIS_MODULE, $"Cloud Floating License - VerifyLicense - Detected as offline "
                    + $" - Period: {offlinePeriod} - Start Time: {startTime.ToString("g")}");
                    // Make sure number of hours offline hasnt been exceeded
                    bool exceeded = TimeOfflineExceeded(out errorMessage, out errorCode);
                    if (exceeded)
                    {
                        Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Warning, 730, THIS_MODULE, $"Cloud Floating License - VerifyLicense - Detected as offline time exceeded"
                            + $" - Error Message: {errorMessage} - Error Code: {errorCode.ToString("g")}");
                        // If time is offline exceeded because of DateTampering, return error message
                        if (errorCode == QlmCloudFloatingLicenseErrorCode.DateTampering)
                        {
                            return errorCode;
                        }
                        else
                        {
                            {
                                // Time Exceeded - Go online
                                errorCode = CheckIfLicenseActivatedOnServer(true, out errorMessage);
                                // If no errors
                                if (errorCode == QlmCloudFloatingLicenseErrorCode.NoError)
                                {
                                    // Disable CheckOutForOfflineUsage flag for these keys on the server
                                    string resultMessage;
                                    license.CheckOutForOfflineUsage(string.Empty, ActivationKey, ComputerID, DateTime.MinValue /* disable */, out resultMessage);
                                }
                                return errorCode;
                            }
                        }
                    }
                    else
                    {
                        return QlmCloudFloatingLicenseErrorCode.NoError;
                    }
                }
                else
                {
                    return CheckIfLicenseActivatedOnServer(false, out errorMessage);
                }
            }
            catch (System.Exception e)
            {
                Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 750, THIS_MODULE, $"Cloud Floating License Exception in VerifyLicense: {e.Message}");                
            }
            return QlmCloudFloatingLicenseErrorCode.Undefined;
        }

        public void QlmTimerEvent(System.Object stateInfo)
        {
            bool localTimerCallback = false;
            try
            {
                if (inTimerCallback == true)
                {
                    localTimerCallback = true;
                    Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.SuccessAudit, 760, THIS_MODULE, $"Cloud Floating License QlmTimerEvent triggered but another timer is still running.");
                    return;
                }

                inTimerCallback = true;
                // Make sure the license is online/not expired etc
                string errorMessage;
                QlmCloudFloatingLicenseErrorCode errorCode = VerifyLicense(out errorMessage);
                Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.SuccessAudit, 745, THIS_MODULE, $"Cloud Floating License QlmTimerEvent triggered. Error Message: {errorMessage} Error Code: {errorCode.ToString()}");

                // If license is in an error state notify user/3rd party software
                if (errorCode == QlmCloudFloatingLicenseErrorCode.NoMoreLicenses ||
                     errorCode == QlmCloudFloatingLicenseErrorCode.DateTampering ||
                     errorCode == QlmCloudFloatingLicenseErrorCode.OfflineTimeExceeded ||
                     errorCode == QlmCloudFloatingLicenseErrorCode.FailedToConnectToServer)
                {
                    Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 715, THIS_MODULE, $"Cloud Floating License Error in QlmTimerEvent. Error Message: {errorMessage} Error Code: {errorCode.ToString()}");
                    eventArgs.ErrorCode = errorCode;
                    eventArgs.ErrorMessage = errorMessage;
                    FireEvents(eventArgs);
                }
            }
            catch (System.Exception e)
            {
                Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 710, THIS_MODULE, $"Cloud Floating License Exception in QlmTimerEvent: {e.Message}");
            }
            finally
            {
                inTimerCallback = localTimerCallback;
                Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.SuccessAudit, 755, THIS_MODULE, $"Cloud Floating License QlmTimerEvent finished executing");
            }            
        }

        private QlmCloudFloatingLicenseErrorCode CheckIfLicenseActivatedOnServer(bool goOnline, out string errorMessage)
        {
            QlmCloudFloatingLicenseErrorCode errorCode = QlmCloudFloatingLicenseErrorCode.Undefined;
            errorMessage = string.Empty;
            try
            {
                DateTime serverUTCNow;
                string error;
                // First make sure we are connected to the server
                if (license.PingEx(string.Empty, out error, out serverUTCNow))
                {
                    // If required switch off going offline
                    if (goOnline)
                    {
                        string errorMsg;
                        GoOnline(false, out errorMsg);
                    }

                    string resultMessage = string.Empty;

                    // See if this license key is checked out on the server
                    if (!license.IsLicenseKeyActivated(string.Empty, ActivationKey, ComputerID, out resultMessage))
                    {
                        // If not, re-activate one of the license keys
                        // It could have been released for example if it's in use on another system
                        string outMsg;
                        ILicenseInfo info = CheckoutLicense(out outMsg);
                        if (info.Status == ReturnStatus.Success)
                        {
                            errorCode = QlmCloudFloatingLicenseErrorCode.NoError;
                        }
                        else
                        {                            
                            errorMessage = Resources.Res_CBFL_NoMoreLicenses;
                            errorCode = QlmCloudFloatingLicenseErrorCode.NoMoreLicenses;
                        }
                    }
                    else
                    {
                        errorCode = QlmCloudFloatingLicenseErrorCode.NoError;
                    }
                }
                else
                {
                    errorMessage = Resources.Res_CBFL_CheckedOutButFailedToConnectToServer;
                    errorCode = QlmCloudFloatingLicenseErrorCode.FailedToConnectToServer;
                }
            }
            catch (System.Exception e)
            {
                Utils.DebugLog((int)System.Diagnostics.EventLogEntryType.Error, 770, THIS_MODULE, $"Cloud Floating License: CheckIfLicenseActivatedOnServer.  Exception: {e.Message}");
            }
            return errorCode;
        }

        private void StoreTimeOffline(double timeOffline, DateTime startDate)
        {
            try
            {
                bool success;
                bool foundExistingProperty;
                string errorMessage;
                license.StoreCookie(timeOffline.ToString(), "cl_to", 0, out success, out foundExistingProperty, out errorMessage);
                license.StoreCookie(startDate.ToString("yyyy-MM-dd HH:mm:ss"), "cl_to", 1, out success, out foundExistingProperty, out errorMessage);
            }
            catch(Exception)
            {

            }
        }

        /// <summary>
        /// Reads the stored offline period and the offline start time.
        /// Returns true when a start time was found.
        /// </summary>
        /// <param name="period"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        public bool GetOfflineInformation(out double period, out DateTime startTime)
        {
          
          bool status = false;
          period = -1;
          startTime = DateTime.MinValue;
          string timeOffline = string.Empty;
          if (license.ReadCookie("cl_to", 0, out timeOffline))
          {
            if (!string.IsNullOrEmpty(timeOffline))
            {
              period = Convert.ToDouble(timeOffline);
            }

            string startDate = string.Empty;
            if (license.ReadCookie("cl_to", 1, out startDate))
            {
              if (!string.IsNullOrEmpty(startDate))
              {
                startTime = DateTime.ParseExact(startDate, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                status = true;
              }
            }
          }          
          return status;
        }
        
        private bool TimeOfflineExceeded(out string errorMessage, out QlmCloudFloatingLicenseErrorCode errorCode)
        {
            bool exceeded = false;
            errorCode = QlmCloudFloatingLicenseErrorCode.NoError;
            errorMessage = string.Empty;
            double offlinePeriod = 0;
            DateTime startDate = DateTime.Now;

            if (GetOfflineInformation(out offlinePeriod, out startDate))
            {
                TimeSpan difference = DateTime.Now - startDate;
                double totalMinutesOffline = difference.TotalMinutes;

                // Determine the case where the system clock 
                // appears to have changed forward/backward - by comparing the clock to the current clock
                if (difference.Ticks < 0)
                {
                    exceeded = true;
                    errorCode = QlmCloudFloatingLicenseErrorCode.DateTampering;
                    errorMessage = string.Format(Resources.Res_CBFL_SystemDateTampering, DateTime.Now.ToString("G"), startDate.ToString("G"));
                }
                // Are we beyond the number of hours offline
                else if (totalMinutesOffline > offlinePeriod)
                {                   
                    errorCode = QlmCloudFloatingLicenseErrorCode.OfflineTimeExceeded;
                    errorMessage = string.Format(Resources.Res_CBFL_OfflineTimeExceeded, DateTime.Now.ToString("G"), startDate.ToString("G"),
                        offlinePeriod, totalMinutesOffline);
                    exceeded = true;
                }
            }

            return exceeded;
        }
    }
}
#endif
