/*
 * Calls licence operations by reflection and converts loosely typed request parameters to the
 * types those operations declare. AsyncSoapCaller.InvokeAsync checks that a licence is set and
 * hands the call on. LicenseServiceInvoker.InvokeMethod is set up through its public fields before
 * it is called. It first tries a method on the licence object itself when MethodName is one of
 * three names, and otherwise builds the licence's SOAP client and invokes the client method whose
 * name matches. On both paths, dictionary keys are matched to parameter names without regard to
 * case, ConvertValue coerces each value, GetMissingArgument fills parameters that have no value,
 * and the outcome is reduced to a string or an exception.
 */
namespace QlmLicenseLib
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using QlmLicenseLib.QlmWebService;

    internal static partial class ConversionHelpers
    {
        internal sealed partial class AsyncSoapCaller : IWebServiceInvoker
        {
            /// <summary>
            /// Coerces a value to targetType using culture-invariant rules. A null value becomes
            /// the type's default (0 for int, null for string), and a value already assignable to
            /// the target is returned unchanged. A nullable target is converted through its
            /// underlying type, so "5" aimed at int? becomes a boxed 5.
            /// </summary>
            private static object ConvertValue(object value, Type targetType)
            {
                if (value == null)
                {
                    if (targetType.IsValueType)
                    {
                        return Activator.CreateInstance(targetType);
                    }
                    return null;
                }

                Type sourceType = value.GetType();
                if (targetType.IsAssignableFrom(sourceType))
                {
                    return value;
                }

                // Unwraps Nullable<T> so every later branch works on T; non-nullable targets are
                // used as they are.
                Type type = Nullable.GetUnderlyingType(targetType);
                if (type == null)
                {
                    type = targetType;
                }

                // Array targets accept three shapes: a comma-separated string, any other
                // enumerable, or a single scalar.
                if (type.IsArray)
                {
                    Type elementType = type.GetElementType();
                    if (elementType == null)
                    {
                        elementType = typeof(object);
                    }

                    // Splits on commas, drops empty pieces and trims the rest, so "1, 2,,3" aimed
                    // at int[] gives {1, 2, 3}. Each piece goes through Convert.ChangeType only,
                    // not through ConvertValue.
                    if (value is string text)
                    {
                        string[] array = (from p in text.Split(new char[1] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                          select p.Trim()).ToArray();
                        Array array2 = Array.CreateInstance(elementType, array.Length);
                        int i = 0;
                        while (i < array.Length)
                        {
                            array2.SetValue(System.Convert.ChangeType(array[i], elementType, System.Globalization.CultureInfo.InvariantCulture), i);
                            checked
                            {
                                i++;
                            }
                        }

                        return array2;
                    }

                    // Each element is converted recursively to the element type. The elements are
                    // buffered in a list because the count is not known until enumeration ends.
                    if (value is IEnumerable enumerable && !(value is string))
                    {
                        List<object> list = new List<object>();
                        IEnumerator enumerator = enumerable.GetEnumerator();
                        try
                        {
                            while (enumerator.MoveNext())
                            {
                                object current = enumerator.Current;
                                list.Add(ConvertValue(current, elementType));
                            }
                        }
                        finally
                        {
                            // Disposes the enumerator the same way a foreach loop would, even when
                            // an element conversion throws.
                            if (enumerator is IDisposable)
                            {
                                (enumerator as IDisposable).Dispose();
                            }
                        }

                        Array array3 = Array.CreateInstance(elementType, list.Count);
                        checked
                        {
                            for (int j = 0; j < list.Count; j++)
                            {
                                array3.SetValue(list[j], j);
                            }

                            return array3;
                        }
                    }

                    // A lone scalar is wrapped in a one-element array, so 7 aimed at int[] gives
                    // {7}.
                    Array array4 = Array.CreateInstance(elementType, 1);
                    array4.SetValue(ConvertValue(value, elementType), 0);
                    return array4;
                }

                // For enums, strings are parsed by member name ignoring case, so "red" matches
                // Red. Numbers are first converted to the enum's underlying type, so a long 2 can
                // become a member of an int-based enum. Enum.ToObject does not check that the
                // number is a defined member.
                if (type.IsEnum)
                {
                    if (value is string @string)
                    {
                        return Enum.Parse(type, @string, ignoreCase: true);
                    }

                    return Enum.ToObject(type, System.Convert.ChangeType(value, Enum.GetUnderlyingType(type), System.Globalization.CultureInfo.InvariantCulture));
                }

                // Guid has no IConvertible path from string, so strings are handled here; a
                // non-string value falls through to the general conversion.
                if (type == typeof(Guid))
                {
                    if (value is string string2)
                    {
                        return new Guid(string2);
                    }
                }

                // Tries Convert.ChangeType for IConvertible primitives first. If that fails, it
                // tries the type's TypeConverter, and finally converts the value's ToString text.
                // An exception from that last attempt reaches the caller.
                try
                {
                    return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                    TypeConverter typeConverter = TypeDescriptor.GetConverter(type);
                    if (typeConverter != null && typeConverter.CanConvertFrom(sourceType))
                    {
                        return typeConverter.ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, value);
                    }

                    return System.Convert.ChangeType(value.ToString(), type, System.Globalization.CultureInfo.InvariantCulture);
                }
            }

            /// <summary>
            /// Fails with InvalidOperationException when no licence is set, and otherwise delegates
            /// to the overload that takes the licence. ConfigureAwait(false) lets the continuation
            /// run without the caller's synchronization context.
            /// </summary>
            public async Task<string> InvokeAsync(string serviceName, string methodName, IDictionary<string, object> parameters, CancellationToken cancellationToken)
            {
                if (license == null)
                {
                    throw new InvalidOperationException(StringTable.GetString2(652975));
                }

                return await InvokeAsync(license, serviceName, methodName, parameters, cancellationToken).ConfigureAwait(false);
            }

            /// <summary>
            /// Holds the state of one call in public fields, which must be set before InvokeMethod
            /// runs. InvokeMethod then works synchronously and returns a string or throws.
            /// </summary>
            internal sealed class LicenseServiceInvoker
            {
                public CancellationToken CancelToken;
                public string MethodName;
                public QlmLicense License;
                public IDictionary<string, object> Parameters;
                public string WebServiceUrl;

                internal string InvokeMethod()
                {
                    // Cancellation is checked only here, before any work starts; a call already
                    // under way is not interrupted.
                    if (CancelToken.IsCancellationRequested)
                    {
                        CancelToken.ThrowIfCancellationRequested();
                    }

                    try
                    {
                        // Calls whose name matches one of these three, compared by
                        // MatchesMethodName ignoring case, are served by a method on the licence
                        // object instead of the web service.
                        string[] localMethodNames = new string[] { StringTable.GetString2(645594), StringTable.GetString2(645516), StringTable.GetString2(643136) };
                        if (localMethodNames.Any(MatchesMethodName))
                        {
                            // The local method is looked up by name, ignoring case and including
                            // non-public members. If it is not found, control continues to the
                            // SOAP client below.
                            MethodInfo localMethod = License.GetType().GetMethod(StringTable.GetString2(643579), BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                            if (localMethod != null)
                            {
                                ParameterInfo[] localParameters = localMethod.GetParameters();
                                object[] localArgs = new object[localParameters.Length];
                                for (int n = 0; n < localParameters.Length; n++)
                                {
                                    ParameterInfo parameter = localParameters[n];
                                    Type parameterType = parameter.ParameterType;
                                    // Out and ref slots receive only a placeholder, because Invoke
                                    // writes their results back into localArgs.
                                    if (parameter.IsOut || parameterType.IsByRef)
                                    {
                                        localArgs[n] = parameterType.IsValueType ? Activator.CreateInstance(parameterType.GetElementType() ?? typeof(object)) : null;
                                        continue;
                                    }

                                    // The keys accepted for this parameter are its own name plus
                                    // any aliases that AddAliases registers when the name equals
                                    // one of the listed keys.
                                    List<string> names = new List<string>();
                                    names.Add(parameter.Name);
                                    AddAliases(names, parameter.Name, 643378, 650921);
                                    AddAliases(names, parameter.Name, 650890, 649744, 649734);
                                    AddAliases(names, parameter.Name, 650202, 650202, 648323);
                                    AddAliases(names, parameter.Name, 647539, 647523);
                                    AddAliases(names, parameter.Name, 647506, 647498);
                                    AddAliases(names, parameter.Name, 647481, 647481);
                                    AddAliases(names, parameter.Name, 647459, 647459);
                                    AddAliases(names, parameter.Name, 647453, 647453);
                                    AddAliases(names, parameter.Name, 655188, 655188);
                                    AddAliases(names, parameter.Name, 655153, 655153);

                                    // The first entry in the dictionary's enumeration order whose
                                    // key matches any accepted name wins.
                                    object value = null;
                                    if (Parameters != null)
                                    {
                                        foreach (KeyValuePair<string, object> entry in Parameters)
                                        {
                                            if (names.Contains(entry.Key, StringComparer.OrdinalIgnoreCase))
                                            {
                                                value = entry.Value;
                                                break;
                                            }
                                        }
                                    }

                                    // One particular parameter falls back to WebServiceUrl when
                                    // the dictionary supplies no value for it.
                                    if (value == null && string.Equals(parameter.Name, StringTable.GetString2(643378), StringComparison.OrdinalIgnoreCase))
                                    {
                                        value = WebServiceUrl;
                                    }

                                    localArgs[n] = value == null ? GetMissingArgument(parameter) : ConvertValue(value, parameterType);
                                }

                                // After the call, the first out or ref slot that holds a string is
                                // returned ahead of the method's return value. A string return
                                // value comes next, and an empty string is returned when there is
                                // neither.
                                object localResult = localMethod.Invoke(License, localArgs);
                                for (int v = 0; v < localParameters.Length; v++)
                                {
                                    ParameterInfo parameter = localParameters[v];
                                    if ((parameter.IsOut || parameter.ParameterType.IsByRef) && localArgs[v] is string outText)
                                    {
                                        return outText;
                                    }
                                }

                                if (localResult is string localText)
                                {
                                    return localText;
                                }

                                return string.Empty;
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Reached when the name is not one of the local ones, when the local method is
                    // absent, or when the local path threw; any such exception is discarded here.
                    QlmService service = null;
                    try
                    {
                        // The licence's own SOAP client for this address (its GUID and SOAP
                        // extension setting); MissingMethodException is kept from the first form.
                        service = License.CreateServiceClient(WebServiceUrl, License.GUID, License.EnableSoapExtension);
                    }
                    catch (MissingMethodException)
                    {
                        // Retries client creation with the SOAP extension turned off.
                        service = License.CreateServiceClient(WebServiceUrl, License.GUID, false);
                    }

                    if (service == null)
                    {
                        throw new InvalidOperationException(StringTable.GetString2(655126));
                    }

                    object client = service;
                    Type clientType = client.GetType();
                    // Tries the exact name first and then the name with a suffix. The search stops
                    // at the first candidate that finds any methods, so all overloads under that
                    // one name are collected together.
                    string[] candidateNames = new string[] { MethodName, MethodName + StringTable.GetString2(654508) };
                    List<MethodInfo> methods = new List<MethodInfo>();
                    foreach (string candidateName in candidateNames)
                    {
                        methods.AddRange(clientType.GetMethods(BindingFlags.Instance | BindingFlags.Public)
                            .Where(m => string.Equals(m.Name, candidateName, StringComparison.OrdinalIgnoreCase)));
                        if (methods.Count > 0)
                        {
                            break;
                        }
                    }

                    // A client without the operation raises MissingMethodException, the one failure
                    // after which the caller (AsyncSoapCaller) posts the request itself.
                    if (methods.Count == 0)
                    {
                        throw new MissingMethodException($"{StringTable.GetString2(654441)}{MethodName}{StringTable.GetString2(654396)}{MethodName}{StringTable.GetString2(654383)}");
                    }

                    // Overloads are tried in the order reflection returned them. The first one
                    // that succeeds returns, and only the last failure is kept.
                    Exception lastError = null;
                    foreach (MethodInfo method in methods)
                    {
                        try
                        {
                            ParameterInfo[] methodParameters = method.GetParameters();
                            object[] callArgs = new object[methodParameters.Length];
                            for (int index = 0; index < methodParameters.Length; index++)
                            {
                                ParameterInfo methodParameter = methodParameters[index];
                                object argument = null;
                                if (Parameters != null && Parameters.Count > 0)
                                {
                                    // FirstOrDefault yields a pair with a null key when nothing
                                    // matches, which the IsNullOrEmpty check treats as no value.
                                    KeyValuePair<string, object> match = Parameters.FirstOrDefault(entry => string.Equals(entry.Key, methodParameter.Name, StringComparison.OrdinalIgnoreCase));
                                    if (!string.IsNullOrEmpty(match.Key))
                                    {
                                        argument = match.Value;
                                    }
                                }

                                // One particular parameter name receives the shared soapExtension
                                // object when the caller supplied nothing for it.
                                if (argument == null && string.Equals(methodParameter.Name, StringTable.GetString2(654345), StringComparison.OrdinalIgnoreCase))
                                {
                                    argument = QlmWebServiceUtils.soapExtension;
                                }

                                // This positional fallback applies only when the entry count
                                // equals the parameter count. For example, with two unmatched
                                // entries and two parameters, the second parameter takes the
                                // second entry in the dictionary's enumeration order.
                                if (argument == null && Parameters != null && Parameters.Count == methodParameters.Length)
                                {
                                    try
                                    {
                                        argument = Parameters.ElementAt(index).Value;
                                    }
                                    catch
                                    {
                                        argument = null;
                                    }
                                }

                                callArgs[index] = argument == null ? GetMissingArgument(methodParameter) : ConvertValue(argument, methodParameter.ParameterType);
                            }

                            // Asynchronous client methods are waited on synchronously. Their
                            // result is then read through a property named by the string table; a
                            // Task without that property yields null.
                            object result = method.Invoke(client, callArgs);
                            if (result is Task task)
                            {
                                task.GetAwaiter().GetResult();
                                PropertyInfo resultProperty = task.GetType().GetProperty(StringTable.GetString2(654343));
                                result = resultProperty != null ? resultProperty.GetValue(task) : null;
                            }

                            if (result is string resultText)
                            {
                                return resultText;
                            }

                            // For a non-string result, the first of two named properties that
                            // exists supplies the text; if neither exists, the result's ToString
                            // is used.
                            if (result != null)
                            {
                                PropertyInfo valueProperty = result.GetType().GetProperty(StringTable.GetString2(654667)) ?? result.GetType().GetProperty(StringTable.GetString2(653968));
                                if (valueProperty != null)
                                {
                                    return valueProperty.GetValue(result)?.ToString() ?? string.Empty;
                                }

                                return result.ToString();
                            }

                            // With a null result, the method returns the first out parameter that
                            // has the given name or is a string out parameter, in parameter order;
                            // otherwise it returns an empty string.
                            for (int k = 0; k < methodParameters.Length; k++)
                            {
                                ParameterInfo outParameter = methodParameters[k];
                                if (outParameter.IsOut && string.Equals(outParameter.Name, StringTable.GetString2(653968), StringComparison.OrdinalIgnoreCase))
                                {
                                    return callArgs[k]?.ToString() ?? string.Empty;
                                }

                                if (outParameter.IsOut && outParameter.ParameterType == typeof(string).MakeByRefType())
                                {
                                    return callArgs[k]?.ToString() ?? string.Empty;
                                }
                            }

                            return string.Empty;
                        }
                        catch (TargetInvocationException ex)
                        {
                            // Unwraps the reflection wrapper so that the service's own exception
                            // is the one rethrown.
                            lastError = ex.InnerException ?? ex;
                        }
                        catch (Exception ex)
                        {
                            lastError = ex;
                        }
                    }

                    // Rethrows the failure from the last overload that was tried.
                    throw lastError ?? new InvalidOperationException(string.Concat(StringTable.GetString2(653937), MethodName, StringTable.GetString2(653908)));
                }

                /// <summary>
                /// Serves as the predicate that checks whether MethodName is one of the local
                /// method names.
                /// </summary>
                internal bool MatchesMethodName(string name)
                {
                    return string.Equals(name, MethodName, StringComparison.OrdinalIgnoreCase);
                }

                /// <summary>
                /// Appends the alias strings only when parameterName equals the key string,
                /// ignoring case. A key may also appear among its own aliases, which only adds a
                /// duplicate entry that the Contains check tolerates.
                /// </summary>
                private static void AddAliases(List<string> names, string parameterName, int keyId, params int[] aliasIds)
                {
                    if (!string.Equals(parameterName, StringTable.GetString2(keyId), StringComparison.OrdinalIgnoreCase))
                    {
                        return;
                    }

                    foreach (int aliasId in aliasIds)
                    {
                        names.Add(StringTable.GetString2(aliasId));
                    }
                }

                /// <summary>
                /// Supplies the declared default for an optional parameter, so an optional int
                /// parameter with default 30 gets 30. Otherwise it supplies the type's default:
                /// false for a required bool, and null for a reference type.
                /// </summary>
                private static object GetMissingArgument(ParameterInfo parameter)
                {
                    if (parameter.HasDefaultValue)
                    {
                        return parameter.DefaultValue;
                    }

                    return parameter.ParameterType.IsValueType ? Activator.CreateInstance(parameter.ParameterType) : null;
                }
            }
        }
    }
}
