/*
 * Wraps remote license-server operations as extension methods on QlmLicense. Every method that is
 * not a parser passes the service URL, an operation name and named arguments to CallWebService.
 * Read operations then hand that reply to a shared helper (ParseDataSetResponse,
 * ParseStringResponse, ParseBytesResponse or ParseCompressedDataSetResponse). The helper writes
 * the payload into a ref or out parameter and overwrites the local response with its own out
 * value, which is what gets returned. Server-info and version methods instead walk the reply with
 * ParseResponseRoot and FindElementByPath, trying two element names for each field. No state is
 * kept between calls.
 */
using System;
using System.Xml.Linq;

namespace QlmLicenseLib
{
    public static partial class QlmLicenseWebServiceExtensions
    {
        /// <summary>
        /// Returns the unparsed reply. A caller passes that string to ParseGetVendorIDResponse to
        /// pull out the vendor ID.
        /// </summary>
        public static string GetVendorID(this QlmLicense instance, string webServiceUrl, string user)
        {
            return CallWebService(instance, webServiceUrl, "GetVendorID", ("eUser", user));
        }

        /// <summary>
        /// Delegates entirely to ParseStringResponse with the field name vendorID. The returned
        /// bool and both out values are exactly what that helper produces.
        /// </summary>
        public static bool ParseGetVendorIDResponse(string response, out string vendorID, out string result)
        {
            return ParseStringResponse(response, "vendorID", out vendorID, out result);
        }

        /// <summary>
        /// Returns the raw reply. ParseGetActivationKeyResponse reads its activationKey field.
        /// </summary>
        public static string GetActivationKeyFromOrder(this QlmLicense instance, string webServiceUrl, string eOrder)
        {
            return CallWebService(instance, webServiceUrl, "GetActivationKeyFromOrder", ("eOrder", eOrder));
        }

        /// <summary>
        /// Pairs with the GetActivationKeyFrom* calls. It reads a field named activationKey through
        /// the same string helper used for vendor IDs.
        /// </summary>
        public static bool ParseGetActivationKeyResponse(string response, out string activationKey, out string result)
        {
            return ParseStringResponse(response, "activationKey", out activationKey, out result);
        }

        /// <summary>
        /// Same pattern as GetActivationKeyFromOrder, but keyed by user data. Nothing is parsed
        /// here.
        /// </summary>
        public static string GetActivationKeyFromUserData(this QlmLicense instance, string webServiceUrl, string eUserData)
        {
            return CallWebService(instance, webServiceUrl, "GetActivationKeyFromUserData", ("eUserData", eUserData));
        }

        public static string GetActivationKeyFromLegacyKey(this QlmLicense instance, string webServiceUrl, string eLegacyKey)
        {
            return CallWebService(instance, webServiceUrl, "GetActivationKeyFromLegacyKey", ("eLegacyKey", eLegacyKey));
        }
        
        /// <summary>
        /// Sends a method name to the server and returns its reply untouched. How the answer is
        /// encoded is left to the caller.
        /// </summary>
        public static string UsesAdminEncryption(this QlmLicense instance, string webServiceUrl, string eMethodName)
        {
            return CallWebService(instance, webServiceUrl, "UsesAdminEncryption", ("eMethodName", eMethodName));
        }

        /// <summary>
        /// The server operation is DataSetDownloadECommerceProviders, not the method's own name.
        /// dataSet changes only if the parser writes it. The returned string is the parser's out
        /// value, not the raw reply.
        /// </summary>
        public static string DownloadECommerceProviders(this QlmLicense instance, string webServiceUrl, string eRequest, ref string dataSet)      
        {
            var response = CallWebService(instance, webServiceUrl, "DataSetDownloadECommerceProviders", ("eRequest", eRequest));
            // Passing response both as input and as the out target is well defined in C#. The
            // parameter receives the current string before the parser assigns the out variable.
            ParseDataSetResponse(response, ref dataSet, out response);
            return response;
        }

        public static string UploadECommerceProviders(this QlmLicense instance, string webServiceUrl, string eProvidersXml)
        {
            return CallWebService(instance, webServiceUrl, "UploadECommerceProviders", ("eProvidersXml", eProvidersXml));
        }

        public static string GetDataSetFromFeatures(this QlmLicense instance, string webServiceUrl, string eFeatures, string licenseInfoXml, string featureOperator, ref string dataSet)
        {
            // featureOperator and licenseInfoXml are forwarded unchanged. Nothing here checks or
            // combines the features locally.
            var response = CallWebService(instance, webServiceUrl, "DataSetFromFeatures", ("eFeatures", eFeatures), ("licenseInfoXml", licenseInfoXml), ("featureOperator", featureOperator));
            ParseDataSetResponse(response, ref dataSet, out response);
            return response;
        }

