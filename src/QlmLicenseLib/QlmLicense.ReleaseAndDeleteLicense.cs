/*
 * Sends license release and deletion requests, plus activation and license-file requests, to a
 * license web service and handles the replies. Each public method first calls DisplayNagDialog and
 * RefreshOnlineLicense. When UseNetCoreServer accepts the URL, the request goes through a static
 * helper on QlmLicenseWebServiceExtensions; otherwise a SOAP client from CreateServiceClient is
 * used, and the method blocks on its async call through Result. Release and delete calls encrypt
 * the activation key or ID with wsUtils before sending it. The reply is returned in the out string
 * response, and a WebException becomes an error response built by ConstructErrorResponse.
 */
using System;
using System.Net;
using System.Security.Cryptography;

using QlmLicenseLib.QlmWebService;

namespace QlmLicenseLib
{
	public partial class QlmLicense : IQlmLicense, IDisposable
    {
		#region Methods

		/// <summary>
		/// Shortest overload: forwards with useActivationCount false, and that overload then
		/// forwards with adminMode false. The activation key is therefore encrypted with the
		/// communication key or with a non-empty override key.
		/// </summary>
		public void ReleaseLicense(string webServiceUrl, string activationKey, string computerID, string computerKey, bool logRelease, out string response)
		{
			response = string.Empty;

            ReleaseLicense(webServiceUrl, activationKey, computerID, computerKey, logRelease, false, out response);
		}

		/// <summary>
		/// Forwards with adminMode false, so the admin encryption key is not used.
		/// </summary>
		public void ReleaseLicense(string webServiceUrl, string activationKey, string computerID, string computerKey, bool logRelease, bool useActivationCount, out string response)
		{
			response = string.Empty;

			ReleaseLicense(webServiceUrl, activationKey, computerID, computerKey, logRelease, useActivationCount, false, out response);
		}

