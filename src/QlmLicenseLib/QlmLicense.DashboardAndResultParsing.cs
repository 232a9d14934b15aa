/*
 * Sends license and dashboard requests to the license server and turns the XML replies into result
 * objects. Each request method shows the nag dialog, validates the web service URL and encrypts
 * one argument with the communication key. It then calls either the .NET Core extension helper or
 * a per-call SOAP client, blocking on the async result with .Result or Wait(). A WebException
 * becomes an error reply that is parsed like any other. ParseResults is the shared parser: the
 * IsIllegalComputer methods and the ParseResultsEx wrappers all go through it, while the dashboard
 * calls use their own parsers.
 */
using System;
using QlmLicenseLib.QlmWebService;
using System.IO;
using System.Xml;
using System.Text;
using System.Net;

namespace QlmLicenseLib
{
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Check to see if an activation key is legal on this computer
        /// </summary>
        /// <param name="webServiceUrl">The url of the QLM license server</param>
        /// <param name="activationKey">The activation key to check</param>
        /// <param name="computerKey">The computer key used to create the activation</param>
        /// <param name="computerID">A unique computer ID</param>
        /// <param name="computerName">A unique computer name</param>
        /// <param name="qlmVersion">The version of this QLM client library</param>
        /// <param name="autoActivate">Specifies if a ping operation should auto-activate the activation key</param>
        /// <param name="computerType">Specifies if the device is a normal computer or an internet router</param>
        /// <param name="response">The response text sent by the server</param>
        /// <returns>True if the activation key is illegal, False if it's not</returns>
        public bool IsIllegalComputerEx2(string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, bool autoActivate, EComputerType computerType, out string response)
        {
            response = string.Empty;
            // The nag dialog and web service validation run on every call, before any encryption
            // or network traffic.
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);
            try
            {
                // Only the activation key is encrypted with the communication key; the computer
                // key, ID, name and version are sent as given.
                string encActivationKey = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                // UseNetCoreServer picks the route. The .NET Core path goes through the extension
                // helper with the URL from GetWebServiceUrl. The other path builds a SOAP client
                // and blocks with .Result, so a failure there arrives wrapped in an
                // AggregateException, which the WebException handler below does not catch.
                if (UseNetCoreServer(webServiceUrl))
                    response = QlmLicenseWebServiceExtensions.IsIllegalComputerEx2(this, GetWebServiceUrl(webServiceUrl), encActivationKey, computerKey, computerID, computerName, qlmVersion, autoActivate, computerType);
                else
                {
                    // A new SOAP client is created for each call from the URL, the instance GUID
                    // and the SOAP extension flag.
                    QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    response = webService.IsIllegalComputerEx2Async(QlmWebServiceUtils.soapExtension, encActivationKey, computerKey, computerID, computerName, qlmVersion, autoActivate, (int)computerType).Result.results; ;
                }
            }
            catch (WebException we)
            {
                // A transport failure is turned into an error reply built from Resources.colp, the
                // exception and the URL, so the parse below still has a document to read.
                response = ConstructErrorResponse(Resources.colp, we, webServiceUrl);
            }

