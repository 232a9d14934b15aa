/*
 * Sends a licence web-service call with fallbacks and builds the headers for such calls.
 * AsyncSoapCaller resolves a base URL from the argument or the licence default and turns it into
 * one or more candidate endpoints. It picks the method name, which a matching parameter entry can
 * override. It then tries each endpoint in turn, first through a LicenseServiceInvoker run on the
 * thread pool and then through a form-style POST. JsonSerializer2 wraps an optional licence fixed
 * at construction and collects per-licence header values such as culture, client IP, credentials,
 * time-zone offset and GUID.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace QlmLicenseLib
{
    internal static partial class ConversionHelpers
    {
        internal sealed partial class AsyncSoapCaller : IWebServiceInvoker
        {
            /// <summary>
            /// Returns the first non-empty response from any endpoint. If none succeeds, it
            /// rethrows the last exception caught, or throws a generic error when every attempt
            /// simply returned empty.
            /// </summary>
            public async Task<string> InvokeAsync(QlmLicense License, string ServiceName, string methodName, IDictionary<string, object> Parameters, CancellationToken CancelToken)
            {
                // An explicit service name wins; only a null or empty one falls back to the
                // licence's default URL. A whitespace-only value is trimmed to empty below and
                // rejected.
                string serviceUrl = string.IsNullOrEmpty(ServiceName) ? License.DefaultWebServiceUrl : ServiceName;
                string baseUrl = serviceUrl == null ? null : serviceUrl.Trim();
                if (string.IsNullOrEmpty(baseUrl))
                {
                    throw new InvalidOperationException(StringTable.GetString2(652827));
                }

                List<string> endpoints = new List<string>();
                // A URL that already contains the marker string is used as the sole endpoint.
                // Otherwise a separator is ensured and several suffixed variants are tried in list
                // order.
                if (baseUrl.IndexOf(StringTable.GetString2(653288), StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    endpoints.Add(baseUrl);
                }
                else
                {
                    if (!baseUrl.EndsWith(StringTable.GetString2(652373)))
                    {
                        baseUrl = baseUrl + StringTable.GetString2(652373);
                    }
                    endpoints.Add(baseUrl + StringTable.GetString2(652375));
                    endpoints.Add(baseUrl + StringTable.GetString2(652331));
                    endpoints.Add(baseUrl + StringTable.GetString2(652359));
                    endpoints.Add(baseUrl + StringTable.GetString2(652375));
                }

                string Key = (methodName ?? string.Empty).Trim();
                if (Parameters != null)
                {
                    // The keys are copied first so the loop does not enumerate the caller's
                    // collection while Parameters is being replaced. Only the first
                    // case-insensitive match is handled.
                    foreach (string name in new List<string>(Parameters.Keys))
                    {
                        if (string.Equals(name, StringTable.GetString2(652301), StringComparison.OrdinalIgnoreCase))
                        {
                            object methodValue = Parameters[name];
                            if (methodValue != null)
                            {
                                // A non-null parameter value overrides methodName. A null value
                                // keeps the name but the entry is still dropped.
                                Key = (methodValue.ToString()).Trim();
                            }
                            // Removal happens on a case-insensitive copy, so the caller's
                            // dictionary is left unchanged and the override key is not sent as an
                            // ordinary parameter.
                            Dictionary<string, object> remaining = new Dictionary<string, object>(Parameters, StringComparer.OrdinalIgnoreCase);
                            remaining.Remove(name);
                            Parameters = remaining;
                            break;
                        }
                    }
                }

                if (Key.EndsWith(StringTable.GetString2(652796)))
                {
                    // TrimEnd removes every trailing period, so "Activate.." becomes "Activate".
                    Key = Key.TrimEnd('.');
                }

                // The query string and the extra values are built once and reused for every
                // endpoint's POST fallback.
                string Value = BuildQueryString(Key, Parameters);
                Dictionary<string, string> ValueMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                {
                    { StringTable.GetString2(652798), StringTable.GetString2(652777) + Key + StringTable.GetString2(652766) }
                };
                if (!string.IsNullOrEmpty(License.GUID))
                {
                    ValueMap[StringTable.GetString2(652729)] = License.GUID;
                }

                Exception Error = null;
                foreach (string CurrentItem in endpoints)
                {
                    // This check sits outside the try, so cancellation between endpoints
                    // propagates. A cancellation raised during an attempt is caught below and
                    // stored like any other error.
                    CancelToken.ThrowIfCancellationRequested();
                    try
                    {
                        try
                        {
                            // An empty result falls through to the POST on the same endpoint, and
                            // so does MissingMethodException. Any other exception skips the POST
                            // and moves to the next endpoint.
                            string result = await CallEndpointAsync(License, CurrentItem, Key, Parameters, CancelToken).ConfigureAwait(false);
                            if (!string.IsNullOrEmpty(result))
                            {
                                return result;
                            }
                        }
                        catch (MissingMethodException)
                        {
                        }

                        string response = await SendPostAsync(License, CurrentItem, StringTable.GetString2(652713), Value, ValueMap, CancelToken).ConfigureAwait(false);
                        if (!string.IsNullOrEmpty(response))
                        {
                            return response;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the most recent failure is kept, so earlier endpoint errors are
                        // lost.
                        Error = ex;
                    }
                }

                throw Error ?? new InvalidOperationException(StringTable.GetString2(652689));
            }

            /// <summary>
            /// Copies the call details into a fresh invoker and runs its synchronous InvokeMethod
            /// on the thread pool. The token is passed to Task.Run, so a token already cancelled
            /// prevents the work from starting.
            /// </summary>
            private static async Task<string> CallEndpointAsync(QlmLicense license, string webServiceUrl, string methodName, IDictionary<string, object> parameters, CancellationToken cancellationToken)
            {
                LicenseServiceInvoker invoker = new LicenseServiceInvoker();
                invoker.CancelToken = cancellationToken;
                invoker.WebServiceUrl = webServiceUrl;
                invoker.MethodName = methodName;
                invoker.License = license;
                invoker.Parameters = parameters;
                return await Task.Run(new Func<string>(invoker.InvokeMethod), invoker.CancelToken).ConfigureAwait(false);
            }
        }

        internal sealed partial class JsonSerializer2 : IWebServiceInvoker
        {
            /// <summary>
            /// Stays null when the parameterless constructor is used, and then both
            /// instance-licence overloads throw.
            /// </summary>
            private readonly QlmLicense license;
            private static readonly HashSet<string> allowedMethods;

            public JsonSerializer2()
            {
            }

            public JsonSerializer2(QlmLicense license)
            {
                this.license = license;
            }

            private static bool IsAllowedMethod(string methodName)
            {
                // Null or empty names are rejected before the set lookup.
                return !string.IsNullOrEmpty(methodName) && allowedMethods.Contains(methodName);
            }

            public string Invoke(string webServiceUrl, string methodName, IDictionary<string, object> parameters, int timeoutMs)
            {
                if (license == null)
                {
                    throw new InvalidOperationException(StringTable.GetString2(593141));
                }
                return Invoke(license, webServiceUrl, methodName, parameters, timeoutMs);
            }

            /// <summary>
            /// The licence set on this instance calls the service; InvokeWebServiceStateMachine is
            /// this method's compiled form.
            /// </summary>
            public async Task<string> InvokeAsync(string webServiceUrl, string methodName, IDictionary<string, object> parameters, CancellationToken ct)
            {
                if (license == null)
                {
                    throw new InvalidOperationException(StringTable.GetString2(618692));
                }
                return await InvokeAsync(license, webServiceUrl, methodName, parameters, ct).ConfigureAwait(false);
            }

            /// <summary>
            /// Blocks on the async overload with CancellationToken.None, so this call cannot be
            /// cancelled.
            /// </summary>
            public string Invoke(QlmLicense license, string webServiceUrl, string methodName, IDictionary<string, object> parameters, int timeoutMs)
            {
                return InvokeAsync(license, webServiceUrl, methodName, parameters, CancellationToken.None).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Adds each header only when its source value is non-empty. The dictionary is
            /// case-insensitive, so later assignments replace entries rather than adding
            /// duplicates.
            /// </summary>
            private Dictionary<string, string> BuildRequestHeaders(QlmLicense license)
            {
                Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                if (!string.IsNullOrEmpty(license.CultureName))
                {
                    headers[StringTable.GetString2(593066)] = license.CultureName;
                }
                if (!string.IsNullOrEmpty(license.ClientIpAddress))
                {
                    headers[StringTable.GetString2(592131)] = license.ClientIpAddress;
                }
                // Both credential headers are skipped when the licence has no web service
                // credentials. Each one is also skipped on its own when its value is empty.
                if (license.WSCredentials != null)
                {
                    if (!string.IsNullOrEmpty(license.WSCredentials.UserName))
                    {
                        headers[StringTable.GetString2(591601)] = license.WSCredentials.UserName;
                    }
                    if (!string.IsNullOrEmpty(license.WSCredentials.Password))
                    {
                        headers[StringTable.GetString2(591596)] = license.WSCredentials.Password;
                    }
                }

                // The offset is read from the local clock at call time. On a UTC machine
                // TotalHours is 0 and no offset header is sent. At +05:30 it is 5.5, formatted
                // with the table's format string.
                DateTimeOffset now = DateTimeOffset.Now;
                TimeSpan offset = now.Offset;
                double offsetValue = offset.TotalHours;
                if (offsetValue != 0d)
                {
                    headers[StringTable.GetString2(591579)] = offsetValue.ToString(StringTable.GetString2(591563));
                }

                // The GUID header is set last and only for a licence with a non-empty GUID.
                if (!string.IsNullOrEmpty(license.GUID))
                {
                    headers[StringTable.GetString2(591559)] = license.GUID;
                }
                return headers;
            }
        }
    }
}