        public static string GetDataSet(this QlmLicense instance, string webServiceUrl, string eTable, string filter, ref string dataSet)
        {
            // The remote operation is named DataSet1. GetUserData uses a different operation named
            // DataSet, so the two must not be swapped.
            var response = CallWebService(instance, webServiceUrl, "DataSet1", ("eTable", eTable), ("filter", filter));
            ParseDataSetResponse(response, ref dataSet, out response);
            return response;
        }

        public static string GetDataSetEx(this QlmLicense instance, string webServiceUrl, string eTable, string filter, int maxRecords, ref string dataSet)
        {
            // maxRecords is forwarded as given. No range check happens here, so zero or negative
            // values reach the server unchanged.
            var response = CallWebService(instance, webServiceUrl, "DataSetEx", ("eTable", eTable), ("filter", filter), ("maxRecords", maxRecords));
            ParseDataSetResponse(response, ref dataSet, out response);
            return response;
        }

        public static string GetDataSetEx2(this QlmLicense instance, string webServiceUrl, string eTable, string filter, int maxRecords, string distinctFieldValue, string uniqueIDField, ref string dataSet)
        {
            // Extends the DataSetEx arguments with distinctFieldValue and uniqueIDField, in the
            // order the server call expects them by name.
            var response = CallWebService(instance, webServiceUrl, "DataSetEx2", ("eTable", eTable), ("filter", filter), ("maxRecords", maxRecords), ("distinctFieldValue", distinctFieldValue), ("uniqueIDField", uniqueIDField));
            ParseDataSetResponse(response, ref dataSet, out response);
            return response;
        }

        public static string GetCompressedDataSet(this QlmLicense instance, string webServiceUrl, string eTable, string filter, ref string dataSet)
        {
            // The filter travels under the argument name eFilter here, whereas GetDataSet sends it
            // as filter.
            var response = CallWebService(instance, webServiceUrl, "DecompressedDataSetFromTable", ("eTable", eTable), ("eFilter", filter));
            // The byte field's name comes from StringTable.GetString2. dataSet is replaced only
            // when parsing succeeds and returns non-null bytes. Otherwise the caller's value is
            // left as it was.
            if (ParseBytesResponse(response, StringTable.GetString2(732917), out var compressedData, out response))
            {
                if (compressedData != null)
                {
                    // The bytes are expanded by PelreBex.IsMiscPT.DecompressData, and its string
                    // result becomes the new dataSet.
                    dataSet = PelreBex.IsMiscPT.DecompressData(compressedData);
                }
            }
            return response;
        }

        public static string GetCompressedDataSetEx(this QlmLicense instance, string webServiceUrl, string eTable, string filter, int maxRecords, out byte[] compressedDataSet)
        {
            // Unlike GetCompressedDataSet, the bytes are handed back still compressed through
            // compressedDataSet. Decompression is left to the caller.
            var response = CallWebService(instance, webServiceUrl, "DecompressedDataSetFromTableEx", ("eTable", eTable), ("eFilter", filter), ("maxRecords", maxRecords));
            ParseCompressedDataSetResponse(response, out compressedDataSet, out response);
            return response;
        }

        public static string GetTableDataForBackup(this QlmLicense instance, string webServiceUrl, string eTable, string filter, int maxRecords, out byte[] compressedDataSet)
        {
            // Takes the same arguments and parsing path as GetCompressedDataSetEx, but calls the
            // GetTableDataForBackup operation.
            var response = CallWebService(instance, webServiceUrl, "GetTableDataForBackup", ("eTable", eTable), ("eFilter", filter), ("maxRecords", maxRecords));
            ParseCompressedDataSetResponse(response, out compressedDataSet, out response);
            return response;
        }

        public static string GetActivationLog(this QlmLicense instance, string webServiceUrl, string eActivationKey, ref string dataSet)
        {
            // Looks up log rows by activation key and returns them as a dataset string through the
            // shared parser.
            var response = CallWebService(instance, webServiceUrl, "ActivationLog", ("eActivationKey", eActivationKey));
            ParseDataSetResponse(response, ref dataSet, out response);
            return response;
        }

