/*
 * Builds request message objects from flat argument lists and sends them to a SOAP service through
 * the channel that ClientBase manages. The operations cover key release, maintenance renewal,
 * mail-list subscription, install analytics, remote event logging, and key or order creation. Most
 * operations come as a pair: a public overload copies the QlmSoapHeader and each argument into a
 * new request object, then casts this to QlmServiceSoap to reach an explicit interface
 * implementation, which passes the request unchanged to base.Channel. A few operations take the
 * request object directly, and TestUrlAsync takes no arguments at all. No method here awaits,
 * validates or transforms anything, and each returns the channel's task, so the reply, a fault or
 * a transport error reaches the caller only when it awaits. The only shared state is the channel
 * inherited from ClientBase, so every call on one client instance goes through that same channel.
 */
namespace QlmAspService {
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.Threading.Tasks;
    using System;
    
    
    public partial class QlmServiceSoapClient : System.ServiceModel.ClientBase<QlmServiceSoap>, QlmServiceSoap {
        /// <summary>
        /// Fills a ReleaseKeyExRequest from the header and four strings and dispatches it through
        /// the interface. Nothing is checked first, so a null header or null strings travel to the
        /// service as they are, and any rejection comes back through the returned task.
        /// </summary>
        public System.Threading.Tasks.Task<ReleaseKeyExResponse> ReleaseKeyExAsync(QlmSoapHeader QlmSoapHeader, string fieldName, string eFieldValue, string computerID, string computerKey) {
            // A fresh request object is built per call, so two concurrent calls on this client
            // never share or overwrite each other's fields.
            ReleaseKeyExRequest inValue = new ReleaseKeyExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.fieldName = fieldName;
            inValue.eFieldValue = eFieldValue;
            inValue.computerID = computerID;
            inValue.computerKey = computerKey;
            // Explicit interface implementations are not members of the class's own surface, so
            // the call has to go through a QlmServiceSoap reference to reach the request-taking
            // operation; this cast is that reference.
            return ((QlmServiceSoap)(this)).ReleaseKeyExAsync(inValue);
        }
        
        /// <summary>
        /// EditorBrowsable Advanced hides this member from editor completion lists under default
        /// settings. Because it is an explicit implementation, it is reachable only through a
        /// QlmServiceSoap reference, which is how the public overload below gets to it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReleaseKeyEx2Response> QlmServiceSoap.ReleaseKeyEx2Async(ReleaseKeyEx2Request request) {
            // base.Channel is the QlmServiceSoap proxy that ClientBase creates for this client's
            // endpoint. The request goes through untouched and the task is returned without
            // awaiting, so serialization, sending and any FaultException or communication error
            // surface wherever the caller awaits.
            return base.Channel.ReleaseKeyEx2Async(request);
        }
        
        /// <summary>
        /// Has the same fields as ReleaseKeyExAsync plus logRelease, which is only copied onto the
        /// request. Ex2 uses its own request and response types, so moving a caller from one
        /// variant to the other changes both the type it gets back and the service operation it
        /// reaches.
        /// </summary>
        public System.Threading.Tasks.Task<ReleaseKeyEx2Response> ReleaseKeyEx2Async(QlmSoapHeader QlmSoapHeader, string fieldName, string eFieldValue, string computerID, string computerKey, bool logRelease) {
            ReleaseKeyEx2Request inValue = new ReleaseKeyEx2Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.fieldName = fieldName;
            inValue.eFieldValue = eFieldValue;
            inValue.computerID = computerID;
            inValue.computerKey = computerKey;
            inValue.logRelease = logRelease;
            // Lands in the explicit implementation just above, which hands the filled request to
            // the channel.
            return ((QlmServiceSoap)(this)).ReleaseKeyEx2Async(inValue);
        }
        