        /// <summary>
        /// Returns nothing: the server's verdict is only in response, and the caller must inspect
        /// it. A reply that parses successfully also clears cached data.
        /// </summary>
        public void ReleaseLicense(string webServiceUrl, string activationKey, string computerID, string computerKey, bool logRelease, bool useActivationCount, bool adminMode, out string response)
        {
            response = string.Empty;

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            ILicenseInfo licenseInfo;

            try
            {
                // Key choice: admin mode always uses the admin key, even when
                // overrideEncryptionKey is set. Outside admin mode, a non-empty override replaces
                // the communication key. Example: adminMode false and override "abc" gives "abc";
                // adminMode false and an empty override gives the communication key.
                string key = wsUtils.CommunicationEncryptionKey;

                if (adminMode)
                {
                    key = wsUtils.AdminEncryptionKey;
                }
                else
                {
                    if (!string.IsNullOrEmpty(overrideEncryptionKey))
                    {
                        key = overrideEncryptionKey;
                    }
                }

                string encryptedActivationKey = wsUtils.EncryptData(activationKey, key, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    response = QlmLicenseWebServiceExtensions.ReleaseKeyEx4(this, GetWebServiceUrl(webServiceUrl), "", encryptedActivationKey, computerID, computerKey, logRelease, useActivationCount, adminMode);
                }
                else
                {
                    QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    try
                    {
                        // Task.Result rethrows failures wrapped in an AggregateException, which is
                        // why the fallback below catches that type rather than WebException.
                        var result = service.ReleaseKeyEx4Async(QlmWebServiceUtils.soapExtension, "", encryptedActivationKey, computerID, computerKey, logRelease, useActivationCount, adminMode).Result;

                        response = result.result;
                    }
                    catch (System.AggregateException ex)
                    {
                        // Only an AggregateException with exactly this HResult leads to a retry
                        // through the older ReleaseKeyEx2 call. That call sends neither
                        // useActivationCount nor adminMode. With any other HResult, response keeps
                        // the empty value set above.
                        if (ex.HResult == -2146233088)
                        {
                            var result = service.ReleaseKeyEx2Async(QlmWebServiceUtils.soapExtension, "", encryptedActivationKey, computerID, computerKey, logRelease).Result;

                            response = result.result;
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                // The error text is written into response, so the ParseResults step below still
                // runs on it.
                response = ConstructErrorResponse(Resources.WebException, ex, webServiceUrl);
            }

            licenseInfo = new LicenseInfo();

            string errorMessage = string.Empty;

            // Cached data is cleared only when ParseResults accepts the reply and a memory cache
            // is available. The parsed licenseInfo and errorMessage are not used afterwards.
            if (ParseResults(response, ref licenseInfo, ref errorMessage))
            {
                if (MemoryCacheAvailable())
                {
                    string cacheResponse = null;

                    RemoveCachedData(ref cacheResponse);
                }
            }
        }

		/// <summary>
		/// Returns true only when ParseResults accepts the reply. A true historyTable takes
		/// precedence over multipleActivationsKey. Example: with both true, the request becomes a
		/// history-table delete for computerID. Deletions are always encrypted with the admin key,
		/// whatever overrideEncryptionKey holds.
		/// </summary>
		public bool DeleteLicense(string webServiceUrl, string activationKey, string computerID, string computerKey, bool multipleActivationsKey, bool historyTable, out string response)
		{
			response = string.Empty;

			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);

			try
			{
				// Only leading and trailing CR, LF, tab and space characters are removed;
				// characters inside the key are kept.
				activationKey = activationKey.Trim('\r', '\n', '\t', ' ');

				string encryptedActivationKey = wsUtils.EncryptData(activationKey, wsUtils.AdminEncryptionKey, encryptionEncoding);

				if (historyTable)
				{
					// Because of this reset, historyTable is false in every multiple-activations
					// branch below. The historyTable value passed to those calls and to the plain
					// DeleteLicense calls is therefore always false.
					multipleActivationsKey = false;
				}

				if (UseNetCoreServer(webServiceUrl))
				{
					if (multipleActivationsKey)
					{
						response = QlmLicenseWebServiceExtensions.DeleteMultipleActivationsKeyLicenseEx(this, GetWebServiceUrl(webServiceUrl), "", encryptedActivationKey, computerID, computerKey, historyTable);
					}
					else
					{
						if (historyTable)
						{
							response = QlmLicenseWebServiceExtensions.DeleteLicenseFromHistoryTable(this, GetWebServiceUrl(webServiceUrl), encryptedActivationKey, computerID);
						}
						else
						{
							response = QlmLicenseWebServiceExtensions.DeleteLicense(this, GetWebServiceUrl(webServiceUrl), "", encryptedActivationKey, historyTable);
						}
					}
				}
				else
				{
					QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

					if (multipleActivationsKey)
					{
						// On the SOAP path a multiple-activations key needs a computer ID, and the
						// method returns false before any request when it is null or empty. The
						// .NET Core branch above makes no such check.
						if (!string.IsNullOrEmpty(computerID))
						{
							var result = service.DeleteMultipleActivationsKeyLicenseExAsync(QlmWebServiceUtils.soapExtension, "", encryptedActivationKey, computerID, computerKey, historyTable).Result;

							response = result.result;
						}
						else
						{
							// Casting null to WebException picks the ConstructErrorResponse
							// overload that takes a WebException.
							response = ConstructErrorResponse(Res.GetString("LicenseIdentifierNotSupported"), (WebException)null, webServiceUrl);

							return false;
						}
					}
					else
					{
						if (historyTable)
						{
							var result = service.DeleteLicenseFromHistoryTableAsync(QlmWebServiceUtils.soapExtension, encryptedActivationKey, computerID).Result;

							response = result.result;
						}
						else
						{
							var result = service.DeleteLicenseAsync(QlmWebServiceUtils.soapExtension, "", encryptedActivationKey, historyTable).Result;

							response = result.result;
						}
					}
				}
			}
			catch (WebException ex)
			{
				response = ConstructErrorResponse(Resources.WebException, ex, webServiceUrl);
			}

			ILicenseInfo licenseInfo = new LicenseInfo();

			string errorMessage = string.Empty;

			if (!ParseResults(response, ref licenseInfo, ref errorMessage))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Sends the same history-table request that DeleteLicense sends when historyTable is true,
		/// with the key trimmed and admin-encrypted in the same way. Returns true only when
		/// ParseResults accepts the reply.
		/// </summary>
		public bool DeleteLicenseFromHistory(string webServiceUrl, string activationKey, string computerID, out string response)
		{
			response = string.Empty;

			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);

			try
			{
				activationKey = activationKey.Trim('\r', '\n', '\t', ' ');

				string encryptedActivationKey = wsUtils.EncryptData(activationKey, wsUtils.AdminEncryptionKey, encryptionEncoding);

				if (UseNetCoreServer(webServiceUrl))
				{
					response = QlmLicenseWebServiceExtensions.DeleteLicenseFromHistoryTable(this, GetWebServiceUrl(webServiceUrl), encryptedActivationKey, computerID);
				}
				else
				{
					QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

					var result = service.DeleteLicenseFromHistoryTableAsync(QlmWebServiceUtils.soapExtension, encryptedActivationKey, computerID).Result;

					response = result.result;
				}
			}
			catch (WebException ex)
			{
				response = ConstructErrorResponse(Resources.WebException, ex, webServiceUrl);
			}

			ILicenseInfo licenseInfo = new LicenseInfo();

			string errorMessage = string.Empty;

			if (!ParseResults(response, ref licenseInfo, ref errorMessage))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Like DeleteLicenseFromHistory, but also sends licenseID, unencrypted, alongside the
		/// encrypted key and computerID to pick out the history record.
		/// </summary>
		public bool DeleteLicenseFromHistoryEx(string webServiceUrl, string activationKey, string computerID, int licenseID, out string response)
		{
			response = string.Empty;

			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);

			try
			{
				activationKey = activationKey.Trim('\r', '\n', '\t', ' ');

				string encryptedActivationKey = wsUtils.EncryptData(activationKey, wsUtils.AdminEncryptionKey, encryptionEncoding);

				if (UseNetCoreServer(webServiceUrl))
				{
					response = QlmLicenseWebServiceExtensions.DeleteLicenseFromHistoryTableEx(this, GetWebServiceUrl(webServiceUrl), encryptedActivationKey, computerID, licenseID);
				}
				else
				{
					QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

					var result = service.DeleteLicenseFromHistoryTableExAsync(QlmWebServiceUtils.soapExtension, encryptedActivationKey, computerID, licenseID).Result;

					response = result.result;
				}
			}
			catch (WebException ex)
			{
				response = ConstructErrorResponse(Resources.WebException, ex, webServiceUrl);
			}

			ILicenseInfo licenseInfo = new LicenseInfo();

			string errorMessage = string.Empty;

			if (!ParseResults(response, ref licenseInfo, ref errorMessage))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Activation is delegated to ActivateLicenseForUserEx2 with the unencrypted activation key
		/// and a false final flag, and both server branches make the same call. success becomes
		/// true whenever no WebException escapes; the content of response is not parsed here.
		/// </summary>
		public bool ValidateAndActivateLicenseOnServer(string webServiceUrl, string activationKey, string email, string computerKey, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, EComputerType computerType, out string response)
		{
			bool success = false;

			response = string.Empty;

			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);

			try
			{
				wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

				if (UseNetCoreServer(webServiceUrl))
				{
                    ActivateLicenseForUserEx2(webServiceUrl, activationKey, email, computerID, computerName, qlmVersion, userData1, affiliateID, computerType, false, out response);
				}
				else
				{
                    QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    ActivateLicenseForUserEx2(webServiceUrl, activationKey, email, computerID, computerName, qlmVersion, userData1, affiliateID, computerType, false, out response);
				}

				success = true;
			}
			catch (WebException ex)
			{
				response = ConstructErrorResponse(Resources.WebException, ex, webServiceUrl);
			}

			return success;
		}

        /// <summary>
        /// Follows the same steps as ValidateAndActivateLicenseOnServer and makes the identical
        /// ActivateLicenseForUserEx2 call, so its return value has the same meaning.
        /// </summary>
        public bool ValidateAndActivateLicenseOnServerEx(string webServiceUrl, string activationKey, string email, string computerKey, string computerID, string computerName, string qlmVersion, string userData1, string aLogUserData1, string affiliateID, EComputerType computerType, out string response)
        {
            bool success = false;

            response = string.Empty;

            DisplayNagDialog();
            RefreshOnlineLicense(webServiceUrl);

            try
            {
                wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                if (UseNetCoreServer(webServiceUrl))
                {
                    ActivateLicenseForUserEx2(webServiceUrl, activationKey, email, computerID, computerName, qlmVersion, userData1, affiliateID, computerType, false, out response);
                }
                else
                {
                    QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    ActivateLicenseForUserEx2(webServiceUrl, activationKey, email, computerID, computerName, qlmVersion, userData1, affiliateID, computerType, false, out response);
                }

                success = true;
            }
            catch (WebException ex)
            {
                response = ConstructErrorResponse(Resources.WebException, ex, webServiceUrl);
            }

            return success;
        }

		/// <summary>
		/// Requests a license file for the unencrypted activation key along with ProductID,
		/// MajorVersion and MinorVersion from this instance. Returns true whenever no WebException
		/// escapes, without parsing the reply.
		/// </summary>
		public bool GetLicenseFile(string webServiceUrl, string activationKey, string computerKey, string computerID, out string response)
		{
			bool success = false;

			response = string.Empty;

			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);

			try
			{
				wsUtils.EncryptData(activationKey, wsUtils.CommunicationEncryptionKey, encryptionEncoding);

				if (UseNetCoreServer(webServiceUrl))
				{
					response = QlmLicenseWebServiceExtensions.GetLicenseFile(this, GetWebServiceUrl(webServiceUrl), activationKey, computerKey, computerID, ProductID, MajorVersion, MinorVersion, true, true);
				}
				else
				{
                    QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                    // This SOAP call yields the response string directly rather than an object
                    // with a result member.
                    response = service.GetLicenseFileAsync(activationKey, computerKey, computerID, ProductID, MajorVersion, MinorVersion, true, true).Result;
				}

				success = true;
			}
			catch (WebException ex)
			{
				response = ConstructErrorResponse(Resources.WebException, ex, webServiceUrl);
			}

			return success;
		}

		public bool DeleteIllegalComputer(string webServiceUrl, long id, out string response)
		{
			response = string.Empty;

			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);

			// The numeric id is converted with ToString and encrypted with the admin key. Example:
			// id 42 is encrypted as the text "42".
			string encID = wsUtils.EncryptData(id.ToString(), wsUtils.AdminEncryptionKey, encryptionEncoding);

			if (UseNetCoreServer(webServiceUrl))
			{
				response = QlmLicenseWebServiceExtensions.DeleteIllegalComputer(this, GetWebServiceUrl(webServiceUrl), encID);
			}
			else
			{
				// Here the WebException handler covers only the SOAP request.
				try
				{
					QlmService service = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

					var result = service.DeleteIllegalComputerAsync(QlmWebServiceUtils.soapExtension, encID).Result;

					response = result.result;
				}
				catch (WebException ex)
				{
					response = ConstructErrorResponse(Resources.WebException, ex, webServiceUrl);
				}
			}

			// Parsing is guarded so that any exception is turned into an error response whose
			// message is formatted with the id, and the method then returns false. Returns true
			// only when ParseResults accepts the reply.
			try
			{
				ILicenseInfo licenseInfo = new LicenseInfo();
				string errorMessage = string.Empty;

				if (!ParseResults(response, ref licenseInfo, ref errorMessage))
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				response = ConstructErrorResponse(Res.GetString("DeleteIllegalComputer", id), ex, webServiceUrl);

				return false;
			}

			return true;
		}

        #endregion
    }
}
