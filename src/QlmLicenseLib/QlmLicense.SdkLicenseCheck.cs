/*
 * Decides whether a license check is needed and, if so, validates and activates the current
 * license, and also builds user-facing license error text. HasValidLicenseState is the gate: it
 * returns false when certain processes are running or the host is an allowed IDE, and true when a
 * debugger is attached or the host is a listed IDE. EnsureLicensed, TryValidateWebLicense and
 * TryValidateRemoteLicense run their checks only when that gate returns true. When sdkLicense is
 * empty, the current license is validated and then activated through LicenseUtils. Otherwise the
 * license check is compared against sdkLicense by ValidateLicenseCheck, which throws on failure.
 * Failures are logged through LogEvent, which forwards to QlmLogging.
 */
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.IO;
using Microsoft.Win32;
using System.Net;
using System.Net.Mail;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using PelreBex;
using IsLicenseNet;
using QlmLogging;
using HtmlAgilityPack;
using System.Management;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {

        #region -Validate Licensekey (Code Locked) methods-

        /// <summary>
        /// Turns a status bit set into one message, testing bits in a fixed order where the first
        /// match wins: 16, 32, 256, 512, 4, 128, 8, 1024. A status of 0 or one with none of these
        /// bits returns an empty string. Example: status 4|64|128 first picks a trial message, then
        /// bit 128 replaces it with ProductofActivate.
        /// </summary>
        public string GetErrorMessage(string licenseKey, int status)
        {
            int nTrialDaysRemaining = 0;

            string errorMessage = string.Empty;

            if ((status & 16) > 0)
            {
                errorMessage = string.Format(Resources.LicenseEnds, licenseKey);
            }

            else if ((status & 32) > 0)
            {
                errorMessage = string.Format(Resources.EvalLicenseEnds, licenseKey);
            }

            else if ((status & 256) > 0)
            {
                errorMessage = string.Format(Resources.YourLicenseFileEnds, licenseKey);
            }

            else if ((status & 512) > 0)
            {
                errorMessage = string.Format(Resources.LicenseKeyEnds, licenseKey);
            }

            else if ((status & 4) > 0)
            {
                if ((status & 64) > 0)
                {
                    // The trial-days text is used only when DaysLeft is not -1 and the expiry date
                    // is unset or after dtMin, or Expiration is later than ExpiryDate; otherwise
                    // the expiry date itself is reported.
                    if (this.netLicenseMgr.DaysLeft != -1 &&
                        (IsNotBeforeMinDate(this.netLicenseMgr.ExpiryDate) || this.netLicenseMgr.Expiration > this.netLicenseMgr.ExpiryDate))
                    {
                        // Subtracts the grace period from the days left, e.g. DaysLeft 10 with
                        // DateTamperingGracePeriod 3 gives 7.
                        nTrialDaysRemaining = this.netLicenseMgr.DaysLeft - DateTamperingGracePeriod;
                        errorMessage = string.Format(Resources.TrialDaysLeftLicense, this.netLicenseMgr.DaysLeft, productName, nTrialDaysRemaining);
                    }
                    else
                    {
                        DateTime expirationDate = this.netLicenseMgr.ExpiryDate;
                        errorMessage = string.Format(Resources.TrialPeriodEnds, expirationDate.ToShortDateString());
                    }
                }
                else
                {
                    errorMessage = string.Format(Resources.ProductVersionOut, productName, DateTamperingGracePeriod);
                }

                // Bit 128 overrides whichever message the bit-4 branch chose above.
                if ((status & 128) > 0)
                {
                    errorMessage = string.Format(Resources.ProductofActivate, productName, productName);
                }
            }

            else if ((status & 128) > 0)
            {
                errorMessage = string.Format(Resources.ProductofActivate, productName, productName);
            }

            else if ((status & 8) > 0)
            {
                errorMessage = string.Format(Resources.NoFloatingLicenses, licenseKey);
            }

            else if ((status & 1024) > 0)
            {
                errorMessage = string.Format(Resources.LicenseInvalid, productName, this.netLicenseMgr.DaysLeft, productName);
            }

            return errorMessage;
        }

		
		/// <summary>
		/// Returns true when the lowercased file name of the entry assembly equals any of ten table
		/// strings.
		/// </summary>
		private bool IsNotDesignTimeHost()
		{
			String webServiceUrl = "";
			Assembly asm = System.Reflection.Assembly.GetEntryAssembly();

			// GetEntryAssembly can return null (for example when called from unmanaged code), in
			// which case the name stays empty and is still compared.
			if (asm != null && asm.Location != null)
			{
				webServiceUrl = Path.GetFileName(asm.Location);
				webServiceUrl = webServiceUrl.ToLower();
			}
			
			if ((webServiceUrl == StringTable.GetString2(780869)) ||
				(webServiceUrl == StringTable.GetString2(780818)) ||
				(webServiceUrl == StringTable.GetString2(780803)) ||
				(webServiceUrl == StringTable.GetString2(781260)) ||
				(webServiceUrl == StringTable.GetString2(781241)) ||
				(webServiceUrl == StringTable.GetString2(781227)) ||
				(webServiceUrl == StringTable.GetString2(781211)) ||
				(webServiceUrl == StringTable.GetString2(781193)) ||
				(webServiceUrl == StringTable.GetString2(781190)) ||
				(webServiceUrl == StringTable.GetString2(781168)))
			{
				return true;
			}
			return false;
		}


        protected void DisplayNagDialog()
            {
                return;

            }

        #endregion

        #region -Localization, Evaluation, Expiration, and Purchase methods-

		//This is necessary if you want to check for supported IDE's (design IDE's)
			private bool IsInIdeEnvironment()
			{
				// Any exception, such as being denied access to MainModule, is swallowed and the
				// method returns false.
				try
				{
					Process proc = Process.GetCurrentProcess();
					string processName = null;
					if (proc != null)
					{
						processName = proc.MainModule.ModuleName;

						string[] sAllowed = this.IDE_ENVIRONMENTS;

						for (int i = 0; i < sAllowed.Length; i++)
						{
							// The comparison ignores case, so the module name matches an entry in
							// IDE_ENVIRONMENTS whatever its capitalisation.
							if (string.Compare(sAllowed[i], processName, true) == 0)
							{
								return true;
							}
						}
					}
				}
				catch
				{
				}

				return false;
			}

			/// <summary>
			/// Works like IsInIdeEnvironment but against ALLLOWED_IDE_ENVIRONMENTS, and logs the
			/// process name and any match; a true result makes HasValidLicenseState return false.
			/// </summary>
			private bool ReportAllowedIdeEnvironment()
			{
				try
				{
					Process proc = Process.GetCurrentProcess();
					string processName = null;
					if (proc != null)
					{
						processName = proc.MainModule.ModuleName;
						QlmLicense.LogEvent(4, 525, StringTable.GetString2(781062), string.Format("(GRIM) processName -> {0}", processName));

						string[] bAllowed = this.ALLLOWED_IDE_ENVIRONMENTS;

						for (int i = 0; i < bAllowed.Length; i++)
						{
							string allowedName = bAllowed[i];
							if (string.Compare(allowedName, processName, true) == 0)
							{
								QlmLicense.LogEvent(4, 530, StringTable.GetString2(781062), string.Format("DevNotAllowed() -> This is an SDK.{0}", allowedName));
								return true;
							}
						}
					}
				}
				catch
				{
				}

				return false;
			}

        /// <summary>
        /// Despite its name, a true result means a license check must run: a debugger was detected
        /// or the host is a listed IDE. It returns false early when any of the three process checks
        /// succeeds or the host is an allowed IDE.
        /// </summary>
        private bool HasValidLicenseState()
        {
            Process proc = null;
            bool isDebug = false;

            if (IsLicenseFileAgentRunning() ||
                IsRemoteTestProcMonRunning() ||
                IsBuildServiceRunning())
            {
                return false;
            }

            bool isDebugging = false;
            // IsDebuggerPresent and CheckRemoteDebuggerPresent are Win32 calls, so they run only
            // on Win32NT platforms and the flags stay false elsewhere.
            if ((Environment.OSVersion.Platform == PlatformID.Win32NT))
            {
                isDebugging = IsDebuggerPresent();
            }

            bool isDebuggerAttached = Debugger.IsAttached;

            isDebug = false;
            proc = Process.GetCurrentProcess();

            if ((Environment.OSVersion.Platform == PlatformID.Win32NT))
            {
                CheckRemoteDebuggerPresent(proc.Handle, ref isDebug);
            }

            QlmLicense.LogEvent(4, 435, StringTable.GetString2(781153), string.Format(StringTable.GetString2(781151), isDebugging, isDebuggerAttached, isDebug));

            // The allowed-IDE check comes after the debugger probes, so the probe results are
            // still logged before the early return.
            if (this.ReportAllowedIdeEnvironment())
            {
                return false;
            }

            return (isDebugging | isDebuggerAttached) || this.IsInIdeEnvironment();
        }

        /// <summary>
        /// Throws QlmExceptionDebugger with the validator's message when a check is required and
        /// the current license is not valid; otherwise it returns silently.
        /// </summary>
        private void EnsureLicensed()
        {
            if (HasValidLicenseState())
            {
                string errorMsg = string.Empty;
                if (!LicenseUtils.IsLicenseValid(LicenseUtils.GetCurrentLicense(), out errorMsg))
                {
                    throw new QlmExceptionDebugger(errorMsg);
                }

            }
        }

        #endregion -Localization, Evaluation, Expiration, and Purchase methods-

        #region ProcessAction

        /// <summary>
        /// Calls TryValidateWebLicense with throwException set, so failures surface as
        /// QlmExceptionDebugger and the return value is discarded.
        /// </summary>
        internal void ValidateWithWebService(string webServiceUrl)
        {
            string errorMessage = string.Empty;
            TryValidateWebLicense(webServiceUrl, true, out errorMessage);
        }

        /// <summary>
        /// Returns true when no check is required or the license activates. With throwException
        /// false, failures show the activation UI and return false instead of throwing. The
        /// sdkLicense path throws on failure whichever value throwException has.
        /// </summary>
        internal bool TryValidateWebLicense(string webServiceUrl, bool throwException, out string errorMessage)
        {
            bool result = true;
            errorMessage = string.Empty;

            if (HasValidLicenseState())
            {
                QLM.Internal.LicenseCheck myLicense = LicenseUtils.GetCurrentLicense();
                if (String.IsNullOrEmpty(sdkLicense))
                {
                    if (LicenseUtils.IsLicenseValid(myLicense, out errorMessage))
                    {
                        // Activation is attempted only after IsLicenseValid succeeds; the
                        // validator's message is kept and the key and machine name are appended if
                        // activation fails.
                        result = LicenseUtils.ActivateLicense(myLicense);
                        if (!result)
                        {
                            errorMessage = errorMessage + String.Format(StringTable.GetString2(780408), LicenseUtils.GetLicenseKey(myLicense), Environment.MachineName);
                            QlmLicense.LogEvent(1, 440, StringTable.GetString2(780306), errorMessage);
                            if (throwException)
                                throw new QlmExceptionDebugger(errorMessage);
                            else
                                QLicense.DisplayActivationUI(this, errorMessage, null, webServiceUrl);
                        }
                        else
                        {
                            QlmLicense.LogEvent(4, 445, StringTable.GetString2(780306), StringTable.GetString2(780288));
                        }
                    }
                    else
                    {
                        string licenseKey = LicenseUtils.GetLicenseKey(myLicense);
                        // An empty key gets a message without key details; otherwise the key,
                        // machine name and validator text are formatted together.
                        if (String.IsNullOrEmpty(licenseKey))
                        {
                            errorMessage = String.Format(StringTable.GetString2(780771));
                        }
                        else
                        {
                            errorMessage = String.Format(StringTable.GetString2(780622), licenseKey, Environment.MachineName, errorMessage);
                        }
                        QlmLicense.LogEvent(1, 450, StringTable.GetString2(780306), errorMessage);
                        result = false;
                        if (throwException)
                            throw new QlmExceptionDebugger(errorMessage);
                        else
                            QLicense.DisplayActivationUI(this, errorMessage, null, webServiceUrl);
                    }

                }
                else
                {
                    ValidateLicenseCheck(myLicense, ref errorMessage);
                }
            }
            return result;
        }

        /// <summary>
        /// Passes when the license check is current, or needs an update but is otherwise valid; in
        /// either case IsLicenseCheckValid has the final say. On failure it logs a masked network
        /// message and throws QlmExceptionDebugger.
        /// </summary>
        private void ValidateLicenseCheck(QLM.Internal.LicenseCheck myLicense, ref string errorMsg)
        {
            bool needUpdate = false;
            string errorMessage, networkError;
            bool validLicenseCheck = false;
            validLicenseCheck = LicenseUtils.IsLicenseCheckCurrent(myLicense, sdkLicense, out needUpdate, out errorMsg);
            if (validLicenseCheck || needUpdate)
            {
                validLicenseCheck = LicenseUtils.IsLicenseCheckValid(myLicense);

            }
            else
            {
                validLicenseCheck = false;
            }

            if (!validLicenseCheck)
            {
                // No valid license
                string maskedSdkLicense = (String.IsNullOrEmpty(sdkLicense) || sdkLicense.Length <= 4) ? sdkLicense : "****" + sdkLicense.Substring(sdkLicense.Length - 4);
                networkError = String.Format(StringTable.GetString2(779849), maskedSdkLicense);
                errorMessage = String.Format(StringTable.GetString2(779928));
                // The detail from IsLicenseCheckCurrent is appended to both the thrown text and
                // the logged text.
                if (!String.IsNullOrEmpty(errorMsg))
                {
                    errorMessage = errorMessage + errorMsg;
                    networkError = networkError + errorMsg;
                }
                QlmLicense.LogEvent(1, 165, StringTable.GetString2(780282), networkError);
                throw new QlmExceptionDebugger(errorMessage);
            }
        }

        /// <summary>
        /// Calls TryValidateRemoteLicense with throwException set, so failures throw and the result
        /// is discarded.
        /// </summary>
        internal void RefreshOnlineLicense(string webServiceUrl)
        {
            string errorMessage = string.Empty;
            TryValidateRemoteLicense(webServiceUrl, true, out errorMessage);
        }

        /// <summary>
        /// Follows the same path as TryValidateWebLicense, but activates through ActivateLicenseEx
        /// and uses its own log IDs and message strings.
        /// </summary>
        internal bool TryValidateRemoteLicense(string webServiceUrl, bool throwException, out string errorMessage)
        {
            bool result = true;
            errorMessage = string.Empty;


            if (HasValidLicenseState())
            {
                QLM.Internal.LicenseCheck myLicense = LicenseUtils.GetCurrentLicense();
                if (String.IsNullOrEmpty(sdkLicense))
                {
                    if (LicenseUtils.IsLicenseValid(myLicense, out errorMessage))
                    {
                        result = LicenseUtils.ActivateLicenseEx(myLicense);
                        if (!result)
                        {
                            errorMessage = errorMessage + String.Format(StringTable.GetString2(780244), LicenseUtils.GetLicenseKey(myLicense), Environment.MachineName);
                            QlmLicense.LogEvent(1, 505, StringTable.GetString2(780140), errorMessage);
                            if (throwException)
                                throw new QlmExceptionDebugger(errorMessage);
                            else
                                QLicense.DisplayActivationUI(this, errorMessage, null, webServiceUrl);
                        }
                        else
                        {
                            QlmLicense.LogEvent(4, 510, StringTable.GetString2(780140), StringTable.GetString2(780126));
                        }
                    }
                    else
                    {
                        string licenseKey = LicenseUtils.GetLicenseKey(myLicense);
                        if (String.IsNullOrEmpty(licenseKey))
                        {
                            errorMessage = String.Format(StringTable.GetString2(780083));
                        }
                        else
                        {
                            errorMessage = String.Format(StringTable.GetString2(779418), licenseKey, Environment.MachineName, errorMessage);
                        }
                        QlmLicense.LogEvent(1, 515, StringTable.GetString2(780140), errorMessage);
                        result = false;
                        if (throwException)
                            throw new QlmExceptionDebugger(errorMessage);
                        else
                            QLicense.DisplayActivationUI(this, errorMessage, null, webServiceUrl);

                    }

                }
                else
                {
                    ValidateLicenseCheck(myLicense, ref errorMessage);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns whatever VerifyIntegrity reports and passes errorMsg through by reference.
        /// </summary>
        public bool ValidateIntegrity(ref string errorMsg)
        {
            return this.VerifyIntegrity(ref errorMsg);
        }

        /// <summary>
        /// embedSigning is always true here, so verifyTrust alone decides whether the Authenticode
        /// check runs. When the check is skipped or the assembly has no location, the method logs
        /// and returns true.
        /// </summary>
        public bool ValidateFile(ref string errorMsg)
        {
            bool embedSigning = true;

            if (verifyTrust && embedSigning)
            {
                Assembly asm = Assembly.GetExecutingAssembly();

                if (asm != null)
                {
                    // Location is empty for assemblies loaded from a byte array, and such an
                    // assembly falls through to the log-and-return-true path.
                    if (!String.IsNullOrEmpty(asm.Location))
                    {
                        QlmLicense.LogEvent(4, 655, StringTable.GetString2(779272), String.Format(StringTable.GetString2(779270), asm.Location));
                        return PelreBex.IsVerifyTrust.IsAuthenticodeTrusted(asm.Location, out errorMsg);
                    }
                }

                QlmLicense.LogEvent(4, 650, StringTable.GetString2(779272), String.Format(StringTable.GetString2(779739)));
            }
            else
            {
                QlmLicense.LogEvent(4, 645, StringTable.GetString2(779272), String.Format(StringTable.GetString2(779642)));
            }

            return true;
        }

        public UInt32 ValidateFile(string file, string password)
        {
            return 0;
        }

        #endregion ProcessAction

        #region Helper method

        /// <summary>
        /// True when either value's bits are a subset of the other's. Example: 4 and 6 give 4&amp;6
        /// = 4, which equals 4, so true; 5 and 6 give 4, which matches neither, so false. A zero
        /// argument always yields true.
        /// </summary>
        internal static bool MatchesFlagMask(int nVal1, int nVal2)
        {
            return ((nVal1 & nVal2) == nVal1 || (nVal1 & nVal2) == nVal2) ? true : false;
        }

        /// <summary>
        /// Checks that a date is unset or later than the minimum date
        /// </summary>
        /// <param name="dt">Date to check</param>
        private bool IsNotBeforeMinDate(DateTime dt)
        {
            // DateTime.MinValue is treated as unset and accepted; any other date must be strictly
            // later than dtMin.
            if ((dt == DateTime.MinValue) || (dt > dtMin))
                return true;

            return false;
        }

        /// <summary>
        /// Uses the given URL when it is non-empty and DefaultWebServiceUrl otherwise. When
        /// simulateNoConnectivity is set, it throws WebException before returning a URL.
        /// </summary>
        protected string GetWebServiceUrl(string webServiceUrl)
        {
            string serverUrl = this.DefaultWebServiceUrl;
            if (!String.IsNullOrEmpty(webServiceUrl))
                serverUrl = webServiceUrl;

            if (simulateNoConnectivity)
                throw new WebException(StringTable.GetString2(779594));

            return serverUrl;
        }

        public static string BuildFeatureString(string featureSet, string featureID)
        {
            // Joins the set and ID with a colon and appends a fixed suffix from the string table.
            return featureSet + ":" + featureID + StringTable.GetString2(778983);
        }

        /// <summary>
        /// eType is cast straight to EventLogEntryType, so callers use its numeric values: 1 for
        /// Error and 4 for Information.
        /// </summary>
        public static void LogEvent(int eType, int eventID, string module, string msg)
        {
            QlmLogging.QlmLogEvent.LogEvent((System.Diagnostics.EventLogEntryType)eType, eventID, module, msg);
        }
        #endregion Helper method

    }

}
