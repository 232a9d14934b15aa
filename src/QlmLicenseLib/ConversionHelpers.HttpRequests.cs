/*
 * Sends a licence web-service request over HTTP and returns the response text. FetchValueAsync
 * picks a URL and passes it to QlmWebRequestFunctionAsync. That method chooses an
 * IWebServiceInvoker by whether the URL is empty. JsonSerializer2.InvokeAsync builds one or two
 * candidate addresses and tries them in order with a GET or a POST until one returns non-empty
 * text. PostRequest and GetRequest2 each send one synchronous HttpWebRequest set up from the
 * licence (timeout, protocol, proxy, credentials, extra headers), and they turn an HTTP error
 * response into a WebException that carries the status and the response body.
 */
#pragma warning disable 1591, 618

using System;
using System.IO;
using System.Text;
using System.Net;
using PelreBex;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;


namespace QlmLicenseLib
{
    static partial class ConversionHelpers
    {
        internal sealed partial class JsonSerializer2 : IWebServiceInvoker
        {
            /// <summary>
            /// Универсальный метод отправки и чтения ответа HTTP.
            /// </summary>
            public async Task<string> InvokeAsync
                (QlmLicense lic
                , string url
                , string method
                , IDictionary<string, object> properties
                , CancellationToken ct)
            {
                // A blank url falls back to the licence's DefaultWebServiceUrl, so lic is read
                // only in that case. The null-conditional Trim lets a null default pass through,
                // and the check below then rejects it.
                string baseUrl = string.IsNullOrWhiteSpace(url) ? lic.DefaultWebServiceUrl : url;
                string serviceUrl = baseUrl?.Trim();
                if (string.IsNullOrWhiteSpace(serviceUrl))
                {
                    // Thrown only when both the given url and the licence default are null, empty
                    // or whitespace.
                    throw new ArgumentException("ERROR! License key cannot be empty!");
                }

                // The fully qualified form of the address; if it is not an absolute URI, the trimmed
                // address is used as it stands.
                try
                {
                    serviceUrl = new Uri(serviceUrl).AbsoluteUri;
                }
                catch
                {
                }

                // The fixed suffix is appended only if it is missing, so an address that already
                // ends with it is not doubled.
                if (!serviceUrl.EndsWith(StringTable.GetString2(618997)))
                {
                    serviceUrl += StringTable.GetString2(618997);
                }

                // Holds the candidate addresses in the order they are tried.
                var errtoreturn = new List<string>();

                // The marker test ignores case. If the marker is found, only address+method is
                // tried. Otherwise there are two attempts: the bare address first, then
                // address+method.
                if (serviceUrl.IndexOf(StringTable.GetString2(691544), StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    errtoreturn.Add(serviceUrl + method);
                }
                else
                {
                    errtoreturn.Add(serviceUrl); errtoreturn.Add(serviceUrl + method);
                }

                // The headers and the GET/POST choice are computed once and shared by every
                // candidate.
                var customHttpHeadersToRequest = BuildRequestHeaders(lic);
                bool useGet = IsAllowedMethod(method);
                // Keeps the most recent failure so that, if no candidate yields text, the caller
                // gets that exception.
                Exception? lastError = null;

                foreach (string urlItem in errtoreturn)
                {
                    // Checked before each candidate so a cancelled token stops any further
                    // attempts. A default token has CanBeCanceled false and skips the check.
                    if (ct is { CanBeCanceled: true } && ct.IsCancellationRequested)
                    {
                        ct.ThrowIfCancellationRequested();   // aborts with OperationCanceledException
                    }
                    if (useGet)
                    {
                        try
                        {
                            // The separator from the string table is added only when the query
                            // string is non-empty.
                            string query = BuildQueryString(properties);
                            string result = await SendGetAsync(lic, urlItem + (string.IsNullOrEmpty(query) ? "" : StringTable.GetString2(691112) + query), customHttpHeadersToRequest, ct).ConfigureAwait(false);
                            // An empty result counts as a miss. The loop moves to the next
                            // candidate without recording an error, so lastError may come from an
                            // earlier candidate or stay null.
                            if (!string.IsNullOrEmpty(result))
                            {
                                return result;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure, cancellation included, is stored and the next candidate
                            // is tried. A cancelled token then stops the loop at the next check.
                            // On the last candidate, the stored exception is thrown after the
                            // loop.
                            lastError = ex;
                        }
                    }
                    else
                    {
                        try
                        {
                            string body = BuildFormBody(properties);
                            // The content type comes from the string table. The body is built from
                            // the same properties dictionary for every candidate.
                            string result = await SendPostAsync(lic, urlItem, StringTable.GetString2(689370), body, customHttpHeadersToRequest, ct).ConfigureAwait(false);
                            if (!string.IsNullOrEmpty(result))
                            {
                                return result;
                            }
                        }
                        catch (Exception ex)
                        {
                            lastError = ex;
                        }
                    }
                }
                // Reached when every candidate failed or returned empty text. The generic
                // exception appears only when none of them threw.
                throw lastError ?? new Exception("All the URLs are bad");
            }
        } // class JsonSerializer2


        /// <summary>
        /// Holds the settings for one synchronous POST, which the caller fills in before calling
        /// SendPost. License must be non-null, because its Timeout and WebServiceUtils are read
        /// unconditionally.
        /// </summary>
        internal sealed class PostRequest
        {
            public CancellationToken CancelToken;
            public string Url;
            public string ContentType;
            public QlmLicense License;
            public IDictionary<string, string> Headers;
            public string Body;
            internal string SendPost()
            {
                // Загрузка страницы
                if (CancelToken is { CanBeCanceled: true } && CancelToken.IsCancellationRequested)
                {
                    CancelToken.ThrowIfCancellationRequested();   // aborts with OperationCanceledException
                }
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Url);
                req.Method = "POST";
                req.ContentType = ContentType;
                // HttpWebRequest.Timeout is in milliseconds. A licence timeout of zero or less
                // falls back to 100000 ms, that is 100 seconds.
                req.Timeout = (License.Timeout > 0 ? License.Timeout : 100000);
                // Applies the licence's communication protocol setting before the request stream
                // or response is requested.
                License.WebServiceUtils.ConfigureCommunicationProtocol(License.CommunicationProtocolType);


                //write Proxy settings
                try
                {
                    // A proxy is set only when it is enabled and a host is given. Proxy
                    // credentials are added only for a non-empty user, and a null password or
                    // domain becomes an empty string.
                    if (License.UseProxyServer && !string.IsNullOrEmpty(License.ProxyHost))
                    {
                        System.Net.WebProxy fci = new System.Net.WebProxy(License.ProxyHost,
                            License.ProxyPort);

                        if (!string.IsNullOrEmpty(License.ProxyUser))
                        {                               // Setting proxy server login
                            fci.Credentials = new System.Net.NetworkCredential( // proxy server login
                                License.ProxyUser,
                                License.ProxyPassword ?? string.Empty,
                                License.ProxyDomain ?? string.Empty);
                        }                                                         // ~Setting proxy server login

                        req.Proxy = fci;
                    }
                }
                catch
                {
                    // Setting Proxy to null on HttpWebRequest means no proxy at all, not the
                    // system default.
                    req.Proxy = null;
                }
                // ~write Proxy settings


                try
                {
                    // Server credentials are attached only when the licence has web service
                    // credentials with a non-empty user name. Errors here are ignored, and the request is then sent
                    // without credentials.
                    if (License.WSCredentials != null && !string.IsNullOrEmpty(License.WSCredentials.UserName))
                    {
                        req.Credentials = new System.Net.NetworkCredential(License.WSCredentials.UserName, License.WSCredentials.Password ?? string.Empty, License.WSCredentials.Domain ?? string.Empty);
                    }
                }
                catch
                {
                }

                // custom http headers
                if (Headers != null)
                {
                    // Each header is added on its own. One that WebHeaderCollection rejects, such
                    // as a restricted header like Content-Type, is skipped silently and the rest
                    // are still sent.
                    foreach (var entry in Headers)
                        try { req.Headers.Add(entry.Key, entry.Value); } catch { }
                }

                // write request
                byte[] bytes = Encoding.UTF8.GetBytes(Body ?? string.Empty);
                // ContentLength is the UTF-8 byte count, not the character count. For example, "é"
                // is one character but two bytes.
                req.ContentLength = bytes.Length;
                // Failures while opening the request stream happen outside the WebException
                // handler below, so they reach the caller unchanged.
                Stream reqStream = req.GetRequestStream();
                try { reqStream.Write(bytes, 0, bytes.Length); reqStream.Flush(); } finally { if (reqStream != null) reqStream.Dispose(); }

                try
                {
                    // HttpWebRequest.GetResponse throws WebException for non-success status codes
                    // such as 404 or 500, and the catch below handles that case.
                    HttpWebResponse wrq = (HttpWebResponse)req.GetResponse();
                    try
                    {
                        Stream responseStream = wrq.GetResponseStream();
                        try
                        {
                            StreamReader respStream = new StreamReader(responseStream ?? Stream.Null, Encoding.UTF8);
                            try
                            {
                                // The body is decoded as UTF-8 whatever charset the server
                                // declares. The nested finally blocks dispose the reader, then the
                                // stream, then the response.
                                return respStream.ReadToEnd() ?? string.Empty;
                            }
                            finally { if (respStream != null) respStream.Dispose(); }
                        }
                        finally { if (responseStream != null) responseStream.Dispose(); }
                    }
                    finally { if (wrq != null) wrq.Dispose(); }
                }
                catch (System.Net.WebException webex)
                {
                    // A protocol error carries a response. Its body is read and thrown as a new
                    // WebException that holds the status code, the description, the response text
                    // and the request body, with the original exception as inner.
                    if (webex.Response != null)
                    {
                        HttpWebResponse wrq = (HttpWebResponse)webex.Response;
                        try
                        {
                            Stream responseStream = wrq.GetResponseStream();
                            try
                            {
                                StreamReader respStream = new StreamReader(responseStream ?? Stream.Null, Encoding.UTF8);
                                try
                                {
                                    string responseText = respStream.ReadToEnd();
                                    // The request body is capped at 1024 characters. A
                                    // 3000-character body, for example, appears as its first 1024
                                    // characters followed by "…(truncated)".
                                    string reqBodyAbridged = (Body ?? string.Empty).Length <= 1024 ? (Body ?? string.Empty) : (Body ?? string.Empty).Substring(0, 1024) + "…(truncated)";
                                    throw new WebException($"HTTP request to {Url} failed → {(int)wrq.StatusCode} {wrq.StatusDescription} | Response: {responseText} | Body: {reqBodyAbridged}", webex);
                                }
                                finally { if (respStream != null) respStream.Dispose(); }
                            }
                            finally { if (responseStream != null) responseStream.Dispose(); }
                        }
                        finally { if (wrq != null) wrq.Dispose(); }
                    }
                    else
                    {
                        // Failures with no response, such as a timeout or a name-resolution error,
                        // rethrow the original WebException with its stack intact.
                        throw;
                    }
                }

            }

        } // class PostRequest


