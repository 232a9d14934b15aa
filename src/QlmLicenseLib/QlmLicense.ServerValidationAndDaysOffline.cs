/*
 * Handles this license's dealings with the license server: checking an activation key online,
 * archiving and unarchiving licenses, fetching generic and banned email provider lists, and
 * counting orders with no installed key, plus a local count of days offline kept in a cookie. Each
 * of the archive, email and order calls branches on IsBratelorHostedServer: other servers go
 * through QlmLicenseWebServiceExtensions, while hosted servers mostly build a request object on a
 * QlmService client and block on the async call's Result. Text replies are turned into an
 * ILicenseInfo by ParseResults. ValidateLicenseOnServerEx2 swaps DefaultWebServiceUrl for the call
 * and restores it in its finally block. It can also record lastSuccessfulServerSideValidation,
 * which GetTimeSinceLastValidation reads to throttle later calls.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Resources;
using System.Net;
using System.Net.Mail;
using System.Globalization;
using System.Collections;
using System.Collections.Specialized;
using System.Security.Principal;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using Qlmsvc;
using PelreBex;
using QlmLicenseLib;
using QlmLicenseLib.QlmWebService;
using QlmAspService;

namespace QlmLicenseLib
{
    public partial class QlmLicense
    {
        #region ValidateOnServer
        /// <summary>
        /// Validates the activation key on the server and fills the license info with the server response.
        /// </summary>
        public bool ValidateLicenseOnServerEx2(string webServiceUrl, string activationKey, string computerKey, string computerID,
            string computerName, bool autoReactivate, ref ILicenseInfo li, out EServerErrorCode errorCode, out string returnMsg)
        {
            // Starts true. Only the server check, the offline-grace re-check after a failed ping,
            // and the catch blocks change it. Every early exit returns a literal instead.
            bool result = true;
            returnMsg = string.Empty;
            errorCode = EServerErrorCode.NoError;

            // Callers may pass a null li. A fresh LicenseInfo is created so ParseResults always
            // has an object to fill, and the caller receives it back through ref.
            if (li == null)
            {
                li = new LicenseInfo();
            }

            // Stays empty unless DefaultWebServiceUrl is swapped below. The finally block restores
            // the default only when this is non-empty.
            string oldWebServiceUrl = string.Empty;

            try
            {
                LogEvent(4, 170, THIS_MODULE, string.Format("ValidateLicenseOnServer ({0}, {1}, {2}, {3})", webServiceUrl, activationKey, computerKey, computerID));
                // With server validation turned off, the method reports success without contacting
                // the server. returnMsg still carries the explanation text.
                if (!ValidateOnServer)
                {
                    returnMsg = ConstructErrorResponse("ValidateOnServer is not enabled [Client Error].", (WebException)null, webServiceUrl);
                    LogEvent(4, 175, THIS_MODULE, string.Format("ValidateLicenseOnServer - skipping validation."));
                    return true;
                }

                if (string.IsNullOrEmpty(webServiceUrl))
                {
                    webServiceUrl = defaultWebServiceUrl;
                }

                // Hosted servers get a minimum interval. A configured frequency below
                // maxServerSideValidationFrequencyHostedServers is raised to it through the
                // property, so with 5 configured and a hosted minimum of 60, the interval becomes
                // 60.
                if (IsBratelorHostedServer(webServiceUrl) && maxServerSideValidationFrequency < maxServerSideValidationFrequencyHostedServers)
                {
                    MaxServerSideValidationFrequency = maxServerSideValidationFrequencyHostedServers;
                }

                // A value of -1 turns throttling off. Otherwise, if fewer than
                // maxServerSideValidationFrequency minutes have passed since the last recorded
                // success, the call returns true without contacting the server. With 60 and a
                // success 20 minutes ago, 20 < 60 skips. When nothing was ever recorded, the span
                // is TimeSpan.MaxValue, so the check goes ahead.
                if (enforceServerSideValidationFrequency && maxServerSideValidationFrequency != -1)
                {
                    DateTime dateOfLastCheck;
                    TimeSpan span = GetTimeSinceLastValidation(out dateOfLastCheck);
                    if (span.TotalMinutes < maxServerSideValidationFrequency)
                    {
                        returnMsg = ConstructErrorResponse("ValidateOnServer call was skipped because of the maxServerSideValidationFrequency condition. [Client Error].", (WebException)null, webServiceUrl);
                        LogEvent(4, 177, THIS_MODULE, string.Format("ValidateLicenseOnServer - skipping validation because of the maxServerSideValidationFrequency condition."));
                        return true;
                    }
                }

                // The URL is still empty here only if the default was also empty. Otherwise the
                // current default is saved and replaced for the rest of the call, so anything
                // reading DefaultWebServiceUrl in the meantime sees this server.
                if (string.IsNullOrEmpty(webServiceUrl))
                {
                    webServiceUrl = defaultWebServiceUrl;
                }
                else
                {
                    oldWebServiceUrl = DefaultWebServiceUrl;
                    DefaultWebServiceUrl = webServiceUrl;
                }


                // Falls back to this instance's license type. When an activation key is given, it
                // is replaced by the type decoded from that key.
                ELicenseType type = LicenseType;
                if (!string.IsNullOrEmpty(activationKey))
                {
                    // Checks the key locally on a separate QlmLicense built from this one's
                    // context, with validateOnServer cleared and the DotNet engine selected.
                    QlmLicense l = new QlmLicense(this, false);  // construct new license and pass the context of the original license.
                    l.validateOnServer = false;
                    l.LicenseEngineLibrary = ELicenseEngineLibrary.DotNet;
                    LogEvent(4, 180, THIS_MODULE, string.Format("ValidateLicenseOnServer - Validating activation key {0}", activationKey));
                    returnMsg = l.ValidateLicenseEx4(activationKey, "", ELicenseBinding.None, true, true, true);
                    int s = (int)l.GetStatus();
                    // The status is a bit set. Any of the invalid, expired or trial-not-allowed
                    // bits fails the call with License_NotValid before the server is contacted.
                    if (MatchesFlagMask(s, (int)ELicenseStatus.EKeyInvalid) || MatchesFlagMask(s, (int)ELicenseStatus.EKeyExpired) ||
                        MatchesFlagMask(s, (int)ELicenseStatus.EKeyTrialNotAllowed))
                    {
                        returnMsg = string.Format(Resources.LicenseKeyNotValidOnClient, activationKey);
                        errorCode = EServerErrorCode.License_NotValid;
                        LogEvent(1, 184, THIS_MODULE, string.Format("ValidateLicenseOnServer - Validate activation key {0} failed. Status: {1}, Error: {2}. [Client Error]", activationKey, s, returnMsg));
                        return false;
                    }
                    else
                    {
                        type = l.LicenseType;
                        LogEvent(4, 185, THIS_MODULE, string.Format("ValidateLicenseOnServer - Validated activation key: {0}. Type: {1}. Result: {2}", activationKey, type.ToString(), returnMsg));
                    }
                }

                // validate parameters first
                if (string.IsNullOrEmpty(webServiceUrl))
                {
                    // Reached only when both the given URL and the default are empty.
                    returnMsg = Resources.No_WebServiceUrl;
                    errorCode = EServerErrorCode.ConnectionToServer_Error;
                    LogEvent(1, 190, THIS_MODULE, string.Format("ValidateLicenseOnServer - Validated web service url. Result: {0}. [Client Error]", returnMsg));
                    return false;
                }

                if (string.IsNullOrEmpty(activationKey))
                {
                    // A missing key returns false but leaves errorCode at NoError.
                    returnMsg = Resources.No_ActivationKey;
                    LogEvent(4, 195, THIS_MODULE, string.Format("ValidateLicenseOnServer - Validated activation key. Result: {0}. [Client Error]", returnMsg));
                    return false;
                }

                // Generic licenses are not checked on the server and count as valid. Any other
                // type that is not an activation type is rejected below.
                if (IsGenericLicense(type))
                {
                    returnMsg = "ValidateOnServer skipped because the license type is generic.";
                    LogEvent(4, 176, THIS_MODULE, string.Format("ValidateLicenseOnServer - {0}. [Client Error]", returnMsg));
                    return true;
                }

                if (!IsActivationLicense(type))
                {
                    returnMsg = string.Format("Invalid activation type for license key {0}, License Type: {1}. [Client Error]",
                        activationKey, type.ToString());
                    LogEvent(4, 195, THIS_MODULE, string.Format("ValidateLicenseOnServer - Validated activation key. Result: {0}", returnMsg));
                    return false;
                }

                // The offline grace check runs before the server call, and a false result ends the
                // call.
                if (!ValidateOfflineGrace(webServiceUrl, activationKey, computerKey, out returnMsg, out errorCode))
                {
                    return false;
                }

                // If the grace check passed but set a code other than NoError, the method reports
                // success without contacting the server. The caller sees true together with that
                // code.
                if (errorCode != EServerErrorCode.NoError)
                {
                    return true;
                }

                if (PublishAnalytics)
                {
                    PublishAnalyticsToServer(activationKey, computerKey, computerID, null, null, null);
                }

                string response = string.Empty;

                if (string.IsNullOrEmpty(computerName))
                {
                    // The local machine name is used when the caller gives none.
                    computerName = Environment.MachineName;
                }

#pragma warning disable CS0618 // Type or member is obsolete
                LogEvent(4, 780, THIS_MODULE, string.Format("ValidateLicenseOnServer: Calling server method: IsIllegalComputerEx"));
                // IsIllegalComputerEx3 reports an illegal computer, so result is its negation. The
                // raw response text is then parsed into li, which can also change returnMsg.
                result = !IsIllegalComputerEx3(webServiceUrl, activationKey, computerKey, computerID, computerName,
                Version, autoReactivate, EComputerType.None, ApplicationVersion, out response);
                LogEvent(4, 785, THIS_MODULE, "ValidateLicenseOnServer: Response from IsIllegalComputerEx: " + response);

                ParseResults(response, ref li, ref returnMsg);

                if (!result)
                {
                    // The code handed back to the caller is the one parsed from the server reply.
                    errorCode = li.ServerErrorCode;

                    //  failsafe test
                    if (errorCode == EServerErrorCode.Exception ||
                          errorCode == EServerErrorCode.ConnectionToServer_Error ||
                          errorCode == EServerErrorCode.ConnectionToServer_Failed)
                    {
                        DateTime time;
                        string returnMsg2;

                        // Connection-type failures are re-checked with a ping. If the ping also
                        // fails, the client is treated as offline, and the offline grace check
                        // decides result, returnMsg and errorCode. If the ping succeeds, result
                        // stays false.
                        if (!PingEx(webServiceUrl, out returnMsg2, out time))
                        {
                            result = ValidateOfflineGrace(webServiceUrl, activationKey, computerKey, out returnMsg, out errorCode);
                        }

                    }
                    else if (li.ServerErrorCode == EServerErrorCode.License_Illegal ||
                        li.ServerErrorCode == EServerErrorCode.License_Revoked ||
                        li.ServerErrorCode == EServerErrorCode.RequestBlocked_ComputerIDRestriction ||
                        li.ServerErrorCode == EServerErrorCode.RequestBlocked_IpRestriction ||
                        li.ServerErrorCode == EServerErrorCode.RequestBlocked_OperationDisabled ||
                        li.ServerErrorCode == EServerErrorCode.RequestBlocked_CountryRestriction ||
                        li.ServerErrorCode == EServerErrorCode.License_NotFound ||
                        li.ServerErrorCode == EServerErrorCode.License_NoProduct)
                    {
                        // delete keys only if response is not failsafe.
                        LogEvent(1, 210, THIS_MODULE, string.Format("ValidateLicenseOnServer - Deleting keys because license status is illegal. Error: {0}. ServerErrorCode: {1}", returnMsg, li.ServerErrorCode));
                        // Only these definitive rejections delete all stored keys. A
                        // License_Expired reply deletes just the computer keys, and the connection
                        // codes above delete nothing.
                        DeleteAllKeys();
                    }
                    else if (li.ServerErrorCode == EServerErrorCode.License_Expired)
                    {
                        // delete computer key
                        DeleteComputerKeys();
                    }

                    // Logged for every failed server check, whichever branch ran above.
                    LogEvent(1, 215, THIS_MODULE, string.Format("ValidateLicenseOnServer - Error: {0}.", returnMsg));
                }
                else
                {

                    // returnMsg is replaced with the standard valid message, discarding any text
                    // ParseResults produced.
                    returnMsg = Resources.Server_Valid;
                    LogEvent(4, 220, THIS_MODULE, string.Format("ValidateLicenseOnServer - Success. Error Code: {0}", li.ServerErrorCode));
                    // Only a NoError reply is examined for changes the server wants applied.
                    if (li.ServerErrorCode == EServerErrorCode.NoError)
                    {
                        try
                        {

                            StringBuilder sb = new StringBuilder();
                            // NewExpiryDate at MinValue, empty NewFeatures and NewFloatingSeats of
                            // -1 each mean the server reported no change for that item.
                            if (li.NewExpiryDate != DateTime.MinValue)
                            {
                                sb.AppendFormat("Server has new expiry date for {0} : {1}", activationKey, li.NewExpiryDate.ToString("G"));
                            }

                            if (!string.IsNullOrEmpty(li.NewFeatures))
                            {
                                sb.AppendFormat("Server has new features for {0}: {1}", activationKey, li.NewFeatures);
                            }

                            if (li.NewFloatingSeats != -1)
                            {
                                sb.AppendFormat("Server has new floating seats for {0}: {1}", activationKey, li.NewFloatingSeats);
                            }

                            // The success time is recorded only when the server reported no
                            // changes. When it reported changes, the throttle at the top does not
                            // skip the next call.
                            if (sb.Length > 0)
                            {
                                LogEvent(4, 221, THIS_MODULE, sb.ToString());
                            }
                            else
                            {
                                lastSuccessfulServerSideValidation = DateTime.Now;
                            }
                        }
                        catch (Exception e)
                        {
                            // Failures while logging the reported changes are only logged, and
                            // result stays true.
                            LogEvent(1, 790, THIS_MODULE, "ValidateLicenseOnServer - Error: " + e.Message + ". [Client Error]");
                        }

                    }
                }
#pragma warning restore CS0618 // Type or member is obsolete
            }
            catch (QlmExceptionDebugger e)
            {
                // QlmExceptionDebugger maps to Qlm_License_Error. Any other exception maps to
                // Exception, and its stack trace is logged.
                errorCode = EServerErrorCode.Qlm_License_Error;
                returnMsg = e.Message;
                result = false;
                LogEvent(1, 460, THIS_MODULE, "ValidateLicenseOnServer - Error: " + e.Message + ".");
            }
            catch (Exception e)
            {
                errorCode = EServerErrorCode.Exception;
                returnMsg = e.Message;
                result = false;
                LogEvent(1, 461, THIS_MODULE, "ValidateLicenseOnServer - Error: " + e.Message + ". Stack Trace: " + e.StackTrace);
            }
            finally
            {
                // Runs on every exit, including early returns and exceptions, so a swapped
                // DefaultWebServiceUrl is always put back.
                if (!string.IsNullOrEmpty(oldWebServiceUrl))
                {
                    DefaultWebServiceUrl = oldWebServiceUrl;
                }
            }

            return result;
        }
        #endregion

        #region Archive
        /// <summary>
        /// Archives licenses on the server. The key list is encrypted with the admin key before
        /// sending, and response receives the server's text, or error text built from a
        /// WebException. Other exceptions reach the caller.
        /// </summary>
        public void ArchiveLicenses(string webServiceUrl, string activationKeys, bool revoked, bool expiredTrials, int expiredDays, DateTime from, DateTime to, bool simulate, out string response)
        {
            response = string.Empty;
            // Both archive calls first run DisplayNagDialog and RefreshOnlineLicense, as do the
            // order-count calls.
            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                string keys = wsUtils.EncryptData(activationKeys, wsUtils.AdminEncryptionKey, encryptionEncoding);

                // Non-hosted servers go through wsUtils; hosted servers use the SOAP request
                // object.
                if (!IsBratelorHostedServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.ArchiveLicenses(this, GetWebServiceUrl(webServiceUrl), keys, revoked, expiredTrials, expiredDays, from, to, simulate);
                }
                else
                {

#pragma warning disable CS8305 // Type is for evaluation purposes only and is subject to change or removal in future updates.
                    QlmService ws = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    // The request object gathers the arguments. Its fields are then passed one by
                    // one to ArchiveLicensesAsync, and Result blocks until the reply arrives.
                    ArchiveLicensesRequest request = new ArchiveLicensesRequest()
                    {
                        QlmSoapHeader = QlmWebServiceUtils.soapExtension,
                        eActivationKeys = keys,
                        expiredTrials = expiredTrials,
                        revoked = revoked,
                        expiredDays = expiredDays,
                        from = from,
                        to = to,
                        simulate = simulate,
                    };

                    ArchiveLicensesResponse ret = ws.ArchiveLicensesAsync(request.QlmSoapHeader, request.eActivationKeys, request.revoked, request.expiredTrials, request.expiredDays, request.from, request.to, request.simulate).Result;
                    response = ret.result;
#pragma warning restore CS8305 // Type is for evaluation purposes only and is subject to change or removal in future updates.

                }

            }
            catch (WebException we)
            {
                response = ConstructErrorResponse("ArchiveLicenses", we, webServiceUrl);
            }

        }

        /// <summary>
        /// Sends the encrypted key list to be unarchived. Both branches go through
        /// QlmLicenseWebServiceExtensions, and a WebException is turned into error text in
        /// response.
        /// </summary>
        public void UnarchiveLicenses(string webServiceUrl, string activationKeys, out string response)
        {
            response = string.Empty;
            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                string keys = wsUtils.EncryptData(activationKeys, wsUtils.AdminEncryptionKey, encryptionEncoding);

                if (!IsBratelorHostedServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.UnarchiveLicenses(this, GetWebServiceUrl(webServiceUrl), keys);
                }
                else
                {
#pragma warning disable CS8305 // Type is for evaluation purposes only and is subject to change or removal in future updates.
                    response = QlmLicenseWebServiceExtensions.UnarchiveLicenses(this, GetWebServiceUrl(webServiceUrl), keys);
#pragma warning restore CS8305 // Type is for evaluation purposes only and is subject to change or removal in future updates.


                }

            }
            catch (WebException we)
            {
                response = ConstructErrorResponse("UnarchiveLicenses", we, webServiceUrl);
            }

        }
        #endregion

        #region GetEmailProviders


        /// <summary>
        /// This method allows you to get the list of all generic email providers recognized by the server. 
        /// When users attempt to create a AutoHosting server with an email that is in this list, they will be asked to provide another email address.
        /// </summary>
        /// <returns></returns> 
        public StringCollection GetGenericEmailProviders(string webServiceUrl)
        {
            // The returned collection is never null. It stays empty when the server returns no
            // array or a WebException is caught.
            StringCollection ret = new StringCollection();
            try
            {
                string[] arrProviders = null;

                if (!IsBratelorHostedServer(webServiceUrl))
                {
                    QlmLicenseWebServiceExtensions.GetGenericEmailProviders(this, GetWebServiceUrl(webServiceUrl), ref arrProviders);
                }
                else
                {
#pragma warning disable CS8305 // Type is for evaluation purposes only and is subject to change or removal in future updates.
                    QlmService ws = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    // arrProviders is still null here, so the request carries no list. The
                    // provider list is read from the reply.
                    GetGenericEmailProvidersRequest request = new GetGenericEmailProvidersRequest()
                    {
                        QlmSoapHeader = QlmWebServiceUtils.soapExtension,
                        genericEmailProviders = arrProviders,
                    };

                    GetGenericEmailProvidersResponse ret1 = ws.GetGenericEmailProvidersAsync(request).Result;
                    arrProviders = ret1.genericEmailProviders;
#pragma warning restore CS8305 // Type is for evaluation purposes only and is subject to change or removal in future updates.
                }

                // A null reply array adds nothing rather than throwing from AddRange.
                if (arrProviders != null)
                {
                    ret.AddRange(arrProviders);
                }

            }
            catch (WebException we)
            {
                ConstructErrorResponse("GetGenericEmailProviders", we, webServiceUrl);
            }

            return ret;
        }

        /// <summary>
        /// This method allows you to get the list of all banned email providers recognized by the server. 
        /// When users attempt to create a AutoHosting server with an email that is in this list, they will be asked to provide another email address.
        /// </summary>
        /// <returns></returns> 
        public StringCollection GetBannedEmailProviders(string webServiceUrl)
        {
            // Follows the same path as GetGenericEmailProviders but reads bannedEmailProviders
            // from the reply. It also never returns null.
            StringCollection ret = new StringCollection();
            try
            {
                string[] arrProviders = null;

                if (!IsBratelorHostedServer(webServiceUrl))
                {
                    QlmLicenseWebServiceExtensions.GetBannedEmailProviders(this, GetWebServiceUrl(webServiceUrl), ref arrProviders);
                }
                else
                {
#pragma warning disable CS8305 // Type is for evaluation purposes only and is subject to change or removal in future updates.
                    QlmService ws = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    GetBannedEmailProvidersRequest request = new GetBannedEmailProvidersRequest()
                    {
                        QlmSoapHeader = QlmWebServiceUtils.soapExtension,
                        bannedEmailProviders = arrProviders,
                    };

                    GetBannedEmailProvidersResponse ret1 = ws.GetBannedEmailProvidersAsync(request).Result;
                    arrProviders = ret1.bannedEmailProviders;
#pragma warning restore CS8305 // Type is for evaluation purposes only and is subject to change or removal in future updates.
                }

                if (arrProviders != null)
                {
                    ret.AddRange(arrProviders);
                }

            }
            catch (WebException we)
            {
                ConstructErrorResponse("GetGenericEmailProviders", we, webServiceUrl);
            }

            return ret;
        }
        #endregion


        #region Orders
        /// <summary>
        /// Get number of transactions with key as "" for corresponding vendor code in the license. 
        /// </summary>
        /// <param name="webServiceUrl"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int GetNonInstalledOrdersCountEx(string webServiceUrl, string filter)
        {
            string orders = string.Empty;
            // Starts at -1. The non-hosted extension can write a value through ref, and a
            // successful ParseResults replaces whatever is there with NonInstalledOrdersCount. For
            // hosted servers, -1 survives when parsing fails.
            int count = -1;
            ILicenseInfo ret;
            string result;

            try
            {
                DisplayNagDialog();
                RefreshOnlineLicense(webServiceUrl);
                // The filter is encrypted with the admin key before it is sent.
                string parameter = wsUtils.EncryptData(filter, wsUtils.AdminEncryptionKey, encryptionEncoding);

                if (!IsBratelorHostedServer(webServiceUrl))
                {
                    orders = QlmLicenseWebServiceExtensions.GetNonInstalledOrdersCountEx(this, GetWebServiceUrl(webServiceUrl), parameter, ref count);
                }
                else
                {
#pragma warning disable CS8305 // Type is for evaluation purposes only and is subject to change or removal in future updates.
                    QlmService ws = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    GetNonInstalledOrdersCountExRequest request = new GetNonInstalledOrdersCountExRequest()
                    {
                        QlmSoapHeader = QlmWebServiceUtils.soapExtension,
                        eFilter = parameter,
                    };

                    // The client is cast to QlmServiceSoap to reach this request-based async
                    // method, and Result blocks on it.
                    GetNonInstalledOrdersCountExResponse ret1 = ((QlmServiceSoap)ws).GetNonInstalledOrdersCountExAsync(request).Result;
                    orders = ret1.response;
#pragma warning restore CS8305 // Type is for evaluation purposes only and is subject to change or removal in future updates.
                }

            }
            catch (WebException e)
            {
                orders = ConstructErrorResponse("GetNonInstalledOrdersCountEx", e, webServiceUrl);
            }

            // Parsing runs on the server reply or on the error text alike, so the count changes
            // only when ParseResults succeeds.
            ret = new LicenseInfo();
            result = string.Empty;
            if (ParseResults(orders, ref ret, ref result))
            {
                count = ret.NonInstalledOrdersCount;
            }

            return count;
        }

        /// <summary>
        /// Get number of transactions with key as "" for corresponding vendor code in the license between min and max dates.
        /// </summary>
        /// <param name="webServiceUrl"></param>
        /// <param name="licenseModel"></param>
        /// <param name="minDate"></param>
        /// <param name="maxDate"></param>
        /// <returns></returns>
        public int GetNonInstalledOrdersCount(string webServiceUrl, ELicenseModel licenseModel, DateTime minDate, DateTime maxDate)
        {
            string orders = string.Empty;
            // Unlike the filtered variant, this count starts at 0, so an unparsable reply on a
            // hosted server yields 0.
            int count = 0;
            ILicenseInfo ret;
            string result;

            try
            {
                DisplayNagDialog();
                RefreshOnlineLicense(webServiceUrl);

                if (!IsBratelorHostedServer(webServiceUrl))
                {
                    // The license model is sent as an int to the extension but as the enum in the
                    // hosted request.
                    orders = QlmLicenseWebServiceExtensions.GetNonInstalledOrdersCount(this, GetWebServiceUrl(webServiceUrl), (int)licenseModel, minDate, maxDate, ref count);
                }
                else
                {
#pragma warning disable CS8305 // Type is for evaluation purposes only and is subject to change or removal in future updates.
                    QlmService ws = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    GetNonInstalledOrdersCountRequest request = new GetNonInstalledOrdersCountRequest()
                    {
                        QlmSoapHeader = QlmWebServiceUtils.soapExtension,
                        licenseModel = (ELicenseModel)licenseModel,
                        maxDate = maxDate,
                        minDate = minDate,
                    };

                    GetNonInstalledOrdersCountResponse ret1 = ((QlmServiceSoap)ws).GetNonInstalledOrdersCountAsync(request).Result;
                    orders = ret1.response;
                }
#pragma warning restore CS8305 // Type is for evaluation purposes only and is subject to change or removal in future updates.

            }
            catch (WebException e)
            {
                orders = ConstructErrorResponse("GetNonInstalledOrdersCount", e, webServiceUrl);
            }

            ret = new LicenseInfo();
            result = string.Empty;
            if (ParseResults(orders, ref ret, ref result))
            {
                count = ret.NonInstalledOrdersCount;
            }

            return count;
        }
        #endregion

        #region new

        public int GetDaysOffline()
        {
            // Lets callers get the day count without receiving the cookie-update flag.
            bool updateCookie; // dummy variable
            return GetDaysOffline(out updateCookie);
        }

        public bool ReadCookie(string newName, string legacyName, int index, out string data)
        {
            bool ret = false;
            data = string.Empty;
            // Reads under newName first and falls back to legacyName only when that read fails.
            // The return value is whichever read succeeded.
            if (!(ret = this.ReadCookie(newName, index, out data)))
            {
                ret = this.ReadCookie(legacyName, index, out data);
            }

            return ret;
        }

        /// <summary>
        /// This function returns the number of continuous days that the application has been offline.
        /// </summary>
        /// <returns>The number of continuous offline days.</returns>
        public int GetDaysOffline(out bool updateCookie)
        {
            updateCookie = false;
            // Slot 0 of the LastStoredDaysOffline cookie holds the accumulated day count, and slot
            // 1 holds the date it was stored.
            int ret = 0;
            DateTime cookieDate = DateTime.Now;
            DateTime checkDate;

            bool cookieMissing = false;
            // A set SimulatedDateTime replaces the clock for both the check date and the default
            // cookie date. A missing or unparsable stored date therefore gives zero elapsed time
            // in either case.
            if (SimulatedDateTime != DateTime.MinValue)
            {
                checkDate = SimulatedDateTime;
                cookieDate = checkDate;
            }
            else
            {
                checkDate = cookieDate;
            }

            LogEvent(4, 540, THIS_MODULE, string.Format("GetDaysOffline - Current date: {0}", checkDate.ToString(StringTable.GetString2(777214), CultureInfo.InvariantCulture)));

            string cookie = string.Empty;
            // An unparsable count is logged and treated as 0. A missing slot sets cookieMissing,
            // which forces an update below.
            if (ReadCookie("LastStoredDaysOffline", 0, out cookie))
            {
                try
                {
                    ret = int.Parse(cookie);
                }
                catch (Exception ex)
                {
                    LogEvent(1, 541, THIS_MODULE, string.Format("GetDaysOffline - Cannot parse days offline from TotalOfflineDays value ({0}). Error: {1}", cookie, Utils.FormatOneLineError(ex)));
                }
            }
            else
            {
                cookieMissing = true;
            }

            cookie = string.Empty;
            if (ReadCookie("LastStoredDaysOffline", 1, out cookie))
            {
                try
                {
                    try
                    {
                        // The stored date is parsed with a primary format and then a fallback
                        // format. If both fail, cookieDate keeps the current date and no time is
                        // counted.
                        cookieDate = DateTime.ParseExact(cookie, StringTable.GetString2(777214), CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        cookieDate = DateTime.ParseExact(cookie, StringTable.GetString2(777102), CultureInfo.InvariantCulture);
                    }
                }
                catch (Exception ex)
                {
                    LogEvent(1, 542, THIS_MODULE, string.Format("GetDaysOffline - Cannot parse LastConnected cookie date value ({0}). Error: {1}", cookie, Utils.FormatOneLineError(ex)));
                }
            }

            LogEvent(4, 545, THIS_MODULE, string.Format("GetDaysOffline - Offline Days: {0}, Last Connected Date: {1}", ret, cookieDate.ToString(StringTable.GetString2(777214), CultureInfo.InvariantCulture)));

            // calculate days since the last good communication.
            TimeSpan days = (checkDate - cookieDate);

            // A negative span means the clock is earlier than the stored date. The larger of
            // maxDaysOffline and the stored count plus one is returned without a cookie update, so
            // with a maximum of 30 and 4 stored, the result is 31.
            if (days.Ticks < 0)
            {
                ret = (maxDaysOffline > ret ? maxDaysOffline : ret) + 1; // don't update cookie so that max offline days is always exceeded.
                LogEvent(2, 550, THIS_MODULE, string.Format("GetDaysOffline - Don't update cookie. Offline days: {0}", ret));
            }
            else if (cookieMissing || ((int)days.TotalDays) >= 1)
            {
                // Whole days are added only when at least one full day has passed or the cookie
                // was missing, and partial days are dropped. With 3 stored and 2.7 days elapsed,
                // the result is 5 and updateCookie is true. With 0.5 days elapsed, 3 is returned
                // with no update.
                updateCookie = true;
                ret += (int)(days.TotalDays);
                LogEvent(4, 555, THIS_MODULE, string.Format("GetDaysOffline - Update cookie. Offline days: {0}", ret));
            }

            return ret;
        }

        /// <summary>
        /// Returns the time elapsed since the last successful server-side validation.
        /// </summary>
        private TimeSpan GetTimeSinceLastValidation(out DateTime dateOfLastCheck)
        {
            // MinValue means no success has been recorded on this instance. TimeSpan.MaxValue is
            // returned so the throttle check never skips.
            if (lastSuccessfulServerSideValidation == DateTime.MinValue)
            {
                dateOfLastCheck = DateTime.MinValue;
                return TimeSpan.MaxValue;
            }

            dateOfLastCheck = lastSuccessfulServerSideValidation;
            // Uses DateTime.Now, the same local clock used when the success time is stored.
            return DateTime.Now - lastSuccessfulServerSideValidation;
        }

        #endregion

    }
}