        public static string GetActivatedSystems(this QlmLicense instance, string webServiceUrl, string eActivationKey, ref string dataSet)
        {
            // Same shape as GetActivationLog, but asks the ActivatedSystems operation.
            var response = CallWebService(instance, webServiceUrl, "ActivatedSystems", ("eActivationKey", eActivationKey));
            ParseDataSetResponse(response, ref dataSet, out response);
            return response;
        }

        public static string GetServerInfo(this QlmLicense instance, string webServiceUrl)
        {
            // Sends no arguments beyond the URL and returns the raw reply for
            // ParseGetServerInfoResponse.
            return CallWebService(instance, webServiceUrl, "GetServerInfo");
        }

        /// <summary>
        /// qlmVersion and both dates come from ParseServerInfoResponse, and its bool is what this
        /// method returns. productVersion and result start empty and are filled only from a second
        /// parse of the same reply.
        /// </summary>
        public static bool ParseGetServerInfoResponse(string response, out string qlmVersion, out string productVersion, out DateTime productLastUpdate, out DateTime affiliatesLastUpdate, out string result) 
        {
            productVersion = String.Empty;
            result = String.Empty;
            bool b = ParseServerInfoResponse(response, out qlmVersion, out productLastUpdate, out affiliatesLastUpdate);
            // If the reply has no parsable root, productVersion and result stay empty. The bool
            // from the first helper is still returned.
            XElement xelem = ParseResponseRoot(response);
            if (xelem != null)
            {
                var el0 = FindElementByPath(xelem, "productsLastUpdate", "Products_LastUpdate");
                if (el0 != null)
                    productVersion = el0.Value;
                // The result text may sit under either serverResult or DrameTixResult, so both
                // names are tried.
                var el1 = FindElementByPath(xelem, "serverResult", "DrameTixResult");
                if (el1 != null)
                    result = el1.Value;
            }
            return b;
        }

        /// <summary>
        /// The ref outputs are written only when ParseServerInfoExResponse returns true. On failure
        /// the caller's existing values survive, so callers should preset defaults they can
        /// recognise.
        /// </summary>
        public static string GetServerInfoEx(this QlmLicense instance, string webServiceUrl, ref string dbVersion, ref string productVersion, ref DateTime dateLastProductUpdate, ref DateTime dateLastAffiliatesUpdate)
        {
            var response = CallWebService(instance, webServiceUrl, "GetServerInfoEx");
            if (ParseServerInfoExResponse(response, out var dbv, out var pv, out var lpu, out var lau))
            {
                dbVersion = dbv;
                productVersion = pv;
                dateLastProductUpdate = lpu;
                dateLastAffiliatesUpdate = lau;
            }
            return response;
        }

        public static string GetServerInfoEx2(this QlmLicense instance, string webServiceUrl, string eClientLicenseKey, ref string dbVersion, ref string productVersion, ref DateTime dateLastProductUpdate, ref DateTime dateLastAffiliatesUpdate, 
                                              ref string serverLicenseKey, ref string portalLicenseKey, ref string webServiceVersion)
        {
            var response = CallWebService(instance, webServiceUrl, "GetServerInfoEx2", ("eClientLicenseKey", eClientLicenseKey));
            // Each ref value is overwritten only when its element is found. Missing elements leave
            // the caller's value in place, so a partial reply updates only some outputs.
            XElement xelem = ParseResponseRoot(response);
            if (xelem != null)
            {
                var el0 = FindElementByPath(xelem, "dbVersion", "DbVersion");
                if (el0 != null)
                    dbVersion = el0.Value;
                var el1 = FindElementByPath(xelem, "productVersion", "ProductVersion");
                if (el1 != null)
                    productVersion = el1.Value;
                var el2 = FindElementByPath(xelem, "productsLastUpdate", "Products_LastUpdate");
                if (el2 != null)
                {
                    // DateTime.TryParse uses the current culture. Text it cannot read leaves the
                    // date unchanged instead of throwing.
                    if (DateTime.TryParse(el2.Value, out var d))
                        dateLastProductUpdate = d;
                }
                var el3 = FindElementByPath(xelem, "affiliatesLastUpdate", "Affiliates_LastUpdate");
                if (el3 != null)
                {
                    // Same rule as the product date: unreadable or culture-mismatched text keeps
                    // the caller's previous value.
                    if (DateTime.TryParse(el3.Value, out var d))
                        dateLastAffiliatesUpdate = d;
                }
                var el4 = FindElementByPath(xelem, "serverLicenseKey", "ServerLicenseKey");
                if (el4 != null)
                    serverLicenseKey = el4.Value;
                var el5 = FindElementByPath(xelem, "portalLicenseKey", "PortalLicenseKey");
                if (el5 != null)
                    portalLicenseKey = el5.Value;
                var el6 = FindElementByPath(xelem, "webServiceVersion", "WebServiceVersion");
                if (el6 != null)
                    webServiceVersion = el6.Value;

            }
            return response;
        }

