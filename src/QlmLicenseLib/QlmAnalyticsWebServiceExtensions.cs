/*
 * Wraps the analytics calls of a licensing web service as static helpers. Each helper names a
 * remote method and its named parameters and hands them to one shared poster. PostToWebService
 * collects the parameters into a case-insensitive form dictionary and blocks on the asynchronous
 * request helper, so every posting call here runs synchronously and gets back the server's reply
 * string. The data-set queries pass that reply to the shared data-set parser, which fills the out
 * parameter and replaces the text they return. GetAnalyticsInfo instead reads the reply as XML
 * into an AnalyticsInfo object, turning empty or malformed replies into error messages and
 * unparsable fields into default values.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace QlmLicenseLib
{
    public static class QlmAnalyticsWebServiceExtensions
    {
        /// <summary>
        /// The key an analytics query's filter is encrypted with: the given key joined with the
        /// query's field and order, so that the server can make the same key for that query.
        /// </summary>
        public static string EncryptEnumerations(QlmLicense license, string webServiceUrl, string field, string order, string encryptionKey)
        {
            // Plain concatenation with no separator: key "k", field "Date" and order "asc" give
            // "kDateasc", and a null part counts as empty.
            return string.Concat(encryptionKey, field, order);
        }

        #region Analytics Methods

        /// <summary>
        /// Add a new Analytics Install record using named parameters.
        /// </summary>
        public static string AnalyticsAddInstallEx(QlmLicense license, string webServiceUrl,
            string eSoftwareVersion, string osVersion, string computerName, string computerID,
            string activationKey, string computerKey, bool trial, string productName,
            int majorVersion, int minorVersion,
            string customData1, string customData2, string customData3)
        {
            // Parameter names are sent exactly as written here, and the bool and int values are
            // passed as boxed objects rather than strings.
            return PostToWebService(license, webServiceUrl, "AnalyticsAddInstallEx", new (string, object)[] {
                ("eSoftwareVersion", eSoftwareVersion),
                ("osVersion", osVersion),
                ("computerName", computerName),
                ("computerID", computerID),
                ("activationKey", activationKey),
                ("computerKey", computerKey),
                ("trial", trial),
                ("productName", productName),
                ("majorVersion", majorVersion),
                ("minorVersion", minorVersion),
                ("customData1", customData1),
                ("customData2", customData2),
                ("customData3", customData3)
            });
        }

        /// <summary>
        /// Update an existing Analytics Install record using named parameters.
        /// </summary>
        public static string AnalyticsUpdateInstallEx(QlmLicense license, string webServiceUrl,
            string eInstallID, string softwareVersion, string osVersion, string computerName,
            string computerID, string activationKey, string computerKey, bool trial,
            string productName, int majorVersion, int minorVersion,
            string customData1, string customData2, string customData3)
        {
            // Carries the same fields as the add call, plus eInstallID to pick the record, with
            // the version sent as softwareVersion instead of eSoftwareVersion.
            return PostToWebService(license, webServiceUrl, "AnalyticsUpdateInstallEx", new (string, object)[] {
                ("eInstallID", eInstallID),
                ("softwareVersion", softwareVersion),
                ("osVersion", osVersion),
                ("computerName", computerName),
                ("computerID", computerID),
                ("activationKey", activationKey),
                ("computerKey", computerKey),
                ("trial", trial),
                ("productName", productName),
                ("majorVersion", majorVersion),
                ("minorVersion", minorVersion),
                ("customData1", customData1),
                ("customData2", customData2),
                ("customData3", customData3)
            });
        }

        /// <summary>
        /// Update the last accessed date for an Analytics Install record.
        /// </summary>
        public static string AnalyticsUpdateLastAccessedDate(QlmLicense license, string webServiceUrl, string eInstallID)
        {
            // Only the install ID is sent, and the server's reply string is returned unchanged.
            return PostToWebService(license, webServiceUrl, "AnalyticsUpdateLastAccessedDate", new (string, object)[] {
                ("eInstallID", eInstallID)
            });
        }

        /// <summary>
        /// Remove an Analytics Install record.
        /// </summary>
        public static string AnalyticsRemoveInstall(QlmLicense license, string webServiceUrl, string eInstallID)
        {
            return PostToWebService(license, webServiceUrl, "AnalyticsRemoveInstall", new (string, object)[] {
                ("eInstallID", eInstallID)
            });
        }

        /// <summary>
        /// Get all Analytics Install records.
        /// </summary>
        public static string AnalyticsGetAllInstalls(QlmLicense license, string webServiceUrl, string eFilter, out string dataSet)
        {
            // The raw reply is kept in response only briefly: ParseDataSetResponse overwrites that
            // same variable through its out argument, so the caller gets the parser's result
            // rather than the server text.
            var response = PostToWebService(license, webServiceUrl, "AnalyticsGetAllInstalls", new (string, object)[] {
                ("eFilter", eFilter)
            });
            // dataSet must be definitely assigned before it can be passed by ref, so it starts
            // empty and stays empty unless the parser writes to it.
            dataSet = string.Empty;
            QlmLicenseWebServiceExtensions.ParseDataSetResponse(response, ref dataSet, out response); return response;
        }

        /// <summary>
        /// Get Analytics Installs grouped by day.
        /// </summary>
        public static string AnalyticsGetInstallsByDay(QlmLicense license, string webServiceUrl,
            string eFilter, string dateField, out string dataSet)
        {
            // Handles the reply the same way as AnalyticsGetAllInstalls, with dateField sent
            // alongside the filter.
            var response = PostToWebService(license, webServiceUrl, "AnalyticsGetInstallsByDay", new (string, object)[] {
                ("eFilter", eFilter),
                ("dateField", dateField)
            });
            dataSet = string.Empty;
            QlmLicenseWebServiceExtensions.ParseDataSetResponse(response, ref dataSet, out response); return response;
        }

        /// <summary>
        /// Get users per day analytics.
        /// </summary>
        public static string AnalyticsGetUsersPerDay(QlmLicense license, string webServiceUrl,
            string eFilter, string dateField, out string dataSet)
        {
            var response = PostToWebService(license, webServiceUrl, "AnalyticsGetUsersPerDay", new (string, object)[] {
                ("eFilter", eFilter),
                ("dateField", dateField)
            });
            dataSet = string.Empty;
            QlmLicenseWebServiceExtensions.ParseDataSetResponse(response, ref dataSet, out response); return response;
        }

        /// <summary>
        /// Delete an Analytics Install record.
        /// </summary>
        public static string AnalyticsDeleteInstall(QlmLicense license, string webServiceUrl, string eInstallID)
        {
            return PostToWebService(license, webServiceUrl, "AnalyticsDeleteInstall", new (string, object)[] {
                ("eInstallID", eInstallID)
            });
        }

        /// <summary>
        /// Delete multiple Analytics Install records.
        /// </summary>
        public static string AnalyticsDeleteInstalls(QlmLicense license, string webServiceUrl, string eFilter)
        {
            // The filter is sent as given, and the reply string is returned without parsing.
            return PostToWebService(license, webServiceUrl, "AnalyticsDeleteInstalls", new (string, object)[] {
                ("eFilter", eFilter)
            });
        }

        /// <summary>
        /// Get analytics info for an activation key and computer ID.
        /// </summary>
        public static QlmAspService.AnalyticsInfo GetAnalyticsInfo(QlmLicense license, string webServiceUrl,
            string eActivationKey, string computerID)
        {
            var response = PostToWebService(license, webServiceUrl, "GetAnalyticsInfo", new (string, object)[] {
                ("eActivationKey", eActivationKey),
                ("computerID", computerID)
            });

            // The reply is never returned raw: it always becomes an AnalyticsInfo, even when it is
            // empty or not XML.
            return ParseAnalyticsInfoFromResponse(response);
        }

        #endregion

        #region Helper Methods

        private static string PostToWebService(this QlmLicense me, string webServiceUrl, string methodName,
            params (string name, object value)[] parameters)
        {
            // Because the dictionary ignores case, a later parameter whose name differs from an
            // earlier one only in case overwrites it.
            Dictionary<string, object> formParameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

            // Add method-specific parameters
            foreach (var param in parameters)
            {
                formParameters[param.name] = param.value;
            }

            // Blocks the calling thread until the asynchronous request finishes, and passes
            // CancellationToken.None, so the request cannot be cancelled from here.
            return ConversionHelpers.QlmWebRequestFunctionAsync(webServiceUrl, me, methodName, formParameters, System.Threading.CancellationToken.None)
                .GetAwaiter().GetResult();
        }

        private static QlmAspService.AnalyticsInfo ParseAnalyticsInfoFromResponse(string response)
        {
            var info = new QlmAspService.AnalyticsInfo();

            // A null or empty reply gives an object whose only value set is this message.
            if (string.IsNullOrEmpty(response))
            {
                info.ErrorMessage = "Empty response from server";
                return info;
            }

            try
            {
                // Only text that starts with '<' after leading whitespace is parsed; any other
                // non-empty reply returns the default object with no error message.
                if (response.TrimStart().StartsWith("<"))
                {
                    var xmlDoc = new XmlDocument();
                    // Clearing the resolver stops LoadXml from fetching external DTDs or entities
                    // that the reply refers to.
                    xmlDoc.XmlResolver = null;
                    // Malformed XML throws here and is handled by the catch below.
                    xmlDoc.LoadXml(response);

                    // Takes the first AnalyticsInfo element anywhere in the document, or failing
                    // that the first ai element; if neither exists, every field keeps its default.
                    var analyticsInfoNode = xmlDoc.SelectSingleNode("//AnalyticsInfo") ?? xmlDoc.SelectSingleNode("//ai");
                    if (analyticsInfoNode != null)
                    {
                        info.InstallID = GetChildNodeText(analyticsInfoNode, "InstallID");
                        info.ActivationKey = GetChildNodeText(analyticsInfoNode, "ActivationKey");
                        info.ComputerID = GetChildNodeText(analyticsInfoNode, "ComputerID");
                        info.ComputerKey = GetChildNodeText(analyticsInfoNode, "ComputerKey");
                        info.ComputerName = GetChildNodeText(analyticsInfoNode, "ComputerName");
                        info.CustomData1 = GetChildNodeText(analyticsInfoNode, "CustomData1");
                        info.CustomData2 = GetChildNodeText(analyticsInfoNode, "CustomData2");
                        info.CustomData3 = GetChildNodeText(analyticsInfoNode, "CustomData3");
                        info.SwVersion = GetChildNodeText(analyticsInfoNode, "SwVersion");
                        info.OsVersion = GetChildNodeText(analyticsInfoNode, "OsVersion");
                        info.ErrorMessage = GetChildNodeText(analyticsInfoNode, "ErrorMessage");
                        info.InfoMessage = GetChildNodeText(analyticsInfoNode, "InfoMessage");
                        info.WarningMessage = GetChildNodeText(analyticsInfoNode, "WarningMessage");

                        // A failed parse sets the out value to 0, so a missing or non-numeric
                        // value such as "abc" gives MajorVersion 0.
                        int.TryParse(GetChildNodeText(analyticsInfoNode, "MajorVersion"), out var majorVersion);
                        info.MajorVersion = majorVersion;
                        int.TryParse(GetChildNodeText(analyticsInfoNode, "MinorVersion"), out var minorVersion);
                        info.MinorVersion = minorVersion;
                        // bool.TryParse accepts only "true" or "false", in any letter case, so "1"
                        // or "yes" leave Trial false.
                        bool.TryParse(GetChildNodeText(analyticsInfoNode, "Trial"), out var trial);
                        info.Trial = trial;
                        info.ProductName = GetChildNodeText(analyticsInfoNode, "ProductName");
                        int.TryParse(GetChildNodeText(analyticsInfoNode, "IdleDays"), out var idleDays);
                        info.IdleDays = idleDays;
                        int.TryParse(GetChildNodeText(analyticsInfoNode, "DaysInstalled"), out var daysInstalled);
                        info.DaysInstalled = daysInstalled;
                        int.TryParse(GetChildNodeText(analyticsInfoNode, "DaysUsed"), out var daysUsed);
                        info.DaysUsed = daysUsed;

                        // Text must match the pattern exactly, with a space between date and time
                        // and no zone; anything else leaves DateTime.MinValue.
                        DateTime.TryParseExact(GetChildNodeText(analyticsInfoNode, "InstallDate"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var installDate);
                        info.InstallDate = installDate;
                        DateTime.TryParseExact(GetChildNodeText(analyticsInfoNode, "LastAccessedDate"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var lastAccessedDate);
                        info.LastAccessedDate = lastAccessedDate;
                        DateTime.TryParseExact(GetChildNodeText(analyticsInfoNode, "UninstallDate"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var uninstallDate);
                        info.UninstallDate = uninstallDate;
                        DateTime.TryParseExact(GetChildNodeText(analyticsInfoNode, "ExpiryDate"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var expiryDate);
                        info.ExpiryDate = expiryDate;
                    }

                    // An error element anywhere in the document overrides any ErrorMessage read
                    // from the info node, because it is applied last.
                    var errorNode = xmlDoc.SelectSingleNode("//error");
                    if (errorNode != null)
                    {
                        info.ErrorMessage = errorNode.InnerText;
                    }
                }
            }
            catch (Exception ex)
            {
                // Fields set before the failure keep their values; only ErrorMessage is replaced,
                // with this prefix followed by the exception text.
                info.ErrorMessage = "Error parsing response: " + ex.Message;
            }

            return info;
        }

        private static string GetChildNodeText(XmlNode parent, string nodeName)
        {
            // The name acts as a relative XPath, so it matches the first direct child element with
            // that name, and InnerText joins the text of all its descendants.
            var node = parent.SelectSingleNode(nodeName);
            string? s;
            if (node == null)
                s = null;
            else
                s = node.InnerText;
            // Both a missing node and a null text become an empty string, so the parser above
            // never stores null.
            if (s == null)
                s = string.Empty;
            return s;
        }

        #endregion
    }
}
