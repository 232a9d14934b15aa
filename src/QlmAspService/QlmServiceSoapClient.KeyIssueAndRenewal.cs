#pragma warning disable 1591

namespace QlmAspService {
    public partial class QlmServiceSoapClient : System.ServiceModel.ClientBase<QlmServiceSoap>, QlmServiceSoap {
        
        /// <summary>
        /// Takes nineteen loose arguments so callers need not build the request message themselves.
        /// The header travels inside the request object, not as a separate argument to the channel.
        /// </summary>
        public System.Threading.Tasks.Task<IssueActivationKeyExResponse> IssueActivationKeyExAsync(QlmSoapHeader QlmSoapHeader, string eEmail, int productId, int majorVersion, int minorVersion, int numKeysToIssue, int numSeats, int numFloatingSeats, bool maintenance, bool generic, bool multipleActivationsKey, string qlmVersion, int[] features, string userData1, string affiliateID, System.DateTime expiryDate, int expiryDuration, string orderID, int orderStatus) {
            // A fresh request object is created on each call, so concurrent calls never share or
            // overwrite each other's fields.
            IssueActivationKeyExRequest inValue = new IssueActivationKeyExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eEmail = eEmail;
            inValue.productId = productId;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.numKeysToIssue = numKeysToIssue;
            inValue.numSeats = numSeats;
            inValue.numFloatingSeats = numFloatingSeats;
            inValue.maintenance = maintenance;
            inValue.generic = generic;
            inValue.multipleActivationsKey = multipleActivationsKey;
            inValue.qlmVersion = qlmVersion;
            // The array reference is stored as given rather than copied, so a caller who changes
            // the array before the message is serialized changes what is sent.
            inValue.features = features;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            inValue.expiryDate = expiryDate;
            inValue.expiryDuration = expiryDuration;
            inValue.orderID = orderID;
            inValue.orderStatus = orderStatus;
            // The cast is required because an explicit interface implementation can be reached
            // only through the interface type. It routes the filled request to the interface
            // member of the same name, and from there to the channel.
            return ((QlmServiceSoap)(this)).IssueActivationKeyExAsync(inValue);
        }
        
        /// <summary>
        /// Advanced browsability hides this request-object form from ordinary IntelliSense
        /// listings, steering callers toward the public overload with loose parameters below.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<IssueActivationKeyEx2Response> QlmServiceSoap.IssueActivationKeyEx2Async(IssueActivationKeyEx2Request request) {
            // base.Channel is the proxy that ClientBase creates for the QlmServiceSoap contract.
            // The returned task completes when the service reply arrives and is deserialized into
            // the response type.
            return base.Channel.IssueActivationKeyEx2Async(request);
        }
        
        /// <summary>
        /// Same argument list as IssueActivationKeyExAsync plus a trailing comment string. Each
        /// later numbered variant below extends this list by one or more arguments in the same way.
        /// </summary>
        public System.Threading.Tasks.Task<IssueActivationKeyEx2Response> IssueActivationKeyEx2Async(QlmSoapHeader QlmSoapHeader, string eEmail, int productId, int majorVersion, int minorVersion, int numKeysToIssue, int numSeats, int numFloatingSeats, bool maintenance, bool generic, bool multipleActivationsKey, string qlmVersion, int[] features, string userData1, string affiliateID, System.DateTime expiryDate, int expiryDuration, string orderID, int orderStatus, string comment) {
            IssueActivationKeyEx2Request inValue = new IssueActivationKeyEx2Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eEmail = eEmail;
            inValue.productId = productId;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.numKeysToIssue = numKeysToIssue;
            inValue.numSeats = numSeats;
            inValue.numFloatingSeats = numFloatingSeats;
            inValue.maintenance = maintenance;
            inValue.generic = generic;
            inValue.multipleActivationsKey = multipleActivationsKey;
            inValue.qlmVersion = qlmVersion;
            inValue.features = features;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            inValue.expiryDate = expiryDate;
            inValue.expiryDuration = expiryDuration;
            inValue.orderID = orderID;
            inValue.orderStatus = orderStatus;
            // This field is the only difference from the Ex request built above. Leaving it unset
            // would send the request type's default value.
            inValue.comment = comment;
            // Dispatches through the interface to the explicit IssueActivationKeyEx2Async above,
            // which forwards the request to the channel.
            return ((QlmServiceSoap)(this)).IssueActivationKeyEx2Async(inValue);
        }
        
