/*
 * These public QlmLicense methods send admin requests to a license web service: unlocking,
 * creating, updating and deleting user accounts, uploading vendors and e-commerce providers, and
 * fetching data sets. Each method calls DisplayNagDialog and RefreshOnlineLicense, then encrypts
 * its key argument with wsUtils.AdminEncryptionKey and encryptionEncoding. When UseNetCoreServer
 * says so, it calls a QlmLicenseWebServiceExtensions helper with the URL from GetWebServiceUrl;
 * otherwise it calls a SOAP client from CreateServiceClient and blocks on .Result. A WebException
 * caught around that call becomes an error response built by ConstructErrorResponse. The bool
 * methods pass the response to ParseResults, while the data set methods return the raw response
 * and the data set string through out and ref parameters.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Win32;
using QlmLicenseLib.QlmWebService;
using System;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Windows.Forms;
using QlmAspService;
using HtmlAgilityPack;
using System.Text.Json;

namespace QlmLicenseLib
{
	public partial class QlmLicense : IQlmLicense, IDisposable
	{
		#region Public Methods

		/// <summary>
		/// Returns exactly what ParseResults returns, and message holds whatever ParseResults wrote
		/// into it.
		/// </summary>
		public bool UnlockUserAccount(string webServiceUrl, string userAccount, out string message)
		{
			message = string.Empty;
			string responseText = string.Empty;
			ILicenseInfo license;

			// These two calls sit outside the try, so any exception they raise reaches the caller
			// instead of becoming an error response.
			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);

			try
			{
				// Only the account name is encrypted with the admin key; the SOAP soapExtension
				// value is sent as is.
				string userAccountName = wsUtils.EncryptData(userAccount, wsUtils.AdminEncryptionKey, encryptionEncoding);
				
                // The .NET Core branch calls a static helper with the URL from GetWebServiceUrl.
                // The other branch builds a new SOAP client on each call and waits synchronously
                // for the async result.
                if (UseNetCoreServer(webServiceUrl))
                    responseText = QlmLicenseWebServiceExtensions.UnlockUserAccount(this, GetWebServiceUrl(webServiceUrl), userAccountName);
                else
                {
					responseText = CreateServiceClient(webServiceUrl, this.GUID, this.enableSoapExtension).UnlockUserAccountAsync(QlmWebServiceUtils.soapExtension, userAccountName).Result.result;
                }
            }
			catch (WebException e)
			{
				// Even after a WebException, responseText is filled, so ParseResults below still
				// runs on the error text and sets message from it.
				responseText = ConstructErrorResponse(Resources.ServerError, e, webServiceUrl);
			}
			license = new LicenseInfo();
			// ParseResults needs license only as a ref target; the parsed license data is thrown
			// away and only the bool and message reach the caller.
			if (ParseResults(responseText, ref license, ref message))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Works like UnlockUserAccount, but also sends the ua object alongside the encrypted
		/// account name. The ua object itself is not encrypted here.
		/// </summary>
		public bool CreateUserAccount(string webServiceUrl, string userAccountName, QlmAspService.QlmUserAccount ua, out string message)
		{
			message = string.Empty;
			string responseText = string.Empty;
			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);
			try
			{
				string secret = wsUtils.EncryptData(userAccountName, wsUtils.AdminEncryptionKey, encryptionEncoding);
				if (UseNetCoreServer(webServiceUrl))
					responseText = QlmLicenseWebServiceExtensions.CreateUserAccount(this, GetWebServiceUrl(webServiceUrl), secret, ua);
				else
				{
					responseText = CreateServiceClient(webServiceUrl, this.GUID, this.enableSoapExtension).CreateUserAccountAsync(QlmWebServiceUtils.soapExtension, secret, ua).Result.result;
				}
			}
			catch (WebException e)
			{
				responseText = ConstructErrorResponse(Resources.ServerError, e, webServiceUrl);
			}
			ILicenseInfo license = new LicenseInfo();
			if (ParseResults(responseText, ref license, ref message))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Same flow as CreateUserAccount, sent to the update endpoint instead of the create
		/// endpoint.
		/// </summary>
		public bool UpdateUserAccount(string webServiceUrl, string userAccountName, QlmAspService.QlmUserAccount ua, out string message)
		{
			message = string.Empty;
			string responseText = string.Empty;
			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);
			try
			{
				string secret = wsUtils.EncryptData(userAccountName, wsUtils.AdminEncryptionKey, encryptionEncoding);
				if (UseNetCoreServer(webServiceUrl))
					responseText = QlmLicenseWebServiceExtensions.UpdateUserAccount(this, GetWebServiceUrl(webServiceUrl), secret, ua);
				else
				{
					responseText = CreateServiceClient(webServiceUrl, this.GUID, this.enableSoapExtension).UpdateUserAccountAsync(QlmWebServiceUtils.soapExtension, secret, ua).Result.result;
				}
			}
			catch (WebException e)
			{
				responseText = ConstructErrorResponse(Resources.ServerError, e, webServiceUrl);
			}
			ILicenseInfo license = new LicenseInfo();
			if (ParseResults(responseText, ref license, ref message))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Same flow as UnlockUserAccount, sent to the delete endpoint with only the encrypted
		/// account name.
		/// </summary>
		public bool DeleteUserAccount(string webServiceUrl, string userAccountName, out string message)
		{
			message = string.Empty;
			string responseText = string.Empty;
			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);
			try
			{
				string secret = wsUtils.EncryptData(userAccountName, wsUtils.AdminEncryptionKey, encryptionEncoding);
				if (UseNetCoreServer(webServiceUrl))
					responseText = QlmLicenseWebServiceExtensions.DeleteUserAccount(this, GetWebServiceUrl(webServiceUrl), secret);
				else
				{
					responseText = CreateServiceClient(webServiceUrl, this.GUID, this.enableSoapExtension).DeleteUserAccountAsync(QlmWebServiceUtils.soapExtension, secret).Result.result;
				}
			}
			catch( WebException e)
			{
				responseText = ConstructErrorResponse(Resources.ServerError, e, webServiceUrl);
			}
			ILicenseInfo license = new LicenseInfo();
			if( ParseResults(responseText, ref license, ref message) )
				return true;
			else
				return false;
		}

		/// <summary>
		/// The whole vendorsXml string is encrypted before upload, and lastVendorUpdate is sent
		/// alongside it unencrypted. The response out parameter holds the raw server text, or the
		/// ConstructErrorResponse text after a WebException. The message that ParseResults fills is
		/// local and discarded, so callers see details only through response.
		/// </summary>
		public bool UploadVendors(string webServiceUrl, string vendorsXml, DateTime lastVendorUpdate, out string response)
		{
			// svc stays null on the .NET Core path; it is only assigned in the SOAP branch.
			QlmService svc = null;
			response = string.Empty;
			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);
			try
			{
				string msg = wsUtils.EncryptData(vendorsXml, wsUtils.AdminEncryptionKey, encryptionEncoding);
				if (UseNetCoreServer(webServiceUrl))
					response = QlmLicenseWebServiceExtensions.UploadVendors(this, GetWebServiceUrl(webServiceUrl), msg, lastVendorUpdate);
				else
				{
					svc = CreateServiceClient(webServiceUrl, this.GUID, this.enableSoapExtension);
					response = svc.UploadVendorsAsync(QlmWebServiceUtils.soapExtension, msg, lastVendorUpdate).Result.result;
				}
			}
			catch (WebException e)
			{
				response = ConstructErrorResponse(Resources.ServerError, e, webServiceUrl);
			}

			string message = string.Empty;
			ILicenseInfo license = new LicenseInfo();
			if (ParseResults(response, ref license, ref message))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Same pattern as UploadVendors, without a timestamp: providersXml is encrypted and sent,
		/// and the result comes back through response and the ParseResults verdict.
		/// </summary>
		public bool UploadECommerceProviders(string webServiceUrl, string providersXml, out string response)
		{
			QlmService svc = null;
			response = string.Empty;
			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);
			try
			{
				string msg = wsUtils.EncryptData(providersXml, wsUtils.AdminEncryptionKey, encryptionEncoding);
				if (UseNetCoreServer(webServiceUrl))
					response = QlmLicenseWebServiceExtensions.UploadECommerceProviders(this, GetWebServiceUrl(webServiceUrl), msg);
				else
				{
					svc = CreateServiceClient(webServiceUrl, this.GUID, this.enableSoapExtension);
					response = svc.UploadECommerceProvidersAsync(QlmWebServiceUtils.soapExtension, msg).Result.result;
				}
			}
			catch (WebException e)
			{
				response = ConstructErrorResponse(Resources.ServerError, e, webServiceUrl);
			}

			string message = string.Empty;
			ILicenseInfo license = new LicenseInfo();
			if (ParseResults(response, ref license, ref message))
				return true;
			else
				return false;
		}

        /// <summary>
        /// Unlike the other data set methods, this one does not clear dataSet first, so the
        /// caller's incoming value is sent with the SOAP request. The server's value then replaces
        /// it. After a WebException, dataSet keeps its incoming value. No ParseResults call is
        /// made, so callers must interpret response themselves.
        /// </summary>
        public void GetDataSetFromFeatures(string webServiceUrl, string features, LicenseInfo licenseInfoFilter, string featureOperator, ref string dataSet, out string response)
        {
			QlmService svc = null;
			response = string.Empty;
			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);
            try
            {
				string msg = wsUtils.EncryptData(features, wsUtils.AdminEncryptionKey, encryptionEncoding);
				// A null licenseInfoFilter sends an empty string instead of serialized XML.
				string infoFilterXml = string.Empty;
				if (licenseInfoFilter != null)
					infoFilterXml = licenseInfoFilter.SerializeToXml();

				if (UseNetCoreServer(webServiceUrl))
					response = QlmLicenseWebServiceExtensions.GetDataSetFromFeatures(this, GetWebServiceUrl(webServiceUrl), msg, infoFilterXml, featureOperator, ref dataSet);
				else
				{
					svc = CreateServiceClient(webServiceUrl, this.GUID, this.enableSoapExtension);
					QlmAspService.GetDataSetFromFeaturesRequest request = new QlmAspService.GetDataSetFromFeaturesRequest(QlmWebServiceUtils.soapExtension, msg, infoFilterXml, featureOperator, dataSet);
					QlmAspService.GetDataSetFromFeaturesResponse resp = svc.GetDataSetFromFeaturesAsync(request).Result;
					response = resp.result;
					dataSet = resp.dataSet;
				}
            }
            catch (WebException e)
            {
                response = ConstructErrorResponse(Resources.ServerError, e, webServiceUrl);
            }
        }

        /// <summary>
        /// The table is always LicenseInfo. Because dataSet is cleared at entry, the SOAP request
        /// always carries an empty data set.
        /// </summary>
        public void GetDataSet(string webServiceUrl, string filter, ref string dataSet, out string response)
        {
			QlmService svc = null;
			response = string.Empty;
			dataSet = string.Empty;
			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);
            try
            {
				// A null or empty filter is passed on unchanged. Otherwise the filter goes through
				// StripFilterWordWhere, and WHERE is prefixed unless the result starts with ORDER
				// BY, compared in upper case. For example, "Email = 'a'" becomes "WHERE Email =
				// 'a'", while "order by ID" is left as is.
				if( !string.IsNullOrEmpty(filter ))
				{
					filter = StripFilterWordWhere(filter);
					if( !filter.ToUpper().StartsWith("ORDER BY") )
						filter = string.Format("WHERE {0}", filter);
				}
				// Only the table name is encrypted. The filter travels as plain text in the same
				// request.
				string table = wsUtils.EncryptData("LicenseInfo", wsUtils.AdminEncryptionKey,encryptionEncoding);

				if (UseNetCoreServer(webServiceUrl))
					response = QlmLicenseWebServiceExtensions.GetDataSet(this, GetWebServiceUrl(webServiceUrl), table, filter, ref dataSet);
				else
				{
					svc = CreateServiceClient(webServiceUrl, this.GUID, this.enableSoapExtension);
					QlmAspService.GetDataSetRequest request = new QlmAspService.GetDataSetRequest(QlmWebServiceUtils.soapExtension, table, filter, dataSet);
					QlmAspService.GetDataSetResponse resp = svc.GetDataSetAsync(request).Result;
					response = resp.result;
					dataSet = resp.dataSet;
				}
            }
            catch (WebException e)
            {
                response = ConstructErrorResponse(Resources.ServerError, e, webServiceUrl);
            }
        }

        /// <summary>
        /// Same as GetDataSet, except the caller picks the table, which is encrypted the same way,
        /// and the filter follows the same WHERE and ORDER BY rules.
        /// </summary>
        public void GetDataSetEx(string webServiceUrl, string table, string filter, ref string dataSet, out string response)
        {
            QlmService svc = null;
            response = string.Empty;
            dataSet = string.Empty;
            DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);
			try
            {
				if( !string.IsNullOrEmpty(filter ))
				{
					filter = StripFilterWordWhere(filter);
					if( !filter.ToUpper().StartsWith("ORDER BY") )
						filter = string.Format("WHERE {0}", filter);
				}
				string secureTable = wsUtils.EncryptData(table, wsUtils.AdminEncryptionKey, encryptionEncoding);
				if (UseNetCoreServer(webServiceUrl))
					response = QlmLicenseWebServiceExtensions.GetDataSet(this, GetWebServiceUrl(webServiceUrl), secureTable, filter, ref dataSet);
				else
				{
					svc = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
					QlmAspService.GetDataSetRequest request = new QlmAspService.GetDataSetRequest(QlmWebServiceUtils.soapExtension, secureTable, filter, dataSet);
					QlmAspService.GetDataSetResponse resp = svc.GetDataSetAsync(request).Result;
					response = resp.result;
					dataSet = resp.dataSet;
				}
            }
            catch (WebException e)
            {
                response = ConstructErrorResponse(Resources.ServerError, e, webServiceUrl);
            }
        }

        /// <summary>
        /// Extends GetDataSetEx with maxRecords, distinctFieldValue and uniqueIDField. These three
        /// values are forwarded unchanged to either backend.
        /// </summary>
        public void GetDataSetEx2(string webServiceUrl, string table, string filter, int maxRecords, string distinctFieldValue, string uniqueIDField, ref string dataSet, out string response)
        {
			QlmService svc = null;
			response = string.Empty;
			dataSet = string.Empty;
			DisplayNagDialog();
			RefreshOnlineLicense(webServiceUrl);
			try
            {
				if (!string.IsNullOrEmpty(filter))
				{
					filter = StripFilterWordWhere(filter);
					if( !filter.ToUpper().StartsWith("ORDER BY") )
						filter = string.Format("WHERE {0}", filter);
				}
				string t1 = wsUtils.EncryptData(table, wsUtils.AdminEncryptionKey, encryptionEncoding);
				if (UseNetCoreServer(webServiceUrl))
					response = QlmLicenseWebServiceExtensions.GetDataSetEx2(this, GetWebServiceUrl(webServiceUrl), t1, filter, maxRecords, distinctFieldValue, uniqueIDField, ref dataSet);
				else
				{
					svc = CreateServiceClient(webServiceUrl, this.GUID, enableSoapExtension);
					// The SOAP request carries the empty dataSet set at entry; the real value
					// comes back in resp.dataSet.
					QlmAspService.GetDataSetEx2Request request = new QlmAspService.GetDataSetEx2Request(QlmWebServiceUtils.soapExtension, t1, filter, maxRecords,distinctFieldValue,uniqueIDField, dataSet);
					QlmAspService.GetDataSetEx2Response resp = svc.GetDataSetEx2Async(request).Result;
					response = resp.result;
					dataSet = resp.dataSet;
				}
            }
            catch (WebException e)
            {
                response = ConstructErrorResponse(Resources.ServerError, e, webServiceUrl);
            }
        }

        /// <summary>
        /// Forwards to GetCompressedDataSetEx with -1 as maxRecords.
        /// </summary>
        public void GetCompressedDataSet(string webServiceUrl, string table, string filter, ref string dataSet, out string response)
        {
			GetCompressedDataSetEx(webServiceUrl, table, filter, -1, ref dataSet, out response);
        }
			
		/// <summary>
		/// Fetches compressed bytes through GetCompressedDataSetEx2 and turns them back into a
		/// string with DecompressToString.
		/// </summary>
		public void GetCompressedDataSetEx(string webServiceUrl, string table, string filter, int maxRecords, ref string dataSet, out string response)
        {
            byte[] ds = null;
            response = string.Empty;
            dataSet = string.Empty;
			// response is assigned here by GetCompressedDataSetEx2, which replaces the empty value
			// set above.
			GetCompressedDataSetEx2(webServiceUrl, table, filter, maxRecords, out ds, out response);
			// When GetCompressedDataSetEx2 yields no bytes, dataSet stays the empty string set at
			// entry and DecompressToString is skipped.
			if (ds != null)
				dataSet = DecompressToString(ds);
        }
		#endregion Public Methods
	}
}
