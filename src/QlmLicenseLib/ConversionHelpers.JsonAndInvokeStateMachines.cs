/*
 * Builds JSON text by hand from .NET values and runs one asynchronous web-service call for
 * JsonSerializer2. SerializeValue2 tests the runtime type in a fixed order, where the first match
 * wins, and recurses into dictionaries, sequences and public properties; EscapeString escapes
 * every string it writes. SerializeDynamic follows the same order for the outermost value but uses
 * its own table strings, has no reflection step, and hands nested values to SerializeValue2. The
 * static constructor fills allowedMethods once, before any member of the type is used.
 * InvokeWebServiceStateMachine awaits InvokeAsync with the owner's license and completes its
 * builder with either the returned string or the thrown exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Web;
using System.Threading;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.Win32;
using Qlmsvc; 
using Newtonsoft.Json;

namespace QlmLicenseLib
{
    internal static partial class ConversionHelpers
    {
        internal sealed partial class JsonSerializer2 : ConversionHelpers.IWebServiceInvoker
        {
            /// <summary>
            /// For example, a string[] with "a" and "b" passes the string test untouched, fails
            /// both dictionary tests, and becomes '[' followed by each element serialized as a
            /// wrapped string, joined by commas, then ']'.
            /// </summary>
            private static string SerializeValue2(object value)
            {
                // Handling null first means the later value.GetType() and value.ToString() calls
                // never receive null.
                if (value == null) {
                    return StringTable.GetString2(611679);
                }
                // Strings are tested before IEnumerable because string implements
                // IEnumerable<char>; without this order a string would come out as an array of
                // characters.
                var text = value as string;
                if (text != null) {
                    return string.Concat(StringTable.GetString2(610920), EscapeString(text), StringTable.GetString2(610920));
                }
                if (value is bool) {
                    bool flag = (bool)value;
                    if (!flag) {
                        return StringTable.GetString2(610853);
                    }
                    return StringTable.GetString2(617718);
                }
                // The invariant culture keeps a period as the decimal separator, so 1.5 is written
                // as "1.5" even under a culture that uses a comma. char is not in this list, so it
                // reaches the wrapped ToString fallback at the end.
                if (value is int || value is long || value is short || value is byte || value is uint || value is ulong || value is decimal || value is double || value is float) {
                    return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                }
                if (value is System.DateTime) {
                    var date = (global::System.DateTime)value;
                    // The date uses a format string from the table and the invariant culture, and
                    // is wrapped like a string; no time-zone conversion is applied here.
                    return string.Concat(StringTable.GetString2(610920), date.ToString(StringTable.GetString2(617711), System.Globalization.CultureInfo.InvariantCulture), StringTable.GetString2(610920));
                }
                // This test comes before the non-generic IDictionary one because
                // Dictionary<string, object> implements both interfaces, so such values go to
                // ToJson rather than to the loop below.
                var typedDictionary = value as IDictionary<string, object>;
                if (typedDictionary != null) {
                    return ToJson(typedDictionary);
                }
                var dictionary = value as IDictionary;
                if (dictionary != null) {
                    StringBuilder dictionaryBuilder = new StringBuilder();
                    dictionaryBuilder.Append('{');
                    // The flag puts a comma before every entry except the first, so an empty
                    // dictionary yields "{}".
                    bool firstEntry = true;
                    foreach (var item in (IDictionary)dictionary) {
                        DictionaryEntry entry = (System.Collections.DictionaryEntry)item;
                        if (!firstEntry) {
                            dictionaryBuilder.Append(',');
                        }
                        firstEntry = false;
                        // Keys pass through Convert.ToString and EscapeString, so an integer key 5
                        // is written as the name "5".
                        dictionaryBuilder.Append('"').Append(EscapeString(Convert.ToString(entry.Key))).Append(StringTable.GetString2(617683));
                        dictionaryBuilder.Append(SerializeValue2(entry.Value));
                    }
                    dictionaryBuilder.Append('}');
                    return dictionaryBuilder.ToString();
                }
                // Arrays, lists and any other sequence that is not a dictionary land here. The
                // sequence is enumerated once, in order, and an empty one yields "[]".
                var items = value as IEnumerable;
                if (items != null) {
                    if (!(value is string)) {
                        StringBuilder arrayBuilder = new StringBuilder();
                        arrayBuilder.Append('[');
                        bool firstItem = true;
                        foreach (var element in items) {
                            if (!firstItem) {
                                arrayBuilder.Append(',');
                            }
                            firstItem = false;
                            arrayBuilder.Append(SerializeValue2(element));
                        }
                        arrayBuilder.Append(']');
                        return arrayBuilder.ToString();
                    }
                }
                // Reference types other than strings, dictionaries and sequences reach the
                // property step. Value types not matched above, such as enums, Guid and char, skip
                // it and go to the final fallback.
                var type = value.GetType();
                if (type.IsClass) {
                    if (!type.IsValueType) {
                        if (type != typeof(string)) {
                            PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                            // A class with no public instance properties falls through to the
                            // fallback, so a plain new object() is written as its wrapped ToString
                            // text.
                            if (properties.Length != 0) {
                                StringBuilder objectBuilder = new StringBuilder();
                                objectBuilder.Append('{');
                                bool firstProperty = true;
                                for (int index = 0; index < properties.Length; index++) {
                                    PropertyInfo property = properties[index];

                                    // Write-only properties and indexers are skipped, because
                                    // GetValue on an indexer needs index arguments.
                                    if (!(property.CanRead && property.GetIndexParameters().Length == 0)) {
                                        continue;
                                    }

                                    object propertyValue;
                                    // A getter that throws drops only that property and the rest
                                    // are still written. firstProperty is cleared only after a
                                    // successful read, so the commas stay correct.
                                    try {
                                        propertyValue = property.GetValue(value, null);
                                    } catch {
                                        continue;
                                    }
                                    if (!firstProperty) {
                                        objectBuilder.Append(',');
                                    }
                                    firstProperty = false;
                                    objectBuilder.Append('"').Append(EscapeString(property.Name)).Append(StringTable.GetString2(617683));
                                    objectBuilder.Append(SerializeValue2(propertyValue));
                                }
                                objectBuilder.Append('}');
                                return objectBuilder.ToString();
                            }
                        }
                    }
                }
                // This fallback wraps and escapes ToString for any value no earlier test matched.
                return string.Concat(StringTable.GetString2(610920), EscapeString(value.ToString()), StringTable.GetString2(610920));
            }

            /// <summary>
            /// Nested dictionary entries and sequence elements go through SerializeValue2, so this
            /// method's own table strings only affect the outermost value.
            /// </summary>
            private static string SerializeDynamic(object value)
            {
                if (value == null) {
                    return StringTable.GetString2(614609);
                }
                var text = value as string;
                if (text != null) {
                    return string.Concat(StringTable.GetString2(614614), EscapeString(text), StringTable.GetString2(614614));
                }
                if (value is bool) {
                    bool flag = (bool)value;
                    if (!flag) {
                        return StringTable.GetString2(614600);
                    }
                    return StringTable.GetString2(614606);
                }
                if (value is int || value is long || value is short || value is byte || value is uint || value is ulong || value is decimal || value is double || value is float) {
                    return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                }
                if (value is System.DateTime) {
                    var date = (global::System.DateTime)value;
                    return string.Concat(StringTable.GetString2(614614), date.ToString(StringTable.GetString2(614595), System.Globalization.CultureInfo.InvariantCulture), StringTable.GetString2(614614));
                }
                var typedDictionary = value as IDictionary<string, object>;
                if (typedDictionary != null) {
                    return ToJson(typedDictionary);
                }
                var dictionary = value as IDictionary;
                if (dictionary != null) {
                    StringBuilder dictionaryBuilder = new StringBuilder();
                    dictionaryBuilder.Append('{');
                    bool firstEntry = true;
                    foreach (var item in (IDictionary)dictionary) {
                        DictionaryEntry entry = (System.Collections.DictionaryEntry)item;
                        if (!firstEntry) {
                            dictionaryBuilder.Append(',');
                        }
                        firstEntry = false;
                        dictionaryBuilder.Append('"').Append(EscapeString(Convert.ToString(entry.Key))).Append(StringTable.GetString2(614597));
                        dictionaryBuilder.Append(SerializeValue2(entry.Value));
                    }
                    dictionaryBuilder.Append('}');
                    return dictionaryBuilder.ToString();
                }
                var items = value as IEnumerable;
                if (items != null) {
                    if (!(value is string)) {
                        StringBuilder arrayBuilder = new StringBuilder();
                        arrayBuilder.Append('[');
                        bool firstItem = true;
                        foreach (var element in items) {
                            if (!firstItem) {
                                arrayBuilder.Append(',');
                            }
                            firstItem = false;
                            arrayBuilder.Append(SerializeValue2(element));
                        }
                        arrayBuilder.Append(']');
                        return arrayBuilder.ToString();
                    }
                }
                // Unlike SerializeValue2, objects with public properties are not expanded here;
                // they are written as their wrapped ToString text.
                return string.Concat(StringTable.GetString2(614614), EscapeString(value.ToString()), StringTable.GetString2(614614));
            }

            /// <summary>
            /// Null or empty input returns an empty string, so a wrapped "" has nothing between its
            /// two wrappers. Seven specific characters map to their own table strings, other
            /// characters outside 32 to 126 are encoded from their numeric code, and printable
            /// ASCII is copied unchanged.
            /// </summary>
            private static string EscapeString(string text)
            {
            if (string.IsNullOrEmpty(text)) {
            return string.Empty;
            }
            StringBuilder builder = new StringBuilder();
            for (int index = 0; index < text.Length; index++) {
            char character = text[index];
            switch (character)
            {
            case '"':
            builder.Append(StringTable.GetString2(622140));
            break;

            case '\\':
            builder.Append(StringTable.GetString2(622174));
            break;

            case '\b':
            builder.Append(StringTable.GetString2(622098));
            break;

            case '\f':
            builder.Append(StringTable.GetString2(622087));
            break;

            case '\n':
            builder.Append(StringTable.GetString2(622586));
            break;

            case '\r':
            builder.Append(StringTable.GetString2(622577));
            break;

            case '\t':
            builder.Append(StringTable.GetString2(622567));
            break;

            default:
            // For example, '~' (126) is copied as is, while 'é' (233) is encoded from its code.
            // The loop runs per UTF-16 char, so each half of a surrogate pair is encoded
            // separately.
            if (character < 32 || character > 126) {
            int code = character;
            builder.Append(string.Concat(StringTable.GetString2(622558), code.ToString(StringTable.GetString2(622545))));
            }            else
            {
            builder.Append(character);
            }            break;

            }
            }
            return builder.ToString();
            }

            /// <summary>
            /// The set is built in a local and assigned only at the end, so allowedMethods is never
            /// seen partly filled. There are 32 Add calls, lookups ignore case, and names that
            /// differ only in case collapse into one entry.
            /// </summary>
            static JsonSerializer2 ()
            {
                HashSet<string> methods = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                methods.Add(StringTable.GetString2(622482));
                methods.Add(StringTable.GetString2(622405));
                methods.Add(StringTable.GetString2(621615));
                methods.Add(StringTable.GetString2(622075));
                methods.Add(StringTable.GetString2(622047));
                methods.Add(StringTable.GetString2(622021));
                methods.Add(StringTable.GetString2(621980));
                methods.Add(StringTable.GetString2(621953));
                methods.Add(StringTable.GetString2(621897));
                methods.Add(StringTable.GetString2(621852));
                methods.Add(StringTable.GetString2(621273));
                methods.Add(StringTable.GetString2(621155));
                methods.Add(StringTable.GetString2(621140));
                methods.Add(StringTable.GetString2(621563));
                methods.Add(StringTable.GetString2(621453));
                methods.Add(StringTable.GetString2(621340));
                methods.Add(StringTable.GetString2(621041));
                methods.Add(StringTable.GetString2(621031));
                methods.Add(StringTable.GetString2(620977));
                methods.Add(StringTable.GetString2(620963));
                methods.Add(StringTable.GetString2(620920));
                methods.Add(StringTable.GetString2(620897));
                methods.Add(StringTable.GetString2(620821));
                methods.Add(StringTable.GetString2(619235));
                methods.Add(StringTable.GetString2(619228));
                methods.Add(StringTable.GetString2(619217));
                methods.Add(StringTable.GetString2(619159));
                methods.Add(StringTable.GetString2(619380));
                methods.Add(StringTable.GetString2(619350));
                methods.Add(StringTable.GetString2(619306));
                methods.Add(StringTable.GetString2(619287));
                methods.Add(StringTable.GetString2(618744));
                allowedMethods = methods;
            }

            [StructLayout(LayoutKind.Auto)]
            internal struct InvokeWebServiceStateMachine : IAsyncStateMachine
            {
            public int state;
            public AsyncTaskMethodBuilder<global::System.String> builder;
            public ConversionHelpers.JsonSerializer2 serializer;
            public string endpoint;
            public string token;
            public System.Collections.Generic.IDictionary<string, object> parameters;
            public System.Threading.CancellationToken cancellationToken;
            private System.Runtime.CompilerServices.ConfiguredTaskAwaitable<System.String>.ConfiguredTaskAwaiter awaiter;
            void IAsyncStateMachine.MoveNext()
            {
            // A state of 0 means MoveNext is resuming after the await; any other value means a
            // first run. -1 marks the running state and -2 marks finished.
            int currentState = this.state;
            ConversionHelpers.JsonSerializer2 owner = this.serializer;
            string result;
            try
            {
            ConfiguredTaskAwaitable<string>.ConfiguredTaskAwaiter pending;
            if (currentState != 0)
            {
            // Because this check sits inside the try, a missing license reaches the caller as a
            // faulted task rather than as a synchronous throw.
            if (owner.license == null) {
            throw new InvalidOperationException(StringTable.GetString2(618692));
            }
            // ConfigureAwait(false) stops the continuation from being posted back to a captured
            // synchronization context.
            pending = owner.InvokeAsync(owner.license, this.endpoint, this.token, this.parameters, this.cancellationToken).ConfigureAwait(false).GetAwaiter();
            if (!pending.IsCompleted)
            {
            // The state and the awaiter are stored before AwaitUnsafeOnCompleted is called,
            // because the continuation can run MoveNext at once on another thread.
            currentState = this.state = 0;
            this.awaiter = pending;
            // Passing ref this lets the builder box the struct and keep that box. The fields of
            // the boxed copy, not the local struct, are what the resumed MoveNext reads.
            this.builder.AwaitUnsafeOnCompleted<ConfiguredTaskAwaitable<string>.ConfiguredTaskAwaiter, InvokeWebServiceStateMachine>(ref pending, ref this);
            return;
            }
            }
            else
            {
            pending = this.awaiter;
            // Clearing the stored awaiter keeps the finished task from staying reachable through
            // this struct.
            this.awaiter = default(ConfiguredTaskAwaitable<string>.ConfiguredTaskAwaiter);
            currentState = this.state = -1;
            }
            // GetResult either returns the string or rethrows the inner task's exception. An
            // OperationCanceledException given to SetException marks the returned task as canceled
            // rather than faulted.
            result = pending.GetResult();
            }
            catch (Exception ex)
            {
            // The state is set to -2 before completing on both paths, so any later MoveNext finds
            // the machine finished.
            this.state = -2;
            this.builder.SetException(ex);
            return;
            }
            this.state = -2;
            this.builder.SetResult(result);
            }
            /// <summary>
            /// This forwards the boxed copy to the builder so the builder can keep a reference to
            /// the instance that is actually resumed.
            /// </summary>
            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
            this.builder.SetStateMachine(stateMachine);
            }
            }

            // The state of JsonSerializer2.InvokeAsync as its compiled form keeps it; the async
            // method itself (ConversionHelpers.HttpRequests.cs) is what runs, so this struct is no state machine.
            [StructLayout(LayoutKind.Auto)]
            internal partial struct InvokeWebServiceLicenseStateMachine
            {
            public int State;
            public AsyncTaskMethodBuilder<global::System.String> Builder;

            /// <summary>
            /// These public fields carry the call's inputs: the owning serializer, the license, the
            /// property map, a suffix and the cancellation token.
            /// </summary>
            public string Value;
            public ConversionHelpers.JsonSerializer2 Owner;
            public string Suffix;
            public System.Threading.CancellationToken Cancellation;
            public QlmLicenseLib.QlmLicense License;
            public System.Collections.Generic.IDictionary<string, object> Properties;

            private Dictionary<global::System.String, global::System.String> Lookup;
            private bool Completed;
            private Exception Error;
            private List<string>.Enumerator Candidates;
            private ConfiguredTaskAwaitable<string>.ConfiguredTaskAwaiter PendingAwaiter;
            }
        }
    }
}       