        /// <summary>
        /// Works like PostRequest, but sends a GET with no body and leaves the request body out of
        /// the error message. License must be non-null here too.
        /// </summary>
        internal sealed class GetRequest2
        {
            public CancellationToken CancelToken;
            public string Url;
            public QlmLicense License;
            public IDictionary<string, string> Headers;
            internal string SendGet()
            {
                // Загружаем страницу
                if (CancelToken is { CanBeCanceled: true } && CancelToken.IsCancellationRequested)
                {
                    CancelToken.ThrowIfCancellationRequested();   // aborts with OperationCanceledException
                }
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Url);
                req.Method = "GET";
                // Same timeout rule as the POST path: a licence timeout of zero or less becomes
                // 100000 ms.
                req.Timeout = (License.Timeout > 0 ? License.Timeout : 100000);
                License.WebServiceUtils.ConfigureCommunicationProtocol(License.CommunicationProtocolType);
                try
                {
                    if (License.UseProxyServer && !string.IsNullOrEmpty(License.ProxyHost))
                    {
                        WebProxy myProxy = new WebProxy(License.ProxyHost, License.ProxyPort);

                        if (!string.IsNullOrEmpty(License.ProxyUser))
                        {
                            myProxy.Credentials = new NetworkCredential(License.ProxyUser, License.ProxyPassword ?? string.Empty, License.ProxyDomain ?? string.Empty);
                        }
                        req.Proxy = myProxy;
                    }
                }
                catch
                {
                    // On any proxy setup failure the request goes out with no proxy.
                    req.Proxy = null;
                }
                // ~write Proxy settings


