/*
 * Sends user, organization, activation-key, order and license operations to a remote SOAP service
 * through the WCF ClientBase. Each operation comes as a pair: a public method takes loose
 * arguments, builds a fresh request object, copies every argument into it and returns the Task
 * from the matching explicit QlmServiceSoap member. That member hands the request unchanged to
 * base.Channel. No argument is checked, defaulted or transformed on the way, so nulls and
 * out-of-range numbers reach the service as given. The methods keep no state of their own and all
 * share the one channel held by ClientBase, so its open, faulted or closed state governs every
 * call.
 */
namespace QlmAspService
{
    public partial class QlmServiceSoapClient : System.ServiceModel.ClientBase<QlmServiceSoap>, QlmServiceSoap
    {

        /// <summary>
        /// This explicit interface implementation can only be called through a QlmServiceSoap-typed
        /// reference, which is why the public overload below casts this before calling. The
        /// EditorBrowsable Advanced attribute hides it from default IntelliSense listings. It
        /// returns the channel's Task as is, without awaiting or wrapping it, so whatever the
        /// channel raises reaches the caller unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<CreateActivationKeyWithExpiryDateEx2Response> QlmServiceSoap.CreateActivationKeyWithExpiryDateEx2Async(CreateActivationKeyWithExpiryDateEx2Request a) {
            // base.Channel is the proxy that ClientBase creates. WCF opens the client on first use
            // if Open was not called. A call through it on a faulted or closed client throws
            // instead of sending.
            return base.Channel.CreateActivationKeyWithExpiryDateEx2Async(a);
        }

        /// <summary>
        /// Builds the Ex2 request from fourteen arguments, header included. Unlike
        /// CreateActivationKeyWithExpiryDateAsync, features here is a single string rather than an
        /// int array, so the two overloads are not interchangeable. Both expiryDate and
        /// expiryDuration are always sent; the code neither picks one nor fills a default for the
        /// other.
        /// </summary>
        public global::System.Threading.Tasks.Task<CreateActivationKeyWithExpiryDateEx2Response> CreateActivationKeyWithExpiryDateEx2Async(QlmSoapHeader QlmSoapHeader, string eEmail, int productID, int majorVersion, int minorVersion, string features, int quantity, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, System.DateTime expiryDate, int expiryDuration) {
            // A new request object is made on every call, so concurrent calls on the same client
            // never share a message instance.
            CreateActivationKeyWithExpiryDateEx2Request inValue = new CreateActivationKeyWithExpiryDateEx2Request();
            // The header travels inside the request object. A null header is stored as is, because
            // nothing here checks it.
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eEmail = eEmail;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.features = features;
            inValue.quantity = quantity;
            inValue.useMultipleActivationsKey = useMultipleActivationsKey;
            inValue.qlmVersion = qlmVersion;
            inValue.vendor = vendor;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            // DateTime cannot be null, so some date is always sent. If a caller passes
            // default(DateTime), that value goes out unchanged.
            inValue.expiryDate = expiryDate;
            inValue.expiryDuration = expiryDuration;
            // The cast to QlmServiceSoap is what reaches the explicit member above. Without it the
            // call would not compile, since no public overload here takes the request object.
            return ((QlmServiceSoap)(this)).CreateActivationKeyWithExpiryDateEx2Async(inValue);
        }