        public static void GetServerInfoEx5(this QlmLicense instance, string webServiceUrl, string eClientLicenseKey, 
                                              ref string serverInfoXml)
        {
            // Returns nothing itself. The whole raw reply goes into serverInfoXml, and no fields
            // are extracted here.
            serverInfoXml = CallWebService(instance, webServiceUrl, "GetServerInfoEx5", ("eClientLicenseKey", eClientLicenseKey));
        }

        public static string UpdateDataSet(this QlmLicense instance, string webServiceUrl, string eTable, byte[] compressedDataSet)
        {
            // Sends the compressed bytes as given. Whether they are a valid dataset for eTable is
            // not checked locally.
            return CallWebService(instance, webServiceUrl, "UpdateDataSet", ("eTable", eTable), ("compressedDataSet", compressedDataSet));
        }

        public static string UpdateDataSetEx(this QlmLicense instance, string webServiceUrl, string eTable, byte[] compressedDataSet, bool append)
        {
            // Same as UpdateDataSet plus the append flag, which is forwarded unchanged to the
            // server.
            return CallWebService(instance, webServiceUrl, "UpdateDataSetEx", ("eTable", eTable), ("compressedDataSet", compressedDataSet), ("append", append));
        }

        public static string GetCustomerEmails(this QlmLicense instance, string webServiceUrl, string eTable, string filter, ref string dataSet)
        {
            // Takes a table and filter like GetDataSet, but calls GetCustomerEmails.
            var response = CallWebService(instance, webServiceUrl, "GetCustomerEmails", ("eTable", eTable), ("filter", filter));
            ParseDataSetResponse(response, ref dataSet, out response);
            return response;
        }

        public static string GetCustomersInfo(this QlmLicense instance, string webServiceUrl, string eFieldName, string fieldOperator, string fieldValue, ref string dataSet)
        {
            // The field name, operator and value are sent as three separate arguments rather than
            // one filter string.
            var response = CallWebService(instance, webServiceUrl, "GetCustomersInfo", ("eFieldName", eFieldName), ("fieldOperator", fieldOperator), ("fieldValue", fieldValue));
            ParseDataSetResponse(response, ref dataSet, out response);
            return response;
        }

        public static string GetCustomerInfo(this QlmLicense instance, string webServiceUrl, string eFieldName, string fieldOperator, string fieldValue, ref string dataSet)
        {
            // Same arguments as GetCustomersInfo, but the operation is the singular
            // GetCustomerInfo, so the two are easy to confuse.
            var response = CallWebService(instance, webServiceUrl, "GetCustomerInfo", ("eFieldName", eFieldName), ("fieldOperator", fieldOperator), ("fieldValue", fieldValue));
            ParseDataSetResponse(response, ref dataSet, out response);
            return response;
        }

        public static string GetOrderStatus(this QlmLicense instance, string webServiceUrl, string eActivationKey, out string orderStatus)
        {
            orderStatus = String.Empty;
            return CallWebService(instance, webServiceUrl, "GetOrderStatus", ("eActivationKey", eActivationKey));
        }

        public static string GetOrder(this QlmLicense instance, string webServiceUrl, string eFilter, ref string dataSet)
        {
            var response = CallWebService(instance, webServiceUrl, "GetOrder", ("eFilter", eFilter));
            ParseDataSetResponse(response, ref dataSet, out response);
            return response;
        }

        public static string GetUserData(this QlmLicense instance, string webServiceUrl, string eFilter, ref string dataSet)
        {
            // Uses the DataSet operation with an eFilter argument, which is not the DataSet1 call
            // made by GetDataSet.
            var response = CallWebService(instance, webServiceUrl, "DataSet", ("eFilter", eFilter));
            ParseDataSetResponse(response, ref dataSet, out response);
            return response;
        }

        public static string SetUserData(this QlmLicense instance, string webServiceUrl, string eActivationKey, string userData)
        {
            return CallWebService(instance, webServiceUrl, "SetUserData", ("eActivationKey", eActivationKey), ("userData", userData));
        }

