/*
 * Exposes each service operation as a method that takes plain arguments, and sets up a binding and
 * address for each endpoint configuration. Each public method copies its arguments, field for
 * field, into a new request object. It then passes that object to the matching QlmServiceSoap
 * member. The explicit implementations shown here hand the request unchanged to the channel that
 * ClientBase owns, so the returned task completes, faults or is cancelled with that channel call.
 * GetBindingForEndpoint and GetEndpointAddress both test only the two EndpointConfiguration
 * members and throw for anything else. OpenAsync lets a caller open the channel as an awaitable
 * task.
 */
namespace QlmAspService {
    using System;
    
    
    public partial class QlmServiceSoapClient : System.ServiceModel.ClientBase<QlmServiceSoap>, QlmServiceSoap {
        
        /// <summary>
        /// Chooses between a SOAP 1.1 endpoint (QlmServiceSoap, value 0) and a SOAP 1.2 endpoint
        /// (QlmServiceSoap12, value 1). Both private helpers below test exactly these two members,
        /// so any member added here needs a branch in each, or it hits their
        /// InvalidOperationException.
        /// </summary>
        public enum EndpointConfiguration {

            /// <summary>
            /// Value 0 is the enum's default and maps to a BasicHttpBinding, which speaks SOAP 1.1.
            /// </summary>
            QlmServiceSoap,

            /// <summary>
            /// Maps to a CustomBinding whose text encoder writes SOAP 1.2 envelopes without
            /// WS-Addressing headers.
            /// </summary>
            QlmServiceSoap12,
        }
        
        /// <summary>
        /// Builds a ReactivateLicenseEx2Request from the nine arguments without checking any of
        /// them, so null strings or zero numbers go to the service as given. The cast to
        /// QlmServiceSoap picks the interface's request-object member rather than this overload.
        /// </summary>
        public System.Threading.Tasks.Task<ReactivateLicenseEx2Response> ReactivateLicenseEx2Async(QlmSoapHeader QlmSoapHeader, string eActivationKey, string pcid, string computerName, int productID, int majorVersion, int minorVersion, string clientVersion, string qlmVersion) {
            // A new request object on every call, so two calls on the same client never write into
            // the same request.
            ReactivateLicenseEx2Request inValue = new ReactivateLicenseEx2Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.pcid = pcid;
            inValue.computerName = computerName;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.clientVersion = clientVersion;
            inValue.qlmVersion = qlmVersion;
            return ((QlmServiceSoap)(this)).ReactivateLicenseEx2Async(inValue);
        }
        
        /// <summary>
        /// An explicit interface implementation, so it is reached only through a QlmServiceSoap
        /// reference. The attribute can hide it from code completion. It adds nothing to the
        /// request and returns the channel's task as is.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ActivateKeyByFieldResponse> QlmServiceSoap.ActivateKeyByFieldAsync(ActivateKeyByFieldRequest request) {
            // base.Channel is the proxy that ClientBase creates for QlmServiceSoap. Communication
            // errors and SOAP faults appear as exceptions when the returned task is awaited.
            return base.Channel.ActivateKeyByFieldAsync(request);
        }
        