        /// <summary>
        /// Forwards exactly as the Ex2 member does. Only the request and response types differ, and
        /// they pick which channel operation runs.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReleaseKeyEx3Response> QlmServiceSoap.ReleaseKeyEx3Async(ReleaseKeyEx3Request request) {
            return base.Channel.ReleaseKeyEx3Async(request);
        }
        
        /// <summary>
        /// Adds useActivationCount to the Ex2 field set. The two booleans are independent and every
        /// combination is passed through; for example, logRelease=true with
        /// useActivationCount=false sets exactly those two values on the request.
        /// </summary>
        public System.Threading.Tasks.Task<ReleaseKeyEx3Response> ReleaseKeyEx3Async(QlmSoapHeader QlmSoapHeader, string fieldName, string eFieldValue, string computerID, string computerKey, bool logRelease, bool useActivationCount) {
            ReleaseKeyEx3Request inValue = new ReleaseKeyEx3Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.fieldName = fieldName;
            inValue.eFieldValue = eFieldValue;
            inValue.computerID = computerID;
            inValue.computerKey = computerKey;
            inValue.logRelease = logRelease;
            inValue.useActivationCount = useActivationCount;
            return ((QlmServiceSoap)(this)).ReleaseKeyEx3Async(inValue);
        }
        
        /// <summary>
        /// Explicit forwarder for the widest release variant: the request goes straight to the
        /// channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ReleaseKeyEx4Response> QlmServiceSoap.ReleaseKeyEx4Async(ReleaseKeyEx4Request request) {
            return base.Channel.ReleaseKeyEx4Async(request);
        }
        
        /// <summary>
        /// Adds adminMode to the Ex3 fields. A caller moving up from Ex3 keeps the same seven
        /// leading arguments in the same order and appends the extra flag.
        /// </summary>
        public System.Threading.Tasks.Task<ReleaseKeyEx4Response> ReleaseKeyEx4Async(QlmSoapHeader QlmSoapHeader, string fieldName, string eFieldValue, string computerID, string computerKey, bool logRelease, bool useActivationCount, bool adminMode) {
            ReleaseKeyEx4Request inValue = new ReleaseKeyEx4Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.fieldName = fieldName;
            inValue.eFieldValue = eFieldValue;
            inValue.computerID = computerID;
            inValue.computerKey = computerKey;
            inValue.logRelease = logRelease;
            inValue.useActivationCount = useActivationCount;
            inValue.adminMode = adminMode;
            return ((QlmServiceSoap)(this)).ReleaseKeyEx4Async(inValue);
        }
        
        /// <summary>
        /// Renewal forwarder: no field of the request is read or altered on the way to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RenewMaintenancePlanExResponse> QlmServiceSoap.RenewMaintenancePlanExAsync(RenewMaintenancePlanExRequest request) {
            return base.Channel.RenewMaintenancePlanExAsync(request);
        }
        
        /// <summary>
        /// renewalDate is a DateTime struct, so its Kind (Utc, Local or Unspecified) goes with it
        /// into the request. How the serializer writes that Kind decides which instant the service
        /// receives, so the Kind a caller passes matters as much as the date itself.
        /// </summary>
        public System.Threading.Tasks.Task<RenewMaintenancePlanExResponse> RenewMaintenancePlanExAsync(QlmSoapHeader QlmSoapHeader, string eActivationKey, System.DateTime renewalDate) {
            RenewMaintenancePlanExRequest inValue = new RenewMaintenancePlanExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eActivationKey = eActivationKey;
            inValue.renewalDate = renewalDate;
            return ((QlmServiceSoap)(this)).RenewMaintenancePlanExAsync(inValue);
        }
        
        /// <summary>
        /// Mail-list forwarder: it passes the request through and returns the channel's task
        /// unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SubscribeToMailListResponse> QlmServiceSoap.SubscribeToMailListAsync(SubscribeToMailListRequest request) {
            return base.Channel.SubscribeToMailListAsync(request);
        }
        
        /// <summary>
        /// includeInMailList is data, not a guard. A false value still builds and sends a request,
        /// because no branch here skips the call.
        /// </summary>
        public System.Threading.Tasks.Task<SubscribeToMailListResponse> SubscribeToMailListAsync(QlmSoapHeader QlmSoapHeader, string eCustomerEmail, bool includeInMailList) {
            SubscribeToMailListRequest inValue = new SubscribeToMailListRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eCustomerEmail = eCustomerEmail;
            inValue.includeInMailList = includeInMailList;
            return ((QlmServiceSoap)(this)).SubscribeToMailListAsync(inValue);
        }
        
        /// <summary>
        /// This and the next three Http analytics operations carry nothing but the header in their
        /// requests.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AnalyticsAddInstallHttpResponse> QlmServiceSoap.AnalyticsAddInstallHttpAsync(AnalyticsAddInstallHttpRequest request) {
            return base.Channel.AnalyticsAddInstallHttpAsync(request);
        }
        
        /// <summary>
        /// Only the header is set, so every other member of AnalyticsAddInstallHttpRequest keeps
        /// whatever its constructor leaves. Anything the service needs for this call has to travel
        /// in the header.
        /// </summary>
        public System.Threading.Tasks.Task<AnalyticsAddInstallHttpResponse> AnalyticsAddInstallHttpAsync(QlmSoapHeader QlmSoapHeader) {
            AnalyticsAddInstallHttpRequest inValue = new AnalyticsAddInstallHttpRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            return ((QlmServiceSoap)(this)).AnalyticsAddInstallHttpAsync(inValue);
        }
        
        /// <summary>
        /// Passes the header-only update request to the channel as it stands.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AnalyticsUpdateInstallHttpResponse> QlmServiceSoap.AnalyticsUpdateInstallHttpAsync(AnalyticsUpdateInstallHttpRequest request) {
            return base.Channel.AnalyticsUpdateInstallHttpAsync(request);
        }
        
        /// <summary>
        /// Same header-only shape as AnalyticsAddInstallHttpAsync. Only the request type differs,
        /// and that selects the update operation on the channel.
        /// </summary>
        public System.Threading.Tasks.Task<AnalyticsUpdateInstallHttpResponse> AnalyticsUpdateInstallHttpAsync(QlmSoapHeader QlmSoapHeader) {
            AnalyticsUpdateInstallHttpRequest inValue = new AnalyticsUpdateInstallHttpRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            return ((QlmServiceSoap)(this)).AnalyticsUpdateInstallHttpAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the last-accessed request unchanged; the returned task is the channel's own.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AnalyticsUpdateLastAccessedDateHttpResponse> QlmServiceSoap.AnalyticsUpdateLastAccessedDateHttpAsync(AnalyticsUpdateLastAccessedDateHttpRequest request) {
            return base.Channel.AnalyticsUpdateLastAccessedDateHttpAsync(request);
        }
        
        /// <summary>
        /// No install identifier is supplied here, unlike AnalyticsUpdateLastAccessedDateAsync
        /// further down. Which install is meant can only come from the header's contents.
        /// </summary>
        public System.Threading.Tasks.Task<AnalyticsUpdateLastAccessedDateHttpResponse> AnalyticsUpdateLastAccessedDateHttpAsync(QlmSoapHeader QlmSoapHeader) {
            AnalyticsUpdateLastAccessedDateHttpRequest inValue = new AnalyticsUpdateLastAccessedDateHttpRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            return ((QlmServiceSoap)(this)).AnalyticsUpdateLastAccessedDateHttpAsync(inValue);
        }
        
        /// <summary>
        /// Header-only removal request, passed straight to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AnalyticsRemoveInstallHttpResponse> QlmServiceSoap.AnalyticsRemoveInstallHttpAsync(AnalyticsRemoveInstallHttpRequest request) {
            return base.Channel.AnalyticsRemoveInstallHttpAsync(request);
        }
        
        /// <summary>
        /// Builds the header-only removal request. Compare AnalyticsRemoveInstallAsync below, which
        /// also takes eInstallID.
        /// </summary>
        public System.Threading.Tasks.Task<AnalyticsRemoveInstallHttpResponse> AnalyticsRemoveInstallHttpAsync(QlmSoapHeader QlmSoapHeader) {
            AnalyticsRemoveInstallHttpRequest inValue = new AnalyticsRemoveInstallHttpRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            return ((QlmServiceSoap)(this)).AnalyticsRemoveInstallHttpAsync(inValue);
        }
        
        /// <summary>
        /// Install registration forwarder: the request is sent as the caller's overload filled it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddInstallResponse> QlmServiceSoap.AddInstallAsync(AddInstallRequest request) {
            return base.Channel.AddInstallAsync(request);
        }
        
        /// <summary>
        /// Takes ten values after the header, in this order: version, OS, computer name,
        /// computerID, activationKey, computerKey, trial, product name, major, minor. Several
        /// adjacent parameters are strings, so swapping two of them (computerID and computerKey,
        /// say) still compiles and shows up only as wrong data at the service.
        /// </summary>
        public System.Threading.Tasks.Task<AddInstallResponse> AddInstallAsync(QlmSoapHeader QlmSoapHeader, string eSoftwareVersion, string osVersion, string computerName, string computerID, string activationKey, string computerKey, bool trial, string productName, int majorVersion, int minorVersion) {
            AddInstallRequest inValue = new AddInstallRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eSoftwareVersion = eSoftwareVersion;
            inValue.osVersion = osVersion;
            inValue.computerName = computerName;
            inValue.computerID = computerID;
            inValue.activationKey = activationKey;
            inValue.computerKey = computerKey;
            inValue.trial = trial;
            inValue.productName = productName;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            return ((QlmServiceSoap)(this)).AddInstallAsync(inValue);
        }
        
        /// <summary>
        /// Analytics variant of the install registration forwarder; no field is touched before
        /// sending.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AnalyticsAddInstallResponse> QlmServiceSoap.AnalyticsAddInstallAsync(AnalyticsAddInstallRequest request) {
            return base.Channel.AnalyticsAddInstallAsync(request);
        }
        
        /// <summary>
        /// Same parameter list and assignments as AddInstallAsync, but wrapped in
        /// AnalyticsAddInstallRequest, so identical inputs reach a different service operation.
        /// </summary>
        public System.Threading.Tasks.Task<AnalyticsAddInstallResponse> AnalyticsAddInstallAsync(QlmSoapHeader QlmSoapHeader, string eSoftwareVersion, string osVersion, string computerName, string computerID, string activationKey, string computerKey, bool trial, string productName, int majorVersion, int minorVersion) {
            AnalyticsAddInstallRequest inValue = new AnalyticsAddInstallRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eSoftwareVersion = eSoftwareVersion;
            inValue.osVersion = osVersion;
            inValue.computerName = computerName;
            inValue.computerID = computerID;
            inValue.activationKey = activationKey;
            inValue.computerKey = computerKey;
            inValue.trial = trial;
            inValue.productName = productName;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            return ((QlmServiceSoap)(this)).AnalyticsAddInstallAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the extended analytics add request to the channel unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AnalyticsAddInstallExResponse> QlmServiceSoap.AnalyticsAddInstallExAsync(AnalyticsAddInstallExRequest request) {
            return base.Channel.AnalyticsAddInstallExAsync(request);
        }
        
        /// <summary>
        /// Extends the AnalyticsAddInstallAsync field set with three free-form strings, customData1
        /// to customData3. They are copied as given, and null or empty values are not checked here.
        /// </summary>
        public System.Threading.Tasks.Task<AnalyticsAddInstallExResponse> AnalyticsAddInstallExAsync(QlmSoapHeader QlmSoapHeader, string eSoftwareVersion, string osVersion, string computerName, string computerID, string activationKey, string computerKey, bool trial, string productName, int majorVersion, int minorVersion, string customData1, string customData2, string customData3) {
            AnalyticsAddInstallExRequest inValue = new AnalyticsAddInstallExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eSoftwareVersion = eSoftwareVersion;
            inValue.osVersion = osVersion;
            inValue.computerName = computerName;
            inValue.computerID = computerID;
            inValue.activationKey = activationKey;
            inValue.computerKey = computerKey;
            inValue.trial = trial;
            inValue.productName = productName;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.customData1 = customData1;
            inValue.customData2 = customData2;
            inValue.customData3 = customData3;
            return ((QlmServiceSoap)(this)).AnalyticsAddInstallExAsync(inValue);
        }
        
        /// <summary>
        /// Update forwarder: the caller's filled request goes straight to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AnalyticsUpdateInstallResponse> QlmServiceSoap.AnalyticsUpdateInstallAsync(AnalyticsUpdateInstallRequest request) {
            return base.Channel.AnalyticsUpdateInstallAsync(request);
        }
        
        /// <summary>
        /// Names the existing record by eInstallID and then resends the full install description.
        /// The version parameter is softwareVersion here but eSoftwareVersion in the add calls, and
        /// both are copied verbatim into their requests.
        /// </summary>
        public System.Threading.Tasks.Task<AnalyticsUpdateInstallResponse> AnalyticsUpdateInstallAsync(QlmSoapHeader QlmSoapHeader, string eInstallID, string softwareVersion, string osVersion, string computerName, string computerID, string activationKey, string computerKey, bool trial, string productName, int majorVersion, int minorVersion) {
            AnalyticsUpdateInstallRequest inValue = new AnalyticsUpdateInstallRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eInstallID = eInstallID;
            inValue.softwareVersion = softwareVersion;
            inValue.osVersion = osVersion;
            inValue.computerName = computerName;
            inValue.computerID = computerID;
            inValue.activationKey = activationKey;
            inValue.computerKey = computerKey;
            inValue.trial = trial;
            inValue.productName = productName;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            return ((QlmServiceSoap)(this)).AnalyticsUpdateInstallAsync(inValue);
        }
        
        /// <summary>
        /// Hands the extended update request to the channel without inspecting it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AnalyticsUpdateInstallExResponse> QlmServiceSoap.AnalyticsUpdateInstallExAsync(AnalyticsUpdateInstallExRequest request) {
            return base.Channel.AnalyticsUpdateInstallExAsync(request);
        }
        
        /// <summary>
        /// Takes fourteen values after the header: eInstallID first, then the
        /// AnalyticsUpdateInstallAsync fields in the same order, then customData1 to customData3.
        /// With this many adjacent strings, argument order is the only thing tying each value to
        /// its field.
        /// </summary>
        public System.Threading.Tasks.Task<AnalyticsUpdateInstallExResponse> AnalyticsUpdateInstallExAsync(QlmSoapHeader QlmSoapHeader, string eInstallID, string softwareVersion, string osVersion, string computerName, string computerID, string activationKey, string computerKey, bool trial, string productName, int majorVersion, int minorVersion, string customData1, string customData2, string customData3) {
            AnalyticsUpdateInstallExRequest inValue = new AnalyticsUpdateInstallExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eInstallID = eInstallID;
            inValue.softwareVersion = softwareVersion;
            inValue.osVersion = osVersion;
            inValue.computerName = computerName;
            inValue.computerID = computerID;
            inValue.activationKey = activationKey;
            inValue.computerKey = computerKey;
            inValue.trial = trial;
            inValue.productName = productName;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.customData1 = customData1;
            inValue.customData2 = customData2;
            inValue.customData3 = customData3;
            return ((QlmServiceSoap)(this)).AnalyticsUpdateInstallExAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the removal request unchanged and returns the channel's task.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoveInstallResponse> QlmServiceSoap.RemoveInstallAsync(RemoveInstallRequest request) {
            return base.Channel.RemoveInstallAsync(request);
        }
        
        /// <summary>
        /// Sends just the header and eInstallID. An empty or unknown ID is not rejected here, so
        /// how it is handled depends on the service reply.
        /// </summary>
        public System.Threading.Tasks.Task<RemoveInstallResponse> RemoveInstallAsync(QlmSoapHeader QlmSoapHeader, string eInstallID) {
            RemoveInstallRequest inValue = new RemoveInstallRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eInstallID = eInstallID;
            return ((QlmServiceSoap)(this)).RemoveInstallAsync(inValue);
        }
        
        /// <summary>
        /// Last-accessed forwarder for the ID-carrying variant.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AnalyticsUpdateLastAccessedDateResponse> QlmServiceSoap.AnalyticsUpdateLastAccessedDateAsync(AnalyticsUpdateLastAccessedDateRequest request) {
            return base.Channel.AnalyticsUpdateLastAccessedDateAsync(request);
        }
        
        /// <summary>
        /// Unlike the Http form above, this one names the install through eInstallID alongside the
        /// header.
        /// </summary>
        public System.Threading.Tasks.Task<AnalyticsUpdateLastAccessedDateResponse> AnalyticsUpdateLastAccessedDateAsync(QlmSoapHeader QlmSoapHeader, string eInstallID) {
            AnalyticsUpdateLastAccessedDateRequest inValue = new AnalyticsUpdateLastAccessedDateRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eInstallID = eInstallID;
            return ((QlmServiceSoap)(this)).AnalyticsUpdateLastAccessedDateAsync(inValue);
        }
        
        /// <summary>
        /// Passes the ID-carrying removal request straight through.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AnalyticsRemoveInstallResponse> QlmServiceSoap.AnalyticsRemoveInstallAsync(AnalyticsRemoveInstallRequest request) {
            return base.Channel.AnalyticsRemoveInstallAsync(request);
        }
        
        /// <summary>
        /// Same inputs as RemoveInstallAsync but a different request type, so it reaches the
        /// analytics removal operation rather than the plain one.
        /// </summary>
        public System.Threading.Tasks.Task<AnalyticsRemoveInstallResponse> AnalyticsRemoveInstallAsync(QlmSoapHeader QlmSoapHeader, string eInstallID) {
            AnalyticsRemoveInstallRequest inValue = new AnalyticsRemoveInstallRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eInstallID = eInstallID;
            return ((QlmServiceSoap)(this)).AnalyticsRemoveInstallAsync(inValue);
        }
        
        /// <summary>
        /// Public and takes the request object itself, so the caller builds and fills
        /// AnalyticsGetAllInstallsRequest, header included. There is no flat-argument wrapper for
        /// it here.
        /// </summary>
        public System.Threading.Tasks.Task<AnalyticsGetAllInstallsResponse> AnalyticsGetAllInstallsAsync(AnalyticsGetAllInstallsRequest request) {
            return base.Channel.AnalyticsGetAllInstallsAsync(request);
        }
        
        /// <summary>
        /// Same direct form: the caller constructs the per-day installs request, and it is
        /// forwarded as is.
        /// </summary>
        public System.Threading.Tasks.Task<AnalyticsGetInstallsByDayResponse> AnalyticsGetInstallsByDayAsync(AnalyticsGetInstallsByDayRequest request) {
            return base.Channel.AnalyticsGetInstallsByDayAsync(request);
        }
        
        /// <summary>
        /// Also direct. Whatever date range or filters the request holds are set by the caller, not
        /// here.
        /// </summary>
        public System.Threading.Tasks.Task<AnalyticsGetUsersPerDayResponse> AnalyticsGetUsersPerDayAsync(AnalyticsGetUsersPerDayRequest request) {
            return base.Channel.AnalyticsGetUsersPerDayAsync(request);
        }
        
        /// <summary>
        /// Delete forwarder: request in, channel task out, with no inspection.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AnalyticsDeleteInstallResponse> QlmServiceSoap.AnalyticsDeleteInstallAsync(AnalyticsDeleteInstallRequest request) {
            return base.Channel.AnalyticsDeleteInstallAsync(request);
        }
        
        /// <summary>
        /// Builds a delete request for the single install named by eInstallID.
        /// </summary>
        public System.Threading.Tasks.Task<AnalyticsDeleteInstallResponse> AnalyticsDeleteInstallAsync(QlmSoapHeader QlmSoapHeader, string eInstallID) {
            AnalyticsDeleteInstallRequest inValue = new AnalyticsDeleteInstallRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eInstallID = eInstallID;
            return ((QlmServiceSoap)(this)).AnalyticsDeleteInstallAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the bulk delete request as the caller's overload filled it.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AnalyticsDeleteInstallsResponse> QlmServiceSoap.AnalyticsDeleteInstallsAsync(AnalyticsDeleteInstallsRequest request) {
            return base.Channel.AnalyticsDeleteInstallsAsync(request);
        }
        
        /// <summary>
        /// eFilter is one string that selects which installs the service deletes. It is passed
        /// through unparsed, so its format is whatever the service accepts, and nothing here checks
        /// how many records it may match.
        /// </summary>
        public System.Threading.Tasks.Task<AnalyticsDeleteInstallsResponse> AnalyticsDeleteInstallsAsync(QlmSoapHeader QlmSoapHeader, string eFilter) {
            AnalyticsDeleteInstallsRequest inValue = new AnalyticsDeleteInstallsRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eFilter = eFilter;
            return ((QlmServiceSoap)(this)).AnalyticsDeleteInstallsAsync(inValue);
        }
        
        /// <summary>
        /// Event-logging forwarder; the request reaches the channel untouched.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RemoteLogEventResponse> QlmServiceSoap.RemoteLogEventAsync(RemoteLogEventRequest request) {
            return base.Channel.RemoteLogEventAsync(request);
        }
        
        /// <summary>
        /// eventID, category and details are copied as given. type is a QlmEventType enum, and
        /// XML-based serializers reject enum values that are not defined members, so an int cast to
        /// QlmEventType outside its members can fail when the request is serialized rather than at
        /// this line.
        /// </summary>
        public System.Threading.Tasks.Task<RemoteLogEventResponse> RemoteLogEventAsync(QlmSoapHeader QlmSoapHeader, string eSource, int eventID, QlmEventType type, string category, string details) {
            RemoteLogEventRequest inValue = new RemoteLogEventRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eSource = eSource;
            inValue.eventID = eventID;
            inValue.type = type;
            inValue.category = category;
            inValue.details = details;
            return ((QlmServiceSoap)(this)).RemoteLogEventAsync(inValue);
        }
        
        /// <summary>
        /// No request wrapper at all: it calls the channel's parameterless operation, and the task
        /// yields a string directly. Awaiting it exercises the endpoint and binding with no
        /// payload, so a wrong address or binding shows up as an exception from that await.
        /// </summary>
        public System.Threading.Tasks.Task<string> TestUrlAsync() {
            return base.Channel.TestUrlAsync();
        }
        
        /// <summary>
        /// Key creation forwarder: the filled request goes to the channel unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateActivationKeyResponse> QlmServiceSoap.CreateActivationKeyAsync(CreateActivationKeyRequest request) {
            return base.Channel.CreateActivationKeyAsync(request);
        }
        
        /// <summary>
        /// features is an int[] assigned by reference, while the trial and expiry-date creators
        /// below take features as a string. quantity and useMultipleActivationsKey are independent
        /// values copied as given, and a null or empty features array is passed on without a check.
        /// </summary>
        public System.Threading.Tasks.Task<CreateActivationKeyResponse> CreateActivationKeyAsync(QlmSoapHeader QlmSoapHeader, string eEmail, int productID, int majorVersion, int minorVersion, int[] features, int quantity, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID) {
            CreateActivationKeyRequest inValue = new CreateActivationKeyRequest();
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
            return ((QlmServiceSoap)(this)).CreateActivationKeyAsync(inValue);
        }
        
        /// <summary>
        /// Order forwarder: nothing in the request is read before sending.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateOrderResponse> QlmServiceSoap.CreateOrderAsync(CreateOrderRequest request) {
            return base.Channel.CreateOrderAsync(request);
        }
        
        /// <summary>
        /// Takes every CreateActivationKeyAsync argument in the same order and then four more:
        /// expiryDate, expiryDuration, orderID and orderStatus. expiryDate and expiryDuration are
        /// value types, so both are always set on the request, and which one takes effect is
        /// decided by the service, not here.
        /// </summary>
        public System.Threading.Tasks.Task<CreateOrderResponse> CreateOrderAsync(QlmSoapHeader QlmSoapHeader, string eEmail, int productID, int majorVersion, int minorVersion, int[] features, int quantity, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, System.DateTime expiryDate, int expiryDuration, string orderID, int orderStatus) {
            CreateOrderRequest inValue = new CreateOrderRequest();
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
            inValue.orderID = orderID;
            inValue.orderStatus = orderStatus;
            return ((QlmServiceSoap)(this)).CreateOrderAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the computer-bound trial request without changes.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateComputerBoundTrialKeyResponse> QlmServiceSoap.CreateComputerBoundTrialKeyAsync(CreateComputerBoundTrialKeyRequest request) {
            return base.Channel.CreateComputerBoundTrialKeyAsync(request);
        }
        
        /// <summary>
        /// Identifies the machine by eComputerid and computerName, and places email after the
        /// version pair rather than first as the activation key calls do. features is a string
        /// here, so the int[] passed to CreateActivationKeyAsync cannot be reused without
        /// converting it.
        /// </summary>
        public System.Threading.Tasks.Task<CreateComputerBoundTrialKeyResponse> CreateComputerBoundTrialKeyAsync(QlmSoapHeader QlmSoapHeader, string eComputerid, string computerName, int productID, int majorVersion, int minorVersion, string email, string features, string affiliateID, string userData1) {
            CreateComputerBoundTrialKeyRequest inValue = new CreateComputerBoundTrialKeyRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eComputerid = eComputerid;
            inValue.computerName = computerName;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.email = email;
            inValue.features = features;
            inValue.affiliateID = affiliateID;
            inValue.userData1 = userData1;
            return ((QlmServiceSoap)(this)).CreateComputerBoundTrialKeyAsync(inValue);
        }
        
        /// <summary>
        /// Extended trial forwarder; same pass-through to the channel.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateComputerBoundTrialKeyExResponse> QlmServiceSoap.CreateComputerBoundTrialKeyExAsync(CreateComputerBoundTrialKeyExRequest request) {
            return base.Channel.CreateComputerBoundTrialKeyExAsync(request);
        }
        
        /// <summary>
        /// Identical to CreateComputerBoundTrialKeyAsync except that qlmVersion is appended as the
        /// last argument and copied onto the Ex request.
        /// </summary>
        public System.Threading.Tasks.Task<CreateComputerBoundTrialKeyExResponse> CreateComputerBoundTrialKeyExAsync(QlmSoapHeader QlmSoapHeader, string eComputerid, string computerName, int productID, int majorVersion, int minorVersion, string email, string features, string affiliateID, string userData1, string qlmVersion) {
            CreateComputerBoundTrialKeyExRequest inValue = new CreateComputerBoundTrialKeyExRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eComputerid = eComputerid;
            inValue.computerName = computerName;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.email = email;
            inValue.features = features;
            inValue.affiliateID = affiliateID;
            inValue.userData1 = userData1;
            inValue.qlmVersion = qlmVersion;
            return ((QlmServiceSoap)(this)).CreateComputerBoundTrialKeyExAsync(inValue);
        }
        
        /// <summary>
        /// Forwards the Ex4 creation request unchanged.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateActivationKeyWithExpiryDateEx4Response> QlmServiceSoap.CreateActivationKeyWithExpiryDateEx4Async(CreateActivationKeyWithExpiryDateEx4Request request) {
            return base.Channel.CreateActivationKeyWithExpiryDateEx4Async(request);
        }
        
        /// <summary>
        /// Takes eighteen values after the header. numKeysToCreate, quantity and numFloatingSeats
        /// are three adjacent ints, so passing (…, 1, 5, 0, …) sets numKeysToCreate=1, quantity=5
        /// and numFloatingSeats=0, and a swapped pair compiles silently. licenseModel is a plain
        /// int copied without any range check.
        /// </summary>
        public System.Threading.Tasks.Task<CreateActivationKeyWithExpiryDateEx4Response> CreateActivationKeyWithExpiryDateEx4Async(QlmSoapHeader QlmSoapHeader, string eEmail, int productID, int majorVersion, int minorVersion, string features, int numKeysToCreate, int quantity, int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, System.DateTime expiryDate, int expiryDuration, bool maintenance, bool generic, int licenseModel) {
            CreateActivationKeyWithExpiryDateEx4Request inValue = new CreateActivationKeyWithExpiryDateEx4Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eEmail = eEmail;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.features = features;
            inValue.numKeysToCreate = numKeysToCreate;
            inValue.quantity = quantity;
            inValue.numFloatingSeats = numFloatingSeats;
            inValue.useMultipleActivationsKey = useMultipleActivationsKey;
            inValue.qlmVersion = qlmVersion;
            inValue.vendor = vendor;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            inValue.expiryDate = expiryDate;
            inValue.expiryDuration = expiryDuration;
            inValue.maintenance = maintenance;
            inValue.generic = generic;
            inValue.licenseModel = licenseModel;
            return ((QlmServiceSoap)(this)).CreateActivationKeyWithExpiryDateEx4Async(inValue);
        }
        
        /// <summary>
        /// Forwards the argument-bundle creation request as is.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateActivationKeyFromArgsResponse> QlmServiceSoap.CreateActivationKeyFromArgsAsync(CreateActivationKeyFromArgsRequest request) {
            return base.Channel.CreateActivationKeyFromArgsAsync(request);
        }
        
        /// <summary>
        /// Keeps only eEmail as a separate parameter; all other key settings travel inside the
        /// qlmArguments object. A null qlmArguments is not checked here.
        /// </summary>
        public System.Threading.Tasks.Task<CreateActivationKeyFromArgsResponse> CreateActivationKeyFromArgsAsync(QlmSoapHeader QlmSoapHeader, string eEmail, QlmArguments qlmArguments) {
            CreateActivationKeyFromArgsRequest inValue = new CreateActivationKeyFromArgsRequest();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eEmail = eEmail;
            inValue.qlmArguments = qlmArguments;
            return ((QlmServiceSoap)(this)).CreateActivationKeyFromArgsAsync(inValue);
        }
        
        /// <summary>
        /// Ex3 creation forwarder, identical in shape to the Ex4 one above.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateActivationKeyWithExpiryDateEx3Response> QlmServiceSoap.CreateActivationKeyWithExpiryDateEx3Async(CreateActivationKeyWithExpiryDateEx3Request request) {
            return base.Channel.CreateActivationKeyWithExpiryDateEx3Async(request);
        }
        
        /// <summary>
        /// Has the same seventeen leading values, in the same order, as
        /// CreateActivationKeyWithExpiryDateEx4Async, without the trailing licenseModel. A caller
        /// can switch between the two by adding or dropping that last argument.
        /// </summary>
        public System.Threading.Tasks.Task<CreateActivationKeyWithExpiryDateEx3Response> CreateActivationKeyWithExpiryDateEx3Async(QlmSoapHeader QlmSoapHeader, string eEmail, int productID, int majorVersion, int minorVersion, string features, int numKeysToCreate, int quantity, int numFloatingSeats, bool useMultipleActivationsKey, string qlmVersion, string vendor, string userData1, string affiliateID, System.DateTime expiryDate, int expiryDuration, bool maintenance, bool generic) {
            CreateActivationKeyWithExpiryDateEx3Request inValue = new CreateActivationKeyWithExpiryDateEx3Request();
            inValue.QlmSoapHeader = QlmSoapHeader;
            inValue.eEmail = eEmail;
            inValue.productID = productID;
            inValue.majorVersion = majorVersion;
            inValue.minorVersion = minorVersion;
            inValue.features = features;
            inValue.numKeysToCreate = numKeysToCreate;
            inValue.quantity = quantity;
            inValue.numFloatingSeats = numFloatingSeats;
            inValue.useMultipleActivationsKey = useMultipleActivationsKey;
            inValue.qlmVersion = qlmVersion;
            inValue.vendor = vendor;
            inValue.userData1 = userData1;
            inValue.affiliateID = affiliateID;
            inValue.expiryDate = expiryDate;
            inValue.expiryDuration = expiryDuration;
            inValue.maintenance = maintenance;
            inValue.generic = generic;
            // Final dispatch through the interface, like every other flat overload here: the
            // channel's task is returned unawaited.
            return ((QlmServiceSoap)(this)).CreateActivationKeyWithExpiryDateEx3Async(inValue);
        }
    }
}