        public static string SetUserDataInActivationLog(this QlmLicense instance, string webServiceUrl, string eActivationKey, string computerID, string userData)
        {
            // Targets one activation-log entry by activation key plus computer ID.
            return CallWebService(instance, webServiceUrl, "SetUserDataInActivationLog", ("eActivationKey", eActivationKey), ("computerID", computerID), ("userData", userData));
        }

        public static string GetUserDataFromActivationLog(this QlmLicense instance, string webServiceUrl, string eFilter, ref string dataSet)
        {
            // Reads user data back from the activation log as a dataset string, using the shared
            // dataset parser.
            var response = CallWebService(instance, webServiceUrl, "UserDataFromActivationLog", ("eFilter", eFilter));
            ParseDataSetResponse(response, ref dataSet, out response);
            return response;
        }

        public static string GetProductProperties(this QlmLicense instance, string webServiceUrl, string eActivationKey, ref string dataSet)
        {
            // The properties arrive as a string field named productProperties. dataSet is replaced
            // only when ParseStringResponse reports success.
            var response = CallWebService(instance, webServiceUrl, "GetProductProperties", ("eActivationKey", eActivationKey));
            if (ParseStringResponse(response, "productProperties", out var value, out response))
            {
                dataSet = value;
            }
            return response;
        }

        public static string SetProductProperties(this QlmLicense instance, string webServiceUrl, string eActivationKey, string productProperties)
        {
            // Writes the properties string for one activation key and returns the server's reply
            // unparsed.
            return CallWebService(instance, webServiceUrl, "SetProductProperties", ("eActivationKey", eActivationKey), ("productProperties", productProperties));
        }

        public static string UpgradeProductProperties(this QlmLicense instance, string webServiceUrl, string eFilter)
        {
            return CallWebService(instance, webServiceUrl, "UpgradeProductProperties", ("eFilter", eFilter));
        }
        public static string GetLatestVersion(this QlmLicense instance, string webServiceUrl, int productID, int majorVersion, int minorVersion, 
                                              ref string latestVersion, ref string downloadUrl, ref string notes)
        {
            // Product ID and version numbers are sent as integers.
            var response = CallWebService(instance, webServiceUrl, "GetLatestVersion", ("productID", productID), ("majorVersion", majorVersion), ("minorVersion", minorVersion));
            // The ref outputs are passed as out arguments, so the parser resets them to empty
            // before reading. The caller's previous values never survive, even on failure. The
            // parser's result text is dropped.
            ParseGetLatestVersionResponse(response, out latestVersion, out downloadUrl, out notes, out var result);
            return response;
        }

        public static string GetLatestEligibleVersion(this QlmLicense instance, string webServiceUrl, string activationKey, string computerKey, int productID, int majorVersion, int minorVersion,
                                                      ref string latestVersion, ref string downloadUrl, ref string notes)
        {
            // Adds activationKey and computerKey to the GetLatestVersion arguments, using the
            // GetLatestEligibleVersion operation.
            var response = CallWebService(instance, webServiceUrl, "GetLatestEligibleVersion", ("activationKey", activationKey), ("computerKey", computerKey), ("productID", productID), ("majorVersion", majorVersion), ("minorVersion", minorVersion));
            ParseGetLatestVersionResponse(response, out latestVersion, out downloadUrl, out notes, out var result);
            return response;
        }

        /// <summary>
        /// All four outputs start empty. The method returns true whenever the reply root parses,
        /// even if none of the fields is present.
        /// </summary>
        public static bool ParseGetLatestVersionResponse(string response, out string latestVersion, out string downloadUrl, out string notes, out string result)
        {
            latestVersion = String.Empty;
            downloadUrl = String.Empty;
            notes = String.Empty;
            result = String.Empty;
            XElement xelem = ParseResponseRoot(response);
            if (xelem != null)
            {
                var el0 = FindElementByPath(xelem, "latestVersion", "LatestVersion");
                if (el0 != null)
                    latestVersion = el0.Value;
                var el1 = FindElementByPath(xelem, "downloadUrl", "DownloadUrl");
                if (el1 != null)
                    downloadUrl = el1.Value;
                var el2 = FindElementByPath(xelem, "notes", "Notes");
                if (el2 != null)
                    notes = el2.Value;
                // Uses the same two candidate names for the result element as
                // ParseGetServerInfoResponse.
                var el3 = FindElementByPath(xelem, "serverResult", "DrameTixResult");
                if (el3 != null)
                    result = el3.Value;
                return true;
            }
            return false;
        }

