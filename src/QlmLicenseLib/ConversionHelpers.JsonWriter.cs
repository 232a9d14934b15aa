/*
 * Turns an arbitrary object into JSON text, with three variants that share one dispatch: null,
 * strings, booleans, numbers, dates, enums, byte arrays, dictionaries and sequences get fixed
 * encodings, and any other reference type with public properties becomes an object built by
 * reflection. Anything left over becomes a quoted ToString. Every variant encodes nested values
 * through SerializeValue, so the variants differ only in how the top-level value is handled.
 * Generic string-keyed maps are passed to ToJson, which lives elsewhere in this class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

using QlmLicenseLib;


namespace QlmLicenseLib
{
    internal static partial class ConversionHelpers
    {
        internal sealed partial class JsonSerializer2 : IWebServiceInvoker
        {
            /// <summary>
            /// Full variant: it is the only one with an int[] shortcut and with property filtering
            /// for indexers and XmlIgnore. It is also the recursive worker that the other two
            /// variants call for every nested element, entry and property value.
            /// </summary>
            private static string SerializeValue(object value)
            {
                // A null at any depth, whether top level, dictionary value, sequence item or
                // property value, is written as the bare literal null.
                if (value == null)
                    return "null";

                // Case order matters: string must come before IEnumerable because a string is a
                // sequence of chars. IDictionary must come before IEnumerable, or a map would be
                // written as an array of DictionaryEntry structs, each ending up as a quoted
                // ToString.
                switch (value)
                {
                case string s:
                    return "\"" + EscapeString(s) + "\"";
                case bool b when b:
                    return "true";
                case bool b:
                    return "false";
                // Only these nine numeric types are written unquoted. Other value types such as
                // sbyte, ushort, char or Guid skip the reflection step and reach the quoted
                // ToString at the end, so a char 'a' becomes "a" in quotes.
                case int _:
                case long _:
                case short _:
                case byte _:
                case uint _:
                case ulong _:
                case decimal _:
                case double _:
                case float _:
                    // The invariant culture keeps '.' as the decimal separator whatever the thread
                    // culture is, so 1.5 is written as 1.5 rather than 1,5.
                    return System.Convert.ToString(value, CultureInfo.InvariantCulture);
                case DateTime dateTime:
                    // Each F digit is omitted when it is a trailing zero, and the dot disappears
                    // when the whole fraction is zero. K appends Z for a UTC value, a +hh:mm
                    // offset for a local value, and nothing for an unspecified kind.
                    return "\"" + dateTime.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss.FFFFFFFK", CultureInfo.InvariantCulture) + "\"";
                case Enum _:
                    // Enums are written as their numeric value, never their name. An enum whose
                    // value does not fit in an int makes Convert.ToInt32 throw OverflowException.
                    return Convert.ToInt32(value).ToString(CultureInfo.InvariantCulture);
                case byte[] bytes:
                    // Byte arrays become one base64 string rather than a number array, so the
                    // bytes 1, 2, 3 are written as "AQID".
                    return "\"" + Convert.ToBase64String(bytes) + "\"";
                // Non-empty int arrays are joined directly without boxing each element. An empty
                // int[] fails the guard, falls through to the IEnumerable case and still produces
                // [].
                case int[] ints when ints.Length != 0:
                    StringBuilder intBuilder = new StringBuilder();
                    intBuilder.Append('[');
                    int intIndex = 0;
                    while (intIndex < ints.Length)
                    {
                        if (intIndex > 0)
                            intBuilder.Append(',');
                        // Example: the array 1, -2, 3 is built up as [1 then ,-2 then ,3 and
                        // closed as [1,-2,3].
                        intBuilder.Append(ints[intIndex]);
                        intIndex++;
                    }
                    intBuilder.Append(']');
                    return intBuilder.ToString();
                // A map typed exactly as string to object goes to ToJson. A
                // Dictionary<string,string> does not match because of generic invariance, so it
                // takes the non-generic IDictionary path below.
                case IDictionary<string, object> typedMap:
                    return ToJson(typedMap);
                case IDictionary map:
                    StringBuilder mapBuilder = new StringBuilder();
                    bool mapFirst = true;
                    mapBuilder.Append('{');
                    // The enumerator is walked by hand so that it can be disposed in the finally
                    // block even if encoding a value throws.
                    IDictionaryEnumerator enumerator = map.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            DictionaryEntry entry = (DictionaryEntry)enumerator.Current;
                            if (!mapFirst)
                                mapBuilder.Append(',');
                            mapFirst = false;
                            // Keys of any type are turned into JSON property names through
                            // ToString, so the integer key 7 becomes "7". Two distinct keys with
                            // the same text produce duplicate names.
                            mapBuilder.Append('"').Append(EscapeString(entry.Key.ToString())).Append("\":");
                            mapBuilder.Append(SerializeValue(entry.Value));
                        }
                    }
                    finally
                    {
                        (enumerator as IDisposable)?.Dispose();
                    }
                    mapBuilder.Append('}');
                    return mapBuilder.ToString();
                // Any remaining sequence, such as a list or a non-int array, becomes a JSON array.
                // Each item is encoded recursively, and an empty sequence yields [].
                case IEnumerable enumerable:
                    if (!(value is string))
                    {
                        StringBuilder arrayBuilder = new StringBuilder();
                        bool arrayFirst = true;
                        arrayBuilder.Append('[');
                        IEnumerator enumerableEnumerator = enumerable.GetEnumerator();
                        try
                        {
                            while (enumerableEnumerator.MoveNext())
                            {
                                object item = enumerableEnumerator.Current;
                                if (!arrayFirst)
                                    arrayBuilder.Append(',');
                                arrayFirst = false;
                                arrayBuilder.Append(SerializeValue(item));
                            }
                        }
                        finally
                        {
                            (enumerableEnumerator as IDisposable)?.Dispose();
                        }
                        arrayBuilder.Append(']');
                        return arrayBuilder.ToString();
                    }
                    break;
                }

                // Reached for objects that matched no case above. Only reference types other than
                // string are expanded into JSON objects. Nothing records the objects already
                // visited, so a graph that refers back to itself keeps recursing until the stack
                // runs out.
                Type type = value.GetType();
                if (!type.IsValueType && type != typeof(string))
                {
                    // Properties are written in the order reflection returns them, which the
                    // runtime does not guarantee to be declaration order. A type with no public
                    // instance properties falls through to the quoted ToString.
                    PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
                    if (properties.Length != 0)
                    {
                        StringBuilder objectBuilder = new StringBuilder();
                        bool objectFirst = true;
                        objectBuilder.Append('{');
                        for (int propertyIndex = 0; propertyIndex < properties.Length; propertyIndex++)
                        {
                            object propertyValue;
                            PropertyInfo property = properties[propertyIndex];
                            // Write-only properties and indexers are skipped, because an indexer
                            // cannot be read without index arguments.
                            if (!property.CanRead || property.GetIndexParameters().Length != 0)
                                continue;
                            // Properties marked XmlIgnore are left out of the JSON as well, a
                            // filter applied only in this variant.
                            if (property.GetCustomAttributes(typeof(System.Xml.Serialization.XmlIgnoreAttribute), true).Length != 0)
                                continue;
                            // A getter that throws drops just that property. The separator flag is
                            // set only after a successful read, so no stray comma is left behind.
                            try
                            {
                                propertyValue = property.GetValue(value, null);
                            }
                            catch
                            {
                                continue;
                            }
                            if (!objectFirst)
                                objectBuilder.Append(',');
                            objectFirst = false;
                            objectBuilder.Append('"').Append(EscapeString(property.Name)).Append("\":");
                            // Property values recurse through this same method, so nested objects,
                            // lists and dates are encoded by the rules above.
                            objectBuilder.Append(SerializeValue(propertyValue));
                        }
                        objectBuilder.Append('}');
                        return objectBuilder.ToString();
                    }
                }

                // Last resort for value types outside the switch, and for reference types without
                // readable public properties. The type's ToString text is escaped and quoted.
                return "\"" + EscapeString(value.ToString()) + "\"";
            }



            /// <summary>
            /// Same dispatch as SerializeValue but without the int[] shortcut, which gives the same
            /// [1,-2,3] output through the IEnumerable path. Its property loop has no indexer or
            /// XmlIgnore checks, and nested values still go through SerializeValue, so those checks
            /// return one level down.
            /// </summary>
            private static string SerializeValueCompact(object value)
            {
                if (value == null)
                    return "null";

                switch (value)
                {
                case string s:
                    return "\"" + EscapeString(s) + "\"";
                case bool b when b:
                    return "true";
                case bool b:
                    return "false";
                case int _:
                case long _:
                case short _:
                case byte _:
                case uint _:
                case ulong _:
                case decimal _:
                case double _:
                case float _:
                    return System.Convert.ToString(value, CultureInfo.InvariantCulture);
                case DateTime dateTime:
                    return "\"" + dateTime.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss.FFFFFFFK", CultureInfo.InvariantCulture) + "\"";
                case Enum _:
                    return Convert.ToInt32(value).ToString(CultureInfo.InvariantCulture);
                case byte[] bytes:
                    return "\"" + Convert.ToBase64String(bytes) + "\"";
                case IDictionary<string, object> typedMap:
                    return ToJson(typedMap);
                case IDictionary map:
                    StringBuilder mapBuilder = new StringBuilder();
                    bool mapFirst = true;
                    mapBuilder.Append('{');
                    IDictionaryEnumerator enumerator = map.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            DictionaryEntry entry = (DictionaryEntry)enumerator.Current;
                            if (!mapFirst)
                                mapBuilder.Append(',');
                            mapFirst = false;
                            mapBuilder.Append('"').Append(EscapeString(entry.Key.ToString())).Append("\":");
                            // Values call the full variant, not this one, so the looser property
                            // filtering below applies only to the top-level object.
                            mapBuilder.Append(SerializeValue(entry.Value));
                        }
                    }
                    finally
                    {
                        (enumerator as IDisposable)?.Dispose();
                    }
                    mapBuilder.Append('}');
                    return mapBuilder.ToString();
                case IEnumerable enumerable:
                    if (!(value is string))
                    {
                        StringBuilder arrayBuilder = new StringBuilder();
                        bool arrayFirst = true;
                        arrayBuilder.Append('[');
                        IEnumerator enumerableEnumerator = enumerable.GetEnumerator();
                        try
                        {
                            while (enumerableEnumerator.MoveNext())
                            {
                                object item = enumerableEnumerator.Current;
                                if (!arrayFirst)
                                    arrayBuilder.Append(',');
                                arrayFirst = false;
                                arrayBuilder.Append(SerializeValue(item));
                            }
                        }
                        finally
                        {
                            (enumerableEnumerator as IDisposable)?.Dispose();
                        }
                        arrayBuilder.Append(']');
                        return arrayBuilder.ToString();
                    }
                    break;
                }

                Type type = value.GetType();
                if (!type.IsValueType && type != typeof(string))
                {
                    PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
                    if (properties.Length != 0)
                    {
                        StringBuilder objectBuilder = new StringBuilder();
                        bool objectFirst = true;
                        objectBuilder.Append('{');
                        for (int propertyIndex = 0; propertyIndex < properties.Length; propertyIndex++)
                        {
                            object propertyValue;
                            PropertyInfo property = properties[propertyIndex];
                            // Indexers are not filtered here. Reading one with a null index list
                            // throws TargetParameterCountException, which the catch turns into a
                            // skip. XmlIgnore-marked properties are written.
                            if (!property.CanRead)
                                continue;
                            try
                            {
                                propertyValue = property.GetValue(value, null);
                            }
                            catch
                            {
                                continue;
                            }
                            if (!objectFirst)
                                objectBuilder.Append(',');
                            objectFirst = false;
                            objectBuilder.Append('"').Append(EscapeString(property.Name)).Append("\":");
                            objectBuilder.Append(SerializeValue(propertyValue));
                        }
                        objectBuilder.Append('}');
                        return objectBuilder.ToString();
                    }
                }

                return "\"" + EscapeString(value.ToString()) + "\"";
            }



            /// <summary>
            /// Like the compact variant but also without the byte[] case. A top-level byte array
            /// therefore reaches the IEnumerable path and is written as a number array instead of
            /// base64.
            /// </summary>
            private static string SerializeValueBare(object value)
            {
                if (value == null)
                    return "null";

                switch (value)
                {
                case string s:
                    return "\"" + EscapeString(s) + "\"";
                case bool b when b:
                    return "true";
                case bool b:
                    return "false";
                case int _:
                case long _:
                case short _:
                case byte _:
                case uint _:
                case ulong _:
                case decimal _:
                case double _:
                case float _:
                    return System.Convert.ToString(value, CultureInfo.InvariantCulture);
                case DateTime dateTime:
                    return "\"" + dateTime.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss.FFFFFFFK", CultureInfo.InvariantCulture) + "\"";
                case Enum _:
                    return Convert.ToInt32(value).ToString(CultureInfo.InvariantCulture);
                case IDictionary<string, object> typedMap:
                    // Maps still go to ToJson or to the non-generic path exactly as in the other
                    // variants.
                    return ToJson(typedMap);
                case IDictionary map:
                    StringBuilder mapBuilder = new StringBuilder();
                    bool mapFirst = true;
                    mapBuilder.Append('{');
                    IDictionaryEnumerator enumerator = map.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            DictionaryEntry entry = (DictionaryEntry)enumerator.Current;
                            if (!mapFirst)
                                mapBuilder.Append(',');
                            mapFirst = false;
                            mapBuilder.Append('"').Append(EscapeString(entry.Key.ToString())).Append("\":");
                            mapBuilder.Append(SerializeValue(entry.Value));
                        }
                    }
                    finally
                    {
                        (enumerator as IDisposable)?.Dispose();
                    }
                    mapBuilder.Append('}');
                    return mapBuilder.ToString();
                // A top-level byte array with the bytes 1, 2, 3 lands here and is written as
                // [1,2,3], since each boxed byte is encoded by SerializeValue as a number. A byte
                // array nested inside it would still become base64.
                case IEnumerable enumerable:
                    if (!(value is string))
                    {
                        StringBuilder arrayBuilder = new StringBuilder();
                        bool arrayFirst = true;
                        arrayBuilder.Append('[');
                        IEnumerator enumerableEnumerator = enumerable.GetEnumerator();
                        try
                        {
                            while (enumerableEnumerator.MoveNext())
                            {
                                object item = enumerableEnumerator.Current;
                                if (!arrayFirst)
                                    arrayBuilder.Append(',');
                                arrayFirst = false;
                                arrayBuilder.Append(SerializeValue(item));
                            }
                        }
                        finally
                        {
                            (enumerableEnumerator as IDisposable)?.Dispose();
                        }
                        arrayBuilder.Append(']');
                        return arrayBuilder.ToString();
                    }
                    break;
                }

                Type type = value.GetType();
                if (!type.IsValueType && type != typeof(string))
                {
                    PropertyInfo[] properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
                    if (properties.Length != 0)
                    {
                        StringBuilder objectBuilder = new StringBuilder();
                        bool objectFirst = true;
                        objectBuilder.Append('{');
                        for (int propertyIndex = 0; propertyIndex < properties.Length; propertyIndex++)
                        {
                            object propertyValue;
                            PropertyInfo property = properties[propertyIndex];
                            // As in the compact variant, only readability is checked here, and
                            // indexers are dropped by the catch below when GetValue throws.
                            if (!property.CanRead)
                                continue;
                            try
                            {
                                propertyValue = property.GetValue(value, null);
                            }
                            catch
                            {
                                continue;
                            }
                            if (!objectFirst)
                                objectBuilder.Append(',');
                            objectFirst = false;
                            objectBuilder.Append('"').Append(EscapeString(property.Name)).Append("\":");
                            objectBuilder.Append(SerializeValue(propertyValue));
                        }
                        objectBuilder.Append('}');
                        return objectBuilder.ToString();
                    }
                }

                // The fallback matches the other two variants: escaped ToString text in quotes.
                return "\"" + EscapeString(value.ToString()) + "\"";
            }
        }
    }
}
