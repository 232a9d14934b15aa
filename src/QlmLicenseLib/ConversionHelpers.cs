/*
 * Builds a SOAP-style call to a web service for a QlmLicense and returns the response as a string.
 * Both Invoke overloads end in InvokeAsync, which they block on synchronously. The overload
 * without a license uses the one given to the constructor and fails if none was given.
 * BuildQueryString joins string-table fragments with the URL-encoded method name and parameter
 * values into one string, using UrlEncodeValue so that null input becomes an empty value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;

namespace QlmLicenseLib
{
    internal static partial class ConversionHelpers
    {
        internal sealed partial class AsyncSoapCaller : IWebServiceInvoker
        {
            /// <summary>
            /// Assigned only by the one-argument constructor; it stays null after the parameterless
            /// constructor, so only the overload that takes a license explicitly works then.
            /// </summary>
            private readonly QlmLicense license;

            public AsyncSoapCaller()
            {
            }

            public AsyncSoapCaller(QlmLicense license)
            {
                this.license = license;
            }

            public string Invoke(string webServiceUrl, string methodName, IDictionary<string, object> parameters, int timeoutMs)
            {
                // Fails early, before any request is built, when no license was supplied at
                // construction.
                if (license == null)
                {
                    throw new InvalidOperationException(StringTable.GetString2(743059));
                }
                return Invoke(license, webServiceUrl, methodName, parameters, timeoutMs);
            }

            public string Invoke(QlmLicense license, string webServiceUrl, string methodName, IDictionary<string, object> parameters, int timeoutMs)
            {
                // Waits synchronously on the async call with CancellationToken.None, so the
                // caller's thread stays blocked until InvokeAsync completes or throws.
                return InvokeAsync(license, webServiceUrl, methodName, parameters, System.Threading.CancellationToken.None).GetAwaiter().GetResult();
            }

            /// <summary>
            /// Appends fixed fragments, the encoded method name, one entry per parameter in
            /// dictionary enumeration order, then a closing entry with the method name again;
            /// parameter values are URL-encoded and null keys become empty names.
            /// </summary>
            private static string BuildQueryString(string methodName, IDictionary<string, object> parameters)
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(StringTable.GetString2(743419));
                builder.Append(StringTable.GetString2(743310));
                builder.Append(StringTable.GetString2(743344));
                builder.Append(StringTable.GetString2(743013));
                builder.Append(StringTable.GetString2(742957));
                builder.AppendFormat(StringTable.GetString2(742937), UrlEncodeValue(methodName));

                if (parameters != null)
                {
                    foreach (KeyValuePair<string, object> parameter in parameters)
                    {
                        string name = UrlEncodeValue(parameter.Key ?? string.Empty);
                        object value = parameter.Value;

                        // A null value writes an entry with only the name, using its own format
                        // entry.
                        if (value == null)
                        {
                            builder.AppendFormat(StringTable.GetString2(743224), name);
                            continue;
                        }

                        // Must come before the IEnumerable branch, since a string is itself an
                        // enumerable of chars.
                        if (value is string text)
                        {
                            builder.AppendFormat(StringTable.GetString2(743216), name, UrlEncodeValue(text));
                            continue;
                        }

                        if (value is DateTime date)
                        {
                            // Invariant culture keeps the date text the same whatever the thread's
                            // culture is.
                            string formatted = date.ToString(StringTable.GetString2(743215), CultureInfo.InvariantCulture);
                            builder.AppendFormat(StringTable.GetString2(743216), name, UrlEncodeValue(formatted));
                            continue;
                        }

                        // An int[] such as {1, 2, 3} is joined with the separator entry into one
                        // value, which is then encoded.
                        if (value is int[] numbers)
                        {
                            builder.AppendFormat(StringTable.GetString2(743216), name, UrlEncodeValue(string.Join<int>(StringTable.GetString2(743201), numbers)));
                            continue;
                        }

                        // Other sequences turn each item into text, with null items as empty
                        // strings; the enumerator is disposed even if enumeration throws, and the
                        // result uses a different format entry from the int[] case.
                        if (value is IEnumerable sequence && !(value is string))
                        {
                            List<string> items = new List<string>();
                            IEnumerator enumerator = sequence.GetEnumerator();
                            try
                            {
                                while (enumerator.MoveNext())
                                {
                                    object item = enumerator.Current;
                                    items.Add(item?.ToString() ?? string.Empty);
                                }
                            }
                            finally
                            {
                                (enumerator as IDisposable)?.Dispose();
                            }
                            builder.AppendFormat(StringTable.GetString2(743203), name, UrlEncodeValue(string.Join(StringTable.GetString2(743201), items)));
                            continue;
                        }

                        // Any other type falls back to its ToString output.
                        builder.AppendFormat(StringTable.GetString2(743216), name, UrlEncodeValue(value.ToString()));
                    }
                }

                builder.AppendFormat(StringTable.GetString2(743185), UrlEncodeValue(methodName));
                builder.Append(StringTable.GetString2(742653));
                return builder.ToString();
            }

            /// <summary>
            /// Null becomes an empty string before encoding; WebUtility.UrlEncode turns spaces into
            /// '+'.
            /// </summary>
            private static string UrlEncodeValue(string s)
            {
                string value = s;
                if (s == null)
                {
                    value = string.Empty;
                }
                return WebUtility.UrlEncode(value);
            }
        }
    }
}