        /// <summary>
        /// Has the same forwarding shape as the Ex2 member, for the request type whose features
        /// member is an int array.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<CreateActivationKeyWithExpiryDateResponse> QlmServiceSoap.CreateActivationKeyWithExpiryDateAsync(CreateActivationKeyWithExpiryDateRequest a) {
            return base.Channel.CreateActivationKeyWithExpiryDateAsync(a);
        }

        /// <summary>
        /// Takes the same fourteen positions as the Ex2 overload, but features is an int[] here. A
        /// null or empty array passes through with no check.
        /// </summary>
        public global::System.Threading.Tasks.Task<CreateActivationKeyWithExpiryDateResponse> CreateActivationKeyWithExpiryDateAsync(QlmSoapHeader QlmSoapHeader, string eEmail, int productID, int majorVersion, int minorVersion, int[] features, int quantity, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, System.DateTime expiryDate, int expiryDuration) {
            CreateActivationKeyWithExpiryDateRequest inValue = new CreateActivationKeyWithExpiryDateRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eEmail = eEmail;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.features = features;
            inValue.quantity = quantity;
            inValue.useMultipleActivationsKey = useMultipleActivationsKey;
            inValue.qlmVersion = qlmVersion;
            inValue.vendor = vendor;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            inValue.expiryDate = expiryDate;
            inValue.expiryDuration = expiryDuration;
            // Returns the Task from the explicit member directly; nothing runs after the send is
            // started.
            return ((QlmServiceSoap)(this)).CreateActivationKeyWithExpiryDateAsync(inValue);
        }

        /// <summary>
        /// Forwards an order-status update request to the channel as given.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<UpdateOrderStatusResponse> QlmServiceSoap.UpdateOrderStatusAsync(UpdateOrderStatusRequest a) {
            return base.Channel.UpdateOrderStatusAsync(a);
        }

        /// <summary>
        /// orderStatus is a plain int with no range check here, so whatever number the caller
        /// passes is what the service receives. eOrderID is stored without trimming or validation.
        /// </summary>
        public global::System.Threading.Tasks.Task<UpdateOrderStatusResponse> UpdateOrderStatusAsync(QlmSoapHeader QlmSoapHeader, string eOrderID, int orderStatus) {
            UpdateOrderStatusRequest inValue = new UpdateOrderStatusRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eOrderID = eOrderID;
            inValue.orderStatus = orderStatus;
            // Trace: UpdateOrderStatusAsync(h, "A1", 3) yields a request holding h, "A1" and 3,
            // and that request object is what the channel is given.
            return ((QlmServiceSoap)(this)).UpdateOrderStatusAsync(inValue);
        }

        /// <summary>
        /// Passes the AddUserEx5 request to the channel without touching it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<AddUserEx5Response> QlmServiceSoap.AddUserEx5Async(AddUserEx5Request a) {
            return base.Channel.AddUserEx5Async(a);
        }

        /// <summary>
        /// Takes customer details as one QlmCustomerInfo object, instead of the separate string
        /// fields that AddUserAsync through AddUserEx3Async use, plus two flags. createUserAccount
        /// is the only member it adds over AddUserEx4.
        /// </summary>
        public global::System.Threading.Tasks.Task<AddUserEx5Response> AddUserEx5Async(QlmSoapHeader QlmSoapHeader, QlmCustomerInfo customerInfo, bool updateIfExists, bool createUserAccount) {
            AddUserEx5Request inValue = new AddUserEx5Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            // The customer object itself is placed in the request. Any changes the caller makes to
            // it before the message is sent are not guarded against here.
            inValue.customerInfo = customerInfo;
            inValue.updateIfExists = updateIfExists;
            inValue.createUserAccount = createUserAccount;
            return ((QlmServiceSoap)(this)).AddUserEx5Async(inValue);
        }

        /// <summary>
        /// Hands the AddUserEx4 request to the channel as is.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<AddUserEx4Response> QlmServiceSoap.AddUserEx4Async(AddUserEx4Request a) {
            return base.Channel.AddUserEx4Async(a);
        }

        /// <summary>
        /// Carries the same QlmCustomerInfo and updateIfExists as AddUserEx5Async, without
        /// createUserAccount. Which of the two the service acts on depends only on which request
        /// type is sent.
        /// </summary>
        public global::System.Threading.Tasks.Task<AddUserEx4Response> AddUserEx4Async(QlmSoapHeader QlmSoapHeader, QlmCustomerInfo customerInfo, bool updateIfExists) {
            AddUserEx4Request inValue = new AddUserEx4Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.customerInfo = customerInfo;
            inValue.updateIfExists = updateIfExists;
            return ((QlmServiceSoap)(this)).AddUserEx4Async(inValue);
        }

        /// <summary>
        /// Forwards the twenty-member AddUserEx3 request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<AddUserEx3Response> QlmServiceSoap.AddUserEx3Async(AddUserEx3Request a) {
            return base.Channel.AddUserEx3Async(a);
        }

        /// <summary>
        /// Takes twenty positional arguments: the header, fourteen customer strings,
        /// includeInMailList, affiliateID, updateIfExists, privacyConsent and organizationID.
        /// Because most of the arguments are strings in a fixed order, swapping two of them still
        /// compiles and sends the wrong data, so named arguments are the safer way to call this.
        /// </summary>
        public global::System.Threading.Tasks.Task<AddUserEx3Response> AddUserEx3Async(QlmSoapHeader QlmSoapHeader, string customerName, string eCustomerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID, bool updateIfExists, bool privacyConsent, int organizationID) {
            AddUserEx3Request inValue = new AddUserEx3Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.customerName = customerName;
            inValue.eCustomerEmail = eCustomerEmail;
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
            inValue.updateIfExists = updateIfExists;
            inValue.privacyConsent = privacyConsent;
            // organizationID is the only member this request adds over AddUserEx2. An int cannot
            // be left unset, so a caller without an organization still sends a number.
            inValue.organizationID = organizationID;
            return ((QlmServiceSoap)(this)).AddUserEx3Async(inValue);
        }

        /// <summary>
        /// Sends the AddUserEx2 request through the channel with no changes.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<AddUserEx2Response> QlmServiceSoap.AddUserEx2Async(AddUserEx2Request a) {
            return base.Channel.AddUserEx2Async(a);
        }

        /// <summary>
        /// Has nineteen arguments and is the same as AddUserEx3Async without organizationID.
        /// privacyConsent is the member it adds over AddUserExAsync.
        /// </summary>
        public global::System.Threading.Tasks.Task<AddUserEx2Response> AddUserEx2Async(QlmSoapHeader QlmSoapHeader, string customerName, string eCustomerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID, bool updateIfExists, bool privacyConsent) {
            AddUserEx2Request inValue = new AddUserEx2Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.customerName = customerName;
            inValue.eCustomerEmail = eCustomerEmail;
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
            inValue.updateIfExists = updateIfExists;
            // privacyConsent is a bool, so consent is always sent as either true or false; there
            // is no third "not given" state in this request.
            inValue.privacyConsent = privacyConsent;
            return ((QlmServiceSoap)(this)).AddUserEx2Async(inValue);
        }

        /// <summary>
        /// Forwards the AddUserEx request to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<AddUserExResponse> QlmServiceSoap.AddUserExAsync(AddUserExRequest a) {
            return base.Channel.AddUserExAsync(a);
        }

        /// <summary>
        /// Has eighteen arguments and adds affiliateID and updateIfExists to the AddUserAsync field
        /// set. For example, passing affiliateID "a" and updateIfExists true produces an
        /// AddUserExRequest whose last two members are "a" and true.
        /// </summary>
        public global::System.Threading.Tasks.Task<AddUserExResponse> AddUserExAsync(QlmSoapHeader QlmSoapHeader, string customerName, string eCustomerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList, string affiliateID, bool updateIfExists) {
            AddUserExRequest inValue = new AddUserExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.customerName = customerName;
            inValue.eCustomerEmail = eCustomerEmail;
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
            inValue.updateIfExists = updateIfExists;
            return ((QlmServiceSoap)(this)).AddUserExAsync(inValue);
        }

        /// <summary>
        /// Delivers the AddUser request to the channel as given.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<AddUserResponse> QlmServiceSoap.AddUserAsync(AddUserRequest a) {
            return base.Channel.AddUserAsync(a);
        }

        /// <summary>
        /// This is the smallest of the string-field user operations: sixteen arguments, ending with
        /// includeInMailList. It has no affiliate, update or consent flags.
        /// </summary>
        public global::System.Threading.Tasks.Task<AddUserResponse> AddUserAsync(QlmSoapHeader QlmSoapHeader, string customerName, string eCustomerEmail, string customerPhone, string customerFax, string customerMobile, string customerCompany, string customerAddress1, string customerAddress2, string customerCity, string customerState, string customerZip, string customerCountry, string customerIP, string customerNotes, bool includeInMailList) {
            AddUserRequest inValue = new AddUserRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.customerName = customerName;
            inValue.eCustomerEmail = eCustomerEmail;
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
            // Like its siblings, this step only routes through the interface cast; the request is
            // not inspected before it is sent.
            return ((QlmServiceSoap)(this)).AddUserAsync(inValue);
        }

        /// <summary>
        /// Forwards the DeleteUser request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<DeleteUserResponse> QlmServiceSoap.DeleteUserAsync(DeleteUserRequest a) {
            return base.Channel.DeleteUserAsync(a);
        }

        /// <summary>
        /// Identifies the user only by the eCustomerEmail string, which is sent without any format
        /// check.
        /// </summary>
        public global::System.Threading.Tasks.Task<DeleteUserResponse> DeleteUserAsync(QlmSoapHeader QlmSoapHeader, string eCustomerEmail) {
            DeleteUserRequest inValue = new DeleteUserRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eCustomerEmail = eCustomerEmail;
            return ((QlmServiceSoap)(this)).DeleteUserAsync(inValue);
        }

        /// <summary>
        /// Forwards the DeleteUserEx request to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<DeleteUserExResponse> QlmServiceSoap.DeleteUserExAsync(DeleteUserExRequest a) {
            return base.Channel.DeleteUserExAsync(a);
        }

        /// <summary>
        /// Is the same as DeleteUserAsync plus the deleteUserAccount flag. Which operation runs is
        /// decided by the request type, not by the flag value.
        /// </summary>
        public global::System.Threading.Tasks.Task<DeleteUserExResponse> DeleteUserExAsync(QlmSoapHeader QlmSoapHeader, string eCustomerEmail, bool deleteUserAccount) {
            DeleteUserExRequest inValue = new DeleteUserExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eCustomerEmail = eCustomerEmail;
            inValue.deleteUserAccount = deleteUserAccount;
            return ((QlmServiceSoap)(this)).DeleteUserExAsync(inValue);
        }

        /// <summary>
        /// Forwards the AddOrganization request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<AddOrganizationResponse> QlmServiceSoap.AddOrganizationAsync(AddOrganizationRequest a) {
            return base.Channel.AddOrganizationAsync(a);
        }

        /// <summary>
        /// Add, update and delete for organizations all take the same QlmOrganizationInfo type;
        /// only the request class chosen here tells the service which action to take.
        /// </summary>
        public global::System.Threading.Tasks.Task<AddOrganizationResponse> AddOrganizationAsync(QlmSoapHeader QlmSoapHeader, QlmOrganizationInfo organizationInfo) {
            AddOrganizationRequest inValue = new AddOrganizationRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.organizationInfo = organizationInfo;
            return ((QlmServiceSoap)(this)).AddOrganizationAsync(inValue);
        }

        /// <summary>
        /// Forwards the UpdateOrganization request to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<UpdateOrganizationResponse> QlmServiceSoap.UpdateOrganizationAsync(UpdateOrganizationRequest a) {
            return base.Channel.UpdateOrganizationAsync(a);
        }

        /// <summary>
        /// Wraps the organization object exactly as AddOrganizationAsync does, but in an
        /// UpdateOrganizationRequest.
        /// </summary>
        public global::System.Threading.Tasks.Task<UpdateOrganizationResponse> UpdateOrganizationAsync(QlmSoapHeader QlmSoapHeader, QlmOrganizationInfo organizationInfo) {
            UpdateOrganizationRequest inValue = new UpdateOrganizationRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.organizationInfo = organizationInfo;
            return ((QlmServiceSoap)(this)).UpdateOrganizationAsync(inValue);
        }

        /// <summary>
        /// Forwards the DeleteOrganization request as is.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<DeleteOrganizationResponse> QlmServiceSoap.DeleteOrganizationAsync(DeleteOrganizationRequest a) {
            return base.Channel.DeleteOrganizationAsync(a);
        }

        /// <summary>
        /// Even deletion sends a whole QlmOrganizationInfo rather than an identifier alone.
        /// </summary>
        public global::System.Threading.Tasks.Task<DeleteOrganizationResponse> DeleteOrganizationAsync(QlmSoapHeader QlmSoapHeader, QlmOrganizationInfo organizationInfo) {
            DeleteOrganizationRequest inValue = new DeleteOrganizationRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.organizationInfo = organizationInfo;
            return ((QlmServiceSoap)(this)).DeleteOrganizationAsync(inValue);
        }

        /// <summary>
        /// Unlike the other operations in this class, this one takes a request object the caller
        /// has already built. It goes to the channel with no argument-copying step, so every member
        /// of the request is the caller's responsibility.
        /// </summary>
        public global::System.Threading.Tasks.Task<GetOrganizationResponse> GetOrganizationAsync(GetOrganizationRequest request) {
            return base.Channel.GetOrganizationAsync(request);
        }

        /// <summary>
        /// Forwards the UpdatePrivacyConsent request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<UpdatePrivacyConsentResponse> QlmServiceSoap.UpdatePrivacyConsentAsync(UpdatePrivacyConsentRequest a) {
            return base.Channel.UpdatePrivacyConsentAsync(a);
        }

        /// <summary>
        /// Sets consent for one user, keyed by eCustomerEmail. Both true and false are sent the
        /// same way, so withdrawing consent is the same call with consent false.
        /// </summary>
        public global::System.Threading.Tasks.Task<UpdatePrivacyConsentResponse> UpdatePrivacyConsentAsync(QlmSoapHeader QlmSoapHeader, string eCustomerEmail, bool consent) {
            UpdatePrivacyConsentRequest inValue = new UpdatePrivacyConsentRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eCustomerEmail = eCustomerEmail;
            inValue.consent = consent;
            return ((QlmServiceSoap)(this)).UpdatePrivacyConsentAsync(inValue);
        }

        /// <summary>
        /// Forwards the UpdatePrivacyConsentHttp request to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<UpdatePrivacyConsentHttpResponse> QlmServiceSoap.UpdatePrivacyConsentHttpAsync(UpdatePrivacyConsentHttpRequest a) {
            return base.Channel.UpdatePrivacyConsentHttpAsync(a);
        }

        /// <summary>
        /// The request carries nothing but the header; no email or consent value is copied into it
        /// here.
        /// </summary>
        public global::System.Threading.Tasks.Task<UpdatePrivacyConsentHttpResponse> UpdatePrivacyConsentHttpAsync(QlmSoapHeader QlmSoapHeader) {
            UpdatePrivacyConsentHttpRequest inValue = new UpdatePrivacyConsentHttpRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            return ((QlmServiceSoap)(this)).UpdatePrivacyConsentHttpAsync(inValue);
        }

        /// <summary>
        /// Forwards the UpgradeLicenseEx request as given.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<UpgradeLicenseExResponse> QlmServiceSoap.UpgradeLicenseExAsync(UpgradeLicenseExRequest a) {
            return base.Channel.UpgradeLicenseExAsync(a);
        }

        /// <summary>
        /// Takes ten arguments, including features as an int array and the expiry as dtExpiry plus
        /// expiryDuration. The expiry date here is named dtExpiry rather than expiryDate, so code
        /// that maps fields by name must treat it separately.
        /// </summary>
        public global::System.Threading.Tasks.Task<UpgradeLicenseExResponse> UpgradeLicenseExAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey, int productID, int majorVersion, int minorVersion, string qlmVersion, int[] features, System.DateTime dtExpiry, int expiryDuration, string comment) {
            UpgradeLicenseExRequest inValue = new UpgradeLicenseExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.qlmVersion = qlmVersion;
            inValue.features = features;
            inValue.dtExpiry = dtExpiry;
            inValue.expiryDuration = expiryDuration;
            // The free-text comment string is sent as is, with no length or null check in this
            // method.
            inValue.comment = comment;
            return ((QlmServiceSoap)(this)).UpgradeLicenseExAsync(inValue);
        }

        /// <summary>
        /// Forwards the ActivateKeyEx request to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ActivateKeyExResponse> QlmServiceSoap.ActivateKeyExAsync(ActivateKeyExRequest a) {
            return base.Channel.ActivateKeyExAsync(a);
        }

        /// <summary>
        /// Activates by key, pcid and computerName, with no user email. It is the base of the
        /// ActivateKeyForUser series, which keeps these argument positions and inserts email after
        /// the key.
        /// </summary>
        public global::System.Threading.Tasks.Task<ActivateKeyExResponse> ActivateKeyExAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey, string pcid, string computerName, int productID, int majorVersion, int minorVersion, string qlmVersion, string userData1, string affiliateID) {
            ActivateKeyExRequest inValue = new ActivateKeyExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.pcid = pcid;
            inValue.computerName = computerName;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.qlmVersion = qlmVersion;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            return ((QlmServiceSoap)(this)).ActivateKeyExAsync(inValue);
        }

        /// <summary>
        /// Forwards the ActivateKeyForUser request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ActivateKeyForUserResponse> QlmServiceSoap.ActivateKeyForUserAsync(ActivateKeyForUserRequest a) {
            return base.Channel.ActivateKeyForUserAsync(a);
        }

        /// <summary>
        /// Adds email between eActivationKey and pcid compared with ActivateKeyExAsync. Because
        /// both neighbours are strings, a call ported from ActivateKeyExAsync without inserting
        /// email still compiles but shifts every later string by one.
        /// </summary>
        public global::System.Threading.Tasks.Task<ActivateKeyForUserResponse> ActivateKeyForUserAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey, string email, string pcid, string computerName, int productID, int majorVersion, int minorVersion, string qlmVersion, string userData1, string affiliateID) {
            ActivateKeyForUserRequest inValue = new ActivateKeyForUserRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.email = email;
            inValue.pcid = pcid;
            inValue.computerName = computerName;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.qlmVersion = qlmVersion;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            return ((QlmServiceSoap)(this)).ActivateKeyForUserAsync(inValue);
        }

        /// <summary>
        /// Forwards the ActivateKeyForUserEx request.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ActivateKeyForUserExResponse> QlmServiceSoap.ActivateKeyForUserExAsync(ActivateKeyForUserExRequest a) {
            return base.Channel.ActivateKeyForUserExAsync(a);
        }

        /// <summary>
        /// Is the same as ActivateKeyForUserAsync plus a trailing int computerType, which is sent
        /// with no range check.
        /// </summary>
        public global::System.Threading.Tasks.Task<ActivateKeyForUserExResponse> ActivateKeyForUserExAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey, string email, string pcid, string computerName, int productID, int majorVersion, int minorVersion, string qlmVersion, string userData1, string affiliateID, int computerType) {
            ActivateKeyForUserExRequest inValue = new ActivateKeyForUserExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.email = email;
            inValue.pcid = pcid;
            inValue.computerName = computerName;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.qlmVersion = qlmVersion;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            inValue.computerType = computerType;
            return ((QlmServiceSoap)(this)).ActivateKeyForUserExAsync(inValue);
        }

        /// <summary>
        /// Hands the ActivateKeyForUserEx2 request to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ActivateKeyForUserEx2Response> QlmServiceSoap.ActivateKeyForUserEx2Async(ActivateKeyForUserEx2Request a) {
            return base.Channel.ActivateKeyForUserEx2Async(a);
        }

        /// <summary>
        /// Extends the Ex form with privacyConsent at the end; every earlier position is unchanged.
        /// </summary>
        public global::System.Threading.Tasks.Task<ActivateKeyForUserEx2Response> ActivateKeyForUserEx2Async(QlmSoapHeader QlmSoapHeader, string eActivationKey, string email, string pcid, string computerName, int productID, int majorVersion, int minorVersion, string qlmVersion, string userData1, string affiliateID, int computerType, bool privacyConsent) {
            ActivateKeyForUserEx2Request inValue = new ActivateKeyForUserEx2Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.email = email;
            inValue.pcid = pcid;
            inValue.computerName = computerName;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.qlmVersion = qlmVersion;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            inValue.computerType = computerType;
            inValue.privacyConsent = privacyConsent;
            return ((QlmServiceSoap)(this)).ActivateKeyForUserEx2Async(inValue);
        }

        /// <summary>
        /// Forwards the ActivateKeyForUserEx3 request as is.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ActivateKeyForUserEx3Response> QlmServiceSoap.ActivateKeyForUserEx3Async(ActivateKeyForUserEx3Request a) {
            return base.Channel.ActivateKeyForUserEx3Async(a);
        }

        /// <summary>
        /// Adds clientVersion as a trailing string after privacyConsent. It has fourteen arguments
        /// in all.
        /// </summary>
        public global::System.Threading.Tasks.Task<ActivateKeyForUserEx3Response> ActivateKeyForUserEx3Async(QlmSoapHeader QlmSoapHeader, string eActivationKey, string email, string pcid, string computerName, int productID, int majorVersion, int minorVersion, string qlmVersion, string userData1, string affiliateID, int computerType, bool privacyConsent, string clientVersion) {
            ActivateKeyForUserEx3Request inValue = new ActivateKeyForUserEx3Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.email = email;
            inValue.pcid = pcid;
            inValue.computerName = computerName;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.qlmVersion = qlmVersion;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            inValue.computerType = computerType;
            inValue.privacyConsent = privacyConsent;
            inValue.clientVersion = clientVersion;
            return ((QlmServiceSoap)(this)).ActivateKeyForUserEx3Async(inValue);
        }

        /// <summary>
        /// Forwards the ActivateKeyForUserEx4 request to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ActivateKeyForUserEx4Response> QlmServiceSoap.ActivateKeyForUserEx4Async(ActivateKeyForUserEx4Request a) {
            return base.Channel.ActivateKeyForUserEx4Async(a);
        }

        /// <summary>
        /// Adds incrementActivationCount after clientVersion. Because it is a bool, the service
        /// always receives an explicit true or false.
        /// </summary>
        public global::System.Threading.Tasks.Task<ActivateKeyForUserEx4Response> ActivateKeyForUserEx4Async(QlmSoapHeader QlmSoapHeader, string eActivationKey, string email, string pcid, string computerName, int productID, int majorVersion, int minorVersion, string qlmVersion, string userData1, string affiliateID, int computerType, bool privacyConsent, string clientVersion, bool incrementActivationCount) {
            ActivateKeyForUserEx4Request inValue = new ActivateKeyForUserEx4Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.email = email;
            inValue.pcid = pcid;
            inValue.computerName = computerName;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.qlmVersion = qlmVersion;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            inValue.computerType = computerType;
            inValue.privacyConsent = privacyConsent;
            inValue.clientVersion = clientVersion;
            inValue.incrementActivationCount = incrementActivationCount;
            return ((QlmServiceSoap)(this)).ActivateKeyForUserEx4Async(inValue);
        }

        /// <summary>
        /// Passes the ActivateKeyForUserEx5 request through without change.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ActivateKeyForUserEx5Response> QlmServiceSoap.ActivateKeyForUserEx5Async(ActivateKeyForUserEx5Request a) {
            return base.Channel.ActivateKeyForUserEx5Async(a);
        }

        /// <summary>
        /// This is the longest activation form, with sixteen arguments. It adds
        /// enforceProductProperties, which is a string rather than a flag, and that string is sent
        /// exactly as passed.
        /// </summary>
        public global::System.Threading.Tasks.Task<ActivateKeyForUserEx5Response> ActivateKeyForUserEx5Async(QlmSoapHeader QlmSoapHeader, string eActivationKey, string email, string pcid, string computerName, int productID, int majorVersion, int minorVersion, string qlmVersion, string userData1, string affiliateID, int computerType, bool privacyConsent, string clientVersion, bool incrementActivationCount, string enforceProductProperties) {
            ActivateKeyForUserEx5Request inValue = new ActivateKeyForUserEx5Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.email = email;
            inValue.pcid = pcid;
            inValue.computerName = computerName;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.qlmVersion = qlmVersion;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            inValue.computerType = computerType;
            inValue.privacyConsent = privacyConsent;
            inValue.clientVersion = clientVersion;
            inValue.incrementActivationCount = incrementActivationCount;
            inValue.enforceProductProperties = enforceProductProperties;
            return ((QlmServiceSoap)(this)).ActivateKeyForUserEx5Async(inValue);
        }

        /// <summary>
        /// Forwards the ActivateLicenseKeyFromArgs request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ActivateLicenseKeyFromArgsResponse> QlmServiceSoap.ActivateLicenseKeyFromArgsAsync(ActivateLicenseKeyFromArgsRequest a) {
            return base.Channel.ActivateLicenseKeyFromArgsAsync(a);
        }

        /// <summary>
        /// Sends the key together with a single QlmArguments object instead of the long positional
        /// lists the other activation calls use.
        /// </summary>
        public global::System.Threading.Tasks.Task<ActivateLicenseKeyFromArgsResponse> ActivateLicenseKeyFromArgsAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey, QlmArguments qlmArguments) {
            ActivateLicenseKeyFromArgsRequest inValue = new ActivateLicenseKeyFromArgsRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.qlmArguments = qlmArguments;
            return ((QlmServiceSoap)(this)).ActivateLicenseKeyFromArgsAsync(inValue);
        }

        /// <summary>
        /// Forwards the ReactivateLicense request to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReactivateLicenseResponse> QlmServiceSoap.ReactivateLicenseAsync(ReactivateLicenseRequest a) {
            return base.Channel.ReactivateLicenseAsync(a);
        }

        /// <summary>
        /// Takes six arguments: the header, key, pcid, productID and both version numbers. It has
        /// no email, computer name or client version.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReactivateLicenseResponse> ReactivateLicenseAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey, string pcid, int productID, int majorVersion, int minorVersion) {
            ReactivateLicenseRequest inValue = new ReactivateLicenseRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.pcid = pcid;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            return ((QlmServiceSoap)(this)).ReactivateLicenseAsync(inValue);
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReactivateLicenseExResponse> QlmServiceSoap.ReactivateLicenseExAsync(ReactivateLicenseExRequest a) {
            return base.Channel.ReactivateLicenseExAsync(a);
        }

        /// <summary>
        /// Is the same as ReactivateLicenseAsync plus a trailing clientVersion string.
        /// </summary>
        public global::System.Threading.Tasks.Task<ReactivateLicenseExResponse> ReactivateLicenseExAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey, string pcid, int productID, int majorVersion, int minorVersion, string clientVersion) {
            ReactivateLicenseExRequest inValue = new ReactivateLicenseExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.pcid = pcid;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.clientVersion = clientVersion;
            return ((QlmServiceSoap)(this)).ReactivateLicenseExAsync(inValue);
        }

        /// <summary>
        /// Callers reach this member through a QlmServiceSoap-typed reference and supply a
        /// ready-built ReactivateLicenseEx2Request, which is forwarded to the channel without
        /// change.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        global::System.Threading.Tasks.Task<ReactivateLicenseEx2Response> QlmServiceSoap.ReactivateLicenseEx2Async(ReactivateLicenseEx2Request a) {
            return base.Channel.ReactivateLicenseEx2Async(a);
        }
    }
}
