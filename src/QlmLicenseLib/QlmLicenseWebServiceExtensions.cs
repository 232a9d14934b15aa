/*
 * Turns XML replies from the license web service into plain values. CallWebService sends a named
 * method call with key–value parameters and blocks until the reply string arrives.
 * ParseResponseRoot loads that reply, and FindElementByPath finds elements by name at any depth
 * under the root. Each public Parse method reads a payload (a data set, date, string, integer or
 * bytes) and a result text from the same root, and returns false only when the reply is empty or
 * is not well-formed XML. GetLicenseInfoSchema and GetDataSetSchema do both steps: they call the
 * service and hand the reply to ParseDataSetResponse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace QlmLicenseLib
{
    /// <summary>
    /// Extension methods for QlmLicense that handle common web service parsing patterns.
    /// </summary>
    public static partial class QlmLicenseWebServiceExtensions
    {
        #region Core Web Service Helpers

        /// <summary>
        /// Calls a web service method and returns its raw response.
        /// </summary>
        private static string CallWebService(this QlmLicense license, string webServiceUrl, string methodName, params (string key, object value)[] parameters)
        {
            // Parameters go into a dictionary keyed by name, so if a name repeats, the later value
            // replaces the earlier one.
            var paramDict = new Dictionary<string, object>();
            foreach (var (key, value) in parameters)
                paramDict[key] = value;
            
            // The async request is waited on synchronously with no cancellation, so the calling
            // thread blocks until the service answers or the call throws.
            var response = ConversionHelpers.QlmWebRequestFunctionAsync(webServiceUrl, license, methodName, paramDict, CancellationToken.None).GetAwaiter().GetResult();
            return response;
        }

        /// <summary>
        /// Parses XML response into XElement.
        /// </summary>
        private static XElement ParseResponseRoot(string response)
        {
            // An empty or whitespace reply gives null, and every public parser turns that into a
            // false return.
            if (string.IsNullOrWhiteSpace(response))
                return null;

            // A parse failure gives the same null as an empty reply, so callers cannot tell the
            // two apart.
            try
            {
                return XDocument.Parse(response).Root;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the first element matching one of the names, as a child or a descendant,
        /// also trying the name with a lowercase first letter.
        /// </summary>
        private static XElement FindElementByPath(XElement root, params string[] names)
        {
            if (root == null)
                return null;

            // Names are tried in the order given, and each name is searched fully before the next
            // one. An earlier name therefore wins even when a later name sits closer to the root.
            foreach (var name in names)
            {
                // Try direct child first
                var element = root.Element(name);
                if (element != null)
                    return element;

                // Try any descendant
                element = root.Descendants(name).FirstOrDefault();
                if (element != null)
                    return element;

                // Try lowercase version
                var lowerName = char.ToLower(name[0]) + name.Substring(1);
                element = root.Element(lowerName) ?? root.Descendants(lowerName).FirstOrDefault();
                if (element != null)
                    return element;
            }
            return null;
        }

        #endregion

        #region DataSet Response Handlers

        /// <summary>
        /// Parses DataSet response. 
        /// </summary>
        public static bool ParseDataSetResponse(string response, ref string dataSet, out string result)
        {
            // result is reset on entry. dataSet is a ref parameter, so it keeps the caller's value
            // whenever no branch below assigns it.
            result = string.Empty;
            var root = ParseResponseRoot(response);
            if (root == null) return false;

            var element = FindElementByPath(root, "NewDataSet");
            if (element != null)
            {
                // Value joins all the text inside NewDataSet and drops the tags. The branches
                // below keep the element's full XML markup instead.
                dataSet = element.Value;
            }
            else
            {
                element = FindElementByPath(root, "DataSet", "Xml", "Table");
                if (element != null)
                {
                    dataSet = element.ToString();
                }
                else
                {
                    // When no known wrapper exists, the first element in document order that has
                    // child elements is taken as markup. This may be a direct child of the root or
                    // a deeper element.
                    var firstElement = root.Descendants().FirstOrDefault(d => d.HasElements);
                    if (firstElement != null)
                    {
                        if (firstElement.HasElements || firstElement.Value.Contains("DataSet"))
                            dataSet = firstElement.ToString();
                        else
                            dataSet = firstElement.Value;
                    }
                }
            }

            // A ResponseText element, when present, replaces whatever data set was chosen above.
            element = FindElementByPath(root, "ResponseText");
            if (element != null)
                dataSet = element.Value;

            // Here the result is the element's markup, tags included, not just its text.
            // ResponseStatus takes precedence and ends the method.
            element = FindElementByPath(root, "ResponseStatus");
            if (element != null)
            {
                result = element.ToString();
                return true;
            }

            // Without a status, a message or exception element supplies the result. If neither
            // exists, result stays empty and the method still returns true.
            element = FindElementByPath(root, "ResponseMessage", "Exception");
            if (element != null)
                result = element.ToString();

            return true;
        }

        /// <summary>
        /// Decrypts a value the web service sent, with the default communication key; a value that
        /// does not decrypt is kept as it came.
        /// </summary>
        private static string DecryptWebServiceData(string data)
        {
            var crypt = new QlmWebServiceUtils();
            string decrypted = string.Empty, error = string.Empty;
            // If decryption fails, the text is returned unchanged, so the value alone does not
            // show whether it was decrypted.
            return crypt.TryDecryptData(data, crypt.CommunicationEncryptionKey, System.Text.Encoding.UTF8, ref decrypted, ref error) ? decrypted : data;
        }

        /// <summary>
        /// Parses DataSet response for DownloadUserAccounts method.
        /// </summary>
        public static bool ParseDownloadUserAccountsResponse(string response, ref string dataSet, out string result)
        {
            result = string.Empty;
            var root = ParseResponseRoot(response);
            if (root == null) return false;

            // Only a DocumentElement's text is decrypted, and the fallback below keeps raw markup.
            // Unlike ParseDataSetResponse, a ResponseText element does not override the data set
            // here.
            var element = FindElementByPath(root, "DocumentElement");
            if (element != null)
            {
                dataSet = element.Value;
                dataSet = DecryptWebServiceData(dataSet);
            }
            else
            {
                var firstElement = root.Descendants().FirstOrDefault(d => d.HasElements);
                if (firstElement != null)
                {
                    if (firstElement.HasElements || firstElement.Value.Contains("DataSet"))
                        dataSet = firstElement.ToString();
                    else
                        dataSet = firstElement.Value;
                }
            }

            element = FindElementByPath(root, "ResponseStatus");
            if (element != null)
            {
                result = element.ToString();
                return true;
            }

            element = FindElementByPath(root, "ResponseMessage", "Exception");
            if (element != null)
                result = element.ToString();

            return true;
        }

        #endregion

        #region Schemas

        /// <summary>
        /// The schema of a table or query of the server, named as it stands (the newer interface
        /// takes the name directly).
        /// </summary>
        public static string GetLicenseInfoSchema(this QlmLicense instance, string webServiceUrl, string table, out string dataSet)
        {
            dataSet = string.Empty;
            // dataSet starts empty, so a reply that cannot be parsed leaves it empty.
            var response = CallWebService(instance, webServiceUrl, "GetLicenseInfoSchema", ("table", table));
            // The parser's true/false return is discarded. response is reused to receive the
            // result, so the caller gets the status markup or an empty string, not the raw reply.
            ParseDataSetResponse(response, ref dataSet, out response);
            return response;
        }

        /// <summary>
        /// The schema of the data set an encrypted SQL query returns.
        /// </summary>
        public static string GetDataSetSchema(this QlmLicense instance, string webServiceUrl, string eQueryString, out string dataSet)
        {
            dataSet = string.Empty;
            // The encrypted query is sent as is under the parameter name eSql. Parsing and the
            // return value work as in GetLicenseInfoSchema.
            var response = CallWebService(instance, webServiceUrl, "GetDataSetSchema", ("eSql", eQueryString));
            ParseDataSetResponse(response, ref dataSet, out response);
            return response;
        }

        #endregion

        #region DateTime Response Handlers

        /// <summary>
        /// Parses DataSet + DateTime response.
        /// </summary>
        public static bool ParseDateTimeDataSetResponse(string response, string dateElementName, 
            ref DateTime dateValue, ref string dataSet, out string result)
        {
            result = string.Empty;
            var root = ParseResponseRoot(response);
            if (root == null) return false;

            // dateElementName must be non-empty, because its first character is read to build the
            // lowercase spelling.
            var dateElement = FindElementByPath(root, dateElementName, 
                $"{char.ToLower(dateElementName[0])}{dateElementName.Substring(1)}");
            
            if (dateElement != null)
            {
                // With a null provider, parsing follows the current culture. RoundtripKind keeps
                // the zone the text carries: a trailing Z gives a Utc value, an offset gives a
                // Local value converted from it, and no zone gives Unspecified. Text that does not
                // parse leaves dateValue as the caller passed it.
                if (DateTime.TryParse(dateElement.Value, null, System.Globalization.DateTimeStyles.RoundtripKind, out DateTime dt))
                {
                    dateValue = dt;
                }
            }

            // The first of these wrappers found supplies the data set as plain text, without tags.
            var element = FindElementByPath(root, "NewDataSet", "DataSet", "Table");
            if (element != null)
                dataSet = element.Value;

            element = FindElementByPath(root, "ResponseText");
            if (element != null)
            {
                // Here ResponseText becomes the result, as markup, instead of replacing the data
                // set. The method ends before the status or message is read.
                result = element.ToString();
                return true;
            }

            // This fallback yields markup too. If neither element exists, result stays empty.
            element = FindElementByPath(root, "ResponseStatus", "ResponseMessage");
            if (element != null)
                result = element.ToString();

            return true;
        }

        /// <summary>
        /// Parses DateTime + DataSet response (Old pattern).
        /// </summary>
        public static bool ParseDateTimeDataSetResponse_Old(string response, string dateElementName, 
            ref DateTime dateValue, ref string dataSet, out string result)
        {
            result = string.Empty;
            var root = ParseResponseRoot(response);
            if (root == null) return false;

            var dateElement = FindElementByPath(root, dateElementName, 
                $"{char.ToLower(dateElementName[0])}{dateElementName.Substring(1)}");
            
            if (dateElement != null)
            {
                if (DateTime.TryParse(dateElement.Value, null, System.Globalization.DateTimeStyles.RoundtripKind, out DateTime dt))
                {
                    dateValue = dt;
                }
            }

            var element = FindElementByPath(root, "NewDataSet", "DataSet", "Table");
            if (element != null)
                dataSet = element.Value;

            // This older pattern reads plain text from ResponseText or ResponseMessage and never
            // looks at ResponseStatus.
            element = FindElementByPath(root, "ResponseText", "ResponseMessage");
            if (element != null)
                result = element.Value;

            return true;
        }

        /// <summary>
        /// Parses DateTime response.
        /// </summary>
        public static bool ParseDateTimeResponse(string response, string elementName, 
            ref DateTime dateValue, out string result)
        {
            result = string.Empty;
            var root = ParseResponseRoot(response);
            if (root == null) return false;

            // The expiration names are fallbacks. They are tried only after both spellings of
            // elementName fail anywhere in the reply.
            var dateElement = FindElementByPath(root, elementName, 
                $"{char.ToLower(elementName[0])}{elementName.Substring(1)}", 
                "LicenseExpiration", "LicenseExpirationDate");
            
            if (dateElement != null)
            {
                if (DateTime.TryParse(dateElement.Value, null, System.Globalization.DateTimeStyles.RoundtripKind, out DateTime dt))
                {
                    dateValue = dt;
                }
            }

            // The result is the element's text here, not its markup.
            var element = FindElementByPath(root, "ResponseText", "ResponseMessage");
            if (element != null)
                result = element.Value;

            return true;
        }

        #endregion

        #region String Response Handlers

        /// <summary>
        /// Parses String response.
        /// </summary>
        public static bool ParseStringResponse(string response, string elementName, 
            out string value, out string result)
        {
            // Both outputs are reset first, so a false return or a missing element gives the
            // caller empty strings.
            value = string.Empty;
            result = string.Empty;
            var root = ParseResponseRoot(response);
            if (root == null) return false;

            var element = FindElementByPath(root, elementName, 
                $"{char.ToLower(elementName[0])}{elementName.Substring(1)}");
            
            if (element != null)
                value = element.Value;

            element = FindElementByPath(root, "ResponseText");
            if (element != null)
            {
                // As in the other parsers, ResponseText ends the method before a status or message
                // is read.
                result = element.Value;
                return true;
            }

            element = FindElementByPath(root, "ResponseStatus", "ResponseMessage");
            if (element != null)
                result = element.Value;

            return true;
        }

        /// <summary>
        /// Parses String response (Old pattern).
        /// </summary>
        public static bool ParseStringResponse_Old(string response, string elementName, 
            out string value, out string result)
        {
            value = string.Empty;
            result = string.Empty;
            var root = ParseResponseRoot(response);
            if (root == null) return false;

            var element = FindElementByPath(root, elementName, 
                $"{char.ToLower(elementName[0])}{elementName.Substring(1)}");
            
            if (element != null)
                value = element.Value;

            // Unlike ParseStringResponse, ResponseStatus is never consulted here.
            element = FindElementByPath(root, "ResponseText", "ResponseMessage");
            if (element != null)
                result = element.Value;

            return true;
        }

        #endregion

        #region Integer Response Handler

        /// <summary>
        /// Parses Integer response.
        /// </summary>
        public static bool ParseIntResponse(string response, string elementName, 
            out int value, out string result)
        {
            // value defaults to zero. A missing element, text such as "4.2", or a number past
            // int.MaxValue such as "3000000000" all give 0, which looks the same as a real 0.
            value = 0;
            result = string.Empty;
            var root = ParseResponseRoot(response);
            if (root == null) return false;

            var element = FindElementByPath(root, elementName, 
                $"{char.ToLower(elementName[0])}{elementName.Substring(1)}");
            
            if (element != null)
            {
                // Parsing uses the current culture and allows surrounding whitespace, so " 42 "
                // gives 42.
                if (int.TryParse(element.Value, out int val))
                {
                    value = val;
                }
            }

            element = FindElementByPath(root, "ResponseText");
            if (element != null)
            {
                result = element.Value;
                return true;
            }

            element = FindElementByPath(root, "ResponseStatus", "ResponseMessage");
            if (element != null)
                result = element.Value;

            return true;
        }

        #endregion

        #region Byte Array Response Handler

        /// <summary>
        /// Parses Byte Array response.
        /// </summary>
        public static bool ParseBytesResponse(string response, string elementName, 
            out byte[] bytes, out string result)
        {
            // bytes stays null whenever nothing decodable is found, including when the element
            // holds only whitespace.
            bytes = null;
            result = string.Empty;
            var root = ParseResponseRoot(response);
            if (root == null) return false;

            // The map and image names are fallbacks, tried in the order listed after both
            // spellings of elementName.
            var element = FindElementByPath(root, elementName, 
                $"{char.ToLower(elementName[0])}{elementName.Substring(1)}", 
                "Map", "MapPng", "MapJpg", "MapEps", "MapXps", "MapPdf", 
                "MapData", "MapDataGetMap", "ImageBytes");
            
            if (element != null && !string.IsNullOrWhiteSpace(element.Value))
            {
                try
                {
                    // Text that is not valid Base64 throws, and the empty catch leaves bytes null.
                    // "AQID", for example, decodes to the three bytes 1, 2 and 3.
                    bytes = Convert.FromBase64String(element.Value);
                }
                catch { }
            }

            // The result is picked the same way as in ParseStringResponse: ResponseText first,
            // then status or message, all as plain text.
            element = FindElementByPath(root, "ResponseText");
            if (element != null)
            {
                result = element.Value;
                return true;
            }

            element = FindElementByPath(root, "ResponseStatus", "ResponseMessage");
            if (element != null)
                result = element.Value;

            return true;
        }

        #endregion
    }
}
