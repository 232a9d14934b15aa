/*
 * Groups QlmLicense maintenance routines: wiping stored keys across the file, registry and
 * common-data locations, reporting this install to an analytics server, building XML or text error
 * responses for failed web-service calls, and a timer callback that enforces the offline grace
 * period. Key deletion temporarily rewrites the shared StoreKeysLocation property and restores it
 * afterward, so other key routines see it unchanged. Analytics keeps one install ID in local
 * storage: the first publish creates it, later publishes update it, and unpublish removes it. The
 * error builders share CreateAndAppendXmlNode to build a return root holding error_message and
 * error_code elements.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        public void DeleteAllKeys()
        {
            // The caller's storage location is restored in finally, so changing StoreKeysLocation to
            // visit each location is invisible afterward.
            EStoreKeysTo storeKeyType = StoreKeysLocation;
            try
            {
                // All three deletions sit in one try block, so if deleting at one location throws,
                // the remaining locations are skipped and the exception is swallowed.
                StoreKeysLocation = EStoreKeysTo.EFile;
                DeleteKeys();
                StoreKeysLocation = EStoreKeysTo.ERegistry;
                DeleteKeys();
                StoreKeysLocation = EStoreKeysTo.EFileCommonData;
                DeleteKeys();
            }
            catch
            {
            }
            finally
            {
                StoreKeysLocation = storeKeyType;
            }
        }

        public void DeleteComputerKeys()
        {
            // Each DeleteKeysEx call overwrites errorMessage and nothing reads it afterward, so
            // per-location failures are not reported to the caller.
            string errorMessage = string.Empty;
            EStoreKeysTo storeKeyType = StoreKeysLocation;
            try
            {
                // The same flag set is passed at every location; as in DeleteAllKeys, an exception
                // at one location skips the ones after it.
                StoreKeysLocation = EStoreKeysTo.EFile;
                DeleteKeysEx(false, true, false, false, out errorMessage);
                StoreKeysLocation = EStoreKeysTo.ERegistry;
                DeleteKeysEx(false, true, false, false, out errorMessage);
                StoreKeysLocation = EStoreKeysTo.EFileCommonData;
                DeleteKeysEx(false, true, false, false, out errorMessage);
            }
            catch
            {
            }
            finally
            {
                StoreKeysLocation = storeKeyType;
            }
        }

        public void PublishAnalyticsToServer(string activationKey, string computerKey, string computerID, string customData1, string customData2, string customData3)
        {
            // When publishAnalytics is off the method does nothing, so no server call is made and
            // no install ID is read or written.
            if(publishAnalytics)
            {
                QlmAnalytics analytics = null;
                string errorMessage = string.Empty;
                string analyticsID = string.Empty;
                try
                {
                    // Activation and computer keys are masked as "***" in the log (or logged empty
                    // when absent), while the computer ID is written in plain text.
                    LogInfo(0, "PublishAnalyticsToServer", string.Format("activationKey | {0} -- computerKey | {1} -- computerID | {2}", string.IsNullOrEmpty(activationKey) ? string.Empty : "***", string.IsNullOrEmpty(computerKey) ? string.Empty : "***", computerID));
                    analytics = new QlmAnalytics(this);
                    // A blank stored install ID means this machine has not been registered yet;
                    // that decides between the add and update branches below.
                    analyticsID = analytics.ReadInstallID(out errorMessage);
                    LogInfo(0, "PublishAnalyticsToServer", string.Format("analyticsID | {0}", analyticsID));
                    if (string.IsNullOrWhiteSpace(analyticsID))
                    {
                        LogInfo(0, "PublishAnalyticsToServer", "calling AqAddNewAnalyticsData");
                        // AddInstallEx fills analyticsID by ref with the server-assigned ID;
                        // IsEvaluation() and the product version fields describe the current
                        // license state.
                        if (analytics.AddInstallEx(Version, Environment.OSVersion.VersionString, Environment.MachineName, computerID, activationKey, computerKey, IsEvaluation(), productName, MajorVersion, MinorVersion, customData1, customData2, customData3, ref analyticsID) == true)
                        {
                            LogInfo(0, "PublishAnalyticsToServer", string.Format("AqAddNewAnalyticsData success | errorMessage | {0}", analyticsID));
                            // Persisting the new ID is what makes the next publish take the update
                            // branch instead of registering a second install.
                            analytics.WriteInstallID(analyticsID, out errorMessage);
                        }
                        else
                        {
                            LogEvent(1, 0, "PublishAnalyticsToServer", string.Format("AqAddNewAnalyticsData failed | errorMessage | {0}", errorMessage));
                        }
                    }
                    else
                    {
                        LogInfo(0, "PublishAnalyticsToServer", string.Format("AqAddNewAnalyticsData not called | analyticsID | {0}",analyticsID));
                        // Updates reuse the stored ID and send the same fields as the add call, so
                        // the server record is refreshed rather than duplicated.
                        if (analytics.UpdateInstallEx(analyticsID, Version, Environment.OSVersion.VersionString, Environment.MachineName, computerID, activationKey, computerKey, IsEvaluation(), productName, MajorVersion, MinorVersion, customData1, customData2, customData3) == true)
                        {
                            LogInfo(0, "PublishAnalyticsToServer", string.Format("UpdateAnalyticsData success | analyticsID | {0}", analyticsID));
                        }
                        else
                        {
                            LogEvent(1, 0, "PublishAnalyticsToServer", "UpdateAnalyticsData failed");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions do not reach the caller; they are logged and kept through
                    // SetLastErrorMessage for later inspection.
                    LogEvent(1, 0, "PublishAnalyticsToServer", string.Format("Exception | {0}", GetBestMessage(ex)));
                    SetLastErrorMessage(GetBestMessage(ex));
                }
            }
        }

        public void UnpublishAnalyticsFromServer()
        {
            if (publishAnalytics)
            {
                try
                {
                    string errorMessage = string.Empty;
                    QlmAnalytics analytics = new QlmAnalytics(this);
                    string analyticsID = analytics.ReadInstallID(out errorMessage);
                    // Removal is attempted only when an ID was stored; every error, including a
                    // failed removal, is swallowed.
                    if(string.IsNullOrWhiteSpace(analyticsID) == false)
                    {
                        analytics.RemoveInstall(analyticsID, out errorMessage);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Maps a boolean server property to one of two keys. Example: a non-blank result that
        /// IsTrue accepts returns wsUtils.AlternateKey, any other non-blank result returns
        /// wsUtils.DefaultKey, and a blank result or an exception returns the caller's defaultKey
        /// unchanged.
        /// </summary>
        internal string ReadWebServiceSetting(string webServiceUrl, string category, string property, string defaultKey)
        {
            string value = defaultKey;
            string errorMessage = string.Empty;
            try
            {
                string result = GetServerProperty(webServiceUrl, category, property, out errorMessage);
                if (!string.IsNullOrWhiteSpace(result))
                {
                    if (IsTrue(result))
                        value = wsUtils.AlternateKey;
                    else
                        value = wsUtils.DefaultKey;
                }
            }
            catch
            {
            }
            return value;
        }

        /// <summary>
        /// Returns true when more instances are running than MaxInstancesPerSession allows, with a
        /// description in errorMessage; returns false when the limit is off, the count is within
        /// range, or counting throws.
        /// </summary>
        private bool CheckTerminalServerProcesses(out string errorMessage)
        {
            errorMessage = string.Empty;
            Hashtable procs = default(Hashtable);
            if (limitTerminalServerInstances == true)
            {
                try
                {
                    // The instance count drives the decision; procs is only used to list the
                    // matching processes in the message.
                    int otherSesInstances = IsTerminalServer.GetNumberOfInstances(out procs);
                    if (otherSesInstances > MaxInstancesPerSession)
                    {
                        StringBuilder sb = new StringBuilder();
                        string fileName = string.Empty;
                        try
                        {
                            // After the loop fileName holds the last listed process name, which
                            // the message uses as the product name; a failure while listing still
                            // leaves the partial list and the block in place.
                            foreach (DictionaryEntry entry in procs)
                            {
                                ProcessInfo info = (ProcessInfo)entry.Value;
                                fileName = info.ProcessName;
                                sb.AppendFormat("ProcessInfo={0}, PID={1}, Session={2}, Account={3}", fileName, info.Pid, info.SessionId, info.Account);
                            }
                        }
                        catch
                        {
                        }
                        errorMessage = string.Format("Multiple {0} instances on the terminal server is not allowed. InstancesPerSession | {1}. MaximumInstancesPerSession | {2}. Found | {3}", fileName, otherSesInstances, MaxInstancesPerSession, sb.ToString());
                        LogInfo(0, "QlmLicense.SysConfigCanRun", errorMessage);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    LogEvent(1, 0, "QlmLicense.SysConfigCanRun", string.Format("Exception | {0}", GetBestMessage(ex)));
                }
            }

            return false;
        }

        /// <summary>
        /// Creates an element and appends it to nodeParent, or to the document itself when
        /// nodeParent is null (making it the root); returns null if creation or appending throws.
        /// </summary>
        private static XmlNode CreateAndAppendXmlNode(XmlDocument doc, XmlNode nodeParent, string name)
        {
            XmlNode n = null;
            try
            {
                n = doc.CreateElement(name);

                if (nodeParent == null)
                    doc.AppendChild(n);
                else
                    nodeParent.AppendChild(n);
            }
            catch (Exception)
            {
            }
            return n;
        }

        /// <summary>
        /// Keeps the short form for callers that do not want the inner exception text in the
        /// message.
        /// </summary>
        protected string ConstructErrorResponse(string message, System.Net.WebException ex, string webServiceUrl)
        {
            return ConstructErrorResponse(message, ex, webServiceUrl, false);
        }

        /// <summary>
        /// Produces XML of the form return with error_message, error_code fixed at 100 and, when ex
        /// is given, status_code holding the WebExceptionStatus name.
        /// </summary>
        protected string ConstructErrorResponse(string message, System.Net.WebException ex, string webServiceUrl, bool includeInnerException)
        {
            XmlDocument xml = new XmlDocument();
            XmlNode n1 = CreateAndAppendXmlNode(xml, null, "return");
            XmlNode n2 = CreateAndAppendXmlNode(xml, n1, "error_message");
            // Parts are joined in order. Example: message "Failed" and a timeout exception give
            // the normalized message, the normalized best exception message, " -- ", "Timeout", "
            // -- ", then "Web Service File Name | " and the URL.
            string errMsg = NormalizeMessage(message);
            if (ex != null)
            {
                errMsg += NormalizeMessage(GetBestMessage(ex));
                errMsg += " -- ";
                errMsg += NormalizeMessage(ex.Status.ToString());
                errMsg += " -- ";
                // The inner exception is added through ToString(), so it carries its type and
                // stack trace, not just its message.
                if (includeInnerException == true)
                {
                    if (ex.InnerException != null)
                    {
                        errMsg += NormalizeMessage(ex.InnerException.ToString());
                        errMsg += " -- ";
                    }
                }
            }
            errMsg += string.Format("Web Service File Name | {0}", webServiceUrl);
            n2.InnerText = errMsg;
            XmlNode n3 = CreateAndAppendXmlNode(xml, n1, "error_code");
            int errCode = 100;
            n3.InnerText = errCode.ToString();
            if (ex != null)
            {
                XmlNode n4 = CreateAndAppendXmlNode(xml, n1, "status_code");
                n4.InnerText = ex.Status.ToString();
            }
            // InnerXml of the whole document is returned, so there is no XML declaration, only the
            // return element.
            return xml.InnerXml;
        }

        internal static string BuildConnectionErrorResponse(string message, System.Exception ex, string webServiceUrl)
        {
            return BuildServerErrorResponse(message, ex, webServiceUrl, EServerErrorCode.ConnectionToServer_Error);
        }

        /// <summary>
        /// Unlike ConstructErrorResponse, error_code here is the enum's ToString() result, normally
        /// the member name such as ConnectionToServer_Error, and no status_code element is written.
        /// </summary>
        internal static string BuildServerErrorResponse(string message, System.Exception ex, string webServiceUrl, EServerErrorCode errCode)
        {
            XmlDocument xml = new XmlDocument();
            XmlNode n1 = CreateAndAppendXmlNode(xml, null, "return");
            XmlNode n2 = CreateAndAppendXmlNode(xml, n1, "error_message");
            string errMsg = NormalizeMessage(message);
            if (ex != null)
            {
                errMsg += NormalizeMessage(GetBestMessage(ex));
                errMsg += " -- ";
            }
            errMsg += string.Format("Web Service File Name | {0}", webServiceUrl);
            n2.InnerText = errMsg;
            XmlNode n3 = CreateAndAppendXmlNode(xml, n1, "error_code");
            n3.InnerText = errCode.ToString();
            return xml.InnerXml;
        }

        /// <summary>
        /// Builds plain text rather than XML. Example: "Error: " followed by the normalized
        /// message, the normalized exception message when ex is given, then ": InternalError " and
        /// the numeric value of ConnectionToServer_Error.
        /// </summary>
        internal static string BuildErrorMessage(string message, System.Exception ex)
        {
            string constructedMessage;
            StringBuilder sb = new StringBuilder(128);
            sb.Append("Error");
            sb.Append(": ");
            constructedMessage = NormalizeMessage(message);
            sb.Append(constructedMessage);
            if (ex != null)
            {
                string errMsg = NormalizeMessage(GetBestMessage(ex));
                sb.Append(errMsg);
            }
            // Casting to int makes the text carry the number, whereas BuildServerErrorResponse
            // writes the member name.
            const int err = (int)EServerErrorCode.ConnectionToServer_Error;
            sb.Append(string.Format(": InternalError {0}", err));
            return sb.ToString();
        }

        private nint NullHandle
        {
            get
            {
                return IntPtr.Zero;
            }
        }

        private void InitializeDllLoading(bool loadDllFromMemory, bool registrationFreeAssembly, bool favorLoadDllFromMemory, bool disableExtractDllToDisk)
        {
            CheckPlatform();
        }

        /// <summary>
        /// The signature fits System.Threading.TimerCallback; stateInfo is not read.
        /// </summary>
        public void QlmTimerEvent(object stateInfo)
        {
            bool inCallback = false;
            try
            {
                LogInfo(0, "QlmTimerEvent", string.Format("Start | offlinePeriodExceededAction | {0} | ls | {1} | ld | {2}", OfflinePeriodExceededAction, OfflinePeriodExceededAction, MaxDaysOffline));
                // Guards against overlapping ticks: if the previous callback is still running,
                // this tick returns at once.
                if (inTimerCallback == true)
                {
                    inCallback = true;
                    LogInfo(0, "QlmTimerEvent", "Call is still in progress from previous call! Nothing to do.");
                    return;
                }
                // Set before any work so every early return or exception still passes through the
                // finally that resets it.
                inTimerCallback = true;
                string activationKey = string.Empty;
                string computerKey = string.Empty;
                if (MaxDaysOfflineTimerEnabled == true)
                {
                    // Keys are read fresh on each tick, so deleting or replacing stored keys takes
                    // effect at the next timer firing.
                    ReadKeys(ref activationKey, ref computerKey);
                    if (string.IsNullOrWhiteSpace(activationKey))
                    {
                        if (string.IsNullOrWhiteSpace(computerKey))
                        {
                            LogEvent(1, 0, "QlmTimerEvent", "Both keys are not defined");
                            return;
                        }
                    }
                    if (string.IsNullOrWhiteSpace(computerKey) == false)
                    {
                        // Without a computer ID the computer key is dropped, so the grace check
                        // below runs with the activation key alone.
                        if (string.IsNullOrWhiteSpace(computerID))
                        {
                            computerKey = string.Empty;
                            LogEvent(2, 0, "QlmTimerEvent", " ClientBrands.OnlineWithOfflineMode specified with ComputerID; Assuming the end user is now using a component/plug-in licensed with a .NET activation key; Using Trial offline storage instead.");
                        }
                    }

                    // The grace check is skipped for invalid keys and when the configured action
                    // is DoNothing.
                    if (GetCodeStatusType(activationKey, computerKey) != ECodeStatusType.Invalid && OfflinePeriodExceededAction != EOfflinePeriodExceededAction.DoNothing)
                    {
                        EServerErrorCode offlinePeriodCodeStatus = default(EServerErrorCode);
                        string errorMessage = string.Empty;
                        if (ValidateOfflineGrace(string.Empty, activationKey, computerKey, out errorMessage, out offlinePeriodCodeStatus) == false)
                        {
                            LogEvent(2, 0, "QlmTimerEvent", String.Format("offlinePeriodExceededAction | {0}", OfflinePeriodExceededAction));
                            if (offlinePeriodExceededAction == EOfflinePeriodExceededAction.AutoDeactivateProduct)
                            {
                                LogEvent(2, 0, "QlmTimerEvent", "Calling DeactivateProduct()");
                                // The process ends immediately with exit code 4; no finally block
                                // or later code in this method runs.
                                Environment.Exit(4);
                            }
                            else if (offlinePeriodExceededAction == EOfflinePeriodExceededAction.ThrowException)
                            {
                                LogEvent(2, 0, "QlmTimerEvent", "Throwing System.Exception");
                                // This throw is caught by the method's own catch, so it surfaces
                                // only as the last error message, not to the timer.
                                throw new Exception(errorMessage);
                            }
                            else if (offlinePeriodExceededAction == EOfflinePeriodExceededAction.FireEvent)
                            {
                                LogInfo(0, "QlmTimerEvent", "Firing offline days event...");
                                OfflinePeriodExceeded_EventArgs ev = new OfflinePeriodExceeded_EventArgs();
                                ev.ErrorMessage = errorMessage;
                                ev.ErrorCode = offlinePeriodCodeStatus;
                                // GetDaysOffline reports the days spent offline for the event; its
                                // updateCookie output is not used here.
                                ev.OfflinePeriod = GetDaysOffline(out bool updateCookie);
                                // A registered event handler takes precedence; the ref callback is
                                // used only when no handler is set.
                                if (offlinePeriodExceededHandler != null)
                                {
                                    offlinePeriodExceededHandler(this, ev);
                                }
                                else if (offlinePeriodExceededCallack != null)
                                {
                                    IOfflinePeriodExceeded_EventArgs args = ev;
                                    offlinePeriodExceededCallack(ref args);
                                }
                            }
                        }
                        else
                            LogInfo(0, "QlmTimerEvent", "Offline periods - Do nothing");
                    }
                }
            }
            catch (Exception ex)
            {
                SetLastErrorMessage(GetBestMessage(ex));
            }
            finally
            {
                // Writing inCallback back rather than false leaves the flag set when this tick was
                // skipped because another was running, and clears it after a tick that did the
                // work.
                inTimerCallback = inCallback;
            }
        }
    }
}
