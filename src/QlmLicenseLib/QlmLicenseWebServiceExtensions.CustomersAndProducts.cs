/*
 * Extends QlmLicense with thin wrappers that each forward one named operation and its arguments to
 * CallWebService. Each wrapper passes the operation name as a string plus an array of (name,
 * value) pairs, then returns CallWebService's string directly. The wrappers that take ref
 * parameters work differently: they hand the reply to ParseDateTimeDataSetResponse or
 * ParseDataSetResponse, which update the caller's timestamp and dataset through ref and produce
 * the string the wrapper returns. Two standalone parsers, ParseOrganizationResponse and
 * ParseGetProductInfoResponse, turn XML replies into info objects. Both accept PascalCase or
 * camelCase element names and return null rather than throwing.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace QlmLicenseLib
{
    public static partial class QlmLicenseWebServiceExtensions
    {
        #region User

        /// <summary>
        /// The string in each tuple is the argument name handed to CallWebService alongside the
        /// value. That tuple string, not the C# parameter name, is what the call receives, so the
        /// two can be renamed independently.
        /// </summary>
        public static string DeleteMultipleActivationsKeyLicenseEx(this QlmLicense instance, string webServiceUrl, string fieldName, string eFieldValue, string computerId, string computerKey, bool historyTable)
        {
            // historyTable is boxed as a bool in the object slot. Every argument keeps the same
            // position as in the method signature.
            return CallWebService(instance, webServiceUrl, "DeleteMultipleActivationsKeyLicenseEx", new (string, object)[] { ("fieldName", fieldName), ("eFieldValue", eFieldValue), ("computerId", computerId), ("computerKey", computerKey), ("historyTable", historyTable) });
        }

        /// <summary>
        /// Sends two arguments under the operation name "DeleteLicenseFromHistoryTable"; the Ex
        /// variant below adds a third.
        /// </summary>
        public static string DeleteLicenseFromHistoryTable(this QlmLicense instance, string webServiceUrl, string eActivationKey, string computerID)
        {
            return CallWebService(instance, webServiceUrl, "DeleteLicenseFromHistoryTable", new (string, object)[] { ("eActivationKey", eActivationKey), ("computerID", computerID) });
        }

        /// <summary>
        /// Sends the same two arguments as DeleteLicenseFromHistoryTable plus licenseID as an int,
        /// under its own operation name.
        /// </summary>
        public static string DeleteLicenseFromHistoryTableEx(this QlmLicense instance, string webServiceUrl, string eActivationKey, string computerID, int licenseID)
        {
            return CallWebService(instance, webServiceUrl, "DeleteLicenseFromHistoryTableEx", new (string, object)[] { ("eActivationKey", eActivationKey), ("computerID", computerID), ("licenseID", licenseID) });
        }

        /// <summary>
        /// Eight arguments are forwarded in signature order. productID and the version numbers go
        /// as ints, and oaep and sign as bools. The returned string is whatever CallWebService
        /// yields; nothing here interprets it.
        /// </summary>
        public static string GetLicenseFile(this QlmLicense instance, string webServiceUrl, string activationKey, string computerKey, string computerID, int productID, int majorVersion, int minorVersion, bool oaep, bool sign)
        {
            return CallWebService(instance, webServiceUrl, "GetLicenseFile", new (string, object)[] { ("activationKey", activationKey), ("computerKey", computerKey), ("computerID", computerID), ("productID", productID), ("majorVersion", majorVersion), ("minorVersion", minorVersion), ("oaep", oaep), ("sign", sign) });
        }

        /// <summary>
        /// A single-argument call; eId is forwarded without checks.
        /// </summary>
        public static string DeleteIllegalComputer(this QlmLicense instance, string webServiceUrl, string eId)
        {
            return CallWebService(instance, webServiceUrl, "DeleteIllegalComputer", new (string, object)[] { ("eId", eId) });
        }

        /// <summary>
        /// Both arguments are forwarded unchanged under the names eActivationKey and computerKey.
        /// </summary>
        public static string ResolveIllegalComputer(this QlmLicense instance, string webServiceUrl, string eActivationKey, string computerKey)
        {
            return CallWebService(instance, webServiceUrl, "ResolveIllegalComputer", new (string, object)[] { ("eActivationKey", eActivationKey), ("computerKey", computerKey) });
        }

        /// <summary>
        /// Adds a new user to the system using the specified customer information and options.
        /// </summary>
        /// <param name="instance">The QLM license instance used to invoke the web service.</param>
        /// <param name="webServiceUrl">The URL of the web service endpoint to call.</param>
        /// <param name="customerInfo">An object containing the customer's information to be added as a new user.</param>
        /// <param name="updateIfExists">A value indicating whether to update the existing user's information if the user already exists.</param>
        /// <param name="createUserAccount">A value indicating whether to create a user account for the new user.</param>
        /// <returns>A string containing the response from the web service.</returns>
        public static string AddUserEx5(this QlmLicense instance, string webServiceUrl, IQlmCustomerInfo? customerInfo, bool updateIfExists, bool createUserAccount)
        {
            // customerInfo may be null and is forwarded as-is in an object? slot. No null check
            // happens here, so how a null is handled is left to CallWebService.
            return CallWebService(instance, webServiceUrl, "AddUserEx5", new (string, object?)[] { ("customerInfo", customerInfo), ("updateIfExists", updateIfExists), ("createUserAccount", createUserAccount) });
        }

        /// <summary>
        /// Forwards eighteen arguments: ePreviousEmail first, then the customer fields, with
        /// includeInMailList and privacyConsent as bools. No argument is validated or trimmed
        /// before sending.
        /// </summary>
        public static string UpdateUserEx2(this QlmLicense instance, string webServiceUrl, string ePreviousEmail, string customerName, string customerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID, bool privacyConsent)
        {
            return CallWebService(instance, webServiceUrl, "UpdateUserEx2", new (string, object)[] { ("ePreviousEmail", ePreviousEmail), ("customerName", customerName), ("customerEmail", customerEmail), ("customerPhone", customerPhone), ("customerFax", customerFax), ("customerMobile", customerMobile), ("customerCompany", customerCompany), ("customerAddress1", customerAddress1), ("customerAddress2", customerAddress2), ("customerCity", customerCity), ("customerState", customerState), ("customerZip", customerZip), ("customerCountry", customerCountry), ("customerIP", customerIP), ("customerNotes", customerNotes), ("includeInMailList", includeInMailList), ("affiliateID", affiliateID), ("privacyConsent", privacyConsent) });
        }

        /// <summary>
        /// Same eighteen arguments as UpdateUserEx2 in the same order, with organizationID appended
        /// as a nineteenth int argument under a different operation name.
        /// </summary>
        public static string UpdateUserEx3(this QlmLicense instance, string webServiceUrl, string ePreviousEmail, string customerName, string customerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID, bool privacyConsent, int organizationID)
        {
            return CallWebService(instance, webServiceUrl, "UpdateUserEx3", new (string, object?)[] { ("ePreviousEmail", ePreviousEmail), ("customerName", customerName), ("customerEmail", customerEmail), ("customerPhone", customerPhone), ("customerFax", customerFax), ("customerMobile", customerMobile), ("customerCompany", customerCompany), ("customerAddress1", customerAddress1), ("customerAddress2", customerAddress2), ("customerCity", customerCity), ("customerState", customerState), ("customerZip", customerZip), ("customerCountry", customerCountry), ("customerIP", customerIP), ("customerNotes", customerNotes), ("includeInMailList", includeInMailList), ("affiliateID", affiliateID), ("privacyConsent", privacyConsent), ("organizationID", organizationID) });
        }

        /// <summary>
        /// Instead of individual fields, the whole customerInfo object (possibly null) travels with
        /// ePreviousEmail as a single argument.
        /// </summary>
        public static string UpdateUserEx4(this QlmLicense instance, string webServiceUrl, string ePreviousEmail, IQlmCustomerInfo? customerInfo)
        {
            return CallWebService(instance, webServiceUrl, "UpdateUserEx4", new (string, object?)[] { ("ePreviousEmail", ePreviousEmail), ("customerInfo", customerInfo) });
        }

        /// <summary>
        /// consent is sent as a bool alongside eCustomerEmail.
        /// </summary>
        public static string UpdatePrivacyConsent(this QlmLicense instance, string webServiceUrl, string eCustomerEmail, bool consent)
        {
            return CallWebService(instance, webServiceUrl, "UpdatePrivacyConsent", new (string, object)[] { ("eCustomerEmail", eCustomerEmail), ("consent", consent) });
        }

        /// <summary>
        /// deleteUserAccount is sent as a bool; the email is forwarded unchanged.
        /// </summary>
        public static string DeleteUserEx(this QlmLicense instance, string webServiceUrl, string eCustomerEmail, bool deleteUserAccount)
        {
            return CallWebService(instance, webServiceUrl, "DeleteUserEx", new (string, object)[] { ("eCustomerEmail", eCustomerEmail), ("deleteUserAccount", deleteUserAccount) });
        }

        #endregion

        #region License

        /// <summary>
        /// Sends only eActivationKey; the reply string is returned without interpretation.
        /// </summary>
        public static string IsLicenseKeyValid(this QlmLicense instance, string webServiceUrl, string eActivationKey)
        {
            return CallWebService(instance, webServiceUrl, "IsLicenseKeyValid", new (string, object)[] { ("eActivationKey", eActivationKey) });
        }

        /// <summary>
        /// Sends the key together with computerID under the operation name "IsLicenseKeyActivated".
        /// </summary>
        public static string IsLicenseKeyActivated(this QlmLicense instance, string webServiceUrl, string eActivationKey, string computerID)
        {
            return CallWebService(instance, webServiceUrl, "IsLicenseKeyActivated", new (string, object)[] { ("eActivationKey", eActivationKey), ("computerID", computerID) });
        }

        /// <summary>
        /// The reply is returned as a string; any count in it is not parsed here.
        /// </summary>
        public static string GetRemainingActivations(this QlmLicense instance, string webServiceUrl, string eActivationKey)
        {
            return CallWebService(instance, webServiceUrl, "GetRemainingActivations", new (string, object)[] { ("eActivationKey", eActivationKey) });
        }

        #endregion

        #region Organization

        /// <summary>
        /// AddOrganization, UpdateOrganization and DeleteOrganization each send the same single
        /// organizationInfo argument and differ only in the operation name. A null object is
        /// forwarded unchanged.
        /// </summary>
        public static string AddOrganization(this QlmLicense instance, string webServiceUrl, QlmOrganizationInfo? organizationInfo)
        {
            return CallWebService(instance, webServiceUrl, "AddOrganization", new (string, object?)[] { ("organizationInfo", organizationInfo) });
        }

        /// <summary>
        /// Identical argument shape to AddOrganization; only the operation name differs.
        /// </summary>
        public static string UpdateOrganization(this QlmLicense instance, string webServiceUrl, QlmOrganizationInfo? organizationInfo)
        {
            return CallWebService(instance, webServiceUrl, "UpdateOrganization", new (string, object?)[] { ("organizationInfo", organizationInfo) });
        }

        /// <summary>
        /// The whole organizationInfo object is sent, not just an identifier.
        /// </summary>
        public static string DeleteOrganization(this QlmLicense instance, string webServiceUrl, QlmOrganizationInfo? organizationInfo)
        {
            return CallWebService(instance, webServiceUrl, "DeleteOrganization", new (string, object?)[] { ("organizationInfo", organizationInfo) });
        }

        /// <summary>
        /// Sends both an int ID and a name; ParseOrganizationResponse can turn the returned XML
        /// into an IQlmOrganizationInfo.
        /// </summary>
        public static string GetOrganization(this QlmLicense instance, string webServiceUrl, int organizationID, string eOrganizationName)
        {
            return CallWebService(instance, webServiceUrl, "GetOrganization", new (string, object)[] { ("organizationID", organizationID), ("eOrganizationName", eOrganizationName) });
        }

        /// <summary>
        /// Parses a QLM web service response containing organization information and returns an organization info object.
        /// Accepts either the full response XML or an organization info element directly.
        /// </summary>
        /// <param name="response">XML response returned by GetOrganization or a payload element.</param>
        /// <returns>An IQlmOrganizationInfo instance if parsing succeeds; otherwise null.</returns>
        public static IQlmOrganizationInfo? ParseOrganizationResponse(string response)
        {
            // Guards null or empty input so XDocument.Parse never receives it.
            if (string.IsNullOrEmpty(response)) { return null; }

            try
            {
                // Malformed XML makes XDocument.Parse throw, which the catch below converts into a
                // null result.
                var doc = XDocument.Parse(response);

                // Node discovery order: OrganizationInfo first, then alternate names.
                var node = doc.Descendants("OrganizationInfo").FirstOrDefault()
                           ?? doc.Descendants("organizationInfo").FirstOrDefault()
                           ?? doc.Descendants("QlmOrganizationInfo").FirstOrDefault();

                // When none of the three element names occurs anywhere in the document, the result
                // is null rather than an empty object.
                if (node == null) { return null; }

                // Each field tries the PascalCase child first and falls back to camelCase only
                // when that child is absent. A present but empty child stops the fallback: an
                // empty OrganizationID gives int.TryParse("") = false, hence 0. Missing or
                // non-numeric IDs become 0, and missing text fields become string.Empty. The flag
                // is true only if bool.TryParse succeeds and yields true; "True" and "true" both
                // work, while "1" gives false. Element lookups use plain names, so children in an
                // XML namespace are not matched.
                var info = new QlmOrganizationInfo
                {
                    OrganizationID = int.TryParse(node.Element("OrganizationID")?.Value ?? node.Element("organizationID")?.Value, out var oid) ? oid : 0,
                    OrganizationName = node.Element("OrganizationName")?.Value ?? node.Element("organizationName")?.Value ?? string.Empty,
                    OrganizationNotes = node.Element("OrganizationNotes")?.Value ?? node.Element("organizationNotes")?.Value ?? string.Empty,
                    PrimaryContactID = int.TryParse(node.Element("PrimaryContactID")?.Value ?? node.Element("primaryContactID")?.Value, out var pid) ? pid : 0,
                    SecondaryContactID = int.TryParse(node.Element("SecondaryContactID")?.Value ?? node.Element("secondaryContactID")?.Value, out var sid) ? sid : 0,
                    UserGroupID = node.Element("UserGroupID")?.Value ?? node.Element("userGroupID")?.Value ?? string.Empty,
                    Domains = node.Element("Domains")?.Value ?? node.Element("domains")?.Value ?? string.Empty,
                    AllowOrganizationUsersToAcquireLicenses = bool.TryParse(node.Element("AllowOrganizationUsersToAcquireLicenses")?.Value ?? node.Element("allowOrganizationUsersToAcquireLicenses")?.Value, out var allow) && allow
                };

                // Reached only when the document parsed and a matching node was found; the fields
                // may still hold their 0 or empty defaults.
                return info;
            }
            catch
            {
                // Every exception is swallowed, so a null result does not tell the caller whether
                // the XML was malformed, the node was absent or an assignment failed.
                return null;
            }
        }

        #endregion

        public static string Ping(this QlmLicense instance, string webServiceUrl)
        {
            // Sends no arguments; Array.Empty supplies a shared zero-length array instead of
            // allocating one per call.
            return CallWebService(instance, webServiceUrl, "Ping", Array.Empty<(string, object?)>());
        }

        public static string TestUrl(this QlmLicense instance, string webServiceUrl)
        {
            // Like Ping, it sends an empty argument array under its own operation name.
            return CallWebService(instance, webServiceUrl, "TestUrl", Array.Empty<(string, object?)>());
        }

        public static string IsOperationEnabled(this QlmLicense instance, string webServiceUrl, string eFeature)
        {
            // eFeature is forwarded unchanged; the reply string is not interpreted here.
            return CallWebService(instance, webServiceUrl, "IsOperationEnabled", new (string, object)[] { ("eFeature", eFeature) });
        }

        public static string DownloadProducts(this QlmLicense instance, string webServiceUrl, string eRequest, ref DateTime lastProductUpdate, ref string dataSet)
        {
            // The call sends lastProductUpdate as it stands before the call; only afterwards can
            // the parse step overwrite it. ParseDateTimeDataSetResponse receives the raw reply and
            // the "Products" label, may replace both lastProductUpdate and dataSet through ref,
            // and supplies processedResponse. That value, not the raw reply, is returned, so
            // callers see the parsed result.
            var response = CallWebService(instance, webServiceUrl, "DownloadProducts", new (string, object)[] { ("eRequest", eRequest), ("lastProductUpdate", lastProductUpdate) });
            ParseDateTimeDataSetResponse(response, "Products", ref lastProductUpdate, ref dataSet, out var processedResponse);
            return processedResponse;
        }

        public static string UploadProductsEx2(this QlmLicense instance, string webServiceUrl, string eVersion, string productsXml, DateTime updatedUtcDate, bool overwrite)
        {
            // updatedUtcDate is boxed as a DateTime, and productsXml is passed as a plain string
            // argument.
            return CallWebService(instance, webServiceUrl, "UploadProductsEx2", new (string, object?)[] { ("eVersion", eVersion), ("productsXml", productsXml), ("updatedUtcDate", updatedUtcDate), ("overwrite", overwrite) });
        }

        public static string UpdateProductLatestVersionInformation(this QlmLicense instance, string webServiceUrl, string eXmlVersionInformation, int productID, int majorVersion, int minorVersion)
        {
            // Forwards the version-information string along with the product ID and the major and
            // minor version numbers as ints.
            return CallWebService(instance, webServiceUrl, "UpdateProductLatestVersionInformation", new (string, object)[] { ("eXmlVersionInformation", eXmlVersionInformation), ("productID", productID), ("majorVersion", majorVersion), ("minorVersion", minorVersion) });
        }

        public static string DownloadAffiliates(this QlmLicense instance, string webServiceUrl, string eRequest, ref DateTime lastAffiliateUpdate, ref string dataSet)
        {
            // Follows the same call-then-parse sequence as DownloadProducts, using the
            // "Affiliates" label and the caller's lastAffiliateUpdate.
            var response = CallWebService(instance, webServiceUrl, "DownloadAffiliates", new (string, object)[] { ("eRequest", eRequest), ("lastAffiliateUpdate", lastAffiliateUpdate) });
            ParseDateTimeDataSetResponse(response, "Affiliates", ref lastAffiliateUpdate, ref dataSet, out var processedResponse);
            return processedResponse;
        }

        public static string GetUserGroup(this QlmLicense instance, string webServiceUrl, string eUsername, ref string dataSet)
        {
            // ParseDataSetResponse takes no timestamp, so only dataSet can be updated through ref
            // here.
            var response = CallWebService(instance, webServiceUrl, "GetUserGroup", new (string, object)[] { ("eUsername", eUsername) });
            ParseDataSetResponse(response, ref dataSet, out var processedResponse);
            return processedResponse;
        }

        public static string DownloadComputerProperties(this QlmLicense instance, string webServiceUrl, string eActivationKey, ref string dataSet)
        {
            // Same reply handling as GetUserGroup: the dataset comes back through ref and the
            // processed string is returned.
            var response = CallWebService(instance, webServiceUrl, "DownloadComputerProperties", new (string, object)[] { ("eActivationKey", eActivationKey) });
            ParseDataSetResponse(response, ref dataSet, out var processedResponse);
            return processedResponse;
        }

        public static string DownloadOrganizations(this QlmLicense instance, string webServiceUrl, string eRequest, ref DateTime lastUpdate, ref string dataSet)
        {
            // The timestamp goes out under the argument name "lastUpdate" and is then passed by
            // ref to the parser with the "Organizations" label.
            var response = CallWebService(instance, webServiceUrl, "DownloadOrganizations", new (string, object)[] { ("eRequest", eRequest), ("lastUpdate", lastUpdate) });
            ParseDateTimeDataSetResponse(response, "Organizations", ref lastUpdate, ref dataSet, out var processedResponse);
            return processedResponse;
        }

        public static string GetOrganizations(this QlmLicense instance, string webServiceUrl, string eFilter, ref string dataSet)
        {
            // eFilter is forwarded unchanged; the reply is routed through ParseDataSetResponse
            // like the other dataset calls.
            var response = CallWebService(instance, webServiceUrl, "GetOrganizations", new (string, object)[] { ("eFilter", eFilter) });
            ParseDataSetResponse(response, ref dataSet, out var processedResponse);
            return processedResponse;
        }

        public static string UpdateCustomersOrganizationByDomain(this QlmLicense instance, string webServiceUrl, string eOrganization)
        {
            // A single-argument call that returns the raw reply.
            return CallWebService(instance, webServiceUrl, "UpdateCustomersOrganizationByDomain", new (string, object)[] { ("eOrganization", eOrganization) });
        }

        public static string UpdateCustomerOrganization(this QlmLicense instance, string webServiceUrl, string eOrganization, string customerEmail)
        {
            // Sends the organization string together with a customerEmail.
            return CallWebService(instance, webServiceUrl, "UpdateCustomerOrganization", new (string, object)[] { ("eOrganization", eOrganization), ("customerEmail", customerEmail) });
        }

        public static string UpdateOrganizationContacts(this QlmLicense instance, string webServiceUrl, string eOrganization, int primaryContactID, int secondaryContactID)
        {
            // Both contact IDs are sent as ints; no check is made that they differ or are
            // non-zero.
            return CallWebService(instance, webServiceUrl, "UpdateOrganizationContacts", new (string, object)[] { ("eOrganization", eOrganization), ("primaryContactID", primaryContactID), ("secondaryContactID", secondaryContactID) });
        }

        public static string UploadQueries(this QlmLicense instance, string webServiceUrl, string eQueriesXml)
        {
            // The queries XML is passed as a string argument and is not parsed or validated here.
            return CallWebService(instance, webServiceUrl, "UploadQueries", new (string, object)[] { ("eQueriesXml", eQueriesXml) });
        }

        public static string DownloadQueries(this QlmLicense instance, string webServiceUrl, string eRequest, ref DateTime lastQueriesUpdate, ref string dataSet)
        {
            // Same pattern as DownloadProducts, with the "Queries" label; lastQueriesUpdate may be
            // replaced through ref.
            var response = CallWebService(instance, webServiceUrl, "DownloadQueries", new (string, object)[] { ("eRequest", eRequest), ("lastQueriesUpdate", lastQueriesUpdate) });
            ParseDateTimeDataSetResponse(response, "Queries", ref lastQueriesUpdate, ref dataSet, out var processedResponse);
            return processedResponse;
        }

        public static string DownloadVendors(this QlmLicense instance, string webServiceUrl, string eRequest, ref DateTime lastVendorUpdate, ref string dataSet)
        {
            // Same pattern as DownloadProducts, with the "Vendors" label; lastVendorUpdate and
            // dataSet may both change through ref.
            var response = CallWebService(instance, webServiceUrl, "DownloadVendors", new (string, object)[] { ("eRequest", eRequest), ("lastVendorUpdate", lastVendorUpdate) });
            ParseDateTimeDataSetResponse(response, "Vendors", ref lastVendorUpdate, ref dataSet, out var processedResponse);
            return processedResponse;
        }

        #region Product

        public static string GetProductByVendorProductID(this QlmLicense instance, string webServiceUrl, string vendorProductID)
        {
            // vendorProductID is forwarded as a string; ParseGetProductByVendorProductIDResponse
            // can read the reply.
            return CallWebService(instance, webServiceUrl, "GetProductByVendorProductID", new (string, object)[] { ("vendorProductID", vendorProductID) });
        }

        public static bool ParseGetProductByVendorProductIDResponse(
            string response,
            out int productID,
            out int major,
            out int minor,
            out string result)
        {
            // Delegates entirely to ParseProductInfoResponse; every out value and the bool result
            // come from that call.
            return ParseProductInfoResponse(response, out productID, out major, out minor, out result);
        }

        public static string GetProductInfo(this QlmLicense instance, string webServiceUrl, string eProductName, int productID, int major, int minor)
        {
            // The C# parameters major and minor go out under the argument names majorVersion and
            // minorVersion.
            return CallWebService(instance, webServiceUrl, "GetProductInfo", new (string, object)[] { ("eProductName", eProductName), ("productID", productID), ("majorVersion", major), ("minorVersion", minor) });
        }

        /// <summary>
        /// Parses a QLM web service response containing product information and returns a product info object.
        /// </summary>
        /// <param name="response">XML response containing a product element.</param>
        /// <returns>An IQlmProductInfo instance if parsing succeeds; otherwise null.</returns>
        public static IQlmProductInfo? ParseGetProductInfoResponse(string response)
        {
            // Same guard as ParseOrganizationResponse: null or empty input returns null before any
            // parsing.
            if (string.IsNullOrEmpty(response)) { return null; }
            try
            {
                // A parse failure or any other exception in this block is caught and yields null.
                // Each XPath query returns the first match in document order, so with several
                // Table rows only the first is read.
                var root = XDocument.Parse(response);
                // Attempt to locate dataset node.
                var viewNode = root.XPathSelectElement("//DataSet/Table/viewProducts")
                              ?? root.XPathSelectElement("//viewProducts")
                              ?? root.XPathSelectElement("//DataSet/Table");
                // None of the three paths matched, so there is no row to read and the result is
                // null.
                if (viewNode == null) { return null; }

                // The relative XPath names select direct children of viewNode. PascalCase is tried
                // first and camelCase only when it is absent. For example,
                // <MajorVersion>5</MajorVersion> gives 5, while "5.1" or a missing element gives
                // 0. Missing text fields become string.Empty.
                var info = new QlmProductInfo
                {
                    ProductID = int.TryParse(viewNode.XPathSelectElement("ProductID")?.Value ?? viewNode.XPathSelectElement("productID")?.Value, out var pid) ? pid : 0,
                    ProductName = viewNode.XPathSelectElement("ProductName")?.Value ?? viewNode.XPathSelectElement("productName")?.Value ?? string.Empty,
                    MajorVersion = int.TryParse(viewNode.XPathSelectElement("MajorVersion")?.Value ?? viewNode.XPathSelectElement("majorVersion")?.Value, out var major) ? major : 0,
                    MinorVersion = int.TryParse(viewNode.XPathSelectElement("MinorVersion")?.Value ?? viewNode.XPathSelectElement("minorVersion")?.Value, out var minor) ? minor : 0,
                    Description = viewNode.XPathSelectElement("Description")?.Value ?? viewNode.XPathSelectElement("description")?.Value ?? string.Empty,
                    ProductNotes = viewNode.XPathSelectElement("ProductNotes")?.Value ?? viewNode.XPathSelectElement("productNotes")?.Value ?? string.Empty,
                    Url = viewNode.XPathSelectElement("Url")?.Value ?? viewNode.XPathSelectElement("url")?.Value ?? string.Empty,
                    DownloadUrl = viewNode.XPathSelectElement("DownloadUrl")?.Value ?? viewNode.XPathSelectElement("downloadUrl")?.Value ?? string.Empty,
                    IconUrl = viewNode.XPathSelectElement("IconUrl")?.Value ?? viewNode.XPathSelectElement("iconUrl")?.Value ?? string.Empty
                };

                // Parse the release date if present.
                var originalNode = viewNode.XPathSelectElement("OriginalReleaseDate") ?? viewNode.XPathSelectElement("originalReleaseDate");
                // DateTime.TryParse uses the current culture, so the same text can parse
                // differently on other machines. A missing or unparseable date leaves
                // OriginalReleaseDate unassigned here.
                if (originalNode != null && DateTime.TryParse(originalNode.Value, out var parsed))
                {
                    // Assigned only after a successful parse.
                    info.OriginalReleaseDate = parsed;
                }

                // Returned even when some fields fell back to 0 or string.Empty.
                return info;
            }
            catch { return null; }
        }

        #endregion

        #region Download

        public static string DownloadUserAccounts(this QlmLicense instance, string webServiceUrl, string eRequestData, ref string dataSet)
        {
            // Uses the dataset-only parser, so no timestamp is sent or updated; dataSet comes back
            // through ref and the processed string is returned.
            var response = CallWebService(instance, webServiceUrl, "DownloadUserAccounts", new (string, object)[] { ("eRequestData", eRequestData) });
            ParseDataSetResponse(response, ref dataSet, out var processedResponse);
            return processedResponse;
        }

        #endregion
    }
}
