/*
 * Turns license data into HubSpot card JSON, checks the signatures on incoming HubSpot requests,
 * and reads order and customer fields from webhook requests. GetLicenseData builds one result per
 * license row. It uses GetServerUrl and GetPortalAddress to form the action and portal links, and
 * these prefer configured server properties over values worked out from the current request URL.
 * ValidateHash picks a v1, v2 or v3 check from the request headers, and WebHookHandler runs it
 * before parsing the payload into customer fields. Those customer fields, the order and receipt
 * IDs and the quantity are base-class fields that the property getters below fill lazily from the
 * request.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Text;
using System.Web;

using QlmLicenseLib;
using QlmSvcLib;
using QlmServerUtils;
using QlmServerHelper;

using Microsoft.AspNetCore.Http;
using HttpContext = Microsoft.AspNetCore.Http.HttpContext;
using Newtonsoft.Json;

namespace Qlmsvc
{
    /// <summary>
    /// ECommerceProvider that serves HubSpot, both as a CRM card data source and as a webhook
    /// sender; most members override base hooks that the license server calls during key generation
    /// and order handling.
    /// </summary>
    public class HubSpot : ECommerceProvider
    {
        const string ISO_8601_LONG_FORMAT = "yyyy-MM-ddThh:mm:ss";
        const string JSON_DATETIME_FORMAT = "yyyy-MM-ddTHH:mm:ss.fffK";
        /// <summary>
        /// Created in Init and used to read the "hubspot" and "QlmLicenseWizard" server properties
        /// that override the window sizes and derived URLs.
        /// </summary>
        QlmServerPropertyMgr m_serverPropertyMgr;
        string ApiUserName;
        string APIPage;
        int DisplayRefreshRate;
        int MaxRecentLicenses;
        bool RetrieveClientVersion;

        /// <summary>
        /// Used when there is no HTTP context; every request-based getter then falls back to its
        /// cached base field, and GetLicenseData cannot derive URLs.
        /// </summary>
        public HubSpot(QlmContext qlmContext) : base(qlmContext)
        {
            ApiUserName = "Licensing Manager";
            Init();
        }

        /// <summary>
        /// Unlike the other constructor, this one leaves ApiUserName unset.
        /// </summary>
        public HubSpot(QlmContext qlmContext, HttpContext m_context) : base(qlmContext, m_context) 
        {
            Init();
        }

        /// <summary>
        /// Both constructors call this after the base constructor, so qlmContext is already
        /// available to the property manager.
        /// </summary>
        private void Init()
        {
            m_serverPropertyMgr = new QlmServerPropertyMgr(qlmContext);

            APIPage = "qlmhubspotapi.ashx";

            DisplayRefreshRate = 15;

            this.MaxRecentLicenses = 20;

            RetrieveClientVersion = true;
        }

        /// <summary>
        /// Copies a posted "referrer" form field into hashArguments as "is_avkey", but only when
        /// the caller has not already put "referrer" in the table; the "referrer" key itself is not
        /// added.
        /// </summary>
        public override void ParseUrl(HttpContext context, Hashtable hashArguments, ref string errorMessage)
        {
            try
            {
                if (hashArguments.Contains("referrer") == false)
                {
                    string referrer = RequestForm(context.Request, "referrer");
                    if (!string.IsNullOrEmpty(referrer))
                    {
                        // We can extract the activation keys from referrer
                        hashArguments["is_avkey"] = referrer;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Error extracting referrer. " + ex.Message;
            }
        }

        public override void WriteKeyStart(int nProductID, int nMajorVersion, int nMinorVersion)
        {

        }

        /// <summary>
        /// Joins keys with '&amp;', so WriteKey("A") then WriteKey("B") leaves m_strKeys as
        /// "A&amp;B"; m_strKeys must be a non-null string before the first call because its Length
        /// is read.
        /// </summary>
        public override void WriteKey(string strKey)
        {
            if (m_strKeys.Length > 0)
            {
                m_strKeys = m_strKeys + "&" + strKey;
            }
            else
            {
                m_strKeys = strKey;
            }
        }

        /// <summary>
        /// Writes the joined keys to the response only when an HTTP context exists; the joined
        /// string is returned in that case and an empty string otherwise.
        /// </summary>
        public override string WriteKeyEnd()
        {
            string ret = string.Empty;

            if (m_context != null)
            {
                ret = m_strKeys;
                WriteResponse(m_strKeys);
            }
            return ret;
        }

        public override void WriteEnd()
        {
            // nothing here
        }

        /// <summary>
        /// Sends the message as the whole response body; the activation key is not used.
        /// </summary>
        public override void WriteMaintenanceRenewalResponse(string activationKey, string msg)
        {
            WriteResponse(msg);
        }

        /// <summary>
        /// Wraps an error or empty state in a one-result card so the HubSpot side still receives
        /// the same JSON shape as a normal license list.
        /// </summary>
        public override string ConstructErrorResponse(string title, string status, string errorMessage)
        {
            var hubspotCard = new HubSpotLicenseCard();

            // add the error as a result in the hubspot card
            HubSpotResult hubspotResult = new HubSpotResult();
            // Fixed placeholder ID, since this result does not come from a license row.
            hubspotResult.objectId = 99999;
            hubspotResult.ticket_ype = "License";
            hubspotResult.title = title;
            hubspotResult.created = DateTime.UtcNow;
            hubspotResult.updated = DateTime.UtcNow;
            hubspotResult.Status = status;
            if (string.IsNullOrEmpty(errorMessage) == false)
            {
                hubspotResult.AddProperty("Error", "STRING", errorMessage);
            }
            hubspotCard.results.Add(hubspotResult);

            return JsonConvert.SerializeObject(hubspotCard);
        }


        /// <summary>
        /// Each row becomes one HubSpotResult with its properties and three iframe actions; a row
        /// that throws is skipped and its message is appended to errorMessage, while the remaining
        /// rows are still returned.
        /// </summary>
        public override string GetLicenseData(LicenseInfoDs.qryLicenseInfoDataTable dt, out string errorMessage)
        {
            errorMessage = string.Empty;

            // Null or empty input gives an error-shaped card with status "NoLicense" and an empty
            // title instead of an empty results list.
            if (dt == null || dt.Rows.Count == 0)
            {
                return ConstructErrorResponse("", "NoLicense", string.Empty);
            }

            var hubspotCard = new HubSpotLicenseCard();

            // Server properties are loaded once here, before the per-row GetServerProperty calls.
            m_serverPropertyMgr.InitServerProperties();

            // Configured serverUrl or one derived from the request; GetServerUrl(out) on the next
            // line reads m_context.Request directly, so this method expects a live HTTP context.
            string host = GetServerUrl();
            bool netCoreVersion = true;
            // Overwrites the initial true: a request URL containing ".ashx" makes this false, and
            // the action pages then get ".aspx".
            GetServerUrl(out netCoreVersion);
            string portalAddress = GetPortalAddress();


            foreach (LicenseInfoDs.qryLicenseInfoRow row in dt.Rows)
            {
                try
                {
                    // settings that are common for all results
                    string extension = ".aspx";
                    // Example: host "H" and key "K" give "H/qlmlicenseinfo?is_avkey=K" when
                    // netCoreVersion is true and "H/qlmlicenseinfo.aspx?is_avkey=K" otherwise.
                    if (netCoreVersion)
                    {
                        extension = string.Empty;
                    }
                    // The activation key is inserted as-is with no URL encoding.
                    string actionWindowURLBase = $"{host}/qlmlicenseinfo{extension}?is_avkey={row.ActivationKey}";
                    string deactivateActionWindowURL = $"{host}/qlmreleaselicense{extension}?is_avkey={row.ActivationKey}";
                    string activateActionWindowURL = $"{host}/qlmwebactivation{extension}?is_avkey={row.ActivationKey}";
                    string link = $"{portalAddress}?is_avkey={row.ActivationKey}";

                    HubSpotResult hubspotResult = new HubSpotResult();

                    // LicenseID serves as the card object ID, OrderDate as created and
                    // LastAccessedDate as updated.
                    hubspotResult.objectId = row.LicenseID;
                    hubspotResult.ticket_ype = "License";
                    hubspotResult.title = string.Format("{0} {1}.{2}", row.ProductName, row.MajorVersion, row.MinorVersion);
                    hubspotResult.created = row.OrderDate;
                    hubspotResult.updated = row.LastAccessedDate;
                    hubspotResult.link = link;

                    // Status
                    SetStatus(row, hubspotResult);

                    // license specific fields
                    hubspotResult.AddProperty("License Model", "STRING", ((QlmLicenseLib.ELicenseModel)row.LicenseModel).ToString());
                    // Property values are passed as strings even for NUMERIC and DATETIME types.
                    hubspotResult.AddProperty("Total Seats", "NUMERIC", row.NumLicenses.ToString());
                    hubspotResult.AddProperty("Available Seats", "NUMERIC", row.AvailableLicenses.ToString());
                    // Floating seats are listed only when the field is set and positive.
                    if (!row.IsFloatingSeatsNull() && row.FloatingSeats > 0)
                    {
                        hubspotResult.AddProperty("Floating Seats", "NUMERIC", row.FloatingSeats.ToString());
                    }
                    if (!row.IsSubscriptionExpiryDateNull())
                    {
                        // DATETIME values are milliseconds since 1970 from ConvertToUnixTimestamp.
                        hubspotResult.AddProperty("Expiry Date", "DATETIME", ConvertToUnixTimestamp(row.SubscriptionExpiryDate).ToString());
                    }
                    if (!row.IsMaintenanceRenewalDateNull())
                    {
                        hubspotResult.AddProperty("Maintenance Plan", "DATETIME", ConvertToUnixTimestamp(row.MaintenanceRenewalDate).ToString());
                    }
                    // The client version is shown only for single-seat licenses that have a
                    // non-empty version.
                    if (row.NumLicenses == 1 && !row.IsClientVersionNull() && string.IsNullOrEmpty(row.ClientVersion) == false)
                    {
                        // we show the version if the license is for only one user and we have been able to retrieve it from the license
                        hubspotResult.AddProperty("Client Version", "STRING", row.ClientVersion);
                    }
                    hubspotResult.AddProperty("Activation Key", "STRING", row.ActivationKey);

                    // Width and height default to 610 and 600 and are read again for every row.
                    int actionModalWidth = m_serverPropertyMgr.GetServerProperty(m_context, "hubspot", "actionWindowWidth", 610);

                    int actionModalHeight = m_serverPropertyMgr.GetServerProperty(m_context, "hubspot", "actionWindowHeight", 600);

                    // Enabled features
                    string features = QlmDbUtils.GetEnabledFeatures(qlmContext, row, "ProductID", "MajorVersion", "MinorVersion", ref errorMessage);

                    // GetEnabledFeatures takes errorMessage by ref, so its errors end up in the
                    // same string this method returns.
                    if (string.IsNullOrEmpty(features) == false)
                    {
                        hubspotResult.AddProperty("Features", "STRING", features);
                    }

                    // Every result gets the same three actions, Details, Deactivate and Activate,
                    // with one shared modal size.
                    hubspotResult.AddActionIframe(actionWindowURLBase, "Details", actionModalWidth, actionModalHeight);
                    hubspotResult.AddActionIframe(deactivateActionWindowURL, "Deactivate", actionModalWidth, actionModalHeight);
                    hubspotResult.AddActionIframe(activateActionWindowURL, "Activate", actionModalWidth, actionModalHeight);

                    // add the license to the results list
                    hubspotCard.results.Add(hubspotResult);

                }
                catch (Exception exc)
                {
                    // Messages are concatenated without a separator.
                    errorMessage += exc.Message;
                }
            }
            // When every row fails, the card is serialized with an empty results list.
            return JsonConvert.SerializeObject(hubspotCard);
        }

        // returns the url of the current request and whether the server is the .NET Core version
        private string GetServerUrl(out bool netCoreVersion)
        {
            // The whole URL, path included, is lowercased, so the ".ashx" test and the IndexOf
            // calls in the callers do not depend on case.
            string url = $"{m_context.Request.Scheme}://{m_context.Request.Host}{m_context.Request.PathBase}{m_context.Request.Path}".ToLower();
            // Example: a path ending in "qlmhubspotapi.ashx" gives false; "qlmhubspotapi" with no
            // extension gives true.
            netCoreVersion = !url.Contains(".ashx");
            return url;
        }

        // returns the server url including virtual directory (if any)
        private string GetServerUrl()
        {
            bool netCoreVersion = false;
            // A non-empty configured value is returned unchanged and the request is not inspected.
            string serverUrl = m_serverPropertyMgr.GetServerProperty(m_context, "hubspot", "serverUrl", "");

            try
            {
                if (string.IsNullOrEmpty(serverUrl))
                {
                    if (m_context != null)
                    {
                        string requestUrl = GetServerUrl(out netCoreVersion);
                        // The callers cut the URL at the API page name to get the application
                        // base.
                        string page = netCoreVersion ? "qlmhubspotapi" : "qlmhubspotapi.ashx";

                        int index = requestUrl.IndexOf(page);
                        if (index != -1)
                        {
                            serverUrl = requestUrl.Substring(0, index - 1);
                        }
                    }
                }
            }
            catch
            {
            }
            return serverUrl;
        }

        // returns the final url including virtual directory (if any)
        private string GetPortalAddress()
        {
            bool netCoreVersion = false;
            // The configured license wizard URL, when set, is used directly as the portal address.
            string portalAddress = m_serverPropertyMgr.GetServerProperty(m_context, "QlmLicenseWizard", "UrlToValidate", "");

            try
            {
                if (string.IsNullOrEmpty(portalAddress))
                {
                    if (m_context != null)
                    {
                        string requestUrl = GetServerUrl(out netCoreVersion);
                        // The suffix matches the hosting style found by GetServerUrl(out).
                        string suffix = netCoreVersion ? "/qlmlicenseinfo" : "/qlmlicenseinfo.aspx";
                        string page = netCoreVersion ? "qlmhubspotapi" : "qlmhubspotapi.ashx";

                        int index = requestUrl.IndexOf(page);
                        if (index != -1)
                        {
                            portalAddress = requestUrl.Substring(0, index - 1);
                            portalAddress = portalAddress + suffix;
                        }
                    }
                }
            }
            catch
            {
            }
            return portalAddress;
        }

        /// <summary>
        /// Re-encodes the '&amp;' separators inside the is_avkey value so that keys joined with
        /// '&amp;' by WriteKey stay one value, and keeps the last '&amp;' before "qlm_dssid" as the
        /// real parameter separator.
        /// </summary>
        public static string FixQueryString(string _queryString)
        {
            string FixedQueryString = _queryString;

            try
            {
                // Scanning starts just after the "is_avkey" text.
                int IndexofAVKey = FixedQueryString.IndexOf("is_avkey") + "is_avkey".Length;
                // If "qlm_dssid" does not follow, EndIndex is -1, neither loop runs and the string
                // comes back unchanged.
                int EndIndex = FixedQueryString.IndexOf("qlm_dssid", IndexofAVKey);
                int AmpersandCount = 0;

                //get count of ampersands
                for (int i = IndexofAVKey; i < EndIndex; i++)
                {
                    if (FixedQueryString[i] == '&')
                        AmpersandCount++;
                }

                // A single '&' is the separator before qlm_dssid and is left alone; example:
                // "is_avkey=A&B&C&qlm_dssid=x" has three, so the first two become %26, giving
                // "is_avkey=A%26B%26C&qlm_dssid=x".
                if (AmpersandCount > 1)
                {
                    int count = 0;
                    for (int i = IndexofAVKey; i < EndIndex; i++)
                    {
                        // Stops after AmpersandCount - 1 replacements so the final separator
                        // survives.
                        if (count == AmpersandCount - 1)
                            break;

                        if (FixedQueryString[i] == '&')
                        {
                            //Replace ampersand with %26
                            FixedQueryString = FixedQueryString.Remove(i, 1);
                            // The string grows by two characters per replacement; the loop then
                            // passes over the inserted "26" characters, which are not ampersands.
                            FixedQueryString = FixedQueryString.Insert(i, "%26");

                            count++;
                        }
                    }

                }
            }
            catch (Exception)
            {

            }

            return FixedQueryString;
        }

        /// <summary>
        /// Checks run in a fixed order: Disabled wins over expiry, and expiry wins over trial.
        /// </summary>
        private void SetStatus(LicenseInfoDs.qryLicenseInfoRow row, HubSpotResult hubspotResult)
        {
            if (row.Disabled == true)
            {
                hubspotResult.Status = "Revoked";
            }
            else 
            {
                if (row.IsSubscriptionExpiryDateNull() == false)
                {
                    // The expiry date is compared with UtcNow, so it is treated as UTC.
                    if (row.SubscriptionExpiryDate < DateTime.UtcNow)
                    {
                        hubspotResult.Status = "Expired";
                    }
                    else if (((QlmLicenseLib.ELicenseModel)row.LicenseModel).ToString() == "trial") 
                    {
                        // Reached only when the license model's enum name is exactly lowercase
                        // "trial" and a future expiry date exists.
                        hubspotResult.Status = "Trial";
                    }
                    else
                    {
                        hubspotResult.Status = "Valid";
                    }
                }
                else
                {
                    // A license with no expiry date is reported as Valid whatever its model.
                    hubspotResult.Status = "Valid";
                }
            }
        }


        /// <summary>
        /// Returns milliseconds, not seconds, since 1970-01-01; for example, 1970-01-02 gives
        /// 86,400,000, and dates before 1970 give negative values.
        /// </summary>
        private long ConvertToUnixTimestamp(DateTime date)
        {
            // The DateTime kind is not taken into account; the raw ticks are subtracted.
            TimeSpan diff = date - new DateTime(1970, 1, 1);
            return (long)diff.TotalMilliseconds;
        }

        /// <summary>
        /// This function validates the hubspot Signed hash.
        /// </summary>
        public bool ValidateHash(HttpContext context, ref System.Text.StringBuilder sbLog)
        {
            // Any exception during the version choice or the check gives false, and the message is
            // logged.
            try
            {
                if (context == null)
                {
                    sbLog.AppendFormat($"ValidateHash: Context is null.");
                    return false;
                }

                // Check if this is a v3 request (has X-HubSpot-Signature-v3 header)
                string v3Signature = (string)context.Request.Headers["X-HubSpot-Signature-v3"];
                // A v3 header takes precedence even when X-HubSpot-Signature-Version says v2.
                if (!string.IsNullOrEmpty(v3Signature))
                {
                    sbLog.AppendFormat($"ValidateHash: Using signature version v3.{Environment.NewLine}");
                    return ValidateHashV3(context, ref sbLog);
                }

                // Check X-HubSpot-Signature-Version header for v2
                string sigVersion = (string)context.Request.Headers["X-HubSpot-Signature-Version"];
                // The version header is compared case-insensitively, so "V2" also selects v2.
                if (string.Equals(sigVersion, "v2", StringComparison.OrdinalIgnoreCase))
                {
                    sbLog.AppendFormat($"ValidateHash: Using signature version v2.{Environment.NewLine}");
                    return ValidateHashV2(context, ref sbLog);
                }

                // Default to v1 signature validation
                sbLog.AppendFormat($"ValidateHash: Using signature version v1.{Environment.NewLine}");
                // Requests with neither header, or with any other version value, are checked as
                // v1.
                return ValidateHashV1(context, ref sbLog);
            }
            catch (Exception exc)
            {
                sbLog.AppendFormat("Exception: {0}", exc.Message);
            }

            return false;
        }

        /// <summary>
        /// Builds the request URL for hash validation:
        /// scheme + host + path base + path + query string.
        /// Anything from a second '?' delimiter on is removed.
        /// </summary>
        private static string BuildSignedRequestUrl(HttpContext context)
        {
            // Path base, path and query string are joined first so the second-'?' search covers
            // the query as well; QueryString.Value already starts with '?'.
            var url = (context.Request.PathBase.Value ?? string.Empty)
                    + (context.Request.Path.Value ?? string.Empty)
                    + (context.Request.QueryString.Value ?? string.Empty);

            // Find the first '?' — it's the main query string delimiter
            int firstQ = url.IndexOf('?');
            // Example: "/app/api?a=1?b=2" is cut to "/app/api?a=1" before scheme and host are
            // added.
            if (firstQ >= 0)
            {
                // Find a second '?' after the first
                int secondQ = url.IndexOf('?', firstQ + 1);
                if (secondQ >= 0)
                {
                    url = url.Substring(0, secondQ);
                }
            }

            // Prepend scheme and host to form a full URL
            return $"{context.Request.Scheme}://{context.Request.Host}{url}";
        }

        /// <summary>
        /// Validates the hubspot v1 Signed hash.
        /// </summary>
        private bool ValidateHashV1(HttpContext context, ref System.Text.StringBuilder sbLog)
        {
            // Returns true only on an exact string match between the header and the computed
            // signature.
            bool ret = false;

            try
            {
                if (context != null)
                {
                    string requestSignature = (string)context.Request.Headers["X-HubSpot-Signature"];

                    string url = BuildSignedRequestUrl(context);

                    // Unlike v3, v1 and v2 re-encode the is_avkey ampersands before signing.
                    url = FixQueryString(url);

                    // The method is always "GET" here, whatever the actual request method, and the
                    // shared key is prefixed to the signed text rather than used as the HMAC key.
                    string toSign = ProviderSharedKey + "GET" + url;
                    string signature = CalcHMACSHA256Hash(toSign);

                    sbLog.AppendFormat("Signature: {0}, CalculatedSignature: {1}", requestSignature, signature);

                    // A missing X-HubSpot-Signature header gives null here and so never matches.
                    if (signature == requestSignature)
                    {
                        return true;
                    }
                }
                else
                {
                    sbLog.AppendFormat($"ValidateHash: Context is null.");
                }
            }
            catch (Exception exc)
            {
                sbLog.AppendFormat("Exception: {0}", exc.Message);
            }

            return ret;
        }

        /// <summary>
        /// Validates the hubspot v2 Signed hash.
        /// Signature is calculated over: shared key + method + url + body
        /// </summary>
        private bool ValidateHashV2(HttpContext context, ref System.Text.StringBuilder sbLog)
        {
            bool ret = false;

            try
            {
                if (context != null)
                {
                    // v2 uses the same header as v1; only the signed text differs.
                    string requestSignature = (string)context.Request.Headers["X-HubSpot-Signature"];

                    // Get HTTP method (GET, POST, etc.)
                    string method = context.Request.Method;

                    // Build the full request URL with query string
                    string url = BuildSignedRequestUrl(context);
                    // The same query-string fix as v1, applied after the second '?' is cut off.
                    url = FixQueryString(url);

                    // In this class ReadWebHookInput returns the request query string, so the
                    // query appears both in url and as the body part of the signed text.
                    string requestBody = ReadWebHookInput();

                    // V2 signature string: method + url + body
                    string toSign = ProviderSharedKey + method + url + requestBody;
                    // Same hash call as v1, with the shared key inside the signed text.
                    string signature = CalcHMACSHA256Hash(toSign);

                    sbLog.AppendFormat("Signature: {0}, CalculatedSignature: {1}", requestSignature, signature);

                    if (signature == requestSignature)
                    {
                        return true;
                    }
                }
                else
                {
                    sbLog.AppendFormat($"ValidateHash: Context is null.");
                }
            }
            catch (Exception exc)
            {
                sbLog.AppendFormat("Exception: {0}", exc.Message);
            }

            return ret;
        }

        /// <summary>
        /// Validates the hubspot v3 Signed hash.
        /// Signature is calculated over: method + url + body + timestamp
        /// Signature is base64-encoded HMAC-SHA256.
        /// </summary>
        private bool ValidateHashV3(HttpContext context, ref System.Text.StringBuilder sbLog)
        {
            bool ret = false;

            try
            {
                if (context != null)
                {
                    string requestSignature = (string)context.Request.Headers["X-HubSpot-Signature-v3"];
                    // The timestamp is in milliseconds since the Unix epoch and is also part of
                    // the signed text.
                    string timestamp = (string)context.Request.Headers["X-HubSpot-Request-Timestamp"];

                    if (string.IsNullOrEmpty(timestamp))
                    {
                        sbLog.AppendFormat("ValidateHashV3: Missing X-HubSpot-Request-Timestamp header.");
                        return false;
                    }

                    // Replay attack prevention: reject requests older than 5 minutes
                    if (long.TryParse(timestamp, out long requestTimestamp))
                    {
                        long currentTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                        // Example: now 1,000,000 and timestamp 600,000 differ by 400,000 ms, more
                        // than 300,000, so the request is rejected.
                        long fiveMinutesMs = 5 * 60 * 1000;
                        if (currentTimestamp - requestTimestamp > fiveMinutesMs)
                        {
                            sbLog.AppendFormat("ValidateHashV3: Timestamp is older than 5 minutes. Rejecting request.");
                            return false;
                        }
                    }
                    else
                    {
                        sbLog.AppendFormat("ValidateHashV3: Invalid timestamp format: {0}", timestamp);
                        return false;
                    }

                    // Get HTTP method
                    string method = context.Request.Method;

                    // Build the full request URL
                    string url = BuildSignedRequestUrl(context);

                    // Read the request body (if present)
                    string requestBody = string.Empty;
                    // GET, HEAD and DELETE requests sign with an empty body; other methods read
                    // one through ReadWebHookInput.
                    if (!string.Equals(method, "GET", StringComparison.OrdinalIgnoreCase) &&
                        !string.Equals(method, "HEAD", StringComparison.OrdinalIgnoreCase) &&
                        !string.Equals(method, "DELETE", StringComparison.OrdinalIgnoreCase))
                    {
                        requestBody = ReadWebHookInput();
                    }

                    // V3 signature string: method + url + requestBody + timestamp
                    string toSign = method + url + requestBody + timestamp;

                    // Here the shared key is the HMAC key and is not part of the signed text; the
                    // result is Base64, unlike the v1 and v2 hashes.
                    string signature = CalcHMACSHA256HashBase64(toSign, ProviderSharedKey);

                    // The log records the full signed text as well as both signatures.
                    sbLog.AppendFormat("Signature: {0}, ToSign: {1}, CalculatedSignature: {2}", requestSignature, toSign, signature);

                    if (signature == requestSignature)
                    {
                        return true;
                    }
                }
                else
                {
                    sbLog.AppendFormat($"ValidateHash: Context is null.");
                }
            }
            catch (Exception exc)
            {
                sbLog.AppendFormat("Exception: {0}", exc.Message);
            }

            return ret;
        }

        /// <summary>
        /// Ignores all of its inputs and always gives one seat and no features.
        /// </summary>
        private void GetLicenseInfo(NameValueCollection coll, string licenseType, ref int quantity, ref string features, ref System.Text.StringBuilder sbLog)
        {
            features = string.Empty;
            quantity = 1;
        }


        /// <summary>
        /// Turns a subscription ID into a "payment_create" action in which the order and receipt
        /// numbers are both that ID.
        /// </summary>
        private WebHookAction DecodeRequest1(NameValueCollection coll, string subscriptionID, ref System.Text.StringBuilder sbLog)
        {
            WebHookAction action = new WebHookAction();

            try
            {
                action.name = "New license order";
                NameValueCollection nvc = new NameValueCollection();
                // Setting the base fields means the OrderID and ReceiptID getters later return
                // this ID without reading the request.
                receiptID = subscriptionID;
                orderID = subscriptionID;
                nvc.Add("order_num", orderID);
                nvc.Add("receipt_num", receiptID);
                nvc.Add("action_type", "payment_create");
                action.nvc = nvc;
                sbLog.AppendFormat("orderId: {0}", subscriptionID);
            }
            catch (Exception exc)
            {
                sbLog.Append(exc.Message);
            }

            return action;
        }

        /// <summary>
        /// Returns null when the field is absent, as NameValueCollection.Get does, and logs the
        /// name and value only for non-empty values.
        /// </summary>
        private string GetFormInput(NameValueCollection coll, string fieldName, System.Text.StringBuilder sbLog)
        {
            string ret = string.Empty;

            try
            {
                ret = coll.Get(fieldName);
                if (!string.IsNullOrEmpty(ret))
                {
                    sbLog.AppendFormat("{0}: {1}", fieldName, ret);
                    sbLog.AppendLine();
                }
                else
                {
                    // The field name is not included in the empty-value log line.
                    sbLog.Append("Empty field value.");
                    sbLog.AppendLine();
                }
            }
            catch
            {
            }
            return ret;
        }

        /// <summary>
        /// Returns null when signature validation fails, and otherwise a list that holds one action
        /// on success or none if parsing threw; validation uses m_context, not the json argument.
        /// </summary>
        public override List<WebHookAction> WebHookHandler(string json, QlmLicense qlmLicense, out string errorMessage, out string logMessage)
        {
            errorMessage = string.Empty; // no error
            logMessage = string.Empty;
            StringBuilder sbError = new System.Text.StringBuilder(); // For OpenAPI errors
            StringBuilder sbLog = new System.Text.StringBuilder(); // For OpenAPI log
            List<WebHookAction> actions = new List<WebHookAction>();

            try
            {
                // The request must pass ValidateHash before any customer field is read.
                if (ValidateHash(m_context, ref sbLog) == true)
                {
                    NameValueCollection coll;

                    // The payload is parsed as URL-encoded name=value pairs, not as JSON.
                    coll = HttpUtility.ParseQueryString(json);

                    //default is First_Name, Last_Name, Email
                    customerName = GetFormInput(coll, "First_Name", sbLog) + " " + GetFormInput(coll, "Last_Name", sbLog);
                    // Could also come as firstName and lastName
                    if (string.IsNullOrWhiteSpace(customerName) == true)
                    {
                        // Missing fields come back null and join to " ", which is whitespace, so
                        // this camelCase pair is tried next.
                        customerName = GetFormInput(coll, "firstName", sbLog) + " " + GetFormInput(coll, "lastName", sbLog);
                    }

                    // These assignments fill the base fields, so the customer getters below return
                    // them without reading the request again.
                    customerEmail = GetFormInput(coll, "email", sbLog);
                    customerCompany = GetFormInput(coll, "company", sbLog);
                    customerAddress1 = GetFormInput(coll, "address", sbLog);
                    customerAddress2 = GetFormInput(coll, "address2", sbLog);
                    customerCity = GetFormInput(coll, "city", sbLog);
                    customerState = GetFormInput(coll, "state", sbLog);
                    customerZip = GetFormInput(coll, "zipcode", sbLog);
                    customerCountry = GetFormInput(coll, "country", sbLog);
                    customerPhone = GetFormInput(coll, "phone_number", sbLog);

                    // The whole parsed collection travels with the action, so callers can read
                    // fields that are not copied here.
                    WebHookAction action = new WebHookAction() { name = "Hubspot request" };
                    action.nvc = coll;
                    action.email = GetFormInput(coll, "email", sbLog);
                    action.company = GetFormInput(coll, "company", sbLog);

                    actions.Add(action);
                    sbLog.AppendFormat("Number of actions: {0}", actions.Count);
                    sbLog.AppendLine();
                }
                else
                {
                    // The authentication failure is written to a "logs" folder under the
                    // application base directory, and the result of that call becomes
                    // errorMessage.
                    errorMessage = WriteLogInt(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs"), sbLog.ToString() + ": " + sbError.ToString(), "Error", "Hubspot authentication failed.");
                    // The finally block still runs on this path and fills logMessage.
                    return null;
                }

            }
            catch (Exception exc)
            {
                sbLog.AppendLine(exc.Message);
            }
            finally
            {
                // This runs on every path, including the null return and exceptions; sbError is
                // never written in this method, so errorMessage keeps its earlier value.
                logMessage = (sbLog == null) ? string.Empty : sbLog.ToString();
                errorMessage = (sbError == null) ? string.Empty : errorMessage + sbError.ToString();
            }

            return actions;
        }


        public override string ReadWebHookInput()
        {
            if (m_context != null)
            {
                // Returns the query string, with its leading '?' when non-empty, instead of a
                // request body; the v2 and v3 checks sign this string.
                return m_context.Request.QueryString.ToString();
            }
            return string.Empty;
        }


        /// <summary>
        /// The first non-empty value is cached in orderID, and form field "a" is read only while
        /// the cache is empty.
        /// </summary>
        public override string OrderID
        {
            get
            {
                if (string.IsNullOrEmpty(orderID) == false)
                    return orderID;

                if (m_context != null)
                {
                    orderID = RequestForm(m_context.Request, "a");
                }
                return orderID;
            }
        }
        /// <summary>
        /// Caches in receiptID the same way, from form field "e".
        /// </summary>
        public override string ReceiptID
        {
            get
            {
                if (string.IsNullOrEmpty(receiptID) == false)
                    return receiptID;

                if (m_context != null)
                {
                    receiptID = RequestForm(m_context.Request, "e");
                }
                return receiptID;
            }
        }

        /// <summary>
        /// Caches the form value so later reads skip the request.
        /// </summary>
        public override string CustomerEmail
        {
            get
            {
                if (!string.IsNullOrEmpty(customerEmail))
                    return customerEmail;

                if (m_context != null)
                {
                    customerEmail = RequestForm(m_context.Request, "email");
                }
                return customerEmail;
            }
        }

        /// <summary>
        /// Unlike OrderID and CustomerEmail, this and the following address getters return the form
        /// value without caching it, so each read hits the request again.
        /// </summary>
        public override string CustomerName
        {
            get
            {
                if (string.IsNullOrEmpty(customerName) == false)
                    return customerName;

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "customerName");
                }
                return customerName;
            }
        }

        public override string CustomerCompany
        {
            get
            {
                if (string.IsNullOrEmpty(customerCompany) == false)
                    return customerCompany;

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "company");
                }
                return customerCompany;
            }
        }

        public override string CustomerAddress1
        {
            get
            {
                if (string.IsNullOrEmpty(customerAddress1) == false)
                    return customerAddress1;

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "address");
                }
                return customerAddress1;
            }
        }

        /// <summary>
        /// Reads form field "Address_line_2", while WebHookHandler fills the same base field from
        /// "address2".
        /// </summary>
        public override string CustomerAddress2
        {
            get
            {
                if (string.IsNullOrEmpty(customerAddress2) == false)
                    return customerAddress2;

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "Address_line_2");
                }
                return customerAddress2;
            }
        }

        public override string CustomerCity
        {
            get
            {
                if (string.IsNullOrEmpty(customerCity) == false)
                    return customerCity;

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "city");
                }
                return customerCity;
            }
        }

        public override string CustomerState
        {
            get
            {
                if (string.IsNullOrEmpty(customerState) == false)
                    return customerState;

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "state");
                }
                return customerState;
            }
        }

        public override string CustomerZip
        {
            get
            {
                if (string.IsNullOrEmpty(customerZip) == false)
                    return customerZip;

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "zipcode");
                }
                return customerZip;
            }
        }

        public override string CustomerCountry
        {
            get
            {
                if (string.IsNullOrEmpty(customerCountry) == false)
                    return customerCountry;

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "country");
                }
                return customerCountry;
            }
        }

        public override string CustomerPhone
        {
            get
            {
                if (string.IsNullOrEmpty(customerPhone) == false)
                    return customerPhone;

                if (m_context != null)
                {
                    return RequestForm(m_context.Request, "phone_number");
                }
                return customerPhone;
            }
        }

        /// <summary>
        /// HubSpot requests supply no IP or notes here, so both getters always return empty.
        /// </summary>
        public override string CustomerIP
        {
            get
            {
                return string.Empty;
            }
        }

        public override string CustomerNotes
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Turns the -1 "not found" value from RawQuantity into 1.
        /// </summary>
        public override int Quantity
        {
            get
            {
                // Writing back to quantity means that after this getter replaces -1 with 1,
                // RawQuantity returns 1 without reading CF_seats.
                quantity = RawQuantity;
                if (quantity == -1)
                {
                    quantity = 1; // default
                }
                return quantity;
            }
        }

        /// <summary>
        /// quantity == -1 means not yet read; the value comes from "CF_seats", first the query
        /// string and then the form.
        /// </summary>
        public override int RawQuantity
        {
            get
            {
                if (quantity == -1) // not initialized
                {
                    if (m_context != null)
                    {
                        int ret = quantity;
                        string qty = string.Empty;
                        try
                        {
                            // An exception here is swallowed so the form can still be tried.
                            qty = RequestQueryString(m_context.Request, "CF_seats");
                        }
                        catch
                        {
                        }
                        try
                        {
                            if (string.IsNullOrEmpty(qty))
                            {
                                qty = RequestForm(m_context.Request, "CF_seats");
                            }

                            if (!string.IsNullOrEmpty(qty))
                            {
                                // Example: "CF_seats=5" gives 5; a non-numeric value throws, ret
                                // stays -1, and the next read tries again.
                                ret = Convert.ToInt32(qty);
                            }
                        }
                        catch
                        {
                        }
                        quantity = ret;
                    }
                }
                return quantity;
            }
        }

        // returns the requested property
        private string GetCustomProperty(string property)
        {
            // Reads an "attributes" value from the query string or the form and looks the property
            // up in it; with no attributes, the property is read directly as a form field.
            if (m_context != null)
            {
                string strAttributes = RequestQueryString(m_context.Request, "attributes");
                if (string.IsNullOrEmpty(strAttributes))
                {
                    strAttributes = RequestForm(m_context.Request, "attributes");
                }
                if (string.IsNullOrEmpty(strAttributes) == false)
                {
                    char[] delimiters = { '=' };
                    // The split is only on '=', with empty entries removed, and the pieces are
                    // read as alternating name and value; example: "M=12=X=3" gives [M,12,X,3], so
                    // "M" maps to "12".
                    string[] vals = strAttributes.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                    int i = 0;
                    while (i < vals.Length)
                    {
                        // Names are compared case-insensitively and checked only at even
                        // positions.
                        if (string.Compare(vals[i], property, true) == 0)
                        {
                            // A name at the very end with no following value gives an empty
                            // string.
                            return (i + 1 < vals.Length) ? vals[i + 1] : string.Empty;
                        }
                        i += 2;
                    }
                }
                else
                {
                    return RequestForm(m_context.Request, property);
                }
            }
            // Also reached when attributes exist but none has the property's name.
            return string.Empty;
        }

        /// <summary>
        /// Reads the "M" custom property as a whole number; empty or non-numeric values give 0.
        /// </summary>
        public override int MaintenancePlan
        {
            get
            {
                if (m_context != null)
                {
                    // Recomputed on every read while a context exists, so the value follows the
                    // current request.
                    string strMaintenancePlan = GetCustomProperty("M");
                    try
                    {
                        if (string.IsNullOrEmpty(strMaintenancePlan))
                        {
                            maintenancePlan = 0;
                        }
                        else
                        {
                            maintenancePlan = Convert.ToInt32(strMaintenancePlan);
                        }
                    }
                    catch
                    {
                        maintenancePlan = 0;
                    }
                }
                // Without an HTTP context, the current maintenancePlan field is returned
                // unchanged.
                return maintenancePlan;
            }
        }
    }
}
