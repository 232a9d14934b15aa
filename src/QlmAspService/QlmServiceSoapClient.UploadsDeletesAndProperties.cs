/*
 * Forwards asynchronous SOAP operations to the service channel for uploading products, queries,
 * properties, accounts, affiliates, organizations, vendors and e-commerce providers, for deleting
 * licenses and illegal computers, and for reading and writing license, customer, user and product
 * data. Most operations come as a pair of methods. A public convenience overload copies its loose
 * arguments, together with the QlmSoapHeader, into a fresh request object and casts this to
 * QlmServiceSoap. The cast reaches an explicit interface implementation, which hands the request
 * to base.Channel. Some read operations have only a public method that already takes a request
 * object and forwards it straight to the channel. No method here checks, converts or awaits
 * anything, so every result, fault and completion is the channel's own.
 */
namespace QlmAspService
{
    using System;

    public partial class QlmServiceSoapClient : System.ServiceModel.ClientBase<QlmAspService.QlmServiceSoap>, QlmAspService.QlmServiceSoap
    {
        /// <summary>
        /// Builds an UpdateProductLatestVersionInformationRequest from the header, the
        /// version-information string, the product ID and the two version numbers, then dispatches
        /// it through the interface. The ints go onto the request exactly as given, with no range
        /// check, so zero or negative versions are sent unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UpdateProductLatestVersionInformationResponse> UpdateProductLatestVersionInformationAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eXmlVersionInformation, int productID, int majorVersion, int minorVersion)
        {
            // A new request object is created on every call, so two overlapping calls on the same
            // client never share or overwrite each other's request fields.
            QlmAspService.UpdateProductLatestVersionInformationRequest inValue = new QlmAspService.UpdateProductLatestVersionInformationRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eXmlVersionInformation = eXmlVersionInformation;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            // The cast to QlmServiceSoap makes the call go to the interface's request-based
            // member, not back to this overload. It returns that member's task directly, so the
            // caller awaits the channel operation itself.
            return ((QlmAspService.QlmServiceSoap)(this)).UpdateProductLatestVersionInformationAsync(inValue);
        }
        /// <summary>
        /// Marked Advanced so editors that filter advanced members hide it from completion lists.
        /// As an explicit interface implementation it can only be called through a
        /// QlmServiceSoap-typed reference, which is how the overload below reaches it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UploadProductsEx2Response> QlmAspService.QlmServiceSoap.UploadProductsEx2Async(QlmAspService.UploadProductsEx2Request request)
        {
            // Returns the channel's task without awaiting it. There is no async state machine
            // here, and a faulted or cancelled channel call shows up directly in the returned
            // task.
            return base.Channel.UploadProductsEx2Async(request);
        }
        
        /// <summary>
        /// Differs from UploadProductsExAsync only by the overwrite flag. For example,
        /// UploadProductsEx2Async(header, v, xml, date, true) builds a request whose overwrite is
        /// true, casts this to the interface, and reaches the explicit member above, which calls
        /// base.Channel.UploadProductsEx2Async.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UploadProductsEx2Response> UploadProductsEx2Async(QlmAspService.QlmSoapHeader QlmSoapHeader, string eVersion, string productsXml, System.DateTime updatedUtcDate, bool overwrite)
        {
            QlmAspService.UploadProductsEx2Request inValue = new QlmAspService.UploadProductsEx2Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eVersion = eVersion;
            // The products XML is stored as given. Nothing here parses or validates it, so a null
            // or empty string travels to the channel unchanged.
            inValue.productsXml = productsXml;
            // The DateTime is a value copy with no conversion. A value whose Kind is Local or
            // Unspecified reaches the request as is, even though the parameter name says UTC.
            inValue.updatedUtcDate = updatedUtcDate;
            inValue.overwrite = overwrite;
            // The request must be fully populated before this line, because the explicit member
            // sends the object exactly as it stands. Any field not assigned keeps its default
            // value.
            return ((QlmAspService.QlmServiceSoap)(this)).UploadProductsEx2Async(inValue);
        }
        
        /// <summary>
        /// Request-based entry point for the Ex product upload. Only QlmServiceSoap-typed
        /// references can reach it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UploadProductsExResponse> QlmAspService.QlmServiceSoap.UploadProductsExAsync(QlmAspService.UploadProductsExRequest request)
        {
            // Plain pass-through to the channel with no inspection of the request.
            return base.Channel.UploadProductsExAsync(request);
        }
        
