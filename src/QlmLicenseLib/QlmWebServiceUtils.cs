/*
 * Configures how a licensing client reaches its web service. It prepares either a WCF service
 * object or a plain URL plus headers, proxy and credentials for the .NET Core path. Settings held
 * on the instance (proxy, timeout, credentials, culture, redirect flags) flow through the same
 * three steps on both paths: proxy setup, a probe request that can follow a server-side redirect,
 * and an optional disaster-recovery redirector. A static cache of probe results and a static SOAP
 * header object are shared by all instances and threads. The class also wraps and unwraps
 * encrypted call arguments, hashes log-in values and parses XML replies.
 */
using QlmLicenseLib;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Threading;
using QlmAspService;
namespace QlmLicenseLib
{
	/// <summary>
	/// Serializable covers only instance fields, so the static redirect cache and the shared SOAP
	/// header are not part of a serialized copy.
	/// </summary>
	[Serializable]
	public class QlmWebServiceUtils
	{
		private string proxyUser;
		private string proxyPwd;
		private string proxyDomain;
		private string proxyHost;
		/// <summary>
		/// Used with ProxyHost when a host is set; ReadProxySettings replaces it when the stored
		/// settings carry a port.
		/// </summary>
		private int proxyPort = 80;
		private bool useProxy;
		private bool useProxyHost;
		private const string THIS_MODULE = "QlmWebServiceUtils";
		private WebServiceCredentials webServiceCredentials;
		/// <summary>
		/// Public field read by both InitializeCommunication methods to decide whether to send the
		/// redirect probe.
		/// </summary>
		public bool enableRedirectUrl = true;
		private bool enableDRSite;
		private string redirectorUrl;
		/// <summary>
		/// When non-empty, InitializeCommunicationNetCore uses this address as-is and skips the
		/// probe.
		/// </summary>
		private string redirectUrl = string.Empty;
		private bool enableLicenseServerRedirectCaching = true;
		private URLRedirector drRedirector = new URLRedirector();
		/// <summary>
		/// Maps a probe key to the address the server redirected to, or to an empty string meaning
		/// the server did not redirect, so later calls can skip the network round trip.
		/// </summary>
		private static readonly ConcurrentDictionary<string, string> cacheRedirectUrls = new ConcurrentDictionary<string, string>();
		/// <summary>
		/// In milliseconds; -1 means the binding and service defaults are left alone.
		/// </summary>
		private int timeout = -1;
		private bool enableClientLanguageDetection = true;
		private string cultureName = string.Empty;
		private bool encryptArgs = true;
		private int communicationProtocolType;
		/// <summary>
		/// Starts as the same string-table entry that DefaultKey returns.
		/// </summary>
		private string communicationEncryptionKey = StringTable.GetString2(739671);
		private string adminEncryptionKey = "";
		private string floatingDbPassword = "";
		private string clientIpAddress = string.Empty;
		/// <summary>
		/// Chooses the argument format in both EncryptData and TryDecryptData, so both sides of a
		/// call must agree on it.
		/// </summary>
		private bool useNewEncryption;
		/// <summary>
		/// Static and created on first use, so every instance that calls InitializeCommunication
		/// overwrites the same header's user, password and culture.
		/// </summary>
		public static QlmSoapHeader soapExtension = null;
		public QlmWebServiceUtils()
		{
			try
			{
			}
			catch
			{
			}
		}
		/// <summary>
		/// Wraps an argument for sending. With new encryption it encrypts under the given key. With
		/// old encryption the plaintext carries the secure key and the given key as leading fields,
		/// and the whole string is encrypted under the secure key. With EncryptArgs off the data is
		/// returned unchanged.
		/// </summary>
		internal string EncryptData(string data, string encryptionKey, Encoding encoding)
		{
			DateTime dateTime = DateTime.Now;
			if (encryptArgs && useNewEncryption)
			{
				// The tick count is appended so the plaintext differs on each call even for the
				// same data; TryDecryptData drops it again.
				return PelreBex.IsCrypt.Encrypt(string.Concat(data, StringTable.GetString2(739630), dateTime.Ticks.ToString()), encryptionKey);
			}
			if (encryptArgs)
			{
				// Field order must match what TryDecryptData checks: secure key, then the caller's
				// key, then the data, then the ticks.
				string[] array = new string[7] { SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey()), StringTable.GetString2(739630), encryptionKey, StringTable.GetString2(739630), data, StringTable.GetString2(739630), dateTime.Ticks.ToString() };
				return PelreBex.IsCrypt.Encrypt(string.Concat(array), SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey()), encoding);
			}
			return data;
		}
		/// <summary>
		/// Reverses EncryptData. Returns true with the plaintext, or false with errorMsg set. In
		/// the old format the data is appended to whatever decryptedData already holds, so callers
		/// pass it empty.
		/// </summary>
		internal bool TryDecryptData(string encData, string encryptionKey, Encoding encoding, ref string decryptedData, ref string errorMsg)
		{
			bool flag = false;
			try
			{
				// Empty or null input counts as success with empty output and needs no key.
				if (string.IsNullOrEmpty(encData))
				{
					decryptedData = string.Empty;
					return true;
				}
				if (useNewEncryption)
				{
					// Keeps only the part before the first '!', which removes the trailing tick
					// count when the data holds no '!'.
					string[] array = PelreBex.IsCrypt.Decrypt(encData, encryptionKey).Split(new[] { '!' }, StringSplitOptions.None);
					decryptedData = array[0];
					flag = true;
				}
				else
				{
					// Old format: the first field must equal the secure key, or the reply is
					// rejected below with the raw input in the message.
					string[] array2 = PelreBex.IsCrypt.Decrypt(encData, SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey()), encoding).Split(new[] { '!' }, StringSplitOptions.None);
					if (array2[0] == SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey()))
					{
						// A second field that differs from the expected key means the reply was
						// wrapped for another key.
						if (array2[1] != encryptionKey)
						{
							errorMsg = Res.GetString("HttpResponsePhrase");
							return false;
						}
						// Rejoins every field between the key and the trailing ticks. For example,
						// fields [key, enc, a, b, ticks] give num 4, so i runs over 2 and 3 and
						// the result is "a", separator, "b".
						int num = array2.Length - 1;
						for (int i = 2; i < num; i++)
						{
							decryptedData = string.Concat(decryptedData, array2[i]);
							if (i < num - 1)
							{
								decryptedData = string.Concat(decryptedData, StringTable.GetString2(739621));
							}
						}
						flag = true;
					}
					else
					{
						errorMsg = string.Format(StringTable.GetString2(739598), encData);
					}
				}
			}
			catch (Exception ex)
			{
				// A failure to decrypt or parse, such as a too-short split, lands here, and the
				// method returns false.
				errorMsg = string.Format(StringTable.GetString2(739601), Utils.GetExMessage(ex));
			}
			return flag;
		}
		public string CommunicationEncryptionKey
		{
			get
			{
				return communicationEncryptionKey;
			}
			set
			{
				communicationEncryptionKey = value;
			}
		}
		public string AdminEncryptionKey
		{
			get
			{
				return adminEncryptionKey;
			}
			set
			{
				adminEncryptionKey = value;
			}
		}
		public string FloatingDbPassword
		{
			get
			{
				return floatingDbPassword;
			}
			set
			{
				floatingDbPassword = value;
			}
		}
		public string ProxyUser
		{
			get
			{
				return proxyUser;
			}
			set
			{
				proxyUser = value;
			}
		}
		public string ProxyPassword
		{
			get
			{
				return proxyPwd;
			}
			set
			{
				proxyPwd = value;
			}
		}
		public string ProxyDomain
		{
			get
			{
				return proxyDomain;
			}
			set
			{
				proxyDomain = value;
			}
		}
		public string ProxyHost
		{
			get
			{
				return proxyHost;
			}
			set
			{
				proxyHost = value;
			}
		}
		public int ProxyPort
		{
			get
			{
				return proxyPort;
			}
			set
			{
				proxyPort = value;
			}
		}
		public bool UseProxy
		{
			get
			{
				return useProxy;
			}
			set
			{
				useProxy = value;
			}
		}
		public bool UseProxyHost
		{
			get
			{
				return useProxyHost;
			}
			set
			{
				useProxyHost = value;
			}
		}

		/// <summary>
		/// NetCore callers read this through GetTimeoutNetCore, which treats any value of zero or
		/// below as unset.
		/// </summary>
		public int Timeout
		{
			get
			{
				return timeout;
			}
			set
			{
				timeout = value;
			}
		}
		public bool EnableClientLanguageDetection
		{
			get
			{
				return enableClientLanguageDetection;
			}
			set
			{
				enableClientLanguageDetection = value;
			}
		}
		public string CultureName
		{
			get
			{
				return cultureName;
			}
			set
			{
				cultureName = value;
			}
		}
		public string ClientIpAddress
		{
			get
			{
				return clientIpAddress;
			}
			set
			{
				clientIpAddress = value;
			}
		}
		public WebServiceCredentials WSCredentials
		{
			get
			{
				return webServiceCredentials;
			}
			set
			{
				webServiceCredentials = value;
			}
		}
		public bool EnableDRSite
		{
			get
			{
				return enableDRSite;
			}
			set
			{
				enableDRSite = value;
			}
		}
		public string RedirectorUrl
		{
			get
			{
				return redirectorUrl;
			}
			set
			{
				redirectorUrl = value;
			}
		}
		public bool EnableLicenseServerRedirectCaching
		{
			get
			{
				return enableLicenseServerRedirectCaching;
			}
			set
			{
				enableLicenseServerRedirectCaching = value;
			}
		}
		public bool EncryptArgs
		{
			get
			{
				return encryptArgs;
			}
			set
			{
				encryptArgs = value;
			}
		}
		public int CommunicationProtocolType
		{
			get
			{
				return communicationProtocolType;
			}
			set
			{
				communicationProtocolType = value;
			}
		}
		/// <summary>
		/// Same as the overload below with the SOAP header step turned on.
		/// </summary>
		public void InitializeCommunication(QlmWebService.QlmService svc, string guid)
		{
			InitializeCommunication(svc, guid, enableSoapExtension: true);
		}
		/// <summary>
		/// Applies the settings to a WCF service object in a fixed order: proxy, Windows
		/// authentication, redirect probe, DR redirector, timeout, then the SOAP header. The DR
		/// step runs after the probe, so its address wins when both return one.
		/// </summary>
		public void InitializeCommunication(QlmWebService.QlmService svc, string guid, bool enableSoapExtension)
		{
			BasicHttpBinding basicHttpBinding = null;
			IWebProxy webProxy = null;
			if (UseProxy)
			{
				QlmLicense.LogEvent(4, 5, StringTable.GetString2(739056), string.Format(StringTable.GetString2(739043)));
				// Proxy setup applies only when the endpoint uses BasicHttpBinding; otherwise
				// webProxy stays null and the probe below falls back to the system proxy.
				basicHttpBinding = svc.Endpoint.Binding as BasicHttpBinding;
				if (basicHttpBinding != null)
				{
					basicHttpBinding.BypassProxyOnLocal = false;
					// With no host, the system's default proxy is used. The empty WebProxy only
					// exists to carry credentials into the probe request.
					if (string.IsNullOrEmpty(ProxyHost))
					{
						webProxy = new WebProxy();
						basicHttpBinding.UseDefaultWebProxy = true;
						QlmLicense.LogEvent(4, 10, StringTable.GetString2(739056), string.Format(StringTable.GetString2(739002)));
					}
					else
					{
						UriBuilder uriBuilder = new UriBuilder(ProxyHost);
						uriBuilder.Port = ProxyPort;
						basicHttpBinding.ProxyAddress = uriBuilder.Uri;
						basicHttpBinding.UseDefaultWebProxy = false;
						webProxy = new WebProxy(ProxyHost, ProxyPort);
						QlmLicense.LogEvent(4, 15, StringTable.GetString2(739056), string.Format(StringTable.GetString2(738970), ProxyHost, ProxyPort));
					}
					// Proxy credentials need transport security with Basic proxy authentication;
					// the same user, password and domain also go on the WebProxy used by the
					// probe.
					if (ProxyUser != null && ProxyUser.Length > 0)
					{
						basicHttpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
						basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
						basicHttpBinding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
						svc.ClientCredentials.UserName.UserName = string.Format(StringTable.GetString2(738940), ProxyDomain, ProxyUser);
						svc.ClientCredentials.UserName.Password = ProxyPassword;
						QlmLicense.LogEvent(4, 20, StringTable.GetString2(739056), string.Format(StringTable.GetString2(738919), ProxyUser, ProxyDomain));
						NetworkCredential networkCredential = new NetworkCredential(ProxyUser, ProxyPassword, ProxyDomain);
						webProxy.Credentials = networkCredential;
					}
					else
					{
						QlmLicense.LogEvent(4, 25, StringTable.GetString2(739056), string.Format(StringTable.GetString2(738864)));
					}
				}
			}
			// Windows authentication switches the binding to TransportCredentialOnly and sends the
			// configured domain and user.
			if (webServiceCredentials != null && webServiceCredentials.Authentication == EWebAuthentication.EWindows)
			{
				QlmLicense.LogEvent(4, 30, StringTable.GetString2(739056), string.Format(StringTable.GetString2(738847)));
				basicHttpBinding = svc.Endpoint.Binding as BasicHttpBinding;
				basicHttpBinding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
				basicHttpBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Windows;
				svc.ClientCredentials.UserName.UserName = string.Format(StringTable.GetString2(738940), webServiceCredentials.Domain, webServiceCredentials.UserName);
				svc.ClientCredentials.UserName.Password = webServiceCredentials.Password;
			}
			// On success the endpoint address is replaced. On failure it is left as it was and
			// only a log entry is written.
			if (enableRedirectUrl)
			{
				QlmLicense.LogEvent(4, 35, StringTable.GetString2(739056), string.Format(StringTable.GetString2(739313)));
				string redirectedUrl = string.Empty;
				if (RedirectUrl(svc.Endpoint.Address.ToString(), webProxy, EnableLicenseServerRedirectCaching, ref redirectedUrl, out var errorMessage))
				{
					QlmLicense.LogEvent(4, 40, StringTable.GetString2(739056), string.Format(StringTable.GetString2(739302), redirectedUrl));
					svc.Endpoint.Address = new EndpointAddress(redirectedUrl);
				}
				else
				{
					QlmLicense.LogEvent(2, 50, StringTable.GetString2(739056), string.Format(StringTable.GetString2(739260), redirectedUrl, errorMessage));
				}
			}
			// Runs on svc.Url after the probe, and replaces the endpoint only when the redirector
			// returns a non-empty address.
			if (EnableDRSite)
			{
				string text = drRedirector.RedirectUrlForWebServices(redirectorUrl, svc.Url, isAspService: false, EnableLicenseServerRedirectCaching);
				if (!string.IsNullOrEmpty(text))
				{
					QlmLicense.LogEvent(4, 41, StringTable.GetString2(739056), string.Format(StringTable.GetString2(739214), text));
					svc.Endpoint.Address = new EndpointAddress(text);
				}
			}
			// Applies the timeout to the binding only when it is not -1.
			SetTimeout(svc, Timeout);
			if (enableSoapExtension)
			{
				try
				{
					// With forms authentication the header carries user and password, and its
					// culture keeps whatever an earlier call set. Otherwise the credentials are
					// blanked and the culture is refreshed.
					if (webServiceCredentials != null && webServiceCredentials.Authentication == EWebAuthentication.EForms)
					{
						if (soapExtension == null)
						{
							soapExtension = new QlmSoapHeader();
						}
						soapExtension.User = webServiceCredentials.UserName;
						soapExtension.Password = webServiceCredentials.Password;
					}
					else
					{
						if (soapExtension == null)
						{
							soapExtension = new QlmSoapHeader();
						}
						soapExtension.User = string.Empty;
						soapExtension.Password = string.Empty;
						// An empty CultureName falls back to the calling thread's culture at the
						// time of this call.
						if (string.IsNullOrEmpty(CultureName))
						{
							soapExtension.CultureName = Thread.CurrentThread.CurrentCulture.Name;
						}
						else
						{
							soapExtension.CultureName = CultureName;
						}
					}
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Converts the millisecond value into one TimeSpan used for both open and send; 30000
		/// gives 30 seconds on each.
		/// </summary>
		private void SetTimeout(QlmAspService.QlmServiceSoapClient svc, int timeout)
		{
			if (timeout != -1)
			{
				BasicHttpBinding basicHttpBinding = svc.Endpoint.Binding as BasicHttpBinding;
				TimeSpan timeSpan = new TimeSpan(0, 0, 0, 0, timeout);
				basicHttpBinding.OpenTimeout = timeSpan;
				basicHttpBinding.SendTimeout = timeSpan;
			}
		}
		/// <summary>
		/// Probes the service address and reports whether the server redirected it. Returns true
		/// with redirectUrl set only when the final response address differs from the probe
		/// address. Failures return false with errorMessage set and are cached only when a response
		/// arrives.
		/// </summary>
		public static bool RedirectUrl(string url, IWebProxy webProxy, bool useCaching, ref string redirectUrl, out string errorMessage)
		{
			errorMessage = string.Empty;
			HttpWebResponse httpWebResponse = null;
			try
			{
				// The same suffix is appended in both branches, so the probe address is always url
				// plus that suffix, and its trimmed form is the cache key.
				if (url.Trim().EndsWith(StringTable.GetString2(739107)))
				{
					url = string.Concat(url, StringTable.GetString2(739097));
				}
				else
				{
					url = string.Concat(url, StringTable.GetString2(739097));
				}
				// An empty cached value makes this return false without a request. On a cache miss
				// TryGetValue sets redirectUrl to null, so a false return can leave it null rather
				// than its incoming value.
				if (useCaching && cacheRedirectUrls.TryGetValue(url.Trim(), out redirectUrl))
				{
					return !string.IsNullOrEmpty(redirectUrl);
				}
				// Without an explicit proxy the system proxy is used, so the probe goes out the
				// same way as ordinary traffic.
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
				if (webProxy == null)
				{
					httpWebRequest.Proxy = WebRequest.GetSystemWebProxy();
				}
				else
				{
					httpWebRequest.Proxy = webProxy;
				}
				// HttpWebRequest follows ordinary redirects by itself, and GetResponse also
				// follows a 308, so ResponseUri is the final address.
				httpWebResponse = GetResponse(httpWebRequest);
				if (httpWebResponse != null)
				{
					if (string.Compare(httpWebResponse.ResponseUri.AbsoluteUri, url, ignoreCase: true) != 0)
					{
						string text = string.Empty;
						// The last path segment of the probe address is cut from the final address
						// unless it contains a marker string, in which case nothing is cut.
						// Replace removes every occurrence of that segment, not only the last.
						int num = url.LastIndexOf('/');
						if (num != -1)
						{
							text = url.Substring(num);
							if (text.Contains(StringTable.GetString2(739091)))
							{
								text = string.Empty;
							}
						}
						redirectUrl = httpWebResponse.ResponseUri.AbsoluteUri.Replace(text, "");
						if (useCaching)
						{
							cacheRedirectUrls[url.Trim()] = redirectUrl;
						}
						return true;
					}
					// A reply without a redirect is cached as empty so later calls return false at
					// once.
					if (useCaching)
					{
						cacheRedirectUrls[url.Trim()] = string.Empty;
					}
				}
			}
			catch (WebException ex)
			{
				errorMessage = Utils.GetExMessage(ex);
			}
			catch (Exception ex2)
			{
				errorMessage = Utils.GetExMessage(ex2);
			}
			finally
			{
				if (httpWebResponse != null)
				{
					httpWebResponse.Close();
				}
			}
			return false;
		}
		/// <summary>
		/// Sends the request and returns its response. A 308 reply is followed once, to the address
		/// in a header named by the string table. That second request does not reuse the first
		/// request's proxy, and its own errors propagate.
		/// </summary>
		private static HttpWebResponse GetResponse(HttpWebRequest webReq)
		{
			HttpWebResponse httpWebResponse = null;
			try
			{
				httpWebResponse = (HttpWebResponse)webReq.GetResponse();
			}
			catch (WebException ex)
			{
				// A WebException without a response, such as a DNS or connection failure, is
				// rethrown to the caller.
				HttpWebResponse httpWebResponse2 = (HttpWebResponse)ex.Response;
				if (httpWebResponse2 == null)
				{
					throw;
				}
				if (httpWebResponse2.StatusCode == (HttpStatusCode)308)
				{
					httpWebResponse = (HttpWebResponse)((HttpWebRequest)WebRequest.Create(httpWebResponse2.Headers.Get(StringTable.GetString2(738559)))).GetResponse();
				}
				else
				{
					throw;
				}
			}
			return httpWebResponse;
		}
		/// <summary>
		/// Same -1 rule as the binding overload, but sets the service object's Timeout in
		/// milliseconds.
		/// </summary>
		private void SetTimeout(QlmWebService.QlmService a)
		{
			if (timeout != -1)
			{
				a.Timeout = timeout;
			}
		}
		/// <summary>
		/// Loads proxy settings stored for guid in the license registry. These overwrite the proxy
		/// properties only when a value is found and decrypts. An empty guid, a missing value or
		/// any failure leaves the current settings as they are.
		/// </summary>
		public void ReadProxySettings(string guid)
		{
			if (string.IsNullOrEmpty(guid))
			{
				return;
			}
			try
			{
				// The stored value is an encrypted, ';'-separated list, decrypted below with the
				// secure key as UTF-8.
				string text = LicenseRegistry.GetLicenseKey(string.Concat(guid, StringTable.GetString2(738513)), string.Empty);
				if (text.Length > 0)
				{
					text = PelreBex.IsCrypt.Decrypt(text, SecureKeyStore.ConvertToString(SecureKeyStore.GetSecureKey()), Encoding.UTF8);
					char[] separator = new char[1] { ';' };
					string[] array = text.Split(separator, StringSplitOptions.None);
					// Four fields give use-proxy, user, domain and password. For example
					// "True;u;d;p;host;8080" also sets host "host" and port 8080.
					if (array.Length >= 4)
					{
						useProxy = Convert.ToBoolean(array[0]);
						proxyUser = array[1];
						proxyDomain = array[2];
						proxyPwd = array[3];
						// Host and port are read only when there are exactly six fields, so five
						// or seven fields leave them unchanged.
						if (array.Length == 6)
						{
							try
							{
								// UseProxyHost and the host are set before the port is parsed, so
								// a bad port keeps the earlier port with the new host.
								useProxyHost = true;
								proxyHost = array[4];
								proxyPort = Convert.ToInt32(array[5].Trim(), 10);
							}
							catch
							{
							}
						}
					}
				}
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Sets the process-wide ServicePointManager protocol, which affects every later connection
		/// in the process. The argument is a bitmask of SecurityProtocolType values: Tls 192, Tls11
		/// 768, Tls12 3072, Tls13 12288. The first matching flag replaces the current setting and
		/// later ones are ORed in. A value that matches none leaves the setting unchanged.
		/// </summary>
		public void ConfigureCommunicationProtocol(int communicationProtocolType)
		{
			bool flag = false;
			// Zero hands protocol choice back to the operating system.
			if (communicationProtocolType == 0)
			{
				ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
				return;
			}
			// Traced for 3264 (192|3072): Tls matches and is assigned, Tls11 gives 3264&768 = 0
			// and is skipped, Tls12 is ORed in, and Tls13 gives 0, so the result is Tls|Tls12.
			if (HasFlag(communicationProtocolType, 192))
			{
				if (flag)
				{
					ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls;
				}
				else
				{
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls;
				}
				QlmLicense.LogEvent(4, 632, StringTable.GetString2(738509), string.Format(StringTable.GetString2(738480), ServicePointManager.SecurityProtocol));
				flag = true;
			}
			if (HasFlag(communicationProtocolType, 768))
			{
				if (flag)
				{
					ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11;
				}
				else
				{
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11;
				}
				flag = true;
			}
			if (HasFlag(communicationProtocolType, 3072))
			{
				if (flag)
				{
					ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
				}
				else
				{
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
				}
				flag = true;
			}
			if (HasFlag(communicationProtocolType, 12288))
			{
				if (flag)
				{
					ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls13;
				}
				else
				{
					ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls13;
				}
				flag = true;
			}
		}
		/// <summary>
		/// True when the bits of either value lie wholly inside the other. For example,
		/// HasFlag(3264, 3072) is true and HasFlag(3072, 192) is false, but HasFlag(64, 192) is
		/// also true, since 64&amp;192 is 64.
		/// </summary>
		internal static bool HasFlag(int nVal1, int nVal2)
		{
			if ((nVal1 & nVal2) == nVal1 || (nVal1 & nVal2) == nVal2)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Same as the overload below with the header and culture step turned on.
		/// </summary>
		public string InitializeCommunicationNetCore(string webServiceUrl, string guid)
		{
			return InitializeCommunicationNetCore(webServiceUrl, guid, enableHttpHeaders: true);
		}
		/// <summary>
		/// Returns the address a .NET Core client should call. It reloads proxy settings from the
		/// registry, then applies the redirect probe or the fixed redirectUrl, then the DR
		/// redirector. Proxy, headers and credentials are fetched separately through the GetNetCore
		/// methods.
		/// </summary>
		public string InitializeCommunicationNetCore(string webServiceUrl, string guid, bool enableHttpHeaders)
		{
			string result = webServiceUrl;
			IWebProxy iWebProxy = null;
			QlmLicense.LogEvent(4, 55, StringTable.GetString2(738428), string.Format(StringTable.GetString2(738415), webServiceUrl));
			// Registry values override proxy properties set earlier on the instance whenever a
			// stored value exists for guid.
			ReadProxySettings(guid);
			// The proxy built here only serves the probe; GetNetCoreProxy builds its own from the
			// same fields.
			if (UseProxy || UseProxyHost)
			{
				QlmLicense.LogEvent(4, 56, StringTable.GetString2(738428), string.Format(StringTable.GetString2(738323)));
				if (!string.IsNullOrEmpty(proxyHost) && UseProxyHost)
				{
					iWebProxy = new WebProxy(proxyHost, proxyPort);
					QlmLicense.LogEvent(4, 57, StringTable.GetString2(738428), string.Format(StringTable.GetString2(738799), proxyHost, proxyPort));
				}
				else
				{
					iWebProxy = new WebProxy();
					QlmLicense.LogEvent(4, 58, StringTable.GetString2(738428), string.Format(StringTable.GetString2(738753)));
				}
				// Credentials need UseProxy, not just UseProxyHost, and a non-empty user.
				if (UseProxy && !string.IsNullOrEmpty(proxyUser))
				{
					NetworkCredential credentials = new NetworkCredential(proxyUser, proxyPwd, proxyDomain);
					iWebProxy.Credentials = credentials;
					QlmLicense.LogEvent(4, 59, StringTable.GetString2(738428), string.Format(StringTable.GetString2(738733), proxyUser, proxyDomain));
				}
			}
			if (enableRedirectUrl)
			{
				QlmLicense.LogEvent(4, 60, StringTable.GetString2(738428), string.Format(StringTable.GetString2(738682)));
				// A probe failure keeps the original URL; errorMessage stays empty on success, so
				// only failures are logged.
				if (string.IsNullOrEmpty(redirectUrl))
				{
					string redirectedUrl = string.Empty;
					if (RedirectUrlNetCore(webServiceUrl, iWebProxy, EnableLicenseServerRedirectCaching, ref redirectedUrl, out var errorMessage))
					{
						result = redirectedUrl;
						QlmLicense.LogEvent(4, 61, StringTable.GetString2(738428), string.Format(StringTable.GetString2(738651), redirectedUrl));
					}
					if (!string.IsNullOrEmpty(errorMessage))
					{
						QlmLicense.LogEvent(2, 62, StringTable.GetString2(738428), string.Concat(StringTable.GetString2(738609), errorMessage));
					}
				}
				else
				{
					result = redirectUrl;
					QlmLicense.LogEvent(4, 63, StringTable.GetString2(738428), string.Format(StringTable.GetString2(738584), redirectUrl));
				}
			}
			// Works on the possibly redirected URL, so the DR redirector has the last say.
			if (EnableDRSite)
			{
				string text = drRedirector.RedirectUrlForWebServices(redirectorUrl, result, isAspService: false, EnableLicenseServerRedirectCaching);
				if (!string.IsNullOrEmpty(text))
				{
					result = text;
					QlmLicense.LogEvent(4, 64, StringTable.GetString2(738428), string.Format(StringTable.GetString2(738567), text));
				}
			}
			if (enableHttpHeaders)
			{
				try
				{
					if (webServiceCredentials != null && webServiceCredentials.Authentication == EWebAuthentication.EForms)
					{
						QlmLicense.LogEvent(4, 67, StringTable.GetString2(738428), string.Format(StringTable.GetString2(738004), webServiceCredentials.UserName));
					}
					else
					{
						// A culture filled in here stays in CultureName, so later calls keep it
						// even if the thread culture changes.
						if (enableClientLanguageDetection && string.IsNullOrEmpty(CultureName))
						{
							CultureName = Thread.CurrentThread.CurrentCulture.Name;
						}
						QlmLicense.LogEvent(4, 68, StringTable.GetString2(738428), string.Format(StringTable.GetString2(737967), CultureName));
					}
				}
				catch
				{
				}
			}
			// Covers forms authentication and enableHttpHeaders set to false, which skip the
			// fill-in above.
			if (enableClientLanguageDetection && string.IsNullOrEmpty(CultureName))
			{
				CultureName = Thread.CurrentThread.CurrentCulture.Name;
				QlmLicense.LogEvent(4, 65, StringTable.GetString2(738428), string.Format(StringTable.GetString2(737913), CultureName));
			}
			QlmLicense.LogEvent(4, 66, StringTable.GetString2(738428), string.Format(StringTable.GetString2(737890), result));
			return result;
		}
		/// <summary>
		/// Builds the headers a .NET Core caller attaches to each request: culture, forms
		/// credentials, and the local UTC offset.
		/// </summary>
		public Dictionary<string, string> GetNetCoreHttpHeaders()
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			// An explicit culture wins; otherwise the current thread's culture is sent only while
			// detection is enabled.
			if (!string.IsNullOrEmpty(CultureName))
			{
				dictionary.Add(StringTable.GetString2(738283), CultureName);
			}
			else if (enableClientLanguageDetection)
			{
				dictionary.Add(StringTable.GetString2(738283), Thread.CurrentThread.CurrentCulture.Name);
			}
			if (webServiceCredentials != null && webServiceCredentials.Authentication == EWebAuthentication.EForms)
			{
				if (!string.IsNullOrEmpty(webServiceCredentials.UserName))
				{
					dictionary.Add(StringTable.GetString2(738265), webServiceCredentials.UserName);
				}
				if (!string.IsNullOrEmpty(webServiceCredentials.Password))
				{
					dictionary.Add(StringTable.GetString2(738260), webServiceCredentials.Password);
				}
			}
			// The offset is sent in seconds and left out at UTC. For example, UTC+05:30 sends
			// 19800 and UTC-05:00 sends -18000.
			DateTimeOffset timeNow = DateTimeOffset.Now;
			TimeSpan timeSpan = timeNow.Offset;
			double seconds = timeSpan.TotalSeconds;
			if (seconds != 0.0)
			{
				dictionary.Add(StringTable.GetString2(738243), seconds.ToString(StringTable.GetString2(738221)));
			}
			return dictionary;
		}
		/// <summary>
		/// Windows credentials for the HTTP handler, or null for any other authentication mode.
		/// </summary>
		public NetworkCredential GetNetCoreCredentials()
		{
			if (webServiceCredentials != null && webServiceCredentials.Authentication == EWebAuthentication.EWindows)
			{
				return new NetworkCredential(webServiceCredentials.UserName, webServiceCredentials.Password, webServiceCredentials.Domain);
			}
			return null;
		}
		/// <summary>
		/// Builds the proxy from the current fields without reading the registry, so
		/// InitializeCommunicationNetCore or ReadProxySettings should run first for stored settings
		/// to take effect.
		/// </summary>
		public IWebProxy GetNetCoreProxy()
		{
			if (!UseProxy && !UseProxyHost)
			{
				return null;
			}
			IWebProxy webProxy;
			if (!string.IsNullOrEmpty(proxyHost) && UseProxyHost)
			{
				webProxy = new WebProxy(proxyHost, proxyPort);
			}
			else
			{
				webProxy = new WebProxy();
			}
			if (UseProxy && !string.IsNullOrEmpty(proxyUser))
			{
				webProxy.Credentials = new NetworkCredential(proxyUser, proxyPwd, proxyDomain);
			}
			return webProxy;
		}
		/// <summary>
		/// NetCore version of RedirectUrl with the same return rules. Its cache key is the trimmed
		/// original url rather than the probe address, and the result loses any trailing '/'.
		/// </summary>
		public static bool RedirectUrlNetCore(string url, IWebProxy webProxy, bool useCaching, ref string redirectUrl, out string errorMessage)
		{
			errorMessage = string.Empty;
			HttpWebResponse httpWebResponse = null;
			try
			{
				// Ensures the base ends with a fixed string before the probe suffix is added, so
				// both forms of the address give the same probe.
				string probeUrl = url;
				if (!probeUrl.EndsWith(StringTable.GetString2(738213)))
				{
					probeUrl = string.Concat(probeUrl, StringTable.GetString2(738213));
				}
				probeUrl = string.Concat(probeUrl, StringTable.GetString2(738194));
				// The same null-on-miss rule as RedirectUrl applies to redirectUrl here.
				if (useCaching && cacheRedirectUrls.TryGetValue(url.Trim(), out redirectUrl))
				{
					return !string.IsNullOrEmpty(redirectUrl);
				}
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(probeUrl);
				if (webProxy == null)
				{
					httpWebRequest.Proxy = WebRequest.GetSystemWebProxy();
				}
				else
				{
					httpWebRequest.Proxy = webProxy;
				}
				httpWebResponse = GetResponse(httpWebRequest);
				if (httpWebResponse != null)
				{
					// Matching ignores case, so a redirect that only changes letter case does not
					// count.
					if (string.Compare(httpWebResponse.ResponseUri.AbsoluteUri, probeUrl, ignoreCase: true) != 0)
					{
						string text = string.Empty;
						int num = probeUrl.LastIndexOf('/');
						if (num != -1)
						{
							text = probeUrl.Substring(num);
							if (text.Contains(StringTable.GetString2(738199)))
							{
								text = string.Empty;
							}
						}
						redirectUrl = httpWebResponse.ResponseUri.AbsoluteUri.Replace(text, "");
						redirectUrl = redirectUrl.TrimEnd('/');
						if (useCaching)
						{
							cacheRedirectUrls[url.Trim()] = redirectUrl;
						}
						return true;
					}
					if (useCaching)
					{
						cacheRedirectUrls[url.Trim()] = string.Empty;
					}
				}
			}
			catch (WebException ex)
			{
				errorMessage = Utils.GetExMessage(ex);
			}
			catch (Exception ex2)
			{
				errorMessage = Utils.GetExMessage(ex2);
			}
			finally
			{
				if (httpWebResponse != null)
				{
					httpWebResponse.Close();
				}
			}
			return false;
		}
		/// <summary>
		/// 100000 ms (100 seconds) is used whenever Timeout is zero or below, including the -1
		/// default. Timeout 30000 returns 30000.
		/// </summary>
		public int GetTimeoutNetCore(int defaultTimeoutMs = 100000)
		{
			if (Timeout <= 0)
			{
				return defaultTimeoutMs;
			}
			return Timeout;
		}

		/// <summary>The built-in communication key, used where a call needs the key every server knows.</summary>
		public string DefaultKey => StringTable.GetString2(739671);

		/// <summary>
		/// Same value as DefaultKey, which is also the starting CommunicationEncryptionKey.
		/// </summary>
		public string DefaultPublicKey => DefaultKey;

		/// <summary>The key a server that says so uses instead of the built-in one: the admin key.</summary>
		public string AlternateKey => AdminEncryptionKey;

		/// <summary>Hash of a password or user name as the server's log-in calls take it (Base64).</summary>
		internal string computeHash(string text, string hashAlgorithm, Encoding encoding)
		{
			// An unrecognized algorithm name makes Create return null, so the hash call then
			// throws. Null text hashes as an empty string and a null encoding means UTF-8. With
			// GetHashAlgorithm's SHA256 the 32-byte hash gives 44 Base64 characters.
			using (System.Security.Cryptography.HashAlgorithm algorithm = System.Security.Cryptography.HashAlgorithm.Create(hashAlgorithm))
			{
				return Convert.ToBase64String(algorithm.ComputeHash((encoding ?? Encoding.UTF8).GetBytes(text ?? string.Empty)));
			}
		}

		/// <summary>
		/// The name computeHash expects for log-in values.
		/// </summary>
		internal string GetHashAlgorithm()
		{
			return "SHA256";
		}

		/// <summary>
		/// The value named name (attribute, else child element) of the first element called
		/// element in an XML reply; empty when there is none.
		/// </summary>
		internal string extractSoapString(string response, string element, string name)
		{
			// Only XmlException is caught, so a null response still throws.
			try
			{
				System.Xml.Linq.XElement root = System.Xml.Linq.XElement.Parse(response);
				// Walks the root and all descendants in document order. A matching element without
				// the wanted name is passed over and the search goes on to the next match.
				foreach (System.Xml.Linq.XElement e in root.DescendantsAndSelf())
				{
					if (!string.Equals(e.Name.LocalName, element, StringComparison.OrdinalIgnoreCase))
						continue;
					// Attributes are checked before child elements, and both match by local name
					// ignoring case and namespace.
					foreach (System.Xml.Linq.XAttribute a in e.Attributes())
						if (string.Equals(a.Name.LocalName, name, StringComparison.OrdinalIgnoreCase))
							return a.Value;
					// A child's Value joins the text of all its descendants.
					foreach (System.Xml.Linq.XElement c in e.Elements())
						if (string.Equals(c.Name.LocalName, name, StringComparison.OrdinalIgnoreCase))
							return c.Value;
				}
			}
			catch (System.Xml.XmlException)
			{
			}
			return string.Empty;
		}

		internal string MissingArgMessage()
		{
			return Res.GetString("MissingArgMessage");
		}

		/// <summary>An error reply for a call that was not sent, logged and returned.</summary>
		internal string HandleNullResponse(string message, Exception ex, string webServiceUrl, EServerErrorCode errorCode)
		{
			// A null exception logs an empty detail, and the error code doubles as the log event
			// number.
			QlmLicense.LogEvent(1, (int)errorCode, THIS_MODULE, string.Format("{0} {1} {2}", webServiceUrl, message, ex?.Message));
			// Escaping keeps the reply well-formed, for example "a<b" becomes "a&lt;b".
			// extractSoapString(reply, "return", "error_message") reads the message back.
			return string.Format("<return><error_message>{0}</error_message><error_code>{1}</error_code></return>", System.Security.SecurityElement.Escape(message), (int)errorCode);
		}
	}
}