        /// <summary>
        /// Follows the same copy-then-forward pattern with thirteen arguments. Several neighbouring
        /// parameters share a type, so swapping email and pcid, or majorVersion and minorVersion,
        /// still compiles and silently sends the values in the wrong fields.
        /// </summary>
        public System.Threading.Tasks.Task<ActivateKeyByFieldResponse> ActivateKeyByFieldAsync(QlmSoapHeader QlmSoapHeader, string eFieldName, string fieldValue, string email, string pcid, string computerName, int productID, int majorVersion, int minorVersion, string qlmVersion, string userData1, string affiliateID, int computerType) {
            ActivateKeyByFieldRequest inValue = new ActivateKeyByFieldRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eFieldName = eFieldName;
            inValue.fieldValue = fieldValue;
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
            // The cast is needed because the request-object member is an explicit implementation,
            // which cannot be called by name on this class.
            return ((QlmServiceSoap)(this)).ActivateKeyByFieldAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ActivateKeyByEmailResponse> QlmServiceSoap.ActivateKeyByEmailAsync(ActivateKeyByEmailRequest request) {
            return base.Channel.ActivateKeyByEmailAsync(request);
        }
        
        /// <summary>
        /// Copies only six values: the header, eEmail, pcid, productID and the two version numbers.
        /// Nothing is validated before the network call.
        /// </summary>
        public System.Threading.Tasks.Task<ActivateKeyByEmailResponse> ActivateKeyByEmailAsync(QlmSoapHeader QlmSoapHeader, string eEmail, string pcid, int productID, int majorVersion, int minorVersion) {
            ActivateKeyByEmailRequest inValue = new ActivateKeyByEmailRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eEmail = eEmail;
            inValue.pcid = pcid;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            return ((QlmServiceSoap)(this)).ActivateKeyByEmailAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RequestAuthorizationCodeForActivationResponse> QlmServiceSoap.RequestAuthorizationCodeForActivationAsync(RequestAuthorizationCodeForActivationRequest request) {
            return base.Channel.RequestAuthorizationCodeForActivationAsync(request);
        }
        
        /// <summary>
        /// Sends both eEmail and mobile. Neither is checked here, so either may be null or empty.
        /// </summary>
        public System.Threading.Tasks.Task<RequestAuthorizationCodeForActivationResponse> RequestAuthorizationCodeForActivationAsync(QlmSoapHeader QlmSoapHeader, string eEmail, string mobile, string pcid, int productID, int majorVersion, int minorVersion) {
            RequestAuthorizationCodeForActivationRequest inValue = new RequestAuthorizationCodeForActivationRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eEmail = eEmail;
            inValue.mobile = mobile;
            inValue.pcid = pcid;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            return ((QlmServiceSoap)(this)).RequestAuthorizationCodeForActivationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RequestAuthorizationCodeForActivationExResponse> QlmServiceSoap.RequestAuthorizationCodeForActivationExAsync(RequestAuthorizationCodeForActivationExRequest request) {
            return base.Channel.RequestAuthorizationCodeForActivationExAsync(request);
        }
        
        /// <summary>
        /// Extends the previous request with authProvider and accessToken. authProvider is a plain
        /// int, so any number, including negatives, is passed through unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<RequestAuthorizationCodeForActivationExResponse> RequestAuthorizationCodeForActivationExAsync(QlmSoapHeader QlmSoapHeader, string eEmail, string mobile, string pcid, int productID, int majorVersion, int minorVersion, int authProvider, string accessToken) {
            RequestAuthorizationCodeForActivationExRequest inValue = new RequestAuthorizationCodeForActivationExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eEmail = eEmail;
            inValue.mobile = mobile;
            inValue.pcid = pcid;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.authProvider = authProvider;
            inValue.accessToken = accessToken;
            return ((QlmServiceSoap)(this)).RequestAuthorizationCodeForActivationExAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ActivateKeyByAuthorizationCodeResponse> QlmServiceSoap.ActivateKeyByAuthorizationCodeAsync(ActivateKeyByAuthorizationCodeRequest request) {
            return base.Channel.ActivateKeyByAuthorizationCodeAsync(request);
        }
        
        /// <summary>
        /// eAuthCode takes the place of eFieldName, fieldValue and email. The other fields match
        /// ActivateKeyByFieldAsync one for one, from pcid through computerType.
        /// </summary>
        public System.Threading.Tasks.Task<ActivateKeyByAuthorizationCodeResponse> ActivateKeyByAuthorizationCodeAsync(QlmSoapHeader QlmSoapHeader, string eAuthCode, string pcid, string computerName, int productID, int majorVersion, int minorVersion, string qlmVersion, string userData1, string affiliateID, int computerType) {
            ActivateKeyByAuthorizationCodeRequest inValue = new ActivateKeyByAuthorizationCodeRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eAuthCode = eAuthCode;
            inValue.pcid = pcid;
            inValue.computerName = computerName;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.qlmVersion = qlmVersion;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            inValue.computerType = computerType;
            return ((QlmServiceSoap)(this)).ActivateKeyByAuthorizationCodeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ActivateKeyByAuthorizationCodeExResponse> QlmServiceSoap.ActivateKeyByAuthorizationCodeExAsync(ActivateKeyByAuthorizationCodeExRequest request) {
            return base.Channel.ActivateKeyByAuthorizationCodeExAsync(request);
        }
        
        /// <summary>
        /// The Ex form adds email and appVersion after computerType. Both are strings next to other
        /// strings, so positional calls should be checked against this order.
        /// </summary>
        public System.Threading.Tasks.Task<ActivateKeyByAuthorizationCodeExResponse> ActivateKeyByAuthorizationCodeExAsync(QlmSoapHeader QlmSoapHeader, string eAuthCode, string pcid, string computerName, int productID, int majorVersion, int minorVersion, string qlmVersion, string userData1, string affiliateID, int computerType, string email, string appVersion) {
            ActivateKeyByAuthorizationCodeExRequest inValue = new ActivateKeyByAuthorizationCodeExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eAuthCode = eAuthCode;
            inValue.pcid = pcid;
            inValue.computerName = computerName;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.qlmVersion = qlmVersion;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            inValue.computerType = computerType;
            inValue.email = email;
            inValue.appVersion = appVersion;
            return ((QlmServiceSoap)(this)).ActivateKeyByAuthorizationCodeExAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ActivateKeyByAuthorizationCodeEx2Response> QlmServiceSoap.ActivateKeyByAuthorizationCodeEx2Async(ActivateKeyByAuthorizationCodeEx2Request request) {
            return base.Channel.ActivateKeyByAuthorizationCodeEx2Async(request);
        }
        
        /// <summary>
        /// Ex2 adds incrementActivationCount to the Ex request and copies it exactly as given.
        /// </summary>
        public System.Threading.Tasks.Task<ActivateKeyByAuthorizationCodeEx2Response> ActivateKeyByAuthorizationCodeEx2Async(QlmSoapHeader QlmSoapHeader, string eAuthCode, string pcid, string computerName, int productID, int majorVersion, int minorVersion, string qlmVersion, string userData1, string affiliateID, int computerType, string email, string appVersion, bool incrementActivationCount) {
            ActivateKeyByAuthorizationCodeEx2Request inValue = new ActivateKeyByAuthorizationCodeEx2Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eAuthCode = eAuthCode;
            inValue.pcid = pcid;
            inValue.computerName = computerName;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.qlmVersion = qlmVersion;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            inValue.computerType = computerType;
            inValue.email = email;
            inValue.appVersion = appVersion;
            inValue.incrementActivationCount = incrementActivationCount;
            return ((QlmServiceSoap)(this)).ActivateKeyByAuthorizationCodeEx2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ActivateKeyByBasicAuthenticationResponse> QlmServiceSoap.ActivateKeyByBasicAuthenticationAsync(ActivateKeyByBasicAuthenticationRequest request) {
            return base.Channel.ActivateKeyByBasicAuthenticationAsync(request);
        }
        
        /// <summary>
        /// Uses username and ePwd in place of eAuthCode and has no email parameter. Otherwise it
        /// matches the Ex2 authorization-code request field for field, including
        /// incrementActivationCount.
        /// </summary>
        public System.Threading.Tasks.Task<ActivateKeyByBasicAuthenticationResponse> ActivateKeyByBasicAuthenticationAsync(QlmSoapHeader QlmSoapHeader, string username, string ePwd, string pcid, string computerName, int productID, int majorVersion, int minorVersion, string qlmVersion, string userData1, string affiliateID, int computerType, string appVersion, bool incrementActivationCount) {
            ActivateKeyByBasicAuthenticationRequest inValue = new ActivateKeyByBasicAuthenticationRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.username = username;
            inValue.ePwd = ePwd;
            inValue.pcid = pcid;
            inValue.computerName = computerName;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.qlmVersion = qlmVersion;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            inValue.computerType = computerType;
            inValue.appVersion = appVersion;
            inValue.incrementActivationCount = incrementActivationCount;
            return ((QlmServiceSoap)(this)).ActivateKeyByBasicAuthenticationAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AuthenticateUserResponse> QlmServiceSoap.AuthenticateUserAsync(AuthenticateUserRequest request) {
            return base.Channel.AuthenticateUserAsync(request);
        }
        
        /// <summary>
        /// Sends only the header and the two credential strings, with no pcid, computer or product
        /// fields.
        /// </summary>
        public System.Threading.Tasks.Task<AuthenticateUserResponse> AuthenticateUserAsync(QlmSoapHeader QlmSoapHeader, string username, string ePwd) {
            AuthenticateUserRequest inValue = new AuthenticateUserRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.username = username;
            inValue.ePwd = ePwd;
            return ((QlmServiceSoap)(this)).AuthenticateUserAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<IsLicenseKeyValidResponse> QlmServiceSoap.IsLicenseKeyValidAsync(IsLicenseKeyValidRequest request) {
            return base.Channel.IsLicenseKeyValidAsync(request);
        }
        
        /// <summary>
        /// IsLicenseKeyValidAsync, GetRemainingActivationsAsync and GetOrderStatusAsync each send
        /// just the header and eActivationKey, so they differ only in the operation invoked.
        /// </summary>
        public System.Threading.Tasks.Task<IsLicenseKeyValidResponse> IsLicenseKeyValidAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey) {
            IsLicenseKeyValidRequest inValue = new IsLicenseKeyValidRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            return ((QlmServiceSoap)(this)).IsLicenseKeyValidAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<IsLicenseKeyActivatedResponse> QlmServiceSoap.IsLicenseKeyActivatedAsync(IsLicenseKeyActivatedRequest request) {
            return base.Channel.IsLicenseKeyActivatedAsync(request);
        }
        
        /// <summary>
        /// Takes two adjacent string parameters. Passing computerID first still compiles and sends
        /// each value in the other's field.
        /// </summary>
        public System.Threading.Tasks.Task<IsLicenseKeyActivatedResponse> IsLicenseKeyActivatedAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey, string computerID) {
            IsLicenseKeyActivatedRequest inValue = new IsLicenseKeyActivatedRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.computerID = computerID;
            return ((QlmServiceSoap)(this)).IsLicenseKeyActivatedAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetRemainingActivationsResponse> QlmServiceSoap.GetRemainingActivationsAsync(GetRemainingActivationsRequest request) {
            return base.Channel.GetRemainingActivationsAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetRemainingActivationsResponse> GetRemainingActivationsAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey) {
            GetRemainingActivationsRequest inValue = new GetRemainingActivationsRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            return ((QlmServiceSoap)(this)).GetRemainingActivationsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetOrderStatusResponse> QlmServiceSoap.GetOrderStatusAsync(GetOrderStatusRequest request) {
            return base.Channel.GetOrderStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetOrderStatusResponse> GetOrderStatusAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey) {
            GetOrderStatusRequest inValue = new GetOrderStatusRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            return ((QlmServiceSoap)(this)).GetOrderStatusAsync(inValue);
        }
        
        /// <summary>
        /// Wraps the begin/end open pair of ICommunicationObject in a Task using
        /// TaskFactory.FromAsync. BeginOpen starts at once with no callback or state, EndOpen runs
        /// when it finishes, and any open failure becomes the task's exception. It is virtual, so a
        /// subclass can change how opening is awaited.
        /// </summary>
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        /// <summary>
        /// Returns a new binding object on every call. An undefined value such as
        /// (EndpointConfiguration)2 fails both tests and reaches the throw at the end.
        /// </summary>
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.QlmServiceSoap)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                // MaxBufferSize is an int, so int.MaxValue is the largest value it can take. This
                // lets a buffered response take up to about 2 GB of memory.
                result.MaxBufferSize = int.MaxValue;
                // Max raises every reader quota, including depth, string and array length, bytes
                // per read and name table size, to its largest value. Large or deeply nested
                // responses are then not rejected while the XML is read.
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                // int.MaxValue, which keeps it in step with
                // MaxBufferSize above.
                result.MaxReceivedMessageSize = int.MaxValue;
                // With cookies allowed, the binding keeps cookies the server sets and sends them
                // back on later calls through the same channel.
                result.AllowCookies = true;
                return result;
            }
            if ((endpointConfiguration == EndpointConfiguration.QlmServiceSoap12)) {
                // In a CustomBinding the order of elements matters: the encoding element is added
                // first and the transport last, because WCF needs the transport element at the
                // bottom of the stack.
                System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
                System.ServiceModel.Channels.TextMessageEncodingBindingElement textBindingElement = new System.ServiceModel.Channels.TextMessageEncodingBindingElement();
                // Soap12 with AddressingVersion.None means messages carry no WS-Addressing
                // headers, just as BasicHttpBinding sends none for SOAP 1.1.
                textBindingElement.MessageVersion = System.ServiceModel.Channels.MessageVersion.CreateVersion(System.ServiceModel.EnvelopeVersion.Soap12, System.ServiceModel.Channels.AddressingVersion.None);
                result.Elements.Add(textBindingElement);
                System.ServiceModel.Channels.HttpTransportBindingElement httpBindingElement = new System.ServiceModel.Channels.HttpTransportBindingElement();
                // The cookie setting and size limits match the SOAP 1.1 branch, so both
                // configurations accept messages of the same size.
                httpBindingElement.AllowCookies = true;
                httpBindingElement.MaxBufferSize = int.MaxValue;
                // MaxReceivedMessageSize is a long, but it is held at int.MaxValue so that it
                // equals MaxBufferSize, which buffered transfer requires.
                httpBindingElement.MaxReceivedMessageSize = int.MaxValue;
                result.Elements.Add(httpBindingElement);
                return result;
            }
            // Only reached for values outside the two enum members. The {0} placeholder formats
            // the enum, showing its name, or its number for an undefined value, for example 2.
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        /// <summary>
        /// Both configurations resolve to the same service address and differ only in the binding
        /// chosen above. Moving the service therefore means changing both strings together.
        /// </summary>
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.QlmServiceSoap)) {
                return new System.ServiceModel.EndpointAddress("http://localhost/QlmLicenseServer/qlmservice.asmx");
            }
            if ((endpointConfiguration == EndpointConfiguration.QlmServiceSoap12)) {
                return new System.ServiceModel.EndpointAddress("http://localhost/QlmLicenseServer/qlmservice.asmx");
            }
            // Same fallback as in GetBindingForEndpoint, so an unknown configuration fails in
            // whichever helper runs first.
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
    }
}
