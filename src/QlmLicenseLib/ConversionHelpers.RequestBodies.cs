/*
 * Turns a parameter dictionary into one of three request payloads: a URL query string, a
 * form-urlencoded body, or a JSON object. NormalizeParameters can first rename known keys to
 * dotted names and turn an empty "IsCID" array into null; the two encoders then treat those values
 * differently. BuildQueryString flattens composite objects through IsSimpleValue and
 * AppendProperties, while BuildFormBody does not. Both format values the same way: DateTime as
 * invariant "yyyy-MM-dd HH:mm:ss", bool as "+" or "-", and other collections joined with commas.
 * Each encoder carries a `first` flag so that '&' goes only between pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Web;
using System.Windows.Forms;
using PelreBex;

namespace QlmLicenseLib
{
internal static partial class ConversionHelpers
{
    internal sealed partial class JsonSerializer2 : ConversionHelpers.IWebServiceInvoker
    {
      /// <summary>
      /// Emits pairs in the dictionary's enumeration order, with keys and most values passed
      /// through WebUtility.UrlEncode. That call leaves '.' unescaped, so dotted keys stay
      /// readable.
      /// </summary>
      private static string BuildQueryString(IDictionary<string, object> parameters)
            {
                // A null or empty dictionary gives "", not a lone "?" or "&".
                if (parameters == null || parameters.Count == 0) return string.Empty;
                var sb = new StringBuilder();
                bool first = true;
                foreach (var p in parameters)
                {
                    // A null value still emits a bare "key=", whereas BuildFormBody drops the
                    // parameter entirely.
                    if (p.Value == null)
                    {
                        if (!first) sb.Append('&');
                        first = false;
                        sb.Append(System.Net.WebUtility.UrlEncode(p.Key ?? string.Empty));
                        sb.Append('=');
                        continue;
                    }

                    // Each element repeats the key, so Ids = {1, 2} becomes "Ids=1&Ids=2". Digits
                    // and '-' need no encoding. An empty array emits nothing at all for this key.
                    if (p.Value is int[] arr)
                    {
                        foreach (var v in arr)
                        {
                            if (!first) sb.Append('&');
                            first = false;
                            sb.Append(System.Net.WebUtility.UrlEncode(p.Key ?? string.Empty));
                            sb.Append('=');
                            sb.Append(v.ToString());
                        }
                        continue;
                    }
                    // Composite objects are flattened into "Key.Prop=value" pairs. `first` is not
                    // touched here because AppendProperties writes its own separators, so an
                    // object that yields no pairs leaves no stray '&'.
                    if (IsSimpleValue(p.Value))
                    {
                        AppendProperties(sb, p.Key ?? string.Empty, p.Value, ref first);
                        continue;
                    }

                    // Every remaining branch writes exactly one pair, so the separator is decided
                    // once, here.
                    if (!first) sb.Append('&');
                    first = false;

                    string key = p.Key ?? string.Empty;

                    // keep explicit string branch for readability
                    string? s = p.Value as string;
                    if (s != null)
                    {
                        sb.Append(System.Net.WebUtility.UrlEncode(key));
                        sb.Append('=');
                        sb.Append(System.Net.WebUtility.UrlEncode(s));
                    }
                    else if (p.Value is DateTime dtValue)
                    {
                        sb.Append(System.Net.WebUtility.UrlEncode(key));
                        sb.Append('=');
                        // UrlEncode turns the space between date and time into '+'.
                        sb.Append(
                            System.Net.WebUtility.UrlEncode(
                                dtValue.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)
                            )
                        );
                    }
                    else if (p.Value is bool bVal)
                    {
                        sb.Append(System.Net.WebUtility.UrlEncode(key));
                        sb.Append('=');
                        // The sign is appended without encoding.
                        sb.Append(bVal ? "+" : "-");
                    }
                    else if (p.Value is System.Collections.IEnumerable enumerable && p.Value is not string)
                    {
                        // Collapse IEnumerable into a single joined token (per-parameter)
                        var list = new List<string>();
                        // Null items become empty strings, so {"a", null, "b"} gives "a,,b", which
                        // is then sent as "a%2C%2Cb". An empty collection leaves just "key=".
                        foreach (var item in enumerable)
                        {
                            list.Add(item?.ToString() ?? string.Empty);
                        }

                        sb.Append(System.Net.WebUtility.UrlEncode(key));
                        sb.Append('=');
                        if (list.Count > 0)
                        {
                            sb.Append(System.Net.WebUtility.UrlEncode(string.Join(",", list)));
                        }
                    }
                    else
                    {
                        sb.Append(System.Net.WebUtility.UrlEncode(key));
                        sb.Append('=');
                        // Falls back to the value's own ToString(), so numbers such as double
                        // follow the current culture's formatting.
                        sb.Append(System.Net.WebUtility.UrlEncode(p.Value.ToString() ?? string.Empty));
                    }
                }

                return sb.ToString();
            }

            /// <summary>
            /// Returns true only for composite objects, meaning non-collection types that are not
            /// primitives, enums, string, DateTime, decimal or Guid and that have at least one
            /// public instance property. For example, a class with a Quantity property gives true,
            /// while List&lt;int&gt;, int[] and dictionaries give false.
            /// </summary>
            private static bool IsSimpleValue(object value)
            {
                if (value == null) return false;
                Type t = value.GetType();

                // Avoid treating primitives, strings and dates as POCO
                if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(DateTime) || t == typeof(decimal) || t == typeof(Guid))
                    return false;

                // Avoid treating collections (lists/arrays) as POCO containers
                // Treat nested IDictionary and other IEnumerable as non-container
                if (typeof(System.Collections.IEnumerable).IsAssignableFrom(t) && t != typeof(string))
                    return false;

                // Otherwise, treat as a container if it exposes public readable properties
                return t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Length > 0;
            }

            // Reflection-based nested POCO encoder (prefix form: prefix.Child.Prop=value)
            private static void AppendProperties(StringBuilder sb, string prefix, object obj, ref bool first)
            {
                // Writes one pair per non-null readable property, recursing into nested composites
                // under the growing prefix. Pairs appear in the order GetProperties returns them,
                // and `first` is shared by reference across the recursion.
                if (obj == null) return;
                var type = obj.GetType();
                var props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);

                for (int i = 0; i < props.Length; i++)
                {
                    var p = props[i];
                    if (!p.CanRead) continue; // skip write-only

                    object? v = null;
                    // GetValue throws for indexers (no index is passed) or for a getter that
                    // throws; such properties are skipped silently.
                    try { v = p.GetValue(obj, null); }
                    catch { continue; }

                    // Null properties are omitted here, unlike top-level nulls in
                    // BuildQueryString, which emit "key=".
                    if (v == null) continue;

                    // With prefix "Details" and property Quantity = 3, the pair becomes
                    // "Details.Quantity=3". With an empty prefix the bare property name is used.
                    string key = string.IsNullOrEmpty(prefix) ? p.Name : (prefix + "." + p.Name);

                    if (IsSimpleValue(v))
                    {
                        // A nested object extends the prefix, for example "Details.Owner.Name".
                        AppendProperties(sb, key, v, ref first);
                        continue;
                    }

                    if (!first) sb.Append('&');
                    first = false;

                    // There is no collection branch at this level, so a list-typed property falls
                    // through to ToString() rather than being comma-joined.
                    string? s = v as string;
                    if (s != null)
                    {
                        sb.Append(System.Net.WebUtility.UrlEncode(key));
                        sb.Append('=');
                        sb.Append(System.Net.WebUtility.UrlEncode(s));
                    }
                    else if (v is DateTime dt)
                    {
                        sb.Append(System.Net.WebUtility.UrlEncode(key));
                        sb.Append('=');
                        sb.Append(System.Net.WebUtility.UrlEncode(dt.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
                    }
                    else if (v is bool b)
                    {
                        sb.Append(System.Net.WebUtility.UrlEncode(key));
                        sb.Append('=');
                        sb.Append(b ? "+" : "-");
                    }
                    else
                    {
                        sb.Append(System.Net.WebUtility.UrlEncode(key));
                        sb.Append('=');
                        sb.Append(System.Net.WebUtility.UrlEncode(v.ToString() ?? string.Empty));
                    }
                }
            }

            /// <summary>
            /// Follows the value formatting of BuildQueryString with three differences: nulls are
            /// dropped, an empty int[] still emits "key=", and composite objects are not flattened
            /// but go through ToString().
            /// </summary>
            private static string BuildFormBody(IDictionary<string, object> parameters)
            {
                if (parameters == null || parameters.Count == 0) return string.Empty;
                var sb = new StringBuilder();
                bool first = true;
                foreach (var p in parameters)
                {
                    // Skipped without a separator, so nothing of this key appears in the body.
                    if (p.Value == null)
                    {
                        continue;
                    }

                    if (p.Value is int[] arr)
                    {
                        // An empty array keeps its key as "key=" so the field is still present in
                        // the body.
                        if (arr.Length == 0)
                        {
                            // Both statements run on this line: the separator is conditional, and
                            // the flag reset always happens.
                            if (!first) sb.Append('&'); first = false;
                            sb.Append(System.Net.WebUtility.UrlEncode(p.Key ?? string.Empty));
                            sb.Append('=');
                            continue;
                        }
                        foreach (var v in arr)
                        {
                            if (!first) sb.Append('&');
                            first = false;
                            sb.Append(System.Net.WebUtility.UrlEncode(p.Key ?? string.Empty));
                            sb.Append('=');
                            sb.Append(v.ToString());
                        }
                        continue;
                    }

                    // Every branch below writes exactly one pair.
                    if (!first) sb.Append('&');
                    first = false;

                    string? s = p.Value as string;
                    if (s != null)
                    {
                        sb.Append(System.Net.WebUtility.UrlEncode(p.Key ?? string.Empty));
                        sb.Append('=');
                        sb.Append(System.Net.WebUtility.UrlEncode(s));
                    }
                    else if (p.Value is DateTime dt)
                    {
                        sb.Append(System.Net.WebUtility.UrlEncode(p.Key ?? string.Empty));
                        sb.Append('=');
                        sb.Append(System.Net.WebUtility.UrlEncode(dt.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
                    }
                    else if (p.Value is bool b)
                    {
                        sb.Append(System.Net.WebUtility.UrlEncode(p.Key ?? string.Empty));
                        sb.Append('=');
                        sb.Append(b ? "+" : "-");
                    }
                    else if (p.Value is System.Collections.IEnumerable enumerable && p.Value is not string)
                    {
                        // Collapse IEnumerable into a single joined token (per-parameter)
                        var list = new List<string>();
                        foreach (var item in enumerable)
                        {
                            list.Add(item?.ToString() ?? string.Empty);
                        }

                        sb.Append(System.Net.WebUtility.UrlEncode(p.Key ?? string.Empty));
                        sb.Append('=');
                        if (list.Count > 0)
                        {
                            sb.Append(System.Net.WebUtility.UrlEncode(string.Join(",", list)));
                        }
                    }
                    else
                    {
                        sb.Append(System.Net.WebUtility.UrlEncode(p.Key ?? string.Empty));
                        sb.Append('=');
                        sb.Append(System.Net.WebUtility.UrlEncode(p.Value.ToString() ?? string.Empty));
                    }
                }
                return sb.ToString();
            }

            // Map parameter keys to our canonical, dot-separated POCO-style names
            private static IDictionary<string, object> NormalizeParameters(IDictionary<string, object> parameters, string methodName)
            {
                // Returns the very same instance (or null) when there is nothing to map.
                if (parameters == null || parameters.Count == 0) return parameters;
                // Lookup is case-insensitive, so "quantity" also maps to "Details.Quantity".
                // "SubscriptionID" and "SubscriptionCode" share one target name.
                var map = new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                {
                    ["SubscriptionID"] = "Subscription.QlmSubscriptionID",
                    ["SubscriptionCode"] = "Subscription.QlmSubscriptionID",
                    ["IsSubscriptionCode"] = "Subscription.SubscriptionCode",
                    ["Mode"] = "CloudActivation.ActivationMode",
                    ["GuidReference"] = "LicenseReference.ActivationGuidReference",
                    ["IsCID"] = "CloudItem.ItemId",
                    ["Quantity"] = "Details.Quantity",
                    ["IsDemoActivation"] = "DemoActivation.ExtendDemoDays",
                    ["UIHints"] = "ActivationConstraints.UIHints"
                };

                // Case-insensitive like the map, so two input keys that differ only in case
                // collide here.
                var result = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (var p in parameters)
                {
                    // Keys not in the map pass through unchanged.
                    string newKey = map.TryGetValue(p.Key, out var mapped) ? mapped : p.Key;

                    // Edge: ensure empty int[] survives as empty scalar
                    if (string.Equals(p.Key, "IsCID", StringComparison.OrdinalIgnoreCase))
                    {
                        // Turning an empty array into null changes its encoding. In
                        // BuildQueryString it gives "CloudItem.ItemId=" instead of nothing, while
                        // in BuildFormBody the key is then dropped instead of emitting
                        // "CloudItem.ItemId=".
                        if (p.Value is int[] arr)
                        {
                            if (arr.Length == 0) result.Add(newKey, null); // preserve empty token
                            else result.Add(newKey, arr);
                        }
                        else
                        {
                            result.Add(newKey, p.Value);
                        }
                    }
                    else
                    {
                        // Add throws ArgumentException when two inputs land on the same key, for
                        // example both "SubscriptionID" and "SubscriptionCode".
                        result.Add(newKey, p.Value);
                    }
                }
                return result;
            }

            /// <summary>
            /// Builds a flat, whitespace-free JSON object in enumeration order. An empty dictionary
            /// gives "{}", the same as null.
            /// </summary>
            private static string ToJson(IDictionary<string, object> parameters)
            {
                if (parameters == null) return "{}";
                var sb = new StringBuilder();
                sb.Append('{');
                bool first = true;
                foreach (var p in parameters)
                {
                    // A comma goes before every member except the first, so there is never a
                    // trailing comma.
                    if (!first) sb.Append(',');
                    first = false;
                    sb.Append('\"');
                    // Only the key is escaped here; each value's JSON text comes entirely from
                    // SerializeValue and is appended as returned.
                    sb.Append(EscapeString(p.Key ?? string.Empty));
                    sb.Append("\":");
                    sb.Append(SerializeValue(p.Value));
                }
                sb.Append('}');
                return sb.ToString();
            }
    }
}
}
