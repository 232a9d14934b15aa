/*
 * Reads the license configuration from an XML document into this license object, and sends
 * web-service requests for floating-license locations and server properties. LoadSettings resolves
 * a namespace prefix for the root element. It then reads each setting through the
 * ReadStringSetting, ReadBoolSetting and ReadIntSetting helpers, which return a caller-given
 * default when a node is missing or cannot be parsed. Several values are decrypted with the key
 * from SecureKeyStore. The web-service methods share one shape: show the nag dialog, refresh the
 * online license, encrypt the request with the communication key, send it over the .NET Core path
 * or the SOAP proxy, and pass the response to ParseResults. The other helpers ping a fixed host
 * and derive MD5 hashes from the hardware or machine identifier.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using System.Net.NetworkInformation;

namespace QlmLicenseLib
{
    /// <summary>
    /// This is the main license class.
    /// </summary>
    public partial class QlmLicense : IQlmLicense, IDisposable
    {
        /// <summary>
        /// Load license parameters from an XmlDocument.
        /// </summary>
        /// <param name="doc">XmlDocument object.</param>
        public void LoadSettings(XmlDocument doc)
        {
            // Every exception in the body is caught and logged here, so settings assigned before
            // the failure stay in effect and all later ones keep their previous values. A missing
            // root attribute, or a missing timeout, encryption or method-code node, throws early
            // and stops loading almost everything.
            try
            {
                Utils.DebugLog(4, 325, StringTable.GetString2(773476), string.Format(StringTable.GetString2(773458)));

                XmlNode rootNode;
                string xmlns;

                XmlNamespaceManager nsmgr;

                int encryption = 0;
                int methodCode = 0;
                int timeout = 0;

                string secureKey;
                string publicKey;
                string privateKey;

                rootNode = doc.DocumentElement;
                // The indexer returns null when the attribute is absent, so .Value then throws
                // into the outer handler before any setting is read.
                xmlns = rootNode.Attributes[StringTable.GetString2(773382)].Value;
                nsmgr = new XmlNamespaceManager(doc.NameTable);
                // The root element's namespace is bound to a prefix so that the prefixed XPath
                // expressions below, including those built by the Read helpers, match elements in
                // that namespace.
                nsmgr.AddNamespace(StringTable.GetString2(772783), rootNode.NamespaceURI);

                // The timeout is stored encrypted, so it is decrypted with the SecureKeyStore key
                // before conversion. This node is required: if it is missing, SelectSingleNode
                // returns null and InnerText throws.
                timeout = Convert.ToInt32(PelreBex.IsCrypt.Decrypt(rootNode.SelectSingleNode(StringTable.GetString2(772799), nsmgr).InnerText, SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey()), encryptionEncoding));
                Utils.DebugLog(4, 335, StringTable.GetString2(773476), string.Format(StringTable.GetString2(772745), timeout));

                //Encryption methodCode.
                encryption = Convert.ToInt32(rootNode.SelectSingleNode(StringTable.GetString2(773396), nsmgr).InnerText);
                // Both codes are plain integers and required. Convert.ToInt32 throws on text that
                // is not numeric, which aborts the whole load.
                methodCode = Convert.ToInt32(rootNode.SelectSingleNode(StringTable.GetString2(773424), nsmgr).InnerText);
                Utils.DebugLog(4, 340, StringTable.GetString2(773476), string.Format(StringTable.GetString2(772853), encryption, methodCode));

                // The secure key is optional. It is decrypted only when present, and the log
                // writes asterisks in place of its value.
                secureKey = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(772813), string.Empty);
                if (!string.IsNullOrEmpty(secureKey))
                    secureKey = PelreBex.IsCrypt.Decrypt(secureKey, SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey()), encryptionEncoding);
                Utils.DebugLog(4, 345, StringTable.GetString2(773476), string.Format(StringTable.GetString2(772720), string.IsNullOrEmpty(secureKey) ? string.Empty : "********"));

                publicKey = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(771775), string.Empty);
                publicKey = PelreBex.IsCrypt.Decrypt(publicKey, SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey()), encryptionEncoding);
                Utils.DebugLog(4, 350, StringTable.GetString2(773476), string.Format(StringTable.GetString2(772684), publicKey));

                // Only the values decoded so far are passed on. The properties set below are
                // assigned after this call.
                this.ApplyLicenseSettings(timeout, xmlns, encryption, methodCode, secureKey, publicKey);

                this.LicenseKeyType = this.ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(772707), StringTable.GetString2(772698));

                this.CommunicationEncryptionKey = this.ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(771789), string.Empty);

                // The private key is decrypted only when present; otherwise the PrivateKey
                // property is left unchanged.
                privateKey = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(771752), string.Empty);
                if (!string.IsNullOrEmpty(privateKey))
                    this.PrivateKey = PelreBex.IsCrypt.Decrypt(privateKey, SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey()), encryptionEncoding);
                Utils.DebugLog(4, 360, StringTable.GetString2(773476), string.Format(StringTable.GetString2(771743), string.IsNullOrEmpty(privateKey) ? string.Empty : "********"));

                // An empty or missing node leaves StoreKeysOptions untouched. Text that Enum.Parse
                // rejects falls back to per-user storage. Enum.Parse is case-sensitive here and
                // also accepts numeric strings.
                XmlNode node1 =  rootNode.SelectSingleNode(StringTable.GetString2(771707), nsmgr);
                if (node1 != null)
                {
                    string s = node1.InnerText;
                    if (!string.IsNullOrEmpty(s))
                    {
                        try
                        {
                            this.StoreKeysOptions = (EStoreKeysOptions)Enum.Parse(typeof(EStoreKeysOptions), s);
                            Utils.DebugLog(4, 365, StringTable.GetString2(773476), string.Format(StringTable.GetString2(771681), this.StoreKeysOptions.ToString()));
                        }
                        catch (Exception)
                        {
                            this.StoreKeysOptions = EStoreKeysOptions.EStoreKeysPerUser;
                        }
                    }
                }

                // Follows the same pattern as the store-keys option, with EFileCommonData as the
                // fallback when parsing fails.
                XmlNode node2 =  rootNode.SelectSingleNode(StringTable.GetString2(771663), nsmgr);
                if (node2 != null)
                {
                    string s = node2.InnerText;
                    if (!string.IsNullOrEmpty(s))
                    {
                        try
                        {
                            this.StoreKeysLocation = (EStoreKeysTo)Enum.Parse(typeof(EStoreKeysTo), s);
                            Utils.DebugLog(4, 370, StringTable.GetString2(773476), string.Format(StringTable.GetString2(771638), this.StoreKeysLocation.ToString()));
                        }
                        catch
                        {
                            this.StoreKeysLocation = EStoreKeysTo.EFileCommonData;
                        }
                    }
                }

                // Only a non-zero integer replaces the current protocol type. For example, "0" or
                // "abc" leaves communicationProtocolType as it was.
                XmlNode node3 =  rootNode.SelectSingleNode(StringTable.GetString2(772089), nsmgr);
                if (node3 != null)
                {
                    string s =  node3.InnerText;
                    if (!string.IsNullOrEmpty(s))
                    {
                        try
                        {
                            int i = Convert.ToInt32(s);
                            if (i != 0)
                                this.communicationProtocolType = i;
                        }
                        catch { }
                    }
                }

                //ProductCode.
                XmlNode node4 =  rootNode.SelectSingleNode(StringTable.GetString2(772056), nsmgr);
                if (node4 != null)
                {
                    // An empty element still assigns an empty string. Only a missing node keeps
                    // the previous ProductCode.
                    this.ProductCode = node4.InnerText;
                }

                //ProductName.
                XmlNode node5 = rootNode.SelectSingleNode(StringTable.GetString2(772039), nsmgr);
                if (node5 != null)
                {
                    this.ProductName = node5.InnerText;
                }

                string url;
                // The URL node is stored encrypted. A second node name is tried only when the
                // first is absent, and a URL that decrypts to an empty string is not assigned.
                XmlNode node6 = rootNode.SelectSingleNode(StringTable.GetString2(771992), nsmgr);
                if (node6 != null)
                {
                    url = PelreBex.IsCrypt.Decrypt(node6.InnerText, SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey()), encryptionEncoding);
                    if (!string.IsNullOrEmpty(url))
                    {
                        this.DefaultWebServiceUrl = url;
                    }
                }
                else
                {
                    node6 =  rootNode.SelectSingleNode(StringTable.GetString2(771961), nsmgr);
                    if (node6 != null)
                    {
                        url = PelreBex.IsCrypt.Decrypt(node6.InnerText, SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey()), encryptionEncoding);
                        if (!string.IsNullOrEmpty(url))
                        {
                            this.DefaultWebServiceUrl = url;
                        }
                    }
                }

                // This unencrypted setting is assigned regardless of the block above. If it is
                // empty, a second name is read, and when both are missing DefaultWebServiceUrl
                // ends up empty.
                this.DefaultWebServiceUrl = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(771933), string.Empty);
                if (string.IsNullOrEmpty(this.defaultWebServiceUrl))
                {
                    this.DefaultWebServiceUrl = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(771918), string.Empty);
                }

                this.FloatingLicenseFilename = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(771848), string.Empty);

                // Any non-empty filename marks the license as floating; an empty or missing
                // setting clears the flag.
                this.IsFloatingLicense = !string.IsNullOrEmpty(this.FloatingLicenseFilename);

                XmlNode node7 = rootNode.SelectSingleNode(StringTable.GetString2(771323), nsmgr);
                if (node7 != null)
                {
                    string s = node7.InnerText;
                    if (!string.IsNullOrEmpty(s))
                    {
                        // Convert.ToBoolean is not guarded here. Text other than "true" or "false"
                        // (case-insensitive) throws into the outer handler, and every setting
                        // after this one is skipped.
                        this.CustomTimeDeviationEnabled = Convert.ToBoolean(s);
                    }
                }

                this.FloatingLicenseProfileName = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(771292), "");

                // Each helper returns the default shown when its node is missing or unparsable.
                // For example, a missing revocation setting yields true, and a missing integer
                // setting yields -1.
                this.CheckIfLicenseIsRevoked = ReadBoolSetting(nsmgr, rootNode, StringTable.GetString2(771496), true);
                this.validateIntegrity = ReadBoolSetting(nsmgr, rootNode, StringTable.GetString2(771341), true);
                this.CheckIfComputerIsRegistered = ReadBoolSetting(nsmgr, rootNode, StringTable.GetString2(771455), true);
                this.EnableMultibyte = ReadBoolSetting(nsmgr, rootNode, StringTable.GetString2(771164), false);
                this.UseProxyServer = ReadBoolSetting(nsmgr, rootNode, StringTable.GetString2(771208), false);
                this.EvaluationPerUser = ReadBoolSetting(nsmgr, rootNode, StringTable.GetString2(770784), true);
                this.ExpiryDateRequired = ReadBoolSetting(nsmgr, rootNode, StringTable.GetString2(770694), false);
                this.DefaultLicenseType = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(771380), StringTable.GetString2(771375));
                this.FloatingLicenseCheckInterval = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(771142), "");
                this.EnableHeartbeat = ReadBoolSetting(nsmgr, rootNode, StringTable.GetString2(770750), false);
                this.FloatingLicenseTimeout = ReadIntSetting(nsmgr, rootNode, StringTable.GetString2(771252), -1);
                this.LicenseMetricPropertyName = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(771268), "");
                this.LicenseMetricPropertyValue = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(771580), "");
                this.CheckLicenseOnline = ReadBoolSetting(nsmgr, rootNode, StringTable.GetString2(771177), false);
                this.AllowOfflineActivation = ReadBoolSetting(nsmgr, rootNode, StringTable.GetString2(771366), false);
                this.SkipServerTimeCheck = ReadBoolSetting(nsmgr, rootNode, StringTable.GetString2(770713), false);
                this.HelpUrl = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(771426), "");
                this.MaxDaysOffline = ReadIntSetting(nsmgr, rootNode, StringTable.GetString2(771517), -1);
                this.EnableAutoActivation = ReadBoolSetting(nsmgr, rootNode, StringTable.GetString2(771092), false);
                this.ServerCheckInterval = ReadIntSetting(nsmgr, rootNode, StringTable.GetString2(771106), -1);
                this.LicenseCheckFrequency = ReadIntSetting(nsmgr, rootNode, StringTable.GetString2(771557), -1);
                this.ValidateOnServer = ReadBoolSetting(nsmgr, rootNode, StringTable.GetString2(771485), false);
                this.TrialRequestUrl = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(771400), "");

                // The default name also goes through Enum.Parse. Any value it rejects, including a
                // bad default, ends as ExitApp.
                string offlinePeriodExceededAction = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(770601), StringTable.GetString2(770933));
                try
                {
                    this.OfflinePeriodExceededAction = (EOfflinePeriodExceededAction)Enum.Parse(typeof(EOfflinePeriodExceededAction), offlinePeriodExceededAction);
                }
                catch (Exception)
                {
                    this.OfflinePeriodExceededAction = EOfflinePeriodExceededAction.ExitApp;
                }

                // A binding name that cannot be parsed falls back to QlmUniqueSystemIdentifier1.
                string licenseBinding = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(770925), StringTable.GetString2(770911));
                try
                {
                    this.LicenseBinding = (ELicenseBinding)Enum.Parse(typeof(ELicenseBinding), licenseBinding);
                }
                catch (Exception)
                {
                    this.LicenseBinding = ELicenseBinding.QlmUniqueSystemIdentifier1;
                }

                // AES-256 is chosen unless the setting is present and parses as false.
                bool useAes256 = ReadBoolSetting(nsmgr, rootNode, StringTable.GetString2(770894), true);
                this.EncryptionAlgorithm = useAes256 ? QlmEncryptionAlgorigthm.QlmAes_256 : QlmEncryptionAlgorigthm.QlmAes_128;

                // The secureKey variable is reused here for an encrypted retry count. If the
                // decrypted text is not an integer, 24 is used. If the setting is missing or
                // empty, AutoActivationRetries is left unchanged.
                secureKey = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(770859), "");
                if (!string.IsNullOrEmpty(secureKey))
                {
                    secureKey = PelreBex.IsCrypt.Decrypt(secureKey, SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey()), encryptionEncoding);
                    int tmp = 24;
                    try { tmp = Convert.ToInt32(secureKey); }
                    catch { }

                    this.AutoActivationRetries = tmp;
                }

                // These three keys are stored as read, without decryption.
                this.UserSecureKey = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(770830), string.Empty);

                this.UserPublicKey = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(770274), string.Empty);

                this.ProtectionKey = ReadStringSetting(nsmgr, rootNode, StringTable.GetString2(770212), string.Empty);

                Utils.DebugLog(4, 400, StringTable.GetString2(773476), string.Format(StringTable.GetString2(770109)));
            }
            catch (Exception e)
            {
                Utils.DebugLog(1, 60, StringTable.GetString2(773476), Utils.GetExMessage(e));
            }
        }

        /// <summary>
        /// Check for existing of ASP.NET as the license web service (through URL parameter).
        /// </summary>
        /// <param name="webServiceUrl"></param>
        /// <returns>Always return true;</returns>
        protected bool IsAspNet(string webServiceUrl)
        {
            return true;
        }

        /// <summary>
        /// Ping the license host.
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <returns>True if the host replied successfully.</returns>
        bool TryPingServer(out string errorMessage)
        {
            // The method returns false on a non-success status or on any exception. Only an
            // exception fills errorMessage; a plain non-success reply leaves it empty.
            bool good = false;
            errorMessage = string.Empty;
            try
            {
                Ping pingsender = new Ping();
                string hostToPing = StringTable.GetString2(777816);
                // Sends a 32-byte zero-filled payload with default ping options.
                byte[] buffer = new byte[32];
                PingOptions options = new PingOptions();
                int timeout = this.PingTimeout;
                // A PingTimeout of -1 is replaced by 2000 milliseconds.
                if (timeout == -1) timeout = 2000;
                PingReply reply = pingsender.Send(hostToPing, timeout, buffer, options);
                if (reply.Status == IPStatus.Success)
                {
                    good = true;
                }
            }
            catch (Exception e)
            {
                errorMessage = Utils.GetExMessage(e);
                Utils.DebugLog(1, 95, StringTable.GetString2(777815), Utils.GetExMessage(e));
            }
            return good;
        }

        /// <summary>
        /// Without a hardware identifier, the private key is returned as is. Otherwise two
        /// case-insensitive regex patterns in the identifier are replaced by the private key and
        /// the proxy URL (null becomes empty), and the result is reduced to an MD5 hash.
        /// </summary>
        internal string GetWebServiceUrl2()
        {
            string s = this.UniqueHardwareId;
            if (string.IsNullOrEmpty(s))
            {
                s = this.PrivateKey;
            }
            else
            {
                s = Regex.Replace(s, StringTable.GetString2(777786), (this.PrivateKey == null ? string.Empty : this.PrivateKey), RegexOptions.IgnoreCase);
                s = Regex.Replace(s, StringTable.GetString2(777767), (this.ProxyUrl == null ? string.Empty : this.ProxyUrl), RegexOptions.IgnoreCase);
                s = QlmMisc.CalculateMd5Hash(s);
            }
            return s;
        }

        /// <summary>
        /// Works like GetWebServiceUrl2 but starts from the machine identifier. When that
        /// identifier is empty, a fixed string-table value is returned unhashed.
        /// </summary>
        internal string GetWebServiceUrlFallback()
        {
            string s = this.UniqueMachineId;
            if (string.IsNullOrEmpty(s))
            {
                s = StringTable.GetString2(777729);
            }
            else
            {
                s = Regex.Replace(s, StringTable.GetString2(778160), (this.PrivateKey == null ? string.Empty : this.PrivateKey), RegexOptions.IgnoreCase);
                s = Regex.Replace(s, StringTable.GetString2(778124), (this.ProxyUrl == null ? string.Empty : this.ProxyUrl), RegexOptions.IgnoreCase);
                s = QlmMisc.CalculateMd5Hash(s);
            }
            return s;
        }

        /// <summary>
        /// The suffix and a separator from the string table are placed between the directory and
        /// the file name of DataFileLocation, so the file name stays at the end.
        /// </summary>
        internal string BuildUrlWithSuffix(string suffix)
        {
            string location = this.DataFileLocation;
            string namePart = Path.GetFileName(location);

            return string.Concat(Path.GetDirectoryName(location), StringTable.GetString2(778119), suffix, namePart);
        }

        /// <summary>
        /// The property name is appended to a string-table prefix to form the XPath, which is
        /// resolved with the namespace manager. An empty element returns an empty string rather
        /// than the default. Only a missing node or an exception yields defaultValue.
        /// </summary>
        private string ReadStringSetting(XmlNamespaceManager nsmgr, XmlNode parentNode, string property, string defaultValue)
        {
            try
            {
                XmlNode node = parentNode.SelectSingleNode(string.Concat(StringTable.GetString2(778092), property), nsmgr);
                if (null != node)
                {
                    return node.InnerText;
                }
            }
            catch
            {
            }

            return defaultValue;
        }

        /// <summary>
        /// Convert.ToBoolean accepts only "true" or "false", ignoring case. Any other text throws,
        /// and the exception is swallowed so the default is returned.
        /// </summary>
        private bool ReadBoolSetting(XmlNamespaceManager nsmgr, XmlNode parentNode, string property, bool defaultVal)
        {
            try
            {
                XmlNode node = parentNode.SelectSingleNode(string.Concat(StringTable.GetString2(778067), property), nsmgr);
                if (null != node)
                {
                    return Convert.ToBoolean(node.InnerText);
                }
            }
            catch
            {
            }

            return defaultVal;
        }

        /// <summary>
        /// Text that is not an integer, or that overflows Int32, is caught and yields defaultVal.
        /// </summary>
        private int ReadIntSetting(XmlNamespaceManager nsmgr, XmlNode parentNode, string property, int defaultVal)
        {
            try
            {
                XmlNode node = parentNode.SelectSingleNode(string.Concat(StringTable.GetString2(778070), property), nsmgr);
                if (null != node)
                {
                    return Convert.ToInt32(node.InnerText);
                }
            }
            catch
            {
            }

            return defaultVal;
        }

        /// <summary>
        /// Retrieve floating license location.
        /// </summary>
        /// <param name="webServiceUrl">LWS address which floating profile is serving licensing.</param>
        /// <param name="activationKey">Activation Key of the floating profile sharing.</param>
        /// <param name="location">Output. Floating License location.</param>
        /// <param name="message">Output. Result of the invocation.</param>
        /// <returns>False if unable to retrieve floating license location.</returns>
        public bool GetFloatingLicenseLocation(string webServiceUrl, string activationKey, out string location, out string message)
        {
            string response;
            bool Success = false;
            string sRequest = string.Empty;

            message = string.Empty;
            location = string.Empty;

            // The nag dialog and online refresh run before the key is validated or the request is
            // sent.
            this.DisplayNagDialog();
            this.RefreshOnlineLicense(webServiceUrl);

            response = string.Empty;
            try
            {
                // A string-table substring is removed from the key and surrounding whitespace is
                // trimmed before encryption, so differently formatted keys produce the same
                // request.
                activationKey = activationKey.Replace(StringTable.GetString2(778063), "");
                activationKey = activationKey.Trim();

                sRequest = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, this.encryptionEncoding);

                if (this.UseNetCoreServer(webServiceUrl))
                {
                    // On the .NET Core path the call can fill location directly. On success it is
                    // replaced below by the parsed value.
                    response = QlmLicenseWebServiceExtensions.GetFloatingLicenseLocation(this, this.GetWebServiceUrl(webServiceUrl), sRequest, ref location);
                }
                else
                {
                    QlmWebService.QlmService proxy = CreateServiceClient(webServiceUrl, GUID, this.enableSoapExtension);
                    // The SOAP proxy call is awaited synchronously by reading .Result on the async
                    // task.
                    response = proxy.GetFloatingLicenseLocationAsync(QlmWebServiceUtils.soapExtension, sRequest).Result.result;
                }
            }
            catch (WebException e)
            {
                // Only WebException is turned into an error response here; that response is then
                // parsed like any other.
                response = ConstructErrorResponse(Resources.Web_Service_Error, e, webServiceUrl);
            }

            ILicenseInfo details = new LicenseInfo();

            try
            {
                // A location is returned only when ParseResults accepts the response. Exceptions
                // while parsing are caught and reported through message.
                if (this.ParseResults(response, ref details, ref message))
                {
                    location = details.FloatingLicenseLocation;
                    Success = true;
                }
            }
            catch (Exception ex)
            {
                message = Utils.GetExMessage(ex);
            }
            return Success;
        }

        /// <summary>
        /// Set the floating license location of a floating license profile.
        /// </summary>
        /// <param name="webServiceUrl">LWS address which floating profile is serving licensing.</param>
        /// <param name="activationKey">Activation Key of the floating profile sharing.</param>
        /// <param name="location">New floating license location.</param>
        /// <param name="response">Response message of the server.</param>
        /// <returns>False if the response is invalid.</returns>
        public bool SetFloatingLicenseLocation(string webServiceUrl, string activationKey, string location, out string response)
        {
            response = string.Empty;
            this.DisplayNagDialog();
            this.RefreshOnlineLicense(webServiceUrl);

            try
            {
                // Unlike the key, the new location is sent without encryption.
                activationKey = activationKey.Replace(StringTable.GetString2(777429), "");
                activationKey = activationKey.Trim();

                string sRequest = string.Empty;
                sRequest = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, this.encryptionEncoding);

                if (this.UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.SetFloatingLicenseLocation(this, this.GetWebServiceUrl(webServiceUrl), sRequest, location);
                }
                else
                {
                    QlmWebService.QlmService proxy = CreateServiceClient(webServiceUrl, GUID, this.enableSoapExtension);
                    response = proxy.SetFloatingLicenseLocationAsync(QlmWebServiceUtils.soapExtension, sRequest, location).Result.result;
                }
            }
            catch (WebException e)
            {
                response = ConstructErrorResponse(Resources.Web_Service_Error, e, webServiceUrl);
            }

            ILicenseInfo details = new LicenseInfo();

            string message = string.Empty;
            // The parse message is discarded, so callers see only the raw server response and the
            // boolean result.
            return this.ParseResults(response, ref details, ref message);
        }

        /// <summary>
        /// Get Server Property.
        /// </summary>
        /// <param name="webServiceUrl"></param>
        /// <param name="property"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        public string GetServerProperty(string webServiceUrl, string property, out string response)
        {
            // Delegates to the category overload with an empty category.
            return GetServerProperty(webServiceUrl, string.Empty, property, out response);
        }

        /// <summary>
        /// Get Server Property.
        /// </summary>
        /// <param name="webServiceUrl"></param>
        /// <param name="category"></param>
        /// <param name="property"></param>
        /// <param name="response"></param>
        /// <returns></returns>
        public string GetServerProperty(string webServiceUrl, string category, string property, out string response)
        {
            string Value = string.Empty;
            response = string.Empty;

            this.DisplayNagDialog();
            this.RefreshOnlineLicense(webServiceUrl);

            try
            {
                string sRequest = string.Empty;

                // Only the property name is encrypted; the category is sent as given.
                sRequest = wsUtils.EncryptData(property, wsUtils.CommunicationEncryptionKey, this.encryptionEncoding);

                if (this.UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.GetServerPropertyEx(this, this.GetWebServiceUrl(webServiceUrl), sRequest, category, ref Value);
                }
                else
                {
                    QlmWebService.QlmService proxy = CreateServiceClient(webServiceUrl, GUID, this.enableSoapExtension);
                    QlmAspService.GetServerPropertyExRequest request = new QlmAspService.GetServerPropertyExRequest(QlmWebServiceUtils.soapExtension, sRequest, category);
                    QlmAspService.GetServerPropertyExResponse result = proxy.GetServerPropertyExAsync(request).Result;
                    response = result.result;
                    // The SOAP response carries the status text and the property value in separate
                    // fields.
                    Value = result.value;
                }
            }
            catch (Exception e)
            {
                // Any exception is caught and turned into an error response, so the method returns
                // an empty value instead of throwing.
                response = ConstructErrorResponse(Resources.Web_Service_Error, e, webServiceUrl);
            }

            return Value;
        }
    }
}