        /// <summary>
        /// Same shape as the Ex2 overload but without the overwrite argument, so the two target
        /// different request types and different operations.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UploadProductsExResponse> UploadProductsExAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eVersion, string productsXml, System.DateTime updatedUtcDate)
        {
            QlmAspService.UploadProductsExRequest inValue = new QlmAspService.UploadProductsExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eVersion = eVersion;
            inValue.productsXml = productsXml;
            inValue.updatedUtcDate = updatedUtcDate;
            // Dispatches through the interface cast so the request-based explicit member handles
            // the call.
            return ((QlmAspService.QlmServiceSoap)(this)).UploadProductsExAsync(inValue);
        }
        
        /// <summary>
        /// Request-based entry point for the original product upload operation.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UploadProductsResponse> QlmAspService.QlmServiceSoap.UploadProductsAsync(QlmAspService.UploadProductsRequest request)
        {
            return base.Channel.UploadProductsAsync(request);
        }
        
        /// <summary>
        /// Unlike the Ex variants, this overload takes a single eProductsXml string and no
        /// eVersion. It sets only the header, that string and the date.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UploadProductsResponse> UploadProductsAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eProductsXml, System.DateTime updatedUtcDate)
        {
            QlmAspService.UploadProductsRequest inValue = new QlmAspService.UploadProductsRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eProductsXml = eProductsXml;
            inValue.updatedUtcDate = updatedUtcDate;
            // Same dispatch pattern: cast this to the interface and return the resulting task
            // unawaited.
            return ((QlmAspService.QlmServiceSoap)(this)).UploadProductsAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for query uploads. It forwards the caller's request object to the
        /// channel as is.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UploadQueriesResponse> QlmAspService.QlmServiceSoap.UploadQueriesAsync(QlmAspService.UploadQueriesRequest request)
        {
            return base.Channel.UploadQueriesAsync(request);
        }
        
        /// <summary>
        /// Takes only the header and one XML string. Both are copied onto the request with no
        /// checks.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UploadQueriesResponse> UploadQueriesAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eQueriesXml)
        {
            QlmAspService.UploadQueriesRequest inValue = new QlmAspService.UploadQueriesRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eQueriesXml = eQueriesXml;
            return ((QlmAspService.QlmServiceSoap)(this)).UploadQueriesAsync(inValue);
        }
        
        /// <summary>
        /// Public and request-based, with no convenience overload beside it. The caller must build
        /// DownloadServerPropertiesRequest and set its header and any other fields before calling.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.DownloadServerPropertiesResponse> DownloadServerPropertiesAsync(QlmAspService.DownloadServerPropertiesRequest request)
        {
            return base.Channel.DownloadServerPropertiesAsync(request);
        }
        
        /// <summary>
        /// Explicit member for the plain server-properties upload.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UploadServerPropertiesResponse> QlmAspService.QlmServiceSoap.UploadServerPropertiesAsync(QlmAspService.UploadServerPropertiesRequest request)
        {
            return base.Channel.UploadServerPropertiesAsync(request);
        }
        
        /// <summary>
        /// Same parameter shape as UploadServerPropertiesExAsync, but it builds an
        /// UploadServerPropertiesRequest. The choice of overload therefore decides which service
        /// operation runs, not the arguments.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UploadServerPropertiesResponse> UploadServerPropertiesAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string ePropertiesXml)
        {
            QlmAspService.UploadServerPropertiesRequest inValue = new QlmAspService.UploadServerPropertiesRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.ePropertiesXml = ePropertiesXml;
            // The cast sends the request to the explicit member above, which calls
            // base.Channel.UploadServerPropertiesAsync.
            return ((QlmAspService.QlmServiceSoap)(this)).UploadServerPropertiesAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for the Ex server-properties upload.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UploadServerPropertiesExResponse> QlmAspService.QlmServiceSoap.UploadServerPropertiesExAsync(QlmAspService.UploadServerPropertiesExRequest request)
        {
            return base.Channel.UploadServerPropertiesExAsync(request);
        }
        
        /// <summary>
        /// Builds an UploadServerPropertiesExRequest from the same two values the non-Ex overload
        /// takes.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UploadServerPropertiesExResponse> UploadServerPropertiesExAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string ePropertiesXml)
        {
            QlmAspService.UploadServerPropertiesExRequest inValue = new QlmAspService.UploadServerPropertiesExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.ePropertiesXml = ePropertiesXml;
            // Dispatches through the interface so the Ex explicit member is used.
            return ((QlmAspService.QlmServiceSoap)(this)).UploadServerPropertiesExAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member that forwards a bulk server-properties request to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.SetServerPropertiesResponse> QlmAspService.QlmServiceSoap.SetServerPropertiesAsync(QlmAspService.SetServerPropertiesRequest request)
        {
            return base.Channel.SetServerPropertiesAsync(request);
        }
        
        /// <summary>
        /// Third operation with the header-plus-properties-XML shape. Only the request type
        /// separates it from the two upload overloads above.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.SetServerPropertiesResponse> SetServerPropertiesAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string ePropertiesXml)
        {
            QlmAspService.SetServerPropertiesRequest inValue = new QlmAspService.SetServerPropertiesRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.ePropertiesXml = ePropertiesXml;
            return ((QlmAspService.QlmServiceSoap)(this)).SetServerPropertiesAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for setting one server property.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.SetServerPropertyResponse> QlmAspService.QlmServiceSoap.SetServerPropertyAsync(QlmAspService.SetServerPropertyRequest request)
        {
            return base.Channel.SetServerPropertyAsync(request);
        }
        
        /// <summary>
        /// Sends one property as three separate strings: name, category and value. Each goes onto
        /// the request untouched, so empty or null values are passed on rather than rejected.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.SetServerPropertyResponse> SetServerPropertyAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string ePropertyName, string propertyCategory, string value)
        {
            QlmAspService.SetServerPropertyRequest inValue = new QlmAspService.SetServerPropertyRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.ePropertyName = ePropertyName;
            inValue.propertyCategory = propertyCategory;
            inValue.value = value;
            // Returns the channel's task for the single-property update.
            return ((QlmAspService.QlmServiceSoap)(this)).SetServerPropertyAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for bulk user-account uploads.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UploadUserAccountsResponse> QlmAspService.QlmServiceSoap.UploadUserAccountsAsync(QlmAspService.UploadUserAccountsRequest request)
        {
            return base.Channel.UploadUserAccountsAsync(request);
        }
        
        /// <summary>
        /// Wraps the header and one accounts XML string into an UploadUserAccountsRequest.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UploadUserAccountsResponse> UploadUserAccountsAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eUserAccountsXml)
        {
            QlmAspService.UploadUserAccountsRequest inValue = new QlmAspService.UploadUserAccountsRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eUserAccountsXml = eUserAccountsXml;
            return ((QlmAspService.QlmServiceSoap)(this)).UploadUserAccountsAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for unlocking an account.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UnlockUserAccountResponse> QlmAspService.QlmServiceSoap.UnlockUserAccountAsync(QlmAspService.UnlockUserAccountRequest request)
        {
            return base.Channel.UnlockUserAccountAsync(request);
        }
        
        /// <summary>
        /// The account is passed as a plain string with no lookup or validation on this side.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UnlockUserAccountResponse> UnlockUserAccountAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string userAccount)
        {
            QlmAspService.UnlockUserAccountRequest inValue = new QlmAspService.UnlockUserAccountRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.userAccount = userAccount;
            return ((QlmAspService.QlmServiceSoap)(this)).UnlockUserAccountAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for account creation.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.CreateUserAccountResponse> QlmAspService.QlmServiceSoap.CreateUserAccountAsync(QlmAspService.CreateUserAccountRequest request)
        {
            return base.Channel.CreateUserAccountAsync(request);
        }
        
        /// <summary>
        /// Carries both a string account value and a QlmUserAccount object. The request holds a
        /// reference to the caller's object, not a copy, so changes to it before the call completes
        /// may be seen by the request.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.CreateUserAccountResponse> CreateUserAccountAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eUserAccount, QlmAspService.QlmUserAccount ua)
        {
            QlmAspService.CreateUserAccountRequest inValue = new QlmAspService.CreateUserAccountRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eUserAccount = eUserAccount;
            inValue.ua = ua;
            // Dispatches the create request through the interface cast.
            return ((QlmAspService.QlmServiceSoap)(this)).CreateUserAccountAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for account updates.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UpdateUserAccountResponse> QlmAspService.QlmServiceSoap.UpdateUserAccountAsync(QlmAspService.UpdateUserAccountRequest request)
        {
            return base.Channel.UpdateUserAccountAsync(request);
        }
        
        /// <summary>
        /// Same parameters as CreateUserAccountAsync but a different request type, so mixing up the
        /// two overloads would send the same data to a different operation.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UpdateUserAccountResponse> UpdateUserAccountAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eUserAccount, QlmAspService.QlmUserAccount ua)
        {
            QlmAspService.UpdateUserAccountRequest inValue = new QlmAspService.UpdateUserAccountRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eUserAccount = eUserAccount;
            inValue.ua = ua;
            // Returns the update task without awaiting it.
            return ((QlmAspService.QlmServiceSoap)(this)).UpdateUserAccountAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for account deletion.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.DeleteUserAccountResponse> QlmAspService.QlmServiceSoap.DeleteUserAccountAsync(QlmAspService.DeleteUserAccountRequest request)
        {
            return base.Channel.DeleteUserAccountAsync(request);
        }
        
        /// <summary>
        /// Only the account string identifies what is removed. Nothing here confirms that the
        /// account exists.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.DeleteUserAccountResponse> DeleteUserAccountAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eUserAccount)
        {
            QlmAspService.DeleteUserAccountRequest inValue = new QlmAspService.DeleteUserAccountRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eUserAccount = eUserAccount;
            return ((QlmAspService.QlmServiceSoap)(this)).DeleteUserAccountAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for affiliate uploads.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UploadAffiliatesResponse> QlmAspService.QlmServiceSoap.UploadAffiliatesAsync(QlmAspService.UploadAffiliatesRequest request)
        {
            return base.Channel.UploadAffiliatesAsync(request);
        }
        
        /// <summary>
        /// Sets the affiliates XML and an updatedUtcDate that, like the product uploads, is passed
        /// through with no Kind conversion.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UploadAffiliatesResponse> UploadAffiliatesAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eAffiliatesXml, System.DateTime updatedUtcDate)
        {
            QlmAspService.UploadAffiliatesRequest inValue = new QlmAspService.UploadAffiliatesRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eAffiliatesXml = eAffiliatesXml;
            inValue.updatedUtcDate = updatedUtcDate;
            return ((QlmAspService.QlmServiceSoap)(this)).UploadAffiliatesAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for organization uploads.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UploadOrganizationsResponse> QlmAspService.QlmServiceSoap.UploadOrganizationsAsync(QlmAspService.UploadOrganizationsRequest request)
        {
            return base.Channel.UploadOrganizationsAsync(request);
        }
        
        /// <summary>
        /// Same header, XML and date shape as the affiliate and vendor uploads, each with its own
        /// request type.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UploadOrganizationsResponse> UploadOrganizationsAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eOrganizationsXml, System.DateTime updatedUtcDate)
        {
            QlmAspService.UploadOrganizationsRequest inValue = new QlmAspService.UploadOrganizationsRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eOrganizationsXml = eOrganizationsXml;
            inValue.updatedUtcDate = updatedUtcDate;
            return ((QlmAspService.QlmServiceSoap)(this)).UploadOrganizationsAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for vendor uploads.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UploadVendorsResponse> QlmAspService.QlmServiceSoap.UploadVendorsAsync(QlmAspService.UploadVendorsRequest request)
        {
            return base.Channel.UploadVendorsAsync(request);
        }
        
        /// <summary>
        /// Builds an UploadVendorsRequest from the vendors XML and date.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UploadVendorsResponse> UploadVendorsAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eVendorsXml, System.DateTime updatedUtcDate)
        {
            QlmAspService.UploadVendorsRequest inValue = new QlmAspService.UploadVendorsRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eVendorsXml = eVendorsXml;
            inValue.updatedUtcDate = updatedUtcDate;
            return ((QlmAspService.QlmServiceSoap)(this)).UploadVendorsAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for e-commerce provider uploads.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UploadECommerceProvidersResponse> QlmAspService.QlmServiceSoap.UploadECommerceProvidersAsync(QlmAspService.UploadECommerceProvidersRequest request)
        {
            return base.Channel.UploadECommerceProvidersAsync(request);
        }
        
        /// <summary>
        /// Unlike the affiliate, organization and vendor uploads, this overload takes no date. Only
        /// the header and the providers XML are set.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UploadECommerceProvidersResponse> UploadECommerceProvidersAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eProvidersXml)
        {
            QlmAspService.UploadECommerceProvidersRequest inValue = new QlmAspService.UploadECommerceProvidersRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eProvidersXml = eProvidersXml;
            return ((QlmAspService.QlmServiceSoap)(this)).UploadECommerceProvidersAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for license deletion by field.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.DeleteLicenseResponse> QlmAspService.QlmServiceSoap.DeleteLicenseAsync(QlmAspService.DeleteLicenseRequest request)
        {
            return base.Channel.DeleteLicenseAsync(request);
        }
        
        /// <summary>
        /// The field is named by fieldName and matched against eFieldValue. The historyTable flag
        /// is copied as given, so true and false both reach the same operation and only the request
        /// field differs.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.DeleteLicenseResponse> DeleteLicenseAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string fieldName, string eFieldValue, bool historyTable)
        {
            QlmAspService.DeleteLicenseRequest inValue = new QlmAspService.DeleteLicenseRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.fieldName = fieldName;
            inValue.eFieldValue = eFieldValue;
            inValue.historyTable = historyTable;
            return ((QlmAspService.QlmServiceSoap)(this)).DeleteLicenseAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for removing a license entry from the history table.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.DeleteLicenseFromHistoryTableResponse> QlmAspService.QlmServiceSoap.DeleteLicenseFromHistoryTableAsync(QlmAspService.DeleteLicenseFromHistoryTableRequest request)
        {
            return base.Channel.DeleteLicenseFromHistoryTableAsync(request);
        }
        
        /// <summary>
        /// Identifies the entry by an activation key and computer ID pair. It has no historyTable
        /// flag because the operation itself targets that table.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.DeleteLicenseFromHistoryTableResponse> DeleteLicenseFromHistoryTableAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string computerID)
        {
            QlmAspService.DeleteLicenseFromHistoryTableRequest inValue = new QlmAspService.DeleteLicenseFromHistoryTableRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.computerID = computerID;
            return ((QlmAspService.QlmServiceSoap)(this)).DeleteLicenseFromHistoryTableAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for the Ex history-table deletion.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.DeleteLicenseFromHistoryTableExResponse> QlmAspService.QlmServiceSoap.DeleteLicenseFromHistoryTableExAsync(QlmAspService.DeleteLicenseFromHistoryTableExRequest request)
        {
            return base.Channel.DeleteLicenseFromHistoryTableExAsync(request);
        }
        
        /// <summary>
        /// Adds an int licenseID to the key and computer pair. Zero or negative IDs are not checked
        /// here and go onto the request unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.DeleteLicenseFromHistoryTableExResponse> DeleteLicenseFromHistoryTableExAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string computerID, int licenseID)
        {
            QlmAspService.DeleteLicenseFromHistoryTableExRequest inValue = new QlmAspService.DeleteLicenseFromHistoryTableExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.computerID = computerID;
            inValue.licenseID = licenseID;
            return ((QlmAspService.QlmServiceSoap)(this)).DeleteLicenseFromHistoryTableExAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for the multiple-activations delete.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.DeleteMultipleActivationsKeyLicenseResponse> QlmAspService.QlmServiceSoap.DeleteMultipleActivationsKeyLicenseAsync(QlmAspService.DeleteMultipleActivationsKeyLicenseRequest request)
        {
            return base.Channel.DeleteMultipleActivationsKeyLicenseAsync(request);
        }
        
        /// <summary>
        /// Selects by fieldName and eFieldValue, narrows by computerId, and carries historyTable.
        /// Its parameters match DeleteSingleActivationKeyLicenseAsync exactly, so only the request
        /// type tells the two apart.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.DeleteMultipleActivationsKeyLicenseResponse> DeleteMultipleActivationsKeyLicenseAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string fieldName, string eFieldValue, string computerId, bool historyTable)
        {
            QlmAspService.DeleteMultipleActivationsKeyLicenseRequest inValue = new QlmAspService.DeleteMultipleActivationsKeyLicenseRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.fieldName = fieldName;
            inValue.eFieldValue = eFieldValue;
            inValue.computerId = computerId;
            inValue.historyTable = historyTable;
            return ((QlmAspService.QlmServiceSoap)(this)).DeleteMultipleActivationsKeyLicenseAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for the single-activation delete.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.DeleteSingleActivationKeyLicenseResponse> QlmAspService.QlmServiceSoap.DeleteSingleActivationKeyLicenseAsync(QlmAspService.DeleteSingleActivationKeyLicenseRequest request)
        {
            return base.Channel.DeleteSingleActivationKeyLicenseAsync(request);
        }
        
        /// <summary>
        /// Builds a DeleteSingleActivationKeyLicenseRequest from the same five values as the
        /// multiple-activations overload.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.DeleteSingleActivationKeyLicenseResponse> DeleteSingleActivationKeyLicenseAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string fieldName, string eFieldValue, string computerId, bool historyTable)
        {
            QlmAspService.DeleteSingleActivationKeyLicenseRequest inValue = new QlmAspService.DeleteSingleActivationKeyLicenseRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.fieldName = fieldName;
            inValue.eFieldValue = eFieldValue;
            inValue.computerId = computerId;
            inValue.historyTable = historyTable;
            return ((QlmAspService.QlmServiceSoap)(this)).DeleteSingleActivationKeyLicenseAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for the Ex multiple-activations delete.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.DeleteMultipleActivationsKeyLicenseExResponse> QlmAspService.QlmServiceSoap.DeleteMultipleActivationsKeyLicenseExAsync(QlmAspService.DeleteMultipleActivationsKeyLicenseExRequest request)
        {
            return base.Channel.DeleteMultipleActivationsKeyLicenseExAsync(request);
        }
        
        /// <summary>
        /// Same as DeleteMultipleActivationsKeyLicenseAsync plus a computerKey string, set on the
        /// request alongside computerId.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.DeleteMultipleActivationsKeyLicenseExResponse> DeleteMultipleActivationsKeyLicenseExAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string fieldName, string eFieldValue, string computerId, string computerKey, bool historyTable)
        {
            QlmAspService.DeleteMultipleActivationsKeyLicenseExRequest inValue = new QlmAspService.DeleteMultipleActivationsKeyLicenseExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.fieldName = fieldName;
            inValue.eFieldValue = eFieldValue;
            inValue.computerId = computerId;
            inValue.computerKey = computerKey;
            inValue.historyTable = historyTable;
            // Dispatches the Ex delete through the interface cast.
            return ((QlmAspService.QlmServiceSoap)(this)).DeleteMultipleActivationsKeyLicenseExAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for resolving an illegal computer.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.ResolveIllegalComputerResponse> QlmAspService.QlmServiceSoap.ResolveIllegalComputerAsync(QlmAspService.ResolveIllegalComputerRequest request)
        {
            return base.Channel.ResolveIllegalComputerAsync(request);
        }
        
        /// <summary>
        /// Sets activationKey and computerKey on the request exactly as passed.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.ResolveIllegalComputerResponse> ResolveIllegalComputerAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string activationKey, string computerKey)
        {
            QlmAspService.ResolveIllegalComputerRequest inValue = new QlmAspService.ResolveIllegalComputerRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.activationKey = activationKey;
            inValue.computerKey = computerKey;
            return ((QlmAspService.QlmServiceSoap)(this)).ResolveIllegalComputerAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for deleting an illegal computer record.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.DeleteIllegalComputerResponse> QlmAspService.QlmServiceSoap.DeleteIllegalComputerAsync(QlmAspService.DeleteIllegalComputerRequest request)
        {
            return base.Channel.DeleteIllegalComputerAsync(request);
        }
        
        /// <summary>
        /// The record is identified only by the eId string.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.DeleteIllegalComputerResponse> DeleteIllegalComputerAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eId)
        {
            QlmAspService.DeleteIllegalComputerRequest inValue = new QlmAspService.DeleteIllegalComputerRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eId = eId;
            return ((QlmAspService.QlmServiceSoap)(this)).DeleteIllegalComputerAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for the enable or disable operation.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.EnableGenericResponse> QlmAspService.QlmServiceSoap.EnableGenericAsync(QlmAspService.EnableGenericRequest request)
        {
            return base.Channel.EnableGenericAsync(request);
        }
        
        /// <summary>
        /// One operation serves both directions. The enable flag is copied onto the request, so
        /// true and false produce the same call with a different field value.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.EnableGenericResponse> EnableGenericAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string fieldName, string eFieldValue, bool enable)
        {
            QlmAspService.EnableGenericRequest inValue = new QlmAspService.EnableGenericRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.fieldName = fieldName;
            inValue.eFieldValue = eFieldValue;
            inValue.enable = enable;
            return ((QlmAspService.QlmServiceSoap)(this)).EnableGenericAsync(inValue);
        }
        
        /// <summary>
        /// Public request-based read. The caller supplies the complete
        /// GetLicenseKeyInformationRequest, including its header.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetLicenseKeyInformationResponse> GetLicenseKeyInformationAsync(QlmAspService.GetLicenseKeyInformationRequest request)
        {
            return base.Channel.GetLicenseKeyInformationAsync(request);
        }
        
        /// <summary>
        /// Ex variant of the license-key read, also taking a prebuilt request.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetLicenseKeyInformationExResponse> GetLicenseKeyInformationExAsync(QlmAspService.GetLicenseKeyInformationExRequest request)
        {
            return base.Channel.GetLicenseKeyInformationExAsync(request);
        }
        
        /// <summary>
        /// Request-based license info read with no convenience overload.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetLicenseInfoResponse> GetLicenseInfoAsync(QlmAspService.GetLicenseInfoRequest request)
        {
            return base.Channel.GetLicenseInfoAsync(request);
        }
        
        /// <summary>
        /// Request-based read of license info kept in the activation log.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetActivationLogLicenseInfoResponse> GetActivationLogLicenseInfoAsync(QlmAspService.GetActivationLogLicenseInfoRequest request)
        {
            return base.Channel.GetActivationLogLicenseInfoAsync(request);
        }
        
        /// <summary>
        /// Explicit member for the analytics read.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.GetAnalyticsInfoResponse> QlmAspService.QlmServiceSoap.GetAnalyticsInfoAsync(QlmAspService.GetAnalyticsInfoRequest request)
        {
            return base.Channel.GetAnalyticsInfoAsync(request);
        }
        
        /// <summary>
        /// Unlike the other reads here, this one has a convenience overload that takes an
        /// activation key and computer ID.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetAnalyticsInfoResponse> GetAnalyticsInfoAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string computerID)
        {
            QlmAspService.GetAnalyticsInfoRequest inValue = new QlmAspService.GetAnalyticsInfoRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.computerID = computerID;
            return ((QlmAspService.QlmServiceSoap)(this)).GetAnalyticsInfoAsync(inValue);
        }
        
        /// <summary>
        /// Request-based read of multiple customers' info.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetCustomersInfoResponse> GetCustomersInfoAsync(QlmAspService.GetCustomersInfoRequest request)
        {
            return base.Channel.GetCustomersInfoAsync(request);
        }
        
        /// <summary>
        /// Request-based read of one customer's info.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetCustomerInfoResponse> GetCustomerInfoAsync(QlmAspService.GetCustomerInfoRequest request)
        {
            return base.Channel.GetCustomerInfoAsync(request);
        }
        
        /// <summary>
        /// Request-based customer lookup through an activation key carried inside the request.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetCustomerInfoFromActivationKeyResponse> GetCustomerInfoFromActivationKeyAsync(QlmAspService.GetCustomerInfoFromActivationKeyRequest request)
        {
            return base.Channel.GetCustomerInfoFromActivationKeyAsync(request);
        }
        
        /// <summary>
        /// Request-based user-data read.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetUserDataResponse> GetUserDataAsync(QlmAspService.GetUserDataRequest request)
        {
            return base.Channel.GetUserDataAsync(request);
        }
        
        /// <summary>
        /// Request-based read of user data from the activation log.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetUserDataFromActivationLogResponse> GetUserDataFromActivationLogAsync(QlmAspService.GetUserDataFromActivationLogRequest request)
        {
            return base.Channel.GetUserDataFromActivationLogAsync(request);
        }
        
        /// <summary>
        /// Explicit member for writing user data.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.SetUserDataResponse> QlmAspService.QlmServiceSoap.SetUserDataAsync(QlmAspService.SetUserDataRequest request)
        {
            return base.Channel.SetUserDataAsync(request);
        }
        
        /// <summary>
        /// Writes the userData string against eActivationKey with no computer ID. Compare
        /// SetUserDataInActivationLogAsync, which adds one.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.SetUserDataResponse> SetUserDataAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string userData)
        {
            QlmAspService.SetUserDataRequest inValue = new QlmAspService.SetUserDataRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.userData = userData;
            return ((QlmAspService.QlmServiceSoap)(this)).SetUserDataAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for writing user data into the activation log.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.SetUserDataInActivationLogResponse> QlmAspService.QlmServiceSoap.SetUserDataInActivationLogAsync(QlmAspService.SetUserDataInActivationLogRequest request)
        {
            return base.Channel.SetUserDataInActivationLogAsync(request);
        }
        
        /// <summary>
        /// Adds computerID to the key and data, so the request can point at one computer's log
        /// entry rather than only the key.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.SetUserDataInActivationLogResponse> SetUserDataInActivationLogAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string computerID, string userData)
        {
            QlmAspService.SetUserDataInActivationLogRequest inValue = new QlmAspService.SetUserDataInActivationLogRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.computerID = computerID;
            inValue.userData = userData;
            return ((QlmAspService.QlmServiceSoap)(this)).SetUserDataInActivationLogAsync(inValue);
        }
        
        /// <summary>
        /// Request-based product-properties read. The matching write below has a convenience
        /// overload, but this read does not.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetProductPropertiesResponse> GetProductPropertiesAsync(QlmAspService.GetProductPropertiesRequest request)
        {
            return base.Channel.GetProductPropertiesAsync(request);
        }
        
        /// <summary>
        /// Explicit member for writing product properties.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.SetProductPropertiesResponse> QlmAspService.QlmServiceSoap.SetProductPropertiesAsync(QlmAspService.SetProductPropertiesRequest request)
        {
            return base.Channel.SetProductPropertiesAsync(request);
        }
        
        /// <summary>
        /// The productProperties string is stored as given against eActivationKey. No format is
        /// enforced on this side.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.SetProductPropertiesResponse> SetProductPropertiesAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eActivationKey, string productProperties)
        {
            QlmAspService.SetProductPropertiesRequest inValue = new QlmAspService.SetProductPropertiesRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.productProperties = productProperties;
            return ((QlmAspService.QlmServiceSoap)(this)).SetProductPropertiesAsync(inValue);
        }
        
        /// <summary>
        /// Explicit member for the product-properties upgrade.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UpgradeProductPropertiesResponse> QlmAspService.QlmServiceSoap.UpgradeProductPropertiesAsync(QlmAspService.UpgradeProductPropertiesRequest request)
        {
            return base.Channel.UpgradeProductPropertiesAsync(request);
        }
        
        /// <summary>
        /// Takes a single eFilter string as its only argument besides the header.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UpgradeProductPropertiesResponse> UpgradeProductPropertiesAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eFilter)
        {
            QlmAspService.UpgradeProductPropertiesRequest inValue = new QlmAspService.UpgradeProductPropertiesRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eFilter = eFilter;
            return ((QlmAspService.QlmServiceSoap)(this)).UpgradeProductPropertiesAsync(inValue);
        }
        
        /// <summary>
        /// Request-based order read with no convenience overload.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.GetOrderResponse> GetOrderAsync(QlmAspService.GetOrderRequest request)
        {
            return base.Channel.GetOrderAsync(request);
        }
        
        /// <summary>
        /// Explicit member for email template uploads.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.UploadEmailTemplatesResponse> QlmAspService.QlmServiceSoap.UploadEmailTemplatesAsync(QlmAspService.UploadEmailTemplatesRequest request)
        {
            return base.Channel.UploadEmailTemplatesAsync(request);
        }
        
        /// <summary>
        /// Takes the templates as a byte array. The request holds the caller's array itself, not a
        /// copy, so altering it while the call is pending may change what the request contains.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.UploadEmailTemplatesResponse> UploadEmailTemplatesAsync(QlmAspService.QlmSoapHeader QlmSoapHeader, string eVersion, byte[] emailTemplates)
        {
            QlmAspService.UploadEmailTemplatesRequest inValue = new QlmAspService.UploadEmailTemplatesRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eVersion = eVersion;
            inValue.emailTemplates = emailTemplates;
            return ((QlmAspService.QlmServiceSoap)(this)).UploadEmailTemplatesAsync(inValue);
        }
        
        /// <summary>
        /// Request-based download of the email templates.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.DownloadEmailTemplatesResponse> DownloadEmailTemplatesAsync(QlmAspService.DownloadEmailTemplatesRequest request)
        {
            return base.Channel.DownloadEmailTemplatesAsync(request);
        }
        
        /// <summary>
        /// Request-based download of only the template names.
        /// </summary>
        public System.Threading.Tasks.Task<QlmAspService.DownloadEmailTemplatesNamesResponse> DownloadEmailTemplatesNamesAsync(QlmAspService.DownloadEmailTemplatesNamesRequest request)
        {
            return base.Channel.DownloadEmailTemplatesNamesAsync(request);
        }
        
        /// <summary>
        /// No public overload for SendMail appears alongside this member, so it can be called only
        /// through a QlmServiceSoap-typed reference, for example
        /// ((QlmServiceSoap)client).SendMailAsync(request).
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<QlmAspService.SendMailResponse> QlmAspService.QlmServiceSoap.SendMailAsync(QlmAspService.SendMailRequest request)
        {
            // Hands the mail request to the channel and returns its task unawaited.
            return base.Channel.SendMailAsync(request);
        }
    }
}
