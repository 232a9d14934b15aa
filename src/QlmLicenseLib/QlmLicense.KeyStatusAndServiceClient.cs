/*
 * Checks and changes license key state on a remote license web service, and builds the SOAP client
 * these calls use. Most public methods show the nag dialog, refresh the online license, then
 * encrypt the argument with wsUtils' communication key. The call then goes either through
 * QlmLicenseWebServiceExtensions, when UseNetCoreServer picks that server, or through a WCF client
 * from CreateServiceClient, waiting synchronously on the async result. A WebException becomes an
 * error response string through ConstructErrorResponse, and the raw response is parsed by
 * ParseResults or a typed parse helper. IsLicenseKeyRevoked and GetLicenseKeyErrorCode reuse
 * IsLicenseKeyValid and read different fields of the parsed LicenseInfo.
 */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Text;
using PelreBex;
using QlmAspService;

namespace QlmLicenseLib
{
	public partial class QlmLicense : IQlmLicense, IDisposable
	{
		/// <summary>
		/// Sends the encrypted email and deleteUserAccount flag, keeps the raw server reply in
		/// response and returns the ParseResults outcome. Only WebException is turned into an error
		/// response; other exceptions reach the caller.
		/// </summary>
		public bool DeleteUserEx(string webServiceUrl, string email, bool deleteUserAccount, out string response)
		{
			var errorMessage = string.Empty;
			response = string.Empty;
			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);
			try
			{
				var s = wsUtils.EncryptData(email, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
				if (UseNetCoreServer(webServiceUrl))
				{
					response = QlmLicenseWebServiceExtensions.DeleteUserEx(this, GetWebServiceUrl(webServiceUrl), s, deleteUserAccount);
				}
				else
				{
					var qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
					// Result blocks until the async SOAP call completes, so this method stays
					// synchronous.
					response = qlmService.DeleteUserExAsync(QlmWebServiceUtils.soapExtension, s, deleteUserAccount).Result.result;
				}
			}
			catch (WebException ex)
			{
				response = ConstructErrorResponse(_("Unable to check license key"), ex, webServiceUrl);
			}
			// ParseResults needs a LicenseInfo to fill; here only its boolean outcome is returned.
			ILicenseInfo licenseInfo = new LicenseInfo();
			return ParseResults(response, ref licenseInfo, ref errorMessage);
		}

		/// <summary>
		/// Gives back only the raw server reply through response; callers parse it themselves.
		/// </summary>
		public void IsLicenseKeyValid(string webServiceUrl, string activationKey, out string response)
		{
			response = string.Empty;
			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);
			try
			{
				if (string.IsNullOrEmpty(activationKey))
				{
					// On a missing key the reply is reported through HandleNullResponse and
					// response stays string.Empty, with no server call.
					WebServiceUtils.HandleNullResponse(WebServiceUtils.MissingArgMessage(), null, webServiceUrl, EServerErrorCode.License_MissingArgument);
					return;
				}
				var s = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
				if (UseNetCoreServer(webServiceUrl))
				{
					response = QlmLicenseWebServiceExtensions.IsLicenseKeyValid(this, GetWebServiceUrl(webServiceUrl), s);
				}
				else
				{
					var qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
					response = qlmService.IsLicenseKeyValidAsync(QlmWebServiceUtils.soapExtension, s).Result.response;
				}
			}
			catch (WebException ex)
			{
				response = ConstructErrorResponse(_("Unable to check license key"), ex, webServiceUrl);
			}
		}

		/// <summary>
		/// Reports revoked when the parsed validity reply has ReturnStatus.Error.
		/// </summary>
		public bool IsLicenseKeyRevoked(string webServiceUrl, string activationKey)
		{
			var errorMessage = string.Empty;
			IsLicenseKeyValid(webServiceUrl, activationKey, out string s);
			ILicenseInfo licenseInfo = new LicenseInfo();
			ParseResults(s, ref licenseInfo, ref errorMessage);
			return licenseInfo.Status == ReturnStatus.Error;
		}

		/// <summary>
		/// Same validity check as IsLicenseKeyRevoked, but also hands back the server error code
		/// and parse message.
		/// </summary>
		private bool GetLicenseKeyErrorCode(string webServiceUrl, string activationKey, out EServerErrorCode errorCode, out string errorMessage)
		{
			errorMessage = string.Empty;
			IsLicenseKeyValid(webServiceUrl, activationKey, out string response);
			ILicenseInfo licenseInfo = new LicenseInfo();
			ParseResults(response, ref licenseInfo, ref errorMessage);
			errorCode = licenseInfo.ServerErrorCode;
			return licenseInfo.Status == ReturnStatus.Error;
		}