        public static string SubscribeToMailList(this QlmLicense instance, string webServiceUrl, string eCustomerEmail, bool includeInMailList)
        {
            // includeInMailList is sent as a bool alongside the customer email.
            return CallWebService(instance, webServiceUrl, "SubscribeToMailList", ("eCustomerEmail", eCustomerEmail), ("includeInMailList", includeInMailList));
        }

        public static string UploadAffiliates(this QlmLicense instance, string webServiceUrl, string eAffiliatesXml, DateTime updatedUtcDate)
        {
            // updatedUtcDate is forwarded as given. No conversion to UTC happens here.
            return CallWebService(instance, webServiceUrl, "UploadAffiliates",  ("eAffiliatesXml", eAffiliatesXml), ("updatedUtcDate", updatedUtcDate));
        }

        public static string UploadComputerProperties(this QlmLicense instance, string webServiceUrl, string ePropertiesXml)
        {
            return CallWebService(instance, webServiceUrl, "UploadComputerProperties", ("ePropertiesXml", ePropertiesXml));
        }

        public static string UploadOrganizations(this QlmLicense instance, string webServiceUrl, string eOrganizationsXml, DateTime updatedUtcDate)
        {
            return CallWebService(instance, webServiceUrl, "UploadOrganizations",  ("eOrganizationsXml", eOrganizationsXml), ("updatedUtcDate", updatedUtcDate));
        }

        public static string UploadUserAccounts(this QlmLicense instance, string webServiceUrl, string eUserAccountsXml)
        {
            return CallWebService(instance, webServiceUrl, "UploadUserAccounts", ("eUserAccountsXml", eUserAccountsXml));
        }

        public static string UnlockUserAccount(this QlmLicense instance, string webServiceUrl, string userAccount)
        {
            // The parameter userAccount travels under the argument name eUserAccount.
            return CallWebService(instance, webServiceUrl, "UnlockUserAccount",  ("eUserAccount", userAccount));
        }

        public static string CreateUserAccount(this QlmLicense instance, string webServiceUrl, string eUserAccount, object ua)
        {
            // ua is typed as object and passed through untouched. Its shape is not checked here.
            return CallWebService(instance, webServiceUrl, "CreateUserAccount", ("eUserAccount", eUserAccount), ("ua", ua));
        }

        public static string UpdateUserAccount(this QlmLicense instance, string webServiceUrl, string eUserAccount, object ua)
        {
            // Same arguments as CreateUserAccount, sent to the UpdateUserAccount operation.
            return CallWebService(instance, webServiceUrl, "UpdateUserAccount", ("eUserAccount", eUserAccount), ("ua", ua));
        }
        
        public static string DeleteUserAccount(this QlmLicense instance, string webServiceUrl, string eUserAccount)
        {
            return CallWebService(instance, webServiceUrl, "DeleteUserAccount", ("eUserAccount", eUserAccount));
        }

        public static string UploadVendors(this QlmLicense instance, string webServiceUrl, string eVendorsXml, DateTime updatedUtcDate)
        {
            // Follows the same pattern as UploadAffiliates and UploadOrganizations: an XML payload
            // plus a timestamp forwarded as given.
            return CallWebService(instance, webServiceUrl, "UploadVendors", ("eVendorsXml", eVendorsXml), ("updatedUtcDate", updatedUtcDate));
        }

        public static string GetServerProperties(this QlmLicense instance, string webServiceUrl, string eFilter, ref string dataSet)
        {
            // Fetches server properties matching eFilter as a dataset string through the shared
            // parser.
            var response = CallWebService(instance, webServiceUrl, "GetServerProperties", ("eFilter", eFilter));
            ParseDataSetResponse(response, ref dataSet, out response);
            return response;
        }
        
        public static string UpdateLicenseInfoEx(this QlmLicense instance, string webServiceUrl, string eActivationKey, string xmlData, bool historyTable, string filter)
        {
            // historyTable picks the target table: true gives ActivationLog, false gives
            // LicenseKeys.
            string tableName = historyTable ? "ActivationLog" : "LicenseKeys";
            // A fixed qlmVersion string is sent along with the caller's arguments.
            var response = instance.CallWebService(webServiceUrl, "UpdateLicenseInfoEx", 
                ("eActivationKey", eActivationKey), ("xmlData", xmlData), ("tableName", tableName), 
                ("filter", filter), ("qlmVersion", "6.0.00"));
            // value is a local placeholder, so any dataset the parser extracts is discarded. Only
            // the parser's out response reaches the caller.
            string value = String.Empty;
            ParseDataSetResponse(response, ref value, out response);
            return response;
        }
    }
}
