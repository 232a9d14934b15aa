/*
 * Declares a contract for calling named web service methods, with a license or without one, either
 * asynchronously with a cancellation token or synchronously with a millisecond timeout. It also
 * probes whether a web service answers at a given address, and runs GET and POST request objects
 * on the thread pool. The probe and the two request helpers share no state; each call builds its
 * own HttpClient or request object.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace QlmLicenseLib
{
    internal static partial class ConversionHelpers
    {
        /// <summary>
        /// The overloads pair an async form taking a CancellationToken with a blocking form taking
        /// a timeout in milliseconds, each offered with and without a QlmLicense.
        /// </summary>
        internal interface IWebServiceInvoker
        {
            Task<string> InvokeAsync(QlmLicense license, string webServiceUrl, string methodName, IDictionary<string, object> parameters, CancellationToken ct);

            string Invoke(QlmLicense license, string webServiceUrl, string methodName, IDictionary<string, object> parameters, int timeoutMs);

            Task<string> InvokeAsync(string webServiceUrl, string methodName, IDictionary<string, object> parameters, CancellationToken ct);

            string Invoke(string webServiceUrl, string methodName, IDictionary<string, object> parameters, int timeoutMs);
        }

        #region CheckvWebserviceExists
        // Probes the service address and a few addresses derived from it.
        // GET is tried first, POST when GET fails; the service counts as present
        // when the answer contains one of the expected markers.
        public static async Task<bool> CheckvWebserviceExistsAsync(string webServiceUrl, QlmLicense license)
        {
            if (string.IsNullOrWhiteSpace(webServiceUrl))
                return false;

            try
            {
                using (HttpClient client = new HttpClient())
                {
                    // A null license or a non-positive Timeout falls back to 5000 ms; for example,
                    // Timeout 0 gives a five-second limit, while Timeout 3000 gives three seconds.
                    int timeoutMs = license != null && license.Timeout > 0
                        ? license.Timeout
                        : 5000;
                    client.Timeout = TimeSpan.FromMilliseconds(timeoutMs);

                    string baseUrl = webServiceUrl.TrimEnd('/');
                    // Candidates are tried in array order, with the unmodified base address last,
                    // and the first one whose body matches ends the probe.
                    string[] urls = new string[]
                    {
                        baseUrl + StringTable.GetString2(593081),
                        baseUrl + StringTable.GetString2(593042),
                        baseUrl + StringTable.GetString2(593038),
                        baseUrl + StringTable.GetString2(593011),
                        baseUrl + StringTable.GetString2(592995),
                        baseUrl
                    };

                    for (int urlIndex = 0; urlIndex < urls.Length; urlIndex++)
                    {
                        string currentUrl = urls[urlIndex];
                        // This per-address catch swallows timeouts, DNS and connection errors, so
                        // a failing candidate only moves the loop on to the next one.
                        try
                        {
                            HttpResponseMessage response = await client.GetAsync(currentUrl).ConfigureAwait(false);
                            if (!response.IsSuccessStatusCode)
                            {
                                // The POST is sent only after a non-success GET status, and its
                                // response replaces the GET response for the checks below.
                                var content = new StringContent(StringTable.GetString2(592985), Encoding.UTF8, StringTable.GetString2(592971));
                                response = await client.PostAsync(currentUrl, content).ConfigureAwait(false);
                            }

                            if (!response.IsSuccessStatusCode)
                                continue;

                            string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                            if (string.IsNullOrEmpty(body))
                                continue;

                            // The Contains checks are ordinal and case-sensitive, so lower-casing
                            // the body makes them ignore its casing wherever a marker is lower
                            // case. The last marker is the same table entry used as the POST
                            // content type.
                            string lowered = body.ToLowerInvariant();
                            if (lowered.Contains(StringTable.GetString2(592956)) ||
                                lowered.Contains(StringTable.GetString2(592937)) ||
                                lowered.Contains(StringTable.GetString2(592935)) ||
                                lowered.Contains(StringTable.GetString2(592971)))
                            {
                                return true;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }

            // False means that every candidate failed or gave no matching body, or that building
            // the client threw.
            return false;
        }
        #endregion

        #region Background requests

        /// <summary>
        /// Task.Run sees the token only before SendGet starts, so an already-cancelled token skips
        /// the request; stopping it mid-flight depends on SendGet reading CancelToken.
        /// </summary>
        private static async Task<string> SendGetAsync(
            QlmLicense license,
            string url,
            IDictionary<string, string> headers,
            CancellationToken ct)
        {
            var request = new GetRequest2();
            request.License = license;
            request.CancelToken = ct;
            request.Url = url;
            request.Headers = headers;

            return await Task.Run<string>(request.SendGet, request.CancelToken).ConfigureAwait(false);
        }

        /// <summary>
        /// The methodName argument becomes the request Url and serviceMethod becomes the Body;
        /// cancellation behaves as in SendGetAsync.
        /// </summary>
        private static async Task<string> SendPostAsync(
            QlmLicense license,
            string methodName,
            string contentType,
            string serviceMethod,
            IDictionary<string, string> headers,
            CancellationToken ct)
        {
            var request = new PostRequest();
            request.Url = methodName;
            request.Body = serviceMethod;
            request.ContentType = contentType;
            request.Headers = headers;
            request.License = license;
            request.CancelToken = ct;

            return await Task.Run<string>(request.SendPost, request.CancelToken).ConfigureAwait(false);
        }
        #endregion
    }
}
