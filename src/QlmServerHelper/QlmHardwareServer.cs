using System;
using Microsoft.AspNetCore.Http;

namespace QlmServerHelper
{
    /// <summary>
    /// Just a collection of helper hardware methods typically in use with QLM 
    /// This includes license server platform detection, machine characteristics, etc.
    /// </summary>
    public class QlmHardwareServer
    {

        /// <summary>
        /// Gets the license server name
        /// </summary>
        /// <returns></returns>
        public static string? GetLicenseServerName(Microsoft.AspNetCore.Http.HttpContext context)
        {
            string qlmServerName = string.Empty;


            // An Azure host returns the whole lowercased request URL, not just the host name.
            string azName = QlmHardwareServer.GetAzureAppServiceName( context );

            if (String.IsNullOrEmpty(azName))
            {
                qlmServerName = Environment.MachineName;
            }
            else
            {
                qlmServerName = azName;
            }


            return qlmServerName;
        }

        /// <summary>
        /// Matches "azurewebsites.net" anywhere in the URL, including path or query,
        /// case-insensitively.
        /// </summary>
        public static bool IsRunningOnAzure(Microsoft.AspNetCore.Http.HttpContext context)
        {
            if (context != null)
            {
                Microsoft.AspNetCore.Http.HttpRequest request = context.Request;
                if (request != null)
                {
                    try
                    {
                        string encodedUrl = Microsoft.AspNetCore.Http.Extensions.UriHelper.GetEncodedUrl(request);
                        if ((encodedUrl != null))
                        {
                            if (encodedUrl.ToLower().Contains("azurewebsites.net"))
                            {
                                return true;
                            }
                        }
                    }
                    catch
                    {

                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Checks an Azure app instance name
        /// </summary>
        /// <returns>empty string if not Azure app (localhost instance)</returns>
        public static string GetAzureAppServiceName(Microsoft.AspNetCore.Http.HttpContext context)
        {
            if (context != null)
            {
                Microsoft.AspNetCore.Http.HttpRequest request = context.Request;
                if (request != null)
                {
                    string encodedUrl = Microsoft.AspNetCore.Http.Extensions.UriHelper.GetEncodedUrl(request);
                    if ((encodedUrl != null))
                    {
                        if (encodedUrl.ToLower().Contains("azurewebsites.net"))
                        {
                            return encodedUrl.ToLower();
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The country code of an IP address from the IP-to-country service the server properties name
        /// (QlmFraudDetection's country block): GET serviceAddress/ip/country, with the service key as
        /// token when one is set; the answer's text is the code. Empty, with the error, when the lookup fails.
        /// </summary>
        public static string GetCountryCode(string serviceAddress, string ipAddress, string serviceKey, out string error)
        {
            error = string.Empty;
            try
            {
                string url = serviceAddress.TrimEnd('/') + "/" + Uri.EscapeDataString(ipAddress) + "/country";
                if (!string.IsNullOrEmpty(serviceKey))
                    url += "?token=" + Uri.EscapeDataString(serviceKey);
                using (var client = new System.Net.WebClient())
                    return client.DownloadString(url).Trim();
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return string.Empty;
            }
        }
    }
}