            // This LicenseInfo only collects the parse and is dropped afterwards; the caller gets
            // just the raw response and the bool.
            ILicenseInfo licenseInfo = new LicenseInfo();
            string message = string.Empty;
            // The key counts as illegal whenever parsing returns false or the parsed Status is
            // Error; Success or Warning returns false. An empty response therefore returns true.
            if (ParseResults(response, ref licenseInfo, ref message))
            {
                if (licenseInfo.Status == ReturnStatus.Error)
                    return true;
                else
                    return false;
            }
            else
                return true;

        }

        /// <summary>
        /// Check to see if an activation key is legal on this computer
        /// </summary>
        /// <param name="webServiceUrl">The url of the QLM license server</param>
        /// <param name="activationKey">The activation key to check</param>
        /// <param name="computerKey">The computer key used to create the activation</param>
        /// <param name="computerID">A unique computer ID</param>
        /// <param name="computerName">A unique computer name</param>
        /// <param name="qlmVersion">The version of this QLM client library</param>
        /// <param name="autoActivate">Specifies if a ping operation should auto-activate the activation key</param>
        /// <param name="computerType">Specifies if the device is a normal computer or an internet router</param>
        /// <param name="_applicationVersion">The version of the calling application</param>
        /// <param name="response">The response text sent by the server</param>
        /// <returns>True if the activation key is illegal, False if it's not</returns>
        public bool IsIllegalComputerEx3(string webServiceUrl, string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, bool autoActivate, EComputerType computerType, string _applicationVersion, out string response)
        {
            response = string.Empty;
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);
            try
            {
                string encActivationKey = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                // A null or empty caller version falls back to the instance's applicationVersion
                // field.
                string appVersion = string.IsNullOrEmpty(_applicationVersion) ? applicationVersion : _applicationVersion;
                // Only EComputerType.PC is replaced, with whatever GetComputerType reports for
                // this machine; any other type the caller passes is sent unchanged.
                if (computerType == EComputerType.PC)
                    computerType = GetComputerType();

                // Both routes send the computer type as its integer value, together with the
                // chosen application version.
                if (UseNetCoreServer(webServiceUrl))
                    response = QlmLicenseWebServiceExtensions.IsIllegalComputerEx3(this, GetWebServiceUrl(webServiceUrl), encActivationKey, computerKey, computerID, computerName, qlmVersion, autoActivate, (int)computerType, appVersion);
                else
                {
                    QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    response = webService.IsIllegalComputerEx3Async(QlmWebServiceUtils.soapExtension, encActivationKey, computerKey, computerID, computerName, qlmVersion, autoActivate, (int)computerType, appVersion).Result.results;
                }
            }
            catch (WebException we)
            {
                // The error reply uses Resources.cojh; otherwise the flow matches
                // IsIllegalComputerEx2.
                response = ConstructErrorResponse(Resources.cojh, we, webServiceUrl);
            }

            ILicenseInfo licenseInfo = new LicenseInfo();
            string message = string.Empty;
            // Same verdict rule as IsIllegalComputerEx2: a parse failure or an Error status means
            // illegal.
            if (ParseResults(response, ref licenseInfo, ref message))
            {
                if (licenseInfo.Status == ReturnStatus.Error)
                    return true;
                else
                    return false;
            }
            else
                return true;

        }

        /// <summary>
        /// Gets all of the info needed for the dashboard display
        /// </summary>
        /// <param name="webServiceUrl">The url of the QLM license server</param>
        /// <param name="recentOrders">The number of recent sales and renewals to return</param>
        /// <param name="upcomingRenewals">The number of upcoming renewals to return</param>
        /// <returns>The information needed for the dashboard</returns>
        public IDashboardInfo GetDashboardInfo(string webServiceUrl, int recentOrders, int upcomingRenewals)
        {
            // Forwards with an empty filter; GetDashboardInfoEx then adds an empty affiliate ID,
            // so every overload ends in GetDashboardInfoEx2.
            return GetDashboardInfoEx(webServiceUrl, recentOrders, upcomingRenewals, string.Empty);
        }

        /// <summary>
        /// Gets all of the info needed for the dashboard display
        /// </summary>
        /// <param name="webServiceUrl">The url of the QLM license server</param>
        /// <param name="recentOrders">The number of recent sales and renewals to return</param>
        /// <param name="upcomingRenewals">The number of upcoming renewals to return</param>
        /// <param name="filter">Can be left empty if not needed</param>
        /// <returns>The information needed for the dashboard</returns>
        public IDashboardInfo GetDashboardInfoEx(string webServiceUrl, int recentOrders, int upcomingRenewals, string filter)
        {
            // Forwards with an empty affiliate ID.
            return GetDashboardInfoEx2(webServiceUrl, recentOrders, upcomingRenewals, filter, string.Empty);
        }

        /// <summary>
        /// Gets all of the info needed for the dashboard display
        /// </summary>
        /// <param name="webServiceUrl">The url of the QLM license server</param>
        /// <param name="recentOrders">The number of recent sales and renewals to return</param>
        /// <param name="upcomingRenewals">The number of upcoming renewals to return</param>
        /// <param name="filter">Can be left empty if not needed</param>
        /// <param name="affiliateID">The affiliate ID if one exists</param>
        /// <returns>The information needed for the dashboard</returns>
        public IDashboardInfo GetDashboardInfoEx2(string webServiceUrl, int recentOrders, int upcomingRenewals, string filter, string affiliateID)
        {
            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);
            string response = string.Empty;
            try
            {
                // The filter always passes through EncryptData, empty or not; affiliateID is sent
                // unencrypted.
                string encfilter = wsUtils.EncryptData(filter, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.GetDashboardInfoEx2(this, GetWebServiceUrl(webServiceUrl), recentOrders, upcomingRenewals, encfilter, affiliateID);
                }
                else
                {
                    // The SOAP route tries the newer Ex operation first. In three cases below it
                    // falls back to the older GetDashboardInfo operation, which takes no affiliate
                    // ID.
                    QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    try
                    {
                        response = webService.GetDashboardInfoExAsync(QlmWebServiceUtils.soapExtension, encfilter, recentOrders, upcomingRenewals, affiliateID).Result.result;
                        // A reply containing CONFIG_ERROR_PWD triggers a retry of the older
                        // operation with an encrypted empty filter. If that retry throws, the
                        // error is ignored and the Ex reply is kept.
                        if (response.Contains(CONFIG_ERROR_PWD))
                        {
                            try
                            {
                                encfilter = wsUtils.EncryptData(string.Empty, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                                response = webService.GetDashboardInfoAsync(QlmWebServiceUtils.soapExtension, encfilter, recentOrders, upcomingRenewals).Result.result;
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch (AggregateException ae)
                    {
                        // Only an AggregateException with exactly this HResult triggers the
                        // fallback, and it reuses the encrypted caller filter; for any other
                        // HResult the response stays empty. An exception from this retry is not
                        // handled by the inner catches, and the outer catch takes only
                        // WebException.
                        if (ae.HResult == -2146233088)
                        {
                            response = webService.GetDashboardInfoAsync(QlmWebServiceUtils.soapExtension, encfilter, recentOrders, upcomingRenewals).Result.result;
                        }
                    }
                    catch (System.ServiceModel.FaultException<QlmAspService.GetDashboardInfoExRequest>)
                    {
                        // A typed fault on the Ex request is retried with the older operation; if
                        // that also fails, the response stays empty.
                        try
                        {
                            response = webService.GetDashboardInfoAsync(QlmWebServiceUtils.soapExtension, encfilter, recentOrders, upcomingRenewals).Result.result;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (WebException we)
            {
                // The error reply for a transport failure is built from Resources.daco, the
                // exception and the URL.
                response = ConstructErrorResponse(Resources.daco, we, webServiceUrl);
            }

            // Parsing runs even on an empty or error response. ParseDashboardInfo fills di, and
            // its message is discarded, so the caller learns of problems only through what di
            // records.
            DashboardInfo di = DashboardInfo.Create();
            string message = string.Empty;
            DashboardInfo.ParseDashboardInfo(di, response, ref message);
            return di;
        }

        /// <summary>
        /// Gets all of the info needed for the dashboard license display
        /// </summary>
        /// <param name="webServiceUrl">The url of the QLM license server</param>
        /// <param name="activationKey">The activation key</param>
        /// <param name="computerKey">The computerKey</param>
        /// <param name="computerID">A unique computer ID string</param>
        /// <returns>The information needed for the dashboard</returns>
        public IDashboardLicenseInfo GetDashboardLicenseInfo(string webServiceUrl, string activationKey, string computerKey, string computerID)
        {
            // di is created before the try because the catch blocks mark it and the parse at the
            // end fills it.
            DashboardLicenseInfo di = new DashboardLicenseInfo();

            DisplayNagDialog();
            ValidateWithWebService(webServiceUrl);

            string response = string.Empty;
            try
            {
                // Here the activation key is what gets encrypted; the computer key and ID are sent
                // as given.
                string encfilter = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.GetDashboardLicenseInfo(this, GetWebServiceUrl(webServiceUrl), encfilter, computerKey, computerID);
                }
                else
                {
                    QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    response = webService.GetDashboardLicenseInfoAsync(QlmWebServiceUtils.soapExtension, encfilter, computerKey, computerID).Result.result;
                }

            }
            catch (WebException we)
            {
                // A WebException leaves an error reply to parse and clears InternetConnection. Any
                // other exception also clears it but leaves the response empty.
                response = ConstructErrorResponse(Resources.dabi, we, webServiceUrl);
                di.InternetConnection = false;
            }
            catch (Exception)
            {
                di.InternetConnection = false;
            }

            string message = string.Empty;
            // ParseLicenseInfo always runs, so di holds whatever it makes of an empty or error
            // response; message is discarded.
            di.ParseLicenseInfo(response, ref message);
            return di;
        }

        /// <summary>
        /// Logs an event on the QLM server
        /// </summary>
        /// <param name="webServiceUrl">The url of the QLM license server</param>
        /// <param name="source">The source of the event</param>
        /// <param name="eventID">An arbitrary number set by client</param>
        /// <param name="type">Indicates whether the event is an error or just informational</param>
        /// <param name="category">An arbitrary category string to distinguish different events</param>
        /// <param name="details">Any arbitrary string not exceeding 16k</param>
        /// <returns>True if the call succeeded</returns>
        public bool LogEvent(string webServiceUrl, string source, int eventID, QlmEventType type, string category, string details)
        {
            // This call skips the nag dialog and web service validation that the other server
            // calls perform first.
            try
            {
                // Only source is encrypted; eventID, category and details are sent as given.
                string encsource = wsUtils.EncryptData(source, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
                if (UseNetCoreServer(webServiceUrl))
                {
                    QlmLicenseWebServiceExtensions.RemoteLogEvent(this, GetWebServiceUrl(webServiceUrl), encsource, eventID, (int)type, category, details);
                }
                else
                {
                    QlmService webService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    // The SOAP route waits on the task. The event type is converted to the
                    // service's QlmEventType by its numeric value.
                    webService.RemoteLogEventAsync(QlmWebServiceUtils.soapExtension, encsource, eventID, (QlmAspService.QlmEventType)type, category, details).Wait();
                }
            }
            catch (WebException)
            {
            }

            // Whenever the method returns, it returns true, even after a WebException, so the
            // result does not show whether the server stored the event.
            return true;
        }

        /// <summary>
        /// Parses the result from an API call
        /// </summary>
        /// <param name="results">Pass in the results text from a call</param>
        /// <param name="licenseInfo">Pass in a license info class instance for the results to be parsed into</param>
        /// <param name="message">Output message text</param>
        /// <returns>True if results are parsed successfully, False if there is a parse error</returns>
        public bool ParseResultsEx(string results, ILicenseInfo licenseInfo, ref string message)
        {
            // licenseInfo is passed by ref, but ParseResults never reassigns it, so the caller's
            // own instance is the one filled.
            return ParseResults(results, ref licenseInfo, ref message);
        }

        /// <summary>
        /// Parses the result from an API call and returns results in a license info class instance
        /// </summary>
        /// <param name="results">Pass in the results text from a call</param>
        /// <param name="message">Output message text</param>
        public ILicenseInfo ParseResultsEx2(string results, ref string message)
        {
            ILicenseInfo licenseInfo = new LicenseInfo();
            // The bool result is dropped; callers judge the outcome from the returned Status,
            // ErrorMessage and message.
            ParseResults(results, ref licenseInfo, ref message);
            return licenseInfo;
        }

        /// <summary>
        /// Parses the result from an API call
        /// </summary>
        /// <param name="results">Pass in the results text from a call</param>
        /// <param name="licenseInfo">Pass in a license info class instance for the results to be parsed int</param>
        /// <param name="message">Output message text</param>
        /// <returns>True if results are parsed successfully, False if there is a parse error</returns>
        public bool ParseResults(string results, ref ILicenseInfo licenseInfo, ref string message)
        {
            bool success = true;
            // message is cleared first, so text from an earlier call never carries over.
            message = string.Empty;
            try
            {
                // Null or empty input returns false before licenseInfo is touched, leaving its
                // previous status and values as they were.
                if (string.IsNullOrEmpty(results))
                {
                    success = false;
                    return success;
                }

                // Only these five fields are reset; every other field keeps what it held, so an
                // element missing from this reply leaves the value from earlier use of the same
                // instance. After parsing, NewFloatingSeats of -1 or NewExpiryDate of MinValue
                // means the reply gave no usable value.
                if (licenseInfo != null)
                {
                    licenseInfo.Status = ReturnStatus.Success;
                    licenseInfo.NewFeatures = string.Empty;
                    licenseInfo.NewExpiryDate = DateTime.MinValue;
                    licenseInfo.NewFloatingSeats = -1;
                    licenseInfo.LicenseModel = ELicenseModel.none;
                }

                XmlDocument doc = new XmlDocument();
                // With no resolver, LoadXml does not fetch external DTDs or entities referenced by
                // the reply.
                doc.XmlResolver = null;
                Encoding encoding;
                // A leading byte-order mark is stripped so that LoadXml starts at the markup.
                if(QlmXmlUtils.HasBOM(results, out encoding))
                {
                    results = QlmXmlUtils.RemoveBOM(results);
                }
                // Malformed XML throws here and lands in the final catch, which returns false.
                doc.LoadXml(results);

                // The library's own error reply for a call that failed (ConstructErrorResponse,
                // BuildServerErrorResponse) is an error.
                if (doc.SelectSingleNode("return/error_message") is XmlNode ownError)
                {
                    // A document has one root element, so when this branch matches, the
                    // QuickLicenseManager branch below cannot, and the method returns false.
                    message = ownError.InnerText;
                    success = false;
                    if (licenseInfo != null)
                    {
                        licenseInfo.ErrorMessage = ownError.InnerText;
                        licenseInfo.Status = ReturnStatus.Error;
                        // Enum.TryParse accepts a member name or a number; a missing or unreadable
                        // error_code leaves ServerErrorCode unchanged.
                        if (Enum.TryParse(doc.SelectSingleNode("return/error_code")?.InnerText, out EServerErrorCode ownCode))
                            licenseInfo.ServerErrorCode = ownCode;
                    }
                }

                // Every other field comes from a direct child of the QuickLicenseManager root. The
                // order of elements in the reply does not matter, but the order of these checks
                // does, since later ones overwrite Status, ActivationKey and message.
                if (doc.SelectSingleNode(@"QuickLicenseManager") is XmlNode root)
                {
                    XmlNode result = root.SelectSingleNode("result");
                    if (result != null)
                    {
                        if (licenseInfo != null)
                            licenseInfo.InfoMessage = result.InnerText;
                        // result replaces message rather than appending, so it is the base that
                        // later steps add to.
                        message = result.InnerText;
                    }

                    XmlNode warning = root.SelectSingleNode("warning");
                    if (warning != null && licenseInfo != null)
                    {
                        licenseInfo.WarningMessage = warning.InnerText;
                        // A warning turns Success into Warning but never overrides Error; later
                        // checks can still set Error, or Success through resultCode.
                        if (licenseInfo.Status != ReturnStatus.Error)
                            licenseInfo.Status = ReturnStatus.Warning;
                    }

                    XmlNode latestVersion = root.SelectSingleNode("latestVersion");
                    if (latestVersion != null && licenseInfo != null)
                        licenseInfo.LatestVersion = latestVersion.InnerText;

                    XmlNode features = root.SelectSingleNode("features");
                    if (features != null && licenseInfo != null)
                        licenseInfo.Features = features.InnerText;

                    XmlNode eligibleVersion = root.SelectSingleNode("eligibleVersion");
                    if (eligibleVersion != null && licenseInfo != null)
                        licenseInfo.EligibleVersion = eligibleVersion.InnerText;

                    XmlNode latestUrl = root.SelectSingleNode("latestVersionUrl");
                    if (latestUrl != null && licenseInfo != null)
                        licenseInfo.LatestVersionUrl = latestUrl.InnerText;

                    XmlNode latestNotes = root.SelectSingleNode("latestVersionNotes");
                    if (latestNotes != null && licenseInfo != null)
                        licenseInfo.LatestVersionNotes = latestNotes.InnerText;

                    XmlNode errorMXmlNode = root.SelectSingleNode("error");
                    if (errorMXmlNode != null)
                    {
                        // The error text is appended after a space. With a result element, message
                        // reads result text then error; without one, it begins with the space.
                        message += " ";
                        message += errorMXmlNode.InnerText;
                        success = false;
                        if (licenseInfo != null)
                        {
                            licenseInfo.ErrorMessage = errorMXmlNode.InnerText;
                            licenseInfo.Status = ReturnStatus.Error;
                        } 
                    }

                    XmlNode errorCode = root.SelectSingleNode("errorCode");
                    if (errorCode != null)
                    {
                        if (licenseInfo != null)
                        {
                            // Any errorCode element sets Status to Error, whatever its value, and
                            // success is cleared only when the code is not NoError. Non-integer
                            // text such as "abc" keeps the previous ServerErrorCode while Status
                            // still becomes Error. With a null licenseInfo, this element has no
                            // effect at all.
                            try
                            {
                                licenseInfo.ServerErrorCode = (EServerErrorCode)Convert.ToInt32(errorCode.InnerText);
                            }
                            catch
                            {
                            }
                            licenseInfo.Status = ReturnStatus.Error;
                            if (licenseInfo.ServerErrorCode != EServerErrorCode.NoError)
                            {
                                licenseInfo.Status = ReturnStatus.Error;
                                success = false;
                            }
                        }
                    }
                    else
                    {
                        // resultCode is read only when there is no errorCode. It sets Status to
                        // Success outright, replacing any Warning or Error set above, and
                        // unparsable text becomes NoError.
                        XmlNode errorCode2 = root.SelectSingleNode("resultCode");
                        if (errorCode2 != null && licenseInfo != null)
                        {
                            try
                            {
                                licenseInfo.ServerErrorCode = (EServerErrorCode)Convert.ToInt32(errorCode2.InnerText);
                            }
                            catch
                            {
                                licenseInfo.ServerErrorCode = EServerErrorCode.NoError;
                            }
                            licenseInfo.Status = ReturnStatus.Success;
                        }
                    }

                    // keys sets ActivationKey and, only if message is still empty, a
                    // Resources.daco text formatted with the key.
                    XmlNode key = root.SelectSingleNode("keys");
                    if (key != null)
                    {
                        if (licenseInfo != null)
                            licenseInfo.ActivationKey = key.InnerText;
                        if (string.IsNullOrEmpty(message))
                            message = string.Format(Resources.daco, key.InnerText);
                    }

                    // avkey is read after keys, so when both are present avkey decides
                    // ActivationKey.
                    key = root.SelectSingleNode("avkey");
                    if (key != null)
                    {
                        if (licenseInfo != null)
                            licenseInfo.ActivationKey = key.InnerText;
                    }

                    // InnerXml keeps any markup inside vendorID as text instead of flattening it.
                    XmlNode vendorID = root.SelectSingleNode("vendorID");
                    if (vendorID != null && licenseInfo != null)
                        licenseInfo.VendorID = vendorID.InnerXml;

                    XmlNode usesAdminEncryption = root.SelectSingleNode("usesAdminEncryption");
                    // Convert.ToBoolean takes "True" or "False" in any letter case; empty text or
                    // any other value counts as true.
                    if (usesAdminEncryption != null && licenseInfo != null)
                    {
                        string adminEnc = usesAdminEncryption.InnerXml;
                        if (!string.IsNullOrEmpty(adminEnc))
                        {
                            try
                            {
                                licenseInfo.UsesAdminEncryption = Convert.ToBoolean(adminEnc);
                            }
                            catch
                            {
                                licenseInfo.UsesAdminEncryption = true;
                            }
                        }
                        else
                            licenseInfo.UsesAdminEncryption = true;
                    }

                    // The flag becomes true when company, organization name or full name is
                    // non-empty, or when email is non-empty and not "None" in any letter case. It
                    // decides whether the pckey step appends the user summary.
                    bool fillInCompanyName = false;

                    XmlNode company = root.SelectSingleNode("userCompany");
                    if (company != null)
                    {
                        licenseInfo.Company = company.InnerText;
                        if (!string.IsNullOrEmpty(licenseInfo.Company))
                            fillInCompanyName = true;
                    }

                    XmlNode organizationName = root.SelectSingleNode("userOrganizationName");
                    if (organizationName != null)
                    {
                        licenseInfo.OrganizationName = organizationName.InnerText;
                        if (!string.IsNullOrEmpty(licenseInfo.OrganizationName))
                            fillInCompanyName = true;
                    }

                    XmlNode organizationID = root.SelectSingleNode("OrganizationID");
                    if (organizationID != null)
                    {
                        // This conversion has no local try. Non-numeric text throws into the outer
                        // catch, which stops parsing, turns Success into Error and returns false.
                        licenseInfo.OrganizationID = Convert.ToInt32(organizationID.InnerText);
                    }

                    XmlNode fullName = root.SelectSingleNode("userFullName");
                    if (fullName != null)
                    {
                        licenseInfo.FullName = fullName.InnerText;
                        if (!string.IsNullOrEmpty(licenseInfo.FullName))
                            fillInCompanyName = true;
                    }

                    XmlNode email = root.SelectSingleNode("userEmail");
                    if (email != null)
                    {
                        licenseInfo.Email = email.InnerText;
                        if (!string.IsNullOrEmpty(licenseInfo.Email) && string.Compare(licenseInfo.Email, "None", true) != 0)
                            fillInCompanyName = true;
                    }

                    XmlNode pckey = root.SelectSingleNode("pckey");
                    if (pckey != null && licenseInfo != null)
                    {
                        licenseInfo.ComputerKey = pckey.InnerText;
                        // pckey is read after keys, avkey and the user fields, so the
                        // Resources.dacn text sees their final values; OrganizationName is used,
                        // or Company when it is empty.
                        if (fillInCompanyName)
                            message += string.Format(Resources.dacn, licenseInfo.ActivationKey, licenseInfo.FullName, string.IsNullOrEmpty(licenseInfo.OrganizationName) ? licenseInfo.Company : licenseInfo.OrganizationName, licenseInfo.Email, licenseInfo.ComputerKey);
                    }

                    XmlNode orderID = root.SelectSingleNode("orderID");
                    if (orderID != null)
                        licenseInfo.OrderID = orderID.InnerText;

                    XmlNode receiptID = root.SelectSingleNode("receiptID");
                    if (receiptID != null)
                        licenseInfo.ReceiptID = receiptID.InnerText;

                    XmlNode licenseModel = root.SelectSingleNode("licenseModel");
                    if (licenseModel != null)
                    {
                        try
                        {
                            // Enum.Parse matches member names case-sensitively or accepts a
                            // number; a failure leaves LicenseModel at the none set during the
                            // reset.
                            licenseInfo.LicenseModel = (ELicenseModel)Enum.Parse(typeof(ELicenseModel), licenseModel.InnerText);
                        }
                        catch { }
                    }

                    XmlNode serverDate = root.SelectSingleNode("serverDate");
                    if (serverDate != null && licenseInfo != null)
                    {
                        string sdate = string.Empty;
                        try
                        {
                            // A date attribute takes precedence over the element's text.
                            XmlAttribute dateAttribute = serverDate.Attributes["date"];
                            if (dateAttribute == null)
                            {
                                sdate = serverDate.InnerText;
                            }
                            else
                            {
                                sdate = dateAttribute.Value.ToString();
                            }

                            // A new DateTimeFormatInfo is culture-invariant, and only its short
                            // date pattern is replaced with PingDateFormat. A parse failure adds a
                            // note to message but changes neither success nor Status.
                            System.Globalization.DateTimeFormatInfo dfi = new System.Globalization.DateTimeFormatInfo();
                            dfi.ShortDatePattern = this.PingDateFormat;
                            licenseInfo.ServerDate = DateTime.Parse(sdate, dfi);
                        }
                        catch (Exception ex)
                        {
                            message += string.Format("Error parsing server date: {0}. Exception: {1}", sdate, ex.Message);
                        }
                    }

                    // Each of these three values prefers the registered element and falls back to
                    // the plain name when that element is missing.
                    XmlNode rcomputerName = root.SelectSingleNode("registeredComputerName");
                    if (rcomputerName == null)
                        rcomputerName = root.SelectSingleNode("computerName");
                    if (rcomputerName != null && licenseInfo != null)
                    {
                        licenseInfo.RegisteredComputerName = rcomputerName.InnerText;
                    }

                    XmlNode computerKeyNode = root.SelectSingleNode("registeredComputerKey");
                    if (computerKeyNode == null)
                        computerKeyNode = root.SelectSingleNode("computerKey");
                    if (computerKeyNode != null && licenseInfo != null)
                        licenseInfo.RegisteredComputerKey = computerKeyNode.InnerText;

                    XmlNode computerIDNode = root.SelectSingleNode("registeredComputerID");
                    if (computerIDNode == null)
                        computerIDNode = root.SelectSingleNode("computerID");
                    if (computerIDNode != null && licenseInfo != null)
                        licenseInfo.RegisteredComputerID = computerIDNode.InnerText;

                    // Integer fields share one rule: Convert.ToInt32 on the text, with non-numeric
                    // or out-of-range text ignored, so the field keeps its previous value.
                    XmlNode dnode = root.SelectSingleNode("duration");
                    if (dnode != null && licenseInfo != null)
                    {
                        try
                        {
                            licenseInfo.Duration = Convert.ToInt32(dnode.InnerText);
                        }
                        catch { }
                    }

                    // expiryDate and activationDate are parsed exactly with RETURN_DATE_FORMAT,
                    // while newExpiryDate and maintenanceRenewalDate use DATE_FORMAT. All use the
                    // invariant culture, and text that does not match the pattern leaves the old
                    // value.
                    XmlNode enode = root.SelectSingleNode("expiryDate");
                    if (enode != null && licenseInfo != null)
                    {
                        try
                        {
                            string s = enode.InnerText;
                            licenseInfo.ExpiryDate = DateTime.ParseExact(s, RETURN_DATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }

                    // A missing or mismatched newExpiryDate stays at DateTime.MinValue from the
                    // reset.
                    XmlNode nenode = root.SelectSingleNode("newExpiryDate");
                    if (nenode != null && licenseInfo != null)
                    {
                        try
                        {
                            string s = nenode.InnerText;
                            licenseInfo.NewExpiryDate = DateTime.ParseExact(s, DATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }
                    XmlNode acenode = root.SelectSingleNode("activationDate");
                    if (acenode != null && licenseInfo != null)
                    {
                        try
                        {
                            string s = acenode.InnerText;
                            licenseInfo.ActivationDate = DateTime.ParseExact(s, RETURN_DATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }
                    XmlNode mrnenode = root.SelectSingleNode("maintenanceRenewalDate");
                    if (mrnenode != null && licenseInfo != null)
                    {
                        try
                        {
                            string s = mrnenode.InnerText;
                            licenseInfo.MaintenanceRenewalDate = DateTime.ParseExact(s, DATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch { }
                    }

                    XmlNode flLocnenode = root.SelectSingleNode("floatingLicenseLocation");
                    if (flLocnenode != null && licenseInfo != null)
                    {
                        try
                        {
                            licenseInfo.FloatingLicenseLocation = flLocnenode.InnerText;
                        }
                        catch { }
                    }

                    XmlNode pnode = root.SelectSingleNode("productID");
                    if (pnode != null && licenseInfo != null)
                    {
                        try
                        {
                            licenseInfo.ProductID = Convert.ToInt32(pnode.InnerText);
                        }
                        catch { }
                    }
                    XmlNode mnode = root.SelectSingleNode("majorVersion");
                    if (mnode != null && licenseInfo != null)
                    {
                        try
                        {
                            licenseInfo.MajorVersion = Convert.ToInt32(mnode.InnerText);
                        }
                        catch { }
                    }
                    XmlNode mnnode = root.SelectSingleNode("minorVersion");
                    if (mnnode != null && licenseInfo != null)
                    {
                        try
                        {
                            licenseInfo.MinorVersion = Convert.ToInt32(mnnode.InnerText);
                        }
                        catch { }
                    }
                    XmlNode acnode = root.SelectSingleNode("activationCount");
                    if (acnode != null && licenseInfo != null)
                    {
                        try
                        {
                            licenseInfo.ActivationCount = Convert.ToInt32(acnode.InnerText);
                        }
                        catch { }
                    }
                    XmlNode nlnode = root.SelectSingleNode("numLicenses");
                    if (nlnode != null && licenseInfo != null)
                    {
                        try
                        {
                            licenseInfo.NumLicenses = Convert.ToInt32(nlnode.InnerText);
                        }
                        catch { }
                    }

                    XmlNode alnode = root.SelectSingleNode("availableLicenses");
                    if (alnode != null && licenseInfo != null)
                    {
                        try
                        {
                            licenseInfo.AvailableLicenses = Convert.ToInt32(alnode.InnerText);
                        }
                        catch { }
                    }

                    // authorizationCode is taken as InnerXml, like vendorID, so inner markup is
                    // kept.
                    XmlNode anode = root.SelectSingleNode("authorizationCode");
                    if (anode != null && licenseInfo != null)
                    {
                        licenseInfo.AuthorizationCode = anode.InnerXml;
                    }

                    XmlNode fsnode = root.SelectSingleNode("floatingSeats");
                    if (fsnode != null && licenseInfo != null)
                    {
                        try
                        {
                            licenseInfo.FloatingSeats = Convert.ToInt32(fsnode.InnerText);
                        }
                        catch { }
                    }

                    // A missing or unparsable newFloatingSeats stays at -1 from the reset.
                    XmlNode nfsnode = root.SelectSingleNode("newFloatingSeats");
                    if (nfsnode != null && licenseInfo != null)
                    {
                        try
                        {
                            licenseInfo.NewFloatingSeats = Convert.ToInt32(nfsnode.InnerText);
                        }
                        catch { }
                    }

                    // Without this element, NewFeatures stays the empty string set during the
                    // reset.
                    XmlNode nfnode = root.SelectSingleNode("newFeatures");
                    if (nfnode != null && licenseInfo != null)
                    {
                        try
                        {
                            licenseInfo.NewFeatures = nfnode.InnerText;
                        }
                        catch { }
                    }

                    XmlNode uanode = root.SelectSingleNode("userAccountPassword");
                    if (uanode != null && licenseInfo != null)
                    {
                        try
                        {
                            licenseInfo.UserAccountPwd = uanode.InnerText;
                        }
                        catch { }
                    }

                    XmlNode cnionode = root.SelectSingleNode("countNonInstalledOrders");
                    if (cnionode != null && licenseInfo != null)
                    {
                        try
                        {
                            licenseInfo.NonInstalledOrdersCount = Convert.ToInt32(cnionode.InnerText);
                        }
                        catch { }
                    }

                    XmlNode rdnode = root.SelectSingleNode("remainingDeactivations");
                    if (rdnode != null && licenseInfo != null)
                    {
                        try
                        {
                            licenseInfo.RemainingDeactivations = Convert.ToInt32(rdnode.InnerText);
                        }
                        catch { }
                    }

                    XmlNode udnode = root.SelectSingleNode("userData");
                    if (udnode != null && licenseInfo != null)
                    {
                        try
                        {
                            licenseInfo.UserData = udnode.InnerText;
                        }
                        catch { }
                    }
                }
            }
            catch (Exception e)
            {
                // message is appended to, so text gathered before the failure stays ahead of the
                // exception text. Only Success turns into Error; an earlier Warning stays Warning,
                // and success becomes false either way.
                message += string.Format("Error parsing results: {0}.", e.Message, results);
                if (licenseInfo != null)
                {
                    if (licenseInfo.Status == ReturnStatus.Success)
                        licenseInfo.Status = ReturnStatus.Error;
                }
                success = false;
            }

            // success is false after the library's own error reply, an error element, a
            // non-NoError errorCode or an exception; a Warning alone leaves it true.
            return success;
        }

        private string GetXmlElementValue(System.Xml.Linq.XElement parentElement, string property, string defaultValue)
        {
            // Element looks up the first direct child whose name matches the string, in no
            // namespace, and returns its text. When there is no such child, defaultValue is
            // returned; for example, asking for "x" under an element with no x child gives the
            // default.
            var element = parentElement.Element(property);
            if (element != null)
            {
                return element.Value;
            }

            return defaultValue;
        }

        public static ResultDataMgr ParseAllResults(string results, string prefix, string encKey, out string keys, ref bool hasErrors)
        {
            keys = string.Empty;

            // Delegates with false for the extra flag; keys is assigned again by that overload, as
            // its out parameter requires.
            return ParseAllResults(results, prefix, encKey, false, out keys, ref hasErrors);
        }
    }
}