		public bool IsLicenseKeyActivated(string webServiceUrl, string activationKey, string computerID, out string errorMsg)
		{
			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);
			var str = string.Empty;
			try
			{
				// An empty key returns false with the missing-argument message, after the nag
				// dialog and refresh have already run.
				if (string.IsNullOrEmpty(activationKey))
				{
					errorMsg = WebServiceUtils.MissingArgMessage();
					return false;
				}
				var s = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
				str = UseNetCoreServer(webServiceUrl) ? QlmLicenseWebServiceExtensions.IsLicenseKeyActivated(this, GetWebServiceUrl(webServiceUrl), s, computerID) : CreateServiceClient(webServiceUrl, GUID, enableSoapExtension).IsLicenseKeyActivatedAsync(QlmWebServiceUtils.soapExtension, s, computerID).Result.response;
			}
			catch (WebException ex)
			{
				str = ConstructErrorResponse(_("Unable to check license key"), ex, webServiceUrl);
			}
			// True only when parsing succeeds, the extracted value parses as a bool, and that bool
			// is true: a value of "True" gives true, while "1" fails bool.TryParse and gives
			// false.
			return QlmLicenseWebServiceExtensions.ParseStringResponse(str, StringTable.GetString2(680244), out string value, out errorMsg) && bool.TryParse(value, out bool activated) && activated;
		}

		public int GetRemainingActivations(string webServiceUrl, string activationKey, out string errorMsg)
		{
			var inputText = string.Empty;
			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);
			try
			{
				var s = wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
				inputText = UseNetCoreServer(webServiceUrl) ? QlmLicenseWebServiceExtensions.GetRemainingActivations(this, GetWebServiceUrl(webServiceUrl), s) : CreateServiceClient(webServiceUrl, GUID, enableSoapExtension).GetRemainingActivationsAsync(QlmWebServiceUtils.soapExtension, s).Result.response;
			}
			catch (WebException ex)
			{
				inputText = ConstructErrorResponse(_("Unable to check license key"), ex, webServiceUrl);
			}
			// A failed parse yields -1, so callers can tell errors apart from a real count such as
			// 0.
			return QlmLicenseWebServiceExtensions.ParseIntResponse(inputText, StringTable.GetString2(687791), out int count, out errorMsg) ? count : -1;
		}

		public bool RevokeLicense(string webServiceUrl, string activationKey, bool revoke, out string response)
		{
			// The revoke flag picks one of two string-table actions; ValidateLicenseKey does the
			// actual request.
			string apiAction = (!revoke) ? StringTable.GetString2(687672) : StringTable.GetString2(687724);
			return ValidateLicenseKey(webServiceUrl, activationKey, apiAction, out response);
		}

		public BasicHttpBinding ConfigBinding(bool https)
		{
			// The security mode follows the URL scheme decided in CreateServiceClient: Transport
			// for the https case, otherwise None.
			var b = new BasicHttpBinding(https ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None);
			b.Name = StringTable.GetString2(687642);
			b.OpenTimeout = TimeSpan.FromMinutes(1);
			b.CloseTimeout = TimeSpan.FromMinutes(1);
			// Receive and send timeouts are never shorter than 1800000 ms (30 minutes); a larger
			// wsUtils.Timeout raises both, a smaller one is ignored.
			long timeout = 1800000L;
			if (wsUtils.Timeout > timeout)
			{
				timeout = wsUtils.Timeout;
			}
			b.ReceiveTimeout = TimeSpan.FromMilliseconds(timeout);
			b.SendTimeout = TimeSpan.FromMilliseconds(timeout);
			b.AllowCookies = false;
			// Both limits are int.MaxValue, so large replies are not rejected for size.
			b.MaxBufferPoolSize = 2147483647L;
			b.MaxReceivedMessageSize = 2147483647L;
			b.TextEncoding = Encoding.UTF8;
			b.UseDefaultWebProxy = true;
			b.BypassProxyOnLocal = false;
			// The reader quotas set string and array lengths to int.MaxValue but keep nesting
			// depth at 32 and reads at 4096 bytes.
			b.ReaderQuotas.MaxDepth = 32;
			b.ReaderQuotas.MaxStringContentLength = int.MaxValue;
			b.ReaderQuotas.MaxArrayLength = int.MaxValue;
			b.ReaderQuotas.MaxBytesPerRead = 4096;
			b.ReaderQuotas.MaxNameTableCharCount = 163840;
			// The constructor already set Transport mode; this also sets the client credential
			// type to None, so no client credential is sent.
			if (https)
			{
				b.Security.Mode = BasicHttpSecurityMode.Transport;
				b.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
			}
			return b;
		}

		public static ContractDescription ConfigContractDescription()
		{
			return ContractDescription.GetContract(typeof (QlmServiceSoap));
		}

		internal QlmWebService.QlmService CreateWebService(string webServiceUrl, string guid)
		{
			return CreateServiceClient(webServiceUrl, guid, enableSoapExtension);
		}

		internal QlmWebService.QlmService CreateServiceClient(string webServiceUrl, string guid, bool enableSoapExtension)
		{
			// Resolves the final URL once so the endpoint address and the https check use the same
			// string.
			var s = GetWebServiceUrl(webServiceUrl);
			var endpointAddress = new EndpointAddress(s);
			// The lowercased URL is compared against a string-table prefix to choose the binding's
			// security mode.
			var https = s.ToLower().StartsWith(StringTable.GetString2(687978));
			var qlmService = new QlmWebService.QlmService(ConfigBinding(https), endpointAddress);
			qlmService.Endpoint.Contract = ConfigContractDescription();
			wsUtils.InitializeCommunication(qlmService, GUID, enableSoapExtension);
			// With simulateNoConnectivity set, the client is built and initialized but an
			// exception is thrown instead of returning it.
			if (simulateNoConnectivity)
			{
				throw new Exception(StringTable.GetString2(687933));
			}
			return qlmService;
		}

		/// <summary>
		/// Unlike the key methods, Ping does not call RefreshOnlineLicense, and when
		/// ShouldCheckConnectivity is set a failed TryPingServer returns false before any service
		/// call.
		/// </summary>
		public bool Ping(string webServiceUrl, out string response, out DateTime serverDate)
		{
			var boolean = false;
			var errorMessage = string.Empty;
			serverDate = DateTime.MinValue;
			response = string.Empty;
			DisplayNagDialog();
			if (ShouldCheckConnectivity && !TryPingServer(out response))
			{
				return false;
			}
			try
			{
				if (UseNetCoreServer(webServiceUrl))
				{
					response = QlmLicenseWebServiceExtensions.Ping(this, GetWebServiceUrl(webServiceUrl));
				}
				else
				{
					var qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
					response = qlmService.PingAsync(QlmWebServiceUtils.soapExtension).Result.results;
				}
			}
			catch (WebException ex)
			{
				response = ConstructErrorResponse(_("Unable to check license key"), ex, webServiceUrl, true);
			}
			catch (Exception exception1)
			{
				var exception = exception1;
				response = Utils.GetExceptionString(exception);
				return false;
			}
			// On both outcomes serverDate comes from the parsed reply and response is replaced by
			// the parse message; only the return value differs.
			ILicenseInfo licenseInfo = new LicenseInfo();
			if (ParseResults(response, ref licenseInfo, ref errorMessage))
			{
				serverDate = licenseInfo.ServerDate;
				response = errorMessage;
				boolean = true;
			}
			else
			{
				serverDate = licenseInfo.ServerDate;
				response = errorMessage;
			}
			return boolean;
		}

		public bool TestUrl(string webServiceUrl, out string response)
		{
			var boolean = false;
			response = string.Empty;
			try
			{
				// Shows no nag dialog; in the .NET Core branch success just means a non-empty
				// reply.
				if (UseNetCoreServer(webServiceUrl))
				{
					response = QlmLicenseWebServiceExtensions.TestUrl(this, GetWebServiceUrl(webServiceUrl));
					boolean = !string.IsNullOrEmpty(response);
				}
				else
				{
					var qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
					response = qlmService.TestUrlAsync().Result;
				}
			}
			catch (WebException ex)
			{
				response = ConstructErrorResponse(_("Unable to check license key"), ex, webServiceUrl);
			}
			catch (Exception exception1)
			{
				var exception = exception1;
				response = Utils.GetExceptionString(exception);
				return false;
			}
			return boolean;
		}

		/// <summary>
		/// The operation name is encrypted like a key, and the answer is whatever ParseResults
		/// makes of the server reply.
		/// </summary>
		public bool IsOperationEnabled(string webServiceUrl, string operation)
		{
			var errorMessage = string.Empty;
			var str = string.Empty;
			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);
			try
			{
				var s = wsUtils.EncryptData(operation, wsUtils.CommunicationEncryptionKey, encryptionEncoding);
				str = UseNetCoreServer(webServiceUrl) ? QlmLicenseWebServiceExtensions.IsOperationEnabled(this, GetWebServiceUrl(webServiceUrl), s) : CreateServiceClient(webServiceUrl, GUID, enableSoapExtension).IsOperationEnabledAsync(QlmWebServiceUtils.soapExtension, s).Result.response;
			}
			catch (WebException ex)
			{
				str = ConstructErrorResponse(_("Unable to check license key"), ex, webServiceUrl);
			}
			ILicenseInfo licenseInfo = new LicenseInfo();
			return ParseResults(str, ref licenseInfo, ref errorMessage);
		}
	}
}
