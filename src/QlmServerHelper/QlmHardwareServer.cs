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
    }
}