                try
                {
                    if (License.WSCredentials != null && !string.IsNullOrEmpty(License.WSCredentials.UserName))
                    {
                        req.Credentials = new NetworkCredential(License.WSCredentials.UserName, License.WSCredentials.Password ?? string.Empty, License.WSCredentials.Domain ?? string.Empty);
                    }
                }
                catch
                {
                }

                // custom http headers
                if (Headers != null)
                {
                    // Headers that Add rejects are skipped one by one without failing the request.
                    foreach (var entry in Headers)
                        try { req.Headers.Add(entry.Key, entry.Value); } catch { }
                }

                try
                {
                    // Error statuses surface as WebException. The catch below adds the status and
                    // response text.
                    HttpWebResponse wrq = (HttpWebResponse)req.GetResponse();
                    try
                    {
                        Stream responseStream = wrq.GetResponseStream();
                        try
                        {
                            StreamReader respStream = new StreamReader(responseStream ?? Stream.Null, Encoding.UTF8);
                            try
                            {
                                return respStream.ReadToEnd() ?? string.Empty;
                            }
                            finally { if (respStream != null) respStream.Dispose(); }
                        }
                        finally { if (responseStream != null) responseStream.Dispose(); }
                    }
                    finally { if (wrq != null) wrq.Dispose(); }
                }
                catch (System.Net.WebException webex)
                {
                    if (webex.Response != null)
                    {
                        HttpWebResponse wrq = (HttpWebResponse)webex.Response;
                        try
                        {
                            Stream responseStream = wrq.GetResponseStream();
                            try
                            {
                                StreamReader respStream = new StreamReader(responseStream ?? Stream.Null, Encoding.UTF8);
                                try
                                {
                                    string responseText = respStream.ReadToEnd();
                                    // The GET error message has only status and response text,
                                    // with no body section.
                                    throw new WebException($"HTTP request to {Url} failed → {(int)wrq.StatusCode} {wrq.StatusDescription} | Response: {responseText}", webex);
                                }
                                finally { if (respStream != null) respStream.Dispose(); }
                            }
                            finally { if (responseStream != null) responseStream.Dispose(); }
                        }
                        finally { if (wrq != null) wrq.Dispose(); }
                    }
                    else
                    {
                        // A WebException with no response, such as a timeout, is rethrown
                        // unchanged.
                        throw;
                    }
                }
            }

        } // class GetRequest2