        /// <summary>
        /// Hidden request-object entry point for the Ex3 form, paired with the public overload that
        /// follows.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<IssueActivationKeyEx3Response> QlmServiceSoap.IssueActivationKeyEx3Async(IssueActivationKeyEx3Request request) {
            return base.Channel.IssueActivationKeyEx3Async(request);
        }
        
        /// <summary>
        /// Extends the Ex2 argument list with an int licenseModel placed after comment. The
        /// argument order must match the request fields that are filled below.
        /// </summary>
        public System.Threading.Tasks.Task<IssueActivationKeyEx3Response> IssueActivationKeyEx3Async(QlmSoapHeader QlmSoapHeader, string eEmail, int productId, int majorVersion, int minorVersion, int numKeysToIssue, int numSeats, int numFloatingSeats, bool maintenance, bool generic, bool multipleActivationsKey, string qlmVersion, int[] features, string userData1, string affiliateID, System.DateTime expiryDate, int expiryDuration, string orderID, int orderStatus, string comment, int licenseModel) {
            IssueActivationKeyEx3Request inValue = new IssueActivationKeyEx3Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eEmail = eEmail;
            inValue.productId = productId;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.numKeysToIssue = numKeysToIssue;
            inValue.numSeats = numSeats;
            inValue.numFloatingSeats = numFloatingSeats;
            inValue.maintenance = maintenance;
            inValue.generic = generic;
            inValue.multipleActivationsKey = multipleActivationsKey;
            inValue.qlmVersion = qlmVersion;
            inValue.features = features;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            inValue.expiryDate = expiryDate;
            inValue.expiryDuration = expiryDuration;
            inValue.orderID = orderID;
            inValue.orderStatus = orderStatus;
            inValue.comment = comment;
            // The only field added over Ex2, set after all the shared fields.
            inValue.licenseModel = licenseModel;
            return ((QlmServiceSoap)(this)).IssueActivationKeyEx3Async(inValue);
        }
        
        /// <summary>
        /// Hidden request-object entry point for the Ex4 form.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<IssueActivationKeyEx4Response> QlmServiceSoap.IssueActivationKeyEx4Async(IssueActivationKeyEx4Request request) {
            return base.Channel.IssueActivationKeyEx4Async(request);
        }
        
        /// <summary>
        /// Adds a productProperties string after licenseModel, on top of every Ex3 argument.
        /// </summary>
        public System.Threading.Tasks.Task<IssueActivationKeyEx4Response> IssueActivationKeyEx4Async(QlmSoapHeader QlmSoapHeader, string eEmail, int productId, int majorVersion, int minorVersion, int numKeysToIssue, int numSeats, int numFloatingSeats, bool maintenance, bool generic, bool multipleActivationsKey, string qlmVersion, int[] features, string userData1, string affiliateID, System.DateTime expiryDate, int expiryDuration, string orderID, int orderStatus, string comment, int licenseModel, string productProperties) {
            IssueActivationKeyEx4Request inValue = new IssueActivationKeyEx4Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eEmail = eEmail;
            inValue.productId = productId;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.numKeysToIssue = numKeysToIssue;
            inValue.numSeats = numSeats;
            inValue.numFloatingSeats = numFloatingSeats;
            inValue.maintenance = maintenance;
            inValue.generic = generic;
            inValue.multipleActivationsKey = multipleActivationsKey;
            inValue.qlmVersion = qlmVersion;
            inValue.features = features;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            inValue.expiryDate = expiryDate;
            inValue.expiryDuration = expiryDuration;
            inValue.orderID = orderID;
            inValue.orderStatus = orderStatus;
            inValue.comment = comment;
            inValue.licenseModel = licenseModel;
            // The only field added over Ex3. It is passed through as an opaque string with no
            // parsing here.
            inValue.productProperties = productProperties;
            return ((QlmServiceSoap)(this)).IssueActivationKeyEx4Async(inValue);
        }
        
        /// <summary>
        /// Hidden request-object entry point for the Ex5 form.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<IssueActivationKeyEx5Response> QlmServiceSoap.IssueActivationKeyEx5Async(IssueActivationKeyEx5Request request) {
            return base.Channel.IssueActivationKeyEx5Async(request);
        }
        
        /// <summary>
        /// Unlike Ex through Ex4, this form swaps the bool maintenance flag for a DateTime
        /// maintenancePlanExpiryDate in the same argument position. The remaining arguments match
        /// Ex4.
        /// </summary>
        public System.Threading.Tasks.Task<IssueActivationKeyEx5Response> IssueActivationKeyEx5Async(QlmSoapHeader QlmSoapHeader, string eEmail, int productId, int majorVersion, int minorVersion, int numKeysToIssue, int numSeats, int numFloatingSeats, System.DateTime maintenancePlanExpiryDate, bool generic, bool multipleActivationsKey, string qlmVersion, int[] features, string userData1, string affiliateID, System.DateTime expiryDate, int expiryDuration, string orderID, int orderStatus, string comment, int licenseModel, string productProperties) {
            IssueActivationKeyEx5Request inValue = new IssueActivationKeyEx5Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eEmail = eEmail;
            inValue.productId = productId;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.numKeysToIssue = numKeysToIssue;
            inValue.numSeats = numSeats;
            inValue.numFloatingSeats = numFloatingSeats;
            // Replaces the maintenance field that the earlier variants set. The Ex5 request has no
            // bool maintenance assignment here.
            inValue.maintenancePlanExpiryDate = maintenancePlanExpiryDate;
            inValue.generic = generic;
            inValue.multipleActivationsKey = multipleActivationsKey;
            inValue.qlmVersion = qlmVersion;
            inValue.features = features;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            // expiryDate and expiryDuration are both sent as given. Nothing here chooses between
            // them or checks that they agree.
            inValue.expiryDate = expiryDate;
            inValue.expiryDuration = expiryDuration;
            inValue.orderID = orderID;
            inValue.orderStatus = orderStatus;
            inValue.comment = comment;
            inValue.licenseModel = licenseModel;
            inValue.productProperties = productProperties;
            return ((QlmServiceSoap)(this)).IssueActivationKeyEx5Async(inValue);
        }
        
        /// <summary>
        /// Hidden request-object entry point for updating a customer record.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateUserResponse> QlmServiceSoap.UpdateUserAsync(UpdateUserRequest request) {
            return base.Channel.UpdateUserAsync(request);
        }
        
        /// <summary>
        /// Identifies the record by ePreviousEmail and carries the new values in customerEmail and
        /// the other customer fields. This lets the email change in the same call.
        /// </summary>
        public System.Threading.Tasks.Task<UpdateUserResponse> UpdateUserAsync(QlmSoapHeader QlmSoapHeader, string ePreviousEmail, string customerName, string customerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList) {
            UpdateUserRequest inValue = new UpdateUserRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            // The lookup value is kept separate from customerEmail set two lines below, so the
            // record is located by the old value even when a new one is supplied.
            inValue.ePreviousEmail = ePreviousEmail;
            inValue.customerName = customerName;
            inValue.customerEmail = customerEmail;
            inValue.customerPhone = customerPhone;
            inValue.customerFax = customerFax;
            inValue.customerMobile = customerMobile;
            inValue.customerCompany = customerCompany;
            inValue.customerAddress1 = customerAddress1;
            inValue.customerAddress2 = customerAddress2;
            inValue.customerCity = customerCity;
            inValue.customerState = customerState;
            inValue.customerZip = customerZip;
            inValue.customerCountry = customerCountry;
            inValue.customerIP = customerIP;
            inValue.customerNotes = customerNotes;
            // The last field of the base UpdateUser request. The Ex variants below append their
            // extra fields after it.
            inValue.includeInMailList = includeInMailList;
            return ((QlmServiceSoap)(this)).UpdateUserAsync(inValue);
        }
        
        /// <summary>
        /// Hidden request-object entry point for the Ex form of the customer update.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateUserExResponse> QlmServiceSoap.UpdateUserExAsync(UpdateUserExRequest request) {
            return base.Channel.UpdateUserExAsync(request);
        }
        
        /// <summary>
        /// Same customer fields as UpdateUserAsync plus an affiliateID at the end.
        /// </summary>
        public System.Threading.Tasks.Task<UpdateUserExResponse> UpdateUserExAsync(QlmSoapHeader QlmSoapHeader, string ePreviousEmail, string customerName, string customerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID) {
            UpdateUserExRequest inValue = new UpdateUserExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.ePreviousEmail = ePreviousEmail;
            inValue.customerName = customerName;
            inValue.customerEmail = customerEmail;
            inValue.customerPhone = customerPhone;
            inValue.customerFax = customerFax;
            inValue.customerMobile = customerMobile;
            inValue.customerCompany = customerCompany;
            inValue.customerAddress1 = customerAddress1;
            inValue.customerAddress2 = customerAddress2;
            inValue.customerCity = customerCity;
            inValue.customerState = customerState;
            inValue.customerZip = customerZip;
            inValue.customerCountry = customerCountry;
            inValue.customerIP = customerIP;
            inValue.customerNotes = customerNotes;
            inValue.includeInMailList = includeInMailList;
            // The only field added over UpdateUserRequest.
            inValue.affiliateID = affiliateID;
            return ((QlmServiceSoap)(this)).UpdateUserExAsync(inValue);
        }
        
        /// <summary>
        /// Hidden request-object entry point for the Ex2 customer update.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateUserEx2Response> QlmServiceSoap.UpdateUserEx2Async(UpdateUserEx2Request request) {
            return base.Channel.UpdateUserEx2Async(request);
        }
        
        /// <summary>
        /// Extends UpdateUserExAsync with a privacyConsent flag as the last argument.
        /// </summary>
        public System.Threading.Tasks.Task<UpdateUserEx2Response> UpdateUserEx2Async(QlmSoapHeader QlmSoapHeader, string ePreviousEmail, string customerName, string customerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID, bool privacyConsent) {
            UpdateUserEx2Request inValue = new UpdateUserEx2Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.ePreviousEmail = ePreviousEmail;
            inValue.customerName = customerName;
            inValue.customerEmail = customerEmail;
            inValue.customerPhone = customerPhone;
            inValue.customerFax = customerFax;
            inValue.customerMobile = customerMobile;
            inValue.customerCompany = customerCompany;
            inValue.customerAddress1 = customerAddress1;
            inValue.customerAddress2 = customerAddress2;
            inValue.customerCity = customerCity;
            inValue.customerState = customerState;
            inValue.customerZip = customerZip;
            inValue.customerCountry = customerCountry;
            inValue.customerIP = customerIP;
            inValue.customerNotes = customerNotes;
            inValue.includeInMailList = includeInMailList;
            inValue.affiliateID = affiliateID;
            // The only field added over the Ex request.
            inValue.privacyConsent = privacyConsent;
            return ((QlmServiceSoap)(this)).UpdateUserEx2Async(inValue);
        }
        
        /// <summary>
        /// Hidden request-object entry point for the Ex3 customer update.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateUserEx3Response> QlmServiceSoap.UpdateUserEx3Async(UpdateUserEx3Request request) {
            return base.Channel.UpdateUserEx3Async(request);
        }
        
        /// <summary>
        /// Extends UpdateUserEx2Async with an int organizationID as the last argument.
        /// </summary>
        public System.Threading.Tasks.Task<UpdateUserEx3Response> UpdateUserEx3Async(QlmSoapHeader QlmSoapHeader, string ePreviousEmail, string customerName, string customerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID, bool privacyConsent, int organizationID) {
            UpdateUserEx3Request inValue = new UpdateUserEx3Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.ePreviousEmail = ePreviousEmail;
            inValue.customerName = customerName;
            inValue.customerEmail = customerEmail;
            inValue.customerPhone = customerPhone;
            inValue.customerFax = customerFax;
            inValue.customerMobile = customerMobile;
            inValue.customerCompany = customerCompany;
            inValue.customerAddress1 = customerAddress1;
            inValue.customerAddress2 = customerAddress2;
            inValue.customerCity = customerCity;
            inValue.customerState = customerState;
            inValue.customerZip = customerZip;
            inValue.customerCountry = customerCountry;
            inValue.customerIP = customerIP;
            inValue.customerNotes = customerNotes;
            inValue.includeInMailList = includeInMailList;
            inValue.affiliateID = affiliateID;
            inValue.privacyConsent = privacyConsent;
            // The only field added over the Ex2 request.
            inValue.organizationID = organizationID;
            return ((QlmServiceSoap)(this)).UpdateUserEx3Async(inValue);
        }
        
        /// <summary>
        /// Hidden request-object entry point for the Ex4 customer update.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateUserEx4Response> QlmServiceSoap.UpdateUserEx4Async(UpdateUserEx4Request request) {
            return base.Channel.UpdateUserEx4Async(request);
        }
        
        /// <summary>
        /// Breaks from the growing argument lists above: every customer field arrives bundled in
        /// one QlmCustomerInfo object instead of as separate parameters.
        /// </summary>
        public System.Threading.Tasks.Task<UpdateUserEx4Response> UpdateUserEx4Async(QlmSoapHeader QlmSoapHeader, string ePreviousEmail, QlmCustomerInfo customerInfo) {
            UpdateUserEx4Request inValue = new UpdateUserEx4Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.ePreviousEmail = ePreviousEmail;
            // The object reference is stored directly on the request, so the fields sent are
            // whatever it holds when the message is serialized.
            inValue.customerInfo = customerInfo;
            return ((QlmServiceSoap)(this)).UpdateUserEx4Async(inValue);
        }
        
        /// <summary>
        /// Passes straight to the channel with no request object and no header. The plain Task
        /// carries no result, only completion or failure.
        /// </summary>
        public System.Threading.Tasks.Task UpdateUserInformationAsync() {
            return base.Channel.UpdateUserInformationAsync();
        }
        
        /// <summary>
        /// Another no-argument, no-result operation forwarded unchanged to the channel.
        /// </summary>
        public System.Threading.Tasks.Task SubscribeToMailListHttpAsync() {
            return base.Channel.SubscribeToMailListHttpAsync();
        }
        
        public System.Threading.Tasks.Task DisableMaintenancePlanNotificationHttpAsync() {
            return base.Channel.DisableMaintenancePlanNotificationHttpAsync();
        }
        
        public System.Threading.Tasks.Task UpgradeLicenseAsync() {
            return base.Channel.UpgradeLicenseAsync();
        }
        
        /// <summary>
        /// The Http-suffixed operations in this class take no arguments here, so any input they use
        /// does not come from these calls.
        /// </summary>
        public System.Threading.Tasks.Task UpdateLicenseHttpAsync() {
            return base.Channel.UpdateLicenseHttpAsync();
        }
        
        /// <summary>
        /// Returns the service reply as a raw string. Arguments go to the channel positionally with
        /// no request wrapper and no QlmSoapHeader, so the order here must match the contract.
        /// </summary>
        public System.Threading.Tasks.Task<string> ValidateLicenseKeyAsync(string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, string email) {
            return base.Channel.ValidateLicenseKeyAsync(activationKey, computerKey, computerID, computerName, qlmVersion, userData1, affiliateID, email);
        }
        
        /// <summary>
        /// Extends ValidateLicenseKeyAsync with product id, version numbers and two flags, oaep and
        /// sign. All are forwarded unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<string> ValidateLicenseKeyExAsync(string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, string userData1, string affiliateID, string email, int productID, int majorVersion, int minorVersion, bool oaep, bool sign) {
            return base.Channel.ValidateLicenseKeyExAsync(activationKey, computerKey, computerID, computerName, qlmVersion, userData1, affiliateID, email, productID, majorVersion, minorVersion, oaep, sign);
        }
        
        /// <summary>
        /// Same as the Ex form but with aLogUserData1 inserted right after userData1. Misordering
        /// these two strings would swap them silently, since both are strings.
        /// </summary>
        public System.Threading.Tasks.Task<string> ValidateLicenseKeyEx2Async(string activationKey, string computerKey, string computerID, string computerName, string qlmVersion, string userData1, string aLogUserData1, string affiliateID, string email, int productID, int majorVersion, int minorVersion, bool oaep, bool sign) {
            return base.Channel.ValidateLicenseKeyEx2Async(activationKey, computerKey, computerID, computerName, qlmVersion, userData1, aLogUserData1, affiliateID, email, productID, majorVersion, minorVersion, oaep, sign);
        }
        
        /// <summary>
        /// Returns the reply as a string. Like the validate calls, it sends loose arguments with no
        /// header.
        /// </summary>
        public System.Threading.Tasks.Task<string> GetLicenseFileAsync(string activationKey, string computerKey, string computerID, int productID, int majorVersion, int minorVersion, bool oaep, bool sign) {
            return base.Channel.GetLicenseFileAsync(activationKey, computerKey, computerID, productID, majorVersion, minorVersion, oaep, sign);
        }
        
        /// <summary>
        /// Hidden request-object entry point whose request carries nothing but the header.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ValidateLicenseHttpResponse> QlmServiceSoap.ValidateLicenseHttpAsync(ValidateLicenseHttpRequest request) {
            return base.Channel.ValidateLicenseHttpAsync(request);
        }
        
        /// <summary>
        /// The whole request is the header, so this overload only wraps it before dispatching
        /// through the interface.
        /// </summary>
        public System.Threading.Tasks.Task<ValidateLicenseHttpResponse> ValidateLicenseHttpAsync(QlmSoapHeader QlmSoapHeader) {
            ValidateLicenseHttpRequest inValue = new ValidateLicenseHttpRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            return ((QlmServiceSoap)(this)).ValidateLicenseHttpAsync(inValue);
        }
        
        /// <summary>
        /// No-argument forwarder with no result.
        /// </summary>
        public System.Threading.Tasks.Task ValidateLicenseAsync() {
            return base.Channel.ValidateLicenseAsync();
        }
        
        public System.Threading.Tasks.Task GetLicenseFileHttpAsync() {
            return base.Channel.GetLicenseFileHttpAsync();
        }
        
        public System.Threading.Tasks.Task ActivateKeyAsync() {
            return base.Channel.ActivateKeyAsync();
        }
        
        /// <summary>
        /// Hidden request-object entry point for extending a subscription.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RenewSubscriptionResponse> QlmServiceSoap.RenewSubscriptionAsync(RenewSubscriptionRequest request) {
            return base.Channel.RenewSubscriptionAsync(request);
        }
        
        /// <summary>
        /// Sends the key string and the new expiry date. Neither is checked, so a past date goes to
        /// the service as given.
        /// </summary>
        public System.Threading.Tasks.Task<RenewSubscriptionResponse> RenewSubscriptionAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey, System.DateTime expDate) {
            RenewSubscriptionRequest inValue = new RenewSubscriptionRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.expDate = expDate;
            return ((QlmServiceSoap)(this)).RenewSubscriptionAsync(inValue);
        }
        
        /// <summary>
        /// Hidden request-object entry point for the Ex renewal.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RenewSubscriptionExResponse> QlmServiceSoap.RenewSubscriptionExAsync(RenewSubscriptionExRequest request) {
            return base.Channel.RenewSubscriptionExAsync(request);
        }
        
        /// <summary>
        /// Adds quantity, a floating flag and productProperties to the base renewal. The floating
        /// flag sits between quantity and productProperties in both the argument list and the field
        /// assignments.
        /// </summary>
        public System.Threading.Tasks.Task<RenewSubscriptionExResponse> RenewSubscriptionExAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey, System.DateTime expDate, int quantity, bool floating, string productProperties) {
            RenewSubscriptionExRequest inValue = new RenewSubscriptionExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.expDate = expDate;
            inValue.quantity = quantity;
            inValue.floating = floating;
            inValue.productProperties = productProperties;
            return ((QlmServiceSoap)(this)).RenewSubscriptionExAsync(inValue);
        }
        
        /// <summary>
        /// Hidden request-object entry point for the Ex2 renewal.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RenewSubscriptionEx2Response> QlmServiceSoap.RenewSubscriptionEx2Async(RenewSubscriptionEx2Request request) {
            return base.Channel.RenewSubscriptionEx2Async(request);
        }
        
        /// <summary>
        /// Same as RenewSubscriptionExAsync plus a trailing qlmVersion string.
        /// </summary>
        public System.Threading.Tasks.Task<RenewSubscriptionEx2Response> RenewSubscriptionEx2Async(QlmSoapHeader QlmSoapHeader, string eActivationKey, System.DateTime expDate, int quantity, bool floating, string productProperties, string qlmVersion) {
            RenewSubscriptionEx2Request inValue = new RenewSubscriptionEx2Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.expDate = expDate;
            inValue.quantity = quantity;
            inValue.floating = floating;
            inValue.productProperties = productProperties;
            // The only field added over the Ex renewal request.
            inValue.qlmVersion = qlmVersion;
            return ((QlmServiceSoap)(this)).RenewSubscriptionEx2Async(inValue);
        }
        
        /// <summary>
        /// Forwarded unchanged. The response, if any, is not exposed through this Task.
        /// </summary>
        public System.Threading.Tasks.Task RenewSubscriptionHttpAsync() {
            return base.Channel.RenewSubscriptionHttpAsync();
        }
        
        public System.Threading.Tasks.Task RenewMaintenancePlanAsync() {
            return base.Channel.RenewMaintenancePlanAsync();
        }
        
        /// <summary>
        /// Forwarded with no arguments and no result, like the other parameterless operations.
        /// </summary>
        public System.Threading.Tasks.Task QlmWebHookHandlerAsync() {
            return base.Channel.QlmWebHookHandlerAsync();
        }
        
        public System.Threading.Tasks.Task EnableMaintenancePlanAsync() {
            return base.Channel.EnableMaintenancePlanAsync();
        }
        
        public System.Threading.Tasks.Task ReleaseLicenseHttpAsync() {
            return base.Channel.ReleaseLicenseHttpAsync();
        }
        
        public System.Threading.Tasks.Task RevokeLicenseHttpAsync() {
            return base.Channel.RevokeLicenseHttpAsync();
        }
        
        public System.Threading.Tasks.Task GetLatestVersionHttpAsync() {
            return base.Channel.GetLatestVersionHttpAsync();
        }
        
        public System.Threading.Tasks.Task GetRecentOrdersHttpAsync() {
            return base.Channel.GetRecentOrdersHttpAsync();
        }
        
        public System.Threading.Tasks.Task GetLicensesHttpAsync() {
            return base.Channel.GetLicensesHttpAsync();
        }
        
        public System.Threading.Tasks.Task GetActivationLogHttpAsync() {
            return base.Channel.GetActivationLogHttpAsync();
        }
        
        public System.Threading.Tasks.Task GetAnalyticsInstallsHttpAsync() {
            return base.Channel.GetAnalyticsInstallsHttpAsync();
        }
        
        public System.Threading.Tasks.Task RetrieveActivationKeyHttpAsync() {
            return base.Channel.RetrieveActivationKeyHttpAsync();
        }
        
        /// <summary>
        /// Takes a caller-built request and returns the typed response directly. Unlike the paired
        /// methods, no public loose-argument overload wraps it, so callers must fill the request
        /// themselves.
        /// </summary>
        public System.Threading.Tasks.Task<GetActivationLogResponse> GetActivationLogAsync(GetActivationLogRequest request) {
            return base.Channel.GetActivationLogAsync(request);
        }
        
        /// <summary>
        /// Same shape as GetActivationLogAsync: a caller-built request goes straight to the
        /// channel.
        /// </summary>
        public System.Threading.Tasks.Task<GetActivatedSystemsResponse> GetActivatedSystemsAsync(GetActivatedSystemsRequest request) {
            return base.Channel.GetActivatedSystemsAsync(request);
        }
        
        /// <summary>
        /// Direct request pass-through with no header handling in this method.
        /// </summary>
        public System.Threading.Tasks.Task<GetGenericEmailProvidersResponse> GetGenericEmailProvidersAsync(GetGenericEmailProvidersRequest request) {
            return base.Channel.GetGenericEmailProvidersAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetBannedEmailProvidersResponse> GetBannedEmailProvidersAsync(GetBannedEmailProvidersRequest request) {
            return base.Channel.GetBannedEmailProvidersAsync(request);
        }
        
        /// <summary>
        /// Hidden request-object entry point for looking up a key by order.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetActivationKeyFromOrderResponse> QlmServiceSoap.GetActivationKeyFromOrderAsync(GetActivationKeyFromOrderRequest request) {
            return base.Channel.GetActivationKeyFromOrderAsync(request);
        }
        
        /// <summary>
        /// Wraps the header and the eOrder string into the request, then dispatches through the
        /// interface.
        /// </summary>
        public System.Threading.Tasks.Task<GetActivationKeyFromOrderResponse> GetActivationKeyFromOrderAsync(QlmSoapHeader QlmSoapHeader, string eOrder) {
            GetActivationKeyFromOrderRequest inValue = new GetActivationKeyFromOrderRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eOrder = eOrder;
            return ((QlmServiceSoap)(this)).GetActivationKeyFromOrderAsync(inValue);
        }
        
        /// <summary>
        /// Hidden request-object entry point for looking up a key by user data.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetActivationKeyFromUserDataResponse> QlmServiceSoap.GetActivationKeyFromUserDataAsync(GetActivationKeyFromUserDataRequest request) {
            return base.Channel.GetActivationKeyFromUserDataAsync(request);
        }
        
        /// <summary>
        /// Builds a two-field request from the header and eUserData.
        /// </summary>
        public System.Threading.Tasks.Task<GetActivationKeyFromUserDataResponse> GetActivationKeyFromUserDataAsync(QlmSoapHeader QlmSoapHeader, string eUserData) {
            GetActivationKeyFromUserDataRequest inValue = new GetActivationKeyFromUserDataRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eUserData = eUserData;
            return ((QlmServiceSoap)(this)).GetActivationKeyFromUserDataAsync(inValue);
        }
        
        /// <summary>
        /// Hidden request-object entry point for looking up a key by eLegacyKey.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetActivationKeyFromLegacyKeyResponse> QlmServiceSoap.GetActivationKeyFromLegacyKeyAsync(GetActivationKeyFromLegacyKeyRequest request) {
            return base.Channel.GetActivationKeyFromLegacyKeyAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetActivationKeyFromLegacyKeyResponse> GetActivationKeyFromLegacyKeyAsync(QlmSoapHeader QlmSoapHeader, string eLegacyKey) {
            GetActivationKeyFromLegacyKeyRequest inValue = new GetActivationKeyFromLegacyKeyRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eLegacyKey = eLegacyKey;
            return ((QlmServiceSoap)(this)).GetActivationKeyFromLegacyKeyAsync(inValue);
        }
        
        /// <summary>
        /// Hidden request-object entry point for the eligible-version query.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLatestEligibleVersionResponse> QlmServiceSoap.GetLatestEligibleVersionAsync(GetLatestEligibleVersionRequest request) {
            return base.Channel.GetLatestEligibleVersionAsync(request);
        }
        
        /// <summary>
        /// Sends both the activation key and the computer key with the product and version. The
        /// service reply in the response type holds the answer.
        /// </summary>
        public System.Threading.Tasks.Task<GetLatestEligibleVersionResponse> GetLatestEligibleVersionAsync(QlmSoapHeader QlmSoapHeader, string activationKey, string computerKey, int productID, int majorVersion, int minorVersion) {
            GetLatestEligibleVersionRequest inValue = new GetLatestEligibleVersionRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.activationKey = activationKey;
            inValue.computerKey = computerKey;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            return ((QlmServiceSoap)(this)).GetLatestEligibleVersionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLatestVersionResponse> QlmServiceSoap.GetLatestVersionAsync(GetLatestVersionRequest request) {
            return base.Channel.GetLatestVersionAsync(request);
        }
        
        /// <summary>
        /// Unlike GetLatestEligibleVersionAsync, this call sends no key strings, only the product
        /// id and version numbers with the header.
        /// </summary>
        public System.Threading.Tasks.Task<GetLatestVersionResponse> GetLatestVersionAsync(QlmSoapHeader QlmSoapHeader, int productID, int majorVersion, int minorVersion) {
            GetLatestVersionRequest inValue = new GetLatestVersionRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            return ((QlmServiceSoap)(this)).GetLatestVersionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetProductFeaturesResponse> QlmServiceSoap.GetProductFeaturesAsync(GetProductFeaturesRequest request) {
            return base.Channel.GetProductFeaturesAsync(request);
        }
        
        /// <summary>
        /// Sends a product name alongside the numeric product id and version. Both identifiers are
        /// forwarded even if only one is filled.
        /// </summary>
        public System.Threading.Tasks.Task<GetProductFeaturesResponse> GetProductFeaturesAsync(QlmSoapHeader QlmSoapHeader, string eProductName, int productID, int majorVersion, int minorVersion) {
            GetProductFeaturesRequest inValue = new GetProductFeaturesRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eProductName = eProductName;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            return ((QlmServiceSoap)(this)).GetProductFeaturesAsync(inValue);
        }
        
        /// <summary>
        /// Hidden request-object entry point for releasing a key.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReleaseKeyResponse> QlmServiceSoap.ReleaseKeyAsync(ReleaseKeyRequest request) {
            return base.Channel.ReleaseKeyAsync(request);
        }
        
        /// <summary>
        /// fieldName and eFieldValue are forwarded as a name and value pair, so which field the
        /// service matches on is decided by the caller's string, not by this method.
        /// </summary>
        public System.Threading.Tasks.Task<ReleaseKeyResponse> ReleaseKeyAsync(QlmSoapHeader QlmSoapHeader, string fieldName, string eFieldValue, string computerID) {
            ReleaseKeyRequest inValue = new ReleaseKeyRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.fieldName = fieldName;
            inValue.eFieldValue = eFieldValue;
            inValue.computerID = computerID;
            return ((QlmServiceSoap)(this)).ReleaseKeyAsync(inValue);
        }
        
        /// <summary>
        /// Hidden request-object entry point for the Ex release. Callers use it through the
        /// QlmServiceSoap interface with a request they build themselves.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReleaseKeyExResponse> QlmServiceSoap.ReleaseKeyExAsync(ReleaseKeyExRequest request) {
            return base.Channel.ReleaseKeyExAsync(request);
        }
    }
}

#pragma warning restore 1591