        internal static async Task<string> FetchValueAsync
            (string primaryValue
            , string fallbackValue
            , QlmLicense license
            , string methodName
            , IDictionary<string, object> options
            , CancellationToken ct)
        {
            // Uses primaryValue unless it is null, empty or whitespace, then fallbackValue. The
            // result may still be blank, and the invoker chosen next deals with that.
            string url = string.IsNullOrWhiteSpace(primaryValue) ? fallbackValue : primaryValue;
            return await ConversionHelpers.QlmWebRequestFunctionAsync(url, license, methodName, options, ct).ConfigureAwait(false);
        }

        internal static async Task<string> QlmWebRequestFunctionAsync(string url, QlmLicense lic, string method, IDictionary<string, object>? options = null, CancellationToken ct = default)
        {
            // 0 selects JsonSerializer2 and 1 selects AsyncSoapCaller.
            int retry = 0;
            try
            {
                if (string.IsNullOrEmpty(url) == false)
                {
                    // Only null or empty counts as empty here, so a whitespace-only url still sets
                    // 1.
                    retry = 1;
                }
            }
            catch
            {
            }

            // A null or empty url picks JsonSerializer2, whose InvokeAsync then falls back to the
            // licence's default address. Any other url picks AsyncSoapCaller.
            IWebServiceInvoker singleQlmWebRequestAsync = retry == 0 ? new JsonSerializer2() : new AsyncSoapCaller();

            // One call with no retry loop here, so exceptions from the invoker reach the caller
            // directly.
            return await singleQlmWebRequestAsync.InvokeAsync(lic, url, method, options, ct).ConfigureAwait(false);
        }


    }
} // namespace QlmLicenseLib
